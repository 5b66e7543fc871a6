/*
 * Lays out a button settings page: it moves the inherited tab index and tool tip controls and adds
 * text, width and height boxes, an auto-postback check box and three image URL pickers.
 * InitCollaborationManager ties each added control to the property name it edits, after the base
 * registers the inherited ones. Text boxes and pickers share the inherited KeyPress and Validating
 * handlers, while the check box uses OnCheckedChanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.UIControls;
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Inherits its Visible, Enabled, ViewState, tab index and tool tip controls and the pnlRight
	/// and pnlMain panels. InitializeComponent moves and renumbers these controls rather than
	/// creating them, so they must already exist when the constructor body runs.
	/// </summary>
	public class ASPxButtonGeneralSettingsEditorFrame : GeneralSettingsEditorFrame {
		private System.Windows.Forms.CheckBox cbAutoPostBack;
		private System.Windows.Forms.Label lImageHotTrackUrl;
		private System.Windows.Forms.Label lImagePressedUrl;
		/// <summary>
		/// Label for upImageUrl, on the same row as that picker, even though its name lacks the l
		/// prefix the other labels use.
		/// </summary>
		private System.Windows.Forms.Label ImageUrl;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker upImageHotTrackUrl;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker upImagePressedUrl;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker upImageUrl;
		/// <summary>
		/// The text, width and height boxes and their labels are protected, so subclasses can move
		/// or resize them in their own layout code.
		/// </summary>
		protected System.Windows.Forms.TextBox tbHeight;
		protected System.Windows.Forms.TextBox tbWidth;
		protected System.Windows.Forms.Label lWidth;
		protected System.Windows.Forms.Label lHeight;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlImageUrls;
		protected System.Windows.Forms.TextBox tbText;
		protected System.Windows.Forms.Label lText;
		/// <summary>
		/// InitializeComponent never assigns it, so it stays null and Dispose only forwards to the
		/// base.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ASPxButtonGeneralSettingsEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region The Designer bootstrap stuff...
		/// <summary>
		/// Tab indexes rise by ten from Visible at 0 to AutoPostBack at 80, with the pickers at 90
		/// to 92, so focus alternates between inherited and new fields row by row.
		/// </summary>
		private void InitializeComponent() {
			this.cbAutoPostBack = new System.Windows.Forms.CheckBox();
			this.lImageHotTrackUrl = new System.Windows.Forms.Label();
			this.lImagePressedUrl = new System.Windows.Forms.Label();
			this.ImageUrl = new System.Windows.Forms.Label();
			this.upImageHotTrackUrl = new DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker();
			this.upImagePressedUrl = new DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker();
			this.upImageUrl = new DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker();
			this.tbHeight = new System.Windows.Forms.TextBox();
			this.tbWidth = new System.Windows.Forms.TextBox();
			this.lWidth = new System.Windows.Forms.Label();
			this.lHeight = new System.Windows.Forms.Label();
			this.bvlImageUrls = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.tbText = new System.Windows.Forms.TextBox();
			this.lText = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// chbVisible
			// 
			this.chbVisible.TabIndex = 0;
			// 
			// chbEnabled
			// 
			this.chbEnabled.TabIndex = 30;
			// 
			// chbViewState
			// 
			this.chbViewState.TabIndex = 60;
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(372, 57);
			this.tbToolTip.TabIndex = 50;
			// 
			// lToolTip
			// 
			this.lToolTip.Location = new System.Drawing.Point(312, 60);
			// 
			// lTabIndex
			// 
			this.lTabIndex.Location = new System.Drawing.Point(312, 33);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(372, 30);
			this.udTabIndex.TabIndex = 20;
			// 
			// bvlMain
			// 
			this.bvlMain.Size = new System.Drawing.Size(558, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.bvlImageUrls,
																					this.tbHeight,
																					this.tbWidth,
																					this.lWidth,
																					this.lHeight,
																					this.upImageHotTrackUrl,
																					this.lImageHotTrackUrl,
																					this.cbAutoPostBack,
																					this.lImagePressedUrl,
																					this.ImageUrl,
																					this.upImagePressedUrl,
																					this.upImageUrl,
																					this.tbText,
																					this.lText});
			// 
			// cbAutoPostBack
			// 
			this.cbAutoPostBack.Location = new System.Drawing.Point(12, 109);
			this.cbAutoPostBack.Name = "cbAutoPostBack";
			this.cbAutoPostBack.TabIndex = 80;
			this.cbAutoPostBack.Text = "AutoPostBack";
			this.cbAutoPostBack.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// lImageHotTrackUrl
			// 
			this.lImageHotTrackUrl.AutoSize = true;
			this.lImageHotTrackUrl.Location = new System.Drawing.Point(12, 180);
			this.lImageHotTrackUrl.Name = "lImageHotTrackUrl";
			this.lImageHotTrackUrl.Size = new System.Drawing.Size(99, 14);
			this.lImageHotTrackUrl.TabIndex = 14;
			this.lImageHotTrackUrl.Text = "ImageHotTrackUrl:";
			this.lImageHotTrackUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lImagePressedUrl
			// 
			this.lImagePressedUrl.AutoSize = true;
			this.lImagePressedUrl.Location = new System.Drawing.Point(12, 207);
			this.lImagePressedUrl.Name = "lImagePressedUrl";
			this.lImagePressedUrl.Size = new System.Drawing.Size(93, 14);
			this.lImagePressedUrl.TabIndex = 14;
			this.lImagePressedUrl.Text = "ImagePressedUrl:";
			this.lImagePressedUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ImageUrl
			// 
			this.ImageUrl.AutoSize = true;
			this.ImageUrl.Location = new System.Drawing.Point(12, 234);
			this.ImageUrl.Name = "ImageUrl";
			this.ImageUrl.Size = new System.Drawing.Size(54, 14);
			this.ImageUrl.TabIndex = 14;
			this.ImageUrl.Text = "ImageUrl:";
			this.ImageUrl.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// upImageHotTrackUrl
			// 
			this.upImageHotTrackUrl.Location = new System.Drawing.Point(111, 177);
			this.upImageHotTrackUrl.Name = "upImageHotTrackUrl";
			this.upImageHotTrackUrl.ServiceProvider = null;
			this.upImageHotTrackUrl.Size = new System.Drawing.Size(426, 20);
			this.upImageHotTrackUrl.TabIndex = 90;
			this.upImageHotTrackUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.upImageHotTrackUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// upImagePressedUrl
			// 
			this.upImagePressedUrl.Location = new System.Drawing.Point(111, 204);
			this.upImagePressedUrl.Name = "upImagePressedUrl";
			this.upImagePressedUrl.ServiceProvider = null;
			this.upImagePressedUrl.Size = new System.Drawing.Size(426, 20);
			this.upImagePressedUrl.TabIndex = 91;
			this.upImagePressedUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.upImagePressedUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// upImageUrl
			// 
			this.upImageUrl.Location = new System.Drawing.Point(111, 231);
			this.upImageUrl.Name = "upImageUrl";
			this.upImageUrl.ServiceProvider = null;
			this.upImageUrl.Size = new System.Drawing.Size(426, 20);
			this.upImageUrl.TabIndex = 92;
			this.upImageUrl.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.upImageUrl.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(165, 84);
			this.tbHeight.Name = "tbHeight";
			this.tbHeight.Size = new System.Drawing.Size(132, 21);
			this.tbHeight.TabIndex = 70;
			this.tbHeight.Text = "";
			this.tbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(165, 57);
			this.tbWidth.Name = "tbWidth";
			this.tbWidth.Size = new System.Drawing.Size(132, 21);
			this.tbWidth.TabIndex = 40;
			this.tbWidth.Text = "";
			this.tbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lWidth
			// 
			this.lWidth.AutoSize = true;
			this.lWidth.Location = new System.Drawing.Point(123, 60);
			this.lWidth.Name = "lWidth";
			this.lWidth.Size = new System.Drawing.Size(37, 14);
			this.lWidth.TabIndex = 142;
			this.lWidth.Text = "Width:";
			this.lWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lHeight
			// 
			this.lHeight.AutoSize = true;
			this.lHeight.Location = new System.Drawing.Point(123, 87);
			this.lHeight.Name = "lHeight";
			this.lHeight.Size = new System.Drawing.Size(41, 14);
			this.lHeight.TabIndex = 141;
			this.lHeight.Text = "Height:";
			this.lHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bvlImageUrls
			// 
			this.bvlImageUrls.Caption = "ImageUrls";
			this.bvlImageUrls.Location = new System.Drawing.Point(6, 153);
			this.bvlImageUrls.Name = "bvlImageUrls";
			this.bvlImageUrls.Size = new System.Drawing.Size(561, 16);
			this.bvlImageUrls.TabIndex = 143;
			// 
			// tbText
			// 
			this.tbText.Location = new System.Drawing.Point(165, 30);
			this.tbText.Name = "tbText";
			this.tbText.Size = new System.Drawing.Size(132, 21);
			this.tbText.TabIndex = 10;
			this.tbText.Text = "";
			this.tbText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbText.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lText
			// 
			this.lText.AutoSize = true;
			this.lText.Location = new System.Drawing.Point(123, 33);
			this.lText.Name = "lText";
			this.lText.Size = new System.Drawing.Size(30, 14);
			this.lText.TabIndex = 142;
			this.lText.Text = "Text:";
			this.lText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ASPxButtonGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxButtonGeneralSettingsEditorFrame";
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region CollaborationManager
		protected override void InitCollaborationManager() {
			// Called first, so the inherited controls are registered before the controls this
			// frame adds.
			base.InitCollaborationManager();
			// Each property name is a plain string, so the compiler does not check that it names a
			// real property.
			AddCollaborator(cbAutoPostBack, "AutoPostBack");
			AddCollaborator(upImagePressedUrl, "ImagePressedUrl");
			AddCollaborator(upImageUrl, "ImageUrl");
			AddCollaborator(upImageHotTrackUrl, "ImageHotTrackUrl");
			AddCollaborator(tbWidth, "Width");
			AddCollaborator(tbHeight, "Height");
			AddCollaborator(tbText, "Text");
		}
		#endregion
		#region ServiceProviderRequirers
		/// <summary>
		/// Only the three URL pickers are listed here, and InitializeComponent creates each of them
		/// with ServiceProvider set to null.
		/// </summary>
		protected override void InitServiceProviderRequirers() {
			AddServiceProviderRequirer(upImagePressedUrl);
			AddServiceProviderRequirer(upImageUrl);
			AddServiceProviderRequirer(upImageHotTrackUrl);
		}
		#endregion
	}
}
