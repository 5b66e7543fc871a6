/*
 * Edits the grid's group summary items through the inherited collection editor, which is given the
 * property name GroupSummary. The designer code only resizes the inherited panels, and the Load
 * handler sets the item list's caption.
 */
using System;
using System.Drawing;

using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;


namespace DevExpress.Web.ASPxGrid.Design.Frames {
	[System.ComponentModel.DesignerCategory("Code")]
	public class GroupSummaryEditorFrame : CollectionEditorFrame {
		private System.ComponentModel.IContainer components = null;

		public GroupSummaryEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Only resizes and repositions controls that the base frame created, and hooks up the Load
		/// handler.
		/// </summary>
		private void InitializeComponent() {
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Size = new System.Drawing.Size(97, 23);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(116, 7);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 394);
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 0);
			this.pnlListItems.Size = new System.Drawing.Size(252, 412);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 412);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 30);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(381, 424);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(264, 442);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 442);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(381, 442);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(672, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(672, 462);
			// 
			// GroupSummaryEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "GroupSummaryEditorFrame";
			this.Size = new System.Drawing.Size(681, 504);
			this.Load += new System.EventHandler(this.GroupSummaryEditorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		protected override string GetCollectionPropertyName() {
			return "GroupSummary";
		}
		private void GroupSummaryEditorFrame_Load(object sender, System.EventArgs e) {
			ListItemsCaption = "Group Summary Items";
		}

	}
}
