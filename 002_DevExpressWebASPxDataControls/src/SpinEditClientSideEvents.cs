/*
 * Exposes the browser-side handlers of a spin editor, for number change, number parsing and button
 * click, as named entries kept through the base class's GetEventHandler and SetEventHandler.
 * GetClientObjectClass names the script class these handlers attach to.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.ComponentModel;
	using DevExpress.Web.ASPxDataControls;

	public class SpinEditClientSideEvents : EditorClientSideEvents {
		public SpinEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }

		#region Properties
		[NotifyParentProperty(true), Description("Gets an object that allows you to specify the client-side event handler for a spin editor's ASPxClientSpinEdit.NumberChanged event."), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler NumberChanged {
			get { return GetEventHandler("NumberChanged"); }
			set { SetEventHandler("NumberChanged", value); }
		}
		[NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a spin editor's ASPxClientSpinEdit.ParseNumber event."), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler ParseNumber {
			get { return GetEventHandler("ParseNumber"); }
			set { SetEventHandler("ParseNumber", value); }
		}
		[NotifyParentProperty(true), Description("Gets an object that allows you to specify the client-side event handler for a spin editor's ASPxClientButtonEdit.ButtonClick event."), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler ButtonClick {
			get { return GetEventHandler("ButtonClick"); }
			set { SetEventHandler("ButtonClick", value); }
		}
		#endregion

		/// <summary>
		/// Any ClientSideEvents source is accepted; the three spin-specific handlers are copied
		/// only from another SpinEditClientSideEvents, and otherwise keep their current values.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			SpinEditClientSideEvents events = source as SpinEditClientSideEvents;
			if(events != null) {
				ButtonClick = events.ButtonClick;
				NumberChanged = events.NumberChanged;
				ParseNumber = events.ParseNumber;
			}
		}
		protected internal override string GetClientObjectClass() {
			return ASPxSpinEdit.SpinEditClientScriptObjectClass;
		}
	}
}
