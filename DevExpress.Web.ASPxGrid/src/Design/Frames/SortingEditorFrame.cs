/*
 * Edits which grid columns are sorted, their order and direction, and the EnableSorting,
 * EnableMultiSorting and AutoSorting options. Two owner-drawn list boxes mirror the grid:
 * lbAvailable lists every column by its position in Columns, and lbSorted lists the sorted columns
 * by sort position. Edits write straight into the columns and BehaviorOptions, then call
 * NotifyPropertyChanged and enable the save button. FillBuffer snapshots the three options and
 * each column's SortingOrder, and FlushBuffer writes that snapshot back. CopyDataFromComponent
 * rebuilds the lists and checkboxes from the grid, and it runs whenever the right panel's
 * visibility changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Web.ASPxDataControls.Design.Frames;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

using System.Drawing.Drawing2D;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public partial class SortingEditorFrame : ASPxFrame
	{
		private Button btnDown;
		private Button btnUp;
		private ListBox lbAvailable;
		private Button btnRemove;
		private Button btnAdd;
		private ListBox lbSorted;
		private ToolTip tooltips;

		private CheckBox chbAutoSorting;
		private CheckBox chbEnableMultiSorting;
		private CheckBox chbEnable;
		
		private CollectionListBoxItemPainter lbAvailablePainter;
		/// <summary>
		/// Draws lbSorted rows with their sort direction and also supplies the sort-button bounds
		/// the mouse handlers hit-test against.
		/// </summary>
		private SortCollectionListBoxItemPainter lbSortedPainter;

		/// <summary>
		/// These hold the option values read in FillBuffer until FlushBuffer writes them back to
		/// BehaviorOptions.
		/// </summary>
		private bool bufferEnable, bufferEnableMultiSorting;
		private System.ComponentModel.IContainer components = null;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlAvailableColumns;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlSortedColumns;
		private DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel bvlOptions;
		private bool bufferAutoSorting;

		/// <summary>
		/// The lbSorted row whose sort button is held down, or -1 when none is; it is set in
		/// MouseDown, cleared in MouseUp, and read by lbSorted_DrawItem to draw that button as
		/// Checked.
		/// </summary>
		int pushedSortButtonIndex = -1;
		/// <summary>
		/// Indexed by column.Index; with three columns, slot 2 holds the SortingOrder of the column
		/// whose Index is 2.
		/// </summary>
		DevExpress.Web.ASPxDataControls.SortingOrder[] bufferSorting = null;

		public SortingEditorFrame()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Created after InitializeComponent because they need the list boxes to exist; both
			// are released in Dispose.
			lbAvailablePainter = new CollectionListBoxItemPainter(lbAvailable);
			lbSortedPainter = new SortCollectionListBoxItemPainter(lbSorted);
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing){
				if (components != null){
					components.Dispose();
				}
				if (lbAvailablePainter != null){
					lbAvailablePainter.Dispose();
				}
				if (lbSortedPainter != null){
					lbSortedPainter.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		protected override void FillBuffer() {
			base.FillBuffer();

			bufferEnable = this.GridControl.BehaviorOptions.EnableSorting;
			bufferEnableMultiSorting = this.GridControl.BehaviorOptions.EnableMultiSorting;
			bufferAutoSorting = this.GridControl.BehaviorOptions.AutoSorting;

			// Allocated on the first call and whenever the column count changes, sized to the
			// column count at that moment; other calls reuse the same array.
			if ((bufferSorting == null) || (bufferSorting.Length != this.GridControl.Columns.Count)){
				bufferSorting = new DevExpress.Web.ASPxDataControls.SortingOrder[this.GridControl.Columns.Count];
			}
			foreach (Column column in this.GridControl.Columns){
				bufferSorting[column.Index] = column.SortingOrder;
			}
		}
		protected override void FlushBuffer() {
			base.FlushBuffer();

			this.GridControl.BehaviorOptions.EnableSorting = bufferEnable;
			this.GridControl.BehaviorOptions.EnableMultiSorting = bufferEnableMultiSorting;
			this.GridControl.BehaviorOptions.AutoSorting = bufferAutoSorting;

			// Restores each column's direction from the slot at its Index.
			foreach (Column column in this.GridControl.Columns){
				column.SortingOrder = bufferSorting[column.Index];
			}
		}

		protected override void CopyDataFromComponent() {
			base.CopyDataFromComponent();
			this.FillAvailableColumns();
			this.EnableButtons();

			// Assigning Checked raises CheckedChanged when the value differs, and those handlers
			// write the value back to the grid and notify.
			this.chbEnable.Checked = this.GridControl.BehaviorOptions.EnableSorting;
			this.chbEnableMultiSorting.Checked = this.GridControl.BehaviorOptions.EnableMultiSorting;
			this.chbAutoSorting.Checked = this.GridControl.BehaviorOptions.AutoSorting;
			
			this.FillSortedColumns();
		}

		private ASPxGrid GridControl {
			get { return this.InitInfo.EditingObject as ASPxGrid; }
		}

		/// <summary>
		/// Falls back from HeaderText to DataField for a BoundColumn, then to ToString(); a
		/// BoundColumn with empty HeaderText and DataField "Price" shows as "Price".
		/// </summary>
		private string GetColumnDisplayText(Column column){
			string text = column.HeaderText;
			if ((text == "") && (column is BoundColumn)){
				text = (column as BoundColumn).DataField;
			}
			if (text == ""){
				text = column.ToString();
			}
			return text;
		}
		/// <summary>
		/// Items are added in Columns order, so a row index equals the column's position in
		/// Columns, which GetSelectedColumn and lbAvailable_DrawItem rely on.
		/// </summary>
		private void FillAvailableColumns() {
			this.lbAvailable.Items.Clear();
			foreach(Column column in this.GridControl.Columns){
				this.lbAvailable.Items.Add(this.GetColumnDisplayText(column));
			}
			if (lbAvailable.Items.Count > 0){
				lbAvailable.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Row i shows GetSortedColumn(i), so a row index is a sort position, which the selection,
		/// drawing and mouse code all rely on.
		/// </summary>
		private void FillSortedColumns() {
			this.lbSorted.Items.Clear();
			for (int i = 0; i < this.GridControl.GetSortedCount(); i++){
				this.lbSorted.Items.Add(this.GetColumnDisplayText(this.GridControl.GetSortedColumn(i)));
			}
			if (lbSorted.Items.Count > 0){
				lbSorted.SelectedIndex = 0;
			}
		}
		/// <summary>
		/// Returns null when nothing is selected; otherwise it maps the row to Columns by position.
		/// </summary>
		private Column GetSelectedColumn(){
			if (lbAvailable.SelectedIndex < 0){
				return null;
			}
			return GridControl.Columns[this.lbAvailable.SelectedIndex];
		}
		private Column GetSelectedSortedColumn(){
			if (lbSorted.SelectedIndex < 0){
				return null;
			}
			return this.GridControl.GetSortedColumn(this.lbSorted.SelectedIndex);
		}
		/// <summary>
		/// A column is sortable only when both the grid-level and the column-level EnableSorting
		/// are true; null gives false, so callers may pass an empty selection.
		/// </summary>
		private bool IsSortingEnabled(Column column){
			if (column == null){
				return false;
			}
			return this.GridControl.BehaviorOptions.EnableSorting && column.EnableSorting;
		}
		/// <summary>
		/// With three sorted rows and row 0 selected, Up is disabled (index is not above 0) and
		/// Down is enabled (0 &lt; 2). Add also requires the selected column to be unsorted, that
		/// is, SortingIndex -1; short-circuiting means GetSelectedColumn is non-null by the time
		/// its SortingIndex is read.
		/// </summary>
		private void EnableButtons(){
			btnRemove.Enabled = 
				(this.lbSorted.Items.Count > 0) &&
				(this.IsSortingEnabled(this.GetSelectedSortedColumn()));
			btnUp.Enabled = 
				(this.lbSorted.Items.Count > 0) &&
				(this.IsSortingEnabled(this.GetSelectedSortedColumn())) &&
				(this.lbSorted.SelectedIndex > 0);
			btnDown.Enabled = 
				(this.lbSorted.Items.Count > 0) &&
				(this.IsSortingEnabled(this.GetSelectedSortedColumn())) &&
				(this.lbSorted.SelectedIndex < this.lbSorted.Items.Count -1);
			btnAdd.Enabled = 
				(this.lbAvailable.SelectedIndex >= 0) &&
				(this.IsSortingEnabled(this.GetSelectedColumn())) &&
				(this.GetSelectedColumn().SortingIndex == -1);
		}
		private void SortingEditorFrame_Load(object sender, System.EventArgs e) {

		}
		private void lbAvailable_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index < 0){
				return;
			}
			ListBox listbox = sender as ListBox;
			// Only the Focus bit is kept from the incoming state; Disabled marks unsortable
			// columns and ReadOnly marks columns already in the sorted list.
			DrawItemState state = e.State & DrawItemState.Focus;
			if (!this.IsSortingEnabled(this.GridControl.Columns[e.Index])){
				state |= DrawItemState.Disabled;
			}
			if (this.GridControl.Columns[e.Index].SortingIndex > -1){
				state |= DrawItemState.Checked;
			}
			this.lbAvailablePainter.Paint(listbox, e, state);
		}
		private void lbSorted_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if (e.Index < 0){
				return;
			}
			ListBox listbox = sender as ListBox;
			DrawItemState state = e.State & DrawItemState.Focus;
			if (!this.IsSortingEnabled(this.GridControl.GetSortedColumn(e.Index))){
				state |= DrawItemState.Disabled;
			}
			if (pushedSortButtonIndex == e.Index){
				state |= DrawItemState.Checked;
			}
			// The column's direction is passed so the painter can draw the matching sort button.
			lbSortedPainter.PaintEx(listbox, e, state, this.GridControl.GetSortedColumn(e.Index).SortingOrder);
		}
		/// <summary>
		/// Only Ascending and Descending toggle; any other SortingOrder value is left as it is.
		/// </summary>
		private void InvertSortingOrder(Column column){
			if (column.SortingOrder == DevExpress.Web.ASPxDataControls.SortingOrder.Ascending){
				column.SortingOrder = DevExpress.Web.ASPxDataControls.SortingOrder.Descending;
			}else{
				if (column.SortingOrder == DevExpress.Web.ASPxDataControls.SortingOrder.Descending){
					column.SortingOrder = DevExpress.Web.ASPxDataControls.SortingOrder.Ascending;
				}
			}
		}
		/// <summary>
		/// A press counts only when the row is sortable and the pointer lies inside that row's
		/// sort-button bounds; Invalidate redraws it as pushed.
		/// </summary>
		private void lbSorted_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListBox listbox = sender as ListBox;
			int index = listbox.IndexFromPoint(e.X,e.Y);
			if ((index > -1) && (this.IsSortingEnabled(this.GridControl.GetSortedColumn(index)))){
				Rectangle rect = lbSortedPainter.GetSortButtonBounds(index);
				if (rect.Contains(e.X,e.Y)){
					this.pushedSortButtonIndex = index;
					listbox.Invalidate();
				}
			}
		}
		/// <summary>
		/// The order is inverted only if the release also falls inside the pressed sort button; otherwise the
		/// pressed state is just cleared, which cancels the toggle.
		/// </summary>
		private void lbSorted_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
			ListBox listbox = sender as ListBox;
			if (pushedSortButtonIndex > -1){
				if ((listbox.IndexFromPoint(e.X,e.Y) == pushedSortButtonIndex) && lbSortedPainter.GetSortButtonBounds(pushedSortButtonIndex).Contains(e.X,e.Y)){
					InvertSortingOrder(this.GridControl.GetSortedColumn(this.pushedSortButtonIndex));
					NotifyPropertyChanged();
				}
				pushedSortButtonIndex = -1;
				listbox.Invalidate();
			}
		}
		/// <summary>
		/// shift is -1 for up and +1 for down; moving row 2 up puts the item at row 1 and sets that
		/// column's SortingIndex to 1. BeginUpdate and EndUpdate batch the remove and insert into a
		/// single redraw.
		/// </summary>
		private void MoveSortedItem(int index, int shift){
			Column column = this.GridControl.GetSortedColumn(index);
			this.lbSorted.BeginUpdate();
			try{
				lbSorted.Items.RemoveAt(index);
				lbSorted.Items.Insert(index + shift,GetColumnDisplayText(column));
				lbSorted.SelectedIndex = index + shift;
			}finally{
				this.lbSorted.EndUpdate();
			}
			column.SortingIndex = index + shift;
			base.EnableSaveButton(true); 
		}
		private void btnAdd_Click(object sender, System.EventArgs e) {
			if (!btnAdd.Enabled){
				return;
			}
			// NotifyPropertyChanged sits in the finally block, so it runs even if the add throws.
			this.BeginUpdate();
			try{
				this.AddSortedColumn();
			}finally{
				this.EndUpdate();
				NotifyPropertyChanged();
			}
		}
		private void AddSortedColumn(){
			if (lbAvailable.SelectedIndex < 0){
				return;
			}
			Column column = this.GetSelectedColumn();
			// Items.Add returns the new row's index, so the column goes to the end of the sort
			// order; with two sorted columns it gets SortingIndex 2.
			column.SortingIndex = this.lbSorted.Items.Add(this.GetColumnDisplayText(column));
			this.lbSorted.SelectedIndex = column.SortingIndex;
			// Redraws the available list so the added column now paints as ReadOnly.
			this.lbAvailable.Invalidate();
			base.EnableSaveButton(true); 
		}
		private void btnRemove_Click(object sender, System.EventArgs e) {
			if (!btnRemove.Enabled){
				return;
			}
			this.BeginUpdate();
			try{
				this.RemoveSortedColumn();
			}finally{
				this.EndUpdate();
				NotifyPropertyChanged();
			}
		}
		private void RemoveSortedColumn(){
			// This must run before RemoveAt, while the selected row still maps to this column
			// through GetSelectedSortedColumn.
			GetSelectedSortedColumn().SortingIndex = -1;
			this.lbSorted.Items.RemoveAt(this.lbSorted.SelectedIndex);
			if (lbSorted.Items.Count > 0){
				lbSorted.SelectedIndex = 0;
			}
			// The selection was reset to the first row, so the button states are recomputed.
			this.EnableButtons();
			this.lbAvailable.Invalidate();
			base.EnableSaveButton(true); 
		}
		private void btnUp_Click(object sender, System.EventArgs e) {
			this.BeginUpdate();
			try{
				// Relies on EnableButtons keeping Up disabled at row 0, so index - 1 stays at zero
				// or above.
				MoveSortedItem(this.lbSorted.SelectedIndex,-1);
			}finally{
				this.EndUpdate();
				NotifyPropertyChanged();
			}
		}
		private void btnDown_Click(object sender, System.EventArgs e) {
			this.BeginUpdate();
			try{
				// Relies on EnableButtons keeping Down disabled on the last row, so index + 1
				// stays inside the list.
				MoveSortedItem(this.lbSorted.SelectedIndex,1);
			}finally{
				this.EndUpdate();
				NotifyPropertyChanged();
			}
		}
		/// <summary>
		/// Shared by both list boxes; any selection change recomputes which buttons apply.
		/// </summary>
		private void OnSelectedIndexChanged(object sender, System.EventArgs e) {
			this.EnableButtons();
		}
		private void chbEnable_CheckedChanged(object sender, System.EventArgs e) {
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			// The grid-level flag decides which rows draw disabled and which buttons work, so the
			// buttons and both lists are refreshed after it changes.
			this.GridControl.BehaviorOptions.EnableSorting = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			base.EnableSaveButton(true);
			this.EnableButtons();
			this.lbAvailable.Invalidate();
			this.lbSorted.Invalidate();
		}
		private void chbEnableMultiSorting_CheckedChanged(object sender, System.EventArgs e) {
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			this.GridControl.BehaviorOptions.EnableMultiSorting = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			base.EnableSaveButton(true);
		}
		private void chbAutoSorting_CheckedChanged(object sender, System.EventArgs e) {
			(sender as CheckBox).Invalidate();
			(sender as CheckBox).Update();
			this.GridControl.BehaviorOptions.AutoSorting = (sender as CheckBox).Checked;
			NotifyPropertyChanged();
			base.EnableSaveButton(true);
		}
		/// <summary>
		/// Reloads from the grid whenever the panel is shown or hidden, so the page reflects
		/// changes made elsewhere.
		/// </summary>
		private void pnlRight_VisibleChanged(object sender, System.EventArgs e) {
			CopyDataFromComponent();
		}
	}
}
