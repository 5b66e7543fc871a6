/*
 * Builds a design-time panel that binds Windows Forms controls to properties of the grid being
 * edited. The designer layout places the controls and hooks their edit events to handlers of the
 * base frame. The InitCollaborationManagers override then registers the grid, its status bar
 * sections, its section captions and its appearance options as bound objects, and ties each
 * control to a named property. The CopyDataFromComponent override sets how the options panel is
 * sorted before the base class copies the grid's values in.
 */
namespace DevExpress.Web.ASPxGrid.Design.Frames {
	using System;
	using System.Windows.Forms;
  using DevExpress.Web.ASPxDataControls;


	/// <summary>
	/// Reuses the base frame's pnlRight, optionsPanel, lbCaption and handlers, and adds one text
	/// box per status bar setting and per section caption.
	/// </summary>
	public class PredefinedStatusBarItemsEditorFrame : DevExpress.Web.ASPxGrid.Design.Frames.PredefinedItemsEditorFrame {
		private System.Windows.Forms.Label lStatusBarHeight;
		private System.Windows.Forms.TextBox tbStatusBarHeight;
		private System.Windows.Forms.Label lStatusText;
		private System.Windows.Forms.TextBox tbStatusText;
		private System.Windows.Forms.TextBox tbPageCount;
		private System.Windows.Forms.Label lPageCount;
		private System.Windows.Forms.Label lPageIndex;
		private System.Windows.Forms.TextBox tbPageIndex;
		private System.Windows.Forms.Label lRecordCount;
		private System.Windows.Forms.TextBox tbRecordCount;
		private System.Windows.Forms.TextBox tbStatus;
		private System.Windows.Forms.Label lStatus;
		private System.Windows.Forms.Label lTotalRows;
		private System.Windows.Forms.TextBox tbTotalRows;
		private System.Windows.Forms.Label lTotalVisible;
		private System.Windows.Forms.TextBox tbTotalVisible;
		private System.Windows.Forms.Label lVisibleInterval;
		private System.Windows.Forms.TextBox tbVisibleInterval;
		private System.Windows.Forms.CheckBox chbShowStatusBar;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlStatusBarSettings;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlStatusBarSections;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlStatusBarSectionCaptions;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

    public PredefinedStatusBarItemsEditorFrame() {
      InitializeComponent();
    }

		protected override void Dispose( bool disposing ) {
      if( disposing && ( components != null ) ) {
        components.Dispose();
      }
      base.Dispose( disposing );
		}

    /// <summary>
    /// Every text box shares OnUIControlKeyPress and OnUIControlValidating, so all of them are
    /// checked the same way. Layout is suspended while controls are added to pnlRight and resumed
    /// at the end.
    /// </summary>
    private void InitializeComponent() {
      lStatusBarHeight = new Label();
      tbStatusBarHeight = new TextBox();
      tbStatusText = new TextBox();
      lStatusText = new Label();
      tbPageCount = new TextBox();
      lPageCount = new Label();
      lPageIndex = new Label();
      tbPageIndex = new TextBox();
      lRecordCount = new Label();
      tbRecordCount = new TextBox();
      tbStatus = new TextBox();
      lStatus = new Label();
      lTotalRows = new Label();
      tbTotalRows = new TextBox();
      lTotalVisible = new Label();
      tbTotalVisible = new TextBox();
      lVisibleInterval = new Label();
      tbVisibleInterval = new TextBox();
      chbShowStatusBar = new CheckBox();
      bvlStatusBarSettings = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
      bvlStatusBarSections = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
      bvlStatusBarSectionCaptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
      this.pnlRight.SuspendLayout();
      this.pnlMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // optionsPanel
      // 
      this.optionsPanel.Location = new System.Drawing.Point(12, 93);
      this.optionsPanel.LowColumnsCountBound = 3;
      this.optionsPanel.Size = new System.Drawing.Size(543, 45);
      this.optionsPanel.TabIndex = 3;
      // 
      // pnlLeft
      // 
      this.pnlLeft.Size = new System.Drawing.Size(3, 340);
      // 
      // spVertical
      // 
      this.spVertical.Location = new System.Drawing.Point(3, 10);
      // 
      // pnlRight
      // 
      this.pnlRight.Controls.AddRange(new Control[] {
                                                      this.bvlStatusBarSectionCaptions,
                                                      this.bvlStatusBarSections,
                                                      this.bvlStatusBarSettings,
                                                      this.tbStatusBarHeight,
                                                      this.lStatusBarHeight,
                                                      this.chbShowStatusBar,
                                                      this.tbStatusText,
                                                      this.lStatusText,
                                                      this.tbPageCount,
                                                      this.lPageCount,
                                                      this.lPageIndex,
                                                      this.tbPageIndex,
                                                      this.lRecordCount,
                                                      this.tbRecordCount,
                                                      this.tbStatus,
                                                      this.lStatus,
                                                      this.lTotalRows,
                                                      this.tbTotalRows,
                                                      this.lTotalVisible,
                                                      this.tbTotalVisible,
                                                      this.tbVisibleInterval,
                                                      this.lVisibleInterval});
      this.pnlRight.Location = new System.Drawing.Point(6, 10);
      this.pnlRight.Size = new System.Drawing.Size(642, 340);
      // 
      // lbCaption
      // 
      this.lbCaption.Size = new System.Drawing.Size(648, 24);
      // 
      // pnlMain
      // 
      this.pnlMain.Size = new System.Drawing.Size(648, 360);
      // 
      // lStatusBarHeight
      // 
      this.lStatusBarHeight.AutoSize = true;
      this.lStatusBarHeight.Location = new System.Drawing.Point(114, 34);
      this.lStatusBarHeight.Name = "lStatusBarHeight";
      this.lStatusBarHeight.Size = new System.Drawing.Size(89, 14);
      this.lStatusBarHeight.TabIndex = 6;
      this.lStatusBarHeight.Text = "StatusBarHeight:";
      this.lStatusBarHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbStatusBarHeight
      // 
      this.tbStatusBarHeight.Location = new System.Drawing.Point(204, 30);
      this.tbStatusBarHeight.Name = "tbStatusBarHeight";
      this.tbStatusBarHeight.Size = new System.Drawing.Size(72, 21);
      this.tbStatusBarHeight.TabIndex = 1;
      this.tbStatusBarHeight.Text = "";
      this.tbStatusBarHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbStatusBarHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // tbStatusText
      // 
      this.tbStatusText.Location = new System.Drawing.Point(348, 30);
      this.tbStatusText.Name = "tbStatusText";
      this.tbStatusText.Size = new System.Drawing.Size(132, 21);
      this.tbStatusText.TabIndex = 2;
      this.tbStatusText.Text = "";
      this.tbStatusText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbStatusText.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lStatusText
      // 
      this.lStatusText.AutoSize = true;
      this.lStatusText.Location = new System.Drawing.Point(282, 34);
      this.lStatusText.Name = "lStatusText";
      this.lStatusText.Size = new System.Drawing.Size(61, 14);
      this.lStatusText.TabIndex = 6;
      this.lStatusText.Text = "StatusText:";
      this.lStatusText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbPageCount
      // 
      this.tbPageCount.Location = new System.Drawing.Point(93, 180);
      this.tbPageCount.Name = "tbPageCount";
      this.tbPageCount.Size = new System.Drawing.Size(393, 21);
      this.tbPageCount.TabIndex = 4;
      this.tbPageCount.Text = "";
      this.tbPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbPageCount.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lPageCount
      // 
      this.lPageCount.AutoSize = true;
      this.lPageCount.Location = new System.Drawing.Point(12, 184);
      this.lPageCount.Name = "lPageCount";
      this.lPageCount.Size = new System.Drawing.Size(66, 14);
      this.lPageCount.TabIndex = 6;
      this.lPageCount.Text = "Page Count:";
      this.lPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lPageIndex
      // 
      this.lPageIndex.AutoSize = true;
      this.lPageIndex.Location = new System.Drawing.Point(12, 211);
      this.lPageIndex.Name = "lPageIndex";
      this.lPageIndex.Size = new System.Drawing.Size(65, 14);
      this.lPageIndex.TabIndex = 6;
      this.lPageIndex.Text = "Page Index:";
      this.lPageIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbPageIndex
      // 
      this.tbPageIndex.Location = new System.Drawing.Point(93, 207);
      this.tbPageIndex.Name = "tbPageIndex";
      this.tbPageIndex.Size = new System.Drawing.Size(393, 21);
      this.tbPageIndex.TabIndex = 5;
      this.tbPageIndex.Text = "";
      this.tbPageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbPageIndex.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lRecordCount
      // 
      this.lRecordCount.AutoSize = true;
      this.lRecordCount.Location = new System.Drawing.Point(12, 238);
      this.lRecordCount.Name = "lRecordCount";
      this.lRecordCount.Size = new System.Drawing.Size(76, 14);
      this.lRecordCount.TabIndex = 6;
      this.lRecordCount.Text = "Record Count:";
      this.lRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbRecordCount
      // 
      this.tbRecordCount.Location = new System.Drawing.Point(93, 234);
      this.tbRecordCount.Name = "tbRecordCount";
      this.tbRecordCount.Size = new System.Drawing.Size(393, 21);
      this.tbRecordCount.TabIndex = 6;
      this.tbRecordCount.Text = "";
      this.tbRecordCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbRecordCount.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // tbStatus
      // 
      this.tbStatus.Location = new System.Drawing.Point(93, 261);
      this.tbStatus.Name = "tbStatus";
      this.tbStatus.Size = new System.Drawing.Size(393, 21);
      this.tbStatus.TabIndex = 7;
      this.tbStatus.Text = "";
      this.tbStatus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbStatus.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lStatus
      // 
      this.lStatus.AutoSize = true;
      this.lStatus.Location = new System.Drawing.Point(12, 265);
      this.lStatus.Name = "lStatus";
      this.lStatus.Size = new System.Drawing.Size(39, 14);
      this.lStatus.TabIndex = 6;
      this.lStatus.Text = "Status:";
      this.lStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lTotalRows
      // 
      this.lTotalRows.AutoSize = true;
      this.lTotalRows.Location = new System.Drawing.Point(12, 292);
      this.lTotalRows.Name = "lTotalRows";
      this.lTotalRows.Size = new System.Drawing.Size(63, 14);
      this.lTotalRows.TabIndex = 6;
      this.lTotalRows.Text = "Total Rows:";
      this.lTotalRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbTotalRows
      // 
      this.tbTotalRows.Location = new System.Drawing.Point(93, 288);
      this.tbTotalRows.Name = "tbTotalRows";
      this.tbTotalRows.Size = new System.Drawing.Size(393, 21);
      this.tbTotalRows.TabIndex = 8;
      this.tbTotalRows.Text = "";
      this.tbTotalRows.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbTotalRows.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lTotalVisible
      // 
      this.lTotalVisible.AutoSize = true;
      this.lTotalVisible.Location = new System.Drawing.Point(12, 319);
      this.lTotalVisible.Name = "lTotalVisible";
      this.lTotalVisible.Size = new System.Drawing.Size(69, 14);
      this.lTotalVisible.TabIndex = 6;
      this.lTotalVisible.Text = "Total Visible:";
      this.lTotalVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbTotalVisible
      // 
      this.tbTotalVisible.Location = new System.Drawing.Point(93, 315);
      this.tbTotalVisible.Name = "tbTotalVisible";
      this.tbTotalVisible.Size = new System.Drawing.Size(393, 21);
      this.tbTotalVisible.TabIndex = 9;
      this.tbTotalVisible.Text = "";
      this.tbTotalVisible.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbTotalVisible.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // lVisibleInterval
      // 
      this.lVisibleInterval.AutoSize = true;
      this.lVisibleInterval.Location = new System.Drawing.Point(12, 346);
      this.lVisibleInterval.Name = "lVisibleInterval";
      this.lVisibleInterval.Size = new System.Drawing.Size(82, 14);
      this.lVisibleInterval.TabIndex = 6;
      this.lVisibleInterval.Text = "Visible Interval:";
      this.lVisibleInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // tbVisibleInterval
      // 
      this.tbVisibleInterval.Location = new System.Drawing.Point(93, 342);
      this.tbVisibleInterval.Name = "tbVisibleInterval";
      this.tbVisibleInterval.Size = new System.Drawing.Size(393, 21);
      this.tbVisibleInterval.TabIndex = 10;
      this.tbVisibleInterval.Text = "";
      this.tbVisibleInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
      this.tbVisibleInterval.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
      // 
      // chbShowStatusBar
      // 
      this.chbShowStatusBar.Location = new System.Drawing.Point(12, 29);
      this.chbShowStatusBar.Name = "chbShowStatusBar";
      this.chbShowStatusBar.TabIndex = 0;
      this.chbShowStatusBar.Text = "ShowStatusBar";
      this.chbShowStatusBar.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
      // 
      // bvlStatusBarSettings
      // 
      this.bvlStatusBarSettings.Caption = "Status Bar Settings";
      this.bvlStatusBarSettings.Location = new System.Drawing.Point(6, 6);
      this.bvlStatusBarSettings.Name = "bvlStatusBarSettings";
      this.bvlStatusBarSettings.Size = new System.Drawing.Size(504, 16);
      this.bvlStatusBarSettings.TabIndex = 11;
      // 
      // bvlStatusBarSections
      // 
      this.bvlStatusBarSections.Caption = "Status Bar Sections";
      this.bvlStatusBarSections.Location = new System.Drawing.Point(6, 69);
      this.bvlStatusBarSections.Name = "bvlStatusBarSections";
      this.bvlStatusBarSections.Size = new System.Drawing.Size(507, 16);
      this.bvlStatusBarSections.TabIndex = 12;
      // 
      // bvlStatusBarSectionCaptions
      // 
      this.bvlStatusBarSectionCaptions.Caption = "Status Bar Section Captions";
      this.bvlStatusBarSectionCaptions.Location = new System.Drawing.Point(6, 156);
      this.bvlStatusBarSectionCaptions.Name = "bvlStatusBarSectionCaptions";
      this.bvlStatusBarSectionCaptions.Size = new System.Drawing.Size(507, 16);
      this.bvlStatusBarSectionCaptions.TabIndex = 13;
      // 
      // PredefinedStatusBarItemsEditorFrame
      // 
      this.Controls.AddRange(new Control[] {
                                             this.pnlMain,
                                             this.lbCaption});
      this.Name = "PredefinedStatusBarItemsEditorFrame";
      this.Size = new System.Drawing.Size(615, 486);
      this.pnlRight.ResumeLayout(false);
      this.pnlMain.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// Each AddCollaborationManager call is followed directly by the Init method that adds the
    /// controls for that object.
    /// </summary>
    protected override void InitCollaborationManagers() {
      AddCollaborationManager("StatusBarSections", EditingGrid.StatusBarSections);
      InitStatusBarSectionsCollaboratorManager();
      AddCollaborationManager("StatusBarSettings", EditingGrid);
      InitStatusBarSettingsCollaboratorManager();
      AddCollaborationManager("StatusBarSettings", EditingGrid.StatusBarSectionCaptions);
      InitStatusBarSectionCaptionsCollaboratorManager();
      AddCollaborationManager("AppearanceOptions", EditingGrid.AppearanceOptions);
      InitAppearanceOptionsCollaboratorManage();
    }

    /// <summary>
    /// Binds the check box to ShowStatusBar on AppearanceOptions, so hiding the bar is stored there
    /// and not on the grid.
    /// </summary>
    public void InitAppearanceOptionsCollaboratorManage() {
      this.AddCollaborator(chbShowStatusBar, "ShowStatusBar");
    }

    /// <summary>
    /// OptionsObject is set before the loop so the panel's Colaborators list describes the section
    /// flags. Each entry's check box then gets CheckedChanged and is registered as a collaborator.
    /// </summary>
    private void InitStatusBarSectionsCollaboratorManager() {
      optionsPanel.OptionsObject = EditingGrid.StatusBarSections;
      for (int i = 0; i < optionsPanel.Colaborators.Count; i++) {
        (optionsPanel.Colaborators[i].UIControl as CheckBox).CheckedChanged += new EventHandler(this.CheckBox_CheckedChanged);
        this.AddCollaborator(optionsPanel.Colaborators[i]);
      }
    }

    /// <summary>
    /// Both text boxes bind to properties on EditingGrid itself.
    /// </summary>
    public void InitStatusBarSettingsCollaboratorManager() {
      this.AddCollaborator(this.tbStatusBarHeight, "StatusBarHeight");
      this.AddCollaborator(this.tbStatusText, "StatusText");
    }

    /// <summary>
    /// Each caption text box binds to one property of StatusBarSectionCaptions.
    /// </summary>
    public void InitStatusBarSectionCaptionsCollaboratorManager() {
      this.AddCollaborator(this.tbPageCount, "BarStatusSectionCaptionPageCount");
      this.AddCollaborator(this.tbPageIndex, "BarStatusSectionCaptionPageIndex");
      this.AddCollaborator(this.tbRecordCount, "BarStatusSectionCaptionRecordCount");
      this.AddCollaborator(this.tbStatus, "BarStatusSectionCaptionStatus");
      this.AddCollaborator(this.tbTotalRows, "BarStatusSectionCaptionTotalRows");
      this.AddCollaborator(this.tbTotalVisible, "BarStatusSectionCaptionTotalVisible");
      this.AddCollaborator(this.tbVisibleInterval, "BarStatusSectionCaptionVisibleInterval");
    }

    /// <summary>
    /// SortEnumerator is assigned before base.CopyDataFromComponent, so it is already in place when
    /// the base copy runs.
    /// </summary>
    protected override void CopyDataFromComponent() {
      optionsPanel.SortEnumerator = typeof(BarStatusSectionType);
      base.CopyDataFromComponent();
    }
  }
}
