/*
 * Builds the title, group-panel and per-column cells of the grid's table layout. It attaches the
 * grid to a data controller by subscribing to the controller's events. It also drives data binding
 * and the restoring of posted-back state. DataBind calls DataBindInternal, which binds the
 * controller and marks the grid Bound, and then it builds the row list and the control hierarchy;
 * CheckRowListCreated and CheckControlsCreated redo those steps lazily when their flags are
 * cleared. LoadViewStateInternal unpacks a positional object array and then overlays values posted
 * in request parameters named RenderID plus a suffix. Flags such as inDataBinding, inLoadViewState
 * and the *RestoredFromInput markers are shared with the rest of the class.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Security.Permissions;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WebTooltip = DevExpress.Web.ASPxDataControls.WebTooltip;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		#region Create objects layout and initialize objects
		/// <summary>
		/// Fills the title item with one text cell whose id is RenderID plus "~title". The cell
		/// gets content only when rendering on the server: the title template if one is set,
		/// otherwise a non-wrapping div with overflow hidden that holds the title text padded with
		/// a space on each side. A cell with no content is still added to the item.
		/// </summary>
		private void InitializeTitle(ASPxGridItem titleItem, bool dataBind) { 
			Unit width = GetTotalWidth();
			titleItem.Style.Add(HtmlTextWriterStyle.Height, TitleHeight.ToString());
			titleItem.Attributes.Add("id", RenderID + "~title");
			string text = Utils.ReplaceSpaces(" " + TitleText + " ");
			System.Web.UI.WebControls.TableCell cell = new ASPxGridTextCell(this, titleItem, text, width, TitleHeight);
			if(!IsBorderCollapse())
				cell.BorderWidth = Unit.Pixel(0);
			if(IsServerSideRender()) {
				if(titleTemplate != null) 
					titleTemplate.InstantiateIn(cell);
				else {
					if(IsNetscapeUpLevel) 
						cell.Height = TitleHeight.Type != UnitType.Percentage ? TitleHeight : Unit.Percentage(100);
					cell.Style.Add("cursor", "default");
					WebControl div = new WebControl(HtmlTextWriterTag.Div);
					div.Attributes.Add("nowrap", "");
					div.Style.Add("overflow", "hidden");
					div.Controls.Add(new LiteralControl(text));
					cell.Controls.Add(div);
				}
			}
			titleItem.Controls.Add(cell);
			// Without scroll bars, the cell spans every internal column so the title stretches
			// across the whole table; with scroll bars the span is left unset.
			if(!IsScrollBarShown())
				cell.ColumnSpan = internalColumns.Count;
		}
		/// <summary>
		/// Follows the same outline as InitializeTitle but depends on grouping. With no grouped
		/// columns it shows the group panel template or the padded text. Once any column is
		/// grouped, the template is ignored and a nested table is built instead: an outer row
		/// holding an indent cell, then a cell with an inner table of one header cell per grouped
		/// column in group order, then an empty trailing cell.
		/// </summary>
		private void InitializeGroupPanel(ASPxGridItem groupPanel, bool dataBind) { 
			Unit width = GetTotalWidth();
			groupPanel.Style.Add(HtmlTextWriterStyle.Height, GroupPanelHeight.ToString());
			groupPanel.Attributes.Add("id", RenderID + "~grouppanel");
			string text = Utils.ReplaceSpaces(" " + GroupPanelText + " ");
			System.Web.UI.WebControls.TableCell cell = new ASPxGridTextCell(this, groupPanel, text, width, GroupPanelHeight);
			if(!IsBorderCollapse())
				cell.BorderWidth = Unit.Pixel(0);
			if(IsServerSideRender()) {
				// The template is used only while nothing is grouped; as soon as one column is
				// grouped, its header cell replaces the template.
				if(GroupColumns.Count == 0 && groupPanelTemplate != null) 
					groupPanelTemplate.InstantiateIn(cell);
				else {
					System.Web.UI.WebControls.TableCell currentCell = cell;
					if(IsNetscapeUpLevel)
						currentCell.Height = GroupPanelHeight.Type != UnitType.Percentage ? GroupPanelHeight : Unit.Percentage(100);
					currentCell.Style.Add("cursor", "default");
					WebControl div = new WebControl(HtmlTextWriterTag.Div);
					div.Attributes.Add("nowrap", "");
					div.Style.Add("overflow", "hidden");  
					currentCell.Controls.Add(div);
					if(GroupColumns.Count == 0) {
						div.Controls.Add(new LiteralControl(text));
					}
					else {
						Table mainTable = CreateTable();
						div.Controls.Add(mainTable);

						TableRow mainRow = new TableRow();
						mainTable.Rows.Add(mainRow);

						currentCell = new System.Web.UI.WebControls.TableCell();
						mainRow.Cells.Add(currentCell);

						TableCell cellIndent = new TableCell();
						cellIndent.Width = Unit.Pixel(groupedHeaderIndent);
						cellIndent.BorderWidth = Unit.Pixel(0);
						// AddAt(0) puts the indent before the header cell that was added first, so
						// the row reads indent, headers, filler. With groupedHeaderIndent at its
						// constructor value of 5, the headers start 5 pixels from the left edge.
						mainRow.Cells.AddAt(0, cellIndent);

						currentCell.BorderWidth = Unit.Pixel(0);

						Table table = CreateTable();
						currentCell.Controls.Add(table);
						table.CellSpacing = 1;

						TableRow tableRow = new TableRow();
						tableRow.Attributes.Add("height", GetHeaderHeight().ToString());
						table.Rows.Add(tableRow);

						for(int i = 0; i < GroupColumns.Count; i++) {
							Column column = groupColumns[i];
							// Each grouped header is built by the column's own create and
							// initialize calls, using the column's position in internalColumns, so
							// it is set up the same way as that column's header in the main header
							// row.
							TableCell cellHeader = column.CreateCellCore(internalColumns.IndexOf(column), groupPanel);
							column.InitializeCellCore(cellHeader, internalColumns.IndexOf(column), groupPanel, dataBind);
							tableRow.Cells.Add(cellHeader);
							// For a grouped column whose VisibleIndex is -1, this group panel cell
							// is stored in headerSamples under the column's Index.
							if(column.VisibleIndex == -1) headerSamples[column.Index] = cellHeader;
						}

						cellIndent = new TableCell();
						mainRow.Cells.Add(cellIndent);
					}
				}
			}
			groupPanel.Controls.Add(cell);
			if(!IsScrollBarShown())
				cell.ColumnSpan = internalColumns.Count;
		}
		/// <summary>
		/// Footer items take the footer height first. When rendering on the server, one cell is
		/// created per internal column, but it is added to the item only if that column's
		/// InitializeCellCore returns true, so a column can leave its cell out for a given item
		/// type.
		/// </summary>
		private void InitializeItem(ASPxGridItem item, bool dataBind) { 
			if(item.ItemType == ItemType.Footer)
				item.Height = GetFooterHeight();
			if(IsServerSideRender()) {
				int i;
				for(i = 0; i < internalColumns.Count; i++) {
					TableCell cell = internalColumns[i].CreateCellCore(i, item);
					if(internalColumns[i].InitializeCellCore(cell, i, item, dataBind))
						item.Cells.Add(cell);
					if(internalColumns[i] is BoundColumn && item.ItemType == ItemType.Header && !AutoGenerateColumns)
						headerSamples[internalColumns[i].Index] = cell;
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Acts only when the grid uses its own internal controller or when the call is internal,
		/// as it is when an external controller's mode is being adopted. Only false is written to
		/// ViewState; true removes the entry. The resolved mode is then pushed to the internal
		/// controller, and the width is recalculated and the controls are flagged for rebuild,
		/// because IsServerSideRender depends on this mode.
		/// </summary>
		private void SetClientSideMode(bool value, bool internalCall) {
			if(UseInternalDataController() || internalCall) {
				if(!value) 
					ViewState["ClientSideMode"] = value;
				else
					ViewState["ClientSideMode"] = null;
				if(UseInternalDataController())
					InternalDataController.ClientSideMode = ClientSideMode;
				CalcWidth();
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// Always registers the grid as a listener. For the built-in controller it subscribes ten
		/// event handlers, and UnlinkFromDataController detaches the same ten. For an external
		/// controller it instead adopts the controller's ClientSideMode when it differs and reports
		/// the property change. Any handler added here must also be removed in the unlink method so
		/// it does not stay attached.
		/// </summary>
		private void LinkToDataController(ASPxDataController dataController, bool builtInDataController) {
			((IGetDataController)dataController).AddListener(this);
			if(builtInDataController) {
				dataController.FetchingRows += new EventHandler(DataController_FetchingRows);
				dataController.UpdateCommand += new DataControllerCommandEventHandler(DataController_UpdateCommand);
				dataController.DeleteCommand += new DataControllerCommandEventHandler(DataController_DeleteCommand);
				dataController.CancelCommand += new DataControllerCommandEventHandler(DataController_CancelCommand);
				dataController.NewRowCommand += new DataControllerCommandEventHandler(DataController_NewRowCommand);
				dataController.StartEditCommand += new DataControllerCommandEventHandler(DataController_StartEditCommand);
				dataController.InitializeNewDataSourceItem += new InitializeNewDataSourceItemEventHandler(DataController_InitializeNewDataSourceItem);
				dataController.GetNewKeyValue += new GetNewKeyValueEventHandler(DataController_GetNewKeyValue);
				dataController.StartBatchUpdate += new EventHandler(DataController_StartBatchUpdate);
				dataController.CompleteBatchUpdate += new EventHandler(DataController_CompleteBatchUpdate);
			}
			else if(ClientSideMode != dataController.ClientSideMode) {
				SetClientSideMode(dataController.ClientSideMode, true);
				PropertyChanged(this, "ClientSideMode");
			}
		}
		/// <summary>
		/// Removing a newly created delegate works because delegate equality compares target and
		/// method, so each -= detaches the matching handler added in LinkToDataController.
		/// </summary>
		private void UnlinkFromDataController(ASPxDataController dataController, bool builtInDataController) {
			((IGetDataController)dataController).RemoveListener(this);
			if(builtInDataController) {
				dataController.FetchingRows -= new EventHandler(DataController_FetchingRows);
				dataController.UpdateCommand -= new DataControllerCommandEventHandler(DataController_UpdateCommand);
				dataController.DeleteCommand -= new DataControllerCommandEventHandler(DataController_DeleteCommand);
				dataController.CancelCommand -= new DataControllerCommandEventHandler(DataController_CancelCommand);
				dataController.NewRowCommand -= new DataControllerCommandEventHandler(DataController_NewRowCommand);
				dataController.StartEditCommand -= new DataControllerCommandEventHandler(DataController_StartEditCommand);
				dataController.InitializeNewDataSourceItem -= new InitializeNewDataSourceItemEventHandler(DataController_InitializeNewDataSourceItem);
				dataController.GetNewKeyValue -= new GetNewKeyValueEventHandler(DataController_GetNewKeyValue);
				dataController.StartBatchUpdate -= new EventHandler(DataController_StartBatchUpdate);
				dataController.CompleteBatchUpdate -= new EventHandler(DataController_CompleteBatchUpdate);
			}
		}
		/// <summary>
		/// Sets lockDataControllerSynchronization before anything else. It cancels a pending edit
		/// unless the grid is in browse mode, and undoes sorting and grouping before the cached
		/// column arrays are dropped. It then discards the rows restored from postback and resets
		/// the focus, first-visible and search indices to -1, which means none. Finally it clears
		/// the bound state, and the internal controller's state when that controller is in use.
		/// </summary>
		public void ClearState(){
			lockDataControllerSynchronization = true;
			if(!CheckBrowseMode())
				CancelEdit();
			CorrectGroupedVisibleIndexes(true);
			ClearSorting();
			ClearGrouping();
			groupColumns = null;
			sortedColumns = null;
			selectedRows = null;
			restoredFocusedRow = null;
			restoredExpandedRows = null;
			restoredSelectedRows = null;
			restoredFocusedRow = null;
			restoredSampleRow = null;
			restoredFirstVisible = null;
			deletedRow = null;
			focusedIndex = -1;
			firstVisibleIndex = -1;
			focusedColumnIndex = -1;
			focusedColumn = null;
			searchString = null;
			restoredSearchString = null;
			searchColumn = -1;
			restoredSearchColumn = -1;
			ResetDataBound();
			if(UseInternalDataController())
				InternalDataController.ClearState();
		}
		/// <summary>
		/// Null is accepted. Otherwise the value must be an IListSource or an IEnumerable and must
		/// not derive from ASPxWebDataControl. The grid itself implements IEnumerable, so without
		/// that exclusion a grid or a sibling data control would qualify as a data source.
		/// </summary>
		public override bool IsValidDataSourceType(object value) {
			return value == null || (value is IListSource || value is System.Collections.IEnumerable) &&
				!value.GetType().IsSubclassOf(typeof(ASPxWebDataControl));
		}
		/// <summary>
		/// Ignores the provider argument and links the stored fDataController as an external
		/// controller, so no command handlers are subscribed.
		/// </summary>
		protected override void LinkToDataController(IGetDataController dataControllerProvider) {
			LinkToDataController(fDataController, false);
		}
		/// <summary>
		/// Detaches the current external controller before a data property changes so it stops
		/// notifying the grid, and clears the reference.
		/// </summary>
		protected override void BeforeDataPropertyChanged() {
			if(fDataController != null) {
				UnlinkFromDataController(fDataController, false);
				fDataController = null;
			}
		}
		/// <summary>
		/// Marks the data source invalid and drops the internal controller so it is recreated for
		/// the new settings. It resolves the source only after initialization, then runs the shared
		/// change notification.
		/// </summary>
		protected override void OnDataPropertyChanged() {
			currentDataSourceValid = false;
			internalDataController = null;
			if(Initialized) ResolveDataSource();
			DataSourceChanged();
		}
		/// <summary>
		/// Notifies every listener, marks the grid unbound and its column set stale, and requests a
		/// rebind. The rebind request is skipped while DataBindInternal holds the lock, so
		/// data-source changes made in DataBinding handlers do not re-flag it.
		/// </summary>
		private void DataSourceChanged() {
			for(int i = 0; i < listeners.Count; i++)
				((IDataControllerListener)listeners[i]).DataSourceChanged();
			Bound = false;
			columnSetCreated = false;
			if(!RebindingNeededLocked())
				RebindingNeeded = true;
		}
		/// <summary>
		/// Iterates over a copy of the listener list, so a listener that adds or removes itself
		/// during the call does not shift the indices being looped over.
		/// </summary>
		protected internal void DesignerDataSourceChanged() {
			DataSourceChanged();
			ArrayList tmp = new ArrayList(listeners);
			for(int i = 0; i < tmp.Count; i++)
				((IDataControllerListener)tmp[i]).DesignerDataSourceChanged();
		}
		protected internal void DesignerDataSourceNameChanged() {
			ArrayList tmp = new ArrayList(listeners);
			for(int i = 0; i < tmp.Count; i++)
				((IDataControllerListener)tmp[i]).DesignerDataSourceNameChanged();
		}

		/// <summary>
		/// Runs only with the internal controller. DataSource, DataMember and DataKeyField are
		/// copied only when no external controller is set; otherwise only Site, ClientSideMode and
		/// the options are synchronized.
		/// </summary>
		private void SynchronizeDataControllerProps() {
			if(UseInternalDataController()) {
				InternalDataController.Site = Site;
				if(fDataController == null) {
					InternalDataController.DataSource = DataSource;
					InternalDataController.DataMember = DataMember;
					InternalDataController.DataKeyField = DataKeyField;
				}
				InternalDataController.ClientSideMode = ClientSideMode;
				SynchronizeDataControllerOptions();
			}
		}
		/// <summary>
		/// Copies each behavior, read-only, client-side-mode and search setting one to one. A new
		/// option reaches the internal controller only if it is added here.
		/// </summary>
		private void SynchronizeDataControllerOptions() {
			if(UseInternalDataController()) {
				InternalDataController.AutoDataSourceChanging = BehaviorOptions.AutoDataSourceChanging;
				InternalDataController.AllowAppend = BehaviorOptions.AllowAppend;
				InternalDataController.AllowInsert = BehaviorOptions.AllowInsert;
				InternalDataController.AllowEdit = BehaviorOptions.AllowEdit;
				InternalDataController.AllowDelete = BehaviorOptions.AllowDelete;
				InternalDataController.AutoEdit = BehaviorOptions.AutoEdit;
				InternalDataController.SynchronizeDataChanges = BehaviorOptions.SynchronizeDataChanges;
				InternalDataController.CancelChanges = BehaviorOptions.CancelChanges;
				InternalDataController.AutoIncrementKeyField = BehaviorOptions.AutoIncrementKeyField;
				InternalDataController.EnableHtmlTagsInValues = BehaviorOptions.EnableHtmlTagsInValues;
				InternalDataController.ConfirmUnsavedChanges = BehaviorOptions.ConfirmUnsavedChanges;
				InternalDataController.ReadOnly = ReadOnly;
				InternalDataController.ClientSideModeOptions.PostBackOnEnteringEditMode = ClientSideModeOptions.PostBackOnEnteringEditMode;
				InternalDataController.ClientSideModeOptions.PostBackOnPostingDataChanges = ClientSideModeOptions.PostBackOnPostingDataChanges;
				InternalDataController.SearchOptions.StartFromFirst = SearchOptions.StartFromFirst;
				InternalDataController.SearchOptions.SearchForward = SearchOptions.SearchForward;
				InternalDataController.SearchOptions.KeepSearching = SearchOptions.KeepSearching;
				InternalDataController.SearchOptions.CycleSearching = SearchOptions.CycleSearching;
				InternalDataController.SearchOptions.IgnoreCase = SearchOptions.IgnoreCase;
				InternalDataController.SearchOptions.IncrementalSearch = SearchOptions.IncrementalSearch;
				InternalDataController.SearchOptions.PartialSearch = SearchOptions.PartialSearch;
			}
		}
		/// <summary>
		/// Returns at once if binding is already running, so lazy checks triggered from inside
		/// binding cannot recurse. OnDataBinding runs under the rebinding lock. The controller is
		/// then rebound, with a forced rebind if requested or pending in rebindDataController.
		/// After that Bound is set, and the row list and controls are flagged stale so they are
		/// rebuilt lazily before DataBound is raised. The finally block clears inDataBinding even
		/// when binding throws.
		/// </summary>
		protected override void DataBindInternal(bool rebind) {
			if(inDataBinding)
				return;
			base.DataBindInternal(rebind);
			inDataBinding = true;
			try {
				LockRebindingNeeded();
				try {
					OnDataBinding(EventArgs.Empty);
				}
				finally {
					UnlockRebindingNeeded();
				}
				DataController.DataBind(rebind || rebindDataController);
				lockDataControllerSynchronization = true;
				Bound = true;
				ResetRowListCreated();
				ResetControlsCreated();
				OnDataBound(EventArgs.Empty);
			}
			finally {
				inDataBinding = false;
			}
		}
		/// <summary>
		/// Passes DesignTime as the rebind flag: the designer always rebinds, while at run time
		/// binding happens only if the grid is not yet bound.
		/// </summary>
		public override void DataBind() {
			DataBind(DesignTime);
		}
		/// <summary>
		/// Does nothing when the grid is already bound and rebind is false. Otherwise it binds and
		/// builds the row list, and if the controls are not yet created it clears the children and
		/// their view state before rebuilding, so stale controls and state are not reused. It also
		/// starts view-state tracking if tracking has not begun.
		/// </summary>
		public virtual void DataBind(bool rebind) {
			bool rebindCore = rebind;
			if(!Bound || rebindCore) {
				DataBindInternal(rebindCore);
				CreateRowList();
				if(!childControlsCreated) {
					Controls.Clear();
					ClearChildViewState();
					CreateControlHierarchy();
				}
				if(!IsTrackingViewState)
					TrackViewState();
			}
		}
		/// <summary>
		/// Each saved entry becomes a Row with no data, filled only from its own state. These rows
		/// stand for rows to be matched later, for example by CheckRowsEqual. A null state leaves
		/// the array unchanged.
		/// </summary>
		private void RestoreRowArrayFromViewState(RowArray rowArray, object rowArrayState) {
			if(rowArrayState != null) {
				object[] states = (object[])rowArrayState;
				for(int i = 0; i <  states.Length; i++) {
					Row restoredRow = new Row(null, null, false, EvenOdd.Undefined);
					((IStateManager)restoredRow).LoadViewState(states[i]);
					rowArray.Add(restoredRow);
				}
			}
		}
		/// <summary>
		/// The parameter is a semicolon-separated list of visible IDs; empty segments are skipped,
		/// so "x;y;" adds two rows. A null parameter adds nothing.
		/// </summary>
		private void RestoreRowArrayFromRequestParam(RowArray rowArray, string paramValue) {
			if(paramValue != null) {
				string[] tmpVisibleIDs = paramValue.Split(';');
				for(int i = 0; i < tmpVisibleIDs.Length; i++) {
					if(tmpVisibleIDs[i] != "")
						rowArray.Add(EmulateRowByVisibleID(tmpVisibleIDs[i]));
				}
			}
		}
		/// <summary>
		/// The saved array is positional: 0 is the first visible row, 1 the focused row, 2 the
		/// sample row, 3 the expanded rows and 4 the selected rows. For the first three, a posted
		/// request value takes priority and view state is used only as a fallback. The first
		/// visible and focused rows always end up non-null, as empty placeholder rows if needed,
		/// while the sample row stays null when neither source supplies one.
		/// </summary>
		private void LoadRowsState(object savedState) {
			object[] loadedStates = (object[])savedState;
			//restoring first visible row
			if(GetRequestParam(RenderID + "FirstVisibleRow") != null) 
				restoredFirstVisible = EmulateRowByVisibleID(GetRequestParam(RenderID + "FirstVisibleRow").ToString());
			if(restoredFirstVisible == null) {
				restoredFirstVisible = new Row(null, null, false, EvenOdd.Undefined);
				if(loadedStates[0] != null)
					((IStateManager)restoredFirstVisible).LoadViewState(loadedStates[0]);
			}
			//restoring focused row
			if(GetRequestParam(RenderID + "FocusedRow") != null && GetRequestParam(RenderID + "FocusedRow") != "") {
				// The flags are raised only when the posted id resolves to a row, recording that
				// focus came from client input and still has to be synchronized.
				Row tempRow = EmulateRowByVisibleID(GetRequestParam(RenderID + "FocusedRow").ToString());
				if(tempRow != null) {
					restoredFocusedRow = tempRow;
					focusedRestoredFromInput = true;
					needToSynchronizeFocused = true;
				}
			}
			if(restoredFocusedRow == null) {
				restoredFocusedRow = new Row(null, null, false, EvenOdd.Undefined);
				if(loadedStates[1] != null)
					((IStateManager)restoredFocusedRow).LoadViewState(loadedStates[1]);
			}
			//restoring sample row
			if(GetRequestParam(RenderID + "SampleRow") != null && GetRequestParam(RenderID + "SampleRow") != "") {
				Row tempRow = EmulateRowByVisibleID(GetRequestParam(RenderID + "SampleRow").ToString());
				if(tempRow != null) {
					restoredSampleRow = tempRow;
					sampleRowRestoredFromInput = true;
				}
			}
			if(restoredSampleRow == null && loadedStates[2] != null) {
				restoredSampleRow = new Row(null, null, false, EvenOdd.Undefined);
				((IStateManager)restoredSampleRow).LoadViewState(loadedStates[2]);
			}
			//restoring expanded rows
			restoredExpandedRows = new RowArray();
			// In client-side mode or client-side expanding, the posted list is taken as the
			// complete set of expanded rows; otherwise the list saved in view state is used.
			if(IsClientSideMode() || IsClientSideExpanding()) {
				RestoreRowArrayFromRequestParam(restoredExpandedRows, GetRequestParam(RenderID + "ExpandedRows"));
				expandedRestoredFromInput = true;
			} else {
				RestoreRowArrayFromViewState(restoredExpandedRows, loadedStates[3]);
				expandedRestoredFromInput = false;
			}
			//restoring selected rows
			if(IsMultiSelect()) {
				// Selected rows are restored only in multi-select. In client-side mode the posted
				// list is the full selection. Otherwise the view-state selection is edited by
				// posted changes: "*" in UnSelectedRows empties it, else each unselected row
				// removes one matching entry, and then the posted SelectedRows are appended. For
				// example, stored {A,B,C} with UnSelectedRows "B" and SelectedRows "D" gives
				// {A,C,D}.
				restoredSelectedRows = new RowArray();
				if(IsClientSideMode()) {
					RestoreRowArrayFromRequestParam(restoredSelectedRows, GetRequestParam(RenderID + "SelectedRows"));
					selectedRestoredFromInput = true;
				}
				else {
					RestoreRowArrayFromViewState(restoredSelectedRows, loadedStates[4]);
					if(GetRequestParam(RenderID + "UnSelectedRows") == "*") {					
						restoredSelectedRows = new RowArray();
					}
					else {
						removedSelectedRows = new RowArray();
						RestoreRowArrayFromRequestParam(removedSelectedRows, GetRequestParam(RenderID + "UnSelectedRows"));
						for(int i = 0; i < removedSelectedRows.Count; i++) {
							for(int j = 0; j < restoredSelectedRows.Count; j++) {
								// The break stops after the first match, so each unselected entry
								// removes at most one stored row.
								if(CheckRowsEqual(restoredSelectedRows[j], removedSelectedRows[i], true)) {
									restoredSelectedRows.RemoveAt(j);
									break;
								}
							}
						}
					}
					addedSelectedRows = new RowArray();
					RestoreRowArrayFromRequestParam(addedSelectedRows, GetRequestParam(RenderID + "SelectedRows"));
					for(int i = 0; i <  addedSelectedRows.Count; i++) 
						restoredSelectedRows.Add(addedSelectedRows[i]);
					selectedRestoredFromInput = true;
				}
			}
		}
		/// <summary>
		/// Bit i of the state sets the i-th property returned by GetProperties, so every property
		/// is treated as a bool. For example, state 5 (binary 101) sets the first and third
		/// properties true and all others false.
		/// </summary>
		private void LoadOptionsState(object options, long state) {
			PropertyInfo[] properties = options.GetType().GetProperties();
			for(int i = 0; i < properties.Length; i++)
				properties[i].SetValue(options, (state & ((long)Math.Pow(2, i))) != 0, null);
		}
		/// <summary>
		/// Marks the columns and bars as uninitialized and then loads with external set to true, so
		/// isPostBack is not set. It also flags the row list for rebuild and clears
		/// needToRestoreChildControls.
		/// </summary>
		public void LoadControlState(object savedState) {
			columnsInitialized = false;
			barsInitialized = false;
			LoadViewStateInternal(savedState, true);
			ResetRowListCreated();
			needToRestoreChildControls = false;
		}
		protected override void LoadViewState(object savedState) {
			LoadViewStateInternal(savedState, false);
		}
		/// <summary>
		/// Slots of the saved array: 0 base view state, 1 ControlStyle, 2 LookAndFeel, 3 nine
		/// option blocks, 4 texts, 5 bars, 6 Columns, 7 rows, 8 per-style states, 9 GroupSummary. A
		/// null or non-array state only sets columnsInitialized. Posted column properties, focused
		/// column and page size then override the stored values.
		/// </summary>
		protected virtual void LoadViewStateInternal(object savedState, bool external) {
			inLoadViewState = true;
			// The internal controller synchronizes its own state before anything here reads from
			// it; this is skipped at design time.
			if(UseInternalDataController() && !DesignTime)
				InternalDataController.SynchronizeState();
			this.restoredViewState = savedState;
			if(savedState != null && savedState is object[]) {
				columnsInitialized = false;
				object[] coreObjectState = (object[]) savedState;
				if(coreObjectState[0] != null)
					base.LoadViewState(coreObjectState[0]);
				// The search column is read only when a search string exists, because unboxing a
				// missing entry to int would throw.
				restoredSearchString = (string)ViewState["SrchStr"];
				if(restoredSearchString != null)
					restoredSearchColumn = (int)ViewState["SrchCol"];
				if(coreObjectState[0] != null)
					base.LoadViewState(coreObjectState[0]);
				if(coreObjectState[1] != null)
					((IStateManager)ControlStyle).LoadViewState(coreObjectState[1]);
				if(coreObjectState[2] != null)
					((IStateManager)LookAndFeel).LoadViewState(coreObjectState[2]);
				object[] optionsState;
				if(coreObjectState[3] != null && coreObjectState[3] is object[]) {
					optionsState = coreObjectState[3] as object[];  
					// The options are applied only when there are exactly nine blocks; any other
					// length skips all of them.
					if(optionsState.Length == 9) {
						if(optionsState[0] != null)
							((IStateManager)AppearanceOptions).LoadViewState(optionsState[0]);
						if(optionsState[1] != null)
							((IStateManager)BehaviorOptions).LoadViewState(optionsState[1]);
						if(optionsState[2] != null) 
							((IStateManager)LayoutOptions).LoadViewState(optionsState[2]);
						if(optionsState[3] != null) 
							((IStateManager)NavigatorButtons).LoadViewState(optionsState[3]);
						if(optionsState[4] != null) 
							((IStateManager)PagerButtons).LoadViewState(optionsState[4]);
						if(optionsState[5] != null) 
							((IStateManager)StatusBarSections).LoadViewState(optionsState[5]);
						if(optionsState[6] != null) 
							((IStateManager)LayoutOptions).LoadViewState(optionsState[6]);
						if(optionsState[7] != null) 
							((IStateManager)ClientSideModeOptions).LoadViewState(optionsState[7]);
						if(optionsState[8] != null) 
							((IStateManager)SearchOptions).LoadViewState(optionsState[8]);
					}
				}
				object[] texts;
				if(coreObjectState[4] != null) {
					texts = coreObjectState[4] as object[];  
					if(texts[0] != null)
						((IStateManager) Images).LoadViewState(texts[0]);
					if(texts[1] != null)
						((IStateManager) ButtonToolTips).LoadViewState(texts[1]);
					if(texts[2] != null)
						((IStateManager)StatusBarSectionCaptions).LoadViewState(texts[2]);
				}
				object[] bars;
				if(coreObjectState[5] != null) {
					bars = coreObjectState[5] as object[];  
					if(bars[0] != null)
						((IStateManager)ButtonBars).LoadViewState(bars[0]);
					if(bars[1] != null)
						((IStateManager)StatusBars).LoadViewState(bars[1]);
				}
				barsInitialized = true; //because we should call SyncButtonBarsToGrid and SyncStatusBarsToGrid only in LoadViewState
				if(coreObjectState[6] != null)
					((IStateManager) Columns).LoadViewState(coreObjectState[6]);
				// Entry i of the posted list goes to Columns[i]. Columns beyond the list keep
				// their view-state values, and surplus entries are ignored.
				if(GetRequestParam(RenderID + "Columns") != null) {
					string[] columnsSrt = GetRequestParam(RenderID + "Columns").Split(';');
					for(int i = 0; i < Columns.Count; i++) {
						if(i >= columnsSrt.Length) break;
						Columns[i].RestoreClientSideProperties(columnsSrt[i]);
					}
				}
				// Runs after the column state and the posted column properties are applied, so the
				// derived column arrays reflect both.
				CorrectColumnArrays();
				if((GetRequestParam(RenderID + "FocusedColumn") != null && GetRequestParam(RenderID + "FocusedColumn") != ""))
					focusedColumnIndex = Utils.ParseInt(GetRequestParam(RenderID + "FocusedColumn"));
				if(coreObjectState[7] != null)
					LoadRowsState(coreObjectState[7]);
				//Styles	---------------------------
				if(coreObjectState[8] != null) {
					object[] viewStates = (object[])coreObjectState[8];
					ArrayList styles = GetAllStyles();
					// Style states are matched to GetAllStyles by position and applied only when
					// the counts agree. A slot with no style object gets it from
					// CallStylePropertyGet before loading.
					if(viewStates.Length == styles.Count) {
						for(int i = 0; i < styles.Count; i++) {
							if(viewStates[i] != null) {
								IStateManager iStateStyle = (IStateManager)styles[i];
								if(iStateStyle == null)
									iStateStyle = CallStylePropertyGet(i);
								iStateStyle.LoadViewState(viewStates[i]);
							}
						}
					}
				}
				// Bars are synchronized into the grid only after the bar and style states have
				// been loaded.
				SyncButtonBarsToGrid();
				SyncStatusBarsToGrid();
				if(coreObjectState[9] != null) 
					((IStateManager)GroupSummary).LoadViewState(coreObjectState[9]);
				// A posted page size overrides the value restored from view state.
				if(GetRequestParam(RenderID + "PageSize") != null) {
					PageSize = Utils.ParseInt(GetRequestParam(RenderID + "PageSize"));
				}
			}else
				columnsInitialized = true;
			if(UseInternalDataController())
				InternalDataController.ClientSideMode = ClientSideMode; 
			initialClientSideMode = (bool)ViewState["ResolvedClientSideMode"];
			// Only the ordinary view-state path marks the grid as posted back.
			if(!external)
				isPostBack = true;
			inLoadViewState = false;
			// Sizes are corrected only after inLoadViewState is cleared.
			CorrectHeightWidth(true);
		}
		
		/// <summary>
		/// Binds at most once lazily: it is skipped during binding or once the grid is bound.
		/// </summary>
		private void CheckDataBinding() {
			if(!inDataBinding && !Bound)
				DataBindInternal(false); 
		}
		/// <summary>
		/// Does nothing while the row list is being created, during binding, or when
		/// keepExistingRows is set, which prevents recursion when those steps ask for rows.
		/// </summary>
		internal void CheckRowListCreated() { 
			if(!inCreateRowList && !inDataBinding && !keepExistingRows) {
				CheckDataBinding();
				if(!rowListCreated) 
					CreateRowList(); 
			}
		}
		/// <summary>
		/// Controls are rebuilt when they were never created and either none exist or items are not
		/// kept, or when they were restored from state and items are not kept, provided no creation
		/// is already running. For example, restored controls are rebuilt when KeepRestoredItems is
		/// false and kept when it is true.
		/// </summary>
		private void CheckControlsCreated(bool keepItems) {
			keepItems = keepItems || BehaviorOptions.KeepRestoredItems;
			if(((!childControlsCreated && (Controls.Count == 0 || !keepItems)) ||
				(childControlsRestored && !keepItems)) && !inCreateControls) {
				CheckRowListCreated();
				Controls.Clear();
				ClearChildViewState();
				CreateControlHierarchy();
			}
		}
		/// <summary>
		/// Depth-first search by UniqueID that starts with the control itself and returns the first
		/// match in pre-order, or null for a null control or id.
		/// </summary>
		private System.Web.UI.Control FindControl(System.Web.UI.Control control, string id) {
			if(control != null && id != null) {
				if(control.UniqueID == id)
					return control;
				if(control.Controls.Count != 0)
					for(int i = 0; i < control.Controls.Count; i++) {
						System.Web.UI.Control ctl = FindControl(control.Controls[i], id);
						if(ctl != null)
							return ctl;
					}
			}
			return null;
		}
	}
}
