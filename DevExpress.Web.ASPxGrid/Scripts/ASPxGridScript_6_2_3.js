// Page-level part of the grid's client script: the delimiters, the registry of grid objects,
// the post-back helper and the handlers named in the grid's rendered markup.
var argsDlmtr = "#";
var idDlmtr = "~";
var aspxGrids = {};

function ASPxGridGetByID(id) {
	return aspxGrids[id] || null;
}
function ASPxGridEvt(e) {
	return e || window.event;
}
function ASPxGridSrc(e) {
	e = ASPxGridEvt(e);
	return e ? (e.target || e.srcElement) : null;
}
function ASPxGridStop(e) {
	e = ASPxGridEvt(e);
	if(!e) return;
	if(e.stopPropagation) e.stopPropagation();
	e.cancelBubble = true;
}
// Walks up from el to the nearest element whose id contains "~<kind>~" (kind: DR, ER, CR, CH, GH, EB, GB, UB, SB ...).
function ASPxGridFindElement(el, kinds) {
	while(el && el.nodeType == 1) {
		if(el.id) {
			var parts = el.id.split(idDlmtr);
			if(parts.length > 2 && aspxGrids[parts[0]])
				for(var i = 0; i < kinds.length; i++)
					if(parts[1] == kinds[i]) return el;
		}
		el = el.parentNode;
	}
	return null;
}
function ASPxGridFromElement(el) {
	return el ? ASPxGridGetByID(el.id.split(idDlmtr)[0]) : null;
}
function ASPxGridFromAncestor(el) {
	for(; el && el.nodeType == 1; el = el.parentNode)
		if(el.id && aspxGrids[el.id.split(idDlmtr)[0]]) return aspxGrids[el.id.split(idDlmtr)[0]];
	return null;
}
// The index of the grid column (the server's internal column index) a data cell belongs to.
function ASPxGridCellIndex(el, tr) {
	while(el && el != tr) {
		if(el.tagName == "TD" && el.parentNode == tr) return el.id != "" && !isNaN(el.id) ? parseInt(el.id, 10) : -1;
		el = el.parentNode;
	}
	return -1;
}
function ASPxGridSetHidden(name, value) {
	_aspxSetHiddenField(_aspxGetForm(), name, value);
}
// The server reads the modifier keys of the click that caused a post-back from these fields.
function ASPxGridSetKeyState(e) {
	e = ASPxGridEvt(e);
	ASPxGridSetHidden("__shiftPressed", e && e.shiftKey ? "true" : "false");
	ASPxGridSetHidden("__ctrlPressed", e && e.ctrlKey ? "true" : "false");
	ASPxGridSetHidden("__altPressed", e && e.altKey ? "true" : "false");
}
function OnTRCl(e) {
	var src = ASPxGridSrc(e);
	var tr = ASPxGridFindElement(src, ["DR", "ER", "CR"]);
	var grid = ASPxGridFromElement(tr);
	if(grid != null) grid.OnRowClick(tr, ASPxGridCellIndex(src, tr), ASPxGridEvt(e));
}
function OnTRDblCl(e) {
	var src = ASPxGridSrc(e);
	var tr = ASPxGridFindElement(src, ["DR", "ER", "CR"]);
	var grid = ASPxGridFromElement(tr);
	if(grid != null) grid.OnRowDblClick(tr, ASPxGridCellIndex(src, tr), ASPxGridEvt(e));
}
function OnTRSS(e) {
	var src = ASPxGridSrc(e);
	var tag = src && src.tagName ? src.tagName : "";
	return tag == "INPUT" || tag == "TEXTAREA" || tag == "SELECT";
}
function OnEBCl(e) {
	var cell = ASPxGridFindElement(ASPxGridSrc(e), ["EB"]);
	var grid = ASPxGridFromElement(cell);
	ASPxGridStop(e);
	if(grid != null) grid.OnExpandButtonClick(cell.id, ASPxGridEvt(e));
}
function OnGBCl(e) {
	var cell = ASPxGridFindElement(ASPxGridSrc(e), ["GB", "UB"]);
	var grid = ASPxGridFromElement(cell);
	ASPxGridStop(e);
	if(grid != null) {
		var parts = cell.id.split(idDlmtr);
		grid.OnGroupingButtonClick(parseInt(parts[2], 10), parts[1] == "GB", ASPxGridEvt(e));
	}
}
function OnHMDown(e) {
	var src = ASPxGridSrc(e);
	if(ASPxGridFindElement(src, ["GB", "UB"]) != null) return true;
	var cell = ASPxGridFindElement(src, ["CH", "GH"]);
	var grid = ASPxGridFromElement(cell);
	if(grid == null) return true;
	grid.OnHeaderMouseDown(cell, ASPxGridEvt(e));
	return false;
}
function OnHMMove(e) {
	var cell = ASPxGridFindElement(ASPxGridSrc(e), ["CH"]);
	var grid = ASPxGridFromElement(cell);
	if(grid != null) grid.OnHeaderMouseMove(cell, ASPxGridEvt(e));
	return true;
}
function OnGMouseUp(e, id) {
	var grid = ASPxGridGetByID(id);
	if(grid != null) grid.OnMouseUp(ASPxGridEvt(e));
}
function OnGFocus(id) {
	var grid = ASPxGridGetByID(id);
	if(grid != null) grid.OnFocus();
}
function OnGLostFocus(id) {
	var grid = ASPxGridGetByID(id);
	if(grid != null) grid.OnLostFocus();
}
function OnGResize(id) {
}
function ASPxGridSaveScroll(id, el) {
	if(el && el.scrollTop != null) {
		ASPxGridSetHidden(id + "ScrollTop", el.scrollTop);
		ASPxGridSetHidden(id + "ScrollLeft", el.scrollLeft);
	}
}
function OnScroll(id) {
	ASPxGridSaveScroll(id, ASPxGridSrc(window.event));
}
function AfterScroll(id) {
	ASPxGridSaveScroll(id, ASPxGridSrc(window.event));
}
function OnRBCl(e, button) {
	var tr = ASPxGridFindElement(ASPxGridSrc(e), ["DR", "ER", "CR"]);
	var grid = tr != null ? ASPxGridFromElement(tr) : ASPxGridFromAncestor(ASPxGridSrc(e));
	ASPxGridStop(e);
	if(grid != null) grid.OnRowButtonClick(tr, button, ASPxGridEvt(e));
}
function OnRBMoveToCl(e) {
	var tr = ASPxGridFindElement(ASPxGridSrc(e), ["DR", "ER", "CR"]);
	var grid = ASPxGridFromElement(tr);
	ASPxGridStop(e);
	if(grid != null) grid.OnRowClick(tr, -1, ASPxGridEvt(e));
}
function OnSBCl(e) {
	var btn = ASPxGridFindElement(ASPxGridSrc(e), ["SB"]);
	var grid = ASPxGridFromElement(btn);
	if(grid == null) return;
	var parts = btn.id.split(idDlmtr);
	var input = document.getElementById(parts[0] + idDlmtr + "SE" + idDlmtr + parts[2]);
	grid.OnSearchButtonClick(parseInt(parts[2], 10), input != null ? input.value : "", ASPxGridEvt(e));
}
function OnSEFocus(e) {
	var input = ASPxGridSrc(e);
	if(input && !input.aspxGridKeys) {
		input.aspxGridKeys = true;
		input.onkeydown = function(ev) {
			ev = ASPxGridEvt(ev);
			if(ev.keyCode != 13) return true;
			var parts = input.id.split(idDlmtr);
			var grid = ASPxGridGetByID(parts[0]);
			if(grid != null) grid.OnSearchButtonClick(parseInt(parts[2], 10), input.value, ev);
			return false;
		};
	}
}
function OnSEBlur(e) {
}
