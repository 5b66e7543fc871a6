/*
 * Holds an ASPxGrid's columns in two parallel lists: the base collection's InnerList and a
 * ColumnArray that the internal constructor can share with the grid. The insert, remove and clear
 * hooks keep both lists in step. When the grid's columns are initialized, these hooks also replay
 * or reset each column's group, sort and visible positions. They keep the owner's TotalSummary at
 * one entry per column, at the same index: a bound column's summary item, or null. View state
 * stores each column's assembly-qualified type name beside its state, so columns can be rebuilt by
 * reflection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class ColumnCollection : Collection {
		ColumnArray columns = new ColumnArray();
		public ColumnCollection() { }
		internal ColumnCollection(ASPxGrid owner, ColumnArray array) : base(owner) {
			columns = array;
		}
		public override Type GetItemType() { return typeof(Column); }
		[
		Description("Gets a Column derived column object from the ColumnCollection collection at the specified index.")
		]
		public Column this[int index] {
			get {
				return columns[index];
			}
		}
		internal ColumnArray Columns {
			get { return columns; }
		}
		[Description("Gets the ASPxGrid control to which the column collection belongs.")]
		public ASPxGrid Owner {
			get { return base.Owner as ASPxGrid; }
		}
		public int GetVisibleColumnCount() {
			int count = 0;
			// Any column whose VisibleIndex is not -1 counts as visible.
			foreach(Column column in this) 
				count += (column.VisibleIndex == -1) ? 0 : 1;
			return count;
		}
		void InsertInternal(int index, Column column) {
			columns.Insert(index, column);
			InnerList.Insert(index, column);
		}
		void AddInternal(Column column) {
			columns.Add(column);
			InnerList.Add(column);
		}
		void RemoveInternal(Column column) {
			columns.Remove(column);
			InnerList.Remove(column);
		}
		void ClearInternal() {
			columns.Clear();
			InnerList.Clear();
		}
		protected override void OnInsert(int index, object value) {
			base.OnInsert(index, value);
		}
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			// An index outside the current array appends the column; otherwise it is inserted at
			// that position, mirroring the base list.
			if (index < 0 || index >= columns.Count)
				columns.Add(value);
			else
				columns.Insert(index, value);
			// Once view state tracking has started, new columns begin tracking at once so their
			// later changes are saved.
			if(Marked)
				(value as IStateManager).TrackViewState();
			Column column = value as Column;
			if(!Locked && Owner != null && Owner.ColumnsInitialized) {
				if (column.GroupIndexInternal != -1) {
					// The stored group index is cleared, then handed back through the public
					// setter, so the inserted column enters the grid's grouping through the same
					// path as a normal change. Sort index and order below follow the same pattern.
					int lastGroupIndex = column.GroupIndexInternal;
					column.GroupIndexInternal = -1;
					column.GroupIndex = lastGroupIndex;
				}
				if (column.SortingIndexInternal != -1) {
					int lastSortingIndex = column.SortingIndexInternal;
					column.SortingIndexInternal = -1;
					column.SortingIndex = lastSortingIndex;
				}
				if (column.SortingOrderInternal != SortingOrder.None) {
					SortingOrder SortingOrderLast = column.SortingOrderInternal;
					column.SortingOrderInternal = SortingOrder.None;
					column.SortingOrder = SortingOrderLast;
				}
				if (column.Visible) {
					if (column.VisibleIndexInternal != -1) {
						int lastVisibleIndex = column.VisibleIndexInternal;
						column.VisibleIndexInternal = -1;
						column.VisibleIndex = lastVisibleIndex;
					}
					else column.VisibleIndex = (index == -1) ? columns.Count - 1 : index;
				}
				else column.VisibleIndex = -1;
			}
			OnColumnsChanged();
			if(Owner != null) {
				// Keeps TotalSummary aligned with columns by inserting at the same index, with
				// null standing in for columns that have no summary.
				if(column is BoundColumn) Owner.TotalSummary.InternalAddAt(index, (column as BoundColumn).SummaryItem);
				else Owner.TotalSummary.InternalAddAt(index, null);
			}
		}
		protected override void OnClear() {
			OnBeforeColumnCountChanged();
			for(int i = columns.Count - 1; i >= 0; i--)
				if(Owner != null && Owner.ColumnsInitialized) {
					columns[i].SortingIndexInternal = -1;
					columns[i].GroupIndexInternal = -1;
					columns[i].VisibleIndexInternal = -1;
				}
		}
		protected override void OnClearComplete() {
			// Empties the shared array after the base list is cleared, then drops all summary
			// items and lets the grid rebuild its column arrays.
			Columns.Clear();
			if(Owner != null) {
				Owner.TotalSummary.Clear(true);
				Owner.CorrectColumnArrays();
			}
			OnColumnsChanged();
		}
		private void OnBeforeColumnCountChanged() {
			if(!Locked && Owner != null) Owner.OnBeforeColumnCountChanged();
		}
		internal void OnColumnsChanged() {
			if(!Locked && Owner != null) Owner.OnColumnsChanged();
		}
		protected override void OnRemove(int index, object value) {
			if (index < 0 || index >= columns.Count)
				throw new ArgumentOutOfRangeException();
			OnBeforeColumnCountChanged();
			// The column is taken from the shared array by position, not from the value argument.
			Column column = columns[index];
			if(Owner != null && Owner.ColumnsInitialized) {
				column.SortingIndex = -1;
				column.GroupIndex = -1;
				// Visible is captured before VisibleIndex is cleared and written back through
				// VisibleInternal, so a removed column keeps its own visibility flag.
				bool visible = column.Visible;
				column.VisibleIndex = -1;
				column.VisibleInternal = visible;
			}
			if(Owner != null) Owner.TotalSummary.InternalRemoveAt(index);
		}
		protected override void OnRemoveComplete(int index, object value) {
			columns.RemoveAt(index);
			OnColumnsChanged();
		}
		public Column ColumnByFieldName(string fieldName) {
			return columns.ColumnByFieldName(fieldName);
		}
		public override void Assign(Collection source) {
			ColumnCollection sourceCollection = source as ColumnCollection;
			// A source that is not a ColumnCollection leaves this collection unchanged.
			if (sourceCollection == null)
				return;
			BeginUpdate();
			try {
				Clear();
				if (source != null)
					for (int i = 0; i < source.Count; i++) {
						// Each copy is a new instance of the source column's runtime type, built
						// with its parameterless constructor and filled by Assign. BeginUpdate and
						// EndUpdate bracket the whole rebuild, even if a copy throws.
						Column col = (Column) Activator.CreateInstance(sourceCollection[i].GetType());
						col.Assign(sourceCollection[i]);
						Add(col);
					}
				if (Owner != null) Owner.CorrectColumnArrays();
			}
			finally {
				EndUpdate();
			}
		}
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				// Expects the pair written by SaveViewState: element 0 holds type names and
				// element 1 holds states, at matching indexes.
				object[] types = (object[])(((object[])savedState)[0]);
				object[] states = (object[])(((object[])savedState)[1]);
				Clear();
				for(int i = 0; i < states.Length; i++) {
					object obj = Activator.CreateInstance(Type.GetType((string)(types[i])));
					(obj as Column).SetColumnCollection(this);
					if(Marked) 
						((IStateManager)obj).TrackViewState();
					if(states[i] != null) 
						((IStateManager)obj).LoadViewState(states[i]);
					// AddInternal bypasses the insert hooks, so the summary entry must be added
					// here by hand.
					AddInternal(obj as Column);
					if(obj is BoundColumn) Owner.TotalSummary.InternalAdd((obj as BoundColumn).SummaryItem);
					else Owner.TotalSummary.InternalAdd(null);
				}
				Owner.CorrectColumnArrays();
			}
		}
		protected override object SaveViewState() {
			object[] types = new object[columns.Count];
			object[] states = new object[columns.Count];
			for(int i = 0; i < columns.Count; i++) {
				// Null states are allowed; loading skips them and keeps the freshly constructed
				// column.
				states[i] = (columns[i] as IStateManager).SaveViewState();
				types[i] = columns[i].GetType().AssemblyQualifiedName;
			}
			return new object[] { types, states };
		}
		protected override void TrackViewState() {
			// Sets the flag that the insert and load paths check before tracking new columns.
			Marked = true;
			for(int i = 0; i < columns.Count; i++) 
				((IStateManager)columns[i]).TrackViewState();
		}
		internal int GetFixedColumnCount(FixedColumPosition position, Column column) {
			return GetRowBtnColumnCount(position, column);
		}
		internal int GetRowBtnColumnCount(FixedColumPosition position, Column column) {
			int count = 0;
			for(int i = 0; i < Count; i++) 
				if(this[i] != column && this[i] is RowBtnColumn && this[i].VisibleIndex >= 0 && (this[i] as RowBtnColumn).FixedPosition == position) count++;
			return count;
		}
	}
	internal class ColumnArray : ArrayList {
		public ColumnArray() { }
		public new Column this[int index] {
			get { return (Column)base[index]; }
			set { base[index] = value; }
		}
		public Column ColumnByFieldName(string fieldName) {
			// Returns the first bound column whose DataField equals fieldName by ordinal string
			// comparison, or null if none matches; other column kinds are never matched.
			for(int i = 0; i < Count; i++) {
				Column column = this[i];
				if(column is BoundColumn) {
					if((column as BoundColumn).DataField == fieldName) 
						return this[i];
				}
			}
			return null;
		}
	}
}
