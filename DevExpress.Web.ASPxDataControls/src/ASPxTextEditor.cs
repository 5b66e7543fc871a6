/*
 * Text-based editors that either write a plain input element (native rendering) or build a
 * LookAndFeelEditor child control. CreateControlHierarchy builds the children once and records
 * this in fControlsCreated. PrepareControlHierarchy copies the control's properties onto them, or
 * removes them if native rendering takes over. PreRenderInternal registers their scripts, and
 * RenderEditor writes one of the two forms. ASPxTextBoxBase adds default sizes and a TextChanged
 * event raised when the posted text changes. ASPxButtonEdit adds a list of buttons that reports
 * clicks through postback events.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// The event name lets one bubbled argument type tell apart the events raised in these files:
	/// "CheckedChanged", "TextChanged" and "ButtonClick".
	/// </summary>
	public class ExtendedEventArgs: EventArgs {
		private string eventName;

		public string EventName {
			get { return eventName; }
		}

		public ExtendedEventArgs(string eventName) {
			this.eventName = eventName;
		}
	}

	public class ButtonEditClickEventArgs: ExtendedEventArgs {
		/// <summary>
		/// Zero-based position in EditorProperties.Buttons, parsed from the postback argument.
		/// </summary>
		private int buttonIndex = 0;

		public int ButtonIndex {
			get { return buttonIndex; }
		}

		public ButtonEditClickEventArgs(string eventName, int buttonIndex): base(eventName) {
			this.buttonIndex = buttonIndex;
		}
	}

	public abstract class ASPxTextEditBase : ASPxEditorBase {
		internal static readonly string TextEditBaseClientScriptObjectClass = "ASPxClientTextEditBase";
		/// <summary>
		/// Child editor that exists only while fControlsCreated is set in edit mode without native
		/// rendering; it is null otherwise.
		/// </summary>
		private LookAndFeelEditor editor;

		[DefaultValue("")]
		[Description("Gets or sets the text displayed within the editor.")]
		[Bindable(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string Text {
			// Reading converts Value with Utils.ToString, so a non-string value read through Text
			// gives its string form; writing stores the string itself.
			get { return Utils.ToString(Value); }
			set { Value = value; }
		}

		[Category("Properties")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		protected internal TextEditPropertiesBase EditorProperties {
			get { return base.EditorProperties as TextEditPropertiesBase; }
			set { base.EditorProperties = value; }
		}

		public ASPxTextEditBase() : base() {
		}

		internal ASPxTextEditBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }

		/// <summary>
		/// Children are built at most once, guarded by fControlsCreated. With native rendering or
		/// in view mode nothing is created, and RenderEditor writes a plain input instead.
		/// </summary>
		protected override void CreateControlHierarchy(bool editMode) {
			if (!fControlsCreated) {
				if (editMode) {
					if (!IsNativeRender()) {
						Controls.Clear();
						this.editor = new LookAndFeelEditor(this, LookAndFeelEditorRenderStyle.Table);
						Controls.Add(editor);
						this.editor.CreateControlHierarchy();
						fControlsCreated = true;
					}
				}
			}
		}

		/// <summary>
		/// If native rendering became active after the children were built, they are discarded and
		/// the flag is cleared so the plain input path renders. Otherwise every property is pushed
		/// to the child; for RenderID "txt1" the input id is "txt1Input" and the register id is
		/// "txt1Edt".
		/// </summary>
		protected override void PrepareControlHierarchy(bool editMode) {
			if (fControlsCreated) {
				if (editMode) {
					if (IsNativeRender()) {
						Controls.Clear();
						editor = null;
						fControlsCreated = false;
					} else {
						if (Parent != null)
							editor.RenderID = RenderID;
						editor.InputID = RenderID + "Input";
						// The input is named RenderID only under a parent, matching the key
						// GetEditValue reads from the request.
						if (Parent != null)
							editor.InputName = RenderID;
						editor.RegisterID = RenderID + "Edt";
						editor.UseOwnerStyleAttributes = true;
						editor.Width = EditorWidth;
						editor.Height = EditorHeight;
						editor.OnFocus = String.Format(GetFocusProcName, RenderID);
						editor.OnBlur = String.Format(LostFocusProcName, RenderID);
						editor.OnChange = String.Format(ChangeProcName, RenderID);
						editor.ReadOnly = IsEditorReadOnly();
						editor.AccessKey = AccessKey;
						editor.Enabled = Enabled;
						editor.MaxLength = GetMaxLength();
						editor.TabIndex = TabIndex;
						editor.Text = DisplayEditText;
						editor.TextMode = GetTextMode();
						editor.ToolTip = ToolTip;
						// PrepareControlHierarchy on the child runs last, after all of its
						// properties have been assigned.
						editor.PrepareControlHierarchy();
					}
				}
			}
		}
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			// The base pre-render runs first; child scripts are registered only when the child
			// still exists after preparation.
			base.PreRenderInternal(editMode, isPattern);
			if (fControlsCreated) {
				if (editMode) {
					if (!IsNativeRender()) {
						if (editor != null)
							editor.RegisterScripts(GetPage());
					}
				}
			}
		}
		/// <summary>
		/// Child controls render only if they were built and native rendering is still off.
		/// Otherwise a single input element is written, with its width and height inline when set.
		/// MaxLength is written only when it is greater than 0 and TabIndex only when it is
		/// nonzero, so 0 means no limit and the default tab order.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer) {
			if (fControlsCreated && !IsNativeRender())
				RenderContents(writer);
			else {
				foreach (string key in this.Style.Keys)
					writer.AddStyleAttribute(key, this.Style[key]);
				GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
				// Without a parent no id or name is written, so nothing is posted under RenderID.
				if (Parent != null) {
					writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
					writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
				}
				writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
				writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
				writer.AddAttribute("onchange", String.Format(ChangeProcName, RenderID));
				// Password text mode changes the input type, and GetDisplayTextByValue masks the
				// displayed value.
				writer.AddAttribute(HtmlTextWriterAttribute.Type, (GetTextMode() == TextMode.Text) ? "text" : "password");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, DisplayEditText);
				if (!EditorWidth.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
				if (!EditorHeight.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
				if (IsEditorReadOnly())
					writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "");
				if (AccessKey != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				if (!Enabled)
					writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
				if (GetMaxLength() > 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, GetMaxLength().ToString());
				if (TabIndex != 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
				if (ToolTip != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
		}

		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			// Only password mode adds a client flag; text mode leaves the base script unchanged.
			if (GetTextMode() == TextMode.Password)
				result += localVarName + ".isPassword = true;\n";
			return result;
		}

		/// <summary>
		/// 0 means no maxlength attribute; subclasses override this and GetTextMode to change the
		/// input.
		/// </summary>
		protected virtual int GetMaxLength() {
			return 0;
		}
		protected virtual TextMode GetTextMode() {
			return TextMode.Text;
		}

		public override string GetDisplayTextByValue(object value) {
			string displayText = base.GetDisplayTextByValue(value);
			// Password mode passes the base text through Utils.ToPassword before display.
			if (GetTextMode() == TextMode.Password)
				return Utils.ToPassword(displayText);
			else return displayText;
		}

		protected internal override string GetClientScriptObjectClass() {
			return TextEditBaseClientScriptObjectClass;
		}

		protected override void RegisterClientIncludeScript(System.Web.UI.Page page, string path) {
			TextEditScriptsRegistrator.RegisterTextEditorsClientScripts(page, path);
		}

		/// <summary>
		/// Returns the raw posted string under RenderID, or null when the field was not posted.
		/// </summary>
		protected override object GetEditValue() {
			return GetRequestParam(RenderID);
		}
	}

	[DefaultEvent("TextChanged")]
	public abstract class ASPxTextBoxBase : ASPxTextEditBase {
		/// <summary>
		/// Key for TextChanged handlers in the Events list, shared by every instance.
		/// </summary>
		private static readonly object EventTextChanged = new object();
		internal static readonly string TextBoxBaseClientScriptObjectClass = "ASPxClientTextBoxBase";

		[Category("Properties")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		protected internal new TextBoxPropertiesBase EditorProperties {
			get { return base.EditorProperties as TextBoxPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		[Category("Action")]
		[Description("Fires after the text displayed within the editor has been changed by an end-user.")]
		public event ExtendedEventHandler TextChanged {
			add { Events.AddHandler(EventTextChanged, value); }
			remove { Events.RemoveHandler(EventTextChanged, value); }
		}

		public ASPxTextBoxBase() : base() {
		}

		internal ASPxTextBoxBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}

		/// <summary>
		/// With an empty Width and non-native look and feel the editor defaults to 120 pixels (int
		/// converts to a pixel Unit); in native mode the empty Width passes through.
		/// </summary>
		protected override Unit GetEditorWidth() {
			if (Width.IsEmpty && !GetLookAndFeel().IsActualNative()) {
				return 120;
			} else return base.Width;
		}

		/// <summary>
		/// Same rule as the width: an empty Height becomes 22 pixels unless the look and feel is
		/// native.
		/// </summary>
		protected override Unit GetEditorHeight() {
			if (Height.IsEmpty && !GetLookAndFeel().IsActualNative()) {
				return 22;
			} else return base.Height;
		}

		protected internal override string GetClientScriptObjectClass() {
			return TextBoxBaseClientScriptObjectClass;
		}

		/// <summary>
		/// Handlers run first, then the arguments bubble to parent controls.
		/// </summary>
		protected void OnTextChanged(ExtendedEventArgs e) {
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventTextChanged];
			if (handler != null) handler(this, e);
			base.RaiseBubbleEvent(this, e);
		}
		/// <summary>
		/// Any change in the posted edit value is reported as TextChanged.
		/// </summary>
		protected override void OnEditValueChanged() {
			OnTextChanged(new ExtendedEventArgs("TextChanged"));
		}
	}

	[DefaultEvent("ButtonClick")]
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxButtonEditorDesigner))]
	public class ASPxButtonEdit : ASPxTextBoxBase, IPostBackEventHandler {
		/// <summary>
		/// {0} is RenderID and {1} is the button index; for RenderID "be1" and index 2 this gives
		/// OnBEButtonClick("be1", 2).
		/// </summary>
		protected const string ButtonEditButtonClickProcName = "OnBEButtonClick(\"{0}\", {1})";
		private static readonly object EventButtonClick = new object();
		private static readonly object EventTextChanged = new object();
		internal static readonly string ButtonEditClientScriptObjectClass = "ASPxClientButtonEdit";
		/// <summary>
		/// This field is separate from the base class's private editor; this class builds, prepares
		/// and renders its own.
		/// </summary>
		private LookAndFeelEditor editor;

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Category("Properties")]
		[Description("Gets or sets the properties specific to the  control. ")]
		[NotifyParentProperty(true)]
		public new ButtonEditProperties EditorProperties {
			get { return base.EditorProperties as ButtonEditProperties; }
			set { base.EditorProperties = value; }
		}

		[Category("Action")]
		[Description("Fires when a button is pressed within the editor.")]
		public event ButtonEditClickEventHandler ButtonClick {
			add { Events.AddHandler(EventButtonClick, value); }
			remove { Events.RemoveHandler(EventButtonClick, value); }
		}

		/// <summary>
		/// Button controls kept in the same order as EditorProperties.Buttons and refilled in
		/// CreateControlHierarchy.
		/// </summary>
		private ArrayList buttons = new ArrayList();

		public ASPxButtonEdit()
			: base() {
		}
		internal ASPxButtonEdit(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }

		protected override EditorProperties CreateEditorProperties() {
			return new ButtonEditProperties(this);
		}
		/// <summary>
		/// Guarantees at least one button. It runs in OnInit and again before rendering, so a
		/// collection emptied after init still gets a default button.
		/// </summary>
		protected void CheckDefaultButton() {
			if (EditorProperties.Buttons.Count == 0)
				EditorProperties.Buttons.Add(new EditorButton());
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			CheckDefaultButton();
		}

		/// <summary>
		/// fControlsCreated is set only after the editor has been assigned, so the editor and
		/// buttons can be used here without a null check.
		/// </summary>
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			CheckDefaultButton();
			base.PreRenderInternal(editMode, isPattern);
			if (fControlsCreated) {
				editor.RegisterScripts(GetPage());
				for (int i = 0; i < buttons.Count; i++)
					((LookAndFeelButton)buttons[i]).RegisterScripts(GetPage());
			}
		}

		protected override void RegisterClientIncludeScript(System.Web.UI.Page page, string path) {
			ButtonEditScriptsRegistrator.RegisterButtonEditorsClientScripts(page, path);
		}

		/// <summary>
		/// Unlike the base class, this ignores native rendering and always builds children in edit
		/// mode. The buttons are added under the editor's controls, one for each configured button.
		/// </summary>
		protected override void CreateControlHierarchy(bool editMode) {
			if (editMode && !fControlsCreated) {
				Controls.Clear();
				editor = new LookAndFeelEditor(this, LookAndFeelEditorRenderStyle.Table);
				Controls.Add(editor);
				this.editor.CreateControlHierarchy();
				buttons.Clear();
				for (int i = 0; i < EditorProperties.Buttons.Count; i++) {
					LookAndFeelButton button = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
					editor.Controls.Add(button);
					this.buttons.Add(button);
					button.CreateControlHierarchy();
				}
				fControlsCreated = true;
			}
		}

		protected override void PrepareControlHierarchy(bool editMode) {
			if (fControlsCreated) {
				if (editMode) {
					if (Parent != null)
						editor.RenderID = RenderID;
					editor.InputID = RenderID + "Input";
					if (Parent != null)
						editor.InputName = RenderID;
					editor.UseOwnerStyleAttributes = true;
					editor.Width = this.EditorWidth;
					editor.Height = this.EditorHeight;
					editor.OnBlur = String.Format(LostFocusProcName, RenderID);
					editor.OnFocus = String.Format(GetFocusProcName, RenderID);
					editor.OnChange = String.Format(ChangeProcName, RenderID);
					editor.AccessKey = AccessKey;
					editor.Enabled = Enabled;
					editor.TabIndex = TabIndex;
					editor.ReadOnly = IsEditorReadOnly();
					editor.Text = DisplayEditText;
					editor.ToolTip = ToolTip;
					editor.PrepareControlHierarchy();
					// The loop stops at the shorter of the two counts, so buttons added to the
					// collection after the hierarchy was built are skipped instead of indexing
					// past the list.
					for (int i = 0; i < EditorProperties.Buttons.Count && i < buttons.Count; i++) {
						LookAndFeelButton button = (LookAndFeelButton)buttons[i];
						// For RenderID "be1" the buttons get ids "be1Button0", "be1Button1" and so
						// on, while all of them share the register id "be1Btn".
						button.RenderID = RenderID + "Button" + i.ToString();
						button.RegisterID = RenderID + "Btn";
						button.Enabled = Enabled;
						button.Width = GetButtonWidth(i);
						// "edtButton.gif" is passed as the default image name for the normal
						// state, and empty names are passed for the hot-track and pressed states.
						button.ImageUrl = GetImageFullName(EditorProperties.Buttons[i].ImageUrl, "edtButton.gif", false);
						button.ImageHotTrackUrl = GetImageFullName(EditorProperties.Buttons[i].ImageHotTrackUrl, "", false);
						button.ImagePressedUrl = GetImageFullName(EditorProperties.Buttons[i].ImagePressedUrl, "", false);
						button.Text = EditorProperties.Buttons[i].Text;
						button.ImagePadding = 2;
						button.TextPaddingLeft = 2;
						button.TextPaddingRight = 2;
						button.ToolTip = EditorProperties.Buttons[i].ToolTip;
						// Only the first button gets a left margin, which separates the button
						// group from the text.
						button.UseMarginLeft = (i == 0);
						button.OnClick = GetButtonClickProcName(i);
						// A hidden button keeps its index, so click indices stay aligned with the
						// collection.
						button.Visible = EditorProperties.Buttons[i].Visible;
						button.PrepareControlHierarchy();
					}
				}
			}
		}

		/// <summary>
		/// Always renders the child controls; there is no plain input fallback.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer) {
			RenderContents(writer);
		}
		protected internal override string GetClientScriptObjectClass() {
			return ButtonEditClientScriptObjectClass;
		}

		/// <summary>
		/// A button's own width overrides the shared ButtonWidth, which is used only when the
		/// button's width is empty.
		/// </summary>
		protected Unit GetButtonWidth(int index) {
			if (!EditorProperties.Buttons[index].Width.IsEmpty)
				return EditorProperties.Buttons[index].Width;
			else return EditorProperties.ButtonWidth;
		}

		protected string GetButtonClickProcName(int index) {
			return String.Format(ButtonEditButtonClickProcName, RenderID, index);
		}

		protected void OnButtonClick(ButtonEditClickEventArgs e) {
			ButtonEditClickEventHandler handler = (ButtonEditClickEventHandler)Events[EventButtonClick];
			if (handler != null) handler(this, e);
			base.RaiseBubbleEvent(this, e);
		}

		#region IPostBackEventHandler Members

		/// <summary>
		/// The first parsed element is the command, and only "CLICK" is handled, with the second
		/// element as the button index; for parsed elements "CLICK" and "1", ButtonClick is raised
		/// with ButtonIndex 1. Other commands are ignored.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			string[] arParams = Utils.ParseEventArgument(eventArgument);
			switch (arParams[0]) {
				case "CLICK":
					ButtonEditClickEventArgs e = new ButtonEditClickEventArgs("ButtonClick", Utils.ParseInt(arParams[1]));
					OnButtonClick(e);
					break;
			}
		}

		#endregion
	}
}
