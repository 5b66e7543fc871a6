/*
 * A column list kept in two parallel lists: the base collection's InnerList and a typed
 * ColumnArray, which the internal constructor can replace with an array supplied by the grid. The
 * insert, remove and clear hooks keep that array at the same indexes as InnerList. Once the grid's
 * columns are initialized, they also re-apply each column's stored group, sort and visible
 * settings through the public setters. They keep the owner's TotalSummary at exactly one entry per
 * column, in the same order, and notify the owner. View state is saved as parallel arrays of type
 * names and column states, which LoadViewState rebuilds in that order.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid
{
	/// <summary>
	/// Represents a ColumnCollection class that holds a collection of ASPxGrid columns.
	/// </summary>
	public class ColumnCollection : Collection {
        ColumnArray columns = new ColumnArray();
		/// <summary>
		/// Gets a Column derived column object from ColumnCollection collection at the specified index.
		/// </summary>
		[Description("Gets a Column derived column object from the ColumnCollection collection at the specified index.")]
		public Column this[int index] { get { return columns[index]; } }
		internal ColumnArray Columns { get { return columns;} }
		/// <summary>
		/// Gets the ASPxGrid control that column collection belong.
		/// </summary>
		[Description("Gets the ASPxGrid control to which the column collection belongs.")]
		public ASPxGrid Owner { get { return base.Owner as ASPxGrid; } }
		public ColumnCollection() : base() { }
		internal ColumnCollection(ASPxGrid owner, ColumnArray array) : base(owner) { 
			columns = array;
		}
		public override System.Type GetItemType() { return typeof(Column); }
		/// <summary>
		/// Each helper changes both lists together, so they stay index-aligned.
		/// </summary>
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
		protected override void OnInsert(int index, object value) { base.OnInsert(index, value); }
		protected override void OnInsertComplete(int index, object value) {
			base.OnInsertComplete(index, value);
			// An index outside the current range appends the column. For example, with 3 columns,
			// index -1 or 3 appends at position 3, while index 1 inserts before the old second
			// column.
			if(index < 0 || index >= columns.Count)
				columns.Add(value);
			else
				columns.Insert(index, value);
			// When tracking has started (Marked), a column inserted later starts tracking too, so
			// its changes reach the saved state.
			if(Marked)
				((IStateManager)value).TrackViewState();
			Column col = value as Column;
			// Only when not Locked and the owner's columns are initialized: each stored internal
			// value is reset to -1 or None and then set again through its public property. For
			// example, GroupIndexInternal 2 becomes -1 and then GroupIndex = 2, so the value goes
			// through the setter instead of staying raw.
			if(!Locked && Owner != null && Owner.ColumnsInitialized) { 
				if(col.GroupIndexInternal != -1) {
					int groupIndex = col.GroupIndexInternal;
					col.GroupIndexInternal = -1;
					col.GroupIndex = groupIndex;
				}
				if(col.SortingIndexInternal != -1) {
					int sortindex = col.SortingIndexInternal;
					col.SortingIndexInternal = -1;
					col.SortingIndex = sortindex;
				}
				if(col.SortingOrderInternal != SortingOrder.None) {
					SortingOrder order = col.SortingOrderInternal;
					col.SortingOrderInternal = SortingOrder.None;
					col.SortingOrder = order;
				}
				if(col.Visible) {
					if(col.VisibleIndexInternal != -1) {
						int visindex = col.VisibleIndexInternal;
						col.VisibleIndexInternal = -1;
						col.VisibleIndex = visindex;
					}
					else 
						col.VisibleIndex = index == -1 ? columns.Count - 1 : index;
				}
				else
					col.VisibleIndex = -1;
			}
			OnColumnsChanged();
			// A bound column puts its SummaryItem into TotalSummary at the same index, and any
			// other column puts a null placeholder there, keeping the two lists aligned.
			if(Owner != null) { 
				if(col is BoundColumn)
					Owner.TotalSummary.InternalAddAt(index, ((BoundColumn)col).SummaryItem);
				else {
					Owner.TotalSummary.InternalAddAt(index, null);
				}
			}
		}
		/// <summary>
		/// Announces the count change first. Then, if the grid's columns are initialized, it clears
		/// each column's internal sort, group and visible indexes before the base clear removes
		/// them.
		/// </summary>
		protected override void OnClear() { 
			OnBeforeColumnCountChanged();
			for(int i = columns.Count - 1; i >= 0; i--) 
				if(Owner != null && Owner.ColumnsInitialized) {
					columns[i].SortingIndexInternal = -1;
					columns[i].GroupIndexInternal = -1;
					columns[i].VisibleIndexInternal = -1;
				}
		}
		/// <summary>
		/// Empties the typed array, clears the summaries and lets the owner correct its column
		/// arrays before signalling the change.
		/// </summary>
		protected override void OnClearComplete() {
			Columns.Clear();
			if(Owner != null) {
				Owner.TotalSummary.Clear(true);
				Owner.CorrectColumnArrays();
			}
			OnColumnsChanged();
		}
		/// <summary>
		/// Both notifiers do nothing while Locked is set or when there is no owner.
		/// </summary>
		void OnBeforeColumnCountChanged() {
			if(!Locked && Owner != null)
				Owner.OnBeforeColumnCountChanged();
		}
		internal void OnColumnsChanged() { 
			if(!Locked && Owner != null) 
				Owner.OnColumnsChanged(); 
		}
		/// <summary>
		/// Runs before removal and throws for an index outside the typed array. With initialized
		/// columns, the column leaves sorting, grouping and the visible order, while its Visible
		/// flag is restored to its value before VisibleIndex became -1.
		/// </summary>
		protected override void OnRemove(int index,object value) {
			if(index < 0 || index >= columns.Count)
				throw new ArgumentOutOfRangeException();
			OnBeforeColumnCountChanged();
			Column col = columns[index];
			if(Owner != null && Owner.ColumnsInitialized) { 
				col.SortingIndex = -1;
				col.GroupIndex = -1;
				bool visible = col.Visible;
				col.VisibleIndex = -1;
				col.VisibleInternal = visible;
			}
			if(Owner != null)
				Owner.TotalSummary.InternalRemoveAt(index);
		}
		/// <summary>
		/// The typed entry is removed only after the base removal, so both lists shrink together.
		/// </summary>
		protected override void OnRemoveComplete(int index,object value) {
			columns.RemoveAt(index);
			OnColumnsChanged();
		}
		public Column ColumnByFieldName(string fieldName) { return columns.ColumnByFieldName(fieldName); }
		/// <summary>
		/// Deep-copies another ColumnCollection: each source column's runtime type is created with
		/// its parameterless constructor and filled by Column.Assign. base.Add then runs the insert
		/// hooks for it. A source of any other type is ignored. EndUpdate runs in finally even if a
		/// copy throws.
		/// </summary>
		public override void Assign(Collection source) {
			ColumnCollection coll = source as ColumnCollection;
			if(coll != null) {
				BeginUpdate();
				try {
					Clear();
					if(source != null) {
						for(int i = 0; i < source.Count; i++) {
							Column column = (Column)Activator.CreateInstance(coll[i].GetType());
							column.Assign(coll[i]);
							base.Add(column);
						}
					}
					if(Owner != null)
						Owner.CorrectColumnArrays();
				}
				finally {
					EndUpdate();
				}
			}
		}
		/// <summary>
		/// Expects the pair from SaveViewState: the assembly-qualified type names, then the column
		/// states in the same order. Tracking starts before the state loads. AddInternal adds the
		/// column without the insert hooks, and a summary slot is added directly. Owner must be
		/// set, because TotalSummary is reached through it.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) { 
				object[] types = (object[])(((object[])savedState)[0]);
				object[] state = (object[])(((object[])savedState)[1]);
				Clear();
				for(int i = 0; i < state.Length; i++) {
					object newColumn = Activator.CreateInstance(Type.GetType((string)types[i]));
					((Column)newColumn).SetColumnCollection(this);
					if(Marked)
						((IStateManager)newColumn).TrackViewState();
					if(state[i] != null)
						((IStateManager)newColumn).LoadViewState(state[i]);
					AddInternal((Column)newColumn);
					if(newColumn is BoundColumn)
						Owner.TotalSummary.InternalAdd(((BoundColumn)newColumn).SummaryItem);
					else
						Owner.TotalSummary.InternalAdd(null);
				}
			}
		}
		/// <summary>
		/// Stores each column's type name so that LoadViewState can recreate subclasses such as
		/// BoundColumn. A null column state is kept and skipped on load.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new object[columns.Count];
			object[] types = new object[columns.Count];
			for(int i = 0; i < columns.Count; i++) {
				state[i] = ((IStateManager)columns[i]).SaveViewState();
				types[i] = columns[i].GetType().AssemblyQualifiedName;
			}
			return new object[] {types, state};
		}
		/// <summary>
		/// Sets Marked first so columns inserted later also track, then starts tracking on each
		/// existing column.
		/// </summary>
		protected override void TrackViewState() {
			Marked = true;
			for(int i = 0; i < columns.Count; i++) { 
				((IStateManager)columns[i]).TrackViewState();
			}
		}
	}
	internal class ColumnArray : ArrayList { 
		public new Column this[int index] { get { return (Column)base[index]; } set { base[index] = value; } }
		/// <summary>
		/// A linear search that returns the first BoundColumn whose DataField matches fieldName by
		/// case-sensitive ordinal equality, or null. Columns that aren't BoundColumn never match.
		/// </summary>
		public Column ColumnByFieldName(string fieldName) { 
			for(int i = 0; i < this.Count; i++) {
				Column column = this[i];
				if(column is BoundColumn && (column as BoundColumn).DataField == fieldName)
					return this[i];
			}
			return null;
		}
	}
}
