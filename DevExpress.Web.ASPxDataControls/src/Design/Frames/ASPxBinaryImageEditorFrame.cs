/*
 * Binary image variant: hides the URL picker, its label and the General caption, and returns the
 * Main group to the base rows at y 30, 57 and 84. Width and height move up to y 84, beside the
 * view-state box.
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
	/// <summary>
	/// Inherits the image frame's pairing and service-provider setup unchanged, so the hidden URL
	/// picker is still bound to ImageURL and still listed as needing a service provider.
	/// </summary>
	public class ASPxBinaryImageEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxImageGeneralSettingsEditorFrame { 
		private System.ComponentModel.IContainer components = null;

		public ASPxBinaryImageEditorFrame(): base(){	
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
		/// Sets positions only, so the read-only box and text editors that the image frame hid stay
		/// hidden; every control it touches already exists once the base constructors have run.
		/// </summary>
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// lImageURL
			// 
			this.lImageURL.Location = new System.Drawing.Point(128, 208);
			this.lImageURL.Visible = false;
			// 
			// upImageUrl
			// 
			this.upImageUrl.Location = new System.Drawing.Point(45, 315);
			this.upImageUrl.Visible = false;
			this.upImageUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.upImageUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// chbReadOnly
			// 
			this.chbReadOnly.Location = new System.Drawing.Point(189, 273);
			// 
			// lHeight
			// 
			this.lHeight.Location = new System.Drawing.Point(243, 87);
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(291, 84);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(183, 84);
			// 
			// lWidth
			// 
			this.lWidth.Location = new System.Drawing.Point(123, 87);
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Location = new System.Drawing.Point(39, 291);
			this.bvlGeneral.Visible = false;
			// 
			// chbVisible
			// 
			this.chbVisible.Location = new System.Drawing.Point(12, 30);
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(12, 57);
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(12, 84);
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(183, 57);
			// 
			// lToolTip
			// 
			this.lToolTip.Location = new System.Drawing.Point(123, 60);
			// 
			// lTabIndex
			// 
			this.lTabIndex.Location = new System.Drawing.Point(123, 33);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(183, 30);
			// 
			// bvlMain
			// 
			this.bvlMain.Location = new System.Drawing.Point(6, 6);
			// 
			// ASPxBinaryImageEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxBinaryImageEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
