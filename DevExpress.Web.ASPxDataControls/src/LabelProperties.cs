/*
 * Adds nothing to the text-editor base settings except hiding AutoPostBack. CreateEditor builds an
 * ASPxLabel from these settings.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls {
	public class LabelProperties: TextEditPropertiesBase {
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false) ]
		public override bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } }

		public LabelProperties() : base() { }
		internal LabelProperties(ASPxEditorBase editor) : base(editor) { }
		internal LabelProperties(EditorInplaceContainer container) : base(container) { }

		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			// The cast passes this object typed as EditorProperties, which decides which ASPxLabel
			// constructor overload is chosen.
			return new ASPxLabel((EditorProperties)this, editState);
		}
	}
}
