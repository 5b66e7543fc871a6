/*
 * Signature for handlers that receive the raising object and a ColumnEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ColumnEventHandler(object source, ColumnEventArgs e);
}
