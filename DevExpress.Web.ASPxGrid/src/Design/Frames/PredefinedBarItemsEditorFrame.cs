/*
 * Binds the text boxes, drop-down lists and check boxes on this page, plus two option panels, to
 * grid properties. The bindings are grouped into named collaboration managers over the grid and
 * its NavigatorButtons, PagerButtons and AppearanceOptions objects. InitCollaborationManagers adds
 * each manager and then calls a helper that registers that group's controls. AddCollaborator takes
 * no manager argument, so each helper must run straight after the AddCollaborationManager call it
 * belongs to. Edits reach the grid through the base class handlers for key presses, validation and
 * check changes, and through ComboBoxSelectedIndexChanged for the two position lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.UIControls;
using DevExpress.Web.ASPxDataControls.Design.WinControls;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;
using DevExpress.Web.ASPxGrid;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	/// <summary>
	/// A designer frame, derived from PredefinedItemsEditorFrame, that edits a grid's bar button
	/// size, navigator bar, pager bar and show flags. InitializeComponent only lays controls onto
	/// the inherited pnlRight and wires their events. No grid property is bound there; binding
	/// waits for the InitCollaborationManagers override. The inherited optionsPanel serves
	/// NavigatorButtons and opPagerButtons serves PagerButtons, and each panel's Colaborators are
	/// read only after its OptionsObject is set. AddCollaborator pairs each plain control with a
	/// property name string, so that string is the only link from a control to the grid property it
	/// edits.
	/// </summary>
	public class PredefinedBarItemsEditorFrame : PredefinedItemsEditorFrame{
		private System.Windows.Forms.Label lNavigatorIndent;
		private System.Windows.Forms.ComboBox cbNavigatorPosition;
		private System.Windows.Forms.Label lNavigatorPosition;
		private System.Windows.Forms.TextBox tbNavigatorIndent;
		private System.Windows.Forms.TextBox tbPagerIndent;
		private System.Windows.Forms.Label lPagerIndent;
		private System.Windows.Forms.Label lPagerPosition;
		private System.Windows.Forms.TextBox tbPageIndexButtonCount;
		private System.Windows.Forms.Label lPageIndexButtonCount;
		private System.Windows.Forms.ComboBox cbPagerPosition;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel opPagerButtons;
		private System.Windows.Forms.CheckBox cbShowNavigator;
		private Bevel bvlNavigatorBarSettings;
		private Bevel bvlNavigatorButtons;
		private Bevel bvlPagerBarSettings;
		private Bevel bvlPagerButtons;
		private Bevel bvlBarBtnSettings;
		private System.Windows.Forms.TextBox tbBarBtnWidth;
		private System.Windows.Forms.Label lBarBtnWidth;
		private System.Windows.Forms.TextBox tbBarBtnHeight;
		private System.Windows.Forms.Label lBarBtnHeight;
		private System.Windows.Forms.CheckBox cbShowPager;
		#region Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Only the controls are created here; they are tied to grid properties later, in
		/// InitCollaborationManagers.
		/// </summary>
		public PredefinedBarItemsEditorFrame() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Owned components are released only on an explicit dispose, while the base class is
			// disposed on both paths.
			if( disposing ) {
				// components starts as null and InitializeComponent never assigns it, so this
				// check is what keeps the call from throwing.
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is suspended on pnlRight, pnlMain and the frame before any control is placed and
		/// resumed at the end. The inherited optionsPanel, pnlLeft, spVertical, pnlRight and
		/// lbCaption are only resized or moved here, not created.
		/// </summary>
		private void InitializeComponent() {
			this.tbNavigatorIndent = new System.Windows.Forms.TextBox();
			this.lNavigatorIndent = new System.Windows.Forms.Label();
			this.cbNavigatorPosition = new System.Windows.Forms.ComboBox();
			this.lNavigatorPosition = new System.Windows.Forms.Label();
			this.tbPagerIndent = new System.Windows.Forms.TextBox();
			this.lPagerIndent = new System.Windows.Forms.Label();
			this.lPagerPosition = new System.Windows.Forms.Label();
			this.cbPagerPosition = new System.Windows.Forms.ComboBox();
			this.tbPageIndexButtonCount = new System.Windows.Forms.TextBox();
			this.lPageIndexButtonCount = new System.Windows.Forms.Label();
			this.opPagerButtons = new DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel();
			this.cbShowNavigator = new System.Windows.Forms.CheckBox();
			this.cbShowPager = new System.Windows.Forms.CheckBox();
			this.bvlNavigatorBarSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlNavigatorButtons = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlPagerBarSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlPagerButtons = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlBarBtnSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.tbBarBtnWidth = new System.Windows.Forms.TextBox();
			this.lBarBtnWidth = new System.Windows.Forms.Label();
			this.tbBarBtnHeight = new System.Windows.Forms.TextBox();
			this.lBarBtnHeight = new System.Windows.Forms.Label();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsPanel
			// 
			this.optionsPanel.Location = new System.Drawing.Point(12, 189);
			this.optionsPanel.Size = new System.Drawing.Size(597, 69);
			this.optionsPanel.TabIndex = 5;
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(3, 496);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(3, 10);
			this.spVertical.Size = new System.Drawing.Size(3, 496);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.Add(this.lNavigatorPosition);
			this.pnlRight.Controls.Add(this.lNavigatorIndent);
			this.pnlRight.Controls.Add(this.lPagerIndent);
			this.pnlRight.Controls.Add(this.lPagerPosition);
			this.pnlRight.Controls.Add(this.lPageIndexButtonCount);
			this.pnlRight.Controls.Add(this.bvlNavigatorBarSettings);
			this.pnlRight.Controls.Add(this.cbShowNavigator);
			this.pnlRight.Controls.Add(this.opPagerButtons);
			this.pnlRight.Controls.Add(this.cbPagerPosition);
			this.pnlRight.Controls.Add(this.cbNavigatorPosition);
			this.pnlRight.Controls.Add(this.tbNavigatorIndent);
			this.pnlRight.Controls.Add(this.tbPagerIndent);
			this.pnlRight.Controls.Add(this.tbPageIndexButtonCount);
			this.pnlRight.Controls.Add(this.cbShowPager);
			this.pnlRight.Controls.Add(this.bvlNavigatorButtons);
			this.pnlRight.Controls.Add(this.bvlPagerBarSettings);
			this.pnlRight.Controls.Add(this.bvlPagerButtons);
			this.pnlRight.Controls.Add(this.bvlBarBtnSettings);
			this.pnlRight.Controls.Add(this.tbBarBtnWidth);
			this.pnlRight.Controls.Add(this.lBarBtnWidth);
			this.pnlRight.Controls.Add(this.tbBarBtnHeight);
			this.pnlRight.Controls.Add(this.lBarBtnHeight);
			this.pnlRight.Location = new System.Drawing.Point(6, 10);
			this.pnlRight.Size = new System.Drawing.Size(774, 496);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(780, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(780, 516);
			// 
			// tbNavigatorIndent
			// 
			this.tbNavigatorIndent.Location = new System.Drawing.Point(210, 99);
			this.tbNavigatorIndent.Name = "tbNavigatorIndent";
			this.tbNavigatorIndent.Size = new System.Drawing.Size(90, 21);
			this.tbNavigatorIndent.TabIndex = 1;
			this.tbNavigatorIndent.Text = "";
			this.tbNavigatorIndent.KeyPress += new KeyPressEventHandler(OnUIControlKeyPress);
			this.tbNavigatorIndent.Validating += new CancelEventHandler(OnUIControlValidating);
			// 
			// lNavigatorIndent
			// 
			this.lNavigatorIndent.AutoSize = true;
			this.lNavigatorIndent.Location = new System.Drawing.Point(114, 102);
			this.lNavigatorIndent.Name = "lNavigatorIndent";
			this.lNavigatorIndent.Size = new System.Drawing.Size(89, 14);
			this.lNavigatorIndent.TabIndex = 37;
			this.lNavigatorIndent.Text = "NavigatorIndent:";
			this.lNavigatorIndent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbNavigatorPosition
			// 
			this.cbNavigatorPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNavigatorPosition.Location = new System.Drawing.Point(210, 126);
			this.cbNavigatorPosition.Name = "cbNavigatorPosition";
			this.cbNavigatorPosition.Size = new System.Drawing.Size(102, 21);
			this.cbNavigatorPosition.TabIndex = 4;
			this.cbNavigatorPosition.SelectedIndexChanged += new System.EventHandler(ComboBoxSelectedIndexChanged);
			// 
			// lNavigatorPosition
			// 
			this.lNavigatorPosition.AutoSize = true;
			this.lNavigatorPosition.Location = new System.Drawing.Point(114, 129);
			this.lNavigatorPosition.Name = "lNavigatorPosition";
			this.lNavigatorPosition.Size = new System.Drawing.Size(95, 14);
			this.lNavigatorPosition.TabIndex = 42;
			this.lNavigatorPosition.Text = "NavigatorPosition:";
			this.lNavigatorPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbPagerIndent
			// 
			this.tbPagerIndent.Location = new System.Drawing.Point(174, 300);
			this.tbPagerIndent.Name = "tbPagerIndent";
			this.tbPagerIndent.Size = new System.Drawing.Size(72, 21);
			this.tbPagerIndent.TabIndex = 7;
			this.tbPagerIndent.Text = "";
			this.tbPagerIndent.KeyPress += new KeyPressEventHandler(OnUIControlKeyPress);
			this.tbPagerIndent.Validating += new CancelEventHandler(OnUIControlValidating);
			// 
			// lPagerIndent
			// 
			this.lPagerIndent.AutoSize = true;
			this.lPagerIndent.Location = new System.Drawing.Point(96, 303);
			this.lPagerIndent.Name = "lPagerIndent";
			this.lPagerIndent.Size = new System.Drawing.Size(70, 14);
			this.lPagerIndent.TabIndex = 37;
			this.lPagerIndent.Text = "PagerIndent:";
			this.lPagerIndent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lPagerPosition
			// 
			this.lPagerPosition.AutoSize = true;
			this.lPagerPosition.Location = new System.Drawing.Point(96, 330);
			this.lPagerPosition.Name = "lPagerPosition";
			this.lPagerPosition.Size = new System.Drawing.Size(76, 14);
			this.lPagerPosition.TabIndex = 42;
			this.lPagerPosition.Text = "PagerPosition:";
			this.lPagerPosition.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// cbPagerPosition
			// 
			this.cbPagerPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbPagerPosition.Location = new System.Drawing.Point(174, 327);
			this.cbPagerPosition.Name = "cbPagerPosition";
			this.cbPagerPosition.Size = new System.Drawing.Size(72, 21);
			this.cbPagerPosition.TabIndex = 10;
			this.cbPagerPosition.SelectedIndexChanged += new System.EventHandler(ComboBoxSelectedIndexChanged);
			// 
			// tbPageIndexButtonCount
			// 
			this.tbPageIndexButtonCount.Location = new System.Drawing.Point(375, 300);
			this.tbPageIndexButtonCount.Name = "tbPageIndexButtonCount";
			this.tbPageIndexButtonCount.Size = new System.Drawing.Size(72, 21);
			this.tbPageIndexButtonCount.TabIndex = 8;
			this.tbPageIndexButtonCount.Text = "";
			this.tbPageIndexButtonCount.KeyPress += new KeyPressEventHandler(OnUIControlKeyPress);
			this.tbPageIndexButtonCount.Validating += new CancelEventHandler(OnUIControlValidating);
			// 
			// lPageIndexButtonCount
			// 
			this.lPageIndexButtonCount.AutoSize = true;
			this.lPageIndexButtonCount.Location = new System.Drawing.Point(252, 303);
			this.lPageIndexButtonCount.Name = "lPageIndexButtonCount";
			this.lPageIndexButtonCount.Size = new System.Drawing.Size(123, 14);
			this.lPageIndexButtonCount.TabIndex = 37;
			this.lPageIndexButtonCount.Text = "PageIndexButtonCount:";
			this.lPageIndexButtonCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// opPagerButtons
			// 
			this.opPagerButtons.HighColumnsCountBound = 5;
			this.opPagerButtons.Location = new System.Drawing.Point(12, 390);
			this.opPagerButtons.LowColumnsCountBound = 5;
			this.opPagerButtons.Name = "opPagerButtons";
			this.opPagerButtons.OptionsObject = null;
			this.opPagerButtons.Size = new System.Drawing.Size(594, 33);
			this.opPagerButtons.Sort = true;
			this.opPagerButtons.SortEnumerator = null;
			this.opPagerButtons.TabIndex = 12;
			// 
			// cbShowNavigator
			// 
			this.cbShowNavigator.Location = new System.Drawing.Point(12, 99);
			this.cbShowNavigator.Name = "cbShowNavigator";
			this.cbShowNavigator.Size = new System.Drawing.Size(102, 24);
			this.cbShowNavigator.TabIndex = 0;
			this.cbShowNavigator.Text = "ShowNavigator";
			this.cbShowNavigator.CheckedChanged += new System.EventHandler(CheckBox_CheckedChanged);
			// 
			// cbShowPager
			// 
			this.cbShowPager.Location = new System.Drawing.Point(12, 300);
			this.cbShowPager.Name = "cbShowPager";
			this.cbShowPager.Size = new System.Drawing.Size(84, 24);
			this.cbShowPager.TabIndex = 6;
			this.cbShowPager.Text = "ShowPager";
			this.cbShowPager.CheckedChanged += new System.EventHandler(CheckBox_CheckedChanged);
			// 
			// bvlNavigatorBarSettings
			// 
			this.bvlNavigatorBarSettings.Caption = "Navigator Bar Settings";
			this.bvlNavigatorBarSettings.Location = new System.Drawing.Point(6, 75);
			this.bvlNavigatorBarSettings.Name = "bvlNavigatorBarSettings";
			this.bvlNavigatorBarSettings.Size = new System.Drawing.Size(630, 16);
			this.bvlNavigatorBarSettings.TabIndex = 43;
			// 
			// bvlNavigatorButtons
			// 
			this.bvlNavigatorButtons.Caption = "Navigator Buttons";
			this.bvlNavigatorButtons.Location = new System.Drawing.Point(6, 165);
			this.bvlNavigatorButtons.Name = "bvlNavigatorButtons";
			this.bvlNavigatorButtons.Size = new System.Drawing.Size(630, 16);
			this.bvlNavigatorButtons.TabIndex = 43;
			// 
			// bvlPagerBarSettings
			// 
			this.bvlPagerBarSettings.Caption = "Pager Bar Settings";
			this.bvlPagerBarSettings.Location = new System.Drawing.Point(6, 276);
			this.bvlPagerBarSettings.Name = "bvlPagerBarSettings";
			this.bvlPagerBarSettings.Size = new System.Drawing.Size(630, 16);
			this.bvlPagerBarSettings.TabIndex = 43;
			// 
			// bvlPagerButtons
			// 
			this.bvlPagerButtons.Caption = "Pager Buttons";
			this.bvlPagerButtons.Location = new System.Drawing.Point(6, 366);
			this.bvlPagerButtons.Name = "bvlPagerButtons";
			this.bvlPagerButtons.Size = new System.Drawing.Size(630, 16);
			this.bvlPagerButtons.TabIndex = 43;
			// 
			// bvlBarBtnSettings
			// 
			this.bvlBarBtnSettings.Caption = "Bar Button Settings";
			this.bvlBarBtnSettings.Location = new System.Drawing.Point(6, 12);
			this.bvlBarBtnSettings.Name = "bvlBarBtnSettings";
			this.bvlBarBtnSettings.Size = new System.Drawing.Size(630, 16);
			this.bvlBarBtnSettings.TabIndex = 43;
			// 
			// tbBarBtnWidth
			// 
			this.tbBarBtnWidth.Location = new System.Drawing.Point(84, 36);
			this.tbBarBtnWidth.Name = "tbBarBtnWidth";
			this.tbBarBtnWidth.Size = new System.Drawing.Size(90, 21);
			this.tbBarBtnWidth.TabIndex = 1;
			this.tbBarBtnWidth.Text = "";
			this.tbBarBtnWidth.KeyPress += new KeyPressEventHandler(OnUIControlKeyPress);
			this.tbBarBtnWidth.Validating += new CancelEventHandler(OnUIControlValidating);
			// 
			// lBarBtnWidth
			// 
			this.lBarBtnWidth.AutoSize = true;
			this.lBarBtnWidth.Location = new System.Drawing.Point(12, 39);
			this.lBarBtnWidth.Name = "lBarBtnWidth";
			this.lBarBtnWidth.Size = new System.Drawing.Size(71, 14);
			this.lBarBtnWidth.TabIndex = 37;
			this.lBarBtnWidth.Text = "BarBtnWidth:";
			this.lBarBtnWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// tbBarBtnHeight
			// 
			this.tbBarBtnHeight.Location = new System.Drawing.Point(255, 36);
			this.tbBarBtnHeight.Name = "tbBarBtnHeight";
			this.tbBarBtnHeight.Size = new System.Drawing.Size(90, 21);
			this.tbBarBtnHeight.TabIndex = 1;
			this.tbBarBtnHeight.Text = "";
			this.tbBarBtnHeight.KeyPress += new KeyPressEventHandler(OnUIControlKeyPress);
			this.tbBarBtnHeight.Validating += new CancelEventHandler(OnUIControlValidating);
			// 
			// lBarBtnHeight
			// 
			this.lBarBtnHeight.AutoSize = true;
			this.lBarBtnHeight.Location = new System.Drawing.Point(180, 39);
			this.lBarBtnHeight.Name = "lBarBtnHeight";
			this.lBarBtnHeight.Size = new System.Drawing.Size(74, 14);
			this.lBarBtnHeight.TabIndex = 37;
			this.lBarBtnHeight.Text = "BarBtnHeight:";
			this.lBarBtnHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// PredefinedBarItemsEditorFrame
			// 
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.lbCaption);
			this.Name = "PredefinedBarItemsEditorFrame";
			this.Size = new System.Drawing.Size(780, 540);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Manager order follows the page layout; each Init helper must follow its own
		/// AddCollaborationManager call, or its controls would land in the wrong group.
		/// </summary>
		protected override void InitCollaborationManagers() {
			AddCollaborationManager("NavigatorButtons", EditingGrid.NavigatorButtons);
			InitNavigatorButtonsCollaboratorManager();

			// BarBtnSettings, NavigatorBarSettings and PagerBarSettings all target EditingGrid
			// itself, so only their names set them apart as groups.
			AddCollaborationManager("BarBtnSettings", EditingGrid);
			InitBarBtnSettingsCollaboratorManager();

			// cm is reused for PagerBarSettings below. Each FillComboBox call must receive the
			// manager returned by the AddCollaborationManager call just before it.
			UIControlsEditingObjectCollaboratorManager cm = AddCollaborationManager("NavigatorBarSettings", EditingGrid);
			InitNavigatorBarSettingsCollaboratorManager();
			// The manager returned for NavigatorBarSettings is passed on so the position list is
			// filled only after cbNavigatorPosition is registered under it.
			FillComboBox(cbNavigatorPosition, cm);

			cm = AddCollaborationManager("PagerBarSettings", EditingGrid);
			InitPagerBarSettingsCollaboratorManager();
			FillComboBox(cbPagerPosition, cm);

			AddCollaborationManager("PagerButtons", EditingGrid.PagerButtons);
			InitPagerButtonsCollaboratorManager();

			// ShowNavigator and ShowPager are registered under this group, so the two show check
			// boxes edit EditingGrid.AppearanceOptions rather than the grid itself.
			AddCollaborationManager("AppearanceOptions", EditingGrid.AppearanceOptions);
			InitAppearanceOptionsCollaboratorManager();
		}

		#region Navigator Settings initialization
		/// <summary>
		/// OptionsObject is set before the loop so the panel's Colaborators list reflects
		/// NavigatorButtons; every collaborator control is cast to CheckBox, so a non-check-box
		/// control would throw InvalidCastException.
		/// </summary>
		private void InitNavigatorButtonsCollaboratorManager() {
			//optionsPanel
			optionsPanel.OptionsObject = EditingGrid.NavigatorButtons;
			// Each panel check box gets the same CheckBox_CheckedChanged handler as
			// cbShowNavigator and cbShowPager, then joins the NavigatorButtons group. With zero
			// collaborators the loop does nothing and the group stays empty.
			for(int i = 0; i < optionsPanel.Colaborators.Count; i++) {
				((CheckBox)optionsPanel.Colaborators[i].UIControl).CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
				AddCollaborator(optionsPanel.Colaborators[i]);
			}
		}
		private void InitBarBtnSettingsCollaboratorManager() {
			// Both sizes reach the grid through the shared OnUIControlKeyPress and
			// OnUIControlValidating handlers wired in InitializeComponent.
			AddCollaborator(tbBarBtnWidth, "BarBtnWidth");
			AddCollaborator(tbBarBtnHeight, "BarBtnHeight");
		}
		#endregion

		#region Pager Settings initialization
		private void InitNavigatorBarSettingsCollaboratorManager() {
			// The indent goes through the Validating path, while the position list goes through
			// ComboBoxSelectedIndexChanged.
			AddCollaborator(tbNavigatorIndent, "NavigatorIndent");
			AddCollaborator(cbNavigatorPosition, "NavigatorPosition");
		}
		/// <summary>
		/// Both check boxes push their value through CheckBox_CheckedChanged, wired in
		/// InitializeComponent, not through a Validating handler.
		/// </summary>
		public void InitAppearanceOptionsCollaboratorManager() {
			AddCollaborator(cbShowNavigator, "ShowNavigator");
			AddCollaborator(cbShowPager, "ShowPager");
		}
		private void InitPagerBarSettingsCollaboratorManager() {
			AddCollaborator(tbPagerIndent, "PagerIndent");
			AddCollaborator(cbPagerPosition, "PagerPosition");
			// PageIndexButtonCount is registered under PagerBarSettings, so it edits a property of
			// EditingGrid, not of PagerButtons.
			AddCollaborator(tbPageIndexButtonCount, "PageIndexButtonCount");
		}
		/// <summary>
		/// Same pattern as the navigator panel: the target object is set first, then each check box
		/// is hooked to CheckBox_CheckedChanged and registered.
		/// </summary>
		private void InitPagerButtonsCollaboratorManager() {
			opPagerButtons.OptionsObject = EditingGrid.PagerButtons;
			// With zero collaborators nothing is registered under the PagerButtons group.
			for(int i = 0; i < opPagerButtons.Colaborators.Count; i++) {
				((CheckBox)opPagerButtons.Colaborators[i].UIControl).CheckedChanged += new EventHandler(CheckBox_CheckedChanged);
				AddCollaborator(opPagerButtons.Colaborators[i]);
			}
		}
		#endregion

		/// <summary>
		/// The position lists have no Validating handler, so a selection change is the only point
		/// where their value is pushed to the grid.
		/// </summary>
		private void ComboBoxSelectedIndexChanged(object sender, EventArgs e) {
			// Both position lists share this handler and sender is not read, so the same push runs
			// whichever list changed.
			SendDataToEditingObject();
		}
	}
}
