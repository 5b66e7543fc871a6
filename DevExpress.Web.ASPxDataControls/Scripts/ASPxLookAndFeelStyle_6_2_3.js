// Look-and-feel styles: named styles that the start-up scripts create (new ASPxLookAndFeelStyle(name))
// and the page-wide defaults of the look-and-feel controller (GetLookAndFeelStyleCollection()).
function ASPxLookAndFeelStyleCollection() {
	this.styles = {};
	this.defaultKind = 0;
	this.defaultButtonStyle = new ASPxLookAndFeelStyle("");
	this.defaultButtonHotTrackStyle = new ASPxLookAndFeelStyle("");
	this.defaultButtonPressedStyle = new ASPxLookAndFeelStyle("");
	this.defaultEditorStyle = new ASPxLookAndFeelStyle("");
	this.defaultLabelStyle = new ASPxLookAndFeelStyle("");
	this.defaultPopupStyle = new ASPxLookAndFeelStyle("");
	this.defaultScrollBarButtonStyle = new ASPxLookAndFeelStyle("");
	this.defaultScrollBarButtonHotTrackStyle = new ASPxLookAndFeelStyle("");
	this.defaultScrollBarButtonPressedStyle = new ASPxLookAndFeelStyle("");
}
ASPxLookAndFeelStyleCollection.prototype.Get = function(name) {
	var style = this.styles[name];
	return _isExists(style) ? style : null;
};
var __aspxLookAndFeelStyles = null;
function GetLookAndFeelStyleCollection() {
	if(__aspxLookAndFeelStyles == null)
		__aspxLookAndFeelStyles = new ASPxLookAndFeelStyleCollection();
	return __aspxLookAndFeelStyles;
}
function ASPxLookAndFeelStyle(name) {
	ASPxClientStyle.call(this);
	this.name = name;
	this.endEllipsis = true;
	this.fixedWidth = false;
	this.fixedHeight = false;
	this.useHotTrackStyle = null;
	this.usePressedStyle = null;
	if(name != "") GetLookAndFeelStyleCollection().styles[name] = this;
}
_aspxInherit(ASPxLookAndFeelStyle, ASPxClientStyle);
// A control's look and feel: its kind and whether its buttons track the mouse and show pressing.
function ASPxLookAndFeel(kind, useHotTrackStyle, usePressedStyle) {
	this.kind = kind;
	this.useHotTrackStyle = useHotTrackStyle;
	this.usePressedStyle = usePressedStyle;
}
