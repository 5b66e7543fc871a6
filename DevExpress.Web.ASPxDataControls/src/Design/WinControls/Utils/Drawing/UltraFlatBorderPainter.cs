/*
 * Draws a one-pixel flat outline whose look depends on the object state. Disabled objects get a
 * dark border-colour frame. Normal objects get an outline drawn with the back appearance's pen.
 * Any other state, or every non-disabled state when alwaysDrawSelected is set, gets a
 * highlight-coloured outline. The draw methods and AlwaysDrawSelected are virtual so subclasses
 * can restyle single states.
 */
using System.Drawing;
using System.Windows.Forms;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class UltraFlatBorderPainter : BorderPainter {
		private bool alwaysDrawSelected = false;
		public UltraFlatBorderPainter(bool alwaysDrawSelected) : base(){
			this.alwaysDrawSelected = alwaysDrawSelected;
		}
		public UltraFlatBorderPainter() : this(false) {
		}
		protected virtual bool AlwaysDrawSelected { get { return alwaysDrawSelected; }}
		public override void DrawObject(ObjectInfoArgs e) {
			// The disabled check comes first, so it wins even when AlwaysDrawSelected is true.
			if(e.State == ObjectState.Disabled) DrawDisabled(e); 
			else {
				if(!AlwaysDrawSelected) {
					if(e.State == ObjectState.Normal || e.State == ObjectState.Disabled) { 
						DrawSimple(e);
						return;
					}
				}
				DrawSelected(e);
			}
		}
		protected virtual void DrawDisabled(ObjectInfoArgs e) {
			BBrushes border = new BBrushes(e.Cache, GetBorderColor(e));			
			FlatButtonObjectPainter.DrawFlatBounds(e, e.Bounds, border.Dark, border.Dark);
		}
		protected virtual void DrawSimple(ObjectInfoArgs e) {
			BorderObjectInfoArgs ee = e as BorderObjectInfoArgs;
			// The pen comes from BackAppearance, so a normal-state outline takes the background
			// colour and can blend into the surrounding area.
			Pen p = ee.BackAppearance.GetBackPen(e.Cache);
			e.Cache.Paint.DrawRectangle(e.Graphics, p, e.Bounds);
		}
		protected virtual void DrawSelected(ObjectInfoArgs e) {
			Pen p = e.Cache.GetPen(SystemColors.Highlight);
			e.Cache.Paint.DrawRectangle(e.Graphics, p, e.Bounds);
		}
	}
}
