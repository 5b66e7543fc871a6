/*
 * Button editor variant: moves the text label and box 9 pixels right and renumbers the tab stops.
 * Focus then runs read-only 0, text 2, Visible 3, tab index 4, Enabled 5, tooltip 6, view state 7,
 * width 8, height 9.
 */
#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Web.UI.WebControls;
using System.Drawing.Design;

using DevExpress.Web.ASPxDataControls.Design.UIControls;
#endregion

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class ASPxButtonEditorGeneralSettingsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxEditorGeneralSettingsEditorFrame {
		
		private System.ComponentModel.IContainer components = null;

		public ASPxButtonEditorGeneralSettingsEditorFrame()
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

		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(93, 33);
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(123, 30);
			this.tbText.TabIndex = 2;
			// 
			// lHeight
			// 
			this.lHeight.Location = new System.Drawing.Point(243, 150);
			// 
			// tbHeight
			// 
			this.tbHeight.TabIndex = 9;
			// 
			// tbWidth
			// 
			this.tbWidth.TabIndex = 8;
			// 
			// lWidth
			// 
			this.lWidth.Location = new System.Drawing.Point(123, 150);
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(486, 16);
			// 
			// chbVisible
			// 
			this.chbVisible.TabIndex = 3;
			// 
			// chbEnabled
			// 
			this.chbEnabled.TabIndex = 5;
			// 
			// chbViewState
			// 
			this.chbViewState.TabIndex = 7;
			// 
			// tbToolTip
			// 
			this.tbToolTip.TabIndex = 6;
			// 
			// udTabIndex
			// 
			this.udTabIndex.TabIndex = 4;
			// 
			// ASPxButtonEditorGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxButtonEditorGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Adds no pairs of its own, so the nine inherited bindings apply unchanged.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
		}
	}
}
