// Look-and-feel buttons: under the mouse they take their hot-track style (<register id>HS) and image,
// while pressed their pressed style (<register id>PS) and image; a repeating button (the spin buttons)
// repeats its click while it is held down.
var __aspxPressedButton = null;
var __aspxRepeatTimer = null;
function _aspxApplyButtonState(element, styleName, imageUrl) {
	_aspxSaveElementStyle(element);
	var images = element.getElementsByTagName("IMG");
	if(images.length > 0 && !_isExists(images[0].aspxSavedSrc)) images[0].aspxSavedSrc = images[0].src;
	_aspxRestoreElementStyle(element);
	var style = GetLookAndFeelStyleCollection().Get(styleName);
	if(style != null) style.Apply(element);
	if(images.length > 0) images[0].src = imageUrl != "" ? imageUrl : images[0].aspxSavedSrc;
}
function _aspxStopRepeating() {
	if(__aspxRepeatTimer != null) {
		window.clearInterval(__aspxRepeatTimer);
		window.clearTimeout(__aspxRepeatTimer);
		__aspxRepeatTimer = null;
	}
}
function OnLFBMouseOver(element, lookAndFeel, useHotTrackStyle, registerID, imageUrl) {
	if(element.disabled || registerID == "") return;
	if(__aspxPressedButton != null && __aspxPressedButton != element) return;
	_aspxApplyButtonState(element, registerID + (__aspxPressedButton == element ? "PS" : "HS"), imageUrl);
	element.aspxRegisterID = registerID;
}
function OnLFBMouseOut(element) {
	_aspxStopRepeating();
	var images = element.getElementsByTagName("IMG");
	_aspxRestoreElementStyle(element);
	if(images.length > 0 && _isExists(images[0].aspxSavedSrc)) images[0].src = images[0].aspxSavedSrc;
}
function OnLFBMouseDown(element, lookAndFeel, usePressedStyle, registerID, imageUrl, repeating) {
	if(element.disabled) return;
	__aspxPressedButton = element;
	if(registerID != "") _aspxApplyButtonState(element, registerID + "PS", imageUrl);
	_aspxStopRepeating();
	if(repeating && typeof(element.onclick) == "function") {
		__aspxRepeatTimer = window.setTimeout(function() {
			__aspxRepeatTimer = window.setInterval(function() { element.onclick(); }, 100);
		}, 500);
	}
}
_aspxAttachEvent(document, "mouseup", function() {
	_aspxStopRepeating();
	var element = __aspxPressedButton;
	__aspxPressedButton = null;
	if(element != null) OnLFBMouseOut(element);
});
