namespace DevExpress.Web.ASPxDataControls
{
    using System;
    using System.ComponentModel;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls.Design;

    /// <summary>
    /// Represents a button displayed within an editor.
    /// </summary>
    public class EditorButton : CollectionItem
    {
        /// <summary>
        /// Gets or sets the text displayed within the editor button.
        /// </summary>
		[DefaultValue(""), NotifyParentProperty(true), Description("Gets or sets the text displayed within the editor button.")]
        public string Text
        {
            get { return this.GetStringProperty("Text", ""); }
            set { this.SetStringProperty("Text", "", value); }
        }

        /// <summary>
        /// Gets or sets the tooltip text of the editor button.
        /// </summary>
		[DefaultValue(""), NotifyParentProperty(true), Description("Gets or sets the tooltip text of the editor button.")]
        public string ToolTip
        {
            get { return this.GetStringProperty("ToolTip", ""); }
            set { this.SetStringProperty("ToolTip", "", value); }
        }

        /// <summary>
        /// Gets or sets the URL pointing to the image displayed within the button.
        /// </summary>
		[DefaultValue("edtButton.gif"), NotifyParentProperty(true), Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("Gets or sets the URL pointing to the image displayed within the button.")]
        public string ImageUrl
        {
            get { return this.GetStringProperty("ImageUrl", "edtButton.gif"); }
            set { this.SetStringProperty("ImageUrl", "edtButton.gif", value); }
        }

        /// <summary>
        /// Gets or sets the URL pointing to the image displayed within the hottracked button.
        /// </summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("Gets or sets the URL pointing to the image displayed within the hottracked button.")]
        public string ImageHotTrackUrl
        {
            get { return this.GetStringProperty("ImageHotTrackUrl", ""); }
            set { this.SetStringProperty("ImageHotTrackUrl", "", value); }
        }

        /// <summary>
        /// Gets or sets an URL pointing to the image displayed within the pressed button.
        /// </summary>
		[DefaultValue(""), NotifyParentProperty(true), Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), Description("Gets or sets an URL pointing to the image displayed within the pressed button.")]
        public string ImagePressedUrl
        {
            get { return this.GetStringProperty("ImagePressedUrl", ""); }
            set { this.SetStringProperty("ImagePressedUrl", "", value); }
        }

        /// <summary>
        /// Gets or sets the visibility status of the editor button.
        /// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets the visibility status of the editor button.")]
        public bool Visible
        {
            get { return this.GetBooleanProperty("Visible", true); }
            set { this.SetBooleanProperty("Visible", true, value); }
        }

        /// <summary>
        /// Gets or sets the editor button's width.
        /// </summary>
		[DefaultValue(typeof(Unit), ""), NotifyParentProperty(true), Description("Gets or sets the editor button's width.")]
        public Unit Width
        {
            get { return this.GetUnitProperty("Width", Unit.Empty); }
            set { this.SetUnitProperty("Width", Unit.Empty, value); }
        }

        /// <summary>
        /// Initializes a new instance of the EditorButton class.
        /// </summary>
        public EditorButton()
        {
        }

        public EditorButton(string text, string imageUrl)
        {
            this.Text = text;
            this.ImageUrl = imageUrl;
        }

        public override void Assign(CollectionItem source)
        {
            if (source is EditorButton)
            {
                this.Text = (source as EditorButton).Text;
                this.ToolTip = (source as EditorButton).ToolTip;
                this.ImageUrl = (source as EditorButton).ImageUrl;
                this.ImageHotTrackUrl = (source as EditorButton).ImageHotTrackUrl;
                this.ImagePressedUrl = (source as EditorButton).ImagePressedUrl;
                this.Visible = (source as EditorButton).Visible;
                this.Width = (source as EditorButton).Width;
            }
            base.Assign(source);
        }

        public override string ToString()
        {
            return (this.Text != "") ? this.Text : this.GetType().Name;
        }
    }

    /// <summary>
    /// Represents a collection of EditorButton class instances.
    /// </summary>
    public class EditorButtonCollection : Collection
    {
        /// <summary>
        /// Gets the button at the specified location.
        /// </summary>
        [Description("Gets the button at the specified location.")]
        public new EditorButton this[int index]
        {
            get { return (EditorButton)List[index]; }
        }

        /// <summary>
        /// Initializes a new instance of the EditorButtonCollection class.
        /// </summary>
        public EditorButtonCollection()
            : base()
        {
        }

        public EditorButtonCollection(object owner)
            : base(owner)
        {
        }

        public void Add(string text, string imageUrl)
        {
            Add(new EditorButton(text, imageUrl));
        }

        public override Type GetItemType()
        {
            return typeof(EditorButton);
        }

        protected override void OnChanged()
        {
            ButtonEditProperties owner = Owner as ButtonEditProperties;
            if (owner != null)
                owner.ControlsHierarchChanged();
        }
    }
}
