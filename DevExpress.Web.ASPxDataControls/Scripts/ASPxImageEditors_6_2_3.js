// Image editors: the image and the binary image (its picture is served by the page itself).
function ASPxClientImageBase(name, dataControllerName, fieldIndex) {
	ASPxClientEditorBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientImageBase, ASPxClientEditorBase);
ASPxClientImageBase.prototype.GetImageElement = function() {
	var element = _aspxGetElementById(this.name);
	if(_isExists(element) && element.tagName != "IMG") {
		var images = element.getElementsByTagName("IMG");
		element = images.length > 0 ? images[0] : null;
	}
	return element;
};
ASPxClientImageBase.prototype.GetValue = function() {
	var image = this.GetImageElement();
	return _isExists(image) ? image.src : "";
};

function ASPxClientImage(name, dataControllerName, fieldIndex) {
	ASPxClientImageBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientImage, ASPxClientImageBase);

function ASPxClientBinaryImage(name, dataControllerName, fieldIndex) {
	ASPxClientImageBase.call(this, name, dataControllerName, fieldIndex);
}
_aspxInherit(ASPxClientBinaryImage, ASPxClientImageBase);
