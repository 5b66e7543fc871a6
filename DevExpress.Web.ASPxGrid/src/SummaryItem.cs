/*
 * Accumulates a summary one row at a time. The caller passes each row's value and the previous
 * result to ProcessValue, with first set on the opening row. It then hands the last result and a
 * row count to CompleteSummary and formats that with GetDisplayText. CheckValid sets Valid and
 * DataControllerColumn by looking up ExtFieldName through Grid; they stay false and null until it
 * runs. A total collection neither saves nor loads view state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	// A group or total summary: the kind of value (SummaryItemType) computed over a field, row by row
	// (ProcessValue), finished when the rows are done (CompleteSummary) and shown with DisplayFormat.
	public class SummaryItem : CollectionItem {
		/// <summary>
		/// Not kept in view state and not copied by Assign; ExtFieldName and Grid fall back on it.
		/// </summary>
		Column showInColumn;
		bool valid;
		DataControllerColumn dataControllerColumn;
		public SummaryItem() {}
		public SummaryItem(SummaryItemType summaryType, string fieldName, Column showInColumn, string displayFormat) {
			SummaryType = summaryType;
			FieldName = fieldName;
			DisplayFormat = displayFormat;
			this.showInColumn = showInColumn;
		}
		[DefaultValue(SummaryItemType.None), NotifyParentProperty(true)]
		public SummaryItemType SummaryType {
			get { return (SummaryItemType)GetEnumProperty("SummaryType", SummaryItemType.None); }
			set { SetEnumProperty("SummaryType", SummaryItemType.None, value); }
		}
		[DefaultValue(""), NotifyParentProperty(true), TypeConverter(typeof(DevExpress.Web.ASPxGrid.Design.ASPxSummaryItemDataFieldConverter))]
		public string FieldName {
			get { return GetStringProperty("FieldName", ""); }
			set { SetStringProperty("FieldName", "", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true)]
		public string DisplayFormat {
			get { return GetStringProperty("DisplayFormat", ""); }
			set { SetStringProperty("DisplayFormat", "", value); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Column ShowInColumn {
			get { return showInColumn; }
			set { showInColumn = value; }
		}
		// the field summed: FieldName, or the field of the column the item belongs to
		internal string ExtFieldName {
			get {
				// With FieldName "" and a BoundColumn whose DataField is "Price", this yields
				// "Price"; for any other column, FieldName is returned even when empty.
				if(FieldName != "" || !(showInColumn is BoundColumn)) return FieldName;
				return ((BoundColumn)showInColumn).DataField;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new SummaryItemCollection Owner {
			get { return base.Owner as SummaryItemCollection; }
		}
		internal ASPxGrid Grid {
			get {
				// The owning collection's grid wins; otherwise the column's grid, or null when
				// there is neither.
				if(Owner != null && Owner.Owner != null) return Owner.Owner;
				return showInColumn != null ? showInColumn.Grid : null;
			}
		}
		[Browsable(false)]
		public bool Valid { get { return valid; } }
		[Browsable(false)]
		public DataControllerColumn DataControllerColumn { get { return dataControllerColumn; } }
		internal void CheckValid() {
			ASPxGrid grid = Grid;
			// No grid or an empty field name leaves the item invalid without a lookup.
			dataControllerColumn = grid != null && ExtFieldName != "" ? grid.DataControllerCore.ColumnByFieldName(ExtFieldName) : null;
			valid = dataControllerColumn != null;
		}
		/// <summary>
		/// Returns the new accumulator; first discards whatever was passed in.
		/// </summary>
		internal object ProcessValue(object summaryValue, object value, bool first) {
			if(first) summaryValue = null;
			if(SummaryType == SummaryItemType.Count)
				return summaryValue == null ? 1 : (int)summaryValue + 1;
			// Other types skip null and DBNull, so a column of nulls leaves the result null.
			if(value == null || value is DBNull) return summaryValue;
			switch(SummaryType) {
				case SummaryItemType.Sum:
				case SummaryItemType.Average:
					// Sum and Average both keep a decimal running total, e.g. 2, null, 3 gives 2,
					// 2, 5.
					return summaryValue == null ? Convert.ToDecimal(value) : (decimal)summaryValue + Convert.ToDecimal(value);
				case SummaryItemType.Min:
					// Min and Max keep the value itself, unconverted, compared with
					// Comparer.Default.
					return summaryValue == null || Comparer.Default.Compare(value, summaryValue) < 0 ? value : summaryValue;
				case SummaryItemType.Max:
					return summaryValue == null || Comparer.Default.Compare(value, summaryValue) > 0 ? value : summaryValue;
			}
			return summaryValue;
		}
		internal object CompleteSummary(object summaryValue, int summaryCount) {
			// With no rows processed, Count reports 0 rather than null.
			if(SummaryType == SummaryItemType.Count && summaryValue == null) return 0;
			// Average divides by the caller's count, e.g. a total of 5 over 2 rows gives 2.5; a
			// zero count returns the total undivided.
			if(SummaryType == SummaryItemType.Average && summaryValue != null && summaryCount > 0)
				return (decimal)summaryValue / summaryCount;
			return summaryValue;
		}
		public string GetDisplayText(object summaryValue, bool inGroupRow) {
			string format = DisplayFormat;
			// With no format, a group row shows e.g. "Sum=5" and a total shows just "5".
			if(format == "")
				format = inGroupRow ? SummaryType.ToString() + "={0}" : "{0}";
			return string.Format(format, summaryValue);
		}
		/// <summary>
		/// Copies the three persisted properties; ShowInColumn is left as is, and a source that is
		/// not a SummaryItem is ignored.
		/// </summary>
		public override void Assign(CollectionItem source) {
			SummaryItem item = source as SummaryItem;
			if(item == null) return;
			SummaryType = item.SummaryType;
			FieldName = item.FieldName;
			DisplayFormat = item.DisplayFormat;
		}
		/// <summary>
		/// These expose the view-state members to the grid inside the assembly.
		/// </summary>
		internal new void TrackViewState() { base.TrackViewState(); }
		internal new object SaveViewState() { return base.SaveViewState(); }
		internal new void LoadViewState(object savedState) { base.LoadViewState(savedState); }
		public override string ToString() {
			// E.g. "Sum Price", or just "Count" with no field name.
			return SummaryType.ToString() + (FieldName != "" ? " " + FieldName : "");
		}
	}

	// GroupSummary (items set by the page) and the grid's internal TotalSummary, which holds one
	// entry per column, in column order: the SummaryItem of a BoundColumn, or null.
	public class SummaryItemCollection : Collection {
		/// <summary>
		/// Set for the grid's total collection; it switches off view-state saving and loading
		/// below.
		/// </summary>
		bool total;
		public SummaryItemCollection() {}
		public SummaryItemCollection(ASPxGrid owner, bool total) : base(owner) {
			this.total = total;
		}
		[Browsable(false)]
		public new ASPxGrid Owner {
			get { return base.Owner as ASPxGrid; }
		}
		public override Type GetItemType() { return typeof(SummaryItem); }
		public SummaryItem this[int index] {
			get { return (SummaryItem)InnerList[index]; }
		}
		[Browsable(false)]
		public int ActiveCount {
			get {
				int count = 0;
				foreach(SummaryItem item in InnerList)
					if(item != null && item.SummaryType != SummaryItemType.None) count++;
				return count;
			}
		}
		internal void InternalAdd(SummaryItem item) {
			InnerList.Add(item);
		}
		internal void InternalAddAt(int index, SummaryItem item) {
			// An index outside the list, including one equal to Count, appends the item at the
			// end.
			if(index >= 0 && index < Count) InnerList.Insert(index, item);
			else InnerList.Add(item);
		}
		internal void InternalRemoveAt(int index) {
			// An out-of-range index is ignored.
			if(index >= 0 && index < Count) InnerList.RemoveAt(index);
		}
		public void Clear(bool internalClear) {
			// True empties the inner list directly; false goes through the base Clear.
			if(internalClear) InnerList.Clear();
			else Clear();
		}
		protected override object SaveViewState() {
			return total ? null : base.SaveViewState();
		}
		protected override void LoadViewState(object savedState) {
			if(!total) base.LoadViewState(savedState);
		}
		protected override void TrackViewState() {
			// A total collection only marks itself, without tracking changes through the base.
			if(total) Marked = true;
			else base.TrackViewState();
		}
	}
}
