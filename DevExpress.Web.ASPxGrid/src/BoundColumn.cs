/*
 * Binds a grid column to one field of the data source by name and renders that field's values in
 * item, edit, group and search cells. Initialize caches the field name and both format strings and
 * clears the resolved flag. GetDataControllerColumn then looks the field up once in the grid's
 * data controller and reuses the result until the next Initialize. InitializeCell picks a control
 * builder by item type, PrepareCell styles what it built, and the data-binding handlers turn row
 * values into text or editor values. Sort and group index changes go through the grid as
 * cancelable events, and the summary item travels as a second view-state slot.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxGrid {
	using DevExpress.Web.ASPxGrid.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	[
	DefaultProperty("DataField")
	]
	public class BoundColumn: Column {
		/// <summary>
		/// Set to false by Initialize and set to true by GetDataControllerColumn once the field has
		/// been looked up; while it is true, boundField and dataControllerColumn are reused as they
		/// are.
		/// </summary>
		protected bool boundFieldValid = false;
		/// <summary>
		/// Copy of DataField taken at Initialize or resolve time; rendering code reads this copy,
		/// so a DataField change takes effect only after the next Initialize.
		/// </summary>
		protected string boundField = null;
		/// <summary>
		/// Result of the field lookup; it stays null at design time when the field is missing, and
		/// also before the grid is bound.
		/// </summary>
		private DataControllerColumn dataControllerColumn = null;
		/// <summary>
		/// Snapshots of DataFormatString and EditFormatString taken in Initialize, used by
		/// DataBindColumn for view and edit text.
		/// </summary>
		private string formatting = null;
		private string editFormatting = null;
		/// <summary>
		/// Created on demand by the SummaryItem getter or replaced by Assign; SaveViewState stores
		/// nothing for it while it is null.
		/// </summary>
		private SummaryItem summaryItem = null;
		/// <summary>
		/// Placeholders are header text, display text of the group value, and group summary text;
		/// e.g. header "Country", value "France", empty summary gives "Country : France".
		/// </summary>
		internal const string GroupFormatStringDefault = "{0} : {1}{2}";
		public BoundColumn() : base() {}
		public BoundColumn(string dataField) : base() {
			DataField = dataField;
		}
		/// <summary>
		/// The cast selects the CollectionItem override; passing a BoundColumn directly would bind
		/// back to this overload and recurse forever.
		/// </summary>
		public void Assign(BoundColumn column) {
			this.Assign((CollectionItem)column);
		}
		public override void Assign(CollectionItem source) {
			base.Assign(source);
			BoundColumn column = source as BoundColumn;
			if (column != null) {
				DataField = column.DataField;
				DataFormatString = column.DataFormatString;
				EditFormatString = column.EditFormatString;
				GroupFormatString = column.GroupFormatString;
				ReadOnly = column.ReadOnly;
				// A fresh summary item replaces the current one, and tracking starts before the
				// copy when this column already tracks, as the lazy getter does.
				this.summaryItem = new SummaryItem();
				if(IsTrackingViewState)
					this.summaryItem.TrackViewState();
				this.summaryItem.Assign(column.SummaryItem);
			}
		}
		/// <summary>
		/// Fallback order for display: header text, then data field, then the type name when both
		/// are empty.
		/// </summary>
		public override string ToString() {
			if(HeaderText != "") return HeaderText;
			if(DataField != "") return DataField;
			return this.GetType().Name;
		}
		/// <summary>
		/// SortingOrder, SortingIndex and GroupIndex are redeclared only to attach designer
		/// attributes; their behaviour stays in the base class.
		/// </summary>
		[
		DefaultValue(SortingOrder.None), Category("Behavior"), Description("Gets or sets the sort order of the column."),
		Browsable(true)
		]
		public override SortingOrder SortingOrder {
			get { return base.SortingOrder; }
			set { base.SortingOrder = value; }
		}
		[
		DefaultValue( -1 ), Category("Behavior"), Description("Gets or sets the sort level of the column when multiple sorting is applied."),
		Browsable(true)
		]
		public override int SortingIndex {
			get { return base.SortingIndex; }
			set { base.SortingIndex = value; }
		}
		[
		DefaultValue( -1 ), Category("Behavior"), Description("Gets or sets the level of grouping performed by the values of the current column. "),
		Browsable(true)
		]
		public override int GroupIndex {
			get { return base.GroupIndex; }
			set { base.GroupIndex = value; }
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets and sets a summary item of this column.")
		]
		public SummaryItem SummaryItem {
			get {
				// Created lazily with type None, so a column has no footer summary until a type is
				// set.
				if(this.summaryItem == null) {
					this.summaryItem = CreateSummaryItem();
					if(IsTrackingViewState)
						this.summaryItem.TrackViewState();
				}
				return this.summaryItem;
			}
		}
		[
		DefaultValue(""), Category("Data"),
		TypeConverter(typeof(ASPxColumnDataFieldConverter)), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Attribute),
		Description("Gets or sets the field name from the data source to bind to the BoundColumn.")
		]
		public string DataField {
			// Stored under "DataField" with "" as default; the setter makes the grid rebuild its
			// controls so cells pick up the new binding.
			get { return GetStringProperty("DataField", ""); }
			set {
				SetStringProperty("DataField", "", value);
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[
		DefaultValue(""),
		Description("Gets or sets a string that specifies the display format for the items in the column.")
		]
		public string DataFormatString {
			get {
				// The format lives on the editor properties; with no editor the getter yields ""
				// and the setter discards the value.
				EditorProperties editor = EditorPropertiesInternal;
				if(editor != null) return editor.DataFormatString;
				return "";
			}
			set {
				EditorProperties editor = EditorPropertiesInternal;
				// Writing only on change leaves an equal value unwritten on the editor properties.
				if(editor != null && editor.DataFormatString != value)
					editor.DataFormatString = value;
			}
		}
		[
		DefaultValue(""),
		Description("Gets or sets a string that specifies the display format for an item being edited in the column.")
		]
		public string EditFormatString {
			get {
				EditorProperties editor = EditorPropertiesInternal;
				if(editor != null) return editor.EditFormatString;
				return "";
			}
			set {
				EditorProperties editor = EditorPropertiesInternal;
				if(editor != null && editor.EditFormatString != value)
					editor.EditFormatString = value;
			}
		}
		[
		DefaultValue(GroupFormatStringDefault),
		Description("Gets or sets a string that specifies the display format for group rows corresponding to a column.")
		]
		public string GroupFormatString {
			// Stored in the property bag with GroupFormatStringDefault as default; used by
			// OnDataBindGroupRow through string.Format.
			get { return GetStringProperty("GroupFormatString", GroupFormatStringDefault); }
			set {
				SetStringProperty("GroupFormatString", GroupFormatStringDefault, value);
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[
		Category("Behavior"),
		Description("Gets or sets a value specifying whether items of the BoundColumn can be edited.")
		]
		public override bool ReadOnly {
			get { return base.ReadOnly; }
			set {
				// Changing read-only state forces the grid to rebuild controls, because edit cells
				// choose between viewer and editor when created.
				base.ReadOnly = value;
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[
		DefaultValue(true), Category("Behavior"), Browsable(true),
		Description("Gets or sets a value that indicates whether sorting by this column is allowed.")
		]
		public override bool EnableSorting {
			// The boolean flags default to true and are stored under short keys, such as
			// "EnableGroupBtn" and "EnableSrchCtrl", that differ from the property names.
			get { return GetBooleanProperty("EnableSorting", true); }
			set { SetBooleanProperty("EnableSorting", true, value); }
		}
		[
		DefaultValue(true), Category("Behavior"), Description("Gets or sets a value indicating whether grouping against the column is allowed."),
		Browsable(true)
		]
		public override bool EnableGrouping {
			get { return GetBooleanProperty("EnableGrouping", true); }
			set { SetBooleanProperty("EnableGrouping", true, value); }
		}
		[
		DefaultValue(true), Category("Behavior"), Browsable(true),
		Description("Gets or sets a value indicating whether grouping by means of a grouping button is available for the column on the client side.")
		]
		public override bool EnableGroupingButton {
			get { return GetBooleanProperty("EnableGroupBtn", true); }
			set { SetBooleanProperty("EnableGroupBtn", true, value); }
		}
		[
		DefaultValue(true), Category("Behavior"), Browsable(true),
		Description("Gets or sets a value specifying whether column values can be searched using the BarButtonType.Search bar button.")
		]
		public override bool EnableSearch {
			get { return GetBooleanProperty("EnableSearch", true); }
			set { SetBooleanProperty("EnableSearch", true, value); }
		}
		[
		DefaultValue(true), Category("Behavior"), Browsable(true),
		Description("Gets or sets a value specifying whether the search item is enabled for a column.")
		]
		public override bool EnableSearchControl {
			get { return GetBooleanProperty("EnableSrchCtrl", true); }
			set { SetBooleanProperty("EnableSrchCtrl", true, value); }
		}
		[
		DefaultValue(BooleanEx.Default), Category("Behavior"), Browsable(true),
		Description("Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content.")
		]
		public override BooleanEx ShowCellTooltips {
			// Tri-state value; IsCellTooltipsEnabled resolves Default against the grid setting.
			get { return (BooleanEx)GetEnumProperty("ShowCellTooltips", BooleanEx.Default); }
			set { SetEnumProperty("ShowCellTooltips", BooleanEx.Default, value); }
		}
		protected override string ColumnType { get { return "BoundColumn"; } }
		protected override bool IsColumnSizingEnabled() {
			return EnableColumnSizing;
		}
		protected override bool IsCellTooltipsEnabled() {
			// True forces tooltips on, False forces them off, and Default defers to the grid.
			return ShowCellTooltips == BooleanEx.True || (ShowCellTooltips == BooleanEx.Default && Grid.IsCellTooltipsEnabled());
		}
		protected SummaryItem CreateSummaryItem() {
			// Summary type None with empty strings, so GetRenderFooterText skips it until
			// configured.
			return new SummaryItem(SummaryItemType.None, "", this, "");
		}
		protected override void Initialize() {
			base.Initialize();
			// Clearing the flag forces the next GetDataControllerColumn call to look the field up
			// again with the current DataField.
			boundFieldValid = false;
			boundField = DataField;
			formatting = DataFormatString;
			editFormatting = EditFormatString;
			// ResolveReadOnly reads DataControllerColumn, which may trigger the field lookup, so
			// it runs after the cached values are reset.
			ResolveReadOnly();
			ResetEditorStyles();
		}
		private void ResolveReadOnly() {
			// Computed only when child controls were not restored; the column is read-only if the
			// grid is read-only or the bound data column reports read-only.
			if(!Grid.ChildControlsRestored)
				DCCReadOnly = ((Grid != null && Grid.ReadOnly) || (DataControllerColumn != null && DataControllerColumn.IsReadOnly()));
		}
		/// <summary>
		/// Supplies the DataItem that templates bind against: the row's field value for data and
		/// edit rows, the group value for group rows.
		/// </summary>
		protected override void InitializeTemplateCell(ASPxGridCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					if(item.DataControllerRow != null) {
						// Resolves the field on demand; if DataField is empty, boundField is ""
						// and no DataItem is set.
						if(!boundFieldValid) {
							GetDataControllerColumn();
						}
						if(boundField.Length > 0)
							cell.DataItem = item.DataControllerRow[boundField];
					}
					break;
				case ItemType.GroupItem:
					if(item.Row != null)
						cell.DataItem = item.Row.GroupValue;
					break;
			}
		}
		/// <summary>
		/// Three paths: a template is instantiated into the cell; otherwise an in-place viewer
		/// editor is added, or, under DirectRender, the cell itself is bound and receives plain
		/// text.
		/// </summary>
		protected override void CreateCellControl(System.Web.UI.WebControls.TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate template = GetItemTemplate();
			if(template == null) {
				if(!Grid.LayoutOptions.DirectRender) {
					WebControl e = this.CreateEditor(false);
					cell.Controls.Add(e);
					if(dataBind) e.DataBinding += new EventHandler(this.OnDataBindColumn);
				} else {
					cell.Width = Width;
					// With DirectRender no child control exists, so DataBindColumn later writes
					// text through its TableCell branch.
					if(dataBind) cell.DataBinding += new EventHandler(this.OnDataBindColumn);
				}
			} else {
				cell.Width = Width;
				template.InstantiateIn(cell);
			}
		}
		protected override void CreateEditCellControl(System.Web.UI.WebControls.TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate template = GetEditItemTemplate();
			if(template == null) {
				// Read-only columns get a viewer rather than the grid's editor control; height
				// uses EditItemHeight when nonzero, else ItemHeight.
				WebControl e = IsReadOnly() ? this.CreateEditor(false) : this.GetEditorControl();
				e.Width = Utils.CheckUnitPercentage(Width);
				e.Height = Grid.EditItemHeight != 0 ? Grid.EditItemHeight : Grid.ItemHeight;
				cell.Controls.Add(e);
				if(dataBind) e.DataBinding += new EventHandler(this.OnDataBindColumn);
			} else {
				cell.Width = Width;
				template.InstantiateIn(cell);
			}
		}
		protected override void CreateSearchCellControl(System.Web.UI.WebControls.TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			// Builds a search box with an embedded search button. The input id and name are
			// RenderID, delimiter, "SE", delimiter and render index, so each column gets its own
			// input.
			if(EnableSearchControl) {
				LookAndFeelEditor srcActive = new LookAndFeelEditor(Grid, LookAndFeelEditorRenderStyle.Search, false);
				srcActive.InputID = Grid.RenderID + Grid.IdDelimiter + "SE" + Grid.IdDelimiter + GetRenderIndex();
				srcActive.InputName = Grid.RenderID + Grid.IdDelimiter + "SE" + Grid.IdDelimiter + GetRenderIndex();
				srcActive.Width = Unit.Percentage(100);
				Unit height = Grid.GetSearchItemHeight();
				height = Utils.CheckUnitPercentage(Utils.UnitIsPixel(height) ? Utils.UnitInc(height, -3) : height);
				srcActive.Height = Unit.Percentage(100);
				// Only the column currently being searched shows the grid's search string.
				if(Grid.SearchColumnIndex == this.Index)
					srcActive.Text = Grid.SearchString;
				LookAndFeelButton search = new LookAndFeelButton(Grid, false);
				search.RenderID = Grid.RenderID + Grid.IdDelimiter + "SB" + Grid.IdDelimiter + GetRenderIndex();
				// The register id has no column index, so all columns' search buttons register
				// under the same name.
				search.RegisterID = Grid.RenderID + "SB";
				search.ImageUrl = Grid.GetImageFullNameCore(Grid.Images.ImgBtnSearch, "sbSearch.gif", false);
				search.ImageHotTrackUrl = Grid.GetImageFullNameCore(Grid.Images.ImgBtnSearchHotTrack, "", false);
				search.ImagePressedUrl = Grid.GetImageFullNameCore(Grid.Images.ImgBtnSearchPressed, "", false);
				search.Enabled = Grid.Enabled;
				search.Width = Grid.SearchBtnWidth;
				search.Height = Unit.Percentage(100);
				// Client focus, blur and click handlers are attached only when the grid is
				// enabled.
				if(Grid.Enabled) {
					srcActive.OnFocus = ASPxGrid.ProcNameSEditFocus + "(event)";
					srcActive.OnBlur = ASPxGrid.ProcNameSEditBlur + "(event)";
					search.OnClick = ASPxGrid.ProcNameSBClick + "(event)";
				}
				// The button hierarchy is built, then nested as the editor's first child, with the
				// editor as the cell's first child; PrepareCell relies on this order.
				search.CreateControlHierarchy();
				srcActive.Controls.Add(search);
				cell.Controls.Add(srcActive);
			} else {
				// With the search control disabled, the placeholder image gets id "siEmpty" plus
				// the render index.
				this.CreateEmptyImage(cell);
				(cell.Controls[0] as WebControl).Attributes.Add("id", "siEmpty" + GetRenderIndex());
			}
		}
		/// <summary>
		/// Group rows use a template, or a GroupRowControl when not using DirectRender, or the cell
		/// itself under DirectRender; data binding fills the text in OnDataBindGroupRow.
		/// </summary>
		protected override void CreateGroupCellControl(System.Web.UI.WebControls.TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate template = GetGroupItemTemplate();
			if(template == null) {
				if(!Grid.LayoutOptions.DirectRender) {
					GroupRowControl secondLevelGroupCell = new GroupRowControl();
					// At run time the group row gets a CSS class name; at design time the style
					// attributes are written inline instead.
					if(!Grid.DesignTime) {
						secondLevelGroupCell.CssClass = Grid.GetGroupItemViewerStyleName(this);
					} else {
						Grid.AddStyleAttributes(secondLevelGroupCell.Style, Grid.GetGroupRowStyleAttributes(this));
					}
					cell.Controls.Add(secondLevelGroupCell);
					if(dataBind) secondLevelGroupCell.DataBinding += new EventHandler(this.OnDataBindGroupRow);
				} else {
					if(dataBind) cell.DataBinding += new EventHandler(this.OnDataBindGroupRow);
				}
			} else {
				template.InstantiateIn(cell);
			}
		}
		protected override bool InitializeCell(System.Web.UI.WebControls.TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			base.InitializeCell(cell, columnIndex, item, dataBind);
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					(cell as WebControl).Attributes.Add("id", Grid.InternalColumns.IndexOf(this).ToString());
					// An edit row gets a viewer instead of an editor only when cell selection is
					// on, the column is in client-side mode and it is not focused; otherwise it
					// gets the editor.
					if(item.ItemType == ItemType.EditItem && (!Grid.BehaviorOptions.CellSelection || !IsClientSideMode() || GetFocused()))
						CreateEditCellControl(cell, columnIndex, item, dataBind);
					else
						CreateCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.GroupItem:
					CreateGroupCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.Search:
					this.CreateSearchCellControl(cell, columnIndex, item, dataBind);
					break;
			}
			// Always reports the cell as handled.
			return true;
		}
		/// <summary>
		/// Styles the controls InitializeCell created, assuming each one sits at index 0 of the
		/// cell; the base PrepareCell runs last.
		/// </summary>
		protected override void PrepareCell(System.Web.UI.WebControls.TableCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem: {
						if(!Grid.LayoutOptions.DirectRender && GetItemTemplate() == null) {
							ASPxEditorBase control1 = cell.Controls[0] as ASPxEditorBase;
							LookAndFeelStyle itemStyle = item.ItemType == ItemType.AlternatingItem ? 
								GetActualAltEditorStyle() : GetActualEditorStyle();
							// With no CSS class on the actual style and not at design time, a
							// generated class name is used; otherwise the style is copied onto the
							// editor.
							if(itemStyle.CssClass == "" && !Grid.DesignTime)
								control1.CssClass = GetEditorCssClassName(item.ItemType == ItemType.AlternatingItem);
							else
								ApplyStyleToEditor(control1, itemStyle, false);
						}
						break;
					}
				case ItemType.EditItem: {
						if(!Grid.LayoutOptions.DirectRender && GetEditItemTemplate() == null) {
							ASPxEditorBase control = cell.Controls[0] as ASPxEditorBase;
							// Edit cells pick the even or odd edit style from the row's parity as
							// the grid reports it.
							LookAndFeelStyle style = Grid.GetEditEvenOdd(item.Row) == EvenOdd.Even ? 
								GetActualEditItemEditorStyle() : GetActualAltEditItemEditorStyle();
							ApplyStyleToEditor(control, style, true);
						}
						break;
					}
				case ItemType.Search: {
						if(EnableSearchControl) {
							LookAndFeelEditor editor = cell.Controls[0] as LookAndFeelEditor;
							if(editor != null) {
								editor.EditorStyle.Assign(Grid.GetActualSearchEditorStyle());
								LookAndFeelButton control = editor.Controls[0] as LookAndFeelButton;
								if(control != null) {
									control.ButtonStyle.Assign(Grid.GetActualSearchBtnStyle());
								}
							}
						}
						
						// When grid lines between buttons are hidden, the search cell's borders
						// are set by the column.
						if(!Grid.IsGridLinesBetweenButtonVisible())
							this.SetCellBorders(cell, item.ItemType);
						break;
					}
				case ItemType.GroupItem: {
						break;
					}
			}
			base.PrepareCell(cell, item);
		}
		/// <summary>
		/// Locates the grid item: for a GroupRowControl by walking naming containers and skipping
		/// an ASPxGridCell, for a TableCell through its parent.
		/// </summary>
		protected virtual void OnDataBindGroupRow(object sender, EventArgs e) {
			ASPxGridItem gridItem = null;
			if(sender is GroupRowControl) {
				Control c = (sender as Control).NamingContainer;
				if(c is ASPxGridCell) c = c.NamingContainer;
				if(c is ASPxGridItem) gridItem = c as ASPxGridItem;
			}
			if(sender is TableCell) gridItem = (sender as TableCell).Parent as ASPxGridItem;
			if(gridItem != null) {
				object value = gridItem.Row.GroupValue;
				string displayText = GetPatternControl().GetDisplayTextByValue(value);
				// E.g. with the default format, header "City", display text "Paris" and summary "
				// (Count=3)" produce "City : Paris (Count=3)".
				string groupingText = string.Format(GroupFormatString, GetRenderHeaderText(), displayText, gridItem.Row.GetGroupSummaryText());
				GetGroupingTextEventArgs arg = new GetGroupingTextEventArgs(gridItem.Row, this, value, groupingText);
				// The grid's GetGroupingText handler may replace the text before trimming and HTML
				// conversion.
				Grid.OnGetGroupingText(ref arg);
				groupingText = arg.GroupingText;
				// Only spaces are trimmed, and only from the right.
				if(Grid.LayoutOptions.TruncateRightSpaces) groupingText = groupingText.TrimEnd(new char[] { ' ' });
				groupingText = Utils.GetValueHTMLRepresentation(groupingText, IsHtmlTagsInValuesEnabled());
				if(sender is GroupRowControl)
					(sender as GroupRowControl).Text = groupingText;
				if(sender is TableCell)
					(sender as TableCell).Text = groupingText;
			}
		}
		protected void OnDataBindColumn(object sender, EventArgs e) {
			// The finally block makes EndDataBinding run even when DataBindColumn throws.
			BeginDataBinding();
			try {
				DataBindColumn(sender);
			} finally {
				EndDataBinding();
			}
		}
		protected virtual void DataBindColumn(object sender) {
			// Finds the grid item the same way as OnDataBindGroupRow; rows without a
			// DataControllerRow are skipped entirely.
			if(sender is ASPxEditorBase || sender is GroupRowControl || sender is TableCell) {
				Control container = ((Control)sender).NamingContainer;
				if(container is ASPxGridCell) container = container.NamingContainer;
				if(container is ASPxGridItem) {
					ASPxGridItem c = (ASPxGridItem)container;
					DataControllerRow drw = c.DataControllerRow;
					if(drw != null) {
						ASPxEditorBase viewer = sender as ASPxEditorBase;
						object valueToLoad = null;
						// The raw value is read by the cached field name only when the field
						// resolved; otherwise it stays null.
						if(DataControllerColumn != null) {
							valueToLoad = drw[this.boundField];
						}
						bool isInEditItem = c.ItemType == ItemType.EditItem;
						GetCellValueEventArgs arg = new GetCellValueEventArgs(c, c.Row, this, valueToLoad);
						// The cell-value event fires for view cells with custom view values, for
						// edit cells with custom edit values, and for every view cell under
						// DirectRender.
						if((!isInEditItem && EnableCustomViewValue()) || (isInEditItem && EnableCustomEditValue()) ||
							(Grid.LayoutOptions.DirectRender && !isInEditItem)) {
							Grid.OnGetCellValueCore(ref arg);
						}
						// A handled event replaces the value, and the handled flag is passed on so
						// the editor or the text code can skip its own formatting.
						if(arg.Handled) valueToLoad = arg.Value;
						if(viewer != null) {
							viewer.BindValues(drw, valueToLoad, arg.Handled);
						} else {
							string text;
							// At design time an unresolved field shows the placeholder
							// "Databound".
							if(DataControllerColumn == null && Grid.DesignTime)
								text = "Databound";
							else {
								if(!arg.Handled) {
									bool isIsEditItem = c.ItemType == ItemType.EditItem;
									// Unhandled values are formatted with the edit or view format
									// snapshot and the current culture; handled values fall back
									// to ToString, or "" for null.
									text = Utils.FormatDataValue(valueToLoad, (isIsEditItem) ? editFormatting : formatting,
										isIsEditItem, GetCurrentCulture());
								} else 
									text = valueToLoad != null ? valueToLoad.ToString() : "";
							}
							
							if(Grid.LayoutOptions.TruncateRightSpaces) text = text.TrimEnd(new char[] { ' ' });
							text = Utils.GetValueHTMLRepresentation(text, IsHtmlTagsInValuesEnabled());
							if(sender is TableCell)
								(sender as TableCell).Text = text;
						}
					}
				}
			}
		}
		/// <summary>
		/// An explicit FooterText wins. A configured, valid summary yields its display text, or ""
		/// when the grid has no value for it. Otherwise the method returns null.
		/// </summary>
		protected override string GetRenderFooterText() {
			string ftText = FooterText;
			if(ftText != "") return ftText;
			if(SummaryItem.SummaryType != SummaryItemType.None && SummaryItem.Valid) {
				object val = Grid.SummaryValues[SummaryItem];
				if(val != null)
					ftText = SummaryItem.GetDisplayText(val, false);
				else
					ftText = "";
				return ftText;
			}
			return null;
		}
		protected override string GetRenderHeaderText() {
			if(HeaderText != "") return HeaderText;
			// Falls back to the cached boundField rather than DataField, so a header reflects the
			// field as of the last Initialize or resolve.
			return boundField;
		}
		protected override DataControllerColumn GetDataControllerColumn() {
			// Looks the field up only once per Initialize and only after the grid is bound; before
			// binding it returns the cached value, possibly null.
			if(!boundFieldValid && Grid != null && Grid.IsBound) {
				boundField = DataField;
				dataControllerColumn = Grid.DataControllerCore.ColumnByFieldName(boundField);
				// At run time a missing field throws an HttpException; at design time the null
				// result is cached and marked valid, so no retry happens until Initialize.
				if(dataControllerColumn == null && !Grid.DesignTime)
					throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", boundField));
				boundFieldValid = true;
			}
			return dataControllerColumn;
		}
		protected override object GetDataControllerValue(int index) {
			DataControllerColumn dataColumn = DataControllerColumn;
			// Reads the row by index from the data controller, then the cell by the resolved
			// column index; the base implementation handles unresolved fields.
			if(dataColumn != null)
				return Grid.DataControllerCore[index][dataColumn.Index];
			return base.GetDataControllerValue(index);
		}
		protected override object GetDataControllerValue(DataControllerRow dataControllerRow) {
			DataControllerColumn dataColumn = DataControllerColumn;
			if(dataColumn != null)
				return dataControllerRow[dataColumn.Index];
			return base.GetDataControllerValue(dataControllerRow);
		}
		protected override Type GetFieldType() {
			// Null type and index -1 signal an unresolved field.
			if(DataControllerColumn == null) return null;
			return DataControllerColumn.DataType;
		}
		protected override int GetFieldIndex() {
			if(DataControllerColumn == null) return -1;
			return DataControllerColumn.Index;
		}
		protected override void SetSortingOrder(SortingOrder newSortingOrder) {
			// Before columns are initialized or outside browse mode, the order is only stored,
			// with no events or row rebuild.
			if(Grid != null && Grid.ColumnsInitialized && Grid.CheckBrowseMode()) {
				if(newSortingOrder == SortingOrder.None) {
					// Clearing the order of a sorted column delegates to SetSortingIndex(-1),
					// which removes it from the sorted list.
					if(SortingIndex >= 0) {
						SetSortingIndex(-1, true, newSortingOrder);
						return;
					}
				} else if(SortingIndex == -1 && GroupIndex == -1) {
					SetSortingIndex(Grid.SortedColumns.Count, true, newSortingOrder);
					return;
				}
				// Already sorted or grouped columns only change order, after a cancelable sorting
				// event.
				ColumnSortingEventArgs arg = new ColumnSortingEventArgs(this, newSortingOrder, SortingIndexInternal);
				Grid.OnColumnSortingCore(ref arg);
				if(!arg.Cancel) {
					SortingOrderInternal = newSortingOrder;
					Grid.ResetRowListCreated();
					// The grid rebinds data only when it does not sort automatically.
					if(!Grid.IsAutoSorting()) Grid.ResetDataBound();
					Grid.CheckRowListCreated();
					Grid.CorrectEmptySpace();
					ColumnEventArgs arg1 = new ColumnEventArgs(this);
					Grid.OnColumnSortedCore(arg1);
				}
			} else {
				SortingOrderInternal = newSortingOrder;
			}
		}
		/// <summary>
		/// Inserts, removes or moves this column in the grid's sorted list, raising a cancelable
		/// event first; outside initialized browse mode the index is only stored.
		/// </summary>
		protected override void SetSortingIndex(int newSortingIndex, bool changeSortingOrder, SortingOrder newSortingOrder) {
			int oldSortingIndex = this.SortingIndexInternal;
			if(Grid != null && Grid.ColumnsInitialized && Grid.CheckBrowseMode()) {
				ColumnSortingEventArgs arg = null;
				if(oldSortingIndex == -1) { 
					// New positions are clamped to the end; e.g. with three sorted columns, index
					// 10 becomes 3.
					if(newSortingIndex > Grid.SortedColumns.Count)
						newSortingIndex = Grid.SortedColumns.Count;
					// Inserting a column with no order and no order requested sorts it ascending.
					if(SortingOrderInternal == SortingOrder.None && !changeSortingOrder) {
						newSortingOrder = SortingOrder.Ascending;
						changeSortingOrder = true;
					}
					arg = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
					Grid.OnColumnSortingCore(ref arg);
					if(!arg.Cancel) Grid.InternallyInsertSortedColumn(newSortingIndex, this);
				}
				else if(newSortingIndex == -1) { 
					// Removal clears the order unless a specific order was requested.
					if(SortingOrderInternal != SortingOrder.None && !changeSortingOrder) {
						newSortingOrder = SortingOrder.None;
						changeSortingOrder = true;
					}
					arg = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
					Grid.OnColumnSortingCore(ref arg);
					if(!arg.Cancel) Grid.InternallyRemoveSortedColumn(this);
				} else { 
					// Moves clamp to the last slot; e.g. with three sorted columns, index 10
					// becomes 2. An unchanged index raises no event.
					if(newSortingIndex >= Grid.SortedColumns.Count)
						newSortingIndex = Grid.SortedColumns.Count - 1;
					if(newSortingIndex != oldSortingIndex) {
						arg = new ColumnSortingEventArgs(this, changeSortingOrder ? newSortingOrder : SortingOrderInternal, newSortingIndex);
						Grid.OnColumnSortingCore(ref arg);
						if(!arg.Cancel) Grid.InternallyMoveSortedColumn(oldSortingIndex, newSortingIndex);
					}
				}
				
				// arg is null when nothing changed, so follow-up work and the sorted event run
				// only after an actual, uncancelled change.
				if(arg != null && !arg.Cancel) {
					if(changeSortingOrder) SortingOrderInternal = newSortingOrder;
					Grid.CheckRowListCreated();
					Grid.CorrectEmptySpace();
					ColumnEventArgs arg1 = new ColumnEventArgs(this);
					Grid.OnColumnSortedCore(arg1);
				}
			} else {
				SortingIndexInternal = newSortingIndex;
			}
		}
		internal void HideGroupedColumn() {
			// The last ungrouped column is never hidden; the saved index lets ShowGroupedColumn
			// restore the position.
			if(!Grid.IsLastUngroupedColumn(this)) {
				SavedVisibleIndex = VisibleIndex;
				VisibleIndex = -1;
			}
		}
		internal void ShowGroupedColumn() {
			// -1 means nothing was saved, so columns never hidden keep their index.
			if(SavedVisibleIndex != -1) {
				VisibleIndex = SavedVisibleIndex;
				SavedVisibleIndex = -1;
			}
		}
		protected override void SetGroupIndex(int newGroupIndex) {
			int oldGroupIndex = this.GroupIndexInternal;
			if(Grid != null && Grid.ColumnsInitialized && Grid.CheckBrowseMode()) {
				// A newly grouped column goes at most to the end (Count), while a move clamps to
				// the last slot (Count - 1).
				if(oldGroupIndex == -1 && newGroupIndex >= Grid.GroupColumns.Count)
					newGroupIndex = Grid.GroupColumns.Count;
				if(oldGroupIndex != -1 && newGroupIndex >= Grid.GroupColumns.Count)
					newGroupIndex = Grid.GroupColumns.Count - 1;
				// Nothing happens when the index is unchanged or this is the last ungrouped
				// column.
				if(newGroupIndex != oldGroupIndex && !Grid.IsLastUngroupedColumn(this)) {
					GroupIndexEventArgs arg = new GroupIndexEventArgs(this, newGroupIndex);
					Grid.OnGroupIndexChangingCore(ref arg);
					if(!arg.Cancel) {
						if(oldGroupIndex == -1) {
							Grid.InternallyInsertGroupColumn(newGroupIndex, this);
							// When grouped columns are hidden, the grid width is reduced by this
							// column's pixel width, computed with the group row indent; ungrouping
							// adds it back.
							if(Grid.BehaviorOptions.HideGroupedColumns) {
								HideGroupedColumn();
								if(NeedCorrectWidthChanging())
									Grid.CorrectColumnWidthChanging(null, -1 * this.GetWidthPxValue(Grid.GroupRowIndent), false);
							} 
							else if(!NeedCorrectWidthChanging())
								Grid.CalcWidth();
						} 
						else if(newGroupIndex == -1) {
							Grid.InternallyRemoveGroupColumn(this);
							if(Grid.BehaviorOptions.HideGroupedColumns) {
								ShowGroupedColumn();
								if(NeedCorrectWidthChanging())
									Grid.CorrectColumnWidthChanging(null, this.GetWidthPxValue(Grid.GroupRowIndent), false);
							}
							else if(!NeedCorrectWidthChanging())
								Grid.CalcWidth();
						}
						else
							Grid.InternallyMoveGroupColumn(oldGroupIndex, newGroupIndex);
						Grid.CheckRowListCreated();
						Grid.CorrectEmptySpace();
						ColumnEventArgs arg1 = new ColumnEventArgs(this);
						Grid.OnGroupIndexChangedCore(arg1);
					}
				}
			} else {
				GroupIndexInternal = newGroupIndex;
			}
		}
		protected override bool ContainEditor() {
			// Edit cells hold an editor only without an edit template; item cells use an in-place
			// viewer only without an item template.
			return (GetEditItemTemplate() == null);
		}
		protected override bool UseInplaceViewer() {
			return (GetItemTemplate() == null);
		}
		public object GetSummaryValue() {
			// Returns null when the column has no grid.
			if (Grid == null) return null;
			return Grid.GetSummaryValue(SummaryItem);
		}
		protected override void LoadViewState(object savedState) {
			// The state is a two-slot array: base state, then summary item state; touching
			// SummaryItem here creates the item if needed.
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state[0] != null) base.LoadViewState(state[0]);
				if(state[1] != null) this.SummaryItem.LoadViewState(state[1]);
			}
		}
		protected override object SaveViewState() {
			object[] savedState = new object[2];
			savedState[0] = base.SaveViewState();
			// The summary slot stays null when the item was never created, so nothing extra is
			// saved.
			savedState[1] = (summaryItem != null) ? this.summaryItem.SaveViewState() : null;
			return savedState;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			// A summary item created later starts tracking in its getter, so only an existing one
			// is switched on here.
			if(summaryItem != null) summaryItem.TrackViewState();
		}
	}
}
