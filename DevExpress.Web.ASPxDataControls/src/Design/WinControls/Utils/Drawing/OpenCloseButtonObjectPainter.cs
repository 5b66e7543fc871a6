/*
 * Draws a small expand button as a plus or a minus sign. The wrapped button painter draws the
 * frame, then a one-pixel horizontal bar is painted across its client area. A vertical bar is
 * added only while the button is closed. OpenCloseButtonInfoArgs carries the Opened flag that
 * chooses between the two signs.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class OpenCloseButtonInfoArgs : StyleObjectInfoArgs {
		private bool opened;
		public OpenCloseButtonInfoArgs(GraphicsCache cache) : this(cache, Rectangle.Empty, false, null, ObjectState.Normal) {
		}
		public OpenCloseButtonInfoArgs(GraphicsCache cache, Rectangle bounds, bool opened, AppearanceObject style, ObjectState state) : base(cache, bounds, style, state) {
			this.opened = opened;
		}
		public bool Opened { get { return opened; } set { opened = value; } }
	}
    public class OpenCloseButtonObjectPainter : ObjectPainter {
		protected ObjectPainter fButtonPainter;
		public OpenCloseButtonObjectPainter(ButtonObjectPainter buttonPainter) {
			fButtonPainter = buttonPainter;
		}
		protected virtual ObjectPainter ButtonPainter { get { return fButtonPainter; } }
		/// <summary>
		/// The bounds are swapped for a 7x7 client area so the button painter can add its own
		/// borders around it. The finally block restores the caller's bounds even if that call
		/// throws.
		/// </summary>
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e)  {
			Rectangle saveBounds = e.Bounds;
			try {
				e.Bounds = new Rectangle(0, 0, 7, 7);
				return ButtonPainter.CalcBoundsByClientRectangle(e);
			}
			finally {
				e.Bounds = saveBounds;
			}
		}
        public override void DrawObject(ObjectInfoArgs e) {
			OpenCloseButtonInfoArgs ee = e as OpenCloseButtonInfoArgs;
            ButtonPainter.DrawObject(e);
			// The sign takes the appearance's fore color, or the system control text color when
			// there is no appearance.
			Brush b = ee.Appearance == null ? SystemBrushes.ControlText : e.Cache.GetSolidBrush(ee.Appearance.ForeColor);
			Rectangle r = ButtonPainter.GetObjectClientRectangle(e), r1;
			r1 = r;
			// The horizontal bar is one pixel high at mid height and inset one pixel on each side.
			// For example, a 9x9 client area at (0,0) gives a bar at y=4 that runs from x=1 with
			// width 7.
			r1.Y = r.Y + r.Height / 2;
			r1.Height = 1;
			r1.Inflate( -1, 0);
			e.Cache.Paint.FillRectangle(e.Graphics, b, r1);
			r1 = r;
			// The vertical bar sits at mid width and is shortened by one pixel at top and bottom.
			// Drawing it only when not Opened turns the minus into a plus.
			r1.X = r.X + r.Width / 2;
			r1.Width = 1;
			r1.Inflate( 0, - 1);
			if(!ee.Opened) e.Cache.Paint.FillRectangle(e.Graphics, b, r1);
        }
	}
}
