/*
 * Exposes six client-side handlers of a data navigator as properties, each kept by the base class
 * under a string key equal to the property name. Assign copies the base state first, then the six
 * handlers when the source is also this type. GetClientObjectClass returns the client script class
 * name defined on ASPxDataNavigator.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls;

	public class DataNavigatorClientSideEvents : DataNavigatorClientSideEventsBase {
		/// <summary>
		/// InnerProperty persistence writes the handler as a nested element in page markup, and
		/// NotifyParentProperty tells the parent that a change happened in the designer; each of
		/// the six properties below uses the same pattern.
		/// </summary>
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.Init event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler Init {
			// The getter and setter must use the same key string, since a mismatch would make them
			// read and write different handler slots.
			get { return GetEventHandler("Init"); }
			set { SetEventHandler("Init", value); }
		}
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.ButtonClick event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler ButtonClick {
			get { return GetEventHandler("ButtonClick"); }
			set { SetEventHandler("ButtonClick", value); }
		}
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderButton event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler CustomRenderButton {
			get { return GetEventHandler("CustomRenderButton"); }
			set { SetEventHandler("CustomRenderButton", value); }
		}
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderPageIndexButton event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler CustomRenderPageIndexButton {
			get { return GetEventHandler("CustomRenderPageIndexButton"); }
			set { SetEventHandler("CustomRenderPageIndexButton", value); }
		}
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderStatusSection event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler CustomRenderStatusSection {
			get { return GetEventHandler("CustomRenderStatusSection"); }
			set { SetEventHandler("CustomRenderStatusSection", value); }
		}
		[DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.BindStatusSection event."), 
		PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ClientSideEventHandler BindStatusSection {
			get { return GetEventHandler("BindStatusSection"); }
			set { SetEventHandler("BindStatusSection", value); }
		}
		/// <summary>
		/// The owner goes straight to the base class, which holds it; this class stores no other
		/// state.
		/// </summary>
		public DataNavigatorClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) {
		}
		/// <summary>
		/// The base handlers are copied first; a source of another ClientSideEvents type passes the
		/// type check below as null, so only its base part is taken.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DataNavigatorClientSideEvents src = source as DataNavigatorClientSideEvents;
			if(src != null) {
				// Each value is assigned through the property setters, so it is stored by
				// SetEventHandler under the same keys that the getters use.
				Init = src.Init;
				ButtonClick = src.ButtonClick;
				CustomRenderButton = src.CustomRenderButton;
				CustomRenderPageIndexButton = src.CustomRenderPageIndexButton;
				CustomRenderStatusSection = src.CustomRenderStatusSection;
				BindStatusSection = src.BindStatusSection;
			}
		}
		/// <summary>
		/// The value is taken from ASPxDataNavigator, so the name of the client object class is
		/// defined in one place.
		/// </summary>
		protected internal override string GetClientObjectClass() {
			return ASPxDataNavigator.DataNavigatorClientScriptObjectClass;
		}
	}
}
