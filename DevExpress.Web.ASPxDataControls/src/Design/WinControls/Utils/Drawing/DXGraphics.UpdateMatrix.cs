/*
 * The rest of GraphicsInfoArgs (DXGraphics.cs): UpdateMatrix, which the Offset getter calls while the matrix is
 * not ready. It takes the transform of the current Graphics; its translation is the offset.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public partial class GraphicsInfoArgs {
		protected virtual void UpdateMatrix() {
			Graphics g = Graphics;
			matrix = g != null ? g.Transform : null;
			offset = matrix != null ? new Point((int)matrix.OffsetX, (int)matrix.OffsetY) : Point.Empty;
			matrixReady = true;
		}
	}
}
