#region #Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class DropDownListClientSideEventsBase : ListEditClientSideEvents {
		public DropDownListClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }
#if !SL
	[NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.DropDown event."), PersistenceMode(PersistenceMode.InnerProperty)]
#endif
		public ClientSideEventHandler DropDown {
			get { return GetEventHandler("DropDown"); }
			set { SetEventHandler("DropDown", value); }
		}
#if !SL
	[NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.CloseUp event."), PersistenceMode(PersistenceMode.InnerProperty)]
#endif
		public ClientSideEventHandler CloseUp {
			get { return GetEventHandler("CloseUp"); }
			set { SetEventHandler("CloseUp", value); }
		}
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DropDownListClientSideEventsBase events = source as DropDownListClientSideEventsBase;
			if(events != null) {
				this.DropDown = events.DropDown;
				this.CloseUp = events.CloseUp;
			}
		}
		protected internal override string GetClientScriptObjectClass() {
			return ASPxDropDownListBase.DropDownListClientScriptObjectClass;
		}
	}

	public abstract class DropDownListPropertiesBase: ListBoxPropertiesBase {
		public DropDownListPropertiesBase () { }
		internal DropDownListPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal DropDownListPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
NotifyParentProperty(true),
DefaultValue(typeof(Unit), "250px"), Description("Gets or sets the height of the editor's dropdown window.")
#endif
]
		public Unit ListHeight {
			get { return GetUnitProperty("ListHeight", Unit.Parse("250px")); }
			set { SetUnitProperty("ListHeight", Unit.Parse("250px"), value); }
		}
		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
NotifyParentProperty(true),
DefaultValue(typeof(Unit), ""), Description("Gets or sets the width of the editor's dropdown window.")
#endif
]
		public Unit ListWidth {
			get { return GetUnitProperty("ListWidth", Unit.Empty); }
			set { SetUnitProperty("ListWidth", Unit.Empty, value); }
		}
		[
#if !SL
NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets an object which lists the client-side events of dropdown list editors.")
#endif
]
		public new DropDownListClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents as DropDownListClientSideEventsBase; }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListPropertiesBase) {
				DropDownListPropertiesBase propSource = editorProperties as DropDownListPropertiesBase;
				this.ListHeight = propSource.ListHeight;
				this.ListWidth = propSource.ListWidth;
			}
			base.Assign(editorProperties);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DropDownListClientSideEventsBase(this);
		}
	}
}
