/*
 * BarButtonToolTips holds the tooltip text for each button of a data-navigation bar, 20 strings in
 * all, and feeds them to an owner through SerialPropertyHolder. Each property reads and writes one
 * string under its own short key through GetStringProperty and SetStringProperty, passing a
 * constant default. Each setter then calls Changed. Assign copies every tooltip from another
 * instance through those same setters, so the copy follows the same path as a normal edit.
 */
using DevExpress.Web.ASPxDataControls.Internal;
using System.ComponentModel;
using DevExpress.Web;

namespace DevExpress.Web.ASPxDataControls {

    public class BarButtonToolTips : SerialPropertyHolder {
        /// <summary>
        /// These constants are the default texts. Each one is named both in a DefaultValue
        /// attribute and in the getter and setter, so all three places stay in step. Because they
        /// are public const, C# compiles their values into any assembly that uses them, and
        /// changing one means rebuilding those callers.
        /// </summary>
        public const string DefaultToolTipFirstRow = "First row";
        public const string DefaultToolTipPreviousPage = "Previous page";
        public const string DefaultToolTipPreviousRow = "Previous row";
        public const string DefaultToolTipChangePageSize = "Change page size";
        public const string DefaultToolTipChangePageSizeEditor = "Page size";
        public const string DefaultToolTipNextRow = "Next row";
        public const string DefaultToolTipNextPage = "Next page";
        public const string DefaultToolTipLastRow = "Last row";
        public const string DefaultToolTipInsertRow = "Insert row";
        public const string DefaultToolTipAppendRow = "Append row";
        public const string DefaultToolTipEditRow = "Edit row";
        public const string DefaultToolTipDeleteRow = "Delete row";
        public const string DefaultToolTipRefresh = "Refresh";
        public const string DefaultToolTipPostChanges = "Save changes";
        public const string DefaultToolTipCancelChanges = "Cancel changes";
        public const string DefaultToolTipPageIndex = "Page";
        public const string DefaultToolTipGoToPage = "Go to page";
        public const string DefaultToolTipGoToPageEditor = "Page index";
        public const string DefaultToolTipSearchEditor = "Search text";
        public const string DefaultToolTipSearch = "Start search";

        /// <summary>
        /// DefaultValue lets the designer skip saving a value equal to the constant and reset the
        /// property to it. NotifyParentProperty(true) marks a change here as a change to the parent
        /// property that holds this object.
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveFirst type. ")]
        [DefaultValue(DefaultToolTipFirstRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipFirstRow {
            // The lookup uses the key "TTFirstRow", not the property name. Each of the 20 keys in
            // this class is different, so no two tooltips share storage, and changing a key moves
            // the value to a new slot.
            get { return GetStringProperty("TTFirstRow", DefaultToolTipFirstRow); }
            // Changed is called after every store, even when the new text equals the old one,
            // because the setter makes no comparison.
            set { SetStringProperty("TTFirstRow", DefaultToolTipFirstRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrevPage type. ")]
        [DefaultValue(DefaultToolTipPreviousPage)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipPreviousPage {
            get { return GetStringProperty("TTPrevPg", DefaultToolTipPreviousPage); }
            set { SetStringProperty("TTPrevPg", DefaultToolTipPreviousPage, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrev type. ")]
        [DefaultValue(DefaultToolTipPreviousRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipPreviousRow {
            get { return GetStringProperty("TTPrevRow", DefaultToolTipPreviousRow); }
            set { SetStringProperty("TTPrevRow", DefaultToolTipPreviousRow, value); Changed(); }
        }
        /// <summary>
        /// ChangePageSize is a compound button with two parts, a button and an editor. Each part
        /// has its own tooltip, here and in ToolTipChangePageSizeEditor.
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for a button element of the compound BarButtonType.ChangePageSize bar button.")]
        [DefaultValue(DefaultToolTipChangePageSize)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipChangePageSize {
            get { return GetStringProperty("TTChPgSz", DefaultToolTipChangePageSize); }
            set { SetStringProperty("TTChPgSz", DefaultToolTipChangePageSize, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for an editor element of the compound BarButtonType.ChangePageSize bar button.")]
        [DefaultValue(DefaultToolTipChangePageSizeEditor)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipChangePageSizeEditor {
            // Uses "TTPgSzEdit", which is separate from the button's "TTChPgSz", so the two parts
            // can carry different texts.
            get { return GetStringProperty("TTPgSzEdit", DefaultToolTipChangePageSizeEditor); }
            set { SetStringProperty("TTPgSzEdit", DefaultToolTipChangePageSizeEditor, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNext type. ")]
        [DefaultValue(DefaultToolTipNextRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipNextRow {
            get { return GetStringProperty("TTNextRow", DefaultToolTipNextRow); }
            set { SetStringProperty("TTNextRow", DefaultToolTipNextRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNextPage type. ")]
        [DefaultValue(DefaultToolTipNextPage)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipNextPage {
            get { return GetStringProperty("TTNextPg", DefaultToolTipNextPage); }
            set { SetStringProperty("TTNextPg", DefaultToolTipNextPage, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveLast type. ")]
        [DefaultValue(DefaultToolTipLastRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipLastRow {
            get { return GetStringProperty("TTLastRow", DefaultToolTipLastRow); }
            set { SetStringProperty("TTLastRow", DefaultToolTipLastRow, value); Changed(); }
        }
        /// <summary>
        /// Insert and Append are separate buttons, each with its own key and default, "Insert row"
        /// and "Append row".
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for a button that inserts a new row. ")]
        [DefaultValue(DefaultToolTipInsertRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipInsertRow {
            get { return GetStringProperty("TTInsRow", DefaultToolTipInsertRow); }
            set { SetStringProperty("TTInsRow", DefaultToolTipInsertRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a button that appends a new row. ")]
        [DefaultValue(DefaultToolTipAppendRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipAppendRow {
            // Stored under "TTAppRow", independent of the insert tooltip's "TTInsRow".
            get { return GetStringProperty("TTAppRow", DefaultToolTipAppendRow); }
            set { SetStringProperty("TTAppRow", DefaultToolTipAppendRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a button that starts row editing. ")]
        [DefaultValue(DefaultToolTipEditRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipEditRow {
            get { return GetStringProperty("TTEditRow", DefaultToolTipEditRow); }
            set { SetStringProperty("TTEditRow", DefaultToolTipEditRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a button that deletes a row.")]
        [DefaultValue(DefaultToolTipDeleteRow)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipDeleteRow {
            get { return GetStringProperty("TTDelRow", DefaultToolTipDeleteRow); }
            set { SetStringProperty("TTDelRow", DefaultToolTipDeleteRow, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a bar button of the BarButtonType.Refresh type. ")]
        [DefaultValue(DefaultToolTipRefresh)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipRefresh {
            get { return GetStringProperty("TTRefresh", DefaultToolTipRefresh); }
            set { SetStringProperty("TTRefresh", DefaultToolTipRefresh, value); Changed(); }
        }
        /// <summary>
        /// The default text for this property is "Save changes", and it is stored under
        /// "TTSaveChng".
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for a button that posts the changes made. ")]
        [DefaultValue(DefaultToolTipPostChanges)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipPostChanges {
            get { return GetStringProperty("TTSaveChng", DefaultToolTipPostChanges); }
            set { SetStringProperty("TTSaveChng", DefaultToolTipPostChanges, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a button that cancels changes.")]
        [DefaultValue(DefaultToolTipCancelChanges)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipCancelChanges {
            get { return GetStringProperty("TTCancChng", DefaultToolTipCancelChanges); }
            set { SetStringProperty("TTCancChng", DefaultToolTipCancelChanges, value); Changed(); }
        }
        /// <summary>
        /// One tooltip serves all the buttons inside the PageIndexes compound button, rather than
        /// one per page.
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for buttons of the compound BarButtonType.PageIndexes bar button. ")]
        [DefaultValue(DefaultToolTipPageIndex)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipPageIndex {
            get { return GetStringProperty("TTPgInd", DefaultToolTipPageIndex); }
            set { SetStringProperty("TTPgInd", DefaultToolTipPageIndex, value); Changed(); }
        }
        /// <summary>
        /// GoToPage follows the same pattern as ChangePageSize: a button part stored under
        /// "TTGoToPg" and an editor part stored under "TTGoToPgEdit".
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for a button element of the compound BarButtonType.GoToPage bar button.")]
        [DefaultValue(DefaultToolTipGoToPage)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipGoToPage {
            get { return GetStringProperty("TTGoToPg", DefaultToolTipGoToPage); }
            set { SetStringProperty("TTGoToPg", DefaultToolTipGoToPage, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for an editor element of the compound BarButtonType.GoToPage bar button.")]
        [DefaultValue(DefaultToolTipGoToPageEditor)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipGoToPageEditor {
            get { return GetStringProperty("TTGoToPgEdit", DefaultToolTipGoToPageEditor); }
            set { SetStringProperty("TTGoToPgEdit", DefaultToolTipGoToPageEditor, value); Changed(); }
        }
        /// <summary>
        /// The Search editor's tooltip is declared before the Search button's. Order does not
        /// matter here, because each property touches only its own key.
        /// </summary>
        [DescriptionAttribute("Gets or sets the tooltip text for an editor element of the compound BarButtonType.Search bar button. ")]
        [DefaultValue(DefaultToolTipSearchEditor)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipSearchEditor {
            get { return GetStringProperty("TTSrchEd", DefaultToolTipSearchEditor); }
            set { SetStringProperty("TTSrchEd", DefaultToolTipSearchEditor, value); Changed(); }
        }
        [DescriptionAttribute("Gets or sets the tooltip text for a button element of the compound BarButtonType.Search bar button. ")]
        [DefaultValue(DefaultToolTipSearch)]
        [BindableAttribute(true)]
        [NotifyParentPropertyAttribute(true)]
        public string ToolTipSearch {
            get { return GetStringProperty("TTSearch", DefaultToolTipSearch); }
            set { SetStringProperty("TTSearch", DefaultToolTipSearch, value); Changed(); }
        }

        /// <summary>
        /// The owner is passed straight to the base holder. This class keeps no fields of its own,
        /// so all state lives behind the keys.
        /// </summary>
        public BarButtonToolTips(ISerialPropertiesOwner owner) : base(owner) { }

        /// <summary>
        /// Copies all 20 tooltips when the source is a BarButtonToolTips. Any other source, or
        /// null, falls through and leaves this instance unchanged with no exception.
        /// </summary>
        public override void Assign(SerialPropertyHolder source) {
            // The as cast yields null for a null source or one of another type, and the null check
            // below uses that to skip copying.
            BarButtonToolTips src = source as BarButtonToolTips;
            if(src != null) {
                // Each assignment goes through the public setter, so values are stored under the
                // same keys and with the same defaults as a normal edit. Changed runs once per
                // line, 20 times in all.
                ToolTipFirstRow = src.ToolTipFirstRow;
                ToolTipPreviousPage = src.ToolTipPreviousPage;
                ToolTipPreviousRow = src.ToolTipPreviousRow;
                ToolTipChangePageSize = src.ToolTipChangePageSize;
                ToolTipChangePageSizeEditor = src.ToolTipChangePageSizeEditor;
                ToolTipNextRow = src.ToolTipNextRow;
                ToolTipNextPage = src.ToolTipNextPage;
                ToolTipLastRow = src.ToolTipLastRow;
                ToolTipInsertRow = src.ToolTipInsertRow;
                ToolTipAppendRow = src.ToolTipAppendRow;
                ToolTipEditRow = src.ToolTipEditRow;
                ToolTipDeleteRow = src.ToolTipDeleteRow;
                ToolTipRefresh = src.ToolTipRefresh;
                ToolTipPostChanges = src.ToolTipPostChanges;
                ToolTipCancelChanges = src.ToolTipCancelChanges;
                ToolTipPageIndex = src.ToolTipPageIndex;
                ToolTipGoToPage = src.ToolTipGoToPage;
                ToolTipGoToPageEditor = src.ToolTipGoToPageEditor;
                // Search is copied before SearchEditor, the reverse of their declaration order.
                // This is harmless because the keys are independent.
                ToolTipSearch = src.ToolTipSearch;
                ToolTipSearchEditor = src.ToolTipSearchEditor;
            }
        }
    }
}
