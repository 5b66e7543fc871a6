/*
 * Builds editor buttons and their collection: it copies button settings between instances and
 * tells the owning button-edit properties when the collection changes.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Resources;

namespace DevExpress.Web.ASPxDataControls {
	public partial class EditorButton : CollectionItem {
		public EditorButton() { }
		public EditorButton(string text, string imageUrl) {
			Text = text;
			ImageUrl = imageUrl;
		}
		#region Overrides
		/// <summary>
		/// Fields are copied only from an EditorButton source, but base.Assign runs for any source.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is EditorButton) {
				Text = (source as EditorButton).Text;
				ToolTip = (source as EditorButton).ToolTip;
				ImageUrl = (source as EditorButton).ImageUrl;
				ImageHotTrackUrl = (source as EditorButton).ImageHotTrackUrl;
				ImagePressedUrl = (source as EditorButton).ImagePressedUrl;
				Visible = (source as EditorButton).Visible;
				Width = (source as EditorButton).Width;
			}
			base.Assign(source);
		}
		/// <summary>
		/// Example: a button with empty Text shows its type name, "EditorButton" for this class.
		/// </summary>
		public override string ToString() {
			return (Text != "") ? Text : GetType().Name;
		}
		#endregion
	}
	public partial class EditorButtonCollection : Collection {
		#region Standard Initialization
		public EditorButtonCollection() { }
		public EditorButtonCollection(object owner) : base(owner) { }
		#endregion
		#region Overrides
		public void Add(string text, string imageUrl) {
			Add(new EditorButton(text, imageUrl));
		}
		public override Type GetItemType() {
			return typeof(EditorButton);
		}
		/// <summary>
		/// Only a ButtonEditProperties owner is notified; any other owner, or none, makes a change
		/// a no-op here.
		/// </summary>
		protected override void OnChanged() {
			ButtonEditProperties editorProperties = Owner as ButtonEditProperties;
			if(editorProperties != null)
				editorProperties.ControlsHierarchChanged();
		}
		#endregion
	}
}
