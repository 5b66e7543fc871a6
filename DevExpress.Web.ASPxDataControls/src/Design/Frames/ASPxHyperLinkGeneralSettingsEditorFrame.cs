/*
 * Adds a NavigateURL text box to an editor's general settings page for hyperlinks, hides the
 * ReadOnly check box, and moves Text to the first row. The new box uses the base page's key-press
 * and validation handlers, and it is bound to NavigateURL after the inherited bindings.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System.Drawing;
	using System.Windows.Forms;


	using DevExpress.Web.ASPxDataControls.Design.Frames;

	public class ASPxHyperLinkGeneralSettingsEditorFrame : ASPxEditorGeneralSettingsEditorFrame {
		private Label lNavigateURL;
		private TextBox tbNavigateURL;
		private System.ComponentModel.IContainer components = null;
		public ASPxHyperLinkGeneralSettingsEditorFrame() {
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
			this.lNavigateURL = new System.Windows.Forms.Label();
			this.tbNavigateURL = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.chbReadOnly.Location = new System.Drawing.Point(114, 246);
			this.chbReadOnly.Visible = false;
			this.lText.Location = new System.Drawing.Point(12, 33);
			this.tbText.Location = new System.Drawing.Point(45, 30);
			this.tbText.Size = new System.Drawing.Size(144, 21);
			this.tbHeight.Location = new System.Drawing.Point(288, 147);
			this.bvlGeneral.Size = new System.Drawing.Size(516, 16);
			this.chbVisible.TabIndex = 3;
			this.chbEnabled.TabIndex = 5;
			this.chbViewState.TabIndex = 7;
			this.tbToolTip.Size = new System.Drawing.Size(152, 21);
			this.tbToolTip.TabIndex = 6;
			this.udTabIndex.Size = new System.Drawing.Size(152, 21);
			this.udTabIndex.TabIndex = 4;
			this.bvlMain.Size = new System.Drawing.Size(516, 16);
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tbNavigateURL,
            this.lNavigateURL});
			this.lNavigateURL.AutoSize = true;
			this.lNavigateURL.Location = new System.Drawing.Point(204, 33);
			this.lNavigateURL.Name = "lNavigateURL";
			this.lNavigateURL.Size = new System.Drawing.Size(72, 14);
			this.lNavigateURL.TabIndex = 16;
			this.lNavigateURL.Text = "NavigateURL:";
			this.lNavigateURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tbNavigateURL.Location = new System.Drawing.Point(279, 30);
			this.tbNavigateURL.Name = "tbNavigateURL";
			this.tbNavigateURL.Size = new System.Drawing.Size(136, 21);
			this.tbNavigateURL.TabIndex = 2;
			this.tbNavigateURL.Text = "";
			this.tbNavigateURL.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbNavigateURL.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
			this.Name = "ASPxHyperLinkGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			// The box is bound under "NavigateURL", so its text goes to the property of that name.
			AddCollaborator(tbNavigateURL, "NavigateURL");
		}
	}
}
