/*
 * A typed collection of bar items for a data navigator bar. Items can be added directly or by
 * button or status-section type, with the instance built by DataNavigatorManager. Any change is
 * reported to the owner when it is an ASPxDataNavigator. Two internal methods keep the items in
 * line with BarButtons and BarStatusSections.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    public class BarItemCollection : BarItemCollectionBase {
        [DescriptionAttribute("Returns the bar item with the specified index from the item collection. ")]
        public new BarItem this[int index] { get { return ((BarItem)(List[index])); } }

        public BarItemCollection()
            : base() {
        }
        public BarItemCollection(object owner)
            : base(owner) {
        }

        public void Add(BarButtonType buttonType) {
            // The factory picks the concrete item class from the button type.
            Add(DataNavigatorManager.CreateNavigatorBarButton(buttonType));
        }
        public void Add(BarStatusSectionType statusSectionType) {
            Add(DataNavigatorManager.CreateStatusBarSection(statusSectionType));
        }

        protected override void OnChanged() {
            // Owners of any other type get no notice of changes.
            if((Owner != null) && (Owner is ASPxDataNavigator)) (Owner as ASPxDataNavigator).BarItemsCollectionChanged();
        }

        internal void SynchronizeOptions(BarButtons buttons, BarStatusSections statusSections) {
            // The finally block closes the update block even if one of the synchronize or Assign
            // steps throws.
            BeginUpdate();
            try {
                SynchronizeBarButtonOptions();
                SynchronizeStatusSectionOptions();
                // The item options are synchronized before they are copied into the target
                // objects, so those objects get the updated values.
                buttons.Assign(Buttons);
                statusSections.Assign(StatusSections);
            } finally {
                CancelUpdate();
            }
        }
        internal void SynchronizeItems(BarButtons buttons, BarStatusSections statusSections, bool keepRegularBarItemsOrder) {
            // This is set first so that both synchronize calls below run with it.
            KeepRegularBarItemsOrder = keepRegularBarItemsOrder;
            SynchronizeBarButtons(buttons);
            SynchronizeStatusSections(statusSections);
        }
    }
}
