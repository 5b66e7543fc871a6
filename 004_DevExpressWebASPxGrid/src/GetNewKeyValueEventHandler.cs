/*
 * Signature for handlers that receive the raising object and a GetNewKeyValueEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void GetNewKeyValueEventHandler(object source, GetNewKeyValueEventArgs e);
}
