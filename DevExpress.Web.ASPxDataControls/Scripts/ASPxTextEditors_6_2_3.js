// Text editors: text box, memo, label and hyperlink client objects.
function ASPxClientTextEditBase(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientTextEditBase, ASPxClientEditorBase);

function ASPxClientTextBoxBase(name, dataControllerName, fieldIndex) {
	ASPxClientTextEditBase.call(this, name, dataControllerName, fieldIndex);
	this.isPassword = false;
	_aspxCreateEvents(this, ["TextChanged"]);
}
_aspxInherit(ASPxClientTextBoxBase, ASPxClientTextEditBase);
ASPxClientTextBoxBase.prototype.RaiseValueChanged = function() {
	this.TextChanged.FireEvent(this, { text: this.GetText() });
};

function ASPxClientTextBox(name, dataControllerName, fieldIndex) {
	ASPxClientTextBoxBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientTextBox, ASPxClientTextBoxBase);

function ASPxClientMemo(name, dataControllerName, fieldIndex) {
	ASPxClientTextBoxBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientMemo, ASPxClientTextBoxBase);

function ASPxClientLabel(name, dataControllerName, fieldIndex) {
	ASPxClientTextEditBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientLabel, ASPxClientTextEditBase);
ASPxClientLabel.prototype.GetText = function() {
	var element = _aspxGetElementById(this.name);
	return _isExists(element) ? (element.innerText || element.textContent) : "";
};

function ASPxClientHyperLink(name, dataControllerName, fieldIndex) {
	ASPxClientTextEditBase.call(this, name, dataControllerName, fieldIndex);
	this.navigateURLFormatString = "";
	this.fixedNavigateURL = false;
	this.fixedText = false;
	this.navigateURLFieldIndex = -1;
}
_aspxInherit(ASPxClientHyperLink, ASPxClientTextEditBase);
ASPxClientHyperLink.prototype.GetText = ASPxClientLabel.prototype.GetText;
