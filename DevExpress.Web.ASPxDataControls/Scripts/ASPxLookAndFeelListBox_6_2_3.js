// Look-and-feel list boxes (also the list of the combo box): a click on an item row selects it, keeps
// its index in the hidden input (inputId) that the server reads and, in a drop-down, shows the item's
// text and image in the combo box and closes the drop-down.
function ASPxLookAndFeelListBox(registerID) {
	this.registerID = registerID;
	this.selectedIndex = -1;
	this.inputId = "";
	this.hasItemImages = false;
	this.itemImageHeight = null;
	this.itemImageWidth = null;
	this.dropDown = false;
	this.textId = "";
	this.imageId = "";
	this.readOnly = false;
	_aspxCreateEvents(this, ["Change"]);
	__aspxListBoxes[registerID] = this;
}
var __aspxListBoxes = {};
ASPxLookAndFeelListBox.prototype.GetItemRow = function(evt) {
	var element = evt.target || evt.srcElement;
	while(_isExists(element) && !(element.tagName == "TR" && /^-?\d+$/.test(element.id))) element = element.parentNode;
	return _isExists(element) ? element : null;
};
ASPxLookAndFeelListBox.prototype.Highlight = function(row) {
	if(_isExists(this.highlightedRow)) _aspxRestoreElementStyle(this.highlightedRow);
	this.highlightedRow = row;
	if(row == null) return;
	_aspxSaveElementStyle(row);
	row.style.backgroundColor = "Highlight";
	row.style.color = "HighlightText";
};
ASPxLookAndFeelListBox.prototype.Select = function(row) {
	if(this.readOnly) return;
	this.selectedIndex = parseInt(row.id, 10);
	var input = _aspxGetElementById(this.inputId);
	if(_isExists(input)) input.value = this.selectedIndex;
	if(this.dropDown) {
		var text = _aspxGetElementById(this.textId);
		var cells = row.getElementsByTagName("TD");
		if(_isExists(text)) text.value = _aspxTrim(cells[cells.length - 1].innerText || cells[cells.length - 1].textContent);
		var image = _aspxGetElementById(this.imageId);
		var images = row.getElementsByTagName("IMG");
		if(_isExists(image) && images.length > 0) image.src = images[0].src;
	}
	this.Change.FireEvent(this, { index: this.selectedIndex });
};
function OnLFLBMOver(evt, id) {
	var listBox = __aspxListBoxes[id];
	if(_isExists(listBox)) listBox.Highlight(listBox.GetItemRow(evt));
}
function OnLFLBMUp(evt, id) {
	var listBox = __aspxListBoxes[id];
	if(!_isExists(listBox)) return;
	var row = listBox.GetItemRow(evt);
	if(row == null) return;
	listBox.Highlight(row);
	listBox.Select(row);
	if(listBox.dropDown) {
		for(var popupID in __aspxPopups)
			if(__aspxPopups[popupID].droppedDown) __aspxPopups[popupID].Hide();
	}
}
function OnLFLBResize(id) {
}
// The combo box's drop-down opens with the selected item highlighted and in view.
function OnLFListBoxDropDown(id) {
	var listBox = __aspxListBoxes[id];
	if(!_isExists(listBox)) return;
	var row = _aspxGetElementById(String(listBox.selectedIndex));
	if(_isExists(row)) { listBox.Highlight(row); if(row.scrollIntoView) row.scrollIntoView(false); }
}
function OnLFListBoxCloseUp(id) {
}
