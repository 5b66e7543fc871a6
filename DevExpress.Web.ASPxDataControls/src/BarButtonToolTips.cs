/*
 * Holds the tooltip texts for the bar buttons, with one string property per button or per part of
 * a compound button, and a public default constant for each. Each property keeps only a deviation
 * from its default in the key-value ViewState inherited from SerialPropertyHolder. A missing or
 * null entry means the default, so a fresh instance returns the constants without storing
 * anything. Every setter reports through the inherited Changed() method. Assign copies all twenty
 * texts from another instance through those same setters, so a copy follows the same storing and
 * notification rules.
 */
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Built on an ISerialPropertiesOwner passed to the base constructor; it declares no instance
	/// fields of its own, so all of its state lives in the inherited ViewState.
	/// </summary>
	public class BarButtonToolTips : SerialPropertyHolder {
		/// <summary>
		/// Each constant serves three roles for its property: the DefaultValue attribute, the value
		/// the getter falls back to, and the value the setter compares against. Editing one
		/// constant changes all three together, so the design-time default stays equal to the
		/// runtime default.
		/// </summary>
		public const string DefaultToolTipFirstRow      = "First row";
		public const string DefaultToolTipPreviousPage  = "Previous page";
		public const string DefaultToolTipPreviousRow   = "Previous row";
		public const string DefaultToolTipChangePageSize = "Change page size";
		public const string DefaultToolTipChangePageSizeEditor = "Page size";
		public const string DefaultToolTipNextRow       = "Next row";
		public const string DefaultToolTipNextPage      = "Next page";
		public const string DefaultToolTipLastRow       = "Last row";

		public const string DefaultToolTipInsertRow     = "Insert row";
		public const string DefaultToolTipAppendRow     = "Append row";
		public const string DefaultToolTipEditRow       = "Edit row";
		public const string DefaultToolTipDeleteRow     = "Delete row";

		public const string DefaultToolTipRefresh       = "Refresh";
		public const string DefaultToolTipPostChanges   = "Save changes";
		public const string DefaultToolTipCancelChanges = "Cancel changes";

		public const string DefaultToolTipPageIndex     = "Page";
		public const string DefaultToolTipGoToPage      = "Go to page";
		public const string DefaultToolTipGoToPageEditor= "Page index";

		public const string DefaultToolTipSearchEditor  = "Search text";
		public const string DefaultToolTipSearch        = "Start search";

		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipFirstRow),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveFirst type. ")]
		public string ToolTipFirstRow {
			// A null entry means nothing was stored, or a default was assigned, so the constant is
			// returned. Any other entry is cast to string, so only strings may be stored under
			// this key.
			get { 
				object obj = ViewState["TTFirstRow"]; 
				return (obj == null) ? DefaultToolTipFirstRow : (string)obj; 
			}
			set { 
				// Storing null when the value equals the default keeps the entry empty, so only
				// overrides occupy ViewState. Example: setting "Go" stores "Go" and the getter
				// returns "Go"; setting "First row" stores null and the getter returns "First
				// row". Assigning null also stores null, because null differs from the constant,
				// so null resets the tooltip to its default.
				ViewState["TTFirstRow"]  = (value != DefaultToolTipFirstRow) ? value : null; 
				// Changed() runs on every assignment, including one that repeats the current value
				// or resets to the default.
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipPreviousPage),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrevPage type. ")]
		public string ToolTipPreviousPage {
			get { 
				// The short key is the only link between a property and its stored text. Each
				// property uses its own key, and two properties sharing a key would overwrite each
				// other's text.
				object obj = ViewState["TTPrevPg"]; 
				return (obj == null) ? DefaultToolTipPreviousPage : (string)obj; 
			}
			set { 
				ViewState["TTPrevPg"]  = (value != DefaultToolTipPreviousPage) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipPreviousRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MovePrev type. ")]
		public string ToolTipPreviousRow {
			get { 
				object obj = ViewState["TTPrevRow"];
				return (obj == null) ? DefaultToolTipPreviousRow : (string)obj; 
			}
			set { 
				ViewState["TTPrevRow"]   = (value != DefaultToolTipPreviousRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipChangePageSize), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.ChangePageSize bar button.")]
		public string ToolTipChangePageSize {
			get { 
				// The page-size button part and its editor part use separate keys ("TTChPgSz" and
				// "TTPgSzEdit"), so each can be given a different text independently.
				object obj = ViewState["TTChPgSz"]; 
				return (obj == null) ? DefaultToolTipChangePageSize : (string)obj; 
			}
			set { 
				ViewState["TTChPgSz"]   = (value != DefaultToolTipChangePageSize) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipChangePageSizeEditor), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.ChangePageSize bar button.")]
		public string ToolTipChangePageSizeEditor {
			get { 
				object obj = ViewState["TTPgSzEdit"];
				return (obj == null) ? DefaultToolTipChangePageSizeEditor : (string)obj; 
			}
			set { 
				ViewState["TTPgSzEdit"]   = (value != DefaultToolTipChangePageSizeEditor) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipNextRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNext type. ")]
		public string ToolTipNextRow {
			get { 
				object obj = ViewState["TTNextRow"];
				return (obj == null) ? DefaultToolTipNextRow : (string)obj; 
			}
			set { 
				ViewState["TTNextRow"]   = (value != DefaultToolTipNextRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipNextPage),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveNextPage type. ")]
		public string ToolTipNextPage {
			get { 
				object obj = ViewState["TTNextPg"];
				return (obj == null) ? DefaultToolTipNextPage : (string)obj; 
			}
			set { 
				ViewState["TTNextPg"]   = (value != DefaultToolTipNextPage) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipLastRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.MoveLast type. ")]
		public string ToolTipLastRow {
			get { 
				object obj = ViewState["TTLastRow"];
				return (obj == null) ? DefaultToolTipLastRow : (string)obj; 
			}
			set { 
				ViewState["TTLastRow"]  = (value != DefaultToolTipLastRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipInsertRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that inserts a new row. ")]
		public string ToolTipInsertRow {
			get { 
				object obj = ViewState["TTInsRow"]; 
				return (obj == null) ? DefaultToolTipInsertRow : (string)obj; 
			}
			set { 
				ViewState["TTInsRow"]  = (value != DefaultToolTipInsertRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipAppendRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that appends a new row. ")]
		public string ToolTipAppendRow {
			get { 
				object obj = ViewState["TTAppRow"]; 
				return (obj == null) ? DefaultToolTipAppendRow : (string)obj; 
			}
			set { 
				ViewState["TTAppRow"]  = (value != DefaultToolTipAppendRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipEditRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that starts row editing. ")]
		public string ToolTipEditRow {
			get { 
				object obj = ViewState["TTEditRow"];
				return (obj == null) ? DefaultToolTipEditRow : (string)obj; 
			}
			set { 
				ViewState["TTEditRow"]  = (value != DefaultToolTipEditRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipDeleteRow),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that deletes a row. ")]
		public string ToolTipDeleteRow {
			get { 
				object obj = ViewState["TTDelRow"];
				return (obj == null) ? DefaultToolTipDeleteRow : (string)obj; 
			}
			set { 
				ViewState["TTDelRow"]  = (value != DefaultToolTipDeleteRow) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipRefresh),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a bar button of the BarButtonType.Refresh type. ")]
		public string ToolTipRefresh {
			get { 
				object obj = ViewState["TTRefresh"]; 
				return (obj == null) ? DefaultToolTipRefresh : (string)obj; 
			}
			set { 
				ViewState["TTRefresh"]  = (value != DefaultToolTipRefresh) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipPostChanges),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that posts the changes made. ")]
		public string ToolTipPostChanges {
			get { 
				object obj = ViewState["TTSaveChng"]; 
				return (obj == null) ? DefaultToolTipPostChanges : (string)obj; 
			}
			set { 
				ViewState["TTSaveChng"]  = (value != DefaultToolTipPostChanges) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipCancelChanges),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button that cancels changes.")]
		public string ToolTipCancelChanges {
			get { 
				object obj = ViewState["TTCancChng"]; 
				return (obj == null) ? DefaultToolTipCancelChanges : (string)obj; 
			}
			set { 
				ViewState["TTCancChng"]  = (value != DefaultToolTipCancelChanges) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipPageIndex),
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for buttons of the compound BarButtonType.PageIndexes bar button. ")]
		public string ToolTipPageIndex {
			get { 
				object obj = ViewState["TTPgInd"]; 
				return (obj == null) ? DefaultToolTipPageIndex : (string)obj; 
			}
			set { 
				ViewState["TTPgInd"]  = (value != DefaultToolTipPageIndex) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipGoToPage), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.GoToPage bar button.")]
		public string ToolTipGoToPage {
			get { 
				object obj = ViewState["TTGoToPg"];
				return (obj == null) ? DefaultToolTipGoToPage : (string)obj; 
			}
			set { 
				ViewState["TTGoToPg"]   = (value != DefaultToolTipGoToPage) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipGoToPageEditor), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.GoToPage bar button.")]
		public string ToolTipGoToPageEditor {
			get { 
				object obj = ViewState["TTGoToPgEdit"];
				return (obj == null) ? DefaultToolTipGoToPageEditor : (string)obj; 
			}
			set { 
				ViewState["TTGoToPgEdit"]   = (value != DefaultToolTipGoToPageEditor) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipSearchEditor), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for an editor element of the compound BarButtonType.Search bar button. ")]
		public string ToolTipSearchEditor {
			get { 
				object obj = ViewState["TTSrchEd"]; 
				return (obj == null) ? DefaultToolTipSearchEditor : (string)obj; 
			}
			set { 
				ViewState["TTSrchEd"]  = (value != DefaultToolTipSearchEditor) ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue(DefaultToolTipSearch), 
		NotifyParentProperty(true), 
		Description("Gets or sets the tooltip text for a button element of the compound BarButtonType.Search bar button. ")]
		public string ToolTipSearch {
			get { 
				object obj = ViewState["TTSearch"]; 
				return (obj == null) ? DefaultToolTipSearch : (string)obj; 
			}
			set { 
				ViewState["TTSearch"]  = (value != DefaultToolTipSearch) ? value : null; 
				Changed(); 
			}
		}
		/// <summary>
		/// Only hands the owner to the base class; no ViewState entry is written, so every property
		/// starts at its default constant.
		/// </summary>
		public BarButtonToolTips(ISerialPropertiesOwner owner) : base(owner) {
		}
		/// <summary>
		/// Reads each public getter of the source and writes the matching setter here. A source
		/// property at its default therefore ends up as a null entry, and an override is stored as
		/// the same string. Each of the 20 setters calls Changed(), so one Assign gives 20
		/// notifications. A null source, or one that is not a BarButtonToolTips, fails the as-cast
		/// check and leaves this instance untouched.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			BarButtonToolTips src = source as BarButtonToolTips;
			if (src != null) {
				// A new tooltip property also needs a line here; without one, Assign leaves that
				// property at this instance's current value.
				ToolTipFirstRow     = src.ToolTipFirstRow;
				ToolTipPreviousPage = src.ToolTipPreviousPage;
				ToolTipPreviousRow  = src.ToolTipPreviousRow;
				ToolTipChangePageSize = src.ToolTipChangePageSize;
				ToolTipChangePageSizeEditor = src.ToolTipChangePageSizeEditor;
				ToolTipNextRow      = src.ToolTipNextRow;
				ToolTipNextPage     = src.ToolTipNextPage;
				ToolTipLastRow      = src.ToolTipLastRow;
				ToolTipInsertRow    = src.ToolTipInsertRow;
				ToolTipAppendRow    = src.ToolTipAppendRow;
				ToolTipEditRow      = src.ToolTipEditRow;
				ToolTipDeleteRow    = src.ToolTipDeleteRow;
				ToolTipRefresh      = src.ToolTipRefresh;
				ToolTipPostChanges  = src.ToolTipPostChanges;
				ToolTipCancelChanges= src.ToolTipCancelChanges;
				ToolTipPageIndex    = src.ToolTipPageIndex;
				ToolTipGoToPage     = src.ToolTipGoToPage;
				ToolTipGoToPageEditor= src.ToolTipGoToPageEditor;
				// Search is copied before SearchEditor, the reverse of their declaration order;
				// the order carries no dependency because each setter writes only its own key.
				ToolTipSearch       = src.ToolTipSearch;
				ToolTipSearchEditor = src.ToolTipSearchEditor;
			}
		}
	}
}
