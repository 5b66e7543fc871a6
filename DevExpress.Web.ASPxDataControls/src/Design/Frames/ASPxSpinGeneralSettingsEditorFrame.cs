/*
 * Adds a numeric "Number" setting to the shared general-settings editor for a spin editor. The
 * inherited text label and text box are hidden. Changes to the up-down control go to the inherited
 * value-change handler.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class ASPxSpinGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private System.Windows.Forms.Label lNumber;
	private System.Windows.Forms.NumericUpDown udNumber;
	  private System.ComponentModel.IContainer components = null;


		public ASPxSpinGeneralSettingsEditorFrame() {
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lNumber = new System.Windows.Forms.Label();
			this.udNumber = new System.Windows.Forms.NumericUpDown();
			((ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((ISupportInitialize)(this.udNumber)).BeginInit();
			this.SuspendLayout();
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(224, 200);
			this.lText.Visible = false;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(288, 200);
			this.tbText.Visible = false;
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(363, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.udNumber,
			this.lNumber});
			// 
			// lNumber
			// 
			this.lNumber.Location = new System.Drawing.Point(90, 29);
			this.lNumber.Name = "lNumber";
			this.lNumber.Size = new System.Drawing.Size(48, 23);
			this.lNumber.TabIndex = 16;
			this.lNumber.Text = "Number:";
			this.lNumber.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// udNumber
			// 
			this.udNumber.Location = new System.Drawing.Point(138, 30);
			this.udNumber.Maximum = new System.Decimal(new int[] {
			100000000,
			0,
			0,
			0});
			this.udNumber.Minimum = new System.Decimal(new int[] {
			10000000,
			0,
			0,
			-2147483648});
			this.udNumber.Name = "udNumber";
			this.udNumber.Size = new System.Drawing.Size(136, 21);
			this.udNumber.TabIndex = 1;
			this.udNumber.ValueChanged += new System.EventHandler(this.OnUpDownControlValueChanged);
			// 
			// ASPxSpinGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "ASPxSpinGeneralSettingsEditorFrame";
			((ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((ISupportInitialize)(this.udNumber)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			// The base registrations run first, then the up-down control is added under the key
			// "Number".
			AddCollaborator(udNumber, "Number");
		}
	}
}
