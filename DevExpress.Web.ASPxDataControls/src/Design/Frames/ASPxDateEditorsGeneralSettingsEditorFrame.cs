/*
 * Extends an editor's general settings page for date editors with two date pickers, one for
 * SelectedDate and one for VisibleDate. It also hides and disables the inherited Text box and
 * moves the Enabled and ViewState check boxes. Each picker is bound to its property by name, and
 * both share one change handler.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.Drawing;
	using System.Windows.Forms;


	using DevExpress.Web.ASPxDataControls.Design.Frames;

	public class ASPxDateEditorsGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private DateTimePicker dtpSelectedDate;
		private DateTimePicker dtpVisibleDate;
		private Label lVisibleDate;
		private Label lSelectedDate;
		private System.ComponentModel.IContainer components = null;
		public ASPxDateEditorsGeneralSettingsEditorFrame() {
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
			this.dtpSelectedDate = new System.Windows.Forms.DateTimePicker();
			this.dtpVisibleDate = new System.Windows.Forms.DateTimePicker();
			this.lVisibleDate = new System.Windows.Forms.Label();
			this.lSelectedDate = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.lText.Enabled = false;
			this.lText.Location = new System.Drawing.Point(152, 248);
			this.lText.Visible = false;
			this.tbText.Enabled = false;
			this.tbText.Location = new System.Drawing.Point(208, 248);
			this.tbText.Visible = false;
			this.chbEnabled.Location = new System.Drawing.Point(12, 147);
			this.chbEnabled.TabIndex = 6;
			this.chbViewState.Location = new System.Drawing.Point(12, 120);
			this.chbViewState.TabIndex = 4;
			this.lTabIndex.Location = new System.Drawing.Point(123, 99);
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.lVisibleDate,
            this.dtpSelectedDate,
            this.dtpVisibleDate,
            this.lSelectedDate});
			this.dtpSelectedDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpSelectedDate.Location = new System.Drawing.Point(159, 30);
			this.dtpSelectedDate.Name = "dtpSelectedDate";
			this.dtpSelectedDate.Size = new System.Drawing.Size(132, 21);
			this.dtpSelectedDate.TabIndex = 1;
			this.dtpSelectedDate.ValueChanged += new System.EventHandler(this.dtpSelectedDate_ValueChanged);
			this.dtpVisibleDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpVisibleDate.Location = new System.Drawing.Point(363, 30);
			this.dtpVisibleDate.Name = "dtpVisibleDate";
			this.dtpVisibleDate.Size = new System.Drawing.Size(136, 21);
			this.dtpVisibleDate.TabIndex = 1;
			this.dtpVisibleDate.ValueChanged += new System.EventHandler(this.dtpSelectedDate_ValueChanged);
			this.lVisibleDate.AutoSize = true;
			this.lVisibleDate.Location = new System.Drawing.Point(300, 33);
			this.lVisibleDate.Name = "lVisibleDate";
			this.lVisibleDate.Size = new System.Drawing.Size(63, 14);
			this.lVisibleDate.TabIndex = 14;
			this.lVisibleDate.Text = "VisibleDate:";
			this.lVisibleDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lSelectedDate.AutoSize = true;
			this.lSelectedDate.Location = new System.Drawing.Point(84, 33);
			this.lSelectedDate.Name = "lSelectedDate";
			this.lSelectedDate.Size = new System.Drawing.Size(74, 14);
			this.lSelectedDate.TabIndex = 14;
			this.lSelectedDate.Text = "SelectedDate:";
			this.lSelectedDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
			this.Name = "ASPxDateEditorsGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Keeps the inherited bindings first, then pairs each picker with the property of that
		/// name.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			AddCollaborator(dtpSelectedDate, "SelectedDate");
			AddCollaborator(dtpVisibleDate, "VisibleDate");
		}
		/// <summary>
		/// Wired to ValueChanged on both pickers, so changing either date sends data to the edited
		/// object and enables Save.
		/// </summary>
		private void dtpSelectedDate_ValueChanged(object sender, EventArgs e) {
			SendDataToEditingObject();
			EnableSaveButton(true);
		}
	}
}
