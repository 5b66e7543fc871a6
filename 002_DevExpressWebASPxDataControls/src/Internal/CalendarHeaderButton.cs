/*
 * Renders one clickable header cell as a td whose onclick runs ProcName. The cell shows either an
 * image or plain text. The owner sets the id, image, text and handler through the properties
 * before rendering.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls.Internal {
    public class CalendarHeaderButton: CalendarElement {
		public string ElementID {
			get { return fElementID; }
			set { fElementID = value; }
		}
		public string ImageUrl { 
			get { return fImageUrl; } 
			set { fImageUrl = value; } 
		}
		public string ProcName { 
			get { return fProcName; } 
			set { fProcName = value; } 
		}
		public string Text {
			get { return fText; }
			set { fText = value; }
		}
		public bool ShowImage { 
			get { return fShowImage; } 
			set { fShowImage = value; } 
		}
		private string fElementID = "";
		private string fImageUrl;
		private string fProcName = "";
		private string fText = "";
		private bool fShowImage = false;
		public CalendarHeaderButton(ASPxDateEditBase owner)
			: base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ElementID);
			writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, ""); 
			ElementStyle.AddFontAttributesToRender(writer, this);
			ElementStyle.AddTableItemStyleAttributesToRender(writer, this);
			// When an image is shown, Text moves into the title attribute as a tooltip, so it is
			// still available even though it is not drawn.
			if(ShowImage)
				writer.AddAttribute(HtmlTextWriterAttribute.Title, Text);
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, ProcName);
			writer.AddStyleAttribute("padding", "3px");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			// ShowImage picks between an img tag pointing at ImageUrl and writing Text directly as
			// the cell content.
			if(ShowImage) {
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute("src", ImageUrl);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			else
				writer.Write(Text);
			writer.RenderEndTag();
		}
    }
}
