/*
 * Holds a bar's items, both buttons and status sections, and keeps them in step with two flag
 * sets, BarButtons and BarStatusSections. SynchronizeBarButtons and SynchronizeStatusSections copy
 * incoming flags, then add one item for each enabled type that has none and remove every item of
 * each disabled type. SynchronizeBarButtonOptions and SynchronizeStatusSectionOptions go the other
 * way, setting each flag from whether a matching item is present. New items are appended unless
 * KeepRegularBarItemsOrder is set, in which case they are inserted by type order with buttons
 * before status sections. Each synchronize method wraps its work in BeginUpdate and CancelUpdate,
 * so neither the method nor the adds and removes inside it raise OnChanged.
 */
using System;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    public class BarItemCollectionBase : Collection {
        /// <summary>
        /// False by default, so items created during synchronization go to the end of the list.
        /// </summary>
        private bool keepRegularBarItemsOrder = false;

        /// <summary>
        /// Flag sets with no owner. They mirror which button and status section types the
        /// collection holds.
        /// </summary>
        private BarButtons buttons = new BarButtons(null);
        private BarStatusSections statusSections = new BarStatusSections(null);
  
        protected BarButtons Buttons { get { return buttons; } }
        protected BarStatusSections StatusSections { get { return statusSections; } }

        protected bool KeepRegularBarItemsOrder {
            get { return keepRegularBarItemsOrder; }
            set { keepRegularBarItemsOrder = value; }
        }

        /// <summary>
        /// Returns null when the owner is missing or is not a Control.
        /// </summary>
        protected internal virtual Control OwnerControl { get { return this.Owner as Control; } }

        public BarItemCollectionBase() {}
        public BarItemCollectionBase(object owner) : base(owner) {}

        /// <summary>
        /// Items are rebuilt through DataNavigatorManager from each source item's ButtonType or
        /// StatusSectionType, then filled by Assign. Source items that are neither kind are
        /// dropped. Any other Collection is copied by the base Assign, and either path raises one
        /// change notification at the end.
        /// </summary>
        public override void Assign(Collection source) {
            BarItemCollectionBase barItemCollection = source as BarItemCollectionBase;
            if(barItemCollection != null) {
                BeginUpdate();
                try {
                    base.Clear();
                    for(int i = 0; i < barItemCollection.Count; i++) {
                        CollectionItem buttonItem = null;
                        if(barItemCollection.GetItem(i) is BarButtonItem)
                            buttonItem = DataNavigatorManager.CreateNavigatorBarButton((barItemCollection.GetItem(i) as BarButtonItem).ButtonType);
                        if(barItemCollection.GetItem(i) is BarStatusSection)
                            buttonItem = DataNavigatorManager.CreateStatusBarSection((barItemCollection.GetItem(i) as BarStatusSection).StatusSectionType);
                        if(buttonItem != null) {
                            buttonItem.Assign(source.GetItem(i));
                            Add(buttonItem);
                        }
                    }
                }
                finally {
                    EndUpdate();
                }
            }
            else
                base.Assign(source);
        }
        /// <summary>
        /// Returns the first item whose Name matches, or null when none does. The cast holds
        /// because OnInsert only admits BarItem and its subclasses.
        /// </summary>
        public BarItem GetItemByName(string itemName) {
            for(int i = 0; i < base.Count; i++) {
                if(((BarItem)List[i]).Name == itemName)
                    return (BarItem)List[i];
            }
            return null;
        }
        public override Type GetItemType() {
            return typeof(BarItem);
        }
        /// <summary>
        /// True, so view state stores each item's type name and LoadViewState can recreate buttons
        /// and sections as their own derived types.
        /// </summary>
        protected override bool NeedSaveCollectionItemType() {
            return true;
        }

        #region barButtons
        /// <summary>
        /// Buttons.Assign takes the incoming flags first, and each SynchronizeBarButton call then
        /// reads them to add or remove items type by type. With KeepRegularBarItemsOrder set, each
        /// new item is placed by type, so the call order does not decide the final order.
        /// </summary>
        protected void SynchronizeBarButtons(BarButtons buttons) {
            BeginUpdate();
            try {
                Buttons.Assign(buttons);
                SynchronizeBarButton(BarButtonType.MoveFirst, Buttons.MoveFirst);
                SynchronizeBarButton(BarButtonType.MovePrevPage, Buttons.MovePrevPage);
                SynchronizeBarButton(BarButtonType.MovePrev, Buttons.MovePrev);
                SynchronizeBarButton(BarButtonType.ChangePageSize, Buttons.ChangePageSize);
                SynchronizeBarButton(BarButtonType.MoveNext, Buttons.MoveNext);
                SynchronizeBarButton(BarButtonType.MoveNextPage, Buttons.MoveNextPage);
                SynchronizeBarButton(BarButtonType.MoveLast, Buttons.MoveLast);
                SynchronizeBarButton(BarButtonType.PageIndexes, Buttons.PageIndexes);
                SynchronizeBarButton(BarButtonType.GoToPage, Buttons.GoToPage);
                SynchronizeBarButton(BarButtonType.SelectPage, Buttons.SelectPage);
                SynchronizeBarButton(BarButtonType.InsertRow, Buttons.InsertRow);
                SynchronizeBarButton(BarButtonType.AppendRow, Buttons.AppendRow);
                SynchronizeBarButton(BarButtonType.EditRow, Buttons.EditRow);
                SynchronizeBarButton(BarButtonType.DeleteRow, Buttons.DeleteRow);
                SynchronizeBarButton(BarButtonType.Refresh, Buttons.Refresh);
                SynchronizeBarButton(BarButtonType.Post, Buttons.Post);
                SynchronizeBarButton(BarButtonType.Cancel, Buttons.Cancel);
                SynchronizeBarButton(BarButtonType.Search, Buttons.Search);
            }
            finally {
                CancelUpdate();
            }
        }
        /// <summary>
        /// Works like SynchronizeBarButtons for status sections. Each section type is added at most
        /// once and removed entirely when its flag is false.
        /// </summary>
        protected void SynchronizeStatusSections(BarStatusSections statusSections) {
            BeginUpdate();
            try {
                StatusSections.Assign(statusSections);
                SynchronizeStatusSection(BarStatusSectionType.Status, StatusSections.Status);
                SynchronizeStatusSection(BarStatusSectionType.PageIndex, StatusSections.PageIndex);
                SynchronizeStatusSection(BarStatusSectionType.VisibleInterval, StatusSections.VisibleInterval);
                SynchronizeStatusSection(BarStatusSectionType.PageCount, StatusSections.PageCount);
                SynchronizeStatusSection(BarStatusSectionType.TotalVisible, StatusSections.TotalVisible);
                SynchronizeStatusSection(BarStatusSectionType.TotalRows, StatusSections.TotalRows);
                SynchronizeStatusSection(BarStatusSectionType.RecordCount, StatusSections.RecordCount);
            }
            finally {
                CancelUpdate();
            }
        }
        /// <summary>
        /// Sets each button flag to whether at least one item of that type is present, so
        /// duplicates still count as one.
        /// </summary>
        protected void SynchronizeBarButtonOptions() {
            BeginUpdate();
            try {
                Buttons.MoveFirst = FindButtonItem(BarButtonType.MoveFirst) != null;
                Buttons.MovePrevPage = FindButtonItem(BarButtonType.MovePrevPage) != null;
                Buttons.MovePrev = FindButtonItem(BarButtonType.MovePrev) != null;
                Buttons.ChangePageSize = FindButtonItem(BarButtonType.ChangePageSize) != null;
                Buttons.MoveNext = FindButtonItem(BarButtonType.MoveNext) != null;
                Buttons.MoveNextPage = FindButtonItem(BarButtonType.MoveNextPage) != null;
                Buttons.MoveLast = FindButtonItem(BarButtonType.MoveLast) != null;
                Buttons.PageIndexes = FindButtonItem(BarButtonType.PageIndexes) != null;
                Buttons.GoToPage = FindButtonItem(BarButtonType.GoToPage) != null;
                Buttons.SelectPage = FindButtonItem(BarButtonType.SelectPage) != null;
                Buttons.InsertRow = FindButtonItem(BarButtonType.InsertRow) != null;
                Buttons.AppendRow = FindButtonItem(BarButtonType.AppendRow) != null;
                Buttons.EditRow = FindButtonItem(BarButtonType.EditRow) != null;
                Buttons.DeleteRow = FindButtonItem(BarButtonType.DeleteRow) != null;
                Buttons.Refresh = FindButtonItem(BarButtonType.Refresh) != null;
                Buttons.Post = FindButtonItem(BarButtonType.Post) != null;
                Buttons.Cancel = FindButtonItem(BarButtonType.Cancel) != null;
                Buttons.Search = FindButtonItem(BarButtonType.Search) != null;
            }
            finally {
                CancelUpdate();
            }
        }
        /// <summary>
        /// Sets each status section flag from the presence of at least one matching section.
        /// </summary>
        protected void SynchronizeStatusSectionOptions() {
            BeginUpdate();
            try {
                StatusSections.Status = FindStatusSection(BarStatusSectionType.Status) != null;
                StatusSections.PageIndex = FindStatusSection(BarStatusSectionType.PageIndex) != null;
                StatusSections.VisibleInterval = FindStatusSection(BarStatusSectionType.VisibleInterval) != null;
                StatusSections.PageCount = FindStatusSection(BarStatusSectionType.PageCount) != null;
                StatusSections.TotalVisible = FindStatusSection(BarStatusSectionType.TotalVisible) != null;
                StatusSections.TotalRows = FindStatusSection(BarStatusSectionType.TotalRows) != null;
                StatusSections.RecordCount = FindStatusSection(BarStatusSectionType.RecordCount) != null;
            }
            finally {
                CancelUpdate();
            }
        }
        protected void SynchronizeBarButton(BarButtonType buttonType, bool exists) {
            if(exists) {
                // An existing item of the type is left alone, so duplicates already in the list
                // stay.
                if(FindButtonItem(buttonType) == null)
                    AddAt(GetButtonItemPos(buttonType), DataNavigatorManager.CreateNavigatorBarButton(buttonType));
            }
            else {
                BarButtonItem item;
                // Removes every item of this type, not just the first, by searching again after
                // each removal until none is found.
                while((item = FindButtonItem(buttonType)) != null) {
                    this.Remove(item);
                }
            }
        }
        /// <summary>
        /// Uses the same add-once, remove-all rule as SynchronizeBarButton, applied to status
        /// sections.
        /// </summary>
        protected void SynchronizeStatusSection(BarStatusSectionType statusSectionType, bool exists) {
            if(exists) {
                if(FindStatusSection(statusSectionType) == null)
                    AddAt(GetStatusSectionPos(statusSectionType), DataNavigatorManager.CreateStatusBarSection(statusSectionType));
            }
            else {
                BarStatusSection item;
                while((item = FindStatusSection(statusSectionType)) != null) {
                    this.Remove(item);
                }
            }
        }
        /// <summary>
        /// Linear search that returns the first button of the given type, or null.
        /// </summary>
        private BarButtonItem FindButtonItem(BarButtonType buttonType) {
            for(int i = 0; i < base.Count; i++) {
                if((base.List[i] is BarButtonItem) && ((base.List[i] as BarButtonItem).ButtonType == buttonType))
                    return base.List[i] as BarButtonItem;
            }
            return null;
        }
        private BarStatusSection FindStatusSection(BarStatusSectionType statusSectionType) {
            for(int i = 0; i < base.Count; i++) {
                if((base.List[i] is BarStatusSection) && ((base.List[i] as BarStatusSection).StatusSectionType == statusSectionType))
                    return base.List[i] as BarStatusSection;
            }
            return null;
        }
        /// <summary>
        /// With ordering on, returns the index of the first button whose type compares greater, or
        /// of the first status section, so buttons stay ahead of sections. For example, in a list
        /// holding buttons of types A and C and then a section, with A &lt; B &lt; C, inserting B
        /// returns 1. Without ordering, or if no such item is found, it returns Count, which AddAt
        /// treats as an append.
        /// </summary>
        private int GetButtonItemPos(BarButtonType buttonType) {
            if(KeepRegularBarItemsOrder) {
                for(int i = 0; i < base.Count; i++) {
                    if((base.List[i] is BarButtonItem) && ((base.List[i] as BarButtonItem).ButtonType > buttonType))
                        return i;
                    if(base.List[i] is BarStatusSection)
                        return i;
                }
            }
            return base.Count;
        }

        /// <summary>
        /// Only other status sections are compared. A new section goes before the first section of
        /// a greater type, or at the end.
        /// </summary>
        private int GetStatusSectionPos(BarStatusSectionType sectionType) {
            if(KeepRegularBarItemsOrder) {
                for(int i = 0; i < base.Count; i++) {
                    if((base.List[i] is BarStatusSection) && ((base.List[i] as BarStatusSection).StatusSectionType > sectionType))
                        return i;
                }
            }
            return base.Count;
        }
        #endregion
    }
}
