// The navigator bound to a data controller in client-side mode: the start-up script lists its bar items
// and status sections; its buttons post their commands as the core navigator does.
function ASPxClientDataNavigator(name, dataControllerName, navigatableName) {
	ASPxDataNavigatorCore.call(this, name, dataControllerName, navigatableName);
	this.barItems = [];
	this.statusSections = [];
	this.tooltipFormatStrings = [];
	this.totalWidth = null;
	this.fixedWidth = null;
	_aspxCreateEvents(this, ["CustomRenderButton", "CustomRenderPageIndexButton", "CustomRenderStatusSection", "BindStatusSection"]);
}
_aspxInherit(ASPxClientDataNavigator, ASPxDataNavigatorCore);
ASPxClientDataNavigator.prototype.AddBarItem = function(buttonType, name, index, id, visible) {
	this.barItems[index] = { buttonType: buttonType, name: name, index: index, id: id, visible: visible };
};
ASPxClientDataNavigator.prototype.AddBarStatusSection = function(sectionType, name, index, id, visible, fixedWidth) {
	this.statusSections[index] = { sectionType: sectionType, name: name, index: index, id: id, visible: visible, fixedWidth: fixedWidth };
};
ASPxClientDataNavigator.prototype.DoCommand = function(itemIndex, argument) {
	var item = this.barItems[itemIndex];
	var args = { itemIndex: itemIndex, buttonType: _isExists(item) ? item.buttonType : "", name: _isExists(item) ? item.name : "", processOnServer: true };
	this.ButtonClick.FireEvent(this, args);
	if(args.processOnServer && this.DoGridCommand(itemIndex, argument)) return;
	if(args.processOnServer)
		aspxPostBack(this.name, "CLICK#" + itemIndex + (_isExists(argument) ? "#" + argument : ""));
};
// A grid's bar in client mode: the grid pages in the browser and tells its bars, which show the visible
// interval, the counts, the page index and the page size.
ASPxClientDataNavigator.prototype.Initialize = function() {
	ASPxDataNavigatorCore.prototype.Initialize.call(this);
	var grid = !this.standAlone && typeof(ASPxGridGetByID) != "undefined" ? ASPxGridGetByID(this.navigatableName) : null;
	if(grid == null || !_isExists(grid.AddNavigator)) return;
	grid.AddNavigator(this);
	this.OnNavigatableChanged(grid);
};
ASPxClientDataNavigator.prototype.SetSectionText = function(section, text) {
	var cell = _aspxGetElementById(this.name + section.id + section.index);
	if(!_isExists(cell)) return;
	var spans = cell.getElementsByTagName("SPAN");
	for(var i = 0; i < spans.length; i++)
		if(spans[i].id == "Data") spans[i].innerHTML = text;
};
ASPxClientDataNavigator.prototype.OnNavigatableChanged = function(grid) {
	var pageRows = grid.GetPageRows();
	var first = grid.pageSize > 0 ? grid.pageIndex * grid.pageSize : 0;
	var newRows = grid.editRow != null && grid.editRow.isNew ? 1 : 0;
	for(var i = 0; i < this.statusSections.length; i++) {
		var section = this.statusSections[i];
		if(!_isExists(section)) continue;
		switch(section.sectionType) {
			case "VisibleInterval": this.SetSectionText(section, pageRows.length > 0 ? (first + 1) + " - " + (first + pageRows.length) : ""); break;
			case "TotalVisible": this.SetSectionText(section, grid.visibleRows.length + newRows); break;
			case "TotalRows": this.SetSectionText(section, grid.rows.length + newRows); break;
		}
	}
	for(var i = 0; i < this.barItems.length; i++) {
		var item = this.barItems[i];
		if(_isExists(item) && item.buttonType == "PageIndexes") this.SetPageIndexButtons(item, i, grid);
		var button = _isExists(item) && (item.buttonType == "Post" || item.buttonType == "Cancel") ? _aspxGetElementById(this.name + item.id + i) : null;
		if(_isExists(button) && item.visible) button.parentNode.style.display = grid.IsEditing() ? "" : "none";
		var editor = _isExists(item) ? _aspxGetElementById(this.name + item.id + i + "Edt") : null;
		if(!_isExists(editor) || editor.tagName != "INPUT") continue;
		if(item.buttonType == "ChangePageSize") editor.value = editor.defaultValue = grid.pageSize;
		else if(item.buttonType == "GoToPage") editor.value = editor.defaultValue = grid.pageIndex + 1;
	}
};
// The page index buttons, as the server renders them: the hidden button of the item is their pattern; each
// page in the window of pageIndexButtonCount pages around the current one (all pages without it) gets a copy.
ASPxClientDataNavigator.prototype.SetPageIndexButtons = function(item, index, grid) {
	var pattern = _aspxGetElementById(this.name + item.id + index);
	if(!_isExists(pattern) || pattern.tagName != "TABLE") return;
	var row = pattern.parentNode.parentNode;
	while(row.cells.length > 1) row.deleteCell(1);
	var pageCount = grid.pageSize > 0 ? Math.ceil(grid.visibleRows.length / grid.pageSize) : 1;
	var half = Math.floor(this.pageIndexButtonCount / 2), begin = 0, end = pageCount - 1;
	if(this.pageIndexButtonCount > 0) {
		begin = this.pageIndexButtonCount % 2 > 0 ? grid.pageIndex - half : grid.pageIndex - half + 1;
		end = grid.pageIndex + half;
		if(begin < 0) { end -= begin; begin = 0; }
		if(end > pageCount - 1) { begin -= end - (pageCount - 1); end = pageCount - 1; }
	}
	for(var page = Math.max(begin, 0); page <= end; page++) {
		var cell = pattern.parentNode.cloneNode(true);
		var button = cell.getElementsByTagName("TABLE")[0], textCell = button.getElementsByTagName("TD")[0];
		cell.style.display = "";
		if(page == end) cell.style.paddingRight = "";
		button.id = pattern.id + "B" + page;
		button.title = (this.tooltipFormatStrings[index] || "Page {0}").split("{0}").join(page + 1);
		button.setAttribute("onclick", pattern.getAttribute("onclick").replace(/\);$/, ", " + page + ");"));
		textCell.style.paddingRight = textCell.style.paddingLeft = "2px";
		textCell.innerHTML = (this.textFormatStrings[index] || "{0}").split("{0}").join(page + 1);
		row.appendChild(cell);
	}
};
