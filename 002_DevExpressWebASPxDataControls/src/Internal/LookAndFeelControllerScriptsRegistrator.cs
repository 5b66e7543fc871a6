/*
 * Registers on a page the scripts a look-and-feel controller needs: utility scripts, then general
 * style scripts, then look-and-feel style scripts, all from the same path.
 */
using System.Web.UI;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelControllerScriptsRegistrator: ScriptsRegistrator {
		public LookAndFeelControllerScriptsRegistrator() {
		}
		/// <summary>
		/// The three registrations run in a fixed order with the same page and path.
		/// </summary>
		public static void RegisterLookAndFeelControllerScripts(Page page, string path) {
			ScriptsRegistrator.RegisterUtilsScripts(page, path);
			ScriptsRegistrator.RegisterStyleScripts(page, path);
			ScriptsRegistrator.RegisterLookAndFeelStyleScripts(page, path);
		}
	}
}
