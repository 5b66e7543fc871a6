/*
 * Owner-drawn painting for list box entries: each entry gets an optional numbered button on the
 * left showing its index, then a background and the item's text in the rest of the row. Paint
 * copies the per-item drawing arguments into fields, runs DrawItem (background, index button,
 * text), and then clears them, so the protected Canvas, ItemBounds, ItemState and ItemIndex
 * helpers only hold values during a Paint call. A single cached Font and a single cached
 * SolidBrush are reused across entries and replaced whenever a different style or colour is asked
 * for. Dispose releases those two cached objects.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Frames {
        using System;
        using System.Design;
        using System.Drawing;
        using System.Windows.Forms;
        using DevExpress.Web.ASPxDataControls.Design.WinControls;
        using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;

        public class CollectionListBoxItemPainter : IDisposable {
                public CollectionListBoxItemPainter(ListBox owner) {
                        fOwner = owner;
                }

                /// <summary>
                /// Only the cached font and brush are owned here; the SystemBrushes and SystemPens
                /// values used elsewhere are not disposed.
                /// </summary>
                public virtual void Dispose() {
                        if (fFontCache != null) fFontCache.Dispose();
                        if (fBrushCache != null) fBrushCache.Dispose();
                }
                /// <summary>
                /// Setting a different value repaints the owner list box; setting the same value
                /// does nothing.
                /// </summary>
                public bool ShowIndexButtons {
                        get { return fShowIndexButtons; }
                        set {
                                if (fShowIndexButtons != value) {
                                        fShowIndexButtons = value;
                                        if(Owner != null) Owner.Invalidate();
                                }
                        }
                }
                /// <summary>
                /// Chooses between the flat border style and the classic button look in DrawButton,
                /// and changes the selection colours used by BackgroundBrush and TextBrush.
                /// </summary>
                public bool FlatStyle {
                        get { return fFlatStyle; }
                        set {
                                if(fFlatStyle != value) {
                                        fFlatStyle = value;
                                        if(Owner != null) Owner.Invalidate();
                                }
                        }
                }

                private ListBox fOwner;
                private bool fShowIndexButtons = true;
                private bool fFlatStyle = true;
                /// <summary>
                /// These four fields hold the arguments of the entry being drawn and are reset
                /// after every Paint call.
                /// </summary>
                private Graphics fGraphics = null;
                private DrawItemState fItemState = DrawItemState.None;
                private int fItemIndex = -1;
                private Rectangle fItemBounds = Rectangle.Empty;
                private Font fFontCache = null;
                private SolidBrush fBrushCache = null;

                /// <summary>
                /// The control argument is not read; drawing always goes through Owner. The state
                /// is passed separately from data, so the caller decides which flags (selected,
                /// disabled, hot-light) count.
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
                protected ListBox Owner {
                        get { return fOwner; }
                }
                protected int ItemIndex {
                        get { return fItemIndex; }
                }
                protected Rectangle ItemBounds {
                        get { return fItemBounds; }
                }
                protected DrawItemState ItemState {
                        get { return fItemState; }
                }
                protected Graphics Canvas {
                        get { return fGraphics; }
                }

                /// <summary>
                /// Order matters: the background fills only the text area, so the index button
                /// drawn next is not painted over, and the text goes on top of the background.
                /// </summary>
                protected virtual void DrawItem() {
                        DrawBackground();
                        if(ShowIndexButtons) DrawIndexButton();
                        DrawText();
                }
                /// <summary>
                /// Arguments are evaluated left to right, so IndexButtonBounds measures with the
                /// cached bold font before DrawingFont fetches the font that is actually drawn. In
                /// the opposite order, the measurement would dispose the font that had just been
                /// passed in.
                /// </summary>
                protected virtual void DrawIndexButton() {
                        DrawButton(ItemIndex.ToString(), IndexButtonBounds,
                                !IsDisabled, false, DrawingFont, SystemBrushes.ControlText,
                                StringAlignment.Center, StringAlignment.Center);
                }
                /// <summary>
                /// A selected entry gets a fill with a one-pixel Highlight outline. Any other entry
                /// gets a plain fill in the owner's back colour. In both cases only the text
                /// rectangle is covered.
                /// </summary>
                protected virtual void DrawBackground() {
                        if(IsSelected) {
                                DrawFilledRectangle(GetTextRect(), SystemPens.Highlight, BackgroundBrush);
                        }
                        else {
                                Canvas.FillRectangle(BackgroundBrush, GetTextRect());
                        }
                }
                /// <summary>
                /// GetTextRect is evaluated before DrawingFont for the same reason as in
                /// DrawIndexButton: the bold measurement inside it must not replace the font after
                /// it has been fetched.
                /// </summary>
                protected virtual void DrawText() {
                        DrawString(Owner.Items[ItemIndex].ToString(), GetTextRect(), 
                                DrawingFont, TextBrush, !IsDisabled, StringAlignment.Center, 
                                StringAlignment.Near);
                }
                /// <summary>
                /// With index buttons the text starts at the button's right edge. For example, with
                /// a button 17 wide and ItemBounds X=0, Width=200, the result is X=17, Width=183.
                /// </summary>
                protected virtual Rectangle GetTextRect() {
                        Rectangle result = ItemBounds;
                        if(ShowIndexButtons) {
                                result.X = IndexButtonBounds.Right;
                                result.Width = result.Width - IndexButtonBounds.Width;
                        }
                        return result;
                }
                /// <summary>
                /// Keeps one font at a time and makes a new one only when the requested style
                /// differs from the cached one, disposing the old one. A font returned earlier is
                /// no longer valid after a call with another style.
                /// </summary>
                protected Font GetNewFont(Font baseFont, FontStyle newStyle) {
                        if(fFontCache == null) fFontCache = new Font(baseFont, newStyle);
                        else if(!fFontCache.Style.Equals(newStyle)) {
                                fFontCache.Dispose();
                                fFontCache = new Font(baseFont, newStyle);
                        }
                        return fFontCache;
                }
                /// <summary>
                /// Same one-object cache for brushes: asking for a different colour disposes the
                /// previously returned brush. Each brush must therefore be used before the next
                /// colour is requested.
                /// </summary>
                protected Brush GetSolidBrush(Color color) {
                        if(fBrushCache == null) fBrushCache = new SolidBrush(color);
                        else if(fBrushCache.Color != color) {
                                fBrushCache.Dispose();
                                fBrushCache = new SolidBrush(color);
                        }
                        return fBrushCache;
                }
                /// <summary>
                /// Rounds the measured width to the nearest pixel, so 12.5 becomes 12 and 12.6
                /// becomes 13.
                /// </summary>
                protected int GetTextWidth(string text, Font font) {
                        return (int) Math.Round(Canvas.MeasureString(text, font).Width);
                }

                /// <summary>
                /// Empty or negative rectangles are skipped. The text stays on one line and is cut
                /// with an ellipsis if too long. When disabled, it is drawn in the engraved
                /// disabled style and the brush argument is ignored.
                /// </summary>
                protected void DrawString(string text, Rectangle rect, Font font, Brush brush, 
                        bool enabled, StringAlignment vAlign, StringAlignment hAlign) {
                        if(rect.Width <= 0 || rect.Height <= 0) return;

                        StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
                        format.LineAlignment = vAlign;
                        format.Trimming = StringTrimming.EllipsisCharacter;
                        format.Alignment = hAlign;

                        if(enabled) { Canvas.DrawString(text, font, brush, rect, format); }
                        else { ControlPaint.DrawStringDisabled(Canvas, text, font, SystemColors.Control, rect, format); }
                        format.Dispose();
                }
                /// <summary>
                /// The outline is drawn one pixel smaller in each direction because DrawRectangle
                /// covers width+1 by height+1 pixels; this keeps the border inside the filled area.
                /// </summary>
                protected void DrawFilledRectangle(Rectangle rect, Pen pen, Brush brush) {
                        if (rect.Width <= 0 || rect.Height <= 0) return;
                        fGraphics.FillRectangle(brush, rect);
                        rect.Width -= 1;
                        rect.Height -= 1;
                        fGraphics.DrawRectangle(pen, rect);
                }

                /// <summary>
                /// Flat style fills the button with the control colour and draws a raised or sunken
                /// 3D border. Otherwise the standard button face is drawn, with the Pushed state
                /// added when pushed is true.
                /// </summary>
                protected void DrawButton(Rectangle bounds, bool pushed) {
                        if(bounds.Width <= 0 || bounds.Height <= 0) return;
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
                protected void DrawButton(string caption, Rectangle bounds,
                        bool enabled, bool pushed, Font font, Brush brush,
                        int xOffset, int yOffset, StringAlignment vAlign, StringAlignment hAlign) {
                        DrawButton(bounds, pushed);
                        // The caption area is narrowed by the 3D border width on the left and
                        // right, so the text does not overlap the button edges.
                        bounds.Inflate(-SystemInformation.Border3DSize.Width, 0);
                        bounds.X += xOffset;
                        bounds.Y += yOffset;
                        DrawString(caption, bounds, font, brush, enabled, vAlign, hAlign);
                }
                protected void DrawButton(string caption, Rectangle bounds,
                        bool enabled, bool pushed, Font font, Brush brush,
                        StringAlignment vAlign, StringAlignment hAlign) {
                        DrawButton(caption, bounds, enabled, pushed, font, brush, 0, 0, vAlign, hAlign);
                }
                protected void DrawButton(string caption, Rectangle bounds,
                        bool enabled, bool pushed, Font font, Brush brush) {
                        DrawButton(caption, bounds, enabled, pushed,
                                font, brush, StringAlignment.Near, StringAlignment.Near);
                }

                protected bool IsDisabled {
                        get { return ((ItemState & DrawItemState.Disabled) == DrawItemState.Disabled); }
                }
                protected bool IsSelected {
                        get { return ((ItemState & DrawItemState.Selected) == DrawItemState.Selected); }
                }
                protected bool IsHighlighted {
                        get { return ((ItemState & DrawItemState.HotLight) == DrawItemState.HotLight); }
                }
                protected bool IsChecked {
                        get { return ((ItemState & DrawItemState.Checked) == DrawItemState.Checked); }
                }

                /// <summary>
                /// Hot-lit entries add Bold to the owner's font style. The result comes from the
                /// shared font cache.
                /// </summary>
                protected Font DrawingFont {
                        get {
                                FontStyle style = Owner.Font.Style;
                                if(IsHighlighted) style |= FontStyle.Bold;
                                return GetNewFont(Owner.Font, style);
                        }
                }
                /// <summary>
                /// The smallest button is a square with the side equal to the list's item height.
                /// </summary>
                protected Size GetMinButtonSize() {
                        return new Size(Owner.ItemHeight, Owner.ItemHeight);
                }
                /// <summary>
                /// Each caption widens the button to its bold text width plus two border widths, if
                /// that is larger than the square. For example, with ItemHeight 16, a text width of
                /// 13 and a border of 2, the width is max(16, 17) = 17.
                /// </summary>
                protected Size GetMinButtonSize(string[] captions) {
                        Size result = GetMinButtonSize();
                        foreach(string caption in captions) {
                                result.Width = Math.Max(result.Width, GetTextWidth(caption,
                                        GetNewFont(Owner.Font, FontStyle.Bold)) +
                                        SystemInformation.Border3DSize.Width * 2);
                        }
                        return result;
                }
                protected Size GetMinButtonSize(string caption) {
                        return GetMinButtonSize(new string[] { caption });
                }
                /// <summary>
                /// The button is sized for the widest index label, the last index (Count - 1), so
                /// every row's button has the same width. With 12 items it is measured for "11".
                /// </summary>
                private Rectangle IndexButtonBounds {
                        get {
                                return new Rectangle(ItemBounds.Location,
                                        GetMinButtonSize((Owner.Items.Count - 1).ToString()));
                        }
                }
                /// <summary>
                /// A selected, enabled entry uses the flat highlight colour or the system highlight
                /// brush, depending on FlatStyle. All other entries, including selected but
                /// disabled ones, use the owner's back colour.
                /// </summary>
                private Brush BackgroundBrush {
                        get {
                                if(IsSelected && !IsDisabled) {
                                        if(FlatStyle)
                                                return GetSolidBrush(ColorUtils.FlatBarItemHighLightBackColor);
                                        return SystemBrushes.Highlight;
                                }
                                else return GetSolidBrush(Owner.BackColor);
                        }
                }
                /// <summary>
                /// HighlightText is only used with the non-flat system highlight background.
                /// Otherwise the owner's fore colour is used.
                /// </summary>
                private Brush TextBrush {
                        get {
                                if(IsSelected && !FlatStyle) return SystemBrushes.HighlightText;
                                return GetSolidBrush(Owner.ForeColor);
                        }
                }
        }
}
