/*
 * Placement options. Default is the first member, so it has value 0.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public enum Locations {
		Default,
		Left,
		Right,
		Top,
		Bottom
	}
}
