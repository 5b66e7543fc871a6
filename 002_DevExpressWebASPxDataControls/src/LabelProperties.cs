/*
 * Holds the settings of the ASPxLabel editor. It adds nothing to TextEditPropertiesBase except
 * hiding AutoPostBack and making CreateEditor produce an ASPxLabel bound to this instance.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Security.Permissions;
	[
	SecurityPermission(SecurityAction.Demand, Unrestricted = true)
	]
	public class LabelProperties : TextEditPropertiesBase {
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public override bool AutoPostBack { get { return GetBooleanProperty("AutoPostBack", false); } }
		public LabelProperties() : base() {}
		internal LabelProperties(ASPxEditorBase editor) : base(editor) { }
		internal LabelProperties(EditorInplaceContainer container) : base(container) { }
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxLabel(this, editState);
		}
	}
}
