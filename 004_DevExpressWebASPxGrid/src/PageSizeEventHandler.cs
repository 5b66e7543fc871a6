/*
 * Signature for handlers that receive the raising object and a PageSizeEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void PageSizeEventHandler(object source, PageSizeEventArgs e);
}
