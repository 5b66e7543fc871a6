/*
 * Edits the sections of a grid status bar. Loading data fills a drop-down with every
 * BarStatusSectionType name. Each new item is created as a section of the type picked there,
 * through DataNavigatorManager. The edited collection is the direct editing object itself, cast to
 * Collection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class StatusBarItemsEditorFrame : CollectionEditorFrame {
		private ComboBox cbStatusSectionType;
		private Label lStatusSectionType;
		private System.ComponentModel.IContainer components = null;

		public StatusBarItemsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.cbStatusSectionType = new System.Windows.Forms.ComboBox();
			this.lStatusSectionType = new System.Windows.Forms.Label();
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.buttonAdd.Location = new System.Drawing.Point(12, 36);
			this.buttonAdd.Size = new System.Drawing.Size(96, 23);
			this.buttonRemove.Location = new System.Drawing.Point(114, 36);
			this.buttonRemove.Size = new System.Drawing.Size(99, 23);
			this.lbCollection.Size = new System.Drawing.Size(201, 316);
			this.pnlListItems.Location = new System.Drawing.Point(6, 0);
			this.pnlListItems.Size = new System.Drawing.Size(252, 343);
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.cbStatusSectionType,
																							  this.lStatusSectionType});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 343);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 60);
			this.pgMain.Size = new System.Drawing.Size(342, 385);
			this.pnlLeft.Size = new System.Drawing.Size(264, 403);
			this.spVertical.Size = new System.Drawing.Size(3, 403);
			this.pnlRight.Size = new System.Drawing.Size(342, 403);
			this.lbCaption.Size = new System.Drawing.Size(609, 24);
			this.pnlMain.Size = new System.Drawing.Size(609, 423);
			this.cbStatusSectionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cbStatusSectionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbStatusSectionType.Location = new System.Drawing.Point(114, 8);
			this.cbStatusSectionType.Name = "cbStatusSectionType";
			this.cbStatusSectionType.Size = new System.Drawing.Size(99, 21);
			this.cbStatusSectionType.TabIndex = 2;
			this.lStatusSectionType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lStatusSectionType.AutoSize = true;
			this.lStatusSectionType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lStatusSectionType.Location = new System.Drawing.Point(12, 11);
			this.lStatusSectionType.Name = "lStatusSectionType";
			this.lStatusSectionType.TabIndex = 6;
			this.lStatusSectionType.Text = "StatusSectionType:";
			this.lStatusSectionType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// StatusBarItemsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "StatusBarItemsEditorFrame";
			this.Size = new System.Drawing.Size(609, 447);
			this.Load += new System.EventHandler(this.BarItemsCollectionEdtorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override Collection GetCollectionObject() {
			return fDirectEditingObject as Collection;
		}
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			FillComboBox();
		}
		/// <summary>
		/// Preselecting index 0 means CreateCollectionItem does not see -1 after a fill.
		/// </summary>
		public void FillComboBox() {
			cbStatusSectionType.Items.Clear();
			cbStatusSectionType.Items.AddRange(Enum.GetNames(typeof(BarStatusSectionType)));
			cbStatusSectionType.SelectedIndex = 0;
		}
		protected override CollectionItem CreateCollectionItem() {
			// The index is cast straight to the enum. This relies on the list keeping
			// Enum.GetNames order and on the enum values running 0, 1, 2 and so on.
			int selectedType = cbStatusSectionType.SelectedIndex;
			return DataNavigatorManager.CreateStatusBarSection((BarStatusSectionType)selectedType);
		}
		protected override string GetEditingObjectName() { return "StatusBarItems"; }

		private void BarItemsCollectionEdtorFrame_Load(object sender, System.EventArgs e) {
			ListItemsCaption = "StatusBarItems";
		}
	}
}
