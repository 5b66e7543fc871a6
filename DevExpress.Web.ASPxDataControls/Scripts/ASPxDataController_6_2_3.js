// The data controller in client-side mode: the start-up script hands it the columns, the rows and the
// focused row; bound editors and the navigator find it by name.
function ASPxClientDataController(name) {
	this.name = name;
	this.columns = [];
	this.rows = [];
	this.keyFieldIndex = -1;
	this.focusedIndex = -1;
	this.dataMode = "Browse";
	this.statusText = "Ok";
	this.allowInsert = true;
	this.allowAppend = true;
	this.allowEdit = true;
	this.allowDelete = true;
	this.autoEdit = true;
	this.readOnly = false;
	_aspxCreateEvents(this, ["BeforeNewRow", "AfterNewRow", "BeforeStartEdit", "AfterStartEdit", "BeforeUpdate", "AfterUpdate",
		"BeforeCancel", "AfterCancel", "BeforeDelete", "AfterDelete", "ValidateValue", "FocusedChanging", "FocusedChanged", "AfterSearch"]);
	aspxGetControlCollection().Add(this);
}
ASPxClientDataController.prototype.AddColumn = function(column) {
	column.index = this.columns.length;
	this.columns.push(column);
};
ASPxClientDataController.prototype.AddRecord = function(values) {
	this.rows.push({ values: values, isNewRow: false, valuesChanged: null });
};
ASPxClientDataController.prototype.SetDataModeInternal = function(mode) {
	this.dataMode = mode;
};
ASPxClientDataController.prototype.SetFocusedIndexInternal = function(index) {
	this.focusedIndex = index;
};
ASPxClientDataController.prototype.GetFocusedRow = function() {
	return this.focusedIndex > -1 && this.focusedIndex < this.rows.length ? this.rows[this.focusedIndex] : null;
};
ASPxClientDataController.prototype.GetValue = function(fieldIndex) {
	var row = this.GetFocusedRow();
	return row != null ? row.values[fieldIndex] : null;
};
// A new row is edited in the browser: the editors bound to this controller start from its (empty) values.
ASPxClientDataController.prototype.Initialize = function() {
	var row = this.GetFocusedRow();
	if(row == null || !row.isNewRow) return;
	var list = aspxGetControlCollection().list;
	for(var i = 0; i < list.length; i++)
		if(list[i].dataControllerName == this.name && list[i].fieldIndex > -1 && _isExists(list[i].SetValue) && this.columns[list[i].fieldIndex].typeName != "Byte[]")
			list[i].SetValue(row.values[list[i].fieldIndex]);
};
function ASPxClientDataControllerColumn(dataController, name, typeName) {
	this.dataController = dataController;
	this.name = name;
	this.typeName = typeName;
	this.index = -1;
	this.readOnly = false;
	this.autoInc = false;
	this.allowNull = true;
	this.unique = false;
	this.maxLength = -1;
}
