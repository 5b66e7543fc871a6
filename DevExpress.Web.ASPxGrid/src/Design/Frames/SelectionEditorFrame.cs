/*
 * Binds the grid's selection colours, multi-row and cell selection, and focused-border settings to
 * colour pickers, checkboxes and a border-style drop-down. InitCollaborationManagers registers
 * three managers, for the grid itself, its LayoutOptions and its BehaviorOptions, and each is
 * followed by the AddCollaborator calls for controls whose property names belong to that object.
 * Every edit handler calls SendDataToEditingObject, so the grid is updated as soon as a control's
 * value changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;
using DevExpress.Web.ASPxDataControls.Design.UIControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public class SelectionEditorFrame : PropertiesEditorFrame
	{
		private System.Windows.Forms.Label lSelectedBackColor;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker cpSelectedBackColor;
		private System.Windows.Forms.CheckBox chbEnableMultiSelection;
		private System.Windows.Forms.CheckBox chbCellSelection;
		private System.Windows.Forms.Label lSelectedForeColor;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker cpSelectedForeColor;
		private System.Windows.Forms.Label lFocusedBorderColor;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker cpFocusedBorderColor;
		private System.Windows.Forms.CheckBox chbShowFocusedBorder;
		private System.Windows.Forms.Label lFocusedBorderStyle;
		private System.Windows.Forms.ComboBox cbFocusedBorderStyle;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlFocusedBorder;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlSelection;

		/// <summary>
		/// The 'as' cast gives null when the edited component is not an ASPxGrid, and
		/// InitCollaborationManagers then dereferences it for LayoutOptions and BehaviorOptions.
		/// </summary>
		private ASPxGrid EditingGrid{ get { return this.EditingComponent as ASPxGrid; } }

		private System.ComponentModel.IContainer components = null;

		public SelectionEditorFrame()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing ) {
				if(components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// The three colour pickers share the base key-press and validation handlers and one
		/// TextChanged handler, and the three checkboxes share one CheckedChanged handler, so every
		/// edit ends in a full SendDataToEditingObject.
		/// </summary>
		private void InitializeComponent()
		{
			this.lSelectedBackColor = new System.Windows.Forms.Label();
			this.cpSelectedBackColor = new DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker();
			this.lSelectedForeColor = new System.Windows.Forms.Label();
			this.cpSelectedForeColor = new DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker();
			this.chbEnableMultiSelection = new System.Windows.Forms.CheckBox();
			this.chbCellSelection = new System.Windows.Forms.CheckBox();
			this.lFocusedBorderColor = new System.Windows.Forms.Label();
			this.cpFocusedBorderColor = new DevExpress.Web.ASPxDataControls.Design.UIControls.ColorPicker();
			this.chbShowFocusedBorder = new System.Windows.Forms.CheckBox();
			this.lFocusedBorderStyle = new System.Windows.Forms.Label();
			this.cbFocusedBorderStyle = new System.Windows.Forms.ComboBox();
			this.bvlFocusedBorder = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlSelection = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			this.pnlLeft.Size = new System.Drawing.Size(0, 340);
			this.spVertical.Size = new System.Drawing.Size(3, 340);
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.bvlFocusedBorder,
			this.cbFocusedBorderStyle,
			this.chbEnableMultiSelection,
			this.cpSelectedBackColor,
			this.lSelectedBackColor,
			this.lSelectedForeColor,
			this.cpSelectedForeColor,
			this.chbCellSelection,
			this.lFocusedBorderColor,
			this.cpFocusedBorderColor,
			this.chbShowFocusedBorder,
			this.lFocusedBorderStyle,
			this.bvlSelection});
			this.pnlRight.Size = new System.Drawing.Size(645, 340);
			this.lSelectedBackColor.Location = new System.Drawing.Point(12, 29);
			this.lSelectedBackColor.Name = "lSelectedBackColor";
			this.lSelectedBackColor.Size = new System.Drawing.Size(104, 23);
			this.lSelectedBackColor.TabIndex = 14;
			this.lSelectedBackColor.Text = "SelectedBackColor:";
			this.lSelectedBackColor.TextAlign = ContentAlignment.MiddleRight;
			this.cpSelectedBackColor.Color = System.Drawing.Color.Empty;
			this.cpSelectedBackColor.DockPadding.All = 2;
			this.cpSelectedBackColor.Location = new System.Drawing.Point(117, 30);
			this.cpSelectedBackColor.Name = "cpSelectedBackColor";
			this.cpSelectedBackColor.ServiceProvider = null;
			this.cpSelectedBackColor.Size = new System.Drawing.Size(176, 21);
			this.cpSelectedBackColor.TabIndex = 15;
			this.cpSelectedBackColor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(base.OnUIControlKeyPress);
			this.cpSelectedBackColor.Validating += new System.ComponentModel.CancelEventHandler(base.OnUIControlValidating);
			this.cpSelectedBackColor.TextChanged += new DevExpress.Web.ASPxDataControls.Design.UIControls.TextChangedHandler(this.cpSelectedColor_TextChanged);
			this.lSelectedForeColor.Location = new System.Drawing.Point(12, 56);
			this.lSelectedForeColor.Name = "lSelectedForeColor";
			this.lSelectedForeColor.Size = new System.Drawing.Size(104, 23);
			this.lSelectedForeColor.TabIndex = 14;
			this.lSelectedForeColor.Text = "SelectedForeColor:";
			this.lSelectedForeColor.TextAlign = ContentAlignment.MiddleRight;
			this.cpSelectedForeColor.Color = System.Drawing.Color.Empty;
			this.cpSelectedForeColor.DockPadding.All = 2;
			this.cpSelectedForeColor.Location = new System.Drawing.Point(117, 57);
			this.cpSelectedForeColor.Name = "cpSelectedForeColor";
			this.cpSelectedForeColor.ServiceProvider = null;
			this.cpSelectedForeColor.Size = new System.Drawing.Size(176, 21);
			this.cpSelectedForeColor.TabIndex = 15;
			this.cpSelectedForeColor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(base.OnUIControlKeyPress);
			this.cpSelectedForeColor.Validating += new System.ComponentModel.CancelEventHandler(base.OnUIControlValidating);
			this.cpSelectedForeColor.TextChanged += new DevExpress.Web.ASPxDataControls.Design.UIControls.TextChangedHandler(this.cpSelectedColor_TextChanged);
			this.chbEnableMultiSelection.Location = new System.Drawing.Point(300, 28);
			this.chbEnableMultiSelection.Name = "chbEnableMultiSelection";
			this.chbEnableMultiSelection.Size = new System.Drawing.Size(136, 24);
			this.chbEnableMultiSelection.TabIndex = 16;
			this.chbEnableMultiSelection.Text = "EnableMultiSelection";
			this.chbEnableMultiSelection.CheckedChanged += new System.EventHandler(this.chbEnableMultiSelection_CheckedChanged);
			this.chbCellSelection.Location = new System.Drawing.Point(300, 55);
			this.chbCellSelection.Name = "chbCellSelection";
			this.chbCellSelection.Size = new System.Drawing.Size(96, 24);
			this.chbCellSelection.TabIndex = 16;
			this.chbCellSelection.Text = "CellSelection";
			this.chbCellSelection.CheckedChanged += new System.EventHandler(this.chbEnableMultiSelection_CheckedChanged);
			this.lFocusedBorderColor.Location = new System.Drawing.Point(12, 122);
			this.lFocusedBorderColor.Name = "lFocusedBorderColor";
			this.lFocusedBorderColor.Size = new System.Drawing.Size(112, 23);
			this.lFocusedBorderColor.TabIndex = 14;
			this.lFocusedBorderColor.Text = "FocusedBorderColor:";
			this.lFocusedBorderColor.TextAlign = ContentAlignment.MiddleRight;
			this.cpFocusedBorderColor.Color = System.Drawing.Color.Empty;
			this.cpFocusedBorderColor.DockPadding.All = 2;
			this.cpFocusedBorderColor.Location = new System.Drawing.Point(126, 123);
			this.cpFocusedBorderColor.Name = "cpFocusedBorderColor";
			this.cpFocusedBorderColor.ServiceProvider = null;
			this.cpFocusedBorderColor.Size = new System.Drawing.Size(176, 21);
			this.cpFocusedBorderColor.TabIndex = 15;
			this.cpFocusedBorderColor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(base.OnUIControlKeyPress);
			this.cpFocusedBorderColor.Validating += new System.ComponentModel.CancelEventHandler(base.OnUIControlValidating);
			this.cpFocusedBorderColor.TextChanged += new DevExpress.Web.ASPxDataControls.Design.UIControls.TextChangedHandler(this.cpSelectedColor_TextChanged);
			this.chbShowFocusedBorder.Location = new System.Drawing.Point(309, 121);
			this.chbShowFocusedBorder.Name = "chbShowFocusedBorder";
			this.chbShowFocusedBorder.Size = new System.Drawing.Size(136, 24);
			this.chbShowFocusedBorder.TabIndex = 16;
			this.chbShowFocusedBorder.Text = "ShowFocusedBorder";
			this.chbShowFocusedBorder.CheckedChanged += new System.EventHandler(this.chbEnableMultiSelection_CheckedChanged);
			this.lFocusedBorderStyle.Location = new System.Drawing.Point(12, 149);
			this.lFocusedBorderStyle.Name = "lFocusedBorderStyle";
			this.lFocusedBorderStyle.Size = new System.Drawing.Size(112, 23);
			this.lFocusedBorderStyle.TabIndex = 14;
			this.lFocusedBorderStyle.Text = "FocusedBorderStyle:";
			this.lFocusedBorderStyle.TextAlign = ContentAlignment.MiddleRight;
			this.cbFocusedBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFocusedBorderStyle.Location = new System.Drawing.Point(126, 150);
			this.cbFocusedBorderStyle.Name = "cbFocusedBorderStyle";
			this.cbFocusedBorderStyle.Size = new System.Drawing.Size(176, 21);
			this.cbFocusedBorderStyle.TabIndex = 17;
			this.cbFocusedBorderStyle.SelectedIndexChanged += new System.EventHandler(this.cbFocusedBorderStyle_SelectedIndexChanged);
			this.bvlFocusedBorder.Caption = "Focused border";
			this.bvlFocusedBorder.Location = new System.Drawing.Point(6, 99);
			this.bvlFocusedBorder.Name = "bvlFocusedBorder";
			this.bvlFocusedBorder.Size = new System.Drawing.Size(471, 16);
			this.bvlFocusedBorder.TabIndex = 18;
			this.bvlSelection.Caption = "Selection";
			this.bvlSelection.Location = new System.Drawing.Point(6, 6);
			this.bvlSelection.Name = "bvlSelection";
			this.bvlSelection.Size = new System.Drawing.Size(471, 16);
			this.bvlSelection.TabIndex = 18;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.pnlMain,
			this.lbCaption});
			this.Name = "SelectionEditorFrame";
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Each AddCollaborationManager call is followed by the Init method that registers that
		/// object's properties; the drop-down is filled last, once all collaborators exist.
		/// </summary>
		protected override void InitCollaborationManagers() {
			base.AddCollaborationManager("Selection",		this.EditingGrid);
			this.InitSelectionCollaboratorManager();

			base.AddCollaborationManager("LayoutOptions",		this.EditingGrid.LayoutOptions);
			this.InitLayoutOptionsCollaboratorManager();

			base.AddCollaborationManager("BehaviorOptions",		this.EditingGrid.BehaviorOptions);
			this.InitBehaviorOptionsCollaboratorManager();

			this.FillComboBox();
		}

		public void InitSelectionCollaboratorManager() {
			base.AddCollaborator(this.cpSelectedBackColor,		"SelectedBackColor");
			base.AddCollaborator(this.cpSelectedForeColor,		"SelectedForeColor");
			base.AddCollaborator(this.cpFocusedBorderColor,		"FocusedBorderColor");
			base.AddCollaborator(this.cbFocusedBorderStyle,		"FocusedBorderStyle");
		}

		public void InitLayoutOptionsCollaboratorManager() {
			base.AddCollaborator(this.chbShowFocusedBorder,		"ShowFocusedBorder");
		}

		public void InitBehaviorOptionsCollaboratorManager() {
			base.AddCollaborator(this.chbCellSelection,			"CellSelection");
			base.AddCollaborator(this.chbEnableMultiSelection,	"EnableMultiSelection");
		}

		/// <summary>
		/// DropDownStyle is DropDownList, so the user can only pick one of the BorderStyle values
		/// placed here.
		/// </summary>
		public void FillComboBox() {
			base.FillComboBoxFromEnum(this.cbFocusedBorderStyle, typeof(System.Web.UI.WebControls.BorderStyle));
		}

		/// <summary>
		/// Shared by all three colour pickers, so a change in any of them pushes every bound value
		/// back to the grid.
		/// </summary>
		private void cpSelectedColor_TextChanged(object sender, System.EventArgs e) {
			this.SendDataToEditingObject();
		}

		/// <summary>
		/// Shared by all three checkboxes; Invalidate followed by Update repaints the box
		/// synchronously, so its new state shows before the data push runs.
		/// </summary>
		private void chbEnableMultiSelection_CheckedChanged(object sender, System.EventArgs e) {
			(sender as System.Windows.Forms.CheckBox).Invalidate();
			(sender as System.Windows.Forms.CheckBox).Update();
			this.SendDataToEditingObject();
		}

		private void cbFocusedBorderStyle_SelectedIndexChanged(object sender, System.EventArgs e) {
			this.SendDataToEditingObject();
		}
	}
}
