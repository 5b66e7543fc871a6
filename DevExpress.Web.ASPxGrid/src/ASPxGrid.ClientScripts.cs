/*
 * Builds the JavaScript text that sets up the client-side grid object: its columns, summary items,
 * styles, template flags, button and status bars, rendered rows and total summary values. Each
 * Create…Script method appends statements to a shared StringBuilder. Each statement targets a
 * client variable name passed in by the caller, or the local variable "column" for column
 * settings. Many properties are written only when they differ from the value the code compares
 * against, so unchanged settings add no script. IsServerSideMode and IsClientSideMode decide which
 * columns, properties and rows are emitted.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Drawing.Text;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Design;
using DevExpress.Web.ASPxDataControls.Design;
using System.Collections.Generic;

namespace DevExpress.Web.ASPxGrid
{
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Declares a client variable "column" through AddColumn, passing the index, type, field
		/// index, visible index and internal flag. Every later statement here sets a property on
		/// that variable, so renaming it means changing each string below and the "column" argument
		/// passed to the helpers. Each behavior flag is written as false when either the grid-wide
		/// option or the column's own option is off.
		/// </summary>
		private void CreateColumnScript(StringBuilder stb, string localVarName, Column column, bool isInternal) {
			BoundColumn boundColumn = column as BoundColumn;
			stb.Append("var column = " + localVarName + ".AddColumn(" + column.Index + ",\"" + column.ColumnTypeCore + "\"," + GetFieldIndex(column.DataControllerColumn).ToString() + "," + column.VisibleIndex + ", " + isInternal.ToString().ToLower() + ");\n");
			// A width of exactly 100px and a minimum width of 20 write nothing, so only other
			// values reach the script.
			if(column.Width != Unit.Pixel(100))
				stb.Append("column.width=" + Utils.GetUnitScript(column.Width) + ";\n");
			if(column.MinWidth != 20)
				stb.Append("column.minWidth=" + column.MinWidth.ToString() + ";\n");
			if(BehaviorOptions.EnableHeaderClick == false || column.EnableHeaderClick == false)
				stb.Append("column.enableHeaderClick=false;\n");
			if(BehaviorOptions.EnableHeaderDragging == false || column.EnableHeaderDragging == false)
				stb.Append("column.enableHeaderDragging=false;\n");
			if(BehaviorOptions.EnableSorting == false || column.EnableSorting == false)
				stb.Append("column.enableSorting=false;\n");
			if(BehaviorOptions.EnableGrouping == false || column.EnableGrouping == false)
				stb.Append("column.enableGrouping=false;\n");
			if(BehaviorOptions.EnableColumnMoving == false || column.EnableColumnMoving == false)
				stb.Append("column.enableColumnMoving=false;\n");
			if(BehaviorOptions.EnableColumnSizing == false || column.EnableColumnSizing == false)
				stb.Append("column.enableColumnSizing=false;\n");
			if(ReadOnly || column.IsReadOnlyCore())
				stb.Append("column.readOnly=true;\n");
			if(AppearanceOptions.ShowSearchItem && column.EnableSearchControl == false)
				stb.Append("column.enableSearchControl=false;\n");
			if(AppearanceOptions.ShowFooter && column.ShowFooterCore())
				stb.Append("column.footerControlShown=true;\n");
			bool isRowBtnColumn = column is RowBtnColumn;
			// Emits !isRowBtnColumn only when the computed fixed-width state differs from
			// isRowBtnColumn. A plain column with FixedWidth and a 50px width gives true != false,
			// so fixedWidth=true is written. A row button column without a fixed width gives false
			// != true, so fixedWidth=false is written. A plain column with a percentage width
			// gives false == false, so nothing is written.
			if((column.FixedWidth && !column.Width.IsEmpty && column.Width.Type != UnitType.Percentage) != isRowBtnColumn)
				stb.Append("column.fixedWidth=" + Utils.GetValueScriptRepresentation(!isRowBtnColumn, typeof(bool), false) + ";\n");
			// The header style is needed only where headers can appear, which is the header row or
			// the group panel.
			if(AppearanceOptions.ShowHeaders || AppearanceOptions.ShowGroupPanel) {
				if(column.HeaderStyleInternal != null)
					stb.Append(Utils.GetInitializeStyleScript(column.HeaderStyleInternal, "column.headerStyle"));
			}
			if(AppearanceOptions.ShowGroupPanel && column.GroupedHeaderStyleInternal != null)
				stb.Append(Utils.GetInitializeStyleScript(column.GroupedHeaderStyleInternal, "column.groupedHeaderStyle"));
			// The sorting and grouping state comes only from BoundColumn; -1 indexes and
			// SortingOrder.None mean unset and write nothing.
			if(boundColumn != null) {
				if(boundColumn.SortingOrder != SortingOrder.None)
					stb.Append("column.sortingOrder=\"" + boundColumn.SortingOrder.ToString() + "\";\n");
				if(boundColumn.SortingIndex != -1)
					stb.Append("column.sortingIndex=" + boundColumn.SortingIndex.ToString() + ";\n");
				if(boundColumn.GroupIndex != -1)
					stb.Append("column.groupIndex=" + boundColumn.GroupIndex.ToString() + ";\n");
				if(boundColumn.SavedVisibleIndex != -1)
					stb.Append("column.savedVisibleIndex=" + boundColumn.SavedVisibleIndex.ToString() + ";\n");
			}
			// Outside server-side mode the client gets everything it needs to draw the column
			// itself: texts, visible index, editor index, format strings, row button kinds and all
			// column styles. In server-side mode only drawing hints are sent instead.
			if(!IsServerSideMode()) {
				if(column.GetRenderHeaderTextCore() != "")
					stb.Append("column.headerText=\"" + column.GetRenderHeaderTextCore() + "\";\n");
				if(column.FooterText != "")
					stb.Append("column.footerText=\"" + column.FooterText + "\";\n");
				stb.Append("column.visibleIndex=" + column.VisibleIndex.ToString() + ";\n");
				if(boundColumn != null) {
					stb.Append("column.editorIndex=" + column.GetRenderIndexCore().ToString() + ";\n");
					if(BehaviorOptions.EnableGroupingButtons && column.EnableGroupingButton == false)
						stb.Append("column.enableGroupingButton=false;\n");
					if(boundColumn.EditFormatString != "")
						stb.Append("column.editFormatString=\"" + boundColumn.EditFormatString + "\";\n");
					// "{0} : {1}{2}" is the group format that the code treats as the default, so
					// it is never written.
					if(boundColumn.GroupFormatString != "{0} : {1}{2}")
						stb.Append("column.groupFormatString=\"" + boundColumn.GroupFormatString + "\";\n");
				}
				RowBtnColumn rowBtnColumn = column as RowBtnColumn;
				if(rowBtnColumn != null) {
					stb.Append("column.rowButton=\"" + rowBtnColumn.RowButton.ToString() + "\";\n");
					stb.Append("column.headerPanelButton=\"" + rowBtnColumn.HeaderPanelButton.ToString() + "\";\n");
					stb.Append("column.editRowButton=\"" + rowBtnColumn.EditRowButton.ToString() + "\";\n");
					stb.Append("column.editHeaderPanelButton=\"" + rowBtnColumn.EditHeaderPanelButton.ToString() + "\";\n");
				}
				CreateColumnStylesScript(stb, column, "column", true);
			}
			else {
				if(BehaviorOptions.EnableGroupingButtons && column.EnableGroupingButton)
					stb.Append("column.enableGroupingButton=true;\n");
				// A sorting image is requested when the column takes part in sorting or grouping,
				// meaning either index is 0 or more.
				if(column.SortingIndex >= 0 || column.GroupIndex >= 0)
					stb.Append("column.drawSortingImage=true;\n");
				if(IsLastUngroupedColumn(column))
					stb.Append("column.isLastUngroupedColumn=true;\n");
				if(column.GetHeaderTemplateCore() != null)
					stb.Append("column.useHeaderTemplate=true;\n");
			}
			// Template flags and client-side events are written in both modes, after all other
			// properties of the column.
			CreateUseTemplatesScript(stb, "column", column.GetActiveTemplateArrayCore());
			stb.Append(column.CreateStartupClientSideEventsScriptCore("column"));
		}
		/// <summary>
		/// In server-side mode the internal columns are written first with isInternal=true. Then
		/// each entry of Columns that is not also in internalColumns is written, so no column is
		/// emitted twice. In the other mode only Columns is written.
		/// </summary>
		private void CreateColumnsScript(StringBuilder stb, string localVarName) {
			if(IsServerSideMode()) {
				for(int i = 0; i < internalColumns.Count; i++) {
					CreateColumnScript(stb, localVarName, internalColumns[i], true);
				}
				for(int i = 0; i < Columns.Count; i++) {
					if(internalColumns.IndexOf(Columns[i]) < 0)
						CreateColumnScript(stb, localVarName, Columns[i], false);
				}
			}
			else {
				for(int i = 0; i < Columns.Count; i++) {
					CreateColumnScript(stb, localVarName, Columns[i], false);
				}
			}
		}
		/// <summary>
		/// Writes group summary items first and then total summary items; the last AddSummaryItem
		/// argument is false for group items and true for total items. Invalid items and items of
		/// type None are skipped. A missing ShowInColumn is sent as column index -1.
		/// </summary>
		private void CreateSummaryScript(StringBuilder stb, string localVarName) {
			if(groupSummary != null && groupSummary.ActiveCount > 0) {
				for(int i = 0; i < groupSummary.Count; i++) {
					SummaryItem summary = groupSummary[i];
					if(summary.Valid && summary.SummaryType != SummaryItemType.None) {
						stb.Append(localVarName + ".AddSummaryItem(\"" + summary.SummaryType + "\"," + GetFieldIndex(summary.FieldName) + "," +
							(summary.ShowInColumn != null ? summary.ShowInColumn.GetRenderIndexCore().ToString() : "-1") +
							",\"" + summary.DisplayFormat + "\",false);\n");
					}
				}
			}
			// Unlike the group loop, this loop also skips null entries. CreateSummaryValuesScript
			// uses the same filter, so both lists stay in the same order.
			if(totalSummary != null && totalSummary.ActiveCount > 0) {
				for(int i = 0; i < totalSummary.Count; i++) {
					SummaryItem summary = totalSummary[i];
					if(summary != null && summary.Valid && summary.SummaryType != SummaryItemType.None) {
						stb.Append(localVarName + ".AddSummaryItem(\"" + summary.SummaryType + "\"," + GetFieldIndex(summary.FieldName) + "," +
							(summary.ShowInColumn != null ? summary.ShowInColumn.GetRenderIndexCore().ToString() : "-1") +
							",\"" + summary.DisplayFormat + "\",true);\n");
					}
				}
			}
		}
		/// <summary>
		/// Counts the table rows that come before the first data row. This count is nonzero only
		/// when rows and items share one table. The title and group panel rows count only when that
		/// table is the whole grid table with no vertical scroll bar. Example: same table, no
		/// scroll bar, with title, group panel, headers and a header-positioned search item all
		/// shown, gives 4.
		/// </summary>
		private int GetFirstTRIndex() {
			int firstTRIndex = 0;
			if(rowsTable == itemsTable) {
				if(itemsTable == gridTable && !IsVertScrollBarShown()) {
					if(AppearanceOptions.ShowTitle)
						firstTRIndex++;
					if(AppearanceOptions.ShowGroupPanel)
						firstTRIndex++;
				}
				if(AppearanceOptions.ShowHeaders)
					firstTRIndex++;
				if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.ColumnHeader)
					firstTRIndex++;
			}
			return firstTRIndex;
		}
		/// <summary>
		/// Starts at 1 for browsers other than IE. It then adds one for each leading
		/// RowBtnBaseColumn in internalColumns and stops at the first column of another kind.
		/// Example: a non-IE browser with two row button columns followed by a bound column gives
		/// 3.
		/// </summary>
		private int GetFirstGroupIndentOffset() {
			int firstGroupIndentOffset = 0;
			if(!IsIE)
				firstGroupIndentOffset++;
			for(int i = 0; i < internalColumns.Count; i++) {
				if(internalColumns[i] is RowBtnBaseColumn)
					firstGroupIndentOffset++;
				else break;
			}
			return firstGroupIndentOffset;
		}
		/// <summary>
		/// Writes each column style that is set. The header and grouped header styles are written
		/// only when createHeaderStyleScript is true.
		/// </summary>
		private void CreateColumnStylesScript(StringBuilder stb, Column column, string columnVar, bool createHeaderStyleScript) {
			if(createHeaderStyleScript) {
				if(column.HeaderStyleInternal != null)
					stb.Append(Utils.GetInitializeStyleScript(column.HeaderStyleInternal, columnVar + ".headerStyle"));
				if(column.GroupedHeaderStyleInternal != null)
					stb.Append(Utils.GetInitializeStyleScript(column.GroupedHeaderStyleInternal, columnVar + ".groupedHeaderStyle"));
			}
			if(column.ItemStyleInternal != null)
				stb.Append(Utils.GetInitializeStyleScript(column.ItemStyleInternal, columnVar + ".itemStyle"));
			if(column.AlternatingItemStyleInternal != null)
				stb.Append(Utils.GetInitializeStyleScript(column.AlternatingItemStyleInternal, columnVar + ".altItemStyle"));
			if(column.EditItemStyleInternal != null)
				stb.Append(Utils.GetInitializeStyleScript(column.EditItemStyleInternal, columnVar + ".editItemStyle"));
			if(column.FooterStyleInternal != null)
				stb.Append(Utils.GetInitializeStyleScript(column.FooterStyleInternal, columnVar + ".footerStyle"));
		}
		/// <summary>
		/// For header, grouped header and button styles, the hot-tracked and pressed variants are
		/// written whenever the base style exists. The base header styles themselves are written
		/// only when createHeaderStyleScript is true.
		/// </summary>
		private void CreateStylesScript(StringBuilder stb, string gridVar, bool createHeaderStyleScript) {
			if(headerStyle != null) {
				if(createHeaderStyleScript)
					stb.Append(Utils.GetInitializeStyleScript(headerStyle, gridVar + ".headerStyle"));
				stb.Append(Utils.GetInitializeStyleScript(headerStyle.HotTrackStyle, gridVar + ".headerHotTrackStyle"));
				stb.Append(Utils.GetInitializeStyleScript(headerStyle.PressedStyle, gridVar + ".headerPressedStyle"));
			}
			if(groupedHeaderStyle != null) {
				if(createHeaderStyleScript)
					stb.Append(Utils.GetInitializeStyleScript(groupedHeaderStyle, gridVar + ".groupedHeaderStyle"));
				stb.Append(Utils.GetInitializeStyleScript(groupedHeaderStyle.HotTrackStyle, gridVar + ".groupedHeaderHotTrackStyle"));
				stb.Append(Utils.GetInitializeStyleScript(groupedHeaderStyle.PressedStyle, gridVar + ".groupedHeaderPressedStyle"));
			}
			if(expandBtnStyle != null) {
				stb.Append(Utils.GetInitializeStyleScript(expandBtnStyle, gridVar + ".expandBtnStyle"));
				stb.Append(Utils.GetInitializeStyleScript(expandBtnStyle.HotTrackStyle, gridVar + ".expandBtnHotTrackStyle"));
				stb.Append(Utils.GetInitializeStyleScript(expandBtnStyle.PressedStyle, gridVar + ".expandBtnPressedStyle"));
			}
			if(rowBtnStyle != null) {
				stb.Append(Utils.GetInitializeStyleScript(rowBtnStyle, gridVar + ".rowBtnStyle"));
				stb.Append(Utils.GetInitializeStyleScript(rowBtnStyle.HotTrackStyle, gridVar + ".rowBtnHotTrackStyle"));
				stb.Append(Utils.GetInitializeStyleScript(rowBtnStyle.PressedStyle, gridVar + ".rowBtnPressedStyle"));
			}
			if(searchBtnStyle != null) {
				stb.Append(Utils.GetInitializeStyleScript(searchBtnStyle, gridVar + ".searchBtnStyle"));
				stb.Append(Utils.GetInitializeStyleScript(searchBtnStyle.HotTrackStyle, gridVar + ".searchBtnHotTrackStyle"));
				stb.Append(Utils.GetInitializeStyleScript(searchBtnStyle.PressedStyle, gridVar + ".searchBtnPressedStyle"));
			}
			if(searchEditorStyle != null) {
				stb.Append(Utils.GetInitializeStyleScript(searchEditorStyle, gridVar + ".searchEditorStyle"));
			}
			// The group indent style is sent only when the effective group indent style has a CSS
			// class and the field itself is set.
			if(GetActualGroupIndentStyle().CssClass != "" && groupIndentStyle != null)
				stb.Append(Utils.GetInitializeStyleScript(groupIndentStyle, gridVar + ".groupIndentStyle"));
			if(alternatingItemStyle != null)
				stb.Append(Utils.GetInitializeStyleScript(alternatingItemStyle, gridVar + ".altItemStyle"));
			if(editItemStyle != null)
				stb.Append(Utils.GetInitializeStyleScript(editItemStyle, gridVar + ".editItemStyle"));
			if(footerItemStyle != null)
				stb.Append(Utils.GetInitializeStyleScript(footerItemStyle, gridVar + ".footerItemStyle"));
			if(searchItemStyle != null)
				stb.Append(Utils.GetInitializeStyleScript(searchItemStyle, gridVar + ".searchItemStyle"));
		}
		/// <summary>
		/// Collects the names of the grid templates that are set, in a fixed order. Each name
		/// becomes the suffix of a use&lt;Name&gt;=true flag in CreateUseTemplatesScript, for
		/// example useItemTemplate.
		/// </summary>
		private ArrayList GetActiveTemplateArray() {
			ArrayList activeTemplateArray = new ArrayList();
			if(itemTemplate != null)
				activeTemplateArray.Add("ItemTemplate");
			if(editItemTemplate != null)
				activeTemplateArray.Add("EditItemTemplate");
			if(groupItemTemplate != null)
				activeTemplateArray.Add("GroupItemTemplate");
			if(headerTemplate != null)
				activeTemplateArray.Add("HeaderTemplate");
			if(footerTemplate != null)
				activeTemplateArray.Add("FooterTemplate");
			if(rowBtnTemplate != null)
				activeTemplateArray.Add("RowBtnTemplate");
			if(barBtnTemplate != null)
				activeTemplateArray.Add("BarBtnTemplate");
			if(expandBtnTemplate != null)
				activeTemplateArray.Add("ExpandBtnTemplate");
			if(statusBarSectionTemplate != null)
				activeTemplateArray.Add("StatusBarSectionTemplate");
			if(titleTemplate != null)
				activeTemplateArray.Add("TitleTemplate");
			if(groupPanelTemplate != null)
				activeTemplateArray.Add("GroupPanelTemplate");
			if(previewTemplate != null)
				activeTemplateArray.Add("PreviewTemplate");
			return activeTemplateArray;
		}
		/// <summary>
		/// A null list writes nothing. Each entry must be a string, or the cast throws.
		/// </summary>
		private void CreateUseTemplatesScript(StringBuilder stb, string objectVar, ArrayList activeTemplateArray) {
			if(activeTemplateArray != null)
				for(int i = 0; i < activeTemplateArray.Count; i++)
					stb.Append(objectVar + ".use" + (string)activeTemplateArray[i] + "=true;\n");
		}
		/// <summary>
		/// Registers nine look-and-feel styles under IDs built from RenderID and a suffix, as one
		/// startup block keyed by RenderID + "Styles". Hashtable.Add throws on a duplicate key, so
		/// every ID built here must stay distinct.
		/// </summary>
		private void RegisterLookAndFeelStylesScripts() {
			Hashtable styles = new Hashtable();
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false));
			styles.Add(LookAndFeelControl.GetHotTrackedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).HotTrackStyle);
			styles.Add(LookAndFeelControl.GetPressedStyleRegisterID(RenderID + "Btn"), GetActualButtonStyle(false).PressedStyle);
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "Editor"), GetActualEditorStyle(false));
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "Label"), GetActualLabelStyle(false));
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "Footer"), GetActualFooterCellClientSideStyle());
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "DataItem"), GetActualDataItemClientSideStyle());
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "GroupItem"), GetActualGroupItemClientSideStyle());
			styles.Add(LookAndFeelControl.GetStyleRegisterID(RenderID + "Preview"), GetActualPreviewClientSideStyle());
			
			LookAndFeelControl.RegisterStylesStartupScript(Page, RenderID + "Styles", styles);
		}
		/// <summary>
		/// Emits one AddButtonBar call per bar, in collection order, passing the bar ID as a quoted
		/// string.
		/// </summary>
		private void CreateButtonBarsScript(StringBuilder stb, string gridVar) {
			for(int i = 0; i < ButtonBars.Count; i++)
				stb.Append(gridVar + ".AddButtonBar(\"" + ButtonBars[i].GetBarIdCore() + "\");\n");
		}
		/// <summary>
		/// Emits one AddStatusBar call per status bar, in collection order.
		/// </summary>
		private void CreateStatusBarsScript(StringBuilder stb, string gridVar) {
			for(int i = 0; i < StatusBars.Count; i++)
				stb.Append(gridVar + ".AddStatusBar(\"" + StatusBars[i].GetBarIdCore() + "\");\n");
		}
		/// <summary>
		/// Appending RenderID makes the key unique per grid, so several grids on one page each
		/// register their own startup script.
		/// </summary>
		private string GetStartupScriptKey() {
			return InitializeASPxGridScriptKey + RenderID;
		}
		/// <summary>
		/// Wraps the creation script for ScriptID, together with the data controller's render ID,
		/// in a script block.
		/// </summary>
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID, GetClientDataControllerName()));
		}
		protected override string GetClientObjectClass() {
			return GridClientScriptObjectClass;
		}
		protected override string GetClientObjectCoreClass() {
			return GridClientScriptObjectCoreClass;
		}
		/// <summary>
		/// In client-side mode every row is sent, starting at 0. Otherwise the rows start at
		/// firstVisibleIndex and the count is PageSize, or all rows when PageSize is 0. Outside
		/// client-side mode, the row counts and the absolute offset of the first row are also
		/// written.
		/// </summary>
		private void CreateRowListScript(StringBuilder stb, string gridVar) {
			int firstRow = IsClientSideMode() ? 0 : firstVisibleIndex;
			int count = IsClientSideMode() || PageSize == 0? Rows.Count : PageSize;

			if(!IsClientSideMode()) {
				stb.Append(gridVar + ".rowCount = " + Rows.Count + ";\n");
				stb.Append(gridVar + ".visibleRowCount = " + VisibleRowCount + ";\n");
				stb.Append(gridVar + ".firstVisibleRowOffset = " + GetAbsoluteVisibleIndexByRowIndex(firstRow) + ";\n");

				// Counts the data rows before firstRow; a data row is one whose Level equals the
				// number of group columns. The result is written only when it is above zero.
				int dataRowIndex = 0;
				for(int i = 0; i < firstRow; i++)
					if(rows[i].Level == GroupColumns.Count)
						dataRowIndex++;
				if(dataRowIndex > 0)
					stb.Append(gridVar + ".firstDataRowIndex = " + dataRowIndex + ";\n");
			}
			stb.Append(gridVar + ".serverCreatedRows = [");
			// A negative firstRow leaves serverCreatedRows as an empty array.
			if(firstRow >= 0) {
				// The first entry's offset is its absolute index; each later entry's offset is the
				// number of hidden rows skipped since the previous entry. Example: firstRow 10
				// with rows 10 and 11 hidden writes row 12 with offset 12; if row 13 is hidden,
				// row 14 gets offset 1.
				int offset = firstRow;
				// j counts only the rows that are written, so the loop stops after count written
				// rows or at the end of Rows, whichever comes first.
				for(int i = firstRow, j = 0; j < count && i < Rows.Count; i++) {
					Row row = rows[i];
					if(IsClientSideMode() || row.Visible) {
						if(i > firstRow) stb.Append(", ");
						object[] sumArray = null;
						// Summary values are copied only for group rows (Level below the group
						// column count) and only when group summaries exist; other rows pass null
						// to MakeJSArray.
						if(row.Level < GroupColumns.Count && groupSummary != null && groupSummary.Count > 0) {
							sumArray = new object[row.SummaryValues.Count];
							row.SummaryValues.CopyTo(sumArray);
						}
						stb.Append("new ASPxGridServerCreatedRow(" + offset + "," +
							(row.Parent != null ? row.Parent.Index : -1) + "," + DataController.IndexOf(row.DataControllerRow) + "," +
							row.Level + "," + Utils.GetValueScriptRepresentation(row.KeyValue) + "," + Utils.GetValueScriptRepresentation(row.GroupValue) + ",\"" +
							row.EvenOdd + "\"," + Utils.GetValueScriptRepresentation(row.Visible) + "," + Utils.GetValueScriptRepresentation(row == FocusedRow) + "," +
							Utils.MakeJSArray(sumArray) + "," + Utils.GetValueScriptRepresentation(row.SummaryCount) + ")");
						offset = 0;
						j++;
					}
					else offset++;
				}
			}
			stb.Append("];\n");
		}
		/// <summary>
		/// Writes the total summary values in the same order and with the same filter as the total
		/// items in CreateSummaryScript, so the client can match them by position. Nothing is
		/// written when summaryValues is null or empty.
		/// </summary>
		private void CreateSummaryValuesScript(StringBuilder stb, string gridVar) {
			if(summaryValues != null && summaryValues.Count > 0) {
				object[] values = new object[summaryValues.Count];
				for(int i = 0, j = 0; i < totalSummary.Count; i++) {
					SummaryItem summary = totalSummary[i];
					if(summary != null && summary.Valid && summary.SummaryType != SummaryItemType.None) {
						values[j] = summaryValues[totalSummary[i]];
						j++;
					}
				}
				stb.Append(gridVar + ".summaryValues = " + Utils.MakeJSArray(values) + ";\n");					
				stb.Append(gridVar + ".summaryCount = " + Utils.GetValueScriptRepresentation(summaryCount) + ";\n");
			}
		}
		/// <summary>
		/// Adds the left and right border widths when both are set and use the same unit type.
		/// Mixed unit types give Unit.Empty. When only one side is set, that side's width is
		/// returned. Example: 1px left with an empty right gives 1px; 1px left and 1em right gives
		/// Empty.
		/// </summary>
		private Unit GetStyleBorderWidth(LookAndFeelStyle style) {
			Unit resultV;
			Unit borderLeftWidth = style.GetBorderLeftWidth(), borderRightWidth = style.GetBorderRightWidth();
			if(borderLeftWidth.IsEmpty == false) {
				if(borderRightWidth.IsEmpty == false) {
					if(borderLeftWidth.Type == borderRightWidth.Type)
						resultV = Utils.UnitAdd(borderLeftWidth, borderRightWidth);
					else
						resultV = Unit.Empty;
				}
				else
					resultV = borderLeftWidth;
			}
			else
				resultV = borderRightWidth;
			return resultV;
		}
		/// <summary>
		/// A missing data controller yields an empty name instead of throwing.
		/// </summary>
		private string GetClientDataControllerName() {
			if(DataController != null)
				return DataController.RenderID;
			else
				return "";
		}
	}
}
