// Shared helpers of the client scripts: element look-up, inheritance and posting back to the server.
function _isExists(obj) {
	return (typeof(obj) != "undefined") && (obj != null);
}
function _aspxGetElementById(id) {
	return document.getElementById(id);
}
function _aspxInherit(childClass, baseClass) {
	var proto = function() {};
	proto.prototype = baseClass.prototype;
	childClass.prototype = new proto();
	childClass.prototype.constructor = childClass;
	childClass.base = baseClass;
}
function _aspxGetForm() {
	if(typeof(_getServerForm) == "function") {
		var form = _getServerForm();
		if(_isExists(form)) return form;
	}
	return document.forms[0];
}
// Posts the form back with the given event target (a control's UniqueID) and argument, the way
// __doPostBack does; the hidden fields are added when the page has no __doPostBack of its own.
function aspxPostBack(eventTarget, eventArgument) {
	if(typeof(__doPostBack) == "function") {
		__doPostBack(eventTarget, eventArgument);
		return;
	}
	var form = _aspxGetForm();
	_aspxSetHiddenField(form, "__EVENTTARGET", eventTarget);
	_aspxSetHiddenField(form, "__EVENTARGUMENT", eventArgument);
	if(typeof(form.onsubmit) != "function" || form.onsubmit() != false)
		form.submit();
}
function _aspxSetHiddenField(form, name, value) {
	var field = form.elements[name];
	if(!_isExists(field)) {
		field = document.createElement("INPUT");
		field.type = "hidden";
		field.name = name;
		field.id = name;
		form.appendChild(field);
	}
	field.value = value;
}
function _aspxTrim(str) {
	return String(str).replace(/^\s+|\s+$/g, "");
}
// Buttons and images drawn by the controls are not dragged or text-selected.
function OnDS(element) {
	return false;
}
function OnSS(evt) {
	return false;
}
