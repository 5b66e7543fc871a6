#region Using

using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	[ControlBuilder(typeof(EditorListItemBuilder))]
	public class EditorListItem: CollectionItem {
		private bool synchronizeValue = true;

		public EditorListItem() {
		}
		public EditorListItem(string text, object value) {
			Text = text;
			Value = value;
		}
		public EditorListItem(string text, object value, string imageUrl) {
			Text = text;
			Value = value;
			ImageUrl = imageUrl;
		}
		[EditorAttribute(typeof(ImageUrlEditor), typeof(UITypeEditor)),
#if !SL
 DefaultValue(""),
 Description("Gets or sets the URL pointing to the image displayed within the list item."),
 NotifyParentProperty(true)
#endif
]
		public string ImageUrl {
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value); }
		}
		[
#if !SL
Description("Gets or sets the list item text."),
DefaultValue(""),
NotifyParentProperty(true)
#endif
]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set {
				SetStringProperty("Text", "", value);
				if(synchronizeValue)
					SetValue(value);
			}
		}
#if SL
	[DefaultValue(null)]
#else
		[
  Editor(typeof(UIObjectEditor), typeof(UITypeEditor)),
  Description("Gets or sets a value associated with the list item."),
  DefaultValue(null),
  NotifyParentProperty(true),
  TypeConverter(typeof(Internal.ObjectConverter))
]
#endif
		public object Value {
			get { return ViewState["Value"]; }
			set {
				SetValue(value);
				synchronizeValue = false;
			}
		}
		[
#if !SL
DefaultValue(""),
Browsable(false)
#endif
]
		public string ValueString {
			get { return ""; }
			set {
				Internal.ObjectConverter converter = new Internal.ObjectConverter();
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
			if(Text != "")
				return Text;
			return GetType().Name;
		}
		void SetValue(object value) {
			ViewState["Value"] = value;
		}
	}
}
