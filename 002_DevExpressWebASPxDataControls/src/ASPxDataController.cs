using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Text;
using System.Globalization;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;


namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Lets a component expose a data controller and its name and register or unregister listeners.
	/// The controller implements it itself, and IsValidDataSourceType refuses any object
	/// implementing it as a data source.
	/// </summary>
	public interface IGetDataController {
		ASPxDataController GetDataController();
		string GetDataControllerName();
		void AddListener(IDataControllerListener listener);
		void RemoveListener(IDataControllerListener listener);
	}

	/// <summary>
	/// The listener list, navigator list, row list and the focus, mode and synchronization fields
	/// below are one shared state. The binding, synchronization and command methods read and update
	/// that state in the order described on each method.
	/// </summary>
	[
	Designer(typeof(ASPxDataControllerDesigner)), ToolboxBitmap(typeof(ASPxDataController), "Bitmaps.ASPxDataController.bmp"),
	DefaultProperty("DataSource"),
	DefaultEvent("FetchingRows"),
	LicenseProvider(typeof(ASPxControlLicenseProvider))
	]
	public class ASPxDataController: ASPxWebComponent, IGetDataController, INavigatable, IOptionsOwner, IClientSideEventsOwner,
		IEnumerable, IEnumerator, ICustomTypeDescriptor {
		/// <summary>
		/// Client class names used by GetCreateClientObjectScript: the core class in server
		/// processing mode, the full class in client and intermediate modes.
		/// </summary>
		internal static readonly string DataControllerClientScriptObjectClass = "ASPxClientDataController";
		internal static readonly string DataControllerClientScriptObjectCoreClass = "ASPxClientDataControllerCore";
		/// <summary>
		/// Delimiters of the posted change strings parsed by the Synchronize*Rows methods. Records
		/// are split by RecordDelimiter, each record into items by FieldDelimiter, and each item
		/// after the first into a field name and a value by FieldNameDelimiter.
		/// </summary>
		private static readonly string RecordDelimiter = ";;";
		private static readonly string FieldDelimiter = "~#";
		private static readonly string FieldNameDelimiter = ":#";
		/// <summary>
		/// The initialize key gets RenderID appended, so each controller registers its own startup
		/// script. The confirm-unsaved key is used unchanged for every instance on the page.
		/// </summary>
		private static readonly string InitializeScriptKey = "Initialize";
		private static readonly string ConfirmUnsavedMessagesScriptKey = "ConfirmUnsavedMessages";
		/// <summary>
		/// ConfirmUnsavedChangesMessage uses this as its default, and GetCreateClientObjectScript
		/// sends a message to the client only when it differs from it.
		/// </summary>
		private const string DefaultConfirmUnsavedChangesMessage = "The page contains unsaved data changes.";
		/// <summary>
		/// Keys for the handlers stored in the inherited Events list; only the identity of each
		/// object matters.
		/// </summary>
		private static readonly object EventDataBinding = new object();
		private static readonly object EventFetchingRows = new object();
		private static readonly object EventDataBound = new object();
		private static readonly object EventBeforeNewRowCommand = new object();
		private static readonly object EventNewRowCommand = new object();
		private static readonly object EventBeforeStartEditCommand = new object();
		private static readonly object EventStartEditCommand = new object();
		private static readonly object EventBeforeUpdateCommand = new object();
		private static readonly object EventUpdateCommand = new object();
		private static readonly object EventBeforeCancelCommand = new object();
		private static readonly object EventCancelCommand = new object();
		private static readonly object EventBeforeDeleteCommand = new object();
		private static readonly object EventDeleteCommand = new object();
		private static readonly object EventInitializeNewDataSourceItem = new object();
		private static readonly object EventGetNewKeyValue = new object();
		private static readonly object EventValidateValue = new object();
		private static readonly object EventFocusedChanging = new object();
		private static readonly object EventBeforeSearch = new object();
		private static readonly object EventAfterSearch = new object();
		private static readonly object EventStartBatchUpdate = new object();
		private static readonly object EventCompleteBatchUpdate = new object();
		/// <summary>
		/// Command names placed into the command event arguments, so a shared handler can tell
		/// insert from append, posting a new row from posting an edited row, and cancelling either
		/// kind.
		/// </summary>
		public static readonly string
			InsertRowCommandName = "InsertRow",
			AppendRowCommandName = "AppendRow",
			StartEditRowCommandName = "StartEditRow",
			PostNewRowCommandName = "PostNewRow",
			PostEditRowCommandName = "PostEditRow",
			CancelNewRowCommandName = "CancelNewRow",
			CancelEditRowCommandName = "CancelEditRow",
			DeleteRowCommandName = "DeleteRow";
		private object dataSource = null;
		private string dataMember = "", keyFieldName;
		/// <summary>
		/// Column matched to DataKeyField by ResolveKeyField. It stays null when no key name is
		/// set, and StartEdit, NewRow and DeleteRow throw through CheckKeyField while it is null.
		/// </summary>
		private DataControllerColumn keyField;
		/// <summary>
		/// Listeners are bound data controls told about data source, mode, focus, row and rebinding
		/// changes. Navigators only get focus, mode, record count, status text and processing mode
		/// notifications.
		/// </summary>
		private ArrayList listeners;
		private ArrayList navigators;
		private DataControllerClientSideEvents clientSideEvents;
		private PropertyDescriptorCollection propDescCollection = null;
		/// <summary>
		/// Key values of the focused and previously focused rows, kept as strings. They round-trip
		/// through the hidden inputs rendered by GetRenderControls, so InitializeFocusedRow can
		/// find the rows again after rebinding on the next request.
		/// </summary>
		private string focusedKeyValue = null, prevFocusedKeyValue = null;
		private DataMode dataMode = DataMode.Browse;
		private bool bound = false;
		/// <summary>
		/// Set when a posted focused key matches no row. PostChanges, BeforeCancel and DeleteRow
		/// then pass null or skip the work instead of acting on a row that no longer exists.
		/// </summary>
		private bool cantFindFocusedRow = false;
		private bool changesPosted = false;
		/// <summary>
		/// Cleared at the start of PostChanges and set again only after DoUpdate has run. A false
		/// value after a failed post is written into the client script so the browser knows the
		/// server-side post did not go through.
		/// </summary>
		private bool serverValidationPassed = true;
		/// <summary>
		/// True from the start of DataBind until PerformDataBinding ends. While it is set, focus
		/// changes and re-created new rows are not reported to listeners, and CheckDataBound does
		/// not start data-state synchronization.
		/// </summary>
		private bool inDataBinding = false;
		/// <summary>
		/// The *Synchronized flags make SynchronizeState and SynchronizeDataState do their work
		/// once per request, unless reSynchronize is passed. The in* flags stop them from
		/// re-entering themselves through CheckDataBound while they run.
		/// </summary>
		private bool stateSynchronized = false, inStateSynchronization = false;
		private bool dataStateSynchronized = false, inDataStateSynchronization = false;
		/// <summary>
		/// Records that a rebind has been signalled, so a listener added later through AddListener
		/// still receives RebindingNeeded at once.
		/// </summary>
		private bool listenersRebindingNeeded = false;
		private ClientSideModeOptions clientSideModeOptions;
		private SearchOptions searchOptions;
		/// <summary>
		/// searchColumnIndex and searchString describe a search run during this request. The
		/// restored* pair holds what the previous page posted back. The SearchColumnIndex and
		/// SearchString properties choose between the two pairs by Bound.
		/// </summary>
		private int searchColumnIndex = -1, restoredSearchColumnIndex = -1;
		private string searchString, restoredSearchString;
		private DataControllerColumnCollection columns;
		/// <summary>
		/// ClearSorting relies on setting a column's SortingOrder to None taking that column out of
		/// this list; CompareRows walks the list in order, so earlier columns take precedence.
		/// </summary>
		private DataControllerColumns sortedColumns = new DataControllerColumns();	// non-persistent
		private IEnumerable resolvedDataSource;
		/// <summary>
		/// rows keeps the order in which items came from the data source. When sortedRows is not
		/// null it holds indexes into rows in display order, so display position p shows
		/// rows[sortedRows[p]]; null means display order equals source order.
		/// </summary>
		private DataControllerRowArray rows = new DataControllerRowArray();	// non-persistent
		private ArrayList sortedRows = null;	// non-persistent
		/// <summary>
		/// focusedIndex is an index into rows, not a display position, and is -1 when nothing is
		/// focused. enumeratorIndex is the cursor of the IEnumerator implementation and is shared
		/// by every enumeration of this object.
		/// </summary>
		private int focusedIndex = -1, enumeratorIndex = -1;
		/// <summary>
		/// Design-time sample table built from the selected source, and a fallback dummy table.
		/// IsBound reports false while the dummy table is the one in use.
		/// </summary>
		private DataTable designTimeDataTable = null, dummyDataTable = null;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataControllerRow this[int index]
		{
			// Maps a display position to a row and binds first if needed. With rows [A,B,C] and
			// sortedRows [2,0,1], position 0 returns C and position 1 returns A.
			get
			{
				CheckDataBound();
				if(sortedRows == null) return rows[index];
				else return rows[(int)sortedRows[index]];
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public int Count
		{
			get
			{
				// Counts rows without calling CheckDataBound, so it is 0 until the first bind has
				// filled the list.
				return rows.Count;
			}
		}
		private DataControllerRow FocusedRowInternal
		{
			get
			{
				// Reads rows directly by focusedIndex without binding; an index outside the list
				// yields null instead of throwing.
				if(focusedIndex >= 0 && focusedIndex < rows.Count)
					return rows[focusedIndex];
				else return null;
			}
			set
			{
				// Updates only focusedIndex. Unlike the FocusedRow setter, it raises no
				// FocusedChanging event, leaves the stored key strings untouched and does not
				// notify listeners.
				if(FocusedRow != value)
				{
					if(value != null)
						focusedIndex = rows.IndexOf(value);
					else
						focusedIndex = -1;
				}
			}
		}
		[
		Category("Behavior"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public DataControllerColumnCollection Columns
		{
			get
			{
				return columns;
			}
		}
		internal DataControllerColumns SortedColumns
		{
			get
			{
				return sortedColumns;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable ResolvedDataSource
		{
			get { return resolvedDataSource; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal IDataControllerOwner Owner
		{
			get { return owner; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsBound
		{
			// Requires a data source and a completed bind. At design time it also requires real
			// sample data rather than the dummy table.
			get { return DataSource != null && Bound && (!DesignTime || designTimeDataTable != dummyDataTable); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CantRestoreFocusedRow
		{
			get { return cantFindFocusedRow; }
		}
		private IDataControllerOwner owner = null;
		private Object firstItem = null;
		#region SmartTagProperties
		[Bindable(true),
		Category("Data"),
		DefaultValue(null),
		Description("Gets or sets the data source for the data controller component."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return dataSource; }
			set { SetDataSourceObject(value); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal bool Bound
		{
			get { return bound; }
			set
			{
				// Clearing Bound tells every listener to rebind, and the next CheckDataBound
				// reloads the rows. Setting it to true notifies nobody.
				if(bound != value)
				{
					bound = value;
					if(!bound)
						RebindingNeeded();
				}
			}
		}
		[Category("Data"),
		DefaultValue(""),
		Description("Gets or sets the data member in a multimember data source to bind to the data controller. "),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string DataMember
		{
			get { return dataMember; }
			set { SetDataMember(value); }
		}
		[Category("Data"),
		DefaultValue(""),
		Description("Gets or sets the name of the key field within the associated data source."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string DataKeyField
		{
			get { return (keyFieldName); }
			set { keyFieldName = value; }
		}
		[Description("Gets an object listing client-side events specific to the data controller."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)]
		public DataControllerClientSideEvents ClientSideEvents
		{
			get
			{
				if(clientSideEvents == null)
				{
					// Created on first access; if view state is already being tracked, the new
					// object starts tracking too, so later changes to it are saved.
					// ClientSideModeOptions and SearchOptions use the same lazy pattern.
					clientSideEvents = new DataControllerClientSideEvents(this);
					if(IsTrackingViewState) ((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		#region new scenario
		[DefaultValue("Ok"),
		Bindable(true),
		Description("Gets or sets the text to be displayed within the BarStatusSectionType.Status status section of the data navigator control bound to the data controller."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string StatusText
		{
			// Stored under the view-state key "StatusText" with default "Ok". The setter notifies
			// navigators, and the client script carries the text only when it differs from "Ok".
			get { return GetStringProperty("StatusText", "Ok"); }
			set
			{
				SetStringProperty("StatusText", "Ok", value);
				StatusTextChanged();
			}
		}
		[DefaultValue(true), Browsable(false)]
		[Obsolete("Don't use the ClientSideMode property; use the ProcessingMode instead.", false)]
		public bool ClientSideMode
		{
			// The getter returns true whatever was set; the setter only maps the value onto
			// ProcessingMode, Client for true and Server for false.
			get { return true; } // don't use ClientSideMode in new scenario
			set { ProcessingMode = (value ? ProcessingMode.Client : ProcessingMode.Server); }
		}
		[DefaultValue(false),
		Bindable(true),
		Description("Gets or sets a value indicating whether the data controller is in read-only mode. "),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool ReadOnly
		{
			get { return GetBooleanProperty("ReadOnly", false); }
			// Changing ReadOnly notifies every listener. NewRow and StartEdit refuse to run while
			// it is true, and the client script receives readOnly=true.
			set { SetBooleanProperty("ReadOnly", false, value); ReadOnlyChanged(); }
		}
		[Category("Behavior"),
		DefaultValue(false),
		Description("Gets or sets a value specifying whether the values in the key field column are incremented automatically for new rows."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AutoIncrementKeyField
		{
			get { return GetBooleanProperty("AutoIncrementKeyField", false); }
			set { SetBooleanProperty("AutoIncrementKeyField", false, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the data controller should automatically update the data in the underlying data source when changes occur."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AutoDataSourceChanging
		{
			get { return GetBooleanProperty("AutoDataSourceChanging", true); }
			set { SetBooleanProperty("AutoDataSourceChanging", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the data controller allows new rows to be inserted."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AllowInsert
		{
			get { return GetBooleanProperty("AllowInsert", true); }
			set { SetBooleanProperty("AllowInsert", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the data controller allows new rows to be appended."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AllowAppend
		{
			get { return GetBooleanProperty("AllowAppend", true); }
			set { SetBooleanProperty("AllowAppend", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the data controller control allows its rows' data to be edited. "),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AllowEdit
		{
			get { return GetBooleanProperty("AllowEdit", true); }
			set { SetBooleanProperty("AllowEdit", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether the data controller allows row to be deleted."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AllowDelete
		{
			get { return GetBooleanProperty("AllowDelete", true); }
			set { SetBooleanProperty("AllowDelete", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(false),
		Description("Gets or sets a value indicating whether the changes made by an end user are canceled if the user does not confirm them manually."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool CancelChanges
		{
			get { return GetBooleanProperty("CancelChanges", false); }
			set { SetBooleanProperty("CancelChanges", false, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value specifying whether modifying the values of external bound controls is initially allowed and if so, this automatically switches the data controller to edit mode."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AutoEdit
		{
			get { return GetBooleanProperty("AutoEdit", true); }
			set { SetBooleanProperty("AutoEdit", true, value); }
		}
		[Category("Behavior"),
		DefaultValue(false),
		Description("Gets or sets a value that specifies whether the data controller keeps any values in its records that are HTML as HTML, or instead strips out the HTML markers from it."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool EnableHtmlTagsInValues
		{
			get { return GetBooleanProperty("EnableHtmlTagsInValues", false); }
			set { SetBooleanProperty("EnableHtmlTagsInValues", false, value); }
		}
		[Category("Behavior"),
		DefaultValue(false),
		Description("Gets or sets a value which specifies whether a confirmation dialog should be displayed when an end user tries to close the client browser's window while the data controller contains data changes which haven't yet been posted to the underlying data source."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool ConfirmUnsavedChanges
		{
			get { return GetBooleanProperty("ConfirmUnsavedChanges", false); }
			set { SetBooleanProperty("ConfirmUnsavedChanges", false, value); }
		}
		[Category("Behavior"),
		DefaultValue(DefaultConfirmUnsavedChangesMessage),
		Description("Gets or sets the customizable text of the confirmation dialog which is displayed when an attempt to close a client browser's window which contains unsaved changes is made."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string ConfirmUnsavedChangesMessage
		{
			// Persisted under the short view-state key "ConfChMes".
			get { return GetStringProperty("ConfChMes", DefaultConfirmUnsavedChangesMessage); }
			set { SetStringProperty("ConfChMes", DefaultConfirmUnsavedChangesMessage, value); }
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether the data controller is responsible for posting any changes made to its data to its data source."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool SynchronizeDataChanges
		{
			get { return GetBooleanProperty("SynchronizeDataChanges", true); }
			set { SetBooleanProperty("SynchronizeDataChanges", true, value); }
		}
		[Description("Gets an object that contains a set of flags specifying the data controller's client-side behavior."),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true)]
		public ClientSideModeOptions ClientSideModeOptions
		{
			get
			{
				if(clientSideModeOptions == null)
				{
					clientSideModeOptions = new ClientSideModeOptions(this);
					if(IsTrackingViewState) ((IStateManager)clientSideModeOptions).TrackViewState();
				}
				return clientSideModeOptions;
			}
		}
		[Description("Gets a set of options specifying how searches will occur (direction, case sensitivity, etc.)."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public SearchOptions SearchOptions
		{
			get
			{
				if(searchOptions == null)
				{
					searchOptions = new SearchOptions(this);
					if(IsTrackingViewState) ((IStateManager)searchOptions).TrackViewState();
				}
				return searchOptions;
			}
		}
		#endregion new scenario
		#endregion SmartTagProperties
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataControllerRow FocusedRow
		{
			get
			{
				CheckDataBound();
				return FocusedRowInternal;
			}
			set { SetFocusedRow(value); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataMode DataMode { get { return dataMode; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool ChangesPosted
		{
			get { return changesPosted; }
			set { changesPosted = value; }
		}
		private int SearchColumnIndex
		{
			// Before binding, this returns the index posted back by the previous page, so
			// GetRenderControls and the script can echo it unchanged.
			get { return Bound ? searchColumnIndex : restoredSearchColumnIndex; }
		}
		private string SearchString
		{
			get { return Bound ? searchString : restoredSearchString; }
		}
		private PropertyDescriptorCollection PropDescCollection
		{
			get
			{
				// Built lazily from the resolved data source. ResolveDataSource resets it to null,
				// so each bind rebuilds it for the current source.
				if(propDescCollection == null)
					propDescCollection = GeneratePropertyDescriptorCollection();
				return propDescCollection;
			}
		}
		// Events
		[Description("Occurs when the data controller needs to bind to its data source.")]
		public event EventHandler FetchingRows
		{
			// Every event stores its handler in the inherited Events list under its own static key
			// object; the remaining events use the same add/remove pattern.
			add { Events.AddHandler(EventFetchingRows, value); }
			remove { Events.RemoveHandler(EventFetchingRows, value); }
		}
		[Description("Occurs after the data controller has been bound to its data source.")]
		public event EventHandler DataBound
		{
			add { Events.AddHandler(EventDataBound, value); }
			remove { Events.RemoveHandler(EventDataBound, value); }
		}
		[Description("Fires before a row is inserted into the data controller.")]
		public event BeforeDataControllerCommandEventHandler BeforeNewRowCommand
		{
			add { Events.AddHandler(EventBeforeNewRowCommand, value); }
			remove { Events.RemoveHandler(EventBeforeNewRowCommand, value); }
		}
		[Description("Fires after the data controller switches to DataMode.Insert or DataMode.Append data mode.")]
		public event DataControllerCommandEventHandler NewRowCommand
		{
			add { Events.AddHandler(EventNewRowCommand, value); }
			remove { Events.RemoveHandler(EventNewRowCommand, value); }
		}
		[Description("Fires before row editing starts.")]
		public event BeforeDataControllerCommandEventHandler BeforeStartEditCommand
		{
			add { Events.AddHandler(EventBeforeStartEditCommand, value); }
			remove { Events.RemoveHandler(EventBeforeStartEditCommand, value); }
		}
		[Description("Fires after row editing starts.")]
		public event DataControllerCommandEventHandler StartEditCommand
		{
			add { Events.AddHandler(EventStartEditCommand, value); }
			remove { Events.RemoveHandler(EventStartEditCommand, value); }
		}
		[Description("Fires before changes are posted to the data source. ")]
		public event BeforeDataControllerCommandEventHandler BeforeUpdateCommand
		{
			add { Events.AddHandler(EventBeforeUpdateCommand, value); }
			remove { Events.RemoveHandler(EventBeforeUpdateCommand, value); }
		}
		[Description("Fires when data changes need to be saved. ")]
		public event DataControllerCommandEventHandler UpdateCommand
		{
			add { Events.AddHandler(EventUpdateCommand, value); }
			remove { Events.RemoveHandler(EventUpdateCommand, value); }
		}
		[Description("Fires before unposted changes are canceled. ")]
		public event BeforeDataControllerCommandEventHandler BeforeCancelCommand
		{
			add { Events.AddHandler(EventBeforeCancelCommand, value); }
			remove { Events.RemoveHandler(EventBeforeCancelCommand, value); }
		}
		[Description("Fires after unsaved changes have been canceled. ")]
		public event DataControllerCommandEventHandler CancelCommand
		{
			add { Events.AddHandler(EventCancelCommand, value); }
			remove { Events.RemoveHandler(EventCancelCommand, value); }
		}
		[Description("Fires before a row is deleted.")]
		public event BeforeDataControllerCommandEventHandler BeforeDeleteCommand
		{
			add { Events.AddHandler(EventBeforeDeleteCommand, value); }
			remove { Events.RemoveHandler(EventBeforeDeleteCommand, value); }
		}
		[Description("Fires when a row needs to be deleted. ")]
		public event DataControllerCommandEventHandler DeleteCommand
		{
			add { Events.AddHandler(EventDeleteCommand, value); }
			remove { Events.RemoveHandler(EventDeleteCommand, value); }
		}
		[Description("Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.")]
		public event InitializeNewDataSourceItemEventHandler InitializeNewDataSourceItem
		{
			add { Events.AddHandler(EventInitializeNewDataSourceItem, value); }
			remove { Events.RemoveHandler(EventInitializeNewDataSourceItem, value); }
		}
		[Description("Fires after a newly inserted row has been posted to the data source. ")]
		public event GetNewKeyValueEventHandler GetNewKeyValue
		{
			add { Events.AddHandler(EventGetNewKeyValue, value); }
			remove { Events.RemoveHandler(EventGetNewKeyValue, value); }
		}
		[Description("Fires before the processed cell's value is sent to the edited data controller row. ")]
		public event ValidateDataControllerValueEventHandler ValidateValue
		{
			add { Events.AddHandler(EventValidateValue, value); }
			remove { Events.RemoveHandler(EventValidateValue, value); }
		}
		[Description("Fires before the data controller's ASPxDataController.FocusedRow property is changed.")]
		public event DataControllerRowEventHandler FocusedChanging
		{
			add { Events.AddHandler(EventFocusedChanging, value); }
			remove { Events.RemoveHandler(EventFocusedChanging, value); }
		}
		[Description("Fires before the search is initiated.")]
		public event BeforeSearchEventHandler BeforeSearch
		{
			add { Events.AddHandler(EventBeforeSearch, value); }
			remove { Events.RemoveHandler(EventBeforeSearch, value); }
		}
		[Description("Fires after the search has completed.")]
		public event AfterSearchEventHandler AfterSearch
		{
			add { Events.AddHandler(EventAfterSearch, value); }
			remove { Events.RemoveHandler(EventAfterSearch, value); }
		}
		[Description("Occurs prior to the batch updates processing starts.")]
		public event EventHandler StartBatchUpdate
		{
			add { Events.AddHandler(EventStartBatchUpdate, value); }
			remove { Events.RemoveHandler(EventStartBatchUpdate, value); }
		}
		[Description("Occurs after the batch updates processing completes.")]
		public event EventHandler CompleteBatchUpdate
		{
			add { Events.AddHandler(EventCompleteBatchUpdate, value); }
			remove { Events.RemoveHandler(EventCompleteBatchUpdate, value); }
		}
		// Event protected invokes
		protected virtual void OnFetchingRows(EventArgs e)
		{
			// Looks up the handler by its key and calls it only when one is registered. The other
			// On* methods follow the same pattern, so a subclass override that skips the base call
			// suppresses the event.
			EventHandler eh = (EventHandler)Events[EventFetchingRows];
			if(eh != null) eh(this, e);
		}
		protected virtual void OnDataBound(EventArgs e)
		{
			EventHandler eh = (EventHandler)Events[EventDataBound];
			if(eh != null)
				eh(this, e);
		}
		protected virtual void OnBeforeNewRowCommand(BeforeDataControllerCommandEventArgs e)
		{
			BeforeDataControllerCommandEventHandler Handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeNewRowCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnNewRowCommand(DataControllerCommandEventArgs e)
		{
			DataControllerCommandEventHandler Handler = (DataControllerCommandEventHandler)Events[EventNewRowCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnBeforeStartEditCommand(BeforeDataControllerCommandEventArgs e)
		{
			BeforeDataControllerCommandEventHandler Handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeStartEditCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnStartEditCommand(DataControllerCommandEventArgs e)
		{
			DataControllerCommandEventHandler Handler = (DataControllerCommandEventHandler)Events[EventStartEditCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnBeforeUpdateCommand(BeforeDataControllerCommandEventArgs e)
		{
			BeforeDataControllerCommandEventHandler Handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeUpdateCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnUpdateCommand(DataControllerCommandEventArgs e)
		{
			DataControllerCommandEventHandler Handler = (DataControllerCommandEventHandler)Events[EventUpdateCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnBeforeCancelCommand(BeforeDataControllerCommandEventArgs e)
		{
			BeforeDataControllerCommandEventHandler Handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeCancelCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnCancelCommand(DataControllerCommandEventArgs e)
		{
			DataControllerCommandEventHandler Handler = (DataControllerCommandEventHandler)Events[EventCancelCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnBeforeDeleteCommand(BeforeDataControllerCommandEventArgs e)
		{
			BeforeDataControllerCommandEventHandler Handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeDeleteCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnDeleteCommand(DataControllerCommandEventArgs e)
		{
			DataControllerCommandEventHandler Handler = (DataControllerCommandEventHandler)Events[EventDeleteCommand];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnInitializeNewDataSourceItem(InitializeNewDataSourceItemEventArgs e)
		{
			InitializeNewDataSourceItemEventHandler Handler = (InitializeNewDataSourceItemEventHandler)Events[EventInitializeNewDataSourceItem];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnGetNewKeyValue(GetNewKeyValueEventArgs e)
		{
			GetNewKeyValueEventHandler Handler = (GetNewKeyValueEventHandler)Events[EventGetNewKeyValue];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnValidateValue(ValidateDataControllerValueEventArgs e)
		{
			ValidateDataControllerValueEventHandler Handler = (ValidateDataControllerValueEventHandler)Events[EventValidateValue];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnFocusedChanging(DataControllerRowEventArgs e)
		{
			DataControllerRowEventHandler Handler = (DataControllerRowEventHandler)Events[EventFocusedChanging];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnBeforeSearch(BeforeSearchEventArgs e)
		{
			BeforeSearchEventHandler Handler = (BeforeSearchEventHandler)Events[EventBeforeSearch];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnAfterSearch(AfterSearchEventArgs e)
		{
			AfterSearchEventHandler Handler = (AfterSearchEventHandler)Events[EventAfterSearch];
			if(Handler != null) Handler(this, e);
		}
		protected virtual void OnStartBatchUpdate(EventArgs e)
		{
			EventHandler eh = (EventHandler)Events[EventStartBatchUpdate];
			if(eh != null) eh(this, e);
		}
		protected virtual void OnCompleteBatchUpdate(EventArgs e)
		{
			EventHandler eh = (EventHandler)Events[EventCompleteBatchUpdate];
			if(eh != null) eh(this, e);
		}
		// constructors
		public ASPxDataController()
		{
			// Calls AbortColumnsSerialization. The owner-taking constructor runs this one and then
			// RestoreColumnsSerialization, so the two calls pair up for controllers created by an
			// owner control.
			listeners = new ArrayList();
			navigators = new ArrayList();
			columns = new DataControllerColumnCollection(this);
			AbortColumnsSerialization();
		}
		public ASPxDataController(IDataControllerOwner owner)
			: this()
		{
			this.owner = owner;
			RestoreColumnsSerialization();
		}
		public ASPxDataController(IDataControllerOwner owner, bool lockStateSynchronization)
			: this(owner)
		{
			// Passing true marks both state synchronizations as already done, so this instance
			// never reads focus, mode, search or posted row changes from the request.
			stateSynchronized = lockStateSynchronization;
			dataStateSynchronized = lockStateSynchronization;
		}
		// Methods
		public virtual bool GetIsNull()
		{
			return false;
		}
		protected bool IsClientSideMode()
		{
			return ProcessingMode == ProcessingMode.Client;
		}
		protected bool IsIntermediateMode()
		{
			return ProcessingMode == ProcessingMode.Intermediate;
		}
		protected bool IsServerMode()
		{
			return ProcessingMode == ProcessingMode.Server;
		}
		protected override void LoadInternal()
		{
			// In client processing mode, unless each post causes its own postback, changes made in
			// the browser arrive together with the next postback and are applied to the data
			// source during load.
			base.LoadInternal();
			if(IsClientSideMode() && !ClientSideModeOptions.PostBackOnPostingDataChanges)
				SynchronizeDataState();
		}
		private bool ShouldSerializeColumns()
		{
			// Through the ShouldSerialize naming convention, this keeps the designer from
			// serializing Columns.
			return false;
		}
		internal void DataChanged() {
		}
		public void SetCantRestoreFocusedRow()
		{
			cantFindFocusedRow = true;
		}
		private void SetFocusedRow(DataControllerRow value)
		{
			// Reading FocusedRow binds first. A FocusedChanging handler can veto the change. Only
			// an accepted change updates the previous and new key strings, using an empty string
			// for no row, and, outside binding, notifies listeners and navigators.
			DataControllerRow oldFocusedRow = FocusedRow;
			if(oldFocusedRow != value)
			{
				DataControllerRowEventArgs e = new DataControllerRowEventArgs(value);
				OnFocusedChanging(e);
				if(!e.Cancel)
				{
					prevFocusedKeyValue = oldFocusedRow != null ? Utils.ToString(oldFocusedRow.KeyValue) : "";
					FocusedRowInternal = value;
					focusedKeyValue = value != null ? Utils.ToString(value.KeyValue) : "";
					if(!inDataBinding) FocusedChanged();
				}
			}
		}
		public int IndexOf(DataControllerRow row)
		{
			// Converts a row to its display position. With rows [A,B,C] and sortedRows [2,0,1], B
			// has original index 1 and display position 2. Null or unknown rows give -1.
			int originalIndex = GetRowOriginalIndex(row);
			if(originalIndex >= 0 && sortedRows != null)
				return sortedRows.IndexOf(originalIndex);
			return originalIndex;
		}
		private int GetRowOriginalIndex(DataControllerRow row)
		{
			if(rows != null && row != null)
				return rows.IndexOf(row);
			else
				return -1;
		}
		#region Compare&Convert Data Values
		private object GetRowValue(object enumeratorItem, DataControllerColumn column)
		{
			// Resolves a value in this order: the whole item for the thisExpr column, then a
			// descriptor found by name in the current collection, then the column's own
			// descriptor. If none applies, the result is null.
			if(column != null)
			{
				if(column.DataField == DataControllerColumn.thisExpr)
					return enumeratorItem;
				PropertyDescriptor pd = FindPropertyDescriptorByName(PropDescCollection, column.DataField);
				if(pd != null)
					return pd.GetValue(enumeratorItem);
				if(column.PropDesc != null)
					return column.PropDesc.GetValue(enumeratorItem);
			}
			return null;
		}
		protected internal object GetRowValue(object enumeratorItem, int valueIndex)
		{
			// With no column collection the item itself is the value; an index outside the columns
			// yields null.
			if(columns != null)
			{
				if(valueIndex >=0 && valueIndex < columns.Count)
					return GetRowValue(enumeratorItem, columns[valueIndex]);
			}
			else
				return enumeratorItem;
			return null;
		}
		protected internal object GetRowValue(object enumeratorItem, string fieldName)
		{
			if(columns != null)
			{
				DataControllerColumn column = ColumnByFieldName(fieldName);
				if(column != null)
					return GetRowValue(enumeratorItem, column);
			}
			else
				return enumeratorItem;
			return null;
		}
		protected internal object GetRowValue(DataControllerRow row, int valueIndex)
		{
			// Reads the row's stored in-memory value, not the source item, so edits not yet posted
			// are visible here.
			if(columns != null)
				if(valueIndex >= 0 && valueIndex < columns.Count)
					return row.GetValue(valueIndex);
			return null;
		}
		protected internal object GetRowValue(DataControllerRow row, string fieldName)
		{
			if(columns != null)
			{
				DataControllerColumn column = ColumnByFieldName(fieldName);
				if(column != null)
					return row.GetValue(column.Index);
			}
			return null;
		}
		private void SetRowValue(object enumeratorItem, DataControllerColumn column, object value)
		{
			// Writes a value back to the source item through the column's descriptor and skips
			// read-only properties.
			if(column != null)
			{
				if(column.DataField == DataControllerColumn.thisExpr)
				{
					enumeratorItem = value;
					return;
				}
				if(!column.PropDesc.IsReadOnly)
				{
					// A null-like value is written as DBNull.Value for DataRow or DataRowView
					// items and as null for other items, through GetNullValue.
					if(Utils.IsNullValue(value))
					{
						column.PropDesc.SetValue(enumeratorItem, GetNullValue(column));
						return;
					}
					// A value of the exact property type is assigned directly. Any other type goes
					// through the property's TypeConverter with the current culture, and a value
					// it cannot convert leaves the property unchanged.
					if(Utils.GetType(value) == column.PropDesc.PropertyType)
						column.PropDesc.SetValue(enumeratorItem, value);
					else
					{
						if(column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value)))
							column.PropDesc.SetValue(enumeratorItem, column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), value));
					}
				}
			}
		}
		protected internal void SetRowValue(object enumeratorItem, int valueIndex, object value)
		{
			if(columns != null)
			{
				if(valueIndex >= 0 && valueIndex < columns.Count)
					SetRowValue(enumeratorItem, columns[valueIndex], value);
			}
			else
				enumeratorItem = value;
		}
		protected internal void SetRowValue(object enumeratorItem, string fieldName, object value)
		{
			if(columns != null)
			{
				DataControllerColumn column = ColumnByFieldName(fieldName);
				if(column != null)
					SetRowValue(enumeratorItem, column, value);
			}
			else
				enumeratorItem = value;
		}
		private bool NeedDBNull(Type type)
		{
			// DataRow and DataRowView items store missing values as DBNull rather than null.
			return type == typeof(DataRow) || type == typeof(DataRowView);
		}
		private object GetNullValue(DataControllerColumn column)
		{
			return NeedDBNull(column.PropDesc.ComponentType) ? DBNull.Value : null;
		}
		private object PrepareValueToConvert(string strVal, DataControllerColumn column)
		{
			// An empty string means "no value" for every non-string column: "" for an int column
			// becomes null, while for a string column it stays a string and passes through
			// Utils.PrepareValueToConvert.
			if(strVal == "" && column.DataType != typeof(string)) return null;
			else return Utils.PrepareValueToConvert(strVal, column.DataType, GetCurrentCulture());
		}
		private void SetRowValue(DataControllerRow row, DataControllerColumn column, object value, bool convertValue, string editFormatString)
		{
			// Writes into the row's in-memory values, not the source item. A value already of the
			// property type, or any value when convertValue is false, is stored as is.
			if(column != null)
			{
				if(Utils.GetType(value) == column.PropDesc.PropertyType || !convertValue)
					row.SetValue(column.Index, value);
				else
				{
					bool needSetValue = false;
					// convert string to the DateTime
					if(editFormatString != null && editFormatString != "" &&
						Utils.GetType(value) == typeof(string) && column.DataType == typeof(DateTime))
					{
						value = Utils.ParseDateTime(value, editFormatString, GetCurrentCulture());
						needSetValue = true;
					}
					if(!needSetValue)
					{
						// Strings are normalised first; an empty string for a non-string column
						// turns into null and is stored as null.
						if(value is string)
							value = PrepareValueToConvert(value as string, column);
						if(!Utils.IsNullValue(value))
						{
							// If the converter can't take the value's type, its string form is
							// tried instead. For example, an int 5 for a decimal column goes to
							// the converter as "5".
							if(!column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value)))
								value = value.ToString(); // try to convert to string
							if(column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value)))
							{
								// DateTime values are parsed with one fixed pattern here instead
								// of the culture's converter, so the client must send dates in
								// that pattern.
								if(column.DataType == typeof(DateTime))	// parse dates in same way as DataTable
									value = Utils.ParseDateTime(value, "MM/dd/yyyy HH:mm:ss fff", GetCurrentCulture());
								else
									value = column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), value);
							}
						}
					}
					row.SetValue(column.Index, value);
				}
			}
		}
		internal void SetRowValue(DataControllerRow row, int valueIndex, object value, bool convertValue, string editFormatString)
		{
			if(columns != null && valueIndex >= 0 && valueIndex < columns.Count)
				SetRowValue(row, columns[valueIndex], value, convertValue, editFormatString);
		}
		internal void SetRowValue(DataControllerRow row, string fieldName, object value, bool convertValue, string editFormatString)
		{
			if(columns != null)
			{
				DataControllerColumn column = ColumnByFieldName(fieldName);
				if(column != null)
					SetRowValue(row, column, value, convertValue, editFormatString);
			}
		}
		#endregion Compare&Convert Data Values

		/// <summary>
		/// Resets the row's values, then refills each column slot from the row's own stored values
		/// through GetRowValue and drops any pending edit format strings.
		/// </summary>
		public void ConvertRowValues(DataControllerRow row)
		{
			row.InitializeValues();
			for(int i = 0; i < columns.Count; i++)
				row[i] = GetRowValue(row, i);
			row.ClearEditFormatStrings();
		}
		public static bool IsBindableType(Type type)
		{
			// These are the types that become columns in
			// CreateColumnsFromPropertyDescriptorCollection. A sequence whose items are one of
			// these types becomes a single thisExpr column instead. byte[] is included so binary
			// columns are bound and later cached for the client.
			return 
				type.IsPrimitive			|| // simple types
				type.IsEnum					||
				type == typeof(string)		||
				type == typeof(DateTime)	||
				type == typeof(TimeSpan)	||
				type == typeof(decimal)		||
				type == typeof(Guid) 		||
				type == typeof(byte[]); // for converter
		}
		/// <summary>
		/// Builds columns from the descriptor collection and throws HttpException naming this
		/// controller when the source yields no bindable column at all.
		/// </summary>
		private int RetrieveColumns()
		{
			CreateColumnsFromPropertyDescriptorCollection(PropDescCollection);
			if (Columns.Count == 0)
				throw new HttpException(string.Format("Can not retrieve data columns from the Data Source specified for the {0}.", RenderID));
		}

		/// <summary>
		/// Finds the item properties of the resolved source and sets firstItem as a side effect. An
		/// ITypedList answers directly. Otherwise the item type comes from a public int indexer
		/// named Item, then from an array element type, then from the first enumerated item. Items
		/// that are custom type descriptors are described per instance. A scalar item type adds the
		/// single thisExpr column directly and leaves the result null.
		/// </summary>
		private PropertyDescriptorCollection GeneratePropertyDescriptorCollection()
		{
			if(resolvedDataSource == null)
				return null;

			PropertyDescriptorCollection propDescs = null;
			firstItem = null;

			if(resolvedDataSource is ITypedList)
				propDescs = ((ITypedList)resolvedDataSource).GetItemProperties(new PropertyDescriptor[] {});
			else
				propDescs = null;
			
			if(propDescs == null)
			{
				Type itemType = null;
				Type dsType = resolvedDataSource.GetType();
				// The lookup takes only an indexer with one int parameter, so a typed list such as
				// List of Customer reports Customer here even when it is empty.
				PropertyInfo pi = dsType.GetProperty("Item", BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static, null, null, new Type[] {typeof(Int32) }, null);
				PropertyInfo[] props = dsType.GetProperties();
				if(pi != null)
					itemType = pi.PropertyType;
				if(itemType == null)
					itemType = dsType.GetElementType();
				// Only when the type is unknown or plain object is the source enumerated to get a
				// sample item. An empty source then leaves both itemType and firstItem null, and
				// no columns result.
				if(itemType == null || itemType == typeof(Object))
				{
					// Enumerating consumes the first record of a forward-only source such as a
					// data reader. firstItem keeps that record so CreateRows can still add it as a
					// row.
					IEnumerator enumerator = resolvedDataSource.GetEnumerator();
					if(enumerator.MoveNext())
						firstItem = enumerator.Current;
					if(firstItem != null)
						itemType = firstItem.GetType();
				}
				// Items implementing ICustomTypeDescriptor can expose properties per instance, so
				// their properties are read from the sample item rather than from its type.
				if(firstItem != null && typeof(ICustomTypeDescriptor).IsAssignableFrom(firstItem.GetType()))
					propDescs = TypeDescriptor.GetProperties(firstItem);
				else if(itemType != null)
					if(IsBindableType(itemType)) CreateColumnFromItemType(itemType);
					else propDescs = TypeDescriptor.GetProperties(itemType);
			}
			return propDescs;
		}
		protected internal void AssignColumnProperties(DataControllerColumn column)
		{
			// Re-reads metadata for one column from the current descriptor collection; a column
			// whose DataField is not found keeps its previous settings.
			PropertyDescriptorCollection pdcProps = PropDescCollection;
			if(pdcProps != null)
			{
				PropertyDescriptor propDesc = FindPropertyDescriptorByName(pdcProps, column.DataField);
				if(propDesc != null)
					ApplyDataColumnPropertiesToDataControllerColumn(propDesc, column);
			}
		}

		private void CreateColumnFromItemType(Type itemType)
		{
			// Column for sequences of scalars, such as a list of strings. Its DataField is
			// thisExpr, so GetRowValue returns the item itself as the column's value.
			DataControllerColumn dcColumn = new DataControllerColumn(this, null);
			dcColumn.Caption = DataControllerColumn.thisExprCaption;
			dcColumn.SetDataField(DataControllerColumn.thisExpr);
			dcColumn.SetDataType(itemType);
			columns.Add(dcColumn);
		}
		private void CreateColumnFromPropertyDescriptor(PropertyDescriptor propDesc)
		{
			// The column is added to the collection before its metadata is applied, and ReadOnly
			// copies the descriptor's flag.
			DataControllerColumn dcColumn = new DataControllerColumn(this, propDesc);
			columns.Add(dcColumn);
			dcColumn.ReadOnly = propDesc.IsReadOnly;
			ApplyDataColumnPropertiesToDataControllerColumn(propDesc, dcColumn);
		}

		private void AssignColumnPropertiesFromPropertyDescriptor(DataControllerColumn dcColumn, PropertyDescriptor propDesc)
		{
			dcColumn.SetPropDesc(propDesc);
			dcColumn.SetDataType(propDesc.PropertyType);
		}

		private void ApplyDataColumnPropertiesToDataControllerColumn(PropertyDescriptor propDesc, DataControllerColumn dcColumn)
		{
			// A DataTable-backed descriptor yields its DataColumn, whose AutoIncrement,
			// AllowDBNull, Caption, MaxLength, Unique and DataType settings carry over. Any other
			// descriptor supplies only itself and its property type.
			DataColumn dColumn = FindDataColumnByType(propDesc);
			if (dColumn != null)
				AssignColumnFromDataColumn(dcColumn, dColumn, propDesc);
			else
				AssignColumnPropertiesFromPropertyDescriptor(dcColumn, propDesc);
		}

		private void AssignColumnFromDataColumn(DataControllerColumn dcColumn, DataColumn dColumn, PropertyDescriptor propDesc)
		{
			// The property changes are grouped between BeginUpdate and EndUpdate on the column.
			dcColumn.BeginUpdate();
			dcColumn.AutoIncrement = dColumn.AutoIncrement;
			dcColumn.AllowNull = dColumn.AllowDBNull;
			dcColumn.Caption = dColumn.Caption;
			dcColumn.MaxLength = dColumn.MaxLength;
			dcColumn.Unique = dColumn.Unique;
			dcColumn.SetDataType(dColumn.DataType);
			dcColumn.SetPropDesc(propDesc);
			dcColumn.EndUpdate();
		}

		private DataColumn FindDataColumnByType(PropertyDescriptor propDesc)
		{
			// Recognises the descriptor that System.Data creates for DataRowView items by its type
			// name and reads its Column property by reflection, including non-public members, to
			// reach the underlying DataColumn.
			Type type = propDesc.GetType();
			if (type.Name == "DataColumnPropertyDescriptor")
			{
				PropertyInfo pi = type.GetProperty("Column", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				return pi.GetValue(propDesc, null) as DataColumn;
			}
			return null;
		}

		private void CreateColumnsFromPropertyDescriptorCollection(PropertyDescriptorCollection propDescsCollection)
		{
			// Only properties of bindable types become columns; complex and collection properties
			// are skipped.
			if (propDescsCollection != null && propDescsCollection.Count > 0)
				foreach (PropertyDescriptor propDesc in propDescsCollection)
					if (IsBindableType(propDesc.PropertyType))
						CreateColumnFromPropertyDescriptor(propDesc);
		}

		private PropertyDescriptor FindPropertyDescriptorByName(PropertyDescriptorCollection propDescsCollection, string name)
		{
			// The search ignores case, so a DataField of "name" matches a property called "Name".
			return propDescsCollection.Find(name, true);
		}
		private void ResolveKeyField()
		{
			// Leaves keyField null when DataKeyField is empty or null. It throws only at run time
			// when a data source is set and the non-empty name matches no column; at design time a
			// wrong name is tolerated.
			keyField = ColumnByFieldName(DataKeyField);
			if(DataSource != null && keyField == null && DataKeyField != null && DataKeyField != "" && !DesignTime) {
				throw new HttpException(string.Format("The DataKeyField property must contain a proper name of a data source column for the {0}.", RenderID));
			}
		}
		private void CheckKeyField()
		{
			ResolveKeyField();
			// Editing commands need the key to identify rows across postbacks, so they throw when
			// no key column can be resolved.
			if(keyField == null)
				throw new HttpException(string.Format("The DataKeyField property should be specified to enable data changing for the {0}.", RenderID));
		}
		private IEnumerable GetDesignTimeDataSource(IEnumerable selectedDataSource, int minimumRows)
		{
			// The sample table is built once from the selected source and cached until
			// DataSourceChanged clears it. Without a source, a dummy table is built and reused.
			// Either way the returned data has at least minimumRows rows for the designer.
			DataTable dataSourceTable = designTimeDataTable;
			if(dataSourceTable == null)
			{
				if(selectedDataSource != null)
				{
					designTimeDataTable = DesignTimeData.CreateSampleDataTable(selectedDataSource);
					dataSourceTable = designTimeDataTable;
				}
				if(dataSourceTable == null)
				{
					if(dummyDataTable == null)
						dummyDataTable = DesignTimeData.CreateDummyDataTable();
					dataSourceTable = dummyDataTable;
				}
			}
			return DesignTimeData.GetDesignTimeDataSource(dataSourceTable, minimumRows);
		}
			Columns.BeginUpdate();
			Columns.CancelUpdate();
		private void CreateColumns()
		{
			// Removes the current columns and rebuilds them from the resolved source inside a
			// BeginUpdate block that is closed with CancelUpdate.
			ClearColumns();
			Columns.BeginUpdate();
			if (resolvedDataSource != null)
				RetrieveColumns();
			Columns.CancelUpdate();
		}

		private void CheckColumnDataFields()
		{
			// Checks declared columns against a freshly generated descriptor collection. Each
			// DataField must exist, case-insensitively, and a match refreshes the column's type
			// and metadata; an unknown field throws HttpException. It returns early when no
			// descriptor collection can be built.
			PropertyDescriptorCollection propDescsCollection = GeneratePropertyDescriptorCollection();
			if(propDescsCollection == null)
				return;
			foreach(DataControllerColumn column in Columns)
				if(propDescsCollection.Find(column.DataField, true) != null)
					AssignColumnProperties(column);
				else
					throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", column.DataField));
		}
		// Rows methods
		private void CreateRows()
		{
			// Rebuilds the row list from scratch and drops any sort order. Keys come from the key
			// column or, without one, from the running position, so a source without DataKeyField
			// gets keys 0, 1, 2 and so on.
			rows.Clear();
			sortedRows = null;
			if(resolvedDataSource != null)
			{
				ArrayList keys = new ArrayList();
				long index = 0;
				IEnumerator source = resolvedDataSource.GetEnumerator();
				// A data reader's first record was already consumed while the descriptors were
				// generated, so it is added from firstItem before the remaining records.
				if(dataSource is IDataReader)
				{
					if(firstItem != null)
						AddRow(firstItem, index++, keys);
				}
				while(source.MoveNext())
				{
					AddRow(source.Current, index, keys);
					index++;
				}
			}
		}
		private void AddRow(object enumeratorItem, long index, ArrayList keys)
		{
			// At design time no key is assigned or checked. Otherwise a key value seen earlier in
			// the same bind throws, so two rows with key 7 stop the whole bind.
			DataControllerRow row = new DataControllerRow(this, enumeratorItem);
			rows.Add(row);
			if(!DesignTime)
			{
				object keyValue = keyField != null? row[keyField.Index]: index;
				if(keys.IndexOf(keyValue) > -1)
					throw new HttpException("The DataKeyField column should not contain duplicated values.");
				keys.Add(keyValue);
				row.SetKeyValue(keyValue);
			}
		}

		#region RowCompare
		private IDataControllerRowComparer FindRowComparer()
		{
			// Returns the first listener that can compare rows, or null. Sorting and searching
			// then pass values through it, and CompareRows lets it decide comparisons.
			for(int i = 0; i < listeners.Count; i++)
				if(listeners[i] is IDataControllerRowComparer &&
					(listeners[i] as IDataControllerRowComparer).CanCompareRows())
					return listeners[i] as IDataControllerRowComparer;
			return null;
		}
		#endregion RowCompare

		public void ClearSorting()
		{
			// Each pass resets the first sorted column, relying on that reset to remove it from
			// sortedColumns. Afterwards display order returns to source order.
			while(sortedColumns.Count > 0)
				sortedColumns[0].SortingOrder = SortingOrder.None;
			sortedRows = null;
		}
		public void ApplySorting()
		{
			// Builds a new display order over the current rows; with no sorted columns it reverts
			// to source order.
			if(sortedColumns.Count > 0)
			{
				sortedRows = new ArrayList();
				// Adding the key column as the last ascending sort key makes rows with equal sort
				// values still compare unequal, so the resulting order is deterministic.
				if(keyField != null && keyField.SortingOrder == SortingOrder.None)
					keyField.SortingOrder = SortingOrder.Ascending; // get primary key column for comparing equal values in all cases
				BeforeSorting();
				if(sortedRows.Count > 0)
				{
					IDataControllerRowComparer rowComparer = FindRowComparer();
					QuickSort(rowComparer, 0, (sortedRows.Count - 1));
				}
				AfterSorting();
			}
			else
				sortedRows = null;
		}
		#region Sorting
		private void BeforeSorting()
		{
			// Fills sortedRows with 0 to n-1 and gives each row a buffer sized to all columns,
			// loading only the sorted columns, so CompareRows reads buffered values during the
			// sort.
			int rowCount = rows.Count;
			int colCount = columns.Count;
			int sortCount = sortedColumns.Count;
			for(int i = 0; i < rowCount; i++)
			{
				sortedRows.Add(i);
				rows[i].SetBufferedValues(new object[colCount]);
				for(int j = 0; j < sortCount; j++)
					rows[i].LoadBufferedValues(sortedColumns[j].Index);
			}
		}
		private void AfterSorting()
		{
			// Releases the sort buffers once the order is computed.
			for(int i = 0, cnt = rows.Count; i < cnt; i++)
				rows[i].SetBufferedValues(null);
		}
		private void QuickSort(IDataControllerRowComparer rowComparer, int iLo, int iHi)
		{
			// Hoare-style quicksort over the indexes in sortedRows; the rows themselves never
			// move. The pivot is the row at the middle position: for Lo=0 and Hi=5 the sum 5 is
			// odd, so Mid=(5-1)/2=2. After the swap loop Lo and Hi have crossed, and each
			// remaining side with more than one element is sorted recursively.
			int Lo = iLo;
			int Hi = iHi;
			int middle;
			int Mid;
			if((Lo + Hi) % 2 == 1)
				Mid = (Lo + Hi - 1) / 2;
			else
				Mid = (Lo + Hi) / 2;
			DataControllerRow mid = rows[(int)sortedRows[Mid]];
			while(true)
			{
				while(CompareRows(rowComparer, rows[(int)sortedRows[Lo]], mid) < 0)
					Lo++;
				while(CompareRows(rowComparer, rows[(int)sortedRows[Hi]], mid) > 0)
					Hi--;
				if(Lo <= Hi)
				{
					middle = (int)sortedRows[Lo];
					sortedRows[Lo] = sortedRows[Hi];
					sortedRows[Hi] = middle;
					Lo++;
					Hi--;
				}
				if(Lo > Hi)
					break;
			}
			if(Hi > iLo)
				QuickSort(rowComparer, iLo, Hi);
			if(Lo < iHi)
				QuickSort(rowComparer, Lo, iHi);
		}
		private int CompareRows(IDataControllerRowComparer rowComparer, DataControllerRow row1, DataControllerRow row2)
		{
			// Compares by sorted columns in priority order and returns at the first difference; 0
			// means equal on every sort column.
			int cnt = sortedColumns.Count;
			for(int i = 0; i < cnt; i++)
			{
				string fieldName = sortedColumns[i].DataField;
				int index = sortedColumns[i].Index;
				object val1 = row1.GetBufferedValue(index), val2 = row2.GetBufferedValue(index);
				if(rowComparer != null)
				{
					// A comparer can replace the raw values first, for example with display text,
					// and can then settle the comparison itself by setting Handled.
					val1 = rowComparer.GetCompareValue(val1, fieldName);
					val2 = rowComparer.GetCompareValue(val2, fieldName);
				}
				bool handled = false;
				int result = 0;
				if(rowComparer != null)
				{
					CompareRowsEventArgs e = new CompareRowsEventArgs(sortedColumns[i], row1, row2, val1, val2,
						CompareRowsAction.Sorting);
					rowComparer.DoCompareRows(e);
					handled = e.Handled;
					result = e.Result;
				}
				// Without a handled result, Utils.Compare decides, case-insensitively unless
				// CaseSensitiveSorting is set. A descending column negates the result, so -1
				// becomes 1.
				int Compare = handled? result: Utils.Compare(val1, val2, !CaseSensitiveSorting, GetCurrentCulture());
				if(Compare != 0)
				{
					if(sortedColumns[i].SortingOrder == SortingOrder.Descending)
						Compare *= -1;
					return Compare;
				}
			}
			return 0;
		}
		#endregion Sorting
		// public row's methods
		private DataControllerRow InsertRowInternal(bool append)
		{
			// Insert places the new row before the focused row and shifts focusedIndex so it still
			// points at the previously focused row. Append, or no focus, places it at the end.
			// With 5 rows and focusedIndex 2, the new row goes to index 2 and focusedIndex becomes
			// 3.
			int beforeIndex = !append ? focusedIndex: -1;
			if(beforeIndex < 0 || beforeIndex > rows.Count)
				beforeIndex = rows.Count;
			else
				focusedIndex++;
			DataControllerRow newRow = new DataControllerRow(this, null);
			rows.Insert(beforeIndex, newRow);
			if(sortedRows != null)
			{
				// Keeps the sorted view aligned: indexes at or above the insert point move up by
				// one, and the new index is placed where the old row at that index appeared. With
				// sortedRows [4,2,0,1,3] and insert at 2: saveIndex=1, the list becomes
				// [5,3,0,1,4], and then [5,2,3,0,1,4].
				int saveIndex = sortedRows.IndexOf(beforeIndex);
				if(saveIndex < 0) saveIndex = sortedRows.Count;
				for(int i = 0; i < sortedRows.Count; i++)
					if((int)sortedRows[i] >= beforeIndex)
						sortedRows[i] = (int)sortedRows[i] + 1;
				sortedRows.Insert(saveIndex, beforeIndex);
			}
			return newRow;
		}
		private void RemoveRowFromList(DataControllerRow row)
		{
			int modifiedIndex = rows.IndexOf(row);
			if(modifiedIndex >= 0)
			{
				rows.RemoveAt(modifiedIndex);
				// Rows after the removed one shift down, so a focus behind it stays on the same
				// row. Removing the focused row itself leaves focusedIndex on its successor, or
				// past the end if it was last.
				if(modifiedIndex < focusedIndex) focusedIndex--;
				if(sortedRows != null)
				{
					// Drops the removed index and renumbers the rest. Removing index 1 from
					// [5,2,3,0,1,4] gives [5,2,3,0,4] and then [4,1,2,0,3].
					sortedRows.Remove(modifiedIndex);
					for(int i = 0; i < sortedRows.Count; i++)
						if((int)sortedRows[i] > modifiedIndex) sortedRows[i] = (int)sortedRows[i] - 1;
				}
			}
		}
		private DataControllerRow GetNextRow()
		{
			// Follows display order. With no focus, focusedIndex -1 leads to index 0, so the first
			// displayed row is returned. Past the last row the result is null.
			if(rows.Count > 0)
			{
				int index;
				if(sortedRows != null)
				{
					index = sortedRows.IndexOf(focusedIndex) + 1;
					if(index < rows.Count)
						return rows[(int)sortedRows[index]];
				}
				else
				{
					index = focusedIndex + 1;
					if(index < rows.Count)
						return rows[index];
				}
			}
			return null;
		}
		private DataControllerRow GetPrevRow()
		{
			// With no focus, or on the first displayed row, the computed index is below 0 and the
			// result is null.
			if(rows.Count > 0)
			{
				int index;
				if(sortedRows != null)
				{
					index = sortedRows.IndexOf(focusedIndex) - 1;
					if(index >= 0)
						return rows[(int)sortedRows[index]];
				}
				else
				{
					index = focusedIndex - 1;
					if(index >= 0)
						return rows[index];
				}
			}
			return null;
		}
		public int GetDataControlsCount()
		{
			return listeners.Count;
		}
		protected internal int GetMaxPageSize()
		{
			// Returns the largest page size any listener reports, but never less than 12;
			// ResolveDataSource uses it as the minimum number of design-time sample rows.
			int result = 12;
			for(int i = 0; i < listeners.Count; i++)
			{
				int pageSize = (listeners[i] as IDataControllerListener).GetPageSize();
				if(pageSize > result)
					result = pageSize;
			}
			return result;
		}
		private void MarkVisibleRows()
		{
			// Listeners report display positions, which go through this[] and therefore through
			// the sort order.
			for(int i = 0; i < listeners.Count; i++)
			{
				int[] rowIndexes = (listeners[i] as IDataControllerListener).GetVisibleRows();
				for(int j = 0; j < rowIndexes.Length; j++)
					this[rowIndexes[j]].SetVisible();
			}
		}
		private void SetDataMode(DataMode value)
		{
			// Listeners and navigators are notified only on a real change, so setting the current
			// mode again is silent.
			if(DataMode != value)
			{
				dataMode = value;
				DataModeChanged();
			}
		}

		#region Columns
		protected internal bool IsColumnAutoIncrement(DataControllerColumn column)
		{
			// The key column counts as auto-increment when AutoIncrementKeyField is set, even if
			// its own flag is off; auto-increment columns are read-only for editing.
			return column.AutoIncrement || ((column == keyField) && AutoIncrementKeyField);		
		}
		protected internal bool IsColumnReadOnly(DataControllerColumn column)
		{
			return column.ReadOnly || IsColumnAutoIncrement(column);
		}
		#endregion Columns
		#region#Images
		private bool IsColumnHasCachedValues(DataControllerColumn column)
		{
			// Binary columns have their values kept in application state and sent to the client as
			// keys instead of data.
			return column.DataType == typeof(byte[]);
		}
		private string GetCachedValueKeyPrefix(DataControllerColumn column)
		{
			// Builds keys from the page type, RenderID and field name, plus the row key, so
			// controllers and fields don't collide. A page type "P", RenderID "dc" and field
			// "Photo" give the prefix "P_dc_Photo_" and, for row key 3, the key "P_dc_Photo_3".
			return GetPage().GetType().FullName + "_" + RenderID + "_" + column.DataField + "_";
		}
		private string GetCachedValueKey(DataControllerColumn column, DataControllerRow row)
		{
			return GetCachedValueKeyPrefix(column) + Utils.ToString(row.KeyValue);
		}
		/// <summary>
		/// Walks application state backwards so removing an entry doesn't shift entries not yet
		/// visited. Any key containing the column's prefix is removed, which clears values cached
		/// by earlier requests for the same page type, controller and field.
		/// </summary>
		private void CleanupCachedValues(DataControllerColumn column)
		{
			// remove previous column cached values
			for(int i = GetPage().Application.Count - 1; i >= 0; i--)
			{
				string key = GetPage().Application.Keys[i];
				if(key.IndexOf(GetCachedValueKeyPrefix(column)) > -1)
					GetPage().Application.Remove(key);
			}
		}
		private void CreateCachedValues(DataControllerColumn column)
		{
			// Stores each row's bytes under its key; OnPreRenderInternal clears the previous
			// entries first, so re-adding the same keys starts from a clean state.
			if(!IsColumnHasCachedValues(column)) return;
			// save column cache values
			for(int i = 0; i < Count; i++)
			{
				DataControllerRow row = rows[i];
				GetPage().Application.Add(GetCachedValueKey(column, row), row[column.Index]);
			}
		}
		#endregion#Images
		#region Scripts
		public void CreateAddColumnsScript(StringBuilder stb, string localVarName)
		{
			for(int i = 0; i < Columns.Count; i++)
				CreateAddColumnScript(stb, Columns[i], localVarName);
		}
		public void CreateAddColumnScript(StringBuilder sb, DataControllerColumn column, string localVarName)
		{
			// Emits one client column per server column. For an Id int column that is the key with
			// AutoIncrementKeyField set, it writes the AddColumn call followed by
			// column.readOnly=true and column.autoInc=true.
			if(column.AvailableOnClient)
			{
				sb.Append("var column = " + localVarName + ".AddColumn(\"" + column.DataField + "\",\"" + column.DataType.Name + "\");\n");
				if(IsColumnReadOnly(column)) sb.Append("column.readOnly=true;\n");
				if(IsColumnAutoIncrement(column)) sb.Append("column.autoInc=true;\n");
				if(!column.AllowNull) sb.Append("column.allowNull=false;\n");
				if(column.Unique) sb.Append("column.unique=true;\n");
				if(column.MaxLength != -1) sb.Append("column.maxLength=" + column.MaxLength.ToString() + ";\n");
			}
			else
				sb.Append(localVarName + ".AddNullColumn();\n");
		}

		private void CreateAddRecordScriptString(StringBuilder stb, DataControllerRow row)
		{
			for(int i = 0; i < Columns.Count; i++)
			{
				// Binary values are sent as their application-state key string, not as the bytes
				// themselves.
				if(IsColumnHasCachedValues(Columns[i]))
					stb.Append(Utils.GetValueScriptRepresentation(GetCachedValueKey(Columns[i], row), typeof(string), EnableHtmlTagsInValues));
				else
					stb.Append(Utils.GetValueScriptRepresentation(row[i], Columns[i].DataType, EnableHtmlTagsInValues));
				if (i < Columns.Count - 1)
					stb.Append(", ");
			}
		}
		private void CreateAddRecordsScript(StringBuilder stb, string localVarName)
		{
			int firstRowIndex = -1;
			// Client mode sends every row in source order as one AddRecords array, so the browser
			// holds the complete data set.
			if(IsClientSideMode())
			{
				if(Count > 0)
				{
					stb.Append(localVarName + ".AddRecords([");
					for(int i = 0; i < Count; i++)
					{
						DataControllerRow row = rows[i];
						stb.Append("[");
						CreateAddRecordScriptString(stb, row);
						stb.Append("]");
						if(i < (Count - 1))
							stb.Append(", ");
					}
					stb.Append("]);\n");
				}
			}
			else
			{
				// Other modes send only rows that listeners show, in display order. Each InsRecord
				// call carries the number of hidden rows skipped since the previous visible one.
				// With rows 2 and 5 of 7 visible, this gives InsRecord(2,…), InsRecord(2,…),
				// firstRowIndex=2 and rowCount=7.
				MarkVisibleRows();
				int visIndex = 0, invIndexCount = 0;
				for(int i = 0; i < Count; i++)
				{
					DataControllerRow row = this[i];
					if(row.Visible)
					{
						if(firstRowIndex < 0)
							firstRowIndex = i;
						stb.Append(localVarName + ".InsRecord(" + invIndexCount.ToString() + ", [");
						CreateAddRecordScriptString(stb, row);
						stb.Append("]);\n");
						invIndexCount = 0;
					}
					else
						invIndexCount++;
				}
				if(firstRowIndex > 0)
					stb.Append(localVarName + ".firstRowIndex=" + firstRowIndex + ";\n");
				stb.Append(localVarName + ".rowCount=" + Count + ";\n");
				stb.Append(localVarName + ".RefreshRowIndex();\n");
			}
			// The unsaved new row is flagged for the client so it is treated as an insert when
			// posted.
			if(Utils.IsInsertMode(DataMode) && Count > 0)
			{
				stb.Append(localVarName + ".GetRow(" + GetScriptFocusedIndex().ToString() + ").isNewRow=true;\n");
			}
			if(Utils.IsEditMode(DataMode))
			{
				// Sends which columns of the edited focused row have changed, one flag per column,
				// so the client keeps the edit state across the postback.
				if(FocusedRow.CheckValuesChanged())
				{
					stb.Append(localVarName + ".GetRow(" + GetScriptFocusedIndex().ToString() + ").valuesChanged=[");
					for(int i = 0; i < Columns.Count; i++)
					{
						stb.Append(Utils.GetValueScriptRepresentation(FocusedRow.ValuesChanged[i]));
						if(i < Columns.Count - 1)
							stb.Append(",");
					}
					stb.Append("];\n");
				}
			}
		}
		#endregion Scripts
		#region StartupScript
		private string GetStartupScriptKey()
		{
			// Appending RenderID keeps the initialize scripts of several controllers on one page
			// apart.
			return InitializeScriptKey + RenderID;
		}
		private string GetConfirmUnsavedMessagesStartupScriptKey()
		{
			return ConfirmUnsavedMessagesScriptKey;
		}
		public string GetStartupScript()
		{
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID));
		}
		public string GetConfirmUnsavedMessagesStartupScript()
		{
			return Utils.MakeJavascript(GetCreateConfirmUnsavedMessagesScript(ScriptID));
		}
		protected internal virtual string GetClientObjectClass()
		{
			return DataControllerClientScriptObjectClass; // ASPxClientDataController
		}
		protected internal virtual string GetClientObjectCoreClass()
		{
			return DataControllerClientScriptObjectCoreClass; // ASPxClientDataControllerCore
		}
		/// <summary>
		/// Backslashes are escaped first, so the backslashes added for quotes and line breaks are
		/// not doubled. A "&lt;" becomes \x3C, so a value containing a closing script tag cannot
		/// end the script block.
		/// </summary>
		private static string EscapeScriptString(string value)
		{
			if(value == null) return value;
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("<", "\\x3C");
		}
		private string GetCreateClientObjectScript(string localVarName)
		{
			StringBuilder sb = new StringBuilder();
			// Server mode creates only the core client object and skips everything below. Other
			// modes send columns, options, records, events and focus, and most flags are written
			// only when their property differs from its default.
			string clientControlClass = IsServerMode() ? GetClientObjectCoreClass() : GetClientObjectClass();
			sb.Append("var " + localVarName + "=new " + clientControlClass + "(\"" + RenderID + "\");\n");
			if(!IsServerMode())
			{
				CreateAddColumnsScript(sb, localVarName);
				if(!IsClientSideMode())
					sb.Append(localVarName + ".processOnServer=true;\n");
				sb.Append(localVarName + ".keyFieldIndex=" + (keyField != null ? keyField.Index.ToString() : "-1") + ";\n");
				if(!AllowInsert) sb.Append(localVarName + ".allowInsert=false;\n");
				if(!AllowAppend) sb.Append(localVarName + ".allowAppend=false;\n");
				if(!AllowEdit) sb.Append(localVarName + ".allowEdit=false;\n");
				if(!AllowDelete) sb.Append(localVarName + ".allowDelete=false;\n");
				if(CancelChanges) sb.Append(localVarName + ".cancelChanges=true;\n");
				if(!AutoEdit) sb.Append(localVarName + ".autoEdit=false;\n");
				if(!CaseSensitiveSorting) sb.Append(localVarName + ".caseSensitiveSorting=false;\n");
				if(!SynchronizeDataChanges) sb.Append(localVarName + ".synchronizeDataChanges=false;\n");
				if(ConfirmUnsavedChanges) sb.Append(localVarName + ".confirmUnsavedChanges=true;\n");
				if(ConfirmUnsavedChangesMessage != DefaultConfirmUnsavedChangesMessage) sb.Append(localVarName + ".confirmUnsavedChangesMessage=\"" + ConfirmUnsavedChangesMessage + "\";\n");
				if(EnableHtmlTagsInValues) sb.Append(localVarName + ".htmlTagsInValuesEnabled=true;\n");
				if(ReadOnly) sb.Append(localVarName + ".readOnly=true;\n");
				// Only relevant when each post causes a postback: it tells the client that the
				// last server-side validation or update did not go through.
				if(ClientSideModeOptions.PostBackOnPostingDataChanges && !serverValidationPassed) sb.Append(localVarName + ".serverValidationPassed=false;\n");
				if (!SearchOptions.StartFromFirst) sb.Append(localVarName + ".startFromFirst=false;\n");
				if (!SearchOptions.SearchForward) sb.Append(localVarName + ".searchForward=false;\n");
				if(!SearchOptions.KeepSearching) sb.Append(localVarName + ".keepSearching=false;\n");
				if(!SearchOptions.CycleSearching) sb.Append(localVarName + ".cycleSearching=false;\n");
				if(!SearchOptions.IgnoreCase) sb.Append(localVarName + ".ignoreCase=false;\n");
				if(SearchOptions.PartialSearch != PartialSearchMode.Off)
					sb.Append(localVarName + ".partialSearch=\"" + SearchOptions.PartialSearch + "\";\n");
				// A search string posted back, or set by this request, is re-sent so the client
				// can continue an incremental search.
				if(SearchString != null && SearchString != "")
				{
					sb.Append(localVarName + ".searchString=\"" + EscapeScriptString(SearchString) + "\";\n");
					if(SearchColumnIndex > -1)
						sb.Append(localVarName + ".searchColumnIndex=" + SearchColumnIndex.ToString() + ";\n");
				}
				if(ClientSideModeOptions.PostBackOnEnteringEditMode) sb.Append(localVarName + ".postBackOnEnteringEditMode=true;\n");
				if(ClientSideModeOptions.PostBackOnPostingDataChanges) sb.Append(localVarName + ".postBackOnPostingDataChanges=true;\n");
				if(DataMode != DataMode.Browse) sb.Append(localVarName + ".SetDataModeInternal(\"" + DataMode.ToString() + "\");\n");
				if(StatusText != "Ok") sb.Append(localVarName + ".statusText=\"" + EscapeScriptString(StatusText) + "\";\n");
				CreateAddRecordsScript(sb, localVarName);
				sb.Append(ClientSideEvents.GetStartupScript(localVarName));
				// Focus is set last, after the records exist on the client.
				sb.Append(localVarName + ".SetFocusedIndexInternal(" + GetScriptFocusedIndex().ToString() + ");\n");
			}
			return sb.ToString();
		}
		private string GetCreateConfirmUnsavedMessagesScript(string localVarName)
		{
			StringBuilder sb = new StringBuilder();
			// Wraps __doPostBack so a normal postback sets isSubmit before submitting, which lets
			// the page's unsaved-changes prompt tell a postback from leaving the page.
			sb.Append("var __originalDoPostBack = __doPostBack;\n");
			sb.Append("__doPostBack = function(eventTarget, eventArgument){\n");
			sb.Append("\tisSubmit = true;\n");
			sb.Append("\t__originalDoPostBack(eventTarget, eventArgument)\n");
			sb.Append("}\n");
			return sb.ToString();
		}

		private int GetScriptFocusedIndex()
		{
			// Outside client mode the client holds only visible rows, so the focused row's own
			// Index is sent instead of the raw focusedIndex; -1 passes through unchanged.
			return !IsClientSideMode() && focusedIndex >= 0 ? FocusedRow.Index : focusedIndex;
		}
		#endregion StartupScript
		#region Data Source Methods
		private void SetDataMember(string value)
		{
			// Any DataMember assignment, even the same value, marks the controller unbound and
			// notifies listeners.
			dataMember = value;
			DataSourceChanged();
		}

		public static bool IsValidDataSourceType(object value)
		{
			// Accepts enumerables and list sources, but not another data controller.
			return (value is IEnumerable || value is IListSource) && !(value is IGetDataController);
		}
		private void SetDataSourceObject(object value)
		{
			// Reassigning an equal source is ignored, and an unsupported type throws before any
			// state changes.
			if (!object.Equals(value, dataSource))
			{
				if(value != null && !IsValidDataSourceType(value))
					throw new ArgumentException(string.Format("An invalid data source is being used. A valid data source must implement either IListSource or IEnumerable."));
				dataSource = value;
				DataSourceChanged();
			}
		}
		private void DataSourceChanged()
		{
			// Iterates over a copy, so a listener that adds or removes listeners during its
			// callback doesn't disturb the loop. Clearing the design-time table and Bound forces a
			// fresh bind on the next access.
			ArrayList listenersClone = new ArrayList(listeners);
			for(int i = 0; i < listenersClone.Count; i++)
				(listenersClone[i] as IDataControllerListener).DataSourceChanged();
			designTimeDataTable = null;
			Bound = false;
		}
		// DesignMode support
		protected internal void DesignerDataSourceChanged()
		{
			ArrayList listenersClone = new ArrayList(listeners);
			for(int i = 0; i < listenersClone.Count; i++)
				(listenersClone[i] as IDataControllerListener).DesignerDataSourceChanged();
		}
		protected internal void DesignerDataSourceNameChanged()
		{
			ArrayList listenersClone = new ArrayList(listeners);
			for(int i = 0; i < listenersClone.Count; i++)
				(listenersClone[i] as IDataControllerListener).DesignerDataSourceNameChanged();
		}
		#endregion
		private void ProcessingModeChanged()
		{
			// Notifies listeners first and navigators second; FocusedChanged and DataModeChanged
			// below use the same order.
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).ProcessingModeChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).ClientSideModeChanged();
		}
		private void ReadOnlyChanged()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).ReadOnlyChanged();
		}
		private void FocusedChanged()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).FocusedChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).FocusedChanged();
		}
		private void DataModeChanged()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DataModeChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).DataModeChanged();
		}
		private void StatusTextChanged()
		{
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).StatusTextChanged();
		}
		private void RebindingNeeded()
		{
			listenersRebindingNeeded = true;
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).RebindingNeeded();
		}
		private bool ListenersValidateEditValues()
		{
			// Every editable, non-read-only listener validates even after another has failed, so
			// each can report its own errors; the result is true only if all pass.
			bool valid = true;
			for(int i = 0; i < listeners.Count; i++)
				if((listeners[i] as IDataControllerListener).CanEdit() &&
					!(listeners[i] as IDataControllerListener).GetReadOnly())
					if(!(listeners[i] as IDataControllerListener).ValidateEditValues())
						valid = false;
			return valid;
		}
		private void StoreEditValues()
		{
			for(int i = 0; i < listeners.Count; i++)
				if((listeners[i] as IDataControllerListener).CanEdit() &&
					!(listeners[i] as IDataControllerListener).GetReadOnly())
					(listeners[i] as IDataControllerListener).StoreEditValues();
		}
		private bool ListenersBeforeStartEdit(DataControllerRow row)
		{
			// Asks every listener and combines the answers without stopping early, so each sees
			// the request even when another refuses. The other Listeners*Before* helpers follow
			// the same pattern.
			bool enabled = true;
			for(int i = 0; i < listeners.Count; i++)
				if(!(listeners[i] as IDataControllerListener).BeforeStartEdit(row))
					enabled = false;
			return enabled;
		}
		private void ListenersDoStartEdit()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoStartEdit();
		}
		private bool ListenersBeforeCancel()
		{
			bool enabled = true;
			for(int i = 0; i < listeners.Count; i++)
				if(!(listeners[i] as IDataControllerListener).BeforeCancel())
					enabled = false;
			return enabled;
		}
		private void ListenersDoCancel()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoCancel();
			// The record count changes on cancel only when an unsaved new row is being discarded,
			// so navigators are told only in insert modes.
			if(Utils.IsInsertMode(DataMode))
				for(int i = 0; i < navigators.Count; i++)
					(navigators[i] as INavigator).RecordCountChanged();
		}
		private bool ListenersBeforeUpdate()
		{
			bool enabled = true;
			for(int i = 0; i < listeners.Count; i++)
				if(!(listeners[i] as IDataControllerListener).BeforeUpdate())
					enabled = false;
			return enabled;
		}
		private void ListenersDoUpdate()
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoUpdate();
		}
		private bool ListenersBeforeDeleteRow(DataControllerRow row)
		{
			bool enabled = true;
			for(int i = 0; i < listeners.Count; i++)
				if(!(listeners[i] as IDataControllerListener).BeforeDeleteRow(row))
					enabled = false;
			return enabled;
		}
		private void ListenersDoDeleteRow(DataControllerRow row)
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoDeleteRow(row);
			// After a delete the record count has changed, so navigators refresh it.
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).RecordCountChanged();
		}
		private void ListenersRemoveRowInternal(DataControllerRow row)
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).RemoveRowInternal(row);
		}
		private bool ListenersBeforeNewRow(DataControllerRow beforeRow, bool append)
		{
			bool enabled = true;
			for(int i = 0; i < listeners.Count; i++)
				if(!(listeners[i] as IDataControllerListener).BeforeNewRow(beforeRow, append))
					enabled = false;
			return enabled;
		}
		private void ListenersDoNewRow(bool append)
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoNewRow(append);
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).RecordCountChanged();
		}
		private void ListenersDoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append)
		{
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoNewRowInternal(beforeRow, newRow, append);
		}
		// DataControllerOwner integrations
		protected override string GetRenderID()
		{
			// When an owner control is present, identity, page, culture, design-time flag,
			// visibility and file paths come from it. The RenderID becomes the owner's RenderID
			// plus "DataCtrl", and the script variable is "dataController".
			return Owner != null && Owner.Control != null ? Owner.Control.RenderID + "DataCtrl": base.GetRenderID();
		}
		protected override string GetScriptID()
		{
			return Owner != null && Owner.Control != null ? "dataController" : base.GetScriptID();
		}
		protected override Page GetPage()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.PageInternal : base.GetPage();
		}
		protected override bool GetDesignTime()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.DesignTime : base.GetDesignTime();
		}
		protected internal override CultureInfo GetCurrentCulture()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.GetCurrentCulture() : base.GetCurrentCulture();
		}
		protected internal override string GetVirtualScriptFilesPath()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.GetVirtualScriptFilesPath() :
				(LookAndFeelControllerInternal ==  null ? base.GetVirtualScriptFilesPath() : LookAndFeelControllerInternal.GetVirtualScriptFilesPath());
		}
		protected internal override string GetVirtualImageFilesPath()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.GetVirtualImageFilesPath() :
				(LookAndFeelControllerInternal ==  null ? base.GetVirtualImageFilesPath() : LookAndFeelControllerInternal.GetVirtualImageFilesPath());
		}
		protected internal override bool IsVisible()
		{
			return Owner != null && Owner.Control != null ? Owner.Control.IsVisible() : base.IsVisible();
		}
		protected internal override bool IsChildOf(System.Web.UI.Control control)
		{
			return Owner != null ? Owner.Control.IsChildOf(control) : base.IsChildOf(control);
		}
		protected internal override bool NeedVerifyRenderingInServerForm()
		{
			// Only a standalone controller asks for the server-form check.
			return Owner == null && base.NeedVerifyRenderingInServerForm();
		}
		public Control GetRenderControls()
		{
			// Hidden inputs carry focus, previous focus, data mode and search state to the next
			// request, where SynchronizeState reads them back by the same names.
			Control control = new Control();
			control.Controls.Add(Utils.CreateHiddenInput(RenderID + "FocusedRow", RenderID + "FocusedRow", Utils.ToString(focusedKeyValue)));
			control.Controls.Add(Utils.CreateHiddenInput(RenderID + "PrevFocsdRow", RenderID + "PrevFocsdRow", Utils.ToString(prevFocusedKeyValue)));
			control.Controls.Add(Utils.CreateHiddenInput(RenderID + "DataMode", RenderID + "DataMode", DataMode.ToString()));
			if(SearchString != null)
			{
				control.Controls.Add(Utils.CreateHiddenInput(RenderID + "SearchString", RenderID + "SearchString", SearchString));
				control.Controls.Add(Utils.CreateHiddenInput(RenderID + "SearchColumn", RenderID + "SearchColumn", SearchColumnIndex.ToString()));
			}
			return control;
		}
		protected override void OnPreRenderInternal(EventArgs e)
		{
			// Scripts are registered only for supported browsers. Outside server mode the
			// controller binds, refreshes binary caches and registers date or numeric formatting
			// scripts per column type before the startup script is built from that data.
			base.OnPreRenderInternal(e);
			if(IsBrowserSupported())
			{
				DataControllerScriptsRegistrator.RegisterDataControllerScripts(GetPage(), GetScriptFilesPath(), !IsServerMode());
				if(!IsServerMode())
				{
					CheckDataBound();
					#region Columns
					for(int i = 0; i < columns.Count; i++)
					{
						DataControllerColumn column = columns[i];
						// Old cache entries for the column are removed before the current rows are
						// stored.
						CleanupCachedValues(column);
						CreateCachedValues(column);
						if(Utils.IsDateType(column.DataType))
							ScriptsRegistrator.RegisterDateFormattingScripts(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
						if(Utils.IsNumericType(column.DataType) || column.DataType == typeof(Guid) ||
							(column.DataType == typeof(string) && IsColumnAutoIncrement(column)))
							ScriptsRegistrator.RegisterNumericFormattingScripts(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
					}
					#endregion Columns
				}
				ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), GetStartupScript());
				if(!IsServerMode())
				{
					if (ConfirmUnsavedChanges)
					{
						ScriptsRegistrator.RegisterStartupScript(GetPage(), GetConfirmUnsavedMessagesStartupScriptKey(), GetConfirmUnsavedMessagesStartupScript());
					}
				}
			}
		}
		#region rendering
		protected override void Render(HtmlTextWriterEx writer)
		{
			// A standalone controller with callbacks enabled wraps its output in a CBContainer
			// span on full page loads, but not during a callback.
			if(Owner == null && IsCallBacksEnabled() && !IsCallBack())
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "CBContainer");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
			}
			if(!DesignTime)
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				Control control = GetRenderControls();
				control.RenderControl(writer);
				writer.RenderEndTag();
			}
			base.Render(writer);
			if(Owner == null && IsCallBacksEnabled() && !IsCallBack())
				writer.RenderEndTag();
		}
		#endregion rendering
		public DataControllerRow GetRowByKeyValue(object keyValue)
		{
			return GetRowByKeyValue(keyValue, true, false);
		}
		/// <summary>
		/// Searches the rows in source order. With convertToString, keys of different types are
		/// compared by their string forms, so a posted "5" can match an int key 5; a failing
		/// conversion counts as no match.
		/// </summary>
		private DataControllerRow GetRowByKeyValue(object keyValue, bool checkDataBound, bool convertToString)
		{
			if(checkDataBound) CheckDataBound();
			for(int i = 0; i < Count; i++)
			{
				DataControllerRow row = rows[i];
				bool found = false;
				if(!convertToString || (row.KeyValue != null && keyValue != null && row.KeyValue.GetType() == keyValue.GetType()))
				{
					if(object.Equals(row.KeyValue, keyValue))
						found = true;
				}
				else if(convertToString)
				{
					try
					{
						if(Utils.ToString(row.KeyValue) == Utils.ToString(keyValue)) // for numeric format changing e.g. "05" and "5"
							found = true;
					}
					catch
					{ // e.g. for nullable colum values
					}
				}
				if(found) return rows[i];
			}
			return null;
		}

		private bool SynchronizeInsertedRows()
		{
			bool hasRowsToSynchronize = false;
			// Each record becomes a new row appended at the end, filled from its name/value pairs
			// and posted as a batch insert. The return value tells the caller that at least one
			// handler asked for rebinding.
			string strRows = GetRequestParam(RenderID + "InsertedRows");
			if(strRows != null && strRows != "")
			{
				string[] records = Utils.SplitString(strRows, RecordDelimiter);
				if(records != null)
				{
					for(int i = 0; i < records.Length; i++)
					{
						DataControllerRow row = InsertRowInternal(true);
						if(row != null)
						{
							string[] items = Utils.SplitString(records[i], FieldDelimiter);
							// Starts at 1: the first item of a record is not a field pair, and
							// pairs that don't split into exactly two parts are ignored.
							for(int j = 1; j < items.Length; j++)
							{ // get fieldname=fieldvalue pairs
								string[] pair = Utils.SplitString(items[j], FieldNameDelimiter);
								if(pair != null && pair.Length == 2)
								{
									DataControllerColumn column = ColumnByFieldName(pair[0]);
									if(column != null)
										row.SetEditValue(column.Index, PrepareValueToConvert(pair[1], column), "");
								}
							}
							ValidateRowValues(row, false);
							// Batch mode skips the listeners' BeforeUpdate, but the
							// BeforeUpdateCommand event can still cancel the row.
							if(BeforeUpdate(row, true, true))
								if(DoUpdate(row, true, true))
									hasRowsToSynchronize = true;
						}
					}
				}
			}
			return hasRowsToSynchronize;
		}
		private bool SynchronizeEditedRows()
		{
			bool hasRowsToSynchronize = false;
			string strRows = GetRequestParam(RenderID + "EditedRows");
			if(strRows != null && strRows != "")
			{
				string[] records = Utils.SplitString(strRows, RecordDelimiter);
				if(records != null)
				{
					for(int i = 0; i < records.Length; i++)
					{
						string[] items = Utils.SplitString(records[i], FieldDelimiter);
						// The first item is the row key, matched with string conversion because it
						// arrives as text; records for keys that no longer exist are skipped.
						DataControllerRow row = GetRowByKeyValue(items[0], false, true);
						if(row != null)
						{
							for(int j = 1; j < items.Length; j++)
							{ // get fieldname=fieldvalue pairs
								string[] pair = Utils.SplitString(items[j], FieldNameDelimiter);
								if(pair != null && pair.Length == 2)
								{
									DataControllerColumn column = ColumnByFieldName(pair[0]);
									if(column != null)
										row.SetEditValue(column.Index, PrepareValueToConvert(pair[1], column), "");
								}
							}
							ValidateRowValues(row, false);
							if(BeforeUpdate(row, false, true))
								if(DoUpdate(row, false, true))
									hasRowsToSynchronize = true;
						}
					}
				}
			}
			return hasRowsToSynchronize;
		}
		private bool SynchronizeDeletedRows()
		{
			bool hasRowsToSynchronize = false;
			string strRows = GetRequestParam(RenderID + "DeletedRows");
			if(strRows != null && strRows != "")
			{
				string[] records = Utils.SplitString(strRows, RecordDelimiter);
				if(records != null)
				{
					for(int i = 0; i < records.Length; i++)
					{
						// Each record is just a key value. The row is removed from the list, and
						// from an IList source, before the delete event fires.
						DataControllerRow row = GetRowByKeyValue(records[i], false, true);
						if(row != null)
							if(BeforeDeleteRow(row, true))
							{
								RemoveRowInternal(row, true);
								if(DoDeleteRow(row, true))
									hasRowsToSynchronize = true;
							}
					}
				}
			}
			return hasRowsToSynchronize;
		}
		private bool DataStateSynchronizationNeeded()
		{
			// True when the request carries any non-empty deleted, inserted or edited row string.
			string strRows = GetRequestParam(RenderID + "DeletedRows");
			if(strRows != null && strRows != "")
				return true;
			strRows = GetRequestParam(RenderID + "InsertedRows");
			if(strRows != null && strRows != "")
				return true;
			strRows = GetRequestParam(RenderID + "EditedRows");
			if(strRows != null && strRows != "")
				return true;
			return false;
		}
		public virtual void SynchronizeDataState()
		{
			// Runs once per request, not at design time and not without a page. With
			// postback-per-post enabled the client sends no batch, so nothing is applied.
			if (!dataStateSynchronized && !inDataStateSynchronization && !DesignTime && GetPage() != null)
			{
				inDataStateSynchronization = true;
				if(!ClientSideModeOptions.PostBackOnPostingDataChanges && DataStateSynchronizationNeeded())
				{
					CheckDataBound();
					if(keyField != null)
					{
						// Applies deletions, then inserts, then edits between the StartBatchUpdate
						// and CompleteBatchUpdate events. Changes are applied only when a key
						// column exists. Any step whose handler asks for rebinding clears Bound,
						// so the next CheckDataBound reloads.
						OnStartBatchUpdate(EventArgs.Empty);
						if(SynchronizeDeletedRows()) Bound = false;
						if(SynchronizeInsertedRows()) Bound = false;
						if(SynchronizeEditedRows()) Bound = false;
						OnCompleteBatchUpdate(EventArgs.Empty);
					}
					// After changes that kept the data bound, focus is restored by key. In insert
					// modes it is left as is.
					if(bound && !Utils.IsInsertMode(DataMode))
						InitializeFocusedRow();
				}
				inDataStateSynchronization = false;
				dataStateSynchronized = true;
			}
		}

		#region# Optimization
		public virtual void SynchronizeState()
		{
			SynchronizeState(false);
		}
		#endregion#Optimization
		public virtual void SynchronizeState(bool reSynchronize)
		{
			// Reads the hidden fields written by GetRenderControls. Data mode is parsed by name,
			// and an unknown name throws ArgumentException from Enum.Parse. The search column is
			// read only when a search string was posted.
			if (!stateSynchronized || reSynchronize)
			{
				if(!inStateSynchronization && !DesignTime && GetPage() != null)
				{
					inStateSynchronization = true;
					if(GetRequestParam(RenderID + "DataMode") != null)
					{
						dataMode = (DataMode)DataMode.Parse(typeof(DataMode), GetRequestParam(RenderID + "DataMode"));
					}
					if(GetRequestParam(RenderID + "FocusedRow") != null)
						focusedKeyValue = GetRequestParam(RenderID + "FocusedRow");
					if(GetRequestParam(RenderID + "PrevFocsdRow") != null)
						prevFocusedKeyValue = GetRequestParam(RenderID + "PrevFocsdRow");
					restoredSearchString = GetRequestParam(RenderID + "SearchString");
					if (restoredSearchString != null)
						restoredSearchColumnIndex =Utils.ParseInt(GetRequestParam(RenderID + "SearchColumn"));
					// If rows already exist, focus is restored right away; otherwise
					// PerformDataBinding does it later.
					if(bound)
						InitializeFocusedRow();
					inStateSynchronization = false;
					stateSynchronized = true;
				}
			}
		}
		public void ClearState()
		{
			// Resets focus, mode and search state; rows, columns and the bound state are kept.
			focusedIndex = -1;
			dataMode = DataMode.Browse;
			focusedKeyValue = null;
			prevFocusedKeyValue = null;
			searchString = null;
			restoredSearchString = null;
			searchColumnIndex = -1;
			restoredSearchColumnIndex = -1;
		}
		private void InitializeFocusedRow()
		{
			// In insert modes the focused row is the unsaved new one, so the previous focus key is
			// used to anchor it. A key not found outside insert mode sets cantFindFocusedRow.
			// Whatever happens, an unfocused, non-empty list falls back to its first row.
			string foundKey = !Utils.IsInsertMode(DataMode) ? focusedKeyValue : prevFocusedKeyValue;
			if(foundKey != null)
			{
				FocusedRowInternal = GetRowByKeyValue(foundKey, true, true);
				if(FocusedRowInternal == null && !Utils.IsInsertMode(DataMode))
					cantFindFocusedRow = true;
			}
			if(FocusedRowInternal == null && Count > 0)
				FocusedRow = rows[0];
		}
		public void CheckDataBound()
		{
			// Binds lazily, then applies posted data changes once per request, but not while a
			// bind is in progress.
			if(!Bound) DataBind(false);
			if(!dataStateSynchronized && !inDataBinding)
				SynchronizeDataState(); // synchronize data changes with the data source if they are detected
		}
		public override void DataBind()
		{
			// Design time always rebinds; at run time an already bound controller is left alone.
			DataBind(DesignTime);
		}
		private void ResolveDataSource()
		{
			// FetchingRows fires before the source is resolved, so a handler can still set
			// DataSource or DataMember. The descriptor cache is reset because the source may have
			// changed.
			OnFetchingRows(EventArgs.Empty);
			resolvedDataSource = Utils.GetResolvedDataSource(DataSource, DataMember);
			if(DesignTime)
				resolvedDataSource = GetDesignTimeDataSource(resolvedDataSource, GetMaxPageSize());
			propDescCollection = null;
			PerformDataBinding();
		}
		private bool BeforeUpdateInternal(DataControllerRow row, bool isInsert, bool batchUpdate)
		{
			// The command name tells handlers whether a new row or an edited row is being posted;
			// Cancel stops the post.
			BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(isInsert? PostNewRowCommandName : PostEditRowCommandName,
				row, batchUpdate);
			OnBeforeUpdateCommand(e);
			return !e.Cancel;
		}
		private bool DoUpdateInternal(DataControllerRow row, bool isInsert, bool batchUpdate)
		{
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(isInsert? PostNewRowCommandName : PostEditRowCommandName,
				row, batchUpdate, !AutoDataSourceChanging || (isInsert && ContainsAutoInc()));
			OnUpdateCommand(e);
			CompleteUpdate(row, isInsert, batchUpdate, e.Cancel, e.RebindingNeeded);
			return e.RebindingNeeded;
		}
		private bool BeforeDeleteInternal(DataControllerRow row, bool batchUpdate)
		{
			BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(DeleteRowCommandName,
				row, batchUpdate);
			OnBeforeDeleteCommand(e);
			return !e.Cancel;
		}
		private bool DoDeleteInternal(DataControllerRow row, bool batchUpdate)
		{

			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(DeleteRowCommandName,
				row, batchUpdate, !AutoDataSourceChanging || (resolvedDataSource is IBindingList));
			OnDeleteCommand(e);
			CompleteDelete(row, batchUpdate, e.RebindingNeeded);
			return e.RebindingNeeded;
		}
		public virtual void DataBind(bool rebind)
		{
			// Restores posted state and lets the owner push its properties before the source is
			// resolved; PerformDataBinding clears inDataBinding at the end.
			bool reallyRebind = rebind;
			if(!Bound || reallyRebind)
			{
				inDataBinding = true;
				SynchronizeState();
				if(Owner != null)
					Owner.SynchronizeProperties();
				base.DataBind();
				ResolveDataSource();
			}
		}
		/// <summary>
		/// Finishes a bind. Declared columns are checked, the key is resolved, rows are built,
		/// focus is restored and an unsaved new row is re-created, then listeners are told to
		/// rebind and DataBound fires.
		/// </summary>
		private void PerformDataBinding()
		{
			else if(!DesignTime)
				CheckColumnDataFields();
			// The key column must be resolved before CreateRows, because AddRow reads each row's
			// key through keyField.
			ResolveKeyField();
			CreateRows();
			Bound = true;
			if(!inDataStateSynchronization)
				InitializeFocusedRow();
			// A postback arriving in Insert or Append mode re-creates the unsaved new row next to
			// the restored focus; DoNewRowInternal focuses it without notifying listeners.
			if(Utils.IsInsertMode(DataMode))
				DoNewRowInternal(FocusedRow, DataMode == DataMode.Append);
			RebindingNeeded();
			OnDataBound(EventArgs.Empty);
			inDataBinding = false;
		}
		// Methods
		public void MoveFirst()
		{
			// CheckBrowseMode first posts or cancels a pending edit, so navigation never leaves an
			// edited or inserted row behind; if that fails, focus stays put.
			CheckDataBound();
			if(CheckBrowseMode() && Count > 0 && FocusedRow != this[0])
				FocusedRow = this[0];
		}
		public void MovePrev()
		{
			CheckDataBound();
			if(CheckBrowseMode() && Count > 0 && FocusedRow != this[0])
				FocusedRow = GetPrevRow();
		}
		public void MoveNext()
		{
			// The last-row check uses display order, so GetNextRow is called only when a next
			// displayed row exists.
			CheckDataBound();
			// check browse mode to in order to not loose inserted or modified row with row index incrementing
			if(CheckBrowseMode() && Count > 0 && FocusedRow != this[Count - 1])
				FocusedRow = GetNextRow();
		}
		public void MoveLast()
		{
			CheckDataBound();
			if(CheckBrowseMode() && Count > 0 && FocusedRow != this[Count - 1])
				FocusedRow = this[Count - 1];
		}
		protected internal void OnColumnInsert(DataControllerColumn column)
		{
			// A column added by hand takes its metadata from the source and turns automatic column
			// generation off.
			AssignColumnProperties(column);
			AutoGenerateColumns = false;
		}
		protected internal void OnColumnRemoveComplete()
		{
		}
		protected internal void OnColumnDataFieldChanged(DataControllerColumn column)
		{
			AssignColumnProperties(column);
		}
		private void RestoreDummyColumns()
		{
			CreateColumns();
		}
		private bool CheckBrowseMode()
		{
			// Ends any edit, by cancelling or posting depending on CancelChanges. The result is
			// true only if the controller is back in browse mode, so a failed validation or a
			// vetoed cancel aborts the caller's command.
			if(DataMode != DataMode.Browse)
			{
				if(CancelChanges)
					CancelEdit();
				else
					PostChanges();
			}
			return DataMode == DataMode.Browse;
		}
		private bool BeforeCancel()
		{
			// Listeners may veto before the event fires. When the focused row couldn't be
			// restored, the event receives null instead of that row.
			if(ListenersBeforeCancel())
			{
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(Utils.IsInsertMode(DataMode)? CancelNewRowCommandName : CancelEditRowCommandName,
					!cantFindFocusedRow ? FocusedRow : null, false);
				OnBeforeCancelCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		private void DoCancel()
		{
			// CancelCommand fires before listeners reset and the mode returns to Browse; a handler
			// asking for rebinding clears Bound last.
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(Utils.IsInsertMode(DataMode)? CancelNewRowCommandName : CancelEditRowCommandName,
				FocusedRow, false, false);
			OnCancelCommand(e);
			ListenersDoCancel();
			changesPosted = false;
			SetDataMode(DataMode.Browse);
			if(e.RebindingNeeded) Bound = false;
		}
		public void CancelEdit()
		{
			CheckDataBound();
			if(BeforeCancel())
			{
				// An unsaved new row exists only in the row list, so cancelling an insert removes
				// it before the cancel is completed.
				if(Utils.IsInsertMode(DataMode) && FocusedRow != null)
					RemoveRowInternal(FocusedRow, false);
				DoCancel();
			}
		}

		private bool BeforeUpdate(DataControllerRow row, bool isInsert, bool batchUpdate)
		{
			// In a batch update the listeners are skipped and only the BeforeUpdateCommand event
			// can cancel.
			return ((batchUpdate || ListenersBeforeUpdate()) && BeforeUpdateInternal(row, isInsert, batchUpdate));
		}
		private bool CheckColumnValueExists(DataControllerColumn column, DataControllerRow row, object value)
		{
			// Converts the candidate through its string form when possible, then scans every other
			// row. Finding 7 in any row except the one being filled counts as a duplicate.
			if(column.PropDesc.Converter.CanConvertFrom(typeof(string)))
				value = column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), value.ToString());
			int colIndex = column.Index;
			for(int i = 0; i < rows.Count; i++)
			{
				DataControllerRow rowToFind = rows[i];
				if(rowToFind != row && Utils.Equals(rowToFind[colIndex], value))
					return true;
			}
			return false;
		}
		private string GetAutoIncrementValueMask(DataControllerColumn column)
		{
			// String columns are zero-padded to MaxLength: with MaxLength 4 the mask is {0:0000}
			// and 7 becomes "0007". Guid columns format the counter into the Guid layout, so 1
			// becomes 00000000-0000-0000-0000-000000000001.
			if(column.DataType == typeof(String))
			{
				string result = "{0:";
				for(int i = 0; i < column.MaxLength; i++)
					result += "0";
				result += "}";
				return result;
			}
			if(column.DataType == typeof(Guid))
				return "{0:00000000-0000-0000-0000-000000000000}";
			return "{0}";
		}
		private object GenerateAutoIncValue(DataControllerColumn column, DataControllerRow row)
		{
			// String and Guid columns count up from AutoIncCurrent until the formatted value is
			// unused, then remember it. Numeric columns first seed the counter from the largest
			// existing value: with row values 3, 8 and null the counter becomes 8, and the next
			// unused value is 9.
			int curVal = column.AutoIncCurrent;
			if(column.DataType == typeof(String) || column.DataType == typeof(Guid))
			{
				string mask = GetAutoIncrementValueMask(column);
				for(curVal++; CheckColumnValueExists(column, row, String.Format(mask, curVal)); curVal++) {}
				column.AutoIncCurrent = curVal;
				return String.Format(mask, curVal);
			}
			else
			{
				if(curVal == 0)
				{
					int index = column.Index;
					for(int i = 0; i < rows.Count; i++)
					{
						double rowVal = 0.0;
						if(rows[i][index] != null)
							rowVal = Double.Parse(rows[i][index].ToString(), GetCurrentCulture());
						if((double)curVal < rowVal)
							curVal = Convert.ToInt32(rowVal);
					}
				}
				for(++curVal; CheckColumnValueExists(column, row, curVal); curVal++) {}
				column.AutoIncCurrent = curVal;
				// The counter is converted back to the column's type through its converter when
				// possible, so a decimal column receives 9 as a decimal.
				if(column.PropDesc.Converter.CanConvertFrom(typeof(string)))
					return column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), curVal.ToString());
				return curVal;
			}
		}
		private void FillDataSourceItem(DataControllerRow row, bool checkAutoInc)
		{
			// Copies only changed, writable column values into the source item. During inserts an
			// auto-increment column with no value, or a duplicate one, gets a generated value,
			// which is also written back into the row.
			for(int i = 0; i < Columns.Count; i++)
			{
				DataControllerColumn column = Columns[i];
				if(!column.ReadOnly)
				{
					object columnValue = row[i];
					if(checkAutoInc && IsColumnAutoIncrement(column))
					{
						if(columnValue == null || CheckColumnValueExists(column, row, columnValue))
						{
							columnValue = GenerateAutoIncValue(column, row);
							row[i] = columnValue;
						}
					}
					if(row.ValuesChanged[i])
						SetRowValue(row.DataSourceItem, column.Index, columnValue);
				}
			}
		}
		private void InitializeNewRow(DataControllerRow row, bool checkAutoInc)
		{
			InitializeNewDataSourceItemEventArgs e = null;
			// An IBindingList creates the new item itself, wrapped in BeginEdit and EndEdit when
			// the item supports IEditableObject. For other sources a handler of
			// InitializeNewDataSourceItem must supply the item, or nothing is added to the source.
			if(resolvedDataSource is IBindingList)
			{
				object newObject = (resolvedDataSource as IBindingList).AddNew();
				if(newObject is IEditableObject)
					((IEditableObject)newObject).BeginEdit();
				e = new InitializeNewDataSourceItemEventArgs(newObject, true);
			}
			else
				e = new InitializeNewDataSourceItemEventArgs(null, false);
			OnInitializeNewDataSourceItem(e);
			if(e.NewDataSourceItem != null)
			{
				row.SetDataSourceItem(e.NewDataSourceItem);
				FillDataSourceItem(row, checkAutoInc);
				if(e.NewDataSourceItem is IEditableObject)
					((IEditableObject)e.NewDataSourceItem).EndEdit();
			}
		}
		private bool DoUpdate(DataControllerRow row, bool isInsert, bool batchUpdate)
		{
			// Inserts touch the source only when it is an IList; edits only when the row has a
			// source item. With AutoDataSourceChanging off, the UpdateCommand handler is left to
			// persist the change.
			if(isInsert)
			{
				if(AutoDataSourceChanging && resolvedDataSource is IList)
					InitializeNewRow(row, true);
			}
			else
			{
				if(AutoDataSourceChanging && row.DataSourceItem != null)
					FillDataSourceItem(row, false);
			}
			return DoUpdateInternal(row, isInsert, batchUpdate);
		}
		private void CompleteUpdate(DataControllerRow row, bool isInsert, bool batchUpdate, bool cancel, bool rebindingNeeded)
		{
			// Batch updates and successful edits take the key from the row's key column. A
			// successful single insert lets a GetNewKeyValue handler supply the key the source
			// generated.
			if(batchUpdate || (!isInsert && !cancel))
				row.SetKeyValue(row[keyField.Index]);
			else
				if(isInsert && !cancel)
				{
					GetNewKeyValueEventArgs e = new GetNewKeyValueEventArgs(row[keyField.Index]);
					OnGetNewKeyValue(e);
					row.SetKeyValue(e.KeyValue);
				}
			// Outside a batch, a successful post refreshes the stored focus key, lets listeners
			// finish, marks ChangesPosted, returns to Browse and, when asked, clears Bound so the
			// next access reloads.
			if(!batchUpdate && !cancel)
			{
				if(row == FocusedRow)
					focusedKeyValue = Utils.ToString(row.KeyValue);
				ListenersDoUpdate();
				changesPosted = true;
				SetDataMode(DataMode.Browse);
				if(rebindingNeeded)
					Bound = false;
			}
		}
		private bool ValidateRowValues(DataControllerRow row,bool riseEvent)
		{
			bool valid = true;
			// Only changed, writable columns are validated. Each ValidateValue handler can replace
			// the value, and a cancel marks the row invalid while the remaining columns are still
			// checked.
			row.InitializeValues();
			for(int i = 0; i < Columns.Count; i++)
			{
				if(!Columns[i].ReadOnly)
				{
					if(row.ValuesChanged[i])
					{
						ValidateDataControllerValueEventArgs e = new ValidateDataControllerValueEventArgs(row, Columns[i], row[i]);
						OnValidateValue(e);
						row[i] = e.Value;
						if(e.Cancel)
							valid = false;
					}
				}
			}
			row.ClearEditFormatStrings();
			return valid;
		}
		private bool ValidateEditValues()
		{
			return ValidateRowValues(FocusedRow, true);
		}
		public void PostChanges()
		{
			CheckDataBound();
			// Runs only in edit or insert modes. Listeners validate their editors first, then
			// store their values, then the row is validated and posted. When the focused row could
			// not be restored, validation and storing are skipped and the mode simply returns to
			// Browse.
			if(Utils.IsEditMode(DataMode))
			{
				posting = true;
				try
				{
					serverValidationPassed = false;
					if(cantFindFocusedRow || ListenersValidateEditValues())
					{
						if(!cantFindFocusedRow)
							StoreEditValues();
						if(cantFindFocusedRow || ValidateEditValues())
						{
							// BeforeUpdateCommand still fires with a null row for a lost focused
							// row, but only a real focused row is updated and marks server
							// validation as passed.
							if(BeforeUpdate(!cantFindFocusedRow ? FocusedRow : null, Utils.IsInsertMode(DataMode), false))
								if(!cantFindFocusedRow)
								{
									DoUpdate(FocusedRow, Utils.IsInsertMode(DataMode), false);
									serverValidationPassed = true;
								}
						}
						if(cantFindFocusedRow) // nothing to post
							SetDataMode(DataMode.Browse);
					}
				}
				finally{posting = false;}
			}
		}
		private bool BeforeStartEdit(DataControllerRow row)
		{
			// Listeners may veto first; then BeforeStartEditCommand can cancel.
			if(ListenersBeforeStartEdit(row))
			{
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(StartEditRowCommandName, row, false);
				OnBeforeStartEditCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		private void DoStartEdit()
		{
			// StartEditCommand fires before listeners enter edit mode and the mode switches to
			// Edit.
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(StartEditRowCommandName, FocusedRow, false, false);
			OnStartEditCommand(e);
			ListenersDoStartEdit();
			SetDataMode(DataMode.Edit);
			if(e.RebindingNeeded) Bound = false;
		}
		public void StartEdit(DataControllerRow row)
		{
			// Ignored when the controller is read-only or editing is disallowed. Otherwise it
			// requires a key column and a finished previous edit, and focuses the row before
			// editing starts.
			if(!ReadOnly && AllowEdit)
			{
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode() && row != null)
					if(BeforeStartEdit(row))
					{
						FocusedRow = row;
						DoStartEdit();

					}
			}
		}
		public void StartEdit()
		{
			StartEdit(FocusedRow);
		}
		private bool BeforeNewRow(DataControllerRow beforeRow, bool append)
		{
			if(ListenersBeforeNewRow(beforeRow, append))
			{
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(!append? InsertRowCommandName : AppendRowCommandName,
					beforeRow, false);
				OnBeforeNewRowCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		private DataControllerRow DoNewRowInternal(DataControllerRow beforeRow, bool append)
		{
			// Inserts the empty row; in insert modes, as during binding, it also becomes focused.
			// Listeners hear about it only outside binding.
			DataControllerRow result = InsertRowInternal(append);
			if(Utils.IsInsertMode(DataMode))
				FocusedRowInternal = result;
			if(!inDataBinding) ListenersDoNewRowInternal(beforeRow, result, append);
			return result;
		}
		private void DoNewRow(bool append)
		{
			// NewRowCommand fires after the row exists, then listeners react, and the mode becomes
			// Append or Insert.
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(!append? InsertRowCommandName : AppendRowCommandName,
				FocusedRow, false, false);
			OnNewRowCommand(e);
			ListenersDoNewRow(append);
			SetDataMode(append ? DataMode.Append : DataMode.Insert);
			if(e.RebindingNeeded) Bound = false;
		}
		public void NewRow(DataControllerRow beforeRow, bool append)
		{
			// Checks the Allow flag that matches append or insert. The new row is inserted and
			// focused before DoNewRow switches the mode, so FocusedRow in the NewRowCommand event
			// is already the new row.
			if(!ReadOnly && (append ? AllowAppend : AllowInsert))
			{
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode())
				{
					if(beforeRow == null) beforeRow = FocusedRow;
					if(BeforeNewRow(beforeRow, append))
					{
						FocusedRow = DoNewRowInternal(beforeRow, append);
						DoNewRow(append);
					}
				}
			}
		}
		public void NewRow(bool append)
		{
			NewRow(null, append);
		}
		private bool BeforeDeleteRow(DataControllerRow row, bool batchUpdate)
		{
			// Outside a batch, listeners may veto first; then BeforeDeleteCommand can cancel.
			return ((batchUpdate || ListenersBeforeDeleteRow(row)) && BeforeDeleteInternal(row, batchUpdate));
		}
		private void RemoveRowInternal(DataControllerRow row, bool batchUpdate)
		{
			// Outside a batch, listeners drop the row and focus moves to the next displayed row,
			// or the previous one when it was last.
			if(!batchUpdate)
			{
				ListenersRemoveRowInternal(row);
				if(FocusedRow == row)
				{
					DataControllerRow newFocus = GetNextRow();
					if(newFocus == null) newFocus = GetPrevRow();
					FocusedRow = newFocus;
				}
			}
			// The source index is taken before the row leaves the list; removing the same position
			// from an IList source assumes rows still mirror the source order.
			int rowIndex = GetRowOriginalIndex(row);
			RemoveRowFromList(row);
			if(AutoDataSourceChanging && resolvedDataSource is IList && row.DataSourceItem != null)
				(resolvedDataSource as IList).RemoveAt(rowIndex);
		}
		private bool DoDeleteRow(DataControllerRow row, bool batchUpdate)
		{
			return DoDeleteInternal(row, batchUpdate);
		}
		private void CompleteDelete(DataControllerRow row, bool batchUpdate, bool rebindingNeeded)
		{
			// Batch deletes skip listener and navigator notification; single deletes notify both
			// and may clear Bound.
			if(!batchUpdate)
			{
				ListenersDoDeleteRow(row);
				if(rebindingNeeded) Bound = false;
			}
		}
		public void DeleteRow(DataControllerRow row)
		{
			// Requires AllowDelete, a row, a key column and a finished edit. When the focused row
			// could not be restored and that row is the target, the event gets null and nothing is
			// deleted.
			if(AllowDelete && row != null)
			{
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode())
				{
					if(BeforeDeleteRow(!cantFindFocusedRow || (row != FocusedRow) ? row : null, false) &&
						!cantFindFocusedRow)
					{// do not delete cached row
						RemoveRowInternal(row, false);
						DoDeleteRow(row, false);
					}
				}
			}
		}
		public void DeleteRow()
		{
			DeleteRow(FocusedRow);
		}
		public void Refresh()
		{
			// Binds and applies posted changes only if that hasn't happened yet; it doesn't force
			// a reload of a bound controller.
			CheckDataBound();
		}
		#region Search
		private DataControllerRow GetNextSearchRow(DataControllerRow currentRow, DataControllerRow startRow,
			bool searchForward, bool cycle)
		{
			// Steps through display positions stored by PrepareRowIndexes. Forward with Count 5,
			// SearchingIndex 4 wraps to position 0 only when cycle is set. Reaching startRow again
			// ends the search with null.
			int searchIncrement = searchForward ? 1 : -1;
			int testIndex = searchForward ? Count - 1 : 0;
			int resetIndex = searchForward ? 0 : Count - 1;
			DataControllerRow nextRow = null;
			if(currentRow != null)
			{
				if(currentRow.SearchingIndex * searchIncrement < testIndex)
					nextRow = this[currentRow.SearchingIndex + searchIncrement];
				else if(cycle)
					nextRow = this[resetIndex];
			}
			return nextRow != startRow? nextRow: null;
		}
		private bool CompareStrings(string str1, string str2, PartialSearchMode partialSearch, bool ignoreCase)
		{
			// Partial modes compare upper-cased strings when ignoring case and match either a
			// prefix or any substring. Otherwise a full culture-aware comparison is used, so "ab"
			// matches "Ab" only when ignoreCase is true.
			if(partialSearch != PartialSearchMode.Off && str1 != null && str2 != null) // partial compare
			{
				if(ignoreCase)
					str1 = str1.ToUpper(GetCurrentCulture()); // ignore case
				if(ignoreCase)
					str2 = str2.ToUpper(GetCurrentCulture()); // ignore case
				if(partialSearch == PartialSearchMode.Start)
					return str1.StartsWith(str2);
				else
					return str1.IndexOf(str2) > -1;
			}
			else
				return (string.Compare(str1, str2, ignoreCase, GetCurrentCulture()) == 0);
		}
		private bool CheckSearchRowValue(object val1, object val2, bool convertToString, PartialSearchMode partialSearch,
			bool ignoreCase, string formatString)
		{ 
			// Two strings compare as text. With convertToString, the stored value is formatted
			// with formatString first, so a stored 42 can match "42". Otherwise plain equality is
			// used.
			if(val1 is string && val2 is string)
				return CompareStrings(val1 as string, (string)val2, partialSearch, ignoreCase);
			else if(convertToString) // can be string and int, for example, for editor changing format
				return CompareStrings(Utils.FormatDataValue(val1, formatString, false, GetCurrentCulture()), (string)val2,
					partialSearch, ignoreCase);
			else
				return object.Equals(val1, val2); // Compare method isn't used to avoid convert to int
		}
		private void PrepareRowIndexes()
		{
			// Records each row's display position so GetNextSearchRow can step in display order.
			for(int i = 0; i < Count; i++)
				this[i].SearchingIndex = i;
		}
		public DataControllerRow SearchRow(DataControllerColumn column, object val, DataControllerRow startRow, bool convertToString,
			PartialSearchMode partialSearch, bool ignoreCase, bool searchForward, bool findNext, bool cycle)
		{
			return SearchRow(column, val, startRow, convertToString, partialSearch, ignoreCase, searchForward, findNext, cycle, "");
		}
		public DataControllerRow SearchRow(DataControllerColumn column, object val, DataControllerRow startRow, bool convertToString,
			PartialSearchMode partialSearch, bool ignoreCase, bool searchForward, bool findNext, bool cycle, string formatString)
		{
			// convertToString requires a string value, and anything else throws HttpException.
			// Without a start row the search starts at the first displayed row; findNext begins
			// one step after it.
			if(convertToString && !(val is string))
				throw new HttpException("A string value should be passed to the SearchRow method if the convertToString parameter is set to True.");
			CheckDataBound();
			if(rows.Count > 0 && column != null)
			{
				PrepareRowIndexes();
				if(startRow == null && rows != null && rows.Count > 0) startRow = this[0];
				if(startRow != null)
				{
					DataControllerRow searchRow = startRow;
					if(findNext) searchRow = GetNextSearchRow(searchRow, startRow, searchForward, cycle);
					int index = column.Index;
					IDataControllerRowComparer rowComparer = FindRowComparer();
					// The loop ends when GetNextSearchRow runs off the end without cycling, or
					// wraps back to the start row.
					for(; searchRow != null; 
						searchRow = GetNextSearchRow(searchRow, startRow, searchForward, cycle))
					{
						object compareValue;
						if(rowComparer != null) compareValue = rowComparer.GetCompareValue(searchRow[index], column.DataField);
						else compareValue = searchRow[index];
						if(CheckSearchRowValue(compareValue, val, convertToString, partialSearch, ignoreCase, formatString))
							return searchRow;
					}
				}
			}
			return null;
		}
		#endregion Search
		private bool ContainsAutoInc()
		{
			// True when the key auto-increments or any column does; DoUpdateInternal then requests
			// rebinding after inserts.
			if(AutoIncrementKeyField) return true;
			for(int i = 0; i < columns.Count; i++)
				if(columns[i].AutoIncrement)
					return true;
			return false;
		}
		// State Save Restore
		protected override void LoadViewState(object savedState)
		{
			// Reads the slots in the order SaveViewState writes them: base, client events,
			// client-side options, search options and columns. Missing or null slots are skipped.
			object[] state = savedState as object[];
			if(state != null)
			{
				object baseState = state.Length > 0 && state[0] != null ? state[0] : null;
				base.LoadViewState(baseState);
				if(state.Length > 1 && state[1] != null)
					((IStateManager)ClientSideEvents).LoadViewState(state[1]);
				if(state.Length > 2 && state[2] != null)
					((IStateManager)ClientSideModeOptions).LoadViewState(state[2]);
				if(state.Length > 3 && state[3] != null)
					((IStateManager)SearchOptions).LoadViewState(state[3]);
				if(state.Length > 4 && state[4] != null)
					((IStateManager)Columns).LoadViewState(state[4]);
			}
			// Posted state is read as soon as view state is restored, so focus and mode are known
			// before any data access.
			SynchronizeState();
		}
		protected override object SaveViewState()
		{
			// Five slots, matching the order LoadViewState expects.
			object[] state = new object[5];
			state[0] = base.SaveViewState();
			state[1] = ((IStateManager)ClientSideEvents).SaveViewState();
			state[2] = ((IStateManager)ClientSideModeOptions).SaveViewState();
			state[3] = ((IStateManager)SearchOptions).SaveViewState();
			state[4] = ((IStateManager)Columns).SaveViewState();
			return state;
		}
		protected override void TrackViewState()
		{
			// Starts tracking on every sub-object too, so changes made after this point are saved.
			base.TrackViewState();
			((IStateManager)ClientSideEvents).TrackViewState();
			((IStateManager)ClientSideModeOptions).TrackViewState();
			((IStateManager)SearchOptions).TrackViewState();
			((IStateManager)Columns).TrackViewState();
		}
		// IClinetSideEventsOwner
		string IClientSideEventsOwner.GetUniqueId()
		{
			return RenderID;
		}
		// IOptionsOwner
		void IOptionsOwner.OptionsChanged(Options options, string optionName)
		{
		}

		#region IGetDataController Members

		ASPxDataController IGetDataController.GetDataController()
		{
			return this;
		}

		string IGetDataController.GetDataControllerName()
		{
			return RenderID;
		}
		void IGetDataController.AddListener(IDataControllerListener listener)
		{
			// Duplicates and nulls are ignored. A listener added after a rebind was signalled is
			// told to rebind immediately.
			if(listener != null && listeners.IndexOf(listener) == -1)
			{
				listeners.Add(listener);
				if(listenersRebindingNeeded)
					listener.RebindingNeeded();
			}
		}

		void IGetDataController.RemoveListener(IDataControllerListener listener)
		{
			if(listener != null && listeners.IndexOf(listener) != -1)
				listeners.Remove(listener);
		}

		#endregion
		// IEnumerator implementation
		IEnumerator IEnumerable.GetEnumerator()
		{
			// The controller is its own enumerator, so starting a new enumeration resets any
			// enumeration already in progress on it.
			enumeratorIndex = -1;
			return this;
		}
		object IEnumerator.Current
		{
			get
			{
				if(enumeratorIndex < 0)
					throw new InvalidOperationException("Enumeration has not started. Call MoveNext.");
				if(enumeratorIndex >= Count)
					throw new InvalidOperationException("Enumeration already finished.");
				return this[enumeratorIndex];
			}
		}
		bool IEnumerator.MoveNext() 
		{
			// The index stops at Count, so repeated calls after the end stay false; Current throws
			// before MoveNext and after the end.
			if(enumeratorIndex < Count)
				enumeratorIndex++;
			return enumeratorIndex < Count; 
		}
		void IEnumerator.Reset() 
		{ 
			enumeratorIndex = -1; 
		}
		#region INavigatable Members

		void INavigatable.AddNavigator(INavigator navigator)
		{
			if(navigator != null && navigators.IndexOf(navigator) == -1)
				navigators.Add(navigator);
		}

		void INavigatable.RemoveNavigator(INavigator navigator)
		{
			if(navigator != null && navigators.IndexOf(navigator) != -1)
				navigators.Remove(navigator);
		}

		bool INavigatable.PostBackOnEnteringEditMode
		{
			get
			{
				return ClientSideModeOptions.PostBackOnEnteringEditMode;
			}
		}

		bool INavigatable.PostBackOnPostingDataChanges
		{
			get
			{
				return ClientSideModeOptions.PostBackOnPostingDataChanges;
			}
		}

		int INavigatable.RecordCount
		{
			get
			{
				// The record count binds first; both visible-index properties report focusedIndex,
				// because a single record is shown at a time to navigators.
				CheckDataBound();
				return rows.Count;
			}
		}

		int INavigatable.FirstVisibleIndex
		{
			get
			{
				CheckDataBound();
				return focusedIndex;
			}
		}

		int INavigatable.LastVisibleIndex
		{
			get
			{
				CheckDataBound();
				return focusedIndex;
			}
		}

		string INavigatable.GetName()
		{
			return RenderID;
		}

		void INavigatable.SearchRow(int columnIndex, string searchString)
		{
			// A BeforeSearch handler can cancel. The new string continues the previous search when
			// KeepSearching is on, the column is the same and it extends the posted string: "ab"
			// followed by "abc" continues from the focused row, skipping past it.
			DataControllerColumn column = columns[columnIndex];
			BeforeSearchEventArgs e = new BeforeSearchEventArgs(column, searchString);
			OnBeforeSearch(e);
			if(!e.Cancel)
			{
				CheckDataBound();
				searchColumnIndex = columnIndex;
				this.searchString = searchString;
				bool keepSearching = SearchOptions.KeepSearching && restoredSearchString != null &&
					restoredSearchColumnIndex == searchColumnIndex && searchString.StartsWith(restoredSearchString);
				// StartFromFirst without continuation starts at the first row in source order;
				// otherwise the search starts from the focused row. AfterSearch fires even when
				// nothing was found, and focus moves only on a match.
				DataControllerRow startRow = SearchOptions.StartFromFirst && !keepSearching ? (rows != null && rows.Count > 0 ? rows[0] : null) :
					FocusedRow;
				DataControllerRow foundRow = SearchRow(column, searchString, startRow,
					true, SearchOptions.PartialSearch, SearchOptions.IgnoreCase, SearchOptions.SearchForward,
					keepSearching, SearchOptions.CycleSearching);
				AfterSearchEventArgs e1 = new AfterSearchEventArgs(column, searchString, foundRow);
				OnAfterSearch(e1);
				if(foundRow != null)
					FocusedRow = foundRow;
			}
		}

		bool INavigatable.CanIncrementalSearch()
		{
			// Incremental search runs only in client processing mode.
			return SearchOptions.IncrementalSearch && IsClientSideMode();
		}

		int[] INavigatable.GetSearchColumnIndexes()
		{
			CheckDataBound();
			// Every column is searchable, and its index is its position in Columns.
			int[] result = new int[columns.Count];
			for(int i = 0; i < columns.Count; i++)
				result[i] = i;
			return result;
		}

		string[] INavigatable.GetSearchColumnCaptions()
		{
			CheckDataBound();
			string[] result = new string[columns.Count];
			for(int i = 0; i < columns.Count; i++)
				result[i] = columns[i].Caption != "" ? columns[i].Caption : columns[i].DataField;
			return result;
		}

		int INavigatable.GetCurrentSearchColumnIndex()
		{
			return SearchColumnIndex;
		}

		string INavigatable.GetCurrentSearchString()
		{
			return SearchString;
		}

		#endregion
		#region ICustomTypeDescriptor Members
		System.ComponentModel.AttributeCollection System.ComponentModel.ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		TypeConverter	System.ComponentModel.ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this,true);
		}

		EventDescriptor	System.ComponentModel.ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor	System.ComponentModel.ICustomTypeDescriptor.GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(this, true);
		}

		object	System.ComponentModel.ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		PropertyDescriptorCollection	System.ComponentModel.ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			// Wraps the standard descriptors in DataControllerPropertyDescriptorCollection,
			// passing isColumnsSerialize along with them.
			return new DataControllerPropertyDescriptorCollection(TypeDescriptor.GetProperties(this, true), isColumnsSerialize);
		}

		string	System.ComponentModel.ICustomTypeDescriptor.GetClassName()
		{
			return GetType().Name;
		}

		string	System.ComponentModel.ICustomTypeDescriptor.GetComponentName()
		{
			return GetType().Name;
		}

		EventDescriptorCollection	System.ComponentModel.ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection	System.ComponentModel.ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection	System.ComponentModel.ICustomTypeDescriptor.GetProperties()
		{
			return new DataControllerPropertyDescriptorCollection(TypeDescriptor.GetProperties(this, true), isColumnsSerialize);
		}

		object	System.ComponentModel.ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion
		#region Callback
		protected override bool IsCallBacksEnabled()
		{
			// An owner that handles callbacks decides; otherwise this controller's own
			// EnableCallBacks setting applies.
			if(Owner is ICallBackListener) return (Owner as ICallBackListener).CallBacksEnabled;
			return EnableCallBacks;
		}

		protected override void AddCallBackListeners(ArrayList listeners)
		{
			// Every listener that implements ICallBackListener is registered for callbacks through
			// this controller.
			for(int i = 0; i < this.listeners.Count; i++)
				AddCallBackListener(listeners, this.listeners[i] as ICallBackListener);
		}
		#endregion Callback
		#region Script callback support
		protected override void AddCreateClientScript(HashAttributeCollection scripts)
		{
			// Server mode adds no client object. Otherwise the script is added only if no script
			// is registered under this RenderID yet, so repeated calls don't duplicate it.
			if(!IsServerMode())
			{
				base.AddCreateClientScript(scripts);
				if(scripts[RenderID] == null)
				{
					string scriptText = GetCreateClientObjectScript(ScriptID);
					scripts.Add(RenderID, scriptText);
				}
			}
		}
		#endregion
	}
}
