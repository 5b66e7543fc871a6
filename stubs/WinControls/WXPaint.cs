// Stands in for the Windows XP theme painting of the control maker's WinForms utility library, which the scroll-bar
// painters in XtraEditors/ViewInfo/ScrollBarPainter.cs use: WXPPainter (draws a theme part through the platform's
// visual styles), XPObjectPainter and XPAdvButtonPainter with its info args, and UserLookAndFeel (the style a control
// is painted in). Without visual styles (as under Mono) the XP painters draw the classic WinForms button and arrow.
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WXPaint;
using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WXPaint {
	public class WXPPainter {
		static WXPPainter defaultPainter;
		public static WXPPainter Default {
			get {
				if(defaultPainter == null) defaultPainter = new WXPPainter();
				return defaultPainter;
			}
		}
		public virtual bool ThemesEnabled { get { return VisualStyleRenderer.IsSupported; } }
		// null when themes are off or the theme lacks the part
		protected virtual VisualStyleRenderer GetRenderer(WXPPainterArgs args) {
			if(!ThemesEnabled) return null;
			VisualStyleElement element = VisualStyleElement.CreateElement(args.ThemeName, args.PartId, args.StateId);
			return VisualStyleRenderer.IsElementDefined(element) ? new VisualStyleRenderer(element) : null;
		}
		// false when nothing could be drawn
		public virtual bool DrawTheme(WXPPainterArgs args, Graphics g) {
			VisualStyleRenderer renderer = GetRenderer(args);
			if(renderer == null) return false;
			renderer.DrawBackground(g, args.Bounds);
			return true;
		}
		public virtual Size GetThemePartSize(WXPPainterArgs args, Graphics g) {
			VisualStyleRenderer renderer = GetRenderer(args);
			return renderer == null ? Size.Empty : renderer.GetPartSize(g, ThemeSizeType.Minimum);
		}
	}

	// Draws one theme part (DrawArgs: theme class, part, state) in the bounds of the info args.
	public class XPObjectPainter : ObjectPainter {
		WXPPainterArgs drawArgs;
		public WXPPainterArgs DrawArgs { get { return drawArgs; } set { drawArgs = value; } }
		protected virtual void UpdateDrawArgs(ObjectInfoArgs e) {
			DrawArgs.Bounds = e.Bounds;
			DrawArgs.StateId = CalcThemeStateId(e);
		}
		protected virtual int CalcThemeStateId(ObjectInfoArgs e) { return CalcButtonStateId(e); }
		// the theme states of buttons and scroll-bar parts: 1 normal, 2 hot, 3 pressed, 4 disabled
		protected int CalcButtonStateId(ObjectInfoArgs e) {
			switch(e.State) {
				case ObjectState.Hot: return 2;
				case ObjectState.Pressed: return 3;
				case ObjectState.Disabled: return 4;
			}
			return 1;
		}
		protected static ButtonState GetButtonState(ObjectInfoArgs e) {
			if(e.State == ObjectState.Pressed) return ButtonState.Pushed;
			return e.State == ObjectState.Disabled ? ButtonState.Inactive : ButtonState.Normal;
		}
		public override void DrawObject(ObjectInfoArgs e) {
			UpdateDrawArgs(e);
			if(!WXPPainter.Default.DrawTheme(DrawArgs, e.Graphics)) DrawWithoutTheme(e);
		}
		protected virtual void DrawWithoutTheme(ObjectInfoArgs e) {
			ControlPaint.DrawButton(e.Graphics, e.Bounds, GetButtonState(e));
		}
		// Without the theme part nothing smaller than the bounds can be told.
		public override Rectangle CalcObjectMinBounds(ObjectInfoArgs e) {
			UpdateDrawArgs(e);
			Size size = WXPPainter.Default.GetThemePartSize(DrawArgs, e.Graphics);
			return size.IsEmpty ? e.Bounds : new Rectangle(Point.Empty, size);
		}
	}

	public class XPAdvButtonInfoArgs : ObjectInfoArgs {
		ButtonPredefines button;
		public XPAdvButtonInfoArgs(ButtonPredefines button) { this.button = button; }
		public ButtonPredefines Button { get { return button; } }
	}

	// An arrow button: the scroll-bar theme's arrow part (states 1-4 up, 5-8 down, 9-12 left, 13-16 right).
	public class XPAdvButtonPainter : XPObjectPainter {
		public XPAdvButtonPainter() {
			DrawArgs = new WXPPainterArgs("scrollbar", 1, 1);
		}
		protected override int CalcThemeStateId(ObjectInfoArgs e) {
			return CalcButtonStateId(e) + 4 * (int)((XPAdvButtonInfoArgs)e).Button;
		}
		protected override void DrawWithoutTheme(ObjectInfoArgs e) {
			ScrollButton[] buttons = new ScrollButton[] { ScrollButton.Up, ScrollButton.Down, ScrollButton.Left, ScrollButton.Right };
			ControlPaint.DrawScrollButton(e.Graphics, e.Bounds, buttons[(int)((XPAdvButtonInfoArgs)e).Button], GetButtonState(e));
		}
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel {
	public class UserLookAndFeel {
		LookAndFeelStyle style = LookAndFeelStyle.Flat;
		bool useWindowsXPTheme = false;
		public LookAndFeelStyle Style { get { return style; } set { style = value; } }
		public bool UseWindowsXPTheme { get { return useWindowsXPTheme; } set { useWindowsXPTheme = value; } }
		// The XP theme when asked for and available, else Style (both enums list Flat, UltraFlat, Style3D, Office2003 alike).
		public ActiveLookAndFeelStyle ActiveStyle {
			get {
				if(UseWindowsXPTheme && WXPPainter.Default.ThemesEnabled) return ActiveLookAndFeelStyle.WindowsXP;
				return (ActiveLookAndFeelStyle)Style;
			}
		}
	}
}
