/*
 * Handler delegates for the style serialization check and for style creation events.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public delegate void CheckIsNeedSerializeStyleEventHandler(object sender, CheckIsNeedSerializeStyleEventArgs e);

	public delegate void CreateViewStyleEventHandler(object sender, CreateViewStyleEventArgs e);
}
