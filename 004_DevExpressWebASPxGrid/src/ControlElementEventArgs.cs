/*
 * Event arguments for clicks on grid elements: headers, grouping buttons, rows, cells, bar
 * buttons, pager buttons, row buttons and the search button. All derive from
 * ControlElementEventArgs, whose only state is a Handled flag that starts false and that a handler
 * may set. Every other value is passed to a constructor and exposed read-only. Inheritance layers
 * the data: header-drag and grouping-button args extend header-click args with target indexes,
 * cell and row-button args extend row-click args with a column or button, and page-index args
 * extend bar-button args with a page number.
 */
using System;

namespace DevExpress.Web.ASPxGrid {	
	/// <summary>
	/// Handled is the one writable member shared by every click argument; it is false until a
	/// handler sets it.
	/// </summary>
	public class ControlElementEventArgs : EventArgs {
		public bool Handled {
			get { return handled; }
			set { handled = value;}
		}
		bool handled = false;
	}
	
	public class HeaderClickEventArgs : ControlElementEventArgs {
		private Column column;

		public Column Column {
			get {
				return column;
			}
		}

		public HeaderClickEventArgs(Column column) {
			this.column = column;
		}
	}

	/// <summary>
	/// Reports both the visible index and the group index the drag ended at, so one event covers
	/// reordering and grouping.
	/// </summary>
	public class HeaderDragEndEventArgs : HeaderClickEventArgs {
		private int newVisibleIndex;
		private int newGroupIndex;

		public int NewVisibleIndex {
			get {
				return newVisibleIndex;
			}
		}

		public int NewGroupIndex {
			get {
				return newGroupIndex;
			}
		}

		public HeaderDragEndEventArgs(Column column, int newVisibleIndex, int newGroupIndex) : base(column) {
			this.newGroupIndex = newGroupIndex;
			this.newVisibleIndex = newVisibleIndex;
		}

	}

	/// <summary>
	/// NewGroupIndex is the group position the grouping button requests for the header's column.
	/// </summary>
	public class GroupingButtonClickEventArgs : HeaderClickEventArgs {
		private int newGroupIndex;
		
		public int NewGroupIndex {
			get {
				return newGroupIndex;
			}
		}
		
		public GroupingButtonClickEventArgs(Column column, int newGroupIndex) : base(column) {
			this.newGroupIndex = newGroupIndex;
		}
	}

	public class RowClickEventArgs : ControlElementEventArgs {
		private Row row;

		public Row Row {
			get {
				return row;
			}
		}

		public RowClickEventArgs(Row row) {
			this.row = row;
		}
	}

	public class CellClickEventArgs : RowClickEventArgs {
		private Column column;

		public Column Column {
			get {
				return column;
			}
		}

		public CellClickEventArgs(Row row, Column column) : base(row) {
			this.column = column;
		}
	}

	public class BarButtonClickEventArgs : ControlElementEventArgs {
		private DevExpress.Web.ASPxDataControls.BarButtonItem barButton;

		public DevExpress.Web.ASPxDataControls.BarButtonItem BarButton {
			get {
				return barButton;
			}
		}

		public BarButtonClickEventArgs(DevExpress.Web.ASPxDataControls.BarButtonItem barButton) {
			this.barButton = barButton;
		}
	}

	/// <summary>
	/// Pairs the pressed pager button with the page index it targets.
	/// </summary>
	public class PageIndexButtonClickEventArgs : BarButtonClickEventArgs {
		private int pageIndex;

		public int PageIndex {
			get {
				return pageIndex;
			}
		}

		public PageIndexButtonClickEventArgs(DevExpress.Web.ASPxDataControls.BarButtonItem barButton, int pageIndex) : base(barButton) {
			this.pageIndex = pageIndex;
		}
	}

	public class RowButtonClickEventArgs : RowClickEventArgs {
		private RowButton rowButton;

		public RowButton RowButton {
			get {
				return rowButton;
			}
		}

		public RowButtonClickEventArgs(Row row, RowButton rowButton) : base(row) {
			this.rowButton = rowButton;
		}
	}

	/// <summary>
	/// Carries the column being searched and the search text entered.
	/// </summary>
	public class SearchButtonClickEventArgs : ControlElementEventArgs {
		private Column column;
		private string searchString;

		public Column Column {
			get {
				return column;
			}
		
		}
		public string SearchString {
			get {
				return searchString;
			}
		}

		public SearchButtonClickEventArgs(Column column, string searchString) {
			this.column = column;
			this.searchString = searchString;
		}
	}
}
