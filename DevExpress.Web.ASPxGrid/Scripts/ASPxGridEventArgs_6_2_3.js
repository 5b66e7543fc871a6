// Event arguments used only in client processing mode, where the browser changes the page size.
function ASPxGridPageSizeEventArgs(pageSize) {
	ASPxGridEventArgs.call(this);
	this.pageSize = pageSize;
}
