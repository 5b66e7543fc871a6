/*
 * Provides a single-line text box editor that adds no rendering of its own over ASPxTextBoxBase.
 * It supplies a TextBoxProperties through CreateEditorProperties, exposes that object's MaxLength
 * and TextMode through the GetMaxLength and GetTextMode overrides, and reports its client script
 * class name through GetClientObjectClass.
 */
namespace DevExpress.Web.ASPxDataControls
{
	using System.Web;
	using System.Drawing;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls.Design;
    using DevExpress.Web.ASPxDataControls.Internal;

	/// <summary>
	/// Displays a text box in a data-bound container.
	/// </summary>
	[LicenseProvider(typeof(ASPxControlLicenseProvider))]
	[ToolboxBitmap(typeof(ASPxTextBox), "Bitmaps.ASPxTextBox.bmp"), ToolboxData("<{0}:ASPxTextBox runat=server Text=\"\"></{0}:ASPxTextBox>")]
	public class ASPxTextBox : ASPxTextBoxBase
	{
        /// <summary>
        /// Name of the client script object class, returned by GetClientObjectClass.
        /// </summary>
        internal static readonly string TextBoxClientScriptObjectClass = "ASPxClientTextBox";

        /// <summary>
        /// Initializes a new instance of the ASPxTextBox.
        /// </summary>
		public ASPxTextBox() : base()
		{
		}

        internal ASPxTextBox(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode)
        {
        }

        /// <summary>
        /// Creates EditorProperties
        /// </summary>
        protected override EditorProperties CreateEditorProperties()
        {
            return new TextBoxProperties(this);
        }

        /// <summary>
        /// Gets or sets the properties specific to the ASPxTextBox.
        /// </summary>
        [Category("Properties"), NotifyParentProperty(true), Description("Gets or sets the properties specific to the ASPxTextBox."),
        PersistenceMode(PersistenceMode.InnerProperty)]
        new public TextBoxProperties EditorProperties
        {
            // The as cast gives null if another properties type is assigned, and GetMaxLength and
            // GetTextMode dereference the result directly, so only TextBoxProperties should be
            // assigned here.
            get { return base.EditorProperties as TextBoxProperties; }
            set { base.EditorProperties = value; }
        }

        protected override int GetMaxLength()
        {
            // The maximum length comes straight from the properties; any check on its value is
            // left to TextBoxProperties and the base.
            return this.EditorProperties.MaxLength;
        }

        protected override TextMode GetTextMode()
        {
            return this.EditorProperties.TextMode;
        }

        protected internal override string GetClientObjectClass()
        {
            return TextBoxClientScriptObjectClass;
        }
    }
}
