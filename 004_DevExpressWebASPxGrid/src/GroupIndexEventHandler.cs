/*
 * Signature for handlers that receive the raising object and a GroupIndexEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void GroupIndexEventHandler(object source, GroupIndexEventArgs e);
}
