#region #Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class ListBoxProperties: ListBoxPropertiesBase {
		public ListBoxProperties() { }
		internal ListBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal ListBoxProperties(EditorInplaceContainer container) : base(container) { }
		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
NotifyParentProperty(true),
DefaultValue(3), Description("Gets or sets the maximum number of items that can be simultaneously displayed within the ASPxListBox.")
#endif
]
		public int RowCount {
			get { return GetIntProperty("RowCount", 3); }
			set {
				if(value <= 1) return;
				SetIntProperty("RowCount", 3, value);
			}
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxListBox(this, editState);
		}
#if !SL
	[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets an object which lists the client-side events of the ASPxListBox.")]
#endif
		public new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
	}
}
