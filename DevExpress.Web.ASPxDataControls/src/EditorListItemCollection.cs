/*
 * Keeps the items of a list editor and builds them from text, value and image URL. Lookups scan
 * linearly and return the first match or -1. On a change, the owner is told its control hierarchy
 * changed, but only when the owner is a ListEditPropertiesBase.
 */
#region Using

using System.Collections;
using System.Web.UI;
using System.ComponentModel;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	[ParseChildren(false)]
	public class EditorListItemCollection: Collection {
		public EditorListItemCollection() { }
		public EditorListItemCollection(object owner) : base(owner) { }
		[Description("Gets the list item at the specified location.")]
		public new EditorListItem this[int index] { get { return (EditorListItem)List[index]; } }
		public void Add(string text) {
			// Text doubles as the value, so Add("Red") yields an item whose Text and Value are
			// both "Red".
			Add(new EditorListItem(text, text));
		}
		public void Add(string text, object value) {
			Add(new EditorListItem(text, value));
		}
		public void Add(string text, object value, string imageUrl) {
			Add(new EditorListItem(text, value, imageUrl));
		}
		public void AddRange(ICollection collection) {
			foreach(object obj in collection) {
				Add(obj.ToString());
			}
		}
		public int IndexOfText(string text) {
			for(int i = 0; i < Count; i++)
				if(this[i].Text == text) return i;
			return -1;
		}
		public int IndexOfValue(object value) {
			for(int i = 0; i < Count; i++)
				if(object.Equals(this[i].Value, value)) return i;
			return -1;
		}
		public override System.Type GetItemType() {
			return typeof(EditorListItem);
		}
		protected override void OnChanged() {
			ListEditPropertiesBase Properties = this.Owner as ListEditPropertiesBase;
			if(Properties != null)
				Properties.ControlsHierarchChanged();
		}
	}
}
