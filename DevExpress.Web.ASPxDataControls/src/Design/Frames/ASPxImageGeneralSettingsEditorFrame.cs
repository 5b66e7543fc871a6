/*
 * Image variant: hides the inherited read-only and text editors, puts an image URL picker in their
 * row and widens both captions to 555 pixels. The hidden editors keep their inherited property
 * pairs, and the picker adds ImageURL.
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
	public class ASPxImageGeneralSettingsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxEditorGeneralSettingsEditorFrame {
		/// <summary>
		/// Protected so the binary image frame can move and hide it.
		/// </summary>
		protected UrlPicker upImageUrl;
		protected System.Windows.Forms.Label lImageURL;
		
		private System.ComponentModel.IContainer components = null;

		public ASPxImageGeneralSettingsEditorFrame()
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
		/// The picker spans x 72 to 456 in the row at y 30 that the read-only box and text editor
		/// held; those stay in the panel, hidden and moved lower, to y 216 and 297.
		/// </summary>
		private void InitializeComponent() {
			this.lImageURL = new System.Windows.Forms.Label();
			this.upImageUrl = new DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// chbReadOnly
			// 
			this.chbReadOnly.Location = new System.Drawing.Point(177, 297);
			this.chbReadOnly.Visible = false;
			// 
			// lText
			// 
			this.lText.Location = new System.Drawing.Point(144, 216);
			this.lText.Visible = false;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(176, 216);
			this.tbText.Visible = false;
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Size = new System.Drawing.Size(555, 16);
			// 
			// bvlMain
			// 
			this.bvlMain.Size = new System.Drawing.Size(555, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.upImageUrl,
																					this.lImageURL});
			// 
			// lImageURL
			// 
			this.lImageURL.AutoSize = true;
			this.lImageURL.Location = new System.Drawing.Point(12, 33);
			this.lImageURL.Name = "lImageURL";
			this.lImageURL.Size = new System.Drawing.Size(60, 14);
			this.lImageURL.TabIndex = 16;
			this.lImageURL.Text = "ImageURL:";
			this.lImageURL.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// upImageUrl
			// 
			this.upImageUrl.Location = new System.Drawing.Point(72, 30);
			this.upImageUrl.Name = "upImageUrl";
			this.upImageUrl.ServiceProvider = null;
			this.upImageUrl.Size = new System.Drawing.Size(384, 20);
			this.upImageUrl.TabIndex = 139;
			this.upImageUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.upImageUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// ASPxImageGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxImageGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Calling the base first keeps the nine inherited pairs, including those of the hidden
		/// editors, so with ImageURL this frame binds ten.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			AddCollaborator(upImageUrl, "ImageURL");
		}

		/// <summary>
		/// The layout code leaves the picker's ServiceProvider null, and this call adds the picker
		/// to the base's list of controls that need one.
		/// </summary>
		protected override void InitServiceProviderRequirers() {
			AddServiceProviderRequirer(upImageUrl);
		}
	}
}
