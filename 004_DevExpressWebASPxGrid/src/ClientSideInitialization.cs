/*
 * Three client-side initialization modes; Startup is zero, so it is the default value.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum ClientSideInitialization {
		Startup,
		Automatic,
		Manual
	}
}
