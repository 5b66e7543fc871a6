/*
 * A grid column that shows command buttons from the RowButton enum (Insert, Append, Edit, Delete,
 * Post, Cancel, Empty) instead of data, and pins many inherited column settings to fixed values.
 * Button choices are kept through GetEnumProperty/SetEnumProperty, and changing them calls
 * Grid.ResetControlsCreated so the grid builds its controls again. Rendering is split in two.
 * CreateCell picks the cell type: an ASPxGridRowBtnCell when a template exists and
 * InstantiateTemplatesInButtons is off, otherwise a plain TableCell. InitializeCell then fills
 * that cell with a button control or the instantiated template. The column's own template is saved
 * in view state beside the base state.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxGrid.Internal;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ControlBuilder(typeof(RowBtnColumnBuilder))]
	public class RowBtnColumn : RowBtnBaseColumn {
		/// <summary>
		/// The column's own template. When it is null, GetRowBtnTemplate falls back to the
		/// grid-level RowBtnTemplate, so a column can be template-driven without setting this.
		/// </summary>
		private ITemplate rowBtnTemplate;
		/// <summary>
		/// Created on first read by ClientSideEvents, so that getter never returns null.
		/// </summary>
		private ASPxGridRowBtnColumnClientSideEvents clientSideEvents;
		
		/// <summary>
		/// This and the overrides down to EnableColumnMoving pin inherited settings: getters return
		/// constants and setters discard the value, so markup or Assign cannot change them.
		/// Browsable(false) hides them in the designer.
		/// </summary>
		[DefaultValue(EditorType.TextBox)] [Browsable(false)]
		public override EditorType EditorType {
			get { return EditorType.TextBox; }
			set { }
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditorProperties EditorProperties {
			// Always null for this column, so code reading EditorProperties through the base type
			// must allow null.
			get { return null; }
		}
		[DefaultValue(false), Browsable(false)]
		public override bool ReadOnly {
			get { return false; }
			set { }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override LookAndFeelStyle GroupedHeaderStyle {
			// The style getters pass through to the base, but Hidden keeps the designer from
			// serializing them for this column.
			get { return base.GroupedHeaderStyle; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override LookAndFeelStyle AlternatingItemStyle {
			get { return base.AlternatingItemStyle; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override LookAndFeelStyle EditItemStyle {
			get { return base.EditItemStyle; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override LookAndFeelStyle GroupItemStyle {
			get { return base.GroupItemStyle; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override LookAndFeelStyle FooterStyle {
			get { return base.FooterStyle; }
		}
		[DefaultValue(0), Browsable(false)]
		public override int MinWidth {
			get { return 0; }
			set { }
		}
		[Browsable(false), DefaultValue("")]
		public override string HeaderText {
			get { return ""; }
			set { }
		}
		[DefaultValue("")]
		[Browsable(false)]
		public override string FooterText {
			get { return "";}
			set {
			}
		}
		[Browsable(false), DefaultValue(SortingOrder.None)]
		public override SortingOrder SortingOrder {
			get { return SortingOrder.None; }
			set { }
		}
		[Browsable(false), DefaultValue(-1)]
		public override int SortingIndex {
			get { return -1; }
			set { }
		}
		[Browsable(false), DefaultValue(-1)]
		public override int GroupIndex {
			get { return -1; }
			set { }
		}
		[DefaultValue(true), Browsable(false)]
		public override bool EnableHeaderClick {
			get { return true; }
			set { }
		}
		[DefaultValue(false), Browsable(false)]
		public override bool EnableHeaderDragging {
			get { return false; }
			set { }
		}
		[DefaultValue(false), Browsable(false)]
		public override bool EnableColumnSizing {
			get { return false; }
			set { }
		}
		[DefaultValue(false), Browsable(false)]
		public override bool EnableColumnMoving {
			get { return false; }
			set { }
		}
		[DefaultValue(null), Browsable(false), TemplateContainer(typeof(ASPxGridRowBtnCell)), PersistenceMode(PersistenceMode.InnerProperty), ASPxSerializationVisiblity(ASPxSerializationVisiblity.ElementReadOnly)]
		public virtual ITemplate RowBtnTemplate {
			get { return rowBtnTemplate; }
			set {
				rowBtnTemplate = value;
				// Grid is null while the column is not attached; once attached, resetting makes
				// the next render rebuild cells with the new template.
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Gets an object that lists the client-side events specific to a column of the RowBtnColumn type.")]
		[NotifyParentProperty(true)]
		public ASPxGridRowBtnColumnClientSideEvents ClientSideEvents {
			get {
				if(clientSideEvents == null)
					clientSideEvents = new ASPxGridRowBtnColumnClientSideEvents(this);
				return clientSideEvents;
			}
		}
		[DefaultValue(RowButton.Insert), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within the header section of the RowBtnColumn column.")
		]
		public RowButton HeaderPanelButton {
			get { return (RowButton)GetEnumProperty("HdrPanelBtn", RowButton.Insert); }
			set {
				// Assigning Indicator is silently ignored and the previous value stays; the three
				// button properties below follow the same rule.
				if(value != RowButton.Indicator) {
					// The default given here matches the getter's default, so the stored value and
					// the value read back agree.
					SetEnumProperty("HdrPanelBtn", RowButton.Insert, value);
					if(Grid != null) Grid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Delete), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within each row of the RowBtnColumn column.")
		]
		public RowButton RowButton	{
			get { return (RowButton)GetEnumProperty("RowButton", RowButton.Delete); }
			set {
				if(value != RowButton.Indicator) {
					SetEnumProperty("RowButton", RowButton.Delete, value);
					if(Grid != null) Grid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Cancel), Category("Buttons"),
		Description("Gets or sets the type of a command button to display in the header section of the RowBtnColumn when editing a row of the ASPxGrid control.")]
		public RowButton EditHeaderPanelButton {
			get { return (RowButton)GetEnumProperty("EditHdrPanelBtn", RowButton.Cancel); }
			set {
				if(value != RowButton.Indicator) {
					SetEnumProperty("EditHdrPanelBtn", RowButton.Cancel, value);
					if(Grid != null) Grid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Post), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within the edited item of the RowBtnColumn column.")
		]
		public RowButton EditRowButton {
			get { return (RowButton)GetEnumProperty("EditRowButton", RowButton.Post); }
			set {
				if(value != RowButton.Indicator) {
					SetEnumProperty("EditRowButton", RowButton.Post, value);
					if(Grid != null) Grid.ResetControlsCreated();
				}
			}
		}
		[Description("Gets or sets the width of the RowBtnColumn column."),
		DefaultValue(typeof(Unit), "20px")]
		public override Unit Width {
			// The default follows the grid's RowBtnWidth once attached, and is 20 pixels before
			// that, so an unset width can change when the column joins a grid.
			get { return GetUnitProperty("Width", Grid != null ? Grid.RowBtnWidth : Unit.Pixel(20)); }
			set {
				SetUnitProperty("Width", Grid != null ? Grid.RowBtnWidth : Unit.Pixel(20), value);
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[DefaultValue(FixedColumPosition.Left),
		Description("Gets or sets a value specifying to which grid edge the column is anchored.")]
		public FixedColumPosition FixedPosition {
			get { return (FixedColumPosition)GetEnumProperty("FixedPos", FixedColumPosition.Left); }
			set {
				SetEnumProperty("FixedPos", FixedColumPosition.Left, value);
				// Moves the column at once so it sits at the chosen fixed edge.
				ApplyFixedPosition();
			}
		}

		public void Assign(RowBtnColumn column) {
			// Forwards to the CollectionItem overload, which copies both base and column-specific
			// settings.
			Assign((CollectionItem)column);
		}
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			RowBtnColumn column = source as RowBtnColumn;
			if(column != null) {
				// The field is set directly, so no ResetControlsCreated call happens for the
				// template. The button lines go through their setters and reset the grid if it is
				// attached.
				this.rowBtnTemplate = column.RowBtnTemplate;
				this.RowButton = column.RowButton;
				this.HeaderPanelButton = column.HeaderPanelButton;
				this.EditRowButton = column.EditRowButton;
				this.EditHeaderPanelButton = column.EditHeaderPanelButton;
				// Copies into the lazily created events object instead of replacing it, so the
				// reference held by this column stays the same.
				this.ClientSideEvents.Assign(column.ClientSideEvents);
			}
		}
		protected override string ColumnType { get { return "RowBtnColumn"; } }
		
		protected void ApplyFixedPosition() {
			// Runs only when the column is attached and visible (VisibleIndex >= 0); a hidden
			// column keeps its index.
			if(Grid != null && VisibleIndex >= 0) {
				if(FixedPosition == FixedColumPosition.Left) {
					// If GetFixedColumnCount returns 2 for the left side, the column goes to index
					// 2, just after those columns.
					VisibleIndex = Grid.GetFixedColumnCount(FixedColumPosition.Left, this);
				}
				else {
					// Counted from the right end: with 10 columns and a count of 1, the index
					// becomes 10 - 1 - 1 = 8.
					VisibleIndex = Grid.Columns.Count - 1 - Grid.GetFixedColumnCount(FixedColumPosition.Right, this);
				}
			}
		}
		/// <summary>
		/// Together with GetRightVisibleIndexEdge this bounds the indexes the column may take. A
		/// left-anchored column stays in [0, count of other left row-button columns]. A
		/// right-anchored one stays in [Count - 1 - n, Count - 1].
		/// </summary>
		protected override int GetLeftVisibleIndexEdge() {
			switch(FixedPosition) {
				case FixedColumPosition.Left:
					return 0;
				case FixedColumPosition.Right:
					return Grid.Columns.Count - 1 - Owner.GetRowBtnColumnCount(FixedColumPosition.Right, this);
				default:
					return base.GetLeftVisibleIndexEdge();
			}
		}
		protected override int GetRightVisibleIndexEdge() {
			switch(FixedPosition) {
				case FixedColumPosition.Left:
					return Owner.GetRowBtnColumnCount(FixedColumPosition.Left, this);
				case FixedColumPosition.Right:
					return Grid.Columns.Count - 1;
				default:
					return base.GetRightVisibleIndexEdge();
			}
		}
		protected override ITemplate GetRowBtnTemplate() {
			// Falls back to the grid template, which may also be null; callers test the result for
			// null.
			if(rowBtnTemplate == null) return Grid.RowBtnTemplate;
			return rowBtnTemplate;
		}
		protected override TableCell CreateCell(int columnIndex, ASPxGridItem item) {
			// Only template-backed columns with InstantiateTemplatesInButtons off get an
			// ASPxGridRowBtnCell holding the button, image and size. Otherwise the cell stays a
			// plain TableCell, and InitializeCell builds the button inside it.
			if(GetRowBtnTemplate() != null && !Grid.LayoutOptions.InstantiateTemplatesInButtons) {
				switch(item.ItemType) {
					case ItemType.Header:
						// In edit mode the header shows EditHeaderPanelButton instead of
						// HeaderPanelButton.
						if(Utils.IsEditMode(Grid.DataMode))
							return new ASPxGridRowBtnCell(Grid, item, EditHeaderPanelButton, GetImgSrc(EditHeaderPanelButton), Width, Grid.GetHeaderHeight());
						else
							return new ASPxGridRowBtnCell(Grid, item, HeaderPanelButton, GetImgSrc(HeaderPanelButton), Width, Grid.GetHeaderHeight());
					case ItemType.Item:
					case ItemType.AlternatingItem:
						Unit height = Grid.ItemHeight;
						// When the row has a preview, its height is added so the button cell
						// covers both the data row and the preview row.
						if(NeedAddPreviewHeight(item, height)) height = Utils.UnitAdd(height, Grid.PreviewHeight);
						return new ASPxGridRowBtnCell(Grid, item, RowButton, GetImgSrc(RowButton), Width, height);
					case ItemType.EditItem:
						// An empty EditItemHeight falls back to ItemHeight before the preview
						// height is added.
						Unit editItemHeight = !Grid.EditItemHeight.IsEmpty ? Grid.EditItemHeight : Grid.ItemHeight;
						if(NeedAddPreviewHeight(item, editItemHeight)) editItemHeight = Utils.UnitAdd(editItemHeight, Grid.PreviewHeight);
						return new ASPxGridRowBtnCell(Grid, item, EditRowButton, GetImgSrc(EditRowButton), Width, editItemHeight);
					case ItemType.GroupItem:
					case ItemType.Search:
						// Group and search rows get the Empty button at plain item height.
						return new ASPxGridRowBtnCell(Grid, item, DevExpress.Web.ASPxGrid.RowButton.Empty, GetImgSrc(DevExpress.Web.ASPxGrid.RowButton.Empty), Width, Grid.ItemHeight);
				}
			}
			switch(item.ItemType) {
				// Footers get a template cell whatever the template settings; every other
				// unmatched item type gets an empty TableCell.
				case ItemType.Footer:
					return CreateTemplateCell(item, false);
			}
			return new TableCell();
		}
		/// <summary>
		/// Each button maps to its configured image, falling back to a built-in file name. Empty
		/// maps to 1x1.gif, and any other value gives "".
		/// </summary>
		private string GetImgSrc(RowButton button) {
			switch(button) {
				case DevExpress.Web.ASPxGrid.RowButton.Insert:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBInsert, "rbIns.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Append:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBAppend, "rbAppend.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Edit:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBEdit, "rbEdit.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Delete:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBDelete, "rbDel.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Post:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBPost, "rbPost.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Cancel:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBCancel, "rbCancel.gif", false);
				case DevExpress.Web.ASPxGrid.RowButton.Empty:
					return Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false);
			}
			return "";
		}
		/// <summary>
		/// Unlike GetImgSrc, the fallback here is "" and Empty has no case, so it returns "".
		/// GetImgPressedSrc works the same way.
		/// </summary>
		private string GetImgHotTrackSrc(RowButton button) {
			switch(button) {
				case DevExpress.Web.ASPxGrid.RowButton.Insert:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBInsertHotTrack, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Append:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBAppendHotTrack, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Edit:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBEditHotTrack, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Delete:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBDeleteHotTrack, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Post:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBPostHotTrack, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Cancel:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBCancelHotTrack, "", false);
			}
			return "";
		}
		private string GetImgPressedSrc(RowButton button) {
			switch(button) {
				case DevExpress.Web.ASPxGrid.RowButton.Insert:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBInsertPressed, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Append:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBAppendPressed, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Edit:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBEditPressed, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Delete:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBDeletePressed, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Post:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBPostPressed, "", false);
				case DevExpress.Web.ASPxGrid.RowButton.Cancel:
					return Grid.GetImageFullNameCore(Grid.Images.ImgRBCancelPressed, "", false);
			}
			return "";
		}
		/// <summary>
		/// Tooltips come from the grid's ButtonToolTips. Empty and any unlisted value get "".
		/// </summary>
		private string GetTitle(RowButton button) {
			switch(button) {
				case DevExpress.Web.ASPxGrid.RowButton.Insert:
					return Grid.ButtonToolTips.ToolTipInsertRow;
				case DevExpress.Web.ASPxGrid.RowButton.Append:
					return Grid.ButtonToolTips.ToolTipAppendRow;
				case DevExpress.Web.ASPxGrid.RowButton.Edit:
					return Grid.ButtonToolTips.ToolTipEditRow;
				case DevExpress.Web.ASPxGrid.RowButton.Delete:
					return Grid.ButtonToolTips.ToolTipDeleteRow;
				case DevExpress.Web.ASPxGrid.RowButton.Post:
					return Grid.ButtonToolTips.ToolTipPostChanges;
				case DevExpress.Web.ASPxGrid.RowButton.Cancel:
					return Grid.ButtonToolTips.ToolTipCancelChanges;
			}
			return "";
		}
		/// <summary>
		/// Uses the same test as CreateCell. When there is no template, or
		/// InstantiateTemplatesInButtons is set, a button control is built. Otherwise the template
		/// is instantiated into the ASPxGridRowBtnCell that CreateCell returned.
		/// </summary>
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			WebControl child = null;
			switch(item.ItemType) {
				case ItemType.Header:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = Grid.GetHeaderHeight();
						RowButton button = Utils.IsEditMode(Grid.DataMode) ? EditHeaderPanelButton : HeaderPanelButton;
						// Header button IDs use "RBH", while row buttons use "RB". The click
						// script passes the enum name, for example OnRBCl(event, "Insert").
						child = CreateRowButton(cell, item, button, Grid.RenderID + "RBH" + GetRenderIndex(),
							GetImgSrc(button), GetImgHotTrackSrc(button), GetImgPressedSrc(button),
							GetTitle(button), Width, height, true, "RB", "OnRBCl(event, \"" + button + "\")",
							GetRowBtnTemplate()
						);
						// A percentage height is left off the cell and only passed to the button.
						if(height.Type != UnitType.Percentage) cell.Height = height;
					}
					else GetRowBtnTemplate().InstantiateIn(cell);
					// Set in both branches, so the header cell always carries the column width.
					cell.Width = Utils.CheckUnitPercentage(Width);
					break;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						// EditItemHeight is used only for edit items and only when it is not
						// empty; all other rows use ItemHeight.
						Unit height = item.ItemType != ItemType.EditItem || Grid.EditItemHeight.IsEmpty ? Grid.ItemHeight : Grid.EditItemHeight;
						if(NeedAddPreviewHeight(item, height)) height = Utils.UnitAdd(height, Grid.PreviewHeight);
						// EditRowButton is used only when the grid is in edit mode and the item is
						// the edit item; every other row shows RowButton.
						RowButton button = Utils.IsEditMode(Grid.DataMode) && item.ItemType == ItemType.EditItem ? EditRowButton : RowButton;
						child = CreateRowButton(cell, item, button, Grid.RenderID + "RB" + GetRenderIndex(),
							GetImgSrc(button), GetImgHotTrackSrc(button), GetImgPressedSrc(button),
							GetTitle(button), Width, height, true, "RB", "OnRBCl(event, \"" + button + "\")",
							GetRowBtnTemplate()
						);
						// Only edit items get an explicit cell height here, and only when the
						// grid's ItemHeight is not a percentage.
						if(item.ItemType == ItemType.EditItem && Grid.ItemHeight.Type != UnitType.Percentage)
							cell.Height = height;
					}
					else GetRowBtnTemplate().InstantiateIn(cell);
					// A row span of 2 lets the button cell also cover the preview row below the
					// data row.
					if(Grid.AppearanceOptions.ShowPreview && Grid.ShowItemPreview(item)) cell.RowSpan = 2;
					break;
				case ItemType.GroupItem:
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = item.ItemType == ItemType.Search ? Grid.GetSearchItemHeight() : Grid.ItemHeight;
						// Group and search rows get a bare Empty button: no images, title or click
						// script, and the flag that the other calls pass as true is false here.
						child = CreateRowButton(cell, item, DevExpress.Web.ASPxGrid.RowButton.Empty, Grid.RenderID + "RB" + GetRenderIndex(), "", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						if(item.ItemType == ItemType.Search && height.Type != UnitType.Percentage)
							cell.Height = height;
					}
					else GetRowBtnTemplate().InstantiateIn(cell);
					break;
				default:
					// Footer and other item types use the base behaviour.
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			if(child != null)
				cell.Controls.Add(child);
			// Always reports the cell as initialized, whichever branch ran.
			return true;
		}
		protected override bool IsBtnActive(ItemType itemType) {
			switch(itemType) {
				case ItemType.Header:
					// The header checks the edit header button while editing and the normal header
					// button otherwise; Empty counts as inactive.
					if(!Grid.IsEditingMode()) return HeaderPanelButton != DevExpress.Web.ASPxGrid.RowButton.Empty;
					return EditHeaderPanelButton != DevExpress.Web.ASPxGrid.RowButton.Empty;
				case ItemType.Item:
				case ItemType.AlternatingItem:
					return RowButton != DevExpress.Web.ASPxGrid.RowButton.Empty;
				case ItemType.EditItem:
					return EditRowButton != DevExpress.Web.ASPxGrid.RowButton.Empty;
			}
			// Group, search, footer and any other row types never have an active button.
			return false;
		}
		protected override ArrayList GetActiveTemplateArray() {
			// Lists only the column's own template, not the grid-level fallback.
			ArrayList templates = new ArrayList();
			if(rowBtnTemplate != null) templates.Add("RowBtnTemplate");
			return templates;
		}
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			if(rowBtnTemplate != null) {
				// A placeholder cell with no item, the Empty button and empty sizes serves as the
				// container for rendering the template pattern.
				UseTemplate(writer, rowBtnTemplate, new ASPxGridRowBtnCell(Grid, null, DevExpress.Web.ASPxGrid.RowButton.Empty, "", Unit.Empty, Unit.Empty), "RowBtnTemplate");
			}
		}
		protected override void CreateTemplatePatternControls() {
			if(rowBtnTemplate != null) {
				// Builds the pattern control with the same placeholder cell that
				// RenderTemplatePatterns uses.
				CreateTemplatePatternControl("RowBtnTemplate", new ASPxGridRowBtnCell(Grid, null, DevExpress.Web.ASPxGrid.RowButton.Empty, "", Unit.Empty, Unit.Empty), rowBtnTemplate);
			}
		}
		protected override DevExpress.Web.ASPxDataControls.ClientSideEvents GetClientSideEvents() {
			return ClientSideEvents;
		}
		protected override void LoadViewState(object savedState) {
			// Reads the two-slot array written by SaveViewState; a null state, a shorter array or
			// null slots are skipped.
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state.Length > 0 && state[0] != null)
					base.LoadViewState(state[0]);
				if(state.Length > 1 && state[1] != null)
					this.rowBtnTemplate = Utils.LoadTemplateState(Grid, state[1]);
			}
		}
		protected override object SaveViewState() {
			// Slot 0 holds the base state and slot 1 the template state; the order must match
			// LoadViewState.
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			state[1] = Utils.SaveTemplateState(rowBtnTemplate);
			return state;
		}
	}
}
