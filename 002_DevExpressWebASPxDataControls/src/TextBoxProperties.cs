/*
 * Holds the settings of the ASPxTextBox editor: a non-negative maximum length and a text mode,
 * both kept as keyed values, on top of the base text box settings. Assign copies both values from
 * another TextBoxProperties before the base copy runs, and CreateEditor builds the ASPxTextBox.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Security.Permissions;
	[
	SecurityPermission(SecurityAction.Demand, Unrestricted = true)
	]
	public class TextBoxProperties : TextBoxPropertiesBase {
		[
		DefaultValue(0),
		NotifyParentProperty(true),ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the maximum number of characters an end user can enter into the editor.")
		]
		public int MaxLength {
			get { return GetIntProperty("MaxLength", 0); }
			set {
				// Negative lengths are clamped rather than rejected. For example, setting -5
				// stores 0, which is the same as the default.
				if(value < 0) value = 0;
				SetIntProperty("MaxLength", 0, value);
			}
		}
		[
		DefaultValue(TextMode.Text),
		NotifyParentProperty(true),ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the behavior mode (standard text or password mode) of the editor.")
		]
		public TextMode TextMode {
			// The helper's result is cast back to TextMode, with Text as the fallback in both
			// accessors.
			get { return (TextMode)GetEnumProperty("TextMode", TextMode.Text); }
			set { SetEnumProperty("TextMode", TextMode.Text, value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events of the ASPxTextBox.")]
		public new TextBoxClientSideEventsBase ClientSideEvents { get { return base.ClientSideEvents; } }
		public TextBoxProperties() : base() {}
		internal TextBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal TextBoxProperties(EditorInplaceContainer container) : base(container) { }
		/// <summary>
		/// MaxLength and TextMode are copied only from a TextBoxProperties source, while
		/// base.Assign runs for any source.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is TextBoxProperties) {
				TextBoxProperties src = editorProperties as TextBoxProperties;
				MaxLength = src.MaxLength;
				TextMode = src.TextMode;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxTextBox(this, editState);
		}
	}
}
