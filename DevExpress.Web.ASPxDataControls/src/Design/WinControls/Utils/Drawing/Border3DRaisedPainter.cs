/*
 * Draws a two-pixel raised 3D frame from two nested one-pixel rings built from the border colour.
 * GetObjectClientRectangle and CalcBoundsByClientRectangle are inverses: the client area is the
 * bounds shrunk by 2 on each side, and bounds are the client grown by 2.
 */
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class Border3DRaisedPainter : BorderPainter {
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			Rectangle rect = e.Bounds;
			rect.Inflate(-2, -2);
			return rect;
		}
		public override void DrawObject(ObjectInfoArgs e) {
			BBrushes border = new BBrushes(e.Cache, GetBorderColor(e));			
			Rectangle bounds = e.Bounds;
			ButtonObjectPainter.DrawBounds(e, bounds, border.LightLight, border.DarkDark);
			// The second ring sits one pixel inside the first, so together the two rings fill
			// exactly the 2-pixel inset.
			bounds.Inflate(-1, -1);
			ButtonObjectPainter.DrawBounds(e, bounds, border.Light, border.Dark);
		}
		public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) {
			Rectangle rect = client;
			rect.Inflate(2, 2);
			return rect;
		}
	}
}
