/*
 * Look-and-feel styles that can be chosen. ActiveLookAndFeelStyle adds WindowsXP.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel {
	public enum LookAndFeelStyle {
		Flat,
		UltraFlat,
		Style3D,
		Office2003
	}
	/// <summary>
	/// WindowsXP appears only in this enum and is absent from LookAndFeelStyle.
	/// </summary>
	public enum ActiveLookAndFeelStyle {
		Flat,
		UltraFlat,
		Style3D,
		Office2003,
		WindowsXP
	}
}
