/*
 * Draws a one-pixel frame with shades derived from the style's back colour: dark on the top and
 * left edges, very light on the bottom and right. The client area is the bounds shrunk by 1 on
 * each side.
 */
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class Office1BorderPainter : BorderPainter {
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			Rectangle rect = e.Bounds;
			rect.Inflate(-1, -1);
			return rect;
		}
		public override void DrawObject(ObjectInfoArgs e) {
			Rectangle bounds = e.Bounds;
			AppearanceObject st = GetStyle(e);
			Brush dark = e.Cache.GetSolidBrush(ControlPaint.Dark(st.BackColor));
			Brush light = e.Cache.GetSolidBrush(ControlPaint.LightLight(st.BackColor));
			// The top row stops one pixel short of the right edge, and the left column starts
			// below it. This leaves the right column and the bottom row to the light brush.
			e.Graphics.FillRectangle(dark, new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, 1));
			e.Graphics.FillRectangle(dark, new Rectangle(bounds.X, bounds.Y + 1, 1, bounds.Height - 2));
			e.Graphics.FillRectangle(light, new Rectangle(bounds.X, bounds.Bottom - 1, bounds.Width - 1, 1));
			e.Graphics.FillRectangle(light, new Rectangle(bounds.Right - 1, bounds.Y, 1, bounds.Height - 1));
		}
	}
}
