/*
 * Signature for handlers that receive the raising object and a GetCellValueEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void GetCellValueEventHandler(object source, GetCellValueEventArgs e);
}
