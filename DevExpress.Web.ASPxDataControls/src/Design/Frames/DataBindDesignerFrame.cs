/*
 * Builds the data binding page for a web control. DataBindDesignerFrame shows a combo box of data
 * sources. ASPxEditorDataBindDesignerFrame adds a data field combo box. The name of the data
 * source property comes from the component's designer through ISupportDataBindingsFrame, and that
 * name is also used as the label text, which changes the layout. On Load each combo box is filled
 * with the standard values of its property. Typing or choosing a data source sends data to the
 * edited object. Leaving the data source box refills the field list. Editing the field text writes
 * DataField straight to the designer.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	using DevExpress.Web.ASPxDataControls.Design.Frames;
	using DevExpress.Web.ASPxDataControls.Design.UIControls;

	public class DataBindDesignerFrame : PropertiesEditorFrame {
		/// <summary>
		/// Shown as the choice for no data source; SelectedDataSourceStr turns it into an empty
		/// string.
		/// </summary>
		protected const string noneStr = "(none)";
		protected Label lDataSource;
		protected ComboBox cbDataSource;
		protected Bevel bvlDataBindingSettings;

		protected string bufferDataSource;

		/// <summary>
		/// Returns an empty string for "(none)" and any other text exactly as typed.
		/// </summary>
		protected string SelectedDataSourceStr {
			get { return cbDataSource.Text != noneStr? cbDataSource.Text: string.Empty; }
		}

		/// <summary>
		/// Looks the component up by name in the container of the edited component's site; an empty
		/// name gives null without a lookup.
		/// </summary>
		protected object SelectedDataSource {
			get { return SelectedDataSourceStr == "" ? null : InitInfo.EditingObjectSiteComponents[SelectedDataSourceStr]; }
		}

		/// <summary>
		/// Null when the designer does not implement the interface;
		/// InitDataSourceCollaborationManager and FillDataSourceComboBox use it without checking.
		/// </summary>
		protected virtual ISupportDataBindingsFrame DataBindingsComponent {
			get { return InitInfo.EditingObjectDesigner as ISupportDataBindingsFrame; }
		}

		private System.ComponentModel.IContainer components = null;
		public DataBindDesignerFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cbDataSource = new System.Windows.Forms.ComboBox();
			this.lDataSource = new System.Windows.Forms.Label();
			this.bvlDataBindingSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.pnlLeft.Size = new System.Drawing.Size(0, 308);
			this.spVertical.Size = new System.Drawing.Size(3, 308);
			this.pnlRight.Controls.Add(this.bvlDataBindingSettings);
			this.pnlRight.Controls.Add(this.lDataSource);
			this.pnlRight.Controls.Add(this.cbDataSource);
			this.pnlRight.Size = new System.Drawing.Size(621, 308);
			this.lbCaption.Size = new System.Drawing.Size(624, 24);
			this.pnlMain.Size = new System.Drawing.Size(624, 328);
			this.cbDataSource.Location = new System.Drawing.Point(84, 30);
			this.cbDataSource.Name = "cbDataSource";
			this.cbDataSource.Size = new System.Drawing.Size(152, 21);
			this.cbDataSource.TabIndex = 0;
			this.cbDataSource.SelectedIndexChanged += new System.EventHandler(this.cbDataSource_SelectedIndexChanged);
			this.cbDataSource.TextChanged += new System.EventHandler(this.cbDataSource_TextChanged);
			this.lDataSource.AutoSize = true;
			this.lDataSource.Location = new System.Drawing.Point(12, 33);
			this.lDataSource.Name = "lDataSource";
			this.lDataSource.Size = new System.Drawing.Size(66, 13);
			this.lDataSource.TabIndex = 1;
			this.lDataSource.Text = "Data Source:";
			this.lDataSource.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.bvlDataBindingSettings.Caption = "DataBinding Settings";
			this.bvlDataBindingSettings.Location = new System.Drawing.Point(6, 6);
			this.bvlDataBindingSettings.Name = "bvlDataBindingSettings";
			this.bvlDataBindingSettings.Size = new System.Drawing.Size(261, 16);
			this.bvlDataBindingSettings.TabIndex = 8;
			this.Name = "DataBindDesignerFrame";
			this.Size = new System.Drawing.Size(624, 352);
			this.Load += new System.EventHandler(this.DataBindDesignerFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlRight.PerformLayout();
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Registers the designer as the "DataSource" manager, then binds the combo box to the
		/// property name the designer reports.
		/// </summary>
		protected override void InitCollaborationManagers() {
			AddCollaborationManager("DataSource", DataBindingsComponent);
			InitDataSourceCollaborationManager();
		}

		protected virtual void OnDataSourceChanged() {
			SendDataToEditingObject(); 
		}
		protected virtual void OnDataSourceCheckBoxSelectedIndexChanged() { }

		/// <summary>
		/// Places the combo box 4 pixels to the right of the label and returns that position so
		/// subclasses can align their boxes; a label at Left 12 with Width 66 gives 12 + 66 + 4 =
		/// 82.
		/// </summary>
		protected virtual int MoveCheckBoxes() {
			int left = lDataSource.Left + lDataSource.Width + 4;
			cbDataSource.Left = left;
			return left;
		}

		private void InitDataSourceCollaborationManager() {
			AddCollaborator(cbDataSource, DataBindingsComponent.DataSourcePropertyName);
			// The label text changes here, and its width can change with it, so MoveCheckBoxes
			// must run after this to keep the box clear of the label.
			lDataSource.Text = DataBindingsComponent.DataSourcePropertyName + ":";
			MoveCheckBoxes();
		}
		private void FillDataSourceComboBox() {
			cbDataSource.Items.Clear();
			string[] standartValues = DesignUtils.GetStandardValues(InitInfo, InitInfo.EditingObject, DataBindingsComponent.DataSourcePropertyName);
			for(int i = 0; i < standartValues.Length; i++) {
				// Leaves out the "<New data source...>" entry, so the list offers only the values
				// it skips past.
				if("<New data source...>" != standartValues[i])
					cbDataSource.Items.Add(standartValues[i]);
			}
		}
		private void DataBindDesignerFrame_Load(object sender, EventArgs e) {
			FillDataSourceComboBox();
		}

		/// <summary>
		/// TextChanged fires both when text is typed and when an item is picked, so each change
		/// goes through OnDataSourceChanged.
		/// </summary>
		private void cbDataSource_TextChanged(object sender, EventArgs e) {
			OnDataSourceChanged();
		}

		private void cbDataSource_SelectedIndexChanged(object sender, EventArgs e) {
			OnDataSourceCheckBoxSelectedIndexChanged();
		}
	}

	public class ASPxEditorDataBindDesignerFrame : DataBindDesignerFrame {
		private Label lDataField;
		private ComboBox cbDataField;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Hides the base property with new, so code in the base class still uses the
		/// ISupportDataBindingsFrame version; null when the designer lacks this interface.
		/// </summary>
		protected new ISupportASPxEditorDataBindingsFrame DataBindingsComponent {
			get { return InitInfo.EditingObjectDesigner as ISupportASPxEditorDataBindingsFrame; }
		}

		public ASPxEditorDataBindDesignerFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing ) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cbDataField = new System.Windows.Forms.ComboBox();
			this.lDataField = new System.Windows.Forms.Label();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.cbDataSource.ItemHeight = 13;
			this.cbDataSource.Items.AddRange(new object[] {
            noneStr,
            noneStr,
            noneStr,
            noneStr,
            noneStr});
			this.cbDataSource.Leave += new System.EventHandler(this.cbDataSource_Leave);
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lDataField,
            this.cbDataField});
			this.cbDataField.Location = new System.Drawing.Point(84, 57);
			this.cbDataField.Name = "cbDataField";
			this.cbDataField.Size = new System.Drawing.Size(152, 21);
			this.cbDataField.TabIndex = 1;
			this.cbDataField.TextChanged += new System.EventHandler(this.cbDataField_TextChanged);
			this.lDataField.AutoSize = true;
			this.lDataField.Location = new System.Drawing.Point(12, 60);
			this.lDataField.Name = "lDataField";
			this.lDataField.Size = new System.Drawing.Size(58, 14);
			this.lDataField.TabIndex = 3;
			this.lDataField.Text = "Data Field:";
			this.lDataField.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
			this.Name = "ASPxEditorDataBindDesignerFrame";
			this.Load += new System.EventHandler(this.ASPxEditorDataBindDesignerFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// The base runs first, so the data source box is bound and placed before the data field
		/// box is bound.
		/// </summary>
		protected override void InitCollaborationManagers() {
			base.InitCollaborationManagers();
			InitDataMemberCollaborationManager();
		}

		/// <summary>
		/// Gives the data field box the same left edge as the data source box, so the two stay in
		/// one column.
		/// </summary>
		protected override int MoveCheckBoxes() {
			int left = base.MoveCheckBoxes();
			cbDataField.Left = left;
			return left;
		}

		private void InitDataMemberCollaborationManager() {
			// The data field is bound under the fixed name "DataField", while the data source uses
			// the name reported by the designer.
			AddCollaborator(cbDataField, "DataField");
		}
		private void ASPxEditorDataBindDesignerFrame_Load(object sender, EventArgs e) {
			FillDataFieldComboBox();
		}

		private void FillDataFieldComboBox() {
			cbDataField.Items.Clear();
			string[] standartValues = DesignUtils.GetStandardValues(InitInfo, InitInfo.EditingObject, "DataField");
			for(int i = 0; i < standartValues.Length; i++) {
				cbDataField.Items.Add(standartValues[i]);
			}
		}

		/// <summary>
		/// Reads the field standard values again whenever focus leaves the data source box, after
		/// the data source may have changed.
		/// </summary>
		private void cbDataSource_Leave(object sender, EventArgs e) {
			FillDataFieldComboBox();
		}

		/// <summary>
		/// While controls are being initialized, the guard keeps filled-in text from being written
		/// back or enabling Save.
		/// </summary>
		private void cbDataField_TextChanged(object sender, EventArgs e) {
			if(isInitializingUIControls)
				return;
			DataBindingsComponent.DataField = cbDataField.Text;
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}
	}
}
