/*
 * Registers list editor client script: the shared base editor scripts first, then the list editor
 * script file under the key "ASPxListEditors", both with the same path.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {

	public class ListEditScriptsRegistrator: EditorScriptsRegistrator {

		protected static readonly string ASPxListEditorsClientScriptKey = "ASPxListEditors";

		private static void RegisterListEditorsClientScript(System.Web.UI.Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page,
				ASPxListEditorsClientScriptKey, path);
		}

		public static void RegisterListEditorsClientScripts(System.Web.UI.Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterListEditorsClientScript(page, path);
		}
	}
}
