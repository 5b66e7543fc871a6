// The button editor: a click on one of its buttons raises ButtonClick and posts "CLICK#<index>", which
// the server's ButtonClick event receives.
function ASPxClientButtonEdit(name, dataControllerName, fieldIndex) {
	ASPxClientTextBoxBase.call(this, name, dataControllerName, fieldIndex);
	_aspxCreateEvents(this, ["ButtonClick"]);
}
_aspxInherit(ASPxClientButtonEdit, ASPxClientTextBoxBase);
ASPxClientButtonEdit.prototype.OnButtonClick = function(index) {
	if(!this.enabled) return;
	var args = { buttonIndex: index, processOnServer: true };
	this.ButtonClick.FireEvent(this, args);
	if(args.processOnServer)
		aspxPostBack(this.uniqueName, "CLICK#" + index);
};
function OnBEButtonClick(name, index) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.OnButtonClick(index);
}
