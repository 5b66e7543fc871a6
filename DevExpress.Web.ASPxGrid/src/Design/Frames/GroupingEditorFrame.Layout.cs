/*
 * Creates the right panel's controls and hooks their events to the frame's handlers.
 */
namespace DevExpress.Web.ASPxGrid.Design.Frames {
	// The layout part of GroupingEditorFrame: the lists, buttons and options on the frame's right panel.
	public partial class GroupingEditorFrame {
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tooltips = new System.Windows.Forms.ToolTip(this.components);
			this.bvlAvailableColumns = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.lbAvailable = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.bvlGrouppedColumns = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.lbGroupped = new System.Windows.Forms.ListBox();
			this.bvlOptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.chbEnable = new System.Windows.Forms.CheckBox();
			this.chbEnableButtons = new System.Windows.Forms.CheckBox();
			this.chbShowPanel = new System.Windows.Forms.CheckBox();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(0, 276);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																			this.bvlAvailableColumns,
																			this.lbAvailable,
																			this.btnAdd,
																			this.btnRemove,
																			this.btnUp,
																			this.btnDown,
																			this.bvlGrouppedColumns,
																			this.lbGroupped,
																			this.bvlOptions,
																			this.chbEnable,
																			this.chbEnableButtons,
																			this.chbShowPanel});
			this.pnlRight.Location = new System.Drawing.Point(6, 10);
			this.pnlRight.Size = new System.Drawing.Size(594, 276);
			// 
			// bvlAvailableColumns
			// 
			this.bvlAvailableColumns.Caption = "Available Columns";
			this.bvlAvailableColumns.Location = new System.Drawing.Point(6, 6);
			this.bvlAvailableColumns.Name = "bvlAvailableColumns";
			this.bvlAvailableColumns.Size = new System.Drawing.Size(237, 16);
			this.bvlAvailableColumns.TabIndex = 0;
			// 
			// lbAvailable
			// 
			this.lbAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbAvailable.ItemHeight = 16;
			this.lbAvailable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbAvailable_DrawItem);
			this.lbAvailable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			this.lbAvailable.Location = new System.Drawing.Point(12, 30);
			this.lbAvailable.Name = "lbAvailable";
			this.lbAvailable.Size = new System.Drawing.Size(225, 228);
			this.lbAvailable.TabIndex = 1;
			// 
			// btnAdd
			// 
			this.btnAdd.Text = "Add >";
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			this.btnAdd.Location = new System.Drawing.Point(249, 60);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(90, 23);
			this.btnAdd.TabIndex = 2;
			// 
			// btnRemove
			// 
			this.btnRemove.Text = "< Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			this.btnRemove.Location = new System.Drawing.Point(249, 90);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(90, 23);
			this.btnRemove.TabIndex = 3;
			// 
			// btnUp
			// 
			this.btnUp.Text = "Up";
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			this.btnUp.Location = new System.Drawing.Point(249, 130);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(90, 23);
			this.btnUp.TabIndex = 4;
			// 
			// btnDown
			// 
			this.btnDown.Text = "Down";
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			this.btnDown.Location = new System.Drawing.Point(249, 160);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(90, 23);
			this.btnDown.TabIndex = 5;
			// 
			// bvlGrouppedColumns
			// 
			this.bvlGrouppedColumns.Caption = "Grouped Columns";
			this.bvlGrouppedColumns.Location = new System.Drawing.Point(351, 6);
			this.bvlGrouppedColumns.Name = "bvlGrouppedColumns";
			this.bvlGrouppedColumns.Size = new System.Drawing.Size(237, 16);
			this.bvlGrouppedColumns.TabIndex = 6;
			// 
			// lbGroupped
			// 
			this.lbGroupped.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbGroupped.ItemHeight = 16;
			this.lbGroupped.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbGroupped_DrawItem);
			this.lbGroupped.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			this.lbGroupped.Location = new System.Drawing.Point(357, 30);
			this.lbGroupped.Name = "lbGroupped";
			this.lbGroupped.Size = new System.Drawing.Size(225, 150);
			this.lbGroupped.TabIndex = 7;
			// 
			// bvlOptions
			// 
			this.bvlOptions.Caption = "Options";
			this.bvlOptions.Location = new System.Drawing.Point(351, 186);
			this.bvlOptions.Name = "bvlOptions";
			this.bvlOptions.Size = new System.Drawing.Size(237, 16);
			this.bvlOptions.TabIndex = 8;
			// 
			// chbEnable
			// 
			this.chbEnable.Text = "Enable grouping";
			this.chbEnable.CheckedChanged += new System.EventHandler(this.chbEnable_CheckedChanged);
			this.chbEnable.Location = new System.Drawing.Point(357, 206);
			this.chbEnable.Name = "chbEnable";
			this.chbEnable.Size = new System.Drawing.Size(225, 18);
			this.chbEnable.TabIndex = 9;
			// 
			// chbEnableButtons
			// 
			this.chbEnableButtons.Text = "Enable grouping buttons";
			this.chbEnableButtons.CheckedChanged += new System.EventHandler(this.chbEnableButtons_CheckedChanged);
			this.chbEnableButtons.Location = new System.Drawing.Point(357, 228);
			this.chbEnableButtons.Name = "chbEnableButtons";
			this.chbEnableButtons.Size = new System.Drawing.Size(225, 18);
			this.chbEnableButtons.TabIndex = 10;
			// 
			// chbShowPanel
			// 
			this.chbShowPanel.Text = "Show group panel";
			this.chbShowPanel.CheckedChanged += new System.EventHandler(this.chbShowPanel_CheckedChanged);
			this.chbShowPanel.Location = new System.Drawing.Point(357, 250);
			this.chbShowPanel.Name = "chbShowPanel";
			this.chbShowPanel.Size = new System.Drawing.Size(225, 18);
			this.chbShowPanel.TabIndex = 11;
			// 
			// GroupingEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "GroupingEditorFrame";
			this.Size = new System.Drawing.Size(603, 324);
			this.Load += new System.EventHandler(this.GroupingEditorFrame_Load);
			this.VisibleChanged += new System.EventHandler(this.GroupingEditorFrame_VisibleChanged);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
