/*
 * Defines a CSS class record and registers the client scripts a base editor needs on a page.
 */
using System.Web;
using System.Web.UI;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Being a struct, a copy gets its own Name but shares the same Hashtable reference.
	/// </summary>
	public struct CssClass {
		public string Name;
		public System.Collections.Hashtable Attributes;
		public CssClass(string name, System.Collections.Hashtable attributes) {
			Name = name;
			Attributes = attributes;
		}
	}

	public class EditorScriptsRegistrator : ScriptsRegistrator {
		protected static readonly string ASPxBaseEditorClientScriptKey = "ASPxBaseEditor";

		private static void RegisterBaseEditorClientScript(Page page, string path) {
			RegisterScriptFile(page, ASPxBaseEditorClientScriptKey, path);
		}

		/// <summary>
		/// The shared helper scripts are registered in this order, followed by the base editor
		/// script under its own key, all from one path.
		/// </summary>
		public static void RegisterBaseEditorClientScripts(Page page, string path) {
			RegisterUtilsScripts(page, path);
			RegisterEventScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterFocusScripts(page, path);
			RegisterBaseEditorClientScript(page, path);
		}
	}
}
