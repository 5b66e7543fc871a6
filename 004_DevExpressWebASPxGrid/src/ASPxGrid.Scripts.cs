/*
 * Builds the JavaScript startup text that creates the grid's browser-side object and copies
 * server-side settings onto it. The object is declared first, so every later line assigns to a
 * variable that already exists in the script. Most settings are written only when they differ from
 * a constant they are compared with, which keeps the script short. Client-side mode adds a large
 * block of paging, search, style, image and tooltip settings, while server-side mode binds only
 * three events. Both modes then add templates and columns, and finally restore the scroll position
 * and focus from the request or view state.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.Resources;
using System.Text;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, 
		IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Returns the script as one string, one statement per line, declaring the object under
		/// localVarName. When the grid is neither bound with rows nor restored from child controls,
		/// it returns an empty string.
		/// </summary>
		private string InitializeClientScriptObject(string localVarName) {
			StringBuilder sb = new StringBuilder();
			// && binds tighter than ||, so this reads (IsBound && rows != null) ||
			// childControlsRestored, and a restored grid enters even when it is not bound.
			if (IsBound && rows != null || childControlsRestored) {
				// The browser global is set only for non-IE browsers, using the enum name as its
				// value.
				if (Browser.BrowserType != BrowserType.IE) sb.Append("browser=\"" + Browser.BrowserType.ToString() + "\";\n");
				// Client-side mode builds the class named by GetClientScriptObjectClass and also
				// passes the data controller's RenderID. Otherwise an ASPxGridCore is built from
				// the grid's own RenderID alone.
				if (IsClientSideMode()) sb.Append("var " + localVarName + "=new " + GetClientScriptObjectClass() + "(\"" + RenderID + "\",\"" + DataController.RenderID + "\");\n");
				else sb.Append("var " + localVarName + "=new ASPxGridCore(\"" + RenderID + "\");\n");
				sb.Append(localVarName + ".scriptName=\"" + ScriptID + "\";\n");
				// An empty Width writes nothing, so width is left to the script object.
				if (!Width.IsEmpty) sb.Append(localVarName + ".width=" + Utils.GetUnitScript(Width) + ";\n");
				// totalColumnsWidth is sent only for a percentage width with a horizontal scroll
				// bar, and only when WidthUnitsIdentic accepts the visible columns against a
				// one-pixel unit. In that case the summed widths of the visible columns are a
				// plain number.
				if (!Width.IsEmpty && Width.Type == UnitType.Percentage && IsHorzScrollBarShown() && WidthUnitsIdentic(visibleColumns, Unit.Pixel(1), true))
					sb.Append(localVarName + ".totalColumnsWidth=" + GetTotalColumnsWidthInternal(visibleColumns, true, 0).Value + ";\n");
				if (!LayoutOptions.ShowArrowsOnHeaderDragging)
					sb.Append(localVarName + ".showArrowsOnDragging=false;\n");
				// Reads as PostBackOnFocusedChanged || (!IsClientSideMode() && count > 1). In
				// server mode, a data controller shared by more than one data control forces a
				// postback on each focus change.
				if (BehaviorOptions.PostBackOnFocusedChanged || !IsClientSideMode() && DataController.GetDataControlsCount() > 1)
					sb.Append(localVarName + ".postBackOnFocusedChanged=true;\n");
				if (!BehaviorOptions.EnableRowDblClick)
					sb.Append(localVarName + ".enableRowDblClick=false;\n");
				if (!BehaviorOptions.EnableFocusedRowClick)
					sb.Append(localVarName + ".enableFocusedRowClick=false;\n");
				if (!BehaviorOptions.PostBackOnKeyPress)
					sb.Append(localVarName + ".postBackOnKeyPress=false;\n");
				if (ReadOnly)
					sb.Append(localVarName + ".readOnly=true;\n");
				// Both the grid option and the data controller must allow inserting; if either one
				// forbids it, false is written. The three checks below follow the same rule.
				if (!BehaviorOptions.AllowInsert || !DataController.AllowInsert)
					sb.Append(localVarName + ".allowInsert=false;\n");
				if (!BehaviorOptions.AllowAppend || !DataController.AllowAppend)
					sb.Append(localVarName + ".allowAppend=false;\n");
				if (!BehaviorOptions.AllowEdit || !DataController.AllowEdit)
					sb.Append(localVarName + ".allowEdit=false;\n");
				if (!BehaviorOptions.AllowDelete || !DataController.AllowDelete)
					sb.Append(localVarName + ".allowDelete=false;\n");
				if (!BehaviorOptions.ConfirmDelete)
					sb.Append(localVarName + ".confirmDelete=false;\n");
				else {
					// A delete message is written only when the ConfirmDeleteMessage property
					// differs from the confirmDeleteMessage field. It is JavaScript-string encoded
					// so that quotes or line breaks in it cannot end the literal.
					if (ConfirmDeleteMessage != confirmDeleteMessage)
						sb.Append(localVarName + ".confirmDeleteMessage=\"" + System.Web.HttpUtility.JavaScriptStringEncode(ConfirmDeleteMessage) + "\";\n");
				}
				if (!Enabled) sb.Append(localVarName + ".enabled=false;\n");
				// The data mode is sent here only in server mode. Client-side expanding writes it
				// again as controlMode further down.
				if (DataMode != DataMode.RunTime && !IsClientSideMode())
					sb.Append(localVarName + ".dataMode=\"" + DataMode.ToString() + "\";\n");
				// Page size, row count and the two TR indexes are written on every call, with no
				// default check.
				sb.Append(localVarName + ".pageSize=" + PageSize + ";\n");
				sb.Append(localVarName + ".rowCount=" + actualVisibleCount + ";\n");
				// focusedIndex is a row index, and GetVisibleIndexByRowIndex turns it into the
				// row's position among the visible rows.
				sb.Append(localVarName + ".focusedTRIndex=" + GetVisibleIndexByRowIndex(focusedIndex) + ";\n");
				sb.Append(localVarName + ".firstTRIndex=" + GetFirstTRIndex() + ";\n");
				// In multi-select mode the empty arrays are created first, then selectedRows is
				// filled with the IDs of the visible selected rows.
				if (IsMultiSelect()) {
					sb.Append(localVarName + ".multiSelection=true;\n");
					sb.Append(localVarName + ".rowsSelected=new Array();\n");
					sb.Append(localVarName + ".savedSelectedColors=new Array();\n");
					sb.Append(localVarName + ".selectedRows=[");
					for (int i = 0; i < visibleSelectedRows.Count; i++) {
						// A comma goes before every element except the first, so two rows give
						// ["a","b"] and no selected rows give [].
						if (i > 0) sb.Append(",");
						// Row IDs take no prefix in client-side mode. In server mode GetRowPrefix
						// supplies one for each row.
						sb.Append("\"" + CreateRowID(visibleSelectedRows[i], IsClientSideMode() ? "" : GetRowPrefix(visibleSelectedRows[i])) + "\"");
					}
					sb.Append("];\n");
				}
				if (BehaviorOptions.CellSelection)
					sb.Append(localVarName + ".cellSelection=true;\n");
				if (LayoutOptions.DirectRender)
					sb.Append(localVarName + ".directRender=true;\n");
				// -1 means no column has focus, and in that case the property is omitted.
				if (focusedColumnIndex != -1) sb.Append(localVarName + ".focusedColumnIndex=" + focusedColumnIndex + ";\n");
				if (AppearanceOptions.ShowPreview) {
					sb.Append(localVarName + ".showPreview=true;\n");
					if (PreviewHeight != Unit.Pixel(40))
						sb.Append(localVarName + ".previewHeight=" + Utils.GetUnitScript(PreviewHeight) + ";\n");
				}
				// Item height, row button width and indicator width are compared with 20, 20 and
				// 15 pixels. Any other value, including one in a non-pixel unit, is written.
				if (ItemHeight != Unit.Pixel(20))
					sb.Append(localVarName + ".itemHeight=" + Utils.GetUnitScript(ItemHeight) + ";\n");
				if (RowBtnWidth != Unit.Pixel(20))
					sb.Append(localVarName + ".rowBtnWidth=" + Utils.GetUnitScript(RowBtnWidth) + ";\n");
				if (IndicatorWidth != Unit.Pixel(15))
					sb.Append(localVarName + ".indicatorWidth=" + Utils.GetUnitScript(IndicatorWidth) + ";\n");
				if (IsClientSideExpanding()) {
					sb.Append(localVarName + ".clientSideExpanding=true;\n");
					// The expand-button settings are needed only when there are group columns, or
					// when rendering is not done on the server.
					if (GroupColumns.Count > 0 || !IsServerSideRender()) {
						if (ExpandBtnWidth != Unit.Pixel(15))
							sb.Append(localVarName + ".expandBtnWidth=" + Utils.GetUnitScript(ExpandBtnWidth) + ";\n");
						if (ExpandBtnHeight != Unit.Pixel(15))
							sb.Append(localVarName + ".expandBtnHeight=" + Utils.GetUnitScript(ExpandBtnHeight) + ";\n");
						if (GroupRowIndent != Unit.Pixel(20))
							sb.Append(localVarName + ".groupRowIndent=" + Utils.GetUnitScript(GroupRowIndent) + ";\n");
						sb.Append(localVarName + ".htmlRender.imgEBExpand=\"" + GetImageFullName(Images.ImgExpand, "ebExpand.gif", true) + "\";\n");
						sb.Append(localVarName + ".htmlRender.imgEBCollapse=\"" + GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", true) + "\";\n");
						sb.Append(localVarName + ".firstGroupIndentOffset = " + GetFirstGroupIndentOffset() + ";\n");
						// The data mode is written again under the name controlMode, and again
						// only when it is not RunTime.
						if (DataMode != DataMode.RunTime) sb.Append(localVarName + ".controlMode = \"" + DataMode.ToString() + "\";\n");
						// rowsExpanded holds one boolean per row, plus a false for each data row
						// whose preview line is shown. For example, with one group column and
						// preview on, an expanded row at Level 0 followed by a collapsed row at
						// Level 1 gives [true,false,false].
						sb.Append(localVarName + ".rowsExpanded = [");
						for (int i = 0; i < rows.Count; i++) {
							if (i > 0) sb.Append(",");
							sb.Append(rows[i].Expanded ? "true" : "false");
							// A row counts as a data row when its Level equals the number of group
							// columns. Its extra entry keeps the array aligned with the rendered
							// preview rows.
							if (AppearanceOptions.ShowPreview && rows[i].Level == GroupColumns.Count)
								sb.Append(",false");
						}
						sb.Append("];\n");
					}
				}
				// This is a nested if without braces. The header style is written only when
				// headers or the group panel are shown and headerStyle is set.
				if (AppearanceOptions.ShowHeaders || AppearanceOptions.ShowGroupPanel)
					if (headerStyle != null) sb.Append(Utils.GetCreateStyleScript(headerStyle, localVarName + ".headerStyle"));
				if (AppearanceOptions.ShowGroupPanel && groupedHeaderStyle != null)
					sb.Append(Utils.GetCreateStyleScript(groupedHeaderStyle, localVarName + ".groupedHeaderStyle"));
				if (IsHeaderDraggingEnabled() && headerDraggedStyle != null)
					sb.Append(Utils.GetCreateStyleScript(headerDraggedStyle, localVarName + ".headerDraggedStyle"));
				// The look-and-feel object is built by Utils and assigned to the grid object
				// itself. The htmlRender copy is assigned separately in client-side mode.
				sb.Append(localVarName + ".lookAndFeel=" + Utils.GetCreateLookAndFeelScript(LookAndFeel) + "\n");
				// These compare object references. When two layout tables are the same object, the
				// rendered markup has one table fewer, and the client renderer is told which
				// tables are present.
				if (gridTable == frameTable) sb.Append(localVarName + ".htmlRender.showGridTable=false;\n");
				if (itemsTable != gridTable) sb.Append(localVarName + ".htmlRender.showItemsTable=true;\n");
				if (rowsTable != itemsTable) sb.Append(localVarName + ".htmlRender.showRowsTable=true;\n");
				// Reads as (IsColumnSizingEnabled() && ShowHeaders) || IsClientSideMode(). When
				// status bars exist, statusBarCount may be written here and again below with the
				// same count.
				if (IsColumnSizingEnabled() && AppearanceOptions.ShowHeaders || IsClientSideMode()) {
					if (AppearanceOptions.ShowTitle)
						sb.Append(localVarName + ".htmlRender.showTitle=true;\n");
					sb.Append(localVarName + ".htmlRender.statusBarCount=" + StatusBars.Count + ";\n");
				}
				if (!AppearanceOptions.ShowGroupPanel)
					sb.Append(localVarName + ".htmlRender.showGroupPanel=false;\n");
				if (!AppearanceOptions.ShowHeaders)
					sb.Append(localVarName + ".htmlRender.showHeaders=false;\n");

				if (AppearanceOptions.ShowFooter)
					sb.Append(localVarName + ".htmlRender.showFooter=true;\n");

				if (AppearanceOptions.ShowSearchItem) {
					sb.Append(localVarName + ".htmlRender.showSearchItem=true;\n");
					// Any position other than Left is sent as "Bottom".
					if (SearchItemPosition != GridSearchItemPosition.Left)
						sb.Append(localVarName + ".htmlRender.searchItemPosition=\"" + "Bottom" + "\";\n");
				}
				if (StatusBars.Count > 0)
					sb.Append(localVarName + ".htmlRender.statusBarCount=" + StatusBars.Count + ";\n");
				// NN4 is always given borderCollapse=false, whatever the grid's own setting.
				if (!IsBorderCollapse() || Browser.BrowserType == BrowserType.NN4)
					sb.Append(localVarName + ".htmlRender.borderCollapse = false;\n");
				if (!IsGridLinesBetweenButtonVisible()) sb.Append(localVarName + ".htmlRender.showGridLinesBetweenButtons=false;\n");
				if (!LayoutOptions.InstantiateTemplatesInButtons) 
					sb.Append(localVarName + ".htmlRender.instantiateTemplatesInButtons=false;\n");

				// The selected colors are skipped only when they are the system colors
				// HighlightText and Highlight. A custom color with the same RGB value is not a
				// known color, so it is still written as an HTML color.
				if (!SelectedForeColor.IsKnownColor || SelectedForeColor.ToKnownColor() != KnownColor.HighlightText)
					sb.Append(localVarName + ".htmlRender.selectedForeColor=\"" + ColorTranslator.ToHtml(SelectedForeColor) + "\";\n");
				if (!SelectedBackColor.IsKnownColor || SelectedBackColor.ToKnownColor() != KnownColor.Highlight)
					sb.Append(localVarName + ".htmlRender.selectedBackColor=\"" + ColorTranslator.ToHtml(SelectedBackColor) + "\";\n");
				if (LayoutOptions.ShowFocusedBorder) {
					sb.Append(localVarName + ".htmlRender.showFocusedBorder=true;\n");
					sb.Append(localVarName + ".htmlRender.focusedBorderStyle=\"" + FocusedBorderStyle.ToString() + "\";\n");
					sb.Append(localVarName + ".htmlRender.focusedBorderColor=\"" + ColorTranslator.ToHtml(FocusedBorderColor) + "\";\n");
				}
				// The spacer image path is sent only when IsDefaultImagePath rejects it. The
				// indicator image below follows the same rule and is checked only while the
				// indicator is shown.
				if (!IsDefaultImagePath("1x1.gif", "1x1.gif"))
					sb.Append(localVarName + ".htmlRender.img1x1=\"" + GetImageFullName("1x1.gif", "1x1.gif", true) + "\";\n");
				if (AppearanceOptions.ShowIndicator && !IsDefaultImagePath(Images.ImgIndicator, "rbIndicator.gif"))
					sb.Append(localVarName + ".htmlRender.imgIndicator=\"" + GetImageFullName(Images.ImgIndicator, "rbIndicator.gif", true) + "\";\n");
				// String concatenation writes the ScrollBars enum name, for example "Both".
				if (ScrollBars != ScrollBars.None)
					sb.Append(localVarName + ".htmlRender.scrollBars=\"" + ScrollBars + "\";\n");
				if (IsScrollBarShown()) {
					if (IsNativeScrolling()) sb.Append(localVarName + ".htmlRender.nativeScrolling=true;\n");
					if (LookAndFeel.GetActualNative() == BooleanEx.@true)
						sb.Append(localVarName + ".htmlRender.nativeLookAndFeel=true;\n");
					// 16 pixels is the scroll bar size that is left unwritten.
					if (GetScrollBarSize() != Unit.Pixel(16))
						sb.Append(localVarName + ".htmlRender.scrollBarSize=" + Utils.GetUnitScript(GetScrollBarSize()) + ";\n");
					if (IsHorzScrollBarShown()) {
						Unit scrollWidth = GetScrollWidth();
						if (!scrollWidth.IsEmpty)
							sb.Append(localVarName + ".htmlRender.scrollWidth=" + Utils.GetUnitScript(scrollWidth) + ";\n");
					}
					if (IsVertScrollBarShown()) {
						// GetScrollHeight is called twice, once with false and once with true as
						// its first argument. The results become scrollHeight and
						// vertScrollHeight, and an empty result skips the property.
						Unit scrollHeight = GetScrollHeight(false, true);
						if (!scrollHeight.IsEmpty)
							sb.Append(localVarName + ".htmlRender.scrollHeight=" + Utils.GetUnitScript(scrollHeight) + ";\n");
						scrollHeight = GetScrollHeight(true, true);
						if (!scrollHeight.IsEmpty)
							sb.Append(localVarName + ".htmlRender.vertScrollHeight=" + Utils.GetUnitScript(scrollHeight) + ";\n");
					}
				}
				// Client-side mode only: the browser object needs the full set of options below
				// because it renders and navigates without the server.
				if (IsClientSideMode()) {
					if (CellPadding != 0) sb.Append(localVarName + ".cellPadding=" + CellPadding + ";\n");
					if (CellSpacing != 0) sb.Append(localVarName + ".cellSpacing=" + CellSpacing + ";\n");
					if (!AppearanceOptions.ShowIndicator) sb.Append(localVarName + ".showIndicator=false;\n");
					// Either the grid option or the data controller option turns on cancelChanges.
					if (BehaviorOptions.CancelChanges || DataController.CancelChanges)
						sb.Append(localVarName + ".cancelChanges=true;\n");
					if (BehaviorOptions.AutoExpand)
						sb.Append(localVarName + ".autoExpand=true;\n");
					if (BehaviorOptions.AutoCollapse)
						sb.Append(localVarName + ".autoCollapse=true;\n");
					if (BehaviorOptions.EnableGroupingButtons)
						sb.Append(localVarName + ".enableGroupingButtons=true;\n");
					// keepEditing is dropped in multi-select mode, even when the option is set.
					if (BehaviorOptions.KeepEditing && !IsMultiSelect())
						sb.Append(localVarName + ".keepEditing=true;\n");
					if (BehaviorOptions.UseExtendedGroupRowKeys)
						sb.Append(localVarName + ".useExtendedGroupRowKeys=true;\n");
					if (BehaviorOptions.FixedPageNavigation)
						sb.Append(localVarName + ".fixedPageNavigation=true;\n");
					if (!BehaviorOptions.EnableMultiSorting)
						sb.Append(localVarName + ".multiSorting=false;\n");
					if (!BehaviorOptions.HideGroupedColumns)
						sb.Append(localVarName + ".hideGroupedColumns=false;\n");
					if (BehaviorOptions.KeepWidth)
						sb.Append(localVarName + ".keepWidth=true;\n");
					// The initialization mode enum name is written only when it is not Automatic.
					if (BehaviorOptions.ClientSideInitialization != ClientSideInitialization.Automatic)
						sb.Append(localVarName + ".initializationMode=\"" + BehaviorOptions.ClientSideInitialization.ToString() + "\";\n");
					if (ClientSideModeOptions.PostBackOnSortingAndGrouping)
						sb.Append(localVarName + ".postBackOnSortingAndGrouping=true;\n");
					if (ClientSideModeOptions.PostBackOnPageSizeChanging)
						sb.Append(localVarName + ".postBackOnPageSizeChanging=true;\n");
					// The two edit-related postback options are taken from the grid or from the
					// data controller's client-side options, whichever is set.
					if (ClientSideModeOptions.PostBackOnEnteringEditMode || DataController.ClientSideModeOptions.PostBackOnEnteringEditMode)
						sb.Append(localVarName + ".postBackOnEnteringEditMode=true;\n");
					if (ClientSideModeOptions.PostBackOnPostingDataChanges || DataController.ClientSideModeOptions.PostBackOnPostingDataChanges)
						sb.Append(localVarName + ".postBackOnPostingDataChanges=true;\n");

					if (!SearchOptions.StartFromFirst) sb.Append(localVarName + ".startFromFirst=false;\n");
					if (!SearchOptions.SearchForward) sb.Append(localVarName + ".searchForward=false;\n");
					if (!SearchOptions.KeepSearching) sb.Append(localVarName + ".keepSearching=false;\n");
					if (!SearchOptions.CycleSearching) sb.Append(localVarName + ".cycleSearching=false;\n");
					if (!SearchOptions.IgnoreCase) sb.Append(localVarName + ".ignoreCase=false;\n");
					// The partial search mode is sent as its enum name whenever it is not No.
					if (SearchOptions.PartialSearch != GridSearchPartialSearch.No) sb.Append(localVarName + ".partialSearch=\"" + SearchOptions.PartialSearch + "\";\n");
					if (SearchOptions.IncrementalSearch) sb.Append(localVarName + ".incrementalSearch=true;\n");

					if (PageIndexButtonCount != 10)
						sb.Append(localVarName + ".pageIndexButtonCount=" + PageIndexButtonCount + ";\n");
					// The status text is written only when it differs from "Ok", and it is
					// JavaScript-string encoded.
					if (StatusText != "Ok") sb.Append(localVarName + ".statusText=\"" + System.Web.HttpUtility.JavaScriptStringEncode(StatusText) + "\";\n");
					// The else binds to the inner if. In insert mode, when the first visible row
					// is also the focused row, the restored sample row's ID is sent instead, and
					// nothing is sent if there is no sample row.
					if (FirstVisibleRow != null) 
						if (!Utils.IsInsertMode(DataMode) || FirstVisibleRow != FocusedRow)
							sb.Append(localVarName + ".firstVisibleRowId=\"" + FirstVisibleRow.RowID + "\";\n");
						else if (restoredSampleRow != null) sb.Append(localVarName + ".firstVisibleRowId=\"" + CreateRowID(restoredSampleRow) + "\";\n");
					// prevFocusedPos is assigned from focusedPos inside the script, so both start
					// equal on the client.
					if (FocusedRow != null) {
						sb.Append(localVarName + ".focusedRowId=\"" + FocusedRow.RowID + "\";\n");
						sb.Append(localVarName + ".focusedPos=" + GetVisibleIndexByRowIndex(focusedIndex) + ";\n");
						sb.Append(localVarName + ".prevFocusedPos=" + localVarName + ".focusedPos;\n");
					}
					// The sample row ID is sent only in an insert data mode and only when a sample
					// row was restored.
					if (Utils.IsInsertMode(DataMode) && restoredSampleRow != null) sb.Append(localVarName + ".sampleRowId=\"" + CreateRowID(restoredSampleRow) + "\";\n");
					if (AppearanceOptions.ShowPreview) {
						// The preview field is sent as a field index resolved by GetFieldIndex. A
						// PreviewMaxLength of 0 leaves the length unwritten.
						sb.Append(localVarName + ".previewFieldIndex=" + GetFieldIndex(PreviewField) + ";\n");
						if (PreviewMaxLength != 0) sb.Append(localVarName + ".htmlRender.previewMaxLength=" + PreviewMaxLength + ";\n");
					}
					// CreateStylesScript adds the style objects for the client renderer, and the
					// htmlRender look-and-feel is assigned right after.
					sb.Append(CreateStylesScript(localVarName, true));
					sb.Append(localVarName + ".htmlRender.lookAndFeel=" + Utils.GetCreateLookAndFeelScript(LookAndFeel) + ";\n");
					if (AppearanceOptions.ShowSearchItem && !IsDefaultImagePath(Images.ImgBtnSearch, "sbSearch.gif"))
						sb.Append(localVarName + ".htmlRender.imgBtnSearch=\"" + GetImageFullName(Images.ImgBtnSearch, "sbSearch.gif", true) + "\";\n");
					if (!LayoutOptions.DisableSelection)
						sb.Append(localVarName + ".htmlRender.disableSelection=false;\n");
					if (!LayoutOptions.FixGroupPanelWidth)
						sb.Append(localVarName + ".htmlRender.fixGroupPanelWidth=false;\n");
					if (!LayoutOptions.CorrectGroupItemBorders)
						sb.Append(localVarName + ".htmlRender.correctGroupItemBorders=false;\n");
					if (BehaviorOptions.FireCustomRenderEvents != GridBehaviorOptionsFireCustomRenderEvents.No)
						sb.Append(localVarName + ".htmlRender.fireCustomRenderEvents=\"" + BehaviorOptions.FireCustomRenderEvents.ToString() + "\";\n");
					if (AppearanceOptions.ShowTitle) {
						// Title and group panel texts are compared with "" and with the English
						// default group panel text, and are placed between double quotes as they
						// are.
						if (TitleText != "")
							sb.Append(localVarName + ".htmlRender.titleText=\"" + TitleText + "\";\n");
						if (TitleHeight != Unit.Pixel(20))
							sb.Append(localVarName + ".htmlRender.titleHeight=" + Utils.GetUnitScript(TitleHeight) + ";\n");
					}
					if (AppearanceOptions.ShowGroupPanel) {
						if (GroupPanelText != "Drag a column header here to group by that column")
							sb.Append(localVarName + ".htmlRender.groupPanelText=\"" + GroupPanelText + "\";\n");
						if (GroupPanelHeight != Unit.Pixel(40))
							sb.Append(localVarName + ".htmlRender.groupPanelHeight=" + Utils.GetUnitScript(GroupPanelHeight) + ";\n");
					}
					if (!EditItemHeight.IsEmpty) sb.Append(localVarName + ".htmlRender.editRowHeight=" + Utils.GetUnitScript(EditItemHeight) + ";\n");
					if (!HeaderHeight.IsEmpty) sb.Append(localVarName + ".htmlRender.headerHeight=" + Utils.GetUnitScript(HeaderHeight) + ";\n");
					if (!FooterHeight.IsEmpty) sb.Append(localVarName + ".htmlRender.footerHeight=" + Utils.GetUnitScript(FooterHeight) + ";\n");
					if (!SearchItemHeight.IsEmpty) sb.Append(localVarName + ".htmlRender.searchItemHeight=" + Utils.GetUnitScript(SearchItemHeight) + ";\n");
					// The htmlRender copy is compared with 15 pixels, while the top-level
					// rowBtnWidth above is compared with 20. With RowBtnWidth at 20 only this copy
					// is written; with 15 only the top-level one is written.
					if (RowBtnWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.rowBtnWidth=" + Utils.GetUnitScript(RowBtnWidth) + ";\n");
					if (IndicatorWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.indicatorWidth=" + Utils.GetUnitScript(IndicatorWidth) + ";\n");
					if (ExpandBtnWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.expandBtnWidth=" + Utils.GetUnitScript(ExpandBtnWidth) + ";\n");
					if (ExpandBtnHeight != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.expandBtnHeight=" + Utils.GetUnitScript(ExpandBtnHeight) + ";\n");
					if (SearchBtnWidth != Unit.Pixel(20))
						sb.Append(localVarName + ".htmlRender.searchBtnWidth=" + Utils.GetUnitScript(SearchBtnWidth) + ";\n");
					// The border widths come from the actual group panel and title styles, and an
					// empty Unit writes nothing.
					Unit bordersWidth = GetStyleBorderWidth(GetActualGroupPanelStyle());
					if (!bordersWidth.IsEmpty)
						sb.Append(localVarName + ".htmlRender.groupPanelBordersWidth=" + Utils.GetUnitScript(bordersWidth) + ";\n");
					bordersWidth = GetStyleBorderWidth(GetActualTitleStyle());
					if (!bordersWidth.IsEmpty)
						sb.Append(localVarName + ".htmlRender.titleBordersWidth=" + Utils.GetUnitScript(bordersWidth) + ";\n");
					// The group indent border color is written unless it equals the system
					// ControlDark color.
					if (GetActualGroupIndentStyle().BorderColor != Color.FromKnownColor(KnownColor.ControlDark))
						sb.Append(localVarName + ".htmlRender.groupIndentBorderColor=\"" + ColorTranslator.ToHtml(GetActualGroupIndentStyle().BorderColor) + "\";\n");
					// The footer mode is sent as its enum name when it is not
					// StatusAndSummaryCells.
					if (FooterMode != GridFooterMode.StatusAndSummaryCells)
						sb.Append(localVarName + ".htmlRender.footerMode=\"" + FooterMode + "\";\n");
					// Each row button image is stored in an images map under a fixed key, Insert,
					// Append, Edit, Delete, Post or Cancel. A key is written only when its path is
					// not the default file.
					if (!IsDefaultImagePath(Images.ImgRBInsert, "rbIns.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Insert" + "\"]=\""
							+ GetImageFullName(Images.ImgRBInsert, "rbIns.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgRBAppend, "rbAppend.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Append" + "\"]=\""
							+ GetImageFullName(Images.ImgRBAppend, "rbAppend.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgRBEdit, "rbEdit.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Edit" + "\"]=\""
							+ GetImageFullName(Images.ImgRBEdit, "rbEdit.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgRBDelete, "rbDel.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Delete" + "\"]=\""
							+ GetImageFullName(Images.ImgRBDelete, "rbDel.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgRBPost, "rbPost.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Post" + "\"]=\""
							+ GetImageFullName(Images.ImgRBPost, "rbPost.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgRBCancel, "rbCancel.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"" + "Cancel" + "\"]=\""
							+ GetImageFullName(Images.ImgRBCancel, "rbCancel.gif", true) + "\";\n");
					// The sort and group image fields are passed both as the image and as the
					// default name given to IsDefaultImagePath and GetImageFullName.
					if (!IsDefaultImagePath(imgSortAsc, imgSortAsc))
						sb.Append(localVarName + ".htmlRender.sortingImages.images[\"" + "Ascending" + "\"]=\""
							+ GetImageFullName(imgSortAsc, imgSortAsc, true) + "\";\n");
					if (!IsDefaultImagePath(imgSortDesc, imgSortDesc))
						sb.Append(localVarName + ".htmlRender.sortingImages.images[\"" + "Descending" + "\"]=\""
							+ GetImageFullName(imgSortDesc, imgSortDesc, true) + "\";\n");
					if (!IsDefaultImagePath(imgGrouping, imgGrouping))
						sb.Append(localVarName + ".htmlRender.groupingImages.images[\"" + "Group" + "\"]=\""
							+ GetImageFullName(imgGrouping, imgGrouping, true) + "\";\n");
					if (!IsDefaultImagePath(imgUngrouping, imgUngrouping))
						sb.Append(localVarName + ".htmlRender.groupingImages.images[\"" + "Ungroup" + "\"]=\""
							+ GetImageFullName(imgUngrouping, imgUngrouping, true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgExpand, "ebExpand.gif"))
						sb.Append(localVarName + ".htmlRender.expandImages.images[\"" + "Expand" + "\"]=\""
							+ GetImageFullName(Images.ImgExpand, "ebExpand.gif", true) + "\";\n");
					if (!IsDefaultImagePath(Images.ImgCollapse, "ebCollapse.gif"))
						sb.Append(localVarName + ".htmlRender.expandImages.images[\"" + "Collapse" + "\"]=\""
							+ GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", true) + "\";\n");
					// Tooltips are written only when they differ from the English default text.
					// They go into the toolTips map under the same keys the button images use.
					if (ButtonToolTips.ToolTipInsertRow != "Insert row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Insert" + "\"]=\""
							+ ButtonToolTips.ToolTipInsertRow + "\";\n");
					if (ButtonToolTips.ToolTipAppendRow != "Append row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Append" + "\"]=\""
							+ ButtonToolTips.ToolTipAppendRow + "\";\n");
					if (ButtonToolTips.ToolTipEditRow != "Edit row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Edit" + "\"]=\""
							+ ButtonToolTips.ToolTipEditRow + "\";\n");
					if (ButtonToolTips.ToolTipDeleteRow != "Delete row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Delete" + "\"]=\""
							+ ButtonToolTips.ToolTipDeleteRow + "\";\n");
					if (ButtonToolTips.ToolTipPostChanges != "Save changes")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Post" + "\"]=\""
							+ ButtonToolTips.ToolTipPostChanges + "\";\n");
					if (ButtonToolTips.ToolTipCancelChanges != "Cancel changes")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"" + "Cancel" + "\"]=\""
							+ ButtonToolTips.ToolTipCancelChanges + "\";\n");
					if (!LayoutOptions.ShowEmptyRows)
						sb.Append(localVarName + ".htmlRender.showEmptyRows=false;\n");
					if (LayoutOptions.ShowEmptyPreview)
						sb.Append(localVarName + ".htmlRender.showEmptyPreview=true;\n");
					// A non-empty CSS class on the group indent style sets
					// applyGroupIndentStyleDirectly to true.
					if (GetActualGroupIndentStyle().CssClass != "")
						sb.Append(localVarName + ".htmlRender.applyGroupIndentStyleDirectly=true;\n");

					// The client event handlers, button bars and status bars are appended after
					// all the properties are set.
					sb.Append(ClientSideEvents.GetStartupScript(localVarName));
					sb.Append(CreateButtonBarsScript(localVarName));
					sb.Append(CreateStatusBarsScript(localVarName));
					// The row list and summary values are sent only when sorting and grouping post
					// back.
					if (IsPostBackOnSortingAndGrouping()) {
						sb.Append(CreateRowListScript(localVarName));
						sb.Append(CreateSummaryValuesScript(localVarName));
					}
				} else {
					// In server mode, initializeWidth is written on the first request, or when the
					// grid started in client-side mode.
					if (!isPostBack || initialClientSideMode)
						sb.Append(localVarName + ".initializeWidth=true;\n");
					// Server mode binds only these three named events from ClientSideEvents.
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "BindRowBtn"));
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "BindExpandBtn"));
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "CustomRenderSelection"));
				}
				// Templates and columns are written in both modes, and the summary script is
				// written only in client-side mode.
				sb.Append(CreateUseTemplatesScript(localVarName, GetActiveTemplateArray()));
				sb.Append(CreateColumnsScript(localVarName));
				if (IsClientSideMode()) sb.Append(CreateSummaryScript(localVarName));
				// Scroll and focus restore runs only when a row is focused or when the child
				// controls were restored.
				if (focusedIndex >= 0 || childControlsRestored) {
					if (IsHorzScrollBarShown() && isPostBack) {
						// The scroll offset comes from the posted RenderID + "ScrollLeft" field.
						// If that field is null or empty, it falls back to the "_!ScrollLeft" view
						// state entry.
						string scrollLeft = GetRequestParam(RenderID + "ScrollLeft");
						if (scrollLeft == null || scrollLeft == "") scrollLeft = (string)ViewState["_!ScrollLeft"];
						double scrollLeftValue;
						// The value is parsed with the invariant culture, so "120.5" becomes
						// InitializeHScrollerPos(120.5). "120,5" fails to parse, because Float
						// does not allow thousands separators, and writes nothing.
						if (scrollLeft != null && scrollLeft != "" && double.TryParse(scrollLeft, NumberStyles.Float, CultureInfo.InvariantCulture, out scrollLeftValue))
							sb.Append(localVarName + ".InitializeHScrollerPos(" + scrollLeftValue.ToString(CultureInfo.InvariantCulture) + ");\n");
					}
					// The vertical offset follows the same request-then-view-state path, using
					// "ScrollTop".
					if (IsVertScrollBarShown() && isPostBack) {
						string scrollTop = GetRequestParam(RenderID + "ScrollTop");
						if (scrollTop == null || scrollTop == "") scrollTop = (string)ViewState["_!ScrollTop"];
						double scrollTopValue;
						if (scrollTop != null && scrollTop != "" && double.TryParse(scrollTop, NumberStyles.Float, CultureInfo.InvariantCulture, out scrollTopValue))
							sb.Append(localVarName + ".InitializeVScrollerPos(" + scrollTopValue.ToString(CultureInfo.InvariantCulture) + ");\n");
					}
					// In server mode, the selection is initialized before focusing, and only in
					// multi-select mode.
					if (!IsClientSideMode()) {
						if (IsMultiSelect()) sb.Append(localVarName + ".InitializeSelection();\n");
						sb.Append(localVarName + ".InitializeFocusing();\n");
					}
					// setFocusedControl is a global script function. It is called only when the
					// grid's Focused flag is set.
					if (Focused) sb.Append("setFocusedControl(" + localVarName + ");\n");
				}
			}
			// The result is empty whenever the outer condition fails.
			return sb.ToString();
		}
	}
}
