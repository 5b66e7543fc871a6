/*
 * Registers the controller's client script file, ASPxDataController.js under the given script
 * path, with the page under one fixed key shared by every controller; OnPreRenderInternal calls it
 * in client-side mode.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	#region using
	using System;
	using System.Web.UI;
	using DevExpress.Web.ASPxDataControls;
	#endregion
	#region DataControllerScriptsRegistrator
	public class DataControllerScriptsRegistrator {
		public static readonly String ScriptsKey = "ASPxDataControllerScripts";
		public static void RegisterDataControllerScripts(Page page, string serverUrl) {
			ScriptsRegistrator.RegisterControlScripts(page, serverUrl + "ASPxDataController.js", ScriptsKey);
		}
	}
	#endregion DataControllerScriptsRegistrator
}
