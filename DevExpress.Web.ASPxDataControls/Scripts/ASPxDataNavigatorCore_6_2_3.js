// The data navigator: each bar button posts "CLICK#<item index>" (the page index buttons add
// "#<page index>"), and the server runs the button's command on the data controller or grid. The delete
// button asks first. The edit boxes of the bar (page number, page size, search text) are posted with
// the form.
function ASPxDataNavigatorCore(name, dataControllerName, navigatableName) {
	this.name = name;
	this.dataControllerName = dataControllerName;
	this.navigatableName = navigatableName;
	this.standAlone = true;
	this.focused = false;
	this.focusedEditorIndex = -1;
	this.focusedEditorKind = "";
	this.clientMode = false;
	this.confirmDelete = true;
	this.confirmDeleteMessage = "Delete record?";
	this.incrementalSearch = false;
	this.barItemCount = 0;
	this.postBackOnEnteringEditMode = false;
	this.postBackOnPostingDataChanges = false;
	this.textFormatStrings = [];
	_aspxCreateEvents(this, ["Init", "ButtonClick", "KeyDown", "KeyUp"]);
	aspxGetControlCollection().Add(this);
}
ASPxDataNavigatorCore.prototype.Initialize = function() {
	if(this.focusedEditorIndex > -1 && this.focusedEditorKind != "")
		_aspxFocusElement(_aspxGetElementById(this.name + this.focusedEditorIndex + "Edt"));
};
// A grid's button bar (not stand-alone) is named "<grid>ButtonBar<n>", no control of the page: its
// commands go to the grid, which posts them as its own (or does them in the browser in client mode).
ASPxDataNavigatorCore.prototype.DoGridCommand = function(itemIndex, argument) {
	var grid = !this.standAlone && typeof(ASPxGridGetByID) != "undefined" ? ASPxGridGetByID(this.navigatableName) : null;
	if(grid == null) return false;
	grid.DoBarCommand(this.name, itemIndex, argument);
	return true;
};
ASPxDataNavigatorCore.prototype.DoCommand = function(itemIndex, argument) {
	var args = { itemIndex: itemIndex, processOnServer: true };
	this.ButtonClick.FireEvent(this, args);
	if(args.processOnServer && this.DoGridCommand(itemIndex, argument)) return;
	if(args.processOnServer)
		aspxPostBack(this.name, "CLICK#" + itemIndex + (_isExists(argument) ? "#" + argument : ""));
};
function _aspxGetNavigator(name) {
	return aspxGetControl(name);
}
function _aspxNavigatorCommand(name, itemIndex, argument) {
	var navigator = _aspxGetNavigator(name);
	if(navigator != null) navigator.DoCommand(itemIndex, argument);
}
function OnDNFirstCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNPrevPageCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNPrevCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
// The page size button has two states: its edit box is rendered disabled and the apply button hidden;
// the first click enables the box and shows the apply button, the apply button posts the command.
function OnDNChPSCl(evt, name, index) {
	var editor = _aspxGetElementById(name + "NCPSB" + index + "Edt");
	var apply = _aspxGetElementById(name + "NCPSB" + index + "ApplyBtn");
	if(_isExists(editor) && editor.disabled) {
		editor.disabled = false;
		if(_isExists(apply)) apply.parentNode.style.display = "";
		_aspxFocusElement(editor);
		return;
	}
	_aspxNavigatorCommand(name, index);
}
function OnDNNextCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNNextPageCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNLastCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNGoToPageIndCl(evt, name, index, pageIndex) { _aspxNavigatorCommand(name, index, pageIndex); }
function OnDNGoToPageCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNSelPgCh(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNInsCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNAppCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNEditCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNDelCl(evt, name, index) {
	var navigator = _aspxGetNavigator(name);
	if(navigator == null) return;
	if(navigator.confirmDelete && !window.confirm(navigator.confirmDeleteMessage)) return;
	navigator.DoCommand(index);
}
function OnDNRefreshCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNPostCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNCancelCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNSrchCl(evt, name, index) { _aspxNavigatorCommand(name, index); }
function OnDNCustom(evt, name, index) { _aspxNavigatorCommand(name, index); }
// The edit boxes of the bar: the one last focused gets the focus back after a post-back.
function OnDNEdtFocus(evt, name, index, kind) {
	var navigator = _aspxGetNavigator(name);
	if(navigator == null) return;
	navigator.focusedEditorIndex = index;
	navigator.focusedEditorKind = kind;
}
function OnDNEdtBlur(evt, name, index, kind) {
	var navigator = _aspxGetNavigator(name);
	if(navigator != null && navigator.focusedEditorIndex == index) navigator.focusedEditorIndex = -1;
}
function OnDNEdtMouseUp(evt, name, index, kind) {
}
function OnDNGetFocus(name) {
	var navigator = _aspxGetNavigator(name);
	if(navigator != null) { navigator.focused = true; aspxSetFocusedControl(name, true); }
}
function OnDNLostFocus(name) {
	var navigator = _aspxGetNavigator(name);
	if(navigator != null) { navigator.focused = false; aspxSetFocusedControl(name, false); }
}
function OnDNMouseUp(name) {
}
