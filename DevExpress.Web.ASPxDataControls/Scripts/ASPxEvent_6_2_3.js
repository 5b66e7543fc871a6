// Client events: the start-up scripts add handlers with obj.EventName.AddHandler(function).
function ASPxClientEvent() {
	this.handlers = [];
}
ASPxClientEvent.prototype.AddHandler = function(handler) {
	if(typeof(handler) == "function" && _aspxArrayIndexOf(this.handlers, handler) < 0)
		this.handlers.push(handler);
};
ASPxClientEvent.prototype.RemoveHandler = function(handler) {
	_aspxArrayRemove(this.handlers, handler);
};
ASPxClientEvent.prototype.IsEmpty = function() {
	return this.handlers.length == 0;
};
ASPxClientEvent.prototype.FireEvent = function(sender, args) {
	for(var i = 0; i < this.handlers.length; i++)
		this.handlers[i](sender, args);
};
function _aspxCreateEvents(obj, names) {
	for(var i = 0; i < names.length; i++)
		obj[names[i]] = new ASPxClientEvent();
}
function _aspxAttachEvent(element, name, handler) {
	if(element.addEventListener)
		element.addEventListener(name, handler, false);
	else
		element.attachEvent("on" + name, handler);
}
