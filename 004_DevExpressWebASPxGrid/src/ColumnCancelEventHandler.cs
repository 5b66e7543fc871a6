/*
 * Signature for handlers that receive the raising object and a ColumnCancelEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ColumnCancelEventHandler(object source, ColumnCancelEventArgs e);
}
