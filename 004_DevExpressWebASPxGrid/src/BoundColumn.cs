/*
 * Implements a grid column bound to one named field of the grid's data source. Settings live in
 * view state or in the editor properties. Initialize copies DataField and the format strings into
 * fields, and GetDataControllerColumn later resolves that field name against the grid's data
 * controller and caches the result. InitializeCell picks a cell builder by item type, and those
 * builders hook OnDataBindColumn or OnDataBindGroupRow. These handlers read the row value by the
 * cached name, let the grid override it through its events, format it, and push it into an editor
 * or the cell text. Sorting and grouping changes go through grid events that can cancel them, and
 * the summary item is created on first use and saved as the second view-state slot.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;

using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using Design = DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	[DefaultProperty("DataField")]
	public class BoundColumn : Column {
		/// <summary>
		/// Stays false until GetDataControllerColumn has looked the field up on a bound grid;
		/// Initialize resets it so the next lookup reads DataField again.
		/// </summary>
		protected bool boundFieldValid = false;
		/// <summary>
		/// Copy of DataField used for row lookups and header text; it is refreshed only by
		/// Initialize and GetDataControllerColumn, so it can lag behind DataField.
		/// </summary>
		protected string boundField;
		/// <summary>
		/// Cached lookup result; stays null until resolved, and may stay null at design time when
		/// the field is missing.
		/// </summary>
		private DataControllerColumn dataControllerColumn = null;

		/// <summary>
		/// Display and edit format strings copied in Initialize; OnDataBindColumn picks
		/// editFormatting for edit rows and formatting for all other rows.
		/// </summary>
		private string formatting;
		private string editFormatting;
		/// <summary>
		/// Created lazily by the SummaryItem getter or by Assign; while it is null, SaveViewState
		/// writes a null slot for it.
		/// </summary>
		private SummaryItem summaryItem = null;

		/// <summary>
		/// OnDataBindGroupRow fills {0} with the header text, {1} with the group value's display
		/// text and {2} with the group summary text.
		/// </summary>
		internal const string GroupFormatStringDefault = "{0} : {1}{2}";
		
		#region Properties
		#region Behavior

		[
		Category("Behavior"),		
		DefaultValue(SortingOrder.None),
		Description("Gets or sets the sort order of the column."),
		Browsable(true)
		]
		public override SortingOrder SortingOrder {
			get {
				return base.SortingOrder;
			}
			set {
				base.SortingOrder = value;
			}
		}

		[
		Category("Behavior"),		
		DefaultValue(-1),
		Description("Gets or sets the sort level of the column when multiple sorting is applied."),
		Browsable(true)
		]
		public override int SortingIndex {
			get {
				return base.SortingIndex;
			}
			set {
				base.SortingIndex = value;
			}
		}

		[
		Category("Behavior"),
		DefaultValue(-1),
		Description("Gets or sets the level of grouping performed by the values of the current column. "),
		Browsable(true)
		]
		public override int GroupIndex {
			get {
				return base.GroupIndex;
			}
			set {
				base.GroupIndex = value;
			}
		}

		[
		Category("Behavior"),
		Description("Gets or sets a value specifying whether items of the BoundColumn can be edited.")
		]
		public override bool ReadOnly {
			get {		
				return base.ReadOnly;
			}
			set {
				base.ReadOnly = value;
				// ReadOnly decides between the editor and the item template in InitializeCell and
				// GetEditItemTemplate, so the grid is told its created controls are stale.
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		
		[
		Category("Behavior")
		]
		[DefaultValue(true)]
		[
		Description("Gets or sets a value that indicates whether sorting by this column is allowed."), 
		Browsable(true)
		]
		public override bool EnableSorting {
			get {
				object ret = ViewState["EnableSorting"];
				return ret == null ? true : (bool)ret;
			}
			// Only false is stored; assigning null to a StateBag key removes it, so the default
			// true is not persisted and the getter falls back to true. The other Enable*
			// properties below follow the same pattern.
			set {
				if (!value) ViewState["EnableSorting"] = value;
				else ViewState["EnableSorting"] = null;
			}
		}

		[
		Category("Behavior")
		]
		[DefaultValue(true)]
		[
		Description("Gets or sets a value indicating whether grouping against the column is allowed."),
		Browsable(true)        
		]
		public override bool EnableGrouping {
			get {
				object ret = ViewState["EnableGrouping"];
				return ret == null ? true : (bool)ret;
			}
			set {
				if (!value) ViewState["EnableGrouping"] = value;
				else ViewState["EnableGrouping"] = null;
			}
		}

		[
		Category("Behavior"),		
		DefaultValue(true),
		Description("Gets or sets a value indicating whether grouping by means of a grouping button is available for the column on the client side."),
		Browsable(true)
		]
		public override bool EnableGroupingButton {
			get {
				object ret = ViewState["EnableGroupBtn"];
				return ret == null ? true : (bool)ret;
			}
			set {
				if (!value) ViewState["EnableGroupBtn"] = value;
				else ViewState["EnableGroupBtn"] = null;
			}
		}

		[
		Category("Behavior")
		]
		[DefaultValue(true)]
		[
		Description("Gets or sets a value specifying whether column values can be searched using the BarButtonType.Search bar button."),
		Browsable(true)
		]
		public override bool EnableSearch {
			get {
				object ret = ViewState["EnableSearch"];
				return ret == null ? true : (bool)ret;			
			}
			set {
				if (!value) ViewState["EnableSearch"] = value;
				else ViewState["EnableSearch"] = null;
			}
		}

		[
		Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the search item is enabled for a column."),
		Browsable(true)
		]
		public override bool EnableSearchControl {
			get {
				object ret = ViewState["EnableSrchCtrl"];
				return ret == null ? true : (bool)ret;
			}
			set {
				if (!value) ViewState["EnableSrchCtrl"] = value;
				else ViewState["EnableSrchCtrl"] = null;
			}
		}

		[
		Category("Behavior"),
		DefaultValue(BooleanEx.Default),
		Description("Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content."),
		Browsable(true)
		]
		public override BooleanEx ShowCellTooltips {
			get {
				object ret = ViewState["ShowCellTooltips"];
				return ret == null ? BooleanEx.Default : (BooleanEx)ret;
			}
			set {
				// Only True or False is persisted; Default clears the key, and
				// IsCellTooltipsEnabled then defers to the grid.
				if (value != BooleanEx.Default) ViewState["ShowCellTooltips"] = value;
				else ViewState["ShowCellTooltips"] = null;
			}
		}
		
		#endregion
		
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets and sets a summary item of this column.")
		]
		public SummaryItem SummaryItem {
			get {
				// If view state is already being tracked, the new item starts tracking too, so
				// later changes to it are saved.
				if(summaryItem == null) {
					summaryItem = CreateSummaryItem();
					if(IsTrackingViewState) ((IStateManager)summaryItem).TrackViewState();
				}
				return summaryItem;
			}
		}
		
		[
		Category("Data"),
		DefaultValue(""),
		TypeConverter(typeof(Design.ASPxColumnDataFieldConverter))
		, Description("Gets or sets the field name from the data source to bind to the BoundColumn.")
		]
		public string DataField {
			get {
				object s = ViewState["DataField"];
				return (s == null) ? "" : (string)s;
			}
			set {
				// An empty name is stored as null, which removes the key; the getter maps a
				// missing key back to "".
				ViewState["DataField"] = value != "" ? value : null;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}

		[
		DefaultValue(""),
		Description("Gets or sets a string that specifies the display format for the items in the column.")
		]
		public string DataFormatString {
			get {
				// The format string lives in the editor properties, not in view state; with no
				// editor properties the getter returns "" and the setter drops the value.
				EditorProperties properties = EditorPropertiesInternal;
				return properties != null ? properties.DataFormatString : "";
			}
			set {
				EditorProperties properties = EditorPropertiesInternal;
				// Assigns only on a real change, so an equal value causes no write.
				if(properties != null && properties.DataFormatString != value) properties.DataFormatString = value;
			}
		}

		[
		DefaultValue(""),
		Description("Gets or sets a string that specifies the display format for an item being edited in the column.")
		]
		public string EditFormatString {
			get {
				EditorProperties properties = EditorPropertiesInternal;
				return properties != null ? properties.EditFormatString : "";
			}
			set {
				EditorProperties properties = EditorPropertiesInternal;
				if(properties != null && properties.EditFormatString != value) properties.EditFormatString = value;
			}
		}

		[
		DefaultValue(GroupFormatStringDefault),
		Description("Gets or sets a string that specifies the display format for group rows corresponding to a column.")
		]
		public string GroupFormatString {
			get {
				object s = ViewState["GroupFormatString"];
				return (s == null) ? GroupFormatStringDefault : (string)s;
			}
			set {
				// The default pattern is not persisted; the getter supplies it when the key is
				// missing.
				ViewState["GroupFormatString"] = value != GroupFormatStringDefault ? value : null;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		#endregion

		public BoundColumn() : base() {}
		
		public BoundColumn(string dataField) : base() {
			DataField = dataField;
		}

		/// <summary>
		/// Copies the bound settings after the base settings. The summary item is replaced by a
		/// fresh one rather than shared with the source. It starts tracking before Assign, so the
		/// copied values are recorded as changed.
		/// </summary>
		public override void Assign(Column source) {
			base.Assign(source);
			if(source != null && source is BoundColumn) {
				BoundColumn boundColumnSource = (BoundColumn)source;
				DataField = boundColumnSource.DataField;
				DataFormatString = boundColumnSource.DataFormatString;
				EditFormatString = boundColumnSource.EditFormatString;
				GroupFormatString = boundColumnSource.GroupFormatString;
				ReadOnly = boundColumnSource.ReadOnly;
				
				summaryItem = new SummaryItem();
				if(IsTrackingViewState) ((IStateManager)summaryItem).TrackViewState();
				summaryItem.Assign(boundColumnSource.SummaryItem);
			}
		}
		
		/// <summary>
		/// Falls back from header text to data field to type name; for example, an empty header
		/// with DataField "Price" gives "Price".
		/// </summary>
		public override string ToString() {
			if(HeaderText != "") return HeaderText;
			if(DataField != "") return DataField;
			return GetType().Name;
		}

		protected override bool IsColumnSizingEnabled() {
			return EnableColumnSizing;
		}

		protected override string ColumnType {
			get {
				return "BoundColumn";
			}
		}

		protected override bool IsCellTooltipsEnabled() {
			// True forces tooltips on and False forces them off; Default uses the grid-wide
			// setting.
			return (ShowCellTooltips == BooleanEx.True) || ((ShowCellTooltips == BooleanEx.Default) && ASPxGrid.IsCellTooltipsEnabled());
		}

		/// <summary>
		/// The summary starts with type None, so GetRenderFooterText ignores it until a type is
		/// set.
		/// </summary>
		protected SummaryItem CreateSummaryItem() { return new SummaryItem(SummaryItemType.None, "", this, ""); }
		protected override ITemplate GetEditItemTemplate() {
			// A read-only column shows its item template in edit rows as well, so no edit template
			// or editor is used.
			if(ReadOnly) return GetItemTemplate();
			return base.GetEditItemTemplate();
		}

		/// <summary>
		/// Copies the field name and format strings so that binding uses stable values for this
		/// pass, and clears the resolved flag so the data column is looked up again.
		/// </summary>
		protected override void Initialize() {
			base.Initialize();
			boundFieldValid = false;
			boundField = DataField;
			formatting = DataFormatString;
			editFormatting = EditFormatString;
			ResolveReadOnly();
			ResetEditorStyles();
		}

		private void ResolveReadOnly() {
			// Skipped once the grid's child controls are restored; otherwise the column is
			// read-only when the grid is, or when the bound data column reports itself read-only.
			if(!ASPxGrid.ChildControlsRestored) DCCReadOnly = (ASPxGrid != null && ASPxGrid.ReadOnly) || (DataControllerColumn != null && DataControllerColumn.IsReadOnly());
		}

		/// <summary>
		/// Gives templated cells their DataItem. Data rows resolve the field if needed and then
		/// take the row's value for the cached name, and an empty name leaves DataItem unset. Group
		/// rows take the group value.
		/// </summary>
		protected override void InitializeTemplateCell(ASPxGridCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Item: 
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					if(item.DataControllerRow != null) {
						if(!boundFieldValid) GetDataControllerColumn();
						if(boundField.Length > 0) cell.DataItem = item.DataControllerRow[boundField];
					}
					break;
				case ItemType.GroupItem:
					if(item.Row != null) cell.DataItem = item.Row.GroupValue;
					break;
			}
		}
				
		/// <summary>
		/// With no item template, either an editor control is added and bound, or, in direct-render
		/// mode, the cell itself binds and gets its text later. With a template, the template is
		/// instantiated into the cell.
		/// </summary>
		protected override void CreateCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate t = GetItemTemplate();
			if(t == null) {
				if(!ASPxGrid.LayoutOptions.DirectRender) {
					WebControl editor = CreateEditor(false);
					cell.Controls.Add(editor);
					if(dataBind) editor.DataBinding += new EventHandler(OnDataBindColumn);
				} else {
					cell.Width = Width;
					if(dataBind) cell.DataBinding += new EventHandler(OnDataBindColumn);
				}
			} else {
				cell.Width = Width;
				t.InstantiateIn(cell);
			}
		}
		/// <summary>
		/// The editor takes the column width through CheckUnitPercentage. Its height is the grid's
		/// edit item height unless that is zero pixels, in which case the normal item height is
		/// used.
		/// </summary>
		protected override void CreateEditCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate t = GetEditItemTemplate();
			if(t == null) {
				WebControl editor = GetEditorControl();
				editor.Width = Utils.CheckUnitPercentage(Width);
				editor.Height = ASPxGrid.EditItemHeight != Unit.Pixel(0) ? ASPxGrid.EditItemHeight : ASPxGrid.ItemHeight;
				cell.Controls.Add(editor);
				if(dataBind) editor.DataBinding += new EventHandler(OnDataBindColumn);
			} else {
				cell.Width = Width;
				t.InstantiateIn(cell);
			}
		}

		/// <summary>
		/// Builds the search box: a text editor that holds an image button. Both IDs are built from
		/// the grid's render ID, its delimiter, a marker ("SE" or "SB") and this column's render
		/// index.
		/// </summary>
		protected override void CreateSearchCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			if(EnableSearchControl) {
				LookAndFeelEditor li = new LookAndFeelEditor(ASPxGrid, LookAndFeelEditorRenderStyle.Text, false);
				li.InputID = ASPxGrid.RenderID + ASPxGrid.IdDelimiter + "SE" + ASPxGrid.IdDelimiter + GetRenderIndex();
				li.Width = Unit.Percentage(100);
				Unit height = ASPxGrid.GetSearchItemHeight();
				height = Utils.CheckUnitPercentage(Utils.UnitIsPixel(height) ? Utils.UnitInc(height, - 3) : height);
				li.Height = Unit.Percentage(100);
				// Only the column the grid is currently searching shows the current search string.
				if(ASPxGrid.SearchColumnIndex == Index) li.Text = ASPxGrid.SearchString;

				LookAndFeelButton searchImage = new LookAndFeelButton(ASPxGrid, false);
				searchImage.RenderID = ASPxGrid.RenderID + ASPxGrid.IdDelimiter + "SB" + ASPxGrid.IdDelimiter + GetRenderIndex();
				searchImage.RegisterID = ASPxGrid.RenderID + "SB";
				searchImage.ImageUrl = ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgBtnSearch, "sbSearch.gif", false);
				searchImage.ImageHotTrackUrl = ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgBtnSearchHotTrack, "", false);
				searchImage.ImagePressedUrl = ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgBtnSearchPressed, "", false);
				searchImage.Enabled = ASPxGrid.Enabled;
				searchImage.Width = ASPxGrid.SearchBtnWidth;
				searchImage.Height = Unit.Percentage(100);
				
				// Client focus, blur and click handlers are attached only while the grid is
				// enabled.
				if(ASPxGrid.Enabled) {
					li.OnFocus = ASPxGrid.ProcNameSEditFocus + "(event)";
					li.OnBlur = ASPxGrid.ProcNameSEditBlur + "(event)";

					searchImage.OnClick = ASPxGrid.ProcNameSBClick + "(event)";
				}
				// The button builds its own hierarchy and becomes the editor's first child, which
				// is where PrepareCell looks for it.
				searchImage.CreateControlHierarchy();	
				li.Controls.Add(searchImage);
				cell.Controls.Add(li);
			} else {
				// A column without a search box gets an empty image, identified by its render
				// index.
				CreateEmptyImage(cell);
				HtmlControl emptyImage = cell.Controls[0] as HtmlControl;
				if(emptyImage != null) emptyImage.Attributes.Add("id", "bububu" + GetRenderIndex());
			}
		}

		/// <summary>
		/// Group rows use the group template if there is one. Otherwise a GroupRowControl is styled
		/// by CSS class at run time or by inline style at design time; in direct-render mode the
		/// cell itself takes the text.
		/// </summary>
		protected override void CreateGroupCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate t = GetGroupItemTemplate();
			if(t == null) {
				if(!ASPxGrid.LayoutOptions.DirectRender) {
					GroupRowControl groupRow = new GroupRowControl();
					if(!ASPxGrid.DesignTime) {
						groupRow.CssClass = ASPxGrid.GetGroupItemViewerStyleName(this);
					} else {
						ASPxGrid.AddStyleAttributes(groupRow.Style, ASPxGrid.GetGroupRowStyleAttributes(this));
					}
					cell.Controls.Add(groupRow);
					if(dataBind) groupRow.DataBinding += new EventHandler(OnDataBindGroupRow);
				} else {
					if(dataBind) cell.DataBinding += new EventHandler(OnDataBindGroupRow);
				}
			} else {
				t.InstantiateIn(cell);
			}
		}

		/// <summary>
		/// Dispatches by item type. Data cells carry the column's position in InternalColumns as
		/// their id. Edit rows get an editor only when the column is not read-only. Every path
		/// returns true.
		/// </summary>
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			base.InitializeCell(cell, columnIndex, item, dataBind);
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					cell.Attributes.Add("id", ASPxGrid.InternalColumns.IndexOf(this).ToString());
					if(item.ItemType == ItemType.EditItem && !IsReadOnly()) 
						CreateEditCellControl(cell, columnIndex, item, dataBind);
					else
						CreateCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.GroupItem:
					CreateGroupCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.Search:
					CreateSearchCellControl(cell, columnIndex, item, dataBind);
					break;
				default:
					return true;
			}
			return true;
		}
		
		/// <summary>
		/// Relies on the editor created earlier being the cell's first control. A display editor
		/// gets a CSS class when its style has none and it is not design time; otherwise the style
		/// is applied directly. The base class runs last.
		/// </summary>
		protected override void PrepareCell(TableCell cell, ASPxGridItem item) {
			LookAndFeelStyle actualStyle;
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
					if(!ASPxGrid.LayoutOptions.DirectRender && GetItemTemplate() == null) {
						ASPxEditorBase editor = cell.Controls[0] as ASPxEditorBase;
						actualStyle = item.ItemType == ItemType.AlternatingItem ? GetActualAltEditorStyle() : GetActualEditorStyle();
						if((actualStyle.CssClass == "") && (!ASPxGrid.DesignTime)) {
							editor.CssClass = GetEditorCssClassName(item.ItemType == ItemType.AlternatingItem);
						} else {
							ApplyStyleToEditor(editor, actualStyle, false);
						}
					}
					break;
				case ItemType.EditItem:
					if(!ASPxGrid.LayoutOptions.DirectRender && GetEditItemTemplate() == null) {
						ASPxEditorBase editor = cell.Controls[0] as ASPxEditorBase;
						// Edit editors take the even or odd style according to the row's parity as
						// reported by the grid.
						actualStyle = ASPxGrid.GetEditEvenOdd(item.Row) == EvenOdd.Even ? GetActualEditItemEditorStyle() : GetActualAltEditItemEditorStyle();
						ApplyStyleToEditor(editor, actualStyle, true);
					}
					break;
				case ItemType.Search:
					if(EnableSearchControl) {
						LookAndFeelEditor li = cell.Controls[0] as LookAndFeelEditor;
						if(li != null) {
							li.EditorStyle.Assign(ASPxGrid.GetActualSearchEditorStyle());
							LookAndFeelButton liBut = li.Controls[0] as LookAndFeelButton;
							if(liBut != null) liBut.ButtonStyle.Assign(ASPxGrid.GetActualSearchBtnStyle());
						}
					}
					// Cell borders are set by this column only when the grid does not show lines
					// between buttons.
					if(!ASPxGrid.IsGridLinesBetweenButtonVisible()) SetCellBorders(cell, item.ItemType);
					break;
			}
			base.PrepareCell(cell, item);
		}

		/// <summary>
		/// Finds the grid item for either sender. For a GroupRowControl it climbs the naming
		/// containers, skipping an ASPxGridCell; for a TableCell it uses the cell's Parent.
		/// </summary>
		protected virtual void OnDataBindGroupRow(object sender, EventArgs e) {
			ASPxGridItem item = null;
			if(sender is GroupRowControl) {
				Control parent = ((Control)sender).NamingContainer;
				if(parent is ASPxGridCell) parent = parent.NamingContainer;
				if(parent is ASPxGridItem) item = parent as ASPxGridItem;
			}
			if(sender is TableCell)
				item = (sender as TableCell).Parent as ASPxGridItem;
			if(item != null) {
				object groupValue = item.Row.GroupValue;
				string groupText = GetPatternControl().GetDisplayTextByValue(groupValue);
				// With the default pattern, header "Country", group text "France" and an empty
				// summary, the text is "Country : France".
				string text = string.Format(GroupFormatString, GetRenderHeaderText(), groupText, item.Row.GetGroupSummaryText());
				GetGroupingTextEventArgs e1 = new GetGroupingTextEventArgs(item.Row, this, groupValue, text);						
				// The grid's grouping-text event may replace the text before it is trimmed and
				// shown.
				ASPxGrid.OnGetGroupingText(ref e1);
				text = e1.GroupingText;
				if(ASPxGrid.LayoutOptions.TruncateRightSpaces) text = text.TrimEnd(new char[] {' '});
				if(sender is GroupRowControl) (sender as GroupRowControl).Text = text;
				if(sender is TableCell) (sender as TableCell).Text = text;
			}
		}

		/// <summary>
		/// Finds the row the same way as OnDataBindGroupRow, then binds one value into an editor or
		/// into the cell text.
		/// </summary>
		protected virtual void OnDataBindColumn(object sender, EventArgs e) {
			if(sender is ASPxEditorBase || sender is GroupRowControl || sender is TableCell) {
				Control parent = ((Control)sender).NamingContainer;
				if(parent is ASPxGridCell) parent = parent.NamingContainer;
				if(parent is ASPxGridItem)  {
					ASPxGridItem item = (ASPxGridItem)parent;
					DataControllerRow dataControllerRow = item.DataControllerRow;
					if(dataControllerRow != null) {
						ASPxEditorBase editor = sender as ASPxEditorBase;
						object value = null;
						// When no data column is resolved, the value stays null.
						if(DataControllerColumn != null) value = dataControllerRow[boundField];
						bool editMode = item.ItemType == ItemType.EditItem;
						GetCellValueEventArgs e1 = new GetCellValueEventArgs(item, item.Row, (Column)this, value);
						// The grid's cell-value event fires only when custom view or edit values
						// are enabled for this row's mode, or for non-edit rows in direct-render
						// mode.
						if((!editMode && EnableCustomViewValue()) || (editMode && EnableCustomEditValue()) || 
						   (ASPxGrid.LayoutOptions.DirectRender && !editMode)) 
							ASPxGrid.OnGetCellValueCore(ref e1);
						if(e1.Handled) value = e1.Value;
						if(editor != null) {
							// The editor receives the whole row, the value, and whether that value
							// was supplied by the event.
							editor.BindValues(dataControllerRow, value, e1.Handled);
						} else {
							string text;
							// At design time with no resolved column, the placeholder "Databound"
							// is shown instead of data.
							if(DataControllerColumn == null && ASPxGrid.DesignTime) {
								text = "Databound";
							} else {
								if(!e1.Handled) {
									bool flag = item.ItemType == ItemType.EditItem;
									// Values the event did not supply are formatted with the edit
									// or display format and the current culture; supplied values
									// only go through ToString.
									text = Utils.FormatDataValue(value, flag ? editFormatting : formatting, flag, GetCurrentCulture());
								} else {
									text = value != null ? value.ToString() : "";
								}
							}
							if(ASPxGrid.LayoutOptions.TruncateRightSpaces) text = text.TrimEnd(new char[] {' '});
							// The text is converted for HTML according to whether HTML tags in
							// values are enabled.
							text = Utils.GetValueHTMLRepresentation(text, IsHtmlTagsInValuesEnabled());
							if(sender is TableCell) (sender as TableCell).Text = text;
						}
					}
				}
			}
		}

		/// <summary>
		/// Explicit footer text wins. Otherwise a valid summary of a type other than None shows the
		/// grid's computed value, or "" when that value is null. In all other cases the result is
		/// null.
		/// </summary>
		protected override string GetRenderFooterText() {			
			string text = FooterText;
			if(text != "") return text;
			if(SummaryItem.SummaryType != SummaryItemType.None && SummaryItem.Valid) {
				object value = ASPxGrid.SummaryValues[SummaryItem];
				text = value != null ? SummaryItem.GetDisplayText(value, false) : "";
				return text;
			}
			return null;		
		}

		protected override string GetRenderHeaderText() {
			// The fallback is the copy taken at initialization, not the live DataField.
			return HeaderText != "" ? HeaderText : boundField;
		}

		/// <summary>
		/// Resolves the field at most once per Initialize, and only once the grid is bound; before
		/// that it returns the cached value. A missing field throws HttpException at run time,
		/// while at design time null is cached and marked resolved.
		/// </summary>
		protected override DataControllerColumn GetDataControllerColumn() {
			if(!boundFieldValid && ASPxGrid != null && ASPxGrid.IsBound) {
				boundField = DataField;
				dataControllerColumn = ASPxGrid.DataControllerCore.Columns[boundField];
				if(dataControllerColumn == null && !ASPxGrid.DesignTime) throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", boundField));
				boundFieldValid = true;
			}
			return dataControllerColumn;
		}

		/// <summary>
		/// Reads by the data column's index from the data controller row at that position; when the
		/// column is unresolved, the base class handles it.
		/// </summary>
		protected override object GetDataControllerValue(int index) {
			DataControllerColumn dcc = DataControllerColumn;
			if(dcc != null) {
				return ASPxGrid.DataControllerCore[index][dcc.Index];
			}
			return base.GetDataControllerValue(index);
		}

		protected override object GetDataControllerValue(DataControllerRow dataControllerRow) {
			DataControllerColumn dcc = DataControllerColumn;
			if(dcc != null) {
				return dataControllerRow[dcc.Index];
			}
			return base.GetDataControllerValue(dataControllerRow);
		}

		/// <summary>
		/// Returns null when the field is unresolved.
		/// </summary>
		protected override Type GetFieldType() {
			if(DataControllerColumn == null) return null;
			return DataControllerColumn.DataType;
		}

		/// <summary>
		/// Returns -1 when the field is unresolved.
		/// </summary>
		protected override int GetFieldIndex() {
			if(DataControllerColumn == null) return -1;
			return DataControllerColumn.Index;
		}

		/// <summary>
		/// On a live grid (columns initialized and browse mode), None on a sorted column removes it
		/// through SetSortingIndex(-1). A direction on a column that is neither sorted nor grouped
		/// appends it at index SortedColumns.Count. Other cases raise the cancellable sorting
		/// event, apply the order, rebuild the row list and rebind unless auto-sorting. Otherwise
		/// the value is only stored.
		/// </summary>
		protected override void SetSortingOrder(SortingOrder newSortingOrder) {
			if(ASPxGrid != null && ASPxGrid.ColumnsInitialized && ASPxGrid.CheckBrowseMode()) {
				if(newSortingOrder == SortingOrder.None) {
					if(SortingIndex >= 0) {
						SetSortingIndex(-1, true, newSortingOrder);
						return;
					}
				} else {
					if((SortingIndex == -1) && (GroupIndex == -1)) {
						SetSortingIndex(ASPxGrid.SortedColumns.Count, true, newSortingOrder);
						return;
					}
				}
				ColumnSortingEventArgs e = new ColumnSortingEventArgs(this, newSortingOrder, SortingIndexInternal);
				ASPxGrid.OnColumnSortingCore(ref e);
				if(!e.Cancel) {
					SortingOrderInternal = newSortingOrder;
					ASPxGrid.ResetRowListCreated();
					if(!ASPxGrid.IsAutoSorting()) ASPxGrid.ResetDataBound();
					ASPxGrid.CheckRowListCreated();
					ASPxGrid.CorrectEmptySpace();
					ColumnEventArgs e2 = new ColumnEventArgs(this); 
					ASPxGrid.OnColumnSortedCore(e2);
				}
			} else {
				SortingOrderInternal = newSortingOrder;
			}
		}

		/// <summary>
		/// Three cases: insert (old -1), remove (new -1) or move. For example, with 2 sorted
		/// columns, inserting at 5 is clamped to 2, and a column with order None becomes Ascending.
		/// Removing forces the order to None. With 3 sorted columns, moving from 0 to 7 is clamped
		/// to 2.
		/// </summary>
		protected override void SetSortingIndex(int newSortingIndex, bool changeSortingOrder, SortingOrder newSortingOrder) {
			int oldSortingIndex = SortingIndexInternal;
			if(ASPxGrid != null && ASPxGrid.ColumnsInitialized && ASPxGrid.CheckBrowseMode()) {
				ColumnSortingEventArgs e = null;
				if(oldSortingIndex == -1) {
					if(newSortingIndex > ASPxGrid.SortedColumns.Count) newSortingIndex = ASPxGrid.SortedColumns.Count;
					if(SortingOrderInternal == SortingOrder.None && !changeSortingOrder) {
						newSortingOrder = SortingOrder.Ascending;
						changeSortingOrder = true;
					}
					e = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
					ASPxGrid.OnColumnSortingCore(ref e);
					if(!e.Cancel) ASPxGrid.InternallyInsertSortedColumn(newSortingIndex, this);
				} else {
					if(newSortingIndex == -1) {
						if(SortingOrderInternal != SortingOrder.None && !changeSortingOrder) {
							newSortingOrder = SortingOrder.None;
							changeSortingOrder = true;
						}
						e = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
						ASPxGrid.OnColumnSortingCore(ref e);
						if(!e.Cancel) ASPxGrid.InternallyRemoveSortedColumn(this);
					} else {
						if(newSortingIndex >= ASPxGrid.SortedColumns.Count) newSortingIndex = ASPxGrid.SortedColumns.Count - 1;
						// A move to the same index raises no event, so e stays null and nothing
						// below runs.
						if(newSortingIndex != oldSortingIndex) {
							e = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
							ASPxGrid.OnColumnSortingCore(ref e);
							if(!e.Cancel) ASPxGrid.InternallyMoveSortedColumn(oldSortingIndex, newSortingIndex);
						}
					}
				}
				// Only an uncancelled change updates the order and refreshes the rows and the
				// sorted notification.
				if(e != null && !e.Cancel) {
					if(changeSortingOrder) SortingOrderInternal = newSortingOrder;
					ASPxGrid.CheckRowListCreated();
					ASPxGrid.CorrectEmptySpace();
					ColumnEventArgs e2 = new ColumnEventArgs(this); 
					ASPxGrid.OnColumnSortedCore(e2);
				}
			} else {
				SortingIndexInternal = newSortingIndex;
			}
		}
		/// <summary>
		/// Keeps the visible index so ShowGroupedColumn can restore it; the last ungrouped column
		/// is never hidden.
		/// </summary>
		internal void HideGroupedColumn() {
			if(ASPxGrid.IsLastUngroupedColumn(this)) return;
			SavedVisibleIndex = VisibleIndex;
			VisibleIndex = -1;
		}
		/// <summary>
		/// Restores the position only when one was saved, then clears the saved value to -1.
		/// </summary>
		internal void ShowGroupedColumn() {
			if(SavedVisibleIndex != -1) {
				VisibleIndex = SavedVisibleIndex;
				SavedVisibleIndex = -1;
			}
		}
		/// <summary>
		/// Clamps the new index: an insert can go at most to the end (GroupColumns.Count), and a
		/// move at most to Count - 1. No change is made when the index is the same or this is the
		/// last ungrouped column. The cancellable changing event comes first.
		/// </summary>
		protected override void SetGroupIndex(int newGroupIndex) {
			int oldGroupIndex = GroupIndexInternal;
			if(ASPxGrid != null && ASPxGrid.ColumnsInitialized && ASPxGrid.CheckBrowseMode()) {
				if((oldGroupIndex == -1) && (newGroupIndex >= ASPxGrid.GroupColumns.Count)) 
					newGroupIndex = ASPxGrid.GroupColumns.Count;
				if((oldGroupIndex != -1) && (newGroupIndex >= ASPxGrid.GroupColumns.Count))
					newGroupIndex = ASPxGrid.GroupColumns.Count - 1;
				if((newGroupIndex != oldGroupIndex) && !ASPxGrid.IsLastUngroupedColumn(this)) {
					GroupIndexEventArgs e = new GroupIndexEventArgs(this, newGroupIndex);
					ASPxGrid.OnGroupIndexChangingCore(ref e);
					if(!e.Cancel) {
						if(oldGroupIndex == -1) {
							ASPxGrid.InternallyInsertGroupColumn(newGroupIndex, this);
							if(ASPxGrid.BehaviorOptions.HideGroupedColumns) {
								HideGroupedColumn();
								// Hiding a grouped column shrinks the column widths by the group
								// row indent in pixels; ungrouping adds it back.
								if(NeedCorrectWidthChanging()) ASPxGrid.CorrectColumnWidthChanging(null, -1.0 * GetWidthPxValue(ASPxGrid.GroupRowIndent), false);
							} else
								if(!NeedCorrectWidthChanging()) ASPxGrid.CalcWidth();
						} else {
							if(newGroupIndex == -1) {
								ASPxGrid.InternallyRemoveGroupColumn(this);
								if(ASPxGrid.BehaviorOptions.HideGroupedColumns) {
									ShowGroupedColumn();
									if(NeedCorrectWidthChanging()) ASPxGrid.CorrectColumnWidthChanging(null, 1.0 * GetWidthPxValue(ASPxGrid.GroupRowIndent), false);
								} else
									if(!NeedCorrectWidthChanging()) ASPxGrid.CalcWidth();
							} else {
								// Moving between group levels needs no width change.
								ASPxGrid.InternallyMoveGroupColumn(oldGroupIndex, newGroupIndex);
							}
						}
						ASPxGrid.CheckRowListCreated();
						ASPxGrid.CorrectEmptySpace();
						ColumnEventArgs e2 = new ColumnEventArgs(this); 
						ASPxGrid.OnGroupIndexChangedCore(e2);
					}
				}
			} else {
				GroupIndexInternal = newGroupIndex;
			}
		}
		
		/// <summary>
		/// An editor is used only when there is no edit template; UseInplaceViewer applies the same
		/// rule to the item template.
		/// </summary>
		protected override bool ContainEditor() { return GetEditItemTemplate() == null; }
		protected override bool UseInplaceViewer() { return GetItemTemplate() == null; }

		public object GetSummaryValue() {
			// Returns null while the column has no grid.
			return ASPxGrid != null ? ASPxGrid.GetSummaryValue(SummaryItem) : null;
		}

		/// <summary>
		/// State is a two-slot array: base state, then summary state. Loading a summary slot
		/// creates the summary item through its getter if needed.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state[0] != null) {
					base.LoadViewState(state[0]);
				}
				if(state[1] != null) {
					((IStateManager)this.SummaryItem).LoadViewState(state[1]);
				}
			}
		}

		protected override object SaveViewState() {
			object[] newState = new object[2];
			newState[0] = base.SaveViewState();
			// A summary never created saves a null slot, so LoadViewState does not create one.
			newState[1] = summaryItem != null ? ((IStateManager)summaryItem).SaveViewState() : null;
			
			return newState;
		}

		protected override void TrackViewState() {
			base.TrackViewState();
			// A summary created later starts tracking in the SummaryItem getter instead.
			if(summaryItem != null) ((IStateManager)summaryItem).TrackViewState();
		}
	}
}
