// Stands in for the navigation bar control of the control maker's WinForms NavBar library, as far as the WinControls
// XtraNavBar files (NavBarStylesInfo, NavBarStylesViewStyleConverter, NavBarViewCollection, NavBarResLocalizer) use it:
// NavBarControl with its named styles (painted as its background), NavElement, BaseViewInfoRegistrator, NavBarLocalizer
// and the NavBarStringId text ids (no text is asked for by id in this code, so the enum has no member).
using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	public enum NavBarStringId { }

	public abstract class NavBarLocalizer {
		public abstract string Language { get; }
		public abstract string GetLocalizedString(NavBarStringId id);
	}

	public class NavBarControl : Control {
		ViewStyleHashtable styles = new ViewStyleHashtable();
		ViewStyles viewStyles = new ViewStyles();
		public NavBarControl() {
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}
		public ViewStyleHashtable Styles { get { return styles; } }
		// view element name -> the name of the style it is painted with
		public ViewStyles ViewStyles { get { return viewStyles; } }
		// The style ViewStyles names for the element, else the style named like it.
		public ViewStyle GetStyleByViewName2(string viewName) {
			ViewStyle style = Styles[ViewStyles[viewName]];
			return style != null ? style : Styles[viewName];
		}
		protected override void OnPaintBackground(PaintEventArgs e) {
			ViewStyle style = GetStyleByViewName2("Background");
			if(style == null) {
				base.OnPaintBackground(e);
				return;
			}
			using(GraphicsCache cache = new GraphicsCache(e)) style.FillRectangle(cache, ClientRectangle);
		}
	}

	// A part of a bar (group, item, link).
	public abstract class NavElement {
		NavBarControl navBar;
		protected NavElement(NavBarControl navBar) { this.navBar = navBar; }
		public NavBarControl NavBar { get { return navBar; } }
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar.ViewInfo {
	// Registers one paint view of the bar under its name.
	public abstract class BaseViewInfoRegistrator {
		public abstract string ViewName { get; }
		public abstract void UpdateThemeColors();
	}
}
