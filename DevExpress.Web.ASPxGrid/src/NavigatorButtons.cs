/*
 * Keeps one show/hide flag for each of seventeen Navigator bar buttons in the base Options
 * property store, and converts them to and from the BarButtons type. Every setter stores its value
 * under a key equal to the property name and then calls OptionChanged; ClearAll, Assign and
 * AssignFrom write the store directly and raise OptionChanged once at the end.
 * GetResolvedBarButtons builds a standalone BarButtons from a ButtonBarItemCollection with these
 * flags laid over it, and AssignFrom reads a BarButtons back in. The Ok flag is exchanged with
 * BarButtons.Post in both directions.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using DevExpress.Web.ASPxGrid.Internal;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class NavigatorButtons : Options {
		/// <summary>
		/// The second argument to GetBooleanProperty and SetBooleanProperty is the key's default.
		/// For each key it is the same in the getter, the setter, ClearAll, Assign and AssignFrom,
		/// so a new flag needs its default repeated in all of them.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MoveFirst button is displayed within the Navigator bar.")]
		public bool MoveFirst {
			get { return GetBooleanProperty("MoveFirst", true); }
			set { SetBooleanProperty("MoveFirst", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MovePrevPage button is displayed within the Navigator bar.")]
		public bool MovePrevPage {
			get { return GetBooleanProperty("MovePrevPage", true); }
			set { SetBooleanProperty("MovePrevPage", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MovePrev button is displayed within the Navigator bar.")]
		public bool MovePrev {
			get { return GetBooleanProperty("MovePrev", true); }
			set { SetBooleanProperty("MovePrev", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Determines whether the PageSize edit and the ChangePageSize button are displayed within the Navigator bar.")]
		public bool ChangePageSize {
			get { return GetBooleanProperty("ChangePageSize", true); }
			set { SetBooleanProperty("ChangePageSize", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MoveNext button is displayed within the Navigator bar.")]
		public bool MoveNext {
			get { return GetBooleanProperty("MoveNext", true); }
			set { SetBooleanProperty("MoveNext", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MoveNextPage button is displayed within the Navigator bar.")]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", true); }
			set { SetBooleanProperty("MoveNextPage", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the MoveLast button is displayed within the Navigator bar.")]
		public bool MoveLast {
			get { return GetBooleanProperty("MoveLast", true); }
			set { SetBooleanProperty("MoveLast", true, value);  OptionChanged(); } 
		}
		/// <summary>
		/// GoToPage is one of four flags, along with SelectPage, AppendRow and Search, that default
		/// to false; the other thirteen default to true.
		/// </summary>
		[DefaultValue(false), NotifyParentProperty(true), Description("Indicates whether the GoToPage button is displayed within the Navigator bar.")]
		public bool GoToPage {
			get { return GetBooleanProperty("GoToPage", false); }
			set { SetBooleanProperty("GoToPage", false, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Indicates whether the SelectPage combo box is displayed within the Navigator bar.")]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set { SetBooleanProperty("SelectPage", false, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Determines whether the InsertRow button is displayed within the Navigator bar.")]
		public bool InsertRow {
			get { return GetBooleanProperty("InsertRow", true); }
			set { SetBooleanProperty("InsertRow", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Determines whether the AppendRow button is displayed within the Navigator bar.")]
		public bool AppendRow {
			get { return GetBooleanProperty("AppendRow", false); }
			set { SetBooleanProperty("AppendRow", false, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Determines whether the EditRow button is displayed within the Navigator bar.")]
		public bool EditRow {
			get { return GetBooleanProperty("EditRow", true); }
			set { SetBooleanProperty("EditRow", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Determines whether the DeleteRow button is displayed within the Navigator bar.")]
		public bool DeleteRow {
			get { return GetBooleanProperty("DeleteRow", true); }
			set { SetBooleanProperty("DeleteRow", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Refresh button is displayed within the Navigator bar.")]
		public bool Refresh {
			get { return GetBooleanProperty("Refresh", true); }
			set { SetBooleanProperty("Refresh", true, value);  OptionChanged(); } 
		}
		/// <summary>
		/// Stored under the key Ok, but exchanged with BarButtons through its Post property in
		/// GetResolvedBarButtons and AssignFrom.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Ok button is displayed within the Navigator bar when editing a row.")]
		public bool Ok {
			get { return GetBooleanProperty("Ok", true); }
			set { SetBooleanProperty("Ok", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Determines whether the Cancel button is displayed within the Navigator bar when editing a row.")]
		public bool Cancel {
			get { return GetBooleanProperty("Cancel", true); }
			set { SetBooleanProperty("Cancel", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Search button is displayed within the Navigator bar.")]
		public bool Search {
			get { return GetBooleanProperty("Search", false); }
			set { SetBooleanProperty("Search", false, value);  OptionChanged(); } 
		}
		/// <summary>
		/// The constructor is internal, so instances are created by code in this assembly and given
		/// their owning ASPxGrid.
		/// </summary>
		internal NavigatorButtons(ASPxGrid owner): base(owner) {
		}
		/// <summary>
		/// Turns every flag off, including the thirteen whose default is true, so afterwards all
		/// buttons are hidden rather than restored to their defaults. A single OptionChanged
		/// follows the seventeen writes.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("MoveFirst", true, false);
			SetBooleanProperty("MovePrevPage", true, false);
			SetBooleanProperty("MovePrev", true, false);
			SetBooleanProperty("ChangePageSize", true, false);
			SetBooleanProperty("MoveNext", true, false);
			SetBooleanProperty("MoveNextPage", true, false);
			SetBooleanProperty("MoveLast", true, false);
			SetBooleanProperty("GoToPage", false, false);
			SetBooleanProperty("SelectPage", false, false);
			SetBooleanProperty("InsertRow", true, false);
			SetBooleanProperty("AppendRow", false, false);
			SetBooleanProperty("EditRow", true, false);
			SetBooleanProperty("DeleteRow", true, false);
			SetBooleanProperty("Refresh", true, false);
			SetBooleanProperty("Ok", true, false);
			SetBooleanProperty("Cancel", true, false);
			SetBooleanProperty("Search", false, false);
		  	OptionChanged();
		}
		/// <summary>
		/// Copies all seventeen flags when the source is a NavigatorButtons and raises
		/// OptionChanged once. For any other source, including null, nothing changes and no
		/// notification is raised; base.Assign is not called here.
		/// </summary>
		public override void Assign(Options source) {
			NavigatorButtons navBtns = source as NavigatorButtons; 
			if(navBtns != null) {
				SetBooleanProperty("MoveFirst", true, navBtns.MoveFirst);
				SetBooleanProperty("MovePrevPage", true, navBtns.MovePrevPage);
				SetBooleanProperty("MovePrev", true, navBtns.MovePrev);
				SetBooleanProperty("ChangePageSize", true, navBtns.ChangePageSize);
				SetBooleanProperty("MoveNext", true, navBtns.MoveNext);
				SetBooleanProperty("MoveNextPage", true, navBtns.MoveNextPage);
				SetBooleanProperty("MoveLast", true, navBtns.MoveLast);
				SetBooleanProperty("GoToPage", false, navBtns.GoToPage);
				SetBooleanProperty("SelectPage", false, navBtns.SelectPage);
				SetBooleanProperty("InsertRow", true, navBtns.InsertRow);
				SetBooleanProperty("AppendRow", false, navBtns.AppendRow);
				SetBooleanProperty("EditRow", true, navBtns.EditRow);
				SetBooleanProperty("DeleteRow", true, navBtns.DeleteRow);
				SetBooleanProperty("Refresh", true, navBtns.Refresh);
				SetBooleanProperty("Ok", true, navBtns.Ok);
				SetBooleanProperty("Cancel", true, navBtns.Cancel);
				SetBooleanProperty("Search", false, navBtns.Search);
		  		OptionChanged();
			}
		}
		/// <summary>
		/// Creates a BarButtons with a null owner and first copies items.ButtonsCore into it, so
		/// every setting of the collection's own buttons carries over. Only then does it overwrite
		/// the seventeen flags from this object; reversing the two steps would let the collection's
		/// values replace these. For example, with MoveFirst false here and true in ButtonsCore,
		/// the result has MoveFirst false.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons results = new BarButtons(null);
			results.Assign(items.ButtonsCore);
			results.MoveFirst = MoveFirst;
			results.MovePrevPage = MovePrevPage;
			results.MovePrev = MovePrev;
			results.ChangePageSize = ChangePageSize;
			results.MoveNext = MoveNext;
			results.MoveNextPage = MoveNextPage;
			results.MoveLast = MoveLast;
			results.GoToPage = GoToPage;
			results.SelectPage = SelectPage;
			results.InsertRow = InsertRow;
			results.AppendRow = AppendRow;
			results.EditRow = EditRow;
			results.DeleteRow = DeleteRow;
			results.Refresh = Refresh;
			// The Ok flag is carried over as Post.
			results.Post = Ok;
			results.Cancel = Cancel;
			results.Search = Search;
			return results;
		}
		/// <summary>
		/// Calls ClearAll first, which already raises OptionChanged, then writes each flag from
		/// source and raises OptionChanged a second time, so listeners see two notifications per
		/// call. source is read without a null check.
		/// </summary>
		internal void AssignFrom(BarButtons source) {
			ClearAll();
			SetBooleanProperty("MoveFirst", true, source.MoveFirst);
			SetBooleanProperty("MovePrevPage", true, source.MovePrevPage);
			SetBooleanProperty("MovePrev", true, source.MovePrev);
			SetBooleanProperty("ChangePageSize", true, source.ChangePageSize);
			SetBooleanProperty("MoveNext", true, source.MoveNext);
			SetBooleanProperty("MoveNextPage", true, source.MoveNextPage);
			SetBooleanProperty("MoveLast", true, source.MoveLast);
			SetBooleanProperty("GoToPage", false, source.GoToPage);
			SetBooleanProperty("SelectPage", false, source.SelectPage);
			SetBooleanProperty("InsertRow", true, source.InsertRow);
			SetBooleanProperty("AppendRow", false, source.AppendRow);
			SetBooleanProperty("EditRow", true, source.EditRow);
			SetBooleanProperty("DeleteRow", true, source.DeleteRow);
			SetBooleanProperty("Refresh", true, source.Refresh);
			// BarButtons.Post feeds the Ok flag.
			SetBooleanProperty("Ok", true, source.Post);
			SetBooleanProperty("Cancel", true, source.Cancel);
			SetBooleanProperty("Search", false, source.Search);
			OptionChanged();
		}
	}
}
