/*
 * Signature for handlers that receive the raising object and an ItemCommandEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ItemCommandEventHandler(object source, ItemCommandEventArgs e);
}
