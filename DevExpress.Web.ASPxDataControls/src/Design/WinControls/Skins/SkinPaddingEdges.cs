/*
 * Holds padding for four sides, either as one shared value or per side, and applies it to
 * rectangles. Deflate shrinks bounds and Inflate grows them. Reduce cuts padding that is larger
 * than a content size and uses UpdateMargins and GetMargin to take the excess from both sides of
 * each axis. Property setters call OnChanged, while Scale, Clone and Reduce's margin trimming
 * write the fields directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Skins {
    public class SkinPaddingEdges : ICloneable {
        /// <summary>
        /// While true, top holds the shared value and the Left, Right and Bottom getters return it,
        /// so the left, right and bottom fields may hold older numbers.
        /// </summary>
        bool all = true;
        int top, right, left, bottom;
        public SkinPaddingEdges() { }
        /// <summary>
        /// Stores the value in all four fields, as the All setter does, since IsEmpty and Equals
        /// read those fields directly.
        /// </summary>
        public SkinPaddingEdges(int all) {
            this.all = true;
            this.top = this.left = this.right = this.bottom = all;
        }
        public SkinPaddingEdges(int left, int top, int right, int bottom) {
            this.all = false;
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        protected virtual void OnChanged() {
        }
        public bool IsEmpty { get { return left == 0 && top == 0 && right == 0 && bottom == 0; } }

        [System.ComponentModel.RefreshProperties(RefreshProperties.All), DefaultValue(0)]
        public int All {
            // In per-side mode All reads as 0 even when sides are set.
            get { return all ? top : 0; }
            set {
                // Any side setter leaves shared mode, and setting All returns to it by writing the
                // value into all four fields.
                if (!all || top != value) {
                    this.all = true;
                    top = left = right = bottom = value;
                    OnChanged();
                }
            }
        }
        [System.ComponentModel.RefreshProperties(RefreshProperties.All), DefaultValue(0)]
        public int Bottom {
            get { return all ? top : bottom; }
            set {
                if (all || bottom != value) {
                    this.all = false;
                    this.bottom = value;
                    OnChanged();
                }
            }
        }
        [System.ComponentModel.RefreshProperties(RefreshProperties.All), DefaultValue(0)]
        public int Top {
            get { return top; }
            set {
                if (all || top != value) {
                    this.all = false;
                    this.top = value;
                    OnChanged();
                }
            }
        }
        [System.ComponentModel.RefreshProperties(RefreshProperties.All), DefaultValue(0)]
        public int Left {
            get { return all ? top : left; }
            set {
                if (all || left != value) {
                    this.all = false;
                    this.left = value;
                    OnChanged();
                }
            }
        }
        [System.ComponentModel.RefreshProperties(RefreshProperties.All), DefaultValue(0)]
        public int Right {
            get { return all ? top : right; }
            set {
                if (all || right != value) {
                    this.all = false;
                    this.right = value;
                    OnChanged();
                }
            }
        }
        public override string ToString() { return string.Empty; }
        public override int GetHashCode() {
            return base.GetHashCode();
        }
        /// <summary>
        /// Compares the mode flag and the raw fields, not the property values.
        /// </summary>
        public override bool Equals(object obj) {
            SkinPaddingEdges pe = obj as SkinPaddingEdges;
            if (pe == null) return false;
            return (pe.all == all && pe.top == top && pe.left == left && pe.bottom == bottom && pe.right == right);
        }
        /// <summary>
        /// Products are truncated toward zero, so top 5 with dy 1.5 becomes 7 and left 3 with dx
        /// 0.5 becomes 1.
        /// </summary>
        public void Scale(float dx, float dy) {
            top = (int)(top * dy);
            left = (int)(left * dx);
            right = (int)(right * dx);
            bottom = (int)(bottom * dy);
        }
        /// <summary>
        /// By designer convention, shared mode writes only All, and per-side mode writes each
        /// non-zero side.
        /// </summary>
        bool ShouldSerializeAll() { return all && top != 0; }
        bool ShouldSerializeBottom() { return !all && bottom != 0; }
        bool ShouldSerializeLeft() { return !all && left != 0; }
        bool ShouldSerializeRight() { return !all && right != 0; }
        bool ShouldSerializeTop() { return !all && top != 0; }
        void ResetAll() { All = 0; }
        void ResetBottom() { Bottom = 0; }
        void ResetLeft() { Left = 0; }
        void ResetRight() { Right = 0; }
        void ResetTop() { Top = 0; }
        #region ICloneable Members
        public object Clone() {
            SkinPaddingEdges res = new SkinPaddingEdges();
            res.all = all;
            res.top = top;
            res.right = right;
            res.bottom = bottom;
            res.left = left;
            return res;
        }
        #endregion
        public Rectangle Deflate(Rectangle bounds) {
            if(IsEmpty) return bounds;
            Rectangle r = bounds;
            // When the padding does not fit, the width collapses to 0. X moves to the old right
            // edge only if Left alone is too wide, so X=10, W=3, Left=4 gives X=13, W=0.
            if(r.Width < (Left + Right)) {
                if(r.Width < Left) r.X += r.Width;
                r.Width = 0;
            }
            else {
                r.X += Left;
                r.Width -= Left + Right;
            }
            if(r.Height < (Top + Bottom)) {
                if(r.Height < Top) r.Y += r.Height;
                r.Height = 0;
            }
            else {
                r.Y += Top;
                r.Height -= Top + Bottom;
            }
            return r;
        }

        /// <summary>
        /// Not clamped, so negative padding shrinks the bounds.
        /// </summary>
        public Rectangle Inflate(Rectangle bounds) {
            bounds.X -= Left;
            bounds.Width += (Left + Right);
            bounds.Y -= Top;
            bounds.Height += (Top + Bottom);
            return bounds;
        }

        internal void Reduce(Size content) {
            // With no horizontal padding, vertical padding is never reduced either.
            if(IsEmpty || (Left == 0 && Right == 0)) return;
            // A positive delta is how far padding exceeds content. Left 6 + Right 6 against width
            // 8 gives 4.
            int deltax = Left + Right - content.Width;
            int deltay = Top + Bottom - content.Height;
            if(deltax < 1 && deltay < 1) return;
            // The chained assignment runs from Bottom outward, copies the shared value into every
            // field and leaves per-side mode.
            if(all) Left = Top = Right = Bottom = All;
            UpdateMargins(ref left, ref right, deltax);
            UpdateMargins(ref top, ref bottom, deltay);
        }

        void UpdateMargins(ref int near, ref int far, int delta) {
            if(delta > 0) {
                if(delta < 2) {
                    near = GetMargin(near, ref delta);
                    far = GetMargin(far, ref delta);
                    return;
                }
                // Half of the delta goes to near and the rest to far. Whatever near cannot absorb
                // moves to far, and far's leftover goes back to near. With near 10, far 1 and
                // delta 6, near drops to 7, far to 0, and then near to 5.
                int mt = delta / 2;
                int mb = delta - mt;
                near = GetMargin(near, ref mt);
                mb += mt;
                far = GetMargin(far, ref mb);
                near = GetMargin(near, ref mb);
            }
        }

        int GetMargin(int current, ref int delta) {
            // Takes as much of delta as current allows and leaves the unabsorbed rest in delta.
            // Current 2 with delta 5 returns 0 and leaves delta 3.
            if(delta == 0 || current < 1) return current;
            if(current < delta) {
                delta = delta - current;
                return 0;
            }
            current -= delta;
            delta = 0;
            return current;
        }
    }
}
