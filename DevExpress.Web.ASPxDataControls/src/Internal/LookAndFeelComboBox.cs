/*
 * Builds a drop-down combo box on top of the popup base by placing a list box inside the popup
 * container. CreateControlHierarchy adds the list box only when the base created a container.
 * PrepareControlHierarchy first sets the editor's image and input IDs, then gives those IDs, the
 * image settings and the container's client size to the list box. The overridden close-up and
 * drop-down hooks make the popup's startup script call list box client functions keyed by the list
 * box register ID.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Security.Permissions;
    using DevExpress.Web.ASPxDataControls;

    public class LookAndFeelComboBox : LookAndFeelPopup {

        /// <summary>
        /// {0} is filled with the list box register ID. For example, register ID "cb1" gives
        /// OnLFListBoxDropDown("cb1Lbx").
        /// </summary>
        protected const string DropDownProcName = "OnLFListBoxDropDown(\"{0}\")";
        protected const string CloseUpProcName = "OnLFListBoxCloseUp(\"{0}\")";

        private bool hasItemImages = false;
        private Unit itemImageHeight = Unit.Empty;
        private Unit itemImageWidth = Unit.Empty;

        /// <summary>
        /// Stays null until CreateControlHierarchy runs and finds a popup container, so every use
        /// below checks for null.
        /// </summary>
        private LookAndFeelListBox listBox = null;

        public bool HasItemImages { 
            get { return hasItemImages; }
            set { hasItemImages = value; }
        }

        public Unit ItemImageHeight {
            get { return itemImageHeight; }
            set { itemImageHeight = value; }
        }

        public Unit ItemImageWidth {
            get { return itemImageWidth; }
            set { itemImageWidth = value; }
        }

        public LookAndFeelListBox ListBox { 
            get { return listBox; }
        }

        public LookAndFeelComboBox(ASPxWebControl owner)
            :base(owner)
        {
        }

        protected internal override void RegisterScripts(Page page)
        {
            base.RegisterScripts(page);

            // A list box exists only when a popup container was built, so its scripts are
            // registered only in that case.
            if(ListBox != null)
                ListBox.RegisterScripts(page);
        }

        public override void CreateControlHierarchy() {
            base.CreateControlHierarchy();

            // The base leaves PopupContainer null at design time, so no list box is created then.
            if(PopupContainer != null)
            {
                listBox = new LookAndFeelListBox(Owner);
                PopupContainer.Controls.Add(listBox);
                listBox.CreateControlHierarchy();
            }
        }

        public override void PrepareControlHierarchy() {
            base.PrepareControlHierarchy();

            if(Editor != null)
            {
                // The editor IDs are set here, before the list box block below reads them as
                // TextInputID and ImageInputID.
                Editor.HasImage = HasItemImages;
                Editor.ImageHeight = ItemImageHeight;
                Editor.ImageWidth = ItemImageWidth;
                Editor.ImageID = GetRegisterID() + "ComboImage";
                // An InputID already given is kept; only an empty one gets the generated
                // "<registerID>ComboText" name.
                if(Editor.InputID == "")
                    Editor.InputID = GetRegisterID() + "ComboText";
            }

            if(ListBox != null)
            {
                ListBox.RegisterID = GetListBoxRegisterID();

                if(PopupContainer != null)
                {
                    // The list box fills the container's client area.
                    ListBox.Width = PopupContainer.GetClientWidth();
                    ListBox.Height = PopupContainer.GetClientHeight();
                }

                ListBox.DropDown = true;
                // The list box receives the element IDs of the editor's text input and image.
                ListBox.TextInputID = Editor.InputID;
                ListBox.ImageInputID = Editor.ImageID;
                ListBox.HasItemImages = HasItemImages;
                ListBox.ItemImageHeight = ItemImageHeight;
                ListBox.ItemImageWidth = ItemImageWidth;
                ListBox.ReadOnly = ReadOnly;

                ListBox.PrepareControlHierarchy();
            }
        }
        
        /// <summary>
        /// For example, "cb1" becomes "cb1Lbx"; the drop-down and close-up hooks reuse this same
        /// ID.
        /// </summary>
        protected string GetListBoxRegisterID() {
            return GetRegisterID() + "Lbx";
        }

        /// <summary>
        /// Replaces the base's empty hook, so the popup's startup script adds this close-up handler
        /// before the one from OnCloseUp.
        /// </summary>
        protected override string GetInternalCloseUp() {
            return String.Format(CloseUpProcName, GetListBoxRegisterID());
        }

        protected override string GetInternalDropDown() {
            return String.Format(DropDownProcName, GetListBoxRegisterID());
        }
    }
}
