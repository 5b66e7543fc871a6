using System.Web.UI;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls
{
    public class DataControllerClientSideEvents : ClientSideEvents
    {
        public DataControllerClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Init event.
        /// </summary>
        [Description("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Init event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler Init {
            get { return GetEventHandler("Init"); }
            set { SetEventHandler("Init", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeNewRow event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeNewRow event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeNewRow {
            get { return GetEventHandler("BeforeNewRow"); }
            set { SetEventHandler("BeforeNewRow", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterNewRow event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterNewRow event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterNewRow
        {
            get { return GetEventHandler("AfterNewRow"); }
            set { SetEventHandler("AfterNewRow", value); }
        }
        /// <summary>
        ///  Gets or sets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeStartEdit event.
        /// </summary>
        [Description("Gets or sets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeStartEdit event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeStartEdit
        {
            get { return GetEventHandler("BeforeStartEdit"); }
            set { SetEventHandler("BeforeStartEdit", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterStartEdit event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterStartEdit event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterStartEdit
        {
            get { return GetEventHandler("AfterStartEdit"); }
            set { SetEventHandler("AfterStartEdit", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeUpdate event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeUpdate event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeUpdate
        {
            get { return GetEventHandler("BeforeUpdate"); }
            set { SetEventHandler("BeforeUpdate", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterUpdate event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterUpdate event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterUpdate
        {
            get { return GetEventHandler("AfterUpdate"); }
            set { SetEventHandler("AfterUpdate", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeCancel event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeCancel event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeCancel
        {
            get { return GetEventHandler("BeforeCancel"); }
            set { SetEventHandler("BeforeCancel", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterCancel event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterCancel event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterCancel
        {
            get { return GetEventHandler("AfterCancel"); }
            set { SetEventHandler("AfterCancel", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeDelete event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeDelete event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeDelete
        {
            get { return GetEventHandler("BeforeDelete"); }
            set { SetEventHandler("BeforeDelete", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterDelete event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterDelete event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterDelete
        {
            get { return GetEventHandler("AfterDelete"); }
            set { SetEventHandler("AfterDelete", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.ValidateValue event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.ValidateValue event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler ValidateValue
        {
            get { return GetEventHandler("ValidateValue"); }
            set { SetEventHandler("ValidateValue", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanging event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanging event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler FocusedChanging
        {
            get { return GetEventHandler("FocusedChanging"); }
            set { SetEventHandler("FocusedChanging", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanged event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanged event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler FocusedChanged
        {
            get { return GetEventHandler("FocusedChanged"); }
            set { SetEventHandler("FocusedChanged", value); }
        }
        /// <summary>
        ///  Gets an object that allows a client-side handler to be specified for a client data controller's ASPxClientDataController.BeforeSearch event.
        /// </summary>
        [Description("Gets an object that allows a client-side handler to be specified for a client data controller's ASPxClientDataController.BeforeSearch event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler BeforeSearch {
            get { return GetEventHandler("BeforeSearch"); }
            set { SetEventHandler("BeforeSearch", value); }
        }
        /// <summary>
        ///  Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterSearch event.
        /// </summary>
        [Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterSearch event."),
        NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler AfterSearch {
            get { return GetEventHandler("AfterSearch"); }
            set { SetEventHandler("AfterSearch", value); }
        }
        public override void Assign(ClientSideEvents source) {
            base.Assign(source);
            DataControllerClientSideEvents eventsSource = source as DataControllerClientSideEvents;
            if(eventsSource != null) {
                Init = eventsSource.Init;
                BeforeNewRow = eventsSource.BeforeNewRow;
                AfterNewRow = eventsSource.AfterNewRow;
                BeforeStartEdit = eventsSource.BeforeStartEdit;
                AfterStartEdit = eventsSource.AfterStartEdit;
                BeforeUpdate = eventsSource.BeforeUpdate;
                AfterUpdate = eventsSource.AfterUpdate;
                BeforeCancel = eventsSource.BeforeCancel;
                AfterCancel = eventsSource.AfterCancel;
                BeforeDelete = eventsSource.BeforeDelete;
                AfterDelete = eventsSource.AfterDelete;
                ValidateValue = eventsSource.ValidateValue;
                FocusedChanging = eventsSource.FocusedChanging;
                FocusedChanged = eventsSource.FocusedChanged;
                BeforeSearch = eventsSource.BeforeSearch;
                AfterSearch = eventsSource.AfterSearch;
            }
        }
        protected internal override string GetClientObjectClass() {
            return ASPxDataController.DataControllerClientScriptObjectClass;
        }
    }
}
