/*
 * Signature for handlers that receive the raising object and a ColumnSortingEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ColumnSortingEventHandler(object source, ColumnSortingEventArgs e);
}
