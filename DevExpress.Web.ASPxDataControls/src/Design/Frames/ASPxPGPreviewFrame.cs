/*
 * Shows a property grid with a live style preview beneath it, and keeps the preview in step with
 * edits. A grid edit notifies listeners, enables Save and redraws the preview. Switching the
 * selected objects only redraws, with Save left as is. A change made elsewhere to a component of
 * exactly the editing component's runtime type also enables Save and redraws.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	public class ASPxPGPreviewFrame : ASPxPGFrame {
		protected BrowserUserControl browserUserControl;
		private System.Windows.Forms.Panel panel1;
	  private System.ComponentModel.IContainer components = null;

		public ASPxPGPreviewFrame() {
			InitializeComponent();
		}
		
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.browserUserControl = new BrowserUserControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(501, 191);
			this.pgMain.SelectedObjectsChanged += new System.EventHandler(this.pgMain_SelectedObjectsChanged);
			this.pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgMain_PropertyValueChanged);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(72, 340);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(72, 10);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.panel1,
			this.browserUserControl});
			this.pnlRight.Location = new System.Drawing.Point(75, 10);
			this.pnlRight.Size = new System.Drawing.Size(501, 340);
			// 
			// browserUserControl
			// 
			this.browserUserControl.CausesValidation = false;
			this.browserUserControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.browserUserControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.browserUserControl.HeaderText = "StylePreview";
			this.browserUserControl.IsApplyLookAndFeelKind = false;
			this.browserUserControl.IsNeedCheckBox = true;
			this.browserUserControl.Location = new System.Drawing.Point(0, 220);
			this.browserUserControl.Name = "browserUserControl";
			this.browserUserControl.NavigateUrl = "";
			this.browserUserControl.Size = new System.Drawing.Size(501, 120);
			this.browserUserControl.TabIndex = 1;
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 209);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(501, 11);
			this.panel1.TabIndex = 2;
			// 
			// ASPxPGPreviewFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "ASPxPGPreviewFrame";
			this.Size = new System.Drawing.Size(664, 496);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// Enabling Save is optional so that a new selection can redraw the preview without marking
		/// the frame dirty.
		/// </summary>
		public void RefreshPreview(bool isNeedSaveButtonChangeEnable){
			if (isNeedSaveButtonChangeEnable){
				EnableSaveButton(true);
			}
			browserUserControl.RefreshBrowser();
		}
		/// <summary>
		/// Notification runs before the redraw so listeners see the change before the preview
		/// reloads.
		/// </summary>
		private void pgMain_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e) {
			NotifyPropertyChanged();
			RefreshPreview(true);
		}

		private void pgMain_SelectedObjectsChanged(object sender, EventArgs e) {
			RefreshPreview(false);
		}
	/// <summary>
	/// Compares exact runtime types, so a change to a derived or base type's component does not
	/// refresh.
	/// </summary>
	protected override void ComponentChanged(ComponentChangedEventArgs e) {
			if (e.Component.GetType() == EditingComponent.GetType()){
				RefreshPreview(true);
			}
		}
	}
}
