/*
 * Lays out check boxes, a tooltip box and a tab-order spinner in the inherited right panel, and
 * pairs each control with a property name of the edited object. Check boxes report through
 * OnCheckedChanged and the text box through the key-press and validating handlers. The spinner
 * reports through a value-changed handler that calls SendDataToEditingObject.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Web;


using DevExpress.Web.ASPxDataControls.Design.UIControls;
#endregion

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Holds the Main group that every derived frame builds on; fields are protected so subclasses
	/// can reposition, renumber or hide them in their own layout code.
	/// </summary>
	public class GeneralSettingsEditorFrame : PropertiesEditorFrame {
		protected CheckBox chbVisible;
		protected CheckBox chbEnabled;
		protected CheckBox chbViewState;
		protected TextBox tbToolTip;
		protected Label lToolTip;
		protected Label lTabIndex;
		protected Bevel bvlMain;
		/// <summary>
		/// The spinner is wired to the validating and value-changed handlers but not to the
		/// key-press handler.
		/// </summary>
		protected NumericUpDown udTabIndex;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates all eight Main controls, so derived constructors, which run after this one, can
		/// position them.
		/// </summary>
		public GeneralSettingsEditorFrame()
			: base() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The Maximum decimal built from {65535, 0, 0, 0} equals 65535, so with the default
		/// minimum of zero the spinner accepts 0 to 65535.
		/// </summary>
		private void InitializeComponent() {
			this.chbVisible = new System.Windows.Forms.CheckBox();
			this.chbEnabled = new System.Windows.Forms.CheckBox();
			this.chbViewState = new System.Windows.Forms.CheckBox();
			this.tbToolTip = new System.Windows.Forms.TextBox();
			this.lToolTip = new System.Windows.Forms.Label();
			this.lTabIndex = new System.Windows.Forms.Label();
			this.udTabIndex = new System.Windows.Forms.NumericUpDown();
			this.bvlMain = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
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
																					this.bvlMain,
																					this.udTabIndex,
																					this.lTabIndex,
																					this.lToolTip,
																					this.tbToolTip,
																					this.chbViewState,
																					this.chbEnabled,
																					this.chbVisible});
			this.pnlRight.Size = new System.Drawing.Size(597, 340);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(600, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(600, 360);
			// 
			// chbVisible
			// 
			this.chbVisible.Location = new System.Drawing.Point(12, 30);
			this.chbVisible.Name = "chbVisible";
			this.chbVisible.Size = new System.Drawing.Size(111, 20);
			this.chbVisible.TabIndex = 2;
			this.chbVisible.Text = "Visible";
			this.chbVisible.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(12, 57);
			this.chbEnabled.Name = "chbEnabled";
			this.chbEnabled.Size = new System.Drawing.Size(111, 20);
			this.chbEnabled.TabIndex = 3;
			this.chbEnabled.Text = "Enabled";
			this.chbEnabled.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(12, 84);
			this.chbViewState.Name = "chbViewState";
			this.chbViewState.Size = new System.Drawing.Size(111, 20);
			this.chbViewState.TabIndex = 6;
			this.chbViewState.Text = "Enable ViewState";
			this.chbViewState.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(183, 57);
			this.tbToolTip.Name = "tbToolTip";
			this.tbToolTip.Size = new System.Drawing.Size(132, 21);
			this.tbToolTip.TabIndex = 12;
			this.tbToolTip.Text = "";
			this.tbToolTip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbToolTip.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lToolTip
			// 
			this.lToolTip.AutoSize = true;
			this.lToolTip.Location = new System.Drawing.Point(123, 60);
			this.lToolTip.Name = "lToolTip";
			this.lToolTip.Size = new System.Drawing.Size(45, 14);
			this.lToolTip.TabIndex = 11;
			this.lToolTip.Text = "ToolTip:";
			this.lToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lTabIndex
			// 
			this.lTabIndex.AutoSize = true;
			this.lTabIndex.Location = new System.Drawing.Point(123, 33);
			this.lTabIndex.Name = "lTabIndex";
			this.lTabIndex.Size = new System.Drawing.Size(59, 14);
			this.lTabIndex.TabIndex = 9;
			this.lTabIndex.Text = "Tab Index:";
			this.lTabIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(183, 30);
			this.udTabIndex.Maximum = new decimal(new int[] {
																65535,
																0,
																0,
																0});
			this.udTabIndex.Name = "udTabIndex";
			this.udTabIndex.Size = new System.Drawing.Size(132, 21);
			this.udTabIndex.TabIndex = 10;
			this.udTabIndex.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			this.udTabIndex.ValueChanged += new System.EventHandler(this.OnUpDownControlValueChanged);
			// 
			// bvlMain
			// 
			this.bvlMain.Caption = "Main";
			this.bvlMain.Location = new System.Drawing.Point(6, 6);
			this.bvlMain.Name = "bvlMain";
			this.bvlMain.Size = new System.Drawing.Size(339, 16);
			this.bvlMain.TabIndex = 13;
			// 
			// GeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "GeneralSettingsEditorFrame";
			this.Size = new System.Drawing.Size(600, 384);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Does not call a base; subclasses call this first and then add their own pairs, so these
		/// five are added before theirs.
		/// </summary>
		protected override void InitCollaborationManager() {
			AddCollaborator(chbVisible, "Visible");
			AddCollaborator(chbEnabled, "Enabled");
			AddCollaborator(chbViewState, "EnableViewState");
			AddCollaborator(tbToolTip, "ToolTip");
			AddCollaborator(udTabIndex, "TabIndex");
		}

		/// <summary>
		/// Returns the object under edit itself as the owner of the paired properties.
		/// </summary>
		protected override object GetPropertiesOwnerObject() {
			return InitInfo.EditingObject;
		}
		/// <summary>
		/// Sends on each value change, such as each arrow click, without waiting for focus to leave
		/// the spinner.
		/// </summary>
		protected void OnUpDownControlValueChanged(object sender, System.EventArgs e) {
			SendDataToEditingObject();
		}
		protected void ComboBoxSelectedIndexChanged(object sender, System.EventArgs e) {
			SendDataToEditingObject();
		}
	}
}
