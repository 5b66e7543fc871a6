/*
 * Server-side text editors, built in three layers: a base editor, a text box that adds default
 * sizes and a TextChanged event, and a button editor that adds clickable buttons. In non-native
 * edit mode, the base draws its input through a LookAndFeelEditor child; otherwise it writes a
 * bare input tag itself. CreateControlHierarchy builds children once, guarded by fControlsCreated.
 * PrepareControlHierarchy then copies the owner's state into them, PreRenderInternal registers
 * their scripts, and RenderEditor writes the markup. The later steps dereference the child editor
 * whenever fControlsCreated is set, so they depend on the build step having run first.
 */
using System;
using System.Collections;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
    public abstract class ASPxTextEditBase : ASPxEditorBase {
        /// <summary>
        /// Child table editor; stays null in native rendering, where RenderEditor writes the input
        /// tag directly.
        /// </summary>
        private LookAndFeelEditor editor;

        [
        DefaultValue(""),
        ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
        Bindable(true),
        Description("Gets or sets the text displayed within the editor."),
        ]
        public string Text {
            // Text and Value are the same state: the getter converts Value through Utils.ToString
            // and the setter stores the string into Value.
            get { return Utils.ToString(Value); }
            set { Value = value; }
        }

        [
        Category("Properties"),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerDefaultProperty),
        ]
        protected internal new TextEditPropertiesBase EditorProperties {
            // The as cast yields null if the base properties object is not a
            // TextEditPropertiesBase.
            get { return base.EditorProperties as TextEditPropertiesBase;}
            set { base.EditorProperties = value; }
        }
        public ASPxTextEditBase() : base() {}
        internal ASPxTextEditBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
        /// <summary>
        /// Outside edit mode nothing is built and fControlsCreated stays false, so the prepare and
        /// pre-render steps skip their work. In native mode the flag is set with no child, and
        /// PrepareControlHierarchy later clears it.
        /// </summary>
        protected override void CreateControlHierarchy(bool editMode) {
            if(fControlsCreated)
                return;

            if(editMode) {
                Controls.Clear();
                if(!IsNativeRender()) {
                    editor = new LookAndFeelEditor(this, LookAndFeelEditorRenderStyle.Table);
                    Controls.Add(editor);
                    editor.CreateControlHierarchy();
                } else {
                    editor = null;
                }

                fControlsCreated = true;
            }
        }
        protected override void PrepareControlHierarchy(bool editMode) {
            if(fControlsCreated) {
                // Native rendering drops the children and resets the flag, so PreRenderInternal
                // registers nothing and RenderEditor takes the plain input branch.
                if(editMode && IsNativeRender()) {
                    Controls.Clear();
                    editor = null;
                    fControlsCreated = false;
                    return;
                }
            }

            if(fControlsCreated) {
                if(editMode && !IsNativeRender()) {
                    // The input name equals RenderID, which is the request key GetEditValue reads
                    // back on postback; id and name are only assigned when the control has a
                    // parent.
                    if(Parent != null)
                        editor.RenderID = RenderID;
                    editor.InputID = RenderID + "Input";
                    if(Parent != null)
                        editor.InputName = RenderID;
                    editor.RegisterID = RenderID + "Edt";
                    editor.UseOwnerStyleAttributes = true;
                    editor.Width = EditorWidth;
                    editor.Height = EditorHeight;
                    // Each handler string is a format string whose {0} placeholder receives
                    // RenderID, so the client callback names this control.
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
                    editor.PrepareControlHierarchy();
                }
            }
        }
        protected override void PreRenderInternal(bool editMode, bool isPattern) {
            base.PreRenderInternal(editMode, isPattern);
            if(fControlsCreated) {
                if(editMode && !IsNativeRender()) {
                    // Only the non-native child editor has scripts to register here.
                    if(editor != null)
                        editor.RegisterScripts(GetPage());
                }
            }
        }
        /// <summary>
        /// Non-native mode with built children renders them. Otherwise one input tag is written,
        /// and every attribute must be queued before RenderBeginTag because HtmlTextWriter attaches
        /// pending attributes to the next tag it opens.
        /// </summary>
        protected override void RenderEditor(HtmlTextWriter writer) {
            if(fControlsCreated && !IsNativeRender())
                RenderContents(writer);
            else {
                // Inline style entries are queued first, then the look-and-feel editor style adds
                // its own attributes.
                foreach(string key in Style.Keys) {
                    writer.AddStyleAttribute(key, Style[key]);
                }
                GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
                if(Parent != null) {
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
                }
                writer.AddAttribute("onfocus", string.Format(GetFocusProcName, RenderID));
                writer.AddAttribute("onblur", string.Format(LostFocusProcName, RenderID));
                writer.AddAttribute("onchange", string.Format(ChangeProcName, RenderID));
                // Any text mode other than Text renders as a password input.
                writer.AddAttribute(HtmlTextWriterAttribute.Type, GetTextMode() == TextMode.Text ? "text" : "password");
                writer.AddAttribute(HtmlTextWriterAttribute.Value, DisplayEditText);
                if(!EditorWidth.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
                if(!EditorHeight.IsEmpty)
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
                if(IsEditorReadOnly())
                    writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly , "");
                // Optional attributes are skipped at their default values, for example a
                // GetMaxLength of 0 leaves out maxlength entirely.
                if(AccessKey != "")       writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
                if(!Enabled)              writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
                if(GetMaxLength() > 0)      writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, GetMaxLength().ToString());
                if(TabIndex != 0)         writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
                if(ToolTip != "")         writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
                writer.RenderBeginTag(HtmlTextWriterTag.Input);
                writer.RenderEndTag();
            }
        }
        protected override void GetCreateClientObjectScript(System.Text.StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
            base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
            // After the base creation script, password editors add a flag; with localVarName "e"
            // the appended text is "e.isPassword = true;\n".
            if(GetTextMode() == TextMode.Password)
                stb.Append(localVarName + ".isPassword = true;\n");
        }

        /// <summary>
        /// Overridable hooks: 0 means no length limit (no attribute is written), and Text mode
        /// means a plain input.
        /// </summary>
        protected virtual int GetMaxLength() { return 0; }
        protected virtual TextMode GetTextMode() { return TextMode.Text; }
        public override string GetDisplayTextByValue(object value) {
            string result = base.GetDisplayTextByValue(value);
            // In password mode, display text produced from a value is passed through
            // Utils.ToPassword rather than shown as is.
            if(GetTextMode() == TextMode.Password)
                return Utils.ToPassword(result);           
            return result;
        }
        protected internal override string GetClientObjectClass() {return TextEditBaseClientScriptObjectClass;}
        protected override void RegisterClientIncludeScript(Page page, string path) {
            // Registers the base editor scripts and then the text editor script file.
            TextEditScriptsRegistrator.RegisterTextEditorsClientScripts(page, path);
        }
        protected override object GetEditValue() {
            // Reads the posted value under RenderID, the same name the input carries when
            // rendered.
            return GetRequestParam(RenderID);
        }

        internal static readonly string TextEditBaseClientScriptObjectClass = "ASPxClientTextEditBase";
    }

    [DefaultEvent("TextChanged")]  
    public abstract class ASPxTextBoxBase : ASPxTextEditBase {
        /// <summary>
        /// Static key into the Events list, shared by all instances of this type.
        /// </summary>
        static private readonly object EventTextChanged = new object(); 


        [
        Category("Properties"),
        PersistenceMode(PersistenceMode.InnerDefaultProperty),
        NotifyParentProperty(true)
        ]
        protected internal new TextBoxPropertiesBase EditorProperties  { 
            get { return base.EditorProperties as TextBoxPropertiesBase; }
            set { base.EditorProperties = value; }
        }


        [
        Category("Action"),
        Description("Fires after the text displayed within the editor has been changed by an end-user.")
        ]
        public event ExtendedEventHandler TextChanged {
            add { Events.AddHandler(EventTextChanged, value); }
            remove { Events.RemoveHandler(EventTextChanged, value); }
        }
        public ASPxTextBoxBase() : base() {}
        internal ASPxTextBoxBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
        protected override Unit GetEditorWidth() {
            // A non-native look with no set width gets new Unit(120), which is 120 pixels;
            // otherwise Width is returned as set, even if empty.
            if(Width.IsEmpty && !GetLookAndFeel().IsActualNative())
                return new Unit(120);
            return base.Width;
        }
        protected override Unit GetEditorHeight() {
            // Same rule for height, with a default of 22 pixels.
            if(Height.IsEmpty && !GetLookAndFeel().IsActualNative())
                return new Unit(22);
            return base.Height;
        }

        protected internal override string GetClientObjectClass() { return TextBoxBaseClientScriptObjectClass; }
        internal static readonly string TextBoxBaseClientScriptObjectClass = "ASPxClientTextBoxBase";
        /// <summary>
        /// The handler runs first if one is attached; the event is bubbled to parents either way.
        /// </summary>
        protected void OnTextChanged(ExtendedEventArgs e) {
            ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventTextChanged];
            if(handler != null) handler(this, e);   
            base.RaiseBubbleEvent(this, e);
        }
        /// <summary>
        /// Maps the base edit-value change notification to TextChanged, naming the event
        /// "TextChanged".
        /// </summary>
        protected override void OnEditValueChanged() {
            OnTextChanged(new ExtendedEventArgs("TextChanged"));
        }
    }

    [
    ToolboxBitmap(typeof(ASPxButtonEdit), "Bitmaps.ASPxButtonEdit.bmp"),
    LicenseProvider(typeof(ASPxControlLicenseProvider)),
    Designer(typeof(ASPxButtonEditorDesigner)),
    DefaultEvent("ButtonClick")
    ]
    public class ASPxButtonEdit : ASPxTextBoxBase, IPostBackEventHandler {
        static private readonly object EventButtonClick = new object(); 
        static private readonly object EventTextChanged = new object(); 
        /// <summary>
        /// {0} is the quoted RenderID and {1} the button index; RenderID "ed1" and index 2 give
        /// OnBEButtonClick("ed1", 2).
        /// </summary>
        protected const string ButtonEditButtonClickProcName = @"OnBEButtonClick(""{0}"", {1})";
        internal static readonly string ButtonEditClientScriptObjectClass = "ASPxClientButtonEdit";

       
        /// <summary>
        /// Holds this class's own editor child; the base class field is never set here, so base
        /// pre-render registers nothing for it.
        /// </summary>
        private LookAndFeelEditor editor;
        /// <summary>
        /// Rendered button controls, parallel by index to EditorProperties.Buttons at the time the
        /// hierarchy was built.
        /// </summary>
        private ArrayList buttons = new ArrayList();

        [
        Description("Gets or sets the properties specific to the ASPxButtonEdit control. "),
        PersistenceMode(PersistenceMode.InnerDefaultProperty),
        NotifyParentProperty(true),
        Category("Properties"),
        ]
        public new ButtonEditProperties EditorProperties {
            get { return base.EditorProperties as ButtonEditProperties; }
            set { base.EditorProperties = value; }
        }

        [
        Category("Action"),
        Description("Fires when a button is pressed within the editor.")
        ]
        public event ButtonEditClickEventHandler ButtonClick { 
            add { Events.AddHandler(EventButtonClick, value); }
            remove { Events.RemoveHandler(EventButtonClick, value); }
        }
        public ASPxButtonEdit() : base() {
        }
        internal ASPxButtonEdit(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }
        protected override EditorProperties CreateEditorProperties() {
            // Supplying ButtonEditProperties lets the EditorProperties cast succeed.
            return new ButtonEditProperties(this);
        }

        /// <summary>
        /// An empty button list gets one default EditorButton. This runs at init and again before
        /// render, so a list emptied in between is refilled.
        /// </summary>
        protected void CheckDefaultButton() {
            if(EditorProperties.Buttons.Count == 0)
                EditorProperties.Buttons.Add(new EditorButton());
        }
        protected override void InitInternal() {
            base.InitInternal();
            CheckDefaultButton();
        }

        protected override void PreRenderInternal(bool editMode, bool isPattern) {
            CheckDefaultButton();
            base.PreRenderInternal(editMode, isPattern);
            // The flag is set only after editor is assigned, so editor is non-null here.
            if(fControlsCreated) {
                editor.RegisterScripts(GetPage());
                for(int i = 0; i < buttons.Count; i ++)
                    ((LookAndFeelButton)buttons[i]).RegisterScripts(GetPage());
            }
        }
        protected override void RegisterClientIncludeScript(Page page, string path) {
            ButtonEditScriptsRegistrator.RegisterButtonEditorsClientScripts(page, path);
        }

        protected override void CreateControlHierarchy(bool editMode) {
            // Builds only in edit mode, and only once. Buttons are nested inside the editor's
            // controls, and their count is fixed when built.
            if(!editMode || fControlsCreated)
                return;
            Controls.Clear();

            editor = new LookAndFeelEditor(this, LookAndFeelEditorRenderStyle.Table);
            Controls.Add(editor);
            editor.CreateControlHierarchy();

            buttons.Clear();
            for(int i = 0; i < EditorProperties.Buttons.Count; i ++) {
                LookAndFeelButton button = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
                editor.Controls.Add(button);
                buttons.Add(button);
                button.CreateControlHierarchy();
            }
            fControlsCreated = true;
        }
        protected override void PrepareControlHierarchy(bool editMode) {
            // Unlike the base, there is no native branch: the table editor is always used, and max
            // length and text mode are not passed on.
            if(!fControlsCreated || !editMode)
                return;

            if(Parent != null)
                editor.RenderID = RenderID;
            editor.InputID = RenderID + "Input";
            if(Parent != null)
                editor.InputName = RenderID;
            editor.UseOwnerStyleAttributes = true;
            editor.Width = EditorWidth;
            editor.Height = EditorHeight;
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

            // Bounded by both counts, so if Buttons changed size after building, only the common
            // prefix is configured.
            for(int i = 0; i < EditorProperties.Buttons.Count && i < buttons.Count; i ++) {
                LookAndFeelButton button = (LookAndFeelButton)buttons[i];
                // Each button gets a unique id such as "ed1Button0", while all share the
                // RegisterID "ed1Btn".
                button.RenderID = RenderID + "Button" + i.ToString();
                button.RegisterID = RenderID + "Btn";
                button.Enabled = Enabled;
                button.Width = GetButtonWidth(i);
                // The normal image falls back to "edtButton.gif"; the hot-track and pressed images
                // fall back to empty.
                button.ImageUrl = GetImageFullName(EditorProperties.Buttons[i].ImageUrl, "edtButton.gif", false);
                button.ImageHotTrackUrl = GetImageFullName(EditorProperties.Buttons[i].ImageHotTrackUrl, "", false);
                button.ImagePressedUrl = GetImageFullName(EditorProperties.Buttons[i].ImagePressedUrl, "", false);
                button.Text = EditorProperties.Buttons[i].Text ;
                button.ImagePadding = 2;
                button.TextPaddingLeft = 2;
                button.TextPaddingRight = 2;
                button.ToolTip = EditorProperties.Buttons[i].ToolTip;
                // Only the first button gets a left margin separating it from the text area.
                button.UseMarginLeft = i == 0;
                button.OnClick = GetButtonClickProcName(i);
                button.Visible = EditorProperties.Buttons[i].Visible;
                button.PrepareControlHierarchy();
            }
        }
        protected override void RenderEditor(HtmlTextWriter writer) {
            RenderContents(writer);
        }
        protected internal override string GetClientObjectClass() { return ButtonEditClientScriptObjectClass; }
        protected Unit GetButtonWidth(int index) {
            // A width set on the button wins; otherwise the shared ButtonWidth applies.
            if(!EditorProperties.Buttons[index].Width.IsEmpty)
                return EditorProperties.Buttons[index].Width;
            return EditorProperties.ButtonWidth;
        }
        protected string GetButtonClickProcName(int index) {
            return String.Format(ButtonEditButtonClickProcName, RenderID, index);
        } 
		
        protected void OnButtonClick(ButtonEditClickEventArgs e) {
            ButtonEditClickEventHandler handler = (ButtonEditClickEventHandler)Events[EventButtonClick];
            if(handler != null)
                handler(this, e);
            // Bubbles even when no handler is attached.
            RaiseBubbleEvent(this, e);   
        }
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
            // The first parsed element selects the command; "CLICK" reads the button index from
            // the second element, and other commands are ignored.
            string[] p = Utils.ParseEventArgument(eventArgument);
            switch(p[0]) {
                case "CLICK":
                    ButtonEditClickEventArgs ev = new ButtonEditClickEventArgs("ButtonClick", Utils.ParseInt(p[1]));
                    OnButtonClick(ev);
                    break;
            }
        }
    }
} 
