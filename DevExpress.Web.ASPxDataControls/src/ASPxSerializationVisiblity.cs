/*
 * Serialization visibility levels, applied through ASPxSerializationVisiblityAttribute on control
 * properties.
 */
namespace System.ComponentModel {
	public enum ASPxSerializationVisiblity {
		Visible,
		LayoutVisible,
		Hidden,
		ContentHidden,
		ElementReadOnly,
		Attribute
	}
}
