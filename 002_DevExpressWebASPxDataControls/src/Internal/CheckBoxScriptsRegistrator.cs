/*
 * Registers the check box script file under its own key, after the shared base editor scripts it
 * depends on.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class CheckBoxScriptsRegistrator : EditorScriptsRegistrator {
        protected static readonly string ASPxCheckBoxEditorsClientScriptKey = "ASPxCheckBoxEditors";
        public CheckBoxScriptsRegistrator() : base() {
        }
        static private void RegisterCheckBoxEditorsClientScript(Page page, string path) {
            ScriptsRegistrator.RegisterScriptFile(page, ASPxCheckBoxEditorsClientScriptKey, path);
        }
        public static void RegisterCheckBoxEditorsClientScripts(Page page, string path) {
            RegisterBaseEditorClientScripts(page, path);
            RegisterCheckBoxEditorsClientScript(page, path);
        }
    }
}
