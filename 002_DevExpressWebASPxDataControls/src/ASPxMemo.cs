/*
 * Renders a multi-line text editor either as a plain textarea, when rendering is native, or
 * through a child LookAndFeelMultiLineEditor that draws the styled look. CreateControlHierarchy
 * builds the child once in edit mode, and PrepareControlHierarchy copies IDs, size, client
 * handlers and text into it, or tears it down if rendering has become native. PreRenderInternal
 * then registers the child's scripts, and RenderEditor either renders the children or writes the
 * textarea directly. The shared fControlsCreated flag records whether the hierarchy has been
 * built. With no explicit size and a non-native look and feel, the editor is 180 by 120 pixels.
 */
namespace DevExpress.Web.ASPxDataControls
{
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using System.ComponentModel;
    using DevExpress.Web.ASPxDataControls.Design;
    using DevExpress.Web.ASPxDataControls.Internal;

	/// <summary>
	/// Displays a multi-line text box in a data-bound container.
	/// </summary>
	[LicenseProvider(typeof(ASPxControlLicenseProvider))]
    [ToolboxBitmap(typeof(ASPxMemo), "Bitmaps.ASPxMemo.bmp"), ToolboxData("<{0}:ASPxMemo runat=server Text=\"\"></{0}:ASPxMemo>")]
	public class ASPxMemo : ASPxTextBoxBase
	{
        /// <summary>
        /// Name of the client script object class, returned by GetClientObjectClass.
        /// </summary>
        internal static readonly string MemoClientScriptObjectClass = "ASPxClientMemo";
        
        /// <summary>
        /// The styled child editor; it is null under native rendering, so each direct use of it is
        /// guarded by fControlsCreated and !IsNativeRender().
        /// </summary>
        private LookAndFeelMultiLineEditor editor = null;
        
        /// <summary>
        /// Initializes a new instance of the ASPxMemo class.
        /// </summary>
		public ASPxMemo() : base()
        {
        }

        internal ASPxMemo(EditorProperties editorProperties, bool editMode)
            : base(editorProperties, editMode)
        {
        }
        
        /// <summary>
        /// Creates EditorProperties
        /// </summary>
        protected override EditorProperties CreateEditorProperties()
        {
            // Called by the base so that EditorProperties holds a MemoProperties, which the typed
            // property below casts back to.
            return new MemoProperties(this);
        }

        /// <summary>
        /// Gets or sets the properties specific to the ASPxMemo control. 
        /// </summary>
        [Category("Properties"), NotifyParentProperty(true), Description("Gets or sets the properties specific to the ASPxMemo control. "),
        PersistenceMode(PersistenceMode.InnerProperty)]
        new public MemoProperties EditorProperties
        {
            get { return base.EditorProperties as MemoProperties; }
            set { base.EditorProperties = value; }
        }

        protected override Unit GetEditorWidth()
        {
            // The fallback width applies only when Width is empty and the look and feel is not
            // native. For example, no Width with a styled look gives 180px, while a native look
            // returns the empty width, so RenderEditor writes no width style.
            if (this.Width.IsEmpty && !this.GetLookAndFeel().IsActualNative())
                return new Unit(180, UnitType.Pixel);
            else return this.Width;
        }

        protected override Unit GetEditorHeight()
        {
            // Height follows the same rule, with a 120px fallback.
            if (this.Height.IsEmpty && !this.GetLookAndFeel().IsActualNative())
                return new Unit(120, UnitType.Pixel);
            else return this.Height;
        }

		protected override void CreateControlHierarchy(bool editMode)
		{
            // The hierarchy is built only once and only in edit mode. A natively rendered memo
            // still sets the flag, but gets no child editor.
            if (!this.fControlsCreated)
            {
                if (editMode)
                {
                    // Existing children are cleared before the styled editor is added, so the
                    // control tree holds only the new child.
                    this.Controls.Clear();
                    if (!this.IsNativeRender())
                    {
                        this.editor = new LookAndFeelMultiLineEditor(this);
                        this.Controls.Add(this.editor);
                        this.editor.CreateControlHierarchy();
                    }
                    else
                    {
                        this.editor = null;
                    }
                    this.fControlsCreated = true;
                }
            }
        }

        protected override void PrepareControlHierarchy(bool editMode)
        {
            // If rendering has become native after the styled child was built, the children are
            // removed and the flag is reset so a later pass can build from scratch; nothing else
            // is prepared in this pass.
            if (this.fControlsCreated && editMode && this.IsNativeRender())
            {
                this.Controls.Clear();
                this.editor = null;
                this.fControlsCreated = false;
                return;
            }
            if (this.fControlsCreated && editMode && !this.IsNativeRender())
            {
                // The render ID and input name are copied only when the memo has a parent; the
                // input and register IDs are RenderID with the suffixes "Input" and "Edt".
                if (this.Parent != null) this.editor.RenderID = this.RenderID;
                this.editor.InputID = this.RenderID + "Input";
                if (this.Parent != null) this.editor.InputName = this.RenderID;
                this.editor.RegisterID = this.RenderID + "Edt";
                this.editor.UseOwnerStyleAttributes = true;
                this.editor.Width = this.EditorWidth;
                this.editor.Height = this.EditorHeight;
                // Focus, blur and change handlers are made by formatting the same proc-name
                // patterns with RenderID that RenderEditor writes onto the native textarea.
                this.editor.OnFocus = string.Format(this.GetFocusProcName, this.RenderID);
                this.editor.OnBlur = string.Format(this.LostFocusProcName, this.RenderID);
                this.editor.OnChange = string.Format(this.ChangeProcName, this.RenderID);
                this.editor.ReadOnly = this.IsEditorReadOnly();
                this.editor.AccessKey = this.AccessKey;
                this.editor.Enabled = this.Enabled;
                this.editor.TabIndex = this.TabIndex;
                // The child shows DisplayEditText, and its own PrepareControlHierarchy runs only
                // after every value has been copied in.
                this.editor.Text = this.DisplayEditText;
                this.editor.ToolTip = this.ToolTip;
                this.editor.PrepareControlHierarchy();
            }
        }

        protected override void PreRenderInternal(bool editMode, bool isPattern)
        {
            base.PreRenderInternal(editMode, isPattern);
            // Scripts are registered only for the styled child; the native textarea path registers
            // nothing extra here.
            if (this.fControlsCreated && editMode && !this.IsNativeRender())
            {
                this.editor.RegisterScripts(this.GetPage());
            }
        }

        /// <summary>
        /// Renders an edit part of the actual editor.
        /// </summary>
        protected override void RenderEditor(HtmlTextWriter writer)
        {
            // The textarea branch also runs when no controls were created, not only under native
            // rendering.
            if (fControlsCreated && !this.IsNativeRender())
            {
                RenderContents(writer);
            }
            else
            {
                // Inline Style entries are added first, then the look-and-feel editor style adds
                // its own attributes.
                foreach (string s in this.Style.Keys)
                {
                    writer.AddStyleAttribute(s, this.Style[s]);
                }
                GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
                if (this.Parent != null)
                {
                    // The id and name are written only when the memo has a parent, and both are
                    // set to RenderID.
                    writer.AddAttribute(HtmlTextWriterAttribute.Id, this.RenderID);
                    writer.AddAttribute(HtmlTextWriterAttribute.Name, this.RenderID);
                }
                writer.AddAttribute("onfocus", string.Format(this.GetFocusProcName, this.RenderID));
                writer.AddAttribute("onblur", string.Format(this.LostFocusProcName, this.RenderID));
                writer.AddAttribute("onchange", string.Format(this.ChangeProcName, this.RenderID));
                if (!this.EditorWidth.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.EditorWidth.ToString());
                }
                if (!this.EditorHeight.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorHeight.ToString());
                }
                if (this.IsEditorReadOnly())
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "");
                }
                if (this.AccessKey != "")
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.AccessKey);
                }
                if (!this.Enabled)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
                }
                if (this.TabIndex != 0)
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString());
                }
                if (this.ToolTip != "")
                {
                    writer.AddAttribute(HtmlTextWriterAttribute.Title, this.ToolTip);
                }
                writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
                // The text is HTML-encoded, so any markup in the value shows as literal text
                // inside the textarea.
                writer.Write(System.Web.HttpUtility.HtmlEncode(this.DisplayEditText));
                writer.RenderEndTag();
            }
        }

        protected internal override string GetClientObjectClass()
        {
            return MemoClientScriptObjectClass;
        }
	}
}
