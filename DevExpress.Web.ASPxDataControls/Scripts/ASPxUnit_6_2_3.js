// A size as the server writes it: new ASPxClientUnit(value, "px").
function ASPxClientUnit(value, type) {
	this.value = value;
	this.type = type;
}
ASPxClientUnit.prototype.IsEmpty = function() {
	return this.type == "";
};
ASPxClientUnit.prototype.ToString = function() {
	return this.IsEmpty() ? "" : this.value + this.type;
};
ASPxClientUnit.prototype.toString = ASPxClientUnit.prototype.ToString;
