/*
 * Provides a typed list of CollectionItem objects that takes part in ASP.NET view state, plus a
 * bar-item subclass that keeps its items in step with boolean option sets. Collection checks item
 * types on insert, links each item back through SetCollection, and calls OnChanged after every
 * change unless a BeginUpdate lock is held. EndUpdate releases the lock and sends one notification
 * for a whole batch. Saved state is an array of item states, optionally interleaved with type
 * names so mixed item types can be recreated. BarItemCollectionBase adds or removes button and
 * status-section items to match BarButtons and BarStatusSections flags, and can rebuild those
 * flags from the items present.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class Collection: CollectionBase, IStateManager {
		/// <summary>
		/// Set by TrackViewState; items inserted afterwards start tracking at once.
		/// </summary>
		bool marked = false;
		object owner = null;
		/// <summary>
		/// Nesting counter for BeginUpdate; change notifications are suppressed while it is above
		/// zero.
		/// </summary>
		int lockCount = 0;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public object Owner {
			get { return owner; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected bool Locked {
			get { return lockCount > 0; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected bool Marked {
			get { return marked; }
			set { marked = value; }
		}

		public Collection() {
		}
		public Collection(object owner) {
			this.owner = owner;
		}
		protected void BeginUpdate() {
			lockCount++;
		}
		/// <summary>
		/// Releases one lock level without sending a notification.
		/// </summary>
		protected void CancelUpdate() {
			lockCount--;
		}
		/// <summary>
		/// Notifies only when the outermost lock is released: after two BeginUpdate calls, one
		/// EndUpdate leaves the count at 1 and OnChanged is not called.
		/// </summary>
		protected void EndUpdate() {
			CancelUpdate();
			Changed();
		}
		public virtual void Assign(Collection source) {
			BeginUpdate();
			try {
				base.Clear();
				if(source != null) {
					for(int i = 0; i < source.Count; i++) {
						// Each source item is cloned by creating its runtime type, which needs a
						// parameterless constructor, and copying through item.Assign. A null
						// source leaves the collection empty.
						CollectionItem item = (CollectionItem)Activator.CreateInstance(source.GetItem(i).GetType());
						item.Assign(source.GetItem(i));
						Add(item);
					}
				}
			}
			finally {
				EndUpdate();
			}
		}
		public void Add(CollectionItem item) {
			List.Add(item);
		}
		public void AddAt(int index, CollectionItem item) {
			// Any index outside 0..Count-1, including Count or a negative value, appends instead
			// of inserting.
			if(index >= 0 && index < Count) {
				List.Insert(index, item);
			}
			else {
				List.Add(item);
			}
		}
		public CollectionItem GetItem(int index) {
			return (CollectionItem)List[index];
		}
		public void Remove(CollectionItem item) {
			int index = IndexOf(item);
			// Removing an item that is not in the list does nothing.
			if(index >= 0) {
				RemoveAt(index);
			}
		}
		protected override void OnInsert(int index, object value) {
			// Accepts the item type or any subclass; other types throw HttpException before the
			// list changes.
			if(value.GetType() != GetItemType() && !value.GetType().IsSubclassOf(GetItemType()))
				throw new HttpException("The type of the object being added to the collection does not match the type of the collection's items.");
		}
		protected override void OnInsertComplete(int index, object value) {
			// Items added after tracking starts also track, so their later changes are saved.
			if(marked) (value as IStateManager).TrackViewState();
			(value as CollectionItem).SetCollection(this);
			Changed();
		}
		protected override void OnRemove(int index, object value) {
			(value as CollectionItem).SetCollection(null);
		}
		protected override void OnRemoveComplete(int index, object value) {
			Changed();
		}
		protected override void OnClear() {
			// Detaches every item before the list is emptied.
			for(int i = 0; i < Count; i++) {
				(List[i] as CollectionItem).SetCollection(null);
			}
		}
		protected override void OnClearComplete() {
			Changed();
		}
		/// <summary>
		/// Copies in enumeration order from index; the array must have room for Count elements.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator enumerator = GetEnumerator();
			while(enumerator.MoveNext()) {
				array.SetValue(enumerator.Current, index++);
			}
		}
		public void AddRange(CollectionItem[] items) {
			// The lock turns many Add calls into one change notification.
			BeginUpdate();
			try {
				foreach(CollectionItem item in items) {
					Add(item);
				}
			}
			finally {
				EndUpdate();
			}
		}
		public int IndexOf(CollectionItem item) {
			return List.IndexOf(item);
		}
		public virtual System.Type GetItemType() {
			return typeof(CollectionItem);
		}
		public void Sort(IComparer comparer) {
			// Sorting through InnerList skips the insert and remove hooks and sends no change
			// notification.
			InnerList.Sort(comparer);
		}
		/// <summary>
		/// When true, saved state stores each item's type name before its state.
		/// </summary>
		protected virtual bool NeedSaveCollectionItemType() {
			return false;
		}
		protected virtual void OnChanged() {
		}
		private void Changed() {
			if(!Locked) {
				OnChanged();
			}
		}

		#region IStateManager members.
		protected virtual bool IsTrackingViewState {
			get { return marked; }
		}
		protected virtual void LoadViewState(object savedState) {
			if(savedState != null) {
				BeginUpdate();
				try {
					// The list is replaced wholesale, and each item is added before its state is
					// loaded. With type names, states holds pairs: four entries give two items.
					// Type.GetType on a FullName without an assembly name only searches the
					// calling assembly and the core library.
					object[] states = (object[])savedState;
					List.Clear();
					if(NeedSaveCollectionItemType()) {
						for(int i = 0; i < states.Length; i += 2) {
							Type objType = System.Type.GetType((string)states[i]);
							object item = Activator.CreateInstance(objType);
							Add((CollectionItem)item);
							// A null state leaves the new item at its defaults.
							if(states[i + 1] != null) 
								((IStateManager)item).LoadViewState(states[i + 1]);
						}
					}
					else {
						for(int i = 0; i < states.Length; i++) {
							object item = Activator.CreateInstance(GetItemType());
							Add((CollectionItem)item);
							if(states[i] != null)
								((IStateManager)item).LoadViewState(states[i]);
						}
					}
				}
				finally {
					EndUpdate();
				}
			}
		}
		/// <summary>
		/// Every item is saved. With type names, three items give six entries: [type0, state0,
		/// type1, state1, type2, state2].
		/// </summary>
		protected virtual object SaveViewState() {
			if(NeedSaveCollectionItemType()) {
				object[] states = new object[Count * 2];
				for(int i = 0; i < Count; i++) {
					states[2 * i] = List[i].GetType().FullName;
					states[2 * i + 1] = ((IStateManager)List[i]).SaveViewState();
				}
				return states;
			}
			else {
				object[] states = new object[Count];
				for(int i = 0; i < Count; i++) {
					states[i] = ((IStateManager)List[i]).SaveViewState();
				}
				return states;
			}
		}
		/// <summary>
		/// Marks the collection and passes tracking on to every current item.
		/// </summary>
		protected virtual void TrackViewState() {
			marked = true;
			for(int i = 0; i < Count; i++) {
				((IStateManager)List[i]).TrackViewState();
			}
		}
		/// <summary>
		/// The explicit interface members forward to the protected virtuals so subclasses can
		/// override them.
		/// </summary>
		bool IStateManager.IsTrackingViewState {
			get { return IsTrackingViewState; }
		}
		void IStateManager.LoadViewState(object savedState) {
			LoadViewState(savedState);
		}
		object IStateManager.SaveViewState() {
			return SaveViewState();
		}
		void IStateManager.TrackViewState() {
			TrackViewState();
		}
		#endregion
	}
	public class BarItemCollectionBase: Collection {
		/// <summary>
		/// When true, new items are inserted at positions based on their type order instead of
		/// being appended.
		/// </summary>
		bool keepRegularBarItemsOrder = false;

		/// <summary>
		/// Option mirrors with no owner; the synchronize methods fill them and compare against
		/// them.
		/// </summary>
		BarButtons buttons = new BarButtons(null);
		protected BarButtons Buttons {
			get { return buttons; }
		}
		BarStatusSections statusSections = new BarStatusSections(null);
		protected BarStatusSections StatusSections {
			get { return statusSections; }
		}
		protected bool KeepRegularBarItemsOrder {
			get { return keepRegularBarItemsOrder; }
			set { keepRegularBarItemsOrder = value; }
		}
		protected internal virtual System.Web.UI.Control OwnerControl {
			get { return Owner as System.Web.UI.Control; }
		}

		public BarItemCollectionBase() {
		}
		public BarItemCollectionBase(object owner): base(owner) {
		}
		public override void Assign(Collection source) {
			BarItemCollectionBase barItemCollection = source as BarItemCollectionBase;
			if(barItemCollection != null) {
				BeginUpdate();
				try {
					base.Clear();
					for(int sourceItemIndex = 0; sourceItemIndex < barItemCollection.Count; sourceItemIndex++) {
						CollectionItem item = null;
						// Items are recreated through the DataNavigatorManager factories by button
						// or section type, then copied. Source items that are neither buttons nor
						// status sections are dropped.
						if(barItemCollection.GetItem(sourceItemIndex) is BarButtonItem) {
							item = DataNavigatorManager.CreateNavigatorBarButton((barItemCollection.GetItem(sourceItemIndex) as BarButtonItem).ButtonType);
						}
						if(barItemCollection.GetItem(sourceItemIndex) is BarStatusSection) {
							item = DataNavigatorManager.CreateStatusBarSection((barItemCollection.GetItem(sourceItemIndex) as BarStatusSection).StatusSectionType);
						}
						if(item != null) {
							item.Assign(source.GetItem(sourceItemIndex));
							Add(item);
						}
					}
				}
				finally {
					EndUpdate();
				}
			}
			else {
				// Other collection types fall back to the generic clone by runtime type.
				base.Assign(source);
			}
		}
		/// <summary>
		/// Returns the first item with a matching Name, or null when none matches.
		/// </summary>
		public BarItem GetItemByName(string itemName) {
			for(int i = 0; i < Count; i++) {
				if((List[i] as BarItem).Name == itemName) {
					return (List[i] as BarItem);
				}
			}
			return null;
		}
		public override Type GetItemType() {
			return typeof(BarItem);
		}
		/// <summary>
		/// Type names are saved because the list mixes button and status-section subclasses.
		/// </summary>
		protected override bool NeedSaveCollectionItemType() {
			return true;
		}

		protected void SynchronizeBarButtons(BarButtons buttons) {
			BeginUpdate();
			try {
				// Copies the flags, then adds or removes one item per button type. The release
				// uses CancelUpdate, so the sync itself sends no change notification. Without
				// ordering, missing buttons are appended in this call order.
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
		protected void SynchronizeStatusSections(BarStatusSections statusSections) {
			BeginUpdate();
			try {
				// Same pattern as SynchronizeBarButtons, applied to status sections and again
				// finished without a notification.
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
		/// The reverse direction: each flag becomes true exactly when a matching item is present.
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
				// A button is added only when none of that type exists, so an existing instance
				// and its settings are kept.
				if(FindButtonItem(buttonType) == null) {
					AddAt(GetButtonItemPos(buttonType), DataNavigatorManager.CreateNavigatorBarButton(buttonType));
				}
			}
			else {
				// Removes every item of the type, duplicates included, searching again after each
				// removal.
				while(true) {
					BarButtonItem buttonItem = FindButtonItem(buttonType);
					if(buttonItem == null) {
						break;
					}
					Remove(buttonItem);
				};
			}
		}
		protected void SynchronizeStatusSection(BarStatusSectionType statusSectionType, bool exists) {
			if(exists) {
				if(FindStatusSection(statusSectionType) == null) {
					AddAt(GetStatusSectionPos(statusSectionType), DataNavigatorManager.CreateStatusBarSection(statusSectionType));
				}
			}
			else {
				while(true) {
					BarStatusSection statusSection = FindStatusSection(statusSectionType);
					if(statusSection == null) {
						break;
					}
					Remove(statusSection);
				};
			}
		}
		private BarButtonItem FindButtonItem(BarButtonType buttonType) {
			for(int itemIndex = 0; itemIndex < Count; itemIndex++) {
				if(List[itemIndex] is BarButtonItem &&
					(List[itemIndex] as BarButtonItem).ButtonType == buttonType) {
					return List[itemIndex] as BarButtonItem;
				}
			}
			return null;
		}
		private BarStatusSection FindStatusSection(BarStatusSectionType statusSectionType) {
			for(int itemIndex = 0; itemIndex < Count; itemIndex++) {
				if(List[itemIndex] is BarStatusSection &&
					(List[itemIndex] as BarStatusSection).StatusSectionType == statusSectionType) {
					return List[itemIndex] as BarStatusSection;
				}
			}
			return null;
		}
		/// <summary>
		/// With ordering kept, inserts before the first button with a greater type value or before
		/// the first status section, whichever comes first. For [A, C, S] with A &lt; B &lt; C and
		/// S a section, adding B gives index 1. Otherwise it appends.
		/// </summary>
		private int GetButtonItemPos(BarButtonType buttonType) {
			if(KeepRegularBarItemsOrder) {
				for(int itemIndex = 0; itemIndex < Count; itemIndex++) {
					if(List[itemIndex] is BarButtonItem && 
						(List[itemIndex] as BarButtonItem).ButtonType > buttonType)  {
						return itemIndex;
					}
					if(List[itemIndex] is BarStatusSection)  {
						return itemIndex;
					}
				}
			}
			return Count;
		}
		/// <summary>
		/// Sections go before the first section with a greater type value; buttons never stop the
		/// scan, and with no greater section the result is Count.
		/// </summary>
		private int GetStatusSectionPos(BarStatusSectionType sectionType) {
			if(KeepRegularBarItemsOrder) {
				for(int itemIndex = 0; itemIndex < Count; itemIndex++) {
					if(List[itemIndex] is BarStatusSection && 
						(List[itemIndex] as BarStatusSection).StatusSectionType > sectionType)  {
						return itemIndex;
					}
				}
			}
			return Count;
		}
	}
}
