/*
 * Lists a navigation bar's styles for picking, with "(none)" as the default name and only user
 * styles allowed. The bar is found from the edited object, which may be the bar itself, one of its
 * elements, or the first of several selected objects.
 */
using System;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	public class NavBarStylesViewStyleConverter : BaseStylesViewStyleConverter {
		private object instance;
		public NavBarStylesViewStyleConverter(object instance) : base(null) { this.instance = instance ; }
		protected virtual object Instance { get { return instance ; } }
		protected virtual NavBarControl NavBar { 
			get { 
				object opt = Instance;
				// An empty array is kept as it is, matches neither type below, and so yields null.
				if (Instance is Array) { 
					Array list = Instance as Array;
					if (list.Length > 0) opt = list.GetValue(0); 
				}
				if (opt is NavBarControl) return opt as NavBarControl;
				if (opt is NavElement) return (opt as NavElement).NavBar;
				return null;
			} 
		}
		/// <summary>
		/// Null when no bar could be found, such as for an object of another type.
		/// </summary>
		public override ViewStyleHashtable Styles { get { 
				if (NavBar != null) return NavBar.Styles; 
				return null;
			} 
		}
		protected override string DefaultName { get { return "(none)"; } }
		protected override bool AllowOnlyUserStyles { get { return true; } }
	}
}
