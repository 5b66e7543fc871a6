/*
 * Signature for handlers that receive the raising object and a RowButtonClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void RowButtonClickEventHandler(object source, RowButtonClickEventArgs e);
}
