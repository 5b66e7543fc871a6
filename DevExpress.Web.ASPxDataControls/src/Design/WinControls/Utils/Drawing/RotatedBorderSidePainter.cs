/*
 * Chooses which three sides of a border to draw from a rotation angle, so the open side turns with
 * the angle. The base GetDegree returns 0.
 */
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class RotatedBorderSidePainter : BorderSidePainter {
		protected virtual int GetDegree(ObjectInfoArgs e) {
			return 0;
		}
		protected override BorderSide GetBorderSides(ObjectInfoArgs e) { 
			int degree = GetDegree(e);
			switch(degree) {
				case 90: return BorderSide.Top | BorderSide.Right | BorderSide.Bottom;
				case 180: return BorderSide.Left | BorderSide.Right | BorderSide.Bottom;
				case 270: return BorderSide.Left | BorderSide.Top | BorderSide.Bottom;
			}
			// This applies to 0 and to any angle other than exactly 90, 180 or 270. The bottom
			// edge is left open.
			return BorderSide.Left | BorderSide.Top | BorderSide.Right;
		}
	}
}
