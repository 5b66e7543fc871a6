/*
 * Adds a character limit and a text or password mode to the shared text-box settings, both kept in
 * the inherited keyed store. The client-side events are re-exposed with designer attributes.
 * Assign copies the two added values before the base settings. CreateEditor builds the ASPxTextBox
 * that uses them.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls {
	public class TextBoxProperties: TextBoxPropertiesBase {
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(0),
		Description("Gets or sets the maximum number of characters an end user can enter into the editor."),
		NotifyParentProperty(true) ]
		public int MaxLength {
			get { return GetIntProperty("MaxLength", 0); }
			set {
				// Negative limits are clamped, so setting -5 stores 0, the same as the default.
				if(value < 0) value = 0;
				SetIntProperty("MaxLength", 0, value);
			}
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(TextMode.Text),
		Description("Gets or sets the behavior mode (standard text or password mode) of the editor."),
		NotifyParentProperty(true) ]
		public TextMode TextMode {
			// The stored enum value comes back untyped and is cast to TextMode; TextMode.Text is
			// returned when nothing was set.
			get { return (TextMode)GetEnumProperty("TextMode", TextMode.Text); }
			set { SetEnumProperty("TextMode", TextMode.Text, value); }
		}
		#region Client side
		[ Description("Gets an object which lists the client-side events of the ASPxTextBox."),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty) ]
		public new TextBoxClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		#endregion
		public TextBoxProperties() : base() { }
		internal TextBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal TextBoxProperties(EditorInplaceContainer container) : base(container) { }

		public override void Assign(EditorProperties editorProperties) {
			// MaxLength and TextMode come across only from another TextBoxProperties; the base
			// copy below runs for any source.
			if (editorProperties is TextBoxProperties) {
				TextBoxProperties src = editorProperties as TextBoxProperties;
				MaxLength = src.MaxLength;
				TextMode = src.TextMode;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			// editState is passed through to the new text box.
			return new ASPxTextBox(this, editState);
		}
	}
}
