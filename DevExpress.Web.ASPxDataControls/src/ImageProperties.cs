using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	public abstract class ImagePropertiesBase : EditorProperties {
		/// <summary>
		/// Gets a value indicating whether ASPxEditors should automatically post back to the server when their value changes.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool AutoPostBack {
			get { return GetBooleanProperty("AutoPostBack", false); }
		}
		/// <summary>
		/// Gets or sets the text displayed when an image within the editor is unavailable.
		/// </summary>
		[
		DefaultValue(""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
		"Gets or sets the text displayed when an image within the editor is unavailable.")
		]
		public string AltText {
			get { return GetStringProperty("AltText", ""); }
			set { SetStringProperty("AltText", "", value); }
		}

		[
		DefaultValue(ImageAlign.NotSet), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
		"Gets or sets the alignment of the image control in relation to the other items on the Web page.")
		]
		public ImageAlign ImageAlign {
			get { return (ImageAlign)GetEnumProperty("ImageAlign", ImageAlign.NotSet); }
			set { SetEnumProperty("ImageAlign", ImageAlign.NotSet, value); }
		}
		/// <summary>
		/// Gets or sets the height of the image displayed within the image control.
		/// </summary>
		[
		DefaultValue(typeof(Unit), ""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
		"Gets or sets the height of the image displayed within the image control.")
		]
		public Unit ImageHeight {
			get { return GetUnitProperty("ImageHeight", Unit.Empty); }
			set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
		}
		/// <summary>
		/// Gets or sets the width of the image displayed within the image controls.
		/// </summary>
		[
		DefaultValue(typeof(Unit), ""), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
		"Gets or sets the width of the image displayed within the image controls.")
		]
		public Unit ImageWidth {
			get { return GetUnitProperty("ImageWidth", Unit.Empty); }
			set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
		}

		public ImagePropertiesBase() : base() {
		}
		internal ImagePropertiesBase(ASPxEditorBase editor) : base(editor) {
		}
		internal ImagePropertiesBase(EditorInplaceContainer container) : base(container) {
			ImageAlign = ImageAlign.AbsMiddle;
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ImagePropertiesBase) {
				ImagePropertiesBase source = editorProperties as ImagePropertiesBase;
				AltText = source.AltText;
				ImageAlign = source.ImageAlign;
				ImageHeight = source.ImageHeight;
				ImageWidth = source.ImageWidth;
			}
			base.Assign(editorProperties);
		}
	}
	public class ImageProperties : ImagePropertiesBase {
		public ImageProperties(): base() {
		}
		internal ImageProperties(ASPxEditorBase editor) : base(editor) {
		}
		internal ImageProperties(EditorInplaceContainer container) : base(container) {
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxImage(this, editState);
		}

	}
	/// <summary>
	/// Contains properties controlling the appearance and the behavior of the ASPxBinaryImage.
	/// </summary>
	public class BinaryImageProperties : ImagePropertiesBase {
		/// <summary>
		/// Gets or sets the type of the image displayed by the ASPxBinaryImage.
		/// </summary>
		[
		DefaultValue(BinaryImageContentType.Jpeg), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
		"Gets or sets the type of the image displayed by the ASPxBinaryImage.")]
		public BinaryImageContentType ContentType {
			get { return (BinaryImageContentType)GetEnumProperty("ContentType", BinaryImageContentType.Jpeg); }
			set { SetEnumProperty("ContentType", BinaryImageContentType.Jpeg, value); }
		}
		public BinaryImageProperties() : base() {
		}
		internal BinaryImageProperties(ASPxEditorBase editor) : base(editor) {
		}
		internal BinaryImageProperties(EditorInplaceContainer container) : base(container) {
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is BinaryImageProperties) {
				BinaryImageProperties source = editorProperties as BinaryImageProperties;
				ContentType = source.ContentType;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxBinaryImage(this, editState);
		}
	}
}
