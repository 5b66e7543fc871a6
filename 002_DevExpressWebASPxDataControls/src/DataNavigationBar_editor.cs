/*
 * Compound bar items made of an editor and a button. They sit side by side in a one-row table
 * inside the item cell. The editor's text, tooltip and focus and blur script calls depend on
 * whether the type is GoToPage or ChangePageSize. A subclass appends a third, initially hidden
 * apply button to the same row after the base layout is built. It also returns false from
 * GetEditorEnabled. The apply button's images fall back to the Bar's button images when not set.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.Drawing.Design;
    using DevExpress.Web.ASPxDataControls;
    using DevExpress.Web.ASPxDataControls.Design;
    using DevExpress.Web.ASPxDataControls.Internal;

    public class BarEditorButton : BarButton {
        /// <summary>
        /// fItemsRow is also used by BarTwoStateEditorButton, which appends its apply cell to it.
        /// The base CreateItemHierarchy must therefore run before that append.
        /// </summary>
        protected Table fItemsTable = null;
        protected TableRow fItemsRow = null;
        [NotifyParentPropertyAttribute(true), DefaultValueAttribute(""),
        DescriptionAttribute("Gets or sets the tooltip text for an editor element of the compound BarButtonType.ChangePageSize or BarButtonType.GoToPage bar button.")]
        public string EditorToolTip {
            get { return GetStringProperty("EditorToolTip", ""); }
            set { SetStringProperty("EditorToolTip", "", value); }
        }
        [NotifyParentPropertyAttribute(true), DefaultValueAttribute(typeof(Unit), ""),
        DescriptionAttribute("Gets or sets the width of an editor element displayed within the compound bar button of the BarButtonType.GoToPage or BarButtonType.ChangePageSize type. ")]
        public Unit EditorWidth {
            get { return GetUnitProperty("EditorWidth", Unit.Empty); }
            set { SetUnitProperty("EditorWidth", Unit.Empty, value); }
        }

        public BarEditorButton() : base() {}
        public BarEditorButton(BarButtonType buttonType) : base(buttonType) {}

        /// <summary>
        /// Copies the editor properties only from another BarEditorButton, then delegates to the
        /// base.
        /// </summary>
        public override void Assign(CollectionItem source) {
            if(source is BarEditorButton) {
                EditorToolTip = ((BarEditorButton)source).EditorToolTip;
                EditorWidth = ((BarEditorButton)source).EditorWidth;
            }
            base.Assign(source);
        }
        /// <summary>
        /// Cell order in the inner row: the editor cell first, then the button, which goes in its
        /// own cell or straight into the row when a template is used without button instantiation.
        /// </summary>
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            if(!HorizontalIndent.IsEmpty)
                CreateIndentCell(parentControl, ref fItemIndentCell);
            CreateCell(parentControl, ref fItemCell);
            fItemsTable = new Table();
            fItemCell.Controls.Add(fItemsTable);
            fItemsRow = new TableRow();
            fItemsTable.Controls.Add(fItemsRow);
            TableCell widthPatternCell = new TableCell();
            fItemsRow.Controls.Add(widthPatternCell);
            // Only one of the two editors is created here. PrepareItemHierarchy passes both the
            // fEditor and fNativeEditor fields on for preparation.
            if(!IsNativeLookAndFeel())
                CreateEditor(widthPatternCell, ref fEditor);
            else
                CreateNativeEditor(widthPatternCell, ref fNativeEditor);
            if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                TableCell btnCell = new TableCell();
                fItemsRow.Controls.Add(btnCell);
                CreateButton(btnCell, ref fButton, ref fTemplateContainer);
            } else
                CreateButton(fItemsRow, ref fButton, ref fTemplateContainer);
        }
        /// <summary>
        /// Sizes the inner table and prepares the editors, then the base call prepares the button
        /// and its template container.
        /// </summary>
        protected internal override void PrepareItemHierarchy() {
            PrepareCell(fItemCell);
            PrepareIndentCell(fItemIndentCell);
            if(fItemsTable != null) {
                fItemsTable.CellPadding = 0;
                fItemsTable.CellSpacing = 0;
                fItemsTable.Height = Unit.Pixel(0);
                fItemsTable.Width = Unit.Pixel(0);
            }
            PrepareEditor(fEditor);
            PrepareNativeEditor(fNativeEditor);
            base.PrepareItemHierarchy();        
        }

        /// <summary>
        /// GoToPage shows the 1-based current page, so CurrentPageIndex 4 gives "5". ChangePageSize
        /// shows PageSize. Any other type gets an empty string.
        /// </summary>
        protected override string GetEditorText() {
            if(ButtonType == BarButtonType.GoToPage)
                return (CurrentPageIndex + 1).ToString();
            if(ButtonType == BarButtonType.ChangePageSize)
                return PageSize.ToString();
            return "";
        }
        /// <summary>
        /// An empty EditorToolTip falls back to the Bar's default tooltip for GoToPage or
        /// ChangePageSize. Other types return EditorToolTip as it stands.
        /// </summary>
        protected override string GetEditorToolTip() {
            if(ButtonType == BarButtonType.GoToPage)
                return EditorToolTip == "" ? Bar.ButtonToolTips.ToolTipGoToPageEditor : EditorToolTip;
            if(ButtonType == BarButtonType.ChangePageSize)
                return EditorToolTip == "" ? Bar.ButtonToolTips.ToolTipChangePageSizeEditor : EditorToolTip;
            return EditorToolTip;
        }
        /// <summary>
        /// Script calls for editor focus and blur pass the bar id, this item's Index and the editor
        /// id, built as the type's default id plus "Edt". Types other than GoToPage and
        /// ChangePageSize get no handler.
        /// </summary>
        protected override string GetEditorFocusProcName() { 
            if(ButtonType == BarButtonType.GoToPage)
                return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
            if(ButtonType == BarButtonType.ChangePageSize)
                return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
            return "";
        }
        protected override string GetEditorBlurProcName() {
            if(ButtonType == BarButtonType.GoToPage)
                return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
            if(ButtonType == BarButtonType.ChangePageSize)
                return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')", GetBarId(), Index, GetDefaultId(ButtonType) + "Edt");
            return "";
        }
        /// <summary>
        /// A set EditorWidth overrides the width from the base. An empty Unit falls back to it.
        /// </summary>
        protected override Unit GetEditorWidth() {
            return !EditorWidth.IsEmpty ? EditorWidth : base.GetEditorWidth();
        }
    }
    public class BarTwoStateEditorButton : BarEditorButton {
        /// <summary>
        /// Parts of the apply button, filled by CreateItemHierarchy. The cell stays null when the
        /// button goes straight into the row.
        /// </summary>
        protected ASPxBarButtonCell fApplyTemplateContainer;
        protected TableCell fApplyCell = null;
        protected LookAndFeelButton fApplyButton = null;
        [DefaultValueAttribute(""), NotifyParentPropertyAttribute(true), 
        DescriptionAttribute("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the normal state and the bar item's page size editor is active."),
        EditorAttribute(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string ApplyImageUrl {
            get { return GetStringProperty("ApplyImageUrl", ""); }
            set { SetStringProperty("ApplyImageUrl", "", value); }
        }
        [DefaultValueAttribute(""), NotifyParentPropertyAttribute(true), 
        DescriptionAttribute("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the hot-tracked state and the bar item's page size editor is active. "),
        EditorAttribute(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string ApplyHotTrackImageUrl {
            get { return GetStringProperty("HotApplyImageUrl", ""); }
            set { SetStringProperty("HotApplyImageUrl", "", value); }
        }
        [DefaultValueAttribute(""), NotifyParentPropertyAttribute(true), 
        DescriptionAttribute("Gets or sets the path to the image displayed by the BarButtonType.ChangePageSize bar item's button element when it's in the pressed state and the bar item's page size editor is active. "),
        EditorAttribute(typeof(ImageUrlEditor), typeof(UITypeEditor))]
        public string ApplyPressedImageUrl {
            get { return GetStringProperty("PressApplyImageUrl", ""); }
            set { SetStringProperty("PressApplyImageUrl", "", value); }
        }

        public BarTwoStateEditorButton() : base() {}
        public BarTwoStateEditorButton(BarButtonType buttonType) : base(buttonType) {}

        public override void Assign(CollectionItem source) {
            if(source is BarTwoStateEditorButton) {
                ApplyImageUrl = ((BarTwoStateEditorButton)source).ApplyImageUrl;
                ApplyHotTrackImageUrl = ((BarTwoStateEditorButton)source).ApplyHotTrackImageUrl;
                ApplyPressedImageUrl = ((BarTwoStateEditorButton)source).ApplyPressedImageUrl;
            }
            base.Assign(source);
        }
        /// <summary>
        /// After the base builds the editor and button cells, this adds the apply button as the
        /// last entry in the same row.
        /// </summary>
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            base.CreateItemHierarchy(parentControl);
            if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                fApplyCell = new TableCell();
                fItemsRow.Controls.Add(fApplyCell);
                CreateButton(fApplyCell, ref fApplyButton, ref fApplyTemplateContainer);
            } else
                CreateButton(fItemsRow, ref fApplyButton, ref fApplyTemplateContainer);
        }
        /// <summary>
        /// The apply button or its container starts hidden with display:none. Its render id is
        /// GetId() + "ApplyBtn".
        /// </summary>
        protected internal override void PrepareItemHierarchy() {
            base.PrepareItemHierarchy();
            PrepareButton(fApplyButton);
            if(fApplyTemplateContainer != null)
                fApplyTemplateContainer.Style.Add("display", "none");
            else if(fApplyCell != null)
                fApplyCell.Style.Add("display", "none");
            if(fApplyButton != null) {
                fApplyButton.RenderID = GetId() + "ApplyBtn";
                fApplyButton.ImageUrl = GetApplyImageUrl();
                fApplyButton.ImageHotTrackUrl = GetApplyHotTrackImageUrl();
                fApplyButton.ImagePressedUrl = GetApplyPressedImageUrl();
            }
            PrepareTemplateContainer(fApplyTemplateContainer);
        }

        /// <summary>
        /// Each apply image uses the item's own URL when set, otherwise the matching
        /// Bar.ButtonImages entry. Only the normal image passes "bbPost.gif" to GetImageFullName;
        /// hot-track and pressed pass an empty string.
        /// </summary>
        protected virtual string GetApplyImageUrl() {
            string url = ApplyImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSize : ApplyImageUrl;
            return Bar.GetImageFullName(url, "bbPost.gif", false);
        }
        protected virtual string GetApplyHotTrackImageUrl() {
            string url = ApplyHotTrackImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSizeHotTrack : ApplyHotTrackImageUrl;
            return Bar.GetImageFullName(url, "", false);
        }
        protected virtual string GetApplyPressedImageUrl() {
            string url = ApplyPressedImageUrl == "" ? Bar.ButtonImages.ImgBBApplyPageSizePressed : ApplyPressedImageUrl;
            return Bar.GetImageFullName(url, "", false);
        }
        /// <summary>
        /// The editor of this button type always reports itself as not enabled.
        /// </summary>
        protected override bool GetEditorEnabled() { return false; }
    }
}
