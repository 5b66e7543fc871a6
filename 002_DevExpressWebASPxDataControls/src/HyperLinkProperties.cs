/*
 * Holds the settings of a hyperlink editor: URL, data-bound URL field and its format string, image
 * URL and size, target frame and caption text. Each property reads and writes a keyed value
 * through the inherited Get/Set helpers, and both accessors pass the same default. Assign copies
 * these values from another instance and then hands the shared settings to the base class.
 * CreateEditor turns the settings into an ASPxHyperLink.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Security.Permissions;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	[
	SecurityPermission(SecurityAction.Demand, Unrestricted = true),
	TypeConverter(typeof(PropertiesConverter))
	]
	public class HyperLinkProperties : TextEditPropertiesBase {
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } }
		[
		DefaultValue(""),
		Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true),
		Description("Gets or sets the URL to link to when a hyperlink in the editor is clicked.")
		]
		public string NavigateURL {
			get { return GetStringProperty("NavigateURL", ""); }
			set { SetStringProperty("NavigateURL", "", value); }
		}
		[
		TypeConverter(typeof(ASPxHyperLinkNavigateURLFieldConverter)),
		Category("Data"),
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the field in the data source to bind the hyperlink editor's URL to.")
		]
		public string NavigateURLField {
			// The storage key is "URLField", not the property name, so any code that reads this
			// value by key must use that string. The getter and setter share that key and the
			// empty default.
			get { return GetStringProperty("URLField", ""); }
			set { SetStringProperty("URLField", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the display format for the ASPxHyperLink editor's URL.")
		]
		public string NavigateURLFormatString {
			// This value is stored under "URLFormatString", another key that differs from the
			// property name.
			get { return GetStringProperty("URLFormatString", ""); }
			set { SetStringProperty("URLFormatString", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Bindable(true),
		Description("Gets or sets the path to the image displayed within the editor.")]
		[Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ImageURL {
			get { return GetStringProperty("ImageURL", ""); }
			set { SetStringProperty("ImageURL", "", value); }
		}
		[
		DefaultValue(typeof(Unit), ""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the height of the image displayed within the hyperlink editor.")
		]
		public Unit ImageHeight {
			// DefaultValue(typeof(Unit), "") converts to Unit.Empty, which matches the fallback
			// passed to both accessors, so the designer treats an unset height as the default.
			get { return GetUnitProperty("ImageHeight", Unit.Empty); }
			set { SetUnitProperty("ImageHeight", Unit.Empty, value); }
		}
		[
		DefaultValue(typeof(Unit), ""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the width of the image displayed within the editor.")]
		public Unit ImageWidth {
			get { return GetUnitProperty("ImageWidth", Unit.Empty); }
			set { SetUnitProperty("ImageWidth", Unit.Empty, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		TypeConverter(typeof(LinkTargetConverter)),
		Description("Gets or sets the target frame for the hyperlinked document.")
		]
		public string Target {
			get { return GetStringProperty("Target", ""); }
			set { SetStringProperty("Target", "", value); }
		}
		[
		DefaultValue(""),
		Bindable(true),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the text caption displayed for the hyperlink in the hyperlink editor.")
		]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}
		public HyperLinkProperties() : base() {}
		internal HyperLinkProperties(ASPxEditorBase editor) : base(editor) { }
		internal HyperLinkProperties(EditorInplaceContainer container) : base(container) { }
		/// <summary>
		/// The hyperlink-specific values are copied only when the source is a HyperLinkProperties.
		/// base.Assign runs in every case, so shared editor settings are still copied from any
		/// other EditorProperties type.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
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
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Builds an ASPxHyperLink bound to this properties object and passes editState through
		/// unchanged.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) { return new ASPxHyperLink(this, editState); }
	}
}
