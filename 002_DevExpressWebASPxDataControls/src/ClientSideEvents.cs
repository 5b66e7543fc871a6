namespace DevExpress.Web.ASPxDataControls
{
    using System.ComponentModel;
    using System.Web.UI;

    public class EditorClientSideEvents : ClientSideEvents
    {
        public EditorClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}
        public override void Assign(ClientSideEvents source)
        {
            base.Assign(source);
            EditorClientSideEvents editorSource = source as EditorClientSideEvents;
            if (editorSource != null)
            {
                this.Init = editorSource.Init;
                this.KeyDown = editorSource.KeyDown;
                this.KeyUp = editorSource.KeyUp;
                this.Validate = editorSource.Validate;
                this.GotFocus = editorSource.GotFocus;
                this.LostFocus = editorSource.LostFocus;
            }
        }

        protected internal override string GetClientObjectClass() { return ASPxEditorBase.EditorClientScriptObjectClass; }

        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Init event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Init event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler Init
        {
            get { return GetEventHandler("Init"); }
            set { SetEventHandler("Init", value); }
        }

        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyDown event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyDown event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler KeyDown
        {
            get { return GetEventHandler("KeyDown"); }
            set { SetEventHandler("KeyDown", value); }
        }

        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyUp event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.KeyUp event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler KeyUp
        {
            get { return GetEventHandler("KeyUp"); }
            set { SetEventHandler("KeyUp", value); }
        }

        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Validate event.
        /// </summary>
        [NotifyParentProperty(true), DefaultValue(("")), PersistenceMode(PersistenceMode.InnerProperty)]
        [DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.Validate event.")]
        public ClientSideEventHandler Validate
        {
            get { return GetEventHandler("Validate"); }
            set { SetEventHandler("Validate", value); }
        }

        /// <summary>
        /// Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.GotFocus event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.GotFocus event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler GotFocus
        {
            get { return GetEventHandler("GotFocus"); }
            set { SetEventHandler("GotFocus", value); }
        }

        /// <summary>
        /// Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.LostFocus event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets a ClientSideEventHandler  object that allows a client-side handler to be specified for a client editor's ASPxClientEditorBase.LostFocus event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler LostFocus
        {
            get { return GetEventHandler("LostFocus"); }
            set { SetEventHandler("LostFocus", value); }
        }
    }

    public class TextBoxClientSideEventsBase : EditorClientSideEvents
    {
        public TextBoxClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }
        public override void Assign(ClientSideEvents source)
        {
            base.Assign(source);
            TextBoxClientSideEventsBase textSource = source as TextBoxClientSideEventsBase;
            if (textSource != null)
                this.TextChanged = textSource.TextChanged;
        }

        protected internal override string GetClientObjectClass() { return ASPxTextBoxBase.TextBoxBaseClientScriptObjectClass; }

        /// <summary>
        /// Gets an object that allows a client-side handler to be specified for the client text editor's ASPxClientTextBoxBase.TextChanged event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets an object that allows a client-side handler to be specified for the client text editor's ASPxClientTextBoxBase.TextChanged event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler TextChanged
        {
            get { return GetEventHandler("TextChanged"); }
            set { SetEventHandler("TextChanged", value); }
        }
    }

    public class ButtonEditClientSideEvents : TextBoxClientSideEventsBase
    {
        public ButtonEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
        public override void Assign(ClientSideEvents source)
        {
            base.Assign(source);
            ButtonEditClientSideEvents buttonSource = source as ButtonEditClientSideEvents;
            if (buttonSource != null)
                this.ButtonClick = buttonSource.ButtonClick;
        }

        protected internal override string GetClientObjectClass() { return ASPxButtonEdit.ButtonEditClientScriptObjectClass; }

        /// <summary>
        /// Gets an object that allows you to specify a client-side handler for a client button editor's ASPxClientButtonEdit.ButtonClick event.
        /// </summary>
        [NotifyParentProperty(true)]
        [DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client button editor's ASPxClientButtonEdit.ButtonClick event.")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ClientSideEventHandler ButtonClick
        {
            get { return GetEventHandler("ButtonClick"); }
            set { SetEventHandler("ButtonClick", value); }
        }
    }
}
