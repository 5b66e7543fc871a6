/*
 * Edits which grid columns group the rows and in what order, plus the grid's grouping,
 * grouping-button and group-panel options. Every button and check box writes straight to the grid,
 * and the lists are drawn from the grid's state: lbAvailable matches GridControl.Columns position
 * for position, and lbGroupped matches group levels 0 to n-1. FillBuffer snapshots the options and
 * each column's GroupIndex, and FlushBuffer writes that snapshot back in one update.
 * CopyDataFromComponent rebuilds both lists and the check boxes from the grid, and it runs on
 * every visibility change.
 */
using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public partial class GroupingEditorFrame : ASPxFrame {
		private ListBox lbAvailable;
		private ListBox lbGroupped;
		private Button btnUp;
		private Button btnRemove;
		private Button btnAdd;
		private ToolTip tooltips;
		private System.Windows.Forms.CheckBox chbEnable;
		private CheckBox chbEnableButtons;
		private CheckBox chbShowPanel;
		private CollectionListBoxItemPainter lbAvailablePainter;
		private CollectionListBoxItemPainter lbGrouppedPainter;

		private System.ComponentModel.IContainer components = null;
		private bool bufferEnable;
		private bool bufferEnableButtons;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlAvailableColumns;
		private Button btnDown;
		/// <summary>
		/// Snapshot of every column's GroupIndex, indexed by Column.Index, where -1 means not
		/// grouped; it is allocated on the first FillBuffer and reallocated when the column count changes.
		/// </summary>
		private int[] bufferGrouping = null;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlGrouppedColumns;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlOptions;


		private bool bufferShowPanel;

		public GroupingEditorFrame() {
			InitializeComponent();
			lbAvailablePainter = new CollectionListBoxItemPainter(this.lbAvailable);
			lbGrouppedPainter = new CollectionListBoxItemPainter(this.lbGroupped);
		}
		/// <summary>
		/// Also disposes the two item painters, which the constructor created for the list boxes.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) components.Dispose();
				if (lbAvailablePainter != null) lbAvailablePainter.Dispose();
				if (lbGrouppedPainter != null) lbGrouppedPainter.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void FillBuffer() {
			base.FillBuffer();
			bufferEnable = GridControl.BehaviorOptions.EnableGrouping;
			bufferEnableButtons = GridControl.BehaviorOptions.EnableGroupingButtons;
			bufferShowPanel = GridControl.AppearanceOptions.ShowGroupPanel;
			// The array's length follows the column count, so it is reallocated when that count changes.
			if (bufferGrouping == null || bufferGrouping.Length != GridControl.Columns.Count)
				bufferGrouping = new int[GridControl.Columns.Count];
			foreach (Column column in GridControl.Columns)
				bufferGrouping[column.Index] = column.GroupIndex;
		}
		protected override void FlushBuffer() {
			base.FlushBuffer();
			BeginUpdate();
			// The panel is switched on while the group indexes are written back, and only then set
			// to its buffered value.
			GridControl.AppearanceOptions.ShowGroupPanel = true;
			foreach (Column column in GridControl.Columns)
				column.GroupIndex = bufferGrouping[column.Index];
			GridControl.AppearanceOptions.ShowGroupPanel = bufferShowPanel;
			GridControl.BehaviorOptions.EnableGroupingButtons = bufferEnableButtons;
			GridControl.BehaviorOptions.EnableGrouping = bufferEnable;
			EndUpdate();
		}

		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			
			lbGroupped.Items.Clear();
			FillAvailableColumns();
			FillGrouppedColumns();
			EnableButtons();
			
			chbEnable.Checked = GridControl.BehaviorOptions.EnableGrouping;
			chbEnableButtons.Checked = GridControl.BehaviorOptions.EnableGroupingButtons;
			chbShowPanel.Checked = GridControl.AppearanceOptions.ShowGroupPanel;
		}
		ASPxGrid GridControl {
			get { return (this.InitInfo.EditingObject as ASPxGrid); }
		}

		/// <summary>
		/// Falls back from the header to a bound column's DataField and then to ToString, so a
		/// bound column with an empty header and DataField "Price" is listed as Price.
		/// </summary>
		string GetColumnDisplayText(Column column) {
			string header = column.HeaderText;
			if (header == "" && column is BoundColumn)
				header = (column as BoundColumn).DataField;
			if (header == "")
				header = column.ToString();
			return header;
		}

		/// <summary>
		/// Item i is column i of GridControl.Columns; GetSelectedColumn and lbAvailable_DrawItem
		/// rely on that match.
		/// </summary>
		void FillAvailableColumns() {
			lbAvailable.Items.Clear();
			foreach (Column column in GridControl.Columns)
				lbAvailable.Items.Add(GetColumnDisplayText(column));
			if (lbAvailable.Items.Count > 0) 
				lbAvailable.SelectedIndex = 0;
		}
		/// <summary>
		/// Item i is the column at group level i, which GetSelectedGroupColumn, MoveGroupedItem
		/// and lbGroupped_DrawItem read back by list index.
		/// </summary>
		void FillGrouppedColumns() {
			lbGroupped.Items.Clear();
			for (int i = 0; i < GridControl.GetGroupCount(); i++)
				lbGroupped.Items.Add(GetColumnDisplayText(GridControl.GetGroupColumn(i)));
			if (lbGroupped.Items.Count > 0)
				lbGroupped.SelectedIndex = 0;
		}
		Column GetSelectedColumn() {
			if (lbAvailable.SelectedIndex < 0) return null;
			return GridControl.Columns[lbAvailable.SelectedIndex];
		}
		Column GetSelectedGroupColumn() {
			if (lbGroupped.SelectedIndex < 0) return null;
			return GridControl.GetGroupColumn(lbGroupped.SelectedIndex);
		}
		bool IsGroupingEnabled(Column column) {
			if (column == null) return false;
			return GridControl.BehaviorOptions.EnableGrouping && column.EnableGrouping;
		}
		/// <summary>
		/// Each button needs grouping allowed both grid-wide and for the column. Up needs a
		/// selection below the top and Down one above the bottom, so with three groups and index 2
		/// selected only Up and Remove are on. Add also needs the column to be ungrouped.
		/// </summary>
		void EnableButtons() {
			btnRemove.Enabled = lbGroupped.Items.Count > 0 && IsGroupingEnabled(GetSelectedGroupColumn());
			btnUp.Enabled = lbGroupped.Items.Count > 0 && IsGroupingEnabled(GetSelectedGroupColumn()) && lbGroupped.SelectedIndex > 0;
			btnDown.Enabled = lbGroupped.Items.Count > 0 && IsGroupingEnabled(GetSelectedGroupColumn()) && lbGroupped.SelectedIndex < lbGroupped.Items.Count - 1;
			btnAdd.Enabled = lbAvailable.SelectedIndex >= 0 && IsGroupingEnabled(GetSelectedColumn()) && GetSelectedColumn().GroupIndex == -1;
		}
		private void GroupingEditorFrame_Load(object sender, System.EventArgs e) {
		}
		/// <summary>
		/// Moves one group level by shift (-1 or +1), first in the list with redraw suspended and
		/// then on the column, and the selection follows the item; index 1 with shift -1 puts the
		/// column at level 0.
		/// </summary>
		void MoveGroupedItem(int index, int shift) {
			// Read before the list changes, while the index still names this column.
			Column column = GridControl.GetGroupColumn(index);
			lbGroupped.BeginUpdate();
			try {
				lbGroupped.Items.RemoveAt(index);
				lbGroupped.Items.Insert(index + shift, GetColumnDisplayText(column));
				lbGroupped.SelectedIndex = index + shift;
			}
			finally {
				lbGroupped.EndUpdate();
			}
			column.GroupIndex = index + shift;
			EnableSaveButton(true);
		}
		private void btnUp_Click(object sender, System.EventArgs e) {
			// The move runs inside the frame's update bracket; finally ends it and raises the
			// change notice even if the move throws.
			BeginUpdate();
			try {
				MoveGroupedItem(lbGroupped.SelectedIndex, -1);
			}
			finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}

		private void btnDown_Click(object sender, System.EventArgs e) {
			BeginUpdate();
			try {
				MoveGroupedItem(lbGroupped.SelectedIndex, 1);
			}
			finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}

		private void btnAdd_Click(object sender, System.EventArgs e) {
			if (!btnAdd.Enabled) return;
			BeginUpdate();
			try {
				AddGroupedColumn();
			}
			finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}
		void AddGroupedColumn() {
			if (lbAvailable.SelectedIndex < 0) return;
			Column column = GetSelectedColumn();
			// ListBox.Items.Add returns the new item's index, which becomes the group level, so
			// with two columns already grouped the new one gets GroupIndex 2, the last level.
			column.GroupIndex = lbGroupped.Items.Add(GetColumnDisplayText(column));
			lbGroupped.SelectedIndex = column.GroupIndex;
			// Repaints the available list so the added column is drawn as checked.
			lbAvailable.Invalidate();
			EnableSaveButton(true);
		}

		private void btnRemove_Click(object sender, System.EventArgs e) {
			if (!btnRemove.Enabled) return;
			BeginUpdate();
			try {
				RemoveGroupedColumn();
			}
			finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}

		void RemoveGroupedColumn() {
			// The group index is cleared before the item is removed, because
			// GetSelectedGroupColumn reads SelectedIndex, and RemoveAt changes it.
			GetSelectedGroupColumn().GroupIndex = -1;
			lbGroupped.Items.RemoveAt(lbGroupped.SelectedIndex);
			if (lbGroupped.Items.Count > 0)
				lbGroupped.SelectedIndex = 0;
			EnableButtons();
			lbAvailable.Invalidate();
		    EnableSaveButton(true);
		}

		private void OnSelectedIndexChanged(object sender, System.EventArgs e) {
			EnableButtons();
		}

		private void chbEnable_CheckedChanged(object sender, System.EventArgs e) {
			// While isInitializingUIControls is set, nothing is written to the grid. Otherwise the
			// check box is repainted at once and its state is applied directly.
			if (isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			GridControl.BehaviorOptions.EnableGrouping = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			EnableSaveButton(true);
			// EnableGrouping gates every button and the Disabled look in both lists, so the
			// buttons are re-evaluated and both lists are repainted.
			EnableButtons();
			lbAvailable.Invalidate();
			lbGroupped.Invalidate();
		}

		private void chbEnableButtons_CheckedChanged(object sender, System.EventArgs e) {
			if (isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			GridControl.BehaviorOptions.EnableGroupingButtons = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}

		private void chbShowPanel_CheckedChanged(object sender, System.EventArgs e) {
			if (isInitializingUIControls) return;
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			GridControl.AppearanceOptions.ShowGroupPanel = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}
		private void lbAvailable_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index < 0) return;
			ListBox listBox = sender as ListBox;
			// Keeps only the Selected bit of the incoming state. It adds Disabled when the column
			// cannot be grouped and Checked when it already has a group index, so a grouped column
			// on a grid with grouping off is drawn both Disabled and Checked.
			DrawItemState newState = e.State & DrawItemState.Selected;
			if (!IsGroupingEnabled(GridControl.Columns[e.Index]))
				newState |= DrawItemState.Disabled;
			if (GridControl.Columns[e.Index].GroupIndex > -1)
				newState |= DrawItemState.Checked;
			lbAvailablePainter.Paint(listBox, e, newState);
		}
		private void lbGroupped_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index < 0) return;
			ListBox listBox = sender as ListBox;
			DrawItemState newState = e.State & DrawItemState.Selected;
			// Group rows can only be marked Disabled, never Checked.
			if (!IsGroupingEnabled(GridControl.GetGroupColumn(e.Index)))
				newState |= DrawItemState.Disabled;
			lbGrouppedPainter.Paint(listBox, e, newState);
		}

		private void GroupingEditorFrame_VisibleChanged(object sender, System.EventArgs e) {
			// Reloads the lists and check boxes from the grid on every visibility change,
			// including when the frame is hidden.
			CopyDataFromComponent();
		}
	}	
}
