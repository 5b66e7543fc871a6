/*
 * Fills the narrow indent cells to the left of grouped rows in the grid. Width and fixed width are
 * forced, and their setters do nothing. For data, group, edit and preview rows, the column index
 * is turned into the group level the cell stands for. Each cell then gets one of three styles: an
 * expand or collapse button style on a group row's own level, a last-row indent style where the
 * group ends, or the plain indent style otherwise. Header cells are refused, search cells get the
 * plain indent style, and only footers reach the base preparation.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGrid {
	internal class GroupingIndentColumn: Column {
		public override bool FixedWidth {
			get { return true; } 
			set { }
		}
		protected override string ColumnType { get { return "GroupingIndentColumn"; } }
		public override Unit Width {
			// When the column has no grid, the width is 20, which is an implicit conversion to 20
			// pixels; otherwise it follows the grid's GroupRowIndent.
			get { return Grid == null ? (Unit)20 : Grid.GroupRowIndent; }
			set { }
		}
		/// <summary>
		/// When a next visible row exists, the group at groupLevel ends if that row's Level is at
		/// or above it (Level &lt;= groupLevel) and this item has nothing drawn under it: it is a
		/// group row, a preview, or a row whose preview is not shown. For the last visible row, the
		/// result is true only when the item is not the last slot on the page. Example: a level-1
		/// cell whose next row has Level 0 ends its group.
		/// </summary>
		private bool IsLastRowInGroup(ASPxGridItem item, int groupLevel) {
			int absVisibleIndex = Grid.GetAbsoluteVisibleIndexByRowIndex(item.Row.Index);
			if(absVisibleIndex < Grid.VisibleRowCount - 1)
				return (Grid.Rows[Grid.GetRowIndexByAbsoluteVisibleIndex(absVisibleIndex + 1)].Level <= groupLevel &&
					(item.ItemType == ItemType.GroupItem || item.ItemType == ItemType.Preview || 
					!Grid.ShowItemPreview(item)));
			else
				return item.ItemIndex < Grid.PageSize - 1;
		}
		private void ApplyGroupRowIndentStyle(TableCell cell, ASPxGridItem item, int groupLevel) {
			int rowLevel = item.Row.Level;
			string spanCss = Grid.GetActualGroupIndentStyle().CssClass;
			// With no CSS class on the group indent style, the chosen class name goes in the class
			// attribute. Otherwise that class is applied and the chosen style's attributes are
			// copied inline. In both branches, the button style applies only to a group row (Level
			// below the group count) on exactly this cell's level.
			if(spanCss == "") {
				cell.Attributes.Add("class", (rowLevel < Grid.GetGroupCount() && rowLevel == groupLevel) ?
					(item.Row.Expanded ? Grid.GetExpandBtnExpandedCellStyleName() : Grid.GetExpandBtnCollapsedCellStyleName()) :
					(IsLastRowInGroup(item, groupLevel) ? Grid.GetGroupLastRowIndentStyleName() : Grid.GetGroupRowIndentStyleName()));
			} else {
				cell.CssClass = spanCss;
				DevExpress.Web.ASPxDataControls.HashAttributeCollection spanStyle = (rowLevel < Grid.GetGroupCount() && rowLevel == groupLevel) ?
					(item.Row.Expanded ? Grid.GetExpandBtnExpandedCellStyleAttributes() : Grid.GetExpandBtnCollapsedCellStyleAttributes()) :
					(IsLastRowInGroup(item, groupLevel) ? Grid.GetGroupLastRowIndentStyleAttributes() : Grid.GetGroupRowIndentStyleAttributes());
				foreach(string key in spanStyle)
					cell.Style.Add(key, spanStyle[key]);
			}
		}
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			switch(item.ItemType) {
				case ItemType.Header:
					// Header rows are the only case that returns false; every other item type
					// returns true.
					return false;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
				case ItemType.EditItem:
				case ItemType.Preview:
					if(dataBind) {
						// The group level is the column index minus the left fixed columns and the
						// indicator column when it is shown. Example: one left fixed column, a
						// shown indicator and column index 3 give level 1.
						int groupLevel = columnIndex - (Grid.GetFixedColumnCount(FixedColumPosition.Left, null) + (Grid.AppearanceOptions.ShowIndicator ? 1 : 0));
						ApplyGroupRowIndentStyle(cell, item, groupLevel);
						CreateEmptyImage(cell);
						// The first indent cell drops its left border, except on Opera-core
						// browsers where grid lines between buttons are visible.
						if(groupLevel == 0 && (!Grid.IsOperaCore || !Grid.IsGridLinesBetweenButtonVisible()))
							cell.Style.Add("border-left-style", "none");
					}
					break;
				case ItemType.Search:
					if(dataBind) {
						cell.Attributes.Add("class", Grid.GetGroupRowIndentStyleName());
						cell.Style.Add("border-left-style", "none");
						CreateEmptyImage(cell);
					}
					break;
				case ItemType.Footer:
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			return true;
		}
		protected override bool ShowFooter() {
			// This column never shows a footer.
			return false;
		}
		protected override void PrepareCell(TableCell cell, ASPxGridItem item) {
			// Only footer cells go through base preparation; search cells and all other item types
			// are left unprepared.
			switch(item.ItemType) {
				case ItemType.Footer:
					base.PrepareCell(cell, item);
					break;
				case ItemType.Search:
					break;
			}
		}
	}
}
