using System.Web.UI;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls
{
    public class DateEditClientSideEvents : DateEditClientSideEventsBase
    {
        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a date editor's <see cref="ASPxClientDateEdit.DropDown"/> event.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
        Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.DropDown event.")
        ]
        public ClientSideEventHandler DropDown {
            get { return GetEventHandler("DropDown"); }
            set { SetEventHandler("DropDown", value); }
        }
        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a date editor's <see cref="ASPxClientDateEdit.CloseUp"/> event.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
        Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.CloseUp event.")
        ]
        public ClientSideEventHandler CloseUp {
            get { return GetEventHandler("CloseUp"); }
            set { SetEventHandler("CloseUp", value); }
        }
        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client date editor's <see cref="ASPxClientDateEdit.ParseDate"/> event.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
        Description("Gets an object that allows a client-side handler to be specified for a client date editor's ASPxClientDateEdit.ParseDate event.")
        ]
        public ClientSideEventHandler ParseDate {
            get { return GetEventHandler("ParseDate"); }
            set { SetEventHandler("ParseDate", value); }
        }

        public DateEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) {
        }

        public override void Assign(ClientSideEvents source) {
            base.Assign(source);
            DateEditClientSideEvents srcEvents = source as DateEditClientSideEvents;
            if(srcEvents != null) {
                DropDown = srcEvents.DropDown;
                CloseUp = srcEvents.CloseUp;
                ParseDate = srcEvents.ParseDate;
            }
        }
        protected internal override string GetClientScriptObjectClass() {
            return ASPxDateEdit.DateEditClientScriptObjectClass;
        }
    }
}
