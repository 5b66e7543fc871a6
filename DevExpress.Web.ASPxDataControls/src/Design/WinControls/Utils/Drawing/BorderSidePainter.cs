/*
 * Draws a border only on chosen sides, each side a filled strip whose thickness comes from
 * GetBorderWidth. Subclasses choose the sides through GetBorderSides; the base returns None, which
 * draws nothing and leaves rectangles unchanged. Client and outer rectangles both go through
 * GetRectangle, so what is drawn and what is reserved always agree. DrawSide and GetBrush are
 * hooks for per-side painting, and by default every side uses the style's border brush.
 */
using System.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class BorderSidePainter : BorderPainter {
		protected virtual int GetBorderWidth(BorderSide side) { return 1; }
		protected virtual BorderSide GetBorderSides(ObjectInfoArgs e) { 
			return BorderSide.None;
		}
		/// <summary>
		/// Shrinks bounds by the widths of the present sides when client is true, and grows them
		/// when false. Example: sides Left|Top, width 1, bounds (10,10,50,20): client gives
		/// (11,11,49,19), and the non-client call turns that back into (10,10,50,20).
		/// </summary>
		protected Rectangle GetRectangle(Rectangle bounds, BorderSide sides, bool client) { 
			Rectangle rect = bounds;
			if(sides == BorderSide.None) return rect;
			int mul = client ? 1 : -1;
			int left = ((sides & BorderSide.Left) == BorderSide.Left) ? GetBorderWidth(BorderSide.Left) : 0;
			int right = ((sides & BorderSide.Right) == BorderSide.Right) ? GetBorderWidth(BorderSide.Right) : 0;
			int top = ((sides & BorderSide.Top) == BorderSide.Top) ? GetBorderWidth(BorderSide.Top) : 0;
			int bottom = ((sides & BorderSide.Bottom) == BorderSide.Bottom) ? GetBorderWidth(BorderSide.Bottom) : 0;
			// Only left and top move the origin; right and bottom change only the size.
			rect.X += left * mul; 
			rect.Width -= (left + right) * mul;
			rect.Height -= (top + bottom) * mul;
			rect.Y += top * mul;
			return rect;
		}
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			return GetRectangle(e.Bounds, GetBorderSides(e), true);
		}
		public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) {
			return GetRectangle(client, GetBorderSides(e), false);
		}
		public override void DrawObject(ObjectInfoArgs e) {
			BorderSide sides = GetBorderSides(e);
			int left = ((sides & BorderSide.Left) == BorderSide.Left) ? GetBorderWidth(BorderSide.Left) : 0;
			int right = ((sides & BorderSide.Right) == BorderSide.Right) ? GetBorderWidth(BorderSide.Right) : 0;
			int top = ((sides & BorderSide.Top) == BorderSide.Top) ? GetBorderWidth(BorderSide.Top) : 0;
			int bottom = ((sides & BorderSide.Bottom) == BorderSide.Bottom) ? GetBorderWidth(BorderSide.Bottom) : 0;
			Rectangle bounds = e.Bounds;
			// Each strip runs the full width or height of the bounds, so adjacent strips overlap
			// at their shared corner pixels.
			if(left != 0) DrawSide(e, BorderSide.Left, new Rectangle(bounds.X, bounds.Y, left, bounds.Height));
			if(right != 0) DrawSide(e, BorderSide.Right, new Rectangle(bounds.Right - right, bounds.Y, right, bounds.Height));
			if(top != 0) DrawSide(e, BorderSide.Top, new Rectangle(bounds.X, bounds.Y, bounds.Width, top));
			if(bottom != 0) DrawSide(e, BorderSide.Bottom, new Rectangle(bounds.X, bounds.Bottom - bottom, bounds.Width, bottom));
		}
		protected virtual void DrawSide(ObjectInfoArgs e, BorderSide side, Rectangle bounds) {
			e.Cache.Paint.FillRectangle(e.Graphics, GetBrush(e, side), bounds);
		}
		protected virtual Brush GetBrush(ObjectInfoArgs e, BorderSide side) {
			return GetStyle(e).GetBorderBrush(e.Cache);
		}
	}
}
