/*
 * Shows the edited grid's Images object in the inherited property editor, captioned with the text
 * that GetEditingObjectName returns. The designer code shrinks the left panel to 8 pixels wide and
 * disables the splitter, leaving the property grid to fill the right side.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class ImagesEditorFrame : StringsObjectEditorFrame {
		private IContainer components = null;

		public ImagesEditorFrame() {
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
		private void InitializeComponent() {
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(389, 205);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(8, 205);
			// 
			// spVertical
			// 
			this.spVertical.Enabled = false;
			this.spVertical.Location = new System.Drawing.Point(8, 0);
			// 
			// pnlRight
			// 
			this.pnlRight.Location = new System.Drawing.Point(11, 0);
			this.pnlRight.Size = new System.Drawing.Size(389, 205);
			// 
			// ImagesEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ImagesEditorFrame";
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		protected override object GetEditingObject() {
			return (EditingObject as ASPxGrid).Images;
		}
		protected override string GetEditingObjectName() {
			return "Images properties:";
		}
	}
}
