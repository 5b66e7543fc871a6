/*
 * Two vertical placements; Top is zero, so it is the default value.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum VerticalPosition { Top, Bottom }
}
