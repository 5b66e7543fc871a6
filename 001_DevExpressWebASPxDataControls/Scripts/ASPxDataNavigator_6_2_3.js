// The navigator bound to a data controller in client-side mode: the start-up script lists its bar items
// and status sections; its buttons post their commands as the core navigator does.
function ASPxClientDataNavigator(name, dataControllerName, navigatableName) {
	ASPxDataNavigatorCore.call(this, name, dataControllerName, navigatableName);
	this.barItems = [];
	this.statusSections = [];
	this.totalWidth = null;
	this.fixedWidth = null;
	_aspxCreateEvents(this, ["CustomRenderButton", "CustomRenderPageIndexButton", "CustomRenderStatusSection", "BindStatusSection"]);
}
_aspxInherit(ASPxClientDataNavigator, ASPxDataNavigatorCore);
ASPxClientDataNavigator.prototype.AddBarItem = function(buttonType, name, index, id, visible) {
	this.barItems[index] = { buttonType: buttonType, name: name, index: index, id: id, visible: visible };
};
ASPxClientDataNavigator.prototype.AddBarStatusSection = function(sectionType, name, index, id, visible, fixedWidth) {
	this.statusSections[index] = { sectionType: sectionType, name: name, index: index, id: id, visible: visible, fixedWidth: fixedWidth };
};
ASPxClientDataNavigator.prototype.DoCommand = function(itemIndex, argument) {
	var item = this.barItems[itemIndex];
	var args = { itemIndex: itemIndex, buttonType: _isExists(item) ? item.buttonType : "", name: _isExists(item) ? item.name : "", processOnServer: true };
	this.ButtonClick.FireEvent(this, args);
	if(args.processOnServer)
		aspxPostBack(this.name, "CLICK#" + itemIndex + (_isExists(argument) ? "#" + argument : ""));
};
