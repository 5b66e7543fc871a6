/*
 * Event-argument classes that hand a grid column to handlers, along with a target sort, group or
 * visible position, a page size, summary values or a cell value, depending on the event. Classes
 * that derive from CancelEventArgs let a handler set Cancel to veto the column, sort, group, move
 * or page-size change they describe. The summary and cell-value classes instead expose one
 * settable value that a handler writes and the raising code can read back after the call. Every
 * other member is fixed in the constructor and read-only.
 */
using System;
using System.ComponentModel;

using DevExpress.Web.ASPxDataControls;

using DevExpress.Web.ASPxGrid;

namespace DevExpress.Web.ASPxGrid {	
	/// <summary>
	/// Carries only the column the event concerns; there is no setter, so a handler cannot replace
	/// it.
	/// </summary>
	public class ColumnEventArgs : EventArgs {
		private Column column;

		public Column Column {
			get {
				return column;
			}
		}

		public ColumnEventArgs(Column column) {
			this.column = column;
		}
	}

	/// <summary>
	/// Base for the cancellable column events below; Cancel comes from CancelEventArgs and starts
	/// false.
	/// </summary>
	public class ColumnCancelEventArgs : CancelEventArgs {
		private Column column;

		public Column Column { 
			get {
				return column;
			}
		}

		public ColumnCancelEventArgs(Column column) {
			this.column = column;
		}
	}

	/// <summary>
	/// The requested order and sort position are fixed at construction, so a handler can accept or
	/// cancel the sort but cannot change it.
	/// </summary>
	public class ColumnSortingEventArgs : ColumnCancelEventArgs {
		private SortingOrder sortingOrder;
		private int sortingIndex;

		public SortingOrder SortingOrder {
			get {
				return sortingOrder;
			}
		}

		public int SortingIndex {
			get {
				return sortingIndex;
			}
		}

		public ColumnSortingEventArgs(Column column, SortingOrder sortingOrder, int sortingIndex) : base(column) {
			this.sortingOrder = sortingOrder;
			this.sortingIndex = sortingIndex;
		}		
	}

	/// <summary>
	/// GroupIndex is the group position the column would receive if the handler does not cancel.
	/// </summary>
	public class GroupIndexEventArgs : ColumnCancelEventArgs {
		private int groupIndex;

		public int GroupIndex {
			get {
				return groupIndex;
			}
		}

		public GroupIndexEventArgs(Column column, int groupIndex) : base(column) {
			this.groupIndex = groupIndex;
		}
	}

	/// <summary>
	/// VisibleIndex is the position the column is being moved to; the handler can only cancel the
	/// move.
	/// </summary>
	public class ColumnMovingEventArgs : ColumnCancelEventArgs {
		private int visibleIndex;

		public int VisibleIndex {
			get {
				return visibleIndex;
			}
		}

		public ColumnMovingEventArgs(Column column, int visibleIndex) : base(column) {
			this.visibleIndex = visibleIndex;
		}
	}

	/// <summary>
	/// A handler can veto the new page size through Cancel but cannot change the number itself.
	/// </summary>
	public class PageSizeEventArgs : CancelEventArgs {
		private int pageSize;
		
		public int PageSize {
			get {
				return pageSize;
			}
		}

		public PageSizeEventArgs(int pageSize) {
			this.pageSize = pageSize;
		}
	}
	
	/// <summary>
	/// Only TotalValue is settable, so it is the single channel through which a handler combines
	/// the current row's FieldValue into a running total and hands it back.
	/// </summary>
	public class CustomSummaryEventArgs : EventArgs {
		private SummaryItem summaryItem;
		private Row row;

		private object summaryOwner;
		private object totalValue;
		private object fieldValue;

		public SummaryItem SummaryItem {
			get {
				return summaryItem;
			}
		}
		public Row Row {
			get {
				return row;
			}
		}
		public object SummaryOwner {
			get {
				return summaryOwner;
			}
		}
		public object TotalValue {
			get {
				return totalValue;
			} 
			set {
				totalValue = value;
			}
		}
		public object FieldValue {
			get {
				return fieldValue;
			}
		}

		public CustomSummaryEventArgs(SummaryItem summaryItem, Row row, object summaryOwner, object totalValue, object fieldValue) {
			this.summaryItem = summaryItem;
			this.row = row;
			this.summaryOwner = summaryOwner;
			this.fieldValue = fieldValue;
			this.totalValue = totalValue;
		}
	}

	/// <summary>
	/// SummaryValue starts as the value passed in and can be replaced by a handler; SummaryCount
	/// stays read-only.
	/// </summary>
	public class CompleteSummaryEventArgs : EventArgs {
		private SummaryItem summaryItem;
		private object summaryOwner;
		private object summaryValue;
		private int summaryCount;

		public SummaryItem SummaryItem {
			get {
				return summaryItem;
			}
		}
		public object SummaryOwner {
			get {
				return summaryOwner;
			}
		}
		public object SummaryValue {
			get {
				return summaryValue;
			}
			set {
				summaryValue = value;
			}
		}
		public int SummaryCount {
			get {
				return summaryCount;
			}
		}

		public CompleteSummaryEventArgs(SummaryItem summaryItem, object summaryOwner, object summaryValue, int summaryCount) {
			this.summaryItem = summaryItem;
			this.summaryOwner = summaryOwner;
			this.summaryValue = summaryValue;
			this.summaryCount = summaryCount;
		}
	}

	/// <summary>
	/// Adds the grid item and column to the value under validation, which goes unchanged to the
	/// ValidateValueEventArgs base.
	/// </summary>
	public class ValidateColumnValueEventArgs : ValidateValueEventArgs {
		private ASPxGridItem item;
		private Column column;

		public ASPxGridItem Item {
			get {
				return item;
			}
		}

		public Column Column {
			get {
				return column;
			}
		}

		public ValidateColumnValueEventArgs(ASPxGridItem item, Column column, object value) : base(value) {
			this.item = item;
			this.column = column;
		}
	}

	/// <summary>
	/// Value is settable so a handler can supply the cell's value; the Handled flag from
	/// ControlElementEventArgs is available alongside it.
	/// </summary>
	public class GetCellValueEventArgs : ControlElementEventArgs {
		private ASPxGridItem item;
		private Row row;
		private Column column;
		private object val = null;

		public ASPxGridItem Item {
			get {
				return item;
			}
		}

		public Row Row {
			get {
				return row;
			}
		}

		public Column Column {
			get {
				return column;
			}
		}

		public object Value {
			get {
				return val;
			}
			set {
				val = value;
			}
		}

		public GetCellValueEventArgs(ASPxGridItem item, Row row, Column column, object val) {
			this.item = item;
			this.row = row;
			this.column = column;
			this.val = val;
		}

		/// <summary>
		/// This overload leaves Value at its null initializer.
		/// </summary>
		public GetCellValueEventArgs(ASPxGridItem item, Row row, Column column) {
			this.item = item;
			this.row = row;
			this.column = column;
		}
	}
	
	/// <summary>
	/// All three values, including FoundRow, are fixed at construction and read-only.
	/// </summary>
	public class AfterSearchEventArgs : EventArgs {
		private Column searchColumn;
		private string searchString;
		
		private Row foundRow;
		
		public Column SearchColumn {
			get { return searchColumn; }
		}
		
		public string SearchString {
			get { return searchString; }
		}
		
		public Row FoundRow {
			get { return foundRow; }
		}
		
		public AfterSearchEventArgs(Column searchColumn, string searchString, Row foundRow) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
			this.foundRow = foundRow;
		}
	}
}
