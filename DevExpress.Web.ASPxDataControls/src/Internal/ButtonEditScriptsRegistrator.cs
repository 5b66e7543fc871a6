/*
 * Registers the client scripts for button editors: first the text editor scripts, which also
 * register the base editor scripts, then the button editor file under the "ASPxButtonEditors" key.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {

	public class ButtonEditScriptsRegistrator: TextEditScriptsRegistrator {
		protected static readonly string ASPxButtonEditorsClientScriptKey = "ASPxButtonEditors";
		private static void RegisterButtonEditorsClientScript(System.Web.UI.Page page, string path) {
			DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterScriptFile(page, ASPxButtonEditorsClientScriptKey, path);
		}
		public static void RegisterButtonEditorsClientScripts(Page page, string path) {
			RegisterTextEditorsClientScripts(page, path);
			RegisterButtonEditorsClientScript(page, path);
		}
	}

}
