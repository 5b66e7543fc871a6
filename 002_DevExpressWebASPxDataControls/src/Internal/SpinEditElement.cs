/*
 * Building blocks for a spin editor's button area. SpinEditElement forwards page, script and image
 * paths, culture and visibility to its ASPxSpinEdit owner when one is given, and falls back to its
 * own base behaviour when the owner is null. It also opts out of the server-form rendering check.
 * SpinEditButtons renders a full-height centered cell wrapping a borderless table around its child
 * controls, and SpinEditButtonRow renders a table row asking for half the height.
 * SpinEditScriptsRegistrator registers the base editor scripts and then the spin editor script
 * file.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	[ToolboxItem(false)]
	public class SpinEditElement : ASPxWebControlBase {
		/// <summary>
		/// May be null; every override checks it before delegating.
		/// </summary>
		private ASPxSpinEdit owner = null;

		public SpinEditElement(ASPxSpinEdit owner) {
			this.owner = owner;
		}

		protected override Page GetPage() {
			if(owner == null) return Page;
			else return owner.PageInternal;
		}

		protected internal override string GetVirtualScriptFilesPath() {
			if(owner == null) return base.GetVirtualScriptFilesPath();
			else return owner.GetVirtualScriptFilesPath();
		}

		protected internal override string GetVirtualImageFilesPath() {
			if(owner == null) return base.GetVirtualImageFilesPath();
			else return owner.GetVirtualImageFilesPath();
		}

		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			if(owner == null) return base.GetCurrentCulture();
			else return owner.GetCurrentCulture();
		}

		protected internal override bool IsVisible() {
			if(owner == null) return base.IsVisible();
			else return owner.IsVisible();
		}

		/// <summary>
		/// Always false, so the element renders without the server-form check.
		/// </summary>
		protected internal override bool NeedVerifyRenderingInServerForm() { return false; }
	}

	public class SpinEditButtons : SpinEditElement {
		public SpinEditButtons(ASPxSpinEdit owner) : base(owner) { }

		/// <summary>
		/// Opens a full-height centered td, then a table with no spacing, padding or border. The
		/// table takes Width only when one is set.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Valign, "center");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);

			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			// Child controls are written inside the table, so they are expected to emit rows.
			RenderContents(writer);
			writer.RenderEndTag();

			writer.RenderEndTag();
		}
	}

	public class SpinEditButtonRow : SpinEditElement {
		public SpinEditButtonRow(ASPxSpinEdit owner) : base(owner) { }

		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "50%");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}

	public class SpinEditScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxSpinEditorsClientScriptKey = "ASPxSpinEditors";

		private static void RegisterSpinEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxSpinEditorsClientScriptKey, path);
		}

		/// <summary>
		/// Base editor scripts are registered first, then the spin file under its own key with the
		/// same path.
		/// </summary>
		public static void RegisterSpinEditorsClientScripts(Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterSpinEditorsClientScript(page, path);
		}
	}
}
