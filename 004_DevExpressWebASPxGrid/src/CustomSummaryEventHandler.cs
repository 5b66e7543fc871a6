/*
 * Signature for handlers that receive the raising object and a CustomSummaryEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void CustomSummaryEventHandler(object source, CustomSummaryEventArgs e);
}
