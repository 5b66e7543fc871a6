/*
 * Signature for handlers that receive the raising object and a RowClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void RowClickEventHandler(object source, RowClickEventArgs e);
}
