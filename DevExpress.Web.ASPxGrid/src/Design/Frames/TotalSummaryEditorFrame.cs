/*
 * Edits the total summary of each bound column in a grid. A list of the bound columns drives three
 * inputs: display format, field name and summary type. Picking a column loads its summary into the
 * inputs while isInitializingUIControls is set, and any edit writes all three inputs back to that
 * column's summary item. FillBuffer copies every bound column's summary into a hashtable keyed by
 * the column, and FlushBuffer writes those copies back onto the columns.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;
using DevExpress.Web.ASPxDataControls.Design.UIControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxGrid.Design.Frames {
	public class TotalSummaryEditorFrame : ASPxFrame {
		private ListBox lbAvailable;
		private Label lDisplayFormat;
		private Label lFieldName;
		private ComboBox cbFieldName;
		private Label lSummaryType;
		private ComboBox cbSummaryType;
		private TextBox tbDisplayFormat;
		private Bevel bvlAvailableColumns;
		private Bevel bvlSummaryItem;
		private CollectionListBoxItemPainter lbAvailablePainter;
		/// <summary>
		/// Maps each BoundColumn to a SummaryItemDataStore that holds a copy of its summary
		/// settings.
		/// </summary>
		private Hashtable bufferSummaryItems;
		private System.ComponentModel.IContainer components = null;

		public TotalSummaryEditorFrame() {
			InitializeComponent();
			lbAvailablePainter = new CollectionListBoxItemPainter(lbAvailable);
			bufferSummaryItems = new Hashtable();
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.lbAvailable = new System.Windows.Forms.ListBox();
			this.lDisplayFormat = new System.Windows.Forms.Label();
			this.tbDisplayFormat = new System.Windows.Forms.TextBox();
			this.lFieldName = new System.Windows.Forms.Label();
			this.cbFieldName = new System.Windows.Forms.ComboBox();
			this.lSummaryType = new System.Windows.Forms.Label();
			this.cbSummaryType = new System.Windows.Forms.ComboBox();
			this.bvlAvailableColumns = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.bvlSummaryItem = new DevExpress.Web.ASPxDataControls.Design.UIControls.Bevel();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlLeft
			// 
			this.pnlLeft.Size = new System.Drawing.Size(3, 276);
			// 
			// spVertical
			// 
			this.spVertical.Location = new System.Drawing.Point(3, 10);
			// 
			// pnlRight
			// 
			this.pnlRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.bvlSummaryItem,
																					this.bvlAvailableColumns,
																					this.cbSummaryType,
																					this.cbFieldName,
																					this.tbDisplayFormat,
																					this.lDisplayFormat,
																					this.lbAvailable,
																					this.lFieldName,
																					this.lSummaryType});
			this.pnlRight.Location = new System.Drawing.Point(6, 10);
			this.pnlRight.Size = new System.Drawing.Size(594, 276);
			this.pnlRight.VisibleChanged += new System.EventHandler(this.pnlRight_VisibleChanged);
			// 
			// lbAvailable
			// 
			this.lbAvailable.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lbAvailable.ItemHeight = 16;
			this.lbAvailable.Location = new System.Drawing.Point(12, 30);
			this.lbAvailable.Name = "lbAvailable";
			this.lbAvailable.Size = new System.Drawing.Size(200, 148);
			this.lbAvailable.TabIndex = 0;
			this.lbAvailable.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbAvailable_DrawItem);
			this.lbAvailable.SelectedIndexChanged += new System.EventHandler(this.lbAvailable_SelectedIndexChanged);
			// 
			// lDisplayFormat
			// 
			this.lDisplayFormat.AutoSize = true;
			this.lDisplayFormat.Location = new System.Drawing.Point(282, 33);
			this.lDisplayFormat.Name = "lDisplayFormat";
			this.lDisplayFormat.Size = new System.Drawing.Size(79, 14);
			this.lDisplayFormat.TabIndex = 15;
			this.lDisplayFormat.Text = "DisplayFormat:";
			this.lDisplayFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tbDisplayFormat
			// 
			this.tbDisplayFormat.Location = new System.Drawing.Point(363, 30);
			this.tbDisplayFormat.Name = "tbDisplayFormat";
			this.tbDisplayFormat.Size = new System.Drawing.Size(168, 21);
			this.tbDisplayFormat.TabIndex = 1;
			this.tbDisplayFormat.Text = "";
			this.tbDisplayFormat.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbDisplayFormat_KeyPress);
			this.tbDisplayFormat.Validating += new System.ComponentModel.CancelEventHandler(this.tbDisplayFormat_Validating);
			// 
			// lFieldName
			// 
			this.lFieldName.AutoSize = true;
			this.lFieldName.Location = new System.Drawing.Point(282, 60);
			this.lFieldName.Name = "lFieldName";
			this.lFieldName.Size = new System.Drawing.Size(60, 14);
			this.lFieldName.TabIndex = 15;
			this.lFieldName.Text = "FieldName:";
			this.lFieldName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbFieldName
			// 
			this.cbFieldName.Location = new System.Drawing.Point(363, 57);
			this.cbFieldName.Name = "cbFieldName";
			this.cbFieldName.Size = new System.Drawing.Size(168, 21);
			this.cbFieldName.TabIndex = 2;
			this.cbFieldName.SelectedIndexChanged += new System.EventHandler(this.cbFieldName_SelectedIndexChanged);
			// 
			// lSummaryType
			// 
			this.lSummaryType.AutoSize = true;
			this.lSummaryType.Location = new System.Drawing.Point(282, 87);
			this.lSummaryType.Name = "lSummaryType";
			this.lSummaryType.Size = new System.Drawing.Size(80, 14);
			this.lSummaryType.TabIndex = 15;
			this.lSummaryType.Text = "SummaryType:";
			this.lSummaryType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cbSummaryType
			// 
			this.cbSummaryType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbSummaryType.Location = new System.Drawing.Point(363, 84);
			this.cbSummaryType.Name = "cbSummaryType";
			this.cbSummaryType.Size = new System.Drawing.Size(168, 21);
			this.cbSummaryType.TabIndex = 3;
			this.cbSummaryType.SelectedIndexChanged += new System.EventHandler(this.cbSummaryType_SelectedIndexChanged);
			// 
			// bvlAvailableColumns
			// 
			this.bvlAvailableColumns.Caption = "Available Columns";
			this.bvlAvailableColumns.Location = new System.Drawing.Point(6, 6);
			this.bvlAvailableColumns.Name = "bvlAvailableColumns";
			this.bvlAvailableColumns.Size = new System.Drawing.Size(237, 16);
			this.bvlAvailableColumns.TabIndex = 16;
			// 
			// bvlSummaryItem
			// 
			this.bvlSummaryItem.Caption = "Summary Item";
			this.bvlSummaryItem.Location = new System.Drawing.Point(276, 6);
			this.bvlSummaryItem.Name = "bvlSummaryItem";
			this.bvlSummaryItem.Size = new System.Drawing.Size(285, 16);
			this.bvlSummaryItem.TabIndex = 17;
			// 
			// TotalSummaryEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "TotalSummaryEditorFrame";
			this.Size = new System.Drawing.Size(603, 324);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		protected override void CopyDataFromComponent() {
			FillSummaryTypeComboBox();
			FillAvailableColumns();
			FillFieldNameComboBox();
		}
		protected override void FillBuffer() {
			InitBuffer();
			// InitBuffer runs first so every bound column has an entry; otherwise the lookup in
			// CopySummaryItemToBuffer would return null.
			foreach(Column column in GridControl.Columns) {
				if(column is BoundColumn) CopySummaryItemToBuffer(column as BoundColumn);
			}
		}
		protected override void FlushBuffer() {
			foreach(Column column in GridControl.Columns) {
				if(column is BoundColumn) CopyBufferToSummaryItem(column as BoundColumn);
			}
		}
		
		#region Properties
		ASPxGrid GridControl {
			get { return InitInfo.EditingObject as ASPxGrid; }
		}
		BoundColumn SelectedColumn {
			get { return lbAvailable.SelectedItem as BoundColumn; }
		}
		#endregion

		private void InitBuffer() {
			bufferSummaryItems.Clear();
			foreach(Column column in GridControl.Columns) {
				if(column is BoundColumn) {
					SummaryItemDataStore data = new SummaryItemDataStore();
					// Hashtable.Add throws on a duplicate key, so the same column object must not
					// appear twice in Columns.
					bufferSummaryItems.Add(column, data);
				}
			}
		}
		private void CopySummaryItemToBuffer(BoundColumn item) {
			SummaryItemDataStore data = bufferSummaryItems[item] as SummaryItemDataStore;
			data.DisplayFormat = item.SummaryItem.DisplayFormat;
			data.FieldName = item.SummaryItem.FieldName;
			data.SummaryType = item.SummaryItem.SummaryType;
		}
		private void CopyBufferToSummaryItem(BoundColumn item) {
			SummaryItemDataStore data = bufferSummaryItems[item] as SummaryItemDataStore;
			item.SummaryItem.DisplayFormat = data.DisplayFormat;
			item.SummaryItem.FieldName = data.FieldName;
			item.SummaryItem.SummaryType = data.SummaryType;
		}

		private void FillSummaryTypeComboBox() {
			FillComboBoxFromEnum(cbSummaryType, typeof(SummaryItemType));
		}
		private void FillFieldNameComboBox() {
			// With no column selected, the field name list keeps its previous entries.
			if(SelectedColumn != null) {
				cbFieldName.Items.Clear();
				string[] columns = DesignUtils.GetStandardValues(InitInfo, SelectedColumn.SummaryItem, "FieldName");
				for(int i = 0; i < columns.Length; i++) {
					cbFieldName.Items.Add(columns[i]);
				}
			}
		}
		private void FillAvailableColumns() {
			lbAvailable.Items.Clear();
			foreach(Column column in GridControl.Columns) {
				if(column is BoundColumn)
					lbAvailable.Items.Add(column);
			}
			// Selecting the first column raises SelectedIndexChanged, which fills the field list
			// and the summary inputs for that column.
			if(lbAvailable.Items.Count > 0) lbAvailable.SelectedIndex = 0;
		}

		private void lbAvailable_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			if(e.Index < 0) return;
			ListBox lb = sender as ListBox;
			// Only the Selected bit is passed on, so focus and the other states don't change how
			// items are drawn.
			DrawItemState state = e.State & DrawItemState.Selected;
			lbAvailablePainter.Paint(lb, e, state);
		}
		private void lbAvailable_SelectedIndexChanged(object sender, System.EventArgs e) {
			FillFieldNameComboBox();
			FillSummaryItemControls();
		}
		private void FillSummaryItemControls() {
			// The flag stops the change events raised by these assignments from writing
			// half-loaded values back to the column.
			if(SelectedColumn == null) return;
			isInitializingUIControls = true;
			tbDisplayFormat.Text = SelectedColumn.SummaryItem.DisplayFormat;
			cbFieldName.Text = SelectedColumn.SummaryItem.FieldName;
			cbSummaryType.Text = SelectedColumn.SummaryItem.SummaryType.ToString();
			isInitializingUIControls = false;
		}

		private void tbDisplayFormat_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
			// Enter commits the format at once. It is marked handled so the text box does not
			// process the key further.
			if(e.KeyChar != '\r') return;
			FillSelectedColumnSummaryItem();
			e.Handled = true;
		}
		private void tbDisplayFormat_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
			FillSelectedColumnSummaryItem();
		}
		private void cbFieldName_SelectedIndexChanged(object sender, System.EventArgs e) {
			FillSelectedColumnSummaryItem();
		}
		private void cbSummaryType_SelectedIndexChanged(object sender, System.EventArgs e) {
			FillSelectedColumnSummaryItem();
		}

		/// <summary>
		/// Writes all three inputs together, so an edit in one control also stores the current text
		/// of the other two. The summary type box is a drop-down list filled from the enum, so its
		/// text is a member name for Enum.Parse. EndUpdate and NotifyPropertyChanged sit in the
		/// finally block, so they run even when no column is selected.
		/// </summary>
		private void FillSelectedColumnSummaryItem() {
			if(isInitializingUIControls)
				return;
			BeginUpdate();
			try {
				if(SelectedColumn != null) {
					SelectedColumn.SummaryItem.DisplayFormat = tbDisplayFormat.Text;
					SelectedColumn.SummaryItem.FieldName = cbFieldName.Text;
					SelectedColumn.SummaryItem.SummaryType = (SummaryItemType)Enum.Parse(typeof(SummaryItemType), cbSummaryType.Text);
					EnableSaveButton(true);
				}
			} finally {
				EndUpdate();
				NotifyPropertyChanged();
			}
		}

		/// <summary>
		/// VisibleChanged fires both when the panel is shown and when it is hidden, so the list and
		/// drop-downs are reloaded in either case.
		/// </summary>
		private void pnlRight_VisibleChanged(object sender, System.EventArgs e) {
			CopyDataFromComponent();
		}

		private class SummaryItemDataStore {
			public string DisplayFormat;
			public string FieldName;
			public SummaryItemType SummaryType;
		}
	}
}
