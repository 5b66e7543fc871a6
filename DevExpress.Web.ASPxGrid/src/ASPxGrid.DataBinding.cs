/*
 * Builds the grid's server-side rows and cells: preview rows, title, group panel and the cells of
 * each item, all laid out from the internal column list. It also computes total widths by summing
 * column widths with padding, spacing, indicator, group-indent, scroll-bar and Firefox border
 * allowances. The grid is attached to a data controller: a built-in controller gets its command
 * events wired, while an external one hands its processing mode to the grid. Changing the data
 * source notifies listeners and resets the bound, column and row-list flags. DataBind runs
 * DataBindInternal, then builds the row list and control hierarchy. Row arrays can be rebuilt from
 * saved view state or from a semicolon-separated request value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Collections;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using WebControls = System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, 
		IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {

		/// <summary>
		/// Leaves the preview item empty when no columns follow the left row-button columns.
		/// Otherwise it adds one indent cell per group column, starting after those fixed columns,
		/// then a single preview cell.
		/// </summary>
		private void InitializePreviewItem(ASPxGridItem previewItem, bool dataBind) {
			int fixedCount = GetLeftInternalRowBtnColumnCount();
			if (fixedCount >= internalColumns.Count) {
				return;
			}
			WebControls.TableCell cell;
			for (int i = 0, count = GroupColumns.Count; i < count; i++) {
				cell = new WebControls.TableCell();
				internalColumns[i + fixedCount].InitializeCellCore(cell, i + fixedCount, previewItem, dataBind);
				previewItem.Cells.Add(cell);
			}
			// The preview cell is filled in one of three ways: through the preview template, by
			// binding the cell itself when DirectRender is on, or through a PreviewControl child.
			// That child is styled by CSS class at run time and by inline style at design time.
			cell = new ASPxGridPreviewCell(this, previewItem, PreviewHeight);
			if(previewTemplate == null) {
				if (LayoutOptions.DirectRender) {
					cell.DataBinding += new EventHandler(OnDataBindPreview);
				}
				else {
					PreviewControl previewControl = new PreviewControl();
					if (!DesignTime)
						previewControl.CssClass = GetPreviewControlsStyleName();
					else
						AddStyleAttributes(previewControl.Style, GetPreviewControlsStyleAttributes());
					previewControl.DataBinding += new EventHandler(OnDataBindPreview);
					cell.Controls.Add(previewControl);
				}
			}
			else {
				(cell as ASPxGridPreviewCell).DataItem = previewItem.DataItem;
				previewTemplate.InstantiateIn(cell);
			}
			// The preview spans the columns left after row buttons and indents. Example: 10
			// internal columns, 2 row-button columns and 1 group column give a span of 7.
			cell.ColumnSpan = internalColumns.Count - rowBtnColumnCount - GroupColumns.Count;
			// Without grid lines between buttons, the top border is removed. The left border is
			// removed too when there are no indent cells before the preview.
			if (!IsGridLinesBetweenButtonVisible()) {
				if (GroupColumns.Count == 0) {
					cell.Style.Add("border-left-style", "none");
				}
				cell.Style.Add("border-top-style", "none");
			}
			previewItem.Cells.Add(cell);
		}
		/// <summary>
		/// Finds the owning grid item: for a PreviewControl through its naming container, stepping
		/// past an ASPxTableCellBase; for a directly bound cell through its parent. Nothing is
		/// written when there is no item or no data item.
		/// </summary>
		protected virtual void OnDataBindPreview(object sender, EventArgs e) {
			ASPxGridItem item = null;
			if (sender is PreviewControl) {
				Control c = (sender as PreviewControl).NamingContainer;
				if (c is ASPxTableCellBase) {
					c = c.NamingContainer;
				}
				if (c is ASPxGridItem) {
					item = c as ASPxGridItem;
				}
			}
			if (sender is WebControls.TableCell) {
				item = (sender as WebControls.TableCell).Parent as ASPxGridItem;
			}
			if (item != null && item.DataItem != null) {
				string text = item.DataItem.ToString();
				// The text is cut to PreviewMaxLength before HTML conversion. With a limit of 5,
				// "Hello world" becomes "Hello"; a limit of 0 keeps the full text.
				if (PreviewMaxLength > 0 && text.Length > PreviewMaxLength) {
					text = text.Remove(PreviewMaxLength, text.Length - PreviewMaxLength);
				}
				text = Utils.GetValueHTMLRepresentation(text, BehaviorOptions.EnableHtmlTagsInValues);
				if (sender is PreviewControl) {
					(sender as PreviewControl).Text = text;
				}
				if (sender is WebControls.TableCell) {
					(sender as WebControls.TableCell).Text = text;
				}
			}
		}
		/// <summary>
		/// Starts from the indicator width when the indicator is shown and row-button columns are
		/// included. It then adds each counted column, then group indents. After each addition,
		/// while the sum is in pixels, padding plus spacing is added, and under Firefox twice the
		/// inner border width as well. Example without indicator, groups or Firefox, with two 100px
		/// columns, padding 2 and spacing 1: 103, then 206.
		/// </summary>
		private WebControls.Unit GetTotalColumnsWidthInternal(ColumnArray columnArray, bool includeRowBtnColumns, int excludeGroupIndentCount) {
			WebControls.Unit width = WebControls.Unit.Empty;
			if (this.AppearanceOptions.ShowIndicator) {
				if (includeRowBtnColumns) {
					width = IndicatorWidth;
					if (Browser.BrowserType == BrowserType.Firefox && Utils.UnitIsPixel(width)) {
						width = Utils.UnitInc(width, innerBorderWidth * 2);
					}
				}
			}
			for (int i = 0; i < columnArray.Count; i++) {
				if (!(columnArray[i] is RowBtnBaseColumn) || includeRowBtnColumns) {
					if (columnArray[i].VisibleIndex >= 0 || AutoGenerateColumns) {
						if (width.IsEmpty) {
							width = columnArray[i].Width;
						} else {
							width = Utils.UnitAdd(width, columnArray[i].Width);
						}
						if (Utils.UnitIsPixel(width)) {
							width = Utils.UnitInc(width, CellPadding + CellSpacing);
						}
						if (Browser.BrowserType == BrowserType.Firefox && Utils.UnitIsPixel(width)) {
							width = Utils.UnitInc(width, innerBorderWidth * 2);
						}
					}
				}
			}
			// Each group column, less excludeGroupIndentCount, adds one GroupRowIndent plus its
			// padding and spacing. A null groupColumns field adds nothing.
			if (groupColumns != null) {
				int cnt = groupColumns.Count - excludeGroupIndentCount;
				width = Utils.UnitAdd(width, Utils.UnitMul(GroupRowIndent, cnt));
				if (Utils.UnitIsPixel(width)) {
					width = Utils.UnitInc(width, (CellPadding + CellSpacing) * cnt);
				}
				if (Browser.BrowserType == BrowserType.Firefox && Utils.UnitIsPixel(width)) {
					width = Utils.UnitInc(width, innerBorderWidth * 2 * cnt);
				}
			}
			return width;
		}
		/// <summary>
		/// Returns Empty when the columns' width units cannot be summed consistently, as judged by
		/// WidthUnitsIdentic.
		/// </summary>
		private WebControls.Unit GetTotalColumnsWidth(bool includeRowBtnColumns, int excludeGroupIndentCount) {
			ColumnArray columnArray = GetColumnArray();
			if (!WidthUnitsIdentic(columnArray, WebControls.Unit.Empty, false)) {
				return WebControls.Unit.Empty;
			}
			return GetTotalColumnsWidthInternal(columnArray, includeRowBtnColumns, excludeGroupIndentCount);
		}
		/// <summary>
		/// An explicit Width wins. Otherwise the column total is used, plus the scroll-bar size
		/// when a non-native vertical bar is shown, plus one more padding-and-spacing step for
		/// pixel widths.
		/// </summary>
		private WebControls.Unit GetTotalWidth() {
			if (!Width.IsEmpty) {
				return Width;
			}
			ColumnArray columnArray = GetColumnArray();
			if (!WidthUnitsIdentic(columnArray, WebControls.Unit.Empty, false)) {
				return WebControls.Unit.Empty;
			}
			WebControls.Unit width = GetTotalColumnsWidthInternal(columnArray, true, 0);
			if (IsVertScrollBarShown() && !IsNativeScrolling()) {
				width = Utils.UnitAdd(width, this.GetScrollBarSize());
				if (Browser.BrowserType == BrowserType.Firefox && Utils.UnitIsPixel(width)) {
					width = Utils.UnitInc(width, innerBorderWidth * 2);
				}
			}
			if (Utils.UnitIsPixel(width)) {
				width = Utils.UnitInc(width, CellPadding + CellSpacing);
			}
			return width;
		}
		internal WebControls.Table CreateTable() {
			WebControls.Table table = new WebControls.Table();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.BorderWidth = 0;
			return table;
		}
		/// <summary>
		/// A fixed group panel gets the client width of the style for an absolute total width. Any
		/// other case, including a percentage or empty total, gives 100%.
		/// </summary>
		private WebControls.Unit GetPanelWidth(LookAndFeelStyle style) {
			WebControls.Unit totalWidth = GetTotalWidth();
			if (style != null && LayoutOptions.FixGroupPanelWidth) {
				if (!totalWidth.IsEmpty && totalWidth.Type != UnitType.Percentage) {
					return style.GetClientWidth(totalWidth);
				}
			}
			return WebControls.Unit.Percentage(100);
		}
		/// <summary>
		/// The title row carries the id RenderID + "~title". Its text is padded with a space on
		/// each side and passed through ReplaceSpaces.
		/// </summary>
		private void InitializeTitle(ASPxGridItem titleItem, bool dataBind) {
			WebControls.Unit titleWidth = GetTotalWidth();
			titleItem.Style.Add("height", TitleHeight.ToString());
			titleItem.Attributes.Add("id", RenderID + "~title");
			string titleText = Utils.ReplaceSpaces(" " + TitleText + " ");
			WebControls.TableCell cell = new ASPxGridTextCell(this, titleItem, titleText, titleWidth, TitleHeight);
			if (!IsBorderCollapse()) {
				cell.BorderWidth = 0;
			}
			// Without a template, server-side rendering puts the text in a nowrap div with hidden
			// overflow. Browsers other than IE get an explicit cell height, with a percentage
			// title height replaced by 100%.
			if (IsServerSideRender()) {
				if (this.titleTemplate != null) {
					this.titleTemplate.InstantiateIn(cell);
				} else {
					if (!IsIE) {						
						cell.Height = TitleHeight.Type != UnitType.Percentage ? TitleHeight : WebControls.Unit.Percentage(100);
					}
					cell.Style.Add("cursor", "default");
					WebControls.WebControl divCell = new WebControls.WebControl(HtmlTextWriterTag.Div);
					divCell.Attributes.Add("nowrap", "");
					divCell.Style.Add("overflow", "hidden");
					divCell.Controls.Add(new LiteralControl(titleText));
					cell.Controls.Add(divCell);
				}
			}
			titleItem.Controls.Add(cell);
			// The title cell spans every internal column only when no scroll bar is shown.
			if (!IsScrollBarShown()) {
				cell.ColumnSpan = internalColumns.Count;
			}
		}
		private void InitializeGroupPanel(ASPxGridItem groupPanel, bool dataBind) {
			WebControls.Unit panelWidth = GetTotalWidth();
			groupPanel.Style.Add("height", GroupPanelHeight.ToString());
			groupPanel.Attributes.Add("id", RenderID + "~grouppanel");
			string headerText = Utils.ReplaceSpaces(" " + GroupPanelText + " ");
			WebControls.TableCell cell = new ASPxGridTextCell(this, groupPanel, headerText, panelWidth, GroupPanelHeight);
			if(!IsBorderCollapse())
				cell.BorderWidth = 0;
			if (IsServerSideRender()) {
				// The group panel template is used only while nothing is grouped. Once columns are
				// grouped, their header cells are rendered instead.
				if (GroupColumns.Count == 0 && groupPanelTemplate != null) {
					groupPanelTemplate.InstantiateIn(cell);
				} else {
					if (!IsIE) {
						cell.Height = GroupPanelHeight.Type != UnitType.Percentage ? GroupPanelHeight : WebControls.Unit.Percentage(100);
					}
					cell.Style.Add("cursor", "default");
					WebControls.WebControl divCell = new WebControls.WebControl(HtmlTextWriterTag.Div);
					divCell.Attributes.Add("nowrap", "");
					divCell.Style.Add("overflow", "hidden");
					cell.Controls.Add(divCell);
					if (GroupColumns.Count == 0) {
						divCell.Controls.Add(new LiteralControl(headerText));
					}
					else {
						// The layout nests tables: an outer row holds a spacer of
						// groupedHeaderIndent width (inserted at position 0), an inner table of
						// group headers and an empty trailing cell.
						WebControls.Table panelTable = CreateTable();
						divCell.Controls.Add(panelTable);
						WebControls.TableRow panelRow = new WebControls.TableRow();
						panelTable.Rows.Add(panelRow);
						WebControls.TableCell innerCell = new WebControls.TableCell();
						panelRow.Cells.Add(innerCell);
						WebControls.TableCell cell2 = new WebControls.TableCell();
						cell2.Width = groupedHeaderIndent;
						cell2.BorderWidth = 0;
						panelRow.Cells.AddAt(0, cell2);
						innerCell.BorderWidth = 0;
						WebControls.Table table = CreateTable();
						innerCell.Controls.Add(table);
						table.CellSpacing = 1;
						WebControls.TableRow row = new WebControls.TableRow();
						row.Attributes.Add("height", GetHeaderHeight().ToString());
						table.Rows.Add(row);
						for (int i = 0; i < GroupColumns.Count; i++) {
							Column column = groupColumns[i];
							WebControls.TableCell groupHeaderCell = column.CreateCellCore(internalColumns.IndexOf(column), groupPanel);
							column.InitializeCellCore(groupHeaderCell, internalColumns.IndexOf(column), groupPanel, dataBind);
							row.Cells.Add(groupHeaderCell);
							// Group columns that are not visible in the grid (VisibleIndex -1)
							// store their group-panel header cell in headerSamples.
							if (column.VisibleIndex == -1) {
								headerSamples[column.Index] = groupHeaderCell;
							}
						}
						cell2 = new WebControls.TableCell();
						panelRow.Cells.Add(cell2);
					}
				}
			}
			groupPanel.Controls.Add(cell);
			if (!IsScrollBarShown()) {
				cell.ColumnSpan = internalColumns.Count;
			}
		}
		/// <summary>
		/// A footer gets its height first. Cells exist only under server-side rendering, and a cell
		/// is added only when InitializeCellCore returns true.
		/// </summary>
		private void InitializeItem(ASPxGridItem item, bool dataBind) {
			if (item.ItemType == ItemType.Footer) {
				item.Height = GetFooterHeight();
			}
			if(IsServerSideRender()) {
				for (int i = 0; i < internalColumns.Count; i++) {
					WebControls.TableCell cell = internalColumns[i].CreateCellCore(i, item);
					if (internalColumns[i].InitializeCellCore(cell, i, item, dataBind)) {
						item.Cells.Add(cell);
					}
					if (internalColumns[i] is BoundColumn && item.ItemType == ItemType.Header && !AutoGenerateColumns) {
						headerSamples[internalColumns[i].Index] = cell;
					}
				}
			}
		}
		/// <summary>
		/// The mode changes only for an internal data controller or an internal call. The new value
		/// is pushed to the internal controller, then width is recalculated and controls are
		/// rebuilt.
		/// </summary>
		private void SetProcessingMode(ProcessingMode value, bool internalCall) {
			if (UseInternalDataController() || internalCall) {
				SetEnumProperty("ProcessingMode", ProcessingMode.Client, value);
				if (UseInternalDataController()) {
					InternalDataController.ProcessingMode = ProcessingMode;
				}
				CalcWidth();
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// The grid always registers as a listener. A built-in controller has its command and batch
		/// events routed to the grid. An external controller's processing mode is adopted, and the
		/// change is reported through PropertyChanged.
		/// </summary>
		private void LinkToDataController(ASPxDataController dataController, bool builtInDataController) {
			((IGetDataController)dataController).AddListener((IDataControllerListener)this);
			if (builtInDataController) {
				dataController.FetchingRows += new EventHandler(DataController_FetchingRows);
				dataController.UpdateCommand += new DataControllerCommandEventHandler(DataController_UpdateCommand);
				dataController.DeleteCommand += new DataControllerCommandEventHandler(DataController_DeleteCommand);
				dataController.CancelCommand += new DataControllerCommandEventHandler(DataController_CancelCommand);
				dataController.NewRowCommand += new DataControllerCommandEventHandler(DataController_NewRowCommand);
				dataController.StartEditCommand += new DataControllerCommandEventHandler(DataController_StartEditCommand);
				dataController.InitializeNewDataSourceItem += new DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventHandler(DataController_InitializeNewDataSourceItem);
				dataController.GetNewKeyValue += new DevExpress.Web.ASPxDataControls.GetNewKeyValueEventHandler(DataController_GetNewKeyValue);
				dataController.StartBatchUpdate += new EventHandler(DataController_StartBatchUpdate);
				dataController.CompleteBatchUpdate += new EventHandler(DataController_CompleteBatchUpdate);
			} else {
				if (ProcessingMode != dataController.ProcessingMode) {
					SetProcessingMode(dataController.ProcessingMode, true);
					PropertyChanged(this, "ProcessingMode", null, null);
				}
			}
		}
		/// <summary>
		/// Mirrors LinkToDataController. Removing a new delegate with the same target and method
		/// detaches the one added there.
		/// </summary>
		private void UnlinkFromDataController(ASPxDataController dataController, bool builtInDataController) {
			((IGetDataController)dataController).RemoveListener((IDataControllerListener)this);
			if (builtInDataController) {
				dataController.FetchingRows -= new EventHandler(DataController_FetchingRows);
				dataController.UpdateCommand -= new DataControllerCommandEventHandler(DataController_UpdateCommand);
				dataController.DeleteCommand -= new DataControllerCommandEventHandler(DataController_DeleteCommand);
				dataController.CancelCommand -= new DataControllerCommandEventHandler(DataController_CancelCommand);
				dataController.NewRowCommand -= new DataControllerCommandEventHandler(DataController_NewRowCommand);
				dataController.StartEditCommand -= new DataControllerCommandEventHandler(DataController_StartEditCommand);
				dataController.InitializeNewDataSourceItem -= new DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventHandler(DataController_InitializeNewDataSourceItem);
				dataController.GetNewKeyValue -= new DevExpress.Web.ASPxDataControls.GetNewKeyValueEventHandler(DataController_GetNewKeyValue);
				dataController.StartBatchUpdate -= new EventHandler(DataController_StartBatchUpdate);
				dataController.CompleteBatchUpdate -= new EventHandler(DataController_CompleteBatchUpdate);
			}
		}
		/// <summary>
		/// Returns the grid to an unfocused, unsorted and ungrouped state. Edits are cancelled when
		/// not in browse mode, and focus and search indexes go back to -1. The data-bound flag is
		/// reset, and the internal controller is cleared too when used.
		/// </summary>
		public void ClearState() {
			LockDataControllerSynchronization();
			if (!CheckBrowseMode()) {
				CancelEdit();
			}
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
			if (UseInternalDataController()) {
				InternalDataController.ClearState();
			}
		}
		/// <summary>
		/// Accepts null or any IListSource/IEnumerable, except types derived from
		/// ASPxWebDataControl. Such controls can be enumerable, as this grid is.
		/// </summary>
		public override bool IsValidDataSourceType(object value) {
			return value == null || (value is IListSource || value is IEnumerable) &&
										!value.GetType().IsSubclassOf(typeof(ASPxWebDataControl));
		}
		/// <summary>
		/// The provider argument is not used; the grid links to its fDataController field as an
		/// external controller.
		/// </summary>
		protected override void LinkToDataController(IGetDataController dataControllerProvider) {
			LinkToDataController(fDataController, false);
		}
		/// <summary>
		/// Detaches from the external controller before the data properties change, so its events
		/// stop reaching the grid.
		/// </summary>
		protected override void BeforeDataPropertyChanged() {
			if (fDataController != null) {
				UnlinkFromDataController(fDataController, false);
				fDataController = null;
			}
		}
		/// <summary>
		/// Marks the current source invalid and drops the internal controller, so ResolveDataSource
		/// starts fresh before listeners are told.
		/// </summary>
		protected override void OnDataPropertyChanged() {
			currentDataSourceValid = false;
			internalDataController = null;
			ResolveDataSource();
			DataSourceChanged();
		}
		/// <summary>
		/// Listeners hear of the change first. The bound, column-set and row-list flags are then
		/// reset, and rebinding is requested unless it is locked.
		/// </summary>
		private void DataSourceChanged() {
			for (int i = 0; i < listeners.Count; i++) {
				(listeners[i] as IDataControllerListener).DataSourceChanged();
			}
			Bound = false;
			columnSetCreated = false;
			rowListCreated = false;
			if (!RebindingNeededLocked()) {
				RebindingNeeded = true;
			}
			ResetControlsCreated();
		}
		protected internal void DesignerDataSourceChanged() {
			DataSourceChanged();
			// Iterates over a copy, so listeners can add or remove themselves during the callback.
			ArrayList clone = new ArrayList(listeners);
			for(int i =0; i < clone.Count; i++) {
				(clone[i] as IDataControllerListener).DesignerDataSourceChanged();
			}
		}
		protected internal void DesignerDataSourceNameChanged() {
			ArrayList clone = new ArrayList(listeners);
			for(int i =0; i < clone.Count; i++) {
				(clone[i] as IDataControllerListener).DesignerDataSourceNameChanged();
			}
		}
		/// <summary>
		/// Data source, member and key are copied only when no external controller is set;
		/// processing mode and options are always pushed to the internal controller.
		/// </summary>
		private void SynchronizeDataControllerProps() {
			if (UseInternalDataController()) {
				InternalDataController.Site = this.Site;
				if (fDataController == null) {
					InternalDataController.DataSource = DataSource;
					InternalDataController.DataMember = DataMember;
					InternalDataController.DataKeyField = DataKeyField;
				}
				InternalDataController.ProcessingMode = ProcessingMode;
				SynchronizeDataControllerOptions();
			}
		}
		/// <summary>
		/// The lock is set only when a DataSource exists.
		/// </summary>
		private void LockDataControllerSynchronization() {
			if (DataSource != null) {
				lockDataControllerSynchronization = true;
			}
		}
		private void SynchronizeDataControllerOptions() {
			if (UseInternalDataController()) {
				InternalDataController.AutoDataSourceChanging = this.BehaviorOptions.AutoDataSourceChanging;
				InternalDataController.AllowAppend = this.BehaviorOptions.AllowAppend;
				InternalDataController.AllowInsert = this.BehaviorOptions.AllowInsert;
				InternalDataController.AllowEdit = this.BehaviorOptions.AllowEdit;
				InternalDataController.AllowDelete = this.BehaviorOptions.AllowDelete;
				InternalDataController.AutoEdit = this.BehaviorOptions.AutoEdit;
				InternalDataController.CaseSensitiveSorting = this.BehaviorOptions.CaseSensitiveSorting;
				InternalDataController.SynchronizeDataChanges = this.BehaviorOptions.SynchronizeDataChanges;
				InternalDataController.CancelChanges = this.BehaviorOptions.CancelChanges;
				InternalDataController.AutoIncrementKeyField = this.BehaviorOptions.AutoIncrementKeyField;
				InternalDataController.EnableHtmlTagsInValues = this.BehaviorOptions.EnableHtmlTagsInValues;
				InternalDataController.ConfirmUnsavedChanges = this.BehaviorOptions.ConfirmUnsavedChanges;
				InternalDataController.ReadOnly = ReadOnly;
				InternalDataController.EnableCallBacks = EnableCallBacks;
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
		/// The inDataBinding flag blocks re-entry from handlers. OnDataBinding runs with
		/// rebinding-needed locked, then the controller binds with a rebind forced by either flag.
		/// Bound is set only after the controller's DataBind returns.
		/// </summary>
		protected override void DataBindInternal(bool rebind) {
			if(inDataBinding)
				return;
			base.DataBindInternal(rebind);
			inDataBinding = true;
			try {
				LockRebindingNeeded();
				try {
					base.OnDataBinding(EventArgs.Empty);
				} finally {
					UnlockRebindingNeeded();
				}
				DataController.DataBind(rebind || rebindDataController);
				LockDataControllerSynchronization();
				Bound = true;
				ResetRowListCreated();
				ResetControlsCreated();
				OnDataBound(EventArgs.Empty);
			} finally {
				inDataBinding = false;
			}
		}
		/// <summary>
		/// At design time every call rebinds; at run time it binds only when not yet bound.
		/// </summary>
		public override void DataBind() {
			DataBind(DesignTime);
		}
		/// <summary>
		/// Binds when unbound or when asked to rebind, then builds the row list. The control
		/// hierarchy is recreated only if child controls were not yet created, and view-state
		/// tracking starts if it was off.
		/// </summary>
		public virtual void DataBind(bool rebind) {
			bool reload = rebind;
			if (!Bound || reload) {
				DataBindInternal(reload);
				CreateRowList();
				if (!childControlsCreated) {
					Controls.Clear();
					ClearChildViewState();
					CreateControlHierarchy();
				}
				if (!IsTrackingViewState) {
					TrackViewState();
				}
			}
			// On a rebind each column is told to rebind as well.
			if (reload) {
				for (int i = 0; i < Columns.Count; i++) {
					Columns[i].NeedRebindingCore();
				}
			}
		}
		/// <summary>
		/// Each saved state entry is loaded into a fresh empty Row and appended in its saved order.
		/// A null state leaves the array unchanged.
		/// </summary>
		private void RestoreRowArrayFromViewState(RowArray rowArray, object rowArrayState) {
			if (rowArrayState != null) {
				Object[] rowState = (Object[])rowArrayState;
				for (int i = 0; i < rowState.Length; i++) {
					Row row = new Row(null, null, false, EvenOdd.Undefined);
					((IStateManager)row).LoadViewState(rowState[i]);
					rowArray.Add(row);
				}
			}
		}
		/// <summary>
		/// The value holds visible IDs separated by ';'. Empty segments are skipped, so "3;;7;"
		/// adds two emulated rows.
		/// </summary>
		private void RestoreRowArrayFromRequestParam(RowArray rowArray, string paramValue) {
			if (paramValue != null) {
				string[] positions = paramValue.Split(';');
				for (int i = 0; i < positions.Length; i++) {
					if (positions[i] != String.Empty) {
						rowArray.Add(EmulateRowByVisibleID(positions[i]));
					}
				}
			}
		}
	}
}
