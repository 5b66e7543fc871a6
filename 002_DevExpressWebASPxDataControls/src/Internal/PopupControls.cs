/*
 * Builds server-rendered drop-down and label widgets. LookAndFeelPopup lays out a two-row table.
 * The first row holds an editor, a drop-down button placed inside that editor, and an optional
 * hidden input. Outside design time, the second row holds a popup container. LookAndFeelComboBox
 * reuses that layout, puts a list box in the container and feeds the list box's IDs and selected
 * index into the editor and the hidden input. LookAndFeelLabel renders text or a template
 * container in a cell, and nests a div and an inner table when its width or height is fixed.
 * CreateControlHierarchy must run before PrepareControlHierarchy and RegisterScripts, which
 * dereference the children it creates. Child IDs are built from GetRegisterID plus fixed suffixes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls.Internal {
	#region LookAndFeelPopup
	public class LookAndFeelPopup: LookAndFeelControl {
		/// <summary>
		/// The {0} placeholder receives the register ID through String.Format; the toggle call also
		/// passes the clicked element, while the hide call passes only the ID.
		/// </summary>
		protected const string LFPopupToggleProcName = "OnLFPToggle(this, '{0}')";
		protected const string LFPopupHideProcName = "OnLFPHide('{0}')";

		/// <summary>
		/// These children stay null until CreateControlHierarchy; hiddenEditor stays null unless
		/// UseHiddenEditor is set, and popupContainer stays null at design time.
		/// </summary>
		private LookAndFeelEditor editor = null;
		private WebControl hiddenEditor = null;
		private LookAndFeelButton button = null;
		private LookAndFeelPopupContainer popupContainer = null;

		/// <summary>
		/// The hidden input gets id and name only when these are non-empty, but its value attribute
		/// is always written, even when empty.
		/// </summary>
		private string hiddenEditorID = "";
		private string hiddenEditorName = "";
		private string hiddenEditorValue = "";
		/// <summary>
		/// Defaults to true, so unless changed the editor is a click target that toggles the popup
		/// instead of an editable text input.
		/// </summary>
		private bool editorReadOnly = true;
		private string onBlur = "";
		private string onFocus = "";
		private string onCloseUp = "";
		private string onDropDown = "";
		private string onMouseDown = "";
		private string onMouseUp = "";
		private string onTextChanged = "";
		private Unit popupHeight = Unit.Empty;
		private Unit popupWidth = Unit.Empty;
		private bool readOnly = false;
		private bool useHiddenEditor = false;

		public LookAndFeelPopup(ASPxWebControl owner)
			: base(owner) {
		}
		public LookAndFeelEditor Editor { get { return editor; } }
		public LookAndFeelButton Button { get { return button; } }
		public WebControl HiddenEditor { get { return hiddenEditor; } }
		public LookAndFeelPopupContainer PopupContainer { get { return popupContainer; } }
		public bool EditorReadOnly { get { return editorReadOnly; } set { editorReadOnly = value; } }
		public string HiddenEditorID { get { return hiddenEditorID; } set { hiddenEditorID = value; } }
		public string HiddenEditorName { get { return hiddenEditorName; } set { hiddenEditorName = value; } }
		public string HiddenEditorValue { get { return hiddenEditorValue; } set { hiddenEditorValue = value; } }
		public string OnCloseUp { get { return onCloseUp; } set { onCloseUp = value; } }
		public string OnDropDown { get { return onDropDown; } set { onDropDown = value; } }
		public string OnMouseDown { get { return onMouseDown; } set { onMouseDown = value; } }
		public string OnMouseUp { get { return onMouseUp; } set { onMouseUp = value; } }
		public string OnBlur { get { return onBlur; } set { onBlur = value; } }
		public string OnFocus { get { return onFocus; } set { onFocus = value; } }
		public string OnTextChanged { get { return onTextChanged; } set { onTextChanged = value; } }
		public Unit PopupHeight { get { return popupHeight; } set { popupHeight = value; } }
		public Unit PopupWidth { get { return popupWidth; } set { popupWidth = value; } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
		public bool UseHiddenEditor { get { return useHiddenEditor; } set { useHiddenEditor = value; } }
		/// <summary>
		/// Starts from an empty style, copies the look-and-feel popup style when a look-and-feel is
		/// set, then copies PopupStyle last, so PopupStyle is applied after the shared one.
		/// </summary>
		public LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle resultStyle = new LookAndFeelStyle();
			if (LookAndFeel != null)
				resultStyle.CopyFrom(LookAndFeel.GetActualPopupStyle(Owner));
			resultStyle.CopyFrom(PopupStyle);
			return resultStyle;
		}
		private string GetStartupScriptKey() {
			return GetRegisterID();
		}
		/// <summary>
		/// Uses the register ID as the key, so each popup instance registers its own startup
		/// script.
		/// </summary>
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID));
		}
		/// <summary>
		/// Emits client code that constructs ASPxLookAndFeelPopup under the register ID. Subclass
		/// handlers are attached before the user's OnCloseUp/OnDropDown. For example, with register
		/// ID cb1 and OnDropDown "f()", it adds "new ASPxLookAndFeelPopup("cb1")" and
		/// "DropDown.AddHandler(new Function('f()'))". Each handler string is placed inside single
		/// quotes.
		/// </summary>
		private string GetCreateClientObjectScript(string localVarName) {
			StringBuilder sb = new StringBuilder();
			sb.Append("var " + localVarName + " = new ASPxLookAndFeelPopup(\"" + GetRegisterID() + "\");\n");
			if (GetInternalCloseUp() != "")
				sb.Append(localVarName + ".CloseUp.AddHandler(new Function('" + GetInternalCloseUp() + "'));\n");
			if (GetInternalDropDown() != "")
				sb.Append(localVarName + ".DropDown.AddHandler(new Function('" + GetInternalDropDown() + "'));\n");
			if (OnCloseUp != "")
				sb.Append(localVarName + ".CloseUp.AddHandler(new Function('" + OnCloseUp + "'));\n");
			if (OnDropDown != "")
				sb.Append(localVarName + ".DropDown.AddHandler(new Function('" + OnDropDown + "'));\n");
			if (PopupContainer != null) {
				// The container size is sent to the client only when set and positive; an empty or
				// zero size leaves the client-side default.
				if (!PopupContainer.Width.IsEmpty && PopupContainer.Width.Value > 0) 
					sb.Append(localVarName + ".popupContainerWidth = " + Utils.GetUnitScript(PopupContainer.Width) + ";\n");
				if (!PopupContainer.Height.IsEmpty && PopupContainer.Height.Value > 0)
					sb.Append(localVarName + ".popupContainerHeight = " + Utils.GetUnitScript(PopupContainer.Height) + ";\n");
			}


			return sb.ToString();
		}
		#region Overrides
		/// <summary>
		/// Nothing is registered for unsupported browsers; Editor and Button are dereferenced, so
		/// CreateControlHierarchy must already have run.
		/// </summary>
		protected internal override void RegisterScripts(Page page) {
			if (IsBrowserSupported()) {
				ScriptsRegistrator.RegisterLookAndFeelPopupScripts(page, GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(page, GetStartupScriptKey(), GetStartupScript());

				Editor.RegisterScripts(page);
				Button.RegisterScripts(page);
			}
		}
		/// <summary>
		/// The editor and the optional hidden input share the first cell. The button is added to
		/// the editor's own controls, so it renders inside the editor rather than beside it.
		/// </summary>
		public override void CreateControlHierarchy() {
			TableRow row = new TableRow();
			Controls.Add(row);
			TableCell cell = new TableCell();
			row.Cells.Add(cell);

			editor = new LookAndFeelEditor(Owner, LookAndFeelEditorRenderStyle.Table);
			cell.Controls.Add(editor);
			editor.CreateControlHierarchy();

			// The else branch clears any earlier reference, so a rebuild with UseHiddenEditor off
			// leaves HiddenEditor null.
			if (UseHiddenEditor) {
				hiddenEditor = new WebControl(HtmlTextWriterTag.Input);
				hiddenEditor.Attributes.Add("type", "hidden");
				cell.Controls.Add(hiddenEditor);
			}
			else 
				hiddenEditor = null;

			button = new LookAndFeelButton(Owner, LookAndFeelButtonRenderStyle.TdWithMargin);
			editor.Controls.Add(button);
			button.CreateControlHierarchy();

			// The popup row is built only outside design time; its cell gets zero height so the
			// empty row does not add space before the popup opens.
			if (!DesignTime) {
				row = new TableRow();
				Controls.Add(row);
				cell = new TableCell();
				cell.Height = new Unit(0);
				cell.HorizontalAlign = HorizontalAlign.Left;
				row.Cells.Add(cell);

				popupContainer = new LookAndFeelPopupContainer(Owner, this);
				cell.Controls.Add(popupContainer);
			}
		}
		/// <summary>
		/// Copies settings onto children created by CreateControlHierarchy, so it must run after
		/// it. With register ID cb1, the children become cb1Edt, cb1Btn and cb1Container.
		/// </summary>
		public override void PrepareControlHierarchy() {
			Editor.RegisterID = GetRegisterID() + "Edt";
			Editor.Height = new Unit(100, UnitType.Percentage);
			Editor.Width = new Unit(100, UnitType.Percentage);
			Editor.Enabled = Enabled;
			Editor.AccessKey = AccessKey;
			Editor.TabIndex = TabIndex;
			Editor.OnFocus = OnFocus;
			Editor.OnBlur = OnBlur;
			// When read-only, mouse down on the editor toggles the popup, and drag and text
			// selection get the shared handlers. When editable, mouse down hides the popup, text
			// changes go to OnTextChanged, and only this branch passes OnMouseUp to the button.
			if (EditorReadOnly) {
				Editor.Cursor = "default";
				Editor.FocusedElement = LookAndFeelEditorFocusedElement.Td;
				Editor.OnMouseDown = String.Format(LFPopupToggleProcName,GetRegisterID());
				Editor.OnDragStart = LFControlDragStartProcName;
				Editor.OnSelectStart = LFControlSelectStartProcName;
				Editor.ReadOnly = true;
			}
			else {
				Editor.ReadOnly = ReadOnly;
				Editor.OnChange = OnTextChanged;
				Editor.FocusedElement = LookAndFeelEditorFocusedElement.Input;
				Editor.OnMouseDown = String.Format(LFPopupHideProcName, GetRegisterID());
				Button.OnMouseUp = OnMouseUp;
			}
			Editor.PrepareControlHierarchy();

			// Uses Attributes.Add with the values current at this point; LookAndFeelComboBox later
			// overwrites them through the indexer once its list box is prepared.
			if (HiddenEditor != null) {
				if (HiddenEditorID != "") HiddenEditor.Attributes.Add("id", HiddenEditorID);
				if (HiddenEditorName != "") HiddenEditor.Attributes.Add("name", HiddenEditorName);
				HiddenEditor.Attributes.Add("value", HiddenEditorValue);
			}

			Button.RenderID = GetRegisterID() + "Btn";
			Button.RegisterID = GetRegisterID() + "Btn";
			Button.Enabled = Enabled;
			Button.Width = DropDownButtonWidth;
			// The button counts as fixed-width exactly when DropDownButtonWidth is set.
			Button.FixedWidth = !DropDownButtonWidth.IsEmpty;
			Button.ImageUrl = DropDownImageUrl;
			Button.ImageHotTrackUrl = DropDownHotTrackImageUrl;
			Button.ImagePressedUrl = DropDownPressedImageUrl;
			// The button toggles the popup in both modes, independent of EditorReadOnly.
			Button.OnMouseDown = String.Format(LFPopupToggleProcName, GetRegisterID());
			Button.PrepareControlHierarchy();

			if (PopupContainer != null) {
				PopupContainer.RenderID = GetRegisterID() + "Container";
				// PopupHeight and PopupWidth override the container's size only when set; empty
				// values leave the container's own size.
				if (!PopupHeight.IsEmpty) 
					PopupContainer.Height = PopupHeight;
				if (!PopupWidth.IsEmpty) 
					PopupContainer.Width = PopupWidth;
				PopupContainer.OnMouseUp = OnMouseUp;
				PopupContainer.PrepareControlHierarchy();
			}
		}
		/// <summary>
		/// The outer table carries RenderID, size, tooltip and, only in read-only mode, the mouse
		/// handlers. The inner tbody gets class LFPopup and the register ID, the same ID the client
		/// object is constructed with. The two final end tags close tbody and then the table.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			if (RenderID != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			if (!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if (!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			RenderStyleAttributes(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			if (EditorReadOnly) {
				if (OnMouseUp != "")
					writer.AddAttribute("onmouseup", OnMouseUp);
				if (OnMouseDown != "")
					writer.AddAttribute("onmousedown", OnMouseDown);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFPopup");
			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID());
			writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
			RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		/// <summary>
		/// Both return empty here, so the base popup attaches no internal handlers;
		/// LookAndFeelComboBox overrides both to target its list box.
		/// </summary>
		protected virtual string GetInternalCloseUp() { return ""; }
		protected virtual string GetInternalDropDown() { return ""; }
		protected override string GetScriptID() {
			return "popup";
		}
		/// <summary>
		/// Adds the creation script only if no entry exists for this register ID, so repeated calls
		/// do not duplicate it; the base is called either way.
		/// </summary>
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			if (scripts[GetRegisterID()] == null) {
				string createClientScript = GetCreateClientObjectScript(ScriptID);
				scripts.Add(GetRegisterID(), createClientScript);
			}
			base.AddCreateClientScript(scripts);
		}
		#endregion
	}
	#endregion
	#region LookAndFeelComboBox
	public class LookAndFeelComboBox: LookAndFeelPopup {
		/// <summary>
		/// The calls use double quotes because GetCreateClientObjectScript wraps handler text in
		/// single-quoted Function('...').
		/// </summary>
		protected const string DropDownProcName = "OnLFLBDropDown(\"{0}\")";
		protected const string CloseUpProcName = "OnLFLBCloseUp(\"{0}\")";

		private bool hasItemImages = false;
		private Unit itemImageHeight = Unit.Empty;
		private Unit itemImageWidth = Unit.Empty;
		private LookAndFeelListBox listBox = null;

		public LookAndFeelComboBox(ASPxWebControl owner)
			: base(owner) {
		}
		public bool HasItemImages { get { return hasItemImages; } set { hasItemImages = value; } }
		public Unit ItemImageHeight { get { return itemImageHeight; } set { itemImageHeight = value; } }
		public Unit ItemImageWidth { get { return itemImageWidth; } set { itemImageWidth = value; } }
		public LookAndFeelListBox ListBox { get { return listBox; } }
		#region Overrides
		protected internal override void RegisterScripts(Page page) {
			base.RegisterScripts(page);
			if (ListBox != null)
				ListBox.RegisterScripts(page);
		}
		/// <summary>
		/// Turns the hidden editor on before the base builds, so the hidden input exists to carry
		/// the selection. The list box is created only when a popup container exists, which is
		/// never at design time.
		/// </summary>
		public override void CreateControlHierarchy() {
			UseHiddenEditor = true;
			base.CreateControlHierarchy();
			if (PopupContainer != null) {
				listBox = new LookAndFeelListBox(Owner);
				PopupContainer.Controls.Add(listBox);
				listBox.CreateControlHierarchy();
			}
			else
				listBox = null;
		}
		/// <summary>
		/// The base runs first, so editor and container IDs exist. The combo text input ID is
		/// filled in only when empty: cb1 gives cb1ComboText, and the image gets cb1ComboImage.
		/// </summary>
		public override void PrepareControlHierarchy() {
			base.PrepareControlHierarchy();
			if (Editor != null) {
				Editor.HasImage = HasItemImages;
				Editor.ImageHeight = ItemImageHeight;
				Editor.ImageWidth = ItemImageWidth;
				Editor.ImageID = GetRegisterID() + "ComboImage";
				if (Editor.InputID == "") Editor.InputID = GetRegisterID() + "ComboText";
			}
			if (ListBox != null) {
				ListBox.RegisterID = GetListBoxRegisterID();
				if (PopupContainer != null) {
					// Sizes the list box to the container's client area, so it fills the popup.
					ListBox.Width = PopupContainer.GetClientWidth();
					ListBox.Height = PopupContainer.GetClientHeight();
				}
				ListBox.DropDown = true;
				// Points the list box at the editor's text and image elements, so a selection can
				// update what the editor displays.
				ListBox.TextInputID = Editor.InputID;
				ListBox.ImageInputID = Editor.ImageID;
				ListBox.HasItemImages = HasItemImages;
				ListBox.ItemImageHeight = ItemImageHeight;
				ListBox.ItemImageWidth = ItemImageWidth;
				ListBox.ReadOnly = ReadOnly;
				ListBox.PrepareControlHierarchy();
				// Copies the list box's input ID, name and selected index into the hidden input;
				// for example, index 2 becomes the value "2". The indexer replaces the attributes
				// the base added earlier with Attributes.Add.
				HiddenEditorID = ListBox.InputID;
				HiddenEditorName = ListBox.InputName;
				HiddenEditorValue = ListBox.SelectedIndex.ToString();
				if (HiddenEditor != null) {
					if (HiddenEditorID != "") HiddenEditor.Attributes["id"] = HiddenEditorID;
					if (HiddenEditorName != "") HiddenEditor.Attributes["name"] = HiddenEditorName;
					HiddenEditor.Attributes["value"] = HiddenEditorValue;
				}
			}
		}
		#endregion
		/// <summary>
		/// cb1 gives cb1Lbx. The same ID becomes the list box's RegisterID and the argument of the
		/// close-up and drop-down calls, so the client handlers reach this list box.
		/// </summary>
		protected string GetListBoxRegisterID() {
			return GetRegisterID() + "Lbx";
		}
		/// <summary>
		/// With register ID cb1 this yields OnLFLBCloseUp("cb1Lbx").
		/// </summary>
		protected override string GetInternalCloseUp() {
			return String.Format(CloseUpProcName, GetListBoxRegisterID());
		}
		protected override string GetInternalDropDown() {
			return String.Format(DropDownProcName, GetListBoxRegisterID());
		}
	}
	#endregion
}
namespace DevExpress.Web.ASPxDataControls.Internal {
	#region LookAndFeelLabel

	public class LookAndFeelLabel: LookAndFeelControl {
		private LookAndFeelLabelRenderStyle renderStyle = LookAndFeelLabelRenderStyle.Td;
		private bool display = true;
		private string text = "";
		private int textPadding = 0;
		private string title = "";
		private LookAndFeelLabelStyleType styleType = LookAndFeelLabelStyleType.Label;
		/// <summary>
		/// Set only through the constructors; when present, Render writes the container's contents
		/// instead of Text.
		/// </summary>
		private WebControl templateContainer = null;

		public LookAndFeelLabel(ASPxWebControl owner)
			: base(owner) {
		}
		public LookAndFeelLabel(ASPxWebControl owner, LookAndFeelLabelRenderStyle renderStyle)
			: base(owner) {
			this.renderStyle = renderStyle;
		}
		public LookAndFeelLabel(ASPxWebControl owner, LookAndFeelLabelRenderStyle renderStyle, 
			LookAndFeelLabelStyleType styleType)
			: base(owner) {
			this.renderStyle = renderStyle;
			this.styleType = styleType;
		}
		public LookAndFeelLabel(ASPxWebControl owner, WebControl templateContainer, 
			LookAndFeelLabelRenderStyle renderStyle) 
			: base(owner) {
			this.templateContainer = templateContainer;
			this.renderStyle = renderStyle;
		}
		public LookAndFeelLabel(ASPxWebControl owner, WebControl templateContainer, 
			LookAndFeelLabelRenderStyle renderStyle, LookAndFeelLabelStyleType styleType)
			: base(owner) {
			this.templateContainer = templateContainer;
			this.renderStyle = renderStyle;
			this.styleType = styleType;
		}
		public bool Display { get { return display; } set { display = value; } }
		public LookAndFeelLabelStyleType StyleType { get { return styleType; } }
		public WebControl TemplateContainer { get { return templateContainer; } }
		public string Text { get { return text; } set { text = value; } }
		public int TextPadding { get { return textPadding; } set { textPadding = value; } }
		public string Title { get { return title; } set { title = value; } }
		/// <summary>
		/// Only the template container becomes a child; plain text is written directly in Render.
		/// </summary>
		public override void CreateControlHierarchy() {
			if (TemplateContainer != null)
				Controls.Add(TemplateContainer);
		}
		/// <summary>
		/// The Editor and StatusLabel values pick their own styles; any other StyleType falls back
		/// to the label style.
		/// </summary>
		protected LookAndFeelStyle GetRenderStyle() {
			switch (StyleType) {
				case LookAndFeelLabelStyleType.Editor:
					return GetEditorStyle();
				case LookAndFeelLabelStyleType.StatusLabel:
					return GetStatusLabelStyle();
				default:
					return GetLabelStyle();
			}
		}
		/// <summary>
		/// Returns 100% unless the width is fixed; a fixed width is turned into a client width by
		/// the render style.
		/// </summary>
		protected Unit GetClientWidth() {
			if (!IsFixedWidth())
				return Unit.Percentage(100);
			else
				return GetRenderStyle().GetClientWidth(Width);
		}
		protected Unit GetClientHeight() {
			if (!IsFixedHeight())
				return Unit.Percentage(100);
			else
				return GetRenderStyle().GetClientHeight(Height);
		}
		/// <summary>
		/// An end ellipsis needs a fixed width, a style with EndEllipsis enabled, and an IE
		/// browser; otherwise the text is not wrapped in a span.
		/// </summary>
		protected bool IsEndEllipsis() { 
			return IsFixedWidth() && GetRenderStyle().EndEllipsis && IsIE; 
		}
		/// <summary>
		/// A size counts as fixed only when the style allows it and the size is set and not a
		/// percentage; Width 50% is never fixed, while 200px is when the style's FixedWidth is on.
		/// </summary>
		protected bool IsFixedWidth() { return GetRenderStyle().FixedWidth && !Width.IsEmpty && Width.Type != UnitType.Percentage; }
		protected bool IsFixedHeight() { return GetRenderStyle().FixedHeight && !Height.IsEmpty && Height.Type != UnitType.Percentage; }
		protected bool UseTextPadding() { return TextPadding > 0; }
		public LookAndFeelStyle GetLabelStyle() {
			LookAndFeelStyle resultStyle = new LookAndFeelStyle();
			if (LookAndFeel != null)
				resultStyle.CopyFrom(LookAndFeel.GetActualLabelStyle(Owner));
			resultStyle.CopyFrom(LabelStyle);
			return resultStyle;
		}
		public LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle resultStyle = new LookAndFeelStyle();
			if (LookAndFeel != null)
				resultStyle.CopyFrom(LookAndFeel.GetActualEditorStyle(Owner));
			resultStyle.CopyFrom(EditorStyle);
			return resultStyle;
		}
		/// <summary>
		/// Takes the status-section look-and-feel as the base but overlays LabelStyle, the same
		/// local style the plain label uses.
		/// </summary>
		public LookAndFeelStyle GetStatusLabelStyle() {
			LookAndFeelStyle resultStyle = new LookAndFeelStyle();
			if (LookAndFeel != null)
				resultStyle.CopyFrom(LookAndFeel.GetActualStatusSectionStyle(Owner));
			resultStyle.CopyFrom(LabelStyle);
			return resultStyle;
		}
		/// <summary>
		/// Pads both sides equally; TextPadding 4 gives padding-left and padding-right of 4px.
		/// </summary>
		protected virtual void RenderTextPadding(HtmlTextWriterEx writer) {
			writer.AddStyleAttribute("padding-left", Unit.Pixel(TextPadding).ToString());
			writer.AddStyleAttribute("padding-right", Unit.Pixel(TextPadding).ToString());
		}
		#region Overrides
		/// <summary>
		/// Attributes queued on the writer apply to the next opened tag. In Table mode the style
		/// goes on an outer table and row around the cell; otherwise the style attributes go
		/// straight onto the cell.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			if (RenderID != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if (ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (!Width.IsEmpty) {
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			}
			if (!Height.IsEmpty) {
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			}
			if (!Display)
				writer.AddStyleAttribute("display", "none");
			RenderStyleAttributes(writer);
			if (renderStyle == LookAndFeelLabelRenderStyle.Table) {
				GetRenderStyle().AddStyleAttributesToRender(writer, this);
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				if (!IsFixedWidth() && !IsFixedHeight())
					GetRenderStyle().AddTableItemStyleAttributesToRender(writer, this);
			}
			else
				GetRenderStyle().AddAttributesToRender(writer, this);
			if (TemplateContainer == null) {
				// Outer-cell padding applies only when neither size is fixed; in fixed mode
				// padding moves to the inner cell or the ellipsis span.
				if (Text != "" && !IsFixedWidth() && !IsFixedHeight() && UseTextPadding())
					RenderTextPadding(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// A fixed size nests a div clipped to the client size, then a 100% table, row and
				// cell; IE gets per-axis overflow, other browsers plain overflow hidden.
				if (IsFixedWidth() || IsFixedHeight()) {
					if (IsIE) {
						if (IsFixedWidth()) writer.AddStyleAttribute("overflow-x", "hidden");
						if (IsFixedHeight()) writer.AddStyleAttribute("overflow-y", "hidden");
					}
					else
						writer.AddStyleAttribute("overflow", "hidden");
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetClientHeight().ToString());
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
					writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");
					GetRenderStyle().AddClassAttributesToRenderInnerElements(writer, this);
					GetRenderStyle().AddFontAttributesToRender(writer, this);
					writer.RenderBeginTag(HtmlTextWriterTag.Table);
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					GetRenderStyle().AddTableItemStyleAttributesToRender(writer, this);
					// Padding is skipped here when an ellipsis is used, because the span gets it
					// instead.
					if (Text != "" && !IsEndEllipsis() && UseTextPadding()) 
						RenderTextPadding(writer);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
				}
				if (Text != "") {
					// The span is clipped to the client width and shows an ellipsis where the text
					// overflows.
					if (IsEndEllipsis()) {
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
						writer.AddStyleAttribute("overflow", "hidden");
						writer.AddStyleAttribute("text-overflow", "ellipsis");
						if (UseTextPadding()) 
							RenderTextPadding(writer);
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
					}
					// Text is encoded or passed through according to EnableHtmlTagsInText.
					writer.Write(Utils.GetValueHTMLRepresentation(Text, EnableHtmlTagsInText));
					if (IsEndEllipsis()) {
						writer.RenderEndTag();
					}
				}
				// These four end tags close the inner cell, row, table and div opened in fixed
				// mode; the next end tag closes the outer cell.
				if (IsFixedWidth() || IsFixedHeight()) {
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				writer.RenderEndTag();
			}
			else
				RenderContents(writer);
			// Closes the row and table opened in Table mode, after the cell or the template
			// contents.
			if (renderStyle == LookAndFeelLabelRenderStyle.Table) {
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}
		#endregion
	}
	#endregion
}
