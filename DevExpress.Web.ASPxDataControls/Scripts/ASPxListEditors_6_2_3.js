// List editors: list box and drop-down list (a native select whose option values are item indexes),
// radio button list (radios under the editor's name with the index as value) and lookup.
function ASPxClientListEditBase(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
	this.items = [];
	this.savedSelectedIndex = -1;
	this.displayActualValue = true;
	_aspxCreateEvents(this, ["SelectedIndexChanged"]);
}
_aspxInherit(ASPxClientListEditBase, ASPxClientEditorBase);
ASPxClientListEditBase.prototype.AddItem = function(value, text, imageUrl) {
	this.items.push({ value: value, text: text, imageUrl: imageUrl });
};
ASPxClientListEditBase.prototype.GetSelectedIndex = function() {
	var select = this.GetInputElement();
	if(!_isExists(select) || select.tagName != "SELECT" || select.selectedIndex < 0) return -1;
	return parseInt(select.options[select.selectedIndex].value, 10);
};
ASPxClientListEditBase.prototype.SetSelectedIndex = function(index) {
	var select = this.GetInputElement();
	if(!_isExists(select) || select.tagName != "SELECT") return;
	for(var i = 0; i < select.options.length; i++)
		select.options[i].selected = parseInt(select.options[i].value, 10) == index;
};
ASPxClientListEditBase.prototype.GetValue = function() {
	var index = this.GetSelectedIndex();
	return index > -1 && index < this.items.length ? this.items[index].value : null;
};
ASPxClientListEditBase.prototype.GetText = function() {
	var index = this.GetSelectedIndex();
	return index > -1 && index < this.items.length ? this.items[index].text : "";
};
ASPxClientListEditBase.prototype.RaiseValueChanged = function() {
	this.savedSelectedIndex = this.GetSelectedIndex();
	this.SelectedIndexChanged.FireEvent(this, { index: this.savedSelectedIndex });
};
// A read-only list takes the change back.
ASPxClientListEditBase.prototype.OnCancelChanges = function() {
	this.SetSelectedIndex(this.savedSelectedIndex);
};

function ASPxClientListBox(name, dataControllerName, fieldIndex) {
	ASPxClientListEditBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientListBox, ASPxClientListEditBase);

function ASPxClientDropDownList(name, dataControllerName, fieldIndex) {
	ASPxClientListEditBase.call(this, name, dataControllerName, fieldIndex);
	_aspxCreateEvents(this, ["DropDown", "CloseUp"]);
}
_aspxInherit(ASPxClientDropDownList, ASPxClientListEditBase);

function ASPxClientLookup(name, dataControllerName, fieldIndex) {
	ASPxClientDropDownList.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientLookup, ASPxClientDropDownList);

function ASPxClientRadioButtonList(name, dataControllerName, fieldIndex) {
	ASPxClientListEditBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientRadioButtonList, ASPxClientListEditBase);
ASPxClientRadioButtonList.prototype.GetRadios = function() {
	var radios = [];
	for(var i = 0; i < this.items.length + 1; i++) {
		var radio = _aspxGetElementById(this.name + (i < this.items.length ? i : -1));
		if(_isExists(radio)) radios.push(radio);
	}
	return radios;
};
ASPxClientRadioButtonList.prototype.GetInputElement = function() {
	var radios = this.GetRadios();
	return radios.length > 0 ? radios[0] : null;
};
ASPxClientRadioButtonList.prototype.GetSelectedIndex = function() {
	var radios = this.GetRadios();
	for(var i = 0; i < radios.length; i++)
		if(radios[i].checked) return parseInt(radios[i].value, 10);
	return -1;
};
ASPxClientRadioButtonList.prototype.SetSelectedIndex = function(index) {
	var radios = this.GetRadios();
	for(var i = 0; i < radios.length; i++)
		radios[i].checked = parseInt(radios[i].value, 10) == index;
};
// The drop-down list and lookup drawn with their own list (not a native select) open and close it.
function OnDDLDropDown(name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.DropDown.FireEvent(editor, {});
}
function OnDDLCloseUp(name) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.CloseUp.FireEvent(editor, {});
}
