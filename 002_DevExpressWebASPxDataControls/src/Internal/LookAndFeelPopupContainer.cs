/*
 * Renders a popup as an absolutely positioned div at z-index 10000 that starts hidden and wraps a
 * span holding the child controls. Its look comes from the owning popup's GetPopupStyle. Width and
 * height are written only when they are positive.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelPopupContainer : LookAndFeelControl {
		private LookAndFeelPopup popup = null;
		private string onMouseDown = "";
		private string onMouseUp = "";
		public string OnMouseDown { get { return onMouseDown;} set { onMouseDown = value;}}
		public string OnMouseUp { get { return onMouseUp;} set { onMouseUp = value;}}
		public LookAndFeelPopupContainer(ASPxWebControl owner, LookAndFeelPopup popup): base(owner) { this.popup = popup;}
		/// <summary>
		/// A width of exactly 0 yields Unit.Empty; any other width, including an empty one, goes to
		/// the popup style's GetClientWidth.
		/// </summary>
		public Unit GetClientWidth() {
			if (!Width.IsEmpty) 
				if (Width.Value == 0) 
					return Unit.Empty;
			return GetRenderStyle().GetClientWidth(Width);
		}
		/// <summary>
		/// Same rule as GetClientWidth, applied to Height.
		/// </summary>
		public Unit GetClientHeight() { 
			if (!Height.IsEmpty) 
				if (Height.Value == 0)
					return Unit.Empty;
			return GetRenderStyle().GetClientHeight(Height);
		}
		protected LookAndFeelStyle GetRenderStyle() { return popup.GetPopupStyle();	}
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			// When the style has no back colour, the Window system colour, encoded for the current
			// Browser, is used as the background.
			if (GetRenderStyle().BackColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(Utils.EncodeColor(Browser, KnownColor.Window)));
			if (!Width.IsEmpty) if (Width.Value > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if (!Height.IsEmpty) if (Height.Value > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if (OnMouseUp != "") writer.AddAttribute("onmouseup", OnMouseUp);
			if (OnMouseDown != "") writer.AddAttribute("onmousedown", OnMouseDown);
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.AddStyleAttribute("z-index", "10000");
			GetRenderStyle().AddStyleAttributesToRender(writer, this);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFPopupContainer");
			// The inner span gets the same positive width and height as the outer div.
			if (!Width.IsEmpty) if (Width.Value > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if (!Height.IsEmpty) if (Height.Value > 0) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
