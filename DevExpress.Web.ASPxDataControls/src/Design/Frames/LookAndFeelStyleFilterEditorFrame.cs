/*
 * Lets the designer edit a collection of style filters. The combo box lists every name of
 * LookAndFeelStyleFilterType. Adding an item asks LookAndFeelStyleFilterManager for a filter of
 * the chosen type. The list is refilled, with the first type selected, each time the base frame
 * copies data from the component.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class LookAndFeelStyleFilterEditorFrame : CollectionEditorFrame {
		private System.Windows.Forms.ComboBox cbFilterType;
		private System.Windows.Forms.Label lbFilterType;

		private System.ComponentModel.IContainer components = null;
		protected string[] filterNames = null;

		public LookAndFeelStyleFilterEditorFrame() {
			InitializeComponent();
			// Enum.GetNames returns the names ordered by value, and CreateCollectionItem casts the
			// combo index straight to the enum, so the two agree only while the values run 0, 1, 2
			// and so on.
			filterNames = Enum.GetNames(typeof(LookAndFeelStyleFilterType));
		}

		protected override void Dispose( bool disposing ) {
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			cbFilterType = new System.Windows.Forms.ComboBox();
			lbFilterType = new System.Windows.Forms.Label();
			pnlListItems.SuspendLayout();
			pnlCollectionCtrls.SuspendLayout();
			pnlLeft.SuspendLayout();
			pnlRight.SuspendLayout();
			pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(12, 36);
			this.buttonAdd.Size = new System.Drawing.Size(97, 23);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(116, 36);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 355);
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 0);
			this.pnlListItems.Size = new System.Drawing.Size(252, 379);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {this.cbFilterType,
																							 this.lbFilterType});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 379);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 60);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(378, 421);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(264, 439);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 439);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(378, 439);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(645, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(645, 459);
			// 
			// cbFilterType
			// 
			this.cbFilterType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
			this.cbFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFilterType.Location = new System.Drawing.Point(77, 9);
			this.cbFilterType.Name = "cbFilterType";
			this.cbFilterType.Size = new System.Drawing.Size(136, 21);
			this.cbFilterType.TabIndex = 2;
			// 
			// lbFilterType
			// 
			this.lbFilterType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lbFilterType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lbFilterType.Location = new System.Drawing.Point(12, 12);
			this.lbFilterType.Name = "lbFilterType";
			this.lbFilterType.Size = new System.Drawing.Size(64, 16);
			this.lbFilterType.TabIndex = 26;
			this.lbFilterType.Text = "Filter Type:";
			// 
			// LookAndFeelStyleFilterEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "LookAndFeelStyleFilterEditorFrame";
			this.Size = new System.Drawing.Size(645, 483);
			this.Load += new System.EventHandler(this.LookAndFeelStyleFilterEditorFrame_Load);
			pnlListItems.ResumeLayout(false);
			pnlCollectionCtrls.ResumeLayout(false);
			pnlLeft.ResumeLayout(false);
			pnlRight.ResumeLayout(false);
			pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region Override section
		protected override Collection GetCollectionObject() {
			return fDirectEditingObject as Collection;
		}

		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			FillComboBox();
		}

		public void FillComboBox() {
			cbFilterType.Items.Clear();
			cbFilterType.Items.AddRange(filterNames);
			// Selecting index 0 means Add always has a type, even before the user picks one.
			cbFilterType.SelectedIndex = 0;
		}

		protected override CollectionItem CreateCollectionItem() {
			int selectedIndex = cbFilterType.SelectedIndex;
			return ASPxDataControls.Internal.LookAndFeelStyleFilterManager.CreateFilter((LookAndFeelStyleFilterType)selectedIndex);
		}
		#endregion

		private void LookAndFeelStyleFilterEditorFrame_Load(object sender, System.EventArgs e) {
			ListItemsCaption = "Filters:";
		}
	}
}
