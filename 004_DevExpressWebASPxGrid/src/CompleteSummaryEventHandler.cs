/*
 * Signature for handlers that receive the raising object and a CompleteSummaryEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void CompleteSummaryEventHandler(object source, CompleteSummaryEventArgs e);
}
