/*
 * A set of client-side event handlers for the button: Init, Click, KeyDown, KeyUp, GotFocus and
 * LostFocus. Each property reads and writes its handler through the base class under a fixed
 * string name. ASPxButton writes these handlers into its startup script only when AutoPostBack is
 * false. Assign copies the base state and then these six handlers from another button event set.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class ButtonClientSideEvents : ClientSideEvents {
		public ButtonClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.Init event.")
		]
		public ClientSideEventHandler Init { 
			// The string key is the lookup name for both get and set, so each property must pass
			// the same name to both.
			get { return GetEventHandler("Init"); }
			set { SetEventHandler("Init", value); }
		}
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.Click event.")
		]
		public ClientSideEventHandler Click { 
			get { return GetEventHandler("Click"); }
			set { SetEventHandler("Click", value); }
		}
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.KeyDown event.")
		]
		public ClientSideEventHandler KeyDown { 
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}
		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client button's ASPxClientButton.KeyUp event.")
		]
		public ClientSideEventHandler KeyUp { 
			get { return GetEventHandler("KeyUp"); }
			set { SetEventHandler("KeyUp", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.GotFocus event.")
		]
		public ClientSideEventHandler GotFocus { 
			get { return GetEventHandler("GotFocus"); }
			set { SetEventHandler("GotFocus", value); }
		}

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.LostFocus event.")
		]
		public ClientSideEventHandler LostFocus { 
			get { return GetEventHandler("LostFocus"); }
			set { SetEventHandler("LostFocus", value); }
		}

		/// <summary>
		/// The base part is always copied. The six button handlers are copied only when the source
		/// is a ButtonClientSideEvents, so any other ClientSideEvents type leaves them unchanged.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ButtonClientSideEvents button = source as ButtonClientSideEvents;
			if(button != null) {
				Init = button.Init;
				Click = button.Click;
				KeyDown = button.KeyDown;
				KeyUp = button.KeyUp;
				GotFocus = button.GotFocus;
				LostFocus = button.LostFocus;
			}
		}
		/// <summary>
		/// Returns the same class name as ASPxButton, so these events belong to the client object
		/// that the button's startup script creates.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() { return ASPxButton.ButtonClientScriptObjectClass; }
	}
}
