/*
 * Works like the ultra-flat border, except that the selected state draws a one-pixel rectangle in
 * the Office 2003 border colour instead of the system highlight colour.
 */
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class Office2003BorderPainter : UltraFlatBorderPainter {
		public Office2003BorderPainter(bool alwaysDrawSelected) : base(alwaysDrawSelected){
		}
		public Office2003BorderPainter() : base(){
		}
		protected override void DrawSelected(ObjectInfoArgs e) {
			Pen p = e.Cache.GetPen(Office2003Colors.Default[Office2003Color.Border]);
			e.Cache.Paint.DrawRectangle(e.Graphics, p, e.Bounds);
		}
	}
}
