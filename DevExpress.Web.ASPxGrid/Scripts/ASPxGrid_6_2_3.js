// The grid's client object in client processing mode (ASPxClientGrid). The rows come from the grid's
// client data controller; sorting, grouping, expanding, paging, the page size, editing and posting rows
// and searching are done in the browser unless a ClientSideModeOptions.PostBackOn... option (emitted as
// grid.postBackOn...) sends them to the server. The state goes back in the grid's hidden fields
// (Columns, PageSize, FirstVisibleRow, FocusedRow, SelectedRows, ExpandedRows, SearchString, SearchColumn),
// and the row changes in the data controller's InsertedRows, EditedRows and DeletedRows fields.
function ASPxClientGrid(name, dataControllerName) {
	ASPxClientGridCore.call(this, name, dataControllerName);
	this.showIndicator = true;
	this.autoExpand = false;
	this.autoCollapse = false;
	this.enableGroupingButtons = false;
	this.multiSorting = true;
	this.hideGroupedColumns = true;
	this.startFromFirst = true;
	this.searchForward = true;
	this.keepSearching = true;
	this.cycleSearching = true;
	this.ignoreCase = true;
	this.partialSearch = "BeginsWith";
	this.searchString = "";
	this.searchColumnIndex = -1;
	this.statusText = "Ok";
	this.firstVisibleRowId = "";
	this.focusedRowId = "";
	this.postBackOnSortingAndGrouping = false;
	this.postBackOnPageSizeChanging = false;
	this.postBackOnEnteringEditMode = false;
	this.postBackOnPostingDataChanges = false;
	this.summaryItems = [];
	this.navigators = [];
	this.records = [];
	this.rows = [];
	this.visibleRows = [];
	this.pageIndex = 0;
	this.expanded = {};
	this.editRow = null;
	this.newRecordCount = 0;
	this.columnsChanged = false;
}
ASPxClientGrid.prototype = Object.create(ASPxClientGridCore.prototype);
// A row of the server's row list, sent when the server sorts and groups (PostBackOnSortingAndGrouping).
function ASPxGridServerCreatedRow(offset, parentIndex, dataRowIndex, level, keyValue, groupValue, evenOdd, visible, focused, summaryValues, summaryCount) {
	this.offset = offset;
	this.parentIndex = parentIndex;
	this.dataRowIndex = dataRowIndex;
	this.level = level;
	this.keyValue = keyValue;
	this.groupValue = groupValue;
	this.evenOdd = evenOdd;
	this.visible = visible;
	this.focused = focused;
	this.summaryValues = summaryValues;
	this.summaryCount = summaryCount;
}
ASPxClientGrid.prototype.constructor = ASPxClientGrid;
ASPxClientGrid.prototype.CreateHtmlRender = function() {
	return new ASPxGridHtmlRender(this);
};
ASPxClientGrid.prototype.AddSummaryItem = function(type, fieldIndex, columnIndex, displayFormat, isTotal) {
	this.summaryItems.push({ type: type, fieldIndex: fieldIndex, columnIndex: columnIndex, displayFormat: displayFormat, isTotal: isTotal });
};
// A bar of the grid (the client data navigator) registers here and is told when the grid changes.
ASPxClientGrid.prototype.AddNavigator = function(navigator) {
	this.navigators.push(navigator);
};
ASPxClientGrid.prototype.Initialize = function() {
	this.dataController = ASPxGridFindDataController(this.dataControllerName);
	this.LoadRecords();
	var expandedRows = (this.GetHiddenValue("ExpandedRows") || "").split(";");
	for(var i = 0; i < expandedRows.length; i++)
		if(expandedRows[i] != "") this.expanded[expandedRows[i]] = true;
	this.selection = {};
	for(var i = 0; i < this.selectedRows.length; i++)
		this.selection[this.selectedRows[i]] = true;
	this.focusedKey = this.focusedRowId;
	this.BuildRows(this.autoExpand || this.autoCollapse);
	this.pageIndex = this.GetPageIndexOfRow(this.firstVisibleRowId);
	this.ShowFocusedRow();
	this.Render();
	this.AttachKeyboard();
	ASPxGridFire(this.Init, this, new ASPxGridEventArgs());
};
ASPxClientGrid.prototype.GetFieldIndex = function(column) {
	return column != null ? column.fieldIndex : -1;
};
ASPxClientGrid.prototype.LoadRecords = function() {
	this.records = [];
	var dc = this.dataController;
	if(dc == null) return;
	var keyField = dc.keyFieldIndex != null ? dc.keyFieldIndex : -1;
	var dcRows = ASPxGridDCRows(dc);
	for(var i = 0; i < dcRows.length; i++) {
		var values = ASPxGridDCRowValues(dcRows[i]);
		if(values == null || dcRows[i].isNewRow) continue;
		this.records.push({ values: values, key: keyField >= 0 ? values[keyField] : i, dcIndex: i });
	}
};
ASPxClientGrid.prototype.GetGroupColumns = function() {
	var result = [];
	for(var i = 0; i < this.columns.length; i++)
		if(this.columns[i].groupIndex >= 0) result.push(this.columns[i]);
	result.sort(function(a, b) { return a.groupIndex - b.groupIndex; });
	return result;
};
ASPxClientGrid.prototype.GetSortColumns = function() {
	var result = [];
	for(var i = 0; i < this.columns.length; i++)
		if(this.columns[i].groupIndex < 0 && this.columns[i].sortingOrder != "None") result.push(this.columns[i]);
	result.sort(function(a, b) { return a.sortingIndex - b.sortingIndex; });
	return result;
};
ASPxClientGrid.prototype.GetDataColumns = function() {
	var result = [];
	for(var i = 0; i < this.columns.length; i++)
		if(this.columns[i].visibleIndex >= 0 && !(this.hideGroupedColumns && this.columns[i].groupIndex >= 0)) result.push(this.columns[i]);
	result.sort(function(a, b) { return a.visibleIndex - b.visibleIndex; });
	return result;
};
function ASPxGridCompareValues(a, b, ignoreCase) {
	if(a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
	if(a instanceof Date) a = a.getTime();
	if(b instanceof Date) b = b.getTime();
	if(typeof a == "string" && typeof b == "string") {
		if(ignoreCase) { a = a.toLowerCase(); b = b.toLowerCase(); }
		return a < b ? -1 : (a > b ? 1 : 0);
	}
	return a < b ? -1 : (a > b ? 1 : 0);
}
// The row list: data sorted by the group columns and then the sorted columns (equal keys keep their
// order), with a group row (level = group index, key = its first record's key) each time a group value changes.
ASPxClientGrid.prototype.BuildRows = function(applyAutoExpand) {
	var groups = this.GetGroupColumns(), sorts = this.GetSortColumns();
	var order = groups.concat(sorts);
	var data = this.records.slice(0);
	for(var i = 0; i < data.length; i++) data[i].position = i;
	data.sort(function(a, b) {
		for(var i = 0; i < order.length; i++) {
			var result = ASPxGridCompareValues(a.values[order[i].fieldIndex], b.values[order[i].fieldIndex], true);
			if(result != 0) return order[i].sortingOrder == "Descending" ? -result : result;
		}
		return a.position - b.position;
	});
	var rows = [], current = [];
	for(var i = 0; i < data.length; i++) {
		for(var level = 0; level < groups.length; level++) {
			var value = data[i].values[groups[level].fieldIndex];
			if(current[level] == null || ASPxGridCompareValues(current[level].groupValue, value, true) != 0) {
				var key = level + idDlmtr + data[i].key;
				if(applyAutoExpand) this.expanded[key] = this.autoExpand;
				var groupRow = { level: level, key: key, isGroup: true, column: groups[level], groupValue: value,
					parent: level > 0 ? current[level - 1] : null, records: [], expanded: this.expanded[key] == true };
				rows.push(groupRow);
				current[level] = groupRow;
				current.length = level + 1;
			}
			current[level].records.push(data[i]);
		}
		rows.push({ level: groups.length, key: groups.length + idDlmtr + data[i].key, isGroup: false, record: data[i],
			parent: groups.length > 0 ? current[groups.length - 1] : null });
	}
	this.rows = rows;
	this.visibleRows = [];
	for(var i = 0; i < rows.length; i++)
		if(this.IsRowVisible(rows[i])) this.visibleRows.push(rows[i]);
	this.CalcSummaries();
};
ASPxClientGrid.prototype.IsRowVisible = function(row) {
	for(var parent = row.parent; parent != null; parent = parent.parent)
		if(!parent.expanded) return false;
	return true;
};
ASPxClientGrid.prototype.CalcSummary = function(item, records) {
	if(item.type == "Count") return records.length;
	var result = null, count = 0;
	var fieldIndex = item.fieldIndex >= 0 ? item.fieldIndex : this.GetFieldIndex(this.GetColumnByIndex(item.columnIndex));
	for(var i = 0; i < records.length; i++) {
		var value = records[i].values[fieldIndex];
		if(value == null) continue;
		if(value instanceof Date) value = value.getTime();
		count++;
		if(result == null) result = value;
		else if(item.type == "Sum" || item.type == "Average") result += value;
		else if(item.type == "Min" && value < result) result = value;
		else if(item.type == "Max" && value > result) result = value;
	}
	if(item.type == "Average" && count > 0) result = result / count;
	return result;
};
ASPxClientGrid.prototype.CalcSummaries = function() {
	this.totalValues = [];
	for(var i = 0; i < this.summaryItems.length; i++)
		if(this.summaryItems[i].isTotal) this.totalValues[i] = this.CalcSummary(this.summaryItems[i], this.records);
	for(var r = 0; r < this.rows.length; r++) {
		var row = this.rows[r];
		if(!row.isGroup) continue;
		row.summaryValues = [];
		for(var i = 0; i < this.summaryItems.length; i++)
			if(!this.summaryItems[i].isTotal) row.summaryValues[i] = this.CalcSummary(this.summaryItems[i], row.records);
	}
};
ASPxClientGrid.prototype.GetPageCount = function() {
	return this.pageSize > 0 ? Math.max(1, Math.ceil(this.visibleRows.length / this.pageSize)) : 1;
};
ASPxClientGrid.prototype.GetPageRows = function() {
	if(this.pageSize <= 0) return this.visibleRows;
	if(this.pageIndex >= this.GetPageCount()) this.pageIndex = this.GetPageCount() - 1;
	if(this.pageIndex < 0) this.pageIndex = 0;
	return this.visibleRows.slice(this.pageIndex * this.pageSize, (this.pageIndex + 1) * this.pageSize);
};
ASPxClientGrid.prototype.GetRowByKey = function(key) {
	for(var i = 0; i < this.rows.length; i++)
		if(this.rows[i].key == key) return this.rows[i];
	return null;
};
ASPxClientGrid.prototype.GetPageIndexOfRow = function(key) {
	for(var i = 0; i < this.visibleRows.length; i++)
		if(this.visibleRows[i].key == key) return this.pageSize > 0 ? Math.floor(i / this.pageSize) : 0;
	return this.pageIndex;
};
// Keeps the focused row on the shown page, focusing the page's first row when it is not there.
ASPxClientGrid.prototype.ShowFocusedRow = function() {
	var row = this.GetRowByKey(this.focusedKey);
	if(row != null) {
		for(var parent = row.parent; parent != null; parent = parent.parent)
			if(!parent.expanded) { row = parent; }
		this.focusedKey = row.key;
		this.pageIndex = this.GetPageIndexOfRow(row.key);
	}
	else {
		var pageRows = this.GetPageRows();
		this.focusedKey = pageRows.length > 0 ? pageRows[0].key : "";
	}
};
ASPxClientGrid.prototype.Refresh = function() {
	this.BuildRows(false);
	this.ShowFocusedRow();
	this.Render();
};
ASPxClientGrid.prototype.Render = function() {
	this.htmlRender.Render();
	this.focusedTR = this.focusedKey != "" ? document.getElementById(this.name + idDlmtr + "DR" + idDlmtr + this.focusedKey) : null;
	this.PaintRows();
	this.SaveState();
	for(var i = 0; i < this.navigators.length; i++)
		if(typeof this.navigators[i].OnNavigatableChanged == "function") this.navigators[i].OnNavigatableChanged(this);
};
ASPxClientGrid.prototype.GetRowTRs = function() {
	return this.htmlRender.rowTRs || [];
};
ASPxClientGrid.prototype.GetRowKey = function(trId) {
	var parts = trId.split(idDlmtr);
	return parts[2] + idDlmtr + parts.slice(3).join(idDlmtr).replace(/~preview$/, "");
};
ASPxClientGrid.prototype.SaveState = function() {
	var columns = [], dataColumns = this.GetDataColumns();
	for(var i = 0; i < this.columns.length; i++) {
		var column = this.columns[i];
		var props = ["GroupIndex:" + column.groupIndex], position = dataColumns.indexOf(column);
		if(position >= 0 && column.moved) {
			// The server moves each column to its posted VisibleIndex in turn, in the columns' order, so each is posted
			// at its place among the columns before it in that order and the row-button columns (fixed at an edge).
			var visibleIndex = 0;
			for(var j = 0; j < position; j++)
				if(dataColumns[j].index < column.index || dataColumns[j].type == "RowBtnColumn") visibleIndex++;
			props.push("VisibleIndex:" + visibleIndex);
		}
		props.push("SortingOrder:" + column.sortingOrder);
		if(column.resized) props.push("Width:" + column.width + "px");
		columns.push(props.join(idDlmtr));
	}
	if(this.columnsChanged) this.SetHiddenValue("Columns", columns.join(";"));
	this.SetHiddenValue("PageSize", this.pageSize);
	var pageRows = this.GetPageRows();
	this.SetHiddenValue("FirstVisibleRow", pageRows.length > 0 ? this.name + idDlmtr + "DR" + idDlmtr + pageRows[0].key : "");
	this.SetHiddenValue("FocusedRow", this.focusedKey != "" ? this.name + idDlmtr + "DR" + idDlmtr + this.focusedKey : "");
	var keys = [];
	for(var key in this.expanded)
		if(this.expanded[key]) keys.push(key);
	this.SetHiddenValue("ExpandedRows", keys.join(";"));
	if(this.multiSelection) {
		keys = [];
		for(var key in this.selection)
			if(this.selection[key]) keys.push(key);
		this.SetHiddenValue("SelectedRows", keys.join(";"));
	}
	if(this.searchString != "") {
		this.SetHiddenValue("SearchString", this.searchString);
		this.SetHiddenValue("SearchColumn", this.searchColumnIndex);
	}
};
ASPxClientGrid.prototype.SetFocusedTR = function(tr) {
	this.focusedKey = tr != null ? this.GetRowKey(tr.id) : "";
	ASPxClientGridCore.prototype.SetFocusedTR.call(this, tr);
	this.SaveState();
};
ASPxClientGrid.prototype.SetFocusedKey = function(key) {
	this.focusedKey = key;
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.FocusedRowChanged, this, new ASPxGridRowEventArgs(key, null));
};
ASPxClientGrid.prototype.CanChange = function() {
	return !this.IsEditing();
};
// Commands done in the browser.
ASPxClientGrid.prototype.SortColumn = function(column, e) {
	if(!this.CanChange() || column.fieldIndex < 0) return;
	if(this.postBackOnSortingAndGrouping) { ASPxClientGridCore.prototype.SortColumn.call(this, column, e); return; }
	if(ASPxGridFire(this.ColumnSorting, this, new ASPxGridColumnEventArgs(column)).cancel) return;
	var order = column.sortingOrder == "Ascending" ? "Descending" : "Ascending";
	if(this.multiSorting && e && e.ctrlKey) order = "None";
	if(!this.multiSorting || !(e && (e.shiftKey || e.ctrlKey))) {
		for(var i = 0; i < this.columns.length; i++)
			if(this.columns[i] != column && this.columns[i].groupIndex < 0) this.columns[i].sortingOrder = "None";
	}
	var maxIndex = -1;
	for(var i = 0; i < this.columns.length; i++)
		if(this.columns[i] != column && this.columns[i].sortingOrder != "None") maxIndex = Math.max(maxIndex, this.columns[i].sortingIndex);
	if(column.sortingOrder == "None") column.sortingIndex = maxIndex + 1;
	column.sortingOrder = order;
	this.columnsChanged = true;
	this.Refresh();
	ASPxGridFire(this.ColumnSorted, this, new ASPxGridColumnEventArgs(column));
};
ASPxClientGrid.prototype.GroupColumn = function(column, groupIndex, uid, e) {
	if(!this.CanChange() || column.fieldIndex < 0) return;
	if(this.postBackOnSortingAndGrouping) { ASPxClientGridCore.prototype.GroupColumn.call(this, column, groupIndex, uid, e); return; }
	if(ASPxGridFire(this.GroupIndexChanging, this, new ASPxGridColumnEventArgs(column)).cancel) return;
	var groups = this.GetGroupColumns();
	var old = groups.indexOf(column);
	if(old >= 0) groups.splice(old, 1);
	if(groupIndex < 0 || groupIndex > groups.length) groupIndex = groups.length;
	groups.splice(groupIndex, 0, column);
	for(var i = 0; i < groups.length; i++) groups[i].groupIndex = i;
	if(column.sortingOrder == "None") column.sortingOrder = "Ascending";
	this.columnsChanged = true;
	this.expanded = {};
	this.BuildRows(true);
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.GroupIndexChanged, this, new ASPxGridColumnEventArgs(column));
};
ASPxClientGrid.prototype.UngroupColumn = function(column, visibleIndex, uid, e) {
	if(!this.CanChange()) return;
	if(this.postBackOnSortingAndGrouping) { ASPxClientGridCore.prototype.UngroupColumn.call(this, column, visibleIndex, uid, e); return; }
	if(ASPxGridFire(this.GroupIndexChanging, this, new ASPxGridColumnEventArgs(column)).cancel) return;
	column.groupIndex = -1;
	var groups = this.GetGroupColumns();
	for(var i = 0; i < groups.length; i++) groups[i].groupIndex = i;
	if(visibleIndex < 0 && column.visibleIndex < 0)
		visibleIndex = column.savedVisibleIndex >= 0 ? column.savedVisibleIndex : 1000;
	if(visibleIndex >= 0) this.SetVisibleIndex(column, visibleIndex);
	this.columnsChanged = true;
	this.expanded = {};
	this.BuildRows(true);
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.GroupIndexChanged, this, new ASPxGridColumnEventArgs(column));
};
ASPxClientGrid.prototype.SetVisibleIndex = function(column, visibleIndex) {
	var columns = this.GetDataColumns();
	var old = columns.indexOf(column);
	if(old >= 0) columns.splice(old, 1);
	var base = columns.length > 0 ? Math.min(columns[0].visibleIndex, column.visibleIndex >= 0 ? column.visibleIndex : 1000) : 0;
	var position = 0;
	while(position < columns.length && columns[position].visibleIndex < visibleIndex) position++;
	columns.splice(position, 0, column);
	for(var i = 0; i < columns.length; i++) { columns[i].visibleIndex = base + i; columns[i].moved = true; }
};
ASPxClientGrid.prototype.MoveColumn = function(column, visibleIndex, e) {
	if(ASPxGridFire(this.ColumnMoving, this, new ASPxGridColumnEventArgs(column)).cancel) return;
	this.SetVisibleIndex(column, visibleIndex > column.visibleIndex ? visibleIndex + 1 : visibleIndex);
	this.columnsChanged = true;
	this.Render();
	ASPxGridFire(this.ColumnMoved, this, new ASPxGridColumnEventArgs(column));
};
ASPxClientGrid.prototype.ResizeColumn = function(column, width, e) {
	if(ASPxGridFire(this.ColumnWidthChanging, this, new ASPxGridColumnEventArgs(column)).cancel) return;
	column.width = Math.round(width);
	column.resized = true;
	this.columnsChanged = true;
	this.Render();
	ASPxGridFire(this.ColumnWidthChanged, this, new ASPxGridColumnEventArgs(column));
};
ASPxClientGrid.prototype.OnExpandButtonClick = function(cellId, e) {
	var key = this.GetRowKey(cellId);
	if(ASPxGridFire(this.ExpandButtonClick, this, new ASPxGridRowEventArgs(key, null)).handled || !this.enabled) return;
	this.ExpandRow(key, null);
};
ASPxClientGrid.prototype.ExpandRow = function(key, expanded) {
	var row = this.GetRowByKey(key);
	if(row == null || !row.isGroup || ASPxGridFire(this.RowExpanding, this, new ASPxGridRowEventArgs(key, null)).cancel) return;
	this.expanded[key] = expanded != null ? expanded : !row.expanded;
	this.BuildRows(false);
	this.Render();
	ASPxGridFire(this.RowExpanded, this, new ASPxGridRowEventArgs(key, null));
};
ASPxClientGrid.prototype.OnRowClick = function(tr, cellIndex, e) {
	tr = this.GetRowTR(tr);
	if(tr == null) return;
	if(this.editRow != null && this.GetRowKey(tr.id) == this.editRow.key) return;
	ASPxClientGridCore.prototype.OnRowClick.call(this, tr, cellIndex, e);
};
ASPxClientGrid.prototype.GetColumnIndexByCell = function(cellIndex) {
	return cellIndex;
};
ASPxClientGrid.prototype.GoToPage = function(pageIndex) {
	if(!this.CanChange() || pageIndex < 0 || pageIndex >= this.GetPageCount()) return;
	this.pageIndex = pageIndex;
	var pageRows = this.GetPageRows();
	this.focusedKey = pageRows.length > 0 ? pageRows[0].key : "";
	this.Render();
	ASPxGridFire(this.FocusedRowChanged, this, new ASPxGridRowEventArgs(this.focusedKey, null));
};
ASPxClientGrid.prototype.SetPageSize = function(pageSize) {
	if(!this.CanChange() || pageSize < 0) return;
	if(this.postBackOnPageSizeChanging) { this.Post("CHANGEPAGESIZE", "", pageSize, "", null); return; }
	if(ASPxGridFire(this.PageSizeChanging, this, new ASPxGridPageSizeEventArgs(pageSize)).cancel) return;
	this.pageSize = pageSize;
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.PageSizeChanged, this, new ASPxGridPageSizeEventArgs(pageSize));
};
ASPxClientGrid.prototype.MoveBy = function(delta) {
	if(!this.CanChange()) return;
	var index = -1;
	for(var i = 0; i < this.visibleRows.length; i++)
		if(this.visibleRows[i].key == this.focusedKey) index = i;
	index = Math.max(0, Math.min(this.visibleRows.length - 1, index + delta));
	if(index >= 0) this.SetFocusedKey(this.visibleRows[index].key);
};
ASPxClientGrid.prototype.MoveFirst = function() { this.MoveBy(-this.visibleRows.length); };
ASPxClientGrid.prototype.MovePrev = function() { this.MoveBy(-1); };
ASPxClientGrid.prototype.MoveNext = function() { this.MoveBy(1); };
ASPxClientGrid.prototype.MoveLast = function() { this.MoveBy(this.visibleRows.length); };
ASPxClientGrid.prototype.MovePrevPage = function() { this.GoToPage(this.pageIndex - 1); };
ASPxClientGrid.prototype.MoveNextPage = function() { this.GoToPage(this.pageIndex + 1); };
ASPxClientGrid.prototype.GetPageIndex = function() { return this.pageIndex; };
ASPxClientGrid.prototype.GetRecordCount = function() { return this.records.length; };
ASPxClientGrid.prototype.GetFocusedRow = function() { return this.GetRowByKey(this.focusedKey); };
// Editing: the edit row shows an input per bound column; Post writes the values into the record and
// adds the change to the data controller's fields, which the server applies at the next post-back.
ASPxClientGrid.prototype.StartEdit = function(tr, columnIndex, uid, e) {
	if(this.postBackOnEnteringEditMode) { ASPxClientGridCore.prototype.StartEdit.call(this, tr, columnIndex, uid, e); return; }
	var row = tr != null ? this.GetRowByKey(this.GetRowKey(this.GetRowTR(tr).id)) : this.GetFocusedRow();
	if(row == null || row.isGroup || !this.CanEdit() || this.IsEditing()) return;
	if(ASPxGridFire(this.BeforeStartEdit, this, new ASPxGridRowEventArgs(row.key, null)).cancel) return;
	this.focusedKey = row.key;
	this.editRow = row;
	this.dataMode = "Edit";
	this.Render();
	ASPxGridFire(this.AfterStartEdit, this, new ASPxGridRowEventArgs(row.key, null));
};
ASPxClientGrid.prototype.NewRow = function(tr, append, uid, e) {
	if(this.postBackOnEnteringEditMode) { ASPxClientGridCore.prototype.NewRow.call(this, tr, append, uid, e); return; }
	if(this.readOnly || !(append ? this.allowAppend : this.allowInsert) || this.IsEditing()) return;
	if(ASPxGridFire(this.BeforeNewRow, this, new ASPxGridEventArgs()).cancel) return;
	var values = [];
	var dcColumns = ASPxGridDCColumns(this.dataController);
	for(var i = 0; i < dcColumns.length; i++) values.push(null);
	var record = { values: values, key: "new" + (this.newRecordCount++), isNew: true };
	var groupCount = this.GetGroupColumns().length;
	var before = append ? null : (tr != null ? this.GetRowByKey(this.GetRowKey(this.GetRowTR(tr).id)) : this.GetFocusedRow());
	this.editRow = { level: groupCount, key: groupCount + idDlmtr + record.key, isGroup: false, record: record, isNew: true, before: before };
	this.dataMode = "Insert";
	this.Render();
	ASPxGridFire(this.AfterNewRow, this, new ASPxGridEventArgs());
};
ASPxClientGrid.prototype.DeleteRow = function(tr, uid, e) {
	var row = tr != null ? this.GetRowByKey(this.GetRowKey(this.GetRowTR(tr).id)) : this.GetFocusedRow();
	if(row == null || row.isGroup || this.readOnly || !this.allowDelete || this.IsEditing() || !this.ConfirmDelete()) return;
	if(ASPxGridFire(this.BeforeDelete, this, new ASPxGridRowEventArgs(row.key, null)).cancel) return;
	this.records.splice(this.records.indexOf(row.record), 1);
	ASPxGridDCAddChange(this.dataControllerName, "DeletedRows", ASPxGridFormatValue(row.record.key));
	var index = this.visibleRows.indexOf(row);
	this.BuildRows(false);
	var next = this.visibleRows[Math.min(index, this.visibleRows.length - 1)];
	this.focusedKey = next != null ? next.key : "";
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.AfterDelete, this, new ASPxGridEventArgs());
	if(this.postBackOnPostingDataChanges) this.Post("REFRESH", "", "-1", "", e);
};
ASPxClientGrid.prototype.PostEdit = function(uid, e) {
	var row = this.editRow;
	if(row == null) return;
	var values = this.htmlRender.GetEditValues(row);
	if(ASPxGridFire(this.BeforeUpdate, this, new ASPxGridRowEventArgs(row.key, null)).cancel) return;
	var dcColumns = ASPxGridDCColumns(this.dataController);
	var change = [row.isNew ? "" : ASPxGridFormatValue(row.record.key)];
	for(var fieldIndex in values) {
		row.record.values[fieldIndex] = values[fieldIndex];
		change.push(ASPxGridDCColumnName(dcColumns[fieldIndex]) + ":#" + ASPxGridFormatValue(values[fieldIndex]));
	}
	ASPxGridDCAddChange(this.dataControllerName, row.isNew ? "InsertedRows" : "EditedRows", change.join("~#"));
	if(row.isNew) {
		var keyField = this.dataController != null && this.dataController.keyFieldIndex != null ? this.dataController.keyFieldIndex : -1;
		if(keyField >= 0 && row.record.values[keyField] != null) row.record.key = row.record.values[keyField];
		this.records.push(row.record);
	}
	this.editRow = null;
	this.dataMode = "Browse";
	this.BuildRows(false);
	for(var i = 0; i < this.rows.length; i++)
		if(this.rows[i].record == row.record) this.focusedKey = this.rows[i].key;
	this.ShowFocusedRow();
	this.Render();
	ASPxGridFire(this.AfterUpdate, this, new ASPxGridRowEventArgs(this.focusedKey, null));
	if(this.postBackOnPostingDataChanges) this.Post("REFRESH", "", "-1", "", e);
};
ASPxClientGrid.prototype.CancelEdit = function(uid, e) {
	if(this.editRow == null || ASPxGridFire(this.BeforeCancel, this, new ASPxGridEventArgs()).cancel) return;
	this.editRow = null;
	this.dataMode = "Browse";
	this.Render();
	ASPxGridFire(this.AfterCancel, this, new ASPxGridEventArgs());
};
ASPxClientGrid.prototype.PostChanges = function() { this.PostEdit("", null); };
// Search: focuses the next row whose value in the column begins with (or contains, or equals) the text.
ASPxClientGrid.prototype.Search = function(columnIndex, text, e) {
	var column = this.GetColumnByIndex(columnIndex);
	if(column == null || this.IsEditing() || ASPxGridFire(this.BeforeSearch, this, new ASPxGridSearchEventArgs(column, text)).cancel) return;
	var keep = this.keepSearching && this.searchColumnIndex == columnIndex && this.searchString != "" && text.indexOf(this.searchString) == 0;
	this.searchString = text;
	this.searchColumnIndex = columnIndex;
	var data = [];
	for(var i = 0; i < this.rows.length; i++)
		if(!this.rows[i].isGroup) data.push(this.rows[i]);
	if(!this.searchForward) data.reverse();
	var start = this.searchForward ? 0 : data.length - 1;
	if(!(this.startFromFirst && !keep)) {
		for(var i = 0; i < data.length; i++)
			if(data[i].key == this.focusedKey) start = keep ? i + 1 : i;
	}
	var found = null, needle = this.ignoreCase ? text.toLowerCase() : text;
	for(var n = 0; n < data.length && found == null; n++) {
		var i = start + n;
		if(i >= data.length) { if(!this.cycleSearching) break; i -= data.length; }
		var value = ASPxGridDisplayText(data[i].record.values[column.fieldIndex], "");
		if(this.ignoreCase) value = value.toLowerCase();
		var position = value.indexOf(needle);
		if(this.partialSearch == "BeginsWith" ? position == 0 : (this.partialSearch == "None" || this.partialSearch == "Off" ? value == needle : position >= 0))
			found = data[i];
	}
	if(found != null) {
		for(var parent = found.parent; parent != null; parent = parent.parent) this.expanded[parent.key] = true;
		this.BuildRows(false);
		this.SetFocusedKey(found.key);
	}
	else this.SaveState();
	ASPxGridFire(this.AfterSearch, this, new ASPxGridSearchEventArgs(column, text));
};
ASPxClientGrid.prototype.SearchRow = function(columnIndex, text) { this.Search(columnIndex, text, null); };

// The data controller's client object (ASPxClientDataController), from the page's control collection.
function ASPxGridFindDataController(name) {
	return typeof aspxGetControl == "function" ? aspxGetControl(name) : null;
}
function ASPxGridDCRows(dc) {
	return dc != null ? dc.rows : [];
}
function ASPxGridDCRowValues(row) {
	return row != null ? row.values : null;
}
function ASPxGridDCColumns(dc) {
	return dc != null ? dc.columns : [];
}
function ASPxGridDCColumnName(column) {
	return column != null ? column.name : "";
}
// Adds one record to the data controller's InsertedRows, EditedRows or DeletedRows field (records are
// separated by ";;", a record's key and "Field:#value" items by "~#").
function ASPxGridDCAddChange(dataControllerName, field, record) {
	var form = _aspxGetForm(), input = form.elements[dataControllerName + field];
	_aspxSetHiddenField(form, dataControllerName + field, _isExists(input) && input.value != "" ? input.value + ";;" + record : record);
}
function ASPxGridPad(n) {
	return (n < 10 ? "0" : "") + n;
}
// A value as the server parses it: dates in the page culture's "g" pattern (ASPxDataController.SetRowValue).
function ASPxGridFormatValue(value) {
	if(value == null) return "";
	if(value instanceof Date) {
		if(typeof aspxFormatDate == "function") return aspxFormatDate(value, "g");
		var hours = value.getHours() % 12 == 0 ? 12 : value.getHours() % 12;
		return (value.getMonth() + 1) + "/" + value.getDate() + "/" + value.getFullYear() + " " +
			hours + ":" + ASPxGridPad(value.getMinutes()) + (value.getHours() < 12 ? " AM" : " PM");
	}
	if(typeof value == "boolean") return value ? "True" : "False";
	return String(value);
}
// The bar buttons, done in the browser; custom buttons and refresh still post.
ASPxClientGrid.prototype.DoBarCommand = function(barName, itemIndex, argument) {
	var button = this.GetBarButtonCommand(barName, itemIndex);
	if(button == null || !this.enabled) return;
	var args = this.GetBarCommandArgs(button, barName, itemIndex, argument);
	if(args == null) return;
	switch(button.command) {
		case "FIRST": this.MoveFirst(); break;
		case "PREVPAGE": this.MovePrevPage(); break;
		case "PREV": this.MovePrev(); break;
		case "NEXT": this.MoveNext(); break;
		case "NEXTPAGE": this.MoveNextPage(); break;
		case "LAST": this.MoveLast(); break;
		case "GOTOPAGE": this.GoToPage(parseInt(args, 10)); break;
		case "CHANGEPAGESIZE": if(!isNaN(args)) this.SetPageSize(args); break;
		case "INSERT": this.NewRow(this.focusedTR, false, "BB", null); break;
		case "APPEND": this.NewRow(null, true, "BB", null); break;
		case "STARTEDIT": this.StartEdit(null, -1, "BB", null); break;
		case "DELETE": var confirmDelete = this.confirmDelete; this.confirmDelete = false; this.DeleteRow(null, "BB", null); this.confirmDelete = confirmDelete; break;
		case "POSTEDIT": this.PostEdit("BB", null); break;
		case "CANCELEDIT": this.CancelEdit("BB", null); break;
		case "SEARCH": this.Search(parseInt(args.split(idDlmtr)[0], 10), args.split(idDlmtr)[1], null); break;
		default: this.Post(button.command, "BB", args, barName + idDlmtr + itemIndex, null); break;
	}
};
