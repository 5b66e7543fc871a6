/*
 * Declares the argument objects passed to the grid's server-side events. Most are read-only
 * snapshots filled in by their constructors. The writable members are GroupingText, TotalValue,
 * SummaryValue, Value, Handled and the Cancel flags, through which a handler can change what it
 * was given. Types deriving from ControlElementEventArgs carry a Handled flag that starts false,
 * and those deriving from CancelEventArgs carry the framework Cancel flag. No constructor checks
 * its arguments, so null rows, columns or strings are stored as given.
 */
using System;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Re-declares the data-controls type under this namespace with no added members. Code inside
	/// DevExpress.Web.ASPxGrid that names InitializeNewDataSourceItemEventArgs binds to this class
	/// rather than to its base.
	/// </summary>
	public class InitializeNewDataSourceItemEventArgs : DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventArgs {
		public InitializeNewDataSourceItemEventArgs(object newDataSourceItem, bool readOnly): base(newDataSourceItem, readOnly) {
		}
	}
	/// <summary>
	/// Same re-declaration pattern as above, forwarding the key value to the data-controls base
	/// unchanged.
	/// </summary>
	public class GetNewKeyValueEventArgs : DevExpress.Web.ASPxDataControls.GetNewKeyValueEventArgs {
		public GetNewKeyValueEventArgs(object keyValue) : base(keyValue) {
		}
	}
	public class GetGroupingTextEventArgs: EventArgs {
		private Row row;
		private Column column;
		private object groupingValue;
		private string groupingText;
		public Column Column { get { return column; } }
		public Row Row { get { return row; } }		
		public object GroupingValue { get { return groupingValue; } }
		/// <summary>
		/// Starts as the text passed to the constructor and is the only writable member here. A
		/// handler can replace the text, while GroupingValue keeps the raw value it came from.
		/// </summary>
		public string GroupingText { get { return groupingText; } set { groupingText = value; } }
		public GetGroupingTextEventArgs(Row row, Column column, object groupingValue, string groupingText) {
			this.column = column;
			this.row = row;
			this.groupingValue = groupingValue;
			this.groupingText = groupingText;
		}			
	}
	public class ControlElementEventArgs: EventArgs {
		public bool Handled { get { return handled; } set { handled = value; } }
		/// <summary>
		/// Starts false for every derived argument type, since no constructor here sets it.
		/// </summary>
		private bool handled = false;
		public ControlElementEventArgs() {
		}
	}
	public class HeaderClickEventArgs: ControlElementEventArgs {
		private Column column;
		public Column Column { get { return column; } }
		public HeaderClickEventArgs(Column column): base() {
			this.column = column;
		}		
	}
	/// <summary>
	/// Inherits Column and Handled from HeaderClickEventArgs and adds the two target indexes. The
	/// constructor stores them in the reverse order of its parameters, which has no effect.
	/// </summary>
	public class HeaderDragEndEventArgs: HeaderClickEventArgs {
		private int newVisibleIndex;
		private int newGroupIndex;
		public int NewVisibleIndex { get { return newVisibleIndex; } }
		public int NewGroupIndex { get { return newGroupIndex; } }
		public HeaderDragEndEventArgs(Column column, int newVisibleIndex, int newGroupIndex): base(column) {
			this.newGroupIndex = newGroupIndex;
			this.newVisibleIndex = newVisibleIndex;
		}		
	}
	/// <summary>
	/// Also derives from HeaderClickEventArgs but carries only a new group index, with no visible
	/// index.
	/// </summary>
	public class GroupingButtonClickEventArgs : HeaderClickEventArgs {
		private int newGroupIndex;
		public int NewGroupIndex { get { return newGroupIndex; } }
		public GroupingButtonClickEventArgs(Column column, int  newGroupIndex) : base(column) {
			this.newGroupIndex = newGroupIndex;
		}
	}
	public class RowClickEventArgs: ControlElementEventArgs {
		private Row row;
		public Row Row { get { return row; } }		
		public RowClickEventArgs(Row row): base() {
			this.row = row;
		}		
	}
	/// <summary>
	/// Adds a Column to the Row inherited from RowClickEventArgs, so a cell click carries both
	/// coordinates plus Handled.
	/// </summary>
	public class CellClickEventArgs: RowClickEventArgs {
		private Column column;
		public Column Column { get { return column; } }		
		public CellClickEventArgs(Row row, Column column): base(row) {
			this.column = column;
		}
	}
	public class BarButtonClickEventArgs: ControlElementEventArgs {
		private BarButtonItem barButton;
		public BarButtonItem BarButton { get { return barButton; } }
		public BarButtonClickEventArgs(BarButtonItem barButton): base() {
			this.barButton = barButton;
		}		
	}
	/// <summary>
	/// Extends BarButtonClickEventArgs with a page index, so page buttons reuse the bar button
	/// argument chain and its Handled flag.
	/// </summary>
	public class PageIndexButtonClickEventArgs: BarButtonClickEventArgs {
		private int pageIndex;
		public int PageIndex { get { return pageIndex; } }
		public PageIndexButtonClickEventArgs(BarButtonItem barButton, int pageIndex): base(barButton) {
			this.pageIndex = pageIndex;
		}		
	}
	public class RowButtonClickEventArgs: RowClickEventArgs {
		private RowButton rowButton;
		public RowButton RowButton { get { return rowButton; } }		
		public RowButtonClickEventArgs(Row row, RowButton rowButton): base(row) {
			this.rowButton = rowButton;
		}		
	}
	public class SearchButtonClickEventArgs: ControlElementEventArgs {
		private Column column;
		private string searchString;
		public Column Column { get { return column; } }		
		public string SearchString { get { return searchString; } }		
		public SearchButtonClickEventArgs(Column column, string searchString): base() {
			this.column = column;
			this.searchString = searchString;
		}		
	}
	/// <summary>
	/// Derives from CancelEventArgs, whose parameterless constructor leaves Cancel false. Handled
	/// is not present on this branch.
	/// </summary>
	public class RowEventArgs: CancelEventArgs {
		private Row row;
		public Row Row { get { return row; } }
		public RowEventArgs(Row row): base() {
			this.row = row;
		}
	}
	/// <summary>
	/// The only column argument type without a Cancel flag; ColumnCancelEventArgs below is its
	/// cancelable counterpart, and the two are unrelated by inheritance.
	/// </summary>
	public class ColumnEventArgs: EventArgs {
		private Column column;
		public Column Column { get { return column; } }		
		public ColumnEventArgs(Column column): base() {
			this.column = column;
		}		
	}
	public class ColumnCancelEventArgs: CancelEventArgs {
		private Column column;
		public Column Column { get { return column; } }		
		public ColumnCancelEventArgs(Column column): base() {
			this.column = column;
		}
	}
	public class ColumnSortingEventArgs: ColumnCancelEventArgs {
		private SortingOrder sortingOrder;
		private int sortingIndex;		
		public SortingOrder SortingOrder { get { return sortingOrder; } }		
		public int SortingIndex { get { return sortingIndex; } }		
		public ColumnSortingEventArgs(Column column, SortingOrder sortingOrder, int sortingIndex): base(column) {
			this.sortingOrder = sortingOrder;
			this.sortingIndex = sortingIndex;
		}		
	}
	public class GroupIndexEventArgs : ColumnCancelEventArgs {
		private int groupIndex;
		public int GroupIndex { get { return groupIndex; } }
		public GroupIndexEventArgs(Column column, int groupIndex) : base(column) {
			this.groupIndex = groupIndex;
		}
	}
	public class ColumnMovingEventArgs: ColumnCancelEventArgs {
		private int visibleIndex;
		public int VisibleIndex { get { return visibleIndex; } }		
		public ColumnMovingEventArgs(Column column, int visibleIndex): base(column) {
			this.visibleIndex = visibleIndex;
		}		
	}
	/// <summary>
	/// Unit is a value type, so the stored Width is a snapshot. No setter exists, so handlers can
	/// only cancel, not change the width.
	/// </summary>
	public class ColumnWidthChangingEventArgs: ColumnCancelEventArgs {
		private System.Web.UI.WebControls.Unit width;
		
		public System.Web.UI.WebControls.Unit Width { get { return width; } }
		
		public ColumnWidthChangingEventArgs(Column column, System.Web.UI.WebControls.Unit width)
			: base(column) {			
			this.width = width;
		}
	}	
	/// <summary>
	/// A cancelable page-size argument with no row or column attached, and the page size is
	/// read-only.
	/// </summary>
	public class PageSizeEventArgs: CancelEventArgs {		
		private int pageSize;		
		public int PageSize { get { return pageSize; } }
		
		public PageSizeEventArgs(int pageSize) {
			this.pageSize = pageSize;
		}
	}
	public class CustomSummaryEventArgs: EventArgs {
		private SummaryItem summaryItem;
		private Row row;
		private object summaryOwner;
		private object totalValue;
		private object fieldValue;
		public SummaryItem SummaryItem { get { return summaryItem; } }
		public Row Row { get { return row; } }
		public object SummaryOwner { get { return summaryOwner; } }
		/// <summary>
		/// TotalValue is writable while FieldValue is not. A handler can fold the current field
		/// value into the running total and hand the new total back.
		/// </summary>
		public object TotalValue { get { return totalValue; } set { totalValue = value; } }
		public object FieldValue { get { return fieldValue; } }		
		public CustomSummaryEventArgs(SummaryItem summaryItem, Row row, object summaryOwner, object totalValue, object fieldValue) {
			this.summaryItem = summaryItem;
			this.row = row;
			this.summaryOwner = summaryOwner;
			this.fieldValue = fieldValue;
			this.totalValue = totalValue;
		}		
	}
	public class CompleteSummaryEventArgs: EventArgs {
		private SummaryItem summaryItem;
		private object summaryOwner;
		private object summaryValue;
		private int summaryCount;
		public SummaryItem SummaryItem { get { return summaryItem; } }
		public object SummaryOwner { get { return summaryOwner; } }
		/// <summary>
		/// SummaryValue is writable; SummaryCount is a read-only count supplied by the caller.
		/// </summary>
		public object SummaryValue { get { return summaryValue; } set { summaryValue = value; } }
		public int SummaryCount { get { return summaryCount; } }
		public CompleteSummaryEventArgs(SummaryItem summaryItem, object summaryOwner, object summaryValue, int summaryCount) {
			this.summaryItem = summaryItem;
			this.summaryOwner = summaryOwner;
			this.summaryValue = summaryValue;
			this.summaryCount = summaryCount;
		}		
	}
	public class ValidateColumnValueEventArgs: ValidateValueEventArgs {
		private ASPxGridItem item;
		private Column column;
		public ASPxGridItem Item { get { return item; } }
		public Column Column { get { return column; } }
		public ValidateColumnValueEventArgs(ASPxGridItem item, Column column, object value): base(value) {
			this.item = item;
			this.column = column;
		}
	}
	public class GetCellValueEventArgs: ControlElementEventArgs {
		private ASPxGridItem item;
		/// <summary>
		/// Starts null; the shorter constructor below leaves it that way, so Value is null until a
		/// handler sets it.
		/// </summary>
		private object val = null;
		private Row row;
		private Column column;
		public ASPxGridItem Item { get { return item; } }
		public Row Row { get { return row; } }
		public Column Column { get { return column; } }
		public object Value { get { return val; } set { val = value; } }
		public GetCellValueEventArgs(ASPxGridItem item, Row row, Column column, object val) : base() {
			this.item = item;
			this.row = row;
			this.column = column;
			this.val = val;
		}
		/// <summary>
		/// Same as the longer constructor except that Value stays at its null initializer.
		/// </summary>
		public GetCellValueEventArgs(ASPxGridItem item, Row row, Column column) : base() {
			this.item = item;
			this.row = row;
			this.column = column;
		}
	}
	public class BeforeSearchEventArgs: EventArgs {
		private Column searchColumn;
		private string searchString;
		/// <summary>
		/// BeforeSearchEventArgs keeps its own cancel flag instead of deriving from
		/// CancelEventArgs, so it is not interchangeable with the CancelEventArgs-based types
		/// above.
		/// </summary>
		private bool cancel = false;
		public Column SearchColumn { get { return searchColumn; } }
		public string SearchString { get { return searchString; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		public BeforeSearchEventArgs(Column searchColumn, string searchString) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
		}
	}
	public class AfterSearchEventArgs: EventArgs {
		private Column searchColumn;
		private string searchString;
		private Row foundRow;
		public Column SearchColumn { get { return searchColumn; } }
		public string SearchString { get { return searchString; } }
		public Row FoundRow { get { return foundRow; } }
		public AfterSearchEventArgs(Column searchColumn, string searchString, Row foundRow) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
			this.foundRow = foundRow;
		}
	}
	/// <summary>
	/// Carries a single read-only parameter string exactly as passed, with no parsing.
	/// </summary>
	public class CustomActionEventArgs: EventArgs {
		private string parameters;
		public string Parameters { get { return parameters; } }
		public CustomActionEventArgs(string parameters): base() {
			this.parameters = parameters;
		}
	}
}
