/*
 * Holds the grid's on/off switches for pager buttons, navigator buttons and status bar sections,
 * plus two client-side postback flags, and supplies the row list the grid exposes. Each options
 * class reads and writes its flags through GetBooleanProperty and SetBooleanProperty, by string
 * name and with a default, and calls OptionChanged after a change. The bar option classes convert
 * to and from the shared BarButtons and BarStatusSections types. GetResolvedBarButtons or
 * GetResolvedStatusSections builds a detached copy, and AssignFrom pulls the values back.
 * RowCollection gives a read-only ICollection view over a RowArray, and its add and remove methods
 * are internal.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	// PagerButtons

	public class PagerButtons : Options {
		/// <summary>
		/// Pager bar switches. The owner grid goes to the Options base, and because the constructor
		/// is internal, only code in this assembly creates instances.
		/// </summary>
		internal PagerButtons(ASPxGrid owner) : base(owner) {}

		#region Properties

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MovePrevPage button is displayed within the Pager bar.")
		]
		public bool MovePrevPage {
			// The name string and default passed here must match those in the setter, ClearAll,
			// Assign, AssignFrom and the DefaultValue attribute above; every flag in this file
			// repeats that same pairing.
			get { return GetBooleanProperty("MovePrevPage", true); }
			set {
				SetBooleanProperty("MovePrevPage", true, value);
				// OptionChanged runs after the value is stored, so listeners read the new value;
				// every setter in this file keeps this order.
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MoveNextPage button is displayed within the Pager bar.")
		]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", true); }
			set {
				SetBooleanProperty("MoveNextPage", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the PageIndex buttons are displayed within the Pager bar.")
		]
		public bool PageIndexes {
			get { return GetBooleanProperty("PageIndexes", true); }
			set {
				SetBooleanProperty("PageIndexes", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the GoToPage button is displayed within the Pager bar.")
		]
		public bool GoToPage {
			get { return GetBooleanProperty("GoToPage", true); }
			set {
				SetBooleanProperty("GoToPage", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the SelectPage combo box is displayed within the Pager bar.")
		]
		public bool SelectPage {
			// SelectPage is the only pager flag whose default is false.
			get { return GetBooleanProperty("SelectPage", false); }
			set {
				SetBooleanProperty("SelectPage", false, value);
				OptionChanged();
			}
		}

		#endregion

		#region IOptions inteface

		/// <summary>
		/// Turns every pager button off rather than back to its default. SetBooleanProperty is
		/// called directly instead of the property setters, so OptionChanged fires once at the end
		/// instead of five times.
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
		/// Copies only from another PagerButtons; a source of any other Options type, or null,
		/// leaves this object unchanged and raises no OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			PagerButtons opts = source as PagerButtons;
			if (opts != null) {
				SetBooleanProperty("MovePrevPage", true, opts.MovePrevPage);
				SetBooleanProperty("MoveNextPage", true, opts.MoveNextPage);
				SetBooleanProperty("PageIndexes", true, opts.PageIndexes);
				SetBooleanProperty("GoToPage", true, opts.GoToPage);
				SetBooleanProperty("SelectPage", false, opts.SelectPage);
				OptionChanged();
			}
		}
		#endregion

		#region Utils

		/// <summary>
		/// Builds a detached BarButtons with a null owner. It starts as a copy of the collection's
		/// ButtonsCore, and then the five pager flags are overwritten with this object's values, so
		/// these flags win and any other button in ButtonsCore passes through unchanged. For
		/// example, if ButtonsCore has GoToPage on but this object has it off, the result has it
		/// off.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons res = new BarButtons(null);
			res.Assign(items.ButtonsCore);
			res.MovePrevPage = MovePrevPage;
			res.MoveNextPage = MoveNextPage;
			res.PageIndexes = PageIndexes;
			res.GoToPage = GoToPage;
			res.SelectPage = SelectPage;
			return res;
		}

		/// <summary>
		/// Pulls the five pager flags back from a BarButtons and ignores its other flags. ClearAll
		/// runs first and raises its own OptionChanged, so listeners see two notifications, and in
		/// the first one every pager button is off.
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
		#endregion
	}


	// NavigatorButtons

	public class NavigatorButtons : Options {
		/// <summary>
		/// Navigator bar switches, stored the same way as PagerButtons but with seventeen flags;
		/// four of them (GoToPage, SelectPage, AppendRow and Search) default to false.
		/// </summary>
		internal NavigatorButtons(ASPxGrid owner) : base(owner) {}

		#region Properties

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MoveFirst button is displayed within the Navigator bar.")
		]
		public bool MoveFirst {
			get { return GetBooleanProperty("MoveFirst", true); }
			set {
				SetBooleanProperty("MoveFirst", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MovePrevPage button is displayed within the Navigator bar.")
		]
		public bool MovePrevPage {
			get { return GetBooleanProperty("MovePrevPage", true); }
			set {
				SetBooleanProperty("MovePrevPage", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MovePrev button is displayed within the Navigator bar.")
		]
		public bool MovePrev {
			get { return GetBooleanProperty("MovePrev", true); }
			set {
				SetBooleanProperty("MovePrev", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Determines whether the PageSize edit and the ChangePageSize button are displayed within the Navigator bar.")
		]
		public bool ChangePageSize {
			get { return GetBooleanProperty("ChangePageSize", true); }
			set {
				SetBooleanProperty("ChangePageSize", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MoveNext button is displayed within the Navigator bar.")
		]
		public bool MoveNext {
			get { return GetBooleanProperty("MoveNext", true); }
			set {
				SetBooleanProperty("MoveNext", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MoveNextPage button is displayed within the Navigator bar.")
		]
		public bool MoveNextPage {
			get { return GetBooleanProperty("MoveNextPage", true); }
			set {
				SetBooleanProperty("MoveNextPage", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the MoveLast button is displayed within the Navigator bar.")
		]
		public bool MoveLast {
			get { return GetBooleanProperty("MoveLast", true); }
			set {
				SetBooleanProperty("MoveLast", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Indicates whether the GoToPage button is displayed within the Navigator bar.")
		]
		public bool GoToPage {
			// GoToPage defaults to false here but to true in PagerButtons; each class passes its
			// own default, so the two must not be aligned by copying code between them.
			get { return GetBooleanProperty("GoToPage", false); }
			set {
				SetBooleanProperty("GoToPage", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Indicates whether the SelectPage combo box is displayed within the Navigator bar.")
		]
		public bool SelectPage {
			get { return GetBooleanProperty("SelectPage", false); }
			set {
				SetBooleanProperty("SelectPage", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Determines whether the InsertRow button is displayed within the Navigator bar."),
		]
		public bool InsertRow {
			get { return GetBooleanProperty("InsertRow", true); }
			set {
				SetBooleanProperty("InsertRow", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Determines whether the AppendRow button is displayed within the Navigator bar.")
		]
		public bool AppendRow {
			get { return GetBooleanProperty("AppendRow", false); }
			set {
				SetBooleanProperty("AppendRow", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Determines whether the EditRow button is displayed within the Navigator bar.")
		]
		public bool EditRow {
			get { return GetBooleanProperty("EditRow", true); }
			set {
				SetBooleanProperty("EditRow", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Determines whether the DeleteRow button is displayed within the Navigator bar.")
		]
		public bool DeleteRow {
			get { return GetBooleanProperty("DeleteRow", true); }
			set {
				SetBooleanProperty("DeleteRow", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Refresh button is displayed within the Navigator bar.")
		]
		public bool Refresh {
			get { return GetBooleanProperty("Refresh", true); }
			set {
				SetBooleanProperty("Refresh", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Ok button is displayed within the Navigator bar when editing a row.")
		]
		public bool Ok {
			// Stored under the name Ok, but GetResolvedBarButtons and AssignFrom map it to
			// BarButtons.Post.
			get { return GetBooleanProperty("Ok", true); }
			set {
				SetBooleanProperty("Ok", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Determines whether the Cancel button is displayed within the Navigator bar when editing a row.")
		]
		public bool Cancel {
			get { return GetBooleanProperty("Cancel", true); }
			set {
				SetBooleanProperty("Cancel", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Search button is displayed within the Navigator bar.")
		]
		public bool Search {
			get { return GetBooleanProperty("Search", false); }
			set {
				SetBooleanProperty("Search", false, value);
				OptionChanged();
			}
		}
		#endregion

		#region IOptions inteface

		/// <summary>
		/// Turns all seventeen navigator flags off, including the ones that default to true, and
		/// then notifies once.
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
		/// Copies all seventeen flags only when the source is a NavigatorButtons; for any other
		/// source nothing changes and no notification is raised.
		/// </summary>
		public override void Assign(Options source) {
			NavigatorButtons opts = source as NavigatorButtons;
			if (opts != null) {
				SetBooleanProperty("MoveFirst", true, opts.MoveFirst);
				SetBooleanProperty("MovePrevPage", true, opts.MovePrevPage);
				SetBooleanProperty("MovePrev", true, opts.MovePrev);
				SetBooleanProperty("ChangePageSize", true, opts.ChangePageSize);
				SetBooleanProperty("MoveNext", true, opts.MoveNext);
				SetBooleanProperty("MoveNextPage", true, opts.MoveNextPage);
				SetBooleanProperty("MoveLast", true, opts.MoveLast);
				SetBooleanProperty("GoToPage", false, opts.GoToPage);
				SetBooleanProperty("SelectPage", false, opts.SelectPage);
				SetBooleanProperty("InsertRow", true, opts.InsertRow);
				SetBooleanProperty("AppendRow", false, opts.AppendRow);
				SetBooleanProperty("EditRow", true, opts.EditRow);
				SetBooleanProperty("DeleteRow", true, opts.DeleteRow);
				SetBooleanProperty("Refresh", true, opts.Refresh);
				SetBooleanProperty("Ok", true, opts.Ok);
				SetBooleanProperty("Cancel", true, opts.Cancel);
				SetBooleanProperty("Search", false, opts.Search);
				OptionChanged();
			}
		}
		#endregion

		#region Utils

		/// <summary>
		/// Works like PagerButtons.GetResolvedBarButtons: ButtonsCore is copied first, and then
		/// each navigator flag overwrites its BarButtons counterpart.
		/// </summary>
		internal BarButtons GetResolvedBarButtons(ButtonBarItemCollection items) {
			BarButtons res = new BarButtons(null);
			res.Assign(items.ButtonsCore);
			res.MoveFirst = MoveFirst;
			res.MovePrevPage = MovePrevPage;
			res.MovePrev = MovePrev;
			res.ChangePageSize = ChangePageSize;
			res.MoveNext = MoveNext;
			res.MoveNextPage = MoveNextPage;
			res.MoveLast = MoveLast;
			res.GoToPage = GoToPage;
			res.SelectPage = SelectPage;
			res.InsertRow = InsertRow;
			res.AppendRow = AppendRow;
			res.EditRow = EditRow;
			res.DeleteRow = DeleteRow;
			res.Refresh = Refresh;
			// BarButtons has no Ok member; its Post flag carries this value.
			res.Post = Ok;
			res.Cancel = Cancel;
			res.Search = Search;
			return res;
		}

		/// <summary>
		/// Reverses GetResolvedBarButtons, and Post is read back into Ok. As in
		/// PagerButtons.AssignFrom, ClearAll raises an OptionChanged before the final one.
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
			SetBooleanProperty("Ok", true, source.Post);
			SetBooleanProperty("Cancel", true, source.Cancel);
			SetBooleanProperty("Search", false, source.Search);
			OptionChanged();
		}
		#endregion
	}


	// StatusBarSections

	public class StatusBarSections : Options {
		/// <summary>
		/// Status bar section switches: seven flags stored the same way as in the button classes.
		/// </summary>
		internal StatusBarSections(ASPxGrid owner) : base(owner) {}

		#region Properties

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Status section of the Status Bar is displayed.")
		]
		public bool Status {
			get { return GetBooleanProperty("Status", true); }
			set {
				SetBooleanProperty("Status", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the PageIndex section of the Status Bar is displayed.")
		]
		public bool PageIndex {
			get { return GetBooleanProperty("PageIndex", false); }
			set {
				SetBooleanProperty("PageIndex", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the VisibleInterval section of the Status Bar is displayed.")
		]
		public bool VisibleInterval {
			get { return GetBooleanProperty("VisibleInterval", true); }
			set {
				SetBooleanProperty("VisibleInterval", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the PageCount section of the Status Bar is displayed.")
		]
		public bool PageCount {
			get { return GetBooleanProperty("PageCount", false); }
			set {
				SetBooleanProperty("PageCount", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the TotalVisible section of the Status Bar is displayed.")
		]
		public bool TotalVisible {
			get { return GetBooleanProperty("TotalVisible", true); }
			set {
				SetBooleanProperty("TotalVisible", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the TotalRows section of the StatusBar is displayed.")
		]
		public bool TotalRows {
			get { return GetBooleanProperty("TotalRows", true); }
			set {
				SetBooleanProperty("TotalRows", true, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the RecordCount section of the Status Bar is displayed.")
		]
		public bool RecordCount {
			get { return GetBooleanProperty("RecordCount", false); }
			set {
				SetBooleanProperty("RecordCount", false, value);
				OptionChanged();
			}
		}
		#endregion

		#region IOptions inteface

		/// <summary>
		/// Turns all seven sections off, even though only PageIndex, PageCount and RecordCount
		/// default to false.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("Status", true, false);
			SetBooleanProperty("PageIndex", false, false);
			SetBooleanProperty("VisibleInterval", true, false);
			SetBooleanProperty("PageCount", false, false);
			SetBooleanProperty("TotalVisible", true, false);
			SetBooleanProperty("TotalRows", true, false);
			SetBooleanProperty("RecordCount", false, false);
			OptionChanged();
		}

		public override void Assign(Options source) {
			StatusBarSections opts = source as StatusBarSections;
			if (opts != null) {
				SetBooleanProperty("Status", true, opts.Status);
				SetBooleanProperty("PageIndex", false, opts.PageIndex);
				SetBooleanProperty("VisibleInterval", true, opts.VisibleInterval);
				SetBooleanProperty("PageCount", false, opts.PageCount);
				SetBooleanProperty("TotalVisible", true, opts.TotalVisible);
				SetBooleanProperty("TotalRows", true, opts.TotalRows);
				SetBooleanProperty("RecordCount", false, opts.RecordCount);
				OptionChanged();
			}
		}
		#endregion

		#region Utils

		/// <summary>
		/// Unlike the button classes, this merges nothing from a collection. A detached
		/// BarStatusSections with a null owner is cleared and then gets all seven sections from
		/// this object, so its values come only from here.
		/// </summary>
		internal BarStatusSections GetResolvedStatusSections() {
			BarStatusSections res = new BarStatusSections(null);
			res.ClearAll();
			res.Status = Status;
			res.PageIndex = PageIndex;
			res.VisibleInterval = VisibleInterval;
			res.PageCount = PageCount;
			res.TotalVisible = TotalVisible;
			res.TotalRows = TotalRows;
			res.RecordCount = RecordCount;
			return res;
		}

		/// <summary>
		/// Reads the seven sections from source; ClearAll raises an OptionChanged before the final
		/// one.
		/// </summary>
		internal void AssignFrom(BarStatusSections source) {
			ClearAll();
			SetBooleanProperty("Status", true, source.Status);
			SetBooleanProperty("PageIndex", false, source.PageIndex);
			SetBooleanProperty("VisibleInterval", true, source.VisibleInterval);
			SetBooleanProperty("PageCount", false, source.PageCount);
			SetBooleanProperty("TotalVisible", true, source.TotalVisible);
			SetBooleanProperty("TotalRows", true, source.TotalRows);
			SetBooleanProperty("RecordCount", false, source.RecordCount);
			OptionChanged();
		}
		#endregion
	}


	// ASPxGridClientSideModeOptions

	public class ASPxGridClientSideModeOptions : ClientSideModeOptions {
		/// <summary>
		/// Grid-specific client-side mode options. The parameterless constructor calls the base
		/// constructor with no owner, and the other one forwards the owner.
		/// </summary>
		public ASPxGridClientSideModeOptions() : base() { }
		public ASPxGridClientSideModeOptions(IOptionsOwner owner) : base(owner) { }

		#region Properties

		[
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the processing of any sorting or grouping that is applied to the data in the grid should be performed on the client side or on the server side."),
		NotifyParentProperty(true)
		]
		public bool PostBackOnSortingAndGrouping {
			get { return GetBooleanProperty("PostBackOnSortingAndGrouping", false); }
			set {
				SetBooleanProperty("PostBackOnSortingAndGrouping", false, value);
				OptionChanged();
			}
		}

		[
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the processing of the grid's page size being changed should be performed on the client side or server side."),
		NotifyParentProperty(true)
		]
		public bool PostBackOnPageSizeChanging {
			get { return GetBooleanProperty("PostBackOnPageSizeChanging", false); }
			set {
				SetBooleanProperty("PostBackOnPageSizeChanging", false, value);
				OptionChanged();
			}
		}

		#endregion

		#region IOptions inteface

		/// <summary>
		/// Resets only the two grid flags. base.ClearAll is not called, so the inherited options
		/// keep their values.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("PostBackOnSortingAndGrouping", false, false);
			SetBooleanProperty("PostBackOnPageSizeChanging", false, false);
			OptionChanged();
		}

		/// <summary>
		/// The two grid flags are copied only from another ASPxGridClientSideModeOptions, but
		/// base.Assign runs for any source. A plain ClientSideModeOptions source therefore still
		/// updates the inherited options and leaves these two flags untouched.
		/// </summary>
		public override void Assign(Options source) {
			ASPxGridClientSideModeOptions opts = source as ASPxGridClientSideModeOptions;
			if (opts != null) {
				SetBooleanProperty("PostBackOnSortingAndGrouping", false, opts.PostBackOnSortingAndGrouping);
				SetBooleanProperty("PostBackOnPageSizeChanging", false, opts.PostBackOnPageSizeChanging);
				OptionChanged();
			}
			// Placed outside the type check, so the inherited options are assigned whatever the
			// type of the source.
			base.Assign(source);
		}

		#endregion
	}


	// Utils

	internal class PreviewControl : WebControl {
		/// <summary>
		/// Text is kept in ViewState, so it follows the control's view state across postbacks; an
		/// unset value reads as an empty string.
		/// </summary>
		internal string Text {
			get {
				object obj = ViewState["Text"];
				return obj == null ? "" : (string)obj;
			}
			set { ViewState["Text"] = value; }
		}

		/// <summary>
		/// Emits a single span. It writes the class attribute only when CssClass is not empty, then
		/// cursor:default, then each entry of Style. The base rendering is not called, so no id or
		/// other WebControl attributes are written.
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			if (CssClass != String.Empty)
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
			// This is added before the Style entries, so a cursor entry in Style is written after
			// it in the same style attribute.
			writer.AddStyleAttribute("cursor", "default");
			foreach (string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(Text);
			writer.RenderEndTag();
		}
	}


	// RowCollection

	public class RowCollection : ICollection {
		private ASPxGrid owner;
		/// <summary>
		/// The backing list is created along with the collection, so it is never null and starts
		/// empty.
		/// </summary>
		private RowArray rows = new RowArray();

		#region Properties

		/// <summary>
		/// Read-only indexer: an index outside 0 to Count-1 makes the underlying ArrayList throw.
		/// </summary>
		[
		Description("Provides indexed access to rows by their indexes.")
		]
		public Row this[int index] { get { return rows[index]; } }

		[Description("Gets the number of rows in the RowCollection.")]
		public int Count { get { return rows.Count; } }

		/// <summary>
		/// Reports the backing ArrayList's flag, while SyncRoot returns this collection itself
		/// rather than the list's own sync object.
		/// </summary>
		[Description("Gets a value indicating whether access to the RowCollection is synchronized (thread-safe).")]
		public bool IsSynchronized { get { return rows.IsSynchronized; } }

		[Description("Gets an object that can be used to synchronize access to the row collection.")]
		public object SyncRoot { get { return this; } }
		#endregion

		#region Methods

		internal RowCollection(ASPxGrid owner) {
			this.owner = owner;
		}

		/// <summary>
		/// Copies the rows in enumeration order starting at index, with no bounds check of its own,
		/// so Array.SetValue throws if the array is too short. For example, three rows copied into
		/// a five-slot array at index 2 fill slots 2, 3 and 4, while at index 3 the copy fails on
		/// the third row after two slots are already written.
		/// </summary>
		public void CopyTo(Array array, int index) {
			IEnumerator enumerator = GetEnumerator();
			while (enumerator.MoveNext())
				array.SetValue(enumerator.Current, index++);
		}

		public IEnumerator GetEnumerator() {
			return rows.GetEnumerator();
		}

		/// <summary>
		/// A null row returns -1 without searching; otherwise the result is the row's position in
		/// the list, or -1 when it is absent.
		/// </summary>
		public int IndexOf(Row row) {
			if (row != null)
				return rows.IndexOf(row);
			return -1;
		}

		internal void Add(Row row) {
			AddAt(-1, row);
		}

		/// <summary>
		/// -1 marks an append. With three rows, AddAt(-1, r) puts r at position 3, and AddAt(0, r)
		/// puts it first and shifts the others up by one. Any other value goes to ArrayList.Insert,
		/// which throws outside 0 to Count. There is no null or duplicate check, so the same row
		/// can appear twice.
		/// </summary>
		internal void AddAt(int index, Row row) {
			if (index == -1) rows.Add(row);
			else rows.Insert(index, row);
		}

		/// <summary>
		/// A null row, or one that is not in the collection, is ignored; for a row added twice,
		/// only its first occurrence is removed.
		/// </summary>
		internal void Remove(Row row) {
			int index = IndexOf(row);
			if (index >= 0)	RemoveAt(index);
		}

		/// <summary>
		/// Checks the range itself, so callers get ArgumentOutOfRangeException for a negative index
		/// or one at or past Count.
		/// </summary>
		internal void RemoveAt(int index) {
			if ((index < 0) || (index >= rows.Count))
				throw new ArgumentOutOfRangeException();
			rows.RemoveAt(index);
		}
		#endregion
	}
	/// <summary>
	/// An ArrayList with a Row-typed indexer. The getter casts, so an element that is not a Row,
	/// stored through the base ArrayList members, throws InvalidCastException when read here.
	/// </summary>
	internal class RowArray : ArrayList {
		internal Row this[int index] { get { return (Row)base[index]; } set { base[index] = value; } }
	}
}
