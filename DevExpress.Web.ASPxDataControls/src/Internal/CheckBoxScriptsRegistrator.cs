/*
 * Registers the client scripts for check box editors: first the base editor scripts, then the
 * check box file under the "ASPxCheckBoxEditors" key, in that order.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {

	public class CheckBoxScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxCheckBoxEditorsClientScriptKey = "ASPxCheckBoxEditors";
		private static void RegisterCheckBoxEditorsClientScript(System.Web.UI.Page page, string path) {
			DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterScriptFile(page, ASPxCheckBoxEditorsClientScriptKey, path);
		}
		public static void RegisterCheckBoxEditorsClientScripts(Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterCheckBoxEditorsClientScript(page, path);
		}
	}

}
