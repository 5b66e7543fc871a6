/*
 * Lets a designer fill a bar item collection either with a preset group of items or one item at a
 * time. The Create button maps the navigator combo's index to a DataNavigatorManager preset,
 * reloads the list, and enables the editing buttons when the collection is non-empty. For single
 * additions, the item-type combo chooses buttons or status sections, and each choice refills the
 * subtype combo with that enum's names. CreateCollectionItem then casts the two selected indices
 * into the item to build.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	public class BarItemsCollectionEditorFrame : CollectionEditorFrame 
		{
		protected System.Windows.Forms.ComboBox cbNavigatorType;
		protected System.Windows.Forms.Button btnCreate;
		protected System.Windows.Forms.Label lblNavigatorType;
		protected System.Windows.Forms.Label lblBarItemType;
		protected System.Windows.Forms.Label lblBarItemSubType;
		protected System.Windows.Forms.ComboBox cbBarItemSubType;
		protected System.Windows.Forms.ComboBox cbBarItemType;
		string[] buttonNames = null;
		string[] statusNames = null;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Filled on first use; combo index i holds the i-th name in value order, and
		/// CreateCollectionItem casts that index straight back to the enum.
		/// </summary>
		string[] ButtonNames {
			get {
				if(buttonNames==null) {
					buttonNames = Enum.GetNames(typeof(BarButtonType));
				}
				return buttonNames;
		} }
		string[] StatusNames {
			get {
				if(statusNames==null) {
					statusNames = Enum.GetNames(typeof(BarStatusSectionType));
				}
				return statusNames;
		} }
		public BarItemsCollectionEditorFrame() {
			InitializeComponent();
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		private void InitializeComponent() {
			this.cbNavigatorType = new System.Windows.Forms.ComboBox();
			this.btnCreate = new System.Windows.Forms.Button();
			this.lblNavigatorType = new System.Windows.Forms.Label();
			this.lblBarItemType = new System.Windows.Forms.Label();
			this.lblBarItemSubType = new System.Windows.Forms.Label();
			this.cbBarItemSubType = new System.Windows.Forms.ComboBox();
			this.cbBarItemType = new System.Windows.Forms.ComboBox();
			this.pnlListItems.SuspendLayout();
			this.pnlCollectionCtrls.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonAdd
			// 
			this.buttonAdd.Location = new System.Drawing.Point(12, 120);
			this.buttonAdd.Size = new System.Drawing.Size(97, 23);
			// 
			// buttonRemove
			// 
			this.buttonRemove.Location = new System.Drawing.Point(116, 120);
			this.buttonRemove.Size = new System.Drawing.Size(97, 23);
			// 
			// lbCollection
			// 
			this.lbCollection.Size = new System.Drawing.Size(201, 277);
			// 
			// pnlListItems
			// 
			this.pnlListItems.Location = new System.Drawing.Point(6, 0);
			this.pnlListItems.Size = new System.Drawing.Size(252, 298);
			// 
			// pnlCollectionCtrls
			// 
			this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.cbBarItemSubType,
																							 this.cbBarItemType,
																							 this.cbNavigatorType,
																							 this.lblBarItemSubType,
																							 this.lblBarItemType,
																							 this.lblNavigatorType,
																							 this.btnCreate});
			this.pnlCollectionCtrls.Location = new System.Drawing.Point(6, 298);
			this.pnlCollectionCtrls.Size = new System.Drawing.Size(252, 144);
			// 
			// pgMain
			// 
			this.pgMain.Size = new System.Drawing.Size(381, 424);
			// 
			// pnlLeft
			// 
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
			// cbNavigatorType
			// 
			this.cbNavigatorType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.cbNavigatorType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNavigatorType.Items.AddRange(new object[] {
																 "Navigator",
																 "NavigatorEx",
																 "Pager",
																 "StatusBar",
																 "SearchBar"});
			this.cbNavigatorType.Location = new System.Drawing.Point(114, 8);
			this.cbNavigatorType.Name = "cbNavigatorType";
			this.cbNavigatorType.Size = new System.Drawing.Size(99, 21);
			this.cbNavigatorType.TabIndex = 2;
			// 
			// btnCreate
			// 
			this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.btnCreate.Location = new System.Drawing.Point(12, 36);
			this.btnCreate.Name = "btnCreate";
			this.btnCreate.Size = new System.Drawing.Size(201, 23);
			this.btnCreate.TabIndex = 3;
			this.btnCreate.Text = "Create Buttons";
			this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
			// 
			// lblNavigatorType
			// 
			this.lblNavigatorType.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.lblNavigatorType.AutoSize = true;
			this.lblNavigatorType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblNavigatorType.Location = new System.Drawing.Point(12, 11);
			this.lblNavigatorType.Name = "lblNavigatorType";
			this.lblNavigatorType.Size = new System.Drawing.Size(84, 14);
			this.lblNavigatorType.TabIndex = 31;
			this.lblNavigatorType.Text = "Navigator Type:";
			this.lblNavigatorType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblBarItemType
			// 
			this.lblBarItemType.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.lblBarItemType.AutoSize = true;
			this.lblBarItemType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblBarItemType.Location = new System.Drawing.Point(12, 69);
			this.lblBarItemType.Name = "lblBarItemType";
			this.lblBarItemType.Size = new System.Drawing.Size(76, 14);
			this.lblBarItemType.TabIndex = 30;
			this.lblBarItemType.Text = "BarItem Type:";
			this.lblBarItemType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// lblBarItemSubType
			// 
			this.lblBarItemSubType.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left));
			this.lblBarItemSubType.AutoSize = true;
			this.lblBarItemSubType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.lblBarItemSubType.Location = new System.Drawing.Point(12, 96);
			this.lblBarItemSubType.Name = "lblBarItemSubType";
			this.lblBarItemSubType.Size = new System.Drawing.Size(76, 14);
			this.lblBarItemSubType.TabIndex = 29;
			this.lblBarItemSubType.Text = "BarItem Type:";
			this.lblBarItemSubType.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// cbBarItemSubType
			// 
			this.cbBarItemSubType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.cbBarItemSubType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBarItemSubType.Location = new System.Drawing.Point(114, 93);
			this.cbBarItemSubType.Name = "cbBarItemSubType";
			this.cbBarItemSubType.Size = new System.Drawing.Size(99, 21);
			this.cbBarItemSubType.TabIndex = 5;
			// 
			// cbBarItemType
			// 
			this.cbBarItemType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right));
			this.cbBarItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbBarItemType.Items.AddRange(new object[] {
															   "Button",
															   "StatusSection"});
			this.cbBarItemType.Location = new System.Drawing.Point(114, 66);
			this.cbBarItemType.Name = "cbBarItemType";
			this.cbBarItemType.Size = new System.Drawing.Size(99, 21);
			this.cbBarItemType.TabIndex = 4;
			this.cbBarItemType.SelectedIndexChanged += new System.EventHandler(this.cbBarItemType_SelectedIndexChanged);
			// 
			// BarItemsCollectionEditorFrame
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pnlMain,
																		  this.lbCaption});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.Name = "BarItemsCollectionEditorFrame";
			this.Size = new System.Drawing.Size(648, 480);
			this.Load += new System.EventHandler(this.BarItemsCollectionEditorFrame_Load);
			this.pnlListItems.ResumeLayout(false);
			this.pnlCollectionCtrls.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		void BarItemsCollectionEditorFrame_Load(object sender, System.EventArgs e) {
			this.cbNavigatorType.SelectedIndex = 0;
			this.cbBarItemType.SelectedIndex = 0;
			BarItemTypeChanged();
		}
		/// <summary>
		/// Indices follow the cbBarItemType items: 0 is Button and 1 is StatusSection. Any other
		/// index, such as -1 when nothing is chosen, only resets the label and leaves the subtype
		/// list as it was.
		/// </summary>
		void BarItemTypeChanged() {
			string[] names = null;
			int itemType = this.cbBarItemType.SelectedIndex;
			switch (itemType) {
				case 0:
					names = ButtonNames;
					lblBarItemSubType.Text = "Button Type:";
					break;
				case 1:
					names = StatusNames;
					lblBarItemSubType.Text = "StatusSection Type:";
					break;
				default:
					lblBarItemSubType.Text = "BarItem Type:";
					break;
			}
			if(names!=null)BarItemTypeChanged(names);
		}
		void BarItemTypeChanged(string[] names) {
			this.cbBarItemSubType.Items.Clear();
			for(int i=0; i<names.Length; i++) {
				this.cbBarItemSubType.Items.Add(names[i]);
			}
			// Preselects the first name, so names must not be empty.
			this.cbBarItemSubType.SelectedIndex = 0;
		}

		private void cbBarItemType_SelectedIndexChanged(object sender, System.EventArgs e) {
			BarItemTypeChanged();
		}

		void btnCreate_Click(object sender, System.EventArgs e) {
			this.BeginUpdate();
			try {
				OnCreateButtonClick();
			}
			finally {
				this.EndUpdate();
				// Runs in finally, so listeners are told of a change even when creation throws.
				NotifyPropertyChanged();
			}
		}
		protected virtual void OnCreateButtonClick() {
			// Indices follow the designer item order; for example, choosing Pager gives 2 and
			// calls CreatePager. An index outside 0 to 4 adds nothing but still reloads the list.
			switch (this.cbNavigatorType.SelectedIndex) {
				case 0:
					DataNavigatorManager.CreateNavigatorButtons(Collection as BarItemCollection);
					break;
				case 1:
					DataNavigatorManager.CreateNavigatorExButtons(Collection as BarItemCollection);
					break;
				case 2:
					DataNavigatorManager.CreatePager(Collection as BarItemCollection);
					break;
				case 3:
					DataNavigatorManager.CreateStatusBar(Collection as BarItemCollection);
					break;
				case 4:
					DataNavigatorManager.CreateSearchBar(Collection as BarItemCollection);
					break;
			}
			ReloadItemsList();
			SetEnableButtons(Collection.Count > 0);
		}
		protected override CollectionItem CreateCollectionItem() {
			int type = this.cbBarItemType.SelectedIndex;
			int subType = this.cbBarItemSubType.SelectedIndex;
			switch(type) {
				case 0 : {
					return DataNavigatorManager.CreateNavigatorBarButton((BarButtonType) subType);
				}
				case 1 : {
					return DataNavigatorManager.CreateStatusBarSection((BarStatusSectionType) subType);
				}
			}
			// Reached when no item type is selected.
			return null;
		}

	}
}
