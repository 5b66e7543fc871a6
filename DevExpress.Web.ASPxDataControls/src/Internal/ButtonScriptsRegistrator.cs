/*
 * Registers the client scripts a button needs on a page: the shared helper scripts first, then the
 * button's own file under the "ASPxButton" key.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System.Web.UI;

	public class ButtonScriptsRegistrator : ScriptsRegistrator {
		protected static readonly string ASPxButtonScriptKey = "ASPxButton";
		
		static void RegisterButtonScript(Page page, string path) {
			RegisterScriptFile(page, ASPxButtonScriptKey, path);
		}
		public static void RegisterButtonScripts(Page page, string path) {
			RegisterEventScripts(page, path);
			RegisterUtilsScripts(page, path);
			RegisterPageInfoScripts(page, path);
			RegisterFocusScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterButtonScript(page, path);
		}
	}
}
