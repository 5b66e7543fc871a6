// The spin editor: its buttons step the number by the increment (the fast buttons by the large one),
// kept within the min and max values. With AutoPostBack the step is left to the server: the click
// posts "CLICK#<offset>", which the server adds to the number.
function ASPxClientSpinEdit(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
	this.number = null;
	this.inc = 1;
	this.largeInc = 10;
	this.minValue = 0;
	this.maxValue = 0;
	this.isFloatValue = true;
	this.textModeInput = true;
	this.allowNull = true;
	this.numberOnError = "Undo";
	_aspxCreateEvents(this, ["ButtonClick", "NumberChanged", "ParseNumber"]);
}
_aspxInherit(ASPxClientSpinEdit, ASPxClientEditorBase);
ASPxClientSpinEdit.prototype.GetNumber = function() {
	var args = { text: this.GetText(), number: null, handled: false };
	this.ParseNumber.FireEvent(this, args);
	if(args.handled) return args.number;
	var number = aspxParseNumber(args.text);
	if(number == null && args.text != "") {
		if(this.numberOnError == "Zero") return 0;
		if(this.numberOnError == "Null" && this.allowNull) return null;
		return this.number;
	}
	return number;
};
ASPxClientSpinEdit.prototype.SetNumber = function(number) {
	if(number != null && (this.minValue != 0 || this.maxValue != 0)) {
		if(number < this.minValue) number = this.minValue;
		if(number > this.maxValue) number = this.maxValue;
	}
	this.number = number;
	this.SetText(aspxFormatNumber(number));
};
ASPxClientSpinEdit.prototype.Spin = function(offset) {
	if(!this.enabled || this.readOnly) return;
	var args = { offset: offset, processOnServer: this.autoPostBack };
	this.ButtonClick.FireEvent(this, args);
	if(args.processOnServer) {
		aspxPostBack(this.uniqueName, "CLICK#" + aspxFormatNumber(args.offset));
		return;
	}
	var number = this.GetNumber();
	this.SetNumber((number == null ? 0 : number) + args.offset);
	this.NumberChanged.FireEvent(this, { number: this.number });
};
ASPxClientSpinEdit.prototype.RaiseValueChanged = function() {
	var number = this.GetNumber();
	if(number == null && !this.allowNull) number = this.number;
	this.SetNumber(number);
	this.NumberChanged.FireEvent(this, { number: this.number });
};
function _aspxSpin(name, large, sign) {
	var editor = aspxGetControl(name);
	if(editor != null) editor.Spin(sign * (large ? editor.largeInc : editor.inc));
}
function OnSEIncButtonClick(name) { _aspxSpin(name, false, 1); }
function OnSEDecButtonClick(name) { _aspxSpin(name, false, -1); }
function OnSEFIncButtonClick(name) { _aspxSpin(name, true, 1); }
function OnSEFDecButtonClick(name) { _aspxSpin(name, true, -1); }
