/*
 * Lays out and hit-tests a scroll bar drawn for a ScrollBarBase: it works out the two arrow-button
 * rectangles and the thumb rectangle, turns pointer positions into values while the thumb is
 * dragged, and tracks the hot and pressed states. The three rectangles are cached: the bounds
 * getters call Calculate, which fills them only while isReady is false, so after any change of
 * size, range or value, Reset must be called before the getters show that change. On a
 * right-to-left horizontal bar the increment and decrement buttons swap places and thumb movement
 * is mirrored. A drag must start with BeforeThumbTracking before GetValueByPos is called.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.ViewInfo {
    using System;
	using System.Drawing;
    using System.Windows.Forms;
    
    public class ScrollBarViewInfo {
		/// <summary>
		/// Smallest thumb length in pixels. It is applied before the 90% cap in
		/// CalcThumbButtonBounds, so the cap wins in a very short track.
		/// </summary>
		const int ThumbMinWidth = 8;
		ScrollBarBase scrollBar;
		ScrollBarState state;
		bool isReady;
		bool isThumbFlashing;
		Rectangle incButtonBounds, decButtonBounds, thumbButtonBounds;
		/// <summary>
		/// Holds a fractional value while the thumb is dragged, so that pixel moves worth less than
		/// one unit add up instead of being lost to rounding. oldTrackingPos is the pointer
		/// position those moves are measured from.
		/// </summary>
		float thumbTrackValue;
		int oldTrackingPos;

		public ScrollBarViewInfo(ScrollBarBase scrollBar) {
			this.scrollBar = scrollBar;
			state = ScrollBarState.Normal;
			isThumbFlashing = false;
			thumbTrackValue = 0.0f;
			oldTrackingPos = 0;
			Reset();
		}
		
		public ScrollBarBase ScrollBar { get { return scrollBar; }}

		public bool IsReady {
			get { return isReady; }
			// Setting true fills the cache at once. Setting false clears the three rectangles.
			set {
				if(value == IsReady)
					return;
				if(!value) {
					Reset();
					return;
				}
				Calculate();
			}
		}

		public Rectangle IncButtonBounds {
			get {
				Calculate();
				return incButtonBounds;
			}
		}

		public Rectangle DecButtonBounds {
			get {
				Calculate();
				return decButtonBounds;
			}
		}

		public Rectangle ThumbButtonBounds {
			get {
				Calculate();
				return thumbButtonBounds;
			}
		}

		/// <summary>
		/// The range must be wider than one page. For example, Minimum 0, Maximum 10 and
		/// LargeChange 11 give VisibleMaximum 0, so the bar is disabled.
		/// </summary>
		public bool Enabled { get { return ScrollBar.Enabled && VisibleMaximum - Minimum > 0; } }

		public ScrollBarState State {
			get { return state; }
			set { state = value; }
		}

		public void Calculate() {
			if(IsReady) return;
			CalculateCore();
			isReady = true;
		}

		public void Reset() {
			isReady = false;
			ResetCore();
		}

		public bool IsRightToLeft { get { return ScrollBar.RightToLeft == RightToLeft.Yes && ScrollBarType == ScrollBarType.Horizontal; }}

		public bool IsThumbFlashing {
			get { return isThumbFlashing; }
			set { isThumbFlashing = value; }
		}
		
		protected void CalculateCore() {
			incButtonBounds = CalcIncButtonBounds;
			decButtonBounds = CalcDecButtonBounds;
			thumbButtonBounds = CalcThumbButtonBounds;
		}

		protected void ResetCore() {
			incButtonBounds = decButtonBounds = thumbButtonBounds = Rectangle.Empty;
		}
		
		protected Rectangle CalcIncButtonBounds {
			get {
				if(!IsRightToLeft)
					return VisibleIncButtonBounds;
				// On a right-to-left horizontal bar the increment button takes the left-hand slot,
				// where the decrement button normally sits.
				return incButtonBounds = VisibleDecButtonBounds;
			}
		}
			
		protected Rectangle CalcDecButtonBounds {
			get {
				if(!IsRightToLeft)
					return VisibleDecButtonBounds;
				return VisibleIncButtonBounds;
			}
		}
			
		protected Rectangle CalcThumbButtonBounds {
			get {
				if(!IsThumbVisible) return Rectangle.Empty;
				// The thumb length is in proportion to the page. With a track of 100 px,
				// LargeChange 10 and a range of 0 to 100, the thumb is 10 px, and it is capped at
				// 100 - 10 = 90 px.
				int thumbWidth = ScrollAreaWidth * LargeChange / (Maximum - Minimum);
				if(thumbWidth < ThumbMinWidth)
					thumbWidth = ThumbMinWidth;
				if(thumbWidth > ScrollAreaWidth - ScrollAreaWidth / 10)
					thumbWidth = ScrollAreaWidth - ScrollAreaWidth / 10;
				int thumbPos;
				// While dragging, the fractional track value is used only if it still rounds to
				// the committed Value, which lets the thumb follow the pointer between whole
				// values. Otherwise the position comes from VisibleValue.
				if(ScrollBarState.ThumbPressed == state && ThumbTrackIntValue == ScrollBar.Value) {
					float trackValue = !IsRightToLeft ? thumbTrackValue : VisibleMaximum - Minimum - thumbTrackValue;
					thumbPos = (int)((ScrollAreaWidth - thumbWidth) * trackValue / (VisibleMaximum - Minimum));
				}
				else thumbPos = (ScrollAreaWidth - thumbWidth) * VisibleValue / (VisibleMaximum - Minimum);
				// The offset is shifted by ButtonWidth because the track begins after the
				// decrement button.
				thumbPos = Math.Min(thumbPos, ScrollAreaWidth - thumbWidth) + ButtonWidth;
				if(ScrollBarType == ScrollBarType.Horizontal)
					return new Rectangle(thumbPos, 0, thumbWidth, ScrollBarHeight);
				return new Rectangle(0, thumbPos, ScrollBarHeight, thumbWidth);
			}
		}
		
		/// <summary>
		/// Seeds the fractional value from the current Value and sets the reference pointer
		/// position for a new drag.
		/// </summary>
		public void BeforeThumbTracking(int pos) {
			oldTrackingPos = pos;
			thumbTrackValue = ScrollBar.Value;
		}
		
		public int ThumbTrackIntValue { get { return (int)Math.Round(thumbTrackValue); }}

		public int GetValueByPos(int pos) {
			float oldThumbTrackValue = thumbTrackValue;
			// A pointer over either button snaps the value to that end of the range, mirrored for
			// right-to-left.
			if(pos < ButtonWidth) {
				thumbTrackValue = !IsRightToLeft ? Minimum : VisibleMaximum;
			} else if(pos > ScrollBarWidth - ButtonWidth) {
				thumbTrackValue = !IsRightToLeft ? VisibleMaximum : Minimum;
			} else {
				int thumbWidth = ScrollBarType == ScrollBarType.Horizontal ? ThumbButtonBounds.Width : ThumbButtonBounds.Height;
				// Converts the pixel delta into value units. With a 100 px track, a 10 px thumb
				// and a range of 0 to 91, one pixel equals 91 / 90, about 1.01 units.
				float add = ((float)(pos - oldTrackingPos)) * (VisibleMaximum - Minimum) / (ScrollAreaWidth - thumbWidth);
				if(!IsRightToLeft)
					thumbTrackValue += add;
				else
					thumbTrackValue -= add;
			}
			if(thumbTrackValue < Minimum)
				thumbTrackValue = Minimum;
			if(thumbTrackValue > VisibleMaximum)
				thumbTrackValue = VisibleMaximum;
			// The reference position moves only when the value changes. A pointer dragged past a
			// clamped end must therefore come back to that spot before the value moves again.
			if(oldThumbTrackValue != thumbTrackValue)
				oldTrackingPos = pos;
			return ThumbTrackIntValue;
		}

		/// <summary>
		/// Returns only pressed states. Hot states come from UpdateHotState.
		/// </summary>
		public ScrollBarState GetScrollBarState(Point pt, bool pressed) {
			ScrollBarHitTest scrollBarHitTest = GetHitTest(pt);
			if(pressed && scrollBarHitTest == ScrollBarHitTest.IncButton)
				return ScrollBarState.IncButtonPressed;
			if(pressed && scrollBarHitTest == ScrollBarHitTest.DecButton)
				return ScrollBarState.DecButtonPressed;
			if(pressed && scrollBarHitTest == ScrollBarHitTest.IncArea)
				return ScrollBarState.IncAreaPressed;
			if(pressed && scrollBarHitTest == ScrollBarHitTest.DecArea)
				return ScrollBarState.DecAreaPressed;
			if(pressed && scrollBarHitTest == ScrollBarHitTest.Thumb)
				return ScrollBarState.ThumbPressed;
			return ScrollBarState.Normal;
		}

		public ScrollBarHitTest GetHitTest(Point pt) {
			// Empty increment-button bounds mean the buttons are hidden because ButtonWidth is
			// zero, so nothing can be hit.
			if(IncButtonBounds.IsEmpty) return ScrollBarHitTest.None;
			if(IncButtonBounds.Contains(pt)) return ScrollBarHitTest.IncButton;
			if(DecButtonBounds.Contains(pt)) return ScrollBarHitTest.DecButton;
			Rectangle thumbBounds = ThumbButtonBounds;
			if(thumbBounds.IsEmpty) return ScrollBarHitTest.None;
			if(thumbBounds.Contains(pt)) return ScrollBarHitTest.Thumb;
			if(ScrollBarType == ScrollBarType.Horizontal) {
				if(!IsRightToLeft) {
					if(pt.X < thumbBounds.X)
						return ScrollBarHitTest.DecArea;
					return ScrollBarHitTest.IncArea;
				}
				// On a right-to-left horizontal bar, the area to the right of the thumb
				// decrements.
				if(pt.X > thumbBounds.Right)
					return ScrollBarHitTest.DecArea;
				return ScrollBarHitTest.IncArea;
			}
			if(pt.Y < thumbBounds.Y)
				return ScrollBarHitTest.DecArea;
			return ScrollBarHitTest.IncArea;
		}
		
		public void UpdateHotState(Point pt) {
			// Hover is ignored while any pressed state is active, so moving the pointer doesn't
			// clear a press.
			if(IsNormalOrHotState(State)) {
				ScrollBarState oldState = State;
				ScrollBarHitTest scrollBarHitTest = GetHitTest(pt);
				state = ScrollBarState.Normal;
				if(ScrollBarHitTest.IncButton == scrollBarHitTest) state = ScrollBarState.IncButtonHot;
				if(ScrollBarHitTest.DecButton == scrollBarHitTest) state = ScrollBarState.DecButtonHot;
				if(ScrollBarHitTest.Thumb == scrollBarHitTest) state = ScrollBarState.ThumbHot;
				// Repaints the old and the new region only when the state actually changed.
				if(oldState != State) {
					InvalidateByState(oldState);
					InvalidateByState(State);
				}
			}
		}

		public bool IsNormalOrHotState(ScrollBarState state) {
			return ScrollBarState.Normal == state ||
				   ScrollBarState.DecButtonHot == state ||
					ScrollBarState.IncButtonHot == state ||
					ScrollBarState.ThumbHot == state;
		}

		public int LargeChange { get { return ScrollBar.LargeChange; } }

		public int Maximum { get { return ScrollBar.Maximum; } }

		public int Minimum { get { return ScrollBar.Minimum; } }
		
		public ScrollBarType ScrollBarType { get { return ScrollBar.ScrollBarType; } }

		public int VisibleValue { get { return ScrollBar.VisibleValue; }}

		/// <summary>
		/// The highest value the scroll position can reach. Maximum 100 with LargeChange 10 gives
		/// 91.
		/// </summary>
		public int VisibleMaximum { get { return Maximum - LargeChange + 1; } }
			
		public Rectangle VisibleIncButtonBounds {
			get {
				if(ButtonWidth == 0)
					return Rectangle.Empty;
				if(ScrollBarType == ScrollBarType.Horizontal)
					return new Rectangle(ScrollBarWidth - ButtonWidth, 0, ButtonWidth, ScrollBarHeight);
				return new Rectangle(0, ScrollBarWidth - ButtonWidth, ScrollBarHeight, ButtonWidth);
			}
		}
			
		public Rectangle VisibleDecButtonBounds {
			get {
				if(ButtonWidth == 0)
					return Rectangle.Empty;
				if(ScrollBarType == ScrollBarType.Horizontal)
					return new Rectangle(0, 0, ButtonWidth, ScrollBarHeight);
				return new Rectangle(0, 0, ScrollBarHeight, ButtonWidth);
			}
		}
		
		public bool IsThumbVisible { get { return Enabled && Maximum != Minimum && ScrollAreaWidth >= 10; }}

		/// <summary>
		/// The thickness across the scroll direction. ScrollBarWidth is the length along it.
		/// </summary>
		int ScrollBarHeight {
			get {
				if(ScrollBarType == ScrollBarType.Horizontal)
					return ScrollBar.Height;
				return ScrollBar.Width;
			}
		}

		public int ScrollBarWidth {
			get {
				if(ScrollBarType == ScrollBarType.Horizontal)
					return ScrollBar.Width;
				return ScrollBar.Height;
			}
		}

		/// <summary>
		/// Uses the system arrow size. It returns zero if the arrow is more than twice the bar
		/// length, and otherwise caps it at half that length. For example, an arrow of 17 on a bar
		/// of length 30 gives 15, which leaves a track of 0.
		/// </summary>
		public int ButtonWidth {
			get {
				int width = ScrollBarType == ScrollBarType.Horizontal ? 
					SystemInformation.HorizontalScrollBarArrowWidth : 
					SystemInformation.VerticalScrollBarArrowHeight;
				if(width > ScrollBarWidth * 2)
					return 0;
				if(width > ScrollBarWidth / 2)
					width = ScrollBarWidth / 2;
				return width;
			}
		}

		/// <summary>
		/// The track between the two buttons. It is zero when the buttons are hidden, which also
		/// hides the thumb through IsThumbVisible.
		/// </summary>
		public int ScrollAreaWidth {
			get {
				if(ButtonWidth == 0)
					return 0;
				return ScrollBarWidth - ButtonWidth * 2;
			}
		}

		/// <summary>
		/// IncAreaPressed repaints the increment button's bounds. DecAreaPressed and Normal repaint
		/// nothing.
		/// </summary>
		void InvalidateByState(ScrollBarState state) {
			Rectangle invalidRect = Rectangle.Empty;
			if(ScrollBarState.IncAreaPressed == state)
				invalidRect = IncButtonBounds;
			if(ScrollBarState.IncButtonHot == state || ScrollBarState.IncButtonPressed == state)
				invalidRect = IncButtonBounds;
			if(ScrollBarState.DecButtonHot == state || ScrollBarState.DecButtonPressed == state)
				invalidRect = DecButtonBounds;
			if(ScrollBarState.ThumbHot == state || ScrollBarState.ThumbPressed == state)
				invalidRect = ThumbButtonBounds;
			if(!invalidRect.IsEmpty)
				ScrollBar.Invalidate(invalidRect);
		}
	}
}
