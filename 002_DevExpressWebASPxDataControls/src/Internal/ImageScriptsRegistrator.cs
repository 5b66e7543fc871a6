/*
 * Registers the image editors' client script on a page. It first registers the base editor
 * scripts, then the script file under the key "ASPxImageEditors", so the image file is registered
 * after the base scripts.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class ImageScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxImageEditorsClientScriptKey = "ASPxImageEditors";
		
		private static void RegisterImageEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxImageEditorsClientScriptKey, path);
		}

		public static void RegisterImageEditorsClientScripts(Page page, string path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
			RegisterImageEditorsClientScript(page, path);
		}
	}
}
