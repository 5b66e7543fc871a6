/*
 * Builds the JavaScript text that creates the grid's client-side object and configures it. The
 * text is produced only once the grid is bound with a row list or has restored its child controls;
 * otherwise the result is an empty string. Most properties are written only when they differ from
 * a fixed default, so the client keeps its own values for everything left out. Outside server-side
 * mode the script carries the full client configuration: behaviour, search, paging, images,
 * tooltips, row lists and event handlers. In server-side mode it attaches only a fixed set of
 * event handlers. Both paths then append templates, columns and any scroll position restored from
 * the request or view state; EncodeScriptString escapes free text placed inside double-quoted
 * literals.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Security.Permissions;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {

	public partial class ASPxGrid : ASPxWebDataControl, 
						 IPostBackEventHandler, INamingContainer, 
						 IGetDataController, IDataControllerOwner, 
						 IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner,
						 IClientSideEventsOwner, INavigatable, INavigatableEx,
						 IEnumerable, IEnumerator {

		#region Scripts
		/// <summary>
		/// localVarName is the JavaScript variable the statements assign to, and dataControllerName
		/// becomes the constructor's second argument. Each statement ends in ";\n", so the result
		/// can be joined to other startup script.
		/// </summary>
		string GetCreateClientObjectScript(string localVarName, string dataControllerName) {
			StringBuilder sb = new StringBuilder();
			// && binds tighter than ||, so this reads (IsBound && rows != null) ||
			// childControlsRestored. Restored child controls alone are enough to emit the script.
			if(IsBound && rows != null || childControlsRestored) {
				string objClass = IsServerSideMode() ? GetClientObjectCoreClass() : this.GetClientObjectClass();
				// With localVarName "g", RenderID "Grid1" and controller name "dc", this emits:
				// var g = new <class>("Grid1","dc");
				sb.Append("var " + localVarName + " = new " + objClass + "(\"" + RenderID + "\",\"" + dataControllerName + "\");\n");
				sb.Append(localVarName + ".scriptName=\"" + ScriptID + "\";\n");
				if(IsIntermediateMode())
					sb.Append(localVarName + ".processOnServer=true;\n");
				if(!Width.IsEmpty) 
					sb.Append(localVarName + ".width=" + Utils.GetUnitScript(Width) +";\n");
				// totalColumnsWidth is sent only for a percentage width with a horizontal scroll
				// bar, and only when WidthUnitsIdentic accepts the visible columns against a
				// one-pixel sample unit. That lets the pixel total from
				// GetTotalColumnsWidthInternal be used as a plain number.
				if(!Width.IsEmpty && Width.Type == UnitType.Percentage &&
					IsHorzScrollBarShown() && WidthUnitsIdentic(visibleColumns, Unit.Pixel(1), true)) {
					sb.Append(localVarName + ".totalColumnsWidth="+ GetTotalColumnsWidthInternal(visibleColumns, true, 0).Value + ";\n");
				}
				if(!LayoutOptions.ShowArrowsOnHeaderDragging)
					sb.Append(localVarName + ".showArrowsOnDragging=false;\n");
				// In server-side mode a data controller shared by more than one data control turns
				// on the focus-change postback even when the option is off.
				if(BehaviorOptions.PostBackOnFocusedChanged || IsServerSideMode() && DataController.GetDataControlsCount() > 1)
					sb.Append(localVarName + ".postBackOnFocusedChanged=true;\n");
				if(!BehaviorOptions.EnableRowDblClick)
					sb.Append(localVarName + ".enableRowDblClick=false;\n");
				if(!BehaviorOptions.EnableFocusedRowClick)
					sb.Append(localVarName + ".enableFocusedRowClick=false;\n");
				if(BehaviorOptions.PostBackOnKeyPress)
					sb.Append(localVarName + ".postBackOnKeyPress=true;\n");
				if(IsCallBacksEnabled()) {
					sb.Append(localVarName + ".enableCallBacks=true;\n");
				}
				if(ReadOnly)
					sb.Append(localVarName + ".readOnly=true;\n");
				// Each of these permissions is turned off on the client when either the grid's
				// behaviour option or the data controller forbids it.
				if(!BehaviorOptions.AllowInsert || !DataController.AllowInsert)
					sb.Append(localVarName + ".allowInsert=false;\n");
				if(!BehaviorOptions.AllowAppend || !DataController.AllowAppend)
					sb.Append(localVarName + ".allowAppend=false;\n");
				if(!BehaviorOptions.AllowEdit || !DataController.AllowEdit)
					sb.Append(localVarName + ".allowEdit=false;\n");
				if(!BehaviorOptions.AllowDelete || !DataController.AllowDelete)
					sb.Append(localVarName + ".allowDelete=false;\n");
				// A custom confirmation message is sent only while confirmation stays on. It is
				// escaped because it is free text inside a string literal.
				if(!BehaviorOptions.ConfirmDelete)
					sb.Append(localVarName + ".confirmDelete=false;\n");
				else if(ConfirmDeleteMessage != DefaultConfirmDeleteMessage)
					sb.Append(localVarName + ".confirmDeleteMessage=\"" + EncodeScriptString(ConfirmDeleteMessage) + "\";\n");
				if(!Enabled)
					sb.Append(localVarName + ".enabled=false;\n");
				if(!EnableKeyboardProcessing)
					sb.Append(localVarName + ".enableKeyboardProcessing = false;\n");
				if(Focused)
					sb.Append(localVarName + ".focused = true;\n");
				if(DataMode != DataMode.Unbound && !IsClientSideMode())
					sb.Append(localVarName + ".dataMode=\"" + DataMode + "\";\n");
				// These four values are written on every render. focusedTRIndex converts the
				// focused row index to its visible position.
				sb.Append(localVarName + ".pageSize=" + PageSize + ";\n");
				sb.Append(localVarName + ".rowCount=" + actualVisibleCount + ";\n");
				sb.Append(localVarName + ".focusedTRIndex=" + GetVisibleIndexByRowIndex(focusedIndex) + ";\n");
				sb.Append(localVarName + ".firstTRIndex=" + GetFirstTRIndex().ToString() + ";\n");
				// The client receives one quoted row ID per visible selected row, for example
				// ["id1","id2"] for two rows. In server-side mode each ID gets the row's prefix
				// from GetRowPrefix; otherwise the prefix is empty.
				if(IsMultiSelect()) {
					sb.Append(localVarName + ".multiSelection=true;\n");
					sb.Append(localVarName + ".rowsSelected=new Array();\n");
					sb.Append(localVarName + ".savedSelectedColors=new Array();\n");
					sb.Append(localVarName + ".selectedRows=[");
					for(int i = 0; i < visibleSelectedRows.Count; i++) {
						if(i > 0)
							sb.Append(",");
						sb.Append("\"" + CreateRowID(visibleSelectedRows[i], !IsServerSideMode() ? "" : GetRowPrefix(visibleSelectedRows[i]), "JS") + "\"");
					}
					sb.Append("];\n");
				}
				if(BehaviorOptions.CellSelection)
					sb.Append(localVarName + ".cellSelection=true;\n");
				if(LayoutOptions.DirectRender)
					sb.Append(localVarName + ".directRender=true;\n");
				if(focusedColumnIndex != -1)
					sb.Append(localVarName + ".focusedColumnIndex=" + focusedColumnIndex.ToString() + ";\n");
				if(AppearanceOptions.ShowPreview) {
					sb.Append(localVarName + ".showPreview=true;\n");
					// The preview height is sent only when it differs from 40 pixels, and only
					// when previews are shown.
					if(PreviewHeight != Unit.Pixel(40))
						sb.Append(localVarName + ".previewHeight=" + Utils.GetUnitScript(PreviewHeight) + ";\n");
				}
				// Sizes equal to their pixel defaults are left out: 20 for item height and row
				// buttons, 15 for the indicator.
				if(ItemHeight != Unit.Pixel(20))
					sb.Append(localVarName + ".itemHeight=" + Utils.GetUnitScript(ItemHeight) + ";\n");
				if(RowBtnWidth != Unit.Pixel(20))
					sb.Append(localVarName + ".rowBtnWidth=" + Utils.GetUnitScript(RowBtnWidth) + ";\n");
				if(IndicatorWidth != Unit.Pixel(15))
					sb.Append(localVarName + ".indicatorWidth=" + Utils.GetUnitScript(IndicatorWidth) + ";\n");
				if(IsClientSideExpanding()) {
					sb.Append(localVarName + ".clientSideExpanding=true;\n");
					// Expand-button sizes, images and the expanded-state array are sent only when
					// grouping exists or rendering is not server-side.
					if(GroupColumns.Count > 0 || !IsServerSideRender()) {
						if(ExpandBtnWidth != Unit.Pixel(15))
							sb.Append(localVarName + ".expandBtnWidth=" + Utils.GetUnitScript(ExpandBtnWidth) + ";\n");
						if(ExpandBtnHeight != Unit.Pixel(15))
							sb.Append(localVarName + ".expandBtnHeight=" + Utils.GetUnitScript(ExpandBtnHeight) + ";\n");
						if(GroupRowIndent != Unit.Pixel(20))
							sb.Append(localVarName + ".groupRowIndent=" + Utils.GetUnitScript(GroupRowIndent) + ";\n");
						sb.Append(localVarName + ".htmlRender.imgEBExpand=\"" + GetImageFullName(Images.ImgExpand, "ebExpand.gif", true) + "\";\n");
						sb.Append(localVarName + ".htmlRender.imgEBCollapse=\"" + GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", true) + "\";\n");
						sb.Append(localVarName + ".firstGroupIndentOffset = " + GetFirstGroupIndentOffset() + ";\n");
					
						if(DataMode != DataMode.Unbound)
							sb.Append(localVarName + ".controlMode = \"" + DataMode.ToString() + "\";\n");

						// Each row contributes its expanded flag. When previews are shown, every
						// data row (level equal to the group count) adds an extra false for its
						// preview line. Example: an expanded group row followed by one data row
						// gives [true,false,false].
						sb.Append(localVarName + ".rowsExpanded = [");
						for(int i = 0; i < rows.Count; i++) {
							if(i > 0)
								sb.Append(",");
							sb.Append(rows[i].Expanded ? "true" : "false");
							if(AppearanceOptions.ShowPreview && rows[i].Level == GroupColumns.Count)
								sb.Append(",false");
						}
						sb.Append("];\n");
					}
				}
				// Each header style is initialised only when the related part is visible and the
				// style object exists.
				if((AppearanceOptions.ShowHeaders || AppearanceOptions.ShowGroupPanel) && 
					headerStyle != null)
					sb.Append(Utils.GetInitializeStyleScript(headerStyle, localVarName + ".headerStyle"));
				if(AppearanceOptions.ShowGroupPanel && groupedHeaderStyle != null)
					sb.Append(Utils.GetInitializeStyleScript(groupedHeaderStyle, localVarName + ".groupedHeaderStyle"));
				if(IsHeaderDraggingEnabled() && headerDraggedStyle != null)
					sb.Append(Utils.GetInitializeStyleScript(headerDraggedStyle, localVarName + ".headerDraggedStyle"));
				sb.Append(localVarName + ".lookAndFeel=" + Utils.GetCreateLookAndFeelScript(LookAndFeel) + "\n");
				// These compare object identity. When the grid table is the same object as the
				// frame table, or the items and rows tables are distinct objects, the client is
				// told which separate tables it must look for.
				if(gridTable == frameTable) 
					sb.Append(localVarName + ".htmlRender.showGridTable=false;\n");
				if(itemsTable != gridTable) 
					sb.Append(localVarName + ".htmlRender.showItemsTable=true;\n");
				if(rowsTable != itemsTable)
					sb.Append(localVarName + ".htmlRender.showRowsTable=true;\n");
				// showTitle reaches the client only when column sizing works with visible headers,
				// or in client-side mode.
				if((IsColumnSizingEnabled() && AppearanceOptions.ShowHeaders) || IsClientSideMode()) {
					if(AppearanceOptions.ShowTitle) 
						sb.Append(localVarName + ".htmlRender.showTitle=true;\n");
				}
				if(!AppearanceOptions.ShowGroupPanel)
					sb.Append(localVarName + ".htmlRender.showGroupPanel=false;\n");
				if(!AppearanceOptions.ShowHeaders)
					sb.Append(localVarName + ".htmlRender.showHeaders=false;\n");
				if(AppearanceOptions.ShowFooter)
					sb.Append(localVarName + ".htmlRender.showFooter=true;\n");
				if(AppearanceOptions.ShowSearchItem) {
					sb.Append(localVarName + ".htmlRender.showSearchItem=true;\n");
					if(SearchItemPosition != VerticalPosition.Top) 
						sb.Append(localVarName + ".htmlRender.searchItemPosition=\"Bottom\";\n");
				}
				if(StatusBars.Count > 0)
					sb.Append(localVarName + ".htmlRender.statusBarCount=" + StatusBars.Count + ";\n");
				if(!IsBorderCollapse()) sb.Append(localVarName + ".htmlRender.borderCollapse = false;\n");
				if(!IsGridLinesBetweenButtonVisible())
					sb.Append(localVarName + ".htmlRender.showGridLinesBetweenButtons=false;\n");
				if(GridLines == GridLines.None || GridLines == GridLines.Horizontal)
					sb.Append(localVarName + ".htmlRender.showVerticalGridLines=false;\n");
				if(!LayoutOptions.InstantiateTemplatesInButtons) 
					sb.Append(localVarName + ".htmlRender.instantiateTemplatesInButtons=false;\n");
				// Selection colours are sent unless they are exactly the system HighlightText and
				// Highlight colours. ColorTranslator.ToHtml writes them in HTML form such as
				// "#FF0000".
				if(!SelectedForeColor.IsKnownColor || SelectedForeColor.ToKnownColor() != KnownColor.HighlightText)
					sb.Append(localVarName + ".htmlRender.selectedForeColor=\"" + ColorTranslator.ToHtml(SelectedForeColor) + "\";\n");
				if(!SelectedBackColor.IsKnownColor || SelectedBackColor.ToKnownColor() != KnownColor.Highlight)
					sb.Append(localVarName + ".htmlRender.selectedBackColor=\"" + ColorTranslator.ToHtml(SelectedBackColor) + "\";\n");
				if(LayoutOptions.ShowFocusedBorder) {
					sb.Append(localVarName + ".htmlRender.showFocusedBorder=true;\n");
					sb.Append(localVarName + ".htmlRender.focusedBorderStyle=\"" + FocusedBorderStyle.ToString() + "\";\n");
					sb.Append(localVarName + ".htmlRender.focusedBorderColor=\"" + ColorTranslator.ToHtml(FocusedBorderColor) + "\";\n");
				}
				// Image paths are sent only when IsDefaultImagePath says the configured path is
				// not the default one for that image name.
				if(!IsDefaultImagePath("1x1.gif", "1x1.gif"))
					sb.Append(localVarName + ".htmlRender.img1x1=\"" + GetImageFullName("1x1.gif", "1x1.gif", true) + "\";\n");
				if(AppearanceOptions.ShowIndicator && !IsDefaultImagePath(Images.ImgIndicator, "rbIndicator.gif"))
					sb.Append(localVarName + ".htmlRender.imgIndicator=\"" + GetImageFullName(Images.ImgIndicator, "rbIndicator.gif", true) + "\";\n");
				if(ScrollBars != ScrollBars.None) 
					sb.Append(localVarName + ".htmlRender.scrollBars=\"" + ScrollBars + "\";\n");
				// Scroll-bar details matter only when a scroll bar is shown. A size equal to 16
				// pixels is omitted.
				if(IsScrollBarShown()) {
					if(IsNativeScrolling()) 
						sb.Append(localVarName + ".htmlRender.nativeScrolling=true;\n");
					if(LookAndFeel.GetActualNative() == BooleanEx.True) 
						sb.Append(localVarName + ".htmlRender.nativeLookAndFeel=true;\n");
					if(GetScrollBarSize() != Unit.Pixel(16))
						sb.Append(localVarName + ".htmlRender.scrollBarSize=" + Utils.GetUnitScript(GetScrollBarSize()) + ";\n");
					if(IsHorzScrollBarShown() && !GetScrollWidth().IsEmpty)
						sb.Append(localVarName + ".htmlRender.scrollWidth=" + Utils.GetUnitScript(GetScrollWidth()) + ";\n");
					if(IsVertScrollBarShown()) {
						// GetScrollHeight is called with its first argument false for scrollHeight
						// and true for vertScrollHeight; each value is sent only when non-empty.
						if(!GetScrollHeight(false, true).IsEmpty)
							sb.Append(localVarName + ".htmlRender.scrollHeight=" + Utils.GetUnitScript(GetScrollHeight(false, true)) + ";\n");
						if(!GetScrollHeight(true, true).IsEmpty)
							sb.Append(localVarName + ".htmlRender.vertScrollHeight=" + Utils.GetUnitScript(GetScrollHeight(true, true)) + ";\n");
					}
				}
				// When loading text is disabled, only the switch is sent; otherwise a custom text
				// is sent in place of the default.
				if(!this.BehaviorOptions.ShowLoadingText)
					sb.Append(localVarName + ".enableLoadingText=false;\n");
				else if(this.LoadingText != DefaultLoadingText)
					sb.Append(localVarName + ".loadingText=\"" + LoadingText + "\";\n");
				if(LoadingText != DefaultLoadingText)
					sb.Append(localVarName + ".loadingText=\"" + LoadingText + "\";\n");
				// Zero padding and zero spacing are omitted.
				if(CellPadding != 0) 
					sb.Append(localVarName + ".cellPadding=" + CellPadding + ";\n");
				if(CellSpacing != 0) 
					sb.Append(localVarName + ".cellSpacing=" + CellSpacing + ";\n");
				// Everything in this branch is the client-side configuration. The cancelChanges
				// flag and the two postBackOn…EditMode/DataChanges flags are on when either the
				// grid or its data controller asks for them.
				if(!IsServerSideMode()) {
					if(!AppearanceOptions.ShowIndicator)
						sb.Append(localVarName + ".showIndicator=false;\n");
					if(BehaviorOptions.CancelChanges || DataController.CancelChanges)
						sb.Append(localVarName + ".cancelChanges=true;\n");
					if(BehaviorOptions.AutoExpand)
						sb.Append(localVarName + ".autoExpand=true;\n");
					if(BehaviorOptions.AutoCollapse)
						sb.Append(localVarName + ".autoCollapse=true;\n");
					if(BehaviorOptions.EnableGroupingButtons)
						sb.Append(localVarName + ".enableGroupingButtons=true;\n");
					if(BehaviorOptions.KeepEditing)
						sb.Append(localVarName + ".keepEditing=true;\n");
					if(BehaviorOptions.UseExtendedGroupRowKeys)
						sb.Append(localVarName + ".useExtendedGroupRowKeys=true;\n");
					if(BehaviorOptions.FixedPageNavigation)
						sb.Append(localVarName + ".fixedPageNavigation=true;\n");
					if(!BehaviorOptions.EnableMultiSorting)
						sb.Append(localVarName + ".multiSorting=false;\n");
					if(!BehaviorOptions.HideGroupedColumns)
						sb.Append(localVarName + ".hideGroupedColumns=false;\n");
					if(BehaviorOptions.KeepWidth) 
						sb.Append(localVarName + ".keepWidth=true;\n");
					if(BehaviorOptions.ClientSideInitialization != ClientSideInitialization.Automatic)
						sb.Append(localVarName + ".initializationMode=\"" + this.BehaviorOptions.ClientSideInitialization.ToString() + "\";\n");
					if(ClientSideModeOptions.PostBackOnSortingAndGrouping)
						sb.Append(localVarName + ".postBackOnSortingAndGrouping=true;\n");
					if(ClientSideModeOptions.PostBackOnPageSizeChanging)
						sb.Append(localVarName + ".postBackOnPageSizeChanging=true;\n");
					if(ClientSideModeOptions.PostBackOnEnteringEditMode || DataController.ClientSideModeOptions.PostBackOnEnteringEditMode)
						sb.Append(localVarName + ".postBackOnEnteringEditMode=true;\n");
					if(ClientSideModeOptions.PostBackOnPostingDataChanges || DataController.ClientSideModeOptions.PostBackOnPostingDataChanges)
						sb.Append(localVarName + ".postBackOnPostingDataChanges=true;\n");
					if(!SearchOptions.StartFromFirst)
						sb.Append(localVarName + ".startFromFirst=false;\n");
					if(!SearchOptions.SearchForward)
						sb.Append(localVarName + ".searchForward=false;\n");
					if(!SearchOptions.KeepSearching)
						sb.Append(localVarName + ".keepSearching=false;\n");
					if(!SearchOptions.CycleSearching)
						sb.Append(localVarName + ".cycleSearching=false;\n");
					if(!SearchOptions.IgnoreCase)
						sb.Append(localVarName + ".ignoreCase=false;\n");
					if(SearchOptions.PartialSearch != PartialSearchMode.BeginsWith)
						sb.Append(localVarName + ".partialSearch=\"" + SearchOptions.PartialSearch + "\";\n");
					// Incremental search is enabled only in client-side mode.
					if(SearchOptions.IncrementalSearch && IsClientSideMode())
						sb.Append(localVarName + ".incrementalSearch=true;\n");
					// The search string is escaped for the literal. The column index is added only
					// when a string exists and the index is zero or more.
					if(SearchString != null && SearchString != "") {
						sb.Append(localVarName + ".searchString=\"" + EncodeScriptString(SearchString) + "\";\n");
						if(SearchColumnIndex > -1)
							sb.Append(localVarName + ".searchColumnIndex=" + SearchColumnIndex.ToString() + ";\n");
					}
					// A page button count of 10 is the default and is omitted.
					if(PageIndexButtonCount != 10)
						sb.Append(localVarName + ".pageIndexButtonCount=" + PageIndexButtonCount.ToString() + ";\n");
					if(StatusText != DefaultStatusText)
						sb.Append(localVarName + ".statusText=\"" + EncodeScriptString(StatusText) + "\";\n");
					// In server-side insert mode, when the first visible row is the focused row,
					// the restored sample row's ID is used instead. If there is no sample row, no
					// ID is written.
					if(FirstVisibleRow != null) {
						if(!Utils.IsInsertMode(DataMode) || FirstVisibleRow != FocusedRow || !IsServerSideMode())
							sb.Append(localVarName + ".firstVisibleRowId=\"" + CreateRowID(FirstVisibleRow, "JS") + "\";\n");
						else if(restoredSampleRow != null)
							sb.Append(localVarName + ".firstVisibleRowId=\"" + CreateRowID(restoredSampleRow, "JS") + "\";\n");
					}
					if(FocusedRow != null) {
						sb.Append(localVarName + ".focusedRowId=\"" + CreateRowID(FocusedRow, "JS") + "\";\n");
						// prevFocusedPos is assigned by a JavaScript expression reading
						// focusedPos, so both start equal on the client.
						sb.Append(localVarName + ".focusedPos=" + GetVisibleIndexByRowIndex(focusedIndex) + ";\n");
						sb.Append(localVarName + ".prevFocusedPos=" + localVarName + ".focusedPos;\n");
					}
					if(Utils.IsInsertMode(DataMode) && restoredSampleRow != null)
						sb.Append(localVarName + ".sampleRowId=\"" + CreateRowID(restoredSampleRow, "JS") + "\";\n");

					if(AppearanceOptions.ShowPreview) {
						// The preview field is sent as a field index from GetFieldIndex. A zero
						// PreviewMaxLength means no limit and is left out.
						sb.Append(localVarName + ".previewFieldIndex=" + GetFieldIndex(PreviewField).ToString() + ";\n");
						if(PreviewMaxLength != 0)
							sb.Append(localVarName + ".htmlRender.previewMaxLength=" + PreviewMaxLength.ToString() + ";\n");
					}
					// CreateStylesScript appends the style setup. The look-and-feel is then
					// written to htmlRender too, in addition to the top-level assignment made
					// earlier.
					CreateStylesScript(sb, localVarName, true);
					sb.Append(localVarName + ".htmlRender.lookAndFeel=" + Utils.GetCreateLookAndFeelScript(LookAndFeel) + ";\n");
					if(AppearanceOptions.ShowSearchItem && !IsDefaultImagePath(Images.ImgBtnSearch, "sbSearch.gif"))
						sb.Append(localVarName + ".htmlRender.imgBtnSearch=\"" + GetImageFullName(Images.ImgBtnSearch, "sbSearch.gif", true) + "\";\n");
					if(!LayoutOptions.DisableSelection)
						sb.Append(localVarName + ".htmlRender.disableSelection=false;\n");
					if(!LayoutOptions.FixGroupPanelWidth)
						sb.Append(localVarName + ".htmlRender.fixGroupPanelWidth=false;\n");
					if(!LayoutOptions.CorrectGroupItemBorders)
						sb.Append(localVarName + ".htmlRender.correctGroupItemBorders=false;\n");
					if(BehaviorOptions.FireCustomRenderEvents != FireCustomRenderEvents.None)
						sb.Append(localVarName + ".htmlRender.fireCustomRenderEvents=\"" + BehaviorOptions.FireCustomRenderEvents.ToString() + "\";\n");
					if(AppearanceOptions.ShowTitle) {
						if(TitleText != "")
							sb.Append(localVarName + ".htmlRender.titleText=\"" + TitleText + "\";\n");
						if(TitleHeight != Unit.Pixel(20))
							sb.Append(localVarName + ".htmlRender.titleHeight=" + Utils.GetUnitScript(TitleHeight) + ";\n");
					}
					if(AppearanceOptions.ShowGroupPanel) {
						if(GroupPanelText != DefaultGroupPanelText)
							sb.Append(localVarName + ".htmlRender.groupPanelText=\"" + GroupPanelText + "\";\n");
						if(GroupPanelHeight != Unit.Pixel(40))
							sb.Append(localVarName + ".htmlRender.groupPanelHeight=" + Utils.GetUnitScript(GroupPanelHeight) + ";\n");
					}
					if(!EditItemHeight.IsEmpty)
						sb.Append(localVarName + ".htmlRender.editRowHeight=" + Utils.GetUnitScript(EditItemHeight) + ";\n");
					if(!HeaderHeight.IsEmpty)
						sb.Append(localVarName + ".htmlRender.headerHeight=" + Utils.GetUnitScript(HeaderHeight) + ";\n");
					if(!GroupHeaderWidth.IsEmpty)
						sb.Append(localVarName + ".htmlRender.groupHeaderWidth=" + Utils.GetUnitScript(GroupHeaderWidth) + ";\n");
					if(!FooterHeight.IsEmpty)
						sb.Append(localVarName + ".htmlRender.footerHeight=" + Utils.GetUnitScript(FooterHeight) + ";\n");
					if(!SearchItemHeight.IsEmpty)
						sb.Append(localVarName + ".htmlRender.searchItemHeight=" + Utils.GetUnitScript(this.SearchItemHeight) + ";\n");
					// Under htmlRender the row-button width is compared with 15 pixels, whereas
					// the top-level rowBtnWidth above is compared with 20.
					if(RowBtnWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.rowBtnWidth=" + Utils.GetUnitScript(RowBtnWidth) + ";\n");
					if(IndicatorWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.indicatorWidth=" + Utils.GetUnitScript(IndicatorWidth) + ";\n");
					if(ExpandBtnWidth != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.expandBtnWidth=" + Utils.GetUnitScript(ExpandBtnWidth) + ";\n");
					if(ExpandBtnHeight != Unit.Pixel(15))
						sb.Append(localVarName + ".htmlRender.expandBtnHeight=" + Utils.GetUnitScript(ExpandBtnHeight) + ";\n");
					if(SearchBtnWidth != Unit.Pixel(20))
						sb.Append(localVarName + ".htmlRender.searchBtnWidth=" + Utils.GetUnitScript(SearchBtnWidth) + ";\n");
					// Border widths come from the effective group panel and title styles, and are
					// sent only when non-empty.
					if(!GetStyleBorderWidth(GetActualGroupPanelStyle()).IsEmpty)
						sb.Append(localVarName + ".htmlRender.groupPanelBordersWidth=" + Utils.GetUnitScript(GetStyleBorderWidth(GetActualGroupPanelStyle())) + ";\n");
					if(!GetStyleBorderWidth(GetActualTitleStyle()).IsEmpty)
						sb.Append(localVarName + ".htmlRender.titleBordersWidth=" + Utils.GetUnitScript(GetStyleBorderWidth(GetActualTitleStyle())) + ";\n");
					// The group indent border colour is sent only when it differs from the system
					// ControlDark colour.
					if(GetActualGroupIndentStyle().BorderColor != Color.FromKnownColor(KnownColor.ControlDark))
						sb.Append(localVarName + ".htmlRender.groupIndentBorderColor=\"" + ColorTranslator.ToHtml(GetActualGroupIndentStyle().BorderColor) + "\";\n");
					if(FooterMode != FooterMode.ClientOnly)
						sb.Append(localVarName + ".htmlRender.footerMode=\"" + FooterMode + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBInsert, "rbIns.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Insert\"]=\"" + GetImageFullName(Images.ImgRBInsert, "rbIns.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBAppend, "rbAppend.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Append\"]=\"" + GetImageFullName(Images.ImgRBAppend, "rbAppend.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBEdit, "rbEdit.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Edit\"]=\"" + GetImageFullName(Images.ImgRBEdit, "rbEdit.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBDelete, "rbDel.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Delete\"]=\"" + GetImageFullName(Images.ImgRBDelete, "rbDel.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBPost, "rbPost.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Post\"]=\"" + GetImageFullName(Images.ImgRBPost, "rbPost.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgRBCancel, "rbCancel.gif"))
						sb.Append(localVarName + ".htmlRender.rowBtnImages.images[\"Cancel\"]=\"" + GetImageFullName(Images.ImgRBCancel, "rbCancel.gif", true) + "\";\n");
					// Each sort and grouping image field is passed as both the path and the
					// default name, so it is sent only when IsDefaultImagePath treats that path as
					// non-default.
					if(!IsDefaultImagePath(imgSortAsc, imgSortAsc))
						sb.Append(localVarName + ".htmlRender.sortingImages.images[\"Ascending\"]=\"" + GetImageFullName(imgSortAsc, imgSortAsc, true) + "\";\n");
					if(!IsDefaultImagePath(imgSortDesc, imgSortDesc))
						sb.Append(localVarName + ".htmlRender.sortingImages.images[\"Descending\"]=\"" + GetImageFullName(imgSortDesc, imgSortDesc, true) + "\";\n");
					if(!IsDefaultImagePath(imgGrouping, imgGrouping))
						sb.Append(localVarName + ".htmlRender.groupingImages.images[\"Group\"]=\"" + GetImageFullName(imgGrouping, imgGrouping, true) + "\";\n");
					if(!IsDefaultImagePath(imgUngrouping, imgUngrouping))
						sb.Append(localVarName + ".htmlRender.groupingImages.images[\"Ungroup\"]=\"" + GetImageFullName(imgUngrouping, imgUngrouping, true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgExpand, "ebExpand.gif"))
						sb.Append(localVarName + ".htmlRender.expandImages.images[\"Expand\"]=\"" + GetImageFullName(Images.ImgExpand, "ebExpand.gif", true) + "\";\n");
					if(!IsDefaultImagePath(Images.ImgCollapse, "ebCollapse.gif"))
						sb.Append(localVarName + ".htmlRender.expandImages.images[\"Collapse\"]=\"" + GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", true) + "\";\n");
					// Tooltips equal to these English defaults are omitted; any other text is
					// written into the literal as it stands.
					if(ButtonToolTips.ToolTipInsertRow != "Insert row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Insert\"]=\"" + ButtonToolTips.ToolTipInsertRow + "\";\n");
					if(ButtonToolTips.ToolTipAppendRow != "Append row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Append\"]=\"" + ButtonToolTips.ToolTipAppendRow + "\";\n");
					if(ButtonToolTips.ToolTipEditRow != "Edit row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Edit\"]=\"" + ButtonToolTips.ToolTipEditRow + "\";\n");
					if(ButtonToolTips.ToolTipDeleteRow != "Delete row")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Delete\"]=\"" + ButtonToolTips.ToolTipDeleteRow + "\";\n");
					if(ButtonToolTips.ToolTipPostChanges != "Save changes")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Post\"]=\"" + ButtonToolTips.ToolTipPostChanges + "\";\n");
					if(ButtonToolTips.ToolTipCancelChanges != "Cancel changes")
						sb.Append(localVarName + ".htmlRender.rowBtnToolTips.toolTips[\"Cancel\"]=\"" + ButtonToolTips.ToolTipCancelChanges + "\";\n");
					if(!LayoutOptions.ShowEmptyRows)
						sb.Append(localVarName + ".htmlRender.showEmptyRows=false;\n");
					if(LayoutOptions.ShowEmptyPreview)
						sb.Append(localVarName + ".htmlRender.showEmptyPreview=true;\n");
					// A CSS class on the group indent style tells the client to apply that style
					// to indent cells directly.
					if(GetActualGroupIndentStyle().CssClass != "")
						sb.Append(localVarName + ".htmlRender.applyGroupIndentStyleDirectly=true;\n");
					// This reads (client-side mode && postback on sorting/grouping) ||
					// intermediate mode. In those cases the row list and summary values are
					// embedded in the script.
					if(IsClientSideMode() && IsPostBackOnSortingAndGrouping() || IsIntermediateMode()) {
						CreateRowListScript(sb, localVarName);
						CreateSummaryValuesScript(sb, localVarName);
					}
					// Client event handlers are attached before the button bars and status bars
					// are built.
					sb.Append(ClientSideEvents.GetStartupScript(localVarName));
					CreateButtonBarsScript(sb, localVarName);
					CreateStatusBarsScript(sb, localVarName);
				}
				else {
					// In server-side mode only these seven client events are attached.
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "KeyDown")); 
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "KeyUp")); 
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "GetFocus")); 
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "LostFocus")); 
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "BindRowBtn"));
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "BindExpandBtn"));
					sb.Append(ClientSideEvents.GetEventStartupScript(localVarName, "CustomRenderSelection"));
				}
				// Templates and columns are emitted in both modes; summaries are added only in
				// client-side mode.
				CreateUseTemplatesScript(sb, localVarName, GetActiveTemplateArray());
				CreateColumnsScript(sb, localVarName);
				if(IsClientSideMode())
					CreateSummaryScript(sb, localVarName);
				// The scroll position is restored only on postback, and only when a row is focused
				// or controls were restored.
				if(focusedIndex >= 0 || childControlsRestored) {
					if(IsHorzScrollBarShown() && isPostBack) {
						// The position is read first from the posted request parameter, with the
						// value saved in view state as a fallback. It is parsed with the invariant
						// culture, so "120.5" yields InitializeHScrollerPos(120.5). A value that
						// does not parse emits nothing.
						string scrXPos = GetRequestParam(this.RenderID + "ScrollLeft");
						if(scrXPos == null || scrXPos == "") scrXPos = (string)ViewState["_!ScrollLeft"];
						double scrXValue;
						if(scrXPos != null && scrXPos != "" && double.TryParse(scrXPos, NumberStyles.Float, CultureInfo.InvariantCulture, out scrXValue))
							sb.Append(localVarName + ".InitializeHScrollerPos(" + scrXValue.ToString(CultureInfo.InvariantCulture) + ");\n");
					}
					if(IsVertScrollBarShown() && isPostBack) {
						string scrYPos = GetRequestParam(this.RenderID + "ScrollTop");
						if(scrYPos == null || scrYPos == "") scrYPos = (string)ViewState["_!ScrollTop"];
						double scrYValue;
						if(scrYPos != null && scrYPos != "" && double.TryParse(scrYPos, NumberStyles.Float, CultureInfo.InvariantCulture, out scrYValue))
							sb.Append(localVarName + ".InitializeVScrollerPos(" + scrYValue.ToString(CultureInfo.InvariantCulture) + ");\n");
					}
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Escapes a string for a double-quoted JavaScript literal. Backslash, both quote kinds,
		/// newline, carriage return and tab get their short escapes. &lt;, &gt; and &amp; become
		/// hex escapes, so the text cannot close an enclosing script element or be read as markup.
		/// A null value throws from value.Length.
		/// </summary>
		static string EncodeScriptString(string value) {
			StringBuilder result = new StringBuilder(value.Length);
			foreach(char c in value) {
				switch(c) {
					case '\\': result.Append("\\\\"); break;
					case '"': result.Append("\\\""); break;
					case '\'': result.Append("\\'"); break;
					case '\n': result.Append("\\n"); break;
					case '\r': result.Append("\\r"); break;
					case '\t': result.Append("\\t"); break;
					// Example: a"<b becomes a\"\x3Cb.
					case '<': result.Append("\\x3C"); break;
					case '>': result.Append("\\x3E"); break;
					case '&': result.Append("\\x26"); break;
					default:
						if(c < ' ' || c == '\u2028' || c == '\u2029')
							result.Append("\\u" + ((int)c).ToString("X4", CultureInfo.InvariantCulture));
						else
							result.Append(c);
						break;
				}
			}
			return result.ToString();
		}
		#endregion
	}
}
