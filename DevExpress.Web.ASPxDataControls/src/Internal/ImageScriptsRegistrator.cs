/*
 * Registers image editor client script: the shared base editor scripts first, then the image
 * editor script file under the key "ASPxImageEditors", both with the same path.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {

	public class ImageScriptsRegistrator: EditorScriptsRegistrator {

		protected static readonly string ASPxImageEditorsClientScriptKey = "ASPxImageEditors";

		private static void RegisterImageEditorsClientScript(System.Web.UI.Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page,
				ASPxImageEditorsClientScriptKey, path);
		}

		public static void RegisterImageEditorsClientScripts(System.Web.UI.Page page, string path) {
			RegisterBaseEditorClientScripts(page, path);
			RegisterImageEditorsClientScript(page, path);
		}
	}
}
