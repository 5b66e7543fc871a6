/*
 * Holds the settings of the ASPxMemo editor. CreateEditor builds an ASPxMemo bound to this
 * instance, and ClientSideEvents is redeclared with inner-property persistence attributes.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Security.Permissions;
	[
	SecurityPermission(SecurityAction.Demand, Unrestricted = true)
	]
	public class MemoProperties : TextBoxPropertiesBase {
		[
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events of the ASPxMemo.")]
		public new TextBoxClientSideEventsBase ClientSideEvents { get { return base.ClientSideEvents; } }
		public MemoProperties() : base() { }
		internal MemoProperties(ASPxEditorBase editor) : base(editor) { }
		internal MemoProperties(EditorInplaceContainer container) : base(container) { }
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxMemo(this, editState);
		}
	}
}
