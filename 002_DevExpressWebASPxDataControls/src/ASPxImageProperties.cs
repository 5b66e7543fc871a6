/*
 * Defines the settings objects for editors that show images. A shared abstract base holds the alt
 * text, size and alignment, and two concrete variants build on it: a plain image and a binary
 * image that also records its content type. Each setting lives in the inherited keyed store, with
 * one default passed to both the getter and the setter. Each Assign copies its own level's values
 * only when the source has the matching type, then always calls the base Assign, so copying
 * cascades from the most derived level down. CreateEditor in each concrete class picks the editor
 * control that is built from these settings.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	#region ImagePropertiesBase
	public abstract class ImagePropertiesBase : EditorProperties {
		[
			NotifyParentProperty(true), DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Description("Gets or sets the text displayed when an image within the editor is unavailable.")]
		public string AltText {
			get { return GetStringProperty("AltText", ""); }
			set { SetStringProperty("AltText", "", value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true), Description("Gets or sets the height of the image displayed within the image control.")]
		public Unit ImageHeight {
			get { return GetUnitProperty("ImageHeight", Unit.Empty); }
			set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true), Description("Gets or sets the width of the image displayed within the image controls.")]
		public Unit ImageWidth {
			get { return GetUnitProperty("ImageWidth", Unit.Empty); }
			set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
		}
		[DefaultValue(ImageAlign.NotSet), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Description("Gets or sets the alignment of the image control in relation to the other items on the Web page.")]
		public ImageAlign ImageAlign {
			get { return (ImageAlign)GetEnumProperty("ImageAlign", ImageAlign.NotSet); }
			set { SetEnumProperty("ImageAlign", ImageAlign.NotSet, value); }
		}
		/// <summary>
		/// The override hides AutoPostBack from designers and the property grid. It only reads the
		/// stored value, with a false default, and supplies no setter of its own.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public override bool AutoPostBack {
			get { return GetBooleanProperty("AutoPostBack", false); }
		}

		public ImagePropertiesBase()
			: base() {
		}
		internal ImagePropertiesBase(ASPxEditorBase editor)
			: base(editor) {
		}
		/// <summary>
		/// When created for an inplace container, the image starts aligned AbsMiddle. Construction
		/// for an editor, or with no arguments, leaves it at NotSet.
		/// </summary>
		internal ImagePropertiesBase(EditorInplaceContainer container)
			: base(container) {
			ImageAlign = ImageAlign.AbsMiddle;
		}
		/// <summary>
		/// Alt text, alignment and both sizes are copied whenever the source is any image settings
		/// type, so a BinaryImageProperties source can fill an ImageProperties target. The base
		/// copy runs in every case.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ImagePropertiesBase) {
				ImagePropertiesBase imageEditProperties = editorProperties as ImagePropertiesBase;
				AltText = imageEditProperties.AltText;
				ImageAlign = imageEditProperties.ImageAlign;
				ImageHeight = imageEditProperties.ImageHeight;
				ImageWidth = imageEditProperties.ImageWidth;
			}
			base.Assign(editorProperties);
		}
	}
	#endregion

	#region ImageProperties
	public class ImageProperties : ImagePropertiesBase {
		public ImageProperties()
			: base() {
		}
		internal ImageProperties(ASPxEditorBase editor)
			: base(editor) {
		}
		internal ImageProperties(EditorInplaceContainer container)
			: base(container) {
		}

		/// <summary>
		/// Builds the image editor control from these settings, passing editState through
		/// unchanged.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxImage(this, editState);
		}
	}
	#endregion

	#region BinaryImageProperties
	public class BinaryImageProperties : ImagePropertiesBase {
		[
		NotifyParentProperty(true), DefaultValue(BinaryImageContentType.Jpeg), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the type of the image displayed by the ASPxBinaryImage.")]
		public BinaryImageContentType ContentType {
			get { return (BinaryImageContentType)GetEnumProperty("ContentType", BinaryImageContentType.Jpeg); }
			set { SetEnumProperty("ContentType", BinaryImageContentType.Jpeg, value); }
		}

		public BinaryImageProperties()
			: base() {
		}
		internal BinaryImageProperties(ASPxEditorBase editor)
			: base(editor) {
		}
		internal BinaryImageProperties(EditorInplaceContainer container)
			: base(container) {
		}
		/// <summary>
		/// ContentType is copied only between binary image settings. The shared image values are
		/// then copied by the Assign of ImagePropertiesBase.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is BinaryImageProperties) {
				BinaryImageProperties binaryImageProperties = editorProperties as BinaryImageProperties;
				ContentType = binaryImageProperties.ContentType;
			}
			base.Assign(editorProperties);
		}

		/// <summary>
		/// Builds the binary image editor control from these settings, passing editState through
		/// unchanged.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxBinaryImage(this, editState);
		}
	}
	#endregion
}
