/*
 * Provides the grid's public operations for grouping, sorting, expanding, selection and row
 * lookup, and routes each postback argument from the browser to one of them. ClearGrouping and
 * ClearSorting reset column state and then rebuild the row list through CheckRowListCreated.
 * ExpandAllRows and CollapseAllRows change row flags directly and then mark controls for
 * recreation. RaisePostBackEvent splits a four-part argument into an event name, a UI id, args and
 * extra. It lets OnUIControlEvent approve the action and then checks the behavior options before
 * acting. The navigator properties read view-state values when child controls were restored, and
 * otherwise rebuild rows and query the DataController.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using Utils = DevExpress.Web.ASPxDataControls.Internal.Utils;

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid class
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer,
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		#region Public Methods

		// group methods
		public void ClearGrouping() {
			// Nothing is reset when no column is grouped, so calling this on an ungrouped grid
			// leaves the row list and binding untouched.
			if(GroupColumns.Count > 0) {
				for(int i = 0; i < groupColumns.Count; i++) {
					// Each column's group position is cleared through the internal setter before
					// the list is emptied, so no column still reports a group index after the list
					// is cleared.
					groupColumns[i].GroupIndexInternal = -1;
				}
				groupColumns.Clear();			
				// The row list is invalidated here and rebuilt by CheckRowListCreated two lines
				// down. ResetDataBound runs only when IsAutoSorting is false, so in that case the
				// rebuild starts from a reset binding state.
				ResetRowListCreated();
				if(!IsAutoSorting()) ResetDataBound();   
				CheckRowListCreated();
				CorrectEmptySpace();
			}
		}

		// sort methods
		public int GetSortedCount() {
			return SortedColumns.Count;
		}
		public Column GetSortedColumn(int sortIndex) {
			return SortedColumns[sortIndex];
		}
		public void ClearSorting() {
			if(SortedColumns.Count > 0) {
				for(int i = 0; i < sortedColumns.Count; i++) {
					// Both the sort position and the sort direction are cleared, so a column is
					// left neither ordered nor ranked among the sorted columns.
					sortedColumns[i].SortingIndexInternal = -1;
					sortedColumns[i].SortingOrderInternal = SortingOrder.None;
				}
				sortedColumns.Clear();			
				ResetRowListCreated();
				if(!IsAutoSorting()) ResetDataBound();   
				CheckRowListCreated();
				CorrectEmptySpace();
			}
		}

		// visible columns
		public int GetVisibleColumnCount() {
			return VisibleColumns.Count;
		}
		public Column GetVisibleColumn(int visibleIndex) {
			return VisibleColumns[visibleIndex];
		}

		// expand
		public void ExpandAllRows() {
			// The row list must exist before its flags can be set. Every row, group or data, ends
			// up expanded and visible, so visibleCount becomes the total row count: 40 rows give a
			// visibleCount of 40.
			CheckRowListCreated();
			for(int i = 0; i < rows.Count; i++ ) {
				rows[i].InternalSetExpanded(true);
				rows[i].SetVisible(true);
			}
			visibleCount = rows.Count;
			// Navigators are told the count only after visibleCount is updated. Then the focused
			// row is scrolled into view, and the controls are marked for recreation so the new
			// expansion state is rendered.
			Navigators_VisibleRowCountChanged();   
			MakeFocusedVisible();
			ResetControlsCreated();
		}
		public void CollapseAllRows() {
			CheckRowListCreated();
			// The count starts at zero and grows only for level 0 rows, which stay visible. Every
			// deeper row is hidden and collapsed, so 5 root rows give a visibleCount of 5.
			visibleCount = 0;
			for(int i = 0; i < rows.Count; i++ ) {
				rows[i].InternalSetExpanded(false);
				if(rows[i].Level == 0) {
					rows[i].SetVisible(true);
					visibleCount ++;
				}
				else rows[i].SetVisible(false);	
			}
			// A focused row that is now hidden moves up to its first visible ancestor, found by
			// climbing GetRowParent. Focus is reassigned only when the row actually changed.
			if(focusedIndex >= 0) {
				int parent = focusedIndex;
				while(!rows[parent].Visible) parent = GetRowParent(parent);
				if(parent != focusedIndex) FocusedRow = rows[parent];
			}
			Navigators_VisibleRowCountChanged();   
			MakeFocusedVisible();
			ResetControlsCreated();
		}

		// summary
		public object GetSummaryValue(SummaryItem summaryItem) {
			// The summary result is looked up in SummaryValues, keyed by the item itself.
			return SummaryValues[summaryItem];
		}

		// root rows
		private RowArray GetRootRows() {
			CheckRowListCreated();
			if(this.rootRows == null) {
				this.rootRows = new RowArray();
				for(int i = 0; i < rows.Count; i++) {
					if(this.rows[i].Level == 0) this.rootRows.Add(this.rows[i]);
				}
			}
			return rootRows;
		}
		public int GetRootRowCount() {
			return RootRows.Count;
		}
		public Row GetRootRow(int index) {
			// The row list is created first, so an index is never applied to rows that have not
			// been built yet.
			CheckRowListCreated();
			return RootRows[index];
		}

		// selection
		private RowArray GetSelectedRows() {
			CheckRowListCreated();
			if(this.selectedRows == null) {
				this.selectedRows = new RowArray();
			}
			return selectedRows;
		}
		public int GetSelectedRowCount() {
			// Without multi-select the focused row counts as the selection, so the count is 0 when
			// nothing is focused and 1 otherwise.
			if(IsMultiSelect()) return SelectedRows.Count;
			else {
				if (FocusedRow == null)
					return 0;
				else
					return 1;
			}
		}
		public Row GetSelectedRow(int index) {
			if(IsMultiSelect()) return SelectedRows[index];
			else {
				// In single-select mode index 0 maps to the focused row. Any other index returns
				// null instead of throwing.
				if(index == 0) return FocusedRow;
				else return null;
			}
		}
		public void ClearSelection() {
			CheckRowListCreated();
			// Each row's selected flag is cleared before the list is emptied. The restored
			// selection from the previous request is cleared too, so it cannot bring the selection
			// back.
			for(int i = 0; i < SelectedRows.Count; i++) selectedRows[i].InternalSetSelected(false);
			if (restoredSelectedRows != null)
				restoredSelectedRows.Clear();
			selectedRows.Clear();
		}

		// row by key value
		public Row GetRowByKeyValue(int level, object keyValue) {
			// Keys are compared without conversion to string by default.
			return GetRowByKeyValue(level, keyValue, false);
		}
		public Row GetRowByKeyValue(int level, object keyValue, bool convertToString) {
			CheckRowListCreated();
			// A probe row carrying only the level and key lets CheckRowsEqual compare like with
			// like. The scan is linear and returns the first matching row, or null when none
			// match.
			Row tmp = new Row(null, null, false, EvenOdd.Undefined);
			tmp.SetLevel(level);
			tmp.SetKeyValue(keyValue);
			for(int i = 0; i < rows.Count; i++) {
				Row row = rows[i];
				if(CheckRowsEqual(row, tmp, convertToString)) return row;
			}
			return null;
		}

		#region Row by VisibleID access from client
		public Row GetRowByVisibleId(string rowIdentifier) {
			// A negative index means the identifier matched no row, and null is returned instead.
			int index = FindRowIndexByVisibleID(rowIdentifier);
			if (index >= 0)
				return rows[index];
			return null;
		}
		#endregion
		#endregion

		#region IPostBackEventHandler Members
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			string eventName = null;
			string uid = null;
			string args = null;
			string extra = null;

			// The argument must split into exactly four parts. Any other count leaves eventName
			// null, so the whole switch is skipped.
			string[] common = Utils.ParseEventArgument(eventArgument, ArgsDelimiter);
			if(common.Length == 4) {
				eventName = common[0];
                uid = common[1];
				args = common[2];
				extra = common[3];
			}

			if(eventName != null && args != null && extra != null) {
				switch(eventName) {
					case "SORT":
							// args holds the column's position in the columns collection.
							Column sortColumn = columns[Utils.ParseInt(args)];
							// OnUIControlEvent runs first, so the handler sees the click even when
							// sorting is disabled. Sorting changes only if the handler agrees and
							// sorting is enabled both grid-wide and on the column.
							if(OnUIControlEvent(uid, sortColumn) && BehaviorOptions.EnableSorting && sortColumn.EnableSorting) {
								ChangeSorting(sortColumn);
							}
							break;
					case "GROUP":	// args = col, extra = index
							// An extra of -1 appends the column after the existing groups: with 2
							// grouped columns it gets group index 2.
							int groupIndex = Utils.ParseInt(extra);
							if(groupIndex == -1) groupIndex = GroupColumns.Count;
							Column groupColumn = columns[Utils.ParseInt(args)];
							if(OnUIControlEvent(uid, groupColumn, groupColumn.VisibleIndex, groupIndex) && BehaviorOptions.EnableGrouping && groupColumn.EnableGrouping) {
								groupColumn.GroupIndex = groupIndex;
							}
							break;
					case "UNGROUP":		// args = col, extra = index
							Column ungroupColumn = columns[Utils.ParseInt(args)];
							int ungroupIndex = Utils.ParseInt(extra);
							if(BehaviorOptions.HideGroupedColumns) {
								// ungroupIndex counts the shown columns without this one, as the move below does (it takes the column out first)
							}
							else {
								// When grouped columns stay visible and no target was sent, the
								// column keeps its current visible position.
								if(ungroupIndex == -1) ungroupIndex = ungroupColumn.VisibleIndex;
							}
							// Ungrouping and moving have separate permission checks, so either one
							// can happen without the other once the handler agrees.
							if(OnUIControlEvent(uid, ungroupColumn, ungroupIndex, -1)) {
								if(BehaviorOptions.EnableGrouping && ungroupColumn.EnableGrouping) {
									RemoveGroupColumn(ungroupColumn);
								}
								// A negative target index skips the move.
								if(ungroupIndex >= 0 && BehaviorOptions.EnableColumnMoving && ungroupColumn.EnableColumnMoving) {
									ungroupColumn.VisibleIndex = ungroupIndex;
								}
							}
							break;
					case "MOVECOLUMN":	// args = col, extra = index
							Column moveColumn = columns[Utils.ParseInt(args)];
							int moveColumnIndex = Utils.ParseInt(extra);
							if(OnUIControlEvent(uid, moveColumn, moveColumnIndex, -1) && BehaviorOptions.EnableColumnMoving && moveColumn.EnableColumnMoving) {
								moveColumn.VisibleIndex = moveColumnIndex;
							}
							break;
					case "RESIZECOLUMN":
							Column resizeColumn = columns[Utils.ParseInt(args)];
							if(resizeColumn != null) {
								// The requested width is clamped to the column minimum: "20" with
								// a MinWidth of 30 becomes 30 px. The changing event can cancel
								// the resize, and the changed event fires only when it applies.
								int width = Utils.ParseInt(extra);
								if(width < resizeColumn.MinWidth) width = resizeColumn.MinWidth;
								ColumnWidthChangingEventArgs widthChangingArgs = new ColumnWidthChangingEventArgs(
									resizeColumn, Unit.Pixel(width)
								);
								OnColumnWidthChanging(ref widthChangingArgs);
								if(!widthChangingArgs.Cancel) {
									resizeColumn.Width = Unit.Pixel(width);
									OnColumnWidthChanged(new ColumnEventArgs(resizeColumn));
								}
							}
							break;
					case "EXPAND":
							// The row is found by the client-side visible id and its expanded
							// state is toggled. A row that was not found is passed to the handler
							// but never toggled.
							Row expandRow = GetRowByVisibleId(args);
							if(OnUIControlEvent(uid, expandRow, extra) && expandRow != null)
								expandRow.Expanded = !expandRow.Expanded;
							break;
					case "DELETE":
							Row deleteRow = GetActiveRow(args);
							if(OnUIControlEvent(uid, deleteRow, extra, RowButton.Delete))
								DeleteRow(deleteRow);
							break;
					case "STARTEDIT":
							string[] st = args.Split(';');
							Row editRow = GetActiveRow(st[0]);
							int editColumn = Utils.ParseInt(st[1]);
							if(OnUIControlEvent(uid, editRow, extra, RowButton.Edit, editColumn >= 0 && !AutoGenerateColumns ? Columns[editColumn] : null))
								StartEdit(editRow, editColumn);
							break;
					case "INSERT":
							Row activeInsertRow = GetActiveRow(args);
							if(OnUIControlEvent(uid, activeInsertRow, extra, RowButton.Insert))
								NewRow(activeInsertRow, false);
							break;
					case "APPEND":
							Row activeNewRow = GetActiveRow(args);
							if(OnUIControlEvent(uid, activeNewRow, extra, RowButton.Append))
								NewRow(activeNewRow, true);
							break;
					case "POSTEDIT":
							// The focused row comes from the hidden input RenderID + "FocusedRow"
							// posted by the page, unless the focused row is known to be
							// unfindable.
							Row focusedPostRow = cantFindFocusedRow ? null : GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString());
							if(OnUIControlEvent(uid, focusedPostRow, extra, RowButton.Post))
								PostChanges();
							break;
					case "CANCELEDIT":
							Row focusedCancelRow = cantFindFocusedRow ? null : GetRowByVisibleId(GetRequestParam(RenderID + "FocusedRow").ToString());
							if(OnUIControlEvent(uid, focusedCancelRow, extra, RowButton.Cancel))
								CancelEdit();
							break;
					case "FIRST":
							if(OnUIControlEvent(uid, null, extra))
								MoveFirst(true);
							break;
					case "PREVPAGE":
							if(OnUIControlEvent(uid, null, extra))
								MovePrevPage(true);
							break;
					case "PREV":
							if(OnUIControlEvent(uid, null, extra))
								MovePrev(true, Utils.ParseInt(args));
							break;
					case "NEXT":
							if(OnUIControlEvent(uid, null, extra))
								MoveNext(true, Utils.ParseInt(args));
							break;
					case "NEXTPAGE":
							if(OnUIControlEvent(uid, null, extra))
								MoveNextPage(true);
							break;
					case "LAST":
							if(OnUIControlEvent(uid, null, extra))
								MoveLast(true);
							break;
					case "MOVETO":
							string[] rooc = args.Split(';');
							Row rowMoveTo = GetActiveRow(rooc[0]);
							int indxMoveTo = Utils.ParseInt(rooc[1]);
							if(OnUIControlEvent(uid, rowMoveTo, extra, RowButton.Indicator, indxMoveTo >= 0 && !AutoGenerateColumns ? Columns[indxMoveTo] : null))
								MoveTo(rowMoveTo, indxMoveTo);
						break;
					case "CHANGEPAGESIZE":
							if(OnUIControlEvent(uid, null, extra)) {
								int rowsPerPage = Utils.ParseInt(args);
								// Negative page sizes are ignored, while 0 is accepted. The
								// controls are recreated so the new page size is rendered.
								if(rowsPerPage >= 0) {
									PageSize = rowsPerPage;
									ResetControlsCreated();
								}
							}
							break;
					case "GOTOPAGE":
							{	// Calls OnUIControlEvent
								string param = args;
								// Empty args skips the handler call as well as the page change.
								// The handler sees the parsed page before it is range-checked.
								if(param != null && param != "") {
									int page = Utils.ParseInt(args);
									if (OnUIControlEvent(uid, null, extra, page) && page >= 0)
										CurrentPageIndex = page;
								}
							}
							break;
					case "REFRESH":
							if(OnUIControlEvent(uid, null, extra)) {
								// Both the rows and the controls are invalidated, so the next
								// render rebinds and rebuilds them.
								ResetRowListCreated();
								ResetControlsCreated();
							}
							break;
					case "SEARCH":
							{
								// args is split by IdDelimiter into a column index and the search
								// text. Both are stored in fields before the handler runs, so they
								// are kept even if the search is cancelled.
								string[] par = Utils.SplitString(args, IdDelimiter);
								searchColumn = Utils.ParseInt(par[0]);
								searchString = par[1];
								Column column = columns[searchColumn];
								if(OnUIControlEvent(uid, column, extra, this.searchString)) {
									BeforeSearchEventArgs args1 = new BeforeSearchEventArgs(column, this.searchString);
									OnBeforeSearch(ref args1);
									if(!args1.Cancel) {
										if(this.searchString != null && this.searchString != "") {
    										// Searching continues from the current row only when
    										// the column matches the previous request and the new
    										// text extends the old one. After "Sm", the text "Smi"
    										// continues, while "Jo" starts over.
    										bool keepSearching = SearchOptions.KeepSearching && restoredSearchString != null && restoredSearchColumn == searchColumn 
                                                && this.searchString.StartsWith(restoredSearchString);
											// The search starts at the first row when
											// StartFromFirst is set and it is not continuing, and
											// otherwise at the focused row. The start is null when
											// there are no rows.
											Row start = SearchOptions.StartFromFirst && (!keepSearching) ? (rows != null && rows.Count > 0) ? rows[0] : null : FocusedRow;
											Row finded = SearchRow(column, this.searchString, start, true, SearchOptions.PartialSearch,
												SearchOptions.IgnoreCase, SearchOptions.SearchForward, 
												keepSearching,
												SearchOptions.CycleSearching);
											AfterSearchEventArgs args2 = new AfterSearchEventArgs(column, this.searchString, finded);
											OnAfterSearch(ref args2);
											// AfterSearch fires whether or not a match was found,
											// but focus moves only on a match.
											if(finded != null) FocusedRow = finded;
											ResetControlsCreated();
										}
									}
								}
							}
							break;
					case "CUSTOM":
							// The uid selects the kind of custom action. Unrecognized values fall
							// through to CustomAction.
							switch(uid) {
								case "KB": 
									{// Calls OnUIControlEvent
										OnUIControlEvent(uid, null, extra);
										break;
									}
								case "RB": 
									{// Calls OnUIControlEvent
										Row editableRow = GetActiveRow(args);
										// extra must name a RowButton member, because Enum.Parse
										// throws on an unknown name.
										RowButton rowButton = (RowButton)Enum.Parse(typeof(RowButton), extra);
										OnUIControlEvent(uid, editableRow, null, rowButton);
										break;
									}
								case "RF":
								case "RD":
								{	// Calls OnUIControlEvent
									string[] p = args.Split(';');
									Row editableRow = GetActiveRow(p[0]);
									int editColumnIndex = Utils.ParseInt(p[1]);
									Column customEditColumn = editColumnIndex >= 0 && !AutoGenerateColumns ? Columns[editColumnIndex] : null;
									OnUIControlEvent(uid, editableRow, customEditColumn, null, customEditColumn);
									break;
								}
								case "HC":
								{	// Calls OnUIControlEvent
									Column cHC = columns[Utils.ParseInt(args)];
									OnUIControlEvent(uid, cHC);
									break;
								}
								case "BB":
								{	// Calls OnUIControlEvent
									OnUIControlEvent(uid, args, extra);
									break;
								}
								default:
									// The raw args string is passed on unchanged.
									OnCustomAction(new CustomActionEventArgs(args));
									break;
							} 
							break;
				}
			}
		}
		#endregion

		#region ASPxWebDataControl overridable methods
		protected internal bool IsCallBacksEnabledCore() { return this.IsCallBacksEnabled(); }
		/// <summary>
		/// A data source that listens for callbacks decides on its own. Any other data source
		/// defers to EnableCallBacks, and with no data source the base setting applies.
		/// </summary>
		protected override bool IsCallBacksEnabled() { 
			if(DataSource is ICallBackListener) return (DataSource as ICallBackListener).CallBacksEnabled;
			if(DataSource != null) return EnableCallBacks;
			return base.EnableCallBacksInternal;
		}
		protected override void AddCallBackListeners(ArrayList listeners) { 
			// The data source is added first, then every registered listener. A listener that is
			// not an ICallBackListener is passed on as null.
			if(DataSource is ICallBackListener) AddCallBackListener(listeners, DataSource as ICallBackListener);
			for(int i = 0; i < this.listeners.Count; i++)
				AddCallBackListener(listeners, this.listeners[i] as ICallBackListener);
		}
		/// <summary>
		/// Callback and postback arguments go through the same dispatcher.
		/// </summary>
		protected override void ProcessPostBack(string args) { ((IPostBackEventHandler)this).RaisePostBackEvent(args); }
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			base.AddCreateClientScript(scripts);
			// The client object script is added only once per RenderID.
			if(scripts[RenderID] == null) {
				string elementScript = GetCreateClientObjectScript(ScriptID, GetClientDataControllerName());
				scripts.Add(RenderID, elementScript);
			}
			ColumnArray cols = GetColumnArray();
			for(int i = 0; i < cols.Count; i++) {
				Column col = cols[i];
				// Each bound column's pattern control adds its own client-creation script.
				if(col is BoundColumn) ((ICallBackListener)col.GetPatternControlCore()).AddCreateClientScript(scripts);
			}
		}
		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;
		}
		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			// Only the font of the control style is carried over to the actual style.
			style.CopyFrom(controlStyle.GetStyleFont());
		}
		#endregion
	
		#region IEnumerable and IEnumerator Members
		/// <summary>
		/// The grid is its own enumerator. GetEnumerator resets the DataController and returns this
		/// object, so all enumerations share one position.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator( ) { ((IEnumerator)DataController).Reset(); return this; }
		object IEnumerator.Current { get { return ((IEnumerator)DataController).Current; } }
		bool IEnumerator.MoveNext() { return ((IEnumerator)DataController).MoveNext(); }
		void IEnumerator.Reset() { ((IEnumerator)DataController).Reset(); }
		#endregion

		#region IGetDataController Members
		ASPxDataController IGetDataController.GetDataController() {
			// Binding happens on demand, so callers always get a populated controller.
			if(!Bound) OnDataBinding(EventArgs.Empty);
			return DataController;
		}
		string IGetDataController.GetDataControllerName() { return ID; }  
		void IGetDataController.AddListener(IDataControllerListener listener) {
			// Null and duplicate listeners are ignored.
			if(listener != null && listeners.IndexOf(listener) == -1) listeners.Add(listener);
		}
		void IGetDataController.RemoveListener(IDataControllerListener listener) {
			if(listener != null && listeners.IndexOf(listener) != -1) listeners.Remove(listener);
		}
		#endregion

		#region IDataControllerOwner Members
		ASPxWebControl IDataControllerOwner.Control { get { return this; } }
		void IDataControllerOwner.SynchronizeProperties() {
			SynchronizeDataControllerProps();
		}
		#endregion

		#region INavigatable Members
		bool INavigatable.AllowDelete { get { return BehaviorOptions.AllowDelete; } }
		bool INavigatable.AllowInsert { get { return BehaviorOptions.AllowInsert; } }
		bool INavigatable.AllowAppend { get { return BehaviorOptions.AllowAppend; } }
		bool INavigatable.AllowEdit { get { return BehaviorOptions.AllowEdit; } }
		bool INavigatable.IsBound { get { return DataController.IsBound; } }
		bool INavigatable.PostBackOnEnteringEditMode { get { return ClientSideModeOptions.PostBackOnEnteringEditMode; } }
		bool INavigatable.PostBackOnPostingDataChanges { get { return ClientSideModeOptions.PostBackOnPostingDataChanges; } }

		int INavigatable.FirstVisibleIndex {
			get { 
				// After a restore from view state, the values saved under the "_!" keys are
				// returned instead of rebuilding the rows.
				if (childControlsRestored)
					return (int)ViewState["_!FirstVisible"];
				CheckRowListCreated();
				return GetAbsoluteVisibleIndexByRowIndex(firstVisibleIndex);
			}
		}
		int INavigatable.LastVisibleIndex {
			get { 
				if (childControlsRestored)
					return (int)ViewState["_!LastVisible"];
				CheckRowListCreated();
				// The last index is the first visible index plus the number of rows shown, floored
				// at 0: a first index of 20 with 10 shown gives 30.
				int lastVisible = ((INavigatable)this).FirstVisibleIndex + actualVisibleCount;
				if (lastVisible < 0) lastVisible = 0;
				return lastVisible;
			}
		}   
		int INavigatable.RecordCount { 
			get {
				if (childControlsRestored)
					return (int)ViewState["_!RecordCount"];
				CheckRowListCreated();
				return DataController.Count; 
			} 
		}

		void INavigatable.AddNavigator(INavigator navigator) {
			if(navigator != null) {
				if(navigators.IndexOf(navigator) == -1) navigators.Add(navigator);
			}
		}
		void INavigatable.RemoveNavigator(INavigator navigator) {
			if(navigator != null) {
				if(navigators.IndexOf(navigator) != -1) navigators.Remove(navigator);
			}
		}
		string INavigatable.GetName() { return RenderID; }
		void INavigatable.Refresh() {  
			CheckDataBinding();
		}
		void INavigatable.SearchRow(int columnIndex, string searchString) {
			// This follows the same search flow as the SEARCH postback, but it skips
			// OnUIControlEvent and does not recreate the controls. The index is a position in
			// GetColumnArray.
			Column column = GetColumnArray()[columnIndex];
			BeforeSearchEventArgs args = new BeforeSearchEventArgs(column, searchString);
			OnBeforeSearch(ref args);
			if(!args.Cancel) {
				CheckRowListCreated();
				searchColumn = columnIndex;
				this.searchString = searchString;
				bool keepSearching = SearchOptions.KeepSearching && restoredSearchString != null && restoredSearchColumn == searchColumn
                    && searchString.StartsWith(restoredSearchString);
				Row start = SearchOptions.StartFromFirst && (!keepSearching) ? (rows != null && rows.Count > 0) ? rows[0] : null : FocusedRow;
				Row finded = SearchRow(column, searchString, start, true, SearchOptions.PartialSearch,
					SearchOptions.IgnoreCase, SearchOptions.SearchForward,
					keepSearching,
					SearchOptions.CycleSearching);
				AfterSearchEventArgs args2 = new AfterSearchEventArgs(column, searchString, finded);
				OnAfterSearch(ref args2);
				if(finded != null) FocusedRow = finded;
			}
		}
		bool INavigatable.CanIncrementalSearch() { 
			// Incremental search is offered only in client-side mode.
			return SearchOptions.IncrementalSearch && IsClientSideMode();
		}
		int[] INavigatable.GetSearchColumnIndexes() {
			ArrayList tmp = new ArrayList();
			ColumnArray cols = GetColumnArray();
			// The result holds positions in GetColumnArray of columns that allow searching.
			// GetSearchColumnCaptions walks the columns in the same order, so the two arrays line
			// up.
			for(int i = 0; i < cols.Count; i++)
				if(cols[i].EnableSearch) tmp.Add(i);
			int[] res = new int[tmp.Count];
			for(int i = 0; i < tmp.Count; i++) res[i] = (int)tmp[i];
			return res;
		}
		string[] INavigatable.GetSearchColumnCaptions() {
			ArrayList tmp = new ArrayList();
			ColumnArray cols = GetColumnArray();
			for(int i = 0; i < cols.Count; i++)
				if(cols[i].EnableSearch) tmp.Add(cols[i].GetRenderHeaderTextCore());
			string[] res = new string[tmp.Count];
			for(int i = 0; i < tmp.Count; i++) res[i] = (string)tmp[i];
			return res;
		}
		int INavigatable.GetCurrentSearchColumnIndex() { return SearchColumnIndex; }
		string INavigatable.GetCurrentSearchString() { return SearchString;	}
		#endregion
		// INavigatableEx Members
		int INavigatableEx.RowCount { 
			get { 
				if (childControlsRestored)
					return (int)ViewState["_!TotalRows"];
				CheckRowListCreated();
				// The count includes hidden rows, unlike VisibleRowCount.
				return rows.Count; 
			} 
		}
		int INavigatableEx.VisibleRowCount { 
			get { 
				if (childControlsRestored)
					return (int)ViewState["_!TotalVisible"];
				CheckRowListCreated();
				return visibleCount; 
			} 
		}
	}
	#endregion
}
