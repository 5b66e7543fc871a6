/*
 * A designer frame for editing a data controller's columns, with an Auto Generate Columns check
 * box and a Retrieve Columns button. The column list is shown and buffered only while automatic
 * generation is off. Flushing clears the columns, restores the saved flag and then runs the base
 * flush. Checking the box while columns exist asks whether to clear them and unchecks the box if
 * the user refuses. Retrieving columns replaces or keeps the existing ones based on the user's
 * answer, then syncs the check box and reloads the list.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	using System;
	using System.Windows.Forms;
	#region DataControllerColumns control
	public class DataControllerColumns: CollectionEditorFrame {
		private System.Windows.Forms.Button buttonRetrieve;
		private System.Windows.Forms.CheckBox cbAutoGenerateColumns;
		private System.Windows.Forms.Panel pnlCollectionTop;

		private ASPxDataController DataController {
			get { return EditingObject as ASPxDataController; }
		}
		private System.ComponentModel.Container components = null;
		private bool bufferAutoGenerateColumns;

		public DataControllerColumns() {
			InitializeComponent();
		}

		public bool IsShowColumns() {
			return !DataController.AutoGenerateColumns;
		}
		protected override void ConfigureUI() {
			base.ConfigureUI();
			ListItemsCaption = "Columns";
			SetEnableUpDownButtons();
		}
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			cbAutoGenerateColumns.Checked = DataController.AutoGenerateColumns;
		}
		protected override void ReloadItemsList() {
			if(IsShowColumns()) base.ReloadItemsList();
		}
		/// <summary>
		/// The flag is always saved, but the base buffer is filled only when columns are edited by
		/// hand.
		/// </summary>
		protected override void FillBuffer() {
			bufferAutoGenerateColumns = DataController.AutoGenerateColumns;
			if(!bufferAutoGenerateColumns) base.FillBuffer();
		}
		protected override void FlushBuffer() {
			// Columns are cleared before the flag is restored; the frame's own message says the
			// flag cannot be True while columns exist.
			DataController.Columns.Clear();
			DataController.AutoGenerateColumns = bufferAutoGenerateColumns;
			base.FlushBuffer();
		}
		protected override void OnAddButtonClick() {
			base.OnAddButtonClick();
			// After an add, the check box is re-synced with the controller's flag.
			ProcessAutoGenerateColumns();
		}
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.buttonRetrieve = new System.Windows.Forms.Button();
			this.cbAutoGenerateColumns = new System.Windows.Forms.CheckBox();
			this.pnlCollectionTop = new System.Windows.Forms.Panel();
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlCollectionTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(12, 9);
			this.buttonAdd.Size = new System.Drawing.Size(97, 23);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(116, 9);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 329);
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 24);
			this.pnlListItems.Size = new System.Drawing.Size(252, 355);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.buttonRetrieve});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 379);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 63);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(381, 424);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.pnlCollectionTop});
			this.pnlLeft.Size = new System.Drawing.Size(264, 442);
			// 
			// spVertical
			// 
			this.spVertical.Size = new System.Drawing.Size(3, 442);
			// 
			// pnlRight
			// 
			this.pnlRight.Size = new System.Drawing.Size(381, 442);
			// 
			// lbCaption
			// 
			this.lbCaption.Size = new System.Drawing.Size(648, 24);
			// 
			// pnlMain
			// 
			this.pnlMain.Size = new System.Drawing.Size(648, 462);
			// 
			// buttonRetrieve
			// 
			this.buttonRetrieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonRetrieve.Location = new System.Drawing.Point(12, 39);
			this.buttonRetrieve.Name = "buttonRetrieve";
			this.buttonRetrieve.Size = new System.Drawing.Size(201, 23);
			this.buttonRetrieve.TabIndex = 33;
			this.buttonRetrieve.Text = "Retrieve Columns";
			this.buttonRetrieve.Click += new System.EventHandler(this.buttonRetrieve_Click);
			// 
			// cbAutoGenerateColumns
			// 
			this.cbAutoGenerateColumns.Location = new System.Drawing.Point(12, 0);
			this.cbAutoGenerateColumns.Name = "cbAutoGenerateColumns";
			this.cbAutoGenerateColumns.Size = new System.Drawing.Size(144, 24);
			this.cbAutoGenerateColumns.TabIndex = 1;
			this.cbAutoGenerateColumns.Text = "Auto Generate Columns";
			this.cbAutoGenerateColumns.CheckedChanged += new System.EventHandler(this.cbAutoGenerateColumns_CheckedChanged);
			// 
			// pnlCollectionTop
			// 
			this.pnlCollectionTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.cbAutoGenerateColumns});
			this.pnlCollectionTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlCollectionTop.Location = new System.Drawing.Point(6, 0);
			this.pnlCollectionTop.Name = "pnlCollectionTop";
			this.pnlCollectionTop.Size = new System.Drawing.Size(252, 24);
			this.pnlCollectionTop.TabIndex = 19;
			// 
			// DataControllerColumns
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "DataControllerColumns";
			this.Size = new System.Drawing.Size(681, 498);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlCollectionTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cbAutoGenerateColumns_CheckedChanged(object sender, System.EventArgs e) {
			// Does nothing while isInitializingUIControls is set, so loading Checked from the
			// component neither prompts nor enables saving.
			if(isInitializingUIControls) return;
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			if(cbAutoGenerateColumns.Checked && DataController.Columns.Count > 0) {
				if(MessageBox.Show("Note that the AutoGenerateColumns property cannot be set to True if the column collection contains columns.\nDo you want the column collection to be cleared automatically?",
					"Caution!",
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Exclamation
					) == DialogResult.Yes) {
					DataController.Columns.Clear();
					ReloadItemsList();
					SetEnableUpDownButtons();
				}
				else cbAutoGenerateColumns.Checked = false;
			}
			DataController.AutoGenerateColumns = cbAutoGenerateColumns.Checked;

			NotifyPropertyChanged();
			EnableSaveButton(true);
		}

		private bool ProcessAutoGenerateColumns() {
			cbAutoGenerateColumns.Checked = DataController.AutoGenerateColumns;
			return DataController.AutoGenerateColumns;
		}
		private void SetEnableUpDownButtons() {
			// Up/down and Remove are enabled only when at least one column exists; with none, the
			// property grid is cleared.
			bool enableControl = (DataController.Columns.Count != 0);
			SetUpDownButtons(enableControl);
			this.buttonRemove.Enabled = enableControl;
			if(!enableControl) this.pgMain.SelectedObject = null;
		}

		private void buttonRetrieve_Click(object sender, System.EventArgs e) {
			// The try/finally makes EndUpdate and the change notice run even if retrieval throws.
			BeginUpdate();
			try {
				OnRetrieveButtonClick();
			}
			finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}
		protected virtual void OnRetrieveButtonClick() {
			int peersCount = 0;
			// Columns are replaced without asking when there are none or generation is automatic;
			// otherwise a No answer, which is the default button, keeps them via Skip.
			if((DataController.Columns.Count == 0) || DataController.AutoGenerateColumns ||
				(MessageBox.Show(null, "Delete existing columns?", "Confirmation",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)) {
				peersCount = DataController.RetrieveColumns(ProcessExistingColumns.Remove);
			}
			else {
				peersCount = DataController.RetrieveColumns(ProcessExistingColumns.Skip);
			}
			ProcessAutoGenerateColumns();
			// Buttons are enabled only when retrieval returns a positive count.
			if(peersCount > 0) {
				SetEnableButtons(true);
			}
			ReloadItemsList();
			EnableSaveButton(true);
		}
	}
	#endregion DataControllerColumns control
}
