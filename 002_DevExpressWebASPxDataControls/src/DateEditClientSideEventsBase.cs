/*
 * Client-side event set shared by date editors. It adds SelectedDateChanged and
 * VisibleMonthChanged handlers, stored by name through the base event helpers. Assign copies the
 * base handlers first and then these two, but only when the source is also a date event set. The
 * client object class comes from ASPxDateEditBase.
 */
using System.ComponentModel;
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls {
	public class DateEditClientSideEventsBase : EditorClientSideEvents {
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEditBase.SelectedDateChanged event.")
		]
		public ClientSideEventHandler SelectedDateChanged {
			get { return GetEventHandler("SelectedDateChanged"); }
			set { SetEventHandler("SelectedDateChanged", value); }
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEditBase.VisibleMonthChanged event.")
		]
		public ClientSideEventHandler VisibleMonthChanged {
			get { return GetEventHandler("VisibleMonthChanged"); }
			set { SetEventHandler("VisibleMonthChanged", value); }
		}
		public DateEditClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			// A source of another event type leaves both date handlers unchanged.
			DateEditClientSideEventsBase dateSource = source as DateEditClientSideEventsBase;
			if (dateSource != null) {
				this.SelectedDateChanged = dateSource.SelectedDateChanged;
				this.VisibleMonthChanged = dateSource.VisibleMonthChanged;
			}
		}
		protected internal override string GetClientObjectClass() {
			return ASPxDateEditBase.DateEditBaseClientScriptObjectClass;
		}
	}
}
