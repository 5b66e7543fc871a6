/*
 * Draws a one-pixel flat sunken frame with the border colour's dark and light shades, keeping the
 * base class's client-rectangle calculations.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class FlatSunkenBorderPainter : BorderPainter {
		public override void DrawObject(ObjectInfoArgs e) {
			BBrushes border = new BBrushes(e.Cache, GetBorderColor(e));			
			Rectangle bounds = e.Bounds;
			FlatButtonObjectPainter.DrawFlatBounds(e, bounds, border.Dark, border.Light);
		}
	}
}
