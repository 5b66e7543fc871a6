/*
 * Lists the two products that skins apply to: NavBar and Editors.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Skins {
	#region Using directives
	#endregion

	public enum SkinProductId { NavBar, Editors }
}
