// A style as the start-up scripts fill it (style.cssClass, style.attributes["color"] = ...), applied to
// an element and taken off again.
function ASPxClientStyle() {
	this.cssClass = "";
	this.attributes = {};
}
ASPxClientStyle.prototype.IsEmpty = function() {
	for(var name in this.attributes) return false;
	return this.cssClass == "";
};
ASPxClientStyle.prototype.Apply = function(element) {
	if(this.cssClass != "") element.className = this.cssClass;
	for(var name in this.attributes) {
		var value = this.attributes[name];
		if(name == "filter") continue;
		try { element.style[name] = /^(width|height|borderWidth|fontSize)$/.test(name) && /^[0-9.]+$/.test(value) ? value + "px" : value; } catch(e) { }
	}
};
function _aspxSaveElementStyle(element) {
	if(!_isExists(element.aspxSavedStyle))
		element.aspxSavedStyle = { className: element.className, cssText: element.style.cssText };
}
function _aspxRestoreElementStyle(element) {
	if(_isExists(element.aspxSavedStyle)) {
		element.className = element.aspxSavedStyle.className;
		element.style.cssText = element.aspxSavedStyle.cssText;
	}
}
