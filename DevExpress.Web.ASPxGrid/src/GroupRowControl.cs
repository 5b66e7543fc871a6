/*
 * Renders a group row caption as a single div carrying the CSS class if set, a default cursor and
 * each inline style entry, with Text written inside as is.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Resources;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxGrid {
	[ToolboxItem(false)]
	internal class GroupRowControl : WebControl {
		/// <summary>
		/// Stored in ViewState under "Text" with an empty-string default, so the caption is kept
		/// across postbacks.
		/// </summary>
		public string Text {
			get { return Utils.GetStringProperty(ViewState, "Text", ""); }
			set { Utils.SetStringProperty(ViewState, "Text", "", value); }
		}
		protected override void Render(HtmlTextWriter writer) {
			if(CssClass != string.Empty) {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			}
			writer.AddStyleAttribute("cursor", "default");
			foreach(string key in Style.Keys) {
				writer.AddStyleAttribute(key, Style[key]);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(Text);
			writer.RenderEndTag();
		}
	}
}
