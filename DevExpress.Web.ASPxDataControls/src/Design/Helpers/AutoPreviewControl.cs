/*
 * Wraps a web control so it can produce its page markup for the theme preview. GetAspxDeclaration
 * fills ASPxDeclarationPattern with the tag prefix, the control's runtime type name, an ID, and
 * the attribute and inner-content strings, which subclasses override. The base class returns empty
 * strings for both of those and for the initialize script.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	public class AutoPreviewControl {
		/// <summary>
		/// Example: prefix dx, an ASPxLabel control and Text="ASPxLabel" give &lt;dx:ASPxLabel
		/// runat="server" ID="ASPxLabel" Text="ASPxLabel"&gt;, then an empty line, then
		/// &lt;/dx:ASPxLabel&gt;.
		/// </summary>
		public static string ASPxDeclarationPattern = "<{0}:{1} runat=\"server\" ID=\"{2}\" {3}>\n{4}\n</{0}:{1}>";

		System.Web.UI.WebControls.WebControl control = null;

		public AutoPreviewControl(WebControl control) {
			this.control = control;
		}

		private string ControlTypeName { get { return Control.GetType().Name; } }

		public WebControl Control { get { return control; } }
		public string DisplayName { get { return ControlTypeName; } }
		/// <summary>
		/// Uses the display name as the ID, falling back to "Preview" plus the type name when the
		/// display name is empty.
		/// </summary>
		public string ID { get { return DisplayName.Length == 0 ? "Preview" + ControlTypeName : DisplayName; } }

		public string GetAspxDeclaration(string tagPrefix) {
			return string.Format(ASPxDeclarationPattern, tagPrefix, ControlTypeName, ID, 
				GetAspxPropertiesDeclaration(tagPrefix), GetAspxInnerPropertiesDeclaration(tagPrefix));
		}

		public virtual string GetAspxPropertiesDeclaration(string tagPrefix) {
			return "";
		}

		public virtual string GetAspxInnerPropertiesDeclaration(string tagPrefix) {
			return "";
		}

		public virtual string GetInitializeScript() {
			return "";
		}


	}

	#region ASPxWebControls
	public class AutoPreviewASPxWebControl : AutoPreviewControl {
		public AutoPreviewASPxWebControl(WebControl control) : base(control) {}
	}

	public class AutoPreviewASPxLabel : AutoPreviewASPxWebControl {
		public AutoPreviewASPxLabel(WebControl control) : base(control) {}
		/// <summary>
		/// Each subclass sets only Text, so the preview control shows a caption.
		/// </summary>
		public override string GetAspxPropertiesDeclaration(string tagPrefix) {
			return "Text=\"ASPxLabel\"";
		}
	}

	public class AutoPreviewASPxHyperLink : AutoPreviewASPxWebControl {
		public AutoPreviewASPxHyperLink(WebControl control) : base(control) {}
		public override string GetAspxPropertiesDeclaration(string tagPrefix) {
			return "Text=\"ASPxHyperLink\"";
		}
	}

	public class AutoPreviewASPxButton : AutoPreviewASPxWebControl {
		public AutoPreviewASPxButton(WebControl control) : base(control) {}
		public override string GetAspxPropertiesDeclaration(string tagPrefix) {
			return "Text=\"ASPxButton\"";
		}
	}

	public class AutoPreviewASPxTextEditor : AutoPreviewASPxWebControl {
		public AutoPreviewASPxTextEditor(WebControl control) : base(control) {}
		public override string GetAspxPropertiesDeclaration(string tagPrefix) {
			return "Text=\"Text\"";
		}
	}

	#endregion
}
