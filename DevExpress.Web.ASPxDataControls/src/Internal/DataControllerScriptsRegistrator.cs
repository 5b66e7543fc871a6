/*
 * Registers the script files the data controller's client code needs.
 * RegisterDataControllerScripts registers the shared utility, collection, style, unit, event and
 * formatting scripts, and then the data controller script, all from the same path.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System.Web.UI;
	public class DataControllerScriptsRegistrator: ScriptsRegistrator {
		/// <summary>
		/// The key under which the data controller script file is registered.
		/// </summary>
		static readonly string ASPxDataControllerScriptKey = "ASPxDataController";
		static private void RegisterDataControllerScript(Page page, string path) {
			ScriptsRegistrator.RegisterScriptFile(page, ASPxDataControllerScriptKey, path);
		}

		static public void RegisterDataControllerScripts(Page page, string path) {
			ScriptsRegistrator.RegisterUtilsScripts(page, path);
			ScriptsRegistrator.RegisterCollectionScripts(page, path);
			ScriptsRegistrator.RegisterStyleScripts(page, path);
			ScriptsRegistrator.RegisterUnitScripts(page, path);
			ScriptsRegistrator.RegisterEventScripts(page, path);
			ScriptsRegistrator.RegisterFormattingScripts(page, path);
			// The data controller script is registered last, after the shared scripts.
			RegisterDataControllerScript(page, path);
		} 
	
	}
}
