/*
 * Registers the client scripts for text editors: first the base editor scripts, then the text
 * editor file under the "ASPxTextEditors" key, in that order.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {

	public class TextEditScriptsRegistrator: EditorScriptsRegistrator {
		protected static readonly string ASPxTextEditorsClientScriptKey = "ASPxTextEditors";
		private static void RegisterTextEditorsClientScript(System.Web.UI.Page page, string path) {
			DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterScriptFile(page, ASPxTextEditorsClientScriptKey, path);
		}
		public static void RegisterTextEditorsClientScripts(Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterTextEditorsClientScript(page, path);
		}
	}

}
