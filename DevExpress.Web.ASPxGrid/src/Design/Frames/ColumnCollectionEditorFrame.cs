/*
 * Edits the grid's Columns collection and its AutoGenerateColumns flag together. A check box
 * mirrors the flag: turning it on while columns exist offers to clear them, and adding or
 * retrieving columns first tries to turn the flag off. New columns are made by reflection from the
 * type picked in a combo box, and adds and removes invalidate the designer's template verbs.
 * FillBuffer saves the flag and FlushBuffer writes it back alongside the base buffer.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design.Frames
{
	public class ColumnCollectionEditorFrame : CollectionEditorFrame
	{
		#region class members, properties, meods
		private const string ColumnsPropertyName = "Columns";
		#endregion
		#region controls
		private System.Windows.Forms.Label labelTypes;
		private System.Windows.Forms.ComboBox typesList;
		private System.Windows.Forms.Button buttonRetrieve;
		private System.Windows.Forms.CheckBox cbAutoGenerateColumns;
		private System.Windows.Forms.Panel pnlCollectionTop;
		#endregion
		#region constructor

		private ASPxGrid EditingGrid
		{
			get { return InitInfo.EditingObject as ASPxGrid; }
		}

		private ASPxGridDesigner EditingGridDesigner
		{
			get { return InitInfo.EditingObjectDesigner as ASPxGridDesigner; }
		}

		private System.ComponentModel.IContainer components = null;

		public ColumnCollectionEditorFrame()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}
		#endregion
    
		#region methods
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent()
		{
			this.labelTypes = new System.Windows.Forms.Label();
			this.typesList = new System.Windows.Forms.ComboBox();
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
			this.buttonAdd.Location = new System.Drawing.Point(12, 51);
			this.buttonAdd.Size = new System.Drawing.Size(102, 23);
			this.buttonAdd.TabIndex = 3;
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(119, 51);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			this.buttonRemove.TabIndex = 4;
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 290);
			this.lbCollection.TabIndex = 0;
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 24);
			this.pnlListItems.Size = new System.Drawing.Size(252, 316);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.typesList,
																							 this.buttonRetrieve,
																							 this.labelTypes});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 340);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 102);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(381, 424);
			this.pgMain.TabIndex = 9;
			this.pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgMain_PropertyValueChanged);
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
			// labelTypes
			// 
			this.labelTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.labelTypes.AutoSize = true;
			this.labelTypes.Location = new System.Drawing.Point(13, 6);
			this.labelTypes.Name = "labelTypes";
			this.labelTypes.Size = new System.Drawing.Size(107, 14);
			this.labelTypes.TabIndex = 20;
			this.labelTypes.Text = "Select Column Type:";
			this.labelTypes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// typesList
			// 
			this.typesList.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.typesList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.typesList.Location = new System.Drawing.Point(12, 22);
			this.typesList.Name = "typesList";
			this.typesList.Size = new System.Drawing.Size(204, 21);
			this.typesList.TabIndex = 2;
			// 
			// buttonRetrieve
			// 
			this.buttonRetrieve.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.buttonRetrieve.Location = new System.Drawing.Point(12, 79);
			this.buttonRetrieve.Name = "buttonRetrieve";
			this.buttonRetrieve.Size = new System.Drawing.Size(204, 23);
			this.buttonRetrieve.TabIndex = 5;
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
			// ColumnCollectionEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Name = "ColumnCollectionEditorFrame";
			this.Size = new System.Drawing.Size(672, 510);
			this.Load += new System.EventHandler(this.ColumnCollectionEditorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.pnlCollectionTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		protected override string GetCollectionPropertyName()
		{
			return ColumnsPropertyName;
		}
		#endregion 
		private void ColumnCollectionEditorFrame_Load(object sender, System.EventArgs e)
		{
			FillTypesList();
			ListItemsCaption = ColumnsPropertyName;
			SetEnableUpDownButtons();
		}
		/// <summary>
		/// Holds the flag as saved by FillBuffer until FlushBuffer puts it back on the grid.
		/// </summary>
		private bool bufferAutoGenerateColumns;
		protected override void FillBuffer()
		{
			base.FillBuffer ();
			bufferAutoGenerateColumns = EditingGrid.AutoGenerateColumns;
		}
		protected override void FlushBuffer()
		{
			base.FlushBuffer();
			EditingGrid.AutoGenerateColumns = bufferAutoGenerateColumns;
		}
		protected override void CopyDataFromComponent()
		{
			base.CopyDataFromComponent();
			this.ListItemsCaption = "Columns:";
			this.cbAutoGenerateColumns.Checked = EditingGrid.AutoGenerateColumns;
		}
		public void FillTypesList() 
		{
			typesList.Items.Add(typeof(BoundColumn).Name);
			typesList.Items.Add(typeof(BoundTemplateColumn).Name);
			typesList.Items.Add(typeof(TemplateColumn).Name);
			typesList.Items.Add(typeof(RowBtnColumn).Name);
			typesList.SelectedIndex = 0;
		}
		private void cbAutoGenerateColumns_CheckedChanged(object sender, System.EventArgs e)
		{
			// While isInitializingUIControls is set, a change to Checked from code neither writes
			// to the grid nor enables Save.
			if (isInitializingUIControls)
				return;
			((CheckBox)sender).Invalidate();
			((CheckBox)sender).Update();
			// The flag may not be on while columns exist. Yes clears the columns and reloads the
			// list. No unchecks the box, which re-enters this handler with Checked false: that
			// writes false and notifies before the outer call does the same.
			if (cbAutoGenerateColumns.Checked && EditingGrid.Columns.Count > 0)
			{
				if(System.Windows.Forms.MessageBox.Show("Note that the AutoGenerateColumns property cannot be set to True if the column collection contains columns.\nDo you want the column collection to be cleared automatically?", "Caution!", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes) 
				{
					EditingGrid.Columns.Clear();
					ReloadItemsList();
				}
				else
				{
					cbAutoGenerateColumns.Checked = false;
				}
			}
			EditingGrid.AutoGenerateColumns = cbAutoGenerateColumns.Checked;
			NotifyPropertyChanged();
			EnableSaveButton(true);
		}

		private void SetEnableUpDownButtons()
		{
			SetUpDownButtons(!EditingGrid.AutoGenerateColumns);
		}

		protected override CollectionItem CreateCollectionItem()
		{
			// Gives null only when the flag stayed on; see ProcessAutoGenerateColumns.
			if(ProcessAutoGenerateColumns())
				return null;
			// The chosen name is joined to this namespace, so "BoundColumn" becomes
			// "DevExpress.Web.ASPxGrid.BoundColumn". Activator.CreateInstance then needs a public
			// parameterless constructor.
			string namespaceName = "DevExpress.Web.ASPxGrid.";
			Column resultColumn = (Column)Activator.CreateInstance(Type.GetType(namespaceName + typesList.SelectedItem.ToString()));
			return resultColumn;
		}

		protected override void OnAddButtonClick()
		{
			base.OnAddButtonClick();
			EditingGridDesigner.TemplateVerbsInvalidate();
		}
		protected override void RemoveCollectionItem(CollectionItem item, int itemIndex)
		{
			base.RemoveCollectionItem (item, itemIndex);
			EditingGridDesigner.TemplateVerbsInvalidate();
		}

		private void buttonRetrieve_Click(object sender, System.EventArgs e)
		{
			// The finally block makes EndUpdate and the change notification run even if retrieval
			// throws.
			BeginUpdate();
			try 
			{
				OnRetrieveButtonClick();
			}
			finally
			{
				EndUpdate();
				NotifyPropertyChanged();
			}
		}
		protected virtual void OnRetrieveButtonClick()
		{
			if(ProcessAutoGenerateColumns())
				return;
			int count = 0;
			// With no columns, Clear is used without asking. Otherwise the question defaults to
			// No, and No keeps the existing columns through Skip.
			if (EditingGrid.Columns.Count == 0 || System.Windows.Forms.MessageBox.Show(null, "Delete existing columns?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
			{
				count = EditingGrid.RetrieveColumns(ProcessExistingColumns.Remove);
			}
			else
			{
				count = EditingGrid.RetrieveColumns(ProcessExistingColumns.Skip);
			}
			if (count > 0)
				SetEnableButtons(true);
			ReloadItemsList();	
			EnableSaveButton(true);
		}
		/// <summary>
		/// Unchecking raises CheckedChanged, whose handler writes false to the grid, so the result
		/// is normally false and the caller goes on. It is true only if the flag stays on, for
		/// example when the box was already unchecked and no event fires.
		/// </summary>
		private bool ProcessAutoGenerateColumns()
		{
			if (EditingGrid.AutoGenerateColumns)
				cbAutoGenerateColumns.Checked = false;
			return EditingGrid.AutoGenerateColumns;
		}

		private void pgMain_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
		{
			// Only a VisibleIndex change reloads the item list; other property edits leave the
			// list as it is.
			if (e.ChangedItem.PropertyDescriptor.Name == "VisibleIndex")
				ReloadItemsList();
		}
	}
}
