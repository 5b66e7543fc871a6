/*
 * Edits a web grid's preview options through two checkboxes, a field combo box, a height text box
 * and a length spinner. On load, the combo box is filled with the field names offered for the
 * PreviewField property, and CopyDataFromComponent pushes the grid's current values into the
 * controls. Each control's handler writes its value straight to the grid, calls
 * NotifyPropertyChanged, and enables saving when the value differs from the matching buffer field.
 * FlushBuffer writes those buffer fields onto the grid after the base flush.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	using DevExpress.Web.ASPxDataControls.Design;

	public class PreviewSettingsEditorFrame : ASPxFrame {
		private System.Windows.Forms.Label lPreviewField;
		private System.Windows.Forms.NumericUpDown udPreviewMaxLength;
		private System.Windows.Forms.TextBox tbPreviewHeight;
		private System.Windows.Forms.ComboBox cbPreviewField;
		private System.Windows.Forms.Label lPreviewHeight;
		private System.Windows.Forms.Label lPreviewMaxLength;
		private System.Windows.Forms.CheckBox chbShowPreview;
		private System.Windows.Forms.CheckBox chbShowEmpty;
		/// <summary>
		/// The buffer fields are what the change handlers compare against to decide whether saving
		/// becomes enabled, and what FlushBuffer applies to the grid.
		/// </summary>
		private bool bufferShowPreview;
		private System.Web.UI.WebControls.Unit bufferPreviewHeight;
		private int bufferPreviewMaxLength;
		private string bufferPreviewField;
		private ASPxDataControls.Design.UIControls.Bevel bvlPreviewSettings;
		private bool bufferShowEmpty;
		private System.ComponentModel.IContainer components = null;

		public PreviewSettingsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose( bool disposing ) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.chbShowEmpty = new System.Windows.Forms.CheckBox();
			this.lPreviewField = new System.Windows.Forms.Label();
			this.udPreviewMaxLength = new System.Windows.Forms.NumericUpDown();
			this.tbPreviewHeight = new System.Windows.Forms.TextBox();
			this.cbPreviewField = new System.Windows.Forms.ComboBox();
			this.lPreviewHeight = new System.Windows.Forms.Label();
			this.lPreviewMaxLength = new System.Windows.Forms.Label();
			this.chbShowPreview = new System.Windows.Forms.CheckBox();
			this.bvlPreviewSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udPreviewMaxLength)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 304);
			// 
			// spVertical
			// 
			this.spVertical.Enabled = false;
			this.spVertical.Location = new System.Drawing.Point(0, 10);
			this.spVertical.Size = new System.Drawing.Size(3, 304);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.bvlPreviewSettings,
																					this.udPreviewMaxLength,
																					this.lPreviewHeight,
																					this.lPreviewMaxLength,
																					this.chbShowPreview,
																					this.chbShowEmpty,
																					this.lPreviewField,
																					this.tbPreviewHeight,
																					this.cbPreviewField});
			this.pnlRight.Location = new System.Drawing.Point(3, 10);
			this.pnlRight.Size = new System.Drawing.Size(546, 304);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(549, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(549, 324);
			// 
			// chbShowEmpty
			// 
			this.chbShowEmpty.Location = new System.Drawing.Point(12, 131);
			this.chbShowEmpty.Name = "chbShowEmpty";
			this.chbShowEmpty.Size = new System.Drawing.Size(144, 18);
			this.chbShowEmpty.TabIndex = 4;
			this.chbShowEmpty.Text = "Show Empty Preview";
			this.chbShowEmpty.CheckedChanged += new System.EventHandler(this.chbShowEmpty_CheckedChanged);
			// 
			// lPreviewField
			// 
			this.lPreviewField.AutoSize = true;
			this.lPreviewField.Location = new System.Drawing.Point(12, 54);
			this.lPreviewField.Name = "lPreviewField";
			this.lPreviewField.Size = new System.Drawing.Size(74, 14);
			this.lPreviewField.TabIndex = 3;
			this.lPreviewField.Text = "Preview Field:";
			// 
			// udPreviewMaxLength
			// 
			this.udPreviewMaxLength.Location = new System.Drawing.Point(123, 105);
			this.udPreviewMaxLength.Maximum = new decimal(new int[] {
																		65536,
																		0,
																		0,
																		0});
			this.udPreviewMaxLength.Name = "udPreviewMaxLength";
			this.udPreviewMaxLength.Size = new System.Drawing.Size(146, 21);
			this.udPreviewMaxLength.TabIndex = 3;
			this.udPreviewMaxLength.Validating += new CancelEventHandler(this.udPreviewMaxLength_Validating);
			this.udPreviewMaxLength.ValueChanged += new System.EventHandler(this.udPreviewMaxLength_ValueChanged);
			// 
			// tbPreviewHeight
			// 
			this.tbPreviewHeight.Location = new System.Drawing.Point(123, 78);
			this.tbPreviewHeight.Name = "tbPreviewHeight";
			this.tbPreviewHeight.Size = new System.Drawing.Size(146, 21);
			this.tbPreviewHeight.TabIndex = 2;
			this.tbPreviewHeight.Text = "";
			this.tbPreviewHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPreviewHeight_KeyPress);
			this.tbPreviewHeight.Validating += new CancelEventHandler(this.tbPreviewHeight_Validating);
			// 
			// cbPreviewField
			// 
			this.cbPreviewField.Location = new System.Drawing.Point(123, 51);
			this.cbPreviewField.Name = "cbPreviewField";
			this.cbPreviewField.Size = new System.Drawing.Size(146, 21);
			this.cbPreviewField.TabIndex = 1;
			this.cbPreviewField.TextChanged += new System.EventHandler(this.cbPreviewField_TextChanged);
			// 
			// lPreviewHeight
			// 
			this.lPreviewHeight.AutoSize = true;
			this.lPreviewHeight.Location = new System.Drawing.Point(12, 81);
			this.lPreviewHeight.Name = "lPreviewHeight";
			this.lPreviewHeight.Size = new System.Drawing.Size(83, 14);
			this.lPreviewHeight.TabIndex = 3;
			this.lPreviewHeight.Text = "Preview Height:";
			// 
			// lPreviewMaxLength
			// 
			this.lPreviewMaxLength.AutoSize = true;
			this.lPreviewMaxLength.Location = new System.Drawing.Point(12, 108);
			this.lPreviewMaxLength.Name = "lPreviewMaxLength";
			this.lPreviewMaxLength.Size = new System.Drawing.Size(109, 14);
			this.lPreviewMaxLength.TabIndex = 3;
			this.lPreviewMaxLength.Text = "Preview Max Length:";
			// 
			// chbShowPreview
			// 
			this.chbShowPreview.Location = new System.Drawing.Point(12, 28);
			this.chbShowPreview.Name = "chbShowPreview";
			this.chbShowPreview.Size = new System.Drawing.Size(144, 16);
			this.chbShowPreview.TabIndex = 0;
			this.chbShowPreview.Text = "Show Preview Section";
			this.chbShowPreview.CheckedChanged += new System.EventHandler(this.chbShowPreview_CheckedChanged);
			// 
			// bvlPreviewSettings
			// 
			this.bvlPreviewSettings.Caption = "Preview Settings";
			this.bvlPreviewSettings.Location = new System.Drawing.Point(6, 6);
			this.bvlPreviewSettings.Name = "bvlPreviewSettings";
			this.bvlPreviewSettings.Size = new System.Drawing.Size(294, 16);
			this.bvlPreviewSettings.TabIndex = 10;
			// 
			// PreviewSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "PreviewSettingsEditorFrame";
			this.Size = new System.Drawing.Size(549, 348);
			this.Load += new System.EventHandler(this.PreviewSettingsEditorFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udPreviewMaxLength)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The as-cast yields null when the editing object's designer does not implement
		/// ISupportDataBindingsFrame.
		/// </summary>
		protected virtual ISupportDataBindingsFrame DataBindingsComponent { get { return InitInfo.EditingObjectDesigner as ISupportDataBindingsFrame; } }

		protected override void FillBuffer() {
			base.FillBuffer();
			this.bufferShowPreview = this.GridControl.AppearanceOptions.ShowPreview;
			this.bufferPreviewHeight = this.GridControl.PreviewHeight;
			this.bufferPreviewMaxLength = this.GridControl.PreviewMaxLength;
			this.bufferPreviewField = this.GridControl.PreviewField;
			this.bufferShowEmpty = this.GridControl.LayoutOptions.ShowEmptyPreview;
		}
		/// <summary>
		/// The base flush runs first, then each buffered value overwrites the live grid property.
		/// </summary>
		protected override void FlushBuffer() {
			base.FlushBuffer();
			this.GridControl.AppearanceOptions.ShowPreview = this.bufferShowPreview;
			this.GridControl.PreviewHeight = this.bufferPreviewHeight;
			this.GridControl.PreviewMaxLength = this.bufferPreviewMaxLength;
			this.GridControl.PreviewField = this.bufferPreviewField;
			this.GridControl.LayoutOptions.ShowEmptyPreview = this.bufferShowEmpty;
		}
		/// <summary>
		/// Setting control values here may raise their change handlers and write back to the grid;
		/// only the preview field handler checks isInitializingUIControls.
		/// </summary>
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			chbShowPreview.Checked = GridControl.AppearanceOptions.ShowPreview;
			tbPreviewHeight.Text = GridControl.PreviewHeight.ToString();
			udPreviewMaxLength.Value = GridControl.PreviewMaxLength;
			cbPreviewField.Text = GridControl.PreviewField;
			chbShowEmpty.Checked = GridControl.LayoutOptions.ShowEmptyPreview;
		}

		private int ConvertUnitToInt(System.Web.UI.WebControls.Unit unit) {
			return Convert.ToInt32(unit.Value);
		}
		private int ConvertUnitToInt(string unitStringValue) {
			return ConvertUnitToInt(new System.Web.UI.WebControls.Unit(unitStringValue));
		}

		private ASPxGrid GridControl { get { return InitInfo.EditingObject as ASPxGrid; } }

		private void PreviewSettingsEditorFrame_Load(object sender, System.EventArgs e) {
			FillPreviewFieldComboBox();
		}
		/// <summary>
		/// Clearing first keeps repeated loads from duplicating entries.
		/// </summary>
		private void FillPreviewFieldComboBox() {
			cbPreviewField.Items.Clear();
			string[] fieldNames = DesignUtils.GetStandardValues(InitInfo, InitInfo.EditingObject, "PreviewField");
			for(int i = 0; i < fieldNames.Length; i++)
				cbPreviewField.Items.Add(fieldNames[i]);
		}

		private void OnShowPreviewChanged(bool value) {
			if(bufferShowPreview != value)
				EnableSaveButton(true);
			GridControl.AppearanceOptions.ShowPreview = value;
			NotifyPropertyChanged();
		}
		/// <summary>
		/// Invalidate and Update repaint the checkbox at once, before the grid is updated.
		/// </summary>
		private void chbShowPreview_CheckedChanged(object sender, System.EventArgs e) {
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			OnShowPreviewChanged((sender as CheckBox).Checked);
		}
		/// <summary>
		/// The save check compares text, so typing "20" against a buffer that prints as "20px"
		/// enables saving, even though both parse to the same height.
		/// </summary>
		private void OnPreviewHeightChanged(string value) {
			System.Web.UI.WebControls.Unit height;
			try {
				height = new System.Web.UI.WebControls.Unit(value);
			} catch(FormatException) {
				tbPreviewHeight.Text = GridControl.PreviewHeight.ToString();
				return;
			}
			if(bufferPreviewHeight.ToString() != value)
				EnableSaveButton(true);
			GridControl.PreviewHeight = height;
			NotifyPropertyChanged();
		}
		private void tbPreviewHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			OnPreviewHeightChanged((sender as Control).Text);
		}
		private void tbPreviewHeight_KeyPress(object sender, KeyPressEventArgs e) {
			// Enter commits the height at once, and marking the key handled stops the text box
			// from processing it further.
			if(e.KeyChar == '\r') {
				OnPreviewHeightChanged((sender as Control).Text);
				e.Handled = true;
			}
		}
		private void OnPreviewMaxLengthChanged(decimal value) {
			// The spinner's range of 0 to 65536 keeps this conversion within int.
			int newValue = decimal.ToInt32(value);
			if(bufferPreviewMaxLength != newValue)
				EnableSaveButton(true);
			GridControl.PreviewMaxLength = newValue;
			NotifyPropertyChanged();
		}
		private void udPreviewMaxLength_ValueChanged(object sender, System.EventArgs e) {
			OnPreviewMaxLengthChanged((sender as NumericUpDown).Value);
		}
		/// <summary>
		/// Validating repeats the ValueChanged call, so the grid may be set twice with the same
		/// value.
		/// </summary>
		private void udPreviewMaxLength_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			OnPreviewMaxLengthChanged((sender as NumericUpDown).Value);
		}
		private void OnPreviewFieldChanged(string value) {
			if(bufferPreviewField != value)
				EnableSaveButton(true);
			// While the controls are being initialized, the grid is left untouched, though saving
			// can still be enabled.
			if(!isInitializingUIControls) {
				GridControl.PreviewField = value;
				NotifyPropertyChanged();
			}
		}
		private void cbPreviewField_TextChanged(object sender, System.EventArgs e) {
			OnPreviewFieldChanged((sender as Control).Text);
		}
		private void chbShowEmpty_CheckedChanged(object sender, System.EventArgs e) {
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			GridControl.LayoutOptions.ShowEmptyPreview = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			// Unlike the other handlers, this one enables saving on every change without comparing
			// against bufferShowEmpty.
			EnableSaveButton(true);
		}
	}
}
