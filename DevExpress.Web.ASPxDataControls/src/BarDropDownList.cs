/*
 * Renders a navigator-bar item as a drop-down list whose entries depend on the button type: one
 * entry per page for SelectPage, one per search column for Search, and none otherwise. Settings
 * live in ViewState and are stored only when they differ from their default, so each getter falls
 * back to that default when the slot is null. CreateItemHierarchy builds the cells and controls,
 * PrepareItemHierarchy then styles them, and the GetDropDownList* overrides supply item count,
 * text, value, selection, size and client handler calls. BarDropDownListEditorButton adds a search
 * text editor and a button beside the list, laid out in a nested one-row table.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class BarDropDownList: BarButtonItem {
		[ DefaultValue(""),
		  NotifyParentPropertyAttribute(true),
		  Description("Gets or sets a string specifying the display format for the text displayed within the combobox. ")]
		public string ItemFormatString {
			get 
			{
				// A null slot means the value was never set or was reset to the default.
				object result = ViewState["ItemFormatString"];
				if(result == null) {
					return "";
				}
				else {
					return (string)result;
				}
			}
			set 
			{
				// An empty string is stored as null, so the default is never kept in ViewState.
				if(value != "") {
					ViewState["ItemFormatString"] = value;
				}
				else {
					ViewState["ItemFormatString"] = null;
				}
			}
		}
		[ DefaultValue(typeof(Unit), "250px"),
		  NotifyParentProperty(true),
		  Description("Gets or sets the dropdown list's height.")]
		public Unit ListHeight {
			get 
			{
				object result = ViewState["ListHeight"];
				if(result == null) {
					// Matches the DefaultValue attribute, so designer serialization and the getter
					// agree on 250px.
					return Unit.Parse("250px");
				}
				else {
					return (Unit)result;
				}
			}
			set 
			{
				// Setting exactly 250px clears the slot instead of storing it.
				if(value != Unit.Parse("250px")) {
					ViewState["ListHeight"] = value;
				}
				else {
					ViewState["ListHeight"] = null;
				}
			}
		}
		[ DefaultValue(typeof(Unit), ""),
		  NotifyParentProperty(true),
		  Description("Gets or sets the width of the dropdown list.")]
		public Unit ListWidth {
			get 
			{
				object result = ViewState["ListWidth"];
				if(result == null) {
					return Unit.Empty;
				}
				else {
					return (Unit)result;
				}
			}
			set 
			{
				// Unit.Empty clears the slot, leaving the popup width unset.
				if(value != Unit.Empty) {
					ViewState["ListWidth"] = value;
				}
				else {
					ViewState["ListWidth"] = null;
				}
			}
		}

		/// <summary>
		/// Used when an item is created by reflection, as in Collection.Assign and LoadViewState;
		/// the format string then comes from Assign or ViewState rather than the type default.
		/// </summary>
		public BarDropDownList() {
		}
		/// <summary>
		/// Seeds the format string from the button type, e.g. "Page {0}" for SelectPage; this
		/// differs from "" and so is stored in ViewState.
		/// </summary>
		public BarDropDownList(BarButtonType buttonType): base(buttonType) {
			ItemFormatString = GetDefaultItemFormatString();
		}
		public override void Assign(CollectionItem source) {
			// Non-drop-down sources only get the inherited part copied by base.Assign.
			if(source is BarDropDownList) {
				ItemFormatString = (source as BarDropDownList).ItemFormatString;
				ListHeight = (source as BarDropDownList).ListHeight;
				ListWidth = (source as BarDropDownList).ListWidth;
			}
			base.Assign(source);
		}
		protected internal override void RegisterScript(System.Web.UI.Page page, string path, System.Globalization.CultureInfo culture) {
			// Numeric formatting scripts are registered only for a bar in client-side mode; with
			// no Bar nothing is registered.
			if(Bar != null && Bar.IsClientSideMode()) {
				ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, culture);
			}
		}
		protected internal override string CreateItemStartupScript(string varName) {
			string bsScript = base.CreateItemStartupScript(varName);
			if(Bar.IsClientSideMode()) {
				// Only non-default formats are sent to the client, e.g. varName "nav", Index 3,
				// format "Pg {0}" appends nav.textFormatStrings[3] = "Pg {0}";.
				if(ItemFormatString != GetDefaultItemFormatString()) {
					bsScript += string.Format("{0}.textFormatStrings[{1}] = \"{2}\";", varName, Index, ItemFormatString);
				}
			}
			return bsScript;
		}
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			// The indent cell exists only when HorizontalIndent is set.
			if(!HorizontalIndent.IsEmpty) {
				CreateIndentCell(parentControl, ref fItemIndentCell);
			}
			CreateCell(parentControl, ref fItemCell);
			// Exactly one of fComboBox and fNativeComboBox is created, chosen by the look-and-feel
			// mode.
			if(!IsNativeLookAndFeel()) {
				CreateDropDownList(fItemCell, ref fComboBox);
			}
			else {
				CreateNativeDropDownList(fItemCell, ref fNativeComboBox);
			}
		}
		protected internal override void PrepareItemHierarchy() {
			PrepareCell(fItemCell);
			PrepareIndentCell(fItemIndentCell);
			// Both list fields are passed; CreateItemHierarchy set only one of them.
			PrepareDropDownList(fComboBox);
			PrepareNativeDropDownList(fNativeComboBox);
		}

		/// <summary>
		/// Per-type default format: SelectPage gets "Page {0}", Search gets "{0}" and every other
		/// type gets "".
		/// </summary>
		protected virtual string GetDefaultItemFormatString() {
			if(ButtonType == BarButtonType.SelectPage) {
				return "Page {0}";
			}
			else if(ButtonType == BarButtonType.Search) {
				return "{0}";
			}
			return "";
		}
		protected override int GetDropDownListItemCount() {
			if(ButtonType == BarButtonType.SelectPage) {
				return PageCount;
			}
			else if(ButtonType == BarButtonType.Search) {
				return SearchColumnIndexes.Length;
			}
			return 0;
		}
		protected override string GetDropDownListItemText(int index) {
			if(ButtonType == BarButtonType.SelectPage) {
				// Page indexes are zero-based but displayed one-based: index 0 with "Page {0}"
				// gives "Page 1".
				return string.Format(ItemFormatString, index + 1);
			}
			else if(ButtonType == BarButtonType.Search) {
				return string.Format(ItemFormatString, SearchColumnCaptions[index]);
			}
			return "";
		}
		/// <summary>
		/// SelectPage values are zero-based page indexes; Search values are column indexes taken
		/// from SearchColumnIndexes, not list positions.
		/// </summary>
		protected override object GetDropDownListItemValue(int index) {
			if(ButtonType == BarButtonType.SelectPage) {
				return index;
			}
			else if(ButtonType == BarButtonType.Search) {
				int searchColumnIndex = SearchColumnIndexes[index];
				return searchColumnIndex;
			}
			return null;
		}
		protected override int GetDropDownListSelectedIndex() {
			if(ButtonType == BarButtonType.SelectPage) {
				return CurrentPageIndex;
			}
			else if(ButtonType == BarButtonType.Search) {
				// Out-of-range CurrentSearchColumnIndex falls back to 0. With SearchColumnIndexes
				// {2, 5} and CurrentSearchColumnIndex 1 the result is 5.
				int selectedIndex = 0;
				if(0 <= CurrentSearchColumnIndex && CurrentSearchColumnIndex < SearchColumnIndexes.Length) {
					selectedIndex = SearchColumnIndexes[CurrentSearchColumnIndex];
				}
				return selectedIndex;
			}
			// -1 is returned for types with no list entries.
			return -1;
		}
		protected override string GetDropDownListChangeProc() {
			// Only SelectPage gets a change handler; for other types the returned name is empty.
			if(ButtonType == BarButtonType.SelectPage) {
				return GetProcName();
			}
			return "";
		}
		protected override string GetDropDownListFocusProc() {
			if(ButtonType == BarButtonType.SelectPage) {
				// Builds a client call from the bar id, item Index and the default id plus "Ddl"
				// as the element suffix.
				return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
					GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
			}
			return "";
		}
		protected override string GetDropDownListMouseUpProc() {
			if(ButtonType == BarButtonType.SelectPage) {
				return string.Format("OnDNEdtMouseUp(event, \"{0}\", {1}, '{2}')",
					GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
			}
			return "";
		}
		protected override string GetDropDownListBlurProc() {
			if(ButtonType == BarButtonType.SelectPage) {
				return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
					GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
			}
			return "";
		}
		protected override Unit GetDropDownListEditorWidth() {
			if(ButtonType == BarButtonType.SelectPage) {
				// For SelectPage the item's own Width wins when set; otherwise the base width is
				// used.
				if(!Width.IsEmpty) {
					return Width;
				}
			}
			return base.GetDropDownListEditorWidth();
		}
		/// <summary>
		/// Popup size comes straight from ListHeight and ListWidth, independent of the button type.
		/// </summary>
		protected override Unit GetDropDownListPopupHeight() {
			return ListHeight;
		}
		protected override Unit GetDropDownListPopupWidth() {
			return ListWidth;
		}
	}
	/// <summary>
	/// Compound variant: drop-down list, text editor and button side by side.
	/// </summary>
	public class BarDropDownListEditorButton: BarDropDownList {
		/// <summary>
		/// Both stay null until CreateItemHierarchy runs; PrepareItemHierarchy checks the table for
		/// null.
		/// </summary>
		protected Table fItemsTable = null;
		protected TableRow fItemsRow = null;

		[ DefaultValue(typeof(Unit), ""),
		  NotifyParentProperty(true),
		  Description("Gets or sets the width of the dropdown editor displayed within the compound BarButtonType.Search bar button. ")]
		public Unit DropDownListEditorWidth {
			get 
			{
				object result = ViewState["DropDownListEditorWidth"];
				if(result == null) {
					return Unit.Empty;
				}
				else {
					return (Unit)result;
				}
			}
			set 
			{
				// Empty widths are stored as null, so the getter returns Unit.Empty.
				if(value.IsEmpty) {
					ViewState["DropDownListEditorWidth"] = null;
				}
				else {
					ViewState["DropDownListEditorWidth"] = value;
				}
			}
		}
		[ DefaultValue(""),
		  NotifyParentProperty(true),
		  Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.Search bar button. ")]
		public string EditorToolTip {
			get 
			{
				object result = ViewState["EditorToolTip"];
				if(result == null) {
					return "";
				}
				else {
					return (string)result;
				}
			}
			set 
			{
				if(value != "") {
					ViewState["EditorToolTip"] = value;
				}
				else {
					ViewState["EditorToolTip"] = null;
				}
			}
		}
		[ DefaultValue(typeof(Unit), ""),
		  NotifyParentProperty(true),
		  Description("Gets or sets the width of an editor element displayed within the compound BarButtonType.Search bar button. ")]
		public Unit EditorWidth {
			get 
			{
				object result = ViewState["EditorWidth"];
				if(result == null) {
					return Unit.Empty;
				}
				else {
					return (Unit)result;
				}
			}
			set 
			{
				if(value.IsEmpty) {
					ViewState["EditorWidth"] = null;
				}
				else {
					ViewState["EditorWidth"] = value;
				}
			}
		}

		public BarDropDownListEditorButton() {
		}
		public BarDropDownListEditorButton(BarButtonType buttonType): base(buttonType) {
		}
		public override void Assign(CollectionItem source) {
			if(source is BarDropDownListEditorButton) {
				DropDownListEditorWidth = (source as BarDropDownListEditorButton).DropDownListEditorWidth;
				EditorToolTip = (source as BarDropDownListEditorButton).EditorToolTip;
				EditorWidth = (source as BarDropDownListEditorButton).EditorWidth;
			}
			base.Assign(source);
		}
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			if(!HorizontalIndent.IsEmpty) {
				CreateIndentCell(parentControl, ref fItemIndentCell);
			}
			CreateCell(parentControl, ref fItemCell);
			// The item cell holds a one-row table: list cell, then editor cell, then button.
			fItemsTable = new Table();
			fItemCell.Controls.Add(fItemsTable);
			fItemsRow = new TableRow();
			fItemsTable.Controls.Add(fItemsRow);
			TableCell dropDownListCell = new TableCell();
			fItemsRow.Controls.Add(dropDownListCell);
			if(!IsNativeLookAndFeel()) {
				CreateDropDownList(dropDownListCell, ref fComboBox);
			}
			else {
				CreateNativeDropDownList(dropDownListCell, ref fNativeComboBox);
			}
			TableCell editorCell = new TableCell();
			fItemsRow.Controls.Add(editorCell);
			if(!IsNativeLookAndFeel()) {
				CreateEditor(editorCell, ref fEditor);
			}
			else {
				CreateNativeEditor(editorCell, ref fNativeEditor);
			}
			// The button gets its own cell unless a template is set and the bar does not
			// instantiate templates in buttons; in that case CreateButton receives the row itself.
			if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
				TableCell buttonCell = new TableCell();
				fItemsRow.Controls.Add(buttonCell);
				CreateButton(buttonCell, ref fButton, ref fTemplateContainer);
			}
			else {
				CreateButton(fItemsRow, ref fButton, ref fTemplateContainer);
			}
		}
		protected internal override void PrepareItemHierarchy() {
			PrepareCell(fItemCell);
			PrepareIndentCell(fItemIndentCell);
			if(fItemsTable != null) {
				// Zero padding, spacing and pixel size for the inner table.
				fItemsTable.CellPadding = 0;
				fItemsTable.CellSpacing = 0;
				fItemsTable.Height = Unit.Pixel(0);
				fItemsTable.Width = Unit.Pixel(0);
			}
			// The base call prepares the drop-down list; the editor, button and template container
			// are prepared after it.
			base.PrepareItemHierarchy();
			PrepareEditor(fEditor);
			PrepareNativeEditor(fNativeEditor);
			PrepareButton(fButton);
			PrepareTemplateContainer(fTemplateContainer);
		}

		protected override string GetEditorText() {
			// The editor shows the current search string.
			return CurrentSearchString;
		}
		protected override string GetEditorToolTip() {
			// A non-empty item tooltip overrides the bar-wide search editor tooltip.
			if(EditorToolTip != "") {
				return EditorToolTip;
			}
			return Bar.ButtonToolTips.ToolTipSearchEditor;
		}
		protected override string GetEditorFocusProcName() {
			return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
				GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
		}
		protected override string GetEditorBlurProcName() {
			return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
				GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
		}
		/// <summary>
		/// Unlike the base class, handlers are returned for every button type, not only SelectPage.
		/// </summary>
		protected override string GetDropDownListFocusProc() {
			return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
				GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
		}
		protected override string GetDropDownListMouseUpProc() {
			return string.Format("OnDNEdtMouseUp(event, \"{0}\", {1}, '{2}')",
				GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
		}
		protected override string GetDropDownListBlurProc() {
			return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
				GetBarId(), Index, GetDefaultId(ButtonType) + "Ddl");
		}
		protected override Unit GetDropDownListEditorWidth() {
			// DropDownListEditorWidth takes precedence; otherwise the base rule applies, which
			// uses Width only for SelectPage.
			if(!DropDownListEditorWidth.IsEmpty) {
				return DropDownListEditorWidth;
			}
			return base.GetDropDownListEditorWidth();
		}
		protected override Unit GetEditorWidth() {
			// An empty EditorWidth defers to the base width.
			if(!EditorWidth.IsEmpty) {
				return EditorWidth;
			}
			return base.GetEditorWidth();
		}
	}
}
