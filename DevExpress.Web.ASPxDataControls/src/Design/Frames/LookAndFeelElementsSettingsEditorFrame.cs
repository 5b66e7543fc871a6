/*
 * Shows the ElementsSettings of a LookAndFeel in a property grid, with the left panel hidden. The
 * settings come from the designer's ISupportLookAndFeelFrame when a designer is present, and
 * otherwise from the directly edited LookAndFeel. The grid edits those settings in place. A
 * separate buffer object, copied in by FillBuffer and back by FlushBuffer, lets the edits be
 * dropped.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls;


	public class LookAndFeelElementsSettingsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxPGFrame {
		/// <summary>
		/// Created empty on first access; holds the copy of the settings used to drop edits.
		/// </summary>
		LookAndFeelElementsSettings bufferLookAndFeelElementsSettings = null;

		public LookAndFeelElementsSettings BufferLookAndFeelElementsSettings {
			get {
				if(bufferLookAndFeelElementsSettings == null)
					bufferLookAndFeelElementsSettings = new LookAndFeelElementsSettings();
				return bufferLookAndFeelElementsSettings;
			}
		}
		/// <summary>
		/// Null when neither a designer nor a directly edited object is set.
		/// </summary>
		private LookAndFeelElementsSettings EditingLookAndFeelElementsSettings {
			get {
				if(InitInfo.EditingObjectDesigner != null)
					return (InitInfo.EditingObjectDesigner as ISupportLookAndFeelFrame).GetLookAndFeel().ElementsSettings;
				else if(fDirectEditingObject != null)
					return (fDirectEditingObject as LookAndFeel).ElementsSettings;
				else return null;
			}
		}

		private System.ComponentModel.IContainer components = null;


		public LookAndFeelElementsSettingsEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing )
				if(components != null)
					components.Dispose();
			base.Dispose( disposing );
		}


		#region Designer generated code
		private void InitializeComponent() {
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Visible = false;
			// 
			// LookAndFeelElementsSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "LookAndFeelElementsSettingsEditorFrame";
			this.Load += new System.EventHandler(this.LookAndFeelElementsSettingsEditorFrame_Load);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override void FillBuffer() {
			BufferLookAndFeelElementsSettings.Assign(EditingLookAndFeelElementsSettings);
		}

		/// <summary>
		/// Assigns into the existing settings object rather than replacing it, so the grid and
		/// other holders keep the same instance.
		/// </summary>
		protected override void FlushBuffer() {
			EditingLookAndFeelElementsSettings.Assign(BufferLookAndFeelElementsSettings);
		}

		private void LookAndFeelElementsSettingsEditorFrame_Load(object sender, System.EventArgs e) {
			// The grid edits the live settings, not the buffer.
			pgMain.SelectedObject = EditingLookAndFeelElementsSettings;
			EditingObjectName = "Elements Settings:";
		}
	}
}
