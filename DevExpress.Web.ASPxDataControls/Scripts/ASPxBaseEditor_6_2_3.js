// The editors' client object base and the handlers that the editors' markup calls
// (onfocus="OnEGetFocus(this, 'name')", onblur, onchange, onmouse...).
function ASPxClientEditorBase(name, dataControllerName, fieldIndex) {
	this.name = name;
	this.dataControllerName = dataControllerName;
	this.fieldIndex = fieldIndex;
	this.standAlone = true;
	this.uniqueName = name;
	this.enabled = true;
	this.focused = false;
	this.readOnly = false;
	this.editable = true;
	this.autoPostBack = false;
	this.htmlTagsInValuesEnabled = false;
	this.viewerTooltipsEnabled = false;
	this.dataFormatString = "";
	this.editFormatString = "";
	_aspxCreateEvents(this, ["Init", "KeyDown", "KeyUp", "Validate", "GotFocus", "LostFocus"]);
	aspxGetControlCollection().Add(this);
}
ASPxClientEditorBase.prototype.Initialize = function() {
	if(this.focused) _aspxFocusElement(this.GetInputElement());
};
// The element that holds the posted value: the native input or select has the name as its id, the
// inputs inside the drop-down and button editors have the name + "Input".
ASPxClientEditorBase.prototype.GetInputElement = function() {
	var element = _aspxGetElementById(this.name + "Input");
	if(_isExists(element) && /^(INPUT|TEXTAREA|SELECT)$/.test(element.tagName)) return element;
	return _aspxGetElementById(this.name);
};
ASPxClientEditorBase.prototype.GetText = function() {
	var input = this.GetInputElement();
	return _isExists(input) ? input.value : "";
};
ASPxClientEditorBase.prototype.SetText = function(text) {
	var input = this.GetInputElement();
	if(_isExists(input)) input.value = text;
};
ASPxClientEditorBase.prototype.GetValue = function() {
	return this.GetText();
};
ASPxClientEditorBase.prototype.SetValue = function(value) {
	this.SetText(_isExists(value) ? String(value) : "");
};
ASPxClientEditorBase.prototype.IsEditable = function() {
	return this.enabled && !this.readOnly && this.editable;
};
ASPxClientEditorBase.prototype.OnGotFocus = function() {
	this.focused = true;
	aspxSetFocusedControl(this.name, true);
	this.GotFocus.FireEvent(this, {});
};
ASPxClientEditorBase.prototype.OnLostFocus = function() {
	this.focused = false;
	aspxSetFocusedControl(this.name, false);
	this.LostFocus.FireEvent(this, {});
	this.Validate.FireEvent(this, { value: this.GetValue() });
};
// The value changed in the browser: the editor's own change event, then the post-back when AutoPostBack
// is set (the server reads the new value from the form and raises its changed event).
ASPxClientEditorBase.prototype.OnValueChanged = function() {
	this.RaiseValueChanged();
	if(this.autoPostBack)
		aspxPostBack(this.uniqueName, "");
};
ASPxClientEditorBase.prototype.RaiseValueChanged = function() {
};
ASPxClientEditorBase.prototype.OnCancelChanges = function() {
};
function OnEGetFocus(element, name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.OnGotFocus();
}
function OnELostFocus(name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.OnLostFocus();
}
function OnEChange(name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.OnValueChanged();
}
function OnECancelChanges(name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.OnCancelChanges();
}
function OnEMouseDown(element, name) {
}
function OnEMouseUp(name) {
}
// A viewer whose text is cut off shows the whole text as its tooltip.
function OnEMouseOver(name, element) {
	if(element.scrollWidth > element.clientWidth || element.scrollHeight > element.clientHeight)
		element.title = element.innerText || element.textContent;
}
