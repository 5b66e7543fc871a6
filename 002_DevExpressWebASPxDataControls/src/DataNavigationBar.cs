/*
 * Navigation bar items. One kind is shown only in edit mode. Another renders a run of page-index
 * buttons. CreateItemHierarchy builds a one-row inner table holding a hidden lead button plus one
 * button per page, and records the parts in three parallel lists. PrepareItemHierarchy then reads
 * those lists by index to set ids, texts, tooltips, click handlers and visibility. Both passes
 * loop to GetButtonCount, so it must return the same value in each pass. Which page buttons are
 * visible comes from a window centred on the current page.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System;
    using System.Collections;
    using System.Globalization;
    using System.Text;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using DevExpress.Web.ASPxDataControls;
    using DevExpress.Web.ASPxDataControls.Internal;

    public class BarEditModeButton : BarButton {

        public BarEditModeButton() : base() {}
        public BarEditModeButton(BarButtonType buttonType) : base(buttonType) {}

        /// <summary>
        /// Besides base visibility, the button is visible at design time, in edit mode, or under
        /// client-side rendering.
        /// </summary>
        public override bool GetVisible() {
            return base.GetVisible() && (IsDesignTime() || Bar.IsEditMode() || Bar.IsClientSideRender());
        }
        /// <summary>
        /// Unlike GetVisible, this leaves out client-side rendering. In that mode, outside edit
        /// mode, the button is visible but GetDisplay returns false.
        /// </summary>
        public override bool GetDisplay() {
            return base.GetDisplay() && (IsDesignTime() || Bar.IsEditMode());
        }
    }
    public class ASPxBarMultiButtonCell : ASPxBarButtonCell {
        [DescriptionAttribute("Gets the index of the button which the rendered element corresponds to.")]
        public int ButtonIndex { get { return fButtonIndex; } }
        /// <summary>
        /// Position of this cell's button among the generated page buttons. The constructor
        /// overwrites the initial 0.
        /// </summary>
        protected int fButtonIndex = 0;
        
        public ASPxBarMultiButtonCell(WebControl owner, ASPxTableRow row, BarButtonType buttonType, string imageUrl,
            string text, Unit width, Unit height, int buttonIndex) : base(owner, row, buttonType, imageUrl, text, width, height) {
            this.fButtonIndex = buttonIndex;
        }
    }
    public class BarMultiButton : BarButton {
        protected Table fBtnsTable = null;
        protected TableRow fBtnsRow = null;
        protected TableCell fBtnCell = null;
        /// <summary>
        /// Parallel lists with one entry per generated button, all indexed by button number. A cell
        /// entry is null when the button was created straight into the row instead of its own cell.
        /// </summary>
        ArrayList buttons = new ArrayList();
        ArrayList cells = new ArrayList();
        ArrayList templateContainers = new ArrayList();

        [DescriptionAttribute("Gets or sets a string that specifies the formatted text to be displayed by page index buttons."), 
         DefaultValueAttribute(""), NotifyParentPropertyAttribute(true)]
        public string TextFormatString {
            get { return GetStringProperty("TxtFmtStr", ""); }
            set { SetStringProperty("TxtFmtStr", "", value); }
        }
        [DescriptionAttribute("Gets or sets a string that specifies the formatted text to be displayed as a tooltip for page index buttons."), 
         DefaultValueAttribute(""), NotifyParentPropertyAttribute(true)]
        public string ToolTipFormatString {
            get { return GetStringProperty("TltpFmtStr", ""); }
            set { SetStringProperty("TltpFmtStr", "", value); }
        }

        public BarMultiButton() : base() {}
        /// <summary>
        /// Only this constructor seeds the format strings from the type defaults. The parameterless
        /// one leaves the stored empty-string defaults.
        /// </summary>
        public BarMultiButton(BarButtonType buttonType) : base(buttonType) {
            TextFormatString = GetDefaultTextFormatString();
            ToolTipFormatString = GetDefaultToolTipFormatString();
        }

        /// <summary>
        /// Copies the format strings only from another BarMultiButton, then lets the base copy the
        /// shared properties.
        /// </summary>
        public override void Assign(CollectionItem source) {
            if(source is BarMultiButton) {
                TextFormatString = ((BarMultiButton)source).TextFormatString;
                ToolTipFormatString = ((BarMultiButton)source).ToolTipFormatString;
            }
            base.Assign(source);
        }
        /// <summary>
        /// Emits script assignments only for values that differ from the type default. For example,
        /// with localVarName "b", Index 2 and TextFormatString "[{0}]", it appends
        /// b.textFormatStrings[2] = "[{0}]";. pageIndexButtonCount is written only when
        /// NavigatableEx exists and its count is positive.
        /// </summary>
        protected internal override void GetInitializeItemStartupScript(StringBuilder stb, string localVarName) {
            if(TextFormatString != GetDefaultTextFormatString())
                stb.Append(string.Format("{0}.textFormatStrings[{1}] = \"{2}\";",
                    localVarName, Index, TextFormatString));
            if(ToolTipFormatString != GetDefaultToolTipFormatString())
                stb.Append(string.Format("{0}.tooltipFormatStrings[{1}] = \"{2}\";",
                    localVarName, Index, ToolTipFormatString));
            if(this.NavigatableEx != null && NavigatableEx.PageIndexButtonCount > 0)
                stb.Append(string.Format("{0}.pageIndexButtonCount = {1};\n",
                    localVarName, NavigatableEx.PageIndexButtonCount));
        }
        /// <summary>
        /// Numeric formatting scripts are registered only when a Bar is attached and it is not in
        /// server-side mode.
        /// </summary>
        protected internal override void RegisterScript(Page page, string path, CultureInfo culture) {
            if(Bar != null && !Bar.IsServerSideMode()) 
                DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, culture);
        }
        /// <summary>
        /// For a valid page button index, the Bar builds a container carrying that button's text
        /// and index. Any other index, such as one for the lead button, goes to the base
        /// implementation.
        /// </summary>
        protected override void CreateTemplateContainer(WebControl parentControl, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
            if(0 <= buttonIndex && buttonIndex < GetButtonCount()) {
                templateContainer = Bar.CreateButtonTemplateContainer(ButtonType, GetImageUrl(),
                    GetButtonText(buttonIndex), GetWidth(), GetHeight(), buttonIndex);
            } else
                base.CreateTemplateContainer(parentControl, ref templateContainer, buttonIndex);
        }
        /// <summary>
        /// Layout: the item cell holds a one-row table. The first entry is the lead button fButton,
        /// followed by one button per page from GetButtonCount.
        /// </summary>
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            if(!HorizontalIndent.IsEmpty)
                CreateIndentCell(parentControl, ref fItemIndentCell);
            CreateCell(parentControl, ref fItemCell);
            fBtnsTable = new Table();
            fItemCell.Controls.Add(fBtnsTable);
            fBtnsRow = new TableRow();
            fBtnsTable.Controls.Add(fBtnsRow);
            if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                fBtnCell = new TableCell();
                fBtnsRow.Controls.Add(fBtnCell);
                CreateButton(fBtnCell, ref fButton, ref fTemplateContainer);
            } else
                CreateButton(fBtnsRow, ref fButton, ref fTemplateContainer);
            // Clears the lists so that rebuilding the hierarchy does not append a second set of
            // entries after the first.
            this.buttons.Clear();
            this.cells.Clear();
            this.templateContainers.Clear();
            for(int i = 0; i < GetButtonCount(); i++) {
                TableCell btnCell = null;
                LookAndFeelButton btnBtn = null;
                ASPxBarButtonCell btnTempCont = null;
                if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                    btnCell = new TableCell();
                    fBtnsRow.Controls.Add(btnCell);
                    CreateButton(btnCell, ref btnBtn, ref btnTempCont);
                } else
                    CreateButton(fBtnsRow, ref btnBtn, ref btnTempCont);
                this.cells.Add(btnCell);
                this.buttons.Add(btnBtn);
                this.templateContainers.Add(btnTempCont);
            }
        }
        /// <summary>
        /// Prepares the lead parts first, then each page button by index from the lists filled in
        /// CreateItemHierarchy.
        /// </summary>
        protected internal override void PrepareItemHierarchy() {
            PrepareCell(fItemCell);
            PrepareIndentCell(fItemIndentCell);
            PrepareButton(fButton);
            PrepareTemplateContainer(fTemplateContainer);
            // Zero padding, zero spacing and a 0px size, so the inner table adds no space of its
            // own around the buttons.
            if(fBtnsTable != null) {
                fBtnsTable.CellPadding = 0;
                fBtnsTable.CellSpacing = 0;
                fBtnsTable.Height = Unit.Pixel(0);
                fBtnsTable.Width = Unit.Pixel(0);
            }
            // The lead button is always hidden with display:none. If it sits in its own cell, that
            // cell is hidden instead and still gets the item spacing as right padding.
            if(fTemplateContainer != null)
                fTemplateContainer.Style.Add("display", "none");
            else if(fBtnCell != null) {
                fBtnCell.Style.Add("display", "none");
                if(Bar.BarItemSpacing > 0)
                    fBtnCell.Style.Add("padding-right", Bar.BarItemSpacing.ToString());
            }
            for(int i = 0; i < GetButtonCount(); i++) {
                TableCell btnCell = (TableCell)this.cells[i];
                if(btnCell != null) {
                    // Right padding is added only when the next button is visible, so the last
                    // visible page button gets no trailing gap.
                    if(Bar.BarItemSpacing > 0 && i < GetButtonCount() - 1 && GetButtonVisible(i + 1))
                        btnCell.Style.Add("padding-right", Bar.BarItemSpacing.ToString());
                    btnCell.Visible = GetButtonVisible(i);
                }
                LookAndFeelButton btnBtn = (LookAndFeelButton)this.buttons[i];
                if(btnBtn != null) {
                    PrepareButton(btnBtn);
                    // Ids follow GetId() + "B" + index, for example the item id followed by "B0"
                    // for the first page.
                    btnBtn.RenderID = GetButtonId(i);
                    btnBtn.Text = GetButtonText(i);
                    btnBtn.ToolTip = GetButtonToolTip(i);
                    btnBtn.Visible = GetButtonVisible(i);
                    btnBtn.OnClick = GetButtonProcName(i);
                }
                ASPxBarButtonCell btnTempCont = (ASPxBarButtonCell)this.templateContainers[i];
                if(btnTempCont != null) {
                    PrepareTemplateContainer(btnTempCont);
                    btnTempCont.Visible = GetButtonVisible(i);
                    // When templates are not placed inside buttons, the template container itself
                    // takes the click handler and tooltip.
                    if(!Bar.InstantiateTemplatesInButtons) {
                        btnTempCont.Attributes.Add("onclick", GetButtonProcName(i));
                        btnTempCont.Attributes.Add("title", GetButtonToolTip(i));
                    }
                }
            }
        }

        /// <summary>
        /// For PageIndexes the text default is "{0}" and the tooltip default is "Page {0}". Other
        /// types default to empty strings.
        /// </summary>
        protected virtual string GetDefaultTextFormatString() { 
            return ButtonType == BarButtonType.PageIndexes ? "{0}" : ""; 
        }
        protected virtual string GetDefaultToolTipFormatString() {
            return ButtonType == BarButtonType.PageIndexes ? "Page {0}" : "";
        }
        /// <summary>
        /// Only PageIndexes yields extra buttons, one per page. Every other type gets 0, so the
        /// loops in both passes do nothing.
        /// </summary>
        protected virtual int GetButtonCount() {
            return ButtonType == BarButtonType.PageIndexes ? PageCount : 0;
        }
        protected virtual string GetButtonId(int index) { 
            return ButtonType == BarButtonType.PageIndexes ? GetId() + "B" + index.ToString() : ""; 
        }
        /// <summary>
        /// Formats with index + 1, so page buttons show 1-based numbers. Index 0 with "{0}" gives
        /// "1". An empty format falls back to the item's Text.
        /// </summary>
        protected virtual string GetButtonText(int index) {
            if(ButtonType == BarButtonType.PageIndexes) {
                if(TextFormatString != "")
                    return string.Format(TextFormatString, index + 1);
                else
                    return Text;
            }
            return "";
        }
        /// <summary>
        /// Same 1-based formatting as the text. Index 0 with "Page {0}" gives "Page 1". An empty
        /// format falls back to GetToolTip().
        /// </summary>
        protected virtual string GetButtonToolTip(int index) {
            if(ButtonType == BarButtonType.PageIndexes) {
                if(ToolTipFormatString != "")
                    return string.Format(ToolTipFormatString, index + 1);
                else
                    return GetToolTip();
            }
            return "";
        }
        /// <summary>
        /// Builds a script call with the bar id, this item's Index, the button index and the type
        /// name, followed by Bar.ProcCancelEvent.
        /// </summary>
        protected virtual string GetButtonProcName(int index) {
            return ButtonType == BarButtonType.PageIndexes ? 
                string.Format("{0}(event, \"{1}\", {2}, {3}, \"{4}\");{5}", GetDefaultProcName(ButtonType), 
                              GetBarId(), Index, index, ButtonType.ToString(), Bar.ProcCancelEvent) : "";
        }
        /// <summary>
        /// Shows a window of PageIndexButtonCount buttons around CurrentPageIndex, shifted back
        /// inside 0..PageCount-1. With a count of 4, current page 0 and PageCount 10: half is 2,
        /// the count is even, so start is -1 and end is 2. Shifting by 1 gives indices 0..3. With a
        /// count of 5, current page 9 and PageCount 10: start is 7 and end is 11, and shifting back
        /// by 2 gives 5..9. A count below 1 shows every button.
        /// </summary>
        protected virtual bool GetButtonVisible(int index) {
            if(ButtonType == BarButtonType.PageIndexes) {
                if(PageIndexButtonCount < 1)
                    return true;
                int halfCount = PageIndexButtonCount / 2;
                bool oddIndex = PageIndexButtonCount % 2 > 0;
                int start = oddIndex ? CurrentPageIndex - halfCount : CurrentPageIndex - halfCount + 1;
                int end = CurrentPageIndex + halfCount;
                if(start < 0) {
                    int shift = 0 - start;
                    start += shift;
                    end += shift;
                }
                // If there are fewer pages than window slots, this shift can push start below 0
                // again. Every page then falls inside the window.
                if(end > PageCount - 1) {
                    int shift = end - PageCount + 1;
                    start -= shift;
                    end -= shift;
                }
                return start <= index && index <= end;
            }
            return false;
        }
    }
}
