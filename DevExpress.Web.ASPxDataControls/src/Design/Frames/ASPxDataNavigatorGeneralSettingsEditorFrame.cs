/*
 * Lays out the general-settings page for a data navigator on top of the base settings frame. It
 * adds check boxes, text boxes and a spin box for the navigator's options, and shifts some
 * inherited controls to make room for Width and Height boxes. It routes every input's events to
 * handlers shared with the base frame. It then pairs each control with the property name it edits,
 * so the base frame can move values between controls and the edited object.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	/// <summary>
	/// Every input declared below is both wired to a base-frame handler in InitializeComponent and
	/// bound to a property name in InitCollaborationManager, so adding an input takes both steps.
	/// </summary>
	public class ASPxDataNavigatorGeneralSettingsEditorFrame : GeneralSettingsEditorFrame {
		private CheckBox cbAutoPostBack;
		private Label lButtonWidth;
		private TextBox tbConfirmDeleteMessage;
		private Label lConfirmDeleteMessage;
		private CheckBox cbConfirmDelete;
		/// <summary>
		/// udBarItemSpacing, tbHeight, tbWidth, lWidth and lHeight are protected, unlike the other
		/// fields here, so derived frames can reach them.
		/// </summary>
		protected NumericUpDown udBarItemSpacing;
		private CheckBox cbFixStatusSectionWidth;
		private TextBox tbImageFilesPath;
		private Label lImageFilesPath;
		private Label lScriptFilesPath;
		private TextBox tbScriptFilesPath;
		private CheckBox cbInstantiateTemplatesInButtons;
		private CheckBox cbShowStatusSectionSeparator;
		private TextBox tbButtonWidth;
		private Label lButtonHeight;
		private TextBox tbButtonHeight;
		private Label lBarItemSpacing;
		protected TextBox tbHeight;
		protected TextBox tbWidth;
		protected Label lWidth;
		protected Label lHeight;
		private Bevel bvlMiscellaneous;
		/// <summary>
		/// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ASPxDataNavigatorGeneralSettingsEditorFrame() : base() {
			// The base constructor has already run, so the inherited controls that
			// InitializeComponent moves, resizes and adds to already exist.
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing) {
				if(components != null) {
					components.Dispose();
				}
			}
			// The base frame releases its own parts after this frame's container has been handled.
			base.Dispose(disposing);
		}

		#region Component Initialization

		/// <summary>
		/// Layout and each inherited control's BeginInit are suspended first and resumed only at
		/// the end, so every position and size change applies in one pass. Text boxes send KeyPress
		/// and Validating, check boxes send CheckedChanged, and the spin box sends ValueChanged to
		/// the base frame's handlers.
		/// </summary>
		private void InitializeComponent() {
			this.cbAutoPostBack = new System.Windows.Forms.CheckBox();
			this.lButtonWidth = new Label();
			this.lBarItemSpacing = new Label();
			this.tbConfirmDeleteMessage = new System.Windows.Forms.TextBox();
			this.lConfirmDeleteMessage = new Label();
			this.cbConfirmDelete = new System.Windows.Forms.CheckBox();
			this.tbImageFilesPath = new System.Windows.Forms.TextBox();
			this.lImageFilesPath = new Label();
			this.cbFixStatusSectionWidth = new System.Windows.Forms.CheckBox();
			this.lScriptFilesPath = new Label();
			this.tbScriptFilesPath = new System.Windows.Forms.TextBox();
			this.cbInstantiateTemplatesInButtons = new System.Windows.Forms.CheckBox();
			this.cbShowStatusSectionSeparator = new System.Windows.Forms.CheckBox();
			this.udBarItemSpacing = new System.Windows.Forms.NumericUpDown();
			this.tbButtonWidth = new System.Windows.Forms.TextBox();
			this.lButtonHeight = new Label();
			this.tbButtonHeight = new System.Windows.Forms.TextBox();
			this.tbHeight = new System.Windows.Forms.TextBox();
			this.tbWidth = new System.Windows.Forms.TextBox();
			this.lWidth = new Label();
			this.lHeight = new Label();
			this.bvlMiscellaneous = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).BeginInit();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.udBarItemSpacing)).BeginInit();
			this.SuspendLayout();
			// 
			// chbVisible
			// 
			this.chbVisible.Size = new System.Drawing.Size(57, 20);
			this.chbVisible.TabIndex = 0;
			// 
			// chbEnabled
			// 
			this.chbEnabled.Size = new System.Drawing.Size(63, 20);
			this.chbEnabled.TabIndex = 4;
			// 
			// chbViewState
			// 
			this.chbViewState.Location = new System.Drawing.Point(75, 30);
			this.chbViewState.TabIndex = 1;
			// 
			// tbToolTip
			// 
			this.tbToolTip.Location = new System.Drawing.Point(243, 57);
			this.tbToolTip.TabIndex = 6;
			// 
			// lToolTip
			// 
			this.lToolTip.Location = new System.Drawing.Point(183, 60);
			// 
			// lTabIndex
			// 
			this.lTabIndex.Location = new System.Drawing.Point(183, 33);
			// 
			// udTabIndex
			// 
			this.udTabIndex.Location = new System.Drawing.Point(243, 30);
			this.udTabIndex.TabIndex = 2;
			// 
			// bvlMain
			// 
			this.bvlMain.Size = new System.Drawing.Size(573, 16);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																				   this.lButtonWidth,
																				   this.lBarItemSpacing,
																				   this.lConfirmDeleteMessage,
																				   this.lImageFilesPath,
																				   this.lScriptFilesPath,
																				   this.lButtonHeight,
																				   this.lWidth,
																				   this.lHeight,
																				   this.bvlMiscellaneous,
																				   this.tbButtonHeight,
																				   this.cbAutoPostBack,
																				   this.udBarItemSpacing,
																				   this.cbShowStatusSectionSeparator,
																				   this.cbInstantiateTemplatesInButtons,
																				   this.tbScriptFilesPath,
																				   this.tbButtonWidth,
																				   this.tbConfirmDeleteMessage,
																				   this.cbConfirmDelete,
																				   this.tbImageFilesPath,
																				   this.cbFixStatusSectionWidth,
																				   this.tbHeight,
																				   this.tbWidth});
			// 
			// cbAutoPostBack
			// 
			this.cbAutoPostBack.Location = new System.Drawing.Point(75, 55);
			this.cbAutoPostBack.Name = "cbAutoPostBack";
			this.cbAutoPostBack.Size = new System.Drawing.Size(93, 24);
			this.cbAutoPostBack.TabIndex = 5;
			this.cbAutoPostBack.Text = "AutoPostBack";
			this.cbAutoPostBack.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// lButtonWidth
			// 
			this.lButtonWidth.AutoSize = true;
			this.lButtonWidth.Location = new System.Drawing.Point(12, 252);
			this.lButtonWidth.Name = "lButtonWidth";
			this.lButtonWidth.Size = new System.Drawing.Size(70, 14);
			this.lButtonWidth.TabIndex = 15;
			this.lButtonWidth.Text = "ButtonWidth:";
			this.lButtonWidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lBarItemSpacing
			// 
			this.lBarItemSpacing.AutoSize = true;
			this.lBarItemSpacing.Location = new System.Drawing.Point(201, 252);
			this.lBarItemSpacing.Name = "lBarItemSpacing";
			this.lBarItemSpacing.Size = new System.Drawing.Size(87, 14);
			this.lBarItemSpacing.TabIndex = 15;
			this.lBarItemSpacing.Text = "BarItemSpacing:";
			this.lBarItemSpacing.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tbConfirmDeleteMessage
			// 
			this.tbConfirmDeleteMessage.Location = new System.Drawing.Point(135, 174);
			this.tbConfirmDeleteMessage.Name = "tbConfirmDeleteMessage";
			this.tbConfirmDeleteMessage.Size = new System.Drawing.Size(414, 21);
			this.tbConfirmDeleteMessage.TabIndex = 22;
			this.tbConfirmDeleteMessage.Text = "";
			this.tbConfirmDeleteMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbConfirmDeleteMessage.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lConfirmDeleteMessage
			// 
			this.lConfirmDeleteMessage.AutoSize = true;
			this.lConfirmDeleteMessage.Location = new System.Drawing.Point(12, 177);
			this.lConfirmDeleteMessage.Name = "lConfirmDeleteMessage";
			this.lConfirmDeleteMessage.Size = new System.Drawing.Size(122, 14);
			this.lConfirmDeleteMessage.TabIndex = 15;
			this.lConfirmDeleteMessage.Text = "ConfirmDeleteMessage:";
			this.lConfirmDeleteMessage.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cbConfirmDelete
			// 
			this.cbConfirmDelete.Location = new System.Drawing.Point(12, 195);
			this.cbConfirmDelete.Name = "cbConfirmDelete";
			this.cbConfirmDelete.TabIndex = 23;
			this.cbConfirmDelete.Text = "ConfirmDelete";
			this.cbConfirmDelete.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// tbImageFilesPath
			// 
			this.tbImageFilesPath.Location = new System.Drawing.Point(135, 120);
			this.tbImageFilesPath.Name = "tbImageFilesPath";
			this.tbImageFilesPath.Size = new System.Drawing.Size(414, 21);
			this.tbImageFilesPath.TabIndex = 20;
			this.tbImageFilesPath.Text = "";
			this.tbImageFilesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbImageFilesPath.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lImageFilesPath
			// 
			this.lImageFilesPath.AutoSize = true;
			this.lImageFilesPath.Location = new System.Drawing.Point(12, 123);
			this.lImageFilesPath.Name = "lImageFilesPath";
			this.lImageFilesPath.Size = new System.Drawing.Size(84, 14);
			this.lImageFilesPath.TabIndex = 15;
			this.lImageFilesPath.Text = "ImageFilesPath:";
			this.lImageFilesPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// cbFixStatusSectionWidth
			// 
			this.cbFixStatusSectionWidth.Location = new System.Drawing.Point(378, 222);
			this.cbFixStatusSectionWidth.Name = "cbFixStatusSectionWidth";
			this.cbFixStatusSectionWidth.Size = new System.Drawing.Size(138, 24);
			this.cbFixStatusSectionWidth.TabIndex = 26;
			this.cbFixStatusSectionWidth.Text = "FixStatusSectionWidth";
			this.cbFixStatusSectionWidth.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// lScriptFilesPath
			// 
			this.lScriptFilesPath.AutoSize = true;
			this.lScriptFilesPath.Location = new System.Drawing.Point(12, 150);
			this.lScriptFilesPath.Name = "lScriptFilesPath";
			this.lScriptFilesPath.Size = new System.Drawing.Size(81, 14);
			this.lScriptFilesPath.TabIndex = 15;
			this.lScriptFilesPath.Text = "ScriptFilesPath:";
			this.lScriptFilesPath.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tbScriptFilesPath
			// 
			this.tbScriptFilesPath.Location = new System.Drawing.Point(135, 147);
			this.tbScriptFilesPath.Name = "tbScriptFilesPath";
			this.tbScriptFilesPath.Size = new System.Drawing.Size(414, 21);
			this.tbScriptFilesPath.TabIndex = 21;
			this.tbScriptFilesPath.Text = "";
			this.tbScriptFilesPath.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbScriptFilesPath.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// cbInstantiateTemplatesInButtons
			// 
			this.cbInstantiateTemplatesInButtons.Location = new System.Drawing.Point(12, 222);
			this.cbInstantiateTemplatesInButtons.Name = "cbInstantiateTemplatesInButtons";
			this.cbInstantiateTemplatesInButtons.Size = new System.Drawing.Size(180, 24);
			this.cbInstantiateTemplatesInButtons.TabIndex = 24;
			this.cbInstantiateTemplatesInButtons.Text = "InstantiateTemplatesInButtons";
			this.cbInstantiateTemplatesInButtons.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// cbShowStatusSectionSeparator
			// 
			this.cbShowStatusSectionSeparator.Location = new System.Drawing.Point(195, 222);
			this.cbShowStatusSectionSeparator.Name = "cbShowStatusSectionSeparator";
			this.cbShowStatusSectionSeparator.Size = new System.Drawing.Size(180, 24);
			this.cbShowStatusSectionSeparator.TabIndex = 25;
			this.cbShowStatusSectionSeparator.Text = "ShowStatusSectionSeparator";
			this.cbShowStatusSectionSeparator.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// udBarItemSpacing
			// 
			this.udBarItemSpacing.Location = new System.Drawing.Point(288, 249);
			this.udBarItemSpacing.Maximum = new System.Decimal(new int[] {
																			 65535,
																			 0,
																			 0,
																			 0});
			this.udBarItemSpacing.Name = "udBarItemSpacing";
			this.udBarItemSpacing.Size = new System.Drawing.Size(102, 21);
			this.udBarItemSpacing.TabIndex = 29;
			this.udBarItemSpacing.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			this.udBarItemSpacing.ValueChanged += new System.EventHandler(this.OnUpDownControlValueChanged);
			// 
			// tbButtonWidth
			// 
			this.tbButtonWidth.Location = new System.Drawing.Point(87, 249);
			this.tbButtonWidth.Name = "tbButtonWidth";
			this.tbButtonWidth.TabIndex = 28;
			this.tbButtonWidth.Text = "";
			this.tbButtonWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbButtonWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lButtonHeight
			// 
			this.lButtonHeight.AutoSize = true;
			this.lButtonHeight.Location = new System.Drawing.Point(12, 279);
			this.lButtonHeight.Name = "lButtonHeight";
			this.lButtonHeight.Size = new System.Drawing.Size(74, 14);
			this.lButtonHeight.TabIndex = 15;
			this.lButtonHeight.Text = "ButtonHeight:";
			this.lButtonHeight.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// tbButtonHeight
			// 
			this.tbButtonHeight.Location = new System.Drawing.Point(87, 276);
			this.tbButtonHeight.Name = "tbButtonHeight";
			this.tbButtonHeight.TabIndex = 30;
			this.tbButtonHeight.Text = "";
			this.tbButtonHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbButtonHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbHeight
			// 
			this.tbHeight.Location = new System.Drawing.Point(429, 57);
			this.tbHeight.Name = "tbHeight";
			this.tbHeight.Size = new System.Drawing.Size(102, 21);
			this.tbHeight.TabIndex = 7;
			this.tbHeight.Text = "";
			this.tbHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbHeight.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbWidth
			// 
			this.tbWidth.Location = new System.Drawing.Point(429, 30);
			this.tbWidth.Name = "tbWidth";
			this.tbWidth.Size = new System.Drawing.Size(102, 21);
			this.tbWidth.TabIndex = 3;
			this.tbWidth.Text = "";
			this.tbWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbWidth.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lWidth
			// 
			this.lWidth.AutoSize = true;
			this.lWidth.Location = new System.Drawing.Point(387, 34);
			this.lWidth.Name = "lWidth";
			this.lWidth.Size = new System.Drawing.Size(37, 14);
			this.lWidth.TabIndex = 146;
			this.lWidth.Text = "Width:";
			this.lWidth.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// lHeight
			// 
			this.lHeight.AutoSize = true;
			this.lHeight.Location = new System.Drawing.Point(387, 61);
			this.lHeight.Name = "lHeight";
			this.lHeight.Size = new System.Drawing.Size(41, 14);
			this.lHeight.TabIndex = 145;
			this.lHeight.Text = "Height:";
			this.lHeight.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// bvlMiscellaneous
			// 
			this.bvlMiscellaneous.Caption = "Miscellaneous";
			this.bvlMiscellaneous.Location = new System.Drawing.Point(6, 96);
			this.bvlMiscellaneous.Name = "bvlMiscellaneous";
			this.bvlMiscellaneous.Size = new System.Drawing.Size(573, 16);
			this.bvlMiscellaneous.TabIndex = 147;
			// 
			// ASPxDataNavigatorGeneralSettingsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxDataNavigatorGeneralSettingsEditorFrame";
			this.Size = new System.Drawing.Size(632, 400);
			((System.ComponentModel.ISupportInitialize)(this.udTabIndex)).EndInit();
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.udBarItemSpacing)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The base call runs first so that the inherited controls keep their bindings. The names
		/// that follow are the property names each control is bound to.
		/// </summary>
		protected override void InitCollaborationManager() {
			base.InitCollaborationManager();
			AddCollaborator(cbAutoPostBack, "AutoPostBack");
			AddCollaborator(cbConfirmDelete, "ConfirmDelete");
			AddCollaborator(cbFixStatusSectionWidth, "FixStatusSectionsWidth");
			AddCollaborator(cbInstantiateTemplatesInButtons, "InstantiateTemplatesInButtons");
			AddCollaborator(cbShowStatusSectionSeparator, "ShowStatusSectionSeparator");
			// ButtonWidth, ButtonHeight, Width and Height are all edited in plain text boxes
			// rather than spin boxes, so only BarItemSpacing gets a numeric range.
			AddCollaborator(tbButtonWidth, "ButtonWidth");
			AddCollaborator(tbButtonHeight, "ButtonHeight");
			AddCollaborator(tbConfirmDeleteMessage, "ConfirmDeleteMessage");
			AddCollaborator(tbImageFilesPath, "ImageFilesPath");
			AddCollaborator(tbScriptFilesPath, "ScriptFilesPath");
			// The spin box accepts 0 to 65535, because InitializeComponent sets only Maximum and
			// NumericUpDown's Minimum defaults to 0.
			AddCollaborator(udBarItemSpacing, "BarItemSpacing");
			// Width and Height are bound to the boxes at x 429, on the same rows as TabIndex at y
			// 30 and ToolTip at y 57.
			AddCollaborator(tbWidth, "Width");
			AddCollaborator(tbHeight, "Height");
		}
	}
}
