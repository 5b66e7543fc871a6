// The button: a click raises Click and posts "CLICK", which raises the server's Click and Command
// events. A default button is a native submit button and needs no script to post.
function ASPxClientButton(name) {
	this.name = name;
	this.autoPostBack = true;
	this.causesValidation = false;
	this.isDefault = false;
	this.enabled = true;
	this.focused = false;
	_aspxCreateEvents(this, ["Init", "Click", "KeyDown", "KeyUp", "GotFocus", "LostFocus"]);
	aspxGetControlCollection().Add(this);
}
ASPxClientButton.prototype.Initialize = function() {
	if(this.focused) _aspxFocusElement(_aspxGetElementById(this.name));
};
ASPxClientButton.prototype.OnClick = function() {
	if(!this.enabled) return;
	var args = { processOnServer: this.autoPostBack };
	this.Click.FireEvent(this, args);
	if(!args.processOnServer) return;
	if(this.causesValidation && typeof(Page_ClientValidate) == "function" && !Page_ClientValidate()) return;
	aspxPostBack(this.name, "CLICK");
};
function ButtonClick(name) {
	var button = aspxGetControl(name);
	if(button != null) button.OnClick();
}
function OnBGetFocus(name) {
	var button = aspxGetControl(name);
	if(button == null) return;
	button.focused = true;
	aspxSetFocusedControl(name, true);
	button.GotFocus.FireEvent(button, {});
}
function OnBLostFocus(name) {
	var button = aspxGetControl(name);
	if(button == null) return;
	button.focused = false;
	aspxSetFocusedControl(name, false);
	button.LostFocus.FireEvent(button, {});
}
function OnBMouseUp(name) {
}
