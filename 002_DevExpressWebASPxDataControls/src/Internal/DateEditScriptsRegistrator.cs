/*
 * Registers the client scripts a date editor needs on a page, all taken from the same path.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class DateEditScriptsRegistrator : EditorScriptsRegistrator {
		protected static readonly string ASPxDateEditorsClientScriptKey = "ASPxDateEditors";
		protected static void RegisterDateEditorsClientScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxDateEditorsClientScriptKey, path);
		}
		/// <summary>
		/// Registration runs in a fixed order: style scripts, then base editor scripts, and last
		/// the date editor script under the key "ASPxDateEditors".
		/// </summary>
		public static void RegisterDateEditorsClientScripts(Page page, string path) {
			RegisterStyleScripts(page, path);
			RegisterBaseEditorClientScripts(page, path);
			RegisterDateEditorsClientScript(page, path);
		}
	}
}
