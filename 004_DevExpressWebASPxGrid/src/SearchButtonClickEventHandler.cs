/*
 * Signature for handlers that receive the raising object and a SearchButtonClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void SearchButtonClickEventHandler(object source, SearchButtonClickEventArgs e);
}
