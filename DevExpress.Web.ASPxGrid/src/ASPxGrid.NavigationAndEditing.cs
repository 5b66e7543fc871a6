/*
 * Implements the grid's row navigation, keyboard and mouse selection, row editing, paging and UI
 * event dispatch on top of a flat rows list. In that list each group row comes before its
 * children, which have a greater Level; a data row's Level equals GroupColumns.Count.
 * firstVisibleIndex (the top row of the current page) and focusedIndex (the focused row) are both
 * list indexes, and the helpers here convert them to and from positions among visible rows.
 * Navigation and edit entry points call CheckBrowseMode, which ends any pending edit, and
 * CheckRowListCreated before reading rows. Edits are passed to the DataController, whose events
 * come back through the DataController_* handlers and are raised again as grid events carrying the
 * grid Row and its rendered item.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Security.Permissions;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxGrid.Design;
using System.Windows.Forms;
using System.Security.Principal;

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner,
		IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {

		#region Methods
		/// <summary>
		/// Maps a position on the current page to a row index by stepping visibleIndex times from
		/// firstVisibleIndex with GetNextVisibleIndex, but never past the page's last visible row.
		/// A position beyond the page therefore clamps to that last row, and -1 comes back when
		/// there is no first visible row or the position is negative.
		/// </summary>
		internal int GetRowIndexByVisibleIndex(int visibleIndex) {
			if (firstVisibleIndex >= 0 && visibleIndex >= 0) {
				int tempIndex = firstVisibleIndex;
				for (int i = 0, last = GetLastVisibleIndex(firstVisibleIndex); i < visibleIndex && tempIndex < last; tempIndex = GetNextVisibleIndex(tempIndex), i++) { }
				return tempIndex;
			}
			return -1;
		}
		/// <summary>
		/// Counts the visible rows in rows[0..rowIndex], starting from -1, so the result is the
		/// zero-based position among all visible rows. For example, visibility [true, false, true]
		/// with rowIndex 2 gives 1. If the row itself is hidden, the result is the position of the
		/// nearest visible row before it.
		/// </summary>
		internal int GetAbsoluteVisibleIndexByRowIndex(int rowIndex) {
			int visibleIndex = -1;
			for (int i = 0; i < rows.Count && i <= rowIndex; i++) {
				if (rows[i].Visible) visibleIndex++;
			}
			return visibleIndex;
		}
		/// <summary>
		/// Inverse of GetRowIndexByVisibleIndex: walks the current page from firstVisibleIndex and
		/// returns how many steps it took to reach rowIndex. It returns -1 when the row is not one
		/// of the visible rows on that page.
		/// </summary>
		internal int GetVisibleIndexByRowIndex(int rowIndex) {
			if (firstVisibleIndex >= 0 && rowIndex >= 0) {
				int visibleIndex = firstVisibleIndex;
				int index = 0;
				int last = GetLastVisibleIndex(firstVisibleIndex);
				while (visibleIndex >= 0 && visibleIndex <= last) {
					if (visibleIndex == rowIndex)
						return index;
					visibleIndex = GetNextVisibleIndex(visibleIndex);
					index++;
				}
			}
			return -1;
		}
		public Column ColumnByFieldName(string fieldName) {
			return Columns.ColumnByFieldName(fieldName);
		}

		#region INavigation implementation
		/// <summary>
		/// The public overloads pass isInternalCall = false, so Shift and Ctrl are ignored: the
		/// selection is always reset to just the newly focused row.
		/// </summary>
		public void MoveFirst() {
			MoveFirst(false);
		}
		/// <summary>
		/// With multi-select on, an internal call (from keyboard handling) and Shift held selects
		/// every visible row from the previously focused row back to row 0. With Ctrl held, focus
		/// moves and the selection is left as it was.
		/// </summary>
		private void MoveFirst(bool isInternalCall) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				if (rows.Count > 0) {
					Row previousRow = FocusedRow;
					FirstVisibleRow = rows[0];
					FocusedRow = rows[0];
					if (IsMultiSelect()) {
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
						// The walk moves to the preceding visible row and then selects it,
						// stopping when it reaches the new focused row or runs out of rows.
						if (isInternalCall && ShiftPressed()) {
							while (previousRow != null && previousRow != FocusedRow) {
								int previousRowIndex = GetPrevVisibleIndex(previousRow.Index);
								if (previousRowIndex >= 0) {
									previousRow = rows[previousRowIndex];
									previousRow.Selected = true;
								} else
									previousRow = null;
							}
						}
					}
				}
				ResetControlsCreated();
			}
		}
		public void MovePrev() {
			MovePrev(false, -1);
		}
		/// <summary>
		/// columnIndex &gt;= 0 also moves the focused column, but only when the new row is a data
		/// row, not a group row.
		/// </summary>
		private void MovePrev(bool isInternalCall, int columnIndex) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				if (firstVisibleIndex >= 0 && focusedIndex >= 0) {
					int newFocusedIndex = GetPrevVisibleIndex(focusedIndex);
					if (newFocusedIndex >= 0) {
						// Focus has left the top of the page. Without FixedPageNavigation the page
						// scrolls back so the new focused row is on top. With it, the page jumps a
						// whole page: for PageSize 10 and CurrentPageIndex 3, the top row becomes
						// the row at absolute visible index 20.
						if (newFocusedIndex < firstVisibleIndex)
							FirstVisibleRow = rows[!BehaviorOptions.FixedPageNavigation ? 
											newFocusedIndex : 
											GetRowIndexByAbsoluteVisibleIndex((CurrentPageIndex - 1) * PageSize)];
						FocusedRow = rows[newFocusedIndex];
						if (FocusedRow.Level == GroupColumns.Count && columnIndex >= 0)
							SetFocusedColumnIndex(columnIndex);
						if (IsMultiSelect()) {
							if (!isInternalCall || (!CtrlPressed() && !ShiftPressed())) ClearSelection();
							// Unlike the clear above, this selects the row unless Ctrl is held
							// without Shift. Ctrl+arrow therefore only moves focus, and
							// Shift+arrow adds each row it passes to the selection.
							if (!isInternalCall || (!CtrlPressed() || ShiftPressed())) FocusedRow.Selected = true;
						}
					}
					ResetControlsCreated();
				}
			}
		}
		public void MoveNext() {
			MoveNext(false, -1);
		}
		/// <summary>
		/// Mirror of MovePrev, with the same rules for the focused column and for selection.
		/// </summary>
		private void MoveNext(bool isInternalCall, int columnIndex) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				if (firstVisibleIndex >= 0 && focusedIndex >= 0) {
					int newFocusedIndex = GetNextVisibleIndex(focusedIndex);
					if (newFocusedIndex >= 0) {
						// Focus has moved past the page's last visible row. The page either
						// scrolls down by one visible row or, with FixedPageNavigation, jumps to
						// the page whose first absolute visible index is (CurrentPageIndex + 1) *
						// PageSize.
						if (newFocusedIndex > GetLastVisibleIndex(firstVisibleIndex)) {
							if (!BehaviorOptions.FixedPageNavigation) {
								int newFirstVisibleIndex = GetNextVisibleIndex(firstVisibleIndex);
								if (newFirstVisibleIndex >= 0)
									FirstVisibleRow = rows[newFirstVisibleIndex];
							} else
								FirstVisibleRow = rows[GetRowIndexByAbsoluteVisibleIndex((CurrentPageIndex + 1) * PageSize)];
						}
						FocusedRow = rows[newFocusedIndex];
						if (FocusedRow.Level == GroupColumns.Count && columnIndex >= 0)
							SetFocusedColumnIndex(columnIndex);
						if (IsMultiSelect()) {
							if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
							if (!isInternalCall || (!CtrlPressed() || ShiftPressed())) FocusedRow.Selected = true;
						}
						ResetControlsCreated();
					}
				}
			}
		}
		public void MovePrevPage(){
			MovePrevPage(false);
		}
		/// <summary>
		/// Pages back while keeping the focused row at the same position on the page. For PageSize
		/// 10, if focus is the 4th visible row on the page, after the move it is the 4th visible
		/// row of the earlier page.
		/// </summary>
		private void MovePrevPage(bool isInternalCall) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				// A top row at index 0 is already the first page, so nothing happens.
				if (firstVisibleIndex > 0) {
					int focusedVisibleIndex = GetVisibleIndexByRowIndex(focusedIndex), n = firstVisibleIndex;
					// Steps back PageSize visible rows, stopping at row 0. When PageSize is 0 (no
					// paging), only the stop at row 0 ends the loop, so the page goes to the top.
					for (int i = 0; (i < PageSize || PageSize == 0) && n > 0; n = GetPrevVisibleIndex(n), i++) { }
					Row previousRow = FocusedRow;
					if (n >= 0)
						FirstVisibleRow = rows[n];
					// A page position of 0, or -1 when focus was not on the page, puts focus on
					// the new top row.
					if (focusedVisibleIndex > 0)
						FocusedRow = rows[GetRowIndexByVisibleIndex(focusedVisibleIndex)];
					else
						FocusedRow = FirstVisibleRow;
					if (IsMultiSelect()) {
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
						if (isInternalCall && ShiftPressed()) {
							while (previousRow != null && previousRow != FocusedRow) {
								int previousRowIndex = GetPrevVisibleIndex(previousRow.Index);
								if (previousRowIndex >= 0) {
									previousRow = rows[previousRowIndex];
									previousRow.Selected = true;
								} else
									previousRow = null;
							}
						}
					}
					ResetControlsCreated();
				}
			}
		}
		public void MoveNextPage() {
			MoveNextPage(false);
		}
		/// <summary>
		/// Pages forward and keeps the focused row's position on the page, as MovePrevPage does.
		/// Shift selection walks forward from the previously focused row.
		/// </summary>
		private void MoveNextPage(bool isInternalCall) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				if (firstVisibleIndex >= 0 && GetLastVisibleIndex(firstVisibleIndex) < rows.Count) {
					int focusedVisibleIndex = GetVisibleIndexByRowIndex(focusedIndex), n = firstVisibleIndex;
					// Steps forward PageSize visible rows. The loop also ends once n goes
					// negative, which always happens when PageSize is 0.
					for (int i = 0; (i < PageSize || PageSize == 0) && n >= 0; n = GetNextVisibleIndex(n), i++) { }
					Row previousRow = FocusedRow;
					// If the walk ended with a negative index, the page stays where it is, though
					// the focus and selection code below still runs.
					if (n >= 0)
						FirstVisibleRow = rows[n];
					if (focusedVisibleIndex > 0)
						FocusedRow = rows[GetRowIndexByVisibleIndex(focusedVisibleIndex)];
					else
						FocusedRow = FirstVisibleRow;
					if (IsMultiSelect()) {
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
						if (isInternalCall && ShiftPressed()) {
							while (previousRow != null && previousRow != FocusedRow) {
								int previousRowIndex = GetNextVisibleIndex(previousRow.Index);
								if (previousRowIndex >= 0) {
									previousRow = rows[previousRowIndex];
									previousRow.Selected = true;
								} else
									previousRow = null;
							}
						}
					}
					ResetControlsCreated();
				}
			}
		}
		public void MoveLast() {
			MoveLast(false);
		}
		/// <summary>
		/// Focuses the last visible row and shows it at the bottom of a page. With Shift on an
		/// internal call, every visible row from the old focus forward is selected.
		/// </summary>
		private void MoveLast(bool isInternalCall) {
			if (CheckBrowseMode()) {
				CheckRowListCreated();
				// Passing rows.Count gives the nearest visible row before the end of the list,
				// which is the last visible row.
				int n = GetPrevVisibleIndex(rows.Count);
				if (n >= 0) {
					Row previousRow = FocusedRow;
					if (!BehaviorOptions.FixedPageNavigation) {
						int k = n;
						// Steps back PageSize - 1 rows so the last row ends the page. For PageSize
						// 10 with all rows visible and last row 57, the page starts at 48.
						for (int i = 0; i < PageSize - 1 && k > 0; k = GetPrevVisibleIndex(k), i++) { }
						if (k >= 0) FirstVisibleRow = rows[k];
					} else
						FirstVisibleRow = rows[GetRowIndexByAbsoluteVisibleIndex((PageCount - 1) * PageSize)];
					FocusedRow = rows[n];
					if (IsMultiSelect()) {
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) ClearSelection();
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed())) FocusedRow.Selected = true;
						if (isInternalCall && ShiftPressed()) {
							while (previousRow != null && previousRow != FocusedRow) {
								int previousRowIndex = GetNextVisibleIndex(previousRow.Index);
								if (previousRowIndex >= 0) {
									previousRow = rows[previousRowIndex];
									previousRow.Selected = true;
								} else
									previousRow = null;
							}
						}
					}
					ResetControlsCreated();
				}
			}
		}
		#endregion INavigation implementation

		/// <summary>
		/// With AutoGenerateColumns the raw index is kept in focusedColumnIndex instead of being
		/// resolved through the Columns collection.
		/// </summary>
		private void SetFocusedColumnIndex(int columnIndex) {
			if(AutoGenerateColumns) focusedColumnIndex = columnIndex;
			else FocusedColumn = Columns[columnIndex];
		}

		/// <summary>
		/// Focuses a clicked row. Without modifiers the selection becomes just this row. Ctrl
		/// toggles this row and leaves the others as they are. Shift selects every visible row
		/// between the old focus and this row.
		/// </summary>
		private void MoveTo(Row row, int columnIndex) {
			CheckRowListCreated();
			// The old KeepExistingRows value is restored in finally, even if a handler throws.
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if (CheckBrowseMode() && row != null) {
					Row previousRow = FocusedRow;
					FocusedRow = row;
					if (row.Level == GroupColumns.Count && columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
					if (IsMultiSelect()) {
						if (!ShiftPressed() && !CtrlPressed()) ClearSelection();
						// When no modifier is held, the row is toggled after ClearSelection, so it
						// usually ends up selected. With Ctrl alone it flips its current state.
						if (!ShiftPressed()) FocusedRow.Selected = !FocusedRow.Selected;
						if (ShiftPressed()) {
							// The walk goes forward or backward depending on whether the clicked
							// row is after or before the old focus. Without an old focus there is
							// nothing to walk.
							bool forward = previousRow != null && FocusedRow.Index > previousRow.Index;
							while (previousRow != null && previousRow != FocusedRow) {
								int previousRowIndex = forward ? GetNextVisibleIndex(previousRow.Index) : GetPrevVisibleIndex(previousRow.Index);
								if (previousRowIndex >= 0) {
									previousRow = rows[previousRowIndex];
									previousRow.Selected = true;
								} else
									previousRow = null;
							}
						}
					}
					ResetControlsCreated();
				}
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}
		/// <summary>
		/// A row has children only when the next row in the list has a greater Level. So the last
		/// row, or an index out of range, counts as empty.
		/// </summary>
		private bool IsRowEmpty(int rowIndex) {
			CheckRowListCreated();
			if (rowIndex >= 0 && rowIndex < rows.Count - 1 && rows[rowIndex + 1].Level > rows[rowIndex].Level)
				return false;
			return true;
		}
		/// <summary>
		/// Removes a row and then, while a group row has lost its last child, removes that group
		/// row too, moving up one level each time. It returns the focused index adjusted for every
		/// removal.
		/// </summary>
		private int DestroyRowRecursive(int rowIndex, int currentFocusedIndex) {
			CheckRowListCreated();
			int parentRowIndex = GetRowParent(rowIndex);
			int newFocusedIndex = currentFocusedIndex;
			// If the focused row is the one being removed, focus goes to the nearest visible
			// neighbour, preferring a row after it.
			if (newFocusedIndex == rowIndex)
				newFocusedIndex = FindNextFocusedRow(newFocusedIndex);
			// Indexes after the removed row shift down by one. For example, focus 7 with row 5
			// removed becomes 6.
			if (newFocusedIndex > rowIndex)
				newFocusedIndex--;
			if (rows[rowIndex].Visible) visibleCount--;
			rows.RemoveAt(rowIndex);
			// The parent index was found before RemoveAt, and parents come before their children
			// in the list, so it is still valid here.
			if (parentRowIndex >= 0 && IsRowEmpty(parentRowIndex))
				newFocusedIndex = DestroyRowRecursive(parentRowIndex, newFocusedIndex);
			return newFocusedIndex;
		}
		/// <summary>
		/// Returns the nearest visible row after currentFocusedIndex, or if there is none, the
		/// nearest visible row before it, or -1. The caller still has the current row in the list,
		/// which is why it decrements a forward result afterwards.
		/// </summary>
		private int FindNextFocusedRow(int currentFocusedIndex) {
			int forwardIndex = currentFocusedIndex + 1;
			while (forwardIndex < rows.Count && !rows[forwardIndex].Visible) forwardIndex++;
			if (forwardIndex >= rows.Count) {
				int backwardIndex = currentFocusedIndex - 1;
				while (backwardIndex >= 0 && !rows[backwardIndex].Visible) backwardIndex--;
				return backwardIndex;
			} else
				return forwardIndex;
		}
		/// <summary>
		/// Recomputes the even/odd style from list position, not visible position, for every row
		/// from startIndex on. It is needed after an insert shifts the rows that follow.
		/// </summary>
		private void CorrectEvenOdd(int startIndex) {
			for (int i = startIndex; i < rows.Count; i++)
				rows[i].SetEvenOdd(i % 2 == 0 ? EvenOdd.Even : EvenOdd.Odd);
		}
		/// <summary>
		/// Raises BeforeStartEditCommand with no row and Cancel already set to true, so handlers
		/// see an edit request that has no row to edit.
		/// </summary>
		private void SendEmptyStartEditEvent() {
			BeforeStartEditCommandEventArgs eventArgs = new BeforeStartEditCommandEventArgs(StartEditRowCommandName, null, null, null, null, false);
			eventArgs.Cancel = true;
			OnBeforeStartEditCommand(ref eventArgs);
		}
		/// <summary>
		/// Editing needs the grid to be writable, AllowEdit to be set, and any pending edit to be
		/// finished first. A null row raises the empty event instead of starting an edit.
		/// </summary>
		public void StartEdit(Row row, int columnIndex) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if (!ReadOnly && BehaviorOptions.AllowEdit && CheckBrowseMode()) {
					// posting may have rebound the data controller's rows: the grid's rows are made anew from them
					SetKeepExistingRows(oldKeepExistingRows);
					CheckRowListCreated();
					SetKeepExistingRows(true);
					if (row == null) SendEmptyStartEditEvent();
					else {
						// The focused column is set before DataController.StartEdit, so it is
						// already in place when the edit begins.
						if (columnIndex >= 0) SetFocusedColumnIndex(columnIndex);
						DataController.StartEdit(row.DataControllerRow);
					}
				}
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}
		
		public void StartEdit() {
			StartEdit(FocusedRow, -1);
		}
		/// <summary>
		/// Inserts the grid Row for a new data controller row, or reuses the existing one. It is
		/// placed before sampleRow, or at the end when appending or when there is no sampleRow. It
		/// then makes the row's group branch visible and keeps focusedIndex pointing at the right
		/// row.
		/// </summary>
		private void InsertNewRowToList(Row sampleRow, DataControllerRow newDataControllerRow, bool append) {
			ClearSelection();
			int beginInsertIndex = (sampleRow != null && !append) ? sampleRow.Index : rows.Count;
			Row newRow = GetRowByDataControllerRow(newDataControllerRow);
			// The new row is a data row (Level = GroupColumns.Count) with a null key, visible and
			// selected. It adds to visibleCount, and the parity of the rows after it is
			// recomputed.
			if (newRow == null) {
				newRow = new Row(this, newDataControllerRow, false, EvenOdd.Undefined);
				rows.AddAt(beginInsertIndex, newRow);

				newRow.SetLevel(GroupColumns.Count);
				newRow.SetKeyValue(null);
				newRow.SetVisible(true);
				newRow.InternalSetSelected(true);
				visibleCount++;
				CorrectEvenOdd(beginInsertIndex);
			}
			else
				beginInsertIndex = newRow.Index;
			// For each ancestor group row, copy that group's field value into the new data row so
			// it belongs to the group, and expand the group. For groups Country then City, the
			// level-1 City row supplies City and the level-0 row supplies Country.
			int currentParentRowIndex = GetRowParent(beginInsertIndex);
			int lastCheckedIndex = beginInsertIndex;
			while (currentParentRowIndex >= 0) {
				newRow.DataControllerRow[GroupColumns[rows[currentParentRowIndex].Level].DataControllerColumn.DataField] = 
					rows[currentParentRowIndex].DataControllerRow[GroupColumns[rows[currentParentRowIndex].Level].DataControllerColumn.DataField];
				rows[currentParentRowIndex].InternalSetExpanded(true);
				lastCheckedIndex = currentParentRowIndex;
				currentParentRowIndex = GetRowParent(currentParentRowIndex);
			}
			// lastCheckedIndex ends on the outermost ancestor, or on the row itself if it has no
			// parent, so the whole branch down to the new row is shown.
			ChangeRowsVisibility(rows[lastCheckedIndex], true);
			// In insert mode focus moves to the new row. Otherwise a focused row at or after the
			// insertion point has shifted down by one, and the index follows it.
			if(Utils.IsInsertMode(DataMode))
				focusedIndex = beginInsertIndex;
			else {
				if(focusedIndex >= beginInsertIndex)
					focusedIndex++;
			}
		}
		/// <summary>
		/// Inserting before a row needs AllowInsert, and appending needs AllowAppend. The data
		/// controller does the work and reports back through its events.
		/// </summary>
		public void NewRow(Row beforeRow, bool append) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if (!ReadOnly && ((BehaviorOptions.AllowInsert && !append) || (BehaviorOptions.AllowAppend && append)) && CheckBrowseMode()) {
						DataController.NewRow(beforeRow != null ? beforeRow.DataControllerRow : null, append);
				}
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}
		public void NewRow(bool append) {
			NewRow(null, append);
		}
		/// <summary>
		/// Unlike the other edit methods, this does not check ReadOnly or the current mode before
		/// calling the data controller.
		/// </summary>
		public void CancelEdit() { 
			CheckRowListCreated();
			DataController.CancelEdit();
		}
		/// <summary>
		/// Builds a detached Row, with no grid and no data controller row, that carries only the
		/// source row's Level and KeyValue.
		/// </summary>
		private Row CreateWritableRow(Row row) {
			Row result = new Row(null, null, false, EvenOdd.Undefined);
			result.SetLevel(row.Level);
			result.SetKeyValue(row.KeyValue);
			return result;
		}
		/// <summary>
		/// Builds the rendered controls if needed, then scans the rendered table for the item whose
		/// RowID matches the row. It returns null when the row is not rendered, for example when it
		/// is on another page.
		/// </summary>
		private ASPxGridItem GetItemByRow(Row row, bool keepItems) {
			if (row != null) {
				CheckControlsCreated(keepItems);
				string rowID = CreateRowID(row, "");
				for (int i = 0; i < rowsTable.Rows.Count; i++) {
					TableRow tableRow = rowsTable.Rows[i];
					if (tableRow is ASPxGridItem && ((ASPxGridItem)tableRow).RowID == rowID)
						return ((ASPxGridItem)tableRow);
				}
			}
			return null;
		}
		/// <summary>
		/// Does nothing outside edit modes. The column set is created first if it has not been.
		/// </summary>
		public void PostChanges() {
			CheckRowListCreated();
			if(Utils.IsEditMode(DataMode)){
				if(!columnSetCreated) CreateColumnSet(true);
				DataController.PostChanges();
			}
		}
		/// <summary>
		/// While editing, the edit is ended by cancelling when CancelChanges is set and by posting
		/// otherwise, and KeepEditing makes editing resume later. The result is true only if the
		/// grid is now in Browse mode (or the check is skipped), so callers go on only when the
		/// edit really ended.
		/// </summary>
		protected internal bool CheckBrowseMode() {
			if (DataMode != DataMode.Browse && !skipCheckBrowseMode) {
				if (BehaviorOptions.CancelChanges) CancelEdit();
				else PostChanges();
				if (BehaviorOptions.KeepEditing) activateEditing = true;
			}
			// The mode is read again after posting, because a post that fails or is cancelled can
			// leave the grid in edit mode.
			return (DataMode == DataMode.Browse || skipCheckBrowseMode);
		}

		private void DataController_FetchingRows(object source, EventArgs e) {
			OnFetchingRows(e);
		}
		/// <summary>
		/// Raises the grid's UpdateCommand for a data controller update. During a batch update,
		/// inDataSynchronization is set and no row or item is looked up. RebindingNeeded and Cancel
		/// from the handler are copied back to the data controller's arguments.
		/// </summary>
		private void DataController_UpdateCommand(object source, DataControllerCommandEventArgs e) {
			inDataSynchronization = ((BeforeDataControllerCommandEventArgs)e).BatchUpdate;
			Row row = null;
			ASPxGridItem item = null;
			if (!((BeforeDataControllerCommandEventArgs)e).BatchUpdate) {
				row = GetRowByDataControllerRow(((BeforeDataControllerCommandEventArgs)e).DataControllerRow);
				item = GetItemByRow(row, true);
			}
			RowCommandEventArgs eventArgs = new RowCommandEventArgs(((BeforeDataControllerCommandEventArgs)e).CommandName, row, ((BeforeDataControllerCommandEventArgs)e).DataControllerRow,
			   item, ((BeforeDataControllerCommandEventArgs)e).BatchUpdate, e.RebindingNeeded); 
				OnUpdateCommand(eventArgs);
			e.RebindingNeeded = eventArgs.RebindingNeeded;
			((BeforeDataControllerCommandEventArgs)e).Cancel = eventArgs.Cancel;
			inDataSynchronization = false;
		}
		/// <summary>
		/// Same bridge for a cancelled edit, always as a non-batch command. Only RebindingNeeded is
		/// copied back.
		/// </summary>
		private void DataController_CancelCommand(object source, DataControllerCommandEventArgs e) {
			Row row = GetRowByDataControllerRow(((BeforeDataControllerCommandEventArgs)e).DataControllerRow);
			RowCommandEventArgs eventArgs = new RowCommandEventArgs(((BeforeDataControllerCommandEventArgs)e).CommandName, row, ((BeforeDataControllerCommandEventArgs)e).DataControllerRow,
			   GetItemByRow(row, true), false, e.RebindingNeeded);
			OnCancelCommand(eventArgs);
			e.RebindingNeeded = eventArgs.RebindingNeeded;
		}
        /// <summary>
        /// Raises BeforeDeleteCommand with no row and Cancel preset to true, matching
        /// SendEmptyStartEditEvent.
        /// </summary>
        private void SendEmptyDeleteEvent() {
            BeforeRowCommandEventArgs eventArgs = new BeforeRowCommandEventArgs(DeleteRowCommandName, null, null, null, false);
            eventArgs.Cancel = true;
            OnBeforeDeleteCommand(ref eventArgs);
        }
        /// <summary>
        /// Works like StartEdit, with the AllowDelete check in place of AllowEdit.
        /// </summary>
        public void DeleteRow(Row row) {
            CheckRowListCreated();
            bool oldKeepExistingRows = SetKeepExistingRows(true);
            try {
				if (!ReadOnly && BehaviorOptions.AllowDelete && CheckBrowseMode()){
					// posting may have rebound the data controller's rows: the grid's rows are made anew from them
					SetKeepExistingRows(oldKeepExistingRows);
					CheckRowListCreated();
					SetKeepExistingRows(true);
					if (row == null) SendEmptyDeleteEvent();
					else {
						// Group rows are ignored: only data rows are passed to the data controller
						// for deletion.
						if (row.Level == GroupColumns.Count) DataController.DeleteRow(row.DataControllerRow);
					}
				}
			} finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}

		public void DeleteRow() {
			DeleteRow(FocusedRow);
		}
		/// <summary>
		/// Like the update bridge, except that the grid row comes from the deletedRow field rather
		/// than a lookup by the data controller row.
		/// </summary>
		private void DataController_DeleteCommand(object source, DataControllerCommandEventArgs e) {
			inDataSynchronization = ((BeforeDataControllerCommandEventArgs)e).BatchUpdate;
			Row row = null;
			ASPxGridItem item = null;
			if (!((BeforeDataControllerCommandEventArgs)e).BatchUpdate) {
				row = deletedRow;
				item = GetItemByRow(row, true);
			}
			RowCommandEventArgs eventArgs = new RowCommandEventArgs(((BeforeDataControllerCommandEventArgs)e).CommandName, row, ((BeforeDataControllerCommandEventArgs)e).DataControllerRow,
			   item, ((BeforeDataControllerCommandEventArgs)e).BatchUpdate, e.RebindingNeeded); 
				OnDeleteCommand(eventArgs);
			e.RebindingNeeded = eventArgs.RebindingNeeded;
			((BeforeDataControllerCommandEventArgs)e).Cancel = eventArgs.Cancel;
			inDataSynchronization = false;
		}
		/// <summary>
		/// The handler's replacement item is copied back only when the arguments are not ReadOnly.
		/// </summary>
		private void DataController_InitializeNewDataSourceItem(object source, DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventArgs eventArgs = new InitializeNewDataSourceItemEventArgs(e.NewDataSourceItem, e.ReadOnly);
			OnInitializeNewDataSourceItem(ref eventArgs);
			if (!eventArgs.ReadOnly)
				e.NewDataSourceItem = eventArgs.NewDataSourceItem;
		}
		/// <summary>
		/// Whatever key the handler leaves in the arguments becomes the data controller's new key.
		/// </summary>
		private void DataController_GetNewKeyValue(object source, DevExpress.Web.ASPxDataControls.GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventArgs eventArgs = new GetNewKeyValueEventArgs(e.KeyValue);
			OnGetNewKeyValue(ref eventArgs);
			e.KeyValue = eventArgs.KeyValue;
		}
		private void DataController_StartBatchUpdate(object source, EventArgs e) {
			OnStartBatchUpdate(e);
		}
		private void DataController_CompleteBatchUpdate(object source, EventArgs e) {
			OnCompleteBatchUpdate(e);
		}
		/// <summary>
		/// Rebuilds a detached Row from a posted row identifier split on IdDelimiter. It returns
		/// null for an empty identifier or a negative level.
		/// </summary>
		private Row EmulateRowByVisibleID(string rowIdentifier) {
			if(rowIdentifier != "") {
				string[] arr = Utils.SplitString(rowIdentifier, IdDelimiter);
				// With four parts, the level and key are in parts 2 and 3; with any other count,
				// they are in parts 0 and 1. The key is kept as the string.
				int dataItemShift = arr.Length == (4 + 0) ? 2 : 0;
				int level = Utils.ParseInt(arr[dataItemShift]);
				if(level >= 0) {
					Row row = new Row(null, null, false, EvenOdd.Undefined);
					row.SetLevel(level);
					row.SetKeyValue(arr[1 + dataItemShift]);
					return row;
				}
			}
			return null;
		}
		/// <summary>
		/// Scans all rows with CheckRowsEqual against the emulated row and returns the first match,
		/// or -1.
		/// </summary>
		private int FindRowIndexByVisibleID(string rowIdentifier) {
			CheckRowListCreated();
			Row row = EmulateRowByVisibleID(rowIdentifier);
			if(row != null) {
				for(int i = 0; i < rows.Count; i++)
					if(CheckRowsEqual(rows[i], row, true)) return i;
			}
			return -1;
		}
		/// <summary>
		/// Negative sizes become 0, the value the paging loops treat as no limit. The change is
		/// skipped when the value is unchanged, when a pending edit cannot be ended, or when
		/// PageSizeChanging cancels it.
		/// </summary>
		private void SetPageSize(int value) {
			if(value < 0) value = 0;
			if (PageSize != value && CheckBrowseMode()) {
				PageSizeEventArgs eventArgs = new PageSizeEventArgs(value);
				OnPageSizeChanging(ref eventArgs);
				if (!eventArgs.Cancel) {
					SetIntProperty("PageSize", 12, value);
					// A smaller page can leave focus below the page's new last visible row, so
					// focus is pulled back to that row.
					if (IsBound && rows != null) {
						int lastVisibleIndex = GetLastVisibleIndex(firstVisibleIndex);
						if (focusedIndex > lastVisibleIndex)
							FocusedRow = rows[lastVisibleIndex];
					}
					// Any page size above zero turns ClientSideExpanding off.
					if (value > 0)
						this.BehaviorOptions.ClientSideExpanding = false;
					Navigators_PageSizeChanged();
					ResetControlsCreated();
					OnPageSizeChanged(new EventArgs());
				}
			}
		}
		[Obsolete("Don't use the SearchRow(Column, object, Row, bool, bool, bool, bool, bool, bool, bool) method; " +
			"use the following overload instead: SearchRow(Column, object, Row, bool, PartialSearchMode, bool, bool, bool, bool)", false)]
		public Row SearchRow(Column column, object val, bool convertToString, 
						 bool partial, bool ignoreCase, bool searchForward, bool restart, bool findNext, bool cycle) {
			// restart starts the search at the first row instead of the focused row, and partial
			// maps to BeginsWith.
			Row startRow = restart ? (rows != null && rows.Count > 0) ? rows[0] : null : FocusedRow;
			return SearchRow(column, val, startRow, convertToString, partial ? PartialSearchMode.BeginsWith : PartialSearchMode.None, ignoreCase, searchForward, findNext, cycle);
		}
		/// <summary>
		/// Only bound columns can be searched; any other column returns null. A null startRow means
		/// the first row. The data controller applies the column's DataFormatString, and its match
		/// is mapped back to a grid Row.
		/// </summary>
		public Row SearchRow(Column column, object val, Row startRow, bool convertToString, PartialSearchMode partialSearch, bool ignoreCase,
			bool searchForward, bool findNext, bool cycle) {
			if (column != null && column is BoundColumn) CheckRowListCreated(); else return null;
			if (startRow == null && rows != null && rows.Count > 0) startRow = rows[0];
			DataControllerRow row = DataController.SearchRow(column.DataControllerColumn, val, startRow != null ? startRow.DataControllerRow : null, convertToString,
					partialSearch, ignoreCase, searchForward, findNext, cycle, (column as BoundColumn).DataFormatString);
			if (row != null) return GetRowByDataControllerRow(row);
			return null;
		}

		/// <summary>
		/// "-1" means no row was given, so the focused row identifier posted as RenderID +
		/// "FocusedRow" is used, unless cantFindFocusedRow is set.
		/// </summary>
		private Row GetActiveRow(string rowVisibleID) {
			Row activeRow = null;
			if (rowVisibleID != "-1")
				activeRow = GetRowByVisibleId(rowVisibleID);
			if (rowVisibleID == "-1" && !cantFindFocusedRow)
				activeRow = GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString());
			return activeRow;
		}
		/// <summary>
		/// Expects two parts: the first ends with the bar index after RenderID + "ButtonBar", and
		/// the second is the button index. For example, "&lt;RenderID&gt;ButtonBar2" and "5" give
		/// ButtonBars[2].BarItems[5]. Any other part count gives null.
		/// </summary>
		private BarButtonItem ParseBarButtonID(string barButtonID) {
			string[] arr = Utils.SplitString(barButtonID, IdDelimiter);
			if (arr != null && arr.Length == 2) {
				int barIndexPos = arr[0].IndexOf(RenderID + "ButtonBar") + (RenderID + "ButtonBar").Length;
				int barIndex = Utils.ParseInt(arr[0].Substring(barIndexPos, arr[0].Length - barIndexPos));
				int buttonIndex = Utils.ParseInt(arr[1]);
				return ButtonBars[barIndex].BarItems[buttonIndex];
			}
			return null;
		}

		/// <summary>
		/// Turns a two-letter client source code into the matching grid event. The meaning of the
		/// assist elements depends on the code. It returns true when default processing should go
		/// on, that is when the event was not handled, was omitted, or the code is unknown.
		/// </summary>
		private bool OnUIControlEvent(string sourceType, object activeElement, object assistElement1 = null, object assistElement2 = null, object assistElement3 = null) {
			if (!OmitEvent()) {
				switch (sourceType) {
					case "HC": HeaderClickEventArgs eClick = new HeaderClickEventArgs(activeElement as Column); OnHeaderClick(ref eClick); return !eClick.Handled;
					case "HD": HeaderDragEndEventArgs eDrag = new HeaderDragEndEventArgs(activeElement as Column, (int)assistElement1, (int)assistElement2); OnHeaderDragEnd(ref eDrag); return !eDrag.Handled;
					case "GB": GroupingButtonClickEventArgs eGrp = new GroupingButtonClickEventArgs(activeElement as Column, (int)assistElement2); OnGroupingButtonClick(ref eGrp); return !eGrp.Handled;

					case "RC": CellClickEventArgs eRowClick = new CellClickEventArgs(activeElement as Row, assistElement3 as Column); OnRowClick(ref eRowClick); return !eRowClick.Handled;
					case "RD": CellClickEventArgs eRowDblClick = new CellClickEventArgs(activeElement as Row, assistElement3 as Column); OnRowDblClick(ref eRowDblClick); return !eRowDblClick.Handled;
					case "RF": CellClickEventArgs eRowFocused = new CellClickEventArgs(activeElement as Row, assistElement3 as Column); OnFocusedRowClick(ref eRowFocused); return !eRowFocused.Handled;
					case "BB": BarButtonClickEventArgs eBar = new BarButtonClickEventArgs(ParseBarButtonID((string)assistElement1));
						OnBarButtonClick(ref eBar); return !eBar.Handled;
					case "PI": BarButtonClickEventArgs ePage = new PageIndexButtonClickEventArgs(ParseBarButtonID((string)assistElement1), (int)assistElement2);
						OnBarButtonClick(ref ePage); return !ePage.Handled;
					case "RB": RowButtonClickEventArgs eButton = new RowButtonClickEventArgs(activeElement as Row, (RowButton)assistElement2); OnRowButtonClick(ref eButton); return !eButton.Handled;
					case "EB": RowClickEventArgs eExpand = new RowClickEventArgs(activeElement as Row); OnExpandButtonClick(ref eExpand); return !eExpand.Handled;
					case "SB": SearchButtonClickEventArgs eSrch = new SearchButtonClickEventArgs(activeElement as Column, (string)assistElement2);
						OnSearchButtonClick(ref eSrch); return !eSrch.Handled;
					// The posted key code is combined with the current modifier state. For
					// example, code 40 with Ctrl held becomes Keys 40 | Keys.Control.
					case "KB": KeyEventArgs eKey = new KeyEventArgs(
						(Keys)(Utils.ParseInt((string)assistElement1) |
						(ShiftPressed() ? (int)Keys.Shift : 0) | (CtrlPressed() ? (int)Keys.Control : 0) | (AltPressed() ? (int)Keys.Alt : 0)));
						OnKeyPress(ref eKey); return !eKey.Handled;
				}
			}
			return true;
		}
		/// <summary>
		/// Setting GroupIndex to the current group count makes the column the innermost grouping
		/// level. A null column is ignored.
		/// </summary>
		public void AddGroupColumn(Column column) {
			if(column != null)					
				column.GroupIndex = GroupColumns.Count;
		}
		/// <summary>
		/// A GroupIndex of -1 ungroups the column.
		/// </summary>
		public void RemoveGroupColumn(Column column) {
			if(column != null) 					
				column.GroupIndex = -1;
		}
		public int GetGroupCount() {
			return GroupColumns.Count;
		}
		public Column GetGroupColumn(int groupIndex) {
			return GroupColumns[groupIndex];
		}
		#endregion Methods

	}
	#endregion ASPxGrid
}
