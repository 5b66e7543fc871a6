/*
 * Renders a bar item as a drop-down list whose contents depend on ButtonType. For SelectPage it
 * lists one entry per page, and for Search it lists one entry per search column. Any other type
 * gets an empty list with no handlers. CreateItemHierarchy builds the cell and the native or
 * styled list, and PrepareItemHierarchy configures them later. The overridden GetDropDownList*
 * hooks supply the list's count, texts, values, selection, client handlers and sizes. Client side,
 * the item registers numeric formatting scripts unless the bar runs in server-side mode. It emits
 * its format string into the startup script only when the string differs from the type's default.
 */
using System;
using System.Web.UI.WebControls;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    public class BarDropDownList : BarButtonItem {
        [
        DefaultValue(""), NotifyParentProperty(true),
        Description("Gets or sets a string specifying the display format for the text displayed within the combobox. ")
        ]
        public string ItemFormatString {
            // Stored under the key "ItemFmtStr" with "" as its default. The texts built by
            // GetDropDownListItemText pass it to string.Format, so it should contain a {0}
            // placeholder.
            get { return GetStringProperty("ItemFmtStr", ""); }
            set { SetStringProperty("ItemFmtStr", "", value); }
        }
        [
        DefaultValue(typeof(Unit), "250px"), NotifyParentProperty(true),
        Description("Gets or sets the dropdown list's height.")
        ]
        public Unit ListHeight {
            // The default of 250px is parsed in both accessors. GetDropDownListPopupHeight returns
            // this value as the popup height.
            get { return GetUnitProperty("ListHeight", Unit.Parse("250px")); }
            set { SetUnitProperty("ListHeight", Unit.Parse("250px"), value); }
        }
        [
        DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
        Description("Gets or sets the width of the dropdown list.")
        ]
        public Unit ListWidth {
            // Unit.Empty is the default, and GetDropDownListPopupWidth returns it unchanged.
            get { return GetUnitProperty("ListWidth", Unit.Empty); }
            set { SetUnitProperty("ListWidth", Unit.Empty, value); }
        }
        /// <summary>
        /// With this constructor ItemFormatString keeps its empty default rather than the per-type
        /// default.
        /// </summary>
        public BarDropDownList() {}
        public BarDropDownList(BarButtonType buttonType)
            : base(buttonType) {
                // Seeds the format string from the button type, for example "Page {0}" for
                // SelectPage.
                ItemFormatString = GetDefaultItemFormatString();
        }
        public override void Assign(CollectionItem source) {
            // Copies this type's three properties only when the source is a BarDropDownList, then
            // lets the base class copy its own state.
            if(source is BarDropDownList) {
                this.ItemFormatString = (source as BarDropDownList).ItemFormatString;
                this.ListHeight = (source as BarDropDownList).ListHeight;
                this.ListWidth = (source as BarDropDownList).ListWidth;
            }
            base.Assign(source);
        }
        protected internal override void RegisterScript(System.Web.UI.Page page, string path, CultureInfo culture) {
            // No script is registered until the item belongs to a bar, nor when that bar works in
            // server-side mode.
            if(this.Bar != null && !this.Bar.IsServerSideMode())
                ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, culture);
        }
        protected internal override void GetInitializeItemStartupScript(StringBuilder stb, string varName) {
            // Skipping the default keeps the startup script short. For example, with varName
            // "nav", Index 2 and format "Pg {0}" it appends nav.textFormatStrings[2] = "Pg {0}";
            // to the builder.
            if(ItemFormatString != GetDefaultItemFormatString())
                stb.Append(string.Format("{0}.textFormatStrings[{1}] = \"{2}\";", varName, this.Index, this.ItemFormatString));
        }
        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            if (!HorizontalIndent.IsEmpty)
                CreateIndentCell(parentControl, ref fItemIndentCell);
            CreateCell(parentControl, ref fItemCell);
            // Exactly one of fComboBox or fNativeComboBox is created, depending on the
            // look-and-feel mode.
            if (!IsNativeLookAndFeel())
                CreateDropDownList(fItemCell, ref fComboBox);
            else
                CreateNativeDropDownList(fItemCell, ref fNativeComboBox);
        }
        protected internal override void PrepareItemHierarchy() {
            PrepareCell(fItemCell);
            PrepareIndentCell(fItemIndentCell);
            PrepareDropDownList(fComboBox);
            // Both prepare calls run no matter which of the two lists CreateItemHierarchy created.
            PrepareNativeDropDownList(fNativeComboBox);
        }
        protected virtual string GetDefaultItemFormatString() {
            if(ButtonType == BarButtonType.SelectPage)
                return "Page {0}";
            if(ButtonType == BarButtonType.Search)
                return "{0}"; 
            return "";
        }
        protected override int GetDropDownListItemCount() {
            if(ButtonType == BarButtonType.SelectPage)
                return this.PageCount;
            if(ButtonType == BarButtonType.Search)
                return SearchColumnIndexes.Length;
            return 0;
        }
        /// <summary>
        /// For SelectPage the zero-based index becomes a one-based page number, so index 0 with the
        /// default format gives "Page 1". For Search the caption at the same position is inserted
        /// into the format.
        /// </summary>
        protected override string GetDropDownListItemText(int index) {
            if(ButtonType == BarButtonType.SelectPage)
                return string.Format(ItemFormatString, index + 1);
            if(ButtonType == BarButtonType.Search)
                return string.Format(ItemFormatString, SearchColumnCaptions[index]);
            return "";
        }
        protected override object GetDropDownListItemValue(int index) {
            // SelectPage values are the zero-based page indexes, while the displayed texts are
            // one-based.
            if(ButtonType == BarButtonType.SelectPage)
                return index;
            if(ButtonType == BarButtonType.Search) {
                int colIndex = SearchColumnIndexes[index];
                return colIndex;
            }
            return null;
        }
        /// <summary>
        /// For SelectPage this returns CurrentPageIndex. For Search it maps
        /// CurrentSearchColumnIndex through SearchColumnIndexes and falls back to 0 when out of
        /// range. For example, indexes {3, 5} with current 1 return 5, and current 7 returns 0.
        /// Other types return -1.
        /// </summary>
        protected override int GetDropDownListSelectedIndex() {
            if(ButtonType == BarButtonType.SelectPage)
                return this.CurrentPageIndex;
            if(ButtonType == BarButtonType.Search) {
                int colIndex = 0;
                if((CurrentSearchColumnIndex >= 0) && (CurrentSearchColumnIndex < SearchColumnIndexes.Length))
                    colIndex = SearchColumnIndexes[CurrentSearchColumnIndex];
                return colIndex;
            }
            return -1;
        }
        protected override string GetDropDownListChangeProc() {
            // Only SelectPage gets a change handler; for Search and other types the list posts no
            // change call.
            if(ButtonType == BarButtonType.SelectPage)
                return GetProcName();
            return "";
        }
        protected override string GetDropDownListFocusProc() {
            // Builds a client call from the bar id, this item's Index and an element id ending in
            // "Ddl". The focus, mouse-up and blur handlers all follow this pattern for SelectPage
            // only.
            if(ButtonType == BarButtonType.SelectPage)
                return string.Format("OnDNEdtFocus(event, \"{0}\", {1}, '{2}')",
                    GetBarId(), this.Index, GetDefaultId(ButtonType) + "Ddl");
            return "";
        }
        protected override string GetDropDownListMouseUpProc() {
            if(ButtonType == BarButtonType.SelectPage)
                return string.Format("OnDNEdtMouseUp(event, \"{0}\", {1}, '{2}')",
                    GetBarId(), this.Index, GetDefaultId(ButtonType) + "Ddl");
            return "";
        }
        protected override string GetDropDownListBlurProc() {
            if(ButtonType == BarButtonType.SelectPage)
                return string.Format("OnDNEdtBlur(event, \"{0}\", {1}, '{2}')",
                    GetBarId(), this.Index, GetDefaultId(ButtonType) + "Ddl");
            return "";
        }
        protected override Unit GetDropDownListEditorWidth() {
            if(ButtonType == BarButtonType.SelectPage) {
                // For SelectPage a non-empty item Width wins; otherwise the base class decides the
                // width.
                if(!Width.IsEmpty)
                    return Width;
            }
            return base.GetDropDownListEditorWidth();
        }
        protected override Unit GetDropDownListPopupHeight() {
            return ListHeight;
        }
        protected override Unit GetDropDownListPopupWidth() {
            return ListWidth;
        }
    }
}
