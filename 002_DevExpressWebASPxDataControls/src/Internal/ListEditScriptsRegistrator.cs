/*
 * Registers the list editors' client script on a page. It first registers the base editor scripts,
 * then the script file under the key "ASPxListEditors", so the list file is registered after the
 * base scripts.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class  ListEditScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxListEditorsClientScriptKey = "ASPxListEditors";

		private static void RegisterListEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxListEditorsClientScriptKey, path);
		}

		public static void RegisterListEditorsClientScripts(Page page, string path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
			RegisterListEditorsClientScript(page, path);
		}
	}
}
