/*
 * Holds the grid's per-instance state, its constructor, default style setup, the callbacks the
 * data controller makes into the grid, and the protected methods that raise the grid's events. The
 * DataCtrlr_* overrides answer the data controller's questions: page size, visible row indexes,
 * read-only state and whether editing may start. They also turn its focus, mode and data source
 * changes into grid state, and they map a data controller row back to a grid Row through
 * GetRowByDataControllerRow. Each raiser looks up the delegate stored in Events under its key and
 * calls it only when one is registered. The internal *Core wrappers let other types in the
 * assembly raise these events while still going through any override of the protected virtual
 * method.
 */
using System;
using System.Security.Permissions;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.Collections.Generic;
using System.Web.Hosting;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		#region init
		/// <summary>
		/// Key strings kept per instance; they are readonly, so they cannot change after
		/// construction.
		/// </summary>
		private readonly string InitializeASPxGridScriptKey = "InitializeASPxGrid";
		private readonly string InitializeDelimitersScriptKey = "InitializeDelimiters";
		private readonly string gridTableItemsViewStatePrefix = "grid";
		private readonly string itemsTableItemsViewStatePrefix = "items";
		private readonly string rowsTableItemsViewStatePrefix = "rows";

		/// <summary>
		/// Each actual* style field starts as null, so code that reads one must handle the unset
		/// case.
		/// </summary>
		private LookAndFeelButtonStyle actualHeaderStyle = null;
		private LookAndFeelButtonStyle actualGroupedHeaderStyle = null;
		private LookAndFeelButtonStyle actualExpandBtnStyle = null;
		private LookAndFeelButtonStyle actualRowBtnStyle = null;
		private LookAndFeelButtonStyle actualSearchBtnStyle = null;
		private LookAndFeelStyle actualSearchEditorStyle = null;

		private LookAndFeelStyle actualFooterItemStyle = null;
		private LookAndFeelStyle actualFooterCellStyle = null;
		private LookAndFeelStyle actualSearchItemStyle = null;
		private LookAndFeelStyle actualGroupPanelStyle = null;
		private LookAndFeelStyle actualTitleStyle = null;
		private LookAndFeelStyle actualDataItemStyle = null;

		private LookAndFeelStyle actualDataCellStyle = null;
		private LookAndFeelStyle actualGroupItemStyle = null;
		private LookAndFeelStyle actualGroupIndentStyle = null;
		private LookAndFeelStyle actualPreviewItemStyle = null;
		private LookAndFeelStyle actualStatusBarStyle = null;
		private TableStyle actualControlStyle = null;

		private string dataMember = "";
		/// <summary>
		/// Starts as null; DataCtrlr_ProcessingModeChanged asks UseInternalDataController to choose
		/// between this controller and an external one.
		/// </summary>
		private ASPxDataController internalDataController = null;
		/// <summary>
		/// Created at construction, unlike the other column arrays, so DataCtrlr_DataModeChanged
		/// can loop over it without a null check.
		/// </summary>
		private ColumnArray internalColumns = new ColumnArray();
		/// <summary>
		/// These derived arrays stay null until they are built; a reader must call the matching
		/// build or check step first, as CheckRowListCreated does for rows.
		/// </summary>
		private ColumnArray groupColumns = null;
		private ColumnArray sortedColumns = null;
		private ColumnArray visibleColumns = null;
		private RowCollection rows = null;
		private RowArray rootRows = null;
		private RowArray selectedRows = null;
		int rowBtnColumnCount = 0;
		/// <summary>
		/// The restored* fields start empty: null for rows, EvenOdd.Undefined for the even/odd
		/// state.
		/// </summary>
		private RowArray restoredExpandedRows = null;
		private RowArray checkRestoredExpandedRows = null;
		private RowArray restoredSelectedRows = null;
		private RowArray checkRestoredSelectedRows = null;
		private RowArray addedSelectedRows = null;
		private RowArray removedSelectedRows = null;
		private RowArray visibleSelectedRows = null;
		private Row restoredFocusedRow = null;
		private Row restoredSampleRow = null;
		private Row restoredFirstVisible = null;
		private EvenOdd restoredFocusedEvenOdd = EvenOdd.Undefined;
		bool isPostBack = false;
		bool rowListCreated = false;
		bool keepExistingRows = false;
		bool groupingChanged = false;
		bool columnSetCreated = false;
		bool needToRestoreChildControls = true;
		bool childControlsCreated = false;
		bool childControlsRestored = false;
		bool childControlsCanBeRestored = true;
		bool defStylesPropsInitialized = false;
		ProcessingMode initialProcessingMode = ProcessingMode.Client;
		/// <summary>
		/// Here -1 is the "no position" value for every index field that uses it.
		/// </summary>
		int focusedItemIndex = -1;
		int firstColumnIndex = -1;
		bool initPassed = false;
		bool prerenderPassed = false;
		bool inSetWidth = false;
		bool inSetHeight = false;
		bool inCorrectColumnWidthChanging = false;
		bool inCreateColumns = false;
		bool inCreateRowList = false;
		/// <summary>
		/// While inDataBinding is true, DataCtrlr_FocusedChanged ignores focus changes from the
		/// data controller.
		/// </summary>
		bool inDataBinding = false;
		bool inCreateControls = false;
		bool inBarsSynchronization = false;
		bool inDataSynchronization = false;
		bool inDoNewRow = false;
		bool inLoadViewState = false;
		bool inInit = false;
		bool columnsInitialized = false;
		bool barsInitialized = false;
		bool focusedRestoredFromInput = false;
		bool expandedRestoredFromInput = false;
		bool selectedRestoredFromInput = false;
		bool sampleRowRestoredFromInput = false;
		bool needToSynchronizeFocused = false;
		bool activateEditing = false;
		/// <summary>
		/// DataCtrlr_FocusedChanged sets this flag while it assigns FocusedRow, so a nested call
		/// that arrives during that assignment returns at once instead of recursing.
		/// </summary>
		bool lockFocusedChanging = false;
		bool lockDataControllerSynchronization = false;
		bool rebindDataController = false;
		bool skipCheckBrowseMode = false;
		/// <summary>
		/// A firstVisibleIndex of -1 makes DataCtrlr_GetVisibleRows return every row instead of one
		/// page.
		/// </summary>
		int focusedIndex = -1;
		int firstVisibleIndex = -1;
		string statusText = DefaultStatusText;
		int focusedColumnIndex = -1;
		int focusedColumnVisibleIndex = -1;
		Column focusedColumn = null;
		int sortImgWidth = 18;
		int groupImgWidth = 15;
		int arrowImgWidth = 11;
		int groupedHeaderIndent = 5;
		int innerBorderWidth = 1;
		/// <summary>
		/// A searchColumn of -1 means no search column is set.
		/// </summary>
		int searchColumn = -1;
		int restoredSearchColumn = -1;
		ArrayList navigatorControls = new ArrayList();

		string argsDlmtr = "#";
		string idDlmtr = "~";

		/// <summary>
		/// Creates the listener and navigator lists, and fills cellLessItemTypes with ten item
		/// types: title, group panel, group item, preview, both spaces, both scrollers, status and
		/// button bar.
		/// </summary>
		public ASPxGrid() {
			listeners = new ArrayList();
			navigators = new ArrayList();

			cellLessItemTypes = new ArrayList();
			cellLessItemTypes.Add(ItemType.Title);
			cellLessItemTypes.Add(ItemType.GroupPanel);
			cellLessItemTypes.Add(ItemType.GroupItem);
			cellLessItemTypes.Add(ItemType.Preview);
			cellLessItemTypes.Add(ItemType.Space);
			cellLessItemTypes.Add(ItemType.SynchSpace);
			cellLessItemTypes.Add(ItemType.Scroller);
			cellLessItemTypes.Add(ItemType.VertScroller);
			cellLessItemTypes.Add(ItemType.Status);
			cellLessItemTypes.Add(ItemType.ButtonBar);

			// TrackViewState is called in the constructor, so ASP.NET records every later change
			// to state-bag properties and saves it as view state.
			TrackViewState();
			brightBtnBorder = Color.FromKnownColor(KnownColor.White);
			darkBtnBorder = Color.FromKnownColor(KnownColor.Gray);

		}
		#endregion init

		/// <summary>
		/// Forces fixed width on the header, search button, item, group item and footer styles,
		/// fixed height on the header and footer, and turns off wrapping for the header, item and
		/// group item styles. Each write is guarded, so a property that already has the target
		/// value is not assigned again. Sets defStylesPropsInitialized at the end.
		/// </summary>
		void InitializeDefStylesProps() {
			if(!HeaderStyle.FixedWidth)
				HeaderStyle.FixedWidth = true;
			if(!HeaderStyle.FixedHeight)
				HeaderStyle.FixedHeight = true;
			if(HeaderStyle.Wrap)
				HeaderStyle.Wrap = false;
			if(!SearchBtnStyle.FixedWidth)
				SearchBtnStyle.FixedWidth = true;

			
			if(!ItemStyle.FixedWidth)
				ItemStyle.FixedWidth = true;
			if(ItemStyle.Wrap)
				ItemStyle.Wrap = false;

				if(!GroupItemStyle.FixedWidth)
					GroupItemStyle.FixedWidth = true;
				if(GroupItemStyle.Wrap)
					GroupItemStyle.Wrap = false;

			if(!FooterStyle.FixedWidth) 
				FooterStyle.FixedWidth = true;
			if(!FooterStyle.FixedHeight)
				FooterStyle.FixedHeight = true;

			defStylesPropsInitialized = true;
		}

		/// <summary>
		/// Writes the opposite of each value InitializeDefStylesProps sets; it does not restore
		/// earlier values. A header style that already had FixedWidth true before initialization
		/// still ends with FixedWidth false here. FooterStyle.Wrap and the search button's height
		/// are left alone in both methods.
		/// </summary>
		void UninitializeDefStylesProps() {
			if(HeaderStyle.FixedWidth)
				HeaderStyle.FixedWidth = false;
			if(HeaderStyle.FixedHeight)
				HeaderStyle.FixedHeight = false;
			if(!HeaderStyle.Wrap)
				HeaderStyle.Wrap = true;
			if(SearchBtnStyle.FixedWidth) 
				SearchBtnStyle.FixedWidth = false;

			if(ItemStyle.FixedWidth)
				ItemStyle.FixedWidth = false;
			if(!ItemStyle.Wrap)
				ItemStyle.Wrap = true;

				if(GroupItemStyle.FixedWidth)
					GroupItemStyle.FixedWidth = false;
				if(!GroupItemStyle.Wrap)
					GroupItemStyle.Wrap = true;

			if(FooterStyle.FixedWidth) 
				FooterStyle.FixedWidth = false;
			if(FooterStyle.FixedHeight)
				FooterStyle.FixedHeight = false;

			defStylesPropsInitialized = false;
		}

		/// <summary>
		/// Always true, so the data controller always routes row comparisons through DoCompareRows
		/// and so through the CompareRows event.
		/// </summary>
		bool IDataControllerRowComparer.CanCompareRows() {
			return true;
		}
		void IDataControllerRowComparer.DoCompareRows(CompareRowsEventArgs args) {
			this.OnCompareRows(args);
		}
		/// <summary>
		/// When no column matches fieldName, the value is returned unchanged; otherwise the
		/// matching column converts it through GetCompareValueCore.
		/// </summary>
		object IDataControllerRowComparer.GetCompareValue(object value, string fieldName) {
			Column column = ColumnByFieldName(fieldName);
			if(column == null)
				return value;
			return column.GetCompareValueCore(value);
		}
		protected override bool DataCtrlr_CanEdit() {
			return true;
		}
		/// <summary>
		/// A PageSize of zero or less counts as 12 for the data controller; for example, 0 gives 12
		/// and 20 gives 20.
		/// </summary>
		protected override int DataCtrlr_GetPageSize() {
			if(PageSize <= 0)
				return 12;
			return PageSize;
		}
		/// <summary>
		/// In paged mode the walk starts at firstVisibleIndex and skips hidden rows without
		/// counting them. With PageSize 3, firstVisibleIndex 5 and row 6 hidden, it collects the
		/// data controller indexes of rows 5, 7 and 8. It stops early when rows run out, so the
		/// last page can be short.
		/// </summary>
		protected override int[] DataCtrlr_GetVisibleRows() {
			CheckRowListCreated();
			ArrayList indexes = new ArrayList();
			if((PageSize > 0) && (firstVisibleIndex > -1)) {
				for(int i = 0, n = firstVisibleIndex; ((i < PageSize) && (n < rows.Count)); n++) {
					if(rows[n].Visible) {
						indexes.Add(rows[n].DataControllerRow.Index);
						i++;
					}
				}
			}
			else
				for(int i = 0; i < rows.Count; i++) {
					indexes.Add(rows[i].DataControllerRow.Index);
				}

			// The ArrayList is copied into an int[] because the override must return that array
			// type.
			int[] retValues = new int[indexes.Count];
			indexes.CopyTo(retValues);
			return retValues;
		}
		protected override bool DataCtrlr_GetReadOnly() {
			return ReadOnly;
		}
		/// <summary>
		/// The cached data source is marked invalid before DataSourceChanged runs, so any work that
		/// step does sees the new source as not yet checked.
		/// </summary>
		protected override void DataCtrlr_DataSourceChanged() {
			currentDataSourceValid = false;
			DataSourceChanged();
		}
		/// <summary>
		/// With an external data controller, the grid takes over its processing mode and reports a
		/// ProcessingMode property change. In either case the created controls are reset so they
		/// are rebuilt.
		/// </summary>
		protected override void DataCtrlr_ProcessingModeChanged() {
			if(!UseInternalDataController()) {
				SetProcessingMode(DataController.ProcessingMode, true);
				base.PropertyChanged(this, "ProcessingMode", null, null);
			}			
			ResetControlsCreated();
		}
		#region INavigatableEx
		/// <summary>
		/// A linear search by reference on DataControllerRow. Only rows whose Level equals
		/// GroupColumns.Count match, so with two group columns only level-2 rows can be returned.
		/// Returns null when there is no match.
		/// </summary>
		private Row GetRowByDataControllerRow(DataControllerRow dataControllerRow) {
			CheckRowListCreated();
			for(int i = 0; i < rows.Count; i++)
				if((rows[i].DataControllerRow == dataControllerRow) && (rows[i].Level == GroupColumns.Count))
					return rows[i];
			return null;
		}
		/// <summary>
		/// Copies the data controller's focused row into FocusedRow. The result can be null when no
		/// grid row at the matching level holds that data row.
		/// </summary>
		protected override void DataCtrlr_FocusedChanged() {
			if(this.lockFocusedChanging || this.inDataBinding)
				return;
			lockFocusedChanging = true;
			this.CheckRowListCreated();
			this.FocusedRow = this.GetRowByDataControllerRow(this.DataController.FocusedRow);
			lockFocusedChanging = false;
		}

		/// <summary>
		/// Navigators are told about the mode change only when the grid is not read-only. Once the
		/// mode is not an edit mode, every internal column has its edit-value binding flag cleared.
		/// </summary>
		protected override void DataCtrlr_DataModeChanged() {
			if(!ReadOnly)
				Navigators_DataModeChanged();
			if(!Utils.IsEditMode(DataMode))
				for(int i = 0; i < internalColumns.Count; i++)
					internalColumns[i].SetEditValueBinded(false);
		}
		/// <summary>
		/// The focused column is passed only when focusedColumnIndex lies inside columns; otherwise
		/// it is null. Returning !e.Cancel lets the data controller start editing unless a
		/// BeforeStartEditCommand handler cancels.
		/// </summary>
		protected override bool DataCtrlr_BeforeStartEdit(DataControllerRow dataControllerRow) {
			CheckRowListCreated();
			Row row = GetRowByDataControllerRow(dataControllerRow);
			Column column = null;
			if(focusedColumnIndex >= 0 && focusedColumnIndex < columns.Count)
				column = columns[focusedColumnIndex];
			BeforeStartEditCommandEventArgs e = new BeforeStartEditCommandEventArgs(StartEditRowCommandName, row, row.DataControllerRow, GetItemByRow(row, false), column, false);
			OnBeforeStartEditCommand(ref e);
			return !e.Cancel;
		}
		#endregion
		// Events
		#region Events
		protected virtual void OnBeforeUpdateCommand(ref BeforeRowCommandEventArgs e) {
			// Handlers receive the args object passed by ref, so a caller reads results such as
			// Cancel from that same object after the raiser returns.
			BeforeRowCommandEventHandler handler = (BeforeRowCommandEventHandler)Events[EventBeforeUpdateCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnBeforeNewRowCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler = (BeforeRowCommandEventHandler)Events[EventBeforeNewRowCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnBeforeStartEditCommand(ref BeforeStartEditCommandEventArgs e) {
			BeforeStartEditCommandEventHandler handler = (BeforeStartEditCommandEventHandler)Events[EventBeforeStartEditCommand];
			if(handler != null)
				handler(this, e);
		}
		protected virtual void OnBeforeCancelCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler = (BeforeRowCommandEventHandler)Events[EventBeforeCancelCommand];
			if(handler != null) handler(this, e);
		}

		/// <summary>
		/// StartBatchUpdate and CompleteBatchUpdate carry plain EventArgs, so handlers get no data
		/// back from them.
		/// </summary>
		protected virtual void OnStartBatchUpdate(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventStartBatchUpdate];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnCompleteBatchUpdate(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventCompleteBatchUpdate];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnHeaderClick(ref HeaderClickEventArgs e) {
			HeaderClickEventHandler handler = (HeaderClickEventHandler)Events[EventHeaderClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnHeaderDragEnd(ref HeaderDragEndEventArgs e) {
			HeaderDragEndEventHandler handler = (HeaderDragEndEventHandler)Events[EventHeaderDragEnd];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnGroupingButtonClick(ref GroupingButtonClickEventArgs e) {
			GroupingButtonClickEventHandler handler = (GroupingButtonClickEventHandler)Events[EventGroupingButtonClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler = (CellClickEventHandler)Events[EventRowClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowDblClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler = (CellClickEventHandler)Events[EventRowDblClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFocusedRowClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler = (CellClickEventHandler)Events[EventFocusedRowClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnBarButtonClick(ref BarButtonClickEventArgs e) {
			BarButtonClickEventHandler handler = (BarButtonClickEventHandler)Events[EventBarButtonClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowButtonClick(ref RowButtonClickEventArgs e) {
			RowButtonClickEventHandler handler = (RowButtonClickEventHandler)Events[EventRowButtonClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnExpandButtonClick(ref RowClickEventArgs e) {
			RowClickEventHandler handler = (RowClickEventHandler)Events[EventExpandButtonClick];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnSearchButtonClick(ref SearchButtonClickEventArgs e) {
			SearchButtonClickEventHandler handler = (SearchButtonClickEventHandler)Events[EventSearchButtonClick];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Raised with the Windows Forms KeyEventArgs type, matching the KeyEventHandler delegate
		/// stored under EventKeyPress.
		/// </summary>
		protected virtual void OnKeyPress(ref System.Windows.Forms.KeyEventArgs e) {
			System.Windows.Forms.KeyEventHandler handler = (System.Windows.Forms.KeyEventHandler)Events[EventKeyPress];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// The Changing/Changed pairs here are raised by the code that changes FocusedRow and
		/// FirstVisibleRow; these methods only run the handlers.
		/// </summary>
		protected virtual void OnFocusedRowChanged(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventFocusedRowChanged];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFocusedRowChanging(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventFocusedRowChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFirstVisibleRowChanged(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventFirstVisibleRowChanged];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFirstVisibleRowChanging(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventFirstVisibleRowChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFocusedColumnChanged(ColumnEventArgs e) {
			ColumnEventHandler handler = (ColumnEventHandler)Events[EventFocusedColumnChanged];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFocusedColumnChanging(ref ColumnCancelEventArgs e) {
			ColumnCancelEventHandler handler = (ColumnCancelEventHandler)Events[EventFocusedColumnChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnColumnSorting(ref ColumnSortingEventArgs e) {
			ColumnSortingEventHandler handler = (ColumnSortingEventHandler)Events[EventColumnSorting];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// The internal *Core wrappers like this one let Column and Row code in the assembly raise
		/// a protected event, and any override of the virtual raiser still runs.
		/// </summary>
		internal void OnColumnSortingCore(ref ColumnSortingEventArgs e) {
			OnColumnSorting(ref e);
		}
		protected virtual void OnColumnSorted(ColumnEventArgs e) {
			ColumnEventHandler handler = (ColumnEventHandler)Events[EventColumnSorted];
			if(handler != null) handler(this, e);
		}
		internal void OnColumnSortedCore(ColumnEventArgs e) {
			OnColumnSorted(e);
		}
		protected virtual void OnGroupIndexChanging(ref GroupIndexEventArgs e) {
			GroupIndexEventHandler handler = (GroupIndexEventHandler)Events[EventGroupIndexChanging];
			if(handler != null) handler(this, e);
		}
		internal void OnGroupIndexChangingCore(ref GroupIndexEventArgs e) {
			OnGroupIndexChanging(ref e);
		}
		protected virtual void OnGroupIndexChanged(ColumnEventArgs e) {
			ColumnEventHandler handler = (ColumnEventHandler)Events[EventGroupIndexChanged];
			if(handler != null) handler(this, e);
		}
		internal void OnGroupIndexChangedCore(ColumnEventArgs e) {
			OnGroupIndexChanged(e);
		}
		protected virtual void OnColumnMoving(ref ColumnMovingEventArgs e) {
			ColumnMovingEventHandler handler = (ColumnMovingEventHandler)Events[EventColumnMoving];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnColumnMoved(ColumnEventArgs e) {
			ColumnEventHandler handler = (ColumnEventHandler)Events[EventColumnMoved];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Exposes the protected IsVisible check to other types in the assembly.
		/// </summary>
		protected internal bool IsVisibleCore() {
			return IsVisible();
		}
		protected internal void OnColumnMovingCore(ref ColumnMovingEventArgs e) {
			OnColumnMoving(ref e);
		}
		protected internal void OnColumnMovedCore(ColumnEventArgs e) {
			OnColumnMoved(e);
		}
		protected virtual void OnColumnWidthChanging(ref ColumnWidthChangingEventArgs e) {
			ColumnWidthChangingEventHandler handler = (ColumnWidthChangingEventHandler)Events[EventColumnWidthChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnColumnWidthChanged(ColumnEventArgs e) {
			ColumnEventHandler handler = (ColumnEventHandler)Events[EventColumnWidthChanged];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Raised before PageSize changes; the PageSizeEventArgs object is the only channel for a
		/// handler's answer.
		/// </summary>
		protected virtual void OnPageSizeChanging(ref PageSizeEventArgs e) {
			PageSizeEventHandler handler = (PageSizeEventHandler)Events[EventPageSizeChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnPageSizeChanged(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventPageSizeChanged];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowExpanding(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventRowExpanding];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowExpanded(RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventRowExpanded];
			if(handler != null) handler(this, e);
		}
		internal void OnRowExpandingCore(ref RowEventArgs e) {
			OnRowExpanding(ref e);
		}
		internal void OnRowExpandedCore(RowEventArgs e) {
			OnRowExpanded(e);
		}
		protected virtual void OnRowSelectedChanging(ref RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventRowSelectedChanging];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnRowSelectedChanged(RowEventArgs e) {
			RowEventHandler handler = (RowEventHandler)Events[EventRowSelectedChanged];
			if(handler != null) handler(this, e);
		}
		internal void OnRowSelectedChangingCore(ref RowEventArgs e) {
			OnRowSelectedChanging(ref e);
		}
		internal void OnRowSelectedChangedCore(RowEventArgs e) {
			OnRowSelectedChanged(e);
		}
		/// <summary>
		/// Called once for each row that takes part in a custom summary, so handlers must be cheap
		/// when there are many rows.
		/// </summary>
		protected virtual void OnCustomSummary(ref CustomSummaryEventArgs e) {
			CustomSummaryEventHandler handler = (CustomSummaryEventHandler)Events[EventCustomSummary];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnCompleteSummary(ref CompleteSummaryEventArgs e) {
			CompleteSummaryEventHandler handler = (CompleteSummaryEventHandler)Events[EventCompleteSummary];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnGetCellValue(ref GetCellValueEventArgs e) {
			GetCellValueEventHandler handler = (GetCellValueEventHandler)Events[EventGetCellValue];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Lets callers in the assembly raise GetCellValue through the virtual OnGetCellValue,
		/// keeping any override in the path.
		/// </summary>
		protected internal void OnGetCellValueCore(ref GetCellValueEventArgs e) {
			OnGetCellValue(ref e);
		}
		protected virtual void OnGetEditValue(ref GetCellValueEventArgs e) {
			GetCellValueEventHandler handler = (GetCellValueEventHandler)Events[EventGetEditValue];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Same path for GetEditValue, which runs per column when an edited row is posted.
		/// </summary>
		protected internal void OnGetEditValueCore(ref GetCellValueEventArgs e) {
			OnGetEditValue(ref e);
		}
		/// <summary>
		/// Has no *Core wrapper here, so only ASPxGrid and its subclasses can raise it through this
		/// method.
		/// </summary>
		protected virtual void OnValidateColumnValue(ref ValidateColumnValueEventArgs e) {
			ValidateColumnValueEventHandler handler = (ValidateColumnValueEventHandler)Events[EventValidateColumnValue];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnBeforeSearch(ref BeforeSearchEventArgs e) {
			BeforeSearchEventHandler handler = (BeforeSearchEventHandler)Events[EventBeforeSearch];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnAfterSearch(ref AfterSearchEventArgs e) {
			AfterSearchEventHandler handler = (AfterSearchEventHandler)Events[EventAfterSearch];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Takes its args by value, unlike most raisers; handlers still share the caller's args
		/// object.
		/// </summary>
		protected virtual void OnCustomAction(CustomActionEventArgs e) {
			CustomActionEventHandler handler = (CustomActionEventHandler)Events[EventCustomAction];
			if(handler != null) handler(this, e);
		}
		#endregion
	}
}
