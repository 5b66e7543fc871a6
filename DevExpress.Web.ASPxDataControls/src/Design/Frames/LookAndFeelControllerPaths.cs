/*
 * Gives the developer two text boxes for the image and script file paths of a look-and-feel
 * controller and keeps them in step with that controller's properties. A collaborator manager,
 * created on first access, binds each text box to a property by name and does all data transfer.
 * The frame's buffer hooks and the edit handlers all route through that single manager. Pressing
 * Enter or leaving a box pushes the typed values to the object; a failed push shows the exception
 * text and keeps focus in the box.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;

	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using DevExpress.Web.ASPxDataControls;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;


	public class LookAndFeelControllerPaths : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxFrame {
		private System.Windows.Forms.Label ImageFilesPath;
		private System.Windows.Forms.TextBox tbImageFilesPath;
		private System.Windows.Forms.Label lScriptFilesPath;
		private System.Windows.Forms.TextBox tbScriptFilesPath;

		/// <summary>
		/// Created on first use so that InitInfo and toolTips are available; the field is set
		/// before InitCollaborationManager runs, so its reads of this property return the same
		/// instance instead of recursing.
		/// </summary>
		public UIControlsEditingObjectCollaboratorManager ASPxLookAndFeelControllerCollaboratorManager {
			get {
				if(aASPxLookAndFeelControllerCollaboratorManager == null) {
					aASPxLookAndFeelControllerCollaboratorManager = new UIControlsEditingObjectCollaboratorManager(EditingLookAndFeelController, toolTips);
					InitCollaborationManager();
				}
				return aASPxLookAndFeelControllerCollaboratorManager;
			}
		}
		/// <summary>
		/// Null when the object being edited is not an ASPxLookAndFeelController.
		/// </summary>
		private ASPxLookAndFeelController EditingLookAndFeelController { get { return InitInfo.EditingObject as ASPxLookAndFeelController; } }

		private System.ComponentModel.IContainer components = null;
		private UIControlsEditingObjectCollaboratorManager aASPxLookAndFeelControllerCollaboratorManager = null;


		public LookAndFeelControllerPaths() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Designer generated code

		private void InitializeComponent() {
			this.ImageFilesPath = new System.Windows.Forms.Label();
			this.tbImageFilesPath = new System.Windows.Forms.TextBox();
			this.lScriptFilesPath = new System.Windows.Forms.Label();
			this.tbScriptFilesPath = new System.Windows.Forms.TextBox();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.ImageFilesPath,
			this.tbImageFilesPath,
			this.lScriptFilesPath,
			this.tbScriptFilesPath});
			this.pnlLeft.Size = new System.Drawing.Size(232, 340);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(232, 10);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(235, 10);
			this.pnlRight.Size = new System.Drawing.Size(341, 340);
			// 
			// ImageFilesPath
			// 
			this.ImageFilesPath.AutoSize = true;
			this.ImageFilesPath.Location = new System.Drawing.Point(9, 0);
			this.ImageFilesPath.Name = "ImageFilesPath";
			this.ImageFilesPath.Size = new System.Drawing.Size(84, 14);
			this.ImageFilesPath.TabIndex = 2;
			this.ImageFilesPath.Text = "ImageFilesPath:";
			this.ImageFilesPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbImageFilesPath
			// 
			this.tbImageFilesPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbImageFilesPath.Location = new System.Drawing.Point(8, 18);
			this.tbImageFilesPath.Name = "tbImageFilesPath";
			this.tbImageFilesPath.Size = new System.Drawing.Size(216, 21);
			this.tbImageFilesPath.TabIndex = 3;
			this.tbImageFilesPath.Text = "";
			this.tbImageFilesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			this.tbImageFilesPath.Validating += new System.ComponentModel.CancelEventHandler(this.TextBox_Validating);
			// 
			// lScriptFilesPath
			// 
			this.lScriptFilesPath.AutoSize = true;
			this.lScriptFilesPath.Location = new System.Drawing.Point(9, 45);
			this.lScriptFilesPath.Name = "lScriptFilesPath";
			this.lScriptFilesPath.Size = new System.Drawing.Size(81, 14);
			this.lScriptFilesPath.TabIndex = 2;
			this.lScriptFilesPath.Text = "ScriptFilesPath:";
			this.lScriptFilesPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbScriptFilesPath
			// 
			this.tbScriptFilesPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.tbScriptFilesPath.Location = new System.Drawing.Point(8, 63);
			this.tbScriptFilesPath.Name = "tbScriptFilesPath";
			this.tbScriptFilesPath.Size = new System.Drawing.Size(216, 21);
			this.tbScriptFilesPath.TabIndex = 4;
			this.tbScriptFilesPath.Text = "";
			this.tbScriptFilesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBox_KeyPress);
			this.tbScriptFilesPath.Validating += new System.ComponentModel.CancelEventHandler(this.TextBox_Validating);
			// 
			// LookAndFeelControllerPaths
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "LookAndFeelControllerImagePaths";
			this.Size = new System.Drawing.Size(600, 456);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void FillBuffer() {
			ASPxLookAndFeelControllerCollaboratorManager.SaveData();
		}

		protected override void FlushBuffer() {
			ASPxLookAndFeelControllerCollaboratorManager.LoadData();
		}

		protected override void CopyDataFromComponent() {
			ASPxLookAndFeelControllerCollaboratorManager.ExchangeData(true);
		}

		/// <summary>
		/// The strings must match the controller's property names exactly, because the manager
		/// binds each box to a property by these names.
		/// </summary>
		private void InitCollaborationManager() {
			ASPxLookAndFeelControllerCollaboratorManager.Add(tbImageFilesPath, "ImageFilesPath");
			ASPxLookAndFeelControllerCollaboratorManager.Add(tbScriptFilesPath, "ScriptFilesPath");
		}

		/// <summary>
		/// Cancelling keeps focus in the box while the push throws, so a bad path cannot be left
		/// behind silently.
		/// </summary>
		private void TextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			e.Cancel = !SendData();
		}

		/// <summary>
		/// Enter pushes the data immediately; marking the key handled stops the text box from
		/// processing it further. The push result is ignored here, unlike in Validating.
		/// </summary>
		private void TextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			if(e.KeyChar == '\r') {
				SendData();
				e.Handled = true;
			}
		}

		/// <summary>
		/// Returns false only when the exchange throws. The property-changed notice and the Save
		/// button are triggered only when ExchangeData reports true.
		/// </summary>
		private bool SendData() {
			try {
				if(ASPxLookAndFeelControllerCollaboratorManager.ExchangeData(false)) {
					NotifyPropertyChanged();
					EnableSaveButton(true);
				}
			}
			catch(Exception e) {
				MessageBox.Show(e.Message);
				return false;
			}
			return true;
		}

	}
}
