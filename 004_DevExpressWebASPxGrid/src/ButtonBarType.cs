/*
 * Three button bar kinds; Navigator is zero, so it is the default value.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum ButtonBarType {
		Navigator,
		Pager,
		Custom
	}
}
