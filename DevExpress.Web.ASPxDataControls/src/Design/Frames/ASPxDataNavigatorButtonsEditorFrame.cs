/*
 * Lets a designer pick which navigator buttons and status sections are shown and edit each status
 * section caption. InitCollaborationManagers registers one manager per group (Buttons,
 * StatusSections, StatusSectionCaptions), and each group's Init method then binds that group's
 * controls as collaborators. The two option panels are pointed at the navigator's option objects
 * and report toggles through OnCheckedChanged. Each caption text box is bound by a name string and
 * uses the inherited key-press and validating handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class ASPxDataNavigatorButtonsEditorFrame : PropertiesEditorFrame {
		protected OptionsPanel opButtons;
		protected OptionsPanel opStatusSections;
		private Label lBarStatusSectionCaptionPageIndex;
		private TextBox tbBarStatusSectionCaptionPageIndex;
		private Label lBarStatusSectionCaptionPageCount;
		private TextBox tbBarStatusSectionCaptionPageCount;
		private TextBox tbBarStatusSectionCaptionRecordCount;
		private Label lBarStatusSectionCaptionRecordCount;
		private Label lBarStatusSectionCaptionStatus;
		private TextBox tbBarStatusSectionCaptionStatus;
		private TextBox tbBarStatusSectionCaptionTotalRows;
		private Label lBarStatusSectionCaptionTotalRows;
		private Label lBarStatusSectionCaptionTotalVisible;
		private TextBox tbBarStatusSectionCaptionTotalVisible;
		private TextBox tbBarStatusSectionCaptionVisibleInterval;
		private Label lBarStatusSectionCaptionVisibleInterval;
		private Bevel bvlButtons;
		private Bevel bvlStatusSections;
		private Bevel bvlStatusSectionCaptions;

		/// <summary>
		/// Precondition: EditingObject must be an ASPxDataNavigator, because the as cast otherwise
		/// yields null and every Init method below would throw on its first member access.
		/// </summary>
		private ASPxDataNavigator EditingDataNavigator { get { return EditingObject as ASPxDataNavigator; } }

		#region Component Designer generated code

		private System.ComponentModel.IContainer components = null;
		public ASPxDataNavigatorButtonsEditorFrame() {
			InitializeComponent();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds three bevel-captioned groups. The button panel is limited to 2 to 3 columns and
		/// the status-section panel to exactly 4. The caption boxes sit in two columns at x 208 and
		/// 496, and the visible-interval box spans both.
		/// </summary>
		private void InitializeComponent() {
			this.opButtons = new DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel();
			this.opStatusSections = new DevExpress.Web.ASPxDataControls.Design.UIControls.OptionsPanel();
			this.lBarStatusSectionCaptionPageIndex = new System.Windows.Forms.Label();
			this.tbBarStatusSectionCaptionPageIndex = new System.Windows.Forms.TextBox();
			this.lBarStatusSectionCaptionPageCount = new System.Windows.Forms.Label();
			this.tbBarStatusSectionCaptionPageCount = new System.Windows.Forms.TextBox();
			this.tbBarStatusSectionCaptionRecordCount = new System.Windows.Forms.TextBox();
			this.lBarStatusSectionCaptionRecordCount = new System.Windows.Forms.Label();
			this.lBarStatusSectionCaptionStatus = new System.Windows.Forms.Label();
			this.tbBarStatusSectionCaptionTotalVisible = new System.Windows.Forms.TextBox();
			this.lBarStatusSectionCaptionTotalVisible = new System.Windows.Forms.Label();
			this.tbBarStatusSectionCaptionTotalRows = new System.Windows.Forms.TextBox();
			this.tbBarStatusSectionCaptionStatus = new System.Windows.Forms.TextBox();
			this.lBarStatusSectionCaptionTotalRows = new System.Windows.Forms.Label();
			this.tbBarStatusSectionCaptionVisibleInterval = new System.Windows.Forms.TextBox();
			this.lBarStatusSectionCaptionVisibleInterval = new System.Windows.Forms.Label();
			this.bvlButtons = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlStatusSections = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlStatusSectionCaptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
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
																				   this.bvlStatusSectionCaptions,
																				   this.bvlStatusSections,
																				   this.bvlButtons,
																				   this.tbBarStatusSectionCaptionTotalVisible,
																				   this.tbBarStatusSectionCaptionTotalRows,
																				   this.tbBarStatusSectionCaptionStatus,
																				   this.tbBarStatusSectionCaptionPageCount,
																				   this.tbBarStatusSectionCaptionPageIndex,
																				   this.lBarStatusSectionCaptionPageIndex,
																				   this.opButtons,
																				   this.opStatusSections,
																				   this.lBarStatusSectionCaptionPageCount,
																				   this.tbBarStatusSectionCaptionRecordCount,
																				   this.lBarStatusSectionCaptionRecordCount,
																				   this.lBarStatusSectionCaptionStatus,
																				   this.lBarStatusSectionCaptionTotalVisible,
																				   this.lBarStatusSectionCaptionTotalRows,
																				   this.tbBarStatusSectionCaptionVisibleInterval,
																				   this.lBarStatusSectionCaptionVisibleInterval});
			this.pnlRight.Size = new System.Drawing.Size(645, 340);
			// 
			// opButtons
			// 
			this.opButtons.HighColumnsCountBound = 3;
			this.opButtons.Location = new System.Drawing.Point(12, 30);
			this.opButtons.LowColumnsCountBound = 2;
			this.opButtons.Name = "opButtons";
			this.opButtons.OptionsObject = null;
			this.opButtons.Size = new System.Drawing.Size(576, 84);
			this.opButtons.Sort = true;
			this.opButtons.SortEnumerator = null;
			this.opButtons.TabIndex = 0;
			// 
			// opStatusSections
			// 
			this.opStatusSections.HighColumnsCountBound = 4;
			this.opStatusSections.Location = new System.Drawing.Point(12, 138);
			this.opStatusSections.LowColumnsCountBound = 4;
			this.opStatusSections.Name = "opStatusSections";
			this.opStatusSections.OptionsObject = null;
			this.opStatusSections.Size = new System.Drawing.Size(576, 36);
			this.opStatusSections.Sort = true;
			this.opStatusSections.SortEnumerator = null;
			this.opStatusSections.TabIndex = 1;
			// 
			// lBarStatusSectionCaptionPageIndex
			// 
			this.lBarStatusSectionCaptionPageIndex.AutoSize = true;
			this.lBarStatusSectionCaptionPageIndex.Location = new System.Drawing.Point(8, 198);
			this.lBarStatusSectionCaptionPageIndex.Name = "lBarStatusSectionCaptionPageIndex";
			this.lBarStatusSectionCaptionPageIndex.Size = new System.Drawing.Size(183, 14);
			this.lBarStatusSectionCaptionPageIndex.TabIndex = 5;
			this.lBarStatusSectionCaptionPageIndex.Text = "BarStatusSectionCaptionPageIndex:";
			this.lBarStatusSectionCaptionPageIndex.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBarStatusSectionCaptionPageIndex
			// 
			this.tbBarStatusSectionCaptionPageIndex.Location = new System.Drawing.Point(208, 195);
			this.tbBarStatusSectionCaptionPageIndex.Name = "tbBarStatusSectionCaptionPageIndex";
			this.tbBarStatusSectionCaptionPageIndex.TabIndex = 2;
			this.tbBarStatusSectionCaptionPageIndex.Text = "";
			this.tbBarStatusSectionCaptionPageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionPageIndex.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lBarStatusSectionCaptionPageCount
			// 
			this.lBarStatusSectionCaptionPageCount.AutoSize = true;
			this.lBarStatusSectionCaptionPageCount.Location = new System.Drawing.Point(8, 225);
			this.lBarStatusSectionCaptionPageCount.Name = "lBarStatusSectionCaptionPageCount";
			this.lBarStatusSectionCaptionPageCount.Size = new System.Drawing.Size(184, 14);
			this.lBarStatusSectionCaptionPageCount.TabIndex = 5;
			this.lBarStatusSectionCaptionPageCount.Text = "BarStatusSectionCaptionPageCount:";
			this.lBarStatusSectionCaptionPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBarStatusSectionCaptionPageCount
			// 
			this.tbBarStatusSectionCaptionPageCount.Location = new System.Drawing.Point(208, 222);
			this.tbBarStatusSectionCaptionPageCount.Name = "tbBarStatusSectionCaptionPageCount";
			this.tbBarStatusSectionCaptionPageCount.TabIndex = 4;
			this.tbBarStatusSectionCaptionPageCount.Text = "";
			this.tbBarStatusSectionCaptionPageCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionPageCount.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbBarStatusSectionCaptionRecordCount
			// 
			this.tbBarStatusSectionCaptionRecordCount.Location = new System.Drawing.Point(208, 249);
			this.tbBarStatusSectionCaptionRecordCount.Name = "tbBarStatusSectionCaptionRecordCount";
			this.tbBarStatusSectionCaptionRecordCount.TabIndex = 6;
			this.tbBarStatusSectionCaptionRecordCount.Text = "";
			this.tbBarStatusSectionCaptionRecordCount.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionRecordCount.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lBarStatusSectionCaptionRecordCount
			// 
			this.lBarStatusSectionCaptionRecordCount.AutoSize = true;
			this.lBarStatusSectionCaptionRecordCount.Location = new System.Drawing.Point(8, 252);
			this.lBarStatusSectionCaptionRecordCount.Name = "lBarStatusSectionCaptionRecordCount";
			this.lBarStatusSectionCaptionRecordCount.Size = new System.Drawing.Size(194, 14);
			this.lBarStatusSectionCaptionRecordCount.TabIndex = 5;
			this.lBarStatusSectionCaptionRecordCount.Text = "BarStatusSectionCaptionRecordCount:";
			this.lBarStatusSectionCaptionRecordCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lBarStatusSectionCaptionStatus
			// 
			this.lBarStatusSectionCaptionStatus.AutoSize = true;
			this.lBarStatusSectionCaptionStatus.Location = new System.Drawing.Point(312, 198);
			this.lBarStatusSectionCaptionStatus.Name = "lBarStatusSectionCaptionStatus";
			this.lBarStatusSectionCaptionStatus.Size = new System.Drawing.Size(162, 14);
			this.lBarStatusSectionCaptionStatus.TabIndex = 5;
			this.lBarStatusSectionCaptionStatus.Text = "BarStatusSectionCaptionStatus:";
			this.lBarStatusSectionCaptionStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBarStatusSectionCaptionTotalVisible
			// 
			this.tbBarStatusSectionCaptionTotalVisible.Location = new System.Drawing.Point(496, 249);
			this.tbBarStatusSectionCaptionTotalVisible.Name = "tbBarStatusSectionCaptionTotalVisible";
			this.tbBarStatusSectionCaptionTotalVisible.Size = new System.Drawing.Size(96, 21);
			this.tbBarStatusSectionCaptionTotalVisible.TabIndex = 7;
			this.tbBarStatusSectionCaptionTotalVisible.Text = "";
			this.tbBarStatusSectionCaptionTotalVisible.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionTotalVisible.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lBarStatusSectionCaptionTotalVisible
			// 
			this.lBarStatusSectionCaptionTotalVisible.AutoSize = true;
			this.lBarStatusSectionCaptionTotalVisible.Location = new System.Drawing.Point(312, 252);
			this.lBarStatusSectionCaptionTotalVisible.Name = "lBarStatusSectionCaptionTotalVisible";
			this.lBarStatusSectionCaptionTotalVisible.Size = new System.Drawing.Size(187, 14);
			this.lBarStatusSectionCaptionTotalVisible.TabIndex = 5;
			this.lBarStatusSectionCaptionTotalVisible.Text = "BarStatusSectionCaptionTotalVisible:";
			this.lBarStatusSectionCaptionTotalVisible.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBarStatusSectionCaptionTotalRows
			// 
			this.tbBarStatusSectionCaptionTotalRows.Location = new System.Drawing.Point(496, 222);
			this.tbBarStatusSectionCaptionTotalRows.Name = "tbBarStatusSectionCaptionTotalRows";
			this.tbBarStatusSectionCaptionTotalRows.Size = new System.Drawing.Size(96, 21);
			this.tbBarStatusSectionCaptionTotalRows.TabIndex = 5;
			this.tbBarStatusSectionCaptionTotalRows.Text = "";
			this.tbBarStatusSectionCaptionTotalRows.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionTotalRows.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// tbBarStatusSectionCaptionStatus
			// 
			this.tbBarStatusSectionCaptionStatus.Location = new System.Drawing.Point(496, 195);
			this.tbBarStatusSectionCaptionStatus.Name = "tbBarStatusSectionCaptionStatus";
			this.tbBarStatusSectionCaptionStatus.Size = new System.Drawing.Size(96, 21);
			this.tbBarStatusSectionCaptionStatus.TabIndex = 3;
			this.tbBarStatusSectionCaptionStatus.Text = "";
			this.tbBarStatusSectionCaptionStatus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionStatus.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lBarStatusSectionCaptionTotalRows
			// 
			this.lBarStatusSectionCaptionTotalRows.AutoSize = true;
			this.lBarStatusSectionCaptionTotalRows.Location = new System.Drawing.Point(312, 225);
			this.lBarStatusSectionCaptionTotalRows.Name = "lBarStatusSectionCaptionTotalRows";
			this.lBarStatusSectionCaptionTotalRows.Size = new System.Drawing.Size(182, 14);
			this.lBarStatusSectionCaptionTotalRows.TabIndex = 5;
			this.lBarStatusSectionCaptionTotalRows.Text = "BarStatusSectionCaptionTotalRows:";
			this.lBarStatusSectionCaptionTotalRows.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbBarStatusSectionCaptionVisibleInterval
			// 
			this.tbBarStatusSectionCaptionVisibleInterval.Location = new System.Drawing.Point(208, 276);
			this.tbBarStatusSectionCaptionVisibleInterval.Name = "tbBarStatusSectionCaptionVisibleInterval";
			this.tbBarStatusSectionCaptionVisibleInterval.Size = new System.Drawing.Size(384, 21);
			this.tbBarStatusSectionCaptionVisibleInterval.TabIndex = 8;
			this.tbBarStatusSectionCaptionVisibleInterval.Text = "";
			this.tbBarStatusSectionCaptionVisibleInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnUIControlKeyPress);
			this.tbBarStatusSectionCaptionVisibleInterval.Validating += new System.ComponentModel.CancelEventHandler(this.OnUIControlValidating);
			// 
			// lBarStatusSectionCaptionVisibleInterval
			// 
			this.lBarStatusSectionCaptionVisibleInterval.AutoSize = true;
			this.lBarStatusSectionCaptionVisibleInterval.Location = new System.Drawing.Point(8, 279);
			this.lBarStatusSectionCaptionVisibleInterval.Name = "lBarStatusSectionCaptionVisibleInterval";
			this.lBarStatusSectionCaptionVisibleInterval.Size = new System.Drawing.Size(201, 14);
			this.lBarStatusSectionCaptionVisibleInterval.TabIndex = 5;
			this.lBarStatusSectionCaptionVisibleInterval.Text = "BarStatusSectionCaptionVisibleInterval:";
			this.lBarStatusSectionCaptionVisibleInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// bvlButtons
			// 
			this.bvlButtons.Caption = "Buttons";
			this.bvlButtons.Location = new System.Drawing.Point(6, 6);
			this.bvlButtons.Name = "bvlButtons";
			this.bvlButtons.Size = new System.Drawing.Size(618, 16);
			this.bvlButtons.TabIndex = 9;
			// 
			// bvlStatusSections
			// 
			this.bvlStatusSections.Caption = "Status Sections";
			this.bvlStatusSections.Location = new System.Drawing.Point(6, 114);
			this.bvlStatusSections.Name = "bvlStatusSections";
			this.bvlStatusSections.Size = new System.Drawing.Size(618, 16);
			this.bvlStatusSections.TabIndex = 10;
			// 
			// bvlStatusSectionCaptions
			// 
			this.bvlStatusSectionCaptions.Caption = "Status Section Captions";
			this.bvlStatusSectionCaptions.Location = new System.Drawing.Point(6, 171);
			this.bvlStatusSectionCaptions.Name = "bvlStatusSectionCaptions";
			this.bvlStatusSectionCaptions.Size = new System.Drawing.Size(618, 16);
			this.bvlStatusSectionCaptions.TabIndex = 11;
			// 
			// ASPxDataNavigatorButtonsEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ASPxDataNavigatorButtonsEditorFrame";
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each manager is added just before its collaborators, so the groups register in page
		/// order.
		/// </summary>
		protected override void InitCollaborationManagers() {
			AddCollaborationManager("Buttons", EditingDataNavigator.Buttons);
			InitButtonsCollaborators();
			
			AddCollaborationManager("StatusSections", EditingDataNavigator.StatusSections);
			InitStatusSectionsCollaborators();

			AddCollaborationManager("StatusSectionCaptions", EditingDataNavigator.StatusSectionCaptions);
			InitStatusSectionCaptionsCollaborators();
		}
		
		public void InitButtonsCollaborators() {
			opButtons.OptionsObject = EditingDataNavigator.Buttons;
			opButtons.AssignEvent(new EventHandler(OnCheckedChanged));
			AddCollaborators(opButtons.Colaborators);
		}
		
		public void InitStatusSectionsCollaborators() {
			opStatusSections.OptionsObject = EditingDataNavigator.StatusSections;
			opStatusSections.AssignEvent(new EventHandler(OnCheckedChanged));
			AddCollaborators(opStatusSections.Colaborators);
		}

		/// <summary>
		/// Each name string is its label's text without the colon.
		/// </summary>
		public void InitStatusSectionCaptionsCollaborators() {
			AddCollaborator(tbBarStatusSectionCaptionPageCount, "BarStatusSectionCaptionPageCount");
			AddCollaborator(tbBarStatusSectionCaptionPageIndex, "BarStatusSectionCaptionPageIndex");
			AddCollaborator(tbBarStatusSectionCaptionRecordCount, "BarStatusSectionCaptionRecordCount");
			AddCollaborator(tbBarStatusSectionCaptionStatus, "BarStatusSectionCaptionStatus");
			AddCollaborator(tbBarStatusSectionCaptionTotalRows, "BarStatusSectionCaptionTotalRows");
			AddCollaborator(tbBarStatusSectionCaptionTotalVisible, "BarStatusSectionCaptionTotalVisible");
			AddCollaborator(tbBarStatusSectionCaptionVisibleInterval, "BarStatusSectionCaptionVisibleInterval");
		}
	}
}
