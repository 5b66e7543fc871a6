/*
 * Paints one owner-drawn list box item at a time. Paint stores the current item's graphics,
 * bounds, state and index in fields, runs DrawItem, then resets them, so the protected helpers and
 * state properties work only during a Paint call. DrawItem fills the background, can draw a button
 * showing the item index on the left, and draws the item text in the rest of the row. A single
 * font and a single brush are cached and replaced when another style or color is asked for, and
 * Dispose releases them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design.Frames {
	#region CollectionListBoxItemPainter
	public class CollectionListBoxItemPainter: IDisposable {
		private ListBox fOwner;
		private bool fShowIndexButtons = true;
		private bool fFlatStyle = true;
		private Graphics fGraphics = null;
		private DrawItemState fItemState = DrawItemState.None;
		private int fItemIndex = -1;
		private Rectangle fItemBounds = Rectangle.Empty;
		private Font fFontCache = null;
		private SolidBrush fBrushCache = null;
		public CollectionListBoxItemPainter(ListBox owner) {
			this.fOwner = owner;
		}
		/// <summary>
		/// Releases only the cached font and brush; system brushes and the owner list box are left
		/// alone.
		/// </summary>
		public virtual void Dispose() {
			if(fFontCache != null) fFontCache.Dispose();
			if(fBrushCache != null) fBrushCache.Dispose();
		}
		public bool ShowIndexButtons {
			get { return fShowIndexButtons; }
			set {
				// Returning on an unchanged value avoids a needless repaint of the owner.
				if(fShowIndexButtons == value) return;
				fShowIndexButtons = value;
				if(Owner != null) Owner.Invalidate();
			}
		}
		public bool FlatStyle {
			get { return fFlatStyle; }
			set {
				if(fFlatStyle == value) return;
				fFlatStyle = value;
				if(Owner != null) Owner.Invalidate();
			}
		}
		/// <summary>
		/// The per-item fields are reset afterwards, so Canvas is null outside this call. The
		/// separate state argument, not data.State, is what IsSelected, IsDisabled and the other
		/// flags read.
		/// </summary>
		public void Paint(ListBox control, DrawItemEventArgs data, DrawItemState state) {
			fGraphics = data.Graphics;
			fItemBounds = data.Bounds;
			fItemState = state;
			fItemIndex = data.Index;
			DrawItem();
			fGraphics = null;
			fItemBounds = Rectangle.Empty;
			fItemState = DrawItemState.None;
			fItemIndex = -1;
		}
		protected ListBox Owner { get { return fOwner; } }
		protected int ItemIndex { get { return fItemIndex; } }
		protected Rectangle ItemBounds { get { return fItemBounds; } }
		protected DrawItemState ItemState { get { return fItemState; } }
		protected Graphics Canvas { get { return fGraphics; } }
		/// <summary>
		/// Background goes first so the index button and the text are drawn over it.
		/// </summary>
		protected virtual void DrawItem() {
			DrawBackground();
			if(ShowIndexButtons) DrawIndexButton();
			DrawText();
		}
		protected virtual void DrawIndexButton() {
			DrawButton(ItemIndex.ToString(),
				IndexButtonBounds, !IsDisabled, false, DrawingFont,
				SystemBrushes.ControlText,
				StringAlignment.Center,StringAlignment.Center
				);
		}
		protected virtual void DrawBackground() {
			// Both branches cover only the text rectangle, so the index button area is never
			// filled here; selected items also get an outline in the highlight color.
			if(IsSelected) DrawFilledRectangle(GetTextRect(), SystemPens.Highlight, BackgroundBrush);
			else Canvas.FillRectangle(BackgroundBrush, GetTextRect());
		}
		protected virtual void DrawText() {
			DrawString(Owner.Items[ItemIndex].ToString(), GetTextRect(), DrawingFont, TextBrush, !IsDisabled,
				StringAlignment.Center, StringAlignment.Near);
		}
		/// <summary>
		/// Example: item bounds at X=0, Width=200 with an 18-pixel index button give a text
		/// rectangle at X=18, Width=182.
		/// </summary>
		protected virtual Rectangle GetTextRect() {
			Rectangle rect = ItemBounds;
			if(ShowIndexButtons) {
				rect.X = IndexButtonBounds.Right;
				rect.Width -= IndexButtonBounds.Width;
			}
			return rect;
		}
		/// <summary>
		/// The cache holds one font and is keyed on style alone. Asking for another style disposes
		/// the previous font, so a font returned earlier must not be used after such a call.
		/// </summary>
		protected Font GetNewFont(Font baseFont, FontStyle newStyle) {
			if(this.fFontCache == null) fFontCache = new Font(baseFont, newStyle);
			else if(!fFontCache.Style.Equals(newStyle)) {
				fFontCache.Dispose();
				fFontCache = new Font(baseFont, newStyle);
			}
			return fFontCache;
		}
		/// <summary>
		/// A single-entry brush cache keyed on color; requesting another color disposes the brush
		/// returned before.
		/// </summary>
		protected Brush GetSolidBrush(Color color) {
			if(fBrushCache == null) fBrushCache = new SolidBrush(color);
			else if(fBrushCache.Color != color) {
				fBrushCache.Dispose();
				fBrushCache = new SolidBrush(color);
			}
			return fBrushCache;
		}
		protected int GetTextWidth(string text, Font font) {
			// Measures with the current Canvas, so it works only during Paint; the width is
			// rounded to the nearest pixel.
			return (int)Math.Round(Canvas.MeasureString(text, font).Width);
		}
		protected void DrawString(string text, Rectangle rect, Font font, Brush brush, bool enabled, StringAlignment vAlign, StringAlignment hAlign) {
			// Empty rectangles are skipped, for example when the index button takes the whole item
			// width.
			if(rect.Width <= 0 || rect.Height <= 0) return;
			StringFormat sf = new StringFormat(StringFormatFlags.NoWrap);
			sf.LineAlignment = vAlign;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			sf.Alignment = hAlign;
			if(enabled) Canvas.DrawString(text, font, brush, rect, sf);
			else ControlPaint.DrawStringDisabled(Canvas, text, font, SystemColors.Control, rect, sf);
			sf.Dispose();
		}
		protected void DrawFilledRectangle(Rectangle rect, Pen pen, Brush brush) {
			if(rect.Width <= 0 || rect.Height <= 0) return;
			fGraphics.FillRectangle(brush, rect);
			// DrawRectangle outlines one pixel past the given width and height, so both shrink by
			// one to keep the border inside the filled area.
			rect.Width--;
			rect.Height--;
			fGraphics.DrawRectangle(pen, rect);
		}
		protected void DrawButton(Rectangle bounds, bool pushed) {
			if(bounds.Width <= 0 || bounds.Height <= 0) return;
			// Flat style fills with the control color and draws a thin 3D border; otherwise
			// ControlPaint draws a classic button.
			if(FlatStyle) {
				Border3DStyle style = Border3DStyle.RaisedInner;
				if(pushed) style = Border3DStyle.SunkenOuter;
				Canvas.FillRectangle(SystemBrushes.Control, bounds);
				ControlPaint.DrawBorder3D(Canvas, bounds, style);
			}
			else {
				ButtonState state = ButtonState.Normal;
				if(pushed) state |= ButtonState.Pushed;
				ControlPaint.DrawButton(Canvas, bounds, state);
			}
		}
		protected void DrawButton(string caption, Rectangle bounds, bool enabled, bool pushed, Font font, Brush brush,
			int xOffset, int yOffset, StringAlignment vAlign, StringAlignment hAlign) {
			DrawButton(bounds, pushed);
			// The caption area is narrowed by the 3D border width on each side so the text does
			// not cover the border.
			bounds.Inflate(-SystemInformation.Border3DSize.Width, 0);
			bounds.X += xOffset;
			bounds.Y += yOffset;
			DrawString(caption, bounds, font, brush, enabled, vAlign, hAlign);
		}
		protected void DrawButton(string caption, Rectangle bounds, bool enabled, bool pushed, Font font, Brush brush,
			StringAlignment vAlign, StringAlignment hAlign) {
			DrawButton(caption, bounds, enabled, pushed, font, brush, 0, 0, vAlign, hAlign);
		}
		protected void DrawButton(string caption, Rectangle bounds, bool enabled, bool pushed, Font font, Brush brush) {
			DrawButton(caption, bounds, enabled, pushed, font, brush, StringAlignment.Near, StringAlignment.Near);
		}
		protected bool IsDisabled {
			get { return (ItemState & DrawItemState.Disabled) == DrawItemState.Disabled; }
		}
		protected bool IsSelected {
			get { return (ItemState & DrawItemState.Selected) == DrawItemState.Selected; }
		}
		protected bool IsHighlighted {
			get { return (ItemState & DrawItemState.HotLight) == DrawItemState.HotLight; }
		}
		protected bool IsChecked {
			get { return (ItemState & DrawItemState.Checked) == DrawItemState.Checked; }
		}
		protected Font DrawingFont {
			get {
				FontStyle style = Owner.Font.Style;
				// Hot-lit items are drawn bold. The bold flag is added to the owner font's own
				// style.
				if(IsHighlighted) style |= FontStyle.Bold;
				return GetNewFont(Owner.Font, style);
			}
		}
		protected Size GetMinButtonSize() {
			// Buttons are at least square, one item height on each side.
			return new Size(Owner.ItemHeight, Owner.ItemHeight);
		}
		protected Size GetMinButtonSize(string[] captions) {
			Size result = GetMinButtonSize();
			foreach(string caption in captions) {
				// Captions are measured in bold, plus both borders. Example: item height 16, a
				// caption 20 pixels wide and 2-pixel borders give width 24.
				result.Width = Math.Max(result.Width, 
					GetTextWidth(caption, GetNewFont(Owner.Font, FontStyle.Bold)) +
					SystemInformation.Border3DSize.Width * 2);
			}
			return result;
		}
		protected Size GetMinButtonSize(string caption) {
			return GetMinButtonSize(new string[] { caption });
		}
		private Rectangle IndexButtonBounds {
			get {
				// Sized for the largest index, Count - 1, so every row's button has the same width
				// and the text lines up. For example, 120 items are sized for "119".
				return new Rectangle(ItemBounds.Location, GetMinButtonSize((Owner.Items.Count - 1).ToString()));
			}
		}
		private Brush BackgroundBrush {
			get {
				// Selected, enabled items use the flat highlight color in flat style or the system
				// highlight brush otherwise; all other items use the owner's back color.
				if(IsSelected && !IsDisabled) {
					if(FlatStyle) {
						return GetSolidBrush(DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.ColorUtils.FlatBarItemHighLightBackColor);
					}
					else return SystemBrushes.Highlight;
				}
				else {
					return GetSolidBrush(Owner.BackColor);
				}
			}
		}
		private Brush TextBrush {
			get {
				// Highlight text is used only for selected items in non-flat style; in flat style
				// selected items keep the owner's fore color.
				if(IsSelected && !FlatStyle) return SystemBrushes.HighlightText;
				else {
					return GetSolidBrush(Owner.ForeColor);
				}
			}
		}
	}
	#endregion CollectionListBoxItemPainter
}
