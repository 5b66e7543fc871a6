/*
 * Signature for handlers that receive the raising object and a CellClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void CellClickEventHandler(object source, CellClickEventArgs e);
}
