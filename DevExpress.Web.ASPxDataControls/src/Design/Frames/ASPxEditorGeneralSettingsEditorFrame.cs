/*
 * Adds read-only, text, width and height editors under a General caption above the inherited
 * controls. This layout code runs after the base constructor's, so it shifts inherited controls
 * down (Visible moves from y 30 to 93) and adds the new controls to the same right panel.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing.Design;


using DevExpress.Web.ASPxDataControls.Design.UIControls;
#endregion

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Each constructor in the chain runs its own layout code after its base's, so a subclass can
	/// move, renumber or hide any control placed here.
	/// </summary>
	public class ASPxEditorGeneralSettingsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.GeneralSettingsEditorFrame {
		protected System.Windows.Forms.CheckBox chbReadOnly;
		protected System.Windows.Forms.Label lText;
		protected System.Windows.Forms.TextBox tbText;
		protected System.Windows.Forms.Label lHeight;
		protected System.Windows.Forms.TextBox tbHeight;
		protected System.Windows.Forms.TextBox tbWidth;
		protected System.Windows.Forms.Label lWidth;
		protected Bevel bvlGeneral;
		
		private System.ComponentModel.IContainer components = null;

		public ASPxEditorGeneralSettingsEditorFrame()
			: base() {	
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Moves every inherited Main control 63 pixels down (Enabled 57 to 120, Main caption 6 to
		/// 69) to free the top rows, and renumbers tab stops so focus runs read-only 0, text 1,
		/// Visible 2, tab index 3, Enabled 4, tooltip 5, view state 6, width 7, height 8.
		/// </summary>
		private void InitializeComponent() {
			this.chbReadOnly = new System.Windows.Forms.CheckBox();
			this.lText = new System.Windows.Forms.Label();
			this.tbText = new System.Windows.Forms.TextBox();
			this.lHeight = new System.Windows.Forms.Label();
			this.tbHeight = new System.Windows.Forms.TextBox();
			this.tbWidth = new System.Windows.Forms.TextBox();
			this.lWidth = new System.Windows.Forms.Label();
			this.bvlGeneral = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// chbVisible
			// 
			this.chbVisible.Location = new System.Drawing.Point(12, 93);
			this.chbVisible.Size = new System.Drawing.Size(66, 20);
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(12, 120);
			this.chbEnabled.Size = new System.Drawing.Size(66, 20);
			this.chbEnabled.TabIndex = 4;
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(12, 147);
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(183, 120);
			this.tbToolTip.Size = new System.Drawing.Size(156, 21);
			this.tbToolTip.TabIndex = 5;
			this.tbToolTip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbToolTip.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lToolTip
			// 
			this.lToolTip.Location = new System.Drawing.Point(123, 123);
			// 
			// lTabIndex
			// 
			this.lTabIndex.Location = new System.Drawing.Point(123, 96);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(183, 93);
			this.udTabIndex.Size = new System.Drawing.Size(156, 21);
			this.udTabIndex.TabIndex = 3;
			// 
			// bvlMain
			// 
			this.bvlMain.Location = new System.Drawing.Point(6, 69);
			this.bvlMain.Size = new System.Drawing.Size(363, 16);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 364);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 364);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lWidth,
																					this.lText,
																					this.lHeight,
																					this.bvlGeneral,
																					this.tbHeight,
																					this.tbWidth,
																					this.tbText,
																					this.chbReadOnly});
			this.pnlRight.Size = new System.Drawing.Size(629, 364);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(632, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(632, 384);
			// 
			// chbReadOnly
			// 
			this.chbReadOnly.Location = new System.Drawing.Point(12, 30);
			this.chbReadOnly.Name = "chbReadOnly";
			this.chbReadOnly.Size = new System.Drawing.Size(72, 20);
			this.chbReadOnly.TabIndex = 0;
			this.chbReadOnly.Text = "ReadOnly";
			this.chbReadOnly.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// lText
			// 
			this.lText.AutoSize = true;
			this.lText.Location = new System.Drawing.Point(84, 33);
			this.lText.Name = "lText";
			this.lText.Size = new System.Drawing.Size(30, 14);
			this.lText.TabIndex = 14;
			this.lText.Text = "Text:";
			this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(114, 30);
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(210, 21);
			this.tbText.TabIndex = 1;
			this.tbText.Text = "";
			this.tbText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbText.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lHeight
			// 
			this.lHeight.AutoSize = true;
			this.lHeight.Location = new System.Drawing.Point(243, 151);
			this.lHeight.Name = "lHeight";
			this.lHeight.Size = new System.Drawing.Size(41, 14);
			this.lHeight.TabIndex = 137;
			this.lHeight.Text = "Height:";
			this.lHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(291, 147);
			this.tbHeight.Name = "tbHeight";
			this.tbHeight.Size = new System.Drawing.Size(48, 21);
			this.tbHeight.TabIndex = 8;
			this.tbHeight.Text = "";
			this.tbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(183, 147);
			this.tbWidth.Name = "tbWidth";
			this.tbWidth.Size = new System.Drawing.Size(48, 21);
			this.tbWidth.TabIndex = 7;
			this.tbWidth.Text = "";
			this.tbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lWidth
			// 
			this.lWidth.AutoSize = true;
			this.lWidth.Location = new System.Drawing.Point(123, 151);
			this.lWidth.Name = "lWidth";
			this.lWidth.Size = new System.Drawing.Size(37, 14);
			this.lWidth.TabIndex = 138;
			this.lWidth.Text = "Width:";
			this.lWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Caption = "General";
			this.bvlGeneral.Location = new System.Drawing.Point(6, 6);
			this.bvlGeneral.Name = "bvlGeneral";
			this.bvlGeneral.Size = new System.Drawing.Size(348, 16);
			this.bvlGeneral.TabIndex = 139;
			// 
			// ASPxEditorGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxEditorGeneralSettingsEditorFrame";
			this.Size = new System.Drawing.Size(632, 408);
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override void InitCollaborationManager() {
			// Calling the base first keeps its five property pairs, so this frame binds nine in
			// all.
			base.InitCollaborationManager();
			// The read-only box reports through the same OnCheckedChanged handler as the inherited
			// check boxes.
			AddCollaborator(chbReadOnly, "ReadOnly");
			AddCollaborator(tbText, "Text");
			
			AddCollaborator(tbWidth, "Width");
			AddCollaborator(tbHeight, "Height");
		}
	}
}
