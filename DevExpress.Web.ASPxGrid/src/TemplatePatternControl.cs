using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGrid {
	// Holds a template instantiated once in its cell, as a child of the grid, and renders it
	// hidden under the id "<patternID>Pattern": the client script copies it into each cell it renders.
	public class TemplatePatternControl : Control, INamingContainer {
		string patternID;
		TableCell container;
		public TemplatePatternControl(string patternID, TableCell container, ITemplate template) {
			this.patternID = patternID;
			this.container = container;
			template.InstantiateIn(container);
			Controls.Add(container);
		}
		protected override void Render(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, patternID + "Pattern");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			container.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
