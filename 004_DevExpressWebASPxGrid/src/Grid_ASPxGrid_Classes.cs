/*
 * Defines the row and cell containers that a grid builds when it renders and templates its
 * content. ASPxGridItem is one rendered row. Its SetDataGridRow copies a Row's index, level, key,
 * expanded and selected state into fields and asks the owning grid for a row identifier. Its
 * OnBubbleEvent rewraps command and embedded-control events raised by its cells before passing
 * them further up toward the grid. The cell classes expose their base class's stored size, text
 * and image fields as read-only properties plus one or two values of their own, and reach their
 * row by casting the base row reference to ASPxGridItem.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGridItem
	/// <summary>
	/// ParseChildren(false) makes nested markup inside an item parse as child controls rather than
	/// as property settings.
	/// </summary>
	[ParseChildren(false)]
	public class ASPxGridItem: ASPxTableRow {	
		/// <summary>
		/// Position passed in at construction; unlike AbsoluteIndex, it does not come from the Row.
		/// </summary>
		private int itemIndex;
		private ItemType itemType;
		private DataControllerRow dataControllerRow;
		private object dataItem;
		private Row row;
		/// <summary>
		/// Cached row values stay at -1, empty or null until SetDataGridRow supplies a row, and
		/// items never given one keep these defaults.
		/// </summary>
		private int absoluteIndex = -1;
		private string rowID = "";
		private int level = -1;
		private object keyValue = null;
		private bool expanded;
		private bool       selected;

		/// <summary>
		/// Child view state follows the grid's BehaviorOptions setting, so owner must not be null
		/// here or the constructor throws.
		/// </summary>
		internal ASPxGridItem(ASPxGrid owner, int itemIndex, ItemType itemType) : base(owner) {
			this.itemIndex = itemIndex;
			this.itemType = itemType;
			EnableViewState = owner.BehaviorOptions.EnableChildrenViewState;
		}
		[Description("Gets the ASPxGrid control to which the item belongs.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets or sets the corresponding row of the data controller object. ")]
		public DataControllerRow DataControllerRow {
			get { return dataControllerRow; } set { dataControllerRow = value; }
		}
		[Description("Gets the data source record which corresponds to the current visible ASPxGridItem.")]
		public object DataItem {
			get { return dataItem; } set { dataItem = value; }
		}
		[Description("Gets a Row object which corresponds to this grid item.")]
		public Row Row { get { return row; } }
		[Description("Gets the unique identifier of the row to which the current visible grid item corresponds.")]
		public string RowID { get { return rowID; } }

		/// <summary>
		/// Snapshot of Row.Index taken when SetDataGridRow ran, or -1 with no row. Later changes to
		/// the Row do not update it.
		/// </summary>
		internal int AbsoluteIndex { get { return absoluteIndex; } } 
		[Description("Gets the index of an ASPxGridItem object within the rows currently displayed by the ASPxGrid control.")]
		public virtual int ItemIndex { get { return itemIndex; } }
		[Description("Gets the type of this item.")]
		public virtual ItemType ItemType { get { return itemType; } }
		/// <summary>
		/// Snapshots set by SetDataGridRow that are also writable directly, so they can differ from
		/// the Row's current values.
		/// </summary>
		internal int Level { get { return level; } set { level = value; } } 
		internal object KeyValue { get { return keyValue; } set { keyValue = value; } } 
		internal bool Expanded { get { return expanded; } set { expanded = value; } }
		internal bool Selected { get { return selected; } set { selected = value; } }

		/// <summary>
		/// Makes ControlStyle a LookAndFeelStyle instead of a plain Style.
		/// </summary>
		protected override Style CreateControlStyle() {
			return new LookAndFeelStyle();
		}
		/// <summary>
		/// Returning false lets ASP.NET pass the event to the next parent unchanged. Returning true
		/// stops it here, after a replacement event naming this item has been raised upward.
		/// Scroller and VertScroller items never intercept, so events from their cells continue as
		/// they are.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			if((itemType != ItemType.Scroller) && (itemType != ItemType.VertScroller)) {
				// Checked first, so args matching both types get command wrapping. The source is
				// cast to ASPxTableCellBase and becomes null if it is some other control.
				if(e is CellCommandEventArgs) {
					ItemCommandEventArgs commandEventArgs = 
						new ItemCommandEventArgs(this, source as ASPxTableCellBase, (e as CellCommandEventArgs).CommandSource, 
						(e as CellCommandEventArgs).OriginalArgs);
					RaiseBubbleEvent(this, commandEventArgs);
					return true;
				} else if(e is ASPxCellEventArgs) {
					EmbeddedControlEventArgs embeddedControleventArgs = 
						new EmbeddedControlEventArgs(this, source as ASPxTableCellBase, (e as ASPxCellEventArgs).EventSource, 
						(e as ASPxCellEventArgs).OriginalArgs);
					RaiseBubbleEvent(this, embeddedControleventArgs);
					return true;
				}
			}
			// Any other args type continues bubbling untouched.
			return false;
		}
		/// <summary>
		/// Looks inside each cell first, in cell order, and returns the first hit, so a control
		/// placed in a cell template can be found from the item by its plain ID. Only if no cell
		/// has it does the search fall back to the base lookup.
		/// </summary>
		public override Control FindControl(string id) {
			for(int i = 0; i < Controls.Count; i++) {
				if(Controls[i] is ASPxTableCellBase) {
					Control result = Controls[i].FindControl(id);
					if(result != null)
						return result;
				}
			}
			return base.FindControl(id);
		}
		/// <summary>
		/// Maps a column to the cell at the same position in the owner's InternalColumns: a column
		/// at position 3 returns Cells[3]. This relies on the row holding one cell per internal
		/// column, in that order. Null comes back when there is no owner, the column is null, the
		/// column belongs to another grid, or it is not in the list.
		/// </summary>
		public TableCell GetColumnCell(Column column) {
			if((Owner != null) && (column != null) && (column.ASPxGrid == Owner)) {
				int index = Owner.InternalColumns.IndexOf(column);
				if(index >= 0)
					return Cells[index];
			}
			return null;
		}
		/// <summary>
		/// Stores the row and snapshots its values; a null row resets the indexes to -1, the key to null
		/// and the flags to false.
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
			// The row identifier comes from the owner's CreateRowID and needs both an owner and a
			// row; otherwise it is empty.
			if((Owner != null) && (Row != null))
				rowID = Owner != null ? Owner.CreateRowID(Row) : "";
			else
				rowID = "";
		}
		internal void SetItemType(ItemType value) {
			itemType = value;
		}
		/// <summary>
		/// Overrides the identifier set by SetDataGridRow. A later SetDataGridRow call replaces it
		/// again, so this must be called afterwards for the value to last.
		/// </summary>
		internal void SetRowID(string value) {
			rowID = value;
		}
	}
	#endregion ASPxGridItem

	#region ASPxGridBarBtnCell
	/// <summary>
	/// Container for bar button templates. Its properties read the base class's stored fields, so
	/// they reflect the values passed to the constructor.
	/// </summary>
	public class ASPxGridBarBtnCell: ASPxBarButtonCell {
		/// <summary>
		/// Typed copy of the item also passed to the base constructor, so Item needs no cast.
		/// </summary>
		protected ASPxGridItem fItem;
		[Description("Returns the ASPxGrid control owning the container cell in which a BarButton template is rendered.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Returns a grid item containing the cell in which a BarButton template should be rendered.")]
		public ASPxGridItem Item { get { return this.fItem; } }
		[Description("Returns the height of the grid cell in which a BarButton template should be rendered.")]
		public Unit Height { get { return this.fHeight; } }
		[Description("Gets the width of the grid cell in which a BarButton template should be rendered.")]
		public Unit Width { get { return this.fWidth; } }
		[Description("Gets the path to the image associated with the bar button instantiated within the cell.")]
		public String ImageUrl { get { return this.fImageUrl; } }
		[Description("Gets the text of the BarButton, a template for which is being instantiated in the cell.")]
		public String Text { get { return this.fText; } }
		[Description("Gets the type of the bar button instantiated in the cell. ")]
		public BarButtonType BarButtonType { get { return this.fButtonType; } }

		public ASPxGridBarBtnCell(ASPxGrid owner, ASPxGridItem item, BarButtonType barButtonType, 
			string imageUrl, string text, Unit width, Unit height) : 
			base(owner, item, barButtonType, imageUrl, text, width, height) { 
			fItem = item;
		}
	}
	#endregion ASPxGridBarBtnCell

	#region ASPxGridMultiButtonCell
	/// <summary>
	/// Same pattern for one element of a multi-button. The constructor always passes
	/// BarButtonType.ManyPages, so BarButtonType reads that value on every instance, and
	/// ButtonIndex tells the elements apart.
	/// </summary>
	public class ASPxGridMultiButtonCell: ASPxBarMultiButtonCell {
		protected ASPxGridItem fItem;
		[Description("Gets the control owning the container cell in which the template for a BarMultiButton's button element is rendered.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Returns a grid item containing the cell in which a template for a BarMultiButton's button element should be rendered.")]
		public ASPxGridItem Item { get { return this.fItem; } }
		[Description("Gets the height of the grid cell in which a button element template should be rendered.")]
		public Unit Height { get { return this.fHeight; } }
		[Description("Gets the width of the grid cell in which a template for a BarMultiButton's button element should be rendered.")]
		public Unit Width { get { return this.fWidth; } }
		[Description("Gets the index of the page which the rendered button element corresponds to.")]
		public int ButtonIndex { get { return this.fButtonIndex; } }
		[Description("Gets the path to the image associated with a BarMultiButton's button element that is instantiated within the cell.")]
		public String ImageUrl { get { return this.fImageUrl; } }
		[Description("Gets the text of the button element, a template for which is being instantiated in the cell.")]
		public String Text { get { return this.fText; } }
		[Description("Gets the type of the bar button whose button element is instantiated in the cell. ")]
		public BarButtonType BarButtonType { get { return this.fButtonType; } }

		internal ASPxGridMultiButtonCell(ASPxGrid owner, ASPxGridItem item, string imageUrl, 
			string text, Unit width, Unit height, int buttonIndex) : base(owner, item, 
			BarButtonType.ManyPages, imageUrl, text, width, height, buttonIndex) { 
			fItem = item;
		}
	}
	#endregion ASPxGridMultiButtonCell

	#region ASPxGridBarStatusSectionCell
	/// <summary>
	/// Status section container; Item casts the base row and is null if that row is not an
	/// ASPxGridItem.
	/// </summary>
	public class ASPxGridStatusBarSectionCell: ASPxBarStatusSectionCell {
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a StatusBarSection template should be rendered.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Gets the height of the grid item cell in which a StatusBarSection template should be rendered.")]
		public Unit Height { get { return this.fHeight; } }
		[Description("Gets the width of the grid item cell in which a StatusBarSection template should be rendered.")]
		public Unit Width { get { return this.fWidth; } }
		[Description("Gets the text of the StatusBarSection, a template for which is being instantiated in the cell.")]
		public String Text { get { return this.fText; } }
		[Description("Gets the type of the status section, a template for which is being instantiated in the cell. ")]
		public BarStatusSectionType Type { get { return this.fStatusSectionType; } }

		internal ASPxGridStatusBarSectionCell(ASPxGrid owner, ASPxGridItem item, BarStatusSectionType type, 
			string text, Unit width, Unit height) : 
			base(owner, item, type, text, width, height) {
		} 
	}
	#endregion ASPxGridBarStatusSectionCell

	#region ASPxGridRowBtnCell
	/// <summary>
	/// Row button container. RowButton holds the button passed in, and RowID reads the item's
	/// identifier, or returns empty when there is no item.
	/// </summary>
	public class ASPxGridRowBtnCell: ASPxBtnCell {
		private RowButton rowButton;
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Row Button template should be rendered.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Returns the unique identifier of the row the Row Button belongs to.")]
		public string RowID { get { return Item != null ? Item.RowID : ""; } }
		[Description("Gets the height of the grid item cell in which a Row Button template should be rendered.")]
		public Unit Height { get { return this.fHeight; } }
		[Description("Gets the width of a grid item cell in which a Row Button template should be rendered.")]
		public Unit Width { get { return this.fWidth; } }
		[Description("Gets the path to the image associated with the row button instantiated within the cell.")]
		public String ImageUrl { get { return this.fImageUrl; } }
		[Description("Gets the type of Row Button, a template for which is being instantiated in the cell.")]
		public RowButton RowButton { get { return this.rowButton; } }

		internal ASPxGridRowBtnCell(ASPxGrid owner, ASPxGridItem item, 
			RowButton rowButton, string imageUrl, Unit width, Unit height) : 
			base(owner, item, imageUrl, width, height) {
				this.rowButton = rowButton;
			} 
	}
	#endregion ASPxGridRowBtnCell

	#region ASPxGridExpandBtnCell
	/// <summary>
	/// expanded is fixed at construction, so Expanded reports the state at the time the cell was
	/// built, not later changes.
	/// </summary>
	public class ASPxGridExpandBtnCell: ASPxBtnCell {
		private bool expanded;
		[Description("Returns the ASPxGrid control that owns a cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Returns the grid item containing the cell containing the Expand Button.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Returns the unique identifier of the row the Expand Button belongs to.")]
		public string RowID { get { return Item != null ? Item.RowID : ""; } }
		[Description("Returns the height of the grid item cell containing an Expand Button.")]
		public Unit Height { get { return this.fHeight; } }
		[Description("Gets the width of the grid item cell in which an Expand Button template should be rendered.")]
		public Unit Width { get { return this.fWidth; } }
		[Description("Gets the path to the image associated with the expand button instantiated within the cell.")]
		public String ImageUrl { get { return fImageUrl; } }
		[Description("Returns the expanded state of the Expand Button.")]
		public bool Expanded { get { return expanded; } }

		internal ASPxGridExpandBtnCell(ASPxGrid owner, ASPxGridItem item, bool expanded, 
			string imageUrl, Unit width, Unit height) : base(owner, item, imageUrl, width, height) {
				this.expanded = expanded;
			} 
	}
	#endregion ASPxGridExpandBtnCell

	#region ASPxGridPreviewCell
	/// <summary>
	/// Preview container. The base gets Unit.Empty for width, so only height is set, and DataItem
	/// stays null until it is assigned.
	/// </summary>
	public class ASPxGridPreviewCell: ASPxTableCellBase {
		private Object dataItem;
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Preview section template should be rendered.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Returns the unique identifier of the row the Preview section belongs to.")]
		public string RowID { get { return Item != null ? Item.RowID : ""; } }
		[Description("Returns the height of the grid item cell containing the Preview section.")]
		public Unit Height { get { return fHeight; } }
		[Description("Determines the data source field for the Preview section.")]
		public Object DataItem { get { return dataItem; } set { dataItem = value; } }

		internal ASPxGridPreviewCell(ASPxGrid owner, ASPxGridItem item, Unit height) : 
			base(owner, item, Unit.Empty, height) { }
	}
	#endregion ASPxGridPreviewCell

	#region ASPxGridTextCell
	/// <summary>
	/// Holds text fixed at construction, plus the base width and height.
	/// </summary>
	public class ASPxGridTextCell: ASPxTableCellBase {
		protected string fText;
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return this.fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell in which a Group Panel template should be rendered.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Gets the height of the grid item cell in which a Group Panel template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets the width of the grid item cell in which a Group Panel template should be rendered.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the text which is displayed within the Group Panel.")]
		public string Text { get { return this.fText; } }

		internal ASPxGridTextCell(ASPxGrid owner, ASPxGridItem item, 
			string text, Unit width, Unit height) : base(owner, item, width, height) { 
			fText = text;
		}
	}
	#endregion ASPxGridTextCell

	#region ASPxGridCell
	/// <summary>
	/// Data cell container whose index, header, sort order, footer and width come from its column
	/// rather than from base fields. With no column they fall back to -1, empty text,
	/// SortingOrder.None and 0.
	/// </summary>
	public class ASPxGridCell: ASPxTableCellBase {
		private Column column;
		private Object dataItem;
		[Description("Gets the ASPxGrid control owning a container cell object.")]
		public ASPxGrid Owner { get { return fOwner as ASPxGrid; } }
		[Description("Gets a grid item containing the cell being rendered.")]
		public ASPxGridItem Item { get { return (fRow as ASPxGridItem); } }
		[Description("Returns the unique identifier of the row containing a templated cell being rendered.")]
		public string RowID { get { return Item != null ? Item.RowID : ""; } }
		[Description("Gets the height of the grid item cell in which a cell template should be rendered.")]
		public Unit Height { get { return fHeight; } }
		[Description("Gets or sets a value representing either a data source row or a row field's value to which a rendered grid cell corresponds.")]
		public Object DataItem { get { return dataItem; } set { dataItem = value; } }
		[Description("Gets the index of the column in which a templated cell is drawn.")]
		public int ColumnIndex { get { return (column != null) ? column.Index : - 1; } }
		[Description("Gets the header text of the column in which a cell is drawn. ")]
		public string HeaderText { get { return (column != null) ? column.GetRenderHeaderTextCore() : ""; } }
		[Description("Gets the sort order of the column in which a cell is drawn.")]
		public SortingOrder SortingOrder { get { return (column != null) ? column.ExtSortingOrder : SortingOrder.None; } }
		[Description("Gets the footer text of the column in which a cell is drawn. ")]
		public Object FooterText { get { return (column != null) ? column.GetRenderFooterTextCore() : ""; } }
		[Description("Gets the width of the grid cell in which a template should be rendered.")]
		public Unit Width { get { return (column != null) ? column.Width : 0; } }

		/// <summary>
		/// The base receives Unit.Empty for width, and Width reads the column instead, so the base
		/// width is never consulted.
		/// </summary>
		internal ASPxGridCell(ASPxGrid owner, ASPxGridItem item, Column column, Unit height) : 
			base(owner, item, Unit.Empty, height) { 
			this.column = column;
		}
	}
	#endregion ASPxGridCell
}
