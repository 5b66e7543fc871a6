/*
 * Signature for handlers that receive the raising object and a HeaderDragEndEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void HeaderDragEndEventHandler(object source, HeaderDragEndEventArgs e);
}
