/*
 * Two footer modes, Auto and All; Auto is zero, so it is the default.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum FooterMode {
		Auto,
		All
	}
}
