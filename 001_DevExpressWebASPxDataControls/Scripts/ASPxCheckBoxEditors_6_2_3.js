// The check box: the server reads the checked state from a form field named after the editor, while
// the box itself is named name + "Input"; a hidden field under the editor's name carries the state.
function ASPxClientCheckBox(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
	this.valueChecked = true;
	this.valueUnchecked = false;
	this.checkedIfUndefined = false;
	_aspxCreateEvents(this, ["CheckedChanged"]);
	this.UpdateStateField();
}
_aspxInherit(ASPxClientCheckBox, ASPxClientEditorBase);
ASPxClientCheckBox.prototype.GetInputElement = function() {
	var element = _aspxGetElementById(this.name);
	if(_isExists(element) && element.tagName == "INPUT") return element;
	var boxes = document.getElementsByName(this.name + "Input");
	return boxes.length > 0 ? boxes[0] : null;
};
ASPxClientCheckBox.prototype.GetChecked = function() {
	var box = this.GetInputElement();
	return _isExists(box) && box.checked;
};
ASPxClientCheckBox.prototype.SetChecked = function(checked) {
	var box = this.GetInputElement();
	if(_isExists(box)) box.checked = checked;
	this.UpdateStateField();
};
ASPxClientCheckBox.prototype.GetValue = function() {
	return this.GetChecked() ? this.valueChecked : this.valueUnchecked;
};
ASPxClientCheckBox.prototype.UpdateStateField = function() {
	var box = this.GetInputElement();
	if(!_isExists(box)) return;
	var field = null;
	var fields = document.getElementsByName(this.uniqueName);
	for(var i = 0; i < fields.length; i++) {
		if(fields[i].tagName != "INPUT") continue;
		if(fields[i].type != "hidden") return;
		field = fields[i];
	}
	if(field == null) {
		field = document.createElement("INPUT");
		field.type = "hidden";
		field.name = this.uniqueName;
		field.value = "1";
		box.parentNode.insertBefore(field, box);
	}
	field.disabled = !box.checked;
};
ASPxClientCheckBox.prototype.RaiseValueChanged = function() {
	this.UpdateStateField();
	this.CheckedChanged.FireEvent(this, { checked: this.GetChecked() });
};
