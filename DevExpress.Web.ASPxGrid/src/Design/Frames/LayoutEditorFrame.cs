/*
 * Builds a two-tab property page on top of PropertiesEditorFrame and ties each input control to a
 * named property of the grid being edited. InitializeComponent creates and lays out the controls
 * and hooks up their events. InitCollaborationManager then pairs each control with a property name
 * and fills the drop-down lists from the enum types of those properties, which it finds by
 * reflection on InitInfo.EditingObject. Text boxes and the URL picker report changes through the
 * shared key-press and validating handlers. Up-down and combo controls instead push every change
 * at once through SendDataToEditingObject.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.ComponentModel;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
    /// <summary>
    /// Splits the settings across a General Properties tab (appearance, scroll bars, size, delete
    /// message) and an Item Properties tab (header, row, group row, footer, group panel).
    /// </summary>
    public class LayoutEditorFrame : PropertiesEditorFrame {
        /// <summary>
        /// Holds both tab pages and fills pnlRight. General Properties is added first, so it is the
        /// page shown at index 0 even though its TabIndex is 1.
        /// </summary>
        private TabControl tcProperties;
        private TabPage tpItemProperties;
        private TabPage tpMiscProperties;
        /// <summary>
        /// The Bevel fields are only captioned headings over groups of inputs. None is passed to
        /// AddCollaborator, so they carry no property value.
        /// </summary>
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlAppearance;
        /// <summary>
        /// Edits BackImageUrl. InitializeComponent leaves its ServiceProvider null, and
        /// InitServiceProviderRequirers registers it as the one control needing a service provider.
        /// </summary>
        private DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker upBackImage;
        private TextBox tbHeaderHeight;
        private Label lHeaderHeight;
        private TextBox tbGroupPanelHeight;
        private Label lGroupPanelHeight;
        private TextBox tbGroupPanelText;
        private Label lGroupPanelText;
        private TextBox tbItemHeight;
        private Label lItemHeight;
        private TextBox tbEditItemHeight;
        private Label lEditItemHeight;
        private Label lRowButnWidth;
        private TextBox tbRowBtnWidth;
        private Label lExpandBtnHeight;
        private Label lExpandBtnWidth;
        private TextBox tbExpandBtnHeight;
        private TextBox tbGroupRowIndent;
        private Label lGroupRowIndent;
        private TextBox tbExpandBtnWidth;
        private TextBox tbFooterHeight;
        private Label lFooterHeight;
        private ComboBox cbFooterMode;
        private Label lFooterMode;
        private Label lGridLines;
        /// <summary>
        /// The decimal bit arrays give this control and udCellPadding a range of -1 to 65535. The
        /// Minimum array has a low word of 1 and the sign bit set in its flags word, which makes
        /// -1.
        /// </summary>
        private NumericUpDown udCellSpacing;
        private NumericUpDown udCellPadding;
        private Label lCellSpacing;
        private Label lCellPadding;
        private ComboBox cbBorderCollapse;
        private Label lBorderCollapse;
        private Label lBackImage;
        private ComboBox cbGridLines;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlScrollBars;
        private Label lScrollBars;
        private ComboBox cbScrollBars;
        private TextBox tbScrollBarSize;
        private Label lScrollBarSize;
        private Label lHeight;
        private TextBox tbHeight;
        private TextBox tbConfirmDelMsg;
        private Label lConfirmDelMsg;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlSize;
        private Label lPageSize;
        /// <summary>
        /// Only Maximum is set for this control, so Minimum keeps the NumericUpDown default of 0
        /// and the page size ranges from 0 to 65535.
        /// </summary>
        private NumericUpDown udPageSize;
        private TextBox tbWidth;
        private Label lWidth;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlMiscellaneous;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlHeader;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlRow;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlGroupRow;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlFooter;
        private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlGroupPanel;
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Only creates and lays out controls. Property names, combo items and the service provider
        /// link are set later by the Init overrides.
        /// </summary>
        public LayoutEditorFrame() {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing) {
            if(disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout of pnlRight, pnlMain, the tab control and its pages is suspended while controls
        /// are added and resumed at the end. The three up-down controls are wrapped in
        /// BeginInit/EndInit so their Maximum and Minimum can be set without the current value
        /// being clamped in between.
        /// </summary>
        private void InitializeComponent() {
            this.tcProperties = new System.Windows.Forms.TabControl();
            this.tpMiscProperties = new System.Windows.Forms.TabPage();
            this.bvlAppearance = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.upBackImage = new DevExpress.Web.ASPxDataControls.Design.UIControls.UrlPicker();
            this.lScrollBars = new System.Windows.Forms.Label();
            this.cbScrollBars = new System.Windows.Forms.ComboBox();
            this.tbScrollBarSize = new System.Windows.Forms.TextBox();
            this.lScrollBarSize = new System.Windows.Forms.Label();
            this.lHeight = new System.Windows.Forms.Label();
            this.tbHeight = new System.Windows.Forms.TextBox();
            this.tbConfirmDelMsg = new System.Windows.Forms.TextBox();
            this.lConfirmDelMsg = new System.Windows.Forms.Label();
            this.lPageSize = new System.Windows.Forms.Label();
            this.udPageSize = new System.Windows.Forms.NumericUpDown();
            this.tbWidth = new System.Windows.Forms.TextBox();
            this.lWidth = new System.Windows.Forms.Label();
            this.lGridLines = new System.Windows.Forms.Label();
            this.udCellSpacing = new System.Windows.Forms.NumericUpDown();
            this.udCellPadding = new System.Windows.Forms.NumericUpDown();
            this.lCellSpacing = new System.Windows.Forms.Label();
            this.lCellPadding = new System.Windows.Forms.Label();
            this.cbBorderCollapse = new System.Windows.Forms.ComboBox();
            this.lBorderCollapse = new System.Windows.Forms.Label();
            this.lBackImage = new System.Windows.Forms.Label();
            this.cbGridLines = new System.Windows.Forms.ComboBox();
            this.bvlScrollBars = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlSize = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlMiscellaneous = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.tpItemProperties = new System.Windows.Forms.TabPage();
            this.bvlHeader = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.tbHeaderHeight = new System.Windows.Forms.TextBox();
            this.lHeaderHeight = new System.Windows.Forms.Label();
            this.tbGroupPanelHeight = new System.Windows.Forms.TextBox();
            this.lGroupPanelHeight = new System.Windows.Forms.Label();
            this.tbGroupPanelText = new System.Windows.Forms.TextBox();
            this.lGroupPanelText = new System.Windows.Forms.Label();
            this.tbItemHeight = new System.Windows.Forms.TextBox();
            this.lItemHeight = new System.Windows.Forms.Label();
            this.tbEditItemHeight = new System.Windows.Forms.TextBox();
            this.lEditItemHeight = new System.Windows.Forms.Label();
            this.lRowButnWidth = new System.Windows.Forms.Label();
            this.tbRowBtnWidth = new System.Windows.Forms.TextBox();
            this.lExpandBtnHeight = new System.Windows.Forms.Label();
            this.lExpandBtnWidth = new System.Windows.Forms.Label();
            this.tbExpandBtnHeight = new System.Windows.Forms.TextBox();
            this.tbGroupRowIndent = new System.Windows.Forms.TextBox();
            this.lGroupRowIndent = new System.Windows.Forms.Label();
            this.tbExpandBtnWidth = new System.Windows.Forms.TextBox();
            this.tbFooterHeight = new System.Windows.Forms.TextBox();
            this.lFooterHeight = new System.Windows.Forms.Label();
            this.cbFooterMode = new System.Windows.Forms.ComboBox();
            this.lFooterMode = new System.Windows.Forms.Label();
            this.bvlRow = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlGroupRow = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlFooter = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlGroupPanel = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tcProperties.SuspendLayout();
            this.tpMiscProperties.SuspendLayout();
            this.udPageSize.BeginInit();
            this.udCellSpacing.BeginInit();
            this.udCellPadding.BeginInit();
            this.tpItemProperties.SuspendLayout();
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
            this.tcProperties});
            this.pnlRight.Size = new System.Drawing.Size(645, 340);
            // 
            // lbCaption
            // 
            this.lbCaption.Size = new System.Drawing.Size(648, 24);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(648, 360);
            // 
            // tcProperties
            // 
            this.tcProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tpMiscProperties,
            this.tpItemProperties});
            this.tcProperties.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcProperties.HotTrack = true;
            this.tcProperties.Name = "tcProperties";
            this.tcProperties.SelectedIndex = 0;
            this.tcProperties.Size = new System.Drawing.Size(645, 340);
            this.tcProperties.TabIndex = 0;
            // 
            // tpMiscProperties
            // 
            this.tpMiscProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bvlAppearance,
            this.upBackImage,
            this.lScrollBars,
            this.cbScrollBars,
            this.tbScrollBarSize,
            this.lScrollBarSize,
            this.lHeight,
            this.tbHeight,
            this.tbConfirmDelMsg,
            this.lConfirmDelMsg,
            this.lPageSize,
            this.udPageSize,
            this.tbWidth,
            this.lWidth,
            this.lGridLines,
            this.udCellSpacing,
            this.udCellPadding,
            this.lCellSpacing,
            this.lCellPadding,
            this.cbBorderCollapse,
            this.lBorderCollapse,
            this.lBackImage,
            this.cbGridLines,
            this.bvlScrollBars,
            this.bvlSize,
            this.bvlMiscellaneous});
            this.tpMiscProperties.Location = new System.Drawing.Point(4, 22);
            this.tpMiscProperties.Name = "tpMiscProperties";
            this.tpMiscProperties.Size = new System.Drawing.Size(637, 314);
            this.tpMiscProperties.TabIndex = 1;
            this.tpMiscProperties.Text = "General Properties";
            this.tpMiscProperties.Click += new EventHandler(this.tpMiscProperties_Click);
            // 
            // bvlAppearance
            // 
            this.bvlAppearance.Caption = "Appearance";
            this.bvlAppearance.Location = new System.Drawing.Point(6, 6);
            this.bvlAppearance.Name = "bvlAppearance";
            this.bvlAppearance.Size = new System.Drawing.Size(255, 16);
            this.bvlAppearance.TabIndex = 141;
            // upBackImage
            // 
            this.upBackImage.Location = new System.Drawing.Point(102, 30);
            this.upBackImage.Name = "upBackImage";
            this.upBackImage.ServiceProvider = null;
            this.upBackImage.Size = new System.Drawing.Size(128, 21);
            this.upBackImage.TabIndex = 1;
            this.upBackImage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.upBackImage.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lScrollBars
            // 
            this.lScrollBars.AutoSize = true;
            this.lScrollBars.Location = new System.Drawing.Point(300, 34);
            this.lScrollBars.Name = "lScrollBars";
            this.lScrollBars.Size = new System.Drawing.Size(57, 14);
            this.lScrollBars.TabIndex = 126;
            this.lScrollBars.Text = "ScrollBars:";
            this.lScrollBars.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbScrollBars
            // 
            this.cbScrollBars.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbScrollBars.Location = new System.Drawing.Point(381, 30);
            this.cbScrollBars.Name = "cbScrollBars";
            this.cbScrollBars.Size = new System.Drawing.Size(128, 21);
            this.cbScrollBars.TabIndex = 6;
            this.cbScrollBars.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
            // 
            // tbScrollBarSize
            // 
            this.tbScrollBarSize.Location = new System.Drawing.Point(381, 57);
            this.tbScrollBarSize.Name = "tbScrollBarSize";
            this.tbScrollBarSize.Size = new System.Drawing.Size(128, 21);
            this.tbScrollBarSize.TabIndex = 7;
            this.tbScrollBarSize.Text = "";
            this.tbScrollBarSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbScrollBarSize.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lScrollBarSize
            // 
            this.lScrollBarSize.AutoSize = true;
            this.lScrollBarSize.Location = new System.Drawing.Point(300, 61);
            this.lScrollBarSize.Name = "lScrollBarSize";
            this.lScrollBarSize.Size = new System.Drawing.Size(75, 14);
            this.lScrollBarSize.TabIndex = 128;
            this.lScrollBarSize.Text = "ScrollBar Size:";
            this.lScrollBarSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lHeight
            // 
            this.lHeight.AutoSize = true;
            this.lHeight.Location = new System.Drawing.Point(300, 124);
            this.lHeight.Name = "lHeight";
            this.lHeight.Size = new System.Drawing.Size(41, 14);
            this.lHeight.TabIndex = 132;
            this.lHeight.Text = "Height:";
            this.lHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbHeight
            // 
            this.tbHeight.Location = new System.Drawing.Point(360, 120);
            this.tbHeight.Name = "tbHeight";
            this.tbHeight.Size = new System.Drawing.Size(128, 21);
            this.tbHeight.TabIndex = 8;
            this.tbHeight.Text = "";
            this.tbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // tbConfirmDelMsg
            // 
            this.tbConfirmDelMsg.Location = new System.Drawing.Point(141, 237);
            this.tbConfirmDelMsg.Name = "tbConfirmDelMsg";
            this.tbConfirmDelMsg.Size = new System.Drawing.Size(348, 21);
            this.tbConfirmDelMsg.TabIndex = 11;
            this.tbConfirmDelMsg.Text = "";
            this.tbConfirmDelMsg.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbConfirmDelMsg.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lConfirmDelMsg
            // 
            this.lConfirmDelMsg.AutoSize = true;
            this.lConfirmDelMsg.Location = new System.Drawing.Point(12, 241);
            this.lConfirmDelMsg.Name = "lConfirmDelMsg";
            this.lConfirmDelMsg.Size = new System.Drawing.Size(129, 14);
            this.lConfirmDelMsg.TabIndex = 140;
            this.lConfirmDelMsg.Text = "Confirm Delete Message:";
            this.lConfirmDelMsg.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lPageSize
            // 
            this.lPageSize.AutoSize = true;
            this.lPageSize.Location = new System.Drawing.Point(300, 178);
            this.lPageSize.Name = "lPageSize";
            this.lPageSize.Size = new System.Drawing.Size(56, 14);
            this.lPageSize.TabIndex = 136;
            this.lPageSize.Text = "Page Size:";
            this.lPageSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udPageSize
            // 
            this.udPageSize.Location = new System.Drawing.Point(360, 174);
            this.udPageSize.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udPageSize.Name = "udPageSize";
            this.udPageSize.Size = new System.Drawing.Size(128, 21);
            this.udPageSize.TabIndex = 10;
            this.udPageSize.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            this.udPageSize.ValueChanged += new EventHandler(this.OnUpDownControlValueChanged);
            // 
            // tbWidth
            // 
            this.tbWidth.Location = new System.Drawing.Point(360, 147);
            this.tbWidth.Name = "tbWidth";
            this.tbWidth.Size = new System.Drawing.Size(128, 21);
            this.tbWidth.TabIndex = 9;
            this.tbWidth.Text = "";
            this.tbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lWidth
            // 
            this.lWidth.AutoSize = true;
            this.lWidth.Location = new System.Drawing.Point(300, 151);
            this.lWidth.Name = "lWidth";
            this.lWidth.Size = new System.Drawing.Size(37, 14);
            this.lWidth.TabIndex = 134;
            this.lWidth.Text = "Width:";
            this.lWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lGridLines
            // 
            this.lGridLines.AutoSize = true;
            this.lGridLines.Location = new System.Drawing.Point(12, 142);
            this.lGridLines.Name = "lGridLines";
            this.lGridLines.Size = new System.Drawing.Size(58, 14);
            this.lGridLines.TabIndex = 84;
            this.lGridLines.Text = "Grid Lines:";
            this.lGridLines.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // udCellSpacing
            // 
            this.udCellSpacing.Location = new System.Drawing.Point(102, 111);
            this.udCellSpacing.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udCellSpacing.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udCellSpacing.Name = "udCellSpacing";
            this.udCellSpacing.Size = new System.Drawing.Size(128, 21);
            this.udCellSpacing.TabIndex = 4;
            this.udCellSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            this.udCellSpacing.ValueChanged += new EventHandler(this.OnUpDownControlValueChanged);
            // 
            // udCellPadding
            // 
            this.udCellPadding.Location = new System.Drawing.Point(102, 84);
            this.udCellPadding.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.udCellPadding.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            -2147483648});
            this.udCellPadding.Name = "udCellPadding";
            this.udCellPadding.Size = new System.Drawing.Size(128, 21);
            this.udCellPadding.TabIndex = 3;
            this.udCellPadding.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            this.udCellPadding.ValueChanged += new EventHandler(this.OnUpDownControlValueChanged);
            // 
            // lCellSpacing
            // 
            this.lCellSpacing.AutoSize = true;
            this.lCellSpacing.Location = new System.Drawing.Point(12, 115);
            this.lCellSpacing.Name = "lCellSpacing";
            this.lCellSpacing.Size = new System.Drawing.Size(69, 14);
            this.lCellSpacing.TabIndex = 82;
            this.lCellSpacing.Text = "Cell Spacing:";
            this.lCellSpacing.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lCellPadding
            // 
            this.lCellPadding.AutoSize = true;
            this.lCellPadding.Location = new System.Drawing.Point(12, 88);
            this.lCellPadding.Name = "lCellPadding";
            this.lCellPadding.Size = new System.Drawing.Size(70, 14);
            this.lCellPadding.TabIndex = 80;
            this.lCellPadding.Text = "Cell Padding:";
            this.lCellPadding.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbBorderCollapse
            // 
            this.cbBorderCollapse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBorderCollapse.Location = new System.Drawing.Point(102, 57);
            this.cbBorderCollapse.Name = "cbBorderCollapse";
            this.cbBorderCollapse.Size = new System.Drawing.Size(128, 21);
            this.cbBorderCollapse.TabIndex = 2;
            this.cbBorderCollapse.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
            // 
            // lBorderCollapse
            // 
            this.lBorderCollapse.AutoSize = true;
            this.lBorderCollapse.Location = new System.Drawing.Point(12, 61);
            this.lBorderCollapse.Name = "lBorderCollapse";
            this.lBorderCollapse.Size = new System.Drawing.Size(86, 14);
            this.lBorderCollapse.TabIndex = 78;
            this.lBorderCollapse.Text = "Border Collapse:";
            this.lBorderCollapse.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lBorderCollapse.Click += new EventHandler(this.lBorderCollapse_Click);
            // 
            // lBackImage
            // 
            this.lBackImage.AutoSize = true;
            this.lBackImage.Location = new System.Drawing.Point(12, 34);
            this.lBackImage.Name = "lBackImage";
            this.lBackImage.Size = new System.Drawing.Size(87, 14);
            this.lBackImage.TabIndex = 76;
            this.lBackImage.Text = "BackImage URL:";
            this.lBackImage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lBackImage.Click += new EventHandler(this.lBackImage_Click);
            // 
            // cbGridLines
            // 
            this.cbGridLines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGridLines.Location = new System.Drawing.Point(102, 138);
            this.cbGridLines.Name = "cbGridLines";
            this.cbGridLines.Size = new System.Drawing.Size(128, 21);
            this.cbGridLines.TabIndex = 5;
            this.cbGridLines.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
            // 
            // bvlScrollBars
            // 
            this.bvlScrollBars.Caption = "ScrollBars";
            this.bvlScrollBars.Location = new System.Drawing.Point(294, 6);
            this.bvlScrollBars.Name = "bvlScrollBars";
            this.bvlScrollBars.Size = new System.Drawing.Size(246, 16);
            this.bvlScrollBars.TabIndex = 141;
            // 
            // bvlSize
            // 
            this.bvlSize.Caption = "Size";
            this.bvlSize.Location = new System.Drawing.Point(294, 96);
            this.bvlSize.Name = "bvlSize";
            this.bvlSize.Size = new System.Drawing.Size(246, 16);
            this.bvlSize.TabIndex = 141;
            // 
            // bvlMiscellaneous
            // 
            this.bvlMiscellaneous.Caption = "Miscellaneous";
            this.bvlMiscellaneous.Location = new System.Drawing.Point(6, 213);
            this.bvlMiscellaneous.Name = "bvlMiscellaneous";
            this.bvlMiscellaneous.Size = new System.Drawing.Size(534, 16);
            this.bvlMiscellaneous.TabIndex = 141;
            // 
            // tpItemProperties
            // 
            this.tpItemProperties.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.tbExpandBtnHeight,
            this.bvlHeader,
            this.tbHeaderHeight,
            this.lHeaderHeight,
            this.tbGroupPanelHeight,
            this.lGroupPanelHeight,
            this.tbGroupPanelText,
            this.lGroupPanelText,
            this.tbItemHeight,
            this.lItemHeight,
            this.tbEditItemHeight,
            this.lEditItemHeight,
            this.lRowButnWidth,
            this.tbRowBtnWidth,
            this.lExpandBtnHeight,
            this.lExpandBtnWidth,
            this.tbGroupRowIndent,
            this.lGroupRowIndent,
            this.tbExpandBtnWidth,
            this.tbFooterHeight,
            this.lFooterHeight,
            this.cbFooterMode,
            this.lFooterMode,
            this.bvlRow,
            this.bvlGroupRow,
            this.bvlFooter,
            this.bvlGroupPanel});
            this.tpItemProperties.Location = new System.Drawing.Point(4, 22);
            this.tpItemProperties.Name = "tpItemProperties";
            this.tpItemProperties.Size = new System.Drawing.Size(637, 314);
            this.tpItemProperties.TabIndex = 0;
            this.tpItemProperties.Text = "Item Properties";
            // 
            // bvlHeader
            // 
            this.bvlHeader.Caption = "Header";
            this.bvlHeader.Location = new System.Drawing.Point(6, 6);
            this.bvlHeader.Name = "bvlHeader";
            this.bvlHeader.Size = new System.Drawing.Size(261, 16);
            this.bvlHeader.TabIndex = 105;
            // 
            // tbHeaderHeight
            // 
            this.tbHeaderHeight.Location = new System.Drawing.Point(93, 30);
            this.tbHeaderHeight.Name = "tbHeaderHeight";
            this.tbHeaderHeight.Size = new System.Drawing.Size(128, 21);
            this.tbHeaderHeight.TabIndex = 12;
            this.tbHeaderHeight.Text = "";
            this.tbHeaderHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbHeaderHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lHeaderHeight
            // 
            this.lHeaderHeight.AutoSize = true;
            this.lHeaderHeight.Location = new System.Drawing.Point(12, 34);
            this.lHeaderHeight.Name = "lHeaderHeight";
            this.lHeaderHeight.Size = new System.Drawing.Size(80, 14);
            this.lHeaderHeight.TabIndex = 82;
            this.lHeaderHeight.Text = "Header Height:";
            this.lHeaderHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGroupPanelHeight
            // 
            this.tbGroupPanelHeight.Location = new System.Drawing.Point(114, 237);
            this.tbGroupPanelHeight.Name = "tbGroupPanelHeight";
            this.tbGroupPanelHeight.Size = new System.Drawing.Size(128, 21);
            this.tbGroupPanelHeight.TabIndex = 21;
            this.tbGroupPanelHeight.Text = "";
            this.tbGroupPanelHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbGroupPanelHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lGroupPanelHeight
            // 
            this.lGroupPanelHeight.AutoSize = true;
            this.lGroupPanelHeight.Location = new System.Drawing.Point(12, 241);
            this.lGroupPanelHeight.Name = "lGroupPanelHeight";
            this.lGroupPanelHeight.Size = new System.Drawing.Size(102, 14);
            this.lGroupPanelHeight.TabIndex = 76;
            this.lGroupPanelHeight.Text = "GroupPanel Height:";
            this.lGroupPanelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbGroupPanelText
            // 
            this.tbGroupPanelText.Location = new System.Drawing.Point(114, 264);
            this.tbGroupPanelText.Name = "tbGroupPanelText";
            this.tbGroupPanelText.Size = new System.Drawing.Size(402, 21);
            this.tbGroupPanelText.TabIndex = 22;
            this.tbGroupPanelText.Text = "";
            this.tbGroupPanelText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbGroupPanelText.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lGroupPanelText
            // 
            this.lGroupPanelText.AutoSize = true;
            this.lGroupPanelText.Location = new System.Drawing.Point(12, 264);
            this.lGroupPanelText.Name = "lGroupPanelText";
            this.lGroupPanelText.Size = new System.Drawing.Size(91, 14);
            this.lGroupPanelText.TabIndex = 78;
            this.lGroupPanelText.Text = "GroupPanel Text:";
            this.lGroupPanelText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbItemHeight
            // 
            this.tbItemHeight.Location = new System.Drawing.Point(108, 93);
            this.tbItemHeight.Name = "tbItemHeight";
            this.tbItemHeight.Size = new System.Drawing.Size(128, 21);
            this.tbItemHeight.TabIndex = 13;
            this.tbItemHeight.Text = "";
            this.tbItemHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbItemHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lItemHeight
            // 
            this.lItemHeight.AutoSize = true;
            this.lItemHeight.Location = new System.Drawing.Point(12, 97);
            this.lItemHeight.Name = "lItemHeight";
            this.lItemHeight.Size = new System.Drawing.Size(68, 14);
            this.lItemHeight.TabIndex = 86;
            this.lItemHeight.Text = "Item Height:";
            this.lItemHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbEditItemHeight
            // 
            this.tbEditItemHeight.Location = new System.Drawing.Point(108, 120);
            this.tbEditItemHeight.Name = "tbEditItemHeight";
            this.tbEditItemHeight.Size = new System.Drawing.Size(128, 21);
            this.tbEditItemHeight.TabIndex = 14;
            this.tbEditItemHeight.Text = "";
            this.tbEditItemHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbEditItemHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lEditItemHeight
            // 
            this.lEditItemHeight.AutoSize = true;
            this.lEditItemHeight.Location = new System.Drawing.Point(12, 124);
            this.lEditItemHeight.Name = "lEditItemHeight";
            this.lEditItemHeight.Size = new System.Drawing.Size(87, 14);
            this.lEditItemHeight.TabIndex = 88;
            this.lEditItemHeight.Text = "EditItem Height:";
            this.lEditItemHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lRowButnWidth
            // 
            this.lRowButnWidth.AutoSize = true;
            this.lRowButnWidth.Location = new System.Drawing.Point(12, 151);
            this.lRowButnWidth.Name = "lRowButnWidth";
            this.lRowButnWidth.Size = new System.Drawing.Size(96, 14);
            this.lRowButnWidth.TabIndex = 90;
            this.lRowButnWidth.Text = "RowButton Width:";
            this.lRowButnWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbRowBtnWidth
            // 
            this.tbRowBtnWidth.Location = new System.Drawing.Point(108, 147);
            this.tbRowBtnWidth.Name = "tbRowBtnWidth";
            this.tbRowBtnWidth.Size = new System.Drawing.Size(128, 21);
            this.tbRowBtnWidth.TabIndex = 15;
            this.tbRowBtnWidth.Text = "";
            this.tbRowBtnWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbRowBtnWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lExpandBtnHeight
            // 
            this.lExpandBtnHeight.AutoSize = true;
            this.lExpandBtnHeight.Location = new System.Drawing.Point(309, 61);
            this.lExpandBtnHeight.Name = "lExpandBtnHeight";
            this.lExpandBtnHeight.Size = new System.Drawing.Size(118, 14);
            this.lExpandBtnHeight.TabIndex = 96;
            this.lExpandBtnHeight.Text = "Expand Button Height:";
            this.lExpandBtnHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lExpandBtnWidth
            // 
            this.lExpandBtnWidth.AutoSize = true;
            this.lExpandBtnWidth.Location = new System.Drawing.Point(309, 88);
            this.lExpandBtnWidth.Name = "lExpandBtnWidth";
            this.lExpandBtnWidth.Size = new System.Drawing.Size(114, 14);
            this.lExpandBtnWidth.TabIndex = 98;
            this.lExpandBtnWidth.Text = "Expand Button Width:";
            this.lExpandBtnWidth.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbExpandBtnHeight
            // 
            this.tbExpandBtnHeight.Location = new System.Drawing.Point(426, 57);
            this.tbExpandBtnHeight.Name = "tbExpandBtnHeight";
            this.tbExpandBtnHeight.Size = new System.Drawing.Size(128, 21);
            this.tbExpandBtnHeight.TabIndex = 17;
            this.tbExpandBtnHeight.Text = "";
            this.tbExpandBtnHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbExpandBtnHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // tbGroupRowIndent
            // 
            this.tbGroupRowIndent.Location = new System.Drawing.Point(426, 30);
            this.tbGroupRowIndent.Name = "tbGroupRowIndent";
            this.tbGroupRowIndent.Size = new System.Drawing.Size(128, 21);
            this.tbGroupRowIndent.TabIndex = 16;
            this.tbGroupRowIndent.Text = "";
            this.tbGroupRowIndent.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbGroupRowIndent.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lGroupRowIndent
            // 
            this.lGroupRowIndent.AutoSize = true;
            this.lGroupRowIndent.Location = new System.Drawing.Point(309, 34);
            this.lGroupRowIndent.Name = "lGroupRowIndent";
            this.lGroupRowIndent.Size = new System.Drawing.Size(97, 14);
            this.lGroupRowIndent.TabIndex = 94;
            this.lGroupRowIndent.Text = "GroupRow Indent:";
            this.lGroupRowIndent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbExpandBtnWidth
            // 
            this.tbExpandBtnWidth.Location = new System.Drawing.Point(426, 84);
            this.tbExpandBtnWidth.Name = "tbExpandBtnWidth";
            this.tbExpandBtnWidth.Size = new System.Drawing.Size(128, 21);
            this.tbExpandBtnWidth.TabIndex = 18;
            this.tbExpandBtnWidth.Text = "";
            this.tbExpandBtnWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbExpandBtnWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // tbFooterHeight
            // 
            this.tbFooterHeight.Location = new System.Drawing.Point(384, 174);
            this.tbFooterHeight.Name = "tbFooterHeight";
            this.tbFooterHeight.Size = new System.Drawing.Size(128, 21);
            this.tbFooterHeight.TabIndex = 20;
            this.tbFooterHeight.Text = "";
            this.tbFooterHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
            this.tbFooterHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
            // 
            // lFooterHeight
            // 
            this.lFooterHeight.AutoSize = true;
            this.lFooterHeight.Location = new System.Drawing.Point(309, 178);
            this.lFooterHeight.Name = "lFooterHeight";
            this.lFooterHeight.Size = new System.Drawing.Size(76, 14);
            this.lFooterHeight.TabIndex = 104;
            this.lFooterHeight.Text = "Footer Height:";
            this.lFooterHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cbFooterMode
            // 
            this.cbFooterMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFooterMode.Location = new System.Drawing.Point(384, 147);
            this.cbFooterMode.Name = "cbFooterMode";
            this.cbFooterMode.Size = new System.Drawing.Size(128, 21);
            this.cbFooterMode.TabIndex = 19;
            this.cbFooterMode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxSelectedIndexChanged);
            // 
            // lFooterMode
            // 
            this.lFooterMode.AutoSize = true;
            this.lFooterMode.Location = new System.Drawing.Point(309, 151);
            this.lFooterMode.Name = "lFooterMode";
            this.lFooterMode.Size = new System.Drawing.Size(71, 14);
            this.lFooterMode.TabIndex = 102;
            this.lFooterMode.Text = "Footer Mode:";
            this.lFooterMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bvlRow
            // 
            this.bvlRow.Caption = "Row";
            this.bvlRow.Location = new System.Drawing.Point(6, 69);
            this.bvlRow.Name = "bvlRow";
            this.bvlRow.Size = new System.Drawing.Size(261, 16);
            this.bvlRow.TabIndex = 105;
            // 
            // bvlGroupRow
            // 
            this.bvlGroupRow.Caption = "GroupRow";
            this.bvlGroupRow.Location = new System.Drawing.Point(303, 6);
            this.bvlGroupRow.Name = "bvlGroupRow";
            this.bvlGroupRow.Size = new System.Drawing.Size(282, 16);
            this.bvlGroupRow.TabIndex = 105;
            // 
            // bvlFooter
            // 
            this.bvlFooter.Caption = "Footer";
            this.bvlFooter.Location = new System.Drawing.Point(303, 123);
            this.bvlFooter.Name = "bvlFooter";
            this.bvlFooter.Size = new System.Drawing.Size(282, 16);
            this.bvlFooter.TabIndex = 105;
            // 
            // bvlGroupPanel
            // 
            this.bvlGroupPanel.Caption = "GroupPanel";
            this.bvlGroupPanel.Location = new System.Drawing.Point(6, 213);
            this.bvlGroupPanel.Name = "bvlGroupPanel";
            this.bvlGroupPanel.Size = new System.Drawing.Size(579, 16);
            this.bvlGroupPanel.TabIndex = 105;
            // 
            // LayoutEditorFrame
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
            this.Name = "LayoutEditorFrame";
            this.Size = new System.Drawing.Size(639, 375);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.tcProperties.ResumeLayout(false);
            this.tpMiscProperties.ResumeLayout(false);
            this.udPageSize.EndInit();
            this.udCellSpacing.EndInit();
            this.udCellPadding.EndInit();
            this.tpItemProperties.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Each call links a control to the property name it edits. FillComboBoxes runs last, once
        /// every combo box has been given its name, because FillComboBox looks that name up from
        /// the control.
        /// </summary>
        protected override void InitCollaborationManager() {
            // Each string is a property name, not a control name; tbConfirmDelMsg, for example,
            // edits "ConfirmDeleteMessage". For the four combo boxes the same string is later
            // passed to Type.GetProperty, which matches case-sensitively, so a misspelled name
            // leaves that list empty.
            this.AddCollaborator(tbHeaderHeight, "HeaderHeight");
            this.AddCollaborator(udCellSpacing, "CellSpacing");
            this.AddCollaborator(udCellPadding, "CellPadding");
            this.AddCollaborator(cbBorderCollapse, "BorderCollapse");
            this.AddCollaborator(cbGridLines, "GridLines");
            this.AddCollaborator(tbGroupPanelHeight, "GroupPanelHeight");
            this.AddCollaborator(tbGroupPanelText, "GroupPanelText");
            this.AddCollaborator(tbItemHeight, "ItemHeight");
            this.AddCollaborator(tbEditItemHeight, "EditItemHeight");
            this.AddCollaborator(tbRowBtnWidth, "RowBtnWidth");
            this.AddCollaborator(tbExpandBtnHeight, "ExpandBtnHeight");
            this.AddCollaborator(tbGroupRowIndent, "GroupRowIndent");
            this.AddCollaborator(tbExpandBtnWidth, "ExpandBtnWidth");
            this.AddCollaborator(tbFooterHeight, "FooterHeight");
            this.AddCollaborator(cbFooterMode, "FooterMode");
            this.AddCollaborator(cbScrollBars, "ScrollBars");
            this.AddCollaborator(tbScrollBarSize, "ScrollBarSize");
            this.AddCollaborator(tbHeight, "Height");
            this.AddCollaborator(tbConfirmDelMsg, "ConfirmDeleteMessage");
            this.AddCollaborator(udPageSize, "PageSize");
            this.AddCollaborator(tbWidth, "Width");
            this.AddCollaborator(upBackImage, "BackImageUrl");

            FillComboBoxes();
        }
        protected override void InitServiceProviderRequirers() {
            // upBackImage is the only control listed here.
            AddServiceProviderRequirer(upBackImage);
        }
        /// <summary>
        /// Only the four drop-down lists need items; the other controls take free text or numeric
        /// input.
        /// </summary>
        private void FillComboBoxes() {
            // Each call clears and refills its own list independently of the others, so the order
            // of these four calls does not matter.
            FillComboBox(cbBorderCollapse);
            FillComboBox(cbFooterMode);
            FillComboBox(cbGridLines);
            FillComboBox(cbScrollBars);
        }
        /// <summary>
        /// The edited grid itself owns the properties, so values go straight to it.
        /// </summary>
        protected override object GetPropertiesOwnerObject() {
            // FillComboBox reads the same InitInfo.EditingObject, so the enum lists and the
            // written values both refer to the edited grid.
            return InitInfo.EditingObject;
        }
        /// <summary>
        /// Clearing first means a repeated call rebuilds the list rather than adding duplicates.
        /// The property is found by name on the runtime type of the edited object. Its enum names
        /// become the items as strings, in the order Enum.GetNames returns them, which is by
        /// underlying value. If no such property exists, the list stays empty. If the property's
        /// type is not an enum, Enum.GetNames throws.
        /// </summary>
        private void FillComboBox(ComboBox control) {
            control.Items.Clear();
            // A null EditingObject throws here at GetType. For example, for cbFooterMode the name
            // "FooterMode" is looked up on the grid's runtime type. pi is null only when that type
            // has no public instance property by that name.
            PropertyInfo pi = InitInfo.EditingObject.GetType().GetProperty(GetPropertyNameByControl(control));
            if(pi != null) {
                // The items are name strings, not boxed enum values, so SelectedItem on these
                // combo boxes is a string.
                control.Items.AddRange(Enum.GetNames(pi.PropertyType));
            }
        }		
        /// <summary>
        /// Up-down controls commit on every value change, including each arrow click, so the grid
        /// is updated without waiting for validation.
        /// </summary>
        private void OnUpDownControlValueChanged(object sender,EventArgs e) {
            // NumericUpDown raises ValueChanged for Value changes made from code as well as for
            // user edits. Loading a value into any of the three up-down controls therefore also
            // triggers this write-back. The sender is ignored, so the same call runs whichever
            // control changed.
            SendDataToEditingObject();
        }
        /// <summary>
        /// Shared by all four combo boxes. A new selection is written back at once, since a
        /// drop-down list has no typed text to validate.
        /// </summary>
        private void ComboBoxSelectedIndexChanged(object sender, System.EventArgs e) {
            // Setting SelectedIndex or SelectedItem from code also raises this event, so it fires
            // for loaded values as well as for user picks.
            SendDataToEditingObject();
        }

        /// <summary>
        /// Hooked to the General Properties page's Click event. The body is empty, like the two
        /// label Click handlers below, so these clicks change nothing.
        /// </summary>
        private void tpMiscProperties_Click(object sender, EventArgs e) {

        }

        private void lBorderCollapse_Click(object sender, EventArgs e) {

        }

        private void lBackImage_Click(object sender, EventArgs e) {

        }
    }
}
