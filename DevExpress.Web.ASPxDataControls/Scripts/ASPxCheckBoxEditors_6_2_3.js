// The check box: the box (id name + "Input") posts under the editor's name when it is ticked.
function ASPxClientCheckBox(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
	this.valueChecked = true;
	this.valueUnchecked = false;
	this.checkedIfUndefined = false;
	_aspxCreateEvents(this, ["CheckedChanged"]);
}
_aspxInherit(ASPxClientCheckBox, ASPxClientEditorBase);
ASPxClientCheckBox.prototype.GetChecked = function() {
	var box = this.GetInputElement();
	return _isExists(box) && box.checked;
};
ASPxClientCheckBox.prototype.SetChecked = function(checked) {
	var box = this.GetInputElement();
	if(_isExists(box)) box.checked = checked;
};
ASPxClientCheckBox.prototype.GetValue = function() {
	return this.GetChecked() ? this.valueChecked : this.valueUnchecked;
};
ASPxClientCheckBox.prototype.SetValue = function(value) {
	this.SetChecked(value == this.valueChecked);
};
ASPxClientCheckBox.prototype.RaiseValueChanged = function() {
	this.CheckedChanged.FireEvent(this, { checked: this.GetChecked() });
};
