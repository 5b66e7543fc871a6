/*
 * Horizontal alignment. Default is 0, so it is the default value.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public enum HorzAlignment {
		Default = 0,
		Near = 1,
		Center = 2,
		Far = 3
	}
}
