/*
 * Points the generic collection editor at the grid property named "ButtonBars" through
 * GetCollectionPropertyName and sets the list caption to "Button Bars" when the frame loads.
 * Adding, removing and editing items come unchanged from CollectionEditorFrame, so this class only
 * names the collection and labels it.
 */
using System;
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public class ButtonBarsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.CollectionEditorFrame
	{
		#region constructor

		private System.ComponentModel.IContainer components = null;

		public ButtonBarsEditorFrame()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion
    
		#region methods
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonBarsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ButtonBarsEditorFrame";
			this.Load += new System.EventHandler(this.ButtonBarsEditorFrame_Load);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override string GetCollectionPropertyName()
		{
			return "ButtonBars";
		}
		#endregion 

		private void ButtonBarsEditorFrame_Load(object sender, System.EventArgs e)
		{
			ListItemsCaption = "Button Bars";
		}
	}
}
