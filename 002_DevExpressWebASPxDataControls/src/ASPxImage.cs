/*
 * Shows an image whose bound value is its URL string. It reuses ASPxImageBase's rendering and
 * takes the img src and tooltip from DisplayText.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[LicenseProvider(typeof(ASPxControlLicenseProvider)), ToolboxBitmap(typeof(ASPxImage), "Bitmaps.ASPxImage.bmp")]
	public class ASPxImage : ASPxImageBase {
		internal static readonly string ImageClientScriptObjectClass = "ASPxClientImage";

		[ Description("Gets or sets properties specific to the ASPxImage editor. "), Category("Properties"), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty) ]
		public new ImageProperties EditorProperties {
			get { return base.EditorProperties as ImageProperties; }
			set { base.EditorProperties = value; }
		}

		[ ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(""),
		Bindable(true), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the ASPxImage.") ]
		public string ImageURL {
			// A non-string Value is converted with Utils.ToString.
			get { return Utils.ToString(Value); }
			set { Value = value; }
		}

		public ASPxImage() : base() { }
		/// <summary>
		/// The editMode argument is ignored and the base receives false.
		/// </summary>
		internal ASPxImage(EditorProperties editorProperties, bool editMode) : base(editorProperties, false) { }

		protected override EditorProperties CreateEditorProperties() {
			return new ImageProperties(this);
		}

		protected internal override string GetClientObjectClass() {
			return ImageClientScriptObjectClass;
		}
		protected override string GetImageURL() {
			// The src comes from DisplayText rather than from ImageURL directly.
			return DisplayText;
		}
	}
}
