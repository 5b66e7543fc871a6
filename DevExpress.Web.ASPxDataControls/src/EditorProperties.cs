/*
 * Holds the settings an editor keeps in view state, whether it stands alone or lives in an
 * in-place container. Look-and-feel requests and change notifications go to the editor when one is
 * set and to the container otherwise. LookAndFeel and ClientSideEvents are created on first
 * access. SaveViewState packs the base, look-and-feel and event state into an array that
 * LoadViewState reads back by position. Subclasses choose the editor through CreateEditor and the
 * client event type through CreateClientSideEvents, and Assign copies settings from subclass to
 * base.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls.Internal;
    using System.ComponentModel;
    using DevExpress.Web.ASPxDataControls.Design;
    using System.Drawing.Design;
    using System.Web.UI;

    /// <summary>
    /// ExpandableObjectConverter lets the property grid open the object into its members, and
    /// ToString returning an empty string leaves the collapsed row blank.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter)), ControlBuilder(typeof(EditorPropertiesBuilder))]
    public abstract class EditorProperties : StateManager, IClientSideEventsOwner, ILookAndFeelOwner, ILookAndFeelStyleOwner {
        /// <summary>
        /// Set by the editor constructor or SetEditor for a standalone editor. Look-and-feel
        /// routing and ControlsHierarchChanged check it before the container.
        /// </summary>
        ASPxEditorBase editor = null;
        /// <summary>
        /// Set by the container constructor or SetContainer for in-place editing. GetUniqueId and
        /// GetDesignTime check it before the editor.
        /// </summary>
        EditorInplaceContainer container = null;
        /// <summary>
        /// Created lazily by the ClientSideEvents getter through the virtual
        /// CreateClientSideEvents, so each subclass decides the concrete events type.
        /// </summary>
        ClientSideEvents clientSideEvents = null;
        LookAndFeel lookAndFeel = null;        

        /// <summary>
        /// Each subclass returns its own editor class, built around these properties, and passes
        /// editState on to the editor's constructor.
        /// </summary>
        protected internal abstract ASPxEditorBase CreateEditor(bool editState);

        [Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets the LookAndFeel object managing the control's appearance."), NotifyParentProperty(true)]
        public LookAndFeel LookAndFeel { 
            get { 
                if(this.lookAndFeel == null) {
                    this.lookAndFeel = new LookAndFeel(this); 
                    // An object created after tracking has begun must start tracking too,
                    // otherwise the changes made to it now would not be saved into view state.
                    if(IsTrackingViewState)
                        ((IStateManager)this.lookAndFeel).TrackViewState();
                }
                return this.lookAndFeel; 
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ASPxEditorBase Editor {
            get { return editor; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditorInplaceContainer Container { get { return container; } }

        [Category("Behavior"), DefaultValue(false), Description("Gets or sets a value that specifies whether a postback occurs in response to a user action and so controls where the action should be processed - on the server or client side."), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public virtual bool AutoPostBack {
            get { return GetBooleanProperty("AutoPostBack", false); }
            set { SetBooleanProperty("AutoPostBack", false, value); }
        }

        [DefaultValue(""), NotifyParentProperty(true), Description("Gets or sets the format pattern for the server control's value when it is in browse mode."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public string DataFormatString {
            get {
                object obj = ViewState["DataFormatString"];
                return (obj == null) ? "" : (string)obj;
            }
            // An empty string stores null, which removes the key, so the default is not written
            // into view state and the getter reports "" again.
            set { ViewState["DataFormatString"] = (value != "") ? value : null; }
        }

        [DefaultValue(""), NotifyParentProperty(true), Description("Gets or sets the pattern used to format the server control's values when it is in edit mode."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public string EditFormatString {
            get {
                object obj = ViewState["EditFormatString"];
                return (obj == null) ? "" : (string)obj;
            }
            set { ViewState["EditFormatString"] = (value != "") ? value : null; }
        }

        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
        protected internal ClientSideEvents ClientSideEvents { 
            get { 
                if(this.clientSideEvents == null) {
                    // The virtual factory means subclasses get their own events type, such as
                    // ButtonEditClientSideEvents, which their hiding ClientSideEvents properties
                    // cast back to.
                    this.clientSideEvents = CreateClientSideEvents(); 
                    if(IsTrackingViewState)
                        ((IStateManager)this.clientSideEvents).TrackViewState();
                }
                return this.clientSideEvents; 
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool DesignTime {
            // Container first, then editor, as GetDesignTime checks them; one of the two must be
            // set.
            get { return GetDesignTime(); }
        }

        #region ILookAndFeelOwner
        LookAndFeel ILookAndFeelOwner.GetLookAndFeel() { return GetLookAndFeel(); }
        ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() { return GetLookAndFeelController(); }
        bool ILookAndFeelOwner.GetDefaultUsePressedStyle() { return GetDefaultUsePressedStyle(); }
        bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() {  return GetDefaultUseHotTrackStyle(); }
        bool ILookAndFeelOwner.GetDefaultNative() { return GetDefaultNative(); }
        bool ILookAndFeelOwner.SupportNativeRender() { return SupportNativeRender(); }
        void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
            ApplyControlStyleToActualStyle(controlStyle, style, styleKind);
        }
        void ILookAndFeelOwner.OnLookAndFeelChanged() { LookAndFeelChanged(); }
        void ILookAndFeelOwner.OnLookAndFeelControllerChanged() { LookAndFeelControllerChanged(); }

        /// <summary>
        /// The editor's controller comes first; without an editor, Container is used directly, so
        /// one of them must be set.
        /// </summary>
        protected virtual ASPxLookAndFeelController GetLookAndFeelController() {
            if(Editor != null)
                return ((ILookAndFeelOwner)Editor).GetLookAndFeelController();
            return Container.GetLookAndFeelController();
        }

        protected virtual LookAndFeel GetLookAndFeel() { return this.LookAndFeel; }
        protected virtual bool GetDefaultUsePressedStyle() {
            return true;
        }
        protected virtual bool GetDefaultUseHotTrackStyle() {
            return false;
        }
        protected virtual bool GetDefaultNative() {
            return false;
        }
        protected virtual bool SupportNativeRender() {
            return false;
        }
        protected virtual void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
            // Editor, label, popup and calendar styles get the whole control style. Any other kind
            // gets only the font part of it.
            if(styleKind == LookAndFeelStyleKind.Editor || styleKind == LookAndFeelStyleKind.Lable ||
                styleKind == LookAndFeelStyleKind.Popup || styleKind == LookAndFeelStyleKind.Calendar) {

                LookAndFeelStyle tmp = new LookAndFeelStyle();
                tmp.CopyFrom(controlStyle);
                // The style is copied into a scratch object so that borders can be stripped from
                // the copy and not from controlStyle. Borders are stripped when there is no
                // standalone editor, which is the in-place case.
                if(Editor == null) tmp = tmp.GetBorderLessStyle();
                style.CopyFrom(tmp);
            }
            else
                style.CopyFrom(controlStyle.GetStyleFont());
        }

        /// <summary>
        /// The change goes to the editor if there is one, else to the container. With neither set,
        /// it is dropped.
        /// </summary>
        protected virtual void LookAndFeelChanged() {
            if(Editor != null)
                ((ILookAndFeelOwner)Editor).OnLookAndFeelChanged();
            else if(this.Container != null)
                this.Container.LookAndFeelChanged();            
        }

        protected virtual void LookAndFeelControllerChanged() {
            if(Editor != null)
                ((ILookAndFeelOwner)Editor).OnLookAndFeelControllerChanged();
            else if(this.Container != null)
                this.Container.LookAndFeelControllerChanged();
        }

        /// <summary>
        /// Only a standalone editor hears about style changes; the container is not told.
        /// </summary>
        void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() {
            if (this.Editor != null) 
                ((ILookAndFeelStyleOwner)this.Editor).OnLookAndFeelStyleChanged ();
        }
        #endregion
        #region IClientSideEventsOwner

        /// <summary>
        /// In-place editors take their client ID from the container's GetEditorID(false);
        /// standalone editors use the editor's ClientID. One of the two must be set.
        /// </summary>
        string IClientSideEventsOwner.GetUniqueId() {
            if (container != null)
                return container.GetEditorID(false);
            return editor.ClientID; 
        }
        #endregion

        public EditorProperties() {}
        internal EditorProperties(ASPxEditorBase editor) {
            this.editor = editor;
        }
        internal EditorProperties(EditorInplaceContainer container) {
            this.container = container;
        }

        /// <summary>
        /// A null source changes nothing. Subclass overrides copy their own settings first and then
        /// call this method for the shared ones.
        /// </summary>
        public virtual void Assign(EditorProperties editorProperties) {
            if(editorProperties != null) {
                this.AutoPostBack = editorProperties.AutoPostBack;
                this.DataFormatString = editorProperties.DataFormatString;
                this.EditFormatString = editorProperties.EditFormatString;                
                if(ClientSideEvents != null)
                    ClientSideEvents.Assign(editorProperties.ClientSideEvents);
            }
        }

        public override string ToString() {
            return string.Empty;
        }

        protected internal void SetEditor(ASPxEditorBase editor) {
            this.editor = editor;
        }

        protected internal void SetContainer(EditorInplaceContainer container) {
            this.container = container;
        }

        protected virtual ClientSideEvents CreateClientSideEvents() {
            return new ClientSideEvents(this);
        }

        /// <summary>
        /// Forwarded only to a standalone editor; container-owned properties ignore it.
        /// </summary>
        protected internal void ControlsHierarchChanged() {
            if(Editor != null)
                Editor.ControlsHierarchChanged();
        }

        /// <summary>
        /// Both hooks allow custom view and edit values by default, and subclasses can turn either
        /// off.
        /// </summary>
        protected internal virtual bool EnableCustomViewValue() { 
            return true; 
        }
        protected internal virtual bool EnableCustomEditValue() { 
            return true; 
        }

		protected internal virtual void NeedRebinding() { }
        protected bool GetDesignTime() {
            if(container != null) 
                return container.IsDesignTime();
            return editor.DesignTime;
        }

        /// <summary>
        /// The context's container is the in-place container's component container when there is
        /// one, otherwise the editor's site container, otherwise null.
        /// </summary>
        internal ITypeDescriptorContext GetTypeDescriptorContext(ITypeDescriptorContext context) {
            IContainer container = this.container != null ? this.container.GetComponentContainer() : null;
            if(container == null) container = GetEditorContainer();
            return new EditorPropertiesTypeDescriptorContext(context, container);
        }
        internal IContainer GetEditorContainer() {
            if(editor != null && editor.Site != null) return editor.Site.Container;
            return null;
        }

        /// <summary>
        /// Slot 0 holds the base state, slot 1 the LookAndFeel state and slot 2 the
        /// ClientSideEvents state. The length checks let a shorter array load only what it has.
        /// Reading the properties creates the nested objects when they are missing.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            object[] states = savedState as object[];
            if(states != null) {
                if(states.Length > 0 && states[0] != null)
                    base.LoadViewState(states[0]);
                if(states.Length > 1 && states[1] != null)
                    (((IStateManager)this.LookAndFeel)).LoadViewState(states[1]);
                if(states.Length > 2 && states[2] != null)
                    (((IStateManager)this.ClientSideEvents)).LoadViewState(states[2]);
            }
        }

        /// <summary>
        /// This always returns a three-slot array, even when every slot is null. Calling the
        /// getters creates LookAndFeel and ClientSideEvents if they do not exist yet.
        /// </summary>
        protected override object SaveViewState() {
            object[] states = new object[3];
            states[0] = base.SaveViewState();
            states[1] = ((IStateManager)this.LookAndFeel).SaveViewState();
            states[2] = ((IStateManager)this.ClientSideEvents).SaveViewState();
            return states;
        }

        /// <summary>
        /// The nested objects track too, so later changes to them reach SaveViewState.
        /// </summary>
        protected override void TrackViewState() {
            base.TrackViewState();
            ((IStateManager)this.LookAndFeel).TrackViewState();
            ((IStateManager)this.ClientSideEvents).TrackViewState();
        }
    }
    
    public abstract class TextEditPropertiesBase : EditorProperties {
        public TextEditPropertiesBase() {}
        internal TextEditPropertiesBase(ASPxEditorBase editor) : base(editor) {}
        internal TextEditPropertiesBase(EditorInplaceContainer container) : base(container) {}
    }

    public abstract class TextBoxPropertiesBase : TextEditPropertiesBase {
        public TextBoxPropertiesBase() { }
        internal TextBoxPropertiesBase(ASPxEditorBase editor) : base(editor) {}
        internal TextBoxPropertiesBase(EditorInplaceContainer container) : base(container) {}
        /// <summary>
        /// Text box properties use the text box events type, which the hiding ClientSideEvents
        /// property at the end of the class casts back to.
        /// </summary>
        protected override ClientSideEvents CreateClientSideEvents() {
            return new TextBoxClientSideEventsBase(this);
        }

        /// <summary>
        /// Text boxes allow native rendering; ButtonEditProperties turns it off again.
        /// </summary>
        protected override bool SupportNativeRender() {
            return true;
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
        protected internal TextBoxClientSideEventsBase ClientSideEvents {
            // The as cast gives null if CreateClientSideEvents was overridden to return another
            // events type.
            get { return base.ClientSideEvents as TextBoxClientSideEventsBase; } 
        }
    }

    public class ButtonEditProperties : TextBoxPropertiesBase {
        internal const string DefaultButtonImageUrl = "edtButton.gif";
        EditorButtonCollection buttons = null;
        public ButtonEditProperties() { }
        internal ButtonEditProperties(ASPxEditorBase editor) : base(editor) { }
        internal ButtonEditProperties(EditorInplaceContainer container) : base(container) { }
        /// <summary>
        /// Buttons and ButtonWidth are copied only from another ButtonEditProperties; the shared
        /// settings are copied from any properties through base.Assign.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is ButtonEditProperties) {
                ButtonEditProperties buttonEditProperties = editorProperties as ButtonEditProperties;
                Buttons.Assign(buttonEditProperties.Buttons);
                ButtonWidth = buttonEditProperties.ButtonWidth;
            }
            base.Assign(editorProperties);
        }

        protected internal override ASPxEditorBase CreateEditor(bool editState) {
            return new ASPxButtonEdit(this, editState);
        }

        protected override ClientSideEvents CreateClientSideEvents() {
            return new ButtonEditClientSideEvents(this);
        }

        /// <summary>
        /// The state nests: slot 0 holds the whole three-slot EditorProperties array and slot 1
        /// holds the buttons, for example {{base, lookAndFeel, events}, buttons}.
        /// </summary>
        protected override void LoadViewState(object savedState) {
            object[] states = savedState as object[];
            if(states != null) {
                if(states.Length > 0 && states[0] != null)
                    base.LoadViewState(states[0]);
                if(states.Length > 1 && states[1] != null)
                    (((IStateManager)Buttons)).LoadViewState(states[1]);
            }
        }

        protected override object SaveViewState() {
            object[] states = new object[2];
            states[0] = base.SaveViewState();
            states[1] = ((IStateManager)Buttons).SaveViewState();
            return states;
        }

        protected override void TrackViewState() {
            base.TrackViewState();
            ((IStateManager)Buttons).TrackViewState();
        }

        protected override bool SupportNativeRender() {
            return false;
        }

        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Description("Gets the collection of editor buttons."),
        Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public EditorButtonCollection Buttons { 
            get { 
                // The buttons collection is created on first read and starts tracking when the
                // owner already does, so buttons added later are saved.
                if(buttons == null) {
                    buttons = new EditorButtonCollection(this);
                    if(IsTrackingViewState)
                        ((IStateManager)buttons).TrackViewState();
                }
                return buttons; 
            }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object which lists the client-side events of the ASPxButtonEdit.")]
        public ButtonEditClientSideEvents ClientSideEvents {
            get { return base.ClientSideEvents as ButtonEditClientSideEvents; }
        }

        [DefaultValue(typeof(Unit), "16px"), NotifyParentProperty(true), Description("Gets or sets the width of the buttons within an ASPxButtonEdit control.")]
        public Unit ButtonWidth {
            // The default is 16 pixels, so an ASPxButtonEdit has 16px buttons unless this is set.
            get { return GetUnitProperty("ButtonWidth", Unit.Pixel(16)); }
            set { SetUnitProperty("ButtonWidth", Unit.Pixel(16), value); }
        }
    }

    public class CheckBoxClientSideEvents : EditorClientSideEvents {
        public CheckBoxClientSideEvents(IClientSideEventsOwner owner)
            : base(owner){
        }

        /// <summary>
        /// The shared handlers are copied first; CheckedChanged is copied only when the source is
        /// also check box events.
        /// </summary>
        public override void Assign(ClientSideEvents source) {
            base.Assign(source);
            CheckBoxClientSideEvents ceProperties = source as CheckBoxClientSideEvents;
            if(ceProperties != null)
                this.CheckedChanged = ceProperties.CheckedChanged;
        }

        protected internal override string GetClientScriptObjectClass() {
            return ASPxCheckBox.CheckBoxClientScriptObjectClass;
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a client check box's ASPxClientCheckBox.CheckedChanged event.")]
        public ClientSideEventHandler CheckedChanged {
            get { return GetEventHandler("CheckedChanged"); }
            set { SetEventHandler("CheckedChanged", value); }
        }
    }

    public class CheckBoxProperties : EditorProperties {
        public CheckBoxProperties() {}
        internal CheckBoxProperties(ASPxEditorBase editor) : base(editor) {}
        internal CheckBoxProperties(EditorInplaceContainer container) : base(container) {}

        /// <summary>
        /// Check box settings are copied only from another CheckBoxProperties; base.Assign then
        /// copies the shared ones.
        /// </summary>
        public override void Assign(EditorProperties editorProperties) {
            if(editorProperties is CheckBoxProperties) {
                CheckBoxProperties cbProperties = editorProperties as CheckBoxProperties;
                this.ValueChecked = cbProperties.ValueChecked;
                this.ValueUnchecked = cbProperties.ValueUnchecked;
                this.CheckedIfUndefined = cbProperties.CheckedIfUndefined;
                this.HorizontalAlign = cbProperties.HorizontalAlign;
            }
            base.Assign(editorProperties);
        }

        protected internal override ASPxEditorBase CreateEditor(bool editState) {
            return new ASPxCheckBox(this, editState);
        }

        protected override ClientSideEvents CreateClientSideEvents() {
            return new CheckBoxClientSideEvents(this);
        }
        
        [DefaultValue(null), NotifyParentProperty(true), Description("Gets or sets the value that represents the checked state of the check box editor."), 
        Editor(typeof(UIObjectEditor), typeof(UITypeEditor)), TypeConverter(typeof(Internal.ObjectConverter)), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public object ValueChecked {
            // A missing key means the default, true. The stored string "null" stands for an
            // explicit null, so null can be told apart from unset. For example, setting null
            // stores "null" and reading returns null, while setting true removes the key and
            // reading returns true.
            get {
                object val = ViewState["ValueChecked"];
                if(val != null) {
                    return object.Equals(val, "null") ? null : val;
                }
                return true;
            }
            set {
                if(value == null) {
                    ViewState["ValueChecked"] = "null";
                    return;
                }
                // Setting the default value true removes the key, so it is not persisted.
                if(object.Equals(value, true))
                    ViewState["ValueChecked"] = null;
                else
                    ViewState["ValueChecked"] = value;
            }
        }

        [DefaultValue(""), Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public string ValueCheckedString { 
            // The getter always returns an empty string. The setter parses the text with
            // ObjectConverter and hands the result to ValueChecked, so markup can give the value
            // as a string.
            get { return string.Empty; }
            set {
                Internal.ObjectConverter converter = new Internal.ObjectConverter();
                ValueChecked = converter.ConvertFrom(value);
            }
        }

        [DefaultValue(null), NotifyParentProperty(true), Description("Gets or sets the value that represents the unchecked state of the check box editor."), 
        Editor(typeof(UIObjectEditor), typeof(UITypeEditor)), TypeConverter(typeof(Internal.ObjectConverter)), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public object ValueUnchecked {
            // This works like ValueChecked with false as the default: a missing key reads false,
            // and "null" reads null.
            get {
                object val = ViewState["ValueUnchecked"];
                if(val != null) {
                    return object.Equals(val, "null") ? null : val;
                }
                return false;
            }
            set {
                if(value == null) {
                    ViewState["ValueUnchecked"] = "null";
                    return;
                }
                // Setting the default value false removes the key, and any other non-null value is
                // stored as given.
                if(object.Equals(value, false))
                    ViewState["ValueUnchecked"] = null;
                else
                    ViewState["ValueUnchecked"] = value;
            }
        }

        [DefaultValue(""), Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public string ValueUncheckedString {
            get { return string.Empty; }
            // The text is parsed with ObjectConverter and the result goes to ValueUnchecked; the
            // getter always gives an empty string.
            set {
                Internal.ObjectConverter converter = new Internal.ObjectConverter();
                ValueUnchecked = converter.ConvertFrom(value);
            }
        }

        [DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets the checked state of the ASPxCheckBox when it is assigned an undetermined value."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public bool CheckedIfUndefined {
            get { return GetBooleanProperty("CheckedIfUndefined", false); }
            set { SetBooleanProperty("CheckedIfUndefined", false, value); }
        }

        [DefaultValue(HorizontalAlign.Center), NotifyParentProperty(true), Description("Gets or sets the horizontal alignment of the ASPxCheckBox contents."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
        public HorizontalAlign HorizontalAlign {
            // A missing value reads as Center, which matches the DefaultValue attribute.
            get { return (HorizontalAlign)GetEnumProperty("HorizontalAlign", HorizontalAlign.Center); }
            set { SetEnumProperty("HorizontalAlign", HorizontalAlign.Center, value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object which lists the client-side events of the ASPxCheckBox.")]
        public CheckBoxClientSideEvents ClientSideEvents {
            get { return base.ClientSideEvents as CheckBoxClientSideEvents; }
        }
    }

    public class DateEditClientSideEventsBase : EditorClientSideEvents {
        public DateEditClientSideEventsBase(IClientSideEventsOwner owner)
            : base(owner) {
        }

        /// <summary>
        /// The shared handlers are copied first; the two date handlers are copied only from another
        /// DateEditClientSideEventsBase.
        /// </summary>
        public override void Assign(ClientSideEvents source) {
            base.Assign(source);
            DateEditClientSideEventsBase deClientSideEvents = source as DateEditClientSideEventsBase;
            if(deClientSideEvents != null) {
                this.SelectedDateChanged = deClientSideEvents.SelectedDateChanged;
                this.VisibleMonthChanged = deClientSideEvents.VisibleMonthChanged;
            }
        }

        /// <summary>
        /// The date editor events report the date editor's client script class.
        /// </summary>
        protected internal override string GetClientScriptObjectClass() {
            return ASPxDateEditBase.DateEditBaseClientScriptObjectClass;
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEditBase.SelectedDateChanged event.")]
        public ClientSideEventHandler SelectedDateChanged {
            get { return GetEventHandler("SelectedDateChanged"); }
            set { SetEventHandler("SelectedDateChanged", value); }
        }

        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEditBase.VisibleMonthChanged event.")]
        public ClientSideEventHandler VisibleMonthChanged {
            get { return GetEventHandler("VisibleMonthChanged"); }
            set { SetEventHandler("VisibleMonthChanged", value); }
        }
    }
}
