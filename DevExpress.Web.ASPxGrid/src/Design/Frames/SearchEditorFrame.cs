/*
 * Edits the search settings of the grid being designed through check boxes, two drop-down lists
 * and two text boxes. CopyDataFromComponent fills the lists from enum names and loads every
 * control from the grid. The handlers ignore changes while isInitializingUIControls is set.
 * Otherwise each edit is written straight onto the grid and NotifyPropertyChanged is raised. Most
 * handlers enable the save button only when the new value differs from the matching buffer field.
 * FlushBuffer copies the buffer fields onto the grid after the base flush.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;

#endregion

namespace DevExpress.Web.ASPxGrid.Design.Frames {

	public class SearchEditorFrame : ASPxFrame {
		private CheckBox chbCycle;
		private CheckBox chbCase;
		private CheckBox chbKeep;
		private CheckBox chbForward;
		private CheckBox chbStart;
		private Label lItepPosition;
		private Label lButtonWidth;
		private Label lItemHeight;
		private TextBox tbButtonWidth;
		private ComboBox cbItemPosition;
		private TextBox tbItemHeight;
		/// <summary>
		/// Buffered values that the handlers compare against to decide whether to enable saving,
		/// and that FlushBuffer writes onto the grid.
		/// </summary>
		private bool bufferEnableSearch;
		private string bufferSearchItemPosition;
		private System.Web.UI.WebControls.Unit bufferSearchItemHeight;
		private System.Web.UI.WebControls.Unit bufferSearchButtonWidth;
		/// <summary>
		/// Holds the buffered search flags that the check box and partial search handlers compare
		/// against and FlushBuffer copies to the grid.
		/// </summary>
		private DevExpress.Web.ASPxDataControls.SearchOptions bufferSearchOptions = new DevExpress.Web.ASPxDataControls.SearchOptions(null);
		private CheckBox chbEnableSearch;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlSearchItem;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlOptions;
		private CheckBox chbIncrementalSearch;
		private Label lPartialSearch;
		private ComboBox cbPartialSearch;
		#region Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		public SearchEditorFrame() {
			// Required for Windows(r) Form Designer support
			this.InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
            this.chbCycle = new System.Windows.Forms.CheckBox();
            this.chbCase = new System.Windows.Forms.CheckBox();
            this.chbKeep = new System.Windows.Forms.CheckBox();
            this.chbForward = new System.Windows.Forms.CheckBox();
            this.chbStart = new System.Windows.Forms.CheckBox();
            this.tbItemHeight = new System.Windows.Forms.TextBox();
            this.tbButtonWidth = new System.Windows.Forms.TextBox();
            this.lItepPosition = new System.Windows.Forms.Label();
            this.lButtonWidth = new System.Windows.Forms.Label();
            this.lItemHeight = new System.Windows.Forms.Label();
            this.cbItemPosition = new System.Windows.Forms.ComboBox();
            this.chbEnableSearch = new System.Windows.Forms.CheckBox();
            this.bvlSearchItem = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.bvlOptions = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
            this.chbIncrementalSearch = new System.Windows.Forms.CheckBox();
            this.lPartialSearch = new System.Windows.Forms.Label();
            this.cbPartialSearch = new System.Windows.Forms.ComboBox();
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(0, 276);
            // 
            // spVertical
            // 
            this.spVertical.Enabled = false;
            this.spVertical.Location = new System.Drawing.Point(0, 10);
            // 
            // pnlRight
            // 
            this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.bvlOptions,
            this.bvlSearchItem,
            this.cbItemPosition,
            this.lItepPosition,
            this.tbItemHeight,
            this.chbCycle,
            this.chbCase,
            this.chbKeep,
            this.chbForward,
            this.chbStart,
            this.tbButtonWidth,
            this.lButtonWidth,
            this.lItemHeight,
            this.chbEnableSearch,
            this.chbIncrementalSearch,
            this.lPartialSearch,
            this.cbPartialSearch});
            this.pnlRight.Location = new System.Drawing.Point(3, 10);
            this.pnlRight.Size = new System.Drawing.Size(597, 276);
            // 
            // chbCycle
            // 
            this.chbCycle.Location = new System.Drawing.Point(12, 171);
            this.chbCycle.Name = "chbCycle";
            this.chbCycle.Size = new System.Drawing.Size(108, 20);
            this.chbCycle.TabIndex = 3;
            this.chbCycle.Text = "Cycle Searching";
            this.chbCycle.CheckedChanged += new System.EventHandler(this.chbCycle_CheckedChanged);
            // 
            // chbCase
            // 
            this.chbCase.Location = new System.Drawing.Point(12, 195);
            this.chbCase.Name = "chbCase";
            this.chbCase.Size = new System.Drawing.Size(108, 20);
            this.chbCase.TabIndex = 4;
            this.chbCase.Text = "Ignore Case";
            this.chbCase.CheckedChanged += new System.EventHandler(this.chbCase_CheckedChanged);
            // 
            // chbKeep
            // 
            this.chbKeep.Location = new System.Drawing.Point(12, 219);
            this.chbKeep.Name = "chbKeep";
            this.chbKeep.Size = new System.Drawing.Size(102, 20);
            this.chbKeep.TabIndex = 5;
            this.chbKeep.Text = "Keep Searching";
            this.chbKeep.CheckedChanged += new System.EventHandler(this.chbKeep_CheckedChanged);
            // 
            // chbForward
            // 
            this.chbForward.Location = new System.Drawing.Point(120, 147);
            this.chbForward.Name = "chbForward";
            this.chbForward.Size = new System.Drawing.Size(102, 20);
            this.chbForward.TabIndex = 6;
            this.chbForward.Text = "Search Forward";
            this.chbForward.CheckedChanged += new System.EventHandler(this.chbForward_CheckedChanged);
            // 
            // chbStart
            // 
            this.chbStart.Location = new System.Drawing.Point(120, 171);
            this.chbStart.Name = "chbStart";
            this.chbStart.Size = new System.Drawing.Size(102, 20);
            this.chbStart.TabIndex = 7;
            this.chbStart.Text = "Start From First";
            this.chbStart.CheckedChanged += new System.EventHandler(this.chbStart_CheckedChanged);
            // 
            // tbItemHeight
            // 
            this.tbItemHeight.Location = new System.Drawing.Point(87, 57);
            this.tbItemHeight.Name = "tbItemHeight";
            this.tbItemHeight.Size = new System.Drawing.Size(120, 21);
            this.tbItemHeight.TabIndex = 1;
            this.tbItemHeight.Text = "";
            this.tbItemHeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbItemHeight_KeyPress);
            this.tbItemHeight.Validating += new System.ComponentModel.CancelEventHandler(this.tbItemHeight_Validating);
            // 
            // tbButtonWidth
            // 
            this.tbButtonWidth.Location = new System.Drawing.Point(87, 84);
            this.tbButtonWidth.Name = "tbButtonWidth";
            this.tbButtonWidth.Size = new System.Drawing.Size(120, 21);
            this.tbButtonWidth.TabIndex = 2;
            this.tbButtonWidth.Text = "";
            this.tbButtonWidth.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbButtonWidth_KeyPress);
            this.tbButtonWidth.Validating += new System.ComponentModel.CancelEventHandler(this.tbButtonWidth_Validating);
            // 
            // lItepPosition
            // 
            this.lItepPosition.AutoSize = true;
            this.lItepPosition.Location = new System.Drawing.Point(12, 33);
            this.lItepPosition.Name = "lItepPosition";
            this.lItepPosition.Size = new System.Drawing.Size(74, 14);
            this.lItepPosition.TabIndex = 2;
            this.lItepPosition.Text = "Item Position:";
            // 
            // lButtonWidth
            // 
            this.lButtonWidth.AutoSize = true;
            this.lButtonWidth.Location = new System.Drawing.Point(12, 87);
            this.lButtonWidth.Name = "lButtonWidth";
            this.lButtonWidth.Size = new System.Drawing.Size(74, 14);
            this.lButtonWidth.TabIndex = 6;
            this.lButtonWidth.Text = "Button Width:";
            // 
            // lItemHeight
            // 
            this.lItemHeight.AutoSize = true;
            this.lItemHeight.Location = new System.Drawing.Point(12, 60);
            this.lItemHeight.Name = "lItemHeight";
            this.lItemHeight.Size = new System.Drawing.Size(68, 14);
            this.lItemHeight.TabIndex = 4;
            this.lItemHeight.Text = "Item Height:";
            // 
            // cbItemPosition
            // 
            this.cbItemPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbItemPosition.Location = new System.Drawing.Point(87, 30);
            this.cbItemPosition.Name = "cbItemPosition";
            this.cbItemPosition.Size = new System.Drawing.Size(120, 21);
            this.cbItemPosition.TabIndex = 0;
            this.cbItemPosition.SelectedIndexChanged += new System.EventHandler(this.cbItemPosition_SelectedIndexChanged);
            // 
            // chbEnableSearch
            // 
            this.chbEnableSearch.Location = new System.Drawing.Point(12, 147);
            this.chbEnableSearch.Name = "chbEnableSearch";
            this.chbEnableSearch.Size = new System.Drawing.Size(102, 20);
            this.chbEnableSearch.TabIndex = 7;
            this.chbEnableSearch.Text = "Enable Search";
            this.chbEnableSearch.CheckedChanged += new System.EventHandler(this.chbEnableSearch_CheckedChanged);
            // 
            // bvlSearchItem
            // 
            this.bvlSearchItem.Caption = "Search Item";
            this.bvlSearchItem.Location = new System.Drawing.Point(6, 6);
            this.bvlSearchItem.Name = "bvlSearchItem";
            this.bvlSearchItem.Size = new System.Drawing.Size(234, 16);
            this.bvlSearchItem.TabIndex = 10;
            // 
            // bvlOptions
            // 
            this.bvlOptions.Caption = "Options";
            this.bvlOptions.Location = new System.Drawing.Point(6, 123);
            this.bvlOptions.Name = "bvlOptions";
            this.bvlOptions.Size = new System.Drawing.Size(456, 16);
            this.bvlOptions.TabIndex = 11;
            // 
            // chbIncrementalSearch
            // 
            this.chbIncrementalSearch.Location = new System.Drawing.Point(120, 195);
            this.chbIncrementalSearch.Name = "chbIncrementalSearch";
            this.chbIncrementalSearch.Size = new System.Drawing.Size(120, 20);
            this.chbIncrementalSearch.TabIndex = 7;
            this.chbIncrementalSearch.Text = "Incremental Search";
            this.chbIncrementalSearch.CheckedChanged += new System.EventHandler(this.chbIncrementalSearch_CheckedChanged);
            // 
            // lPartialSearch
            // 
            this.lPartialSearch.AutoSize = true;
            this.lPartialSearch.Location = new System.Drawing.Point(228, 150);
            this.lPartialSearch.Name = "lPartialSearch";
            this.lPartialSearch.Size = new System.Drawing.Size(77, 14);
            this.lPartialSearch.TabIndex = 2;
            this.lPartialSearch.Text = "Partial Search:";
            // 
            // cbPartialSearch
            // 
            this.cbPartialSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPartialSearch.Location = new System.Drawing.Point(306, 147);
            this.cbPartialSearch.Name = "cbPartialSearch";
            this.cbPartialSearch.Size = new System.Drawing.Size(120, 21);
            this.cbPartialSearch.TabIndex = 0;
            this.cbPartialSearch.SelectedIndexChanged += new System.EventHandler(this.cbPartialSearch_SelectedIndexChanged);
            // 
            // SearchEditorFrame
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.pnlMain,
            this.lbCaption});
            this.Name = "SearchEditorFrame";
            this.Size = new System.Drawing.Size(543, 360);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

		/// <summary>
		/// Runs the base flush first, then overwrites the grid's search properties with the
		/// buffered values. The position string is parsed by name, case-sensitively, so it must be
		/// one of the VerticalPosition names.
		/// </summary>
		protected override void FillBuffer() {
			base.FillBuffer();
			this.bufferSearchItemHeight = GridControl.SearchItemHeight;
			this.bufferSearchButtonWidth = GridControl.SearchBtnWidth;
			this.bufferSearchItemPosition = GridControl.SearchItemPosition.ToString();
			this.bufferSearchOptions.Assign(GridControl.SearchOptions);
			this.bufferEnableSearch = GridControl.AppearanceOptions.ShowSearchItem;
		}
		protected override void FlushBuffer() {
			base.FlushBuffer();
			GridControl.SearchItemHeight = this.bufferSearchItemHeight;
			GridControl.SearchBtnWidth = this.bufferSearchButtonWidth;
			GridControl.SearchItemPosition = (VerticalPosition)Enum.Parse(typeof(VerticalPosition), this.bufferSearchItemPosition);
			GridControl.SearchOptions.CycleSearching = this.bufferSearchOptions.CycleSearching;
			GridControl.SearchOptions.IgnoreCase = this.bufferSearchOptions.IgnoreCase;
			GridControl.SearchOptions.KeepSearching = this.bufferSearchOptions.KeepSearching;
			GridControl.SearchOptions.SearchForward = this.bufferSearchOptions.SearchForward;
			GridControl.SearchOptions.StartFromFirst = this.bufferSearchOptions.StartFromFirst;
			GridControl.AppearanceOptions.ShowSearchItem = this.bufferEnableSearch;
			GridControl.SearchOptions.IncrementalSearch = this.bufferSearchOptions.IncrementalSearch;
			GridControl.SearchOptions.PartialSearch = this.bufferSearchOptions.PartialSearch;
		}
		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			// Both lists are filled before their Text is set below, because a DropDownList combo
			// box can only select an item by its text once that item exists.
			FillItemPositionComboBox();
			FillPartialSearchComboBox();
			this.tbItemHeight.Text = GridControl.SearchItemHeight.ToString();
			this.tbButtonWidth.Text = GridControl.SearchBtnWidth.ToString();
			this.cbItemPosition.Text = GridControl.SearchItemPosition.ToString();
			this.chbCycle.Checked = GridControl.SearchOptions.CycleSearching;
			this.chbCase.Checked = GridControl.SearchOptions.IgnoreCase;
			this.chbKeep.Checked = GridControl.SearchOptions.KeepSearching;
			this.chbForward.Checked = GridControl.SearchOptions.SearchForward;
			this.chbStart.Checked = GridControl.SearchOptions.StartFromFirst;
			this.chbEnableSearch.Checked = GridControl.AppearanceOptions.ShowSearchItem;
			this.chbIncrementalSearch.Checked = GridControl.SearchOptions.IncrementalSearch;
			this.cbPartialSearch.Text = GridControl.SearchOptions.PartialSearch.ToString();
		}
		/// <summary>
		/// Because this is an as-cast, it returns null when the edited object is not an ASPxGrid.
		/// </summary>
		ASPxGrid GridControl {
			get { return InitInfo.EditingObject as ASPxGrid; }
		}
		void FillItemPositionComboBox() {
			this.cbItemPosition.Items.Clear();
			// Items are the enum member names, so each selected item's text parses back with
			// Enum.Parse in the handlers and FlushBuffer.
			this.cbItemPosition.Items.AddRange(Enum.GetNames(typeof(VerticalPosition)));
		}
		void FillPartialSearchComboBox() {
			cbPartialSearch.Items.Clear();
			cbPartialSearch.Items.AddRange(Enum.GetNames(typeof(DevExpress.Web.ASPxDataControls.PartialSearchMode)));
		}
		#region OnChecked
		private void chbCycle_CheckedChanged(object sender, EventArgs e) {
			// Returns early while isInitializingUIControls is set, so loading values neither marks
			// the page dirty nor writes back to the grid; the other handlers guard the same way.
			if (this.isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			// Invalidate and Update above repaint the box at once, before the grid is written.
			// Saving is enabled only when the new state differs from the buffer, but the grid is
			// written either way; the next three handlers repeat this for their own flags.
			if (this.bufferSearchOptions.CycleSearching != (sender as CheckBox).Checked) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchOptions.CycleSearching = (sender as CheckBox).Checked;
			this.NotifyPropertyChanged();
		}

		private void chbCase_CheckedChanged(object sender, EventArgs e) {
			if (this.isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			if (this.bufferSearchOptions.IgnoreCase != (sender as CheckBox).Checked) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchOptions.IgnoreCase = (sender as CheckBox).Checked;
			this.NotifyPropertyChanged();
		}

		private void chbKeep_CheckedChanged(object sender, EventArgs e) {
			if (this.isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			if (this.bufferSearchOptions.KeepSearching != (sender as CheckBox).Checked) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchOptions.KeepSearching = (sender as CheckBox).Checked;
			this.NotifyPropertyChanged();
		}

		private void chbForward_CheckedChanged(object sender, EventArgs e) {
			if (this.isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			if (this.bufferSearchOptions.SearchForward != (sender as CheckBox).Checked) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchOptions.SearchForward = (sender as CheckBox).Checked;
			this.NotifyPropertyChanged();
		}

		private void chbStart_CheckedChanged(object sender, EventArgs e) {
			if (this.isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			if (this.bufferSearchOptions.StartFromFirst != (sender as CheckBox).Checked) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchOptions.StartFromFirst = (sender as CheckBox).Checked;
			this.NotifyPropertyChanged();
		}
		#endregion

		private void cbItemPosition_SelectedIndexChanged(object sender, EventArgs e) {
			if (this.isInitializingUIControls) return;
			// The selected name is compared as text with the buffered string, so reselecting the
			// buffered name leaves the save button as it was.
			if (this.bufferSearchItemPosition != (sender as Control).Text) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchItemPosition = (VerticalPosition)Enum.Parse(typeof(VerticalPosition), (sender as Control).Text);
			this.NotifyPropertyChanged();
		}
		private void OnSearchItemHeightChanged(string value) {
			if (this.isInitializingUIControls) return;
			System.Web.UI.WebControls.Unit height;
			// new Unit(value) parses with the current culture. Text it cannot parse gives way to the
			// grid's height, and an empty box yields an empty Unit.
			try {
				height = new System.Web.UI.WebControls.Unit(value);
			} catch (FormatException) {
				tbItemHeight.Text = GridControl.SearchItemHeight.ToString();
				return;
			}
			// The comparison is textual, between the buffered Unit's string form and the typed
			// text: a typed 20 against a buffered 20 pixels, which prints as 20px, counts as a
			// change.
			if (this.bufferSearchItemHeight.ToString() != value) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchItemHeight = height;
			this.NotifyPropertyChanged();
		}
		/// <summary>
		/// Validating fires when focus leaves the box, so the value is committed even without
		/// Enter. The event is not cancelled, so focus moves on.
		/// </summary>
		private void tbItemHeight_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			OnSearchItemHeightChanged((sender as Control).Text);
		}

		private void tbItemHeight_KeyPress(object sender, KeyPressEventArgs e) {
			// Enter commits the value without waiting for focus to leave. Marking the key handled
			// stops its default processing.
			if (e.KeyChar == (char)Keys.Enter) {
				OnSearchItemHeightChanged((sender as Control).Text);
				e.Handled = true;
			}
		}
		/// <summary>
		/// Same steps as OnSearchItemHeightChanged, applied to the button width and its buffer.
		/// </summary>
		private void OnSearchButtonWidthChanged(string value) {
			if (this.isInitializingUIControls) return;
			System.Web.UI.WebControls.Unit width;
			try {
				width = new System.Web.UI.WebControls.Unit(value);
			} catch (FormatException) {
				tbButtonWidth.Text = GridControl.SearchBtnWidth.ToString();
				return;
			}
			if (this.bufferSearchButtonWidth.ToString() != value) {
				this.EnableSaveButton(true);
			}
			GridControl.SearchBtnWidth = width;
			this.NotifyPropertyChanged();
		}		
		private void tbButtonWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			OnSearchButtonWidthChanged((sender as Control).Text);
		}

		private void tbButtonWidth_KeyPress(object sender, KeyPressEventArgs e) {
			if (e.KeyChar == (char)Keys.Enter) {
				OnSearchButtonWidthChanged((sender as Control).Text);
				e.Handled = true;
			}
		}


		/// <summary>
		/// Unlike the option handlers above, this enables saving on every change, with no
		/// comparison to bufferEnableSearch.
		/// </summary>
		private void chbEnableSearch_CheckedChanged(object sender, EventArgs e) {
			if (isInitializingUIControls) return;
			chbEnableSearch.Invalidate();
			chbEnableSearch.Update();
			GridControl.AppearanceOptions.ShowSearchItem = chbEnableSearch.Checked;
			EnableSaveButton(true);
			NotifyPropertyChanged();
		}

		/// <summary>
		/// Also enables saving on every change, without comparing against the buffered
		/// IncrementalSearch.
		/// </summary>
		private void chbIncrementalSearch_CheckedChanged(object sender, EventArgs e) {
			if (isInitializingUIControls) return;
			chbIncrementalSearch.Invalidate();
			chbIncrementalSearch.Update();
			GridControl.SearchOptions.IncrementalSearch = chbIncrementalSearch.Checked;
			EnableSaveButton(true);
			NotifyPropertyChanged();
		}

		private void cbPartialSearch_SelectedIndexChanged(object sender, EventArgs e) {
			if (isInitializingUIControls) return;
			// With the DropDownList style, Text always holds a name added by
			// FillPartialSearchComboBox, so the parse finds a member.
			DevExpress.Web.ASPxDataControls.PartialSearchMode value = (DevExpress.Web.ASPxDataControls.PartialSearchMode)
				Enum.Parse(typeof(DevExpress.Web.ASPxDataControls.PartialSearchMode), cbPartialSearch.Text);
			// Here the grid is written and notified only when the mode differs from the buffered
			// one. Choosing the buffered mode leaves the grid's current value untouched.
			if (this.bufferSearchOptions.PartialSearch != value) {
				this.EnableSaveButton(true);
				GridControl.SearchOptions.PartialSearch = value;
				NotifyPropertyChanged();
			}
		}
	}
}
