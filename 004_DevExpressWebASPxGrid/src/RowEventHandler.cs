/*
 * Signature for handlers that receive the raising object and a RowEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void RowEventHandler(object source, RowEventArgs e);
}
