/*
 * Five scroll bar settings, from None at zero through Both to Auto.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum ScrollBars { None, Horizontal, Vertical, Both, Auto }
}
