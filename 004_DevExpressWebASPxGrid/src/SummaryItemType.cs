/*
 * Seven summary kinds, running from None at zero through the aggregates to Custom.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum SummaryItemType { None, Sum, Count, Min, Max, Average, Custom }
}
