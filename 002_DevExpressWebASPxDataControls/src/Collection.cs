/*
 * A CollectionBase of CollectionItem objects that checks each item's type on insert, links and
 * unlinks items through SetCollection, and stores itself in ASP.NET view state through
 * IStateManager. Change notification goes through Changed, which calls OnChanged only while no
 * update is open. A lock count makes BeginUpdate nest; EndUpdate closes one level and then
 * notifies, and CancelUpdate closes one level silently. Every BeginUpdate needs a matching
 * EndUpdate or CancelUpdate, or OnChanged stays suppressed for good. Once TrackViewState has run,
 * items inserted later start tracking too, so their changes reach SaveViewState.
 */
using System;
using System.Security.Permissions;
using System.Collections;
using System.Web.UI;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
    public class Collection : CollectionBase, IStateManager {
        /// <summary>
        /// Set by TrackViewState and never cleared here. OnInsertComplete reads it so that
        /// late-added items also track view state.
        /// </summary>
        private bool marked;
        /// <summary>
        /// Nesting depth of open updates. Changed does nothing while it is above zero.
        /// </summary>
        private int lockCount = 0;
        private object owner;

        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Owner { get { return owner; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool Locked { get { return lockCount > 0; } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected bool Marked { get { return marked; }  set { marked = value; } }

        public Collection() {}
        public Collection(object owner) {
            this.owner = owner;
        }

        protected internal void BeginUpdate() { 
            lockCount++; 
        }
        protected internal void CancelUpdate() { 
            lockCount--; 
        }
        /// <summary>
        /// Notifies only when this call brings the count to zero. For example, after two
        /// BeginUpdate calls the first EndUpdate leaves the count at 1 and raises nothing.
        /// </summary>
        protected internal void EndUpdate() {
            CancelUpdate();
            Changed();
        }
        /// <summary>
        /// Clones each source item by its runtime type, which needs a parameterless constructor,
        /// then copies its state with Assign. A null source just clears the collection. One
        /// notification is raised at the end.
        /// </summary>
        public virtual void Assign(Collection source) { 
            BeginUpdate(); 
    		try { 
                base.Clear();
                if(source != null) {
                    for(int i = 0; i < source.Count; i++) {
                        CollectionItem item = (CollectionItem)Activator.CreateInstance(source.GetItem(i).GetType());
                        item.Assign(source.GetItem(i));
                        this.Add(item); 
                    }
                }
			}
			finally { 
                EndUpdate(); 
			}
        }
        public void Add(CollectionItem item) { 
            base.List.Add(item); 
        }
        public void AddAt(int index, CollectionItem item) {
            // An index that is negative or not below Count appends the item instead of throwing.
            if(index >= 0 && index < List.Count)
                base.List.Insert(index, item);
            else
                base.List.Add(item);
        }
        public CollectionItem GetItem(int index) { 
            return (CollectionItem)base.List[index]; 
        }
        /// <summary>
        /// An item that is not in the collection is ignored.
        /// </summary>
        public void Remove(CollectionItem item) {
            int index = IndexOf(item);
            if(index >= 0)
                base.RemoveAt(index);
        }
        protected override void OnInsert(int index, object value) {
            // Accepts the exact item type or any subclass of it and throws HttpException
            // otherwise. Subclasses narrow the accepted type through GetItemType.
            if(value.GetType() != GetItemType() && !value.GetType().IsSubclassOf(GetItemType()))
                throw new System.Web.HttpException("The type of the object being added to the collection does not match the type of the collection's items.");
        }
        protected override void OnInsertComplete(int index, object value) {
            // Starts view state tracking on an item added after tracking began, so its later
            // changes are saved.
            if (this.marked)
                ((IStateManager)value).TrackViewState();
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
            // Detaches every item before the list is emptied, matching what OnRemove does for a
            // single item.
            for (int i = 0; i < List.Count; i++)
                (List[i] as CollectionItem).SetCollection(null);
        }
        protected override void OnClearComplete() {
            Changed();
        }
        public void CopyTo(Array array, int index) {
            IEnumerator enumerator = GetEnumerator();
            while (enumerator.MoveNext()) {
                array.SetValue(enumerator.Current, index++);
            }
        }
        public void AddRange(CollectionItem[] items) {
            // Wrapping the adds in an update raises one notification instead of one per item.
            BeginUpdate();
            try {
                foreach(CollectionItem item in items)
                    this.Add(item);
            }
            finally {
                EndUpdate();
            }
        }
        public int IndexOf(CollectionItem item) { 
            return base.List.IndexOf(item); 
        }
        public virtual Type GetItemType() {
            return typeof(CollectionItem);
        }
        /// <summary>
        /// Sorts InnerList directly, which bypasses the insert and remove hooks and raises no
        /// change notification.
        /// </summary>
        public void Sort(System.Collections.IComparer comparer){
            this.InnerList.Sort(comparer);
        }
        protected virtual bool NeedSaveCollectionItemType() {
            return false;
        }
        protected virtual void OnChanged() {}
        private void Changed() {
            if (!Locked)
                OnChanged();
        }
        protected virtual bool IsTrackingViewState { 
            get { return marked; } 
        }
        /// <summary>
        /// A null state leaves the collection untouched. Clearing through List runs OnClear, so old
        /// items are detached. Each new item is added before its state is loaded, so it is linked
        /// and tracking when the load happens.
        /// </summary>
        protected virtual void LoadViewState(object savedState) {
            if (savedState != null) {
                BeginUpdate();
                try {
                    Object[] savedArray = (Object[])savedState;
                base.List.Clear();
                    if(this.NeedSaveCollectionItemType()) {
                        for (int i = 0; i < savedArray.Length; i += 2) {
                            // Entries come in pairs of a full type name and an item state.
                            // Type.GetType resolves a name without an assembly only from the
                            // calling assembly or mscorlib.
                            Type type = Type.GetType((string)savedArray[i]);
                            object item = Activator.CreateInstance(type);
                            this.Add((CollectionItem)item);
                            if (savedArray[i + 1] != null)
                                ((IStateManager)item).LoadViewState(savedArray[i + 1]);
                        }
                    }
                    else {
                        // Without stored type names every entry is a single item state, and the
                        // item is created as GetItemType.
                        for (int i = 0; i < savedArray.Length; i++) {
                            object item = Activator.CreateInstance(this.GetItemType());
                            this.Add((CollectionItem)item);
                            if (savedArray[i] != null)
                                ((IStateManager)item).LoadViewState(savedArray[i]);
                        }
                    }
                }
                finally {
                    EndUpdate();
                }
            }
        }
        protected virtual object SaveViewState() {
            if(this.NeedSaveCollectionItemType()) {
                // The array is twice the item count, with the type name at 2*i and the item's
                // state at 2*i+1. For example, three items give six slots.
                int count = 2 * List.Count;
                Object[] state = new object[count];
                for(int i = 0; i < List.Count; i++) {
                state[2 * i] = List[i].GetType().FullName;
                state[2 * i + 1] = ((IStateManager)List[i]).SaveViewState();
                }
                return state;
            }
            else {
                int count = List.Count;
                Object[] state = new object[count];
                for (int i = 0; i < List.Count; i++)
                    state[i] = ((IStateManager)List[i]).SaveViewState();
                return state;
            }
        }
        /// <summary>
        /// Marks the collection and starts tracking on every current item. Items added afterwards
        /// start in OnInsertComplete.
        /// </summary>
        protected virtual void TrackViewState() {
            marked = true;
            for (int i = 0; i < List.Count; i++) {
                ((IStateManager)List[i]).TrackViewState();
            }
        }

        /// <summary>
        /// The explicit interface members forward to the protected virtual ones so subclasses can
        /// override the view state behavior.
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
    }  
}
