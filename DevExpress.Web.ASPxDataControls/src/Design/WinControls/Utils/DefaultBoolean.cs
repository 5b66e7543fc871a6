/*
 * Three-state boolean. Because True is 0, default(DefaultBoolean) is True, not Default.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	#region Using directives


	#endregion
	public enum DefaultBoolean {
		True = 0,
		False = 1,
		Default = 2
	}
}
