/*
 * Builds a check box settings page on the shared editor page: InitializeComponent moves the
 * inherited controls lower and adds a caption alignment drop-down, which InitCollaborationManager
 * fills and registers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Builds on the editor page and moves its inherited text, width, height and general bevel
	/// controls, along with the shared tab index and tool tip controls.
	/// </summary>
	public class ASPxCheckBoxGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private System.Windows.Forms.Label lTextAlign;
		private System.Windows.Forms.ComboBox cbTextAlign;
		/// <summary>
		/// Left null, since InitializeComponent adds nothing to it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ASPxCheckBoxGeneralSettingsEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region The Designer bootstrap stuff...
		/// <summary>
		/// Gives the new drop-down TabIndex 2 and the inherited controls 3 to 7, so focus reaches
		/// TextAlign before the Visible, tab index, Enabled, tool tip and ViewState fields.
		/// </summary>
		private void InitializeComponent() {
			this.lTextAlign = new System.Windows.Forms.Label();
			this.cbTextAlign = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbText
			// 
			this.tbText.Size = new System.Drawing.Size(168, 21);
			// 
			// lHeight
			// 
			this.lHeight.Location = new System.Drawing.Point(237, 153);
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(279, 150);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(183, 150);
			// 
			// lWidth
			// 
			this.lWidth.Location = new System.Drawing.Point(123, 153);
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(513, 16);
			// 
			// chbVisible
			// 
			this.chbVisible.Location = new System.Drawing.Point(12, 96);
			this.chbVisible.TabIndex = 3;
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(12, 123);
			this.chbEnabled.TabIndex = 5;
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(12, 150);
			this.chbViewState.TabIndex = 7;
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(183, 123);
			this.tbToolTip.Size = new System.Drawing.Size(144, 21);
			this.tbToolTip.TabIndex = 6;
			// 
			// lToolTip
			// 
			this.lToolTip.Location = new System.Drawing.Point(123, 126);
			// 
			// lTabIndex
			// 
			this.lTabIndex.Location = new System.Drawing.Point(123, 99);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(183, 96);
			this.udTabIndex.Size = new System.Drawing.Size(144, 21);
			this.udTabIndex.TabIndex = 4;
			// 
			// bvlMain
			// 
			this.bvlMain.Location = new System.Drawing.Point(6, 72);
			this.bvlMain.Size = new System.Drawing.Size(354, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lTextAlign,
																				   this.cbTextAlign});
			// 
			// lTextAlign
			// 
			this.lTextAlign.AutoSize = true;
			this.lTextAlign.Location = new System.Drawing.Point(294, 34);
			this.lTextAlign.Name = "lTextAlign";
			this.lTextAlign.Size = new System.Drawing.Size(55, 13);
			this.lTextAlign.TabIndex = 86;
			this.lTextAlign.Text = "TextAlign:";
			this.lTextAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbTextAlign
			// 
			this.cbTextAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTextAlign.Location = new System.Drawing.Point(351, 30);
			this.cbTextAlign.Name = "cbTextAlign";
			this.cbTextAlign.Size = new System.Drawing.Size(136, 21);
			this.cbTextAlign.TabIndex = 2;
			this.cbTextAlign.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
			// 
			// ASPxCheckBoxGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxCheckBoxGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void InitCollaborationManager() {
			// Runs first, so the inherited editors are registered before TextAlign is filled and
			// added.
			base.InitCollaborationManager();
			// The list is filled from the TextAlign enum before registration, and the DropDownList
			// style limits the choice to those values.
			FillComboBoxFromEnum(cbTextAlign, typeof(System.Web.UI.WebControls.TextAlign));
			AddCollaborator(cbTextAlign, "TextAlign");
		}
	}
}
