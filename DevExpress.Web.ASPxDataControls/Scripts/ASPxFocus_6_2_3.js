// Keeps which control has the focus, and gives the focus back on load to the control the server marked
// as focused.
var __aspxFocusedControlName = "";
function aspxSetFocusedControl(name, focused) {
	if(focused)
		__aspxFocusedControlName = name;
	else if(__aspxFocusedControlName == name)
		__aspxFocusedControlName = "";
}
function aspxGetFocusedControlName() {
	return __aspxFocusedControlName;
}
function _aspxFocusElement(element) {
	if(_isExists(element) && typeof(element.focus) != "undefined" && !element.disabled) {
		try { element.focus(); } catch(e) { }
	}
}
