/*
 * Signature for handlers that receive the raising object and a ValidateColumnValueEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void ValidateColumnValueEventHandler(object source, ValidateColumnValueEventArgs e);
}
