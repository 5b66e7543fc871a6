/*
 * ASPxGridItem is a grid table row that keeps a copy of the data grid Row's state: index, level,
 * key, expanded and selected flags, and a row ID built by the owning grid. It finds a column's
 * cell by that column's position in the owner's InternalColumns. It also searches its cells for
 * child controls. Cell command and embedded-control events are wrapped into item-level event args
 * and bubbled on, except in scroller rows. ItemCollection is a list of these items that outside
 * code can only read; it is filled through the internal Add.
 */
using System.Collections;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	
	public class ASPxGridItem: ASPxTableRow {
		int itemIndex;
		ItemType itemType;
		DataControllerRow dataControllerRow;
		object dataItem;		
		Row row;
		bool expanded, selected;
		/// <summary>
		/// An index or level of -1 means no Row has been assigned, and SetDataGridRow resets both
		/// to -1 when given null.
		/// </summary>
		int absoluteIndex = -1;
		string rowID = String.Empty;
		int level = -1;
		object keyValue = null;
		internal ASPxGridItem(ASPxGrid owner, int itemIndex, ItemType itemType) : base(owner) {
			this.itemIndex = itemIndex;
			this.itemType = itemType;
			// Whether child controls keep view state is read once, here, from the owner's
			// BehaviorOptions.EnableChildrenViewState.
			this.EnableViewState = owner.BehaviorOptions.EnableChildrenViewState;
		}
		[Description("Gets the ASPxGrid control to which the item belongs.")]
		public ASPxGrid Owner {
			// This is null when the base owner is not an ASPxGrid, so GetColumnCell and
			// SetDataGridRow check it before use.
			get { return fOwner as ASPxGrid; }
		}
		[Description("Gets or sets the corresponding row of the data controller object. ")]
		public DataControllerRow DataControllerRow {
			get { return dataControllerRow; }
			set { dataControllerRow = value; }
		}
		[Description("Gets the data source record which corresponds to the current visible ASPxGridItem.")]
		public object DataItem {
			get { return dataItem; }
			set { dataItem = value; }
		}
		[Description("Gets a Row object which corresponds to this grid item.")]
		public Row Row {
			get { return row; }
		}
		[Description("Gets the unique identifier of the row to which the current visible grid item corresponds.")]
		public string RowID {
			get { return rowID; }
		}
		internal int AbsoluteIndex {
			get { return absoluteIndex; }
		}
		[Description("Gets the index of an ASPxGridItem object within the rows currently displayed by the ASPxGrid control.")]
		public virtual int ItemIndex {
			get { return itemIndex; }
		}		
		[Description("Gets the type of this item.")]
		public virtual ItemType ItemType {
			get { return itemType; }
		}
		internal int Level {
			get { return level; }
			set { level = value; }
		}
		internal object KeyValue {
			get { return keyValue; }
			set { keyValue = value; }
		}
		internal bool Expanded {
			get { return expanded; }
			set { expanded = value; }
		}
		internal bool Selected {
			get { return selected; }
			set { selected = value; }
		}
		protected override Style CreateControlStyle() {
			return new LookAndFeelStyle();
		}
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			// Scroller and vertical scroller rows return false, which lets the original event go
			// on to the next parent unchanged.
			if(itemType != ItemType.Scroller && itemType != ItemType.VertScroller) {
				// The cell event is rewrapped with this item and the sending cell and raised again
				// from this row. Returning true stops the original cell event from bubbling any
				// further.
				if(e is CellCommandEventArgs) {
					ItemCommandEventArgs args = new ItemCommandEventArgs(this, source as ASPxTableCellBase, 
						(e as CellCommandEventArgs).CommandSource, (e as CellCommandEventArgs).OriginalArgs);
					RaiseBubbleEvent(this, args);
					return true;
				}
				if(e is ASPxCellEventArgs) {
					EmbeddedControlEventArgs args = new EmbeddedControlEventArgs(this, source as ASPxTableCellBase, 
						(e as ASPxCellEventArgs).EventSource, (e as ASPxCellEventArgs).OriginalArgs);
					RaiseBubbleEvent(this, args);
					return true;
				}
			}
			return false;
		}
		public override Control FindControl(string id) {
			// ASPxTableCellBase cells are searched directly, but a plain TableCell is searched
			// only through its first child control.
			for(int i = 0; i < Controls.Count; i++) {
				if(Controls[i] is ASPxTableCellBase) {
					Control res = Controls[i].FindControl(id);
					if(res != null) return res;
					continue;
				}
				if(Controls[i] is TableCell) {
					Control cell = (Controls[i].Controls.Count > 0) ? Controls[i].Controls[0] : null;
					Control res = cell != null ? cell.FindControl(id) : null;					
					if(res != null) return res;
					continue;
				}
			}
			// If no cell holds the id, the normal lookup of the row itself is used.
			return base.FindControl(id);
		}
		public TableCell GetColumnCell(Column column) {
			// The column must belong to this item's grid. Its position in InternalColumns is used
			// as the cell index, so the third internal column maps to Cells[2], and cells must
			// follow the internal column order.
			if(Owner != null && column != null && column.Grid == Owner) {
				int i = Owner.InternalColumns.IndexOf(column);
				if(i >= 0) return Cells[i];
			}
			// The result is null when there is no owner, the column is null or belongs to another
			// grid, or the column is not found.
			return null;
		}
		/// <summary>
		/// Each call overwrites the cached fields from the Row. A null Row resets index and level
		/// to -1 and both flags to false.
		/// </summary>
		internal void SetDataGridRow(Row value) {
			row = value;
			if(Row != null) {
				absoluteIndex = row.Index;
				level = row.Level;
				keyValue = row.KeyValue;
				expanded = row.Expanded;
				selected = row.Selected;
			} else {
				absoluteIndex = -1;
				level = -1;
				keyValue = null;
				expanded = false;
				selected = false;
			}
			if(Owner != null && Row != null) {
				// The row ID comes from the owner's CreateRowID with an empty second argument; it
				// is empty when there is no owner or no row.
				rowID = Owner != null ? Owner.CreateRowID(Row, "") : String.Empty;
			} else {
				rowID = String.Empty;
			}
		}
		internal void SetItemType(ItemType value) {
			itemType = value;
		}
		/// <summary>
		/// This replaces the ID set by SetDataGridRow, and a later SetDataGridRow call replaces it
		/// again.
		/// </summary>
		internal void SetRowID(string value) {
			rowID = value;
		}
	}
	public class ItemCollection: ICollection {
		ArrayList items = new ArrayList();
		[Description("Returns an ASPxGridItem object from the ItemCollection at the specified index.")]
		public ASPxGridItem this[int index] { get { return items[index] as ASPxGridItem; } }
		[Description("Returns the number of items in the ItemCollection.")]
		public int Count { get { return items.Count; } }
		[Description("Returns whether access to the ItemCollection is synchronized (thread-safe).")]
		public bool IsSynchronized { get { return items.IsSynchronized; } }
		[Description("Returns an object that can be used to synchronize access to the ItemCollection.")]
		public object SyncRoot { get { return this; } }
		public void CopyTo(Array array, int index) {
			// Items are written in list order starting at index, so the array must have room for
			// Count elements from that position.
			IEnumerator ie = GetEnumerator();
			while(ie.MoveNext()) array.SetValue(ie.Current, index++);
		}
		public IEnumerator GetEnumerator() {
			return items.GetEnumerator();
		}
		public int IndexOf(ASPxGridItem item) {
			// A null item returns -1 without searching.
			if(item != null)
				return items.IndexOf(item);
			return -1;
		}		
		/// <summary>
		/// Add is internal, so code outside the assembly can only read the collection.
		/// </summary>
		internal void Add(ASPxGridItem item) {
			items.Add(item);
		}
	}
}
