// The look-and-feel drop-down (used by the date editor and the combo box): the button toggles the
// container below the editor (<register id>Container) and raises DropDown and CloseUp; a mouse press
// outside the drop-down closes it.
function ASPxLookAndFeelPopup(registerID) {
	this.registerID = registerID;
	this.popupContainerWidth = null;
	this.popupContainerHeight = null;
	this.droppedDown = false;
	_aspxCreateEvents(this, ["DropDown", "CloseUp"]);
	__aspxPopups[registerID] = this;
}
var __aspxPopups = {};
ASPxLookAndFeelPopup.prototype.GetContainer = function() {
	return _aspxGetElementById(this.registerID + "Container");
};
ASPxLookAndFeelPopup.prototype.Show = function() {
	var container = this.GetContainer();
	if(!_isExists(container) || this.droppedDown) return;
	for(var id in __aspxPopups)
		if(id != this.registerID) __aspxPopups[id].Hide();
	if(this.popupContainerWidth != null && !this.popupContainerWidth.IsEmpty()) container.style.width = this.popupContainerWidth.ToString();
	if(this.popupContainerHeight != null && !this.popupContainerHeight.IsEmpty()) container.style.height = this.popupContainerHeight.ToString();
	this.droppedDown = true;
	this.DropDown.FireEvent(this, {});
	container.style.visibility = "visible";
};
ASPxLookAndFeelPopup.prototype.Hide = function() {
	var container = this.GetContainer();
	if(!_isExists(container) || !this.droppedDown) return;
	container.style.visibility = "hidden";
	this.droppedDown = false;
	this.CloseUp.FireEvent(this, {});
};
function aspxHideLookAndFeelPopup(registerID) {
	var popup = __aspxPopups[registerID];
	if(_isExists(popup)) popup.Hide();
}
function OnLFPToggle(element, registerID) {
	var popup = __aspxPopups[registerID];
	if(!_isExists(popup) || element.disabled) return;
	if(popup.droppedDown) popup.Hide(); else popup.Show();
	popup.toggling = true;
}
function OnLFPHide(registerID) {
	aspxHideLookAndFeelPopup(registerID);
}
_aspxAttachEvent(document, "mousedown", function(evt) {
	var target = evt.target || evt.srcElement;
	for(var id in __aspxPopups) {
		var popup = __aspxPopups[id];
		if(popup.toggling) { popup.toggling = false; continue; }
		var owner = _aspxGetElementById(id);
		if(popup.droppedDown && !(_isExists(owner) && owner.contains(target)))
			popup.Hide();
	}
});
