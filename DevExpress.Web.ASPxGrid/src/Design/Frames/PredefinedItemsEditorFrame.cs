/*
 * Base page for predefined-item settings that hosts an options panel on its right side. It gives
 * subclasses a checkbox handler that pushes changes to the editing grid, and a helper that fills a
 * combo box with the names of an enum property.
 */
using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class PredefinedItemsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.PropertiesEditorFrame {
		protected DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel optionsPanel;
		private System.ComponentModel.IContainer components = null;
		protected ASPxGrid EditingGrid { get { return InitInfo.EditingObject as ASPxGrid; } }
		public PredefinedItemsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.optionsPanel = new DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 340);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 340);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.optionsPanel});
			this.pnlRight.Size = new System.Drawing.Size(645, 340);
			// 
			// optionsPanel
			// 
			this.optionsPanel.HighColumnsCountBound = 3;
			this.optionsPanel.Location = new System.Drawing.Point(72, 120);
			this.optionsPanel.LowColumnsCountBound = 2;
			this.optionsPanel.Name = "optionsPanel";
			this.optionsPanel.OptionsObject = null;
			this.optionsPanel.Size = new System.Drawing.Size(456, 64);
			this.optionsPanel.Sort = true;
			this.optionsPanel.SortEnumerator = null;
			this.optionsPanel.TabIndex = 0;
			// 
			// PredefinedItemsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.pnlMain,
																		   this.lbCaption});
			this.Name = "PredefinedItemsEditorFrame";
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		protected void CheckBox_CheckedChanged(object sender, System.EventArgs e) {
			// Changes made while the base class fills the controls are ignored, so loading values
			// does not write them straight back.
			if(isInitializingUIControls)
				return;
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			SendDataToEditingObject();
		}
		protected void FillComboBox(System.Windows.Forms.ComboBox control, UIControlsEditingObjectCollaboratorManager manager) {
			control.Items.Clear();
			// The manager maps the control to a property name on the editing object; if no
			// property matches, the combo box stays empty.
			System.Reflection.PropertyInfo prop = InitInfo.EditingObject.GetType().GetProperty( manager.GetPropertyNameByControl(control) );
			if (prop != null) {
						// The property's type must be an enum, since Enum.GetNames throws
						// otherwise.
						control.Items.AddRange(System.Enum.GetNames(prop.PropertyType));
			} 
		}
	}
}
