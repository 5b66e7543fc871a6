/*
 * Sixteen item kinds numbered from zero, with GroupPanel first and Title last at fifteen.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum ItemType { GroupPanel, Header, Item, AlternatingItem, GroupItem, EditItem, Space, Footer, Status, ButtonBar, Scroller, Search, Preview, VertScroller, SynchSpace, Title}
}
