/*
 * Enumerations for the data controls cover navigator buttons, image formats, look-and-feel kinds,
 * editor types, parse-error handling and style filters. The second namespace holds the internal
 * render-style and serializer kinds. Several enums are used as array indexes or sent as integers,
 * so the position of each member matters.
 */
namespace DevExpress.Web.ASPxDataControls {
	// the order indexes the arrays of BarButtonItem
	public enum BarButtonType {
		MoveFirst, MovePrevPage, MovePrev, ChangePageSize, MoveNext, MoveNextPage, MoveLast, PageIndexes, GoToPage, SelectPage,
		InsertRow, AppendRow, EditRow, DeleteRow, Refresh, Post, Cancel, Search, Custom
	}
	// the order indexes ASPxBinaryImage's contentTypeString
	public enum BinaryImageContentType {
		/// <summary>
		/// The values run from Jpeg = 0 to Png = 3.
		/// </summary>
		Jpeg, Bmp, Gif, Png
	}
	// sent to the client as an int; 0 means not set
	public enum LookAndFeelKind {
		/// <summary>
		/// The values after Default run from Style3D = 1 to Standard = 6. Inserting a member in the
		/// middle changes the integers sent for the later ones.
		/// </summary>
		Default = 0, Style3D, Flat, HotFlat, UltraFlat, Office2003, Standard
	}
	public enum BooleanEx {
		Default, True, False, Unknown, Auto
	}
	public enum SortingOrder {
		None, Ascending, Descending
	}
	public enum PartialSearchMode {
		/// <summary>
		/// ByStart is an alias with the same value as BeginsWith (1), and None is an alias for Off
		/// (0). A switch cannot list both names of a pair, and ToString may print either name.
		/// </summary>
		Off, BeginsWith, ByStart = BeginsWith, None = Off
	}
	public enum ProcessingMode {
		Server, Client, Intermediate
	}
	// the order indexes EditorTypeManager's editorPropertiesTypes
	public enum EditorType {
		/// <summary>
		/// Default is 0 and None is 17, the last member. Each member's position is its index, so
		/// new members must not shift the existing ones.
		/// </summary>
		Default, ButtonEdit, BinaryImage, Calendar, CheckBox, DateEdit, DropDownList, HyperLink, Image, Label, ListBox, Lookup,
		Memo, RadioButtonList, SpinEdit, TextBox, Custom, None
	}
	public enum BrowserType {
		Unknown, IE4, IE6, Netscape4, Netscape6, Netscape7, Mozilla, Opera, Safari, Firefox
	}
	public enum TextMode {
		Text, Password
	}
	public enum DateOnError {
		Undo, Null, Today
	}
	public enum NumberOnError {
		Undo, Null, Zero
	}
	public enum ProcessExistingColumns {
		/// <summary>
		/// Clear is an alias with the same value as Remove (0), so code testing for Remove also
		/// matches Clear.
		/// </summary>
		Remove, Skip, Cancel, Clear = Remove
	}
	public enum CompareRowsAction {
		Sorting, Group
	}
	public enum DropDownListStyle {
		DropDownList, DropDown
	}
	public enum LookAndFeelStyleKind {
		Button, Editor, Lable, Popup, Calendar, CalendarElement, CalendarSelectedElement, Panel, Title, DataItem, DataCell,
		GroupItem, Preview, Footer, FooterCell, DraggedElement, SearchItem, SearchEditor, StatusSection, ScrollBarButton
	}
	// the order indexes LookAndFeelStyleFilterManager's filterDefaultClass
	public enum LookAndFeelStyleFilterType {
		Gradient, Alpha, Shadow, Blur, Glow
	}
	// the value is the Style argument of the Alpha filter
	public enum LookAndFeelStyleFilterAlphaStyle {
		Uniform = 0, Linear = 1
	}
	// the value is the GradientType argument of the Gradient filter
	public enum LookAndFeelStyleFilterGradientMode {
		/// <summary>
		/// Vertical, with the value 0, is the only defined member.
		/// </summary>
		Vertical = 0
	}
}
namespace DevExpress.Web.ASPxDataControls.Internal {
	public enum SerializerType {
		Layouts, Themes, Regular
	}
	public enum LookAndFeelButtonRenderStyle {
		Td, TdWithMargin, Table, None, Standard, Office, CSSJoinImage
	}
	public enum LookAndFeelEditorRenderStyle {
		Table, Input, Search
	}
	public enum LookAndFeelLabelRenderStyle {
		Td, Table, Standard
	}
	public enum LookAndFeelScrollBarRenderStyle {
		Td, Table, UltraFlat
	}
	public enum LookAndFeelScrollBarOrientation {
		Horizontal, Vertical
	}
	public enum LookAndFeelEditorFocusedElement {
		Td, Input
	}
	public enum LookAndFeelButtonType {
		Button, ScrollBarButton, StandaloneButton
	}
}
