// Look-and-feel editors (the input framed with its buttons): the item image beside the text is shown
// once loaded; the frame follows the size of its cell.
function OnLFEditorImageLoad(image) {
	image.style.visibility = "visible";
}
function OnLFEditorResize(cell) {
	var inputs = cell.getElementsByTagName("INPUT");
	for(var i = 0; i < inputs.length; i++)
		if(inputs[i].type != "hidden") inputs[i].style.width = "100%";
}
