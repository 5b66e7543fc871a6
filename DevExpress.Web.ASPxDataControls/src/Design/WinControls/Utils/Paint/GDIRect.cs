/*
 * GDIRect holds edges as left, top, right and bottom, and converts from and to Rectangle, which
 * stores width and height. For example, Rectangle(2,3,10,5) gives edges 2,3,12,8, and converting
 * back restores the width and height.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.Configuration.Assemblies;
using System.Security;
using System.Security.Permissions;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Paint {
	internal struct GDIRect {
		public int left;
		public int top;
		public int right;
		public int bottom;

		public GDIRect(int l, int t, int r, int b) {
			left = l;
			top = t;
			right = r;
			bottom = b;
		}

		public GDIRect(Rectangle r) {
			left = r.Left;
			top = r.Top;
			right = r.Right;
			bottom = r.Bottom;
		}

		public Rectangle ToRectangle() {
			return new Rectangle(left, top, right - left, bottom - top);
		}
	}
}
