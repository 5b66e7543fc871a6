/*
 * Paints scroll bars for several look-and-feel styles. ScrollBarPainterBase takes a
 * ScrollBarInfoArgs whose ScrollBar.ViewInfo supplies the button and thumb bounds, the state and
 * the flashing flag. It draws the arrow buttons, then the thumb, then the track segments, and
 * hands each part to a button painter and a thumb painter that subclasses create through factory
 * methods. The Style3D, Flat and UltraFlat families differ only in the button painter they wrap,
 * and each lays a hatched brush over a flashing thumb. The XP family draws "scrollbar" theme parts
 * chosen by part ids, and the static GetPainter factories pick a family from
 * UserLookAndFeel.ActiveStyle.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Paint;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WXPaint;
using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls;
using DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.ViewInfo {
	#region ScrollBarThumbButtonInfoArgs
	/// <summary>
	/// Arguments for the button that draws the thumb. They add the flashing flag and orientation,
	/// which the thumb button painters read back after a downcast.
	/// </summary>
	public class ScrollBarThumbButtonInfoArgs : StyleObjectInfoArgs {
		bool isFlashing;
		ScrollBarType scrollBarType;
		public ScrollBarThumbButtonInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject style, 
			AppearanceObject backStyle, ObjectState state, bool isFlashing, ScrollBarType scrollBarType) : base(cache, bounds, style, backStyle, state) {
			this.isFlashing = isFlashing;
			this.scrollBarType = scrollBarType;
		}

		public bool IsFlashing {
			get { return isFlashing; }
			set { isFlashing = value; }
		}
		/// <summary>
		/// Static, so one hatch brush is shared by every instance and every thumb painter that
		/// reads FlashingBrush.
		/// </summary>
		static Brush flashingBrush = new HatchBrush(HatchStyle.Percent50, Color.Black, Color.White);		
		public Brush FlashingBrush { get { return flashingBrush; } }
		public ScrollBarType ScrollBarType { get { return scrollBarType; } }
	}
	#endregion

	#region ScrollBarThumbPinterBase
	/// <summary>
	/// Draws a thumb by converting its ScrollBarThumbInfoArgs into arguments for a wrapped button
	/// painter. Subclasses choose that painter and may replace the conversion.
	/// </summary>
	public abstract class ScrollBarThumbPainterBase : ObjectPainter {
		ObjectPainter buttonPainter;

		public ScrollBarThumbPainterBase() {
			// CreateButtonPainter is virtual and runs from this base constructor, before any
			// derived constructor body. An override must not rely on fields that a derived
			// constructor assigns.
			this.buttonPainter = CreateButtonPainter();
		}

		public override void DrawObject(ObjectInfoArgs e) {
			ObjectInfoArgs infoArgs = CreateInfoArgs(e);
			// A thumb that cannot be pressed shows Normal instead of Pressed. The default
			// CanBePressed is false; XPScrollBarThumbPainter returns true.
			if(!CanBePressed && ObjectState.Pressed == infoArgs.State) infoArgs.State = ObjectState.Normal;
			this.ButtonPainter.DrawObject(infoArgs);
		}

		public ObjectPainter ButtonPainter { get { return buttonPainter; } }
		protected virtual ObjectInfoArgs CreateInfoArgs(ObjectInfoArgs e) {
			// Requires e to be a ScrollBarThumbInfoArgs; any other type throws an
			// InvalidCastException at these casts.
			return new ScrollBarThumbButtonInfoArgs(e.Cache, e.Bounds, ((ScrollBarThumbInfoArgs)e).Appearance, 
				((ScrollBarThumbInfoArgs)e).BackAppearance,	e.State, ((ScrollBarThumbInfoArgs)e).IsFlashing, ((ScrollBarThumbInfoArgs)e).ScrollBarType);
		}

	
		protected abstract ObjectPainter CreateButtonPainter();
		protected virtual bool CanBePressed { get { return false;} }
	}
	#endregion

	#region ScrollBarPainterBase
	/// <summary>
	/// Arguments for a whole scroll bar. The state is always Normal, and the per-part bounds and
	/// ScrollBarState are read live from ScrollBar.ViewInfo instead of being stored here.
	/// </summary>
	public class ScrollBarInfoArgs : StyleObjectInfoArgs { 
		ScrollBarBase scrollBar;
		public ScrollBarInfoArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject style, AppearanceObject backStyle,
			ScrollBarBase scrollBar) : base(cache, bounds, style, backStyle, ObjectState.Normal) {
			this.scrollBar = scrollBar;
		}

		public ScrollBarBase ScrollBar { get { return scrollBar; } }
		public ScrollBarViewInfo ViewInfo { get { return ScrollBar.ViewInfo; } }
		public ScrollBarState ScrollBarState { get { return this.ViewInfo.State; } }
		public Rectangle DecButtonBounds { get { return this.ViewInfo.DecButtonBounds; } }
		public Rectangle IncButtonBounds { get { return this.ViewInfo.IncButtonBounds; } }
		public Rectangle ThumbButtonBounds { get { return this.ViewInfo.ThumbButtonBounds; } }
	}
	
	/// <summary>
	/// Base painter that lays out and draws a complete scroll bar. It delegates arrows and thumb to
	/// the painters made by the two abstract factories and fills the track with hatch brushes built
	/// from system colors.
	/// </summary>
	public abstract class ScrollBarPainterBase : ObjectPainter {
		Brush scrollAreaBrush;
		Brush pressedScrollAreaBrush;
		protected abstract ScrollBarButtonPainterBase CreateScrollBarButtonPainter();
		protected abstract ScrollBarThumbPainterBase CreateScrollBarThumbPainter();
		ScrollBarButtonPainterBase buttonPainter;
		ScrollBarThumbPainterBase thumbPainter;
		public ScrollBarPainterBase() {
			// Both factory methods are virtual calls made during base construction, so they run
			// before a subclass's constructor body. XPScrollBarPainter therefore creates its own
			// partPainter afterwards, in its own constructor.
			this.buttonPainter = CreateScrollBarButtonPainter();
			this.thumbPainter = CreateScrollBarThumbPainter();
			scrollAreaBrush = new HatchBrush(HatchStyle.Percent50, SystemColors.Control, SystemColors.Window);
			pressedScrollAreaBrush = new HatchBrush(HatchStyle.Percent50, SystemColors.ControlDarkDark, SystemColors.WindowText);
		}

		public override void DrawObject(ObjectInfoArgs e) {
			// e must be a ScrollBarInfoArgs. Otherwise args is null and the next line throws a
			// NullReferenceException.
			ScrollBarInfoArgs args = e as ScrollBarInfoArgs;
			// Parts are drawn in a fixed order: arrow buttons, but only when the increment button
			// has bounds; then the thumb, only when it has bounds; then the track, always.
			if(!args.IncButtonBounds.IsEmpty) DrawArrowButtons(args);
			if(!args.ThumbButtonBounds.IsEmpty) DrawThumbButton(args);
			DrawScrollArea(args);
		}

		protected virtual System.Drawing.Color ButtonBackColor { get { return SystemColors.Control; } }

		protected virtual void DrawNormalScrollArea(ScrollBarInfoArgs e, Rectangle bounds, bool isInc) {
			e.Cache.Paint.FillRectangle(e.Graphics, this.ScrollAreaBrush, bounds);
		}

		protected virtual void DrawPressedScrollArea(ScrollBarInfoArgs e, Rectangle bounds, bool isInc) {
			e.Cache.Paint.FillRectangle(e.Graphics, this.PressedScrollAreaBrush, bounds);
		}

		protected virtual Brush ScrollAreaBrush { get { return scrollAreaBrush; } }
		protected virtual Brush PressedScrollAreaBrush { get { return pressedScrollAreaBrush; } }

		void DrawArrowButtons(ScrollBarInfoArgs e) {
			ScrollBarButtonInfoArgs incButtonInfo = new ScrollBarButtonInfoArgs(e.Cache, e.IncButtonBounds, e.Appearance, 
				e.BackAppearance, GetIncScrollButton(e), GetIncButtonState(e));
			// Sets the button back color on e.Appearance after the increment button arguments are
			// built and before the decrement button arguments are built from it.
			e.Appearance.BackColor = this.ButtonBackColor;
			ScrollBarButtonInfoArgs decButtonInfo = new ScrollBarButtonInfoArgs(e.Cache, e.DecButtonBounds, e.Appearance, 
				e.BackAppearance, GetDecScrollButton(e), GetDecButtonState(e));

			this.buttonPainter.DrawObject(incButtonInfo);
			this.buttonPainter.DrawObject(decButtonInfo);
		}

		void DrawThumbButton(ScrollBarInfoArgs e) {
			ScrollBarThumbInfoArgs thumbInfo = new ScrollBarThumbInfoArgs(e.Cache, e.ThumbButtonBounds, e.Appearance, e.BackAppearance, GetThumbButtonState(e), 
				e.ViewInfo.IsThumbFlashing, e.ScrollBar.ScrollBarType);
			this.thumbPainter.DrawObject(thumbInfo);
		}

		/// <summary>
		/// Splits the track between the visible arrow buttons into a decrement segment before the
		/// thumb and an increment segment after it. Coordinates start at 0 on the cross axis, so
		/// bounds are relative to the scroll bar.
		/// </summary>
		void DrawScrollArea(ScrollBarInfoArgs e) {
			Rectangle decAreaBounds, incAreaBounds;
			Rectangle decButtonBounds = e.ViewInfo.VisibleDecButtonBounds;
			Rectangle incButtonBounds = e.ViewInfo.VisibleIncButtonBounds;

			// With no thumb, the whole gap between the buttons is one segment, drawn Normal with
			// isInc true. Horizontal example: dec Right 16, inc X 84, height 16 gives (16, 0, 68,
			// 16).
			if(e.ThumbButtonBounds.IsEmpty) {
				if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) 
					decAreaBounds = new Rectangle(decButtonBounds.Right, 0, incButtonBounds.X - decButtonBounds.Right, decButtonBounds.Height);
				else 
					decAreaBounds = new Rectangle(0, decButtonBounds.Bottom, decButtonBounds.Width, incButtonBounds.Y - decButtonBounds.Bottom);
				DrawNormalScrollArea(e, decAreaBounds, true);
				return;
			}

			// With a thumb at X 40 and width 20, and the same buttons as above, the decrement
			// segment is (16, 0, 24, 16) and the increment segment is (60, 0, 24, 16).
			if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) 
				decAreaBounds = new Rectangle(decButtonBounds.Right, 0, e.ThumbButtonBounds.X - decButtonBounds.Right, decButtonBounds.Height);
			else 
				decAreaBounds = new Rectangle(0, decButtonBounds.Bottom, decButtonBounds.Width, e.ThumbButtonBounds.Y - decButtonBounds.Bottom);
			
			if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) 
				incAreaBounds = new Rectangle(e.ThumbButtonBounds.Right, 0, incButtonBounds.X - e.ThumbButtonBounds.Right, e.ThumbButtonBounds.Height);
			else 
				incAreaBounds = new Rectangle(0, e.ThumbButtonBounds.Bottom, e.ThumbButtonBounds.Width, incButtonBounds.Y - e.ThumbButtonBounds.Bottom);
			// In right-to-left layout the two rectangles swap. DecAreaPressed, IncAreaPressed and
			// the isInc flag then apply to the mirrored segments.
			if(e.ViewInfo.IsRightToLeft) {
				Rectangle tmp = decAreaBounds;
				decAreaBounds = incAreaBounds;
				incAreaBounds = tmp;
			}

			// Only the segment named by ScrollBarState is drawn pressed. The other segment, and
			// both segments in any other state, use the normal brush.
			if(e.ScrollBarState == ScrollBarState.DecAreaPressed) DrawPressedScrollArea(e, decAreaBounds, false);
			else DrawNormalScrollArea(e, decAreaBounds, false);
			if(e.ScrollBarState == ScrollBarState.IncAreaPressed) DrawPressedScrollArea(e, incAreaBounds, true);
			else DrawNormalScrollArea(e, incAreaBounds, true);
		}

		/// <summary>
		/// A vertical bar always increments downward. A horizontal one points right, or left when
		/// right-to-left, mirroring GetDecScrollButton.
		/// </summary>
		ScrollButton GetIncScrollButton(ScrollBarInfoArgs e) {
			if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) return e.ViewInfo.IsRightToLeft ? ScrollButton.Left : ScrollButton.Right;
			return ScrollButton.Down;
		}

		ScrollButton GetDecScrollButton(ScrollBarInfoArgs e) {
			if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) return e.ViewInfo.IsRightToLeft ? ScrollButton.Right : ScrollButton.Left;
			return ScrollButton.Up;
		}

		/// <summary>
		/// Disabled wins over hot and pressed. Each button reacts only to its own two states, so a
		/// hot increment button leaves this one Normal.
		/// </summary>
		ObjectState GetDecButtonState(ScrollBarInfoArgs e) {
			if(!e.ViewInfo.Enabled) return ObjectState.Disabled;
			else if(e.ScrollBarState == ScrollBarState.DecButtonHot) return ObjectState.Hot;
			else if(e.ScrollBarState == ScrollBarState.DecButtonPressed) return ObjectState.Pressed;
			return ObjectState.Normal;
		}

		ObjectState GetIncButtonState(ScrollBarInfoArgs e) {
			if(!e.ViewInfo.Enabled) return ObjectState.Disabled;
			else if(e.ScrollBarState == ScrollBarState.IncButtonHot) return ObjectState.Hot;
			else if(e.ScrollBarState == ScrollBarState.IncButtonPressed) return ObjectState.Pressed;
			return ObjectState.Normal;
		}

		/// <summary>
		/// Same priority as the arrow buttons, keyed on ThumbHot and ThumbPressed.
		/// </summary>
		ObjectState GetThumbButtonState(ScrollBarInfoArgs e) {
			if(!e.ViewInfo.Enabled) return ObjectState.Disabled;
			else if(e.ScrollBarState == ScrollBarState.ThumbHot) return ObjectState.Hot;
			else if(e.ScrollBarState == ScrollBarState.ThumbPressed) return ObjectState.Pressed;
			return ObjectState.Normal;
		}
	}
	#endregion

	#region Style3DScrollBarPainter
	/// <summary>
	/// Arrow button painter for the Style3D family that wraps Style3DButtonObjectPainter.
	/// </summary>
	public class Style3DScrollBarButtonPainter : ScrollBarButtonPainterBase {
		public Style3DScrollBarButtonPainter() { }
		protected override ObjectPainter CreateButtonPainter() { 
			return new Style3DButtonObjectPainter();
		}
	}

	/// <summary>
	/// Thumb button that draws the Style3D background first and then, while flashing, overlays the
	/// shared hatch brush on the same rectangle. Expects ScrollBarThumbButtonInfoArgs.
	/// </summary>
	public class Style3DScrollBarThumbButtonPainter : Style3DButtonObjectPainter { 
		public Style3DScrollBarThumbButtonPainter() { }
		protected override void DrawButtonBackground(ObjectInfoArgs e, AppearanceObject style, Rectangle r) {
			base.DrawButtonBackground(e, style, r);
			if(((ScrollBarThumbButtonInfoArgs)e).IsFlashing) { 
				e.Cache.Paint.FillRectangle(e.Graphics, ((ScrollBarThumbButtonInfoArgs)e).FlashingBrush, r);
			}
		}
	}

	public class Style3DScrollBarThumbPainter : ScrollBarThumbPainterBase {
		public Style3DScrollBarThumbPainter() { }

		protected override ObjectPainter CreateButtonPainter() {
			return new Style3DScrollBarThumbButtonPainter();
		}
	}

	/// <summary>
	/// Style3D scroll bar that only supplies the Style3D button and thumb painters to the base
	/// layout.
	/// </summary>
	public class Style3DScrollBarPainter : ScrollBarPainterBase {
		public Style3DScrollBarPainter() { }

		protected override ScrollBarButtonPainterBase CreateScrollBarButtonPainter() {
			return new Style3DScrollBarButtonPainter();
		}

		protected override ScrollBarThumbPainterBase CreateScrollBarThumbPainter() {
			return new Style3DScrollBarThumbPainter();
		}
	}

	#endregion

	#region FlatScrollBarPainter
	/// <summary>
	/// Flat family; it has the same structure as Style3D, with FlatButtonObjectPainter underneath.
	/// </summary>
	public class FlatScrollBarButtonPainter : ScrollBarButtonPainterBase { 
		public FlatScrollBarButtonPainter() {}
		protected override ObjectPainter CreateButtonPainter() {
			return new FlatButtonObjectPainter();
		}
	}

	public class FlatScrollBarThumbButtonPainter : FlatButtonObjectPainter {
		public FlatScrollBarThumbButtonPainter() {}
		/// <summary>
		/// The flashing overlay is painted after the flat background, so it stays visible over it.
		/// </summary>
		protected override void DrawButtonBackground(ObjectInfoArgs e, AppearanceObject style, Rectangle r) {
			base.DrawButtonBackground(e, style, r);
			if(((ScrollBarThumbButtonInfoArgs)e).IsFlashing) { 
				e.Cache.Paint.FillRectangle(e.Graphics, ((ScrollBarThumbButtonInfoArgs)e).FlashingBrush, r);
			}
		}
	}

	public class FlatScrollBarThumbPainter : ScrollBarThumbPainterBase {
		public FlatScrollBarThumbPainter() {}
		protected override ObjectPainter CreateButtonPainter() {
			return new FlatScrollBarThumbButtonPainter();
		}
	}

	public class FlatScrollBarPainter : ScrollBarPainterBase {
		public FlatScrollBarPainter() {}
		protected override ScrollBarButtonPainterBase CreateScrollBarButtonPainter() {
			return new FlatScrollBarButtonPainter();
		}

		protected override ScrollBarThumbPainterBase CreateScrollBarThumbPainter() {
			return new FlatScrollBarThumbPainter();
		}
	}
	#endregion

	#region UltraFlatScrollBarPainter
	/// <summary>
	/// UltraFlat family, built like the Style3D and Flat families on UltraFlatButtonObjectPainter.
	/// </summary>
	public class UltraFlatScrollBarButtonPainter : ScrollBarButtonPainterBase {
		public UltraFlatScrollBarButtonPainter() { }

		protected override ObjectPainter CreateButtonPainter() { 
			return new UltraFlatButtonObjectPainter();
		}
	}

	public class UltraFlatScrollBarThumbButtonPainter : UltraFlatButtonObjectPainter { 
		public UltraFlatScrollBarThumbButtonPainter() { }
		/// <summary>
		/// Same flashing overlay as the other families, drawn over the ultra-flat background.
		/// </summary>
		protected override void DrawButtonBackground(ObjectInfoArgs e, AppearanceObject style, Rectangle r) {
			base.DrawButtonBackground(e, style, r);
			if(((ScrollBarThumbButtonInfoArgs)e).IsFlashing) { 
				e.Cache.Paint.FillRectangle(e.Graphics, ((ScrollBarThumbButtonInfoArgs)e).FlashingBrush, r);
			}
		}
	}

	public class UltraFlatScrollBarThumbPainter : ScrollBarThumbPainterBase {
		public UltraFlatScrollBarThumbPainter() { }
		protected override ObjectPainter CreateButtonPainter() {
			return new UltraFlatScrollBarThumbButtonPainter();
		}
	}

	public class UltraFlatScrollBarPainter : ScrollBarPainterBase {
		public UltraFlatScrollBarPainter() { }

		protected override ScrollBarButtonPainterBase CreateScrollBarButtonPainter() {
			return new UltraFlatScrollBarButtonPainter();
		}

		protected override ScrollBarThumbPainterBase CreateScrollBarThumbPainter() {
			return new UltraFlatScrollBarThumbPainter();
		}
	}
	#endregion

	#region XPScrollBarPainter
	public class XPScrollBarButtonPainter : ScrollBarButtonPainterBase {
		public XPScrollBarButtonPainter() { }

		protected override ObjectPainter CreateButtonPainter() {
			return new XPAdvButtonPainter();
		}

		/// <summary>
		/// Only cache, bounds and state are copied into the XP arguments. The appearances are not
		/// carried over, and the direction comes from the ScrollButton mapped by GetButton.
		/// </summary>
		protected override ObjectInfoArgs CreateInfoArgs(ScrollBarButtonInfoArgs e) {
			XPAdvButtonInfoArgs info = new XPAdvButtonInfoArgs(GetButton(e.ScrollButton));
			info.Cache = e.Cache;
			info.Bounds = e.Bounds;
			info.State = e.State;
			return info;
		}

		/// <summary>
		/// The button kind from GetButton already carries the direction, so this flag is false for
		/// the XP buttons.
		/// </summary>
		protected override bool NeedToDrawArrow { get { return false; } }

		/// <summary>
		/// Up, Left and Right map one to one; Down and any other value fall through to
		/// ButtonPredefines.Down.
		/// </summary>
		ButtonPredefines GetButton(ScrollButton scrollButton) {
			switch(scrollButton) {
				case ScrollButton.Up: return ButtonPredefines.Up;
				case ScrollButton.Left: return ButtonPredefines.Left;
				case ScrollButton.Right: return ButtonPredefines.Right;
			}
			return ButtonPredefines.Down;
		}
	}

	/// <summary>
	/// Arguments that name which theme part of the "scrollbar" class to draw.
	/// </summary>
	public class XPScrollBarPartInfoArgs : ObjectInfoArgs {
		int partId;
		public XPScrollBarPartInfoArgs(GraphicsCache cache, Rectangle bounds, ObjectState state, int partId) : base(cache, bounds, state) {
			this.partId = partId;
		}

		public int PartId { get { return partId; } }
	}

	/// <summary>
	/// Theme painter for "scrollbar" parts. One instance can draw different parts because the part
	/// id is taken from the arguments on every draw.
	/// </summary>
	public class XPScrollBarPartPainter : XPObjectPainter {
		public XPScrollBarPartPainter() {	
			DrawArgs = new WXPPainterArgs("scrollbar", 0, 0);
		}

		protected override void UpdateDrawArgs(ObjectInfoArgs e) {
			base.UpdateDrawArgs(e);
			// Requires XPScrollBarPartInfoArgs; the part id set in the constructor is replaced
			// here before each draw.
			DrawArgs.PartId = ((XPScrollBarPartInfoArgs)e).PartId;
		}

		/// <summary>
		/// Theme state ids are computed with the same mapping used for buttons.
		/// </summary>
		protected override int CalcThemeStateId(ObjectInfoArgs e) {
			return this.CalcButtonStateId(e);
		}
	}

	/// <summary>
	/// XP thumb that draws in two passes: a body part, then a second part over the same bounds.
	/// Pressed is kept because CanBePressed is true.
	/// </summary>
	public class XPScrollBarThumbPainter : ScrollBarThumbPainterBase { 
		public XPScrollBarThumbPainter() {}
		protected override bool CanBePressed { get { return true; } }

		public override void DrawObject(ObjectInfoArgs e) {
			// The base call draws the body using the part id from CreateInfoArgs: 2 for
			// horizontal, 3 for vertical.
			base.DrawObject(e);
			// The second pass uses part 8 for horizontal and 9 for vertical.
			int partId = ((ScrollBarThumbInfoArgs)e).ScrollBarType == ScrollBarType.Horizontal ? 8 : 9;
			XPScrollBarPartInfoArgs arg = new XPScrollBarPartInfoArgs(e.Cache, e.Bounds, 
				e.State, partId);
			Rectangle minBounds = this.ButtonPainter.CalcObjectMinBounds(arg);
			// The second part is drawn only when the thumb is strictly larger than the part's
			// minimum in both dimensions. With a minimum of 8 by 8, a thumb of 16 by 7 gets no
			// second part.
			if(e.Bounds.Width > minBounds.Width && e.Bounds.Height > minBounds.Height)
				this.ButtonPainter.DrawObject(arg);
		}

		protected override ObjectPainter CreateButtonPainter() {
			return new XPScrollBarPartPainter();
		}

		/// <summary>
		/// Replaces the base conversion, so the wrapped painter receives XPScrollBarPartInfoArgs
		/// instead of ScrollBarThumbButtonInfoArgs.
		/// </summary>
		protected override ObjectInfoArgs CreateInfoArgs(ObjectInfoArgs e) {
			int partId = ((ScrollBarThumbInfoArgs)e).ScrollBarType == ScrollBarType.Horizontal ? 2 : 3;
			return new XPScrollBarPartInfoArgs(e.Cache, e.Bounds, e.State, partId);
		}
	}

	public class XPScrollBarPainter : ScrollBarPainterBase {
		/// <summary>
		/// A separate part painter for the track segments. It is created after the base constructor
		/// has already built the button and thumb painters.
		/// </summary>
		XPScrollBarPartPainter partPainter;
		public XPScrollBarPainter() {
			this.partPainter = new XPScrollBarPartPainter();
		}

		protected override ScrollBarButtonPainterBase CreateScrollBarButtonPainter() {
			return new XPScrollBarButtonPainter();
		}

		protected override ScrollBarThumbPainterBase CreateScrollBarThumbPainter() {
			return new XPScrollBarThumbPainter();
		}
		
		/// <summary>
		/// The track is drawn as a theme part, not with the base hatch brushes. The state passed in
		/// is what distinguishes a pressed segment.
		/// </summary>
		protected override void DrawNormalScrollArea(ScrollBarInfoArgs e, Rectangle bounds, bool isInc) {
			XPScrollBarPartInfoArgs arg = new XPScrollBarPartInfoArgs(e.Cache, bounds, ObjectState.Normal, GetScrollBarPartId(e, isInc));
			this.partPainter.DrawObject(arg);
		}

		protected override void DrawPressedScrollArea(ScrollBarInfoArgs e, Rectangle bounds, bool isInc) {
			XPScrollBarPartInfoArgs arg = new XPScrollBarPartInfoArgs(e.Cache, bounds, ObjectState.Pressed, GetScrollBarPartId(e, isInc));
			this.partPainter.DrawObject(arg);
		}

		/// <summary>
		/// Horizontal bars use part 4 for the increment segment and 5 for the decrement segment;
		/// vertical bars use 6 and 7. The no-thumb case passes isInc true, so the whole track gets
		/// 4 or 6.
		/// </summary>
		int GetScrollBarPartId(ScrollBarInfoArgs e, bool isInc) {
			if(e.ScrollBar.ScrollBarType == ScrollBarType.Horizontal) {
				return isInc ? 4 : 5;
			}
			return isInc ? 6 : 7;
		}

	}
	#endregion

	#region LookAndFeelPainter
	/// <summary>
	/// Returns a new scroll bar painter on every call. Office2003 chooses XP only when
	/// WXPPainter.Default.ThemesEnabled is true; WindowsXP always gets XP; every other style falls
	/// back to Flat.
	/// </summary>
	public class LookAndFeelScrollBarPainter { 
		public static ScrollBarPainterBase GetPainter(UserLookAndFeel lookAndFeel) {
			switch(lookAndFeel.ActiveStyle) {
				case ActiveLookAndFeelStyle.Style3D: return new Style3DScrollBarPainter();
				case ActiveLookAndFeelStyle.UltraFlat: return new UltraFlatScrollBarPainter();
				case ActiveLookAndFeelStyle.Office2003: 
					if(WXPPainter.Default.ThemesEnabled) return new XPScrollBarPainter();
					else return new FlatScrollBarPainter();
				case ActiveLookAndFeelStyle.WindowsXP: return new XPScrollBarPainter();
			}
			return new FlatScrollBarPainter();
		}
	}
	/// <summary>
	/// Uses the same style mapping as LookAndFeelScrollBarPainter, so arrow buttons made separately
	/// match the family of the whole bar.
	/// </summary>
	public class LookAndFeelScrollBarButtonPainter { 
		public static ScrollBarButtonPainterBase GetPainter(UserLookAndFeel lookAndFeel) {
			switch(lookAndFeel.ActiveStyle) {
				case ActiveLookAndFeelStyle.Style3D: return new Style3DScrollBarButtonPainter();
				case ActiveLookAndFeelStyle.UltraFlat: return new UltraFlatScrollBarButtonPainter();
				case ActiveLookAndFeelStyle.WindowsXP: return new XPScrollBarButtonPainter();
				case ActiveLookAndFeelStyle.Office2003: 
					if(WXPPainter.Default.ThemesEnabled) return new XPScrollBarButtonPainter();
					else return new FlatScrollBarButtonPainter();
			}
			return new FlatScrollBarButtonPainter();
		}
	}
	/// <summary>
	/// Thumb painter factory with the same mapping. Office2003 without themes gives the Flat thumb,
	/// and any style not listed gives Flat.
	/// </summary>
	public class LookAndFeelScrollBarThumbPainter { 
		public static ScrollBarThumbPainterBase GetPainter(UserLookAndFeel lookAndFeel) {
			switch(lookAndFeel.ActiveStyle) {
				case ActiveLookAndFeelStyle.Style3D: return new Style3DScrollBarThumbPainter();
				case ActiveLookAndFeelStyle.UltraFlat: return new UltraFlatScrollBarThumbPainter();
				case ActiveLookAndFeelStyle.Office2003: 
					if(WXPPainter.Default.ThemesEnabled) return new XPScrollBarThumbPainter(); 
					else return new FlatScrollBarThumbPainter();
				case ActiveLookAndFeelStyle.WindowsXP: return new XPScrollBarThumbPainter();
			}
			return new FlatScrollBarThumbPainter();
		}
	}
	#endregion

}
