/*
 * Registers the client script files a data controller needs, in a fixed order: the shared utility,
 * collection, style, unit, event and formatting scripts, then the data-controller core script, and
 * the full data-controller script only when clientSideMode is true. The two data-controller files
 * are registered through RegisterScriptFile under their own keys.
 */
using System.Web;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class DataControllerScriptsRegistrator : ScriptsRegistrator {
		private static readonly string ASPxDataControllerCoreScriptKey = "ASPxDataControllerCore";
		private static readonly string ASPxDataControllerScriptKey = "ASPxDataController";

		private static void RegisterDataControllerCoreScript(Page page, string path) {
				RegisterScriptFile(page, ASPxDataControllerCoreScriptKey, path);
			}

		private static void RegisterDataControllerScript(Page page, string path) {
			RegisterScriptFile(page, ASPxDataControllerScriptKey, path);
		}
		public static void RegisterDataControllerScripts(Page page, string path, bool clientSideMode) {
			RegisterUtilsScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterStyleScripts(page, path);
			RegisterUnitScripts(page, path);
			RegisterEventScripts(page, path);
			RegisterFormattingScripts(page, path);
			RegisterDataControllerCoreScript(page, path);
			if(clientSideMode)
				RegisterDataControllerScript(page, path);
		}
	}
}
