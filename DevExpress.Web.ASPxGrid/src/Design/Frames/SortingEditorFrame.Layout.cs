/*
 * Creates the right panel's controls and wires their events, including mouse presses on the sorted
 * list.
 */
namespace DevExpress.Web.ASPxGrid.Design.Frames {
	// The layout part of SortingEditorFrame: the lists, buttons and options on the frame's right panel.
	public partial class SortingEditorFrame {
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.tooltips = new System.Windows.Forms.ToolTip(this.components);
			this.bvlAvailableColumns = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.lbAvailable = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.bvlSortedColumns = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.lbSorted = new System.Windows.Forms.ListBox();
			this.bvlOptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.chbEnable = new System.Windows.Forms.CheckBox();
			this.chbEnableMultiSorting = new System.Windows.Forms.CheckBox();
			this.chbAutoSorting = new System.Windows.Forms.CheckBox();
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
																			this.bvlSortedColumns,
																			this.lbSorted,
																			this.bvlOptions,
																			this.chbEnable,
																			this.chbEnableMultiSorting,
																			this.chbAutoSorting});
			this.pnlRight.Location = new System.Drawing.Point(6, 10);
			this.pnlRight.Size = new System.Drawing.Size(594, 276);
			this.pnlRight.VisibleChanged += new System.EventHandler(this.pnlRight_VisibleChanged);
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
			// bvlSortedColumns
			// 
			this.bvlSortedColumns.Caption = "Sorted Columns";
			this.bvlSortedColumns.Location = new System.Drawing.Point(351, 6);
			this.bvlSortedColumns.Name = "bvlSortedColumns";
			this.bvlSortedColumns.Size = new System.Drawing.Size(237, 16);
			this.bvlSortedColumns.TabIndex = 6;
			// 
			// lbSorted
			// 
			this.lbSorted.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbSorted.ItemHeight = 16;
			this.lbSorted.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbSorted_DrawItem);
			this.lbSorted.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			this.lbSorted.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lbSorted_MouseDown);
			this.lbSorted.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lbSorted_MouseUp);
			this.lbSorted.Location = new System.Drawing.Point(357, 30);
			this.lbSorted.Name = "lbSorted";
			this.lbSorted.Size = new System.Drawing.Size(225, 150);
			this.lbSorted.TabIndex = 7;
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
			this.chbEnable.Text = "Enable sorting";
			this.chbEnable.CheckedChanged += new System.EventHandler(this.chbEnable_CheckedChanged);
			this.chbEnable.Location = new System.Drawing.Point(357, 206);
			this.chbEnable.Name = "chbEnable";
			this.chbEnable.Size = new System.Drawing.Size(225, 18);
			this.chbEnable.TabIndex = 9;
			// 
			// chbEnableMultiSorting
			// 
			this.chbEnableMultiSorting.Text = "Enable multi-column sorting";
			this.chbEnableMultiSorting.CheckedChanged += new System.EventHandler(this.chbEnableMultiSorting_CheckedChanged);
			this.chbEnableMultiSorting.Location = new System.Drawing.Point(357, 228);
			this.chbEnableMultiSorting.Name = "chbEnableMultiSorting";
			this.chbEnableMultiSorting.Size = new System.Drawing.Size(225, 18);
			this.chbEnableMultiSorting.TabIndex = 10;
			// 
			// chbAutoSorting
			// 
			this.chbAutoSorting.Text = "Auto sorting";
			this.chbAutoSorting.CheckedChanged += new System.EventHandler(this.chbAutoSorting_CheckedChanged);
			this.chbAutoSorting.Location = new System.Drawing.Point(357, 250);
			this.chbAutoSorting.Name = "chbAutoSorting";
			this.chbAutoSorting.Size = new System.Drawing.Size(225, 18);
			this.chbAutoSorting.TabIndex = 11;
			// 
			// SortingEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "SortingEditorFrame";
			this.Size = new System.Drawing.Size(603, 324);
			this.Load += new System.EventHandler(this.SortingEditorFrame_Load);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
