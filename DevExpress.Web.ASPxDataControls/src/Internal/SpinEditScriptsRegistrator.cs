/*
 * Registers the client script files a spin editor needs on a page, each under a fixed key.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Configuration;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class SpinEditScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxSpinEditorsClientScriptKey = "ASPxSpinEditors";

		private static void RegisterSpinEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxSpinEditorsClientScriptKey, path);
		}

		public static void RegisterSpinEditorsClientScripts(Page page, string path) {
		    // Base editor scripts are registered before the spin editor script.
		    RegisterBaseEditorClientScripts(page, path);
			RegisterSpinEditorsClientScript(page, path);
		}
	}
}
