// The grid's html render in server processing mode: the rows come rendered from the server, and the
// browser only paints the focused and selected rows and swaps expand button images.
function ASPxGridStyle() {
	this.cssClass = "";
	this.attributes = [];
}
ASPxGridStyle.prototype.AddAttributes = function(attributes) {
	for(var i = 0; i < attributes.length; i++)
		this.attributes.push(attributes[i]);
};
ASPxGridStyle.prototype.ApplyTo = function(el) {
	if(this.cssClass != "") el.className = this.cssClass;
	for(var i = 0; i < this.attributes.length; i++)
		el.style[this.attributes[i][0]] = this.attributes[i][1];
};
function ASPxGridImages(images) {
	this.images = images;
}
function ASPxGridToolTips(toolTips) {
	this.toolTips = toolTips;
}

function ASPxGridHtmlRenderCore(grid) {
	this.grid = grid;
	this.selectedForeColor = "HighlightText";
	this.selectedBackColor = "Highlight";
	this.imgEBExpand = "";
	this.imgEBCollapse = "";
	this.showGridTable = true;
	this.showItemsTable = false;
	this.showRowsTable = false;
	this.showTitle = false;
	this.showGroupPanel = true;
	this.showHeaders = true;
	this.showFooter = false;
	this.showSearchItem = false;
	this.searchItemPosition = "Top";
	this.statusBarCount = 0;
	this.borderCollapse = true;
	this.showGridLinesBetweenButtons = true;
	this.showVerticalGridLines = true;
	this.instantiateTemplatesInButtons = true;
	this.showFocusedBorder = false;
	this.rowBtnImages = new ASPxGridImages({});
	this.sortingImages = new ASPxGridImages({});
	this.groupingImages = new ASPxGridImages({});
	this.expandImages = new ASPxGridImages({});
	this.rowBtnToolTips = new ASPxGridToolTips({});
}
// Paints a row (and the elements in its cells, whose own classes would hide the row colour) as focused
// or selected, or gives it back its own colours.
ASPxGridHtmlRenderCore.prototype.PaintRow = function(tr, highlighted) {
	if(tr == null) return;
	var elements = [tr];
	var all = tr.getElementsByTagName("*");
	for(var i = 0; i < all.length; i++)
		if(all[i].tagName != "INPUT" && all[i].tagName != "TEXTAREA" && all[i].tagName != "SELECT" && all[i].tagName != "IMG")
			elements.push(all[i]);
	for(var i = 0; i < elements.length; i++) {
		var el = elements[i];
		if(el.aspxSavedColors == null)
			el.aspxSavedColors = [el.style.backgroundColor, el.style.color];
		el.style.backgroundColor = highlighted ? this.selectedBackColor : el.aspxSavedColors[0];
		el.style.color = highlighted ? this.selectedForeColor : el.aspxSavedColors[1];
	}
	if(this.showFocusedBorder)
		tr.style.outline = highlighted ? "1px " + (this.focusedBorderStyle || "dotted").toLowerCase() + " " + (this.focusedBorderColor || "black") : "";
};
ASPxGridHtmlRenderCore.prototype.SetExpandImage = function(cell, expanded) {
	var imgs = cell.getElementsByTagName("IMG");
	var src = expanded ? (this.imgEBCollapse || this.expandImages.images["Collapse"]) : (this.imgEBExpand || this.expandImages.images["Expand"]);
	if(imgs.length > 0 && src) imgs[0].src = src;
	else if(imgs.length == 0) cell.title = expanded ? "-" : "+";
};
// A floating copy of a header cell, shown while the header is dragged.
ASPxGridHtmlRenderCore.prototype.CreateDragElement = function(cell) {
	var div = document.createElement("div");
	div.innerHTML = cell.innerHTML;
	div.style.position = "absolute";
	div.style.zIndex = 100000;
	div.style.opacity = "0.7";
	div.style.border = "1px solid black";
	div.style.background = "buttonface";
	div.style.padding = "2px";
	div.style.cursor = "default";
	div.style.width = cell.offsetWidth + "px";
	div.style.pointerEvents = "none";
	document.body.appendChild(div);
	return div;
};
