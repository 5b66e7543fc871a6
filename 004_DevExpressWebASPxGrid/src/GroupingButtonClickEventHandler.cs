/*
 * Signature for handlers that receive the raising object and a GroupingButtonClickEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void GroupingButtonClickEventHandler(object source, GroupingButtonClickEventArgs e);
}
