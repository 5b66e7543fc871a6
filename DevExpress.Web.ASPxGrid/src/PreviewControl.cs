/*
 * Renders a plain div holding view-state text, with the control's CSS class, a default cursor and
 * its inline style entries.
 */
namespace DevExpress.Web.ASPxGrid
{
	using System;
	using System.Web;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ToolboxItem(false)]
	internal class PreviewControl : WebControl
	{
		/// <summary>
		/// Kept in ViewState under the key Text, with an empty string as its default.
		/// </summary>
		public string Text
		{
			get { return Utils.GetStringProperty(ViewState, "Text", ""); }
			set { Utils.SetStringProperty(ViewState, "Text", "", value); }
		}

		/// <summary>
		/// All attributes are queued before RenderBeginTag because the writer applies pending
		/// attributes to the next tag it opens. Text is written as-is.
		/// </summary>
		protected override void Render(HtmlTextWriter writer)
		{
			if(CssClass != String.Empty) 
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
