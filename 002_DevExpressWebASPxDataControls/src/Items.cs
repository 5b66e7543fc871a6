/*
 * Defines a list item that holds text, a value and an image URL, and a typed collection of such
 * items that tells its owning list editor properties when it changes. Until a value is assigned
 * explicitly, setting the text also sets the value, so an item built from text alone gets a value
 * equal to its text. The collection's lookups scan in index order and return the first match or
 * -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DevExpress.Web.ASPxDataControls {
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ControlBuilder(typeof(EditorListItemBuilder))]
	public class EditorListItem : CollectionItem {
		/// <summary>
		/// While true, the Text setter copies the text into Value. The Value setter clears it, so
		/// later text changes never overwrite an explicit value.
		/// </summary>
		bool synchronizeValue = true;

		public EditorListItem() { }

		public EditorListItem(string text, object value) {
			Text = text;
			Value = value;
		}

		public EditorListItem(string text, object value, string imageUrl) {
			Text = text;
			Value = value;
			ImageUrl = imageUrl;
		}

		[DefaultValue(""), NotifyParentProperty(true), EditorAttribute(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DescriptionAttribute("Gets or sets the URL pointing to the image displayed within the list item.")]
		public string ImageUrl { 
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value); }
		}
		[DefaultValue(""), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the list item text.")]
		public string Text { 
			get { return GetStringProperty("Text", ""); }
			set {
				SetStringProperty("Text", "", value);
				// E.g. a new item with Text = "A" has Value "A"; after Value = 5 and then Text =
				// "B", Value stays 5.
				if(synchronizeValue)
					SetValue(value);
			}
		}
		[DefaultValue(null), NotifyParentProperty(true), TypeConverter(typeof(ObjectConverter)),
		EditorAttribute(typeof(UIObjectEditor), typeof(UITypeEditor)), 
		DescriptionAttribute("Gets or sets a value associated with the list item.")]
		public object Value {
			get { return GetObjectProperty("Value", null); }
			set {
				SetValue(value);
				synchronizeValue = false;
			}
		}
		[DefaultValue(""), Browsable(false)]
		public string ValueString {
			// The getter always returns an empty string. The setter converts the string with
			// ObjectConverter and assigns through Value, so it also ends text syncing.
			get { return ""; }
			set {
				ObjectConverter converter = new ObjectConverter();
				Value = converter.ConvertFrom(value); 
			}
		}
		public override void Assign(CollectionItem source) {
			if(source is EditorListItem) {
				ImageUrl = (source as EditorListItem).ImageUrl;
				Value = (source as EditorListItem).Value;
				Text = (source as EditorListItem).Text;
			}
			base.Assign(source);
		}
		public override string ToString() {
			// An item with empty text shows its runtime type name, e.g. "EditorListItem".
			return Text != "" ? Text : GetType().Name;
		}
		void SetValue(object value) {
			// Stores the value without touching the sync flag, unlike the Value setter.
			SetObjectProperty("Value", null, value);
		}
	}
	[ParseChildren(false)]
	public class EditorListItemCollection : Collection {
		public EditorListItemCollection() : base() { }
		public EditorListItemCollection(object owner) : base(owner) { }
		[DescriptionAttribute("Gets the list item at the specified location.")]
		public EditorListItem this[int index] {
			get { return (EditorListItem)List[index]; }
		}
		public void Add(string text) {
			Add(new EditorListItem(text, text));
		}
		public void Add(string text, object value) {
			Add(new EditorListItem(text, value));
		}
		public void Add(string text, object value, string imageUrl) {
			Add(new EditorListItem(text, value, imageUrl));
		}
		/// <summary>
		/// Each element becomes an item whose text and value are both its ToString result.
		/// </summary>
		public void AddRange(System.Collections.ICollection collection) {
			foreach(object item in collection)
				Add(item.ToString());
		}
		public int IndexOfText(string text) {
			for(int i = 0; i < Count; i++) {
				if(this[i].Text == text)
					return i;
			}
			return -1;
		}
		public int IndexOfValue(object value) {
			for(int i = 0; i < Count; i++) {
				// object.Equals lets a null argument match an item whose value is null, and
				// compares boxed values by value, though a boxed int 5 does not match a boxed long
				// 5.
				if(object.Equals(this[i].Value, value))
					return i;
			}
			return -1;
		}
		public override Type GetItemType() {
			return typeof(EditorListItem);
		}

		/// <summary>
		/// Only an owner of type ListEditPropertiesBase is told to rebuild; any other owner, or
		/// none, is ignored.
		/// </summary>
		protected override void OnChanged() {
			ListEditPropertiesBase listProperties = Owner as ListEditPropertiesBase;
			if(listProperties != null)
				listProperties.ControlsHierarchChanged();
		}
	}

}
