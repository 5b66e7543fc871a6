/*
 * Lets a designer edit a collection: a list box shows one entry per collection item, and the
 * property grid pgMain shows whichever item is selected. The collection is fetched lazily, either
 * from the directly edited object or from the owner designer by property name. The Add, Remove, Up
 * and Down buttons change the collection and the list box together, so list index and collection
 * index always match. enableSelectedIndexChangedEvent stops the grid from following the selection
 * while items are being moved or removed. FillBuffer copies the collection into a buffer of the
 * same type, and FlushBuffer copies it back.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.UIControls;

namespace DevExpress.Web.ASPxDataControls.Design.Frames
{
    /// <summary>
    /// Derived frames customise it through the virtual hooks: GetCollectionPropertyName,
    /// CreateCollectionItem, ConfigureUI and the On...ButtonClick methods.
    /// </summary>
    public class CollectionEditorFrame : ASPxPGFrame
    {
        protected System.Windows.Forms.Button buttonDown;
        protected System.Windows.Forms.Button buttonUp;
        protected System.Windows.Forms.Button buttonAdd;
        protected System.Windows.Forms.Button buttonRemove;
        protected System.Windows.Forms.ListBox lbCollection;
        /// <summary>
        /// Cached after the first non-null lookup; while the lookup returns null, each access asks
        /// again.
        /// </summary>
        private Collection collection = null;
        /// <summary>
        /// Built lazily by the BufferCollection property as an empty instance of the collection's
        /// runtime type.
        /// </summary>
        private Collection bufferCollection = null;
        private CollectionListBoxItemPainter itemsPainter;
        /// <summary>
        /// Horizontal gap between Add and Remove, measured once from the designer layout and reused
        /// on every resize to keep that gap.
        /// </summary>
        private int fButtonSpacing;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// While false, selection changes in the list box are not pushed into the property grid.
        /// </summary>
        protected bool enableSelectedIndexChangedEvent = true;
        protected System.Windows.Forms.Panel pnlListItems;
        protected System.Windows.Forms.Panel pnlCollectionCtrls;
        private Bevel bvlListItemsCaption;
        private System.Windows.Forms.Panel pnlListItemsCaption;
        private System.Windows.Forms.Panel pnlListItemsRight;
        private System.Windows.Forms.Panel pnlListBox;
        
        public CollectionEditorFrame() : base()
        {
            this.InitializeComponent();
            this.itemsPainter = new CollectionListBoxItemPainter(this.lbCollection);
            // With the designer positions, Add ends at 12 + 105 = 117 and Remove starts at 123,
            // giving a spacing of 6.
            this.fButtonSpacing = this.buttonRemove.Left - this.buttonAdd.Right;
        }

        protected ISupportCollectionEditorFrame CollectionOwnerComponent
        {
            get
            {
                // Null when the editing designer does not implement ISupportCollectionEditorFrame.
                return this.InitInfo.EditingObjectDesigner as ISupportCollectionEditorFrame;
            }
        }
        protected Collection Collection
        {
            get
            {
                if (collection == null)
                {
                    collection = this.GetCollectionObject();
                }
                return collection;
            }
        }
        protected Collection BufferCollection
        {
            get
            {
                if (bufferCollection == null)
                {
                    // Needs Collection to be non-null and its runtime type to have a public
                    // parameterless constructor.
                    bufferCollection = (Collection)System.Activator.CreateInstance(Collection.GetType());
                }
                return bufferCollection;
            }
        }
        protected int SelectedItemIndex
        {
            get
            {
                // Returns -1 when nothing is selected.
                return this.lbCollection.SelectedIndex;
            }
        }
        protected CollectionItem SelectedCollectionItem
        {
            get
            {
                // The -1 "no selection" value and any stale index beyond Count both yield null.
                if ((0 > this.SelectedItemIndex) || (this.SelectedItemIndex >= Collection.Count))
                {
                    return null;
                }
                return Collection.GetItem(this.SelectedItemIndex);
            }

        }

        protected virtual Collection GetCollectionObject()
        {
            // The direct editing object takes precedence; if it is not a Collection, the as-cast
            // gives null and the owner component is not consulted.
            if (fDirectEditingObject != null)
            {
                return fDirectEditingObject as Collection;
            }
            if (CollectionOwnerComponent != null)
            {
                return CollectionOwnerComponent.GetCollectionObject(GetCollectionPropertyName()) as Collection;
            }
            return null;
        }

        protected override void CopyDataFromComponent()
        {
            if ((Collection != null))
            {
                this.CustomizeListBox();
            }
        }

        protected virtual string GetCollectionPropertyName()
        {
            // The base frame names no property; derived frames override this to pick the
            // collection from the owner.
            return "";
        }

        protected string ListItemsCaption
        {
            get
            {
                return bvlListItemsCaption.Caption;
            }
            set
            {
                if (bvlListItemsCaption.Caption == value) return;
                // Pads the caption with one space on each side, so "Items" is shown as " Items ".
                bvlListItemsCaption.Caption = " " + value + " ";
            }
        }

        private void CustomizeListBox()
        {
            // Row height is the font height plus two border heights, for example 13 + 2 × 1 = 15
            // pixels.
            this.lbCollection.ItemHeight = this.Font.Height + SystemInformation.BorderSize.Height * 2;
            this.ReloadItemsList();
        }
        protected virtual void ReloadItemsList()
        {
            // Keeps the previous selection across the rebuild: if entry 3 was selected and only 2
            // items remain, or nothing was selected, entry 0 is selected instead.
            int ind = this.lbCollection.SelectedIndex;
            this.lbCollection.Items.Clear();
            for (int i = 0; i < this.Collection.Count; i++)
            {
                this.lbCollection.Items.Add(GetItemDrawView(i));
            }
            if (this.lbCollection.Items.Count > 0)
            {
                if ((this.lbCollection.Items.Count <= ind) || (ind == -1)) ind = 0;
                this.SetListSelectedIndex(ind);
            }
        }
        
        /// <summary>
        /// Uses the same range check as SelectedCollectionItem, so out-of-range indexes give null
        /// rather than an exception.
        /// </summary>
        protected virtual CollectionItem GetCollectionItem(int index)
        {
            if ((0 > index) || (index >= Collection.Count))
            {
                return null;
            }
            return Collection.GetItem(index);
        }

        protected void SetListSelectedIndex(int index)
        {
            // Setting SelectedIndex raises SelectedIndexChanged, which updates the grid unless
            // enableSelectedIndexChangedEvent is false; Invalidate and DoEvents make the
            // owner-drawn list repaint at once.
            this.lbCollection.SelectedIndex = index;
            this.lbCollection.Invalidate();
            Application.DoEvents();
        }

        protected void SetEnableButtons(bool isEnable)
        {
            this.buttonRemove.Enabled = isEnable;
            this.SetUpDownButtons(isEnable);
        }
        
        protected void SetUpDownButtons(bool isEnable)
        {
            this.buttonUp.Enabled = isEnable;
            this.buttonDown.Enabled = isEnable;
        }

        protected string GetItemDrawView(int index)
        {
            // index must be in range, because GetCollectionItem returns null otherwise and
            // ToString would then throw.
            return GetCollectionItem(index).ToString();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the designer container and the owner-draw painter created in the
            // constructor.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
                if (itemsPainter != null)
                {
                    itemsPainter.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CollectionEditorFrame));
            this.buttonDown = new System.Windows.Forms.Button();
            this.buttonUp = new System.Windows.Forms.Button();
            this.lbCollection = new System.Windows.Forms.ListBox();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.pnlListItems = new System.Windows.Forms.Panel();
            this.pnlListBox = new System.Windows.Forms.Panel();
            this.pnlListItemsCaption = new System.Windows.Forms.Panel();
            this.bvlListItemsCaption = new Bevel();
            this.pnlListItemsRight = new System.Windows.Forms.Panel();
            this.pnlCollectionCtrls = new System.Windows.Forms.Panel();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.pnlListItems.SuspendLayout();
            this.pnlListBox.SuspendLayout();
            this.pnlListItemsCaption.SuspendLayout();
            this.pnlListItemsRight.SuspendLayout();
            this.pnlCollectionCtrls.SuspendLayout();
            this.SuspendLayout();
            // 
            // pgMain
            // 
            this.pgMain.Size = new System.Drawing.Size(309, 310);
            this.pgMain.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgMain_PropertyValueChanged);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																												  this.pnlListItems,
																												  this.pnlCollectionCtrls});
            this.pnlLeft.Size = new System.Drawing.Size(264, 340);
            // 
            // spVertical
            // 
            this.spVertical.Location = new System.Drawing.Point(264, 10);
            this.spVertical.MinSize = 264;
            this.spVertical.Size = new System.Drawing.Size(3, 340);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(267, 10);
            this.pnlRight.Size = new System.Drawing.Size(309, 340);
            // 
            // lbCaption
            // 
            this.lbCaption.Size = new System.Drawing.Size(576, 24);
            // 
            // pnlMain
            // 
            this.pnlMain.Size = new System.Drawing.Size(576, 360);
            // 
            // buttonDown
            // 
            this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
            this.buttonDown.Location = new System.Drawing.Point(9, 48);
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.Size = new System.Drawing.Size(24, 24);
            this.buttonDown.TabIndex = 52;
            this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
            // 
            // buttonUp
            // 
            this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
            this.buttonUp.Location = new System.Drawing.Point(9, 18);
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.Size = new System.Drawing.Size(24, 24);
            this.buttonUp.TabIndex = 51;
            this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
            // 
            // lbCollection
            // 
            this.lbCollection.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbCollection.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.lbCollection.HorizontalScrollbar = true;
            this.lbCollection.Location = new System.Drawing.Point(12, 0);
            this.lbCollection.Name = "lbCollection";
            this.lbCollection.Size = new System.Drawing.Size(213, 290);
            this.lbCollection.TabIndex = 1;
            this.lbCollection.Resize += new System.EventHandler(this.lbCollection_Resize);
            this.lbCollection.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lbCollection_DrawItem);
            this.lbCollection.SelectedIndexChanged += new System.EventHandler(this.lbCollection_SelectedIndexChanged);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left;
            this.buttonAdd.Location = new System.Drawing.Point(12, 7);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(105, 23);
            this.buttonAdd.TabIndex = 31;
            this.buttonAdd.Text = "Add";
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Right;
            this.buttonRemove.Enabled = false;
            this.buttonRemove.Location = new System.Drawing.Point(123, 7);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(102, 23);
            this.buttonRemove.TabIndex = 32;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // pnlListItems
            // 
            this.pnlListItems.Controls.AddRange(new System.Windows.Forms.Control[] {
																													   this.pnlListBox,
																													   this.pnlListItemsCaption,
																													   this.pnlListItemsRight});
            this.pnlListItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListItems.Name = "pnlListItems";
            this.pnlListItems.Size = new System.Drawing.Size(264, 310);
            this.pnlListItems.TabIndex = 17;
            // 
            // pnlListBox
            // 
            this.pnlListBox.Controls.AddRange(new System.Windows.Forms.Control[] {
																													 this.lbCollection});
            this.pnlListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlListBox.DockPadding.Left = 12;
            this.pnlListBox.Location = new System.Drawing.Point(0, 18);
            this.pnlListBox.Name = "pnlListBox";
            this.pnlListBox.Size = new System.Drawing.Size(225, 292);
            this.pnlListBox.TabIndex = 56;
            // 
            // pnlListItemsCaption
            // 
            this.pnlListItemsCaption.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                              this.bvlListItemsCaption});
            this.pnlListItemsCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlListItemsCaption.Name = "pnlListItemsCaption";
            this.pnlListItemsCaption.Size = new System.Drawing.Size(225, 18);
            this.pnlListItemsCaption.TabIndex = 54;
            // 
            // bvlListItemsCaption
            // 
            this.bvlListItemsCaption.Caption = "";
            this.bvlListItemsCaption.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bvlListItemsCaption.Name = "bvlListItemsCaption";
            this.bvlListItemsCaption.Size = new System.Drawing.Size(225, 18);
            this.bvlListItemsCaption.TabIndex = 53;
            // 
            // pnlListItemsRight
            // 
            this.pnlListItemsRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																														this.buttonDown,
																														this.buttonUp});
            this.pnlListItemsRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlListItemsRight.Location = new System.Drawing.Point(225, 0);
            this.pnlListItemsRight.Name = "pnlListItemsRight";
            this.pnlListItemsRight.Size = new System.Drawing.Size(39, 310);
            this.pnlListItemsRight.TabIndex = 55;
            // 
            // pnlCollectionCtrls
            // 
            this.pnlCollectionCtrls.Controls.AddRange(new System.Windows.Forms.Control[] {
																															  this.buttonRemove,
																															  this.buttonAdd});
            this.pnlCollectionCtrls.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlCollectionCtrls.Location = new System.Drawing.Point(0, 310);
            this.pnlCollectionCtrls.Name = "pnlCollectionCtrls";
            this.pnlCollectionCtrls.Size = new System.Drawing.Size(264, 30);
            this.pnlCollectionCtrls.TabIndex = 18;
            this.pnlCollectionCtrls.Resize += new System.EventHandler(this.pnlCollectionCtrls_Resize);
            // 
            // CollectionEditorFrame
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.pnlMain,
                                                                          this.lbCaption});
            this.Name = "CollectionEditorFrame";
            this.Size = new System.Drawing.Size(648, 486);
            this.VisibleChanged += new System.EventHandler(this.CollectionEditorFrame_VisibleChanged);
            this.Load += new System.EventHandler(this.CollectionEditorFrame_Load);
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.pnlListItems.ResumeLayout(false);
            this.pnlListBox.ResumeLayout(false);
            this.pnlListItemsCaption.ResumeLayout(false);
            this.pnlListItemsRight.ResumeLayout(false);
            this.pnlCollectionCtrls.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Events processing
        private void buttonAdd_Click(object sender, System.EventArgs e)
        {
            // The finally block keeps BeginUpdate and EndUpdate paired and sends the change
            // notification even when adding throws; the other button handlers follow the same
            // pattern.
            this.BeginUpdate();
            try
            {
                this.OnAddButtonClick();
            }
            finally
            {
                this.EndUpdate();
                this.NotifyPropertyChanged();
            }
        }
        protected virtual void OnAddButtonClick()
        {
            CollectionItem newItem = this.CreateCollectionItem();
            // An override of CreateCollectionItem can return null to cancel the add without
            // changing anything.
            if (newItem == null)
            {
                return;
            }
            Collection.Add(newItem);
            // The entry text is read through the item's own Index after Add, which puts the new
            // entry at the end of the list.
            lbCollection.Items.Add(GetItemDrawView(newItem.Index));
            try
            {
                // Exceptions raised while selecting the new entry are caught and ignored, so the
                // add itself still stands.
                this.SetListSelectedIndex(lbCollection.Items.Count - 1);
            }
            catch (System.Exception ex)
            {
                ex.Message.ToString();
            }
            // Remove, Up and Down are enabled only if the selection put the new item into the
            // grid.
            if (pgMain.SelectedObject != null)
            {
                SetEnableButtons(true);
            }
            this.EnableSaveButton(true);
        }

        protected virtual CollectionItem CreateCollectionItem()
        {
			// The item type reported by the collection must have a public parameterless
			// constructor.
			return (CollectionItem)System.Activator.CreateInstance(Collection.GetItemType());
        }

        private void lbCollection_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (enableSelectedIndexChangedEvent)
            {
                pgMain.SelectedObject = this.SelectedCollectionItem;
            }
        }

        private void buttonUp_Click(object sender, System.EventArgs e)
        {
            this.BeginUpdate();
            try
            {
                this.OnMoveUpButtonClick();
            }
            finally
            {
                this.EndUpdate();
                this.NotifyPropertyChanged();
            }
        }
        protected virtual void OnMoveUpButtonClick()
        {
            // The first entry cannot move up.
            if (this.SelectedItemIndex > 0)
            {
                MoveCollectionItem(-1);
                this.EnableSaveButton(true);
            }
        }
        /// <summary>
        /// Moves by removing and reinserting. For selected index 2 and offset -1, the item is
        /// removed at 2, inserted at 1, and index 1 is selected; the flag keeps the grid on the
        /// item during the intermediate list changes.
        /// </summary>
        private void MoveCollectionItem(int offset)
        {
            CollectionItem savedItem = SelectedCollectionItem;
            int selIndex = this.SelectedItemIndex;
            int newItemIndex = selIndex + offset;
            enableSelectedIndexChangedEvent = false;
            RemoveCollectionItem(savedItem, selIndex);
            InsertCollectionItem(savedItem, newItemIndex);
            enableSelectedIndexChangedEvent = true;
            this.SetListSelectedIndex(newItemIndex);
            
        }
        protected virtual void RemoveCollectionItem(CollectionItem item, int itemIndex)
        {
            // Removes from the collection by reference and from the list by index, so both must
            // refer to the same item.
            Collection.Remove(item);
            this.lbCollection.Items.RemoveAt(itemIndex);
        }
        private void InsertCollectionItem(CollectionItem item, int itemIndex)
        {
            Collection.AddAt(itemIndex, item);
            // The entry text is built from the collection after the insert, so the collection has
            // to be updated first.
            this.lbCollection.Items.Insert(itemIndex, GetItemDrawView(itemIndex));
        }

        private void buttonDown_Click(object sender, System.EventArgs e)
        {
            this.BeginUpdate();
            try
            {
                this.OnMoveDownButtonClick();
            }
            finally
            {
                this.EndUpdate();
                this.NotifyPropertyChanged();
            }
			
        }
        protected virtual void OnMoveDownButtonClick()
        {
            // The last entry cannot move down; with 4 entries, index 3 is blocked.
            if (this.SelectedItemIndex < (this.lbCollection.Items.Count - 1))
            {
                this.MoveCollectionItem(+1);
                this.EnableSaveButton(true);
            }
		}

        private void buttonRemove_Click(object sender, System.EventArgs e)
        {
            this.BeginUpdate();
            try
            {
                this.OnRemoveButtonClick();
            }
            finally
            {
                this.EndUpdate();
                this.NotifyPropertyChanged();
            }
		}
        protected virtual void OnRemoveButtonClick()
        {
            // The grid is cleared first so it does not keep showing the removed item.
            this.pgMain.SelectedObject = null;
            if (this.SelectedItemIndex >= 0 && (this.SelectedItemIndex < this.Collection.Count))
            {
                int selectedItemIndex = this.SelectedItemIndex;
                CollectionItem savedItem = this.SelectedCollectionItem;
                enableSelectedIndexChangedEvent = false;
                this.RemoveCollectionItem(savedItem, selectedItemIndex);
                enableSelectedIndexChangedEvent = true;
                // Reselects the same position, clamped to the new end: removing index 2 of 3
                // selects index 1, and removing the only item selects -1.
                SelectItemIndex(selectedItemIndex);
                this.EnableSaveButton(true);
            }
            // If no item reached the grid, Remove, Up and Down are disabled.
            if (pgMain.SelectedObject == null)
            {
                SetEnableButtons(false);
            }
        }
        private void SelectItemIndex(int selectedItemIndex)
        {
            if (lbCollection.Items.Count > 0)
            {
                if (selectedItemIndex < lbCollection.Items.Count)
                {
                    SetListSelectedIndex(selectedItemIndex);
                }
                else
                {
                    SetListSelectedIndex(lbCollection.Items.Count - 1);
                }
            }
            else
            {
                SetListSelectedIndex(-1);
            }
		}
        private void CollectionEditorFrame_Load(object sender, System.EventArgs e)
        {
            ConfigureUI();
        }
        /// <summary>
        /// Runs on Load: takes the list caption from the owner and enables the buttons; a derived
        /// frame overrides it to set its own caption and button state after these.
        /// </summary>
        protected virtual void ConfigureUI()
        {
            if (CollectionOwnerComponent != null)
            {
                // The caption comes from the owner's GetNavBarItemName.
                ListItemsCaption = CollectionOwnerComponent.GetNavBarItemName();
            }
            SetEnableButtons(true);
        }
        #endregion

        protected override void FillBuffer()
        {
            if (Collection != null)
            {
                // Skipped when there is no collection, because creating the buffer needs the
                // collection's type.
                this.BufferCollection.Assign(this.Collection);
            }
        }

        protected override void FlushBuffer()
        {
            // Copies the buffered state back into the edited collection.
            this.Collection.Assign(this.BufferCollection);
        }
        #region Paint events
        private void lbCollection_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            ListBox lb = sender as ListBox;
            if ((0 > e.Index) || (e.Index > lb.Items.Count - 1))
            {
                return;
            }
            // Only the Selected flag is passed on to the painter; all other draw states are
            // dropped.
            DrawItemState itemState = e.State & DrawItemState.Selected;
            this.itemsPainter.Paint(lb, e, itemState);
        }
        #endregion

        #region Resize events

        private void pnlCollectionCtrls_Resize(object sender, System.EventArgs e)
        {
            // Splits the space between the buttons evenly. For example, with Remove.Right at 225,
            // Add.Left at 12 and spacing 6, each button gets (225 - 12 - 6) / 2 = 103 pixels.
            int heightElements = (this.buttonRemove.Right - this.buttonAdd.Left - this.fButtonSpacing) / 2;
            this.buttonAdd.Width = heightElements;
            // Remove's left edge is computed from its current right edge before the width changes,
            // so its right edge stays anchored.
            this.buttonRemove.Left = this.buttonRemove.Right - heightElements;
            this.buttonRemove.Width = heightElements;
        }
        private void lbCollection_Resize(object sender, System.EventArgs e)
        {
            (sender as Control).Invalidate();
        }

        #endregion

        private void pgMain_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Selection changes raised while the entry text is replaced are kept from resetting
            // the grid's SelectedObject, and the finally block restores the flag; this requires a
            // selected entry, because SelectedIndex is used as the item index.
            this.enableSelectedIndexChangedEvent = false;
            try
            {
                this.lbCollection.Items[this.lbCollection.SelectedIndex] = GetItemDrawView(this.lbCollection.SelectedIndex);
            }
            finally
            {
                this.enableSelectedIndexChangedEvent = true;
            }

        }

        private void CollectionEditorFrame_VisibleChanged(object sender, System.EventArgs e)
        {
            // Rebuilds the list on every visibility change, both when the frame is shown and when
            // it is hidden.
            ReloadItemsList();
        }
    }
}
