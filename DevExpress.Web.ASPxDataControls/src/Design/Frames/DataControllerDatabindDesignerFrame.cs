/*
 * A designer page that adds data member and data key field combo boxes, a client-side mode check
 * box and a panel of client-side options to the shared data-binding frame. When the page loads,
 * and when focus leaves the data source combo, both combo lists are refilled from the standard
 * values of the edited object. Leaving the member combo refills only the key field list. Edits in
 * the controls are written straight to the edited designer through
 * ISupportDataControllerDataBindingsFrame, followed by a change notification and enabling Save,
 * unless isInitializingUIControls is set. InitCollaborationManagers links each control to a
 * property name.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames
{
    using System.ComponentModel;
    using System.Design;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Web.ASPxDataControls.Design.WinControls;
    using DevExpress.Web.ASPxDataControls.Design.UIControls;

    public class DataControllerDatabindDesignerFrame : DataBindDesignerFrame
    {
        private Label lDataMember;
        private ComboBox cbDataMember;
        private Label lDataKeyField;
        private ComboBox cbDataKeyField;
        private CheckBox chbClientSideMode;
        protected Bevel bvlClientSideOptions;
        protected OptionsPanel opClientSideOptions;

        /// <summary>
        /// This is an "as" cast, so it returns null when the editing designer does not implement
        /// the interface.
        /// </summary>
        protected ISupportDataControllerDataBindingsFrame DataBindingsComponent {
            get { return InitInfo.EditingObjectDesigner as ISupportDataControllerDataBindingsFrame; }
        }
        private string SelectedDataMember {
            get { return cbDataMember.Text; }
        }

        private System.ComponentModel.IContainer components = null;

        public DataControllerDatabindDesignerFrame() : base()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region COMPONENT DESIGNER
        private void InitializeComponent()
        {
            this.lDataMember = new System.Windows.Forms.Label();
            this.cbDataMember = new System.Windows.Forms.ComboBox();
            this.lDataKeyField = new System.Windows.Forms.Label();
            this.cbDataKeyField = new System.Windows.Forms.ComboBox();
            this.chbClientSideMode = new System.Windows.Forms.CheckBox();
            this.bvlClientSideOptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.opClientSideOptions = new OptionsPanel();
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbDataSource
            // 
            this.cbDataSource.ItemHeight = 13;
            this.cbDataSource.Items.AddRange(new object[] {
                noneStr,
                noneStr});
            this.cbDataSource.Location = new System.Drawing.Point(96, 30);
            this.cbDataSource.TextChanged += new System.EventHandler(this.cbDataSource_TextChanged);
            this.cbDataSource.Leave += new System.EventHandler(this.cbDataSource_Leave);
            this.lDataSource.Click += new System.EventHandler(this.lDataSource_Click);
            
            this.bvlDataBindingSettings.Size = new System.Drawing.Size(381, 16);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(0, 308);
            // 
            // spVertical
            // 
            this.spVertical.Size = new System.Drawing.Size(3, 308);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
                opClientSideOptions,
                bvlClientSideOptions,
                lDataKeyField,
                lDataMember,
                chbClientSideMode,
                cbDataKeyField,
                cbDataMember});
            this.pnlRight.Size = new System.Drawing.Size(621, 308);
            // 
            // lbCaption
            // 
            this.lbCaption.Size = new System.Drawing.Size(624, 24);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(624, 328);
            this.pnlMain.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlMain_Paint);
            // 
            // lDataMember
            // 
            this.lDataMember.AutoSize = true;
            this.lDataMember.Location = new System.Drawing.Point(12, 60);
            this.lDataMember.Name = "lDataMember";
            this.lDataMember.Size = new System.Drawing.Size(76, 14);
            this.lDataMember.TabIndex = 2;
            this.lDataMember.Text = "Data Member:";
            this.lDataMember.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbDataMember
            // 
            this.cbDataMember.Location = new System.Drawing.Point(96, 57);
            this.cbDataMember.Name = "cbDataMember";
            this.cbDataMember.Size = new System.Drawing.Size(152, 21);
            this.cbDataMember.TabIndex = 1;
            this.cbDataMember.TextChanged += new System.EventHandler(this.cbDataMember_TextChanged);
            this.cbDataMember.Leave += new System.EventHandler(this.cbDataMember_Leave);
            // 
            // lDataKeyField
            // 
            this.lDataKeyField.AutoSize = true;
            this.lDataKeyField.Location = new System.Drawing.Point(12, 87);
            this.lDataKeyField.Name = "lDataKeyField";
            this.lDataKeyField.Size = new System.Drawing.Size(80, 14);
            this.lDataKeyField.TabIndex = 3;
            this.lDataKeyField.Text = "Data Key Field:";
            this.lDataKeyField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbDataKeyField
            // 
            this.cbDataKeyField.Location = new System.Drawing.Point(96, 84);
            this.cbDataKeyField.Name = "cbDataKeyField";
            this.cbDataKeyField.Size = new System.Drawing.Size(152, 21);
            this.cbDataKeyField.TabIndex = 2;
            this.cbDataKeyField.TextChanged += new System.EventHandler(this.cbDataKeyField_TextChanged);
            // 
            // chbClientSideMode
            // 
            this.chbClientSideMode.Location = new System.Drawing.Point(6, 129);
            this.chbClientSideMode.Name = "chbClientSideMode";
            this.chbClientSideMode.Size = new System.Drawing.Size(112, 24);
            this.chbClientSideMode.TabIndex = 3;
            this.chbClientSideMode.Text = "Client-Side mode";
            this.chbClientSideMode.CheckedChanged += new System.EventHandler(this.chbClientSideMode_CheckedChanged);
            // 
            // bvlClientSideOptions
            // 
            this.bvlClientSideOptions.Caption = "ClientSide Options";
            this.bvlClientSideOptions.Location = new System.Drawing.Point(6, 171);
            this.bvlClientSideOptions.Name = "bvlClientSideOptions";
            this.bvlClientSideOptions.Size = new System.Drawing.Size(381, 16);
            this.bvlClientSideOptions.TabIndex = 9;
            // 
            // opClientSideOptions
            // 
            this.opClientSideOptions.HighColumnsCountBound = 3;
            this.opClientSideOptions.Location = new System.Drawing.Point(12, 195);
            this.opClientSideOptions.LowColumnsCountBound = 2;
            this.opClientSideOptions.Name = "opClientSideOptions";
            this.opClientSideOptions.OptionsObject = null;
            this.opClientSideOptions.Size = new System.Drawing.Size(456, 64);
            this.opClientSideOptions.Sort = true;
            this.opClientSideOptions.SortEnumerator = null;
            this.opClientSideOptions.TabIndex = 4;
            // 
            // DataControllerDatabindDesignerFrame
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                this.pnlMain,
                this.lbCaption});
            this.Name = "DataControllerDatabindDesignerFrame";
            this.Size = new System.Drawing.Size(512, 352);
            this.Load += new System.EventHandler(this.DataControllerDatabindDesignerFrame_Load);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        private void DataControllerDatabindDesignerFrame_Load(object sender,System.EventArgs e) {
            FillDataMemberComboBox();
            FillDataKeyFieldComboBox();
        }
        /// <summary>
        /// Looks up the property named ClientSideModeOptions through TypeDescriptor, so it works
        /// for any edited type. It returns null when that property does not exist.
        /// </summary>
        private object GetClientSideModeOptionsObject() {
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(EditingObject);
            PropertyDescriptor prop = props["ClientSideModeOptions"];
            if(prop != null) return prop.GetValue(EditingObject);
            return null;
        }
        /// <summary>
        /// The base managers are set up first, then the data member and key field links, the
        /// client-side options, and last the client-side mode.
        /// </summary>
        protected override void InitCollaborationManagers() {
            base.InitCollaborationManagers();
            InitDataMemberCollaborationManager();
            InitClientSideModeOptionsCollaborationManager();
            InitClientSideModeCollaborationManager();
        }
        protected override void OnDataSourceChanged() {
            base.OnDataSourceChanged();
        }
        /// <summary>
        /// Instead of running the base behaviour, a change to the data source check box reloads the
        /// control values from the component.
        /// </summary>
        protected override void OnDataSourceCheckBoxSelectedIndexChanged() {
            CopyDataFromComponent();
        }
        protected override int MoveCheckBoxes() {
            return 0;
        }
        private void InitDataMemberCollaborationManager() {
            AddCollaborator(cbDataMember, "DataMember");
            AddCollaborator(cbDataKeyField, "DataKeyField");
        }
        /// <summary>
        /// The options object is read twice: once to fill the panel and once to register it under
        /// the ClientSideModeOptions name. Then the panel's own collaborators are added, and every
        /// option change is routed to OnCheckedChanged.
        /// </summary>
        private void InitClientSideModeOptionsCollaborationManager() {
            opClientSideOptions.OptionsObject = GetClientSideModeOptionsObject();
            AddCollaborationManager("ClientSideModeOptions", GetClientSideModeOptionsObject());
            AddCollaborators(opClientSideOptions.Colaborators);
            opClientSideOptions.AssignEvent(new System.EventHandler(OnCheckedChanged));
        }
        private void InitClientSideModeCollaborationManager() {
            AddCollaborationManager("ClientSideMode", EditingComponent);
            AddCollaborator(chbClientSideMode, "ClientSideMode");
        }
        /// <summary>
        /// The list is cleared before being refilled, so repeated calls do not create duplicate
        /// entries.
        /// </summary>
        private void FillDataMemberComboBox() {
            cbDataMember.Items.Clear();
            string[] dataMembers = DesignUtils.GetStandardValues(InitInfo,
                                        InitInfo.EditingObject, "DataMember");
            for(int i = 0; i < dataMembers.Length; i++) {
                cbDataMember.Items.Add(dataMembers[i]);
            }
        }
        private void FillDataKeyFieldComboBox() {
            cbDataKeyField.Items.Clear();
            string[] dataMembers = DesignUtils.GetStandardValues(InitInfo,
                InitInfo.EditingObject, "DataKeyField");
            for(int i = 0; i < dataMembers.Length; i++) {
                cbDataKeyField.Items.Add(dataMembers[i]);
            }
        }
        #region CHANGED EVENTS AND METHODS
        private void cbDataSource_Leave(object sender,System.EventArgs e) {
            FillDataMemberComboBox();
            FillDataKeyFieldComboBox();
        }
        private void cbDataMember_Leave(object sender,System.EventArgs e) {
            FillDataKeyFieldComboBox();
        }
        /// <summary>
        /// The combo's text is used, not its selected item, so a typed name that is not in the list
        /// is also written to the component.
        /// </summary>
        private void cbDataMember_TextChanged(object sender,System.EventArgs e) {
            if(isInitializingUIControls) return;
            DataBindingsComponent.DataMember = SelectedDataMember;
            NotifyPropertyChanged();
            EnableSaveButton(true);
        }
        private void cbDataKeyField_TextChanged(object sender,System.EventArgs e) {
            if(isInitializingUIControls) return;
            DataBindingsComponent.DataKeyField = cbDataKeyField.Text;
            NotifyPropertyChanged();
            EnableSaveButton(true);
        }
        /// <summary>
        /// Member, key field and client-side mode are disabled whenever the selected data source is
        /// an ASPxDataController, and enabled for any other selection.
        /// </summary>
        private void cbDataSource_TextChanged(object sender,System.EventArgs e) {
            if(SelectedDataSource is ASPxDataController) SetComboBoxesEnable(false);
            else SetComboBoxesEnable(true);
        }
        private void SetComboBoxesEnable(bool isEnable) {
            cbDataMember.Enabled = isEnable;
            cbDataKeyField.Enabled = isEnable;
            chbClientSideMode.Enabled = isEnable;
        }
        /// <summary>
        /// The check box is repainted immediately, before the component is updated and notified, so
        /// the new check state shows at once.
        /// </summary>
        private void chbClientSideMode_CheckedChanged(object sender,System.EventArgs e) {
            if (isInitializingUIControls) return;
            chbClientSideMode.Invalidate();
            chbClientSideMode.Update();
            DataBindingsComponent.ClientSideMode = chbClientSideMode.Checked;
            EnableSaveButton(true);
            NotifyPropertyChanged();
        }
        #endregion
        private void lDataSource_Click(object sender,System.EventArgs e) {
        }
        private void pnlMain_Paint(object sender,System.Windows.Forms.PaintEventArgs e) {
        }
    }
}
