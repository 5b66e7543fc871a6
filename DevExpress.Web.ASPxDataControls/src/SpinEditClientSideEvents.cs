/*
 * Sets the client-side handlers for a spin editor, adding ButtonClick, NumberChanged and
 * ParseNumber to the base editor events. Each handler is stored and read under its own name
 * through GetEventHandler and SetEventHandler.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	public class SpinEditClientSideEvents: EditorClientSideEvents {
		public SpinEditClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) {
		}
		/// <summary>
		/// Base events are always copied; the three spin handlers are copied only from another
		/// SpinEditClientSideEvents and are otherwise left unchanged.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			SpinEditClientSideEvents sourceEvents = source as SpinEditClientSideEvents;
			if(sourceEvents != null) {
				ButtonClick = sourceEvents.ButtonClick;
				NumberChanged = sourceEvents.NumberChanged;
				ParseNumber = sourceEvents.ParseNumber;
			}
		}

		[Description("Gets an object that allows you to specify the client-side event handler for a spin editor's ASPxClientButtonEdit.ButtonClick event."), 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler ButtonClick {
			get { return GetEventHandler("ButtonClick"); }
			set { SetEventHandler("ButtonClick", value); }
		}

		[Description("Gets an object that allows you to specify the client-side event handler for a spin editor's ASPxClientSpinEdit.NumberChanged event."),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler NumberChanged {
			get { return GetEventHandler("NumberChanged"); }
			set { SetEventHandler("NumberChanged", value); }
		}
		[Description("Gets an object that allows a client-side handler to be specified for a spin editor's ASPxClientSpinEdit.ParseNumber event."),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler ParseNumber {
			get { return GetEventHandler("ParseNumber"); }
			set { SetEventHandler("ParseNumber", value); }
		}

		/// <summary>
		/// Names the client script class from the constant on ASPxSpinEdit, so these events stay
		/// tied to the same client object as the editor.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() {
			return ASPxSpinEdit.SpinEditClientScriptObjectClass;
		}
	}

}
