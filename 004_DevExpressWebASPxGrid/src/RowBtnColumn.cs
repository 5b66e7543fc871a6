/*
 * Renders a grid column of command buttons (insert, append, edit, delete, post, cancel, or an
 * empty placeholder) in the header, data, edit, group and search rows. Button choices, width and
 * fixed position are kept in ViewState, and each stores null when set to its default so the getter
 * falls back to that default. When a row-button template exists and the grid's
 * InstantiateTemplatesInButtons option is off, CreateCell returns an ASPxGridRowBtnCell that
 * carries the button, its image and its size, and InitializeCell instantiates the template into
 * it. Otherwise CreateCell returns a plain cell, and InitializeCell adds a button built by
 * CreateRowButton with its normal, hot-track and pressed images, tooltip and client handler.
 * SaveViewState and LoadViewState keep the column's own template across postbacks as the name of
 * its build method.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	/// <summary>
	/// Many inherited column features, such as sorting, grouping, header text and editors, are
	/// pinned to constants here, and their setters discard what is assigned, so markup or code that
	/// sets them has no effect.
	/// </summary>
	[ControlBuilder(typeof(DevExpress.Web.ASPxGrid.Internal.RowBtnColumnBuilder))]
	public class RowBtnColumn : RowBtnBaseColumn {
		/// <summary>
		/// This is the column's own template; when it is null, GetRowBtnTemplate uses the grid-wide
		/// ASPxGrid.RowBtnTemplate instead.
		/// </summary>
		private ITemplate rowBtnTemplate;
		/// <summary>
		/// Created on first read of ClientSideEvents, so that property never returns null.
		/// </summary>
		private ASPxGridRowBtnColumnClientSideEvents clientSideEvents;

		// Special properties
		[DefaultValue(EditorType.None), Browsable(false)]
		public override EditorType EditorType { get { return EditorType.None; } set {} }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditorProperties EditorProperties { get { return null; } }
		[DefaultValue(false), Browsable(false)]
		public override bool ReadOnly { get { return false; } set {} }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle GroupedHeaderStyle { get { return base.GroupedHeaderStyle; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle AlternatingItemStyle { get { return base.AlternatingItemStyle; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle EditItemStyle { get { return base.EditItemStyle; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle GroupItemStyle { get { return base.GroupItemStyle; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle FooterStyle { get { return base.FooterStyle; } }
		/// <summary>
		/// Reads return the fixed value whatever was assigned, so MinWidth stays 0 and HeaderText
		/// stays empty.
		/// </summary>
		[Browsable(false), DefaultValue(0)]
		public override int MinWidth { get { return 0; } set {} }
		[Browsable(false), DefaultValue("")]
		public override string HeaderText { get { return ""; } set {} }
		[Browsable(false), DefaultValue("")]
		public override string FooterText { get { return ""; } set {} }
		[Browsable(false), DefaultValue(SortingOrder.None)]
		public override SortingOrder SortingOrder { get { return SortingOrder.None; } set {} }
		[Browsable(false), DefaultValue(-1)]
		public override int SortingIndex { get { return -1; } set {} }
		[Browsable(false), DefaultValue(-1)]
		public override int GroupIndex { get { return -1; } set {} }
		[Browsable(false), DefaultValue(true)]
		public override bool EnableHeaderClick { get { return true; } set {} }
		[Browsable(false), DefaultValue(false)]
		public override bool EnableHeaderDragging { get { return false; } set {} }
		[Browsable(false), DefaultValue(false)]
		public override bool EnableColumnSizing { get { return false; } set {} }
		[Browsable(false), DefaultValue(false)]
		public override bool EnableColumnMoving { get { return false; } set {} }
		// Templates
		[TemplateContainer(typeof(ASPxGridRowBtnCell)),
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false),
		DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.RuntimeOnly)]
		public virtual ITemplate RowBtnTemplate {
			get { return rowBtnTemplate; }
			// The grid's controls are reset so the next build recreates the cells with or without
			// the new template; the null check covers a column not yet attached to a grid.
			set {
				rowBtnTemplate = value;
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();
			}
		}

		[DefaultValue(RowButton.Insert), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within the header section of the RowBtnColumn column.")]
		public RowButton HeaderPanelButton {
			get {
				// If the key is absent, the getter returns Insert, the same value the setter
				// stores as null.
				object result = ViewState["HdrPanelBtn"];
				return (result == null) ? RowButton.Insert : (RowButton)result;
			}
			set {
				// Assigning Indicator is ignored and the previous value is kept; the three button
				// properties below follow the same rule.
				if(value != RowButton.Indicator) {
					if(value == RowButton.Insert) ViewState["HdrPanelBtn"] = null;
					else ViewState["HdrPanelBtn"] = value;
					if(ASPxGrid != null)
						ASPxGrid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Delete), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within each row of the RowBtnColumn column.")]
		public RowButton RowButton {
			get {
				object result = ViewState["RowButton"];
				return (result == null) ? RowButton.Delete : (RowButton)result;
			}
			set {
				if(value != RowButton.Indicator) {
					// Delete is the default for row buttons, so assigning it clears the stored
					// entry instead of saving it.
					if(value == RowButton.Delete) ViewState["RowButton"] = null;
					else ViewState["RowButton"] = value;
					if(ASPxGrid != null)
						ASPxGrid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Cancel), Category("Buttons"),
		Description("Gets or sets the type of a command button to display in the header section of the RowBtnColumn when editing a row of the ASPxGrid control.")]
		public RowButton EditHeaderPanelButton {
			get {
				object result = ViewState["EditHdrPanelBtn"];
				return (result == null) ? RowButton.Cancel : (RowButton)result;
			}
			set {
				if(value != RowButton.Indicator) {
					// Cancel is the default header button while a row is being edited.
					if(value == RowButton.Cancel) ViewState["EditHdrPanelBtn"] = null;
					else ViewState["EditHdrPanelBtn"] = value;
					if(ASPxGrid != null)
						ASPxGrid.ResetControlsCreated();
				}
			}
		}
		[DefaultValue(RowButton.Post), Category("Buttons"),
		Description("Gets or sets the type of a command button displayed within the edited item of the RowBtnColumn column.")]
		public RowButton EditRowButton {
			get {
				object result = ViewState["EditRowButton"];
				return (result == null) ? RowButton.Post : (RowButton)result;
			}
			set {
				if(value != RowButton.Indicator) {
					// Post is the default button in the row being edited.
					if(value == RowButton.Post) ViewState["EditRowButton"] = null;
					else ViewState["EditRowButton"] = value;
					if(ASPxGrid != null)
						ASPxGrid.ResetControlsCreated();
				}
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that lists the client-side events specific to a column of the RowBtnColumn type.")]
		public ASPxGridRowBtnColumnClientSideEvents ClientSideEvents {
			get {
				// The events object is built with this column as its owner on first access, and
				// later reads return the same instance.
				if(clientSideEvents == null)
					clientSideEvents = new ASPxGridRowBtnColumnClientSideEvents(this);
				return clientSideEvents;
			}
		}
		[DefaultValue(typeof(Unit), "15px"),
		Description("Gets or sets the width of the RowBtnColumn column.")]
		public override Unit Width {
			get {
				// Width is resolved in order: an explicit stored value, then the grid's
				// RowBtnWidth, then 20 pixels when the column has no grid.
				object result = ViewState["Width"];
				if(result != null) return (Unit)result;
				if(ASPxGrid != null) return ASPxGrid.RowBtnWidth;
				return Unit.Pixel(20);
			}
			set {
				// A value is stored only if it differs from what the fallback would give. For
				// example, if the grid's RowBtnWidth is 20px and 20px is assigned, null is stored,
				// so the column follows later changes to the grid width.
				if((ASPxGrid != null && value != ASPxGrid.RowBtnWidth) || (ASPxGrid == null && value != Unit.Pixel(20)))
					ViewState["Width"] = value;
				else
					ViewState["Width"] = null;
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();
			}
		}
		[DefaultValue(FixedColumPosition.Left),
		Description("Gets or sets a value specifying to which grid edge the column is anchored.")]
		public FixedColumPosition FixedPosition {
			get {
				object result = ViewState["FixedPos"];
				return (result == null) ? FixedColumPosition.Left : (FixedColumPosition)result;
			}
			set {
				// Reassigning the current position does nothing, so the column is not moved again.
				if(value != FixedPosition){
					if(value == FixedColumPosition.Left) ViewState["FixedPos"] = null;
					else ViewState["FixedPos"] = value;					
					// Repositions the column at once to match the new anchored edge.
					ApplyFixedPosition();
				}
			}
		}
		public override void Assign(Column source) {
			base.Assign(source);
			RowBtnColumn col = source as RowBtnColumn;
			if(col != null){
				// The template is copied into the field directly, which skips the setter's grid
				// reset; the button properties go through their setters, so Indicator values are
				// ignored there too.
				rowBtnTemplate = col.RowBtnTemplate;
				RowButton = col.RowButton;
				HeaderPanelButton = col.HeaderPanelButton;
				EditRowButton = col.EditRowButton;
				EditHeaderPanelButton = col.EditHeaderPanelButton;
				// Copies into this column's existing events object, which the getter creates if
				// needed.
				ClientSideEvents.Assign(col.ClientSideEvents);
			}
		}
		protected override string ColumnType { get { return "RowBtnColumn"; } }
		protected void ApplyFixedPosition() {
			// The column moves only when it is attached to a grid and visible (VisibleIndex >= 0).
			// For a right anchor in a 6-column grid where GetFixedColumnCount returns 1, the new
			// index is 6 - 1 - 1 = 4.
			if(ASPxGrid != null && VisibleIndex >= 0){
				if(FixedPosition == FixedColumPosition.Left)
					VisibleIndex = ASPxGrid.GetFixedColumnCount(FixedColumPosition.Left, this);
				else
					VisibleIndex = ASPxGrid.Columns.Count - 1 - ASPxGrid.GetFixedColumnCount(FixedColumPosition.Right, this);
			}
		}
		/// <summary>
		/// Gives the lowest visible index this column may take: 0 for a left anchor, or for a right
		/// anchor the last index minus the count from GetRowBtnColumnCount. It reads ASPxGrid
		/// without a null check, so the column must be attached to a grid.
		/// </summary>
		protected override int GetLeftVisibleIndexEdge() {
			switch(FixedPosition){
				case FixedColumPosition.Left:
					return 0;
				case FixedColumPosition.Right:
					return ASPxGrid.Columns.Count - 1 - ASPxGrid.GetRowBtnColumnCount(FixedColumPosition.Right, this);
				default:
					return base.GetLeftVisibleIndexEdge();
			}
		}
		/// <summary>
		/// Gives the highest permitted index: the count of other left row-button columns for a left
		/// anchor, or the last column index for a right anchor.
		/// </summary>
		protected override int GetRightVisibleIndexEdge() {
			switch(FixedPosition){
				case FixedColumPosition.Left:
					return ASPxGrid.GetRowBtnColumnCount(FixedColumPosition.Left, this);
				case FixedColumPosition.Right:
					return ASPxGrid.Columns.Count - 1;
				default:
					return base.GetRightVisibleIndexEdge();
			}
		}
		protected override ITemplate GetRowBtnTemplate() {
			// The column template takes priority, and the grid-wide template is the fallback.
			if(rowBtnTemplate == null) return ASPxGrid.RowBtnTemplate;
			return rowBtnTemplate;
		}
		protected override TableCell CreateCell(int columnIndex, ASPxGridItem item) {
			// With a template and in-button instantiation off, the cell itself becomes the
			// template container, so the template can read the chosen button, image URL, width and
			// height from it.
			if(GetRowBtnTemplate() != null && !ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
				switch(item.ItemType){
					case ItemType.Header:
						// In the grid's edit mode the header shows EditHeaderPanelButton instead
						// of HeaderPanelButton.
						if(Utils.IsEditMode(ASPxGrid.DataMode)) return new ASPxGridRowBtnCell(ASPxGrid, item, EditHeaderPanelButton, GetImgSrc(EditHeaderPanelButton), Width, ASPxGrid.GetHeaderHeight());
						else return new ASPxGridRowBtnCell(ASPxGrid, item, HeaderPanelButton, GetImgSrc(HeaderPanelButton), Width, ASPxGrid.GetHeaderHeight());
					case ItemType.Item:
					case ItemType.AlternatingItem:
						Unit height = ASPxGrid.ItemHeight;
						// When a preview is shown under the item, its height is added so the
						// button cell covers both rows.
						if(NeedAddPreviewHeight(item, height))
							height = Utils.UnitAdd(height, ASPxGrid.PreviewHeight);
						return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton, GetImgSrc(RowButton), Width, height);
					case ItemType.EditItem:
						// Edit rows use EditItemHeight when it is set and otherwise fall back to
						// ItemHeight.
						Unit editHeight = !ASPxGrid.EditItemHeight.IsEmpty ? ASPxGrid.EditItemHeight : ASPxGrid.ItemHeight;
						if(NeedAddPreviewHeight(item, editHeight))
							editHeight = Utils.UnitAdd(editHeight, ASPxGrid.PreviewHeight);
						return new ASPxGridRowBtnCell(ASPxGrid, item, EditRowButton, GetImgSrc(EditRowButton), Width, editHeight);
					case ItemType.GroupItem:
					case ItemType.Search:
						// Group and search rows get an Empty button with the 1x1 image, so there
						// is no command.
						return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton.Empty, GetImgSrc(RowButton.Empty), Width, ASPxGrid.ItemHeight);
				}
			}
			// Reached when there is no template, when in-button instantiation is on, or for item
			// types not handled above; only the footer gets a template cell.
			switch(item.ItemType){
				case ItemType.Footer:
					return CreateTemplateCell(item, false);
				default:
					return new TableCell();
			}
		}
		/// <summary>
		/// Passes the grid's configured image and a built-in file name to GetImageFullNameCore;
		/// Empty maps to a 1x1 image, and any other value, such as Indicator, gives an empty
		/// string.
		/// </summary>
		private string GetImgSrc(RowButton button) {
			switch(button){
				case RowButton.Insert:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBInsert, "rbIns.gif", false);
				case RowButton.Append:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBAppend, "rbAppend.gif", false);
				case RowButton.Edit:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBEdit, "rbEdit.gif", false);
				case RowButton.Delete:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBDelete, "rbDel.gif", false);
				case RowButton.Post:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBPost, "rbPost.gif", false);
				case RowButton.Cancel:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBCancel, "rbCancel.gif", false);
				case RowButton.Empty:
					return ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false);
			}
			return "";
		}
		/// <summary>
		/// Hot-track images have no built-in file name, and Empty gives an empty string here.
		/// </summary>
		private string GetImgHotTrackSrc(RowButton button) {
			switch(button){
				case RowButton.Insert:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBInsertHotTrack, "", false);
				case RowButton.Append:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBAppendHotTrack, "", false);
				case RowButton.Edit:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBEditHotTrack, "", false);
				case RowButton.Delete:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBDeleteHotTrack, "", false);
				case RowButton.Post:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBPostHotTrack, "", false);
				case RowButton.Cancel:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBCancelHotTrack, "", false);
			}
			return "";
		}
		/// <summary>
		/// Pressed-state images follow the same mapping as the hot-track ones, with no built-in
		/// file name.
		/// </summary>
		private string GetImgPressedSrc(RowButton button) {
			switch(button){
				case RowButton.Insert:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBInsertPressed, "", false);
				case RowButton.Append:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBAppendPressed, "", false);
				case RowButton.Edit:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBEditPressed, "", false);
				case RowButton.Delete:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBDeletePressed, "", false);
				case RowButton.Post:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBPostPressed, "", false);
				case RowButton.Cancel:
					return ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgRBCancelPressed, "", false);
			}
			return "";
		}
		/// <summary>
		/// Returns the grid's client procedure name for the button; InitializeCell appends
		/// "(event)" to form the handler call.
		/// </summary>
		private string GetProcName(RowButton button) {
			switch(button){
				case RowButton.Insert:
					return ASPxGrid.ProcNameRBIns;
				case RowButton.Append:
					return ASPxGrid.ProcNameRBAppend;
				case RowButton.Edit:
					return ASPxGrid.ProcNameRBEdit;
				case RowButton.Delete:
					return ASPxGrid.ProcNameRBDel;
				case RowButton.Post:
					return ASPxGrid.ProcNameRBPost;
				case RowButton.Cancel:
					return ASPxGrid.ProcNameRBCancel;
				case RowButton.Empty:
					return ASPxGrid.ProcNameRBNone;
			}
			return "";
		}
		/// <summary>
		/// Maps a button to its tooltip text from the grid's ButtonToolTips; Empty and Indicator
		/// get an empty string.
		/// </summary>
		private string GetTitle(RowButton button) {
			switch(button){
				case RowButton.Insert:
					return ASPxGrid.ButtonToolTips.ToolTipInsertRow;
				case RowButton.Append:
					return ASPxGrid.ButtonToolTips.ToolTipAppendRow;
				case RowButton.Edit:
					return ASPxGrid.ButtonToolTips.ToolTipEditRow;
				case RowButton.Delete:
					return ASPxGrid.ButtonToolTips.ToolTipDeleteRow;
				case RowButton.Post:
					return ASPxGrid.ButtonToolTips.ToolTipPostChanges;
				case RowButton.Cancel:
					return ASPxGrid.ButtonToolTips.ToolTipCancelChanges;
			}
			return "";
		}
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			WebControl child = null;
			switch(item.ItemType){
				case ItemType.Header:
					// This is the reverse of the CreateCell condition: a button control is built
					// here only when CreateCell did not already produce a template container cell.
					if (GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons){
						Unit height = ASPxGrid.GetHeaderHeight();
						RowButton button = Utils.IsEditMode(ASPxGrid.DataMode) ? EditHeaderPanelButton : HeaderPanelButton;
						// Header buttons use the "RBH" id prefix, and row buttons use "RB"
						// followed by the column's render index.
						child = CreateRowButton(cell, item, button, ASPxGrid.RenderID + "RBH" + GetRenderIndex(),
							GetImgSrc(button), GetImgHotTrackSrc(button), GetImgPressedSrc(button), GetTitle(button),
							Width, height, true, "RB", GetProcName(button) + "(event)", GetRowBtnTemplate());
						// Percentage heights are not copied onto the cell.
						if (height.Type != UnitType.Percentage) cell.Height = height;
					}
					else{
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					// The width is applied in both branches, after CheckUnitPercentage has
					// processed it.
					cell.Width = Utils.CheckUnitPercentage(Width);
					break;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						// Edit items use EditItemHeight unless it is empty; all other rows use
						// ItemHeight.
						Unit height = (item.ItemType != ItemType.EditItem || ASPxGrid.EditItemHeight.IsEmpty) ? ASPxGrid.ItemHeight : ASPxGrid.EditItemHeight;
						if(NeedAddPreviewHeight(item, height))
							height = Utils.UnitAdd(height, ASPxGrid.PreviewHeight);
						// EditRowButton is used only when the grid is in edit mode and this item
						// is the edit item; other rows show RowButton.
						RowButton button = (Utils.IsEditMode(ASPxGrid.DataMode) && item.ItemType == ItemType.EditItem) ?
							EditRowButton : RowButton;
						child = CreateRowButton(cell, item, button, ASPxGrid.RenderID + "RB" + GetRenderIndex(),
							GetImgSrc(button), GetImgHotTrackSrc(button), GetImgPressedSrc(button), GetTitle(button), 
							Width, height, true, "RB", GetProcName(button) + "(event)", GetRowBtnTemplate());
						// Only edit items get an explicit cell height, and this is skipped when
						// the grid's ItemHeight is a percentage.
						if (item.ItemType == ItemType.EditItem) {
							if(ASPxGrid.ItemHeight.Type != UnitType.Percentage) cell.Height = height;
						}
					}
					else{
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					// Applies to both branches: the cell spans two rows so it also covers the
					// item's preview row.
					if(ASPxGrid.AppearanceOptions.ShowPreview && ASPxGrid.ShowItemPreview(item))
						cell.RowSpan = 2;
					break;
				case ItemType.GroupItem:
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						// Search rows take their height from GetSearchItemHeight, and group rows
						// use ItemHeight.
						Unit height = (item.ItemType == ItemType.Search) ? ASPxGrid.GetSearchItemHeight() : ASPxGrid.ItemHeight;
						// Builds an Empty placeholder with no images, tooltip or handler, and
						// passes false where the other calls pass true.
						child = CreateRowButton(cell, item, RowButton.Empty, ASPxGrid.RenderID + "RB" + GetRenderIndex(),
							"", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						if (item.ItemType == ItemType.Search && height.Type != UnitType.Percentage) cell.Height = height;
					}
					else{
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					break;
				default:
					// Footer and other item types are handled by the base column.
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			// The child stays null in the template branches because InstantiateIn has already
			// added the controls to the cell.
			if(child != null) cell.Controls.Add(child);
			return true;
		}
		/// <summary>
		/// The header follows IsEditingMode, while the other rows depend only on their item type.
		/// Group, search and footer rows, and any button set to Empty, report inactive.
		/// </summary>
		protected override bool IsBtnActive(ItemType itemType) {
			switch(itemType) {
				case ItemType.Header:
					if(!ASPxGrid.IsEditingMode()) return HeaderPanelButton != RowButton.Empty;
					return EditHeaderPanelButton != RowButton.Empty;
				case ItemType.Item:
				case ItemType.AlternatingItem:
					return RowButton != RowButton.Empty;
				case ItemType.EditItem:
					return EditRowButton != RowButton.Empty;
			}
			return false;
		}
		/// <summary>
		/// Lists only the column's own template, not the grid-wide fallback.
		/// </summary>
		protected override ArrayList GetActiveTemplateArray() {
			ArrayList array = new ArrayList();
			if(rowBtnTemplate != null) array.Add("RowBtnTemplate");
			return array;
		}
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			// The pattern is rendered inside a placeholder cell with no item, an Empty button and
			// empty sizes, because no real row exists at this point.
			if(rowBtnTemplate != null) UseTemplate(writer,
				rowBtnTemplate, new ASPxGridRowBtnCell(ASPxGrid, null, RowButton.Empty, "",
				Unit.Empty, Unit.Empty), "RowBtnTemplate");
		}
		protected override void CreateTemplatePatternControls() {
			// Uses the same placeholder container as RenderTemplatePatterns, so the pattern
			// controls match the rendered pattern.
			if(rowBtnTemplate != null) CreateTemplatePatternControl("RowBtnTemplate",
				new ASPxGridRowBtnCell(ASPxGrid, null, RowButton.Empty, "",
				Unit.Empty, Unit.Empty), rowBtnTemplate);
		}
		protected override ClientSideEvents GetClientSideEvents() {
			return ClientSideEvents;
		}		
		protected override void LoadViewState(object savedState) {
			// The state is the two-slot array from SaveViewState: slot 0 holds the base state, and
			// slot 1 holds the saved template method name or null.
			if (savedState != null) {
				object[] stateArray = (object[])savedState;
				if (stateArray[0] != null)
					base.LoadViewState(stateArray[0]);
				if (stateArray[1] != null) {
					Control target = GetPersistedMethodTarget();
					// Rebuilds the template by binding a BuildTemplateMethod delegate, by that
					// method name, to the control returned by GetPersistedMethodTarget.
					BuildTemplateMethod method = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)stateArray[1]);
					rowBtnTemplate = new CompiledTemplateBuilder(method);
				}
			}
		}
		protected override object SaveViewState() {
			object[] savedState = new object[2];
			savedState[0] = base.SaveViewState();
			// Only compiled templates are saved, so any other template kind is not restored from
			// view state and slot 1 stays null.
			if (rowBtnTemplate != null && rowBtnTemplate is CompiledTemplateBuilder)
				savedState[1] = SaveTemplateState(rowBtnTemplate as CompiledTemplateBuilder);
			return savedState;
		}
	}
}
