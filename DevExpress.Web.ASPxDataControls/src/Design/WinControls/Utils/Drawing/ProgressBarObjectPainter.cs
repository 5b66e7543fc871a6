/*
 * Paints a progress bar from a ProgressBarObjectInfoArgs. DrawObject optionally fills the
 * background, then DrawBar picks solid or block drawing. Both paths use CalcProgressBounds for the
 * filled area and CreateBrush for the colour. A Percent of 1 or more fills the whole area.
 * Horizontal bars grow from the left, or from the right when ReverseDraw is set. Vertical bars
 * grow from the bottom, or from the top when reversed.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class ProgressBarObjectPainter : ObjectPainter {
		protected virtual bool AllowBroken { get { return true; } } 
		public override Rectangle GetObjectClientRectangle(ObjectInfoArgs e) {
			return e.Bounds;
		}
		public override Rectangle CalcObjectBounds(ObjectInfoArgs e) {
			return Rectangle.Empty;
		}
		public override Rectangle CalcBoundsByClientRectangle(ObjectInfoArgs e, Rectangle client) {
			return Rectangle.Empty;
		}
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) {
			return new Rectangle(0, 0, 4, 2);
		}
		public override void DrawObject(ObjectInfoArgs e) {
			ProgressBarObjectInfoArgs info = e as ProgressBarObjectInfoArgs;
			// The background uses the appearance's back brush over the whole bounds, not just the
			// filled part.
			if(info.FillBackground) {
				info.Cache.Paint.FillRectangle(e.Graphics, 
					info.Appearance.GetBackBrush(info.Cache), info.Bounds);
			}
			DrawBar(info);
		}
		protected virtual void DrawBar(ProgressBarObjectInfoArgs e) {
			if(e.IsBroken) DrawBroken(e);
			else DrawSolid(e);
		}
		protected virtual void DrawBroken(ProgressBarObjectInfoArgs e) {
			Brush brush = CreateBrush(e);
			Rectangle rect = CalcProgressBounds(e), indicator = rect;
			int sz = e.IsVertical ? indicator.Width : indicator.Height;
			// Each block is 62% of the bar's thickness. Example: a height of 16 gives sz = 9, and
			// blocks are laid out every 11 pixels because of the 2-pixel gap.
			sz = (int)(sz * 0.62f);
			int start;
			if(!e.IsVertical) {
				if(e.ReverseDraw) {
					start = indicator.Left;
					indicator.X = indicator.Right - sz;
				}
				else start = indicator.Right;
				indicator.Width = sz;
				// The loop steps block by block from the anchored edge toward start. Example with
				// a horizontal, forward bar: rect (2,2,96,16), sz 9, start 98. Blocks go at X = 2,
				// 13, ..., 79. At X = 90 the width is cut to 8. When Percent is 1, that partial
				// block is drawn, and the next step gives a negative width and ends the loop.
				while(e.ReverseDraw ? indicator.Left >= start : indicator.Right <= start) {
					e.Cache.Paint.FillGradientRectangle(e.Graphics, brush, indicator);
					if(e.ReverseDraw) {
						indicator.X -= sz + 2;
						// In reverse, a step that crosses start moves the block to start and
						// resizes it. A width under 1 ends drawing, and when Percent is below 1
						// the partial block is skipped.
						if(indicator.X <= start && (indicator.X + sz) > start) {
							indicator.Width = start - indicator.X - 2;
							indicator.X = start;
							if(indicator.Width < 1) break;
							else if(e.Percent < 1f) return; 
						}
					}
					else {
						indicator.X += sz + 2;
						// Forward: when the next block would pass start, it is trimmed to end
						// there. If Percent is below 1, the method returns instead, so only whole
						// blocks show.
						if(indicator.Right >= start) {
							indicator.Width = start - indicator.X;
							if(indicator.Width < 1) break;
							else if(e.Percent < 1f) return; 
						}
					}
				}
			}
			else {
				// The vertical case mirrors the horizontal one. Forward blocks start at the bottom
				// and move up toward rect.Y, and reversed blocks move down toward the bottom.
				if(e.ReverseDraw) start = indicator.Bottom;
				else {
					indicator.Y = indicator.Bottom - sz;
					start = rect.Y;
				}
				indicator.Height = sz;
				while(e.ReverseDraw ? indicator.Bottom <= start : indicator.Top >= start) {
					e.Cache.Paint.FillGradientRectangle(e.Graphics, brush, indicator);
					if(e.ReverseDraw) {
						indicator.Y += sz + 2;
						if(indicator.Bottom >= start) {
							indicator.Height = start - indicator.Y;
							if(indicator.Height < 1) break;
							else if(e.Percent < 1f) return;
						}
					}
					else {
						indicator.Y -= sz + 2;
						if(indicator.Y <= start && (indicator.Y + sz) > start) {
							indicator.Height = start - indicator.Y - 2;
							indicator.Y = start;
							if(indicator.Height < 1) break;
							else if(e.Percent < 1f) return; 
						}
					}
				}
			}
		}
		protected virtual void DrawSolid(ProgressBarObjectInfoArgs e) {
			Brush brush = CreateBrush(e);
			e.Cache.Paint.FillGradientRectangle(e.Graphics, brush, CalcProgressBounds(e));
		}
		protected virtual Brush CreateBrush(ProgressBarObjectInfoArgs e) {
			// Equal colours use a solid brush. Otherwise the gradient spans the full Bounds rather
			// than the filled part, so a partly filled bar shows only the start end of the
			// gradient. Vertical bars put EndColor at the top and StartColor at the bottom.
			if(e.StartColor == e.EndColor) return e.Cache.GetSolidBrush(e.StartColor);
			if(e.IsVertical) return  e.Cache.GetGradientBrush(e.Bounds, e.EndColor, e.StartColor, LinearGradientMode.Vertical);
			return e.Cache.GetGradientBrush(e.Bounds, e.StartColor, e.EndColor, LinearGradientMode.Horizontal);
		}
		protected virtual Rectangle CalcProgressBounds(ProgressBarObjectInfoArgs e) {
			Rectangle rect = e.Bounds;
			// Block style insets the area by 2 pixels, but only when both sides exceed 4, so small
			// bars are not shrunk to nothing.
			if(AllowBroken && e.IsBroken && rect.Width > 4 && rect.Height > 4) rect.Inflate(-2, -2);
			if(e.Percent < 1f) {
				Size sz = rect.Size;
				if(!e.IsVertical) {
					// Example: width 96, Percent 0.5 gives 48. With ReverseDraw, X moves right by
					// 48 so the filled part hugs the right edge. Math.Min stops rounding from
					// exceeding the full size.
					rect.Width = Math.Min(Convert.ToInt32(e.Percent * sz.Width), sz.Width);
					if(e.ReverseDraw) rect.X += sz.Width - rect.Width;
				}
				else {
					rect.Height = Math.Min(Convert.ToInt32(e.Percent * sz.Height), sz.Height);
					if(!e.ReverseDraw) rect.Y += sz.Height - rect.Height;
				}
			}
			return rect;
		}
	}
}
