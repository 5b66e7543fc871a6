namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;
	using System.Data.OleDb;
	using System.Drawing.Design;
	using System.Security.Permissions;
	using CustomBar;




	/// <summary>
	/// Base class for sections which are a part of standard navigation interface (NavigationBar and PagerBar).
	/// </summary>
	public abstract class NavigationSection : StatusBarSectionBase {
		/// <summary>
		/// Initializes a new instance of the NavigationSection class.
		/// </summary>
		/// <param name="owner">An ASPxGrid object that owns this section.</param>
		/// <param name="barKind">A kind of the status bar which owns this section.</param>
		/// <param name="style">A style of the status bar's section.</param>
		public NavigationSection(ASPxGrid owner, BarKind barKind, Style style) : base(owner, barKind, style) {}

		/// <summary>
		/// Parse the custom callback argument.
		/// </summary>
		/// <param name="cellContainer">Unused.</param>
		/// <param name="param1">A string to parse.</param>
		/// <param name="param2">Unused.</param>
		/// <returns>True, if the custom callback argument was parsed, else false.</returns>
		protected override bool ParseCallbackArguments(IDataItemContainer cellContainer, string param1, string param2) {
			if (HasItems && base.ParseCallbackArguments(cellContainer, param1, param2)) {
				Grid.NeedEnsureVisibleIndex = false;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Creates all navigation section elements.
		/// </summary>
		/// <param name="type">Object that defines the type of navigation element.</param>
		protected override ItemBase CreateItem(Type type) {
			ItemBase result = base.CreateItem(type);
			if (result is NavigationSectionOnOffItemBase)
				((NavigationSectionOnOffItemBase)result).SectionType = Type;
			return result;
		}
	}
}
