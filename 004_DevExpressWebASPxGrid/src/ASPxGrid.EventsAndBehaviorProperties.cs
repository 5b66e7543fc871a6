/*
 * Holds the grid control's behavior settings, its internal layout and search state, and its public
 * events. Simple flags such as AutoGenerateColumns, ReadOnly and ClientSideMode live in ViewState,
 * and a missing entry reads as the default value. The three option objects are created on first
 * read and bound to this grid. Every event keeps its handlers in the control's shared Events list
 * under its own static key, and the protected On methods look up that key and invoke any handlers
 * in one call. The getter-only internal properties let other grid code in the assembly read the
 * image widths, init flags, search state and border colors.
 */
using System;
using System.Drawing;
using System.Security;
using System.Security.Permissions;
using System.Collections;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using DevExpress.Web.ASPxTableControl;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	// <summary>
	//    Represents the ASPxGrid control.
	// </summary>
	[
	System.ComponentModel.DefaultProperty("DataSource"),
	System.ComponentModel.Designer(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridDesigner)),
	System.ComponentModel.DefaultEvent("FetchingRows")
	]
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController,
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner,
		INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Each key is compared by reference identity in the Events list, so every event needs its
		/// own new object(). Being static, all grid instances share one key per event, and only
		/// events that have handlers take space in each control's list. Reusing a key for two
		/// events would merge their handler lists.
		/// </summary>
		private static readonly object EventDataBound = new object();
		private static readonly object EventFetchingRows = new object();
		private static readonly object EventCompareRows = new object();
		private static readonly object EventItemCommand = new object();
		private static readonly object EventItemCreated = new object();
		private static readonly object EventItemDataBound = new object();
		private static readonly object EventGetNewKeyValue = new object();
		private static readonly object EventGetGroupingText = new object();
		private static readonly object EventInitializeNewDataSourceItem = new object();
		private static readonly object EventDeleteCommand = new object();
		private static readonly object EventNewRowCommand = new object();
		private static readonly object EventStartEditCommand = new object();
		private static readonly object EventCancelCommand = new object();
		private static readonly object EventUpdateCommand = new object();
		private static readonly object EventBeforeDeleteCommand = new object();
		private static readonly object EventBeforeNewRowCommand = new object();
		private static readonly object EventBeforeStartEditCommand = new object();
		private static readonly object EventBeforeCancelCommand = new object();
		private static readonly object EventBeforeUpdateCommand = new object();
		private static readonly object EventStartBatchUpdate = new object();
		private static readonly object EventCompleteBatchUpdate = new object();
		private static readonly object EventHeaderClick = new object();
		private static readonly object EventHeaderDragEnd = new object();
		private static readonly object EventGroupingButtonClick = new object();
		private static readonly object EventRowClick = new object();
		private static readonly object EventRowDblClick = new object();
		private static readonly object EventFocusedRowClick = new object();
		private static readonly object EventRowButtonClick = new object();
		private static readonly object EventBarButtonClick = new object();
		private static readonly object EventSearchButtonClick = new object();
		private static readonly object EventKeyPress = new object();
		private static readonly object EventFocusedRowChanging = new object();
		private static readonly object EventFirstVisibleRowChanging = new object();
		private static readonly object EventFocusedColumnChanging = new object();
		private static readonly object EventColumnSorting = new object();
		private static readonly object EventColumnSorted = new object();
		private static readonly object EventGroupIndexChanging = new object();
		private static readonly object EventGroupIndexChanged = new object();
		private static readonly object EventColumnMoving = new object();
		private static readonly object EventPageSizeChanging = new object();
		private static readonly object EventRowExpanding = new object();
		private static readonly object EventRowSelectedChanging = new object();
		private static readonly object EventCustomSummary = new object();
		private static readonly object EventCompleteSummary = new object();
		private static readonly object EventEmbeddedControlEvent = new object();
		private static readonly object EventExpandButtonClick = new object();
		private static readonly object EventGetEditValue = new object();
		private static readonly object EventValidateColumnValue = new object();
		private static readonly object EventGetCellValue = new object();
		private static readonly object EventAfterSearch = new object();

		/// <summary>
		/// Image widths in pixels that other grid code reads through the getter-only SortImgWidth,
		/// GroupImgWidth and ArrowImgWidth properties.
		/// </summary>
		int sortImgWidth;
		int groupImgWidth;
		int arrowImgWidth;
		/// <summary>
		/// Created on first read of BehaviorOptions and then reused, so one grid owns exactly one
		/// instance.
		/// </summary>
		private BehaviorOptions behaviorOptions;
		private ASPxGridClientSideModeOptions clientSideModeOptions;
		/// <summary>
		/// Flags that other grid code reads through the getter-only ColumnsInitialized,
		/// BarsInitialized and ChildControlsRestored properties.
		/// </summary>
		bool columnsInitialized;
		bool barsInitialized;
		/// <summary>
		/// When true, SearchColumnIndex and SearchString return the restored pair of fields instead
		/// of the live pair.
		/// </summary>
		bool childControlsRestored;
		int firstColumnIndex;
		/// <summary>
		/// Live search state. It is paired with restoredSearchColumn and restoredSearchString, and
		/// childControlsRestored chooses which pair is reported.
		/// </summary>
		int searchColumn;
		string searchString;
		int restoredSearchColumn;
		string restoredSearchString;
		int focusedColumnIndex;
		private SearchOptions searchOptions;
		/// <summary>
		/// Both colors start as Color.Empty, so code that reads BrightBtnBorder or DarkBtnBorder
		/// must allow for an unset color.
		/// </summary>
		Color brightBtnBorder=Color.Empty;
		Color darkBtnBorder=Color.Empty;
		/// <summary>
		/// Enabled keeps the base storage but adds a side effect when it is set.
		/// </summary>
		[
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public override bool Enabled {
			get { return base.Enabled; }
			set { 
				// The base value is stored first, so ResetControlsCreated runs with the new
				// Enabled value already in place.
				base.Enabled = value;
				ResetControlsCreated();
				}
		}
		internal int SortImgWidth { get { return sortImgWidth; } }
		internal int GroupImgWidth { get { return groupImgWidth; } }
		internal int ArrowImgWidth { get { return arrowImgWidth; } }
		internal bool ColumnsInitialized { get { return columnsInitialized; } }
			internal bool BarsInitialized { get { return barsInitialized; } }
		internal bool ChildControlsRestored { get { return childControlsRestored; } }
		internal int FirstColumnIndex { get { return firstColumnIndex; } }
		/// <summary>
		/// Picks the column by the restore flag. For example, with childControlsRestored true,
		/// searchColumn 2 and restoredSearchColumn 5, this returns 5.
		/// </summary>
		internal int SearchColumnIndex {
			get { return childControlsRestored ? restoredSearchColumn : searchColumn; }
		}
		internal int FocusedColumnIndex { get { return focusedColumnIndex; } }
		/// <summary>
		/// Uses the same rule as SearchColumnIndex, so the column and the text always come from the
		/// same pair.
		/// </summary>
		internal string SearchString {
			get { return childControlsRestored ? restoredSearchString : searchString; }
		}
		internal System.Drawing.Color BrightBtnBorder { get { return brightBtnBorder; } }
		internal System.Drawing.Color DarkBtnBorder { get { return darkBtnBorder; } }
		/// <summary>
		/// DefaultValue(true) must match the getter's fallback below. Designers compare against it
		/// to decide whether the property is written to markup.
		/// </summary>
		[
		DefaultValue(true),
		Category("Behavior"),
		Description("Gets or sets a value specifying whether columns are automatically displayed within the ASPxGrid control for each data source field."),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public bool AutoGenerateColumns {
			get { 
				// A missing "AutoGenCol" entry means true, so a grid that never set this property
				// generates its columns automatically.
				object val=ViewState["AutoGenCol"];
				return val==null ?  true : (bool)val; 
			}
			// Writing goes through SetAutoGenerateColumns, while reading uses only the
			// "AutoGenCol" ViewState entry. A value set here shows up in the getter only if that
			// method stores it under the same key.
			set { SetAutoGenerateColumns(value); }
		}
		#region Behavior
		/// <summary>
		/// InnerProperty persists the options as a nested element in page markup. Content
		/// visibility makes the serializer write the object's members instead of replacing the
		/// object, which fits this getter-only property.
		/// </summary>
		[
		Category("Behavior"),
		Description("Contains a set of flags representing the grid control's behavior options."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public BehaviorOptions BehaviorOptions {
			get {
				// The options object is built lazily with this grid as its owner. Because there is
				// no setter, the same instance lasts for the life of the control.
				if(behaviorOptions == null) behaviorOptions = new BehaviorOptions(this);				
				return behaviorOptions;
			}
		}
		/// <summary>
		/// DefaultValue(false) matches the getter's fallback, so a grid that is not read-only
		/// writes nothing to markup.
		/// </summary>
		[
		DefaultValue(false),
		Category("Behavior"),
		Description("Gets or sets a value indicating whether the grid is in read-only mode."),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public bool ReadOnly {
			get { 
				// A missing "ReadOnly" entry reads as false.
				object val=ViewState["ReadOnly"];
				return val==null ?  false : (bool)val; 
			}
			set {
				// Only true is stored. False is written as null, which the getter also reads as
				// false, so the default state needs no stored value. For example, setting true and
				// then false leaves a null entry, and the getter returns false.
				if(value) ViewState["ReadOnly"] = value;
				else ViewState["ReadOnly"] = null;
			}
		}
		/// <summary>
		/// DefaultValue(true) here mirrors the getter's null-means-true fallback.
		/// </summary>
		[
		DefaultValue(true),
		Category("Behavior"),
		Description("Gets or sets a value specifying whether the grid is represented in the client-side object model."),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public bool ClientSideMode {
			get {
				// A missing "ClientSideMode" entry means true, so the client-side model is on
				// unless it is turned off.
				object val = ViewState["ClientSideMode"];
				return val == null ? true : (bool)val;
			}
			// Like AutoGenerateColumns, writing goes through SetClientSideMode while reading uses
			// only the "ClientSideMode" ViewState key. The two must agree on that key.
			set { SetClientSideMode(value); }
		}
		/// <summary>
		/// Persisted as a nested markup element and serialized by content, in the same way as
		/// BehaviorOptions.
		/// </summary>
		[
		Category("Behavior"),
		Description("Contains a set of flags specifying the grid's client-side behavior."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public ASPxGridClientSideModeOptions ClientSideModeOptions {
			get {
				// Built on first access with this grid as its owner and reused afterward.
				if(clientSideModeOptions == null) clientSideModeOptions = new ASPxGridClientSideModeOptions(this);				
				return clientSideModeOptions;
			}
		}
		/// <summary>
		/// Search options are persisted the same way as the other option objects: nested in markup
		/// and serialized by content.
		/// </summary>
		[
		Category("Behavior"),
		Description("Gets a set of options specifying how searches will occur (direction, case sensitivity, etc.)."),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		System.ComponentModel.ASPxSerializationVisiblity(System.ComponentModel.ASPxSerializationVisiblity.Visible)
		]
		public SearchOptions SearchOptions {
			get {
				// Built on first access with this grid as its owner, so search settings are always
				// available without a null check.
				if(searchOptions == null) searchOptions = new SearchOptions(this);				
				return searchOptions;
			}
		}
		#endregion
		#region Events
		/// <summary>
		/// Every event below follows one pattern: add and remove call the Events list with the
		/// event's static key instead of using a field. Adding the same delegate twice means it
		/// runs twice, and removing one that was never added has no effect.
		/// </summary>
		[Category("Data"), Description("Occurs after the grid control has been bound to its data source.")]
		public event EventHandler DataBound {
			add { Events.AddHandler(EventDataBound, value); }
			remove { Events.RemoveHandler(EventDataBound, value); }
		}
		/// <summary>
		/// Raising helpers are protected virtual, so a derived grid can override them. An override
		/// that skips the base call stops the attached handlers from running.
		/// </summary>
		protected virtual void OnDataBound(EventArgs e) {
			// The Events indexer returns the combined delegate of all handlers for this key, or
			// null when none are attached. The cast must match the delegate type used in add.
			EventHandler handler = (EventHandler)(Events[EventDataBound]);
			// The null check lets the event fire with no subscribers and no exception. With
			// several handlers, they run in the order they were added.
			if(handler != null) handler(this, e);
		}

		/// <summary>
		/// FetchingRows is the class's DefaultEvent, so a designer creates a handler for this event
		/// by default.
		/// </summary>
		[Category("Data"), Description("Occurs when the grid needs to bind to its data source.")]
		public event EventHandler FetchingRows {
			add { Events.AddHandler(EventFetchingRows, value); }
			remove { Events.RemoveHandler(EventFetchingRows, value); }
		}
		/// <summary>
		/// Raised through the same lookup as DataBound. Handlers all receive this grid as the
		/// sender and the same args object.
		/// </summary>
		protected virtual void OnFetchingRows(EventArgs e) {
			EventHandler handler = (EventHandler) (Events[EventFetchingRows]);
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Handlers get a CompareRowsEventArgs to work with when rows are compared for sorting or
		/// grouping.
		/// </summary>
		[Category("Data"), Description("Provides the ability to perform custom sorting and grouping.")]
		public event CompareRowsEventHandler CompareRows {
			add { Events.AddHandler(EventCompareRows, value); }
			remove { Events.RemoveHandler(EventCompareRows, value); }
		}
		/// <summary>
		/// Raising the event with no handlers does nothing, and the caller is left with the args as
		/// it passed them.
		/// </summary>
		protected virtual void OnCompareRows(CompareRowsEventArgs e) {
			CompareRowsEventHandler handler = (CompareRowsEventHandler) (Events[EventCompareRows]);
			if(handler != null) handler(this, e);
		}

		/// <summary>
		/// Stored under EventItemCommand; handlers must have the ItemCommandEventHandler signature.
		/// </summary>
		[Category("Controls"), Description("Fires when the control contained within a template raises the Command event.")]
		public event ItemCommandEventHandler ItemCommand {
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}

		/// <summary>
		/// Uses its own key, separate from ItemCommand, so template command handlers and embedded
		/// editor handlers stay in separate lists.
		/// </summary>
		[Category("Controls"), Description("Fires when any embedded editor used by the grid raises its event.")]
		public event EmbeddedControlEventHandler EmbeddedControlEvent {
			add { Events.AddHandler(EventEmbeddedControlEvent, value); }
			remove { Events.RemoveHandler(EventEmbeddedControlEvent, value); }
		}

		/// <summary>
		/// ItemCreated and ItemDataBound share the ItemEventHandler type but have separate keys, so
		/// a handler added to one does not fire for the other.
		/// </summary>
		[Category("Items")]
		[Description("Fires when an item is created within the grid control.")]
		public event ItemEventHandler ItemCreated {
			add { Events.AddHandler(EventItemCreated, value); }
			remove { Events.RemoveHandler(EventItemCreated, value); }
		}
		/// <summary>
		/// Passes the caller's ItemEventArgs straight to the handlers.
		/// </summary>
		protected virtual void OnItemCreated(ItemEventArgs e) {
			ItemEventHandler handler = (ItemEventHandler) (Events[EventItemCreated]);
			if (handler != null) handler(this, e);
		}

		[Category("Items")]
		[Description("Fires when an item in the grid control is bound to a data source.")]
		public event ItemEventHandler ItemDataBound {
			add { Events.AddHandler(EventItemDataBound, value); }
			remove { Events.RemoveHandler(EventItemDataBound, value); }
		}
		/// <summary>
		/// Same pattern as OnItemCreated, looked up under the ItemDataBound key.
		/// </summary>
		protected virtual void OnItemDataBound(ItemEventArgs e) {
			ItemEventHandler handler = (ItemEventHandler) (Events[EventItemDataBound]);
			if (handler != null) handler(this, e);
		}
		/// <summary>
		/// Handlers must match GetNewKeyValueEventHandler, which takes GetNewKeyValueEventArgs.
		/// </summary>
		[Category("DataSource Action")]
		[Description("Fires after a newly inserted record has been posted to a data source.")]
		public event GetNewKeyValueEventHandler GetNewKeyValue {
			add { Events.AddHandler(EventGetNewKeyValue, value); }
			remove { Events.RemoveHandler(EventGetNewKeyValue, value); }
		}
		/// <summary>
		/// The args come in by ref, but this method never reassigns it and hands the current value
		/// to the handlers.
		/// </summary>
		protected virtual void OnGetNewKeyValue(ref GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventHandler handler = (GetNewKeyValueEventHandler) (Events[EventGetNewKeyValue]);
			if (handler != null) handler(this, e);
		}
		[Category("DataSource Action"), Description("Allows the texts displayed within group rows to be obtained and modified when grouping is applied to the grid control.")]
		public event GetGroupingTextEventHandler GetGroupingText {
			add { Events.AddHandler(EventGetGroupingText, value); }
			remove { Events.RemoveHandler(EventGetGroupingText, value); }
		}
		/// <summary>
		/// Unlike the other raising helpers, this one is protected internal and not virtual. Other
		/// code in the same assembly can raise it directly, and derived classes cannot override it.
		/// </summary>
		protected internal void OnGetGroupingText(ref GetGroupingTextEventArgs e) {
			GetGroupingTextEventHandler handler = (GetGroupingTextEventHandler) (Events[EventGetGroupingText]);
			if (handler != null) handler(this, e);
		}
		[Category("DataSource Action"), Description("Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.")]
		public event InitializeNewDataSourceItemEventHandler InitializeNewDataSourceItem {
			add { Events.AddHandler(EventInitializeNewDataSourceItem, value); }
			remove { Events.RemoveHandler(EventInitializeNewDataSourceItem, value); }
		}
		/// <summary>
		/// Receives the args by ref and passes them on unchanged to any handlers.
		/// </summary>
		protected virtual void OnInitializeNewDataSourceItem(ref InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventHandler handler = (InitializeNewDataSourceItemEventHandler) (Events[EventInitializeNewDataSourceItem]);
			if (handler != null) handler(this, e);
		}
		/// <summary>
		/// DeleteCommand, NewRowCommand, StartEditCommand, CancelCommand and UpdateCommand all use
		/// RowCommandEventHandler, each under its own key, so one handler has to be attached to
		/// each event it should serve.
		/// </summary>
		[Category("DataSource Action")]
		[Description("Fires when a row needs to be deleted.")]
		public event RowCommandEventHandler DeleteCommand {
			add { Events.AddHandler(EventDeleteCommand, value); }
			remove { Events.RemoveHandler(EventDeleteCommand, value); }
		}
		/// <summary>
		/// Raises the DeleteCommand handlers with the caller's RowCommandEventArgs.
		/// </summary>
		protected virtual void OnDeleteCommand(RowCommandEventArgs e) {
			RowCommandEventHandler handler = (RowCommandEventHandler) (Events[EventDeleteCommand]);
			if (handler != null) handler(this, e);
		}
		[Category("DataSource Action")]
		[Description("Fires after the grid switches to DataMode.Insert or DataMode.Append data mode.")]
		public event RowCommandEventHandler NewRowCommand {
			add { Events.AddHandler(EventNewRowCommand, value); }
			remove { Events.RemoveHandler(EventNewRowCommand, value); }
		}
		/// <summary>
		/// Shares the RowCommandEventHandler signature with the other row commands but keeps its
		/// own handler list.
		/// </summary>
		[Category("DataSource Action"), Description("Fires after row editing starts.")]
		public event RowCommandEventHandler StartEditCommand {
			add { Events.AddHandler(EventStartEditCommand, value); }
			remove { Events.RemoveHandler(EventStartEditCommand, value); }
		}
		[Category("DataSource Action"), Description("Fires after unsaved changes have been canceled.")]
		public event RowCommandEventHandler CancelCommand {
			add { Events.AddHandler(EventCancelCommand, value); }
			remove { Events.RemoveHandler(EventCancelCommand, value); }
		}
		/// <summary>
		/// Subscribers to UpdateCommand are stored under EventUpdateCommand, separate from
		/// BeforeUpdateCommand.
		/// </summary>
		[Category("DataSource Action"), Description("Fires when data changes need to be saved.")]
		public event RowCommandEventHandler UpdateCommand {
			add { Events.AddHandler(EventUpdateCommand, value); }
			remove { Events.RemoveHandler(EventUpdateCommand, value); }
		}
		/// <summary>
		/// The Before events pair with the row command events above. Each pair uses two keys, so
		/// handlers for the before and after stages are kept apart.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before a row is deleted.")]
		public event BeforeRowCommandEventHandler BeforeDeleteCommand {
			add { Events.AddHandler(EventBeforeDeleteCommand, value); }
			remove { Events.RemoveHandler(EventBeforeDeleteCommand, value); }
		}
		/// <summary>
		/// The args come in by ref and are handed unchanged to the handlers.
		/// </summary>
		protected virtual void OnBeforeDeleteCommand(ref BeforeRowCommandEventArgs e) {
			BeforeRowCommandEventHandler handler = (BeforeRowCommandEventHandler) (Events[EventBeforeDeleteCommand]);
			if (handler != null) handler(this, e);
		}
		[Category("DataSource Action"), Description("Fires before a row is inserted.")]
		public event BeforeRowCommandEventHandler BeforeNewRowCommand {
			add { Events.AddHandler(EventBeforeNewRowCommand, value); }
			remove { Events.RemoveHandler(EventBeforeNewRowCommand, value); }
		}
		/// <summary>
		/// This is the only Before event with its own delegate type,
		/// BeforeStartEditCommandEventHandler. A handler written for BeforeRowCommandEventHandler
		/// will not fit it.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before row editing starts.")]
		public event BeforeStartEditCommandEventHandler BeforeStartEditCommand {
			add { Events.AddHandler(EventBeforeStartEditCommand, value); }
			remove { Events.RemoveHandler(EventBeforeStartEditCommand, value); }
		}
		[Category("DataSource Action"), Description("Fires before unposted changes are canceled.")]
		public event BeforeRowCommandEventHandler BeforeCancelCommand {
			add { Events.AddHandler(EventBeforeCancelCommand, value); }
			remove { Events.RemoveHandler(EventBeforeCancelCommand, value); }
		}
		/// <summary>
		/// Handlers here are separate from UpdateCommand handlers, even though both relate to
		/// saving changes.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before posting changes to the data source.")]
		public event BeforeRowCommandEventHandler BeforeUpdateCommand {
			add { Events.AddHandler(EventBeforeUpdateCommand, value); }
			remove { Events.RemoveHandler(EventBeforeUpdateCommand, value); }
		}
		/// <summary>
		/// StartBatchUpdate and CompleteBatchUpdate are a pair of plain EventHandler events with
		/// separate keys, and they carry only EventArgs.
		/// </summary>
		[Category("DataSource Action"), Description("Occurs prior to the batch update process starting.")]
		public event EventHandler StartBatchUpdate {
			add { Events.AddHandler(EventStartBatchUpdate, value); }
			remove { Events.RemoveHandler(EventStartBatchUpdate, value); }
		}
		[Category("DataSource Action"), Description("Occurs after the processing of the batch updates has finished.")]
		public event EventHandler CompleteBatchUpdate {
			add { Events.AddHandler(EventCompleteBatchUpdate, value); }
			remove { Events.RemoveHandler(EventCompleteBatchUpdate, value); }
		}
		/// <summary>
		/// HeaderClick, HeaderDragEnd and GroupingButtonClick each have their own delegate type, so
		/// their handlers cannot be shared without matching signatures.
		/// </summary>
		[Category("Controls"), Description("Fires on clicking a column header. ")]
		public event HeaderClickEventHandler HeaderClick {
			add { Events.AddHandler(EventHeaderClick, value); }
			remove { Events.RemoveHandler(EventHeaderClick, value); }
		}
		[Category("Controls"), Description("Fires when column header dragging is completed.")]
		public event HeaderDragEndEventHandler HeaderDragEnd {
			add { Events.AddHandler(EventHeaderDragEnd, value); }
			remove { Events.RemoveHandler(EventHeaderDragEnd, value); }
		}
		[Category("Controls"), Description("Fires when clicking a column header's grouping button. ")]
		public event GroupingButtonClickEventHandler GroupingButtonClick {
			add { Events.AddHandler(EventGroupingButtonClick, value); }
			remove { Events.RemoveHandler(EventGroupingButtonClick, value); }
		}
		/// <summary>
		/// RowClick, RowDblClick and FocusedRowClick share CellClickEventHandler but use three
		/// keys. One method can handle all three only if it is attached to each.
		/// </summary>
		[Category("Controls"), Description("Fires if a postback occurs when moving focus by clicking a grid row (if the BehaviorOptions.PostBackOnFocusedChanged option is set).")]
		public event CellClickEventHandler RowClick {
			add { Events.AddHandler(EventRowClick, value); }
			remove { Events.RemoveHandler(EventRowClick, value); }
		}
		[Category("Controls"), Description("Fires if a postback occurs when a row is double clicked.")]
		public event CellClickEventHandler RowDblClick {
			add { Events.AddHandler(EventRowDblClick, value); }
			remove { Events.RemoveHandler(EventRowDblClick, value); }
		}
		[Category("Controls"), Description("Fires if a postback occurs when the focused row is clicked.")]
		public event CellClickEventHandler FocusedRowClick {
			add { Events.AddHandler(EventFocusedRowClick, value); }
			remove { Events.RemoveHandler(EventFocusedRowClick, value); }
		}
		/// <summary>
		/// Bar and row buttons use separate delegate types and keys.
		/// </summary>
		[Category("Controls"), Description("Fires when the Bar Button is clicked. ")]
		public event BarButtonClickEventHandler BarButtonClick {
			add { Events.AddHandler(EventBarButtonClick, value); }
			remove { Events.RemoveHandler(EventBarButtonClick, value); }
		}
		[Category("Controls"), Description("Fires when clicking a Row Button that belongs to the Indicator panel or a RowBtnColumn.")]
		public event RowButtonClickEventHandler RowButtonClick {
			add { Events.AddHandler(EventRowButtonClick, value); }
			remove { Events.RemoveHandler(EventRowButtonClick, value); }
		}
		/// <summary>
		/// Uses RowClickEventHandler, unlike the row click events above, which use
		/// CellClickEventHandler.
		/// </summary>
		[Category("Controls"), Description("Fires on clicking the Expand Button. This button controls expanding/collapsing group rows .")]
		public event RowClickEventHandler ExpandButtonClick {
			add { Events.AddHandler(EventExpandButtonClick, value); }
			remove { Events.RemoveHandler(EventExpandButtonClick, value); }
		}
		/// <summary>
		/// Handlers must match SearchButtonClickEventHandler.
		/// </summary>
		[Category("Controls"), Description("Fires when a search button in the search item is clicked. ")]
		public event SearchButtonClickEventHandler SearchButtonClick {
			add { Events.AddHandler(EventSearchButtonClick, value); }
			remove { Events.RemoveHandler(EventSearchButtonClick, value); }
		}
		/// <summary>
		/// The delegate type is System.Windows.Forms.KeyEventHandler, which is why that namespace
		/// is imported. Handlers take a Windows Forms KeyEventArgs.
		/// </summary>
		[Category("Controls"), Description("Occurs when some server-side functionality is initiated by a key press.")]
		public event System.Windows.Forms.KeyEventHandler KeyPress {
			add { Events.AddHandler(EventKeyPress, value); }
			remove { Events.RemoveHandler(EventKeyPress, value); }
		}
		/// <summary>
		/// FocusedRowChanging, FirstVisibleRowChanging, RowExpanding and RowSelectedChanging all
		/// use RowEventHandler, each under its own key.
		/// </summary>
		[Category("Navigation"), Description("Fires before changing the ASPxGrid.FocusedRow property of a grid.")]
		public event RowEventHandler FocusedRowChanging {
			add { Events.AddHandler(EventFocusedRowChanging, value); }
			remove { Events.RemoveHandler(EventFocusedRowChanging, value); }
		}
		[Category("Navigation"), Description("Fires before changing the ASPxGrid.FirstVisibleRow property value.")]
		public event RowEventHandler FirstVisibleRowChanging {
			add { Events.AddHandler(EventFirstVisibleRowChanging, value); }
			remove { Events.RemoveHandler(EventFirstVisibleRowChanging, value); }
		}
		/// <summary>
		/// Uses ColumnCancelEventHandler rather than RowEventHandler, so its handlers work with
		/// column arguments.
		/// </summary>
		[Category("Navigation"), Description("Fires prior to the ASPxGrid.FocusedColumn property's value changing.")]
		public event ColumnCancelEventHandler FocusedColumnChanging {
			add { Events.AddHandler(EventFocusedColumnChanging, value); }
			remove { Events.RemoveHandler(EventFocusedColumnChanging, value); }
		}
		/// <summary>
		/// ColumnSorting and ColumnSorted are before and after events with different delegate
		/// types. The after event uses the plain ColumnEventHandler, which it shares with
		/// GroupIndexChanged.
		/// </summary>
		[Category("Action"), Description("Fires before the Column.SortingOrder or Column.SortingIndex property value changes.")]
		public event ColumnSortingEventHandler ColumnSorting {
			add { Events.AddHandler(EventColumnSorting, value); }
			remove { Events.RemoveHandler(EventColumnSorting, value); }
		}
		[Category("Action"), Description("Fires after the Column.SortingOrder or Column.SortingIndex property of a column has been changed.")]
		public event ColumnEventHandler ColumnSorted {
			add { Events.AddHandler(EventColumnSorted, value); }
			remove { Events.RemoveHandler(EventColumnSorted, value); }
		}
		/// <summary>
		/// GroupIndexChanging takes GroupIndexEventHandler, while its after partner
		/// GroupIndexChanged below takes ColumnEventHandler.
		/// </summary>
		[Category("Action"), Description("Fires before the Column.GroupIndex property of a column has been changed.")]
		public event GroupIndexEventHandler GroupIndexChanging {
			add { Events.AddHandler(EventGroupIndexChanging, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanging, value); }
		}
		[Category("Action"), Description("Fires after the Column.GroupIndex property of a column has been changed.")]
		public event ColumnEventHandler GroupIndexChanged {
			add { Events.AddHandler(EventGroupIndexChanged, value); }
			remove { Events.RemoveHandler(EventGroupIndexChanged, value); }
		}
		/// <summary>
		/// Handlers must match ColumnMovingEventHandler.
		/// </summary>
		[Category("Action"), Description("Fires before changing the Column.VisibleIndex property of a column.")]
		public event ColumnMovingEventHandler ColumnMoving {
			add { Events.AddHandler(EventColumnMoving, value); }
			remove { Events.RemoveHandler(EventColumnMoving, value); }
		}
		/// <summary>
		/// Handlers must match PageSizeEventHandler.
		/// </summary>
		[Category("Action"), Description("Fires before changing the page size.")]
		public event PageSizeEventHandler PageSizeChanging {
			add { Events.AddHandler(EventPageSizeChanging, value); }
			remove { Events.RemoveHandler(EventPageSizeChanging, value); }
		}
		[Category("Action"), Description("Fires before expanding/collapsing a group row.")]
		public event RowEventHandler RowExpanding {
			add { Events.AddHandler(EventRowExpanding, value); }
			remove { Events.RemoveHandler(EventRowExpanding, value); }
		}
		[Category("Action"), Description("Fires before changing the Row.Selected property of a Row.")]
		public event RowEventHandler RowSelectedChanging {
			add { Events.AddHandler(EventRowSelectedChanging, value); }
			remove { Events.RemoveHandler(EventRowSelectedChanging, value); }
		}
		/// <summary>
		/// CustomSummary and CompleteSummary use different delegate types and keys, so a per-row
		/// handler and a completion handler are attached separately.
		/// </summary>
		[Category("Summary"), Description("Fires when a particular row in the ASPxGrid control is processed by custom summary calculation.")]
		public event CustomSummaryEventHandler CustomSummary {
			add { Events.AddHandler(EventCustomSummary, value); }
			remove { Events.RemoveHandler(EventCustomSummary, value); }
		}
		[Category("Summary"), Description("Fires after a summary is calculated.")]
		public event CompleteSummaryEventHandler CompleteSummary {
			add { Events.AddHandler(EventCompleteSummary, value); }
			remove { Events.RemoveHandler(EventCompleteSummary, value); }
		}
		/// <summary>
		/// GetCellValue and GetEditValue share GetCellValueEventHandler but have separate keys. A
		/// handler for displayed values does not run for edit values unless it is also attached to
		/// GetEditValue.
		/// </summary>
		[Category("Items"), Description("Enables the values of specific data cells to be substituted for different values.")]
		public event GetCellValueEventHandler GetCellValue {
			add { Events.AddHandler(EventGetCellValue, value); }
			remove { Events.RemoveHandler(EventGetCellValue, value); }
		}
		[Category("DataSource Action"), Description("Occurs for each column when posting the edited row to the grid.")]
		public event GetCellValueEventHandler GetEditValue {
			add { Events.AddHandler(EventGetEditValue, value); }
			remove { Events.RemoveHandler(EventGetEditValue, value); }
		}
		/// <summary>
		/// Handlers must match ValidateColumnValueEventHandler.
		/// </summary>
		[Category("DataSource Action"), Description("Fires before a value entered by the user is sent to the edited Row.")]
		public event ValidateColumnValueEventHandler ValidateColumnValue {
			add { Events.AddHandler(EventValidateColumnValue, value); }
			remove { Events.RemoveHandler(EventValidateColumnValue, value); }
		}
		/// <summary>
		/// AfterSearch uses its own AfterSearchEventHandler type and key, separate from
		/// SearchButtonClick.
		/// </summary>
		[Category("Action"), Description("Fires after the search is completed.")]
		public event AfterSearchEventHandler AfterSearch {
			add { Events.AddHandler(EventAfterSearch, value); }
			remove { Events.RemoveHandler(EventAfterSearch, value); }
		}
		#endregion
	}
}
