#region #Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class ListEditClientSideEvents : EditorClientSideEvents {
		public ListEditClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) {
		}
#if !SL
	[NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a client list editor's ASPxClientListEditBase.SelectedIndexChanged event."), PersistenceMode(PersistenceMode.InnerProperty)]
#endif
		public ClientSideEventHandler SelectedIndexChanged {
			get { return GetEventHandler("SelectedIndexChanged"); }
			set { SetEventHandler("SelectedIndexChanged", value); }
		}
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ListEditClientSideEvents events = source as ListEditClientSideEvents;
			if(events != null) {
				this.SelectedIndexChanged = events.SelectedIndexChanged;
			}
		}
		protected internal override string GetClientScriptObjectClass() {
			return ASPxListEditBase.ListEditBaseClientScriptObjectClass;
		}
	}


	public abstract class ListEditPropertiesBase : EditorProperties {
		EditorListItemCollection items = null;
		public ListEditPropertiesBase() { }
		internal ListEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListEditPropertiesBase(EditorInplaceContainer container) : base(container) { }
		[
#if !SL
	NotifyParentProperty(true),
	Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)), DefaultValue(""), Description("Gets or sets the path to the image that should be displayed within the editor's edit box when no item is selected within the list editor."),
	ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		public string ItemImageDefaultUrl {
			get { return GetStringProperty("ItemImageDefaultUrl", ""); }
			set { SetStringProperty("ItemImageDefaultUrl", "", value); }
		}
		[
#if !SL
	NotifyParentProperty(true),
	DefaultValue(typeof(Unit), ""), Description("Gets or sets the width of the images displayed within the list editor's items."),
	ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		public Unit ItemImageWidth {
			get { return GetUnitProperty("ItemImageWidth", Unit.Empty); }
			set { SetUnitProperty("ItemImageWidth", Unit.Empty, value); }
		}
		[
#if !SL
	NotifyParentProperty(true),
	DefaultValue(typeof(Unit), ""), Description("Gets or sets the height of the images displayed within the list editor's items."),
	ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		public Unit ItemImageHeight {
			get { return GetUnitProperty("ItemImageHeight", Unit.Empty); }
			set { SetUnitProperty("ItemImageHeight", Unit.Empty, value); }
		}
		[
#if !SL
DefaultValue(true),
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true)
#endif
]
		protected internal bool DisplayActualValue {
			get { return GetBooleanProperty("DisplayActualValue", true); }
			set { SetBooleanProperty("DisplayActualValue", true, value); }
		}
		[
#if !SL
ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)),
NotifyParentProperty(true),
PersistenceMode(PersistenceMode.InnerProperty),
Description("Gets the collection of items displayed within the list editor.")
#endif
]
		public virtual EditorListItemCollection Items {
			get {
				if(items == null) {
					items = new EditorListItemCollection(this);
					if(IsTrackingViewState)
						((IStateManager)items).TrackViewState();
				}
				return items;
			}
		}
		[
#if !SL
NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)
#endif
]
		protected internal new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents as ListEditClientSideEvents; }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListEditPropertiesBase) {
				ListEditPropertiesBase propSource = editorProperties as ListEditPropertiesBase;
				this.DisplayActualValue = propSource.DisplayActualValue;
				this.ItemImageDefaultUrl = propSource.ItemImageDefaultUrl;
				this.ItemImageHeight = propSource.ItemImageHeight;
				this.ItemImageWidth = propSource.ItemImageWidth;
				this.Items.Assign(propSource.Items);
			}
			base.Assign(editorProperties);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new ListEditClientSideEvents(this);
		}
		protected override void LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state != null) {
				if(state.Length > 0 && state[0] != null)
					base.LoadViewState(state[0]);
				if(state.Length > 1 && state[1] != null)
					((IStateManager)Items).LoadViewState(state[1]);
			}
		}
		protected override object SaveViewState() {
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			state[1] = ((IStateManager)Items).SaveViewState();
			return state;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)Items).TrackViewState();
		}
	}

}
