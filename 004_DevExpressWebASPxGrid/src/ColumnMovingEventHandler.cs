/*
 * Signature for handlers that receive the raising object and a ColumnMovingEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ColumnMovingEventHandler(object source, ColumnMovingEventArgs e);
}
