/*
 * Raises the grid's events, declares its private state with starting values, and relays
 * data-controller notifications. Each On* method fetches its delegate from the control's Events
 * list under a key and invokes it with the grid as sender when a handler is attached; internal
 * *Core wrappers let other types in the assembly reach the protected raisers. DataCtrlr_*
 * overrides map controller changes onto grid state, and the Navigators_* helpers forward them to
 * each registered navigator. The Is* helpers decide client-side mode, server-side rendering and
 * scroll-bar display, which the layout code relies on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, 
		IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		protected virtual void OnNewRowCommand(RowCommandEventArgs e) {
			// The delegate stays null until a handler is added under this key, so the null check
			// makes raising the event a no-op when nobody has subscribed.
			RowCommandEventHandler handler1 = (RowCommandEventHandler)Events[EventNewRowCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnStartEditCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler1 = (RowCommandEventHandler)Events[EventStartEditCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnCancelCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler1 = (RowCommandEventHandler)Events[EventCancelCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnUpdateCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler1 = (RowCommandEventHandler)Events[EventUpdateCommand];
			if(handler1 != null) handler1(this, e);
		}
						
		/// <summary>
		/// e is taken by ref, so an override of this virtual method can replace the arguments the
		/// caller sees afterwards; handlers receive e without ref.
		/// </summary>
		protected virtual void OnBeforeUpdateCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler1 = (BeforeRowCommandEventHandler)Events[EventBeforeUpdateCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnBeforeNewRowCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler1 = (BeforeRowCommandEventHandler)Events[EventBeforeNewRowCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnBeforeStartEditCommand(ref BeforeStartEditCommandEventArgs e) {
			BeforeStartEditCommandEventHandler handler1 = (BeforeStartEditCommandEventHandler)Events[EventBeforeStartEditCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnBeforeCancelCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler1 = (BeforeRowCommandEventHandler)Events[EventBeforeCancelCommand];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnStartBatchUpdate(EventArgs e) {
			EventHandler handler1 = (EventHandler)Events[EventStartBatchUpdate];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnCompleteBatchUpdate(EventArgs e) {
			EventHandler handler1 = (EventHandler)Events[EventCompleteBatchUpdate];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnHeaderClick(ref HeaderClickEventArgs e) {
			HeaderClickEventHandler handler1 = (HeaderClickEventHandler)Events[EventHeaderClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnHeaderDragEnd(ref HeaderDragEndEventArgs e) {
			HeaderDragEndEventHandler handler1 = (HeaderDragEndEventHandler)Events[EventHeaderDragEnd];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnGroupingButtonClick(ref GroupingButtonClickEventArgs e) {
			GroupingButtonClickEventHandler handler1 = (GroupingButtonClickEventHandler)Events[EventGroupingButtonClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnRowClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler1 = (CellClickEventHandler)Events[EventRowClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnRowDblClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler1 = (CellClickEventHandler)Events[EventRowDblClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnFocusedRowClick(ref CellClickEventArgs e) {
			CellClickEventHandler handler1 = (CellClickEventHandler)Events[EventFocusedRowClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnBarButtonClick(ref BarButtonClickEventArgs e) {
			BarButtonClickEventHandler handler1 = (BarButtonClickEventHandler)Events[EventBarButtonClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnRowButtonClick(ref RowButtonClickEventArgs e) {
			RowButtonClickEventHandler handler1 = (RowButtonClickEventHandler)Events[EventRowButtonClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnExpandButtonClick(ref RowClickEventArgs e) {
			RowClickEventHandler handler1 = (RowClickEventHandler)Events[EventExpandButtonClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnSearchButtonClick(ref SearchButtonClickEventArgs e) {
			SearchButtonClickEventHandler handler1 = (SearchButtonClickEventHandler)Events[EventSearchButtonClick];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnKeyPress(ref KeyEventArgs e) {
			KeyEventHandler handler1 = (KeyEventHandler)Events[EventKeyPress];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnFocusedRowChanging(ref RowEventArgs e) {
			RowEventHandler handler1 = (RowEventHandler)Events[EventFocusedRowChanging];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnFirstVisibleRowChanging(ref RowEventArgs e) {
			RowEventHandler handler1 = (RowEventHandler)Events[EventFirstVisibleRowChanging];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnFocusedColumnChanging(ref ColumnCancelEventArgs e) {
			ColumnCancelEventHandler handler1 = (ColumnCancelEventHandler)Events[EventFocusedColumnChanging];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnColumnSorting(ref ColumnSortingEventArgs e) {
			ColumnSortingEventHandler handler1 = (ColumnSortingEventHandler)Events[EventColumnSorting];
			if(handler1 != null) handler1(this, e);
		}
		/// <summary>
		/// Internal wrappers route through the protected virtual raisers, so overrides in derived
		/// grids still run when other types raise these events.
		/// </summary>
		internal void OnColumnSortingCore(ref ColumnSortingEventArgs e) { OnColumnSorting(ref e); }
		protected virtual void OnColumnSorted(ColumnEventArgs e) {
			ColumnEventHandler handler1 = (ColumnEventHandler)Events[EventColumnSorted];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnColumnSortedCore(ColumnEventArgs e) { OnColumnSorted(e); }
		protected virtual void OnGroupIndexChanging(ref GroupIndexEventArgs e) {
			GroupIndexEventHandler handler1 = (GroupIndexEventHandler)Events[EventGroupIndexChanging];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnGroupIndexChangingCore(ref GroupIndexEventArgs e) { OnGroupIndexChanging(ref e); }
		protected virtual void OnGroupIndexChanged(ColumnEventArgs e) {
			ColumnEventHandler handler1 = (ColumnEventHandler)Events[EventGroupIndexChanged];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnGroupIndexChangedCore(ColumnEventArgs e) { OnGroupIndexChanged(e); }
		protected virtual void OnColumnMoving(ref ColumnMovingEventArgs e) {
			ColumnMovingEventHandler handler1 = (ColumnMovingEventHandler)Events[EventColumnMoving];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnColumnMovingCore(ref ColumnMovingEventArgs e) { OnColumnMoving(ref e); }
		protected virtual void OnPageSizeChanging(ref PageSizeEventArgs e) {
			PageSizeEventHandler handler1 = (PageSizeEventHandler)Events[EventPageSizeChanging];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnRowExpanding(ref RowEventArgs e) {
			RowEventHandler handler1 = (RowEventHandler)Events[EventRowExpanding];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnRowExpandingCore(ref RowEventArgs e) { OnRowExpanding(ref e); }
		protected virtual void OnRowSelectedChanging(ref RowEventArgs e) {
			RowEventHandler handler1 = (RowEventHandler)Events[EventRowSelectedChanging];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnRowSelectedChangingCore(ref RowEventArgs e) { OnRowSelectedChanging(ref e); }
		protected virtual void OnCustomSummary(ref CustomSummaryEventArgs e) {
			CustomSummaryEventHandler handler1 = (CustomSummaryEventHandler)Events[EventCustomSummary];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnCompleteSummary(ref CompleteSummaryEventArgs e) {
			CompleteSummaryEventHandler handler1 = (CompleteSummaryEventHandler)Events[EventCompleteSummary];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnGetCellValue(ref GetCellValueEventArgs e) {
			GetCellValueEventHandler handler1 = (GetCellValueEventHandler)Events[EventGetCellValue];
			if(handler1 != null) handler1(this, e);
		}
		internal void OnGetCellValueCore(ref GetCellValueEventArgs e) { OnGetCellValue(ref e); }
		protected virtual void OnGetEditValue(ref GetCellValueEventArgs e) {
			GetCellValueEventHandler handler1 = (GetCellValueEventHandler)Events[EventGetEditValue];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnValidateColumnValue(ref ValidateColumnValueEventArgs e) {
			ValidateColumnValueEventHandler handler1 = (ValidateColumnValueEventHandler)Events[EventValidateColumnValue];
			if(handler1 != null) handler1(this, e);
		}
		protected virtual void OnAfterSearch(ref AfterSearchEventArgs e) {
			AfterSearchEventHandler handler1 = (AfterSearchEventHandler)Events[EventAfterSearch];
			if(handler1 != null) handler1(this, e);
		}
		/// <summary>
		/// Readonly script keys and view-state prefixes can be assigned only here. Indices start at
		/// -1, meaning none, as ClearState also uses. The default status text is "Ok".
		/// </summary>
		public ASPxGrid() {
			InitializeASPxGridScriptKey = "InitializeASPxGrid";
			InitializeDelimitersScriptKey = "InitializeDelimiters";
			gridTableItemsViewStatePrefix = "grid";
			itemsTableItemsViewStatePrefix = "items";
			rowsTableItemsViewStatePrefix = "rows";
			actualHeaderStyle = null;
			actualGroupedHeaderStyle = null;
			actualExpandBtnStyle = null;
			actualRowBtnStyle = null;
			actualSearchBtnStyle = null;
			actualSearchEditorStyle = null;
			actualFooterItemStyle = null;
			actualFooterCellStyle = null;
			actualSearchItemStyle = null;
			actualGroupPanelStyle = null;
			actualTitleStyle = null;
			actualDataItemStyle = null;
			actualDataCellStyle = null;
			actualGroupItemStyle = null;
			actualGroupIndentStyle = null;
			actualPreviewItemStyle = null;
			actualStatusBarStyle = null;
			actualControlStyle = null;
			dataMember = "";
			internalDataController = null;
			internalColumns = new ColumnArray();
			groupColumns = null;
			sortedColumns = null;
			visibleColumns = null;
			rows = null;
			rootRows = null;
			selectedRows = null;
			rowBtnColumnCount = 0;
			restoredExpandedRows = null;
			checkRestoredExpandedRows = null;
			restoredSelectedRows = null;
			checkRestoredSelectedRows = null;
			addedSelectedRows = null;
			removedSelectedRows = null;
			visibleSelectedRows = null;
			restoredFocusedRow = null;
			restoredSampleRow = null;
			restoredFirstVisible = null;
			restoredFocusedEvenOdd = EvenOdd.Undefined;
			isPostBack = false;
			rowListCreated = false;
			keepExistingRows = false;
			groupingChanged = false;
			columnSetCreated = false;
			needToRestoreChildControls = true;
			childControlsCreated = false;
			childControlsRestored = false;
			childControlsCanBeRestored = true;
			defStylesPropsInitialized = false;
			initialClientSideMode = true;
			focusedItemIndex = -1;
			firstColumnIndex = -1;
			initPassed = false;
			prerenderPassed = false;
			inSetWidth = false;
			inSetHeight = false;
			inCorrectColumnWidthChanging = false;
			inCreateColumns = false;
			inCreateRowList = false;
			inDataBinding = false;
			inCreateControls = false;
			inBarsSynchronization = false;
			inDataSynchronization = false;
			inDoNewRow = false;
			inLoadViewState = false;
			inInit = false;
			columnsInitialized = false;
			barsInitialized = false;
			focusedRestoredFromInput = false;
			expandedRestoredFromInput = false;
			selectedRestoredFromInput = false;
			sampleRowRestoredFromInput = false;
			needToSynchronizeFocused = false;
			activateEditing = false;
			lockFocusedChanging = false;
			lockDataControllerSynchronization = false;
			rebindDataController = false;
			skipCheckBrowseMode = false;
			focusedIndex = -1;
			firstVisibleIndex = -1;
			statusText = "Ok";
			focusedColumnIndex = -1;
			focusedColumnVisibleIndex = -1;
			focusedColumn = null;
			sortImgWidth = 18;
			groupImgWidth = 15;
			arrowImgWidth = 11;
			groupedHeaderIndent = 5;
			innerBorderWidth = 1;
			searchColumn = -1;
			restoredSearchColumn = -1;
			navigatorControls = new ArrayList();
			argsDlmtr = "#";
			idDlmtr = "~";
			listeners = new ArrayList();
			navigators = new ArrayList();
			// Ten item types are collected here; the title and group panel among them get one
			// spanning cell from their initializers instead of one cell per column.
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

			// Tracking starts in the constructor, so ViewState changes made by property setters
			// from this point on are marked and saved.
			TrackViewState();

			brightBtnBorder = Color.FromKnownColor(KnownColor.White);
			darkBtnBorder = Color.FromKnownColor(KnownColor.Gray);
		}
		/// <summary>
		/// Lookup keys and view-state prefixes, fixed when the grid is constructed.
		/// </summary>
		private readonly string InitializeASPxGridScriptKey;
		private readonly string InitializeDelimitersScriptKey;
		private readonly string gridTableItemsViewStatePrefix;
		private readonly string itemsTableItemsViewStatePrefix;
		private readonly string rowsTableItemsViewStatePrefix;
		/// <summary>
		/// Each actual*Style starts null.
		/// </summary>
		private LookAndFeelButtonStyle actualHeaderStyle;
		private LookAndFeelButtonStyle actualGroupedHeaderStyle;
		private LookAndFeelButtonStyle actualExpandBtnStyle;
		private LookAndFeelButtonStyle actualRowBtnStyle;
		private LookAndFeelButtonStyle actualSearchBtnStyle;
		private LookAndFeelStyle actualSearchEditorStyle;
		private LookAndFeelStyle actualFooterItemStyle;
		private LookAndFeelStyle actualFooterCellStyle;
		private LookAndFeelStyle actualSearchItemStyle;
		private LookAndFeelStyle actualGroupPanelStyle;
		private LookAndFeelStyle actualTitleStyle;
		private LookAndFeelStyle actualDataItemStyle;
		private LookAndFeelStyle actualDataCellStyle;
		private LookAndFeelStyle actualGroupItemStyle;
		private LookAndFeelStyle actualGroupIndentStyle;
		private LookAndFeelStyle actualPreviewItemStyle;
		private LookAndFeelStyle actualStatusBarStyle;
		private TableStyle actualControlStyle;
		private string dataMember;
		private ASPxDataController internalDataController;
		private ColumnArray internalColumns;
		private ColumnArray groupColumns;
		private ColumnArray sortedColumns;
		private ColumnArray visibleColumns;
		private RowCollection rows;
		private RowArray rootRows;
		private RowArray selectedRows;
		private int rowBtnColumnCount;
		/// <summary>
		/// Rows rebuilt by LoadRowsState from view state or posted values; they identify rows but
		/// carry no data.
		/// </summary>
		private RowArray restoredExpandedRows;
		private RowArray checkRestoredExpandedRows;
		private RowArray restoredSelectedRows;
		private RowArray checkRestoredSelectedRows;
		/// <summary>
		/// Rows named by the posted SelectedRows and UnSelectedRows in server-side multi-select,
		/// applied on top of the view-state selection.
		/// </summary>
		private RowArray addedSelectedRows;
		private RowArray removedSelectedRows;
		private RowArray visibleSelectedRows;
		private Row restoredFocusedRow;
		private Row restoredSampleRow;
		private Row restoredFirstVisible;
		private EvenOdd restoredFocusedEvenOdd;
		private bool isPostBack;
		private bool rowListCreated;
		private bool keepExistingRows;
		private bool groupingChanged;
		private bool columnSetCreated;
		private bool needToRestoreChildControls;
		private bool childControlsCreated;
		private bool childControlsRestored;
		private bool childControlsCanBeRestored;
		private bool defStylesPropsInitialized;
		private bool initialClientSideMode;
		private int focusedItemIndex;
		private int firstColumnIndex;
		private bool initPassed;
		private bool prerenderPassed;
		private bool inSetWidth;
		private bool inSetHeight;
		private bool inCorrectColumnWidthChanging;
		private bool inCreateColumns;
		/// <summary>
		/// Re-entry guards that stay set while an operation runs; for example, inDataBinding makes
		/// DataBindInternal return at once when it is entered again.
		/// </summary>
		private bool inCreateRowList;
		private bool inDataBinding;
		private bool inCreateControls;
		private bool inBarsSynchronization;
		private bool inDataSynchronization;
		private bool inDoNewRow;
		private bool inLoadViewState;
		private bool inInit;
		private bool columnsInitialized;
		private bool barsInitialized;
		/// <summary>
		/// True when the matching value came from posted request data rather than from view state.
		/// </summary>
		private bool focusedRestoredFromInput;
		private bool expandedRestoredFromInput;
		private bool selectedRestoredFromInput;
		private bool sampleRowRestoredFromInput;
		private bool needToSynchronizeFocused;
		private bool activateEditing;
		private bool lockFocusedChanging;
		private bool lockDataControllerSynchronization;
		private bool rebindDataController;
		private bool skipCheckBrowseMode;
		/// <summary>
		/// -1 means none; ClearState resets these to -1.
		/// </summary>
		private int focusedIndex;
		private int firstVisibleIndex;
		private string statusText;
		private int focusedColumnIndex;
		private int focusedColumnVisibleIndex;
		private Column focusedColumn;
		private int sortImgWidth;
		private int groupImgWidth;
		private int arrowImgWidth;
		private int groupedHeaderIndent;
		private int innerBorderWidth;
		private int searchColumn;
		private int restoredSearchColumn;
		private ArrayList navigatorControls;
		private string argsDlmtr;
		private string idDlmtr;
		/// <summary>
		/// Forces fixed widths, fixed heights on the header and footer, and no wrapping on the
		/// header, item and group item styles. Each setter is called only when the value differs
		/// from the target.
		/// </summary>
		private void InitializeDefStylesProps() {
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
		/// Sets the exact opposite of each value set by InitializeDefStylesProps and clears the
		/// flag.
		/// </summary>
		private void UninitializeDefStylesProps() {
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
		#region IGetDataController Members
		DevExpress.Web.ASPxDataControls.ASPxDataController IGetDataController.GetDataController() {
			// When the grid is not bound, only the base class's OnDataBinding is called, not the
			// grid's full DataBindInternal.
			if(!Bound) base.OnDataBinding(EventArgs.Empty);
			return DataController;
		}
		string IGetDataController.GetDataControllerName() {
			return ID;
		}
		#endregion
		#region IDataControllerRowComparer Members
		bool IDataControllerRowComparer.CanCompareRows() {
			// Returns true only when a CompareRows handler is attached.
			CompareRowsEventHandler handler = (CompareRowsEventHandler)Events[EventCompareRows];
			return handler != null;
		}
		void IDataControllerRowComparer.DoCompareRows(DevExpress.Web.ASPxDataControls.CompareRowsEventArgs args) {
			OnCompareRows(args);
		}
		#endregion
		#region DataController Members
		protected override bool DataCtrlr_CanEdit() {
			return true;
		}
		protected override int DataCtrlr_GetPageSize() {
			// A non-positive PageSize falls back to 12: PageSize 0 gives 12, while 25 stays 25.
			return (PageSize <= 0) ? 12 : PageSize;
		}
		protected override bool DataCtrlr_GetReadOnly() {
			return ReadOnly;
		}
		protected override void DataCtrlr_DataSourceChanged() {
			DataSourceChanged();
		}
		/// <summary>
		/// With an external controller, the internal-call flag lets SetClientSideMode pass its
		/// guard and adopt the controller's mode. Controls are flagged for rebuild in both cases.
		/// </summary>
		protected override void DataCtrlr_ClientSideModeChanged() {
			if(!UseInternalDataController()) {
				SetClientSideMode(DataController.ClientSideMode, true);
				PropertyChanged(this, "ClientSideMode", null, null);
			}
			ResetControlsCreated();
		}
		/// <summary>
		/// Finds the row whose controller row matches at Level equal to the number of grouped
		/// columns. With two grouped columns only rows at Level 2 match, and rows at other levels
		/// are skipped even if they reference the same controller row. Returns null if no row
		/// matches.
		/// </summary>
		private Row GetRowByDataControllerRow(DevExpress.Web.ASPxDataControls.DataControllerRow dataControllerRow) {
			CheckRowListCreated();
			for(int i = 0; i < rows.Count; i++)
				if(rows[i].DataControllerRow == dataControllerRow && rows[i].Level == GroupColumns.Count)
					return rows[i];
			return null;
		}
		protected override void DataCtrlr_FocusedChanged() {
			// lockFocusedChanging stops the FocusedRow assignment from re-entering this handler.
			// Changes that arrive during binding are ignored.
			if(!lockFocusedChanging && !inDataBinding) {
				lockFocusedChanging = true;
				CheckRowListCreated();
				FocusedRow = GetRowByDataControllerRow(DataController.FocusedRow);
				lockFocusedChanging = false;
			}
		}
		/// <summary>
		/// Navigators hear about mode changes only when the grid is not read-only. Leaving edit
		/// mode clears every column's edit-value flag.
		/// </summary>
		protected override void DataCtrlr_DataModeChanged() {
			if(!ReadOnly) Navigators_DataModeChanged();
			if(!Utils.IsEditMode(DataMode))
				for(int i = 0; i < internalColumns.Count; i++)
					internalColumns[i].SetEditValueBinded(false);
		}
		/// <summary>
		/// Each Navigators_* helper forwards one notification to every registered INavigator in
		/// list order.
		/// </summary>
		private void Navigators_FocusedChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).FocusedChanged();
		}
		private void Navigators_DataModeChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).DataModeChanged();
		}
		private void Navigators_RecordCountChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).RecordCountChanged();
		}
		private void Navigators_FirstVisibleIndexChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).FirstVisibleIndexChanged();
		}
		private void Navigators_PageSizeChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).PageSizeChanged();
		}
		private void Navigators_RowCountChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).RowCountChanged();
		}
		private void Navigators_VisibleRowCountChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).VisibleRowCountChanged();
		}
		private void Navigators_StatusTextChanged() {
			for(int i = 0; i < navigators.Count; i++) 
				((INavigator)navigators[i]).StatusTextChanged();
		}
		#endregion
		/// <summary>
		/// Default style properties are applied at design time or before a postback when
		/// LayoutOptions asks for them. While isPostBack is false, the column arrays are corrected,
		/// and grid settings are copied to the bars, the opposite direction from the bars-to-grid
		/// sync in LoadViewStateInternal. inInit covers the run, and initPassed is set afterwards.
		/// </summary>
		private void InitInternal() {
			inInit = true;
			ProcessRequestByColumnsEditor();
			if(LayoutOptions.InitializeDefStylesProps)
				if(DesignTime || !isPostBack)
					InitializeDefStylesProps();
			if(!isPostBack) {
				CorrectColumnArrays();
				barsInitialized = true;
				SyncGridToButtonBars();
				SyncGridToStatusBars();
				CorrectHeightWidth(false);
			}
			inInit = false;
			initPassed = true;
		}
		protected override void OnInit(EventArgs e) {
			// The base initialization runs first, then the grid's own setup, then the two
			// delimiter properties are passed to AssignPropertyValues.
			base.OnInit(e);
			InitInternal();
			AssignPropertyValues(typeof(ASPxGrid), new string[] { "ArgsDelimiter", "IdDelimiter" });
		}
		protected override string GetRenderID() {
			// Using UniqueID keeps the RenderID-based element ids and posted parameter names
			// unique on the page, even inside naming containers.
			return UniqueID;
		}
		private void OnArgsDelimiterChanged() {
			UpdateControlsProperty(typeof(ASPxGrid), "ArgsDelimiter", ArgsDelimiter);
		}
		private void OnIdDelimiterChanged() {
			UpdateControlsProperty(typeof(ASPxGrid), "IdDelimiter", IdDelimiter);
		}
		internal bool IsClientSideModeInternal() {
			// When DataController.GetIsNull() is true, the stored ResolvedClientSideMode is used
			// if present, otherwise the ClientSideMode property; otherwise the controller's mode
			// is used.
			return DataController.GetIsNull() ? 
				(ViewState["ResolvedClientSideMode"] == null ? ClientSideMode : (bool)ViewState["ResolvedClientSideMode"]) : DataController.ClientSideMode;
		}
		internal bool IsClientSideMode() {
			return IsClientSideModeInternal() && !DesignTime;
		}
		private bool IsPostBackOnSortingAndGrouping() {
			return ClientSideModeOptions.PostBackOnSortingAndGrouping;
		}
		private bool IsServerSideRender() {
			// Server-side rendering applies in server mode, or in client mode when sorting and
			// grouping still post back; only client mode without that postback renders on the
			// client.
			return !IsClientSideMode() || IsPostBackOnSortingAndGrouping();
		}
		internal bool IsEditMode() { 
			return Utils.IsEditMode(DataMode); 
		}
		private bool IsScrollBarShown() {
			// None gives false. Auto shows scroll bars only in client-side mode, including at
			// design time, and every other setting gives true. For example, Auto in server mode
			// gives false, so the title and group panel cells span all columns.
			return ScrollBars != ScrollBars.None && (ScrollBars != ScrollBars.Auto || IsClientSideModeInternal());
		}
		private bool IsHorzScrollBarShownDirectly() {
			// True only for Horizontal or Both.
			return ScrollBars == ScrollBars.Horizontal || ScrollBars == ScrollBars.Both;
		}
	}
}
