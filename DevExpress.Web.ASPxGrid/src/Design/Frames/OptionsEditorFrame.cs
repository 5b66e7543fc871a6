/*
 * Lets a designer browse and edit the grid's option groups, which the editing object's designer
 * supplies through ISupportOptionsEditorFrame. FillBuffer copies each group into bufferOptions,
 * FlushBuffer writes those copies back in the same index order, and choosing a list entry shows
 * the group at that index in the property grid.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class OptionsEditorFrame : DevExpress.Web.ASPxDataControls.Design.Frames.ASPxPGFrame {
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ListBox lbOptionObjects;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlOptions;
		private System.Windows.Forms.Panel pnlOptionsCaption;

		private DevExpress.Web.ASPxDataControls.Design.ISupportOptionsEditorFrame OptionObjectsOwnerObject { 
			get { return InitInfo.EditingObjectDesigner as DevExpress.Web.ASPxDataControls.Design.ISupportOptionsEditorFrame; }
		}
		/// <summary>
		/// Fetched anew on every access, so each loop iteration calls GetOptionsOwnerObjects again;
		/// the order of groups must stay the same between calls.
		/// </summary>
		private DevExpress.Web.ASPxDataControls.Options[] OptionObjects { get { return OptionObjectsOwnerObject.GetOptionsOwnerObjects(); } }
		private object CurrentObject { get { return OptionObjects[lbOptionObjects.SelectedIndex]; } }
		/// <summary>
		/// Working copies, one per options group, kept at the same index as in OptionObjects.
		/// </summary>
		private ArrayList bufferOptions = new ArrayList();
		public OptionsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.lbOptionObjects = new System.Windows.Forms.ListBox();
			this.bvlOptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlOptionsCaption = new System.Windows.Forms.Panel();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlOptionsCaption.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lbOptionObjects,
																				  this.pnlOptionsCaption});
			// 
			// spVertical
			// 
			this.spVertical.MinExtra = 0;
			this.spVertical.MinSize = 0;
			// 
			// lbOptionObjects
			// 
			this.lbOptionObjects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lbOptionObjects.Location = new System.Drawing.Point(0, 18);
			this.lbOptionObjects.Name = "lbOptionObjects";
			this.lbOptionObjects.Size = new System.Drawing.Size(200, 316);
			this.lbOptionObjects.TabIndex = 0;
			this.lbOptionObjects.SelectedIndexChanged += new System.EventHandler(this.lbOptionObjects_SelectedIndexChanged);
			// 
			// bvlOptions
			// 
			this.bvlOptions.Caption = "Options";
			this.bvlOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.bvlOptions.Name = "bvlOptions";
			this.bvlOptions.Size = new System.Drawing.Size(200, 18);
			this.bvlOptions.TabIndex = 3;
			// 
			// pnlOptionsCaption
			// 
			this.pnlOptionsCaption.Controls.AddRange(new System.Windows.Forms.Control[] {
																							this.bvlOptions});
			this.pnlOptionsCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlOptionsCaption.Name = "pnlOptionsCaption";
			this.pnlOptionsCaption.Size = new System.Drawing.Size(200, 18);
			this.pnlOptionsCaption.TabIndex = 4;
			// 
			// OptionsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		   this.pnlMain,
																		   this.lbCaption});
			this.Name = "OptionsEditorFrame";
			this.Load += new System.EventHandler(this.OptionsEditorFrame_Load);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlOptionsCaption.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		protected override void FillBuffer() {
			bufferOptions.Clear();
			for(int i = 0; i < OptionObjects.Length; i++) {
				// Each copy is a new instance of the group's runtime type, so that type needs a
				// public parameterless constructor; Assign then copies the values in.
				DevExpress.Web.ASPxDataControls.Options opt = Activator.CreateInstance(OptionObjects[i].GetType()) as DevExpress.Web.ASPxDataControls.Options;
				opt.Assign(OptionObjects[i]);
				bufferOptions.Add(opt);
			}
		}
		protected override void FlushBuffer() {
			for(int i = 0; i < OptionObjects.Length; i++) {
				// Copies pair with groups by position, so the buffer must have been filled from
				// the same list.
				DevExpress.Web.ASPxDataControls.Options opt = bufferOptions[i] as DevExpress.Web.ASPxDataControls.Options;
				OptionObjects[i].Assign(opt);
			}
		}
		private void OptionsEditorFrame_Load(object sender, System.EventArgs e) {
			InitializeLisBox();
		}
		private void InitializeLisBox() {
			for(int i = 0; i < OptionObjects.Length; i++) {
				string name = OptionObjects[i].GetType().Name;
				if(name.StartsWith("ASPxGrid")) {
					// Removes the exact "ASPxGrid" prefix.
					name = name.Substring("ASPxGrid".Length);
				}
				lbOptionObjects.Items.Add(name);
			}
			// Selecting the first entry raises SelectedIndexChanged, which loads the property
			// grid; the list needs at least one entry.
			lbOptionObjects.SelectedIndex = 0;
		}
		private void lbOptionObjects_SelectedIndexChanged(object sender, System.EventArgs e) {
			pgMain.SelectedObject = CurrentObject;
			base.EditingObjectName = lbOptionObjects.SelectedItem.ToString() + " properties:";
		}
	}
}
