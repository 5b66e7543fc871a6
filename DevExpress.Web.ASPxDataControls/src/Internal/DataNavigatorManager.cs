/*
 * Builds navigator bar items from their type enums and fills collections with preset layouts.
 * Lookup tables indexed by enum value pick the item class, and reflection constructs the item with
 * the type as its only argument. Each preset method clears the collection before adding its items,
 * so it replaces any earlier content. The navigator, extended navigator, pager, status bar and
 * search bar each have their own preset.
 */
using System;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class DataNavigatorManager {
        /// <summary>
        /// The table is indexed by the numeric BarButtonType value, so its entries must follow that
        /// enum's declaration order.
        /// </summary>
        private static Type[] buttonDefaultClass = new Type[] { typeof(BarButton), typeof(BarButton), typeof(BarButton), 
                                                              typeof(BarTwoStateEditorButton), typeof(BarButton), typeof(BarButton), typeof(BarButton),
                                                              typeof(BarMultiButton), typeof(BarEditorButton), typeof(BarDropDownList), typeof(BarButton), 
                                                              typeof(BarButton), typeof(BarButton), typeof(BarButton), typeof(BarButton), typeof(BarEditModeButton),
                                                              typeof(BarEditModeButton), typeof(BarDropDownListEditorButton), typeof(BarButton) };
        /// <summary>
        /// There is one entry for each of the eight BarStatusSectionType values, and they all map
        /// to BarStatusSection.
        /// </summary>
        private static Type[] statusSectionDefaultClass = new Type[] { typeof(BarStatusSection), typeof(BarStatusSection), typeof(BarStatusSection), typeof(BarStatusSection), 
                                                                     typeof(BarStatusSection), typeof(BarStatusSection), typeof(BarStatusSection), typeof(BarStatusSection) };

        private static Type GetDefaultClass(BarButtonType buttonType) {
            return buttonDefaultClass[(int)buttonType];
        }
        private static Type GetDefaultClass(BarStatusSectionType statusSectionType) {
            return statusSectionDefaultClass[(int)statusSectionType];
        }

        public static BarItem CreateNavigatorBarButton(BarButtonType buttonType) {
            object []args = new object[] { buttonType };
            // The chosen class needs a public constructor that takes the type value. Without one,
            // Activator.CreateInstance throws instead of returning an item.
            return (BarItem)Activator.CreateInstance(GetDefaultClass(buttonType), args);
        }
        public static BarItem CreateStatusBarSection(BarStatusSectionType statusSectionType) {
            object []args = new object[] { statusSectionType };
            // BarStatusSection's constructor with a BarStatusSectionType parameter satisfies this
            // lookup.
            return (BarItem)Activator.CreateInstance(GetDefaultClass(statusSectionType), args);
        }

        public static void CreateNavigatorButtons(BarItemCollection barItems){
            // Clearing first makes this method replace the collection's content, whatever it held
            // before.
            barItems.Clear();
            // Items are added in the order they take in the collection.
            barItems.Add(BarButtonType.MoveFirst);
            barItems.Add(BarButtonType.MovePrev);
            barItems.Add(BarButtonType.MoveNext);
            barItems.Add(BarButtonType.MoveLast);
            barItems.Add(BarButtonType.InsertRow);
            barItems.Add(BarButtonType.EditRow);
            barItems.Add(BarButtonType.DeleteRow);
            barItems.Add(BarButtonType.Refresh);
            barItems.Add(BarButtonType.Post);
            barItems.Add(BarButtonType.Cancel);
        }
        /// <summary>
        /// This differs from CreateNavigatorButtons by adding page moves around the row moves and a
        /// page-size button in the middle.
        /// </summary>
        public static void CreateNavigatorExButtons(BarItemCollection barItems) {
            barItems.Clear();
            barItems.Add(BarButtonType.MoveFirst);
            barItems.Add(BarButtonType.MovePrevPage);
            barItems.Add(BarButtonType.MovePrev);
            barItems.Add(BarButtonType.ChangePageSize);
            barItems.Add(BarButtonType.MoveNext);
            barItems.Add(BarButtonType.MoveNextPage);
            barItems.Add(BarButtonType.MoveLast);
            barItems.Add(BarButtonType.InsertRow);
            barItems.Add(BarButtonType.EditRow);
            barItems.Add(BarButtonType.DeleteRow);
            barItems.Add(BarButtonType.Refresh);
            barItems.Add(BarButtonType.Post);
            barItems.Add(BarButtonType.Cancel);
        }
        public static void CreatePager(BarItemCollection barItems){
            barItems.Clear();
            barItems.Add(BarButtonType.MovePrevPage);
            barItems.Add(BarButtonType.MoveNextPage);
            barItems.Add(BarButtonType.PageIndexes);
            barItems.Add(BarButtonType.GoToPage);
        }
        public static void CreateStatusBar(BarItemCollection barItems) {
            barItems.Clear();
            // The status bar holds only status sections and no buttons.
            barItems.Add(BarStatusSectionType.Status);
            barItems.Add(BarStatusSectionType.TotalRows);
            barItems.Add(BarStatusSectionType.TotalVisible);
            barItems.Add(BarStatusSectionType.VisibleInterval);
        }
        public static void CreateSearchBar(BarItemCollection barItems) {
            barItems.Clear();
            barItems.Add(BarButtonType.Search);
        }
    }
}
