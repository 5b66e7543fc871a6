/*
 * Part of the grid control that works on the child controls after they are built: it styles the
 * frame table, button bars, status bars, scrollers and grouping rows, saves and tracks view state,
 * passes auto-format settings on to column editors, and builds the row IDs used by client script.
 * PrepareControlHierarchy finds the rows of frameTable by their position, so it must follow the
 * layout used when the hierarchy was created. SaveViewState packs ten parts into a fixed-order
 * array, and SaveRowsState supplies the rows part. GetAllStyles and CallStylePropertyGet list the
 * same 22 styles in the same order, so a change to one list needs the same change in the other to
 * keep style indices aligned.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Collections;
	using System.ComponentModel.Design;
	using System.Data.OleDb;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	
	// ASPxGrid
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, 
		IGetDataController, IDataControllerOwner, IDataControllerRowComparer, 
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {
		#region Style & Property rendering

		/// <summary>
		/// Does nothing until child controls exist. Top bars take rows from the top down. Each bar
		/// uses one row, plus one more when it has a VerticalIndent. For example, with two top bars
		/// where the first has an indent, the first bar gets row 0 and the second gets row 2.
		/// </summary>
		private void PrepareControlHierarchy() {
			if(!HasControls()) return;
			// In single-table mode the frame table keeps its padding, spacing and border.
			// Otherwise they are reset to zero.
			if(!LayoutOptions.RenderInSingleTable) {
				frameTable.CellPadding = 0;
				frameTable.CellSpacing = 0;
				frameTable.BorderWidth = 0;
			}
			frameTable.CopyBaseAttributes(this);
			// Client handlers are attached only when the control is enabled. tabindex 0 makes the
			// table focusable, which lets the onfocus and onblur handlers fire.
			if(Enabled) {
				frameTable.Attributes.Add("onmouseup", "OnGMouseUp(event, \"" + RenderID + "\")");
				frameTable.Attributes.Add("onfocus", "OnGFocus(\"" + RenderID + "\")");
				frameTable.Attributes.Add("onblur", "OnGLostFocus(\"" + RenderID + "\")");
				frameTable.Attributes.Add("tabindex", "0");
				frameTable.Attributes.Add("onresize", "OnGResize(\"" + RenderID + "\")");
			}
			if(!Width.IsEmpty) frameTable.Width = Width;
			// Height is copied only as a percentage. Width is copied whenever it is set.
			if(Height.Type == UnitType.Percentage) frameTable.Height = Height;

			int childIndex = 0;
			for(int i = 0; i < ButtonBars.Count; i++) {
				ASPxGridItem item = null;
				ButtonBar bar = ButtonBars[i];
				if(bar.VerticalPosition == VerticalPosition.Top) {
					item = frameTable.Rows[childIndex] as ASPxGridItem;
					item.Cells[0].HorizontalAlign = bar.Style.HorizontalAlign;
					childIndex++;
					if(!bar.VerticalIndent.IsEmpty) childIndex++;
					PrepareButtonBar(item, bar);
				}
			}

			// Bottom bars are matched from the last row upward, walking the collection in reverse.
			// With 10 rows, the highest-indexed bottom bar gets row 9. If that bar has an indent,
			// the next bottom bar gets row 7.
			childIndex = 1;
			for(int i = ButtonBars.Count - 1; i >= 0; i--) {
				ASPxGridItem item = null;
				ButtonBar bar = ButtonBars[i];
				if(bar.VerticalPosition == VerticalPosition.Bottom) {
					item = frameTable.Rows[frameTable.Rows.Count - childIndex] as ASPxGridItem;
					item.Cells[0].HorizontalAlign = bar.Style.HorizontalAlign;
					childIndex++;
					if(!bar.VerticalIndent.IsEmpty) childIndex++;
					PrepareButtonBar(item, bar);
				}
			}

			PrepareItems(gridTable, true);

			// Border correction is skipped in client-side mode.
			if(!IsClientSideMode()) CorrectItemsBorders(gridTable);
		}
		/// <summary>
		/// Resets border style, width and colour, so a navigator can take the grid's other style
		/// settings without its frame.
		/// </summary>
		private void ClearBorder(Style style) {
			style.BorderStyle = BorderStyle.NotSet;
			style.BorderWidth = Unit.Empty;
			style.BorderColor = Color.Empty;
		}
		/// <summary>
		/// Expects the navigator as the first control of the item's first cell. Styles are layered
		/// in order: the grid's ControlStyle with its border cleared, then the grid-wide button-bar
		/// style, then the bar's own style. Because each CopyFrom overwrites only the properties
		/// that are set, later layers win. Button and editor styles follow the same grid-then-bar
		/// order.
		/// </summary>
		private void PrepareButtonBar(ASPxGridItem item, ButtonBar bar) {
			ASPxDataNavigator barNavigator = item.Cells[0].Controls[0] as ASPxDataNavigator;
			barNavigator.ControlStyle.CopyFrom(ControlStyle);
			ClearBorder(barNavigator.ControlStyle);
			if(buttonBarStyle != null)
				barNavigator.ControlStyle.CopyFrom(buttonBarStyle);
			if(bar.StyleInternal != null)
				barNavigator.ControlStyle.CopyFrom(bar.StyleInternal);
			if(barBtnStyle != null)
				barNavigator.LookAndFeel.ButtonStyle.CopyFrom(barBtnStyle);
			if(bar.ButtonStyleInternal != null)
				barNavigator.LookAndFeel.ButtonStyle.CopyFrom(bar.ButtonStyleInternal);
			if(barBtnEditorStyle != null)
				barNavigator.LookAndFeel.EditorStyle.CopyFrom(barBtnEditorStyle);
			if(bar.EditorStyleInternal != null)
				barNavigator.LookAndFeel.EditorStyle.CopyFrom(bar.EditorStyleInternal);
			barNavigator.ClientSideEvents.CustomRenderButton = ClientSideEvents.CustomRenderBarBtn;
			barNavigator.ClientSideEvents.CustomRenderPageIndexButton = ClientSideEvents.CustomRenderPageIndexBtn;
		}
		/// <summary>
		/// The label style is the actual status bar style, overridden by the bar's own style. A
		/// non-empty back colour or CSS class is also copied onto the navigator's parent control,
		/// so the whole cell matches the label.
		/// </summary>
		private void PrepareStatusBar(ASPxGridItem item, StatusBar bar) {
			ASPxDataNavigator barNavigator = item.Cells[0].Controls[0] as ASPxDataNavigator;
			barNavigator.ControlStyle.CopyFrom(ControlStyle);
			ClearBorder(barNavigator.ControlStyle);
			barNavigator.LookAndFeel.LabelStyle.CopyFrom(GetActualStatusBarStyle());
			if(bar.StyleInternal != null)
				barNavigator.LookAndFeel.LabelStyle.CopyFrom(bar.StyleInternal);
			if(!barNavigator.LookAndFeel.LabelStyle.BackColor.IsEmpty)
				(barNavigator.Parent as WebControl).BackColor = barNavigator.LookAndFeel.LabelStyle.BackColor;
			if(barNavigator.LookAndFeel.LabelStyle.CssClass != "")
				(barNavigator.Parent as WebControl).CssClass = barNavigator.LookAndFeel.LabelStyle.CssClass;
			barNavigator.ClientSideEvents.CustomRenderStatusSection = ClientSideEvents.CustomRenderStatusBarSection;
			barNavigator.ClientSideEvents.BindStatusSection = ClientSideEvents.BindStatusBarSection;
		}
		/// <summary>
		/// The item's first cell holds a table. The vertical scroller sits in row 0, cell 2 in
		/// client-side mode and cell 1 otherwise. The horizontal scroller sits in row 1, cell 0.
		/// </summary>
		private void PrepareScroller(ASPxGridItem item) {
			if(IsVertScrollBarShown()) {
				LookAndFeelScrollBar scroller = ((item.Cells[0].Controls[0] as Table).Rows[0].Cells[IsClientSideMode() ? 2 : 1]).Controls[0] as LookAndFeelScrollBar;
				scroller.ScrollBarButtonStyle.Assign(this.ScrollBarButtonStyle);
				scroller.PrepareControlHierarchy();
				((scroller.Parent as TableCell)).BackColor = scroller.BackgroundColor;
			}
			if(IsHorzScrollBarShown()) {
				LookAndFeelScrollBar scroller = ((item.Cells[0].Controls[0] as Table).Rows[1].Cells[0]).Controls[0] as LookAndFeelScrollBar;
				scroller.ScrollBarButtonStyle.Assign(this.ScrollBarButtonStyle);
				scroller.PrepareControlHierarchy();
				((scroller.Parent as TableCell)).BackColor = scroller.BackgroundColor;
				// When both scrollbars are shown, the last cell of the horizontal scroller's row
				// is painted with the scroller background as well.
				if(IsVertScrollBarShown())
					(scroller.Parent.Parent.Controls[scroller.Parent.Parent.Controls.Count - 1] as TableCell).BackColor = scroller.BackgroundColor;
			}
		}
		/// <summary>
		/// The item's Level selects the grouped column. Leading and trailing RowBtnBaseColumn
		/// columns prepare their own cells. The right-hand loop starts at 1 and stops on the first
		/// non-button column, so the group cell sits just left of the trailing button cells. With 5
		/// cells and two trailing button columns, cells 4 and 3 are prepared by the loop, the count
		/// stops at 3, and the group column prepares cell 2.
		/// </summary>
		private void PrepareGroupingItem(ASPxGridItem item) {
			Column groupColumn = GroupColumns[item.Level];
			int leftColumnsCount;
			for(leftColumnsCount = 0; internalColumns[leftColumnsCount] is RowBtnBaseColumn; leftColumnsCount++)
				internalColumns[leftColumnsCount].PrepareCellCore(item.Cells[leftColumnsCount], item);
			int rigthColumnsCount;
			for(rigthColumnsCount = 1; internalColumns[internalColumns.Count - rigthColumnsCount] is RowBtnBaseColumn; rigthColumnsCount++)
				internalColumns[internalColumns.Count - rigthColumnsCount].PrepareCellCore(item.Cells[item.Cells.Count - rigthColumnsCount], item);
			groupColumn.PrepareCellCore(item.Cells[item.Cells.Count - rigthColumnsCount], item);
			// The expand button is looked for in the cell before the group cell, but only when no
			// expand template replaces it. The as-cast skips cells that hold no LookAndFeelButton.
			if(ExpandBtnTemplate == null || LayoutOptions.InstantiateTemplatesInButtons) {
				LookAndFeelButton expandBtn = item.Cells[item.Cells.Count - rigthColumnsCount - 1].Controls[0] as LookAndFeelButton;
				if(expandBtn != null)
					expandBtn.ButtonStyle.Assign(this.GetActualExpandBtnStyle());
			}
		}
		/// <summary>
		/// After child controls are restored from state, focus is matched by ItemIndex. Before
		/// that, it is matched by AbsoluteIndex.
		/// </summary>
		internal bool IsItemFocused(ASPxGridItem item) {
			if(childControlsRestored)
				return item.ItemIndex == focusedItemIndex;
			return item.AbsoluteIndex == focusedIndex;
		}
		/// <summary>
		/// Returns 4 slots, or 5 when selected rows are also saved, which happens only in
		/// server-side multi-select. Slot 0 holds the first visible row, 1 the focused row, 2 the
		/// sample row (insert mode only), 3 the expanded rows and 4 the selected rows.
		/// </summary>
		private object SaveRowsState() {
			bool saveSelectedRows = IsMultiSelect() && !IsClientSideMode();
			int partIndex = saveSelectedRows ? 5 : 4;
			object[] savedState = new object[partIndex];
			object[] expandedState = null;
			// A fresh snapshot is taken only when children were created in this request rather
			// than restored. Otherwise the rows kept from the earlier restore are saved again.
			if(childControlsCreated && !childControlsRestored) {
				if(firstVisibleIndex >= 0)
					restoredFirstVisible = CreateWritableRow(!Utils.IsInsertMode(DataMode) || firstVisibleIndex != focusedIndex || restoredSampleRow == null ? rows[firstVisibleIndex] : restoredSampleRow);
				else 
					restoredFirstVisible = null;
				if(restoredExpandedRows == null)
					restoredExpandedRows = new RowArray();
				else
					restoredExpandedRows.Clear();
				for(int i = 0; i < rows.Count; i++) {
					if(rows[i].Expanded)
						restoredExpandedRows.Add(CreateWritableRow(rows[i]));
				}
				// These flags mark that the lists now come from the current rows rather than from
				// posted input.
				expandedRestoredFromInput = false;
				if(saveSelectedRows) {
					if(restoredSelectedRows == null)
						restoredSelectedRows = new RowArray();
					else
						restoredSelectedRows.Clear();
					for(int i = 0; i < SelectedRows.Count; i++)
						restoredSelectedRows.Add(CreateWritableRow(selectedRows[i]));
					selectedRestoredFromInput = false;
				}
			}
			if(restoredFirstVisible != null)
				savedState[0] = restoredFirstVisible.SaveViewState();
			if(restoredFocusedRow != null)
				savedState[1] = restoredFocusedRow.SaveViewState();
			if(restoredSampleRow != null && Utils.IsInsertMode(DataMode))
				savedState[2] = restoredSampleRow.SaveViewState();
			// Slot 3 stays null when no rows are expanded.
			if(restoredExpandedRows != null && restoredExpandedRows.Count > 0) {
				expandedState = new object[restoredExpandedRows.Count];
				for(int i = 0; i < restoredExpandedRows.Count; i++)
					expandedState[i] = restoredExpandedRows[i].SaveViewState();
			}
			savedState[3] = expandedState;
			if(saveSelectedRows && restoredSelectedRows != null) {
				Object[] selectedState = new object[restoredSelectedRows.Count];
				for(int i = 0; i < restoredSelectedRows.Count; i++)
					selectedState[i] = restoredSelectedRows[i].SaveViewState();
				savedState[4] = selectedState;
			}
			return savedState;
		}
		public object SaveControlState() {
			// Control state and view state are the same object.
			return SaveViewState();
		}
		protected override object SaveViewState() {
			// On a callback nothing is persisted.
			if(IsCallBack()) return null;
			// Runs before base.SaveViewState, so whatever it records is set before the base state
			// is taken.
			SetEnumProperty("ResolvedProcessingMode", DevExpress.Web.ASPxDataControls.ProcessingMode.Server, GetProcessingMode());
			object baseState = base.SaveViewState();
			object controlStyleState = ControlStyleCreated ? ((IStateManager)ControlStyle).SaveViewState() : null;
			object lookAndFeelState = lookAndFeel != null ? ((IStateManager)lookAndFeel).SaveViewState() : null;
			// Each option object has a fixed slot. A slot stays null when its object was never
			// created.
			object[] allOptionsState = new object[9];
			if(appearanceOptions != null) allOptionsState[0] = ((IStateManager)appearanceOptions).SaveViewState();
			if(behaviorOptions != null) allOptionsState[1] = ((IStateManager)behaviorOptions).SaveViewState();
			if(layoutOptions != null) allOptionsState[2] = ((IStateManager)layoutOptions).SaveViewState();
			if(navigatorButtons != null) allOptionsState[3] = ((IStateManager)navigatorButtons).SaveViewState();
			if(pagerButtons != null) allOptionsState[4] = ((IStateManager)pagerButtons).SaveViewState();
			if(statusBarSections != null) allOptionsState[5] = ((IStateManager)statusBarSections).SaveViewState();
			if(layoutOptions != null) allOptionsState[6] = ((IStateManager)layoutOptions).SaveViewState();
			if(clientSideModeOptions != null) allOptionsState[7] = ((IStateManager)clientSideModeOptions).SaveViewState();
			if(searchOptions != null) allOptionsState[8] = ((IStateManager)searchOptions).SaveViewState();
			// These three are read through properties, not fields, so each always gets an entry.
			object[] barOptionsState = new object[3] {
													 ((IStateManager)Images).SaveViewState(),
													 ((IStateManager)ButtonToolTips).SaveViewState(),
													 ((IStateManager)StatusBarSectionCaptions).SaveViewState()
													};
			object[] barStorageState = new object[2] {
														  buttonBars != null ? ((IStateManager)buttonBars).SaveViewState() : null,
														  statusBars != null ? ((IStateManager)statusBars).SaveViewState() : null
													 };
			object columnState = columnCollection != null ? ((IStateManager)columnCollection).SaveViewState() : null;
			object rowsState = SaveRowsState();
			// Style fields that were never created are stored as null, which keeps each style at
			// its list index.
			ArrayList stylesList = GetAllStyles();
			object[] stylesState = new object[stylesList.Count];
			for(int i = 0; i < stylesList.Count; i++)
				stylesState[i] = stylesList[i] != null ? ((IStateManager)stylesList[i]).SaveViewState() : null;
			object summaryState = null;
			if(groupSummary != null) summaryState = ((IStateManager)groupSummary).SaveViewState();
			// A loader must read the parts in this order: base, control style, look and feel,
			// options, bar options, bar storage, columns, rows, styles, summary.
			return new object[] { baseState, controlStyleState, lookAndFeelState, allOptionsState, barOptionsState, barStorageState,
				columnState, rowsState, stylesState, summaryState };
		}
		/// <summary>
		/// Maps a style index to its property in the same order as GetAllStyles. Any index outside
		/// 0–21 returns null.
		/// </summary>
		private IStateManager CallStylePropertyGet(int styleIndex) {
			switch(styleIndex) {
			case 0:	return HeaderStyle;
			case 1:	return HeaderDraggedStyle;
			case 2:	return GroupedHeaderStyle;
			case 3:	return ExpandBtnStyle;
			case 4:	return RowBtnStyle;
			case 5:	return BarBtnStyle;
			case 6:	return SearchBtnStyle;
			case 7:	return SearchEditorStyle;
			case 8:	return ScrollBarButtonStyle;
			case 9:	return TitleStyle;
			case 10: return GroupPanelStyle;
			case 11: return ItemStyle;
			case 12: return AlternatingItemStyle;
			case 13: return GroupItemStyle;
			case 14: return GroupIndentStyle;
			case 15: return EditItemStyle;
			case 16: return FooterItemStyle;
			case 17: return FooterStyle;
			case 18: return SearchItemStyle;
			case 19: return StatusBarStyle;
			case 20: return ButtonBarStyle;
			case 21: return PreviewStyle;
			default: return null;
			}
		}
		/// <summary>
		/// Reads the backing fields directly, so styles that were never created appear as null
		/// entries. The list always has 22 entries.
		/// </summary>
		private ArrayList GetAllStyles() {
			ArrayList stylesList = new ArrayList();
			stylesList.Add(headerStyle);
			stylesList.Add(headerDraggedStyle);
			stylesList.Add(groupedHeaderStyle);
			stylesList.Add(expandBtnStyle);
			stylesList.Add(rowBtnStyle);
			stylesList.Add(barBtnStyle);
			stylesList.Add(searchBtnStyle);
			stylesList.Add(searchEditorStyle);
			stylesList.Add(scrollBarButtonStyle);
			stylesList.Add(titleStyle);
			stylesList.Add(groupPanelStyle);
			stylesList.Add(itemStyle);
			stylesList.Add(alternatingItemStyle);
			stylesList.Add(groupItemStyle);
			stylesList.Add(groupIndentStyle);
			stylesList.Add(editItemStyle);
			stylesList.Add(footerItemStyle);
			stylesList.Add(footerStyle);
			stylesList.Add(searchItemStyle);
			stylesList.Add(statusBarStyle);
			stylesList.Add(buttonBarStyle);
			stylesList.Add(previewStyle);
			return stylesList;
		}
		/// <summary>
		/// Only entries that are LookAndFeelStyle are tracked. Null entries fail the cast and are
		/// skipped.
		/// </summary>
		protected override void TrackViewState(){
			base.TrackViewState();
			if(ControlStyleCreated) ((IStateManager)ControlStyle).TrackViewState();
			if(lookAndFeel != null) ((IStateManager)lookAndFeel).TrackViewState();
			if(columnCollection != null) ((IStateManager)columnCollection).TrackViewState();
			ArrayList stylesList = GetAllStyles();
			for(int i = 0; i < stylesList.Count; i++) {
				LookAndFeelStyle style = stylesList[i] as LookAndFeelStyle;
				if(style != null)
					((IStateManager)style).TrackViewState();
			}
			((IStateManager)GroupSummary).TrackViewState();
			((IStateManager)ButtonBars).TrackViewState();
			((IStateManager)StatusBars).TrackViewState();
		}
		/// <summary>
		/// The TableStyle is backed by the control's ViewState, so style changes persist with it.
		/// It defaults to lines on both axes and zero padding and spacing.
		/// </summary>
		protected override Style CreateControlStyle(){
			TableStyle style = new TableStyle(this.ViewState);
			style.GridLines = GridLines.Both;
			style.CellPadding = 0;
			style.CellSpacing = 0;
			return style;
		}
		#endregion
		#region AutoFormat
		/// <summary>
		/// After the grid's own differences are loaded, they are passed to the editor control of
		/// each column whose editor type is not Default. The finally block makes EndPropertyChanged
		/// run even if an editor throws.
		/// </summary>
		public override void LoadAutoFormatDifferences(AutoFormatManager manager, string autoFormatName, bool isNeedRestoreDefault) {
			base.LoadAutoFormatDifferences(manager, autoFormatName, isNeedRestoreDefault);
			BeginPropertyChanged();
			try {
				ASPxWebControl editorControl;
				foreach(Column column in Columns) {
					if(column.EditorType != EditorType.Default) {
						editorControl = column.GetEditorControlCore();
						if(editorControl != null)
							editorControl.LoadAutoFormatDifferences(manager, autoFormatName, isNeedRestoreDefault);
					}
				}
			} finally {
				EndPropertyChanged();
			}
		}

		protected override void AfterLoadAutoFormat() {
			base.AfterLoadAutoFormat();
			// Replace rewrites every occurrence of the folder segment. A path without that segment
			// is left unchanged.
			ImageFilesPath = ImageFilesPath.Replace("/ASPxGrid/Images/", "/ASPxGrid_v6_2/Images/");
		}
		#endregion
		/// <summary>
		/// An empty mode returns the ID as is. "HTML" applies HTML quote replacement, and any other
		/// non-empty mode applies plain quote replacement.
		/// </summary>
		private string ConvertRowID(string rowID, string convertingMode) {
			if(convertingMode == "") {
				return rowID;
			} else {
				if(convertingMode == "HTML")
					return Utils.ReplaceQuoteHTML(rowID);
				return Utils.ReplaceQuote(rowID);
			}
		}

		// Client-side  support
		//
		internal string CreateRowID(Row row, string convertingMode) {
			// The ID is Level, IdDelimiter, then the key formatted with the invariant culture and
			// converted. For example, level 2 with key 15 gives "2" + IdDelimiter + "15". A null
			// row gives "-1" + IdDelimiter + "-1".
			string id = "";
			if(row != null) {
				id = row.Level + IdDelimiter + ConvertRowID(Utils.ToString(row.KeyValue, System.Globalization.CultureInfo.InvariantCulture), convertingMode);
			} else {
				//may be GroupPanel or empty row
				id += "-1" + IdDelimiter + "-1";
			}
			return id;
		}
		internal string CreateRowID(Row row, string rowClassName, string convertingMode) {
			string id = "";
			// RenderID and the class name are prefixed only when a class name is given. An empty
			// name yields the bare level-and-key ID.
			if(rowClassName != "") {
				id = RenderID + IdDelimiter;
				id += rowClassName + IdDelimiter;
			}
			id += CreateRowID(row, convertingMode);
			return id;
		}
		internal string CreateRowID(int level, object keyValue, string rowClassName, string convertingMode) {
			string id = "";
			if(rowClassName != "") {
				id = RenderID + IdDelimiter;
				id += rowClassName + IdDelimiter;
			}
			// Builds the same shape from a level and key without a Row. Utils.ToString is called
			// here without a culture argument.
			id += level + IdDelimiter + ConvertRowID(Utils.ToString(keyValue), convertingMode);
			return id;
		}

		#region IGetDataController members

		private int GetFieldIndex(string fieldName) {
			return GetFieldIndex(DataController.ColumnByFieldName(fieldName));
		}
		private int GetFieldIndex(DataControllerColumn dataControllerColumn) {
			// Returns -1 when the column lookup yields null.
			if(dataControllerColumn == null)
				return -1;
			return dataControllerColumn.Index;
		}
		#endregion
	}
}
