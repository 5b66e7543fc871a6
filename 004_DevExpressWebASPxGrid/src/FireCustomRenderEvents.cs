/*
 * Three choices: BeforeDefaultRender, AfterDefaultRender or Both, with BeforeDefaultRender as
 * zero.
 */
namespace DevExpress.Web.ASPxGrid {
	public enum FireCustomRenderEvents { BeforeDefaultRender, AfterDefaultRender, Both }
}
