// The page's client objects, looked up by the name (UniqueID) the markup handlers pass. When the page
// has loaded, each object's Init event is fired.
function ASPxClientControlCollection() {
	this.items = {};
	this.list = [];
	var collection = this;
	_aspxAttachEvent(window, "load", function() { collection.Initialize(); });
}
ASPxClientControlCollection.prototype.Add = function(obj) {
	this.items[obj.name] = obj;
	this.list.push(obj);
};
ASPxClientControlCollection.prototype.Get = function(name) {
	var obj = this.items[name];
	return _isExists(obj) ? obj : null;
};
ASPxClientControlCollection.prototype.Initialize = function() {
	for(var i = 0; i < this.list.length; i++) {
		var obj = this.list[i];
		if(_isExists(obj.Initialize)) obj.Initialize();
		if(_isExists(obj.Init)) obj.Init.FireEvent(obj, {});
	}
};
var __aspxControls = null;
function aspxGetControlCollection() {
	if(__aspxControls == null)
		__aspxControls = new ASPxClientControlCollection();
	return __aspxControls;
}
function aspxGetControl(name) {
	return aspxGetControlCollection().Get(name);
}
