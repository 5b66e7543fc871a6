/*
 * Carries the theme name, part and state numbers, target bounds and theme handle that a
 * themed-part painter needs; every value can be changed after construction.
 */
using System;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Win;
using System.Drawing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WXPaint {
	public class WXPPainterArgs {
		Rectangle bounds;
		string themeName;
		int partId, stateId;
		IntPtr themeHandle;
		public WXPPainterArgs(string themeName, int partId, int stateId) {
			this.themeName = themeName;
			this.partId = partId;
			this.stateId = stateId;
			// The handle starts as IntPtr.Zero and the bounds as empty until a caller sets them.
			themeHandle = IntPtr.Zero;
			bounds = Rectangle.Empty; 
		}
		public Rectangle Bounds { get { return bounds;} set { bounds = value; } }

		public string ThemeName { get { return themeName; } set { themeName = value; } }
		public int StateId { get { return stateId; } set { stateId = value; } }
		public int PartId { get { return partId; } set { partId = value; } }
		public IntPtr ThemeHandle { get { return themeHandle; } set { themeHandle = value; } }
	}
}
