/*
 * Extends the general settings page for list editors with a SelectedIndex spin box and hides the
 * inherited Text label and box. The spin box is registered as a collaborator after the base
 * registrations.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class ListEditorsGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private System.Windows.Forms.Label lSelectedIndex;
		private System.Windows.Forms.NumericUpDown udSelectedIndex;

		private System.ComponentModel.IContainer components = null;

		public ListEditorsGeneralSettingsEditorFrame()
			: base() {
			InitializeComponent();
		}//CTOR

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}//Dispose

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lSelectedIndex = new System.Windows.Forms.Label();
			this.udSelectedIndex = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udSelectedIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(192, 216);
			this.lText.Visible = false;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(256, 216);
			this.tbText.Visible = false;
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(287, 147);
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(363, 16);
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(12, 147);
			this.chbEnabled.TabIndex = 6;
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(12, 120);
			this.chbViewState.TabIndex = 4;
			// 
			// tbToolTip
			// 
			this.tbToolTip.Size = new System.Drawing.Size(152, 21);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Size = new System.Drawing.Size(152, 21);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {this.udSelectedIndex,
																				   this.lSelectedIndex});
			// 
			// lSelectedIndex
			// 
			this.lSelectedIndex.Location = new System.Drawing.Point(87, 32);
			this.lSelectedIndex.Name = "lSelectedIndex";
			this.lSelectedIndex.Size = new System.Drawing.Size(80, 16);
			this.lSelectedIndex.TabIndex = 16;
			this.lSelectedIndex.Text = "SelectedIndex:";
			this.lSelectedIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// udSelectedIndex
			// 
			this.udSelectedIndex.Location = new System.Drawing.Point(168, 30);
			this.udSelectedIndex.Maximum = new Decimal(new int[] {
																	 1000000,
																	 0,
																	 0,
																	 0});
			this.udSelectedIndex.Minimum = new Decimal(new int[] {
																	 1,
																	 0,
																	 0,
																	 -2147483648});
			this.udSelectedIndex.Name = "udSelectedIndex";
			this.udSelectedIndex.Size = new System.Drawing.Size(136, 21);
			this.udSelectedIndex.TabIndex = 1;
			this.udSelectedIndex.ValueChanged += new EventHandler(this.OnUpDownControlValueChanged);
			// 
			// ListEditorsGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {this.pnlMain,
																		  this.lbCaption});
			this.Name = "ListEditorsGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udSelectedIndex)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion


		/// <summary>
		/// Base registrations run first, then udSelectedIndex is bound to SelectedIndex. Its
		/// ValueChanged goes to OnUpDownControlValueChanged, and the range set in
		/// InitializeComponent runs from -1 to 1000000.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			AddCollaborator(udSelectedIndex, "SelectedIndex");
		}//InitCollaborationManager
	}//ListEditorsGeneralSettingsEditorFrame
}
