/*
 * These are the twenty tooltip strings for grid bar buttons, each kept in property storage under a
 * key equal to its property name. A title that was never set reads back as the matching
 * BarButtonToolTips default. Every setter goes through SetTitle, so each change is followed by
 * Changed. Assign copies all twenty titles in turn from another ButtonTitles.
 */
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	// The obsolete name of the grid's button tooltips: each title is kept in the view state and,
	// when set, handed on to ButtonToolTips by the owning grid (SerialPropertiesChanged).
	public class ButtonTitles : SerialPropertyHolder {
		/// <summary>
		/// The owner is passed to SerialPropertyHolder, which Changed reports to.
		/// </summary>
		public ButtonTitles(ISerialPropertiesOwner owner) : base(owner) {}
		/// <summary>
		/// The title falls back to defaultValue when the key was never stored.
		/// </summary>
		string GetTitle(string key, string defaultValue) { return GetStringProperty(key, defaultValue); }
		/// <summary>
		/// Storing comes first and Changed second, so whatever the notice reaches reads the new
		/// value. A value equal to the default still raises Changed.
		/// </summary>
		void SetTitle(string key, string defaultValue, string value) {
			SetStringProperty(key, defaultValue, value);
			Changed();
		}
		/// <summary>
		/// The DefaultValue constant must equal the default passed to GetTitle and SetTitle, or
		/// design-time serialization will treat the default as a changed value. The same holds for
		/// every title below.
		/// </summary>
		[DefaultValue(BarButtonToolTips.DefaultToolTipFirstRow), NotifyParentProperty(true)]
		public string TitleFirstRow {
			get { return GetTitle("TitleFirstRow", BarButtonToolTips.DefaultToolTipFirstRow); }
			set { SetTitle("TitleFirstRow", BarButtonToolTips.DefaultToolTipFirstRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipPreviousPage), NotifyParentProperty(true)]
		public string TitlePreviousPage {
			get { return GetTitle("TitlePreviousPage", BarButtonToolTips.DefaultToolTipPreviousPage); }
			set { SetTitle("TitlePreviousPage", BarButtonToolTips.DefaultToolTipPreviousPage, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipPreviousRow), NotifyParentProperty(true)]
		public string TitlePreviousRow {
			get { return GetTitle("TitlePreviousRow", BarButtonToolTips.DefaultToolTipPreviousRow); }
			set { SetTitle("TitlePreviousRow", BarButtonToolTips.DefaultToolTipPreviousRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipChangePageSize), NotifyParentProperty(true)]
		public string TitleChangePageSize {
			get { return GetTitle("TitleChangePageSize", BarButtonToolTips.DefaultToolTipChangePageSize); }
			set { SetTitle("TitleChangePageSize", BarButtonToolTips.DefaultToolTipChangePageSize, value); }
		}
		/// <summary>
		/// The property name ends in "Edit", but its default is the ChangePageSizeEditor constant.
		/// The key follows the property name.
		/// </summary>
		[DefaultValue(BarButtonToolTips.DefaultToolTipChangePageSizeEditor), NotifyParentProperty(true)]
		public string TitleChangePageSizeEdit {
			get { return GetTitle("TitleChangePageSizeEdit", BarButtonToolTips.DefaultToolTipChangePageSizeEditor); }
			set { SetTitle("TitleChangePageSizeEdit", BarButtonToolTips.DefaultToolTipChangePageSizeEditor, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipNextRow), NotifyParentProperty(true)]
		public string TitleNextRow {
			get { return GetTitle("TitleNextRow", BarButtonToolTips.DefaultToolTipNextRow); }
			set { SetTitle("TitleNextRow", BarButtonToolTips.DefaultToolTipNextRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipNextPage), NotifyParentProperty(true)]
		public string TitleNextPage {
			get { return GetTitle("TitleNextPage", BarButtonToolTips.DefaultToolTipNextPage); }
			set { SetTitle("TitleNextPage", BarButtonToolTips.DefaultToolTipNextPage, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipLastRow), NotifyParentProperty(true)]
		public string TitleLastRow {
			get { return GetTitle("TitleLastRow", BarButtonToolTips.DefaultToolTipLastRow); }
			set { SetTitle("TitleLastRow", BarButtonToolTips.DefaultToolTipLastRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipInsertRow), NotifyParentProperty(true)]
		public string TitleInsertRow {
			get { return GetTitle("TitleInsertRow", BarButtonToolTips.DefaultToolTipInsertRow); }
			set { SetTitle("TitleInsertRow", BarButtonToolTips.DefaultToolTipInsertRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipAppendRow), NotifyParentProperty(true)]
		public string TitleAppendRow {
			get { return GetTitle("TitleAppendRow", BarButtonToolTips.DefaultToolTipAppendRow); }
			set { SetTitle("TitleAppendRow", BarButtonToolTips.DefaultToolTipAppendRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipEditRow), NotifyParentProperty(true)]
		public string TitleEditRow {
			get { return GetTitle("TitleEditRow", BarButtonToolTips.DefaultToolTipEditRow); }
			set { SetTitle("TitleEditRow", BarButtonToolTips.DefaultToolTipEditRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipDeleteRow), NotifyParentProperty(true)]
		public string TitleDeleteRow {
			get { return GetTitle("TitleDeleteRow", BarButtonToolTips.DefaultToolTipDeleteRow); }
			set { SetTitle("TitleDeleteRow", BarButtonToolTips.DefaultToolTipDeleteRow, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipRefresh), NotifyParentProperty(true)]
		public string TitleRefresh {
			get { return GetTitle("TitleRefresh", BarButtonToolTips.DefaultToolTipRefresh); }
			set { SetTitle("TitleRefresh", BarButtonToolTips.DefaultToolTipRefresh, value); }
		}
		/// <summary>
		/// This title uses the PostChanges default while its key is "TitleSaveChanges". Renaming
		/// the key would orphan stored values.
		/// </summary>
		[DefaultValue(BarButtonToolTips.DefaultToolTipPostChanges), NotifyParentProperty(true)]
		public string TitleSaveChanges {
			get { return GetTitle("TitleSaveChanges", BarButtonToolTips.DefaultToolTipPostChanges); }
			set { SetTitle("TitleSaveChanges", BarButtonToolTips.DefaultToolTipPostChanges, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipCancelChanges), NotifyParentProperty(true)]
		public string TitleCancelChanges {
			get { return GetTitle("TitleCancelChanges", BarButtonToolTips.DefaultToolTipCancelChanges); }
			set { SetTitle("TitleCancelChanges", BarButtonToolTips.DefaultToolTipCancelChanges, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipPageIndex), NotifyParentProperty(true)]
		public string TitlePageIndex {
			get { return GetTitle("TitlePageIndex", BarButtonToolTips.DefaultToolTipPageIndex); }
			set { SetTitle("TitlePageIndex", BarButtonToolTips.DefaultToolTipPageIndex, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipGoToPage), NotifyParentProperty(true)]
		public string TitleGoToPage {
			get { return GetTitle("TitleGoToPage", BarButtonToolTips.DefaultToolTipGoToPage); }
			set { SetTitle("TitleGoToPage", BarButtonToolTips.DefaultToolTipGoToPage, value); }
		}
		/// <summary>
		/// This pairs the GoToPageEditor default with the "TitleGoToPageEdit" key.
		/// </summary>
		[DefaultValue(BarButtonToolTips.DefaultToolTipGoToPageEditor), NotifyParentProperty(true)]
		public string TitleGoToPageEdit {
			get { return GetTitle("TitleGoToPageEdit", BarButtonToolTips.DefaultToolTipGoToPageEditor); }
			set { SetTitle("TitleGoToPageEdit", BarButtonToolTips.DefaultToolTipGoToPageEditor, value); }
		}
		/// <summary>
		/// The search editor and the search button below keep separate keys and separate defaults.
		/// </summary>
		[DefaultValue(BarButtonToolTips.DefaultToolTipSearchEditor), NotifyParentProperty(true)]
		public string TitleSearchEdit {
			get { return GetTitle("TitleSearchEdit", BarButtonToolTips.DefaultToolTipSearchEditor); }
			set { SetTitle("TitleSearchEdit", BarButtonToolTips.DefaultToolTipSearchEditor, value); }
		}
		[DefaultValue(BarButtonToolTips.DefaultToolTipSearch), NotifyParentProperty(true)]
		public string TitleSearch {
			get { return GetTitle("TitleSearch", BarButtonToolTips.DefaultToolTipSearch); }
			set { SetTitle("TitleSearch", BarButtonToolTips.DefaultToolTipSearch, value); }
		}
		/// <summary>
		/// The titles are copied through the setters, so Changed fires once per title, twenty times
		/// for a full copy.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			ButtonTitles titles = source as ButtonTitles;
			// A null source or one of another holder type is ignored, and no title changes.
			if(titles == null) return;
			TitleFirstRow = titles.TitleFirstRow;
			TitlePreviousPage = titles.TitlePreviousPage;
			TitlePreviousRow = titles.TitlePreviousRow;
			TitleChangePageSize = titles.TitleChangePageSize;
			TitleChangePageSizeEdit = titles.TitleChangePageSizeEdit;
			TitleNextRow = titles.TitleNextRow;
			TitleNextPage = titles.TitleNextPage;
			TitleLastRow = titles.TitleLastRow;
			TitleInsertRow = titles.TitleInsertRow;
			TitleAppendRow = titles.TitleAppendRow;
			TitleEditRow = titles.TitleEditRow;
			TitleDeleteRow = titles.TitleDeleteRow;
			TitleRefresh = titles.TitleRefresh;
			TitleSaveChanges = titles.TitleSaveChanges;
			TitleCancelChanges = titles.TitleCancelChanges;
			TitlePageIndex = titles.TitlePageIndex;
			TitleGoToPage = titles.TitleGoToPage;
			TitleGoToPageEdit = titles.TitleGoToPageEdit;
			TitleSearchEdit = titles.TitleSearchEdit;
			TitleSearch = titles.TitleSearch;
		}
	}
}
