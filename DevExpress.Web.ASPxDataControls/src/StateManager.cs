/*
 * Keeps control settings and client-side event handlers in ASP.NET view state. StateManager owns a
 * StateBag that starts tracking in its constructor, and its typed get/set helpers pass that bag to
 * Utils. ClientSideEvents keeps a table of handlers by event name, creating each on first access.
 * It stores the whole table in the bag under "events" when saving and reads it back when loading.
 * It builds startup script with one AddHandler call for each handler whose client function is set.
 * DataNavigatorClientSideEvents names seven navigator events, and the two argument classes carry a
 * clicked bar button with a Handled flag, or a navigator item.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using System.Web.UI.HtmlControls;
using System.Collections;
using System.Web.UI.Design;
using DevExpress.Web.ASPxDataControls.Internal;


namespace DevExpress.Web.ASPxDataControls {
	#region StateManager
	/// <summary>
	/// Implements IStateManager by forwarding to its own StateBag; subclasses add state by
	/// overriding the protected virtual load, save and track methods.
	/// </summary>
	public class StateManager: IStateManager {
		private StateBag stateBag;
		/// <summary>
		/// Set true only by TrackViewState; since the constructor calls it, every instance reports
		/// tracking from construction on.
		/// </summary>
		private bool marked;

		protected StateBag ViewState {
			get { return stateBag; }
		}
		public StateManager() {
			stateBag = new StateBag();
			// Because the bag tracks from here on, values set later are marked dirty and included
			// in SaveViewState. TrackViewState is virtual, so a subclass override runs before that
			// subclass's own constructor body.
			TrackViewState();
		}
		#region GetProperty & SetProperty
		/// <summary>
		/// Each typed pair hands the bag, the key and a default to Utils; setters also get the
		/// default, so Utils can compare the value against it.
		/// </summary>
		protected object GetObjectProperty(string key, object defaultValue) { return Utils.GetObjectProperty(ViewState, key, defaultValue); }
		protected void SetObjectProperty(string key, object defaultValue, object value) { Utils.SetObjectProperty(ViewState, key, defaultValue, value); }
		protected object GetEnumProperty(string key, object defaultValue) { return Utils.GetEnumProperty(ViewState, key, defaultValue); }
		protected void SetEnumProperty(string key, object defaultValue, object value) { Utils.SetEnumProperty(ViewState, key, defaultValue, value); }
		protected bool GetBooleanProperty(string key, bool defaultValue) { return Utils.GetBooleanProperty(ViewState, key, defaultValue); }
		protected void SetBooleanProperty(string key, bool defaultValue, bool value) { Utils.SetBooleanProperty(ViewState, key, defaultValue, value); }
		protected string GetStringProperty(string key, string defaultValue) { return Utils.GetStringProperty(ViewState, key, defaultValue); }
		protected void SetStringProperty(string key, string defaultValue, string value) { Utils.SetStringProperty(ViewState, key, defaultValue, value); }
		protected int GetIntProperty(string key, int defaultValue) { return Utils.GetIntProperty(ViewState, key, defaultValue); }
		protected void SetIntProperty(string key, int defaultValue, int value) { Utils.SetIntProperty(ViewState, key, defaultValue, value); }
		protected decimal GetDecimalProperty(string key, decimal defaultValue) { return Utils.GetDecimalProperty(ViewState, key, defaultValue); }
		protected void SetDecimalProperty(string key, decimal defaultValue, decimal value) { Utils.SetDecimalProperty(ViewState, key, defaultValue, value); }
		protected Unit GetUnitProperty(string key, Unit defaultValue) { return Utils.GetUnitProperty(ViewState, key, defaultValue); }
		protected void SetUnitProperty(string key, Unit defaultValue, Unit value) { Utils.SetUnitProperty(ViewState, key, defaultValue, value); }
		protected Color GetColorProperty(string key, Color defaultValue) { return Utils.GetColorProperty(ViewState, key, defaultValue); }
		protected void SetColorProperty(string key, Color defaultValue, Color value) { Utils.SetColorProperty(ViewState, key, defaultValue, value); }
		#endregion

		#region IStateManager Members
		/// <summary>
		/// Explicit members forward to the protected virtuals, so callers using IStateManager reach
		/// subclass overrides.
		/// </summary>
		bool IStateManager.IsTrackingViewState { get { return IsTrackingViewState; } }
		void IStateManager.LoadViewState(object savedState) { LoadViewState(savedState); }
		object IStateManager.SaveViewState() { return SaveViewState(); }
		void IStateManager.TrackViewState() { TrackViewState(); }
		#endregion

		protected bool IsTrackingViewState { get { return marked; } }
		/// <summary>
		/// A null saved state is ignored, leaving the bag's current contents as they are.
		/// </summary>
		protected virtual void LoadViewState(object savedState) {
			if(savedState != null)
				((IStateManager)ViewState).LoadViewState(savedState);
		}
		protected virtual object SaveViewState() {
			return ((IStateManager)ViewState).SaveViewState();
		}
		/// <summary>
		/// The flag is raised before the bag itself starts tracking.
		/// </summary>
		protected virtual void TrackViewState() {
			marked = true;
			((IStateManager)ViewState).TrackViewState();
		}
	}
	#endregion

	#region ClientSideEvents
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
#pragma warning disable 612,618 
	Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxTypeEditor), typeof(UITypeEditor))
#pragma warning restore 612,618 
	]
	public class ClientSideEvents : StateManager {
		/// <summary>
		/// Supplies the unique id that GetDefaultHandlerName prefixes to event names.
		/// </summary>
		private IClientSideEventsOwner owner;
		/// <summary>
		/// Maps event name to ClientSideEventHandler; GetEventHandler adds an entry on any read, so
		/// merely reading an event property adds a key.
		/// </summary>
		protected Hashtable events = new Hashtable();
		
		public ClientSideEvents(IClientSideEventsOwner owner) {
			this.owner = owner;
		}
		/// <summary>
		/// The base copies nothing; subclasses call it and then copy their own handlers.
		/// </summary>
		public virtual void Assign(ClientSideEvents source) {
		}
		public override string ToString() {
			return string.Empty;
		}
		#region Handlers
		/// <summary>
		/// For an owner id "nav1" and event "Init" this yields "nav1Init".
		/// </summary>
		private string GetDefaultHandlerName(string eventName) {
			return owner.GetUniqueId() + eventName;
		}
		protected virtual bool EventNeedsScript(string eventName) {
			return true;
		}
		/// <summary>
		/// With objectVarName "nav", event "Init" and client function "onInit", the result is
		/// "nav.Init.AddHandler(onInit);\n"; an empty client function gives "". A handler entry is
		/// created if none existed.
		/// </summary>
		public string GetEventStartupScript(string objectVarName, string eventName) {
			ClientSideEventHandler eventHandler = GetEventHandler(eventName);
			if(eventHandler.ClientFunction != "") {
				return objectVarName + "." + eventName + ".AddHandler(" + eventHandler.ClientFunction + ");\n";
			}
			return "";
		}
		/// <summary>
		/// Handlers are concatenated in Hashtable enumeration order, which is not fixed. Only keys
		/// already in the table appear, and EventNeedsScript lets subclasses skip names. A key
		/// added by GetEventHandler already holds a handler, so for those keys the inner call
		/// writes nothing to the table while it is being enumerated.
		/// </summary>
		public string GetStartupScript(string objectVarName) {
			string str = "";
			foreach(string eventName in this.events.Keys) {
				if(EventNeedsScript(eventName))
					str += GetEventStartupScript(objectVarName, eventName);
			}
			return str;
		}
		/// <summary>
		/// Creates and stores an empty handler when the name has none, so the result is never null.
		/// </summary>
		protected ClientSideEventHandler GetEventHandler(string eventName) {
			if(events[eventName] == null) {
				events[eventName] = new ClientSideEventHandler();
			}
			return (ClientSideEventHandler)events[eventName];
		}
		/// <summary>
		/// Copies into the stored handler instead of storing the given object, so a handler
		/// obtained earlier from the getter stays the live one.
		/// </summary>
		protected void SetEventHandler(string eventName, ClientSideEventHandler eventHandler) {
			GetEventHandler(eventName).Assign(eventHandler);
		}
		#endregion

		/// <summary>
		/// The base returns an empty class name; the navigator subclass returns its client object
		/// class.
		/// </summary>
		protected internal virtual string GetClientScriptObjectClass() {
			return "";
		}
		
		/// <summary>
		/// The bag is loaded first so that "events" is available; when that entry is absent the
		/// current table is kept.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			events = (Hashtable)ViewState["events"] ?? events;
		}
		/// <summary>
		/// The table must be put into the bag before the base saves it, or it would be left out of
		/// the saved state.
		/// </summary>
		protected override object SaveViewState() {
			ViewState["events"] = events;
			return base.SaveViewState();
		}
	}
	#endregion

	#region DataNavigatorClientSideEvents
	/// <summary>
	/// Exposes seven navigator events, each kept under a key equal to its property name.
	/// </summary>
	public class DataNavigatorClientSideEvents: ClientSideEvents {
		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.Init event.")]
		public ClientSideEventHandler Init { get { return GetEventHandler("Init"); } set { SetEventHandler("Init", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.ButtonClick event.")]
		public ClientSideEventHandler ButtonClick { get { return GetEventHandler("ButtonClick"); } set { SetEventHandler("ButtonClick", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderButton event.")]
		public ClientSideEventHandler CustomRenderButton { get { return GetEventHandler("CustomRenderButton"); } set { SetEventHandler("CustomRenderButton", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderPageIndexButton event.")]
		public ClientSideEventHandler CustomRenderPageIndexButton { get { return GetEventHandler("CustomRenderPageIndexButton"); } set { SetEventHandler("CustomRenderPageIndexButton", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.CustomRenderStatusSection event.")]
		public ClientSideEventHandler CustomRenderStatusSection { get { return GetEventHandler("CustomRenderStatusSection"); } set { SetEventHandler("CustomRenderStatusSection", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.BindStatusSection event.")]
		public ClientSideEventHandler BindStatusSection { get { return GetEventHandler("BindStatusSection"); } set { SetEventHandler("BindStatusSection", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.KeyDown event.")]
		public ClientSideEventHandler KeyDown { get { return GetEventHandler("KeyDown"); } set { SetEventHandler("KeyDown", value); } }

		[NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client data navigator's ASPxClientDataNavigator.KeyUp event.")]
		public ClientSideEventHandler KeyUp { get { return GetEventHandler("KeyUp"); } set { SetEventHandler("KeyUp", value); } }



		public DataNavigatorClientSideEvents(IClientSideEventsOwner owner): base(owner) {
		}
		/// <summary>
		/// Each line reads the source's getter, creating the entry there if missing, and copies it
		/// into this instance. A source of any other type copies nothing beyond the base.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DataNavigatorClientSideEvents src = source as DataNavigatorClientSideEvents;
			if(src != null) {
				Init = src.Init;
				ButtonClick = src.ButtonClick;
				CustomRenderButton = src.CustomRenderButton;
				CustomRenderPageIndexButton = src.CustomRenderPageIndexButton;
				CustomRenderStatusSection = src.CustomRenderStatusSection;
				BindStatusSection = src.BindStatusSection;
				KeyDown = src.KeyDown;
				KeyUp = src.KeyUp;
			}
		}
		/// <summary>
		/// Returns the navigator's client object class constant from ASPxDataNavigator.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() {
			return ASPxDataNavigator.DataNavigatorClientScriptObjectClass;
		}
	}
	#endregion

	#region Event Arg classes

	#region DataNavigator
	/// <summary>
	/// Handled starts false; event handlers can set it to report that they dealt with the click.
	/// </summary>
	public class BarButtonClickEventArgs: EventArgs {
		private BarButtonItem barButton = null;
		private bool handled = false;

		public BarButtonClickEventArgs(BarButtonItem barButton) {
			this.barButton = barButton;
		}
		public BarButtonItem BarButton { get { return barButton; } }
		public bool Handled { get { return handled; } set { handled = value; } }
	}
	/// <summary>
	/// Passes the navigator item control to event handlers; it cannot be replaced after
	/// construction.
	/// </summary>
	public sealed class DataNavigatorItemEventArgs : EventArgs {
		private WebControl item;

		public DataNavigatorItemEventArgs(WebControl item) {
			this.item = item;
		}

		public WebControl Item { get { return item; } }
	}
	#endregion

	#endregion
}
