/*
 * Registers on a page the shared client scripts for events, utilities, page info, focus and
 * collections, then the button's own script under the "ASPxButton" key, all from the given path.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls.Internal
{
	public class ButtonScriptsRegistrator : ScriptsRegistrator {
		protected static readonly string ASPxButtonScriptKey = "ASPxButton";
		private static void RegisterButtonScript(Page page, string path) {
            ScriptsRegistrator.RegisterScriptFile(page, ASPxButtonScriptKey, path);
        }
		public static void RegisterButtonScripts(Page page, string path) {
			ScriptsRegistrator.RegisterEventScripts(page, path);
			ScriptsRegistrator.RegisterUtilsScripts(page, path);
			ScriptsRegistrator.RegisterPageInfoScripts(page, path);
			ScriptsRegistrator.RegisterFocusScripts(page, path);
			ScriptsRegistrator.RegisterCollectionScripts(page, path);
			RegisterButtonScript(page, path);
		}
	}
}
