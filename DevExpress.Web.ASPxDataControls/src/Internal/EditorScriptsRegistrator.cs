/*
 * Registers the client script files a base editor needs on a page. It adds the utility, event,
 * collection and focus scripts from ScriptsRegistrator, then the base editor script under its own
 * key, all from one path.
 */
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class EditorScriptsRegistrator : ScriptsRegistrator {
        protected static readonly string ASPxBaseEditorClientScriptKey = "ASPxBaseEditor";

        private static void RegisterBaseEditorClientScript(Page page, string path) {
            RegisterScriptFile(page, EditorScriptsRegistrator.ASPxBaseEditorClientScriptKey, path);
        }
        public static void RegisterBaseEditorClientScripts(Page page, string path) {
            RegisterUtilsScripts(page, path);
            RegisterEventScripts(page, path);
            RegisterCollectionScripts(page, path);
            RegisterFocusScripts(page, path);
            // The base editor script is registered last, after the shared scripts from the same
            // path.
            RegisterBaseEditorClientScript(page, path);
        }
    }
}
