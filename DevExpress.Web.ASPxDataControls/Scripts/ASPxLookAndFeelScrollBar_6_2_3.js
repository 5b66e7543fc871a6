// Look-and-feel scroll bars: the buttons scroll the element they serve (scrollableID) by a line or a
// page and raise the scroll bar's events.
function ASPxLookAndFeelScrollBar(registerID) {
	this.registerID = registerID;
	this.scrollableID = "";
	this.horizontal = false;
	this.nativeRender = false;
	this.enabled = true;
	this.margin = 0;
	this.storedPosition = 0;
	this.storePosition = true;
	_aspxCreateEvents(this, ["DecButtonClick", "IncButtonClick", "LargeDecButtonClick", "LargeIncButtonClick", "ThumbMove", "MouseWheel", "Scroll"]);
	__aspxScrollBars[registerID] = this;
}
var __aspxScrollBars = {};
ASPxLookAndFeelScrollBar.prototype.ScrollBy = function(lines, pages, evt) {
	if(!this.enabled) return;
	var scrollable = _aspxGetElementById(this.scrollableID);
	if(_isExists(scrollable)) {
		var page = this.horizontal ? scrollable.clientWidth : scrollable.clientHeight;
		var offset = lines * 16 + pages * page;
		if(this.horizontal) scrollable.scrollLeft += offset; else scrollable.scrollTop += offset;
		this.storedPosition = this.horizontal ? scrollable.scrollLeft : scrollable.scrollTop;
	}
	evt.FireEvent(this, {});
	this.Scroll.FireEvent(this, { position: this.storedPosition });
};
function _aspxGetScrollBar(registerID) {
	var scrollBar = __aspxScrollBars[registerID];
	return _isExists(scrollBar) ? scrollBar : null;
}
function OnLFSBIncButtonClick(id) { var s = _aspxGetScrollBar(id); if(s != null) s.ScrollBy(1, 0, s.IncButtonClick); }
function OnLFSBDecButtonClick(id) { var s = _aspxGetScrollBar(id); if(s != null) s.ScrollBy(-1, 0, s.DecButtonClick); }
function OnLFSBLIncButtonClick(id) { var s = _aspxGetScrollBar(id); if(s != null) s.ScrollBy(0, 1, s.LargeIncButtonClick); }
function OnLFSBLDecButtonClick(id) { var s = _aspxGetScrollBar(id); if(s != null) s.ScrollBy(0, -1, s.LargeDecButtonClick); }
function OnLFSBNativeScroll(id, element) {
	var scrollBar = _aspxGetScrollBar(id);
	if(scrollBar == null) return;
	scrollBar.storedPosition = scrollBar.horizontal ? element.scrollLeft : element.scrollTop;
	scrollBar.Scroll.FireEvent(scrollBar, { position: scrollBar.storedPosition });
}
// The multi-line editor scrolled: the scroll bar keeps its position.
function OnLFSBUpdate(id) {
	var scrollBar = _aspxGetScrollBar(id);
	if(scrollBar == null) return;
	var scrollable = _aspxGetElementById(scrollBar.scrollableID);
	if(_isExists(scrollable)) scrollBar.storedPosition = scrollBar.horizontal ? scrollable.scrollLeft : scrollable.scrollTop;
}
function OnLFScrollBarResize(id) {
}
