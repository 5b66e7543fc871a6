/*
 * Signature for handlers that receive the raising object and an
 * InitializeNewDataSourceItemEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void InitializeNewDataSourceItemEventHandler(object source, InitializeNewDataSourceItemEventArgs e);
}
