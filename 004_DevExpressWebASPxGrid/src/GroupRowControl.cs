/*
 * Renders one div with an optional CSS class, a default cursor and the control's style entries,
 * holding Text kept in view state so it survives postbacks.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
namespace DevExpress.Web.ASPxGrid {
	internal class GroupRowControl : WebControl {
		internal string Text {
			get {
				object v = ViewState["Text"];
				// A Text that was never set reads as an empty string, so Render writes an empty
				// div.
				if(v == null) return "";
				return (string)v;
			}
			set {
				ViewState["Text"] = value;
			}
		}
		protected override void Render(HtmlTextWriter writer) {
			if (CssClass != string.Empty)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			writer.AddStyleAttribute("cursor", "default");
			foreach(string key in Style.Keys) 
				writer.AddStyleAttribute(key, Style[key]);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(Text);
			writer.RenderEndTag();
		}

	}
}
