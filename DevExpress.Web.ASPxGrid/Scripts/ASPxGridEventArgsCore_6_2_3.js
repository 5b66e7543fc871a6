// Client events of the grid (ASPxClientEvent objects) and the arguments its handlers get, in both
// processing modes. A startup script attaches a handler with grid.<EventName>.AddHandler(function(sender, args) {...}).
var ASPxGridEventNames = ["AfterCancel", "AfterDelete", "AfterNewRow", "AfterSearch", "AfterStartEdit", "AfterUpdate",
	"BarButtonClick", "BeforeCancel", "BeforeDelete", "BeforeNewRow", "BeforeSearch", "BeforeStartEdit", "BeforeUpdate",
	"BindCell", "BindEditCell", "BindExpandBtn", "BindGroupingCell", "BindPreview", "BindRowBtn", "BindStatusBarSection",
	"ColumnMoved", "ColumnMoving", "ColumnSorted", "ColumnSorting", "ColumnWidthChanged", "ColumnWidthChanging", "CompareRows",
	"CompleteSummary", "CustomRenderBarBtn", "CustomRenderCell", "CustomRenderEditCell", "CustomRenderExpandBtn",
	"CustomRenderFooter", "CustomRenderGroupItem", "CustomRenderGroupPanel", "CustomRenderHeader", "CustomRenderPageIndexBtn",
	"CustomRenderPreview", "CustomRenderRowBtn", "CustomRenderSelection", "CustomRenderStatusBarSection", "CustomRenderTitle",
	"CustomSummary", "ExpandButtonClick", "FirstVisibleRowChanged", "FirstVisibleRowChanging", "FocusEditor",
	"FocusedColumnChanged", "FocusedColumnChanging", "FocusedRowChanged", "FocusedRowChanging", "FocusedRowClick",
	"GetCellValue", "GetEditValue", "GetFocus", "GetGroupingText", "GotFocus", "GroupIndexChanged", "GroupIndexChanging",
	"GroupingButtonClick", "HeaderClick", "HeaderDragEnd", "Init", "ItemRendered", "KeyDown", "KeyUp", "LostFocus",
	"PageSizeChanged", "PageSizeChanging", "RowButtonClick", "RowClick", "RowDblClick", "RowExpanded", "RowExpanding",
	"RowSelectedChanged", "RowSelectedChanging", "SearchButtonClick", "ValidateColumnValue"];
function ASPxGridCreateEvents(obj) {
	_aspxCreateEvents(obj, ASPxGridEventNames);
}
function ASPxGridFire(event, sender, args) {
	event.FireEvent(sender, args);
	return args;
}
// handled = true in a handler stops the grid's own processing of the action.
function ASPxGridEventArgs() {
	this.handled = false;
	this.cancel = false;
}
function ASPxGridRowEventArgs(rowId, column) {
	ASPxGridEventArgs.call(this);
	this.rowId = rowId;
	this.column = column;
}
function ASPxGridColumnEventArgs(column) {
	ASPxGridEventArgs.call(this);
	this.column = column;
}
function ASPxGridHeaderDragEndEventArgs(column, visibleIndex, groupIndex) {
	ASPxGridEventArgs.call(this);
	this.column = column;
	this.visibleIndex = visibleIndex;
	this.groupIndex = groupIndex;
}
function ASPxGridRowButtonEventArgs(rowId, button) {
	ASPxGridEventArgs.call(this);
	this.rowId = rowId;
	this.button = button;
}
function ASPxGridSearchEventArgs(column, searchString) {
	ASPxGridEventArgs.call(this);
	this.column = column;
	this.searchString = searchString;
}
