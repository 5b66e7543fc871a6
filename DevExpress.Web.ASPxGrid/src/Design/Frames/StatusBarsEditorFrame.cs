/*
 * Adapts the button bars editor to a grid's status bars. It names StatusBars as the collection
 * property to edit and sets the list caption to Status Bars on load. All other behavior comes from
 * the base frame.
 */
using System;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class StatusBarsEditorFrame : ButtonBarsEditorFrame {
		private System.ComponentModel.IContainer components = null;
		
		public StatusBarsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "StatusBarsEditorFrame";
			this.Load += new System.EventHandler(this.StatusBarsEditorFrame_Load);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		protected override string GetCollectionPropertyName() {
			return "StatusBars";
		}

		private void StatusBarsEditorFrame_Load(object sender, System.EventArgs e) {
			ListItemsCaption = "Status Bars";
		}
	}
}
