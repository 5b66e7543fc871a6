/*
 * Signature for handlers that receive the raising object and a RowCommandEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void RowCommandEventHandler(object source, RowCommandEventArgs e);
}
