/*
 * A designer frame for editing the client-side event handlers of a control. The events come from
 * an object that StartUpInfo supplies, or else from the editing designer. A sorted list shows
 * every property of that object whose type is exactly ClientSideEventHandler. Picking one calls
 * ReInitializeUIControls, which decides whether the handler is a full function (shown in the rich
 * text box) or an external function name (shown in the single-line box). It binds the visible
 * editor to the handler's ClientFunction, loads the value and points the help browser at a topic
 * for that event. The isInitializingUIControls flag marks programmatic changes, so that change
 * handlers ignore them.
 */
#region

using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

#endregion

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
    using System.Drawing;
    using System.ComponentModel;
    using System.Reflection;
    using DevExpress.Web.ASPxDataControls.Design.Frames;
    using DevExpress.Web.ASPxDataControls.Design.UIControls;
    using System.ComponentModel.Design;
    using System.Runtime.InteropServices;
    public class ClientEventsEditorFrame : PropertiesEditorFrame {
        #region consts

        /// <summary>
        /// Win32 message identifiers and flag values for rich edit controls and window redraw, to
        /// be passed to the SendMessage imports below.
        /// </summary>
        private const int
            EM_SETEVENTMASK = 1073,
            EM_GETPARAFORMAT = 1085,
            EM_SETPARAFORMAT = 1095,
            EM_SETTYPOGRAPHYOPTIONS = 1226,
            WM_SETREDRAW = 11,
            TO_ADVANCEDTYPOGRAPHY = 1,
            PFM_ALIGNMENT = 8,
            PFM_TABSTOPS = 16,
            SCF_SELECTION = 1;

        #endregion

        #region ui controls

        private IContainer components = null;

        private ListBox lbEvents;

        private Label lEventHandlerType;
        private RichTextBox rtbEventEditor;
        private Button bRestoreDefault;
        private Panel pnlCtrlEvent;
        private Panel pnlDefineEvent;
        private Panel pnlEditorEvent;
        private TextBox tbEventEditor;
        private ComboBox lbEventHandlerType;
        private CollectionListBoxItemPainter itemsPainter;
        protected BrowserUserControl browserUserControl;
        private Bevel bvlClientSideEvents;
        private Panel pnlEventsCaption;
        private Panel pnlSpace;
        private Panel pnlCtrlEventsLabel;
        private Panel pnlCtrlEventsButton;
        private Panel pnlCtrlEventsComboBox;
        #endregion


        /// <summary>
        /// The getter returns null when the base field holds some other kind of start-up info. The
        /// setter does nothing when given the same reference.
        /// </summary>
        public ClientEventsFrameStartUpInfo StartUpInfo {
            get { return fStartUpInfo as ClientEventsFrameStartUpInfo; }
            set {
                if (fStartUpInfo == value) return;
                fStartUpInfo = value;
            }
        }

        /// <summary>
        /// Null when the editing designer does not implement ISupportClientEventsEditorFrame.
        /// </summary>
        private ISupportClientEventsEditorFrame ClientEventableFrame {
            get { return InitInfo.EditingObjectDesigner as ISupportClientEventsEditorFrame; }
        }

        /// <summary>
        /// StartUpInfo wins when present, even if its object is not a ClientSideEvents; in that
        /// case the result is null and the designer is not consulted.
        /// </summary>
        protected ClientSideEvents ClientEventsObject {
            get {
                if (StartUpInfo != null)
                    return StartUpInfo.ClientEventsObject as ClientSideEvents;
                if (ClientEventableFrame != null)
                    return ClientEventableFrame.GetClientEventsOwnerObject();
                return null;
            }
        }


        /// <summary>
        /// The item text is a property name, because FillListBox adds property names, so it can be
        /// used directly in reflection lookups.
        /// </summary>
        protected string SelectedEvent {
            get {
                if (lbEvents.SelectedItem != null)
                    return lbEvents.SelectedItem.ToString();
                return null;
            }
        }


        private EventHandlerDefinitionType CurrentEventHandlerDefinitionType {
            get { return currentEventHandlerDefinitionType; }
        }

        /// <summary>
        /// Casts the combo index straight to the enum, so the combo items "Function definition" and
        /// "External function name" must stay in the same order as the enum values.
        /// </summary>
        private EventHandlerDefinitionType NewEventHandlerDefinitionType {
            get { return (EventHandlerDefinitionType) lbEventHandlerType.SelectedIndex; }
        }

        /// <summary>
        /// Set on each event selection so that the handler type is read once from the stored value.
        /// Later reinitializations then keep the type the user chose instead of re-reading it.
        /// </summary>
        private bool IsNeedGetDefinitionType = true;
        /// <summary>
        /// The type used for an event whose handler is empty.
        /// </summary>
        private EventHandlerDefinitionType currentEventHandlerDefinitionType =
            EventHandlerDefinitionType.FunctionDefenition;

        /// <summary>
        /// The index is set while the flag is raised, so lbEventHandlerType_SelectedIndexChanged
        /// returns at once instead of treating it as a user change.
        /// </summary>
        public ClientEventsEditorFrame() {
            InitializeComponent();
            itemsPainter = new CollectionListBoxItemPainter(lbEvents);
            itemsPainter.ShowIndexButtons = false;

            isInitializingUIControls = true;
            lbEventHandlerType.SelectedIndex = 0;
            isInitializingUIControls = false;
        }


        /// <summary>
        /// Selects the event named in StartUpInfo, or the first item. For example, a name that is
        /// not in the list gives IndexOf -1, which becomes 0. An empty list selects nothing.
        /// </summary>
        public override void ApplyStartUpInfo() {
            int itemIndex = 0;
            if (StartUpInfo != null) {
                itemIndex = lbEvents.Items.IndexOf(StartUpInfo.ClientEventName);
                itemIndex = itemIndex > -1 ? itemIndex : 0;
            }
            if (lbEvents.Items.Count > 0)
                lbEvents.SelectedIndex = itemIndex;
        }

        /// <summary>
        /// The item painter is disposed here, alongside the components container.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null)
                    components.Dispose();
                if (itemsPainter != null)
                    itemsPainter.Dispose();
            }
            base.Dispose(disposing);
        }

        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(
            HandleRef hWnd, // handle to destination window 
            int msg, // message 
            int wParam, // first message parameter 
            int lParam // second message parameter 
            );

        /// <summary>
        /// Managed mirror of the rich edit paragraph-format structure, passed by reference through
        /// the SendMessage overload below.
        /// </summary>
        struct PARAFORMAT {
            public int cbSize;
            public int dwMask;
            public Int16 wNumbering;
            public Int16 wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public Int16 wAlignment;
            public Int16 cTabCount;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public UInt32[] rgxTabs;
            public int dySpaceBefore;
            public int dySpaceAfter;
            public int dyLineSpacing;
            public Int16 sStyle;
            public byte bLineSpacingRule;
            public byte bOutlineLevel;
            public Int16 wShadingWeight;
            public Int16 wShadingStyle;
            public Int16 wNumberingStart;
            public Int16 wNumberingStyle;
            public Int16 wNumberingTab;
            public Int16 wBorderSpace;
            public Int16 wBorderWidth;
            public Int16 wBorders;
        }

        /// <summary>
        /// Overload that passes a PARAFORMAT by reference, so the control can read it or fill it
        /// in.
        /// </summary>
        [DllImport("user32", CharSet = CharSet.Auto)]
        private static extern int SendMessage(
            HandleRef hWnd, // handle to destination window 
            int msg, // message 
            int wParam, // first message parameter 
            ref PARAFORMAT lp // second message parameter 
            );

        #region Windows Form Designer generated code

        /// <summary>
        /// Layout: the left panel holds the caption bevel and the owner-drawn, sorted event list.
        /// The right panel has a top strip (label on the left, Clear button on the right, type
        /// combo filling the middle) above the two editors, a spacer and the help browser. Both
        /// editors share one TextChanged handler.
        /// </summary>
        private void InitializeComponent() {
            lEventHandlerType = new System.Windows.Forms.Label();
            rtbEventEditor = new System.Windows.Forms.RichTextBox();
            lbEvents = new System.Windows.Forms.ListBox();
            bRestoreDefault = new System.Windows.Forms.Button();
            pnlCtrlEvent = new System.Windows.Forms.Panel();
            lbEventHandlerType = new System.Windows.Forms.ComboBox();
            pnlDefineEvent = new System.Windows.Forms.Panel();
            browserUserControl = new DevExpress.Web.ASPxDataControls.Design.BrowserUserControl();
            pnlSpace = new System.Windows.Forms.Panel();
            pnlEditorEvent = new System.Windows.Forms.Panel();
            tbEventEditor = new System.Windows.Forms.TextBox();
            bvlClientSideEvents = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            pnlEventsCaption = new System.Windows.Forms.Panel();
            pnlCtrlEventsLabel = new System.Windows.Forms.Panel();
            pnlCtrlEventsButton = new System.Windows.Forms.Panel();
            pnlCtrlEventsComboBox = new System.Windows.Forms.Panel();
            pnlLeft.SuspendLayout();
            pnlRight.SuspendLayout();
            pnlMain.SuspendLayout();
            pnlCtrlEvent.SuspendLayout();
            pnlDefineEvent.SuspendLayout();
            pnlEditorEvent.SuspendLayout();
            pnlEventsCaption.SuspendLayout();
            pnlCtrlEventsLabel.SuspendLayout();
            pnlCtrlEventsButton.SuspendLayout();
            pnlCtrlEventsComboBox.SuspendLayout();
            SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.Add(this.lbEvents);
            this.pnlLeft.Controls.Add(this.pnlEventsCaption);
            this.pnlLeft.DockPadding.Left = 6;
            this.pnlLeft.DockPadding.Right = 6;
            this.pnlLeft.Size = new System.Drawing.Size(208, 361);
            // 
            // spVertical
            // 
            this.spVertical.Enabled = true;
            this.spVertical.Location = new System.Drawing.Point(208, 10);
            this.spVertical.Size = new System.Drawing.Size(3, 361);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.Add(this.pnlDefineEvent);
            this.pnlRight.Controls.Add(this.pnlCtrlEvent);
            this.pnlRight.Location = new System.Drawing.Point(211, 10);
            this.pnlRight.Size = new System.Drawing.Size(413, 361);
            // 
            // lbCaption
            // 
            this.lbCaption.Size = new System.Drawing.Size(624, 24);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(624, 381);
            // 
            // lEventHandlerType
            // 
            this.lEventHandlerType.AutoSize = true;
            this.lEventHandlerType.Location = new System.Drawing.Point(0, 9);
            this.lEventHandlerType.Name = "lEventHandlerType";
            this.lEventHandlerType.Size = new System.Drawing.Size(107, 14);
            this.lEventHandlerType.TabIndex = 2;
            this.lEventHandlerType.Text = "Event Handler Type:";
            // 
            // rtbEventEditor
            // 
            this.rtbEventEditor.AcceptsTab = true;
            this.rtbEventEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.rtbEventEditor.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.rtbEventEditor.Name = "rtbEventEditor";
            this.rtbEventEditor.Size = new System.Drawing.Size(413, 184);
            this.rtbEventEditor.TabIndex = 2;
            this.rtbEventEditor.Text = "";
            this.rtbEventEditor.Validating += new System.ComponentModel.CancelEventHandler(this.rtbEventHandlerBody_Validating);
            this.rtbEventEditor.TextChanged += new System.EventHandler(this.tbEventHandlerName_TextChanged);
            // 
            // lbEvents
            // 
            this.lbEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbEvents.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbEvents.ItemHeight = 14;
            this.lbEvents.Location = new System.Drawing.Point(6, 33);
            this.lbEvents.Name = "lbEvents";
            this.lbEvents.Size = new System.Drawing.Size(196, 326);
            this.lbEvents.Sorted = true;
            this.lbEvents.TabIndex = 0;
            this.lbEvents.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbEvents_DrawItem);
            this.lbEvents.SelectedIndexChanged += new System.EventHandler(this.lbEvents_SelectedIndexChanged);
            // 
            // bRestoreDefault
            // 
            this.bRestoreDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.bRestoreDefault.Location = new System.Drawing.Point(3, 5);
            this.bRestoreDefault.Name = "bRestoreDefault";
            this.bRestoreDefault.TabIndex = 3;
            this.bRestoreDefault.Text = "Clear";
            this.bRestoreDefault.Click += new System.EventHandler(this.bRestoreDefault_Click);
            // 
            // pnlCtrlEvent
            // 
            this.pnlCtrlEvent.Controls.Add(this.pnlCtrlEventsComboBox);
            this.pnlCtrlEvent.Controls.Add(this.pnlCtrlEventsButton);
            this.pnlCtrlEvent.Controls.Add(this.pnlCtrlEventsLabel);
            this.pnlCtrlEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCtrlEvent.Name = "pnlCtrlEvent";
            this.pnlCtrlEvent.Size = new System.Drawing.Size(413, 33);
            this.pnlCtrlEvent.TabIndex = 4;
            // 
            // lbEventHandlerType
            // 
            this.lbEventHandlerType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbEventHandlerType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.lbEventHandlerType.Items.AddRange(new object[] {
                    "Function definition",
                    "External function name"});
            this.lbEventHandlerType.Location = new System.Drawing.Point(0, 6);
            this.lbEventHandlerType.Name = "lbEventHandlerType";
            this.lbEventHandlerType.Size = new System.Drawing.Size(227, 21);
            this.lbEventHandlerType.TabIndex = 4;
            this.lbEventHandlerType.SelectedIndexChanged += new System.EventHandler(this.lbEventHandlerType_SelectedIndexChanged);
            // 
            // pnlDefineEvent
            // 
            this.pnlDefineEvent.Controls.Add(this.browserUserControl);
            this.pnlDefineEvent.Controls.Add(this.pnlSpace);
            this.pnlDefineEvent.Controls.Add(this.pnlEditorEvent);
            this.pnlDefineEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDefineEvent.Location = new System.Drawing.Point(0, 33);
            this.pnlDefineEvent.Name = "pnlDefineEvent";
            this.pnlDefineEvent.Size = new System.Drawing.Size(413, 328);
            this.pnlDefineEvent.TabIndex = 5;
            // 
            // browserUserControl
            // 
            this.browserUserControl.CausesValidation = false;
            this.browserUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browserUserControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
            this.browserUserControl.HeaderText = "Hot Help ";
            this.browserUserControl.IsApplyLookAndFeelKind = false;
            this.browserUserControl.IsNeedCheckBox = false;
            this.browserUserControl.Location = new System.Drawing.Point(0, 219);
            this.browserUserControl.Name = "browserUserControl";
            this.browserUserControl.NavigateUrl = "";
            this.browserUserControl.Size = new System.Drawing.Size(413, 109);
            this.browserUserControl.TabIndex = 4;
            // 
            // pnlSpace
            // 
            this.pnlSpace.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpace.Location = new System.Drawing.Point(0, 208);
            this.pnlSpace.Name = "pnlSpace";
            this.pnlSpace.Size = new System.Drawing.Size(413, 11);
            this.pnlSpace.TabIndex = 5;
            // 
            // pnlEditorEvent
            // 
            this.pnlEditorEvent.Controls.Add(this.tbEventEditor);
            this.pnlEditorEvent.Controls.Add(this.rtbEventEditor);
            this.pnlEditorEvent.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEditorEvent.DockPadding.Bottom = 6;
            this.pnlEditorEvent.Name = "pnlEditorEvent";
            this.pnlEditorEvent.Size = new System.Drawing.Size(413, 208);
            this.pnlEditorEvent.TabIndex = 3;
            // 
            // tbEventEditor
            // 
            this.tbEventEditor.Dock = System.Windows.Forms.DockStyle.Top;
            this.tbEventEditor.Location = new System.Drawing.Point(0, 184);
            this.tbEventEditor.Name = "tbEventEditor";
            this.tbEventEditor.Size = new System.Drawing.Size(413, 21);
            this.tbEventEditor.TabIndex = 3;
            this.tbEventEditor.Text = "";
            this.tbEventEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbEventEditor.Validating += new System.ComponentModel.CancelEventHandler(this.tbEventHandlerName_Validating);
            this.tbEventEditor.TextChanged += new System.EventHandler(this.tbEventHandlerName_TextChanged);
            // 
            // bvlClientSideEvents
            // 
            this.bvlClientSideEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.bvlClientSideEvents.Caption = "Client-Side Events";
            this.bvlClientSideEvents.Location = new System.Drawing.Point(-2, 9);
            this.bvlClientSideEvents.Name = "bvlClientSideEvents";
            this.bvlClientSideEvents.Size = new System.Drawing.Size(197, 16);
            this.bvlClientSideEvents.TabIndex = 3;
            // 
            // pnlEventsCaption
            // 
            this.pnlEventsCaption.Controls.Add(this.bvlClientSideEvents);
            this.pnlEventsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlEventsCaption.Location = new System.Drawing.Point(6, 0);
            this.pnlEventsCaption.Name = "pnlEventsCaption";
            this.pnlEventsCaption.Size = new System.Drawing.Size(196, 33);
            this.pnlEventsCaption.TabIndex = 4;
            // 
            // pnlCtrlEventsLabel
            // 
            this.pnlCtrlEventsLabel.Controls.Add(this.lEventHandlerType);
            this.pnlCtrlEventsLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlCtrlEventsLabel.Name = "pnlCtrlEventsLabel";
            this.pnlCtrlEventsLabel.Size = new System.Drawing.Size(108, 33);
            this.pnlCtrlEventsLabel.TabIndex = 5;
            // 
            // pnlCtrlEventsButton
            // 
            this.pnlCtrlEventsButton.Controls.Add(this.bRestoreDefault);
            this.pnlCtrlEventsButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlCtrlEventsButton.Location = new System.Drawing.Point(335, 0);
            this.pnlCtrlEventsButton.Name = "pnlCtrlEventsButton";
            this.pnlCtrlEventsButton.Size = new System.Drawing.Size(78, 33);
            this.pnlCtrlEventsButton.TabIndex = 6;
            // 
            // pnlCtrlEventsComboBox
            // 
            this.pnlCtrlEventsComboBox.Controls.Add(this.lbEventHandlerType);
            this.pnlCtrlEventsComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCtrlEventsComboBox.DockPadding.Top = 6;
            this.pnlCtrlEventsComboBox.Location = new System.Drawing.Point(108, 0);
            this.pnlCtrlEventsComboBox.Name = "pnlCtrlEventsComboBox";
            this.pnlCtrlEventsComboBox.Size = new System.Drawing.Size(227, 33);
            this.pnlCtrlEventsComboBox.TabIndex = 7;
            // 
            // ClientEventsEditorFrame
            // 
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.lbCaption);
            this.Name = "ClientEventsEditorFrame";
            this.Size = new System.Drawing.Size(624, 405);
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlCtrlEvent.ResumeLayout(false);
            this.pnlDefineEvent.ResumeLayout(false);
            this.pnlEditorEvent.ResumeLayout(false);
            this.pnlEventsCaption.ResumeLayout(false);
            this.pnlCtrlEventsLabel.ResumeLayout(false);
            this.pnlCtrlEventsButton.ResumeLayout(false);
            this.pnlCtrlEventsComboBox.ResumeLayout(false);
            ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Fills the list only on the first call. Later calls return early, so the list reflects
        /// the first events object seen. The type test uses ==, so properties of a type derived
        /// from ClientSideEventHandler are left out.
        /// </summary>
        private void FillListBox() {
            if (lbEvents.Items.Count > 0) return;
            PropertyInfo[] propertyInfos = ClientEventsObject.GetType().GetProperties();
            foreach (PropertyInfo info in propertyInfos) {
                if (info.PropertyType == typeof(ClientSideEventHandler))
                    lbEvents.Items.Add(info.Name);
            }
            // Selecting an item here raises lbEvents_SelectedIndexChanged and so starts a full
            // reinitialization.
            ApplyStartUpInfo();
        }

        private void lbEvents_SelectedIndexChanged(object sender, EventArgs e) {
            // A newly picked event has its type read from its stored value, not carried over from
            // the previous event.
            IsNeedGetDefinitionType = true;
            ReInitializeUIControls();
        }


        /// <summary>
        /// Data is copied while the flag is raised, so TextChanged does not enable Save. Save is
        /// then disabled after the buffer is filled, so a freshly loaded value counts as unchanged.
        /// Finally the caret is placed in the visible editor.
        /// </summary>
        private void ReInitializeUIControls() {
            ResetCollaborationManagers();
            SetEventHandlerDefinitionType();
            SetDefinitionTypesListBoxToCurrentType();
            isInitializingUIControls = true;
            CopyDataFromComponent();
            isInitializingUIControls = false;
            browserUserControl.NavigateUrl = GetNavigateUrl();
            FixBrowserBug();
            FillBuffer();
            EnableSaveButton(false);
            SetEditPosition();
        }

        private void FixBrowserBug() {
            // Re-docking makes the browser control lay itself out again after its URL changes.
            browserUserControl.Dock = DockStyle.None;
            browserUserControl.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// The panel height follows the visible editor: 184 pixels for the rich text box and 21 for
        /// the single-line box, as set in the designer.
        /// </summary>
        private void SetEventHandlerDefinitionType() {
            currentEventHandlerDefinitionType = GetDefinitionType();
            ShowAndHideEventEditorUIControls();
            CorrectEditorPanelHeight();
        }

        /// <summary>
        /// Example: when a flag-cleared call is made for a stored value of "myHandler", the type
        /// becomes ExternalFunctionName. A further call in the same selection returns that cached
        /// type, and an empty handler keeps whatever type was current.
        /// </summary>
        private EventHandlerDefinitionType GetDefinitionType() {
            if (!IsNeedGetDefinitionType) {
                return currentEventHandlerDefinitionType;
            }
            IsNeedGetDefinitionType = false;
            if (EventIsEmpty(SelectedEvent)) {
                return currentEventHandlerDefinitionType;
            }
            return GetDefinitionTypeByEventValue();
        }

        private EventHandlerDefinitionType GetDefinitionTypeByEventValue() {
            // Only spaces are removed, so "function (s, e)" still matches but a value starting
            // with a tab or newline does not. Any value that does not start with "function", such
            // as "OnInit", counts as an external function name.
            string eventBody = GetClientSideEventHandler(SelectedEvent).ClientFunction.Replace(" ", "");
            if (eventBody.StartsWith("function") || EventIsEmpty(SelectedEvent)) {
                return EventHandlerDefinitionType.FunctionDefenition;
            }
            return EventHandlerDefinitionType.ExternalFunctionName;
        }

        private string GetNavigateUrl() {
            // The help address is this fixed prefix followed by GetHelpPageName.
            string urlPrefix = "ms-help://DevExpress/DevExpress.";
            string urlSuffix = urlPrefix + GetHelpPageName();
            return urlSuffix;
        }

        /// <summary>
        /// Example: for a declaring type in namespace DevExpress.Web.ASPxDataControls, the result
        /// is "ASPxDataControls/DevExpressWebASPxDataControlsScripts", then the client class name,
        /// then the event name, then "topic.htm".
        /// </summary>
        protected virtual string GetHelpPageName() {
            // The declaring type is used rather than the runtime type, so an event inherited from
            // a base class links to the base class's topic.
            Type currentType = ClientEventsObject.GetType().GetProperty(SelectedEvent).DeclaringType;
            string ctrlNamespace = GetCtrlNamespace(currentType);
            string subFolderName = "Scripts";
            string clientObjectClassName = GetClientObjectClass(currentType);
            string eventName = SelectedEvent;
            string topicSuffix = "topic.htm";
            string ctrlAssemblyName = GetCtrlAssembly(currentType);
            string url = ctrlAssemblyName + "/" + ctrlNamespace + subFolderName + clientObjectClassName + eventName +
                         topicSuffix;
            return url;
        }


        protected virtual string GetClientObjectClass(Type type) {
            // Builds a throwaway instance to ask for its script class, so the declaring type needs
            // a constructor that takes one reference argument.
            ClientSideEvents events = Activator.CreateInstance(type, new object[] { null }) as ClientSideEvents;
            return events.GetClientScriptObjectClass();
        }

        protected string GetCtrlNamespace(Type type) {
            return type.Namespace.Replace(".", "");
        }

        protected string GetCtrlAssembly(Type type) {
            // Takes the third dot-separated segment, so a namespace with fewer than three segments
            // throws.
            return type.Namespace.Split(".".ToCharArray())[2];
        }

        protected override void CopyDataFromComponent() {
            base.CopyDataFromComponent();
            // After the base loads ClientFunction into the editor, an empty value is replaced by
            // the default template.
            ApplyPredefinedValue();
        }

        protected override void InitCollaborationManager() {
            // The list is filled first, so SelectedEvent has a value before the editor is bound.
            FillListBox();
            // Only the editor matching the current type is bound to ClientFunction; the hidden one
            // is left unbound.
            if (CurrentDefinitionTypeIsFunctionDefenition())
                AddCollaborator(rtbEventEditor, "ClientFunction");
            else
                AddCollaborator(tbEventEditor, "ClientFunction");
        }

        /// <summary>
        /// The object whose properties the collaborators edit: the handler for the selected event,
        /// or null when nothing is selected.
        /// </summary>
        protected override object GetPropertiesOwnerObject() {
            if (SelectedEvent != null)
                return GetClientSideEventHandler(SelectedEvent);
            return null;
        }

        protected override bool SendDataToEditingObject() {
            // An untouched default template is stored as an empty string, so the event stays empty
            // and is drawn as such in the list.
            if (CurrentDefinitionTypeIsFunctionDefenition()) {
                if (rtbEventEditor.Text == GetEventDefaultString())
                    rtbEventEditor.Text = "";
            }
            else if (tbEventEditor.Text == GetEventDefaultString())
                tbEventEditor.Text = "";
            return base.SendDataToEditingObject();
        }

        private bool IsPopupWindow() {
            return StartUpInfo != null;
        }


        private ClientSideEventHandler GetClientSideEventHandler(string eventName) {
            // Reads the event property by name from the current events object.
            return DesignUtils.GetObjectPropertyValue(ClientEventsObject, eventName) as ClientSideEventHandler;
        }

        private void tbEventHandlerName_KeyPress(object sender, KeyPressEventArgs e) {
            if (isInitializingUIControls) return;
            if (e.KeyChar == '\r') {
                SendDataToEditingObject();
                e.Handled = true;
            }
        }

        private void tbEventHandlerName_Validating(object sender, CancelEventArgs e) {
            // Skips the send when the base reports its buffer already flushed.
            if (fIsBufferFlushed) return;
            SendDataToEditingObject();
        }

        private void rtbEventHandlerBody_Validating(object sender, CancelEventArgs e) {
            if (fIsBufferFlushed) return;
            // Leaving the rich editor with just the template does not write anything.
            if (rtbEventEditor.Text != GetEventDefaultString())
                SendDataToEditingObject();
        }

        private bool EventIsEmpty(string eventName) {
            // Only the exact empty string counts; whitespace counts as a handler.
            return GetClientSideEventHandler(eventName).ClientFunction == "";
        }

        private void lbEvents_DrawItem(object sender, DrawItemEventArgs e) {
            // Index is -1 when the list is empty.
            if (e.Index < 0) return;
            ListBox lb = sender as ListBox;
            // Keeps only the Selected bit and adds HotLight for events that have a handler, which
            // lets the painter mark them.
            DrawItemState state = e.State & DrawItemState.Selected;
            if (!EventIsEmpty(lb.Items[e.Index].ToString()))
                state |= DrawItemState.HotLight;
            itemsPainter.Paint(lb, e, state);
        }

        private void tbEventHandlerName_TextChanged(object sender, EventArgs e) {
            // Only user edits enable Save; loads made while the flag is raised are ignored.
            if (isInitializingUIControls) return;
            EnableSaveButton(true);
        }

        private void OnEventHandlerTypeDefinitionChanged() {
            currentEventHandlerDefinitionType = NewEventHandlerDefinitionType;
            ShowAndHideEventEditorUIControls();
            // The stored handler is cleared before reinitialization. Because
            // IsNeedGetDefinitionType is already false, GetDefinitionType keeps the newly chosen
            // type.
            ClearProperties();
            ReInitializeUIControls();
            CorrectEditorPanelHeight();
            // Redraws the list so the event's has-handler mark reflects the cleared value.
            lbEvents.Refresh();
        }
        private void CorrectEditorPanelHeight() {
            pnlEditorEvent.Height = GetEditor().Size.Height;
        }

        private void ShowAndHideEventEditorUIControls() {
            rtbEventEditor.Visible = CurrentDefinitionTypeIsFunctionDefenition();
            tbEventEditor.Visible = CurrentDefinitionTypeIsExternalFunctionName();
        }

        private string GetEventDefaultString() {
            if (CurrentDefinitionTypeIsFunctionDefenition()) {
                // A function template whose second line holds a single tab; SetEditPosition puts
                // the caret on that line.
                return "function(source,e){\n\t\n}";
            }
            return "";
        }

        private bool CurrentDefinitionTypeIsFunctionDefenition() {
            return CurrentEventHandlerDefinitionType == EventHandlerDefinitionType.FunctionDefenition;
        }

        private bool CurrentDefinitionTypeIsExternalFunctionName() {
            return CurrentEventHandlerDefinitionType == EventHandlerDefinitionType.ExternalFunctionName;
        }

        private TextBoxBase GetEditor() {
            if(CurrentDefinitionTypeIsFunctionDefenition()) return rtbEventEditor;
            return tbEventEditor;
        }


        private void bRestoreDefault_Click(object sender, EventArgs e) {
            // Clears the stored value, puts the template back and redraws the list mark, then
            // notifies the base of the change.
            ClearProperties();
            SetEditorToDefaultValue();
            lbEvents.Refresh();
            NotifyPropertyChanged();
        }

        private void SetEditorToDefaultValue() {
            TextBoxBase currentEditor = GetEditor();
            currentEditor.Text = GetEventDefaultString();
            SetEditPosition();
        }

        private void SetEditPosition() {
            TextBoxBase currentEditor = GetEditor();
            currentEditor.Focus();
            GoToLineAndColumn(currentEditor, 2, 1);
        }

        private void GoToLineAndColumn(TextBoxBase rtb, int line, int column) {
            int firstChar = 0;
            for (int i = 0; i < line - 1 && i < rtb.Lines.Length; i++)
                firstChar += rtb.Lines[i].Length + 1;

            rtb.Select(firstChar + column, 0);
        }

        private void ApplyPredefinedValue() {
            string value = GetEditor().Text;
            if (value == "")
                SetEditorToDefaultValue();
        }

        private void lbEventHandlerType_SelectedIndexChanged(object sender, EventArgs e) {
            if (isInitializingUIControls) return;
            if (IsEventHandlerTypeDefinitionChanged()) {
                if (!EventIsEmpty(SelectedEvent)) {
                    // Switching type discards the current handler, so the user is asked to confirm
                    // when one exists.
                    DialogResult result = MessageBox.Show("Note that current handler value will be eliminate.\nDo you want continue?", "Caution!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (result == DialogResult.Yes) {
                        OnEventHandlerTypeDefinitionChanged();
                    }
                    else {
                        // Declining puts the combo back to the current type without treating that
                        // as another change.
                        SetDefinitionTypesListBoxToCurrentType();
                        return;
                    }
                }
                else {
                    OnEventHandlerTypeDefinitionChanged();
                }
            }
        }

        private void SetDefinitionTypesListBoxToCurrentType() {
            // Raising the flag keeps this programmatic change from re-entering
            // lbEventHandlerType_SelectedIndexChanged.
            isInitializingUIControls = true;
            lbEventHandlerType.SelectedIndex = GetSelectedIndexByCurrentDefinitionType();
            isInitializingUIControls = false;
        }

        private int GetSelectedIndexByCurrentDefinitionType() {
            return (int) CurrentEventHandlerDefinitionType;
        }

        private bool IsEventHandlerTypeDefinitionChanged() {
            return CurrentEventHandlerDefinitionType != NewEventHandlerDefinitionType;
        }
    }
}
