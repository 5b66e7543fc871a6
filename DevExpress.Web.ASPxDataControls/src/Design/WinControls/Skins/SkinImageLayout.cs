/*
 * Enums for skin image orientation, how an image fills its area, and offset placement.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Skins {
	#region Using directives
	#endregion

	public enum SkinImageLayout { Horizontal, Vertical }
	public enum SkinImageStretch { Tile, NoResize, Stretch }
	public enum SkinOffsetKind { Default, Center, Near, Far }
}
