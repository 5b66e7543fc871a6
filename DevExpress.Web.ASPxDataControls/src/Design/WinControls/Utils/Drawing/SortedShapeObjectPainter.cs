/*
 * Paints the triangle that shows sort direction, pointing up for Ascending and down otherwise.
 * SortedShapeObjectPainter outlines a black triangle that fills the given bounds.
 * FlatSortedShapeObjectPainter centres an 8x7 triangle in the bounds and draws its edges with dark
 * and light pens taken from the appearance's back color, which gives a raised look. Both painters
 * read the flag from SortedShapeObjectInfoArgs, where Ascending starts as true.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class SortedShapeObjectInfoArgs : StyleObjectInfoArgs {
		private bool ascending;
		public SortedShapeObjectInfoArgs() {
			ascending = true;
		}
		public bool Ascending { get { return ascending; } set { ascending = value; } }
	}
    public class SortedShapeObjectPainter : StyleObjectPainter {
		private const int width = 9;
		private const int height = 7;
		/// <summary>
		/// The shape has no border, so the client area, the object bounds and the bounds computed
		/// from a client rectangle are all the rectangle passed in.
		/// </summary>
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			return e.Bounds;
		}
		public override Rectangle CalcObjectBounds(ObjectInfoArgs e) {
			return e.Bounds;
		}
		public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) {
			return client;
		}
		/// <summary>
		/// The minimum size is 9x7; the odd width lets the apex fall on a centre pixel.
		/// </summary>
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) {
			return new Rectangle(0, 0, SortedShapeObjectPainter.width, SortedShapeObjectPainter.height);
		}
		public override void DrawObject(ObjectInfoArgs e) {
			SortedShapeObjectInfoArgs ee = e as SortedShapeObjectInfoArgs;
			Graphics g = e.Graphics;
			Rectangle bounds = e.Bounds;
			Point[] pts;
			if(ee.Ascending) {
			  // The apex is at top centre and the base runs along the bottom; Right - 1 keeps the
			  // right corner inside the width. For bounds (0,0,9,7) the points are (4,0), (0,7)
			  // and (8,7).
			  pts = new Point[3] { 
									new Point(bounds.Left + bounds.Width / 2, bounds.Top),																	
									new Point(bounds.Left, bounds.Bottom), 
									new Point(bounds.Right - 1, bounds.Bottom) };				
			}
			else {
				// This is the ascending shape mirrored: the base runs along the top and the apex
				// sits at bottom centre, for example (0,0), (8,0) and (4,7) for bounds (0,0,9,7).
				pts = new Point[3] { 
									   new Point(bounds.Left, bounds.Top),
									   new Point(bounds.Right - 1, bounds.Top), 
									   new Point(bounds.Left + bounds.Width / 2, bounds.Bottom)
								   };
			}
			g.DrawPolygon(Pens.Black, pts);
		}
    }
    public class FlatSortedShapeObjectPainter : SortedShapeObjectPainter {
		private const int width = 8;
		private const int height = 7;
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) {
			return new Rectangle(0, 0, FlatSortedShapeObjectPainter.width, FlatSortedShapeObjectPainter.height);
		}
		public override void DrawObject(ObjectInfoArgs e) {
			SortedShapeObjectInfoArgs ee = e as SortedShapeObjectInfoArgs;
			// Appearance is read without a null check, so the flat painter needs args that carry
			// an appearance.
			PPens pens = new PPens(e.Cache, ee.Appearance.BackColor);
			Graphics g = e.Graphics; 
			Rectangle bounds = e.Bounds;
			// The fixed 8x7 rectangle r is centred in the bounds whatever their size. For bounds
			// (0,0,20,16) the centre is (10,8), so r is (6,5,8,7).
			Rectangle r = new Rectangle((bounds.Left + bounds.Right) / 2 - FlatSortedShapeObjectPainter.width / 2, 
				(bounds.Top + bounds.Bottom) / 2 - FlatSortedShapeObjectPainter.height / 2, FlatSortedShapeObjectPainter.width, FlatSortedShapeObjectPainter.height);
			Point[] pts;
			if(ee.Ascending) {
				pts = new Point[2] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2 - 1, r.Top),
									   new Point(r.Left, r.Bottom - 1), 
								   };				
				// The left slant is drawn twice in dark, from the apex at offsets 3 and 2, which
				// gives a two-pixel-thick shaded edge. With r.Left=0 and r.Top=0 these are
				// (3,0)-(0,6) and (2,0)-(0,6).
				g.DrawLines(pens.Dark, pts);
				pts = new Point[2] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2 - 2, r.Top),
									   new Point(r.Left, r.Bottom - 1), 
								   };				
				g.DrawLines(pens.Dark, pts);				
				pts = new Point[3] { 
									   new Point(r.Left + 1, r.Bottom - 1),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width - 1, r.Bottom - 1), 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2, r.Top - 1),
								   };				
				// The light polyline runs along the bottom and up the right slant, for example
				// (1,6)-(7,6)-(4,-1). The line after it doubles the right slant from (4,1) to
				// (7,6).
				g.DrawLines(pens.LightLight, pts);
				pts = new Point[2] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2, r.Top + 1),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width - 1, r.Bottom - 1), 
								   };				
				g.DrawLines(pens.LightLight, pts);
			}
			else {
				// The descending top edge is one dark polyline along r.Top, from x=7 to x=0 and
				// back to x=3. The left slant follows in dark from (1,1) to (3,6).
				pts = new Point[3] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width - 1, r.Top),
									   new Point(r.Left, r.Top),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2 - 1, r.Top)
								   };				
				g.DrawLines(pens.Dark, pts);
				pts = new Point[2] { 
									   new Point(r.Left + 1, r.Top + 1),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2 - 1, r.Bottom - 1) 
								   };				
				g.DrawLines(pens.Dark, pts);
				pts = new Point[2] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width - 1, r.Top + 1),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2, r.Bottom) 
								   };				
				// The right slant is drawn twice in light, (7,1)-(4,7) and (6,1)-(4,6) when r is
				// at the origin, which thickens the lit side.
				g.DrawLines(pens.LightLight, pts);
				pts = new Point[2] { 
									   new Point(r.Left + FlatSortedShapeObjectPainter.width - 2, r.Top + 1),
									   new Point(r.Left + FlatSortedShapeObjectPainter.width / 2, r.Bottom - 1) 
								   };				
				g.DrawLines(pens.LightLight, pts);
			}
		}
	}
}
