/*
 * Script registrators that chain by inheritance. Registering button-editor scripts first registers
 * the text editor scripts, which first register the base editor scripts. Each file goes under its
 * own key, so a page receives the base, text and button script files in dependency order.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class TextEditScriptsRegistrator: EditorScriptsRegistrator {
        protected static readonly string ASPxTextEditorsClientScriptKey = "ASPxTextEditors";
        static private void RegisterTextEditorsClientScript(Page page, string path) {
            ScriptsRegistrator.RegisterScriptFile(page, ASPxTextEditorsClientScriptKey, path);
        }
        public static void RegisterTextEditorsClientScripts(Page page, string path) {
            RegisterBaseEditorClientScripts(page, path);
            RegisterTextEditorsClientScript(page, path);
        }
    }

    public class ButtonEditScriptsRegistrator : TextEditScriptsRegistrator {
        protected static readonly string ASPxButtonEditorsClientScriptKey = "ASPxButtonEditors";
        static private void RegisterButtonEditorsClientScript(Page page, string path) {
            ScriptsRegistrator.RegisterScriptFile(page, ASPxButtonEditorsClientScriptKey, path);
        }
        public static void RegisterButtonEditorsClientScripts(Page page, string path) {
            // Text editor scripts come first because the button editor builds on them.
            RegisterTextEditorsClientScripts(page, path);
            RegisterButtonEditorsClientScript(page, path);
        }
    }
}
