/*
 * Holds the settings of a hyperlink editor (link URL, the data field and format string for a bound
 * URL, image path and size, target frame and caption) in the keyed property store reached through
 * the inherited Get and Set helpers. Each setting defaults to an empty string or Unit.Empty.
 * Assign copies these settings from another instance and then hands off to the base copy.
 * CreateEditor builds the ASPxHyperLink control from them.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	public class HyperLinkProperties: TextEditPropertiesBase {
		/// <summary>
		/// Overridden with a getter only, it reports the stored AutoPostBack value, false when
		/// unset. It is hidden from the designer and from designer serialization.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		  Browsable(false) ]
		public override bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } }
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the URL to link to when a hyperlink in the editor is clicked."),
		Bindable(true), DefaultValue(""), NotifyParentProperty(true) ]
		public string NavigateURL {
			get { return GetStringProperty("NavigateURL", ""); }
			set { SetStringProperty("NavigateURL", "", value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
		Category("Data"),
		Description("Gets or sets the field in the data source to bind the hyperlink editor's URL to."),
		TypeConverter(typeof(ASPxHyperLinkNavigateURLFieldConverter)), DefaultValue(""),
		NotifyParentProperty(true) ]
		public string NavigateURLField {
			// The store key is URLField, not the property name; both the getter and the setter use
			// that key.
			get { return GetStringProperty("URLField", ""); }
			set { SetStringProperty("URLField", "", value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the display format for the ASPxHyperLink editor's URL."),
		DefaultValue(""), NotifyParentProperty(true) ]
		public string NavigateURLFormatString {
			// The store key is URLFormatString rather than the property name.
			get { return GetStringProperty("URLFormatString", ""); }
			set { SetStringProperty("URLFormatString", "", value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the path to the image displayed within the editor."),
		Bindable(true), DefaultValue(""), NotifyParentProperty(true) ]
		public string ImageURL {
			get { return GetStringProperty("ImageURL", ""); }
			set { SetStringProperty("ImageURL", "", value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the height of the image displayed within the hyperlink editor."),
		DefaultValue(""), NotifyParentProperty(true) ]
		public Unit ImageHeight {
			// Unit.Empty serves as both the default and the unset value for the image height and
			// width.
			get { return GetUnitProperty("ImageHeight", Unit.Empty); }
			set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the width of the image displayed within the editor."),
		DefaultValue(""), NotifyParentProperty(true) ]
		public Unit ImageWidth {
			get { return GetUnitProperty("ImageWidth", Unit.Empty); }
			set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		TypeConverter(typeof(LinkTargetConverter)),
		Description("Gets or sets the target frame for the hyperlinked document."),
		DefaultValue(""), NotifyParentProperty(true) ]
		public string Target {
			get { return GetStringProperty("Target", ""); }
			set { SetStringProperty("Target", "", value); }
		}	
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		  Description("Gets or sets the text caption displayed for the hyperlink in the hyperlink editor."),
		  Bindable(true), DefaultValue(""),
		  NotifyParentProperty(true) ]
		public new string Text {
			// Declared with new, so it hides the inherited Text member and carries its own
			// attributes; code holding a base-typed reference reaches the base member instead.
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}
		public HyperLinkProperties() : base() { }
		/// <summary>
		/// The internal constructors pass an owning editor or an in-place editor container on to
		/// the base class; the public one passes neither.
		/// </summary>
		internal HyperLinkProperties(ASPxEditorBase editor) : base(editor) { }
		internal HyperLinkProperties(EditorInplaceContainer container) : base(container) { }

		public override void Assign(EditorProperties editorProperties) {
			// The hyperlink fields are copied only when the source is a HyperLinkProperties or a
			// derived type; for any other source only the base settings come across.
			if(editorProperties is HyperLinkProperties) {
				HyperLinkProperties src = editorProperties as HyperLinkProperties;
				NavigateURL = src.NavigateURL;
				NavigateURLField = src.NavigateURLField;
				NavigateURLFormatString = src.NavigateURLFormatString;
				ImageHeight = src.ImageHeight;
				ImageWidth = src.ImageWidth;
				ImageURL = src.ImageURL;
				Target = src.Target;
				Text = src.Text;
			}
			// Runs for every source, after the hyperlink fields, so the settings shared with the
			// other text editors are copied too.
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			// editState is handed on to the new editor unchanged.
			return new ASPxHyperLink(this, editState);
		}
	}
}
