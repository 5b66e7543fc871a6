using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// A section of a pager which allows pages to be navigated.
	/// </summary>
	public class PagerSection : NavigationSection {
		public PagerSection(ASPxGrid owner, BarKind barKind, Style barStyle) : base(owner, barKind, barStyle) {
			Padding.All = new Unit(2);
		}

		protected override SectionType Type {
			get { return SectionType.Pager; }
		}
	}
}
