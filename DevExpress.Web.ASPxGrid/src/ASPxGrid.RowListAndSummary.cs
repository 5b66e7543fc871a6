/*
 * Builds the grid's flat row list from the data controller, mixing group rows and data rows, and
 * accumulates group and total summaries in the same pass. CreateRowList walks the data controller
 * rows once, in sorted order, and keeps the current group value for each grouping level. A change
 * at one level closes the summaries of that level and every deeper level, then opens new group
 * rows for them. Restored expanded, selected, focused and first-visible state is matched to the
 * new rows by level and key as each row is added. The focused-row and first-visible-row setters
 * keep focusedIndex and firstVisibleIndex consistent, raise changing and changed events and reset
 * child control creation.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer,
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		/// <summary>
		/// Writes one &lt;style&gt; block of CSS rules for the columns, the item and alternating
		/// item, and, when their features are on, the grouping, preview, footer and search cells.
		/// Nothing is written at design time. Group rules are emitted when any column is grouped,
		/// or when client-side mode or callbacks are on.
		/// </summary>
		private void RenderStyles(HtmlTextWriter writer) {
			if(!DesignTime) {
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
				writer.RenderBeginTag(HtmlTextWriterTag.Style);
				ColumnArray columnArray = GetColumnArray();
				for(int i = 0; i < columnArray.Count; i++) {
					Column column = columnArray[i];
					if(column.ContainEditorCore()) column.RenderEditorStylesCore(writer);
					column.RenderCellStylesCore(writer);
					if(column.GroupIndex >= 0 || IsClientSideMode() || IsCallBacksEnabled()) {
						Utils.RenderCssStyle(writer, GetGroupItemViewerStyleName(column),
							GetGroupRowStyleAttributes(column));
					}
				}
				if(AppearanceOptions.ShowIndicator) {
					internalColumns[0].RenderCellStylesCore(writer);
				}
				Utils.RenderCssStyle(writer, GetItemCssClassName(ItemType.Item),
					GetItemStyleAttributes(ItemType.Item));
				Utils.RenderCssStyle(writer, GetItemCssClassName(ItemType.AlternatingItem),
					GetItemStyleAttributes(ItemType.AlternatingItem));
				if(GroupColumns.Count > 0 || IsClientSideMode() || IsCallBacksEnabled()) {
					// Indent and expand-button rules are generated only when the effective group
					// indent style has no CSS class set. When a class is set, none of the four
					// rules is written.
					if(GetActualGroupIndentStyle().CssClass == "") {
						Utils.RenderCssStyle(writer, GetGroupRowIndentStyleName(), GetGroupRowIndentStyleAttributes());
						Utils.RenderCssStyle(writer, GetGroupLastRowIndentStyleName(), GetGroupLastRowIndentStyleAttributes());
						Utils.RenderCssStyle(writer, GetExpandBtnExpandedCellStyleName(), GetExpandBtnExpandedCellStyleAttributes());
						Utils.RenderCssStyle(writer, GetExpandBtnCollapsedCellStyleName(), GetExpandBtnCollapsedCellStyleAttributes());
					}
				}
				if(AppearanceOptions.ShowPreview && !this.LayoutOptions.DirectRender) {
					Utils.RenderCssStyle(writer, GetPreviewItemCssClassName(), GetPreviewItemStyleAttributes());
					Utils.RenderCssStyle(writer, GetPreviewControlsStyleName(), GetPreviewControlsStyleAttributes());
				}
				if(AppearanceOptions.ShowFooter) {
					Utils.RenderCssStyle(writer, GetFooterCellStyleName(), GetFooterCellStyleAttributes());
				}
				if(AppearanceOptions.ShowSearchItem) {
					Utils.RenderCssStyle(writer, GetSearchItemCellStyleName(), GetSearchItemCellStyleAttributes());
				}
				writer.RenderEndTag();
				writer.WriteLineNoTabs("");
			}
		}

		/// <summary>
		/// Prerendering runs here if it has not yet run for a visible control, or always at design
		/// time, so the row list exists before the output is written.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if(DesignTime || (!prerenderPassed && this.IsVisible()))
				PrerenderInternal(false);
			// Callback responses carry no style block. The styles from the full render stay on the
			// page.
			if(!IsCallBack()) {
				RenderStyles(writer);
			}
			// On a full render with callbacks enabled, the content is wrapped in a span with the
			// CBContainer class. A callback response outputs only the inner content.
			if(IsCallBacksEnabled() && !IsCallBack()) {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "CBContainer");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
			}
			RenderContents(writer);
			if(IsCallBacksEnabled() && !IsCallBack()) {
				writer.RenderEndTag();
			}
		}
		/// <summary>
		/// Moves the first visible row backwards while the count returned by GetActualVisibleCount
		/// for it is below PageSize, so the last page is filled. For example, with PageSize 10 and
		/// a count of 4, the index steps back one visible row at a time until the count reaches 10
		/// or index 0. The assignment goes through SetFirstVisibleRow, so its events fire.
		/// </summary>
		internal void CorrectEmptySpace() {
			int index = firstVisibleIndex;
			while(GetActualVisibleCount(index) < PageSize && index > 0)
				index = GetPrevVisibleIndex(index);
			if(index != firstVisibleIndex)
				FirstVisibleRow = rows[index];
		}
		
		#region Methods
		/// <summary>
		/// Resolves the preview column only once and caches it in previewField. If the name does
		/// not match and the control is sited with at least one column, the first data column is
		/// used. Otherwise an HttpException naming the control's UniqueID is thrown.
		/// </summary>
		private void ResolvePreviewField() {
			if(previewField == null) {
				previewField = DataController.ColumnByFieldName(PreviewField);
				if(previewField == null && Site != null && DataController.Columns.Count > 0)
					previewField = DataController.Columns[0];
				if(previewField == null)
					throw new HttpException(string.Format("The PreviewField property must contain a proper name of a data source column for the {0}.", this.UniqueID));
			}
		}
		/// <summary>
		/// Concatenates length-prefixed parts for the outer levels 0 to currentLevel-1, then the
		/// current value. For outer value "ab" and current value "c", the result is "2:ab1:c". The
		/// prefixes keep "a"+"bc" ("1:a2:bc") apart from "ab"+"c".
		/// </summary>
		private string CreateExtendedGroupRowKeyValue(object[] groupValuesList, int currentLevel, object currentGroupValue){
			string groupKey = "";
			for(int i = 0; i < currentLevel; i++){
				groupKey += GetExtendedGroupRowKeyPart(groupValuesList[i]);
			}
			groupKey += GetExtendedGroupRowKeyPart(currentGroupValue);
			return groupKey;
		}
		/// <summary>
		/// A null string form becomes "", which gives the part "0:". The length uses the invariant
		/// culture, so the key does not depend on the server culture.
		/// </summary>
		private static string GetExtendedGroupRowKeyPart(object groupValue) {
			string text = Utils.ToString(groupValue);
			if(text == null) text = "";
			return text.Length.ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + text;
		}
		private void CreateRowList() {
			// Guards against re-entry: a nested call made while the list is being built returns at
			// once.
			if(inCreateRowList) return;
			inCreateRowList = true;
			try {
				rows = new RowCollection(this);
				rootRows = null;
				selectedRows = null;
				firstVisibleIndex = -1;
				focusedIndex = -1;
				visibleCount = 0;
				// With no resolved data source the list stays empty. The finally block still marks
				// the list as created.
				if(DataController.ResolvedDataSource == null) return;
				// The restored lists are copied because IsRowExpanded and IsRowSelected remove
				// each entry they match. Copying leaves restoredExpandedRows and
				// restoredSelectedRows intact.
				if(restoredExpandedRows != null && restoredExpandedRows.Count > 0) {
					checkRestoredExpandedRows = new RowArray();
					for(int i = 0; i < restoredExpandedRows.Count; i++) {
						checkRestoredExpandedRows.Add(restoredExpandedRows[i]);
					}
				}
				if(restoredSelectedRows != null && restoredSelectedRows.Count > 0) {
					checkRestoredSelectedRows = new RowArray();
					for(int i = 0; i < restoredSelectedRows.Count; i++) {
						checkRestoredSelectedRows.Add(restoredSelectedRows[i]);
					}
				}
				if(AppearanceOptions.ShowPreview)
					ResolvePreviewField();
				// Grouping compares each row only with the previous row's value at each level. The
				// data controller order therefore has to put equal group values next to each
				// other, and that order is applied here from the group and sort columns.
				DataController.ClearSorting();
				InitializeColumns();
				if(IsAutoSorting()) {
					CreateSortConditions();
					DataController.ApplySorting();
				}
				InitializeSummary();
				Row row;
				int rowIndex = 0;
				int dataControllerRowCount = DataController.Count;
				int groupColumnCount = GroupColumns.Count;
				DataControllerRow sampleRow = null;
				bool insertMode = Utils.IsInsertMode(DataMode);
				// visibles[k] tells whether rows at level k are visible. Level 0 is always
				// visible. Level k+1 is visible only while the open group row at level k is
				// visible and expanded. prevGroupValuesLength is the number of levels that
				// currently have an open group.
				bool[] visibles = new bool[groupColumnCount + 1];
				object[] prevGroupValues = new object[groupColumnCount];
				DataControllerRow[] prevDataControllerRows = new DataControllerRow[groupColumnCount];
				Row[] prevRows = new Row[groupColumnCount];
				visibles[0] = true;
				int prevGroupValuesLength = 0;
				bool canCompareRows = ((IDataControllerRowComparer)this).CanCompareRows();
				for(int dataControllerRowIndex = 0; dataControllerRowIndex < dataControllerRowCount; dataControllerRowIndex++) {
					// In insert mode, the data controller's focused row is the sample for the new
					// record. It stays out of the list and is passed to InsertNewRowToList later.
					if(insertMode && DataController[dataControllerRowIndex] == DataController.FocusedRow) {
						sampleRow = DataController[dataControllerRowIndex];
						continue;
					}
					for(int columnIndex = 0; columnIndex < groupColumnCount; columnIndex++) {
						Column column = GroupColumns[columnIndex];
						object groupValue = column.GetDataControllerValueCore(dataControllerRowIndex);
						bool createGroupRow = false;
						// No group is open at this level, either on the first row or after a
						// change at an outer level. The row's value starts a new group here.
						if(prevGroupValuesLength <= columnIndex) {
							prevGroupValues[columnIndex] = groupValue;
							prevDataControllerRows[columnIndex] = DataController[dataControllerRowIndex];
							visibles[columnIndex + 1] = false;
							prevRows[columnIndex] = null;
							createGroupRow = true;
							prevGroupValuesLength++;
						}
						else {
							bool areEqual = false;
							int comparingResult = 0;
							// A custom comparer decides equality only when it sets Handled, and
							// then Result 0 means equal. Otherwise Utils.Compare runs, ignoring
							// case when sorting is not case sensitive, with the current culture.
							if(canCompareRows) {
								CompareRowsEventArgs compareRowsArgs = new CompareRowsEventArgs(column.DataControllerColumn, DataController[dataControllerRowIndex],
									prevDataControllerRows[columnIndex], groupValue, prevGroupValues[columnIndex], CompareRowsAction.Group);
								((IDataControllerRowComparer)this).DoCompareRows(compareRowsArgs);
								comparingResult = compareRowsArgs.Result;
								areEqual = compareRowsArgs.Handled;
							}
							bool gotEqual = areEqual ? (comparingResult == 0) : Utils.Compare(prevGroupValues[columnIndex], groupValue,
								 !DataController.CaseSensitiveSorting, GetCurrentCulture()) == 0;
							if(!gotEqual) {
								// Closes summaries from the deepest open level up to this one.
								// Only deeper levels are dropped from the count, because this
								// level reopens at once. Example: with three levels open and a
								// change at level 1, levels 2 and 1 are completed and the length
								// goes from 3 to 2.
								for(int completedGroupRowIndex = prevGroupValuesLength - 1; completedGroupRowIndex >= columnIndex; completedGroupRowIndex--) {
									CompleteGroupRowSummary(prevRows[completedGroupRowIndex]);
									if(completedGroupRowIndex > columnIndex) {
										prevGroupValuesLength--;
									}
								}
								createGroupRow = true;
							}
						}
						if(createGroupRow) {
							// A group row takes the first data row of its group as its
							// DataControllerRow and has no even/odd parity.
							row = new Row(this, DataController[dataControllerRowIndex], true, EvenOdd.Undefined);
							row.SetLevel(columnIndex);
							row.SetGroupValue(column.GetDataControllerValueCore(dataControllerRowIndex));
							// Group keys are either the data row's key or a key built from the
							// group values of this level and its outer levels. prevGroupValues
							// already holds this row's outer values, because outer levels are
							// handled first.
							row.SetKeyValue(!BehaviorOptions.UseExtendedGroupRowKeys ? DataController[dataControllerRowIndex].KeyValue :
								CreateExtendedGroupRowKeyValue(prevGroupValues, columnIndex, row.GroupValue));
							row.InternalSetExpanded(IsRowExpanded(row));
							if(IsRowSelected(row)) {
								row.InternalSetSelected(true);
								SelectedRows.Add(row);
							}
							row.SetVisible(visibles[columnIndex]);
							if(row.Visible)
								visibleCount++;
							// Children of this group are visible only if this group row is both
							// visible and expanded.
							visibles[columnIndex + 1] = row.Visible && row.Expanded;
							rows.Add(row);
							// rowIndex counts the rows added so far, so it equals the row's
							// position in rows.
							CheckRestored(row, rowIndex++);
							prevGroupValues[columnIndex] = row.GroupValue;
							prevDataControllerRows[columnIndex] = row.DataControllerRow;
							prevRows[columnIndex] = row;
						}
					}
					// Parity follows the data controller index, not the visible position.
					row = new Row(this, DataController[dataControllerRowIndex], false, (dataControllerRowIndex % 2 == 0) ? EvenOdd.Even : EvenOdd.Odd);
					row.SetLevel(groupColumnCount);
					row.SetKeyValue(DataController[dataControllerRowIndex].KeyValue);
					if(IsRowSelected(row)) {
						row.InternalSetSelected(true);
						SelectedRows.Add(row);
					}
					row.SetVisible(visibles[groupColumnCount]);
					if(row.Visible)
						visibleCount++;
					rows.Add(row);
					// Adds this data row to every open group row (prevRows[0] up to the open
					// length) and to the total summary.
					CalcRowSummary(row, prevRows, prevGroupValuesLength);
					CheckRestored(row, rowIndex++);
				}
				// After the last row, the groups that are still open are completed from the
				// innermost outward.
				for(int completedGroupRowIndex = prevGroupValuesLength - 1; completedGroupRowIndex >= 0; completedGroupRowIndex--) {
					CompleteGroupRowSummary(prevRows[completedGroupRowIndex]);
				}
				if(Utils.IsInsertMode(DataMode) && !inDoNewRow)
					InsertNewRowToList(restoredSampleRow != null ? 
						GetRowByKeyValue(restoredSampleRow.Level, restoredSampleRow.KeyValue, sampleRowRestoredFromInput): null, sampleRow, DataMode == DataMode.Append);
				CompleteTotalSummary();
				// A focused row was restored but no row in the new list matched it.
				if(focusedIndex == -1 && restoredFocusedRow != null)
					cantFindFocusedRow = true;
				if(firstVisibleIndex == -1 && rows.Count > 0)
					FirstVisibleRow = rows[0];
				// When no focused row was restored, the first visible row receives focus if
				// NeedInitializeFocusedRow allows it. In multi-select mode it is also selected.
				if(focusedIndex == -1 && rows.Count > 0 && NeedInitializeFocusedRow()) {
					FocusedRow = FirstVisibleRow;
					if(IsMultiSelect())
						FocusedRow.Selected = true;
				}
				// Auto collapse and auto expand apply only after a grouping change, or on the
				// first load when groups exist. If both options are set, expand runs last.
				bool needUpdateGroupRows = groupingChanged || (!isPostBack && groupColumns != null && groupColumns.Count > 0);
				if(needUpdateGroupRows && BehaviorOptions.AutoCollapse) CollapseAllRows();
				if(needUpdateGroupRows && BehaviorOptions.AutoExpand) ExpandAllRows();
				MakeFocusedVisible();
			}
			finally {
				// Runs on an early return or an exception too, so the guard is released and child
				// controls will be rebuilt from the new list.
				rowListCreated = true;
				groupingChanged = false;
				inCreateRowList = false;
				ResetControlsCreated();
				childControlsRestored = false;
			}
		}
		#endregion

		/// <summary>
		/// Has no effect during Init, during view state loading, or while rebinding is locked, so
		/// controls created in those phases are kept.
		/// </summary>
		protected internal void ResetControlsCreated() {
			if(Initialized && !inInit && !inLoadViewState && !RebindingNeededLocked()) {
				childControlsCreated = false;
				childControlsCanBeRestored = false;
			}
		}
		protected internal void ResetRowListCreated() {
			rowListCreated = false;
			Navigators_RowCountChanged();
			Navigators_VisibleRowCountChanged();
		}

		protected internal void ResetDataBound() {
			Bound = false;
			rebindDataController = true;
			ResetControlsCreated();
		}

		/// <summary>
		/// Returns the previous value so callers can restore it in a finally block.
		/// </summary>
		protected internal bool SetKeepExistingRows(bool value) {
			bool oldValue = keepExistingRows;
			keepExistingRows = value;
			return oldValue;
		}

		private void InitializeColumns() {
			for(int i = 0; i < Columns.Count; i++)
				Columns[i].InitializeCore();
		}
		private void CorrectHeight(bool calculate) {
			if(calculate) {
				CalcHeight();
			} else {
				SetHeight(Height);
			}
		}
		/// <summary>
		/// With KeepWidth on, the current Width is applied even when a calculation is requested.
		/// </summary>
		private void CorrectWidth(bool calculate) {
			if(calculate && !BehaviorOptions.KeepWidth) {
				CalcWidth();
			} else {
				SynchronizeWidth(Width);
			}
		}
		private void CorrectHeightWidth(bool calculate) {
			CorrectWidth(calculate);
			CorrectHeight(calculate);
		}
		/// <summary>
		/// Rebuilds the visible, sorted and grouped lists from the columns whose index is not
		/// negative. After sorting, each list is renumbered densely. For example, visible indexes
		/// 2, 5 and 9 become 0, 1 and 2.
		/// </summary>
		internal void CorrectColumnArrays() {
			VisibleColumns.Clear();
			SortedColumns.Clear();
			GroupColumns.Clear();
			for(int i = 0; i < Columns.Count; i++) {
				Column column = Columns[i];
				if(column.VisibleIndex >= 0)
					visibleColumns.Add(column);
				if(column.SortingIndex >= 0)
					sortedColumns.Add(column);
				if(column.GroupIndex >= 0)
					groupColumns.Add(column);
			}
			visibleColumns.Sort(new ASPxGrid.VisibleColumnsComparer());
			sortedColumns.Sort(new ASPxGrid.SortedColumnsComparer());
			groupColumns.Sort(new ASPxGrid.GroupColumnsComparer());
			for(int i = 0; i < visibleColumns.Count; i++) {
				visibleColumns[i].VisibleIndexInternal = i;
			}
			for(int i = 0; i < sortedColumns.Count; i++) {
				sortedColumns[i].SortingIndexInternal = i;
			}
			for(int i = 0; i < groupColumns.Count; i++) {
				groupColumns[i].GroupIndexInternal = i;
			}
			columnsInitialized = true;
		}
		/// <summary>
		/// Group columns come first, then sorted columns that are not also grouped. Returns null
		/// when there are neither.
		/// </summary>
		public Column[] GetOrderByColumns() {
			if((GroupColumns.Count > 0) || (SortedColumns.Count > 0)) {
				System.Collections.ArrayList list = new System.Collections.ArrayList();
				for(int i = 0; i < groupColumns.Count; i++)
					list.Add(groupColumns[i]);
				for(int i = 0; i < SortedColumns.Count; i++)
					if((SortedColumns[i] as BoundColumn).GroupIndex == -1)
						list.Add(SortedColumns[i]);
				Column[] res = new Column[list.Count];
				list.CopyTo(res);
				return res;
			}
			return null;
		}
		/// <summary>
		/// For example, grouping on Country descending and sorting on Name gives " Order By Country
		/// Desc ,Name Asc ". A comma is added only when str differs from the bare prefix. Returns
		/// "" when no column is grouped or sorted.
		/// </summary>
		public string GetOrderByClause() {
			if((GroupColumns.Count > 0) || (SortedColumns.Count > 0)) {
				string str = " Order By ";
				for(int i = 0; i < groupColumns.Count; i++) {
					str += (str == " Order By " ? "" : ",");
					str += (groupColumns[i] as BoundColumn).DataField + (groupColumns[i].SortingOrder == SortingOrder.Descending ? " Desc " : " Asc ");
				}
				for(int i = 0; i < SortedColumns.Count; i++) {
					if((SortedColumns[i] as BoundColumn).GroupIndex == -1) {
						str += (str == " Order By " ? "" : ",");
						str += (SortedColumns[i] as BoundColumn).DataField + (SortedColumns[i].SortingOrder == SortingOrder.Descending ? " Desc " : " Asc ");
					}
				}
				return str;
			}
			return "";
		}

		/// <summary>
		/// Sets an order only on data columns that have none. Group columns are handled first, so a
		/// column that is both grouped and sorted gets its group order.
		/// </summary>
		private void CreateSortConditions() {
			if((GroupColumns.Count > 0) || (SortedColumns.Count > 0)) {
				for(int i = 0; i < groupColumns.Count; i++) {
					DataControllerColumn dataColumn = groupColumns[i].DataControllerColumn;
					if(dataColumn != null && dataColumn.SortingOrder == SortingOrder.None)
						dataColumn.SortingOrder = groupColumns[i].ExtSortingOrder;
				}
				for(int i = 0; i < SortedColumns.Count; i++) {
					DataControllerColumn dataColumn = SortedColumns[i].DataControllerColumn;
					if(dataColumn != null && dataColumn.SortingOrder == SortingOrder.None)
						dataColumn.SortingOrder = SortedColumns[i].ExtSortingOrder;
				}
			}
		}
		/// <summary>
		/// Returns null when no first visible row is set or the stored index is out of range.
		/// </summary>
		private Row GetFirstVisibleRow() {
			CheckRowListCreated();
			if(firstVisibleIndex >= 0 && firstVisibleIndex < rows.Count)
				return rows[firstVisibleIndex];
			else
				return null;
		}
		/// <summary>
		/// Changes the first visible row under keepExistingRows. A row that is not in the list
		/// counts as null. When PageSize is 0, the first row is always used.
		/// </summary>
		private void SetFirstVisibleRow(Row value) {
			CheckRowListCreated();
			bool oldValue = SetKeepExistingRows(true);
			try {
				if(value != null && rows.IndexOf(value) < 0) value = null;
				if(PageSize == 0 && rows.Count > 0)
					value = rows[0];
				// Fixed page navigation snaps to the start of the page. Example: PageSize 10 and
				// absolute visible position 23 give page 2, so the row at visible position 20 is
				// used.
				if(BehaviorOptions.FixedPageNavigation && PageSize > 0 && value != null) {
					int newPageIndex = GetAbsoluteVisibleIndexByRowIndex(value.Index) / PageSize;
					if(newPageIndex >= 0)
						value = rows[GetRowIndexByAbsoluteVisibleIndex(newPageIndex * PageSize)];
				}
				// && binds before ||. The change happens when a different non-null row is given,
				// or when the list is empty but an index is still stored, which clears it.
				if(value != null && value != FirstVisibleRow || (rows.Count == 0 && firstVisibleIndex >= 0)) {
					RowEventArgs e = new RowEventArgs(value);
					OnFirstVisibleRowChanging(ref e);
					if(!e.Cancel) {
						if(value != null) {
							// The focused row's visible index is taken before firstVisibleIndex
							// changes. If focus falls outside the new range, that index is
							// reapplied, or focus moves to the first visible row when it is not
							// positive.
							int focusedVisibleIndex = GetVisibleIndexByRowIndex(focusedIndex);
							firstVisibleIndex = value.Index;
							restoredFirstVisible = CreateWritableRow(value);
							if(focusedIndex >= 0) {
								if(focusedIndex < firstVisibleIndex || focusedIndex > GetLastVisibleIndex(firstVisibleIndex)) {
									if(focusedVisibleIndex > 0)
										FocusedRow = this.rows[GetRowIndexByVisibleIndex(focusedVisibleIndex)];
									else
										FocusedRow = FirstVisibleRow;
								}
							}
							MakeFocusedVisible();
						} else {
							firstVisibleIndex = -1;
							restoredFirstVisible = null;
							FocusedRow = null;
						}
						Navigators_FirstVisibleIndexChanged();
						ResetControlsCreated();
						OnFirstVisibleRowChanged(ref e);
					}
				}
			}
			finally {
				SetKeepExistingRows(oldValue);
			}
		}
		private Row GetFocusedRow() {
			CheckRowListCreated();
			if(focusedIndex >= 0 && focusedIndex < rows.Count)
				return rows[focusedIndex];
			else
				return null;
		}
		/// <summary>
		/// Focus changes only when CheckBrowseMode allows them. In single-select mode, selection
		/// moves with focus.
		/// </summary>
		private void SetFocusedRow(Row value) {
			CheckRowListCreated();
			bool oldValue = SetKeepExistingRows(true);
			try {
				if(value != null && rows.IndexOf(value) < 0) value = null;
				if(value != FocusedRow || rows.Count == 0 && focusedIndex != -1) {
					if(CheckBrowseMode()) {
						RowEventArgs e = new RowEventArgs(value);
						OnFocusedRowChanging(ref e);
						if(!e.Cancel) {
							if(!IsMultiSelect() && FocusedRow != null) FocusedRow.InternalSetSelected(false);
							if(value != null) {
								focusedIndex = value.Index;
								restoredFocusedRow = CreateWritableRow(value);
								if(!IsMultiSelect()) FocusedRow.InternalSetSelected(true);
								MakeFocusedVisible();
							} else {
								focusedIndex = -1;
								restoredFocusedRow = null;
								// Clearing the focus also clears the first visible row.
								FirstVisibleRow = null;
							}
							Navigators_FocusedChanged();
							// lockFocusedChanging stops the data controller's focus update from
							// re-entering this setter or CheckRowFocused.
							if(!lockFocusedChanging) {
								lockFocusedChanging = true;
								DataController.FocusedRow = value != null ? value.DataControllerRow : null;
								lockFocusedChanging = false;
							}
							// activateEditing is used once: the first focus change after it is set
							// starts editing.
							if(activateEditing) {
								activateEditing = false;
								StartEdit();
							}
							ResetControlsCreated();
							OnFocusedRowChanged(ref e);
						}
					}
				}
			}
			finally {
				SetKeepExistingRows(oldValue);
			}
		}
		private void SetFocusedColumn(Column column) {
			// Accepts null, or a bound or template column that belongs to this grid. Any other
			// column is ignored, and no event is raised.
			if(column == null || (Columns.IndexOf(column) >= 0 && (column is BoundColumn || column is TemplateColumn))) {
				ColumnCancelEventArgs e = new ColumnCancelEventArgs(column);
				OnFocusedColumnChanging(ref e);
				if(!e.Cancel) {
					focusedColumnIndex = column != null ? column.Index : -1;
					OnFocusedColumnChanged(new ColumnEventArgs(column));
				}
			}
		}
		/// <summary>
		/// Each restored entry is removed when it matches, so it can mark at most one row. The
		/// lookup is a linear scan.
		/// </summary>
		private bool IsRowExpanded(Row row) {
			if(checkRestoredExpandedRows != null) {
				for(int i = 0; i < checkRestoredExpandedRows.Count; i++) {
					if(CheckRowsEqual(row, checkRestoredExpandedRows[i], expandedRestoredFromInput)) {
						checkRestoredExpandedRows.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}
		private bool IsRowSelected(Row row) {
			if(checkRestoredSelectedRows != null) {
				for(int i = 0; i < checkRestoredSelectedRows.Count; i++) {
					if(CheckRowsEqual(row, checkRestoredSelectedRows[i], selectedRestoredFromInput)) {
						checkRestoredSelectedRows.RemoveAt(i);
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// If the restored first visible row is now hidden inside a collapsed group, the nearest
		/// visible ancestor is used. Level-0 rows are always visible, so the climb ends there at
		/// the latest.
		/// </summary>
		private void CheckRowFirstVisible(Row row, int index) {
			if(restoredFirstVisible != null) {
				if(CheckRowsEqual(row, restoredFirstVisible, !IsServerSideMode() || IsCallBacksEnabled())) {
					Row tmp = row;
					while(!tmp.Visible) {
						tmp = tmp.Parent;
					}
					firstVisibleIndex = tmp.Index;
				}
			}
		}
		/// <summary>
		/// Skipped in insert mode. The data controller's focus is synchronized at most once per
		/// needToSynchronizeFocused request.
		/// </summary>
		private void CheckRowFocused(Row row, int index) {
			if(!Utils.IsInsertMode(DataMode)) {
				Row focused = restoredFocusedRow;
				bool again = focusedRestoredFromInput;
				if(focused != null) {
					if(CheckRowsEqual(row, focused, !IsServerSideMode() || IsCallBacksEnabled()
						|| (again && !Utils.IsInsertMode(DataMode)))) {
						focusedIndex = index;
						if(needToSynchronizeFocused && !lockFocusedChanging) {
							lockFocusedChanging = true;
							DataController.FocusedRow = row.DataControllerRow;
							lockFocusedChanging = false;
							needToSynchronizeFocused = false;
						}
					}
				}
			}
		}
		private void CheckRestored(Row row, int index) {
			// The first visible row is restored only when paging is on. Each check stops once its
			// index is found.
			if(firstVisibleIndex == -1 && PageSize != 0 && !DesignTime) CheckRowFirstVisible(row, index);
			if(focusedIndex == -1 && !DesignTime) CheckRowFocused(row, index);
		}
		/// <summary>
		/// Levels must be equal. When conversion is off, or both keys are non-null and of the same
		/// type, object.Equals is used. Otherwise the string forms are compared, so 5 and "5"
		/// match. An exception counts as no match.
		/// </summary>
		private bool CheckRowsEqual(Row row1, Row row2, bool convertToString) {
			if(!convertToString || (row1.KeyValue != null && row2.KeyValue != null && row1.KeyValue.GetType() == row2.KeyValue.GetType())) {
				if(row2.Level == row1.Level && object.Equals(row1.KeyValue, row2.KeyValue)) {
					return true;
				}
			}
			else {
				try {
					if(row2.Level == row1.Level && Utils.ToString(row1.KeyValue) == Utils.ToString(row2.KeyValue)) {
						return true;
					}
				}
				catch { }
			}
			return false;
		}
		/// <summary>
		/// Checks the active group summary items. The total summary tables are rebuilt with one
		/// entry per active item, holding a null value and a started flag of false.
		/// </summary>
		private void InitializeSummary() {
			if(GroupSummary.ActiveCount > 0) {
				for(int i = 0; i < GroupSummary.Count; i++) {
					SummaryItem item = GroupSummary[i];
					if(item.SummaryType != SummaryItemType.None)
						item.CheckValid();
				}
			}
			if(summaryValues != null) summaryValues.Clear();
			if(summaryCalculationStarted != null) summaryCalculationStarted.Clear();
			summaryCount = 0;
			if(TotalSummary.ActiveCount > 0) {
				if(summaryValues == null) summaryValues = new Hashtable();
				if(summaryCalculationStarted == null) summaryCalculationStarted = new Hashtable();
				for(int i = 0; i < TotalSummary.Count; i++) {
					SummaryItem item = TotalSummary[i];
					if(item != null && item.SummaryType != SummaryItemType.None) {
						item.CheckValid();
						summaryValues.Add(item, null);
						summaryCalculationStarted.Add(item, false);
					}
				}
			}
		}
		/// <summary>
		/// For each open group row, every valid group item receives the row's field value. Custom
		/// items get the running value through OnCustomSummary, which is not raised in client-side
		/// mode. The others go through ProcessValue, which is told whether this is the item's first
		/// value. SummaryCount goes up by one for each data row.
		/// </summary>
		private void CalcRowSummary(Row row, Row[] parentRows, int rowCount) {
			if(GroupSummary.ActiveCount > 0 && rowCount > 0) {
				for(int rowIndex = 0; rowIndex < rowCount; rowIndex++) {
					Row parentRow = parentRows[rowIndex];
					for(int i = 0; i < GroupSummary.Count; i++) {
						if(GroupSummary[i].SummaryType != SummaryItemType.None && GroupSummary[i].Valid) {
							if(GroupSummary[i].SummaryType == SummaryItemType.Custom) {
								CustomSummaryEventArgs e = new CustomSummaryEventArgs(GroupSummary[i], row, parentRow, parentRow.SummaryValues[i], row.DataControllerRow[GroupSummary[i].ExtFieldName]);
								if(!IsClientSideMode()) OnCustomSummary(ref e);
								parentRow.SummaryValues[i] = e.TotalValue;
							} else {
								parentRow.SummaryValues[i] = GroupSummary[i].ProcessValue(parentRow.SummaryValues[i], row.DataControllerRow[GroupSummary[i].ExtFieldName], !(bool)parentRow.SummaryCalculationStarted[i]);
								parentRow.SummaryCalculationStarted[i] = true;
							}
						}
					}
					parentRow.SummaryCount++;
				}
			}
			if(TotalSummary.ActiveCount > 0) {
				for(int i = 0; i < TotalSummary.Count; i++) {
					if(TotalSummary[i] != null && TotalSummary[i].SummaryType != SummaryItemType.None && TotalSummary[i].Valid) {
						if(TotalSummary[i].SummaryType == SummaryItemType.Custom) {
							// The total summary uses the same scheme, keyed by the item, with the
							// grid passed as the owner in place of a group row.
							CustomSummaryEventArgs e = new CustomSummaryEventArgs(TotalSummary[i], row, this, SummaryValues[TotalSummary[i]], row.DataControllerRow[TotalSummary[i].ExtFieldName]);
							if(!IsClientSideMode()) OnCustomSummary(ref e);
							SummaryValues[TotalSummary[i]] = e.TotalValue;
						}
						else {
							SummaryValues[TotalSummary[i]] = TotalSummary[i].ProcessValue(SummaryValues[TotalSummary[i]], row.DataControllerRow[TotalSummary[i].ExtFieldName], !(bool)summaryCalculationStarted[TotalSummary[i]]);
							summaryCalculationStarted[TotalSummary[i]] = true;
						}
					}
				}
				SummaryCount++;
			}
		}
		/// <summary>
		/// Turns each valid group item's running value into its final value using the row's
		/// SummaryCount. The completion event can then replace that value, except in client-side
		/// mode.
		/// </summary>
		private void CompleteGroupRowSummary(Row row) {
			if(GroupSummary.ActiveCount > 0) {
				for(int i = 0; i < GroupSummary.Count; i++) {
					if(GroupSummary[i].SummaryType != SummaryItemType.None && GroupSummary[i].Valid) {
						row.SummaryValues[i] = GroupSummary[i].CompleteSummary(row.SummaryValues[i], row.SummaryCount);
						CompleteSummaryEventArgs e = new CompleteSummaryEventArgs(GroupSummary[i], row, row.SummaryValues[i], row.SummaryCount);
						if(!IsClientSideMode()) OnCompleteSummary(ref e);
						row.SummaryValues[i] = e.SummaryValue;
					}
				}
			}
		}
		/// <summary>
		/// Completes the total summary items in the same way, using the grid-wide SummaryCount.
		/// </summary>
		private void CompleteTotalSummary() {
			if(TotalSummary.ActiveCount > 0) {
				for(int i = 0; i < TotalSummary.Count; i++) {
					if(TotalSummary[i] != null && TotalSummary[i].SummaryType != SummaryItemType.None && TotalSummary[i].Valid) {
						SummaryValues[TotalSummary[i]] = TotalSummary[i].CompleteSummary(SummaryValues[TotalSummary[i]], SummaryCount);
						CompleteSummaryEventArgs e = new CompleteSummaryEventArgs(TotalSummary[i], this, SummaryValues[TotalSummary[i]], SummaryCount);
						if(!IsClientSideMode()) OnCompleteSummary(ref e);
						SummaryValues[TotalSummary[i]] = e.SummaryValue;
					}
				}
			}
		}
    }
}
