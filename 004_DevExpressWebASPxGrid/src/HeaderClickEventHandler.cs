/*
 * Signature for handlers that receive the raising object and a HeaderClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void HeaderClickEventHandler(object source, HeaderClickEventArgs e);
}
