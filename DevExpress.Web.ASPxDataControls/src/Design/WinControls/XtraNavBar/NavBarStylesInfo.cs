/*
 * Exposes a navigation bar's named visual styles as one editable property per style. Each property
 * reads the bar's current style for its fixed key through GetStyle and writes through SetStyle
 * with the same key. SetStyle records only the chosen style's name in the bar's ViewStyles map.
 * Styles hands the bar's own style table to the base class, and SetStyle also falls back to that
 * table.
 */
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	public class NavBarStylesInfo : BaseStylesInfo {
		private NavBarControl navBar;
		public NavBarStylesInfo(NavBarControl navBar) { this.navBar = navBar; }
		/// <summary>
		/// Hidden from the property browser so that only the style properties below are offered for
		/// editing.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public NavBarControl NavBar { get { return navBar; } }
		
		public override ViewStyleHashtable Styles { get { return NavBar.Styles; } }

		/// <summary>
		/// A null style resets the entry to the style stored in Styles under the same name. Either
		/// way, only the style's StyleName is written to ViewStyles, not the style object itself.
		/// </summary>
		public override void SetStyle(string name, ViewStyle style) {
			if (style == null) style = NavBar.Styles[name];
			NavBar.ViewStyles[name] = style.StyleName;
		}
		 
		/// <summary>
		/// Returns null when the bar's style for this name is not a ViewStyleEx, because of the as
		/// cast.
		/// </summary>
		protected ViewStyleEx GetStyle(string name) { return NavBar.GetStyleByViewName2(name) as ViewStyleEx; }
		 
		/// <summary>
		/// Each property passes one key string to both GetStyle and SetStyle, so its getter and
		/// setter always address the same named entry.
		/// </summary>
		public virtual ViewStyleEx NavigationPaneHeader { get { return GetStyle("NavigationPaneHeader"); } set { SetStyle("NavigationPaneHeader", value); } }
		public virtual ViewStyleEx GroupBackground { get { return GetStyle("GroupBackground"); } set { SetStyle("GroupBackground", value); } }
		public virtual ViewStyleEx GroupHeader { get { return GetStyle("GroupHeader"); } set { SetStyle("GroupHeader", value); } }
		public virtual ViewStyleEx GroupHeaderPressed { get { return GetStyle("GroupHeaderPressed"); } set { SetStyle("GroupHeaderPressed", value); } }
		public virtual ViewStyleEx GroupHeaderHotTracked { get { return GetStyle("GroupHeaderHotTracked"); } set { SetStyle("GroupHeaderHotTracked", value); } }
		public virtual ViewStyleEx GroupHeaderActive { get { return GetStyle("GroupHeaderActive"); } set { SetStyle("GroupHeaderActive", value); } }
		public virtual ViewStyleEx Item { get { return GetStyle("Item"); } set { SetStyle("Item", value); } }
		public virtual ViewStyleEx ItemPressed { get { return GetStyle("ItemPressed"); } set { SetStyle("ItemPressed", value); } }
		public virtual ViewStyleEx ItemHotTracked { get { return GetStyle("ItemHotTracked"); } set { SetStyle("ItemHotTracked", value); } }
		public virtual ViewStyleEx ItemDisabled { get { return GetStyle("ItemDisabled"); } set { SetStyle("ItemDisabled", value); } }
		public virtual ViewStyleEx Background { get { return GetStyle("Background"); } set { SetStyle("Background", value); } }
		public virtual ViewStyleEx Button { get { return GetStyle("Button"); } set { SetStyle("Button", value); } }
		public virtual ViewStyleEx ButtonPressed { get { return GetStyle("ButtonPressed"); } set { SetStyle("ButtonPressed", value); } }
		public virtual ViewStyleEx ButtonHotTracked { get { return GetStyle("ButtonHotTracked"); } set { SetStyle("ButtonHotTracked", value); } }
		public virtual ViewStyleEx Hint { get { return GetStyle("Hint"); } set { SetStyle("Hint", value); } }
		public virtual ViewStyleEx LinkDropTarget { get { return GetStyle("LinkDropTarget"); } set { SetStyle("LinkDropTarget", value); } }
	}
}
