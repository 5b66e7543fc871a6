/*
 * Builds the designer items that fill the ASPxGrid designer's navigation bar, each pairing a group
 * caption, an item caption, an editor frame type and two icons. Every factory first points the
 * shared ImagesManager at an image location, then calls GetImageFromResource twice, so the switch
 * has to come before the image lookups. Captions come from the public static fields here or from
 * the base DesignerItemsManager. Because the ImagesManager setting stays in place after a factory
 * returns, the location in effect is whichever one the most recent factory selected.
 */
using System;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using DevExpress.Web.ASPxGrid.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design {
    public class ASPxGridDesignerItemsManager : DesignerItemsManager {
        /// <summary>
        /// These caption fields are plain static fields, not const or readonly, so they can be
        /// reassigned; the factories below and the type editor selectors read them at call time, so
        /// a new value shows up in items and frames created afterwards, not in ones already built.
        /// </summary>
        public static string UnknownGroupNavBarCaption = "Unknown Widgets";
        public static string UnknownItemNavBarCaption = "Unknown Widget";
        public static string OptionsItemNavBarCaption = "Options";
        public static string BehaviorItemNavBarCaption = "Behavior";
        /// <summary>
        /// Fields ending in GroupNavBarCaption are passed as the first constructor argument and
        /// fields ending in ItemNavBarCaption as the second; for example, the four bar factories
        /// all pass "Bars" first and then their own item caption.
        /// </summary>
        public static string BarsGroupNavBarCaption = "Bars";
        public static string ButtonBarsItemNavBarCaption = "Button Bars";
        public static string PredefinedBarsItemNavBarCaption = "Predefined Button Bars";
        public static string StatusBarsItemNavBarCaption = "Status Bars";
        public static string PredefinedStatusBarsItemNavBarCaption = "Predefined Status Bars";
        public static string SelectionItemNavBarCaption = "Selection";
        public static string LayoutSettingsItemNavBarCaption = "Layout";
        public static string FunctionalityGroupNavBarCaption = "Functionality";
        public static string PreviewItemNavBarCaption = "Preview";
        public static string SummaryItemNavBarCaption = "Group Summary";
        public static string TotalSummaryItemNavBarCaption = "Total Summary";
        public static string SearchItemNavBarCaption = "Search";
        public static string GroupingItemNavBarCaption = "Grouping";
        public static string SortingItemNavBarCaption = "Sorting";
        public static string MiscGroupNavBarCaption = "Misc";
        public static string StatusBarItemsItemNavBarCaption = "Status Bar Items";

        public ASPxGridDesignerItemsManager() {
        }

        /// <summary>
        /// Sets ImagesPath and sets ImagesTypeContainer to typeof(ASPxGrid), so the image lookups
        /// that follow resolve against the grid's designer images rather than the ASPxDataControls
        /// location.
        /// </summary>
        static void SwitchImagesManagerToASPxGridAssembly() {
            ImagesManager.ImagesPath = "DevExpress.Web.ASPxGrid.ASPxGridDesigner.Images";
            ImagesManager.ImagesTypeContainer = typeof(ASPxGrid);
        }
        /// <summary>
        /// Switches to the ASPxDataControls location, so both columns icons are resolved there
        /// rather than in the grid assembly; both captions are inherited from the base class.
        /// </summary>
        public static ASPxDesignerItem CreateColumnCollectionDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();
            // The third argument is String.Empty in every factory here; the last two arguments are
            // the icon and its 16x16-named variant, resolved in that order after the switch.
            return new ASPxDesignerItem(MainGroupNavBarCaption, ColumnsItemNavBarCaption, String.Empty, 
                typeof(ColumnCollectionEditorFrame), GetImageFromResource("columns.png"), GetImageFromResource("columns16x16.png"));
        }
        /// <summary>
        /// Selection sits in the view settings group along with Layout and the inherited Images,
        /// Button Tooltips and Auto Format items.
        /// </summary>
        public static ASPxDesignerItem CreateSelectionDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(ViewSettingsGroupNavBarCaption, SelectionItemNavBarCaption, string.Empty,
                typeof(SelectionEditorFrame), GetImageFromResource("selection.png"), GetImageFromResource("selection16x16.png"));
        }
        public static ASPxDesignerItem CreateButtonBarsDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(BarsGroupNavBarCaption, ButtonBarsItemNavBarCaption, string.Empty,
                typeof(ButtonBarsEditorFrame), GetImageFromResource("buttonsBar.png"), GetImageFromResource("buttonsBar16x16.png"));
        }
        /// <summary>
        /// Unlike the predefined status bar factory, this one switches to the ASPxDataControls
        /// location, so the buttonsBarPreDef icons are resolved there.
        /// </summary>
        public static ASPxDesignerItem CreatePredefinedBarItemsDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();
            return new ASPxDesignerItem(BarsGroupNavBarCaption, PredefinedBarsItemNavBarCaption, string.Empty,
                 typeof(PredefinedBarItemsEditorFrame), GetImageFromResource("buttonsBarPreDef.png"), GetImageFromResource("buttonsBarPreDef16x16.png"));
        }
        public static ASPxDesignerItem CreateStatusBarsDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(BarsGroupNavBarCaption, StatusBarsItemNavBarCaption, string.Empty,
                typeof(StatusBarsEditorFrame), GetImageFromResource("status.png"), GetImageFromResource("status16x16.png"));
        }
        public static ASPxDesignerItem CreatePredefinedStatusBarItemsDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(BarsGroupNavBarCaption, PredefinedStatusBarsItemNavBarCaption, string.Empty,
                 typeof(PredefinedStatusBarItemsEditorFrame), GetImageFromResource("statusBarPreDef.png"), GetImageFromResource("statusBarPreDef16x16.png"));
        }
        /// <summary>
        /// Grouping, Sorting, Group Summary, Total Summary, Search and Preview all go in the
        /// Functionality group and load their icons from the grid location.
        /// </summary>
        public static ASPxDesignerItem CreateGroupingDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, GroupingItemNavBarCaption, string.Empty,
                 typeof(GroupingEditorFrame), GetImageFromResource("grouping.png"), GetImageFromResource("groupping16x16.png"));
        }
        public static ASPxDesignerItem CreateSortingDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, SortingItemNavBarCaption, string.Empty,
                 typeof(SortingEditorFrame), GetImageFromResource("sorting.png"), GetImageFromResource("sorting16x16.png"));
        }
        /// <summary>
        /// This item and the SummaryItemCollection type editor open the same
        /// GroupSummaryEditorFrame under the same "Group Summary" caption.
        /// </summary>
        public static ASPxDesignerItem CreateGroupSummaryDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, SummaryItemNavBarCaption, string.Empty,
                 typeof(GroupSummaryEditorFrame), GetImageFromResource("summary.png"), GetImageFromResource("summary16x16.png"));
        }
        public static ASPxDesignerItem CreateTotalSummaryDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, TotalSummaryItemNavBarCaption, string.Empty,
                typeof(TotalSummaryEditorFrame), GetImageFromResource("summary_total.png"), GetImageFromResource("summary_total16x16.png"));
        }
        public static ASPxDesignerItem CreateSearchDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, SearchItemNavBarCaption, string.Empty,
                typeof(SearchEditorFrame), GetImageFromResource("search.png"), GetImageFromResource("search16x16.png"));
        }
        public static ASPxDesignerItem CreatePreviewDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(FunctionalityGroupNavBarCaption, PreviewItemNavBarCaption, string.Empty,
                typeof(PreviewSettingsEditorFrame), GetImageFromResource("preivew.png"), GetImageFromResource("preivew16x16.png"));
        }
        /// <summary>
        /// Options joins Columns and the inherited General settings item in the main group; of
        /// those three, only Options loads its icon from the grid location.
        /// </summary>
        public static ASPxDesignerItem CreateOptionsDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();            
            return new ASPxDesignerItem(MainGroupNavBarCaption, OptionsItemNavBarCaption, String.Empty,
                typeof(OptionsEditorFrame), GetImageFromResource("options.png"), GetImageFromResource("options16x16.png"));
        }
        public static ASPxDesignerItem CreateLayoutDesignerItem() {
            SwitchImagesManagerToASPxGridAssembly();
            return new ASPxDesignerItem(ViewSettingsGroupNavBarCaption, LayoutSettingsItemNavBarCaption, String.Empty,
                typeof(LayoutEditorFrame), GetImageFromResource("layout.png"), GetImageFromResource("layout16x16.png"));
        }
        /// <summary>
        /// Images, General, Button Tooltips and Auto Format all switch to the ASPxDataControls
        /// location and use captions inherited from DesignerItemsManager.
        /// </summary>
        public static ASPxDesignerItem CreateImagesDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();            
            return new ASPxDesignerItem(ViewSettingsGroupNavBarCaption, ImagesItemNavBarCaption, string.Empty,
              typeof(ImagesEditorFrame), GetImageFromResource("images.png"), GetImageFromResource("images16x16.png"));
        }
        public static ASPxDesignerItem CreateGeneralDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();            
            return new ASPxDesignerItem(MainGroupNavBarCaption, GeneralSettingsItemNavBarCaption, string.Empty,
              typeof(GeneralSettingsEditorFrame), GetImageFromResource("general.png"), GetImageFromResource("general16x16.png"));            
        }
        public static ASPxDesignerItem CreateButtonTooltipsDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();            
            return new ASPxDesignerItem(ViewSettingsGroupNavBarCaption, ButtonTooltipsItemNavBarCaption, string.Empty,
              typeof(ButtonTooltipsEditorFrame), GetImageFromResource("toolTips.png"), GetImageFromResource("toolTips16x16.png"));            
        }
        /// <summary>
        /// Pairs the inherited LookAndFeelAutoFormatNavBarCaption with the grid's own
        /// ASPxGridAutoFormatFrame.
        /// </summary>
        public static ASPxDesignerItem CreateAutoFormatDesignerItem() {
            SwitchImagesManagerToASPxDataControlsAssembly();            
            return new ASPxDesignerItem(ViewSettingsGroupNavBarCaption, LookAndFeelAutoFormatNavBarCaption, string.Empty,
              typeof(ASPxGridAutoFormatFrame), GetImageFromResource("autoFormat.png"), GetImageFromResource("autoFormat16x16.png"));
        }
    }
}
