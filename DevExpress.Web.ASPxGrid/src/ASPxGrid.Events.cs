namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design.WebControls;

	using System.Windows.Forms;




	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;



	using DevExpress.Web.ASPxGrid.Design;

	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		#region grid events
		/// <summary>
		/// Occurs after the grid control has been bound to its data source.
		/// </summary>
		[Category("Data"), Description("Occurs after the grid control has been bound to its data source.")]
		public event EventHandler DataBound {
			add { Events.AddHandler(EventDataBound, value); }
			remove { Events.RemoveHandler(EventDataBound, value); }
		}
		/// <summary>
		/// Occurs when the grid needs to bind to its data source.
		/// </summary>
		[Category("Data"), Description("Occurs when the grid needs to bind to its data source.")]
		public event EventHandler FetchingRows {
			add { Events.AddHandler(EventFetchingRows, value); }
			remove { Events.RemoveHandler(EventFetchingRows, value); }
		}

		/// <summary>
		/// Provides the ability to perform custom sorting and grouping.
		/// </summary>
		[Category("Data"), Description("Provides the ability to perform custom sorting and grouping.")]
		public event DevExpress.Web.ASPxDataControls.CompareRowsEventHandler CompareRows {
			add { Events.AddHandler(EventCompareRows, value); }
			remove { Events.RemoveHandler(EventCompareRows, value); }
		}
		/// <summary>
		/// Fires when the control contained within a template raises the Command event.
		/// </summary>
		[Category("Controls"), Description("Fires when the control contained within a template raises the Command event.")]
		public event ItemCommandEventHandler ItemCommand {
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}
		/// <summary>
		/// Fires when any embedded editor used by the grid raises its event.
		/// </summary>
		[Category("Controls"), Description("Fires when any embedded editor used by the grid raises its event.")]
		public event EmbeddedControlEventHandler EmbeddedControlEvent {
			add { Events.AddHandler(EventEmbeddedControlEvent, value); }
			remove { Events.RemoveHandler(EventEmbeddedControlEvent, value); }
		}
		/// <summary>
		/// Fires when an item is created within the grid control.
		/// </summary>
		[Category("Items"), Description("Fires when an item is created within the grid control.")]
		public event ItemEventHandler ItemCreated {
			add { Events.AddHandler(EventItemCreated, value); }
			remove { Events.RemoveHandler(EventItemCreated, value); }
		}
		/// <summary>
		/// Fires when an item in the grid control is bound to a data source.
		/// </summary>
		[Category("Items"), Description("Fires when an item in the grid control is bound to a data source.")]
		public event ItemEventHandler ItemDataBound {
			add { Events.AddHandler(EventItemDataBound, value); }
			remove { Events.RemoveHandler(EventItemDataBound, value); }
		}
		/// <summary>
		/// Fires after a newly inserted record has been posted to a data source.
		/// </summary>
		[Category("DataSource Action"), Description("Fires after a newly inserted record has been posted to a data source.")]
		public event GetNewKeyValueEventHandler GetNewKeyValue {
			add { Events.AddHandler(EventGetNewKeyValue, value); }
			remove { Events.RemoveHandler(EventGetNewKeyValue, value); }
		}
		/// <summary>
		/// Allows the texts displayed within group rows to be obtained and modified when grouping is applied to the grid control.
		/// </summary>
		[Category("DataSource Action"), Description("Allows the texts displayed within group rows to be obtained and modified when grouping is applied to the grid control.")]
		public event GetGroupingTextEventHandler GetGroupingText {
			add { Events.AddHandler(EventGetGroupingText, value); }
			remove { Events.RemoveHandler(EventGetGroupingText, value); }
		}

		/// <summary>
		/// Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.
		/// </summary>
		[Category("DataSource Action"), Description("Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.")]
		public event InitializeNewDataSourceItemEventHandler InitializeNewDataSourceItem {
			add { Events.AddHandler(EventInitializeNewDataSourceItem, value); }
			remove { Events.RemoveHandler(EventInitializeNewDataSourceItem, value); }
		}
		/// <summary>
		/// Fires when a row needs to be deleted.
		/// </summary>
		[Category("DataSource Action"), Description("Fires when a row needs to be deleted.")]
		public event RowCommandEventHandler DeleteCommand {
			add { Events.AddHandler(EventDeleteCommand, value); }
			remove { Events.RemoveHandler(EventDeleteCommand, value); }
		}
		/// <summary>
		/// Fires after the grid switches to DataMode.Insert or DataMode.Append data mode. 
		/// </summary>
		[Category("DataSource Action"), Description("Fires after the grid switches to DataMode.Insert or DataMode.Append data mode.")]
		public event RowCommandEventHandler NewRowCommand {
			add { Events.AddHandler(EventNewRowCommand, value); }
			remove { Events.RemoveHandler(EventNewRowCommand, value); }
		}
		/// <summary>
		/// Fires after row editing starts.
		/// </summary>
		[Category("DataSource Action"), Description("Fires after row editing starts.")]
		public event RowCommandEventHandler StartEditCommand {
			add { Events.AddHandler(EventStartEditCommand, value); }
			remove { Events.RemoveHandler(EventStartEditCommand, value); }
		}
		/// <summary>
		/// Fires after unsaved changes have been canceled.
		/// </summary>
		[Category("DataSource Action"), Description("Fires after unsaved changes have been canceled.")]
		public event RowCommandEventHandler CancelCommand {
			add { Events.AddHandler(EventCancelCommand, value); }
			remove { Events.RemoveHandler(EventCancelCommand, value); }
		}
		/// <summary>
		/// Fires when data changes need to be saved.
		/// </summary>
		[Category("DataSource Action"), Description("Fires when data changes need to be saved.")]
		public event RowCommandEventHandler UpdateCommand {
			add { Events.AddHandler(EventUpdateCommand, value); }
			remove { Events.RemoveHandler(EventUpdateCommand, value); }
		}
		/// <summary>
		/// Fires before a row is deleted.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before a row is deleted.")]
		public event BeforeRowCommandEventHandler BeforeDeleteCommand {
			add { Events.AddHandler(EventBeforeDeleteCommand, value); }
			remove { Events.RemoveHandler(EventBeforeDeleteCommand, value); }
		}
		/// <summary>
		/// Fires before a row is inserted.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before a row is inserted.")]
		public event BeforeRowCommandEventHandler BeforeNewRowCommand {
			add { Events.AddHandler(EventBeforeNewRowCommand, value); }
			remove { Events.RemoveHandler(EventBeforeNewRowCommand, value); }
		}
		/// <summary>
		/// Fires before row editing starts.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before row editing starts.")]
		public event BeforeStartEditCommandEventHandler BeforeStartEditCommand {
			add { Events.AddHandler(EventBeforeStartEditCommand, value); }
			remove { Events.RemoveHandler(EventBeforeStartEditCommand, value); }
		}
		/// <summary>
		/// Fires before unposted changes are canceled.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before unposted changes are canceled.")]
		public event BeforeRowCommandEventHandler BeforeCancelCommand {
			add { Events.AddHandler(EventBeforeCancelCommand, value); }
			remove { Events.RemoveHandler(EventBeforeCancelCommand, value); }
		}
		/// <summary>
		/// Fires before posting changes to the data source.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before posting changes to the data source.")]
		public event BeforeRowCommandEventHandler BeforeUpdateCommand {
			add { Events.AddHandler(EventBeforeUpdateCommand, value); }
			remove { Events.RemoveHandler(EventBeforeUpdateCommand, value); }
		}
		/// <summary>
		/// Occurs 
		/// prior to the batch update process starting.
		/// </summary>
		[Category("DataSource Action"), Description("Occurs prior to the batch update process starting.")]
		public event EventHandler StartBatchUpdate {
			add { Events.AddHandler(EventStartBatchUpdate, value); }
			remove { Events.RemoveHandler(EventStartBatchUpdate, value); }
		}
		/// <summary>
		/// Occurs after the processing of the batch updates has finished.
		/// </summary>
		[Category("DataSource Action"), Description("Occurs after the processing of the batch updates has finished.")]
		public event EventHandler CompleteBatchUpdate {
			add { Events.AddHandler(EventCompleteBatchUpdate, value); }
			remove { Events.RemoveHandler(EventCompleteBatchUpdate, value); }
		}
		/// <summary>
		/// Fires on clicking a column header.  
		/// </summary>
		[Category("Controls"), Description("Fires on clicking a column header. ")]
		public event HeaderClickEventHandler HeaderClick {
			add { Events.AddHandler(EventHeaderClick, value); }
			remove { Events.RemoveHandler(EventHeaderClick, value); }
		}
		/// <summary>
		/// Fires when column header dragging is completed.
		/// </summary>
		[Category("Controls"), Description("Fires when column header dragging is completed.")]
		public event HeaderDragEndEventHandler HeaderDragEnd {
			add { Events.AddHandler(EventHeaderDragEnd, value); }
			remove { Events.RemoveHandler(EventHeaderDragEnd, value); }
		}
		/// <summary>
		/// Fires when clicking a column header's grouping button.  
		/// </summary>
		[Category("Controls"), Description("Fires when clicking a column header's grouping button. ")]
		public event GroupingButtonClickEventHandler GroupingButtonClick {
			add { Events.AddHandler(EventGroupingButtonClick, value); }
			remove { Events.RemoveHandler(EventGroupingButtonClick, value); }
		}
		/// <summary>
		/// Fires if a postback occurs when moving focus by clicking a grid row (if the BehaviorOptions.PostBackOnFocusedChanged option is set).
		/// </summary>
		[Category("Controls"), Description("Fires if a postback occurs when moving focus by clicking a grid row (if the BehaviorOptions.PostBackOnFocusedChanged option is set).")]
		public event CellClickEventHandler RowClick {
			add { Events.AddHandler(EventRowClick, value); }
			remove { Events.RemoveHandler(EventRowClick, value); }
		}
		/// <summary>
		/// Fires if a postback occurs when a row is double clicked.
		/// </summary>
		[Category("Controls"), Description("Fires if a postback occurs when a row is double clicked.")]
		public event CellClickEventHandler RowDblClick {
			add { Events.AddHandler(EventRowDblClick, value); }
			remove { Events.RemoveHandler(EventRowDblClick, value); }
		}
		/// <summary>
		/// Fires if a postback occurs when the focused row is clicked.
		/// </summary>
		[Category("Controls"), Description("Fires if a postback occurs when the focused row is clicked.")]
		public event CellClickEventHandler FocusedRowClick {
			add { Events.AddHandler(EventFocusedRowClick, value); }
			remove { Events.RemoveHandler(EventFocusedRowClick, value); }
		}
		/// <summary>
		/// Fires when the Bar Button is clicked.  
		/// </summary>
		[Category("Controls"), Description("Fires when the Bar Button is clicked. ")]		
		public event BarButtonClickEventHandler BarButtonClick {
			add { Events.AddHandler(EventBarButtonClick, value); }
			remove { Events.RemoveHandler(EventBarButtonClick, value); }
		}
		/// <summary>
		/// Fires when clicking a Row Button that belongs to the Indicator panel or a RowBtnColumn.
		/// </summary>
		[Category("Controls"), Description("Fires when clicking a Row Button that belongs to the Indicator panel or a RowBtnColumn.")]
		public event RowButtonClickEventHandler RowButtonClick {
			add { Events.AddHandler(EventRowButtonClick, value); }
			remove { Events.RemoveHandler(EventRowButtonClick, value); }
		}
		/// <summary>
		/// Fires on clicking the Expand Button. This button controls expanding/collapsing group rows . 
		/// </summary>
		[Category("Controls"), Description("Fires on clicking the Expand Button. This button controls expanding/collapsing group rows .")]
		public event RowClickEventHandler ExpandButtonClick {
			add { Events.AddHandler(EventExpandButtonClick, value); }
			remove { Events.RemoveHandler(EventExpandButtonClick, value); }
		}
		/// <summary>
		/// Fires when a search button in the search item is clicked.  
		/// </summary>
		[Category("Controls"), Description("Fires when a search button in the search item is clicked. ")]
		public event SearchButtonClickEventHandler SearchButtonClick {
			add { Events.AddHandler(EventSearchButtonClick, value); }
			remove { Events.RemoveHandler(EventSearchButtonClick, value); }
		}

		/// <summary>
		/// Fires when a key is pressed while the grid has focus and processing is on the server side.
		/// </summary>
		[Category("Controls"), Description("Fires when a key is pressed while the grid has focus and processing is on the server side.")]
		public event System.Windows.Forms.KeyEventHandler KeyPress {
			add { Events.AddHandler(EventKeyPress, value); }
			remove { Events.RemoveHandler(EventKeyPress, value); }
		}

		/// <summary>
		/// Fires after the grid's ASPxGrid.FocusedRow property has been changed.
		/// </summary>
		[Category("Navigation"), Description("Fires after the grid's ASPxGrid.FocusedRow property has been changed.")]
		public event RowEventHandler FocusedRowChanged {
			add { Events.AddHandler(EventFocusedRowChanged, value); }
			remove { Events.RemoveHandler(EventFocusedRowChanged, value); }
		}
		/// <summary>
		/// Fires before changing the ASPxGrid.FocusedRow property of a grid.
		/// </summary>
		[Category("Navigation"), Description("Fires before changing the ASPxGrid.FocusedRow property of a grid.")]
		public event RowEventHandler FocusedRowChanging {
			add { Events.AddHandler(EventFocusedRowChanging, value); }
			remove { Events.RemoveHandler(EventFocusedRowChanging, value); }
		}
		/// <summary>
		/// Fires after the grid's ASPxGrid.FirstVisibleRow property has been changed.
		/// </summary>
		[Category("Navigation"), Description("Fires after the grid's ASPxGrid.FirstVisibleRow property has been changed.")]
		public event RowEventHandler FirstVisibleRowChanged {
			add { Events.AddHandler(EventFirstVisibleRowChanged, value); }
			remove { Events.RemoveHandler(EventFirstVisibleRowChanged, value); }
		}
		/// <summary>
		/// Fires before changing the ASPxGrid.FirstVisibleRow property value.
		/// </summary>
		[Category("Navigation"), Description("Fires before changing the ASPxGrid.FirstVisibleRow property value.")]
		public event RowEventHandler FirstVisibleRowChanging {
			add { Events.AddHandler(EventFirstVisibleRowChanging, value); }
			remove { Events.RemoveHandler(EventFirstVisibleRowChanging, value); }
		}
		/// <summary>
		/// Fires after the grid's ASPxGrid.FocusedColumn property has been changed.
		/// </summary>
		[Category("Navigation"), Description("Fires after the grid's ASPxGrid.FocusedColumn property has been changed.")]
		public event ColumnEventHandler FocusedColumnChanged {
			add { Events.AddHandler(EventFocusedColumnChanged, value); }
			remove { Events.RemoveHandler(EventFocusedColumnChanged, value); }
		}
		/// <summary>
		/// Fires prior to the ASPxGrid.FocusedColumn property's value changing.
		/// </summary>
		[Category("Navigation"), Description("Fires prior to the ASPxGrid.FocusedColumn property's value changing.")]
		public event ColumnCancelEventHandler FocusedColumnChanging {
			add { Events.AddHandler(EventFocusedColumnChanging, value); }
			remove { Events.RemoveHandler(EventFocusedColumnChanging, value); }
		}
		/// <summary>
		/// Fires before the Column.SortingOrder or Column.SortingIndex property value changes.
		/// </summary>
		[Category("Action"), Description("Fires before the Column.SortingOrder or Column.SortingIndex property value changes.")]
		public event ColumnSortingEventHandler ColumnSorting {
			add { Events.AddHandler(EventColumnSorting, value); }
			remove { Events.RemoveHandler(EventColumnSorting, value); }
		}
		/// <summary>
		/// Fires after the Column.SortingOrder or Column.SortingIndex property of a column has been changed.
		/// </summary>
		[Category("Action"), Description("Fires after the Column.SortingOrder or Column.SortingIndex property of a column has been changed.")]
		public event ColumnEventHandler ColumnSorted {
			add { Events.AddHandler(EventColumnSorted, value); }
			remove { Events.RemoveHandler(EventColumnSorted, value); }
		}
		/// <summary>
		/// Fires before the Column.GroupIndex property of a column has been changed.
		/// </summary>
		[Category("Action"), Description("Fires before the Column.GroupIndex property of a column has been changed.")]
		public event GroupIndexEventHandler GroupIndexChanging {
			add { Events.AddHandler(EventGroupIndexChanging, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanging, value); }
		}
		/// <summary>
		/// Fires after the Column.GroupIndex property of a column has been changed.
		/// </summary>
		[Category("Action"), Description("Fires after the Column.GroupIndex property of a column has been changed.")]
		public event ColumnEventHandler GroupIndexChanged {
			add { Events.AddHandler(EventGroupIndexChanged, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanged, value); }
		}
		/// <summary>
		/// Fires before changing the Column.VisibleIndex property of a column.
		/// </summary>
		[Category("Action"), Description("Fires before changing the Column.VisibleIndex property of a column.")]
		public event ColumnMovingEventHandler ColumnMoving {
			add { Events.AddHandler(EventColumnMoving, value); }
			remove { Events.RemoveHandler(EventColumnMoving, value); }
		}
		/// <summary>
		/// Fires after the Column.VisibleIndex property of a column has been changed.
		/// </summary>
		[Category("Action"), Description("Fires after the Column.VisibleIndex property of a column has been changed.")]
		public event ColumnEventHandler ColumnMoved {
			add { Events.AddHandler(EventColumnMoved, value); }
			remove { Events.RemoveHandler(EventColumnMoved, value); }
		}
		/// <summary>
		/// Fires before a column's width is changed.
		/// </summary>
		[Category("Action"), Description("Fires before a column's width is changed.")]
		public event ColumnWidthChangingEventHandler ColumnWidthChanging {
			add { Events.AddHandler(EventColumnWidthChanging, value); }
			remove { Events.RemoveHandler(EventColumnWidthChanging, value); }
		}
		/// <summary>
		/// Fires after a column's width has been changed.
		/// </summary>
		[Category("Action"), Description("Fires after a column's width has been changed.")]
		public event ColumnEventHandler ColumnWidthChanged {
			add { Events.AddHandler(EventColumnWidthChanged, value); }
			remove { Events.RemoveHandler(EventColumnWidthChanged, value); }
		}
		/// <summary>
		/// Fires before changing the page size.
		/// </summary>
		[Category("Action"), Description("Fires before changing the page size.")]
		public event PageSizeEventHandler PageSizeChanging {
			add { Events.AddHandler(EventPageSizeChanging, value); }
			remove { Events.RemoveHandler(EventPageSizeChanging, value); }
		}
		/// <summary>
		/// Fires after the grid's page size has been changed.
		/// </summary>
		[Category("Action"), Description("Fires after the grid's page size has been changed.")]
		public event EventHandler PageSizeChanged {
			add { Events.AddHandler(EventPageSizeChanged, value); }
			remove { Events.RemoveHandler(EventPageSizeChanged, value); }
		}
		/// <summary>
		/// Fires before expanding/collapsing a group row.
		/// </summary>
		[Category("Action"), Description("Fires before expanding/collapsing a group row.")]
		public event RowEventHandler RowExpanding {
			add { Events.AddHandler(EventRowExpanding, value); }
			remove { Events.RemoveHandler(EventRowExpanding, value); }
		}
		/// <summary>
		/// Fires after a group row is expanded/collapsed.
		/// </summary>
		[Category("Action"), Description("Fires after a group row is expanded/collapsed.")]
		public event RowEventHandler RowExpanded {
			add { Events.AddHandler(EventRowExpanded, value); }
			remove { Events.RemoveHandler(EventRowExpanded, value); }
		}
		/// <summary>
		/// Fires before changing the Row.Selected property of a Row.
		/// </summary>
		[Category("Action"), Description("Fires before changing the Row.Selected property of a Row.")]
		public event RowEventHandler RowSelectedChanging {
			add { Events.AddHandler(EventRowSelectedChanging, value); }
			remove { Events.RemoveHandler(EventRowSelectedChanging, value); }
		}
		/// <summary>
		/// Fires after a grid row's selected state is changed using the Row.Selected property.
		/// </summary>
		[Category("Action"), Description("Fires after a grid row's selected state is changed using the Row.Selected property.")]
		public event RowEventHandler RowSelectedChanged {
			add { Events.AddHandler(EventRowSelectedChanged, value); }
			remove { Events.RemoveHandler(EventRowSelectedChanged, value); }
		}
		/// <summary>
		/// Fires when a particular row in the ASPxGrid control is processed by custom summary calculation.
		/// </summary>
		[Category("Summary"), Description("Fires when a particular row in the ASPxGrid control is processed by custom summary calculation.")]
		public event CustomSummaryEventHandler CustomSummary {
			add { Events.AddHandler(EventCustomSummary, value); }
			remove { Events.RemoveHandler(EventCustomSummary, value); }
		}
		/// <summary>
		/// Fires after a summary is calculated.
		/// </summary>
		[Category("Summary"), Description("Fires after a summary is calculated.")]
		public event CompleteSummaryEventHandler CompleteSummary {
			add { Events.AddHandler(EventCompleteSummary, value); }
			remove { Events.RemoveHandler(EventCompleteSummary, value); }
		}
		/// <summary>
		/// Enables the values of specific data cells to be substituted for different values.
		/// </summary>
		[Category("Items"), Description("Enables the values of specific data cells to be substituted for different values.")]
		public event GetCellValueEventHandler GetCellValue {
			add { Events.AddHandler(EventGetCellValue, value); }
			remove { Events.RemoveHandler(EventGetCellValue, value); }
		}
		/// <summary>
		/// Occurs for each column when posting the edited row to the grid.
		/// </summary>
		[Category("DataSource Action"), Description("Occurs for each column when posting the edited row to the grid.")]
		public event GetCellValueEventHandler GetEditValue {
			add { Events.AddHandler(EventGetEditValue, value); }
			remove { Events.RemoveHandler(EventGetEditValue, value); }
		}
		/// <summary>
		/// Fires before a value entered by the user is sent to the edited Row.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before a value entered by the user is sent to the edited Row.")]
		public event ValidateColumnValueEventHandler ValidateColumnValue {
			add { Events.AddHandler(EventValidateColumnValue, value); }
			remove { Events.RemoveHandler(EventValidateColumnValue, value); }
		}
		/// <summary>
		/// Fires before the search is initiated.
		/// </summary>
		[Category("Action"), Description("Fires before the search is initiated.")]
		public event BeforeSearchEventHandler BeforeSearch {
			add { Events.AddHandler(EventBeforeSearch, value); }
			remove { Events.RemoveHandler(EventBeforeSearch, value); }
		}
		/// <summary>
		/// Fires after the search is completed.
		/// </summary>
		[Category("Action"), Description("Fires after the search is completed.")]
		public event AfterSearchEventHandler AfterSearch {
			add { Events.AddHandler(EventAfterSearch, value); }
			remove { Events.RemoveHandler(EventAfterSearch, value); }
		}
		/// <summary>
		/// Fires when a round trip to the server has been initiated by a call to the client DoServerCustomAction method.
		/// </summary>
		[
		Category("Action"),
		Description("Fires when a round trip to the server has been initiated by a call to the client DoServerCustomAction method.")
		]
		public event CustomActionEventHandler CustomAction {
			add { Events.AddHandler(EventCustomAction, value); }
			remove { Events.RemoveHandler(EventCustomAction, value); }
		}
		#endregion // grid events
		
		protected virtual void OnDataBound(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventDataBound];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnFetchingRows(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventFetchingRows];
			if(handler != null) handler(this, e);
		}
		
		protected virtual void OnCompareRows(DevExpress.Web.ASPxDataControls.CompareRowsEventArgs e) {
			DevExpress.Web.ASPxDataControls.CompareRowsEventHandler handler = (DevExpress.Web.ASPxDataControls.CompareRowsEventHandler)Events[EventCompareRows];
			if(handler != null) handler(this, e);
		}
		
		protected virtual void OnItemCreated(ItemEventArgs e) {
			ItemEventHandler handler = (ItemEventHandler)Events[EventItemCreated];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnItemDataBound(ItemEventArgs e) {
			ItemEventHandler handler = (ItemEventHandler)Events[EventItemDataBound];
			if(handler != null) handler(this, e);
		}
		
		protected virtual void OnGetNewKeyValue(ref GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventHandler handler = (GetNewKeyValueEventHandler)Events[EventGetNewKeyValue];
			if(handler != null) handler(this, e);
		}
		protected internal void OnGetGroupingText(ref GetGroupingTextEventArgs e) {
			GetGroupingTextEventHandler handler = (GetGroupingTextEventHandler)Events[EventGetGroupingText];
			if(handler != null) handler(this, e);
		}
		
		protected virtual void OnInitializeNewDataSourceItem(ref InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventHandler handler = (InitializeNewDataSourceItemEventHandler)Events[EventInitializeNewDataSourceItem];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnDeleteCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler)Events[EventDeleteCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnBeforeDeleteCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler = (BeforeRowCommandEventHandler)Events[EventBeforeDeleteCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnNewRowCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler)Events[EventNewRowCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnStartEditCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler)Events[EventStartEditCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnCancelCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler)Events[EventCancelCommand];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnUpdateCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler)Events[EventUpdateCommand];
			if(handler != null) handler(this, e);
		}
	}
}
