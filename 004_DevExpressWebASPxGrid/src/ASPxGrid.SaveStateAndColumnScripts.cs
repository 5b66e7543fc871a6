/*
 * Saves and tracks view state for the grid and the objects it owns, and builds the JavaScript text
 * that recreates columns, summaries, styles and row identifiers in the browser. SaveViewState
 * first writes the search state into ViewState, then packs each sub-object's state into a ten-slot
 * array whose positions a loader must read back in the same order. The style list from
 * GetAllStyles has a fixed order that CallStylePropertyGet mirrors index by index.
 * CreateColumnsScript drives CreateColumnScript once per column; each call reassigns a shared
 * script variable named "column" and adds it to the client grid object named by localVarName. Much
 * of the emitted script depends on IsClientSideMode, which selects the client constructor and
 * which properties are written.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Text;
	using System.Web;
	using System.Web.UI.HtmlControls;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Data.Browsing;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxGrid.Design;
	using DevExpress.Web.ASPxGrid.Internal;
    using System.ComponentModel.Design.Serialization;

	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
        /// <summary>
        /// Packs the grid's state into a positional array: base state, control style,
        /// look-and-feel, options, images, sections, columns, rows, styles and group summary. A
        /// null object saves a null in its slot, so the slot layout stays fixed whatever has been
        /// created.
        /// </summary>
        protected override object SaveViewState() {

            // Once child controls have been restored, the restored search values are saved instead
            // of the current ones, so the pair saved matches the search the restored controls were
            // built for.
            string srchStr = childControlsRestored ? restoredSearchString : searchString;
            int srchCol = childControlsRestored ? restoredSearchColumn : searchColumn;

            // The string and the column are always written as a pair; with no search string both
            // keys get null, so a column index is never kept without its search text.
            if (srchStr != null) {
                ViewState["SrchStr"] = srchStr;
                ViewState["SrchCol"] = srchCol;
            }
            else {
                ViewState["SrchStr"] = null;
                ViewState["SrchCol"] = null;
            }

            // Records the result of IsClientSideMode at save time, so the mode chosen for this
            // request travels with the page state.
            ViewState["ResolvedClientSideMode"] = IsClientSideMode();

            object baseState = base.SaveViewState();
            object controlStyleState = ControlStyleCreated ? ((IStateManager)ControlStyle).SaveViewState() : null;
            object lookAndFeelState = (lookAndFeel != null) ? ((IStateManager)lookAndFeel).SaveViewState() : null;
            // Each of the nine slots belongs to one options object; the loader must use the same
            // positions, and an object that was never created leaves its slot null.
            object[] optionsState = new object[9];
            if (appearanceOptions != null)
                optionsState[0] = ((IStateManager)appearanceOptions).SaveViewState();
            if (behaviorOptions != null)
                optionsState[1] = ((IStateManager)behaviorOptions).SaveViewState();
            if (layoutOptions != null)
                optionsState[2] = ((IStateManager)layoutOptions).SaveViewState();
            if (navigatorButtons != null)
                optionsState[3] = ((IStateManager)navigatorButtons).SaveViewState();
            if (pagerButtons != null)
                optionsState[4] = ((IStateManager)pagerButtons).SaveViewState();
            if (statusBarSections != null)
                optionsState[5] = ((IStateManager)statusBarSections).SaveViewState();
            if (layoutOptions != null)
                optionsState[6] = ((IStateManager)layoutOptions).SaveViewState();
            if (clientSideModeOptions != null)
                optionsState[7] = ((IStateManager)clientSideModeOptions).SaveViewState();
            if (searchOptions != null)
                optionsState[8] = ((IStateManager)searchOptions).SaveViewState();
            // These three entries are read through properties with no null check, so the images
            // array always has exactly three entries.
            object[] imagesState = new object[] {
                ((IStateManager)Images).SaveViewState(),
                ((IStateManager)ButtonToolTips).SaveViewState(),
                ((IStateManager)StatusBarSectionCaptions).SaveViewState(),
            };
            // Button bars and status bars keep a two-slot array, with null for a collection that
            // was never created.
            object[] sectionsState = new object[] {
                (buttonBars != null) ? ((IStateManager)buttonBars).SaveViewState() : null,
                (statusBars != null) ? ((IStateManager)statusBars).SaveViewState() : null,
            };
            object columnsState = (columnCollection != null) ? ((IStateManager)columnCollection).SaveViewState() : null;
            object rowsState = base.SaveRowsState();
            // stylesState[i] is saved from GetAllStyles()[i], so the order of that list defines
            // which style each slot belongs to; styles never created save null.
            ArrayList styles = GetAllStyles();
            object[] stylesState = new object[styles.Count];
            for (int i = 0; i < styles.Count; i++)
                stylesState[i] = (styles[i] != null) ? ((IStateManager)styles[i]).SaveViewState() : null;
            object groupSummaryState = null;
            if (groupSummary != null)
                groupSummaryState = ((IStateManager)groupSummary).SaveViewState();
            // The ten entries are positional, and a matching load must unpack them in exactly this
            // order.
            return new object[] {
				baseState,
                controlStyleState,
                lookAndFeelState,
                optionsState,
                imagesState,
                sectionsState,
                columnsState,
                rowsState,
                stylesState,
                groupSummaryState,
            };
        }
        /// <summary>
        /// Maps indexes 0 to 21 to style properties in the same order as the field list in
        /// GetAllStyles, so a saved stylesState index can be matched to its style; any other index
        /// returns null. Adding a style means updating both lists at the same position.
        /// </summary>
        IStateManager CallStylePropertyGet(int styleIndex) {
            switch (styleIndex) {
                case 0: return HeaderStyle;
                case 1: return HeaderDraggedStyle;
                case 2: return GroupedHeaderStyle;
                case 3: return ExpandBtnStyle;
                case 4: return RowBtnStyle;
                case 5: return BarBtnStyle;
                case 6: return SearchBtnStyle;
                case 7: return SearchEditorStyle;
                case 8: return ScrollBarButtonStyle;
                case 9: return TitleStyle;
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
            }
            return null;
        }
        /// <summary>
        /// Reads the backing fields rather than the properties, so the list always has 22 entries
        /// and holds null for every style not yet created.
        /// </summary>
        ArrayList GetAllStyles() {
            ArrayList result = new ArrayList();
            result.Add(headerStyle);
            result.Add(headerDraggedStyle);
            result.Add(groupedHeaderStyle);
            result.Add(expandBtnStyle);
            result.Add(rowBtnStyle);
            result.Add(barBtnStyle);
            result.Add(searchBtnStyle);
            result.Add(searchEditorStyle);
            result.Add(scrollBarButtonStyle);
            result.Add(titleStyle);
            result.Add(groupPanelStyle);
            result.Add(itemStyle);
            result.Add(alternatingItemStyle);
            result.Add(groupItemStyle);
            result.Add(groupIndentStyle);
            result.Add(editItemStyle);
            result.Add(footerItemStyle);
            result.Add(footerStyle);
            result.Add(searchItemStyle);
            result.Add(statusBarStyle);
            result.Add(buttonBarStyle);
            result.Add(previewStyle);
            return result;
        }
        /// <summary>
        /// Starts change tracking on the grid and on each owned object that exists, so later
        /// changes are recorded into the state that SaveViewState collects.
        /// </summary>
        protected override void TrackViewState() {
            base.TrackViewState();
            if (ControlStyleCreated)
                ((IStateManager)ControlStyle).TrackViewState();
            if (lookAndFeel != null)
                ((IStateManager)lookAndFeel).TrackViewState();
            if (columnCollection != null)
                ((IStateManager)columnCollection).TrackViewState();
            ArrayList styles = GetAllStyles();
            // The "as" cast skips null entries and any entry that is not a LookAndFeelStyle, so
            // only created look-and-feel styles start tracking.
            for (int i = 0; i < styles.Count; i++) {
                LookAndFeelStyle style = styles[i] as LookAndFeelStyle;
                if (style != null)
                    ((IStateManager)style).TrackViewState();
            }
            ((IStateManager)GroupSummary).TrackViewState();
            ((IStateManager)ButtonBars).TrackViewState();
            ((IStateManager)StatusBars).TrackViewState();
        }
		/// <summary>
		/// The TableStyle is built over the control's own ViewState, so its settings are saved
		/// along with the control; by default it draws both grid lines and uses zero cell padding
		/// and spacing.
		/// </summary>
		protected override Style CreateControlStyle() {
			TableStyle style = new TableStyle(ViewState);
			style.GridLines = GridLines.Both;
			style.CellPadding = 0;
			style.CellSpacing = 0;
			return style;
		}
		/// <summary>
		/// Applies the auto-format to the grid itself, then to the editor control of every column
		/// whose EditorType is not General.
		/// </summary>
		public override void LoadAutoFormatDifferences(AutoFormatManager manager, string
			autoFormatName, bool isNeedRestoreDefault) {
			base.LoadAutoFormatDifferences(manager, autoFormatName, isNeedRestoreDefault);
			// Begin and End bracket the column loop; the finally block makes sure
			// EndPropertyChanged runs even when one of the columns throws.
			BeginPropertyChanged();
			try {
				foreach(Column column in Columns) {
					if(column.EditorType != EditorType.General) {
						ASPxWebControl editorControl = column.GetEditorControlCore();
						// A column may return no editor control, and that column is skipped.
						if(editorControl != null)
							editorControl.LoadAutoFormatDifferences(manager, autoFormatName, isNeedRestoreDefault);
					}
				}
			} finally {
				EndPropertyChanged();
			}
		}
		/// <summary>
		/// Builds the row part of an ID as level, IdDelimiter, then the key text from
		/// Utils.ToString; for example, level 2 and key 15 give "2", the delimiter, then "15". A
		/// null row yields "-1", the delimiter, "-1".
		/// </summary>
		internal string CreateRowID(Row row) {
			string rowID = "";
			if(row != null) {
				rowID = String.Concat(row.Level, IdDelimiter, Utils.ToString(row.KeyValue));
			}
			else {
				rowID += "-1" + IdDelimiter + "-1";
			}
			return rowID;
		}
		/// <summary>
		/// A non-empty class name puts RenderID and the class name in front, each followed by
		/// IdDelimiter; an empty name returns the bare row part from the overload above.
		/// </summary>
		internal string CreateRowID(Row row, string rowClassName) {
			string rowID = "";
			if(rowClassName != "") {
				rowID = RenderID + IdDelimiter;
				rowID += rowClassName + IdDelimiter;
			}
			rowID += CreateRowID(row);
			return rowID;
		}
		/// <summary>
		/// Produces the same layout as the Row-based overloads from a level and a key, so IDs built
		/// either way match for the same row.
		/// </summary>
		internal string CreateRowID(int level, object keyValue, string rowClassName) {
			string rowID = "";
			if(rowClassName != "") {
				rowID = RenderID + IdDelimiter;
				rowID += rowClassName + IdDelimiter;
			}
			rowID += level.ToString() + IdDelimiter + Utils.ToString(keyValue);
			return rowID;
		}
		/// <summary>
		/// Returns -1 when the data controller's column lookup gives null, and otherwise that
		/// column's Index.
		/// </summary>
		int GetFieldIndex(string fieldName) {
			return GetFieldIndex(DataController.Columns[fieldName]);
		}
		int GetFieldIndex(DataControllerColumn dataControllerColumn) {
			if(dataControllerColumn == null)
				return -1;
			return dataControllerColumn.Index;
		}
		/// <summary>
		/// Emits script that constructs one client column, sets only the properties that differ
		/// from defaults, and adds it to the grid object named by localVarName.
		/// </summary>
		string CreateColumnScript(string localVarName, Column column, bool isInternal) {
			StringBuilder Script = new StringBuilder();
			BoundColumn boundColumn = column as BoundColumn;
			// In client-side mode the constructor also gets the data field index, which is -1 for
			// a column with no data controller column; otherwise a core class is built without it.
			if(IsClientSideMode()) {
				Script.Append("column=new " + GetColumnClientScriptObjectClass() +
					"(" + localVarName + ", " + column.Index +
					",\"" + column.ColumnTypeCore + "\"," + GetFieldIndex(column.DataControllerColumn).ToString() + ","
					+ column.VisibleIndex + ");\n");
			} else {
				Script.Append("column=new " + GetColumnClientScriptObjectCoreClass() +
					"(" + localVarName + ", " + column.Index +
					",\"" + column.ColumnTypeCore + "\"," + column.VisibleIndex + ");\n");
			}
			// Width is written only when it is not 100 pixels, and MinWidth only when it is not
			// 20, which keeps the script short for default columns.
			if(column.Width != Unit.Pixel(100))
				Script.Append("column.width=" + Utils.GetUnitScript(column.Width) + ";\n");
			if(column.MinWidth != 20)
				Script.Append("column.minWidth=" + column.MinWidth + ";\n");
			// Each behavior needs both the grid-wide option and the column's own flag; if either
			// is off, false is written.
			if(!BehaviorOptions.EnableHeaderClick || !column.EnableHeaderClick)
				Script.Append("column.enableHeaderClick=false;\n");
			if(!BehaviorOptions.EnableHeaderDragging || !column.EnableHeaderDragging)
				Script.Append("column.enableHeaderDragging=false;\n");
			if(!BehaviorOptions.EnableGrouping || !column.EnableGrouping)
				Script.Append("column.enableGrouping=false;\n");
			if(!BehaviorOptions.EnableColumnMoving || !column.EnableColumnMoving)
				Script.Append("column.enableColumnMoving=false;\n");
			if(!BehaviorOptions.EnableColumnSizing || !column.EnableColumnSizing)
				Script.Append("column.enableColumnSizing=false;\n");
			if(ReadOnly || column.IsReadOnlyCore())
				Script.Append("column.readOnly=true;\n");
			if(AppearanceOptions.ShowSearchItem && !column.EnableSearchControl)
				Script.Append("column.enableSearchControl=false;\n");
			if(AppearanceOptions.ShowFooter && column.ShowFooterCore())
				Script.Append("column.footerControlShown=true;\n");
			bool isRowBtnColumn = column is RowBtnColumn;
			// A column counts as fixed-width only when FixedWidth is set and its width is neither
			// empty nor a percentage.
			bool fixedWidth = column.FixedWidth && !column.Width.IsEmpty && column.Width.Type != UnitType.Percentage;
			// Writes the flag only when it differs from isRowBtnColumn, and the value written is
			// !isRowBtnColumn. So a row button column that is not fixed writes false, an ordinary
			// fixed column writes true, and the other two cases write nothing.
			if(fixedWidth != isRowBtnColumn)
				Script.Append("column.fixedWidth=" + Utils.GetValueScriptRepresentation(!isRowBtnColumn, typeof(bool), false) + ";\n");
			// Header styles are emitted only when headers or the group panel are shown, and the
			// grouped header style only when the group panel is shown.
			if(AppearanceOptions.ShowHeaders || AppearanceOptions.ShowGroupPanel) {
				if(column.HeaderStyleInternal != null)
					Script.Append(Utils.GetCreateStyleScript(column.HeaderStyleInternal, "column.headerStyle"));
			}
			if(AppearanceOptions.ShowGroupPanel && column.GroupedHeaderStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.GroupedHeaderStyleInternal, "column.groupedHeaderStyle"));
			// Client-side mode sends everything the browser needs to render and re-sort the column
			// itself, including texts, indexes and styles.
			if(IsClientSideMode()) {
				if(column.GetRenderHeaderTextCore() != "")
					Script.Append("column.headerText=\"" + column.GetRenderHeaderTextCore() + "\";\n");
				if(column.FooterText != "")
					Script.Append("column.footerText=\"" + column.FooterText + "\";\n");
				Script.Append("column.visibleIndex=" + column.VisibleIndex + ";\n");
				// For sort, group and saved visible indexes, -1 means unset and is not written.
				// The group format is written only when it differs from "{0} : {1}{2}".
				if(boundColumn != null) {
					Script.Append("column.editorIndex=" + column.GetRenderIndexCore() + ";\n");
					if(boundColumn.SortingOrder != SortingOrder.NotSet)
						Script.Append("column.sortingOrder=\"" + boundColumn.SortingOrder.ToString() + "\";\n");
					if(boundColumn.SortingIndex != -1) {
						Script.Append("column.sortingIndex=" + boundColumn.SortingIndex + ";\n");
					}
					if(boundColumn.GroupIndex != -1) {
						Script.Append("column.groupIndex=" + boundColumn.GroupIndex + ";\n");
					}
					if(boundColumn.SavedVisibleIndex != -1) {
						Script.Append("column.savedVisibleIndex=" + boundColumn.SavedVisibleIndex + ";\n");
					}
					if(BehaviorOptions.EnableGroupingButtons && !column.EnableGroupingButton)
						Script.Append("column.enableGroupingButton=false;\n");
					if(boundColumn.EditFormatString != "")
						Script.Append("column.editFormatString=\"" + boundColumn.EditFormatString + "\";\n");
					if(boundColumn.GroupFormatString != "{0} : {1}{2}")
						Script.Append("column.groupFormatString=\"" + boundColumn.GroupFormatString + "\";\n");
				}
				// A row button column sends its four button settings as their enum names.
				RowBtnColumn rowBtnColumn = column as RowBtnColumn;
				if(rowBtnColumn != null) {
					Script.Append("column.rowButton=\"" + rowBtnColumn.RowButton.ToString() + "\";\n");
					Script.Append("column.headerPanelButton=\"" + rowBtnColumn.HeaderPanelButton.ToString() + "\";\n");
					Script.Append("column.editRowButton=\"" + rowBtnColumn.EditRowButton.ToString() + "\";\n");
					Script.Append("column.editHeaderPanelButton=\"" + rowBtnColumn.EditHeaderPanelButton.ToString() + "\";\n");
				}
				// The column's own styles are written here, including its header styles, because
				// the true argument asks for them.
				Script.Append(CreateColumnStylesScript(column, "column", true));
			} else {
				// In server mode only render flags are sent: the grouping button, a sort image
				// when the column is sorted or grouped, last-ungrouped-column status, and
				// header-template use.
				if(BehaviorOptions.EnableGroupingButtons && column.EnableGroupingButton)
					Script.Append("column.enableGroupingButton=true;\n");
				if(column.SortingIndex >= 0 || column.GroupIndex >= 0)
					Script.Append("column.drawSortingImage=true;\n");
				if(IsLastUngroupedColumn(column))
					Script.Append("column.isLastUngroupedColumn=true;\n");
				if(column.GetHeaderTemplateCore() != null)
					Script.Append("column.useHeaderTemplate=true;\n");
			}
			// Template names and startup client events are appended in both modes, before the
			// column is added.
			Script.Append(CreateUseTemplatesScript("column", column.GetActiveTemplateArrayCore()));
			Script.Append(column.CreateStartupClientSideEventsScriptCore("column"));
			// Internal columns go through AddInternalColumn, and all other columns through
			// AddColumn.
			string jsAddMethod = isInternal ? "AddInternalColumn" : "AddColumn";
			Script.Append(localVarName + "." + jsAddMethod + "(column);\n");
			return Script.ToString();
		}
		/// <summary>
		/// Declares "var column" once; every column script that follows reassigns that same
		/// variable before adding it.
		/// </summary>
		string CreateColumnsScript(string localVarName) {
			StringBuilder result = new StringBuilder();
			result.Append("var column;\n");
			for(int i = 0; i < Columns.Count; i++) {
				Column column = Columns[i];
				result.Append(CreateColumnScript(localVarName, column, false));
			}
			// Internal columns are emitted only in server mode. An internal column with Index >= 0
			// is already in the client columns array and is passed by reference, while a negative
			// Index makes the code build a new column script for it.
			if(!IsClientSideMode()) {
				for(int i = 0; i < internalColumns.Count; i++) {
					Column column = internalColumns[i];
					if(column.Index >= 0)
						result.Append(localVarName + ".AddInternalColumn(" + localVarName + ".columns[" + column.Index + "]);\n");
					else
						result.Append(CreateColumnScript(localVarName, column, true));
				}
			}
			// Group columns are referenced by Index into the client columns array, so this step
			// must come after all columns have been added.
			for(int i = 0; i < GroupColumns.Count; i++)
				result.Append(localVarName + ".AddGroupColumn(" + localVarName + ".columns[" + groupColumns[i].Index + "]);\n");
			return result.ToString();
		}
		/// <summary>
		/// Each valid summary item whose type is not None becomes an AddSummaryItem call. The
		/// arguments are the type name, the field index, the render index of the display column (-1
		/// when ShowInColumn is null), the display format, and false for group items or true for
		/// total items.
		/// </summary>
		string CreateSummaryScript(string localVarName) {
			StringBuilder Script = new StringBuilder();
			// The ActiveCount check skips the loop entirely when no items are active; inside it,
			// items are still filtered one by one.
			if(groupSummary != null && groupSummary.ActiveCount > 0) {
				for(int i = 0; i < groupSummary.Count; i++) {
					SummaryItem item = groupSummary[i];
					if(item.Valid && item.SummaryType != SummaryType.None)
						Script.Append(localVarName + ".AddSummaryItem(\"" + item.SummaryType + "\"," +
							GetFieldIndex(item.FieldName) + "," + ((item.ShowInColumn != null) ? item.ShowInColumn.GetRenderIndexCore().ToString() : "-1") +
							",\"" + item.DisplayFormat + "\"" +
							",false);\n");
				}
			}
			// Unlike the group loop, this loop also skips null items.
			if(totalSummary != null && totalSummary.ActiveCount > 0) {
				for(int i = 0; i < totalSummary.Count; i++) {
					SummaryItem item = totalSummary[i];
					if(item != null && item.Valid && item.SummaryType != SummaryType.None)
						Script.Append(localVarName + ".AddSummaryItem(\"" + item.SummaryType + "\"," +
							GetFieldIndex(item.FieldName) + "," + ((item.ShowInColumn != null) ? item.ShowInColumn.GetRenderIndexCore().ToString() : "-1") +
							",\"" + item.DisplayFormat + "\"" +
							",true);\n");
				}
			}
			return Script.ToString();
		}
		/// <summary>
		/// Counts the table rows that come before the first data row. The result is 0 unless the
		/// rows table and the items table are the same.
		/// </summary>
		int GetFirstTRIndex() {
			int result = 0;
			if(rowsTable == itemsTable) { 
				// Title and group panel rows count only when the items table is the grid table
				// itself and no vertical scroll bar is shown. For example, with the title, group
				// panel, headers and a header-positioned search item all shown, the result is 4.
				if(itemsTable == gridTable && !IsVertScrollBarShown()) {
					if(AppearanceOptions.ShowTitle)
						result++;
					if(AppearanceOptions.ShowGroupPanel)
						result++;
				}
				if(AppearanceOptions.ShowHeaders)
					result++;
				if(AppearanceOptions.ShowSearchItem && SearchItemPosition == GridSearchItemPosition.Header)
					result++;
			}
			return result;
		}
		/// <summary>
		/// Adds 1 for a Netscape up-level browser, then adds one per leading RowBtnBaseColumn among
		/// the internal columns, stopping at the first other column. For example, [RowBtn, RowBtn,
		/// other, RowBtn] on Netscape gives 3.
		/// </summary>
		int GetFirstGroupIndentOffset() {
			int result = 0;
			if(IsNetscapeUpLevel) result++;
			for(int i = 0; i < internalColumns.Count; i++) {
				if(!(internalColumns[i] is RowBtnBaseColumn)) break;
				result++;
			}
			return result;
		}
		/// <summary>
		/// Emits script only for styles the column has set. Header and grouped header styles are
		/// written only when createHeaderStyleScript is true.
		/// </summary>
		string CreateColumnStylesScript(Column column, string columnVar, bool createHeaderStyleScript) {
			StringBuilder Script = new StringBuilder();
			if(createHeaderStyleScript) {
				if(column.HeaderStyleInternal != null)
					Script.Append(Utils.GetCreateStyleScript(column.HeaderStyleInternal, columnVar + ".headerStyle"));
				if(column.GroupedHeaderStyleInternal != null)
					Script.Append(Utils.GetCreateStyleScript(column.GroupedHeaderStyleInternal, columnVar + ".groupedHeaderStyle"));
			}
			if(column.ItemStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.ItemStyleInternal, columnVar + ".itemStyle"));
			if(column.AlternatingItemStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.AlternatingItemStyleInternal, columnVar + ".altItemStyle"));
			if(column.EditItemStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.EditItemStyleInternal, columnVar + ".editItemStyle"));
			if(column.GroupItemStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.GroupItemStyleInternal, columnVar + ".groupItemStyle"));
			if(column.FooterStyleInternal != null)
				Script.Append(Utils.GetCreateStyleScript(column.FooterStyleInternal, columnVar + ".footerStyle"));
			return Script.ToString();
		}
		/// <summary>
		/// For each button and header style that exists, its hot-track and pressed variants are
		/// always emitted. The base header and grouped header styles are emitted only when
		/// createHeaderStyleScript is true.
		/// </summary>
		string CreateStylesScript(string gridVar, bool createHeaderStyleScript) {
			StringBuilder Script = new StringBuilder();
			if(headerStyle != null) {
				if(createHeaderStyleScript)
					Script.Append(Utils.GetCreateStyleScript(headerStyle, gridVar + ".headerStyle"));
				Script.Append(Utils.GetCreateStyleScript(headerStyle.HotTrackStyle, gridVar + ".headerHotTrackStyle"));
				Script.Append(Utils.GetCreateStyleScript(headerStyle.PressedStyle, gridVar + ".headerPressedStyle"));
			}
			if(groupedHeaderStyle != null) {
				if(createHeaderStyleScript)
					Script.Append(Utils.GetCreateStyleScript(groupedHeaderStyle, gridVar + ".groupedHeaderStyle"));
				Script.Append(Utils.GetCreateStyleScript(groupedHeaderStyle.HotTrackStyle, gridVar + ".groupedHeaderHotTrackStyle"));
				Script.Append(Utils.GetCreateStyleScript(groupedHeaderStyle.PressedStyle, gridVar + ".groupedHeaderPressedStyle"));
			}
			if(expandBtnStyle != null) {
				Script.Append(Utils.GetCreateStyleScript(expandBtnStyle, gridVar + ".expandBtnStyle"));
				Script.Append(Utils.GetCreateStyleScript(expandBtnStyle.HotTrackStyle, gridVar + ".expandBtnHotTrackStyle"));
				Script.Append(Utils.GetCreateStyleScript(expandBtnStyle.PressedStyle, gridVar + ".expandBtnPressedStyle"));
			}
			if(rowBtnStyle != null) {
				Script.Append(Utils.GetCreateStyleScript(rowBtnStyle, gridVar + ".rowBtnStyle"));
				Script.Append(Utils.GetCreateStyleScript(rowBtnStyle.HotTrackStyle, gridVar + ".rowBtnHotTrackStyle"));
				Script.Append(Utils.GetCreateStyleScript(rowBtnStyle.PressedStyle, gridVar + ".rowBtnPressedStyle"));
			}
			if(searchBtnStyle != null) {
				Script.Append(Utils.GetCreateStyleScript(searchBtnStyle, gridVar + ".searchBtnStyle"));
				Script.Append(Utils.GetCreateStyleScript(searchBtnStyle.HotTrackStyle, gridVar + ".searchBtnHotTrackStyle"));
				Script.Append(Utils.GetCreateStyleScript(searchBtnStyle.PressedStyle, gridVar + ".searchBtnPressedStyle"));
			}
			if(searchEditorStyle != null) {
				Script.Append(Utils.GetCreateStyleScript(searchEditorStyle, gridVar + ".searchEditorStyle"));
			}
			// The group indent style is sent only when the resolved indent style has a CSS class
			// and the field itself exists.
			if(GetActualGroupIndentStyle().CssClass != "" && groupIndentStyle != null)
				Script.Append(Utils.GetCreateStyleScript(groupIndentStyle, gridVar + ".groupIndentStyle"));
			if(alternatingItemStyle != null)
				Script.Append(Utils.GetCreateStyleScript(alternatingItemStyle, gridVar + ".altItemStyle"));
			if(editItemStyle != null)
				Script.Append(Utils.GetCreateStyleScript(editItemStyle, gridVar + ".editItemStyle"));
			if(footerItemStyle != null)
				Script.Append(Utils.GetCreateStyleScript(footerItemStyle, gridVar + ".footerItemStyle"));
			if(searchItemStyle != null)
				Script.Append(Utils.GetCreateStyleScript(searchItemStyle, gridVar + ".searchItemStyle"));
			return Script.ToString();
		}
		/// <summary>
		/// Lists the names of the grid-level templates that are set, in a fixed order; the list is
		/// empty when no template is set.
		/// </summary>
		ArrayList GetActiveTemplateArray() {
			ArrayList result = new ArrayList();
			if(itemTemplate != null)
				result.Add("ItemTemplate");
			if(editItemTemplate != null)
				result.Add("EditItemTemplate");
			if(groupItemTemplate != null)
				result.Add("GroupItemTemplate");
			if(headerTemplate != null)
				result.Add("HeaderTemplate");
			if(footerTemplate != null)
				result.Add("FooterTemplate");
			if(rowBtnTemplate != null)
				result.Add("RowBtnTemplate");
			if(barBtnTemplate != null)
				result.Add("BarBtnTemplate");
			if(expandBtnTemplate != null)
				result.Add("ExpandBtnTemplate");
			if(statusBarSectionTemplate != null)
				result.Add("StatusBarSectionTemplate");
			if(titleTemplate != null)
				result.Add("TitleTemplate");
			if(groupPanelTemplate != null)
				result.Add("GroupPanelTemplate");
			if(previewTemplate != null)
				result.Add("PreviewTemplate");
			return result;
		}
	}
}
