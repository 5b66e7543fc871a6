/*
 * Eight row button kinds; Empty is zero, so an unset value reads as Empty.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum RowButton {
		Empty, Insert, Append, Edit, Delete, Post, Cancel, Indicator
	}
}
