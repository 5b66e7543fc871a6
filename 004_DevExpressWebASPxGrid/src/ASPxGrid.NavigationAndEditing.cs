/*
 * Moves the focus and selection through the grid's flat row list and carries out edit, insert,
 * cancel, update and delete on its rows. The row list, firstVisibleIndex, focusedIndex and
 * visibleCount are shared by every method here, so most of them call CheckRowListCreated before
 * reading rows. Public entry points check options and call CheckBrowseMode, then forward to
 * DataController. The DataController calls back into the DataCtrlr_ overrides and the
 * DataController_ handlers. These build grid event args from the matching Row and rendered item,
 * raise the grid's own events, and copy Cancel, RebindingNeeded or new values back.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid
{
	// ASPxGrid

	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, System.Collections.IEnumerable, System.Collections.IEnumerator
	{
		#region navigation

		/// <summary>
		/// isInternalCall makes the Ctrl and Shift key state count for selection; public calls
		/// always clear the selection and select the new focused row. A columnIndex of -1 leaves
		/// the focused column alone.
		/// </summary>
		private void MovePrev(bool isInternalCall, int columnIndex) {
			if(!CheckBrowseMode()) return; 
			CheckRowListCreated();
			// A negative index means there is no first visible row or no focused row, so there is
			// nothing to move from.
			if(firstVisibleIndex < 0 || focusedIndex < 0) return; 
			// A negative result is treated as having no earlier visible row; the focus stays put,
			// but controls are still reset.
			int prevIndex = GetPrevVisibleIndex(focusedIndex);
			if(prevIndex >= 0) {
				// Scrolls only when the new focus is above the first visible row. Without fixed
				// paging the list scrolls by one row. With fixed paging it jumps to the first row
				// of the previous page: CurrentPageIndex 2 and PageSize 10 give absolute visible
				// index 10.
				if(prevIndex < firstVisibleIndex) FirstVisibleRow = rows[!this.BehaviorOptions.FixedPageNavigation ? prevIndex : GetRowIndexByAbsoluteVisibleIndex((CurrentPageIndex - 1) * PageSize)];
				FocusedRow = rows[prevIndex];
				// Rows at level GroupColumns.Count are data rows (new rows get that level), so the
				// focused column is only set on data rows, never on group rows.
				if(FocusedRow.Level == GroupColumns.Count && columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
				if(IsMultiSelect()) {
					// An internal call with Ctrl or Shift held keeps the existing selection,
					// extending it instead of replacing it.
					if(!isInternalCall || !(CtrlPressed() || ShiftPressed())) ClearSelection();
					// The row is selected unless this is an internal call with Ctrl held and Shift
					// not held; Ctrl alone moves focus without selecting.
					if(!isInternalCall || !CtrlPressed() || ShiftPressed()) FocusedRow.Selected = true;
				}
			}
			// Forces the rendered controls to be rebuilt so the new focus and selection show.
			ResetControlsCreated();
		}

		/// <summary>
		/// <para>Moves the focused row indicator down to the next visible data-bound row.
		/// </para>
		/// </summary>
		public void MoveNext() {
			MoveNext(false, -1);
		}

		private void MoveNext(bool isInternalCall, int columnIndex) {
			if(!CheckBrowseMode()) return; 
			CheckRowListCreated();
			if(firstVisibleIndex < 0 || focusedIndex < 0) return; 
			int nextIndex = GetNextVisibleIndex(focusedIndex);
			if(nextIndex < 0) return;
			// Moving past the last row of the current page scrolls the view. Without fixed paging
			// it scrolls one row; with fixed paging it jumps to the start of the next page, for
			// example CurrentPageIndex 2 and PageSize 10 give absolute visible index 30.
			if(nextIndex > GetLastVisibleIndex(firstVisibleIndex)) {
				if(!this.BehaviorOptions.FixedPageNavigation) {
					int newFirstVisibleIndex = GetNextVisibleIndex(firstVisibleIndex);
					if(newFirstVisibleIndex >= 0) FirstVisibleRow = rows[newFirstVisibleIndex];
				} else {
					FirstVisibleRow = rows[GetRowIndexByAbsoluteVisibleIndex((CurrentPageIndex + 1) * this.PageSize)];
				}
			}
			FocusedRow = rows[nextIndex];
			if(FocusedRow.Level == GroupColumns.Count && columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
			if(IsMultiSelect()) {
				// Same rule as in MovePrev: the selection is kept only for internal calls with
				// Shift or Ctrl held.
				if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
				if(!isInternalCall || !CtrlPressed() || ShiftPressed()) FocusedRow.Selected = true;
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// <para>Returns to the first visible row of the previous page.
		/// </para>
		/// </summary>
		public void MovePrevPage() {
			MovePrevPage(false);
		}

		private void MovePrevPage(bool isInternalCall) {
			if(!CheckBrowseMode()) return; 
			CheckRowListCreated();
			// Already on the first row, or no rows at all, so there is no previous page.
			if(firstVisibleIndex <= 0) return; 
			// The visible index is taken before FirstVisibleRow moves and resolved to a row after
			// it moves. When it is zero or negative, focus falls back to the new first visible
			// row.
			int visibleFocusedIndex = GetVisibleIndexByRowIndex(focusedIndex);
			int newfirstVisibleIndex = firstVisibleIndex;
			// Steps back PageSize visible rows. With PageSize 0 the loop runs until index 0 or a
			// negative result, so the view goes back to the top.
			for(int i = 0; (i < PageSize || PageSize == 0) && newfirstVisibleIndex > 0; i++) {
				newfirstVisibleIndex = GetPrevVisibleIndex(newfirstVisibleIndex);
			}
			Row prevFocusedRow = FocusedRow;
			if(newfirstVisibleIndex >= 0) FirstVisibleRow = rows[newfirstVisibleIndex];
			if(visibleFocusedIndex > 0) 
				FocusedRow = rows[GetRowIndexByVisibleIndex(visibleFocusedIndex)];
			else 
				FocusedRow = FirstVisibleRow;
			if(IsMultiSelect()) {
				if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
				if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
				// Shift range selection walks backward from the old focused row to the new one,
				// selecting each row on the way, the new focused row included. A negative step
				// ends the walk.
				if(isInternalCall && ShiftPressed()) {
					while(prevFocusedRow != null && prevFocusedRow != FocusedRow) {
						int prevIndex = GetPrevVisibleIndex(prevFocusedRow.Index);
						if(prevIndex >= 0) {
							prevFocusedRow = rows[prevIndex];
							prevFocusedRow.Selected = true;
						} else {
							prevFocusedRow = null;
						}
					}
				}
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// <para>Moves to the first visible row of the next page.
		/// </para>
		/// </summary>
		public void MoveNextPage() {
			MoveNextPage(false);
		}


		private void MoveNextPage(bool isInternalCall) {
			if(!CheckBrowseMode()) return; 
			CheckRowListCreated();
			// Stops when there is no first visible row, or when GetLastVisibleIndex reports an
			// index at or past rows.Count.
			if(firstVisibleIndex < 0 || GetLastVisibleIndex(firstVisibleIndex) >= rows.Count) return; 
			int visibleFocusedIndex = GetVisibleIndexByRowIndex(focusedIndex);
			int newfirstVisibleIndex = firstVisibleIndex;
			for(int i = 0; (i < PageSize || PageSize == 0) && newfirstVisibleIndex >= 0; i++) {
				newfirstVisibleIndex = GetNextVisibleIndex(newfirstVisibleIndex);
			}
			Row prevFocusedRow = FocusedRow;
			if(newfirstVisibleIndex >= 0) FirstVisibleRow = rows[newfirstVisibleIndex];
			if(visibleFocusedIndex > 0) 
				FocusedRow = rows[GetRowIndexByVisibleIndex(visibleFocusedIndex)];
			else 
				FocusedRow = FirstVisibleRow;
			if(IsMultiSelect()) {
				if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
				if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
				// Shift range selection walks forward from the old focused row to the new one; the
				// variable name prevIndex holds the next index here.
				if(isInternalCall && ShiftPressed()) {
					while(prevFocusedRow != null && prevFocusedRow != FocusedRow) {
						int prevIndex = GetNextVisibleIndex(prevFocusedRow.Index);
						if(prevIndex >= 0) {
							prevFocusedRow = rows[prevIndex];
							prevFocusedRow.Selected = true;
						} else {
							prevFocusedRow = null;
						}
					}
				}
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// Moves the focused row indicator to the last visible row.
		/// </summary>
		public void MoveLast() {
			MoveLast(false);
		}

		private void MoveLast(bool isInternalCall) {
			if(!CheckBrowseMode()) return; 
			CheckRowListCreated();
			// Starting the backward search at rows.Count, one past the end, gives the last visible
			// row in the list.
			int lastIndex = GetPrevVisibleIndex(rows.Count);
			if(lastIndex >= 0) {
				Row prevFocusedRow = FocusedRow;
				if(!this.BehaviorOptions.FixedPageNavigation) {
					int newfirstVisibleIndex = lastIndex;
					// Steps back PageSize - 1 rows so the last row ends a full page. With PageSize
					// 0 or 1 the loop does not run, and the last row becomes the first visible
					// row.
					for(int i = 0; i < PageSize - 1 && newfirstVisibleIndex > 0; i++) {
						newfirstVisibleIndex = GetPrevVisibleIndex(newfirstVisibleIndex);
					}
					if(newfirstVisibleIndex >= 0) FirstVisibleRow = rows[newfirstVisibleIndex];
				} else {
					// Fixed paging starts the view at the first row of the last page: PageCount 5
					// and PageSize 10 give absolute visible index 40.
					FirstVisibleRow = rows[GetRowIndexByAbsoluteVisibleIndex((PageCount - 1) * PageSize)];
				}
				FocusedRow = rows[lastIndex];
				if(IsMultiSelect()) {
					if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
					if(!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
					if(isInternalCall && ShiftPressed()) {
						while(prevFocusedRow != null && prevFocusedRow != FocusedRow) {
							int prevIndex = GetNextVisibleIndex(prevFocusedRow.Index);
							if(prevIndex >= 0) {
								prevFocusedRow = rows[prevIndex];
								prevFocusedRow.Selected = true;
							} else {
								prevFocusedRow = null;
							}
						}
					}
				}
				ResetControlsCreated();
			}
		}

		private void SetFocusedColumnIndex(int columnIndex) {
			if(AutoGenerateColumns) {
				focusedColumnIndex = columnIndex;
			} else {
				FocusedColumn = Columns[columnIndex];
			}
		}

		/// <summary>
		/// <para>Moves the focused row indicator to the specified row.
		/// </para>
		/// </summary>
		private void MoveTo(Row row, int columnIndex) {
			// The KeepExistingRows flag is switched on for the whole move. The finally block puts
			// back its previous value on every exit, the early return included.
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				// CheckBrowseMode may post or cancel a pending edit first; if that leaves the grid
				// out of browse mode, the move is abandoned.
				if(!CheckBrowseMode() || row == null) return;
				Row prevFocusedRow = FocusedRow;
				FocusedRow = row;
				if(row.Level == GroupColumns.Count && columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
				if(IsMultiSelect()) {
					if(!ShiftPressed() && !CtrlPressed()) ClearSelection();
					// Without Shift, a click toggles the row's selection. Combined with the clear
					// above, a plain click on an already selected row also deselects it.
					if(!ShiftPressed()) FocusedRow.Selected = !FocusedRow.Selected;
					if(ShiftPressed()) {
						// The walk direction comes from comparing list indexes. With no previous
						// focused row, isNextRow is false and the loop does not run.
						bool isNextRow = prevFocusedRow != null && FocusedRow.Index > prevFocusedRow.Index;
						while(prevFocusedRow != null && prevFocusedRow != FocusedRow) {
							int prevIndex = isNextRow ? GetNextVisibleIndex(prevFocusedRow.Index) : GetPrevVisibleIndex(prevFocusedRow.Index);
							if(prevIndex >= 0) {
								prevFocusedRow = rows[prevIndex];
								prevFocusedRow.Selected = true;
							} else {
								prevFocusedRow = null;
							}
						}
					}
				}
				ResetControlsCreated();
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}

		#endregion


		#region Data modification

		/// <summary>
		/// A row counts as empty when it has no child rows: it is the last row, its index is out of
		/// range, or the next row's level is not deeper than its own.
		/// </summary>
		private bool IsRowEmpty(int rowIndex) {
			CheckRowListCreated();
			if(rowIndex < 0 || rowIndex >= rows.Count - 1 || rows[rowIndex + 1].Level <= rows[rowIndex].Level) return true;
			return false;
		}

		/// <summary>
		/// Removes a row and returns where the focused index should now point. If the removal
		/// leaves the parent group row with no children, the parent is removed too, and this goes
		/// on up the tree. For example, with [group 0, data 1] and index 1 focused, removing index
		/// 1 moves the focus to 0, then group 0 becomes empty and is removed, and the result is -1.
		/// </summary>
		private int DestroyRowRecursive(int rowIndex, int currentFocusedIndex) {
			CheckRowListCreated();
			int parent = GetRowParent(rowIndex);
			int res = currentFocusedIndex;
			if(res == rowIndex) res = FindNextFocusedRow(res);
			if(res > rowIndex) res--;
			if(rows[rowIndex].Visible) visibleCount--;
			rows.RemoveAt(rowIndex);
			if(parent >= 0 && IsRowEmpty(parent)) res = DestroyRowRecursive(parent, res);
			return res;
		}

		/// <summary>
		/// Looks forward for the next visible row. If none is found, it looks backward from the row
		/// before the current one. It returns -1 when no other row is visible.
		/// </summary>
		private int FindNextFocusedRow(int currentFocusedIndex) {
			int i = currentFocusedIndex + 1;
			while(i < rows.Count && !rows[i].Visible) i++;
			if(i >= rows.Count) {
				i = currentFocusedIndex - 1;
				while(i >= 0 && !rows[i].Visible) i--;
			}
			return i;
		}

		/// <summary>
		/// Restripes rows from startIndex to the end by list position, so index 4 is Even and index
		/// 5 is Odd. Inserts and removals shift every later row, which is why the stripes must be
		/// redone.
		/// </summary>
		private void CorrectEvenOdd(int startIndex) {
			for(int i = startIndex; i < rows.Count; i++) {
				rows[i].SetEvenOdd(i % 2 == 0 ? EvenOdd.Even : EvenOdd.Odd);
			}
		}

		#region start edit

		protected override bool DataCtrlr_BeforeStartEdit(DataControllerRow dataControllerRow) {
			CheckRowListCreated();
			Row row = GetRowByDataControllerRow(dataControllerRow);
			Column firstEditColumn = null;
			// An out-of-range focusedColumnIndex passes a null first edit column to the event.
			if(focusedColumnIndex >= 0 && focusedColumnIndex < columns.Count) firstEditColumn = columns[focusedColumnIndex];
			BeforeStartEditCommandEventArgs e = new BeforeStartEditCommandEventArgs(StartEditRowCommandName, row, row.DataControllerRow, GetItemByRow(row, false), firstEditColumn, false);
			OnBeforeStartEditCommand(ref e);
			// Returning false tells the DataController not to start editing, once a handler has
			// set Cancel.
			return !e.Cancel;
		}

		protected override void DataCtrlr_DoStartEdit() {
			// Brings the grid's FocusedRow in line with the row the DataController has just put
			// into edit.
			FocusedRow = GetRowByDataControllerRow(DataController.FocusedRow);
			ResetControlsCreated();
		}

		private void SendEmptyStartEditEvent() {
			// Raised with no row and with Cancel already set, so handlers still hear about a
			// start-edit request that has no target row.
			BeforeStartEditCommandEventArgs e = new BeforeStartEditCommandEventArgs(StartEditRowCommandName, null, null, null, null, false);
			e.Cancel = true;
			OnBeforeStartEditCommand(ref e);
		}

		public void StartEdit(Row row, int columnIndex) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				// Read-only grids, disallowed editing, or a pending edit that cannot be closed all
				// end the call without starting an edit.
				if(ReadOnly || !this.BehaviorOptions.AllowEdit || !CheckBrowseMode()) return;
				if(row == null) {  
					SendEmptyStartEditEvent();
					return;
				}
				if(columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
				DataController.StartEdit(row.DataControllerRow);
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}

		public void StartEdit() {
			StartEdit(FocusedRow, -1);
		}

		private void DataController_StartEditCommand(object source, DataControllerCommandEventArgs e) {
			Row row = GetRowByDataControllerRow(e.DataControllerRow);
			RowCommandEventArgs be = new RowCommandEventArgs(e.CommandName, row, e.DataControllerRow, GetItemByRow(row, true), false, e.RebindingNeeded);
			OnStartEditCommand(be);
			// Copies the handler's RebindingNeeded back so the DataController can see whether a
			// rebind was asked for.
			e.RebindingNeeded = be.RebindingNeeded;
		}

		#endregion

		#region new row

		protected override bool DataCtrlr_BeforeNewRow(DataControllerRow dataControllerRow, bool append) {
			CheckRowListCreated();
			Row row = GetRowByDataControllerRow(dataControllerRow);
			// Insert and append raise the same event with different command names. A null row, as
			// with append, gives null data and item arguments.
			BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(!append ? InsertRowCommandName : AppendRowCommandName, row, row != null ? row.DataControllerRow : null, GetItemByRow(row, false), false);
			OnBeforeNewRowCommand(ref e);
			return !e.Cancel;
		}

		private void InsertNewRowToList(Row sampleRow, DataControllerRow newDataControllerRow, bool append) {
			ClearSelection();
			// Appending, or having no sample row, puts the new row at the end of the list;
			// otherwise it takes the sample row's position.
			int insertRowIndex = sampleRow != null && !append ? sampleRow.Index : rows.Count;
			Row newRow = GetRowByDataControllerRow(newDataControllerRow);
			// A row that already exists for this data row is not added again; only its current
			// index is used.
			if(newRow == null) {
				newRow = new Row(this, newDataControllerRow, false, EvenOdd.Undefined);
				rows.AddAt(insertRowIndex, newRow);
				// New rows get the deepest level, so they are data rows. They start visible and
				// selected, and the visible count and stripes are updated.
				newRow.SetLevel(GroupColumns.Count);
				newRow.SetKeyValue(null);
				newRow.SetVisible(true);
				newRow.InternalSetSelected(true);
				visibleCount++;
				CorrectEvenOdd(insertRowIndex);
			} else {
				insertRowIndex = newRow.Index;
			}
			int parent = GetRowParent(insertRowIndex);
			int updateStartRow = insertRowIndex; 
			// Climbs the parent group rows. Each group row at level L gives the new data row its
			// value for group column L, and the group row is expanded so the new row can be seen.
			while(parent >= 0) {
				newRow.DataControllerRow[GroupColumns[rows[parent].Level].DataControllerColumn.Name] = rows[parent].DataControllerRow[GroupColumns[rows[parent].Level].DataControllerColumn.Name];
				rows[parent].InternalSetExpanded(true);
				updateStartRow = parent;
				parent = GetRowParent(parent);
			}
			// updateStartRow ends on the topmost ancestor, so visibility is refreshed for the
			// whole branch that holds the new row.
			ChangeRowsVisibility(rows[updateStartRow], true);
			// In insert mode the focus jumps to the new row; otherwise the focused index is moved
			// down by one if the insert pushed the focused row down.
			if(Utils.IsInsertMode(DataMode)) {
				focusedIndex = insertRowIndex;
			} else if(focusedIndex >= insertRowIndex) {
				focusedIndex++;
			}
		}

		protected override void DataCtrlr_DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) {
			// Row list changes are skipped during data binding.
			if(inDataBinding) return;
			inDoNewRow = true;
			CheckRowListCreated();
			// The sample row is the row being inserted before, or the last row when appending. Its
			// level and key are saved in restoredSampleRow.
			Row sampleRow = !append ? GetRowByDataControllerRow(beforeRow) : (rows.Count > 0 ? rows[rows.Count - 1] : null);
			if(sampleRow != null) restoredSampleRow = CreateWritableRow(sampleRow);
			InsertNewRowToList(sampleRow, newRow, append);
			inDoNewRow = false;
		}

		protected override void DataCtrlr_DoNewRow(bool append) {
			Navigators_RecordCountChanged();
			ResetControlsCreated();
		}

		public void NewRow(Row beforeRow, bool append) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				// Insert and append are allowed separately through AllowInsert and AllowAppend.
				if(ReadOnly || (!append && !this.BehaviorOptions.AllowInsert) || (append && !this.BehaviorOptions.AllowAppend) || !CheckBrowseMode()) return;
				DataController.NewRow(beforeRow != null ? beforeRow.DataControllerRow : null, append);
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}

		public void NewRow(bool append) {
			NewRow(null, append);
		}

		private void DataController_NewRowCommand(object source, DataControllerCommandEventArgs e) {
			Row row = GetRowByDataControllerRow(e.DataControllerRow);
			RowCommandEventArgs be = new RowCommandEventArgs(e.CommandName, row, e.DataControllerRow, GetItemByRow(row, true), false, e.RebindingNeeded);
			OnNewRowCommand(be);
			e.RebindingNeeded = be.RebindingNeeded;
		}

		#endregion

		#region cancel

		protected override bool DataCtrlr_BeforeCancel() {
			CheckRowListCreated();
			// When the grid has lost its focused row, the DataController is told first, and the
			// event then gets a null row.
			if(cantFindFocusedRow) DataController.SetCantRestoreFocusedRow();
			Row cancelRow = DataController.CantRestoreFocusedRow ? null : FocusedRow;
			// The command name depends on whether a new row (DataMode.New) or an existing row is
			// being cancelled.
			BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DataMode == DataMode.New ? CancelNewRowCommandName : CancelEditRowCommandName, cancelRow, cancelRow != null ? cancelRow.DataControllerRow : null, GetItemByRow(cancelRow, false), false);
			OnBeforeCancelCommand(ref e);
			return !e.Cancel;
		}

		protected override void DataCtrlr_DoCancel() {
			// Navigators are told the record count changed only when DataMode is an insert mode.
			if(Utils.IsInsertMode(DataMode)) Navigators_RecordCountChanged();
			ResetControlsCreated();
		}

		public void CancelEdit() {
			CheckRowListCreated();
			DataController.CancelEdit();
		}

		#endregion


		/// <summary>
		/// Builds a detached Row with no owner and no data row, holding only level and key, so it
		/// stays valid after the row list is rebuilt.
		/// </summary>
		private Row CreateWritableRow(Row row) {
			Row result = new Row(null, null, false, EvenOdd.Undefined);
			result.SetLevel(row.Level);
			result.SetKeyValue(row.KeyValue);
			return result;
		}

		/// <summary>
		/// A null row returns null without building controls. Otherwise it builds the controls and
		/// scans the rendered table rows for the ASPxGridItem whose RowID matches CreateRowID(row).
		/// </summary>
		private ASPxGridItem GetItemByRow(Row row, bool keepItems) {
			if(row != null) {
				CheckControlsCreated(keepItems);
				string id = CreateRowID(row);
				for(int i = 0; i < rowsTable.Rows.Count; i++) {
					TableRow tableRow = rowsTable.Rows[i];
					if((tableRow is ASPxGridItem) && ((ASPxGridItem)tableRow).RowID == id) {
						return (ASPxGridItem) tableRow;
					}
				}
			}
			return null;
		}

		#region update

		protected override bool DataCtrlr_BeforeUpdate() {
			CheckRowListCreated();
			if(cantFindFocusedRow) DataController.SetCantRestoreFocusedRow();
			Row updateRow = DataController.CantRestoreFocusedRow ? null : FocusedRow;
			// Edit mode posts as an edit; any other mode posts as a new row.
			BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DataMode == DataMode.Edit ? PostEditRowCommandName : PostNewRowCommandName, updateRow, updateRow != null ? updateRow.DataControllerRow : null, GetItemByRow(updateRow, false), false);
			OnBeforeUpdateCommand(ref e);
			return !e.Cancel;
		}

		protected override void DataCtrlr_DoUpdate() {
			// The key is refreshed from the data row and then saved in a detached copy, because
			// ResetRowListCreated drops the current Row objects.
			FocusedRow.SetKeyValue(FocusedRow.DataControllerRow.KeyValue);
			restoredFocusedRow = CreateWritableRow(FocusedRow);
			ResetRowListCreated();
		}

		/// <summary>
		/// Skips non-bound and read-only columns. When the item is rendered, a handled GetEditValue
		/// event wins over the editor's value. Without a rendered item, the column's stored edit
		/// value is used. Template columns that no handler answers are left as they are.
		/// </summary>
		protected override void DataCtrlr_StoreEditValues() {
			ASPxGridItem item = GetItemByRow(FocusedRow, false);
			for(int i = 0; i < internalColumns.Count; i++) {
				BoundColumn column = internalColumns[i] as BoundColumn;
				if(column == null || column.IsReadOnlyCore()) continue;
				object newValue = null;
				bool contained = false;
				if(item != null) {
					GetCellValueEventArgs e = new GetCellValueEventArgs(item, FocusedRow, column);
					OnGetEditValue(ref e);
					if(e.Handled) {
						newValue = e.Value;
						contained = true;
					} else {
						if(column.GetEditItemTemplateCore() == null) {
							newValue = column.GetEditor(item).Value;
							contained = true;
						}
					}
				} else {
					if(column.GetEditItemTemplateCore() == null) {
						newValue = column.GetEditValueCore();
						contained = true;
					}
				}
				// Values are parsed with the column's EditFormatString as they are written into
				// the data row.
				if(contained && FocusedRow != null) FocusedRow.DataControllerRow.SetEditValue(column.DataControllerColumn.Index, newValue, column.EditFormatString);
			}
		}

		/// <summary>
		/// Every eligible column is validated even after one fails, so each editor gets its
		/// possibly changed value back. The result is false if any handler set Cancel.
		/// </summary>
		protected override bool DataCtrlr_ValidateEditValues() {
			bool noError = true;
			ASPxGridItem item = GetItemByRow(FocusedRow, false);
			for(int i = 0; i < internalColumns.Count; i++) {
				BoundColumn column = internalColumns[i] as BoundColumn;
				if(column == null || !column.ContainEditorCore() || column.IsReadOnlyCore() || column.GetEditItemTemplateCore() != null) continue;
				object newValue = item != null ? column.GetEditor(item).Value : column.GetEditValueCore();
				ValidateColumnValueEventArgs e = new ValidateColumnValueEventArgs(item, column, newValue);
				OnValidateColumnValue(ref e);
				// The value from the event is written back whether or not validation failed.
				if(item != null)
					column.GetEditor(item).Value = e.Value;
				else
					column.SetEditValueCore(e.Value);
				if(e.Cancel) noError = false;
			}
			return noError;
		}

		public void PostChanges() {
			CheckRowListCreated();
			// Only edit modes have anything to post. The column set is built first if it does not
			// exist yet.
			if(Utils.IsEditMode(DataMode)) {
				if (!columnSetCreated)
					CreateColumnSet(true);
				
				DataController.PostChanges();
			}
		}

		#endregion


		internal bool CheckBrowseMode() {
			// Any pending edit is cancelled or posted according to CancelChanges. KeepEditing
			// marks editing to be turned back on later.
			if(DataMode != DataMode.Browse && !skipCheckBrowseMode) {
				if(this.BehaviorOptions.CancelChanges) CancelEdit();
				else PostChanges();
				if(this.BehaviorOptions.KeepEditing) activateEditing = true;
			}
			// Returns false when posting or cancelling left the grid outside browse mode. While
			// skipCheckBrowseMode is set, it returns true and touches nothing.
			return DataMode == DataMode.Browse || skipCheckBrowseMode;
		}

		private void DataController_FetchingRows(object source, EventArgs e) {
			OnFetchingRows(e);
		}

		#region update command

		private void DataController_UpdateCommand(object source, DataControllerCommandEventArgs e) {
			// During a batch update there is no single row, so the row and item lookups are
			// skipped and both reach the handler as null.
			inDataSynchronization = e.BatchUpdate;
			Row row = null;
			ASPxGridItem item = null;
			if(!e.BatchUpdate) {
				row = GetRowByDataControllerRow(e.DataControllerRow);
				item = GetItemByRow(row, true);
			}
			RowCommandEventArgs be = new RowCommandEventArgs(e.CommandName, row, e.DataControllerRow, item, e.BatchUpdate, e.RebindingNeeded);
			OnUpdateCommand(be);
			e.RebindingNeeded = be.RebindingNeeded;
			// Unlike start-edit and new-row commands, update and delete also pass the handler's
			// Cancel back to the DataController.
			e.Cancel = be.Cancel;
			inDataSynchronization = false;
		}

		private void DataController_CancelCommand(object source, DataControllerCommandEventArgs e) {
			Row row = GetRowByDataControllerRow(e.DataControllerRow);
			RowCommandEventArgs be = new RowCommandEventArgs(e.CommandName, row, e.DataControllerRow, GetItemByRow(row, true), false, e.RebindingNeeded);
			OnCancelCommand(be);
			e.RebindingNeeded = be.RebindingNeeded;
		}

		#endregion

		#region delete row

		protected override bool DataCtrlr_BeforeDeleteRow(DataControllerRow dataControllerRow) {
			CheckRowListCreated();
			if(cantFindFocusedRow) DataController.SetCantRestoreFocusedRow();
			Row row = GetRowByDataControllerRow(dataControllerRow);
			// When the focused row cannot be restored, the event gets no row.
			if(row == FocusedRow && DataController.CantRestoreFocusedRow) row = null;
			BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DeleteRowCommandName, row, row != null ? row.DataControllerRow : null, GetItemByRow(row, false), false);
			OnBeforeDeleteCommand(ref e);
			return !e.Cancel;
		}

		protected override void DataCtrlr_DoDeleteRow(DataControllerRow dataControllerRow) {
			Navigators_RecordCountChanged();
		}

		protected override void DataCtrlr_RemoveRowInternal(DataControllerRow dataControllerRow) {
			// Lets FocusedRow and FirstVisibleRow change during removal without CheckBrowseMode
			// posting or cancelling edits. The finally block clears the flag again.
			skipCheckBrowseMode = true;
			try {
				// Kept so DataController_DeleteCommand can report the row after it has left the
				// list.
				deletedRow = GetRowByDataControllerRow(dataControllerRow);
				int newFocusedIndex = DestroyRowRecursive(deletedRow.Index, focusedIndex);
				// The focused index is cleared before FocusedRow is set, because the old index may
				// no longer point at a row.
				focusedIndex = -1;
				if(newFocusedIndex >= 0) {
					FocusedRow = rows[newFocusedIndex];
					// The whole list is restriped because the removal may have taken out several
					// rows, including parent groups.
					CorrectEvenOdd(0);
					if(IsMultiSelect()) FocusedRow.Selected = true;
				} else {
					// No visible rows are left, so focus and scroll position are cleared.
					FirstVisibleRow = null;
					FocusedRow = null;
				}
				ResetControlsCreated();
			} finally {
				skipCheckBrowseMode = false;
			}
		}

		private void SendEmptyDeleteEvent() {
			BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DeleteRowCommandName, null, null, null, false);
			e.Cancel = true;
			OnBeforeDeleteCommand(ref e);
		}

		public void DeleteRow(Row row) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if(ReadOnly || !this.BehaviorOptions.AllowDelete || !CheckBrowseMode()) return;
				CheckRowListCreated();
				if(row == null) {  
					SendEmptyDeleteEvent();
					return;
				}
				// Only data rows are deleted; a focused group row is ignored without any event.
				if(row.Level == GroupColumns.Count)
					DataController.DeleteRow(row.DataControllerRow);
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}

		public void DeleteRow() {
			DeleteRow(FocusedRow);
		}


		private void DataController_DeleteCommand(object source, DataControllerCommandEventArgs e) {
			inDataSynchronization = e.BatchUpdate;
			Row row = null;
			ASPxGridItem item = null;
			if(!e.BatchUpdate) {
				// Uses deletedRow saved during removal, because the data row no longer has a
				// matching entry in the row list.
				row = deletedRow;
				item = GetItemByRow(row, true);
			}
			RowCommandEventArgs be = new RowCommandEventArgs(e.CommandName, row, e.DataControllerRow, item, e.BatchUpdate, e.RebindingNeeded);
			OnDeleteCommand(be);
			e.RebindingNeeded = be.RebindingNeeded;
			e.Cancel = be.Cancel;
			inDataSynchronization = false;
		}
		#endregion

		#endregion

		#region datacontroller events

		private void DataController_InitializeNewDataSourceItem(object source, DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventArgs be = new InitializeNewDataSourceItemEventArgs(e.NewDataSourceItem, e.ReadOnly);
			OnInitializeNewDataSourceItem(ref be);
			// A read-only item keeps the DataController's original object; a handler's replacement
			// is only taken when ReadOnly is false.
			if(!be.ReadOnly) e.NewDataSourceItem = be.NewDataSourceItem;
		}

		private void DataController_GetNewKeyValue(object source, DevExpress.Web.ASPxDataControls.GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventArgs be = new GetNewKeyValueEventArgs(e.KeyValue);
			OnGetNewKeyValue(ref be);
			e.KeyValue = be.KeyValue;
		}

		private void DataController_StartBatchUpdate(object source, EventArgs e) {
			OnStartBatchUpdate(e);
		}

		private void DataController_CompleteBatchUpdate(object source, EventArgs e) {
			OnCompleteBatchUpdate(e);
		}

		#endregion

		/// <summary>
		/// Parses a row ID into a detached Row with only level and key. With four parts, level and
		/// key come from parts 2 and 3; with other counts, from parts 0 and 1. An empty identifier
		/// or a negative level gives null.
		/// </summary>
		private Row EmulateRowByVisibleID(string rowIdentifier) {
			if(rowIdentifier != "") {
				string[] parsedKey = Utils.SplitString(rowIdentifier, IdDelimiter);
				int offset = parsedKey.Length == 4 ? 2 : 0;
				int level = Utils.ParseInt(parsedKey[offset]);
				if(level >= 0) {
					Row res = new Row(null, null, false, EvenOdd.Undefined);
					res.SetLevel(level);
					res.SetKeyValue(parsedKey[1 + offset]);
					return res;
				}
			}
			return null;
		}

		/// <summary>
		/// A linear scan for the first row that CheckRowsEqual matches to the parsed ID; returns -1
		/// when nothing matches.
		/// </summary>
		private int FindRowIndexByVisibleID(string rowIdentifier) {
			CheckRowListCreated();
			Row emRow = EmulateRowByVisibleID(rowIdentifier);
			if(emRow != null) {
				for(int i = 0; i < rows.Count; i++) {
					if(CheckRowsEqual(rows[i], emRow, true)) return i;
				}
			}
			return -1;
		}

		#region Helper Props

		private void SetPageSize(int value) {
			// Negative sizes are clamped to 0. The loops above treat 0 as having no page limit.
			if(value < 0) value = 0;
			if(PageSize == value || !CheckBrowseMode()) return;
			PageSizeEventArgs e = new PageSizeEventArgs(value);
			OnPageSizeChanging(ref e);
			if(e.Cancel) return;
			// A size of 12 is stored as null in view state; any other size is stored as its
			// number.
			if(value != 12) {
				this.ViewState["PageSize"] = value;
			} else {
				this.ViewState["PageSize"] = null;
			}
			if(IsBound && rows != null) {
				int lastIndex = GetLastVisibleIndex(firstVisibleIndex);
				// Pulls the focus back to the last visible row if the new page size leaves it off
				// the page.
				if(focusedIndex > lastIndex) 
					FocusedRow = rows[lastIndex];
			}
			// A positive page size turns off client-side expanding.
			if(value > 0) this.BehaviorOptions.ClientSideExpanding = false;
			Navigators_PageSizeChanged();
			ResetControlsCreated();
		}

		#endregion

		/// <summary>
		/// <para>Searches for a row that contains the specified column value, and starts with (or begins from) the specified row.
		/// <para>Here, the column is the grid's column to be searched, the val parameter is the searched value, the convertToString parameter indicates whether a value should be converted to string, the partial parameter specifies whether a full or partial match should be enforced (default value false), ignoreCase specifies whether case should be ignored (default value is false), the searchForward parameter specifies whether the search should be carried out forward (default value true), the findNext parameter indicates whether to continue a previous search or begin a new search (default value false) and, finally, the cycle parameter specifies whether to finish a search upon reaching the last item (default value true).
		/// </para>
		/// </para>
		/// </summary>
		/// <param name="column">Column to be searched.</param>
		/// <param name="val">Searched value.</param>
		/// <param name="convertToString">Indicates whether a value should be converted to string.</param>
		/// <param name="partial">Specifies whether a full or partial match should be enforced.</param>
		/// <param name="ignoreCase">Specifies whether a case should be ignored.</param>
		/// <param name="searchForward">Specifies whether a search should be carried out forward.</param>
		/// <param name="restart">Indicates whether a previous search should be continued or a new search should be started.</param>
		/// <param name="cycle">Specifies whether to reach the last item and then start searching from the first item or stop searching at the last item.</param>
		[Obsolete("Don't use the SearchRow(Column, object, Row, bool, bool, bool, bool, bool, bool, bool) method; use the following overload instead: SearchRow(Column, object, Row, bool, PartialSearchMode, bool, bool, bool, bool)")]
		public Row SearchRow(Column column, object val, bool convertToString, bool partial, bool ignoreCase, bool searchForward, bool restart, bool findNext, bool cycle) {
			// Restart starts at the first row, or null when there are no rows; otherwise the
			// search starts at the focused row. Partial matches become BeginsWith, and non-partial
			// searches use PartialSearchMode.None.
			Row startRow = restart ? ((rows != null && rows.Count > 0)? rows[0] : null ) : FocusedRow;
			return SearchRow(column, val, startRow, convertToString, partial ? PartialSearchMode.BeginsWith : PartialSearchMode.None, ignoreCase, searchForward, findNext, cycle);
		}

	}
}
