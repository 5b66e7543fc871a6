/*
 * Draws a two-pixel flat frame: an outer ring in the border colour's dark shade and an inner ring
 * in its light shade. The client area is the bounds shrunk by 2, and CalcBoundsByClientRectangle
 * grows it back by 2.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class HotFlatBorderPainter : BorderPainter {
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			Rectangle rect = e.Bounds;
			rect.Inflate(-2, -2);
			return rect;
		}
		public override void DrawObject(ObjectInfoArgs e) {
			BBrushes border = new BBrushes(e.Cache, GetBorderColor(e));			
			Rectangle bounds = e.Bounds;
			FlatButtonObjectPainter.DrawFlatBounds(e, bounds, border.Dark, border.Dark);
			// The light ring goes one pixel inside the dark one, filling the reserved 2-pixel
			// inset.
			bounds.Inflate(-1, -1);
			FlatButtonObjectPainter.DrawFlatBounds(e, bounds, border.Light, border.Light);
		}
		public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) {
			Rectangle rect = client;
			rect.Inflate(2, 2);
			return rect;
		}
	}
}
