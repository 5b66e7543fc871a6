/*
 * Builds the table cells and bar button items for a paging or navigation bar and wraps events that
 * bubble up out of those cells. Cell classes carry read-only button data (type, image, text, size,
 * sub-button index) for templates instantiated inside them. Each bar item builds its controls in
 * CreateItemHierarchy and configures them in PrepareItemHierarchy, so the second call relies on
 * fields the first one set. BarMultiButton adds one sub-button per page and shows only a window of
 * them around the current page. BarEditorButton puts an editor cell before its button, and
 * BarTwoStateEditorButton appends a hidden apply button.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Drawing.Design;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.WebControls.WebParts;
	using System.Security.Permissions;
	using System.Xml.Serialization;
	using System.ComponentModel.Design;
	using System.Design;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	/// <summary>
	/// Stores owner, row and requested size for derived cells; fWidth and fHeight are kept apart
	/// from the cell's own style size and are not applied to it here.
	/// </summary>
	public class ASPxTableCellBase: TableCell, INamingContainer {
		protected Unit fHeight;
		protected Unit fWidth;
		protected WebControl fOwner;
		protected ASPxTableRow fRow;
		public ASPxTableCellBase(WebControl owner, ASPxTableRow row, Unit width, Unit height) {
			fOwner = owner;
			fRow = row;
			fWidth = width;
			fHeight = height;
		}
		/// <summary>
		/// Makes the cell's ControlStyle a LookAndFeelStyle instead of the default TableItemStyle.
		/// </summary>
		protected override Style CreateControlStyle() {
			return new LookAndFeelStyle();
		}
		/// <summary>
		/// Re-raises bubbled events with this cell as the sender, wrapping the original source and
		/// arguments. CommandEventArgs is tested first, then ExtendedEventArgs; returning true
		/// stops the original event from bubbling further. Any other event returns false and keeps
		/// travelling up unchanged.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			if (e is CommandEventArgs) {
				RaiseBubbleEvent(this, new CellCommandEventArgs(source, e as CommandEventArgs));
				return true;
			}
			else if (e is ExtendedEventArgs) {
				RaiseBubbleEvent(this, new ASPxCellEventArgs(source, e as ExtendedEventArgs));
				return true;
			}
			return false;
		}
		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			base.AddAttributesToRender(writer);
		}
	}
	/// <summary>
	/// Holds the image URL shared by derived cells; ImgSrc and ASPxBarButtonCell.ImageUrl return
	/// the same field.
	/// </summary>
	public class ASPxBtnCell : ASPxTableCellBase {
		protected string fImageUrl;
		[Description("See the ASPxBarButtonCell.ImageUrl property description."), Obsolete("Don't use ImgSrc; use ImageUrl instead")]
		public string ImgSrc { get { return fImageUrl; } }
		public ASPxBtnCell(WebControl owner, ASPxTableRow row, string imageUrl, Unit width, Unit height)
			: base(owner, row, width, height) {
			fImageUrl = imageUrl;
		}
	}
	/// <summary>
	/// Read-only snapshot of the button a template is instantiated for, fixed at construction.
	/// Width and Height return the constructor values, not the cell's rendered style size.
	/// </summary>
	public class ASPxBarButtonCell : ASPxBtnCell {
		protected BarButtonType fButtonType;
		protected string fText;
		[Description("Gets the type of the bar button instantiated in the cell. ")]
		public BarButtonType ButtonType { get { return fButtonType; } }
		[Description("Gets the path to the image associated with the button instantiated within the cell.")]
		public string ImageUrl { get { return fImageUrl; } }
		[Description("Gets the text of the bar button, a template for which is instantiated in the cell.")]
		public string Text { get { return fText; } }
		[Description("Gets the width of the cell in which a bar button template is instantiated.")]
		public Unit Width { get { return fWidth; } }
		[Description("Gets the height of the cell in which a bar button template is instantiated.")]
		public Unit Height { get { return fHeight; } }
		public ASPxBarButtonCell(WebControl owner, ASPxTableRow row, BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height)
			: base(owner, row, imageUrl, width, height) {
			fButtonType = buttonType;
			fText = text;
		}
	}
	public class BarButton: BarButtonItem {
		public BarButton() {
		}
		public BarButton(BarButtonType buttonType)
			: base(buttonType) {
		}
		/// <summary>
		/// The indent cell is created only when HorizontalIndent is set. Without a template, or
		/// when templates are instantiated in buttons, the button gets its own item cell and that
		/// cell becomes its parent. Otherwise the button or template container goes straight into
		/// parentControl and fItemCell stays unset.
		/// </summary>
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			if (!HorizontalIndent.IsEmpty) 
				CreateIndentCell(parentControl, ref fItemIndentCell);
			if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
				CreateCell(parentControl, ref fItemCell);
				parentControl = fItemCell;
			}
			CreateButton(parentControl, ref fButton, ref fTemplateContainer);
		}
		/// <summary>
		/// Must run after CreateItemHierarchy; it passes every field on whether or not it was
		/// created.
		/// </summary>
		protected internal override void PrepareItemHierarchy() {
			PrepareCell(fItemCell);
			PrepareIndentCell(fItemIndentCell);
			PrepareButton(fButton);
			PrepareTemplateContainer(fTemplateContainer);
		}
	}
	public class BarEditModeButton: BarButton {
		public BarEditModeButton() {
		}
		public BarEditModeButton(BarButtonType buttonType)
			: base(buttonType) {
		}
		/// <summary>
		/// GetVisible also needs edit mode or client-side mode, while GetDisplay needs design time
		/// or edit mode. So in client-side mode outside edit mode and outside design time, the
		/// button can be visible but not displayed.
		/// </summary>
		public override bool GetVisible() {
			return base.GetVisible() && (Bar.IsEditMode() || Bar.IsClientSideMode());
		}
		public override bool GetDisplay() {
			return base.GetDisplay() && (IsDesignTime() || Bar.IsEditMode());
		}
	}
	/// <summary>
	/// Marks which sub-button of a multi-button item the template container belongs to.
	/// </summary>
	public class ASPxBarMultiButtonCell : ASPxBarButtonCell {
		protected int fButtonIndex = 0;
		[Description("Gets the index of the button which the rendered element corresponds to.")]
		public int ButtonIndex { get { return fButtonIndex; } }
		public ASPxBarMultiButtonCell(WebControl owner, ASPxTableRow row, BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height, int buttonIndex) : base(owner, row, buttonType, imageUrl, text, width, height) {
			fButtonIndex = buttonIndex;
		}
	}
	public class BarMultiButton: BarButton {
		/// <summary>
		/// Nested table, row and main-button cell that CreateItemHierarchy builds inside the item
		/// cell.
		/// </summary>
		protected Table fBtnsTable = null;
		protected TableRow fBtnsRow = null;
		protected TableCell fBtnCell = null;
		/// <summary>
		/// The three lists are parallel and indexed by sub-button index. An entry is null when that
		/// mode creates no such object, for example the cell when templates are placed straight
		/// into the row.
		/// </summary>
		ArrayList buttons = new ArrayList();	// Collection|LookAndFeelButton
		ArrayList cells = new ArrayList();	// Collection|TableCell
		ArrayList templateContainers = new ArrayList();	// Collection|ASPxBarButtonCell
		[Description("Gets or sets a string that specifies the formatted text to be displayed by page index buttons."), DefaultValue(""), NotifyParentProperty(true)]
		public string TextFormatString {
			get {
				// An unset value reads as "", so empty and unset mean the same; the setter stores
				// null for "" to keep that default out of state.
				object val = ViewState["TextFormatString"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["TextFormatString"] = value;
				else ViewState["TextFormatString"] = null;
			}
		}
		[Description("Gets or sets a string that specifies the formatted text to be displayed as a tooltip for page index buttons."), DefaultValue(""), NotifyParentProperty(true)]
		public string ToolTipFormatString {
			get {
				object val = ViewState["ToolTipFormatString"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["ToolTipFormatString"] = value;
				else ViewState["ToolTipFormatString"] = null;
			}
		}
		public BarMultiButton() {
		}
		/// <summary>
		/// Only this constructor applies the type defaults ("{0}" and "Page {0}" for PageIndexes);
		/// the parameterless one leaves both strings empty.
		/// </summary>
		public BarMultiButton(BarButtonType buttonType)
			: base(buttonType) {
			TextFormatString = GetDefaultTextFormatString();
			ToolTipFormatString = GetDefaultToolTipFormatString();
		}
		/// <summary>
		/// Copies the format strings only from another BarMultiButton, then lets the base copy the
		/// shared properties.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if (source is BarMultiButton) {
				TextFormatString = (source as BarMultiButton).TextFormatString;
				ToolTipFormatString = (source as BarMultiButton).ToolTipFormatString;
			}
			base.Assign(source);
		}
		/// <summary>
		/// Client-side rendering emits only settings that differ from the defaults. Example:
		/// localVarName "bar", Index 2 and TextFormatString "[{0}]" append bar.textFormatStrings[2]
		/// = "[{0}]";. The page index button count is emitted only when it is positive.
		/// </summary>
		protected internal override string CreateItemStartupScript(string localVarName) {
			string text = base.CreateItemStartupScript(localVarName);
			if (Bar.IsClientSideRender()) {
				if (TextFormatString != GetDefaultTextFormatString())
					text += string.Format("{0}.textFormatStrings[{1}] = \"{2}\";", localVarName, Index, TextFormatString);
				if (ToolTipFormatString != GetDefaultToolTipFormatString())
					text += string.Format("{0}.tooltipFormatStrings[{1}] = \"{2}\";", localVarName, Index, ToolTipFormatString);
				if (NavigatableEx != null && NavigatableEx.PageIndexButtonCount > 0)
					text += string.Format("{0}.pageIndexButtonCount = {1};\n", localVarName, NavigatableEx.PageIndexButtonCount);
			}
			return text;
		}
		/// <summary>
		/// Numeric formatting scripts are registered only when the item belongs to a bar in
		/// client-side mode; the base implementation is not called.
		/// </summary>
		protected internal override void RegisterScript(System.Web.UI.Page page, string path, CultureInfo culture) {
			if( Bar!=null && Bar.IsClientSideMode() )
				DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, culture);
		}
		/// <summary>
		/// An index from 0 to GetButtonCount()-1 gets a per-page container whose text comes from
		/// GetButtonText(index). Any other index falls back to the base container.
		/// </summary>
		protected override void CreateTemplateContainer(WebControl parentControl, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
			if( 0<=buttonIndex && buttonIndex<GetButtonCount() ) {
				templateContainer = Bar.CreateButtonTemplateContainer(ButtonType, GetImageUrl(), GetButtonText(buttonIndex), GetWidth(), GetHeight(), buttonIndex);
				return;
			}
			base.CreateTemplateContainer(parentControl, ref templateContainer, buttonIndex);
		}
		/// <summary>
		/// Builds item cell, then nested table, then one row. The main button goes in first, in its
		/// own cell or straight in the row, then one sub-button per page is added in order.
		/// </summary>
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			if (!HorizontalIndent.IsEmpty) 
				CreateIndentCell(parentControl, ref fItemIndentCell);
			CreateCell(parentControl, ref fItemCell);
			// Unlike BarButton, the item cell and nested table are always created, so fItemCell is
			// never left unset here.
			fBtnsTable = new Table();
			fItemCell.Controls.Add(fBtnsTable);
			fBtnsRow = new TableRow();
			fBtnsTable.Controls.Add(fBtnsRow);
			if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
				fBtnCell = new TableCell();
				fBtnsRow.Controls.Add(fBtnCell);
				CreateButton(fBtnCell, ref fButton, ref fTemplateContainer);
			}
			else {
				CreateButton(fBtnsRow, ref fButton, ref fTemplateContainer);
			}
			// Clearing keeps a rebuild from appending to earlier entries, so list position i still
			// matches sub-button i.
			buttons.Clear();
			cells.Clear();
			templateContainers.Clear();
			for( int i=0; i<GetButtonCount(); i++) {
				TableCell cell = null;
				LookAndFeelButton button = null;
				ASPxBarButtonCell templateContainer = null;
				if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
					cell = new TableCell();
					fBtnsRow.Controls.Add(cell);
					CreateButton(cell, ref button, ref templateContainer);
				}
				else {
					CreateButton(fBtnsRow, ref button, ref templateContainer);
				}
				cells.Add(cell);
				buttons.Add(button);
				templateContainers.Add(templateContainer);
			}
		}
		/// <summary>
		/// Collapses the nested table's padding, spacing and size to 0 so it adds no space of its
		/// own. The main button's container or cell is hidden with display:none, and each page
		/// sub-button then gets its id, text, tooltip, visibility and click handler.
		/// </summary>
		protected internal override void PrepareItemHierarchy() {
			PrepareCell(fItemCell);
			PrepareIndentCell(fItemIndentCell);
			PrepareButton(fButton);
			PrepareTemplateContainer(fTemplateContainer);
			if (fBtnsTable!=null) {
				fBtnsTable.CellPadding = 0;
				fBtnsTable.CellSpacing = 0;
				fBtnsTable.Height = 0;
				fBtnsTable.Width = 0;
			}
			// The cell is hidden only when there is no template container; with one, the container
			// itself is hidden.
			if (fTemplateContainer != null) {
				fTemplateContainer.Style.Add("display", "none");
			}
			else if (fBtnCell != null) {
				fBtnCell.Style.Add("display", "none");
				if (Bar.BarItemSpacing > 0)
					fBtnCell.Style.Add("padding-right", Bar.BarItemSpacing.ToString());
			}
			for( int i=0; i<GetButtonCount(); i++) {
				TableCell cell = (TableCell)cells[i];
				if (cell!=null) {
					// Spacing goes to the right of a cell only when the next sub-button is
					// visible, so the last visible one gets none. Example: 5 pages with pages 2–4
					// visible give padding to cells 1, 2 and 3.
					if (Bar.BarItemSpacing > 0 && i < GetButtonCount() - 1 && GetButtonVisible(i + 1))
						cell.Style.Add("padding-right", Bar.BarItemSpacing.ToString());
					cell.Visible = GetButtonVisible(i);
				}
				LookAndFeelButton button = (LookAndFeelButton)buttons[i];
				if (button!=null) {
					PrepareButton(button);
					button.RenderID = GetButtonId(i);
					button.Text = GetButtonText(i);
					button.ToolTip = GetButtonToolTip(i);
					button.Visible = GetButtonVisible(i);
					button.OnClick = GetButtonProcName(i);
				}
				ASPxBarButtonCell templateContainer = (ASPxBarButtonCell)templateContainers[i];
				if (templateContainer!=null) {
					PrepareTemplateContainer(templateContainer);
					templateContainer.Visible = GetButtonVisible(i);
					// When templates are not placed in buttons, the container takes the click
					// handler and tooltip itself and acts as the button.
					if (!Bar.InstantiateTemplatesInButtons) {
						templateContainer.Attributes.Add("onclick", GetButtonProcName(i));
						templateContainer.Attributes.Add("title", GetButtonToolTip(i));
					}
				}
			}
		}
		protected virtual string GetDefaultTextFormatString() {
			if (ButtonType == BarButtonType.PageIndexes)
				return "{0}";
			return "";
		}
		protected virtual string GetDefaultToolTipFormatString() {
			if (ButtonType == BarButtonType.PageIndexes)
				return "Page {0}";
			return "";
		}
		/// <summary>
		/// Only PageIndexes has sub-buttons, one per page; for other types the creation and
		/// preparation loops do nothing.
		/// </summary>
		protected virtual int GetButtonCount() {
			if (ButtonType == BarButtonType.PageIndexes)
				return PageCount;
			return 0;
		}
		/// <summary>
		/// Example: GetId() returning "Nav" and index 3 gives "NavB3".
		/// </summary>
		protected virtual string GetButtonId(int index) {
			if (ButtonType == BarButtonType.PageIndexes)
				return GetId() + "B" + index;
			return "";
		}
		/// <summary>
		/// Pages are shown 1-based: "{0}" with index 0 yields "1". An empty format string falls
		/// back to the item's Text for every page.
		/// </summary>
		protected virtual string GetButtonText(int index) {
			if (ButtonType == BarButtonType.PageIndexes) {
				if (TextFormatString != "")
					return string.Format(TextFormatString, index + 1);
				return Text;
			}
			return "";
		}
		protected virtual string GetButtonToolTip(int index) {
			if (ButtonType == BarButtonType.PageIndexes) {
				if (ToolTipFormatString != "")
					return string.Format(ToolTipFormatString, index + 1);
				return GetToolTip();
			}
			return "";
		}
		/// <summary>
		/// Example: default proc "P", bar id "b", item Index 2 and page 4 give P(event, "b", 2,
		/// 4);.
		/// </summary>
		protected virtual string GetButtonProcName(int index) {
			if (ButtonType == BarButtonType.PageIndexes) {
				return string.Format("{0}(event, \"{1}\", {2}, {3});", GetDefaultProcName(ButtonType), GetBarId(), Index, index);
			}
			return "";
		}
		/// <summary>
		/// Shows a window of PageIndexButtonCount pages around CurrentPageIndex, shifted to fit
		/// within 0 to PageCount-1; below 1 every page is visible. Odd counts centre the current
		/// page; even counts put one more page after it. Example: count 5, current 1, 10 pages:
		/// begin -1, end 3, shifted to 0–4. Current 9: 7–11 shifts to 5–9.
		/// </summary>
		protected virtual bool GetButtonVisible(int index) {
			if (ButtonType == BarButtonType.PageIndexes) {
				if (PageIndexButtonCount<1) return true;
				int halfPIBC = PageIndexButtonCount / 2;
				bool flag = PageIndexButtonCount % 2 > 0;
				int begin = flag ? CurrentPageIndex - halfPIBC : CurrentPageIndex - halfPIBC + 1;
				int end = CurrentPageIndex + halfPIBC;
				if (begin < 0) {
					int delta = -begin;
					begin += delta;
					end += delta;
				}
				// When PageCount is smaller than the window, this shift can push begin below 0, so
				// every page stays visible.
				if (end > PageCount-1) {
					int delta = end - (PageCount-1);
					begin -= delta;
					end -= delta;
				}
				return (begin <= index && index<=end);
			}
			return false;
		}
	}
	public class BarEditorButton: BarButton {
		/// <summary>
		/// An empty tooltip is stored as null, so unset reads as "" and GetEditorToolTip falls back
		/// to the bar's defaults.
		/// </summary>
		[Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.ChangePageSize or BarButtonType.GoToPage bar button."), DefaultValue(""), NotifyParentProperty(true)]
		public string EditorToolTip {
			get {
				object val = ViewState["EditorToolTip"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value == "") ViewState["EditorToolTip"] = null;
				else ViewState["EditorToolTip"] = value;
			}
		}
		/// <summary>
		/// An empty Unit is stored as null and reads back as Unit.Empty, which makes GetEditorWidth
		/// use the base width.
		/// </summary>
		[Description("Gets or sets the width of an editor element displayed within the compound bar button of the BarButtonType.GoToPage or BarButtonType.ChangePageSize type. "), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true)]
		public Unit EditorWidth {
			get {
				object val = ViewState["EditorWidth"];
				if (val == null)
					return Unit.Empty;
				return (Unit)val;
			}
			set {
				if (value.IsEmpty) ViewState["EditorWidth"] = null;
				else ViewState["EditorWidth"] = value;
			}
		}
		protected Table fItemsTable = null;
		protected TableRow fItemsRow = null;
		public BarEditorButton() {
		}
		public BarEditorButton(BarButtonType buttonType)
			: base(buttonType) {
		}
		/// <summary>
		/// Copies editor settings only from another BarEditorButton before the base copy.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if (source is BarEditorButton) {
				EditorToolTip = (source as BarEditorButton).EditorToolTip;
				EditorWidth = (source as BarEditorButton).EditorWidth;
			}
			base.Assign(source);
		}
		/// <summary>
		/// Builds item cell, nested table and one row with the editor cell first, then the button.
		/// Only one editor is created: native look and feel fills fNativeEditor, otherwise fEditor.
		/// fItemsRow stays available so subclasses can append further cells.
		/// </summary>
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			if (!HorizontalIndent.IsEmpty) 
				CreateIndentCell(parentControl, ref fItemIndentCell);
			CreateCell(parentControl, ref fItemCell);
			fItemsTable = new Table();
			fItemCell.Controls.Add(fItemsTable);
			fItemsRow = new TableRow();
			fItemsTable.Controls.Add(fItemsRow);
			TableCell editorCell = new TableCell();
			fItemsRow.Controls.Add(editorCell);
			if (!IsNativeLookAndFeel())
				CreateEditor(editorCell, ref fEditor);
			else 
				CreateNativeEditor(editorCell, ref fNativeEditor);
			if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
				TableCell buttonCell = new TableCell();
				fItemsRow.Controls.Add(buttonCell);
				CreateButton(buttonCell, ref fButton, ref fTemplateContainer);
			}
			else {
				CreateButton(fItemsRow, ref fButton, ref fTemplateContainer);
			}
		}
		/// <summary>
		/// Both editor prepare calls run, though create set only one editor field. The base call
		/// then prepares the item and indent cells again, followed by the button and template
		/// container.
		/// </summary>
		protected internal override void PrepareItemHierarchy() {
			PrepareCell(fItemCell);
			PrepareIndentCell(fItemIndentCell);
			if (fItemsTable != null) {
				fItemsTable.CellPadding = 0;
				fItemsTable.CellSpacing = 0;
				fItemsTable.Height = 0;
				fItemsTable.Width = 0;
			}
			PrepareEditor(fEditor);
			PrepareNativeEditor(fNativeEditor);
			base.PrepareItemHierarchy();
		}
		/// <summary>
		/// GoToPage shows the 1-based current page (index 0 shows "1"); ChangePageSize shows the
		/// page size; other types show "".
		/// </summary>
		protected override string GetEditorText() {
			if (ButtonType == BarButtonType.GoToPage)
				return (CurrentPageIndex + 1).ToString();
			else if (ButtonType == BarButtonType.ChangePageSize)
				return PageSize.ToString();
			return "";
		}
		/// <summary>
		/// A custom EditorToolTip wins; otherwise the bar's tooltip for that type is used. Other
		/// types return the custom value, possibly "".
		/// </summary>
		protected override string GetEditorToolTip() {
			if (ButtonType == BarButtonType.GoToPage) {
				if (EditorToolTip != "")
					return EditorToolTip;
				return Bar.ButtonToolTips.ToolTipGoToPageEditor;
			}
			else if (ButtonType == BarButtonType.ChangePageSize) {
				if (EditorToolTip != "")
					return EditorToolTip;
				return Bar.ButtonToolTips.ToolTipChangePageSizeEditor;
			}
			return EditorToolTip;
		}
		/// <summary>
		/// Both types build the same call, naming the editor by GetDefaultId(ButtonType) plus
		/// "Edt". Example: default id "Go", bar "b", Index 1 gives OnDNEdtFocus(event, "b", 1,
		/// 'GoEdt').
		/// </summary>
		protected override string GetEditorFocusProcName() {
			if (ButtonType == BarButtonType.GoToPage)
				return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
			else if (ButtonType == BarButtonType.ChangePageSize)
				return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
			return "";
		}
		/// <summary>
		/// Same call shape as the focus handler, with OnDNEdtBlur instead.
		/// </summary>
		protected override string GetEditorBlurProcName() {
			if (ButtonType == BarButtonType.GoToPage)
				return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
			else if (ButtonType == BarButtonType.ChangePageSize)
				return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
			return "";
		}
		/// <summary>
		/// An explicit EditorWidth overrides the width the base would supply.
		/// </summary>
		protected override Unit GetEditorWidth() {
			if (!EditorWidth.IsEmpty)
				return EditorWidth;
			return base.GetEditorWidth();
		}
	}
	public class BarTwoStateEditorButton: BarEditorButton {
		/// <summary>
		/// Template container for the apply button; it is hidden at prepare time like the apply
		/// cell.
		/// </summary>
		protected ASPxBarButtonCell fApplyTemplateContainer;
		[Description("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the normal state and the bar item's page size editor is active."), DefaultValue(""), NotifyParentProperty(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor))]
		public string ApplyImageUrl {
			get {
				object val = ViewState["ApplyImageUrl"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["ApplyImageUrl"] = value;
				else ViewState["ApplyImageUrl"] = null;
			}
		}
		[Description("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the hot-tracked state and the bar item's page size editor is active. "), DefaultValue(""), NotifyParentProperty(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor))]
		public string ApplyHotTrackImageUrl {
			get {
				object val = ViewState["ApplyHotTrackImageUrl"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["ApplyHotTrackImageUrl"] = value;
				else ViewState["ApplyHotTrackImageUrl"] = null;
			}
		}
		[Description("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the pressed state and the bar item's page size editor is active. "), DefaultValue(""), NotifyParentProperty(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor))]
		public string ApplyPressedImageUrl {
			get {
				object val = ViewState["ApplyPressedImageUrl"];
				if (val == null)
					return "";
				return (string)val;
			}
			set {
				if (value != "") ViewState["ApplyPressedImageUrl"] = value;
				else ViewState["ApplyPressedImageUrl"] = null;
			}
		}
		protected TableCell fApplyCell = null;
		protected LookAndFeelButton fApplyButton = null;
		public BarTwoStateEditorButton() {
		}
		public BarTwoStateEditorButton(BarButtonType buttonType)
			: base(buttonType) {
		}
		public override void Assign(CollectionItem source) {
			if (source is BarTwoStateEditorButton) {
				ApplyImageUrl = (source as BarTwoStateEditorButton).ApplyImageUrl;
				ApplyHotTrackImageUrl = (source as BarTwoStateEditorButton).ApplyHotTrackImageUrl;
				ApplyPressedImageUrl = (source as BarTwoStateEditorButton).ApplyPressedImageUrl;
			}
			base.Assign(source);
		}
		/// <summary>
		/// The base builds fItemsRow first, so the apply button always comes after the editor and
		/// main button; this depends on fItemsRow being set by the base call.
		/// </summary>
		protected internal override void CreateItemHierarchy(WebControl parentControl) {
			base.CreateItemHierarchy(parentControl);
			if (GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
				fApplyCell = new TableCell();
				fItemsRow.Controls.Add(fApplyCell);
				CreateButton(fApplyCell, ref fApplyButton, ref fApplyTemplateContainer);
			}
			else {
				CreateButton(fItemsRow, ref fApplyButton, ref fApplyTemplateContainer);
			}
		}
		/// <summary>
		/// The apply cell or container starts hidden with display:none. The apply button gets id
		/// GetId() plus "ApplyBtn" and its three state images.
		/// </summary>
		protected internal override void PrepareItemHierarchy() {
			base.PrepareItemHierarchy();
			PrepareButton(fApplyButton);
			if (fApplyTemplateContainer != null) {
				fApplyTemplateContainer.Style.Add("display", "none");
			}
			else if (fApplyCell != null) {
				fApplyCell.Style.Add("display", "none");
			}
			if (fApplyButton != null) {
				fApplyButton.RenderID = GetId() + "ApplyBtn";
				fApplyButton.ImageUrl = GetApplyImageUrl();
				fApplyButton.ImageHotTrackUrl = GetApplyHotTrackImageUrl();
				fApplyButton.ImagePressedUrl = GetApplyPressedImageUrl();
			}
			PrepareTemplateContainer(fApplyTemplateContainer);
		}
		protected virtual string GetApplyImageUrl() {
			// An empty property falls back to the bar's page size apply image; only the normal
			// image passes "bbPost.gif" to GetImageFullName, while hot-track and pressed pass "".
			string img = (ApplyImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSize : ApplyImageUrl);
			return Bar.GetImageFullName(img, "bbPost.gif", false);
		}
		protected virtual string GetApplyHotTrackImageUrl() {
			string img = (ApplyHotTrackImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSizeHotTrack : ApplyHotTrackImageUrl);
			return Bar.GetImageFullName(img, "", false);
		}
		protected virtual string GetApplyPressedImageUrl() {
			string img = (ApplyPressedImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSizePressed : ApplyPressedImageUrl);
			return Bar.GetImageFullName(img, "", false);
		}
		/// <summary>
		/// The editor is always reported disabled for this item type, whatever the base would
		/// return.
		/// </summary>
		protected override bool GetEditorEnabled() {
			return false;
		}
	}
}
