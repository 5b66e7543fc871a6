/*
 * Keeps show/hide flags for five Pager bar elements in the base Options property store and
 * converts them to and from BarButtons. Setters store a value and call OptionChanged; ClearAll,
 * Assign and AssignFrom write the store directly and notify once at the end. GetResolvedBarButtons
 * starts from a ButtonBarItemCollection's ButtonsCore and overlays these five flags, and
 * AssignFrom reads them back from a BarButtons.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using DevExpress.Web.ASPxGrid.Internal;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class PagerButtons : Options {
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MovePrevPage button is displayed within the Pager bar.")]
		public bool MovePrevPage {
			get { return GetBooleanProperty("MovePrevPage", true); }
			set { SetBooleanProperty("MovePrevPage", true, value); OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MoveNextPage button is displayed within the Pager bar.")]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", true); }
			set { SetBooleanProperty("MoveNextPage", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the PageIndex buttons are displayed within the Pager bar.")]
		public bool PageIndexes {
			get { return GetBooleanProperty("PageIndexes", true); }
			set { SetBooleanProperty("PageIndexes", true, value);  OptionChanged(); } 
		}
		/// <summary>
		/// GoToPage defaults to true here, while the Navigator bar's GoToPage defaults to false.
		/// SelectPage is the only flag in this class that defaults to false.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the GoToPage button is displayed within the Pager bar.")]
		public bool GoToPage {
			get { return GetBooleanProperty("GoToPage", true); }
			set { SetBooleanProperty("GoToPage", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the SelectPage combo box is displayed within the Pager bar.")]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set { SetBooleanProperty("SelectPage", false, value);  OptionChanged(); } 
		}
		internal PagerButtons(ASPxGrid owner)
			: base(owner) {
		}
		/// <summary>
		/// Turns all five flags off. This is not a reset to defaults, since four of them default to
		/// true.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("MovePrevPage", true, false);
			SetBooleanProperty("MoveNextPage", true, false);
			SetBooleanProperty("PageIndexes", true, false);
			SetBooleanProperty("GoToPage", true, false);
			SetBooleanProperty("SelectPage", false, false);
		  	OptionChanged();
		}
		/// <summary>
		/// Copies only from another PagerButtons, with one OptionChanged. Any other source,
		/// including null, leaves the flags unchanged and raises no notification.
		/// </summary>
		public override void Assign(Options source) {
			PagerButtons pBtns = source as PagerButtons; 
			if(pBtns != null) {
				SetBooleanProperty("MovePrevPage", true, pBtns.MovePrevPage);
				SetBooleanProperty("MoveNextPage", true, pBtns.MoveNextPage);
				SetBooleanProperty("PageIndexes", true, pBtns.PageIndexes);
				SetBooleanProperty("GoToPage", true, pBtns.GoToPage);
				SetBooleanProperty("SelectPage", false, pBtns.SelectPage);
		  		OptionChanged();
			}
		}
		/// <summary>
		/// Copies items.ButtonsCore into a new ownerless BarButtons before setting the five pager
		/// flags. This order lets those flags win, while every other BarButtons setting keeps the
		/// collection's value.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons results = new BarButtons(null);
			results.Assign(items.ButtonsCore);
			results.MovePrevPage = MovePrevPage;
			results.MoveNextPage = MoveNextPage;
			results.PageIndexes = PageIndexes;
			results.GoToPage = GoToPage;
			results.SelectPage = SelectPage;
			return results;
		}
		/// <summary>
		/// ClearAll raises OptionChanged before the copy, so each call notifies twice; source is
		/// read without a null check.
		/// </summary>
		internal void AssignFrom(BarButtons source) {
			ClearAll();
			SetBooleanProperty("MovePrevPage", true, source.MovePrevPage);
			SetBooleanProperty("MoveNextPage", true, source.MoveNextPage);
			SetBooleanProperty("PageIndexes", true, source.PageIndexes);
			SetBooleanProperty("GoToPage", true, source.GoToPage);
			SetBooleanProperty("SelectPage", false, source.SelectPage);
			OptionChanged();
		}
	}
}
