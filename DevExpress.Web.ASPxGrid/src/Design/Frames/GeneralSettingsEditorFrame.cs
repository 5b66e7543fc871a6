/*
 * Lays out check boxes, text boxes and a tab-index spinner and ties each one to a property of the
 * object being edited. InitializeComponent builds the controls and hooks up their change, key and
 * validation events. InitCollaborationManager pairs each control with a property name.
 * GetPropertiesOwnerObject supplies the object whose properties those names refer to.
 */
namespace DevExpress.Web.ASPxGrid.Design.Frames {
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using DevExpress.Web.ASPxDataControls.Design.Frames;
	using DevExpress.Web.ASPxDataControls.Design.UIControls;

	public class GeneralSettingsEditorFrame : PropertiesEditorFrame {
		private CheckBox chbVisible;
		private CheckBox chbEnabled;
		private CheckBox chbReadOnly;
		private CheckBox chbFocused;
		private CheckBox chbViewState;
		private TextBox tbToolTip;
		private Label lToolTip;
		private TextBox tbImageFiles;
		private Label lImageFiles;
		private Label lScriptFiles;
		private Label lTabIndex;
		private NumericUpDown udTabIndex;
		private TextBox tbScriptFiles;
		private System.ComponentModel.Container components = null; // Required designer variable.
		protected TextBox tbHeight;
    protected TextBox tbWidth;
    protected Label lWidth;
    protected Label lHeight;
		private Bevel bvlMain;
		private Bevel bvlVirtualDirectories;
		private Bevel bvlGeneral;
		private Bevel bvlMiscellaneous;
		public GeneralSettingsEditorFrame() {
			InitializeComponent();
		}
		/// <summary>
		/// Releases the designer container only on explicit disposal, then passes the call to the
		/// base class.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.chbVisible = new System.Windows.Forms.CheckBox();
			this.chbEnabled = new System.Windows.Forms.CheckBox();
			this.chbReadOnly = new System.Windows.Forms.CheckBox();
			this.chbFocused = new System.Windows.Forms.CheckBox();
			this.chbViewState = new System.Windows.Forms.CheckBox();
			this.tbToolTip = new System.Windows.Forms.TextBox();
			this.lToolTip = new System.Windows.Forms.Label();
			this.tbImageFiles = new System.Windows.Forms.TextBox();
			this.lImageFiles = new System.Windows.Forms.Label();
			this.lScriptFiles = new System.Windows.Forms.Label();
			this.tbScriptFiles = new System.Windows.Forms.TextBox();
			this.lTabIndex = new System.Windows.Forms.Label();
			this.udTabIndex = new System.Windows.Forms.NumericUpDown();
			this.tbHeight = new System.Windows.Forms.TextBox();
			this.tbWidth = new System.Windows.Forms.TextBox();
			this.lWidth = new System.Windows.Forms.Label();
			this.lHeight = new System.Windows.Forms.Label();
			this.bvlMain = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlVirtualDirectories = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlGeneral = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlMiscellaneous = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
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
			this.pnlRight.Controls.Add(this.bvlGeneral);
			this.pnlRight.Controls.Add(this.bvlMain);
			this.pnlRight.Controls.Add(this.tbHeight);
			this.pnlRight.Controls.Add(this.tbWidth);
			this.pnlRight.Controls.Add(this.lWidth);
			this.pnlRight.Controls.Add(this.lHeight);
			this.pnlRight.Controls.Add(this.udTabIndex);
			this.pnlRight.Controls.Add(this.lTabIndex);
			this.pnlRight.Controls.Add(this.lToolTip);
			this.pnlRight.Controls.Add(this.tbToolTip);
			this.pnlRight.Controls.Add(this.chbViewState);
			this.pnlRight.Controls.Add(this.chbFocused);
			this.pnlRight.Controls.Add(this.chbReadOnly);
			this.pnlRight.Controls.Add(this.chbEnabled);
			this.pnlRight.Controls.Add(this.chbVisible);
			this.pnlRight.Controls.Add(this.tbImageFiles);
			this.pnlRight.Controls.Add(this.lImageFiles);
			this.pnlRight.Controls.Add(this.lScriptFiles);
			this.pnlRight.Controls.Add(this.tbScriptFiles);
			this.pnlRight.Controls.Add(this.bvlVirtualDirectories);
			this.pnlRight.Controls.Add(this.bvlMiscellaneous);
			this.pnlRight.Size = new System.Drawing.Size(645, 340);
			// 
			// chbVisible
			// 
			this.chbVisible.Location = new System.Drawing.Point(12, 123);
			this.chbVisible.Name = "chbVisible";
			this.chbVisible.Size = new System.Drawing.Size(57, 20);
			this.chbVisible.TabIndex = 4;
			this.chbVisible.Text = "Visible";
			this.chbVisible.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbEnabled
			// 
			this.chbEnabled.Location = new System.Drawing.Point(69, 123);
			this.chbEnabled.Name = "chbEnabled";
			this.chbEnabled.Size = new System.Drawing.Size(66, 20);
			this.chbEnabled.TabIndex = 5;
			this.chbEnabled.Text = "Enabled";
			this.chbEnabled.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbReadOnly
			// 
			this.chbReadOnly.Location = new System.Drawing.Point(12, 33);
			this.chbReadOnly.Name = "chbReadOnly";
			this.chbReadOnly.Size = new System.Drawing.Size(72, 20);
			this.chbReadOnly.TabIndex = 0;
			this.chbReadOnly.Text = "ReadOnly";
			this.chbReadOnly.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbFocused
			// 
			this.chbFocused.Location = new System.Drawing.Point(12, 60);
			this.chbFocused.Name = "chbFocused";
			this.chbFocused.Size = new System.Drawing.Size(66, 20);
			this.chbFocused.TabIndex = 1;
			this.chbFocused.Text = "Focused";
			this.chbFocused.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(135, 123);
			this.chbViewState.Name = "chbViewState";
			this.chbViewState.Size = new System.Drawing.Size(111, 20);
			this.chbViewState.TabIndex = 6;
			this.chbViewState.Text = "Enable ViewState";
			this.chbViewState.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(75, 213);
			this.tbToolTip.Name = "tbToolTip";
			this.tbToolTip.Size = new System.Drawing.Size(132, 21);
			this.tbToolTip.TabIndex = 8;
			this.tbToolTip.Text = "";
			this.tbToolTip.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbToolTip.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lToolTip
			// 
			this.lToolTip.AutoSize = true;
			this.lToolTip.Location = new System.Drawing.Point(12, 216);
			this.lToolTip.Name = "lToolTip";
			this.lToolTip.Size = new System.Drawing.Size(45, 14);
			this.lToolTip.TabIndex = 11;
			this.lToolTip.Text = "ToolTip:";
			this.lToolTip.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbImageFiles
			// 
			this.tbImageFiles.Location = new System.Drawing.Point(237, 33);
			this.tbImageFiles.Name = "tbImageFiles";
			this.tbImageFiles.Size = new System.Drawing.Size(168, 21);
			this.tbImageFiles.TabIndex = 2;
			this.tbImageFiles.Text = "";
			this.tbImageFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbImageFiles.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lImageFiles
			// 
			this.lImageFiles.AutoSize = true;
			this.lImageFiles.Location = new System.Drawing.Point(150, 36);
			this.lImageFiles.Name = "lImageFiles";
			this.lImageFiles.Size = new System.Drawing.Size(84, 14);
			this.lImageFiles.TabIndex = 15;
			this.lImageFiles.Text = "ImageFilesPath:";
			this.lImageFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lScriptFiles
			// 
			this.lScriptFiles.AutoSize = true;
			this.lScriptFiles.Location = new System.Drawing.Point(150, 63);
			this.lScriptFiles.Name = "lScriptFiles";
			this.lScriptFiles.Size = new System.Drawing.Size(81, 14);
			this.lScriptFiles.TabIndex = 17;
			this.lScriptFiles.Text = "ScriptFilesPath:";
			this.lScriptFiles.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbScriptFiles
			// 
			this.tbScriptFiles.Location = new System.Drawing.Point(237, 60);
			this.tbScriptFiles.Name = "tbScriptFiles";
			this.tbScriptFiles.Size = new System.Drawing.Size(168, 21);
			this.tbScriptFiles.TabIndex = 3;
			this.tbScriptFiles.Text = "";
			this.tbScriptFiles.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbScriptFiles.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lTabIndex
			// 
			this.lTabIndex.AutoSize = true;
			this.lTabIndex.Location = new System.Drawing.Point(12, 189);
			this.lTabIndex.Name = "lTabIndex";
			this.lTabIndex.Size = new System.Drawing.Size(59, 14);
			this.lTabIndex.TabIndex = 9;
			this.lTabIndex.Text = "Tab Index:";
			this.lTabIndex.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(75, 186);
			this.udTabIndex.Maximum = new decimal(new int[] {
                                                   65535,
                                                   0,
                                                   0,
                                                   0});
			this.udTabIndex.Name = "udTabIndex";
			this.udTabIndex.Size = new System.Drawing.Size(132, 21);
			this.udTabIndex.TabIndex = 7;
			this.udTabIndex.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			this.udTabIndex.ValueChanged += new System.EventHandler(this.OnUpDownControlValueChanged);
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(414, 123);
			this.tbHeight.Name = "tbHeight";
			this.tbHeight.Size = new System.Drawing.Size(84, 20);
			this.tbHeight.TabIndex = 148;
			this.tbHeight.Text = "";
			this.tbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(285, 123);
			this.tbWidth.Name = "tbWidth";
			this.tbWidth.Size = new System.Drawing.Size(78, 20);
			this.tbWidth.TabIndex = 147;
			this.tbWidth.Text = "";
			this.tbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lWidth
			// 
			this.lWidth.AutoSize = true;
			this.lWidth.Location = new System.Drawing.Point(246, 127);
			this.lWidth.Name = "lWidth";
			this.lWidth.Size = new System.Drawing.Size(36, 13);
			this.lWidth.TabIndex = 150;
			this.lWidth.Text = "Width:";
			this.lWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lHeight
			// 
			this.lHeight.AutoSize = true;
			this.lHeight.Location = new System.Drawing.Point(372, 127);
			this.lHeight.Name = "lHeight";
			this.lHeight.Size = new System.Drawing.Size(40, 13);
			this.lHeight.TabIndex = 149;
			this.lHeight.Text = "Height:";
			this.lHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// bvlMain
			// 
			this.bvlMain.Caption = "Main";
			this.bvlMain.Location = new System.Drawing.Point(6, 9);
			this.bvlMain.Name = "bvlMain";
			this.bvlMain.Size = new System.Drawing.Size(108, 16);
			this.bvlMain.TabIndex = 151;
			// 
			// bvlVirtualDirectories
			// 
			this.bvlVirtualDirectories.Caption = "Virtual Directories";
			this.bvlVirtualDirectories.Location = new System.Drawing.Point(144, 9);
			this.bvlVirtualDirectories.Name = "bvlVirtualDirectories";
			this.bvlVirtualDirectories.Size = new System.Drawing.Size(291, 16);
			this.bvlVirtualDirectories.TabIndex = 151;
			// 
			// bvlGeneral
			// 
			this.bvlGeneral.Caption = "General";
			this.bvlGeneral.Location = new System.Drawing.Point(6, 99);
			this.bvlGeneral.Name = "bvlGeneral";
			this.bvlGeneral.Size = new System.Drawing.Size(522, 16);
			this.bvlGeneral.TabIndex = 152;
			// 
			// bvlMiscellaneous
			// 
			this.bvlMiscellaneous.Caption = "Miscellaneous";
			this.bvlMiscellaneous.Location = new System.Drawing.Point(6, 162);
			this.bvlMiscellaneous.Name = "bvlMiscellaneous";
			this.bvlMiscellaneous.Size = new System.Drawing.Size(231, 16);
			this.bvlMiscellaneous.TabIndex = 152;
			// 
			// GeneralSettingsEditorFrame
			// 
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.lbCaption);
			this.Name = "GeneralSettingsEditorFrame";
			this.Size = new System.Drawing.Size(608, 400);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.ResumeLayout(false);

		}
		#region Base Methods Override
		/// <summary>
		/// Each string names the property its control edits. For example, chbViewState edits
		/// EnableViewState, not a property named ViewState.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.AddCollaborator(this.chbVisible, "Visible");
			base.AddCollaborator(this.chbEnabled, "Enabled");
			base.AddCollaborator(this.chbReadOnly, "ReadOnly");
			base.AddCollaborator(this.chbFocused, "Focused");
			base.AddCollaborator(this.chbViewState, "EnableViewState");
			base.AddCollaborator(this.tbToolTip, "ToolTip");
			base.AddCollaborator(this.tbImageFiles, "ImageFilesPath");
			base.AddCollaborator(this.udTabIndex, "TabIndex");
			base.AddCollaborator(this.tbScriptFiles, "ScriptFilesPath");
    	base.AddCollaborator(this.tbWidth, "Width");
			base.AddCollaborator(this.tbHeight, "Height");
		}
		protected override object GetPropertiesOwnerObject() { return this.InitInfo.EditingObject; }
		#endregion
		#region Event handlers
		/// <summary>
		/// Sends the spinner's value to the edited object on every change, so values from 0 up to
		/// the 65535 maximum take effect at once.
		/// </summary>
		private void OnUpDownControlValueChanged(object sender, System.EventArgs e) {
			this.SendDataToEditingObject();
		}
		#endregion
	}
}
