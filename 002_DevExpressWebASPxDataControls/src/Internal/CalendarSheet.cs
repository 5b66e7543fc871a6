/*
 * Renders the outer calendar table with the id Owner.RenderID + "Calendar", no border, padding or
 * spacing, and a default cursor, then writes its contents inside it.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class CalendarSheet : CalendarElement {
		public CalendarSheet(ASPxDateEditBase owner)
			: base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			ElementStyle.AddAttributesToRender(writer, this);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "Calendar");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddStyleAttribute("cursor", "default");
			// Height and Width are written only when they are set, so an empty unit lets the table
			// size itself.
			if(!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}
}
