/*
 * Enumerates four label style kinds, numbered 0 to 3 in declaration order.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	public enum LookAndFeelLabelStyleType { Label, StatusLabel, Editor, FooterPanelItem };
}
