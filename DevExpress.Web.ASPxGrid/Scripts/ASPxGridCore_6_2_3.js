// The grid's client object in server processing mode (ASPxClientGridCore): it keeps the hidden fields
// the server reads (FocusedRow, SelectedRows, UnSelectedRows, ExpandedRows) and posts the grid's
// commands as "EVENT#uid#args#extra", the argument RaisePostBackEvent parses.
var ASPxGridStyleNames = ["headerStyle", "headerHotTrackStyle", "headerPressedStyle", "groupedHeaderStyle",
	"groupedHeaderHotTrackStyle", "groupedHeaderPressedStyle", "headerDraggedStyle", "expandBtnStyle", "expandBtnHotTrackStyle",
	"expandBtnPressedStyle", "rowBtnStyle", "rowBtnHotTrackStyle", "rowBtnPressedStyle", "searchBtnStyle", "searchBtnHotTrackStyle",
	"searchBtnPressedStyle", "searchEditorStyle", "groupIndentStyle", "itemStyle", "altItemStyle", "editItemStyle",
	"footerItemStyle", "footerStyle", "searchItemStyle"];
function ASPxGridCreateStyles(obj) {
	for(var i = 0; i < ASPxGridStyleNames.length; i++)
		obj[ASPxGridStyleNames[i]] = new ASPxGridStyle();
}

function ASPxClientGridColumn(grid, index, type, fieldIndex, visibleIndex, isInternal) {
	this.grid = grid;
	this.index = index;
	this.type = type;
	this.fieldIndex = fieldIndex;
	this.visibleIndex = visibleIndex;
	this.isInternal = isInternal;
	this.width = null;
	this.minWidth = 20;
	this.enableHeaderClick = true;
	this.enableHeaderDragging = true;
	this.enableSorting = true;
	this.enableGrouping = true;
	this.enableColumnMoving = true;
	this.enableColumnSizing = true;
	this.enableSearchControl = true;
	this.enableGroupingButton = true;
	this.readOnly = false;
	this.fixedWidth = false;
	this.sortingOrder = "None";
	this.sortingIndex = -1;
	this.groupIndex = -1;
	this.savedVisibleIndex = -1;
	this.headerText = "";
	this.footerText = "";
	this.editorIndex = -1;
	this.editFormatString = "";
	this.groupFormatString = "{0} : {1}{2}";
	this.footerControlShown = false;
	ASPxGridCreateStyles(this);
	ASPxGridCreateEvents(this);
}

function ASPxClientGridCore(name, dataControllerName) {
	this.name = name;
	this.dataControllerName = dataControllerName;
	this.scriptName = "";
	this.enabled = true;
	this.readOnly = false;
	this.processOnServer = false;
	this.postBackOnFocusedChanged = false;
	this.enableRowDblClick = true;
	this.enableFocusedRowClick = true;
	this.postBackOnKeyPress = false;
	this.enableKeyboardProcessing = true;
	this.allowInsert = true;
	this.allowAppend = true;
	this.allowEdit = true;
	this.allowDelete = true;
	this.confirmDelete = true;
	this.confirmDeleteMessage = "Delete record?";
	this.dataMode = "Browse";
	this.pageSize = 0;
	this.rowCount = 0;
	this.focusedTRIndex = -1;
	this.firstTRIndex = 0;
	this.focusedColumnIndex = -1;
	this.multiSelection = false;
	this.selectedRows = [];
	this.cellSelection = false;
	this.clientSideExpanding = false;
	this.rowsExpanded = [];
	this.showArrowsOnDragging = true;
	this.focused = false;
	this.columns = [];
	this.internalColumns = [];
	this.buttonBars = [];
	this.statusBars = [];
	ASPxGridCreateStyles(this);
	ASPxGridCreateEvents(this);
	this.htmlRender = this.CreateHtmlRender();
	this.focusedTR = null;
	this.selection = null;
	this.selectionChanged = false;
	this.drag = null;
	aspxGrids[name] = this;
	var grid = this;
	var init = function() { grid.Initialize(); };
	if(document.readyState == "loading")
		document.addEventListener("DOMContentLoaded", init);
	else
		setTimeout(init, 0);
}
ASPxClientGridCore.prototype.CreateHtmlRender = function() {
	return new ASPxGridHtmlRenderCore(this);
};
ASPxClientGridCore.prototype.AddColumn = function(index, type, fieldIndex, visibleIndex, isInternal) {
	var column = new ASPxClientGridColumn(this, index, type, fieldIndex, visibleIndex, isInternal);
	this.columns.push(column);
	if(isInternal) this.internalColumns.push(column);
	return column;
};
ASPxClientGridCore.prototype.AddButtonBar = function(id) {
	this.buttonBars.push(id);
};
ASPxClientGridCore.prototype.AddStatusBar = function(id) {
	this.statusBars.push(id);
};
ASPxClientGridCore.prototype.InitializeHScrollerPos = function(pos) {
	this.hScrollPos = pos;
};
ASPxClientGridCore.prototype.InitializeVScrollerPos = function(pos) {
	this.vScrollPos = pos;
};
ASPxClientGridCore.prototype.GetColumnByIndex = function(index) {
	for(var i = 0; i < this.columns.length; i++)
		if(this.columns[i].index == index) return this.columns[i];
	return null;
};
// A data cell's id is the server's internal column index; the commands take the index in Columns.
ASPxClientGridCore.prototype.GetColumnIndexByCell = function(cellIndex) {
	var column = cellIndex >= 0 && cellIndex < this.internalColumns.length ? this.internalColumns[cellIndex] : null;
	return column != null ? column.index : -1;
};
ASPxClientGridCore.prototype.GetElement = function(suffix) {
	return document.getElementById(this.name + suffix);
};
ASPxClientGridCore.prototype.GetHiddenValue = function(field) {
	var input = this.GetElement(field);
	return input != null ? input.value : null;
};
ASPxClientGridCore.prototype.SetHiddenValue = function(field, value) {
	ASPxGridSetHidden(this.name + field, value);
};
ASPxClientGridCore.prototype.IsEditing = function() {
	return this.dataMode == "Edit" || this.dataMode == "Insert" || this.dataMode == "Append" || this.dataMode == "Locked";
};
// "<level>~<key>" of a row element id "<grid>~DR~<level>~<key>[~preview]".
ASPxClientGridCore.prototype.GetRowKey = function(trId) {
	var parts = trId.split(idDlmtr);
	return parts[2] + idDlmtr + parts[3];
};
ASPxClientGridCore.prototype.GetRowTR = function(tr) {
	if(tr != null && tr.id.split(idDlmtr).length > 4)
		return document.getElementById(tr.id.substr(0, tr.id.lastIndexOf(idDlmtr)));
	return tr;
};
ASPxClientGridCore.prototype.GetRowLevel = function(tr) {
	return parseInt(tr.id.split(idDlmtr)[2], 10);
};
ASPxClientGridCore.prototype.IsDataRow = function(tr) {
	return tr != null && tr.id.split(idDlmtr)[1] == "DR";
};
ASPxClientGridCore.prototype.GetRowTRs = function() {
	var result = [];
	var trs = document.getElementsByTagName("TR");
	var prefix = this.name + idDlmtr;
	for(var i = 0; i < trs.length; i++) {
		var parts = trs[i].id.split(idDlmtr);
		if(trs[i].id.indexOf(prefix) == 0 && parts.length == 4 && (parts[1] == "DR" || parts[1] == "ER" || parts[1] == "CR"))
			result.push(trs[i]);
	}
	return result;
};
ASPxClientGridCore.prototype.Initialize = function() {
	var focusedId = this.GetHiddenValue("FocusedRow");
	this.focusedTR = focusedId ? document.getElementById(focusedId) : null;
	this.selection = {};
	for(var i = 0; i < this.selectedRows.length; i++)
		this.selection[this.selectedRows[i].split(idDlmtr).length > 2 ? this.GetRowKey(this.selectedRows[i]) : this.selectedRows[i]] = true;
	this.PaintRows();
	this.AttachKeyboard();
	ASPxGridFire(this.Init, this, new ASPxGridEventArgs());
};
// Keys pressed while the grid has the focus fire KeyDown/KeyUp, and post "CUSTOM#KB#-1#<key code>"
// when BehaviorOptions.PostBackOnKeyPress is set.
ASPxClientGridCore.prototype.AttachKeyboard = function() {
	var frame = document.getElementById(this.name), grid = this;
	if(frame == null || !this.enableKeyboardProcessing) return;
	frame.addEventListener("keydown", function(e) {
		var args = new ASPxGridEventArgs();
		args.keyCode = e.keyCode;
		if(!ASPxGridFire(grid.KeyDown, grid, args).handled && grid.postBackOnKeyPress && e.target == frame)
			grid.Post("CUSTOM", "KB", "-1", e.keyCode, e);
	});
	frame.addEventListener("keyup", function(e) {
		ASPxGridFire(grid.KeyUp, grid, new ASPxGridEventArgs());
	});
};
ASPxClientGridCore.prototype.PaintRows = function() {
	var trs = this.GetRowTRs();
	for(var i = 0; i < trs.length; i++)
		this.htmlRender.PaintRow(trs[i], trs[i] == this.focusedTR || this.IsRowSelected(trs[i]));
};
ASPxClientGridCore.prototype.IsRowSelected = function(tr) {
	return this.multiSelection && this.selection != null && this.selection[this.GetRowKey(tr.id)] == true;
};
ASPxClientGridCore.prototype.SaveSelection = function() {
	if(!this.multiSelection || !this.selectionChanged) return;
	var keys = [];
	for(var key in this.selection)
		if(this.selection[key]) keys.push(key);
	this.SetHiddenValue("SelectedRows", keys.join(";"));
	this.SetHiddenValue("UnSelectedRows", "*");
};
ASPxClientGridCore.prototype.SaveState = function() {
	this.SaveSelection();
};
ASPxClientGridCore.prototype.Post = function(eventName, uid, args, extra, e) {
	ASPxGridSetKeyState(e);
	this.SaveState();
	aspxPostBack(this.name, [eventName, uid, args, extra].join(argsDlmtr));
};
ASPxClientGridCore.prototype.SetFocusedTR = function(tr) {
	var prev = this.focusedTR;
	this.focusedTR = tr;
	this.SetHiddenValue("FocusedRow", tr != null ? tr.id : "");
	if(prev != null) this.htmlRender.PaintRow(prev, this.IsRowSelected(prev));
	this.htmlRender.PaintRow(tr, true);
	ASPxGridFire(this.FocusedRowChanged, this, new ASPxGridRowEventArgs(tr != null ? tr.id : "", null));
};
ASPxClientGridCore.prototype.ChangeSelection = function(tr, e) {
	var key = this.GetRowKey(tr.id);
	if(e && e.ctrlKey)
		this.selection[key] = !this.selection[key];
	else {
		var trs = this.GetRowTRs();
		var from = -1, to = -1;
		for(var i = 0; i < trs.length; i++) {
			if(trs[i] == tr) to = i;
			if(trs[i] == this.focusedTR) from = i;
		}
		this.selection = {};
		if(e && e.shiftKey && from >= 0) {
			for(var i = Math.min(from, to); i <= Math.max(from, to); i++)
				this.selection[this.GetRowKey(trs[i].id)] = true;
		}
		else this.selection[key] = true;
	}
	this.selectionChanged = true;
	this.SaveSelection();
	ASPxGridFire(this.RowSelectedChanged, this, new ASPxGridRowEventArgs(tr.id, null));
};
ASPxClientGridCore.prototype.OnRowClick = function(tr, cellIndex, e) {
	tr = this.GetRowTR(tr);
	if(tr == null) return;
	var column = this.GetColumnByIndex(this.GetColumnIndexByCell(cellIndex));
	if(ASPxGridFire(this.RowClick, this, new ASPxGridRowEventArgs(tr.id, column)).handled || !this.enabled) return;
	if(this.IsEditing() && tr != this.focusedTR) return;
	var wasFocused = tr == this.focusedTR;
	if(this.multiSelection) this.ChangeSelection(tr, e);
	if(wasFocused) {
		if(this.enableFocusedRowClick)
			ASPxGridFire(this.FocusedRowClick, this, new ASPxGridRowEventArgs(tr.id, column));
		this.PaintRows();
		return;
	}
	this.SetFocusedTR(tr);
	this.PaintRows();
	if(this.postBackOnFocusedChanged)
		this.Post("MOVETO", "RC", tr.id + ";" + this.GetColumnIndexByCell(cellIndex), "", e);
};
ASPxClientGridCore.prototype.OnRowDblClick = function(tr, cellIndex, e) {
	tr = this.GetRowTR(tr);
	if(tr == null) return;
	var column = this.GetColumnByIndex(this.GetColumnIndexByCell(cellIndex));
	if(ASPxGridFire(this.RowDblClick, this, new ASPxGridRowEventArgs(tr.id, column)).handled) return;
	if(this.enabled && this.enableRowDblClick && this.IsDataRow(tr) && !this.IsEditing() && this.CanEdit())
		this.StartEdit(tr, this.GetColumnIndexByCell(cellIndex), "RD", e);
};
ASPxClientGridCore.prototype.CanEdit = function() {
	return this.allowEdit && !this.readOnly;
};
ASPxClientGridCore.prototype.OnExpandButtonClick = function(cellId, e) {
	var rowId = this.name + idDlmtr + "DR" + idDlmtr + this.GetRowKey(cellId);
	if(ASPxGridFire(this.ExpandButtonClick, this, new ASPxGridRowEventArgs(rowId, null)).handled || !this.enabled) return;
	if(this.clientSideExpanding)
		this.ToggleExpandedTR(document.getElementById(cellId));
	else
		this.Post("EXPAND", "EB", cellId, "", e);
};
// Client-side expanding (BehaviorOptions.ClientSideExpanding): the server rendered every row, and a
// click shows or hides the rows under a group row; ExpandedRows keeps the expanded group rows.
ASPxClientGridCore.prototype.ToggleExpandedTR = function(cell) {
	var tr = cell;
	while(tr != null && tr.tagName != "TR") tr = tr.parentNode;
	var trs = this.GetRowTRs();
	var index = -1;
	for(var i = 0; i < trs.length; i++)
		if(trs[i] == tr) index = i;
	if(index < 0) return;
	if(tr.aspxExpanded == null) tr.aspxExpanded = tr.id.split(idDlmtr)[1] == "ER";
	tr.aspxExpanded = !tr.aspxExpanded;
	this.htmlRender.SetExpandImage(cell, tr.aspxExpanded);
	var level = this.GetRowLevel(tr);
	var hiddenBelow = tr.aspxExpanded ? 1000 : level;
	for(var i = index + 1; i < trs.length && this.GetRowLevel(trs[i]) > level; i++) {
		var rowLevel = this.GetRowLevel(trs[i]);
		var visible = rowLevel <= hiddenBelow;
		if(visible) hiddenBelow = 1000;
		trs[i].style.display = visible ? "" : "none";
		var preview = document.getElementById(trs[i].id + idDlmtr + "preview");
		if(preview != null) preview.style.display = visible ? "" : "none";
		if(visible && !this.IsDataRow(trs[i])) {
			var expanded = trs[i].aspxExpanded != null ? trs[i].aspxExpanded : trs[i].id.split(idDlmtr)[1] == "ER";
			if(!expanded) hiddenBelow = rowLevel;
		}
	}
	var key = this.GetRowKey(tr.id);
	var list = (this.GetHiddenValue("ExpandedRows") || "").split(";");
	var result = [];
	for(var i = 0; i < list.length; i++)
		if(list[i] != "" && list[i] != key) result.push(list[i]);
	if(tr.aspxExpanded) result.push(key);
	this.SetHiddenValue("ExpandedRows", result.join(";"));
};
ASPxClientGridCore.prototype.OnGroupingButtonClick = function(columnIndex, group, e) {
	var column = this.GetColumnByIndex(columnIndex);
	if(ASPxGridFire(this.GroupingButtonClick, this, new ASPxGridColumnEventArgs(column)).handled || !this.enabled) return;
	if(group) this.GroupColumn(column, -1, "GB", e);
	else this.UngroupColumn(column, -1, "GB", e);
};
ASPxClientGridCore.prototype.OnRowButtonClick = function(tr, button, e) {
	tr = this.GetRowTR(tr);
	var rowId = tr != null ? tr.id : "-1";
	if(ASPxGridFire(this.RowButtonClick, this, new ASPxGridRowButtonEventArgs(rowId, button)).handled || !this.enabled) return;
	switch(button) {
		case "Edit": this.StartEdit(tr, -1, "RB", e); break;
		case "Insert": this.NewRow(tr, false, "RB", e); break;
		case "Append": this.NewRow(tr, true, "RB", e); break;
		case "Delete": this.DeleteRow(tr, "RB", e); break;
		case "Post": this.PostEdit("RB", e); break;
		case "Cancel": this.CancelEdit("RB", e); break;
		default: this.Post("CUSTOM", "RB", rowId, button, e); break;
	}
};
ASPxClientGridCore.prototype.OnSearchButtonClick = function(columnIndex, text, e) {
	if(ASPxGridFire(this.SearchButtonClick, this, new ASPxGridSearchEventArgs(this.GetColumnByIndex(columnIndex), text)).handled || !this.enabled) return;
	this.Search(columnIndex, text, e);
};
ASPxClientGridCore.prototype.OnFocus = function() {
	this.focused = true;
	ASPxGridFire(this.GetFocus, this, new ASPxGridEventArgs());
};
ASPxClientGridCore.prototype.OnLostFocus = function() {
	this.focused = false;
	ASPxGridFire(this.LostFocus, this, new ASPxGridEventArgs());
};
ASPxClientGridCore.prototype.OnMouseUp = function(e) {
};
// Header mouse handling: a click sorts, a drag to the group panel groups, a drag out of it ungroups,
// a drag along the headers moves the column, a drag of a header's right edge resizes the column.
ASPxClientGridCore.prototype.GetHeaderColumn = function(cell) {
	return this.GetColumnByIndex(parseInt(cell.id.split(idDlmtr)[2], 10));
};
ASPxClientGridCore.prototype.IsOnRightEdge = function(cell, e) {
	var rect = cell.getBoundingClientRect();
	return rect.right - e.clientX <= 4;
};
ASPxClientGridCore.prototype.OnHeaderMouseMove = function(cell, e) {
	if(this.drag != null) return;
	var column = this.GetHeaderColumn(cell);
	cell.style.cursor = column != null && column.enableColumnSizing && this.IsOnRightEdge(cell, e) ? "col-resize" : "default";
};
ASPxClientGridCore.prototype.OnHeaderMouseDown = function(cell, e) {
	var column = this.GetHeaderColumn(cell);
	if(column == null || !this.enabled || (e.button != null && e.button != 0)) return;
	var grid = this;
	var fromGroupPanel = cell.id.split(idDlmtr)[1] == "GH";
	this.drag = { cell: cell, column: column, x: e.clientX, y: e.clientY, element: null, fromGroupPanel: fromGroupPanel,
		resizing: !fromGroupPanel && column.enableColumnSizing && this.IsOnRightEdge(cell, e) };
	var onMove = function(ev) { grid.OnDragMove(ev); };
	var onUp = function(ev) {
		document.removeEventListener("mousemove", onMove);
		document.removeEventListener("mouseup", onUp);
		grid.OnDragEnd(ev);
	};
	document.addEventListener("mousemove", onMove);
	document.addEventListener("mouseup", onUp);
};
ASPxClientGridCore.prototype.OnDragMove = function(e) {
	var drag = this.drag;
	if(drag == null || drag.resizing) return;
	if(drag.element == null) {
		if(Math.abs(e.clientX - drag.x) < 4 && Math.abs(e.clientY - drag.y) < 4) return;
		if(!drag.column.enableHeaderDragging) return;
		drag.element = this.htmlRender.CreateDragElement(drag.cell);
	}
	drag.element.style.left = (e.pageX + 2) + "px";
	drag.element.style.top = (e.pageY + 2) + "px";
};
ASPxClientGridCore.prototype.IsInside = function(el, id) {
	for(; el != null; el = el.parentNode)
		if(el.id == id) return true;
	return false;
};
// The position a drop at x takes among the header cells of one kind ("CH" or "GH"), counted by the cells' visible order.
ASPxClientGridCore.prototype.GetDropIndex = function(kind, x, exceptColumn) {
	var cells = [];
	var all = document.getElementsByTagName("TD");
	var prefix = this.name + idDlmtr + kind + idDlmtr;
	for(var i = 0; i < all.length; i++)
		if(all[i].id.indexOf(prefix) == 0) cells.push(all[i]);
	var index = 0, result = null;
	for(var i = 0; i < cells.length; i++) {
		var column = this.GetHeaderColumn(cells[i]);
		if(column == exceptColumn) continue;
		var rect = cells[i].getBoundingClientRect();
		if(x > rect.left + rect.width / 2) {
			index++;
			result = kind == "CH" ? column.visibleIndex + 1 : index;
		}
		else if(result == null) result = kind == "CH" ? column.visibleIndex : index;
	}
	return result == null ? 0 : result;
};
ASPxClientGridCore.prototype.OnDragEnd = function(e) {
	var drag = this.drag;
	this.drag = null;
	if(drag == null) return;
	var column = drag.column;
	if(drag.resizing) {
		var width = drag.cell.offsetWidth + e.clientX - drag.x;
		if(width < column.minWidth) width = column.minWidth;
		if(e.clientX != drag.x) this.ResizeColumn(column, width, e);
		return;
	}
	if(drag.element == null) {
		if(ASPxGridFire(this.HeaderClick, this, new ASPxGridColumnEventArgs(column)).handled) return;
		if(column.enableHeaderClick && column.enableSorting) this.SortColumn(column, e);
		return;
	}
	document.body.removeChild(drag.element);
	var target = document.elementFromPoint(e.clientX, e.clientY);
	var inGroupPanel = this.IsInside(target, this.name + "~grouppanel");
	var inHeaders = this.IsInside(target, this.name + "~headerpanel");
	var visibleIndex = inHeaders ? this.GetDropIndex("CH", e.clientX, column) : -1;
	var groupIndex = inGroupPanel ? this.GetDropIndex("GH", e.clientX, column) : -1;
	if(ASPxGridFire(this.HeaderDragEnd, this, new ASPxGridHeaderDragEndEventArgs(column, visibleIndex, groupIndex)).handled) return;
	if(inGroupPanel) {
		if(column.enableGrouping && (!drag.fromGroupPanel || groupIndex != column.groupIndex))
			this.GroupColumn(column, groupIndex, "HD", e);
	}
	else if(drag.fromGroupPanel)
		this.UngroupColumn(column, visibleIndex, "HD", e);
	else if(inHeaders && column.enableColumnMoving && visibleIndex != column.visibleIndex)
		this.MoveColumn(column, visibleIndex > column.visibleIndex ? visibleIndex - 1 : visibleIndex, e);
};
// The commands, posted to the server in server processing mode.
ASPxClientGridCore.prototype.GetRowArg = function(tr) {
	return tr != null ? tr.id : "-1";
};
ASPxClientGridCore.prototype.SortColumn = function(column, e) {
	this.Post("SORT", "HC", column.index, "", e);
};
ASPxClientGridCore.prototype.GroupColumn = function(column, groupIndex, uid, e) {
	this.Post("GROUP", uid, column.index, groupIndex, e);
};
ASPxClientGridCore.prototype.UngroupColumn = function(column, visibleIndex, uid, e) {
	this.Post("UNGROUP", uid, column.index, visibleIndex, e);
};
ASPxClientGridCore.prototype.MoveColumn = function(column, visibleIndex, e) {
	this.Post("MOVECOLUMN", "HD", column.index, visibleIndex, e);
};
ASPxClientGridCore.prototype.ResizeColumn = function(column, width, e) {
	this.Post("RESIZECOLUMN", "HD", column.index, Math.round(width), e);
};
ASPxClientGridCore.prototype.StartEdit = function(tr, columnIndex, uid, e) {
	this.Post("STARTEDIT", uid, this.GetRowArg(tr) + ";" + columnIndex, "", e);
};
ASPxClientGridCore.prototype.NewRow = function(tr, append, uid, e) {
	this.Post(append ? "APPEND" : "INSERT", uid, this.GetRowArg(tr), "", e);
};
ASPxClientGridCore.prototype.ConfirmDelete = function() {
	return !this.confirmDelete || window.confirm(this.confirmDeleteMessage);
};
ASPxClientGridCore.prototype.DeleteRow = function(tr, uid, e) {
	if(this.ConfirmDelete())
		this.Post("DELETE", uid, this.GetRowArg(tr), "", e);
};
ASPxClientGridCore.prototype.PostEdit = function(uid, e) {
	this.Post("POSTEDIT", uid, "-1", "", e);
};
ASPxClientGridCore.prototype.CancelEdit = function(uid, e) {
	this.Post("CANCELEDIT", uid, "-1", "", e);
};
ASPxClientGridCore.prototype.Search = function(columnIndex, text, e) {
	this.Post("SEARCH", "SB", columnIndex + idDlmtr + text, "", e);
};
// The grid's button bars are data navigators named "<grid>ButtonBar<n>"; their buttons come here. The
// button's element id ("<bar><kind><item index>") tells its kind; the command goes to the grid with the
// bar button's id "<bar>~<item index>" as the extra part, for the BarButtonClick event.
var ASPxGridBarButtonKinds = { NFB: "FIRST", NPPB: "PREVPAGE", NPB: "PREV", NCPSB: "CHANGEPAGESIZE", NNB: "NEXT", NNPB: "NEXTPAGE",
	NLB: "LAST", NPIB: "GOTOPAGE", NGTPB: "GOTOPAGE", NSPB: "GOTOPAGE", NIB: "INSERT", NAB: "APPEND", NEB: "STARTEDIT", NDB: "DELETE",
	NRB: "REFRESH", NPCB: "POSTEDIT", NCEB: "CANCELEDIT", NSRB: "SEARCH", NCB: "CUSTOM" };
ASPxClientGridCore.prototype.GetBarButtonCommand = function(barName, itemIndex) {
	for(var kind in ASPxGridBarButtonKinds)
		if(document.getElementById(barName + kind + itemIndex) != null) return { kind: kind, command: ASPxGridBarButtonKinds[kind] };
	return null;
};
ASPxClientGridCore.prototype.GetBarEditorValue = function(barName, kind, itemIndex) {
	var editor = document.getElementById(barName + kind + itemIndex + "Edt");
	if(editor == null) return "";
	if(editor.tagName != "INPUT" && editor.tagName != "SELECT") {
		var inputs = editor.getElementsByTagName("INPUT");
		if(inputs.length == 0) inputs = editor.getElementsByTagName("SELECT");
		if(inputs.length == 0) return "";
		editor = inputs[0];
	}
	return editor.tagName == "SELECT" ? String(editor.selectedIndex) : editor.value;
};
ASPxClientGridCore.prototype.GetBarCommandArgs = function(button, barName, itemIndex, argument) {
	var value = this.GetBarEditorValue(barName, button.kind, itemIndex);
	// The page number and page size boxes give the server an Int32; other text puts the box back to the
	// current value (its default value) and gives no arguments, so no command is done.
	if((button.kind == "NGTPB" || button.kind == "NCPSB") && !(Math.abs(parseInt(value, 10)) < 2147483647)) {
		var editor = document.getElementById(barName + button.kind + itemIndex + "Edt");
		if(editor != null) editor.value = editor.defaultValue;
		return null;
	}
	switch(button.kind) {
		case "NPIB": return argument;
		case "NGTPB": return parseInt(value, 10) - 1;
		case "NSPB": return value;
		case "NCPSB": return parseInt(value, 10);
		case "NPB": case "NNB": return -1;
		case "NEB": return "-1;-1";
		case "NSRB": return (this.searchColumnIndex >= 0 ? this.searchColumnIndex : 0) + idDlmtr + value;
		case "NCB": return barName + idDlmtr + itemIndex;
	}
	return "-1";
};
ASPxClientGridCore.prototype.DoBarCommand = function(barName, itemIndex, argument) {
	var button = this.GetBarButtonCommand(barName, itemIndex);
	if(button == null || !this.enabled) return;
	var args = this.GetBarCommandArgs(button, barName, itemIndex, argument);
	if(args == null) return;
	this.Post(button.command, button.kind == "NPIB" ? "PI" : "BB", args, barName + idDlmtr + itemIndex, null);
};
