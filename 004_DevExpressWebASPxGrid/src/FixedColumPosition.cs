/*
 * Two sides for fixed columns; Left is zero, so it is the default value.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum FixedColumPosition { Left, Right }
}
