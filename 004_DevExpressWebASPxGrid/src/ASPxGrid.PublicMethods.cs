/*
 * Turns postback event arguments into grid actions and exposes public helpers for grouping,
 * sorting, columns, expansion, selection and row lookup. RaisePostBackEvent splits each argument
 * into a command, a source code, an id and a value, and offers the action to user handlers through
 * OnUIControlEvent. It applies the grid's default behaviour only when no handler set Handled and
 * the BehaviorOptions and column flags allow it. Most members first call CheckRowListCreated so
 * that the shared rows list, the focused row and the search fields are ready. The enumerator and
 * the navigator interfaces forward to DataController, or read ViewState when child controls were
 * restored.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
    #region ASPxGrid
    public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer,
                                IGetDataController, IDataControllerOwner, IDataControllerRowComparer,
                                IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner,
                                INavigatable, INavigatableEx, IEnumerable, IEnumerator {
        #region Search Row

        /// <summary>
        /// Only bound columns are searched; a null or unbound column returns null before the row
        /// list is built. With no start row, the first row of the list is used. The bound column's
        /// DataFormatString goes to DataController.SearchRow with the flags, and any match is
        /// mapped back to its grid Row.
        /// </summary>
        public Row SearchRow(Column column, object val, Row startRow,
                             bool convertToString, PartialSearchMode partialSearch, bool ignoreCase, bool searchForward, bool findNext, bool cycle) {
            // CheckRowListCreated must run here, because the start-row fallback below reads rows.
            if (column != null && column is BoundColumn) {
                CheckRowListCreated();
            } else return null;
            // If rows is empty, startRow stays null and null is passed on as the data-controller
            // start row.
            if (startRow == null && rows != null && rows.Count > 0) {
                startRow = rows[0];
            }
            DataControllerRow searchRow = DataController.SearchRow(column.DataControllerColumn, val,
                                                             startRow != null ? startRow.DataControllerRow : null,
                                                             convertToString, partialSearch, ignoreCase, searchForward, findNext, cycle,
                                                             column is BoundColumn ? ((BoundColumn)column).DataFormatString : null);
            // A null data-controller result gives null rather than a lookup.
            if (searchRow != null) {
                return GetRowByDataControllerRow(searchRow);
            }
            return null;
        }

        /// <summary>
        /// The id "-1" means the client named no row, so the focused-row id posted under RenderID +
        /// "FocusedRow" is used instead, unless cantFindFocusedRow is set, which yields null. Any
        /// other id is looked up directly, and an unknown id also yields null.
        /// </summary>
        private Row GetActiveRow(string rowVisibleID) {
            Row d = null;
            if (rowVisibleID != "-1") {
                d = GetRowByVisibleId(rowVisibleID);
            }
            if (rowVisibleID == "-1" && !cantFindFocusedRow) {
                d = GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString());
            }
            return d;
        }

        #endregion

        #region ParseBarButtonID

        /// <summary>
        /// Expects an id that splits on IdDelimiter into exactly two parts. The first part holds
        /// RenderID + "ButtonBar" followed by the bar index, and the second part is the item index.
        /// For a RenderID of "G", the parts "GButtonBar2" and "5" select ButtonBars[2].BarItems[5].
        /// Any other part count gives null.
        /// </summary>
        private BarButtonItem ParseBarButtonID(string barButtonID) {
            string[] ids = Utils.SplitString(barButtonID, IdDelimiter);
            if (ids != null && ids.Length == 2) {
                // startIndex points just past the prefix, so the rest of the first part is read as
                // the bar index.
                int startIndex; startIndex = ids[0].IndexOf(RenderID + "ButtonBar") + (RenderID + "ButtonBar").Length;
                int barIndex; barIndex = Utils.ParseInt(ids[0].Substring(startIndex, ids[0].Length - startIndex));
                int buttonIndex; buttonIndex = Utils.ParseInt(ids[1]);
                return ButtonBars[barIndex].BarItems[buttonIndex];
            }
            return null;
        }

        #endregion

        #region GetPressedKeyboardKeys

        /// <summary>
        /// The client posts a modifier flag for each key, and only the exact string "true" counts
        /// as pressed.
        /// </summary>
        private bool ShiftPressed() {
            return GetRequestParam(RenderID + "ShiftPressed") == "true";
        }

        private bool CtrlPressed() {
            return GetRequestParam(RenderID + "CtrlPressed") == "true";
        }

        private bool AltPressed() {
            return GetRequestParam(RenderID + "AltPressed") == "true";
        }

        #endregion

        #region OnUIControlEvent
        
        /// <summary>
        /// Builds the event args that match a source code, raises the matching On... handler and
        /// returns true when the handler left Handled false, which tells the caller to go on with
        /// its default action. Unknown codes, including a null code, raise nothing and return true.
        /// Each code reads its own assist slots, so callers must put boxed ints, strings, rows or
        /// RowButton values in the slots that the chosen case casts.
        /// </summary>
        private bool OnUIControlEvent(string sourceType, 
                                      object activeElement, object assistElement1, object assistElement2, object assistElement3) {
            switch (sourceType) {
                case "HC":
                    HeaderClickEventArgs headerClickArgs = new HeaderClickEventArgs(activeElement as Column);
                    OnHeaderClick(ref headerClickArgs);
                    return !headerClickArgs.Handled;
                case "HD":
                    // "HD" needs boxed ints in assistElement1 and assistElement2. The GROUP,
                    // UNGROUP and MOVECOLUMN commands supply a current or target visible index and
                    // a group index there.
                    HeaderDragEndEventArgs headerDragEndArgs = new HeaderDragEndEventArgs(activeElement as Column, (int)assistElement1, (int)assistElement2);
                    OnHeaderDragEnd(ref headerDragEndArgs);
                    return !headerDragEndArgs.Handled;
                case "GB":
                    // "GB" reads only assistElement2 as the target group index.
                    GroupingButtonClickEventArgs groupingArgs = new GroupingButtonClickEventArgs(activeElement as Column, (int)assistElement2);
                    OnGroupingButtonClick(ref groupingArgs);
                    return !groupingArgs.Handled;
                case "RC":
                    // The three row-click codes share CellClickEventArgs, with the row in
                    // activeElement and the optional column in assistElement3.
                    CellClickEventArgs cellClickArgs = new CellClickEventArgs(activeElement as Row, assistElement3 as Column);
                    OnRowClick(ref cellClickArgs);
                    return !cellClickArgs.Handled;
                case "RD":
                    CellClickEventArgs cellDblClickArgs = new CellClickEventArgs(activeElement as Row, assistElement3 as Column);
                    OnRowDblClick(ref cellDblClickArgs);
                    return !cellDblClickArgs.Handled;
                case "RF":
                    CellClickEventArgs focusedRowClickArgs = new CellClickEventArgs(activeElement as Row, assistElement3 as Column);
                    OnFocusedRowClick(ref focusedRowClickArgs);
                    return !focusedRowClickArgs.Handled;
                case "BB":
                    // assistElement1 carries the raw button id string, which ParseBarButtonID
                    // resolves to a bar item.
                    BarButtonClickEventArgs barButtonClickArgs = new BarButtonClickEventArgs(ParseBarButtonID((string)assistElement1));
                    OnBarButtonClick(ref barButtonClickArgs);
                    return !barButtonClickArgs.Handled;
                case "PI":
                    // A PageIndexButtonClickEventArgs goes through the same OnBarButtonClick
                    // handler, with the page number as an int in assistElement2, as GOTOPAGE
                    // passes it.
                    BarButtonClickEventArgs pageIndexClickArgs = new PageIndexButtonClickEventArgs(ParseBarButtonID((string)assistElement1), (int)assistElement2);
                    OnBarButtonClick(ref pageIndexClickArgs);
                    return !pageIndexClickArgs.Handled;
                case "RB":
                    // assistElement2 must be a RowButton, such as the Delete, Edit, Insert,
                    // Append, Post, Cancel or Indicator values that the commands pass.
                    RowButtonClickEventArgs rowButtonClickArgs = new RowButtonClickEventArgs(activeElement as Row, (RowButton) assistElement2);
                    OnRowButtonClick(ref rowButtonClickArgs);
                    return !rowButtonClickArgs.Handled;
                case "EB":
                    RowClickEventArgs expandButtonClickArgs = new RowClickEventArgs(activeElement as Row);
                    OnExpandButtonClick(ref expandButtonClickArgs);
                    return !expandButtonClickArgs.Handled;
                case "SB":
                    SearchButtonClickEventArgs searchClickArgs = new SearchButtonClickEventArgs(activeElement as Column, (string) assistElement2);
                    OnSearchButtonClick(ref searchClickArgs);
                    return !searchClickArgs.Handled;
                case "KB":
                    // The key code arrives as a string in assistElement1 and is combined with the
                    // posted modifier flags. For example, "13" with Shift pressed gives Keys.Enter
                    // | Keys.Shift.
                    KeyEventArgs keyPressArgs = new KeyEventArgs(((Keys)Utils.ParseInt((string)assistElement1) | (ShiftPressed() ? Keys.Shift : 0) | (CtrlPressed() ? Keys.Control : 0) | (AltPressed() ? Keys.Alt : 0)));
                    OnKeyPress(ref keyPressArgs);
                    return !keyPressArgs.Handled;
                default:
                    return true;
            }
        }

        #endregion

        #region RaisePostBackEvent

        /// <summary>
        /// The argument must split on ArgsDelimiter into exactly four parts: command, source code,
        /// id and value. Any other count leaves all four null, and the method does nothing. Each
        /// case offers the event first and then runs its default action only if it was not handled
        /// and is allowed. The cases return after acting and otherwise break with no effect.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument) {
            string argumentCommand = null;
            string argumentContent = null;
            string argumentId = null;
            string argumentValue = null;   
            string[] details = Utils.ParseEventArgument(eventArgument, ArgsDelimiter);
            if ((details.Length == 4)) {
                argumentCommand = details[0];
                argumentContent = details[1];
                argumentId = details[2];
                argumentValue = details[3];
            }

            // The source code may be null. OnUIControlEvent then takes its default path and
            // reports the event as not handled.
            if (argumentCommand != null && argumentId != null && argumentValue != null) {
                switch (argumentCommand) {
                    case "SORT":
                        // The id is an index into the columns collection.
                        Column sortColumn = columns[Utils.ParseInt(argumentId)];
                        if (OnUIControlEvent(argumentContent, sortColumn, null, null, null)) {
                            if (BehaviorOptions.EnableSorting && sortColumn.EnableSorting) {
                                ChangeSorting(sortColumn);
                                return;
                            }
                        }
                        break;
                    case "GROUP":
                        // A value of -1 means the end of the grouping. With two grouped columns it
                        // becomes index 2.
                        int groupingIndex = Utils.ParseInt(argumentValue);
                        if (groupingIndex == -1) {
                            groupingIndex = GroupColumns.Count;
                        }
                        Column groupColumn = columns[Utils.ParseInt(argumentId)];
                        // The handler receives the column's current visible index and the target
                        // group index as the two int slots.
                        if (OnUIControlEvent(argumentContent, groupColumn, groupColumn.VisibleIndex, groupingIndex, null)) {
                            if (BehaviorOptions.EnableGrouping && groupColumn.EnableGrouping) {
                                groupColumn.GroupIndex = groupingIndex;
                                return;
                            }
                        }
                        break;
                    case "UNGROUP":
                        Column ungroupColumn = columns[Utils.ParseInt(argumentId)];
                        int unGroupIndex = Utils.ParseInt(argumentValue);
                        // When grouped columns are hidden, a requested index above
                        // SavedVisibleIndex is shifted up by one. With a saved index of 2, a
                        // request for 4 becomes 5, and -1 stays -1, so the column is not moved.
                        // Otherwise -1 keeps the column at its current visible index.
                        if (BehaviorOptions.HideGroupedColumns) {
                            if (unGroupIndex > ungroupColumn.SavedVisibleIndex) {
                                unGroupIndex++;
                            }
                        } else {
                            if (unGroupIndex == -1) {
                                unGroupIndex = ungroupColumn.VisibleIndex;
                            }
                        }
                        // Ungrouping needs grouping to be enabled, and moving additionally needs a
                        // non-negative index and column moving to be enabled. Either step can
                        // happen without the other.
                        if (OnUIControlEvent(argumentContent, ungroupColumn, unGroupIndex, -1, null)) {
                            if (BehaviorOptions.EnableGrouping && ungroupColumn.EnableGrouping) {
                                RemoveGroupColumn(ungroupColumn);
                            }
                            if (unGroupIndex >= 0) {
                                if (BehaviorOptions.EnableColumnMoving && ungroupColumn.EnableColumnMoving) {
                                    ungroupColumn.VisibleIndex = unGroupIndex;
                                    return;
                                }
                            }
                        }
                        break;
                    case "MOVECOLUMN":
                        Column moveColumn = columns[Utils.ParseInt(argumentId)];
                        int index = Utils.ParseInt(argumentValue);
                        if (OnUIControlEvent(argumentContent, moveColumn, index, -1, null)) {
                            if (BehaviorOptions.EnableColumnMoving && moveColumn.EnableColumnMoving) {
                                moveColumn.VisibleIndex = index;
                                return;
                            }
                        }
                        break;
                    // No handler is raised for resizing, and a null column is skipped. A width
                    // below MinWidth is raised to it: with MinWidth 20, a request of 5 gives 20
                    // pixels.
                    case "RESIZECOLUMN":
                        Column resizableColumn = columns[Utils.ParseInt(argumentId)];
                        if (resizableColumn != null) {
                            int width = Utils.ParseInt(argumentValue);
                            if (width < resizableColumn.MinWidth) {
                                width = resizableColumn.MinWidth;
                            }
                            resizableColumn.Width = Unit.Pixel(width);
                            return;
                        }
                        break;
                    case "EXPAND":
                        // The handler receives the row even when it is null, but the expanded
                        // state is toggled only for a found row.
                        Row ExpandableRow = GetRowByVisibleId(argumentId);
                        if (OnUIControlEvent(argumentContent, ExpandableRow, argumentValue, null, null)) {
                            if (ExpandableRow != null) {
                                ExpandableRow.Expanded = !ExpandableRow.Expanded;
                                return;
                            }
                        }
                        break;
                    case "DELETE":
                        // GetActiveRow maps "-1" to the posted focused row. Deleting also needs
                        // BehaviorOptions.AllowDelete.
                        Row deletedRow = GetActiveRow(argumentId);
                        if (OnUIControlEvent(argumentContent, deletedRow, argumentValue, RowButton.Delete, null)) {
                            if (BehaviorOptions.AllowDelete) {
                                DeleteRow(deletedRow);
                                return;
                            }
                        }
                        break;
                    case "STARTEDIT":
                        // The id has the form "row;column". For example, "-1;3" means the focused
                        // row and column 3. The handler gets a Column only for a non-negative
                        // index when AutoGenerateColumns is off, while StartEdit always gets the
                        // raw index.
                        string[] row_column = argumentId.Split(';');
                        Row editableRow = GetActiveRow(row_column[0]);
                        int _column = Utils.ParseInt(row_column[1]);
                        if (OnUIControlEvent(argumentContent, editableRow, argumentValue, RowButton.Edit,
                                             (_column >= 0 && !AutoGenerateColumns) ? Columns[_column] : null)) {
                            if (BehaviorOptions.AllowEdit) {
                                StartEdit(editableRow, _column);
                                return;
                            }
                        }
                        break;
                    case "INSERT":
                        // INSERT and APPEND differ only in the second NewRow argument and in the
                        // option that gates them.
                        Row insertedRow = GetActiveRow(argumentId);
                        if (OnUIControlEvent(argumentContent, insertedRow, argumentValue, RowButton.Insert, null)) {
                            if (BehaviorOptions.AllowInsert) {
                                NewRow(insertedRow, false);
                                return;
                            }
                        }
                        break;
                    case "APPEND":
                        Row appendedRow = GetActiveRow(argumentId);
                        if (OnUIControlEvent(argumentContent, appendedRow, argumentValue, RowButton.Append, null)) {
                            if (BehaviorOptions.AllowAppend) {
                                NewRow(appendedRow, true);
                                return;
                            }
                        }
                        break;
                    case "POSTEDIT":
                        // Posting and cancelling always target the posted focused row. Unlike
                        // delete and edit, they are gated by no BehaviorOptions flag.
                        Row postableRow = !cantFindFocusedRow ? GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString()) : null;
                        if (OnUIControlEvent(argumentContent, postableRow, argumentValue, RowButton.Post, null)) {
                            PostChanges();
                            return;
                        }
                        break;
                    case "CANCELEDIT":
                        Row canceledRow = !cantFindFocusedRow ? GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString()) : null;
                        if (OnUIControlEvent(argumentContent, canceledRow, argumentValue, RowButton.Cancel, null)) {
                            CancelEdit();
                            return;
                        }
                        break;
                    // FIRST, PREVPAGE, NEXTPAGE and LAST pass only the value to the handler. PREV
                    // and NEXT also parse the id and pass it as the second Move argument.
                    case "FIRST":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MoveFirst(true);
                            return;
                        }
                        break;
                    case "PREVPAGE":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MovePrevPage(true);
                            return;
                        }
                        break;
                    case "PREV":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MovePrev(true, Utils.ParseInt(argumentId));
                            return;
                        }
                        break;
                    case "NEXT":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MoveNext(true, Utils.ParseInt(argumentId));
                            return;
                        }
                        break;
                    case "NEXTPAGE":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MoveNextPage(true);
                            return;
                        }
                        break;
                    case "LAST":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            MoveLast(true);
                            return;
                        }
                        break;
                    case "MOVETO":
                        // The handler sees this as an Indicator row-button event, with a Column
                        // only for a non-negative index when AutoGenerateColumns is off.
                        Row row = GetRowByVisibleId(argumentId);
                        int column = Utils.ParseInt(argumentValue);
                        if (OnUIControlEvent(argumentContent, row, null, RowButton.Indicator,
                            (column >= 0 && !AutoGenerateColumns) ? Columns[column] : null)) {
                            MoveTo(row, column);
                            return;
                        }
                        break;
                    // A negative page size is ignored and zero is accepted. ResetControlsCreated
                    // makes the child controls rebuild for the new size.
                    case "CHANGEPAGESIZE":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            int newPageSize = Utils.ParseInt(argumentId);
                            if (newPageSize >= 0) {
                                PageSize = newPageSize;
                                ResetControlsCreated();
                                return;
                            }
                        }
                        break;
                    // An empty or null id is rejected before parsing. The parsed number is also
                    // given to the handler, and only non-negative pages are applied.
                    case "GOTOPAGE":
                        string page = argumentId;
                        if (page != null && page != "") {
                            int number = Utils.ParseInt(argumentId);
                            if (OnUIControlEvent(argumentContent, null, argumentValue, number, null)) {
                                if (number >= 0) {
                                    CurrentPageIndex = number;
                                    return;
                                }
                            }
                        }
                        break;
                    // Refresh resets both the row list and the child controls, so both are
                    // rebuilt.
                    case "REFRESH":
                        if (OnUIControlEvent(argumentContent, null, argumentValue, null, null)) {
                            ResetRowListCreated();
                            ResetControlsCreated();
                            return;
                        }
                        break;
                    // The id holds the column index and the search text, split on IdDelimiter.
                    // They are stored in searchColumn and searchString before the handler runs, so
                    // they are kept even when the search is rejected or empty.
                    case "SEARCH":
                        string[] all = Utils.SplitString(argumentId, IdDelimiter);
                        searchColumn = Utils.ParseInt(all[0]);
                        searchString = all[1];
                        Column search = columns[searchColumn];
                        if (searchString != null && searchString != "" && OnUIControlEvent(argumentContent, search, argumentValue, searchString, null)) {
                            // The search continues from the last match only when KeepSearching is
                            // on, the column is the same and the new text extends the previous
                            // text. For example, "Sm" followed by "Smi" continues.
                            bool keepSearching = SearchOptions.KeepSearching && restoredSearchString != null && restoredSearchColumn == searchColumn && searchString.StartsWith(restoredSearchString);
                            // The search starts at the first row when StartFromFirst is set and it
                            // is not continuing, and otherwise at the focused row.
                            Row startRow = SearchOptions.StartFromFirst && !keepSearching ?
                                                rows != null && rows.Count > 0 ? rows[0] : null :
                                                FocusedRow;
                            Row searchedRow = SearchRow(search, searchString, startRow, true, SearchOptions.PartialSearch, SearchOptions.IgnoreCase,
                                                        SearchOptions.SearchForward, keepSearching, SearchOptions.CycleSearching);
                            // AfterSearch is raised even when nothing was found, but focus moves
                            // only on a match.
                            AfterSearchEventArgs afterSearchArgs = new AfterSearchEventArgs(search, searchString, searchedRow);
                            OnAfterSearch(ref afterSearchArgs);
                            if (searchedRow != null) {
                                FocusedRow = searchedRow;
                                return;
                            }
                        }
                        break;
                    case "CUSTOM":
                        // CUSTOM only raises the event, and the handled result is ignored.
                        OnUIControlEvent(argumentContent, null, argumentValue, null, null);
                        return;
                }
            }
        }
        
        #endregion

        #region Grouping

        /// <summary>
        /// Adds the column at the end of the grouping by giving it the next free group index. A
        /// null column is ignored.
        /// </summary>
        public void AddGroupColumn(Column column) {
            if (column != null) {
                column.GroupIndex = GroupColumns.Count;
            }
        }

        /// <summary>
        /// A group index of -1 takes the column out of the grouping. A null column is ignored.
        /// </summary>
        public void RemoveGroupColumn(Column column) {
            if (column != null) {
                column.GroupIndex = -1;
            }
        }

        public int GetGroupCount() {
            return GroupColumns.Count;
        }

        /// <summary>
        /// The index goes straight to GroupColumns, so it must be in range.
        /// </summary>
        public Column GetGroupColumn(int groupIndex) {
            return GroupColumns[groupIndex];
        }

        /// <summary>
        /// Does nothing when no column is grouped. Otherwise it clears each column's internal group
        /// index, empties the list and rebuilds the row list. It rebinds data only when the grid is
        /// not auto-sorting, then corrects the empty space.
        /// </summary>
        public void ClearGrouping() {
            if (GroupColumns.Count > 0) {
                for (int i = 0; i < groupColumns.Count; i++) {
                    groupColumns[i].GroupIndexInternal = -1;
                }
                groupColumns.Clear();
                ResetRowListCreated();
                if (!IsAutoSorting()) {
                    ResetDataBound();
                }
                CheckRowListCreated();
                CorrectEmptySpace();
            }
        }

        #endregion

        #region Sorting

        public int GetSortedCount() {
            return SortedColumns.Count;
        }

        public Column GetSortedColumn(int sortIndex) {
            return SortedColumns[sortIndex];
        }

        /// <summary>
        /// Mirrors ClearGrouping, and also sets each column's sort order to None before the sorted
        /// list is emptied.
        /// </summary>
        public void ClearSorting() {
            if (SortedColumns.Count > 0) {
                for (int i = 0; i < sortedColumns.Count; i++) {
                    sortedColumns[i].SortingIndexInternal = -1;
                    sortedColumns[i].SortingOrderInternal = SortingOrder.None;
                }
                sortedColumns.Clear();
                ResetRowListCreated();
                if (!IsAutoSorting()) {
                    ResetDataBound();
                }
                CheckRowListCreated();
                CorrectEmptySpace();
            }
        }

        #endregion

        #region Columns

        public int GetVisibleColumnCount() {
            return VisibleColumns.Count;
        }

        /// <summary>
        /// visibleIndex indexes VisibleColumns directly and must be in range.
        /// </summary>
        public Column GetVisibleColumn(int visibleIndex) {
            return VisibleColumns[visibleIndex];
        }

        #endregion

        #region Expanding
        
        /// <summary>
        /// Every row is expanded and made visible, so visibleCount equals rows.Count. The
        /// navigators are told of the new count, the focused row is kept visible and the controls
        /// are rebuilt.
        /// </summary>
        public void ExpandAllRows() {
            CheckRowListCreated();
            for (int i = 0; i < rows.Count; i++) {
                rows[i].InternalSetExpanded(true);
                rows[i].SetVisible(true);
            }
            visibleCount = rows.Count;
            Navigators_VisibleRowCountChanged();
            MakeFocusedVisible();
            ResetControlsCreated();
        }

        /// <summary>
        /// Only level-0 rows stay visible, so visibleCount counts them. With three group rows that
        /// each hold ten child rows, the result is 3.
        /// </summary>
        public void CollapseAllRows() {
            CheckRowListCreated();
            visibleCount = 0;
            for (int i = 0; i < rows.Count; i++) {
                rows[i].InternalSetExpanded(false);
                if (rows[i].Level == 0) {
                    rows[i].SetVisible(true);
                    visibleCount++;
                } else {
                    rows[i].SetVisible(false);
                }
            }
            // If the focused row is now hidden, focus moves to its nearest visible ancestor.
            if (focusedIndex >= 0) {
                int focusedRow = focusedIndex;
                // The empty loop body only walks up through GetRowParent until a visible row is
                // reached.
                for (; !rows[focusedRow].Visible; focusedRow = GetRowParent(focusedRow)) {
                }
                if (focusedRow != focusedIndex) {
                    FocusedRow = rows[focusedRow];
                }
            }
            Navigators_VisibleRowCountChanged();
            MakeFocusedVisible();
            ResetControlsCreated();
        }

        #endregion
        
        #region SummaryValue

        public object GetSummaryValue(SummaryItem summaryItem) {
            return SummaryValues[summaryItem];
        }

        #endregion

        #region RootRow
        
        /// <summary>
        /// Root rows are built once from the level-0 rows and cached in rootRows, and the cache is
        /// reused for as long as that field is non-null.
        /// </summary>
        private RowArray GetRootRows() {
            CheckRowListCreated();
            if (rootRows == null) {
                rootRows = new RowArray();
                for (int i = 0; i < rows.Count; i++) {
                    if (rows[i].Level == 0) {
                        rootRows.Add(rows[i]);
                    }
                }
            }
            return rootRows;
        }

        public int GetRootRowCount() {
            return RootRows.Count;
        }

        public Row GetRootRow(int index) {
            CheckRowListCreated();
            return RootRows[index];
        }

        #endregion

        #region SelectedRow

        /// <summary>
        /// Creates the selectedRows list on first use, so later reads of it are not null.
        /// </summary>
        private RowArray GetSelectedRows() {
            CheckRowListCreated();
            if (selectedRows == null) {
                selectedRows = new RowArray();
            }
            return selectedRows;
        }

        /// <summary>
        /// In multi-select mode, the count is the size of the selected list. Otherwise the focused
        /// row is the selection, so the count is 0 or 1.
        /// </summary>
        public int GetSelectedRowCount() {
            if (IsMultiSelect()) {
                return SelectedRows.Count;
            } else {
                if (FocusedRow == null) {
                    return 0;
                } else {
                    return 1;
                }
            }
        }

        /// <summary>
        /// In single-select mode, only index 0 returns the focused row, and every other index
        /// returns null.
        /// </summary>
        public Row GetSelectedRow(int index) {
            if (IsMultiSelect()) { 
                return SelectedRows[index];
            } else {
                if (index == 0) {
                    return FocusedRow;
                } else {
                    return null;
                }
            }
        }

        /// <summary>
        /// Each selected row is unmarked before the lists are emptied. The restored selection is
        /// cleared as well, so the old selection is not brought back.
        /// </summary>
        public void ClearSelection() {
            CheckRowListCreated();
            for (int i = 0; i < SelectedRows.Count; i++) {
                selectedRows[i].InternalSetSelected(false);
            }
            if (restoredSelectedRows != null) {
                restoredSelectedRows.Clear();
            }
            selectedRows.Clear();
        }

        #endregion

        #region Row

        /// <summary>
        /// Compares keys without converting them to strings.
        /// </summary>
        public Row GetRowByKeyValue(int level, object keyValue) {
            return GetRowByKeyValue(level, keyValue, false);
        }

        /// <summary>
        /// Builds a detached probe row that carries the level and key, then scans the rows in order
        /// with CheckRowsEqual. It returns the first match, or null when there is none.
        /// </summary>
        public Row GetRowByKeyValue(int level, object keyValue, bool convertToString) {
            CheckRowListCreated();
            Row temprow = new Row(null, null, false, EvenOdd.Undefined);
            temprow.SetLevel(level);
            temprow.SetKeyValue(keyValue);
            for (int i = 0; i < rows.Count; i++) {
                Row row = rows[i];
                if (CheckRowsEqual(row, temprow, convertToString)) {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns null when FindRowIndexByVisibleID reports a negative index.
        /// </summary>
        public Row GetRowByVisibleId(string rowIdentifier) {
            int index = FindRowIndexByVisibleID(rowIdentifier);
            if (index >= 0) {
                return rows[index];
            } else {
                return null;
            }
        }
        #endregion

        #region Controls customizations

        #region LookAndFeel

        protected override LookAndFeel GetLookAndFeel() {
            return LookAndFeel;
        }

        /// <summary>
        /// Controls are rebuilt only if they already exist, but the property change is always
        /// reported.
        /// </summary>
        protected override void LookAndFeelChanged() {
            if (childControlsCreated) {
                ResetControlsCreated();
            }
            PropertyChanged("LookAndFeel");
        }

        /// <summary>
        /// The actual style is copied from the borderless form of the control style.
        /// </summary>
        protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
            style.CopyFrom(controlStyle.GetBorderLessStyle());
        }
        
        #endregion

        #endregion

        #region IEnumerable

        /// <summary>
        /// The grid returns itself as the enumerator after resetting DataController. Because of
        /// this, two enumerations that run at once share one position.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            ((IEnumerator)DataController).Reset();
            return this;
        }

        #endregion

        #region IEnumerator

        /// <summary>
        /// Current, MoveNext and Reset all forward to the DataController enumerator.
        /// </summary>
        object IEnumerator.Current {
            get { return ((IEnumerator)DataController).Current; }
        }

        bool IEnumerator.MoveNext() {
            return ((IEnumerator)DataController).MoveNext();
        }

        void IEnumerator.Reset() {
            ((IEnumerator)DataController).Reset();
        }

        #endregion

        #region IGetDataController

        /// <summary>
        /// Null listeners and listeners already in the list are ignored, so each listener is held
        /// at most once.
        /// </summary>
        void IGetDataController.AddListener(DevExpress.Web.ASPxDataControls.IDataControllerListener listener) {
            if (listener != null && listeners.IndexOf(listener) == -1) {
                listeners.Add(listener);
            }
        }
        
        /// <summary>
        /// Removing a listener that is null or not in the list does nothing.
        /// </summary>
        void IGetDataController.RemoveListener(DevExpress.Web.ASPxDataControls.IDataControllerListener listener) {
            if (listener != null && listeners.IndexOf(listener) != -1) {
                listeners.Remove(listener);
            }
        }

        #endregion

        #region IDataControllerOwner

        ASPxWebControl IDataControllerOwner.Control {
            get { return this; }
        }

        /// <summary>
        /// The data controller calls back here to get the grid's properties pushed into it.
        /// </summary>
        void IDataControllerOwner.SynchronizeProperties() {
            SynchronizeDataControllerProps();
        }

        #endregion

        #region INavigatable

        /// <summary>
        /// The navigator's permission flags mirror BehaviorOptions.
        /// </summary>
        bool INavigatable.AllowDelete {
            get { return BehaviorOptions.AllowDelete; }
        }

        bool INavigatable.AllowInsert {
            get { return BehaviorOptions.AllowInsert; }
        }

        bool INavigatable.AllowAppend {
            get { return BehaviorOptions.AllowAppend; }
        }

        bool INavigatable.AllowEdit {
            get { return BehaviorOptions.AllowEdit; }
        }

        bool INavigatable.IsBound {
            get { return DataController.IsBound; }
        }

        bool INavigatable.ClientSideMode {
            get { return IsClientSideMode(); }
        }

        bool INavigatable.PostBackOnEnteringEditMode {
            get { return ClientSideModeOptions.PostBackOnEnteringEditMode; }
        }

        bool INavigatable.PostBackOnPostingDataChanges {
            get { return ClientSideModeOptions.PostBackOnPostingDataChanges; }
        }

        /// <summary>
        /// After child controls are restored, the value is read from ViewState. Otherwise it is
        /// computed from the current row list.
        /// </summary>
        int INavigatable.FirstVisibleIndex {
            get {
                if (childControlsRestored) {
                    return (int)ViewState["_!FirstVisible"];
                } else {
                    CheckRowListCreated();
                    return GetAbsoluteVisibleIndexByRowIndex(firstVisibleIndex);
                }
            }
        }

        /// <summary>
        /// The last index is the first visible index plus actualVisibleCount, floored at 0. For
        /// example, 20 plus 10 gives 30.
        /// </summary>
        int INavigatable.LastVisibleIndex {
            get {
                if (childControlsRestored) {
                    return (int)ViewState["_!LastVisible"];
                } else {
                    CheckRowListCreated();
                    int lastIndex = ((INavigatable)this).FirstVisibleIndex + actualVisibleCount;
                    if (lastIndex < 0) {
                        lastIndex = 0;
                    }
                    return lastIndex;
                }
            }
        }

        /// <summary>
        /// The record count comes from DataController.Count, not from the number of grid rows.
        /// </summary>
        int INavigatable.RecordCount {
            get {
                if (childControlsRestored) {
                    return (int)ViewState["_!RecordCount"];
                } else {
                    CheckRowListCreated();
                    return DataController.Count;
                }
            }
        }

        /// <summary>
        /// Null navigators and navigators already registered are ignored.
        /// </summary>
        void INavigatable.AddNavigator(DevExpress.Web.ASPxDataControls.INavigator navigator) {
            if (navigator != null && navigators.IndexOf(navigator) == -1) {
                navigators.Add(navigator);
            }
        }

        void INavigatable.RemoveNavigator(DevExpress.Web.ASPxDataControls.INavigator navigator) {
            if (navigator != null && navigators.IndexOf(navigator) != -1) {
                navigators.Remove(navigator);
            }
        }
        
        string INavigatable.GetName() {
            return RenderID;
        }

        /// <summary>
        /// A refresh from a navigator only checks the data binding.
        /// </summary>
        void INavigatable.Refresh() {
            CheckDataBinding();
        }

        /// <summary>
        /// Follows the same search steps as the SEARCH postback, but raises no UI event first and
        /// takes the column from GetColumnArray. The column index and text are stored before
        /// searching, and focus moves only on a match.
        /// </summary>
        void INavigatable.SearchRow(int columnIndex, string searchString) {
            CheckRowListCreated();
            searchColumn = columnIndex;
            this.searchString = searchString;

            Column col = GetColumnArray()[columnIndex];

            bool keepSearching = SearchOptions.KeepSearching && restoredSearchString != null && restoredSearchColumn == searchColumn && searchString.StartsWith(restoredSearchString);
            Row startRow = SearchOptions.StartFromFirst && !keepSearching ?
                                rows != null && rows.Count > 0 ? rows[0] : null :
                                FocusedRow;
            Row searchedRow = SearchRow(col, searchString, startRow, true, SearchOptions.PartialSearch, SearchOptions.IgnoreCase,
                                        SearchOptions.SearchForward, keepSearching, SearchOptions.CycleSearching);
            AfterSearchEventArgs afterSearchArgs = new AfterSearchEventArgs(col, searchString, searchedRow);
            OnAfterSearch(ref afterSearchArgs);
            if (searchedRow != null) {
                FocusedRow = searchedRow;
            }
        }

        bool INavigatable.IsIncrementalSerach() {
            return SearchOptions.IncrementalSearch;
        }

        /// <summary>
        /// Returns the positions in GetColumnArray of the columns that have EnableSearch set. For
        /// example, if only columns 1 and 3 allow search, the result is [1, 3].
        /// </summary>
        int[] INavigatable.GetSearchColumnIndexes() {
            ArrayList indexes = new ArrayList();
            ColumnArray indexcolumns = GetColumnArray();
            int index;
            for (index = 0; index < indexcolumns.Count; index++) {
                if (indexcolumns[index].EnableSearch) {
                    indexes.Add(index);
                }
            }
            int[] result = new int[(uint)indexes.Count];
            for (int i = 0; i < indexes.Count; i++) {
                result[i] = (int)indexes[i];
            }
            return result;
        }

        /// <summary>
        /// The captions are returned in the same order as GetSearchColumnIndexes, so the two arrays
        /// line up by position.
        /// </summary>
        string[] INavigatable.GetSearchColumnCaptions() {
            ArrayList captions = new ArrayList();
            ColumnArray indexcolumns = GetColumnArray();
            int index;
            for (index = 0; index < indexcolumns.Count; index++) {
                if (indexcolumns[index].EnableSearch) {
                    captions.Add(indexcolumns[index].GetRenderHeaderTextCore());
                }
            }
            string[] result = new string[(uint)captions.Count];
            for (int i = 0; i < captions.Count; i++) {
                result[i] = (string)captions[i];
            }
            return result;
        }

        int INavigatable.GetCurrentSearchColumnIndex() {
            return SearchColumnIndex;
        }

        string INavigatable.GetCurrentSearchString() {
            return SearchString;
        }

        #endregion

        #region INavigatableEx

        /// <summary>
        /// RowCount counts every row in the list, while VisibleRowCount counts only the rows that
        /// are currently visible. Both are read from ViewState when child controls were restored.
        /// </summary>
        int INavigatableEx.RowCount {
            get {
                if (childControlsRestored) {
                    return (int)ViewState["_!TotalRows"];
                } else {
                    CheckRowListCreated();
                    return rows.Count;
                }
            }
        }

        int INavigatableEx.VisibleRowCount {
            get {
                if (childControlsRestored) {
                    return (int)ViewState["_!TotalVisible"];
                } else {
                    CheckRowListCreated();
                    return visibleCount;
                }
            }
        }

        #endregion
    }
    #endregion
}
