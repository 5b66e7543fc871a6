/*
 * Two status bar kinds; Regular is zero, so it is the default over Custom.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum StatusBarType { Regular, Custom }
}
