/*
 * Exposes a grid's client-side script event handlers (keys, focus, selection rendering and button
 * binding) as designer-persisted inner properties. Each property reads and writes its handler
 * through the base GetEventHandler/SetEventHandler pair, keyed by the event's name as a string.
 * Assign copies these handlers from another instance after the base copy. The script object class
 * reported for these events is a constant taken from ASPxGrid.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class ASPxGridClientSideEventsBase : ClientSideEvents {
		#region public
		/// <summary>
		/// The string passed to GetEventHandler and SetEventHandler is the storage key, so it must
		/// match on both sides of each property; DefaultValue("") tells the designer that an empty
		/// handler need not be persisted.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Description("")]
		public ClientSideEventHandler KeyDown { get { return GetEventHandler("KeyDown"); } set { SetEventHandler("KeyDown", value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Description("")]
		public ClientSideEventHandler KeyUp { get { return GetEventHandler("KeyUp"); } set { SetEventHandler("KeyUp", value); } }
		/// <summary>
		/// GotFocus and LostFocus carry no DefaultValue attribute, unlike the other handlers, so
		/// the designer has no declared default to compare them against.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("")]
		public ClientSideEventHandler GotFocus { get { return GetEventHandler("GotFocus"); } set { SetEventHandler("GotFocus", value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("")]
		public ClientSideEventHandler LostFocus { get { return GetEventHandler("LostFocus"); } set { SetEventHandler("LostFocus", value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Description("")]
		public ClientSideEventHandler CustomRenderSelection { get { return GetEventHandler("CustomRenderSelection"); } set { SetEventHandler("CustomRenderSelection", value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Description("")]
		public ClientSideEventHandler BindRowBtn { get { return GetEventHandler("BindRowBtn"); } set { SetEventHandler("BindRowBtn", value); } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), Description("")]
		public ClientSideEventHandler BindExpandBtn { get { return GetEventHandler("BindExpandBtn"); } set { SetEventHandler("BindExpandBtn", value); } }
		#endregion
		public ASPxGridClientSideEventsBase(IClientSideEventsOwner owner)
			: base(owner) {
		}
		/// <summary>
		/// Base handlers are copied first. The grid-specific handlers are copied only when source
		/// is this type or a subclass, so a plain ClientSideEvents source leaves them as they were.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridClientSideEventsBase sourceEvents = source as ASPxGridClientSideEventsBase;
			if(sourceEvents != null) {
				KeyDown = sourceEvents.KeyDown;
				KeyUp = sourceEvents.KeyUp;
				GotFocus = sourceEvents.GotFocus;
				LostFocus = sourceEvents.LostFocus;
				CustomRenderSelection = sourceEvents.CustomRenderSelection;
				BindRowBtn = sourceEvents.BindRowBtn;
				BindExpandBtn = sourceEvents.BindExpandBtn;
			}
		}
		/// <summary>
		/// Returns the grid's client script object class constant as the class these events are
		/// attached to.
		/// </summary>
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.GridClientScriptObjectCoreClass;
		}
	}
}
