/*
 * Reuses an editor's general settings page for labels and changes only the layout. The ReadOnly
 * check box is hidden, and the Text label and box move to the first row. No bindings are added, so
 * the page edits only the inherited properties.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System.Drawing;
	using System.Windows.Forms;


	using DevExpress.Web.ASPxDataControls.Design.Frames;

	public class ASPxLabelGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private System.ComponentModel.IContainer components = null;
		public ASPxLabelGeneralSettingsEditorFrame() {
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
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.chbReadOnly.Location = new System.Drawing.Point(212, 278);
			this.chbReadOnly.Visible = false;
			this.lText.Location = new System.Drawing.Point(12, 33);
			this.tbText.Location = new System.Drawing.Point(45, 30);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
			this.Name = "ASPxLabelGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
