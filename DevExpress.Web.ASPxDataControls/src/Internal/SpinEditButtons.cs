/*
 * Child controls used to lay out a spin editor's buttons. SpinEditElement takes its page, script
 * and image paths and culture from the owning ASPxSpinEdit, falling back to its own base behaviour
 * when the owner is null. SpinEditButtons wraps its children in a full-height borderless table
 * inside a centred cell, and SpinEditButtonRow wraps its children in a table row, so rows can sit
 * inside the button table.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls.Internal {
	[ToolboxItem(false)]
	public class SpinEditElement : ASPxWebControlBase {
		private ASPxSpinEdit owner = null;

		public SpinEditElement(ASPxSpinEdit owner) {
			this.owner = owner;
		}

		protected override Page GetPage() {
			// Without an owner the control's own Page is used.
			if (owner == null) {
				return this.Page;
			}
			return owner.PageInternal;
		}

		protected internal override string GetVirtualScriptFilesPath() {
			if (owner == null) 
				return base.GetVirtualScriptFilesPath();
			return owner.GetVirtualScriptFilesPath();
		}

		protected internal override string GetVirtualImageFilesPath() {
			if (owner == null) 
				return base.GetVirtualImageFilesPath();
			return owner.GetVirtualImageFilesPath();
		}

		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			if (owner == null) 
				return base.GetCurrentCulture();
			return owner.GetCurrentCulture();
		}
	}

	public class SpinEditButtons : SpinEditElement {
		public SpinEditButtons(ASPxSpinEdit owner) : base(owner) {}

		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "center");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			// Width is applied to the inner table only when set.
			if (!Width.IsEmpty) {
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}

	public class SpinEditButtonRow : SpinEditElement {
		public SpinEditButtonRow(ASPxSpinEdit owner) : base(owner) {}

		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}
}
