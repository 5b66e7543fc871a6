/*
 * Re-exposes the inherited client-side events with designer attributes, and builds an ASPxMemo in
 * CreateEditor from these text-box settings.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls {
	public class MemoProperties: TextBoxPropertiesBase {
		#region Client side
		[ Description("Gets an object which lists the client-side events of the ASPxMemo."),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty) ]
		public new TextBoxClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		#endregion
		public MemoProperties() : base() { }
		internal MemoProperties(ASPxEditorBase editor) : base(editor) { }
		internal MemoProperties(EditorInplaceContainer container) : base(container) { }
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxMemo(this, editState);
		}
	}
}
