// Date editors: the calendar and the date editor with its drop-down calendar. A day click selects the
// date and writes it into the editor's input in the edit format (the server parses it with the same
// pattern); the month and year buttons redraw the days of the visible month, kept in the name +
// "VisibleDate" field that the server reads back.
function ASPxClientDateEditBase(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
	this.firstDayOfWeek = 0;
	this.visibleDate = new Date();
	this.selectedDate = null;
	this.showYear = true;
	this.allowNull = true;
	this.dayStyle = new ASPxClientStyle();
	this.otherMonthDayStyle = new ASPxClientStyle();
	this.selectedStyle = new ASPxClientStyle();
	_aspxCreateEvents(this, ["SelectedDateChanged", "VisibleMonthChanged"]);
}
_aspxInherit(ASPxClientDateEditBase, ASPxClientEditorBase);
ASPxClientDateEditBase.prototype.GetFirstVisibleDate = function() {
	var first = new Date(this.visibleDate.getFullYear(), this.visibleDate.getMonth(), 1);
	var offset = (first.getDay() - this.firstDayOfWeek + 7) % 7;
	return new Date(first.getFullYear(), first.getMonth(), 1 - offset);
};
ASPxClientDateEditBase.prototype.SelectDate = function(date) {
	this.selectedDate = date;
	this.SetText(date == null ? "" : aspxFormatDate(date, this.editFormatString));
	if(date != null) this.SetVisibleDate(date);
	this.RenderDays();
	this.SelectedDateChanged.FireEvent(this, { date: date });
	this.OnDateSelected();
	if(this.autoPostBack)
		aspxPostBack(this.uniqueName, "");
};
ASPxClientDateEditBase.prototype.OnDateSelected = function() {
};
ASPxClientDateEditBase.prototype.SetVisibleDate = function(date) {
	var monthChanged = date.getMonth() != this.visibleDate.getMonth() || date.getFullYear() != this.visibleDate.getFullYear();
	this.visibleDate = new Date(date.getFullYear(), date.getMonth(), 1);
	var field = _aspxGetElementById(this.name + "VisibleDate");
	if(_isExists(field)) field.value = aspxFormatDate(this.visibleDate, this.editFormatString);
	if(monthChanged) {
		this.RenderDays();
		this.VisibleMonthChanged.FireEvent(this, { date: this.visibleDate });
	}
};
ASPxClientDateEditBase.prototype.ShiftVisibleDate = function(months) {
	var date = new Date(this.visibleDate.getFullYear(), this.visibleDate.getMonth() + months, 1);
	this.SetVisibleDate(date);
};
ASPxClientDateEditBase.prototype.IsSameDay = function(a, b) {
	return a != null && b != null && a.getFullYear() == b.getFullYear() && a.getMonth() == b.getMonth() && a.getDate() == b.getDate();
};
// Draws the weeks of the visible month (the server sends the calendar without them): from the week
// holding the 1st up to the week holding the month's last day, each day styled as a day of the month,
// of another month or the selected day.
ASPxClientDateEditBase.prototype.RenderDays = function() {
	var weeks = _aspxGetElementById(this.name + "Weeks");
	if(!_isExists(weeks)) return;
	for(var r = weeks.rows.length - 1; r >= 0; r--)
		if(weeks.rows[r].id == this.name + "Week") weeks.deleteRow(r);
	var end = _aspxGetElementById(this.name + "WeeksEnd");
	var first = this.GetFirstVisibleDate();
	var month = this.visibleDate.getMonth();
	var lastDay = new Date(this.visibleDate.getFullYear(), month + 1, 0);
	var index = 0;
	for(var w = 0; w < 6; w++) {
		var week = document.createElement("TR");
		week.id = this.name + "Week";
		weeks.insertBefore(week, _isExists(end) ? end : null);
		for(var d = 0; d < 7; d++, index++) {
			var date = new Date(first.getFullYear(), first.getMonth(), first.getDate() + index);
			var cell = document.createElement("TD");
			cell.id = this.name + "Day" + index;
			cell.setAttribute("width", "3000");
			cell.setAttribute("onclick", "OnDEDayClick(\"" + this.name + "\", " + index + ")");
			this.dayStyle.Apply(cell);
			if(date.getMonth() != month) this.otherMonthDayStyle.Apply(cell);
			if(this.IsSameDay(date, this.selectedDate)) this.selectedStyle.Apply(cell);
			cell.appendChild(document.createTextNode(String(date.getDate())));
			week.appendChild(cell);
		}
		if(date >= lastDay) break;
	}
	var title = _aspxGetElementById(this.name + "Month");
	if(_isExists(title)) {
		var info = aspxGetDateFormatInfo();
		title.innerHTML = "";
		title.appendChild(document.createTextNode(info.MonthNames[month] + (this.showYear ? " " + this.visibleDate.getFullYear() : "")));
	}
};
ASPxClientDateEditBase.prototype.Initialize = function() {
	ASPxClientEditorBase.prototype.Initialize.call(this);
	this.RenderDays();
};
ASPxClientDateEditBase.prototype.OnDayClick = function(index) {
	if(!this.IsEditable()) return;
	var first = this.GetFirstVisibleDate();
	this.SelectDate(new Date(first.getFullYear(), first.getMonth(), first.getDate() + index));
};
function ASPxClientCalendar(name, dataControllerName, fieldIndex) {
	ASPxClientDateEditBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientCalendar, ASPxClientDateEditBase);

function ASPxClientDateEdit(name, dataControllerName, fieldIndex) {
	ASPxClientDateEditBase.call(this, name, dataControllerName, fieldIndex);
	this.textModeInput = true;
	this.dateOnError = "Null";
	_aspxCreateEvents(this, ["DropDown", "CloseUp", "ParseDate"]);
}
_aspxInherit(ASPxClientDateEdit, ASPxClientDateEditBase);
// The date typed into the input, or the selected one when the text is no date.
ASPxClientDateEdit.prototype.GetTypedDate = function() {
	var args = { text: this.GetText(), date: null, handled: false };
	this.ParseDate.FireEvent(this, args);
	if(args.handled) return args.date;
	if(_aspxTrim(args.text) == "") return null;
	var date = aspxParseDate(args.text, this.editFormatString);
	if(date != null) return date;
	if(this.dateOnError == "Today") return new Date();
	return this.selectedDate;
};
ASPxClientDateEdit.prototype.OnDropDown = function() {
	var date = this.GetTypedDate();
	this.selectedDate = date;
	if(date != null) this.SetVisibleDate(date);
	this.RenderDays();
	this.DropDown.FireEvent(this, {});
};
ASPxClientDateEdit.prototype.OnDateSelected = function() {
	aspxHideLookAndFeelPopup(this.name + "Popup");
};
ASPxClientDateEdit.prototype.RaiseValueChanged = function() {
	this.selectedDate = this.GetTypedDate();
	this.SelectedDateChanged.FireEvent(this, { date: this.selectedDate });
};

function _aspxGetDateEditor(name) {
	return aspxGetControl(name);
}
function OnDEDayClick(name, index) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null) editor.OnDayClick(index);
}
function OnDEShiftMonth(name, offset) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null) editor.ShiftVisibleDate(offset);
}
function OnDEShiftYear(name, offset) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null) editor.ShiftVisibleDate(12 * offset);
}
function OnDETodayClick(name) {
	var editor = _aspxGetDateEditor(name);
	if(editor == null || !editor.IsEditable()) return;
	var now = new Date();
	editor.SelectDate(new Date(now.getFullYear(), now.getMonth(), now.getDate()));
}
function OnDEClearClick(name) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null && editor.IsEditable() && editor.allowNull) editor.SelectDate(null);
}
function OnDEDropDown(name) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null) editor.OnDropDown();
}
function OnDECloseUp(name) {
	var editor = _aspxGetDateEditor(name);
	if(editor != null) editor.CloseUp.FireEvent(editor, {});
}
