/*
 * Signature for handlers that receive the raising object and a GetGroupingTextEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void GetGroupingTextEventHandler(object source, GetGroupingTextEventArgs e);
}
