/*
 * Declares the controller's public settings and state accessors. Most settings are kept through
 * the base class's typed property helpers under a string key with a default value, and a few
 * setters also notify listeners or navigators. The three option objects are created on first
 * access and start view-state tracking at once when the control is already tracking, so their
 * later changes get into SaveViewState. The accessors for runtime state bind or synchronize on
 * demand: FocusedRow and the row indexer call CheckDataBound, and DataMode calls SynchronizeState,
 * so reading them can start binding.
 */
namespace DevExpress.Web.ASPxDataControls {
	#region using
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	using System.Web.UI;
	#endregion using
	#region ASPxDataController
	partial class ASPxDataController {
		#region Fields
		/// <summary>
		/// Default confirmation text; the property stores nothing while its value equals this text,
		/// and the script emits a message only when it differs.
		/// </summary>
		private const String confirmUnsavedChangesMessage = "The page contains unsaved data changes.";
		#endregion Fields
		#region Props

		/// <summary>
		/// Setting a different source checks its type and marks the controller unbound; binding
		/// itself waits until rows are needed.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Bindable(true)]
		[Category("Data")]
		[Description("Gets or sets the data source for the data controller component.")]
		public object DataSource {
			get { return dataSource; }
			set { SetDataSourceObject(value); }
		}
		/// <summary>
		/// Every assignment resets binding, even one of the same value.
		/// </summary>
		[DefaultValue("")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Category("Data")]
		[Description("Gets or sets the data member in a multimember data source to bind to the data controller. ")]
		public string DataMember {
			get { return dataMember; }
			set { SetDataMember(value); }
		}
		/// <summary>
		/// Stored without checks; the name is resolved at binding, and an unknown name throws then.
		/// </summary>
		[DefaultValue("")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Category("Data")]
		[Description("Gets or sets the name of the key field within the associated data source.")]
		public string DataKeyField {
			get { return keyFieldName; }
			set { keyFieldName = value; }
		}
		/// <summary>
		/// Kept under AutoGenCol. Assignments go through SetAutoGenerateColumns, which at run time
		/// only accepts switching it off.
		/// </summary>
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value which specifies whether columns are automatically created within the data controller for each data source field."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AutoGenerateColumns
		{
			get { return GetBooleanProperty("AutoGenCol", true); }
			set { SetAutoGenerateColumns(value); }
		}
		/// <summary>
		/// Created on first use, and tracking starts at once when view state is already tracked, so
		/// later changes are saved.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Description("Gets an object listing client-side events specific to the data controller.")]
		public DataControllerClientSideEvents ClientSideEvents {
			get {
				if(clientSideEvents == null) {
					clientSideEvents = new DataControllerClientSideEvents(this);
					if(IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		/// <summary>
		/// Changing the text notifies navigators; the script sends it only when it is not Ok.
		/// </summary>
		[DefaultValue("Ok")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Bindable(true)]
		[Description("Gets or sets the text to be displayed within the BarStatusSectionType.Status status section of the data navigator control bound to the data controller.")]
		public string StatusText {
			get { return GetStringProperty("StatusText", "Ok"); }
			set {
				SetStringProperty("StatusText", "Ok", value);
				StatusTextChanged();
			}
		}
		/// <summary>
		/// Changing it notifies listeners and navigators.
		/// </summary>
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Bindable(true)]
		[Description("Gets or sets a value specifying whether the data controller is represented in the client-side object model.")]
		public bool ClientSideMode {
			get { return GetBooleanProperty("ClientSideMode", true); }
			set { 
				SetBooleanProperty("ClientSideMode", true, value);
				ClientSideModeChanged();
			}
		}
		[Category("Behavior")]
		[Description("Gets or sets a value that specifies whether callback or postback technology is used to manage round trips to the server.")]
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool EnableCallBacks
		{
			get { return GetBooleanProperty("EnableCallBacks", false); }
			set { SetBooleanProperty("EnableCallBacks", false, value); }
		}
		/// <summary>
		/// A stored Client is reported as Server whenever ClientSideMode is off. Setting this
		/// property also sets ClientSideMode, to true only for Client.
		/// </summary>
		[Bindable(true), Category("Behavior"),
		DefaultValue(ProcessingMode.Client),
		Description("Gets or sets a value that specifies the processing mode (client, server or intermediate) of the data controller."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public ProcessingMode ProcessingMode
		{
			get { ProcessingMode mode = (ProcessingMode)GetEnumProperty("ProcessingMode", ProcessingMode.Client); return ClientSideMode || mode != ProcessingMode.Client ? mode : ProcessingMode.Server; }
			set { SetEnumProperty("ProcessingMode", ProcessingMode.Client, value);
				PropertyChanged("ClientSideMode");
				ClientSideMode = value == ProcessingMode.Client;
			}
		}
		[Category("Behavior"),
		DefaultValue(true),
		Description("Gets or sets a value indicating whether the sorting feature is case sensitive."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool CaseSensitiveSorting
		{
			get { return GetBooleanProperty("CaseSensitiveSorting", true); }
			set { SetBooleanProperty("CaseSensitiveSorting", true, value); }
		}
		/// <summary>
		/// True while PostChanges runs; other code can also set it.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Posting
		{
			get { return posting; }
			set { posting = value; }
		}
		/// <summary>
		/// Changing it notifies listeners; StartEdit and NewRow do nothing while it is set.
		/// </summary>
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Bindable(true)]
		[Description("Gets or sets a value indicating whether the data controller is in read-only mode. ")]
		public bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set {
				SetBooleanProperty("ReadOnly", false, value);
				ReadOnlyChanged();
		  }
		}
		/// <summary>
		/// Makes the key column auto-increment, so it counts as read-only and GenerateAutoIncValue
		/// fills it on insert.
		/// </summary>
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether the values in the key field column are incremented automatically for new rows.")]
		public bool AutoIncrementKeyField {
			get { return GetBooleanProperty("AutoIncrementKeyField", false); }
			set { SetBooleanProperty("AutoIncrementKeyField", false, value); }
		}
		/// <summary>
		/// When on, the controller writes posted edits, inserts and deletes to the data source
		/// itself. When off, command handlers must do it, and each update and delete requests
		/// rebinding by default.
		/// </summary>
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether the data controller should automatically update the data in the underlying data source when changes occur.")]
		public bool AutoDataSourceChanging {
			get { return GetBooleanProperty("AutoDataSourceChanging", true); }
			set { SetBooleanProperty("AutoDataSourceChanging", true, value); }
		}
		/// <summary>
		/// AllowInsert, AllowAppend, AllowEdit and AllowDelete gate NewRow, StartEdit and DeleteRow
		/// on the server and are sent to the client script when false.
		/// </summary>
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether the data controller allows new rows to be inserted.")]
		public bool AllowInsert {
			get { return GetBooleanProperty("AllowInsert", true); }
			set { SetBooleanProperty("AllowInsert", true, value); }
		}
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether the data controller allows new rows to be appended.")]
		public bool AllowAppend {
			get { return GetBooleanProperty("AllowAppend", true); }
			set { SetBooleanProperty("AllowAppend", true, value); }
		}
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether the data controller control allows its rows' data to be edited. ")]
		public bool AllowEdit {
			get { return GetBooleanProperty("AllowEdit", true); }
			set { SetBooleanProperty("AllowEdit", true, value); }
		}
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether the data controller allows row to be deleted.")]
		public bool AllowDelete {
			get { return GetBooleanProperty("AllowDelete", true); }
			set { SetBooleanProperty("AllowDelete", true, value); }
		}
		/// <summary>
		/// When set, navigating away from edit mode discards the changes instead of posting them.
		/// </summary>
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value indicating whether the changes made by an end user are canceled if the user does not confirm them manually.")]
		public bool CancelChanges {
			get { return GetBooleanProperty("CancelChanges", false); }
			set { SetBooleanProperty("CancelChanges", false, value); }
		}
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets a value specifying whether modifying the values of external bound controls is initially allowed and if so, this automatically switches the data controller to edit mode.")]
		public bool AutoEdit {
			get { return GetBooleanProperty("AutoEdit", true); }
			set { SetBooleanProperty("AutoEdit", true, value); }
		}
		/// <summary>
		/// Passed to value script generation for every cell.
		/// </summary>
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Category("Behavior")]
		[Description("Gets or sets a value that specifies whether the data controller keeps any values in its records that are HTML as HTML, or instead strips out the HTML markers from it.")]
		public bool EnableHtmlTagsInValues {
			get { return GetBooleanProperty("EnableHtmlTagsInValues", false); }
			set { SetBooleanProperty("EnableHtmlTagsInValues", false, value); }
		}
		[DefaultValue(false)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Category("Behavior")]
		[Description("Gets or sets a value which specifies whether a confirmation dialog should be displayed when an end user tries to close the client browser's window while the data controller contains data changes which haven't yet been posted to the underlying data source.")]
		public bool ConfirmUnsavedChanges {
			get { return GetBooleanProperty("ConfirmUnsavedChanges", false); }
			set { SetBooleanProperty("ConfirmUnsavedChanges", false, value); }
		}
		/// <summary>
		/// Kept in view state only when it differs from the default; assigning the default removes
		/// the stored value.
		/// </summary>
		[DefaultValue(confirmUnsavedChangesMessage)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Category("Behavior")]
		[Description("Gets or sets the customizable text of the confirmation dialog which is displayed when an attempt to close a client browser's window which contains unsaved changes is made.")]
		public string ConfirmUnsavedChangesMessage {
			get {
				object result = ViewState["ConfChMes"];
				return (result != null) ? (string)result : confirmUnsavedChangesMessage;
			}
			set {
				ViewState["ConfChMes"] = (value != confirmUnsavedChangesMessage) ? value : null;
			}
		}
		/// <summary>
		/// Sent to the client script only when false.
		/// </summary>
		[DefaultValue(true)]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[Category("Behavior")]
		[Description("Gets or sets a value that specifies whether the data controller is responsible for posting any changes made to its data to its data source.")]
		public bool SynchronizeDataChanges {
			get { return GetBooleanProperty("SynchronizeDataChanges", true); }
			set { SetBooleanProperty("SynchronizeDataChanges", true, value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that contains a set of flags specifying the data controller's client-side behavior.")]
		public ClientSideModeOptions ClientSideModeOptions {
			get {
			  if(clientSideModeOptions == null) {
					clientSideModeOptions = new ClientSideModeOptions(this);
					if(IsTrackingViewState)
						((IStateManager)clientSideModeOptions).TrackViewState();
				}
				return clientSideModeOptions;
			}
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets a set of options specifying how searches will occur (direction, case sensitivity, etc.).")]
		public SearchOptions SearchOptions {
			get {
				if(searchOptions == null) {
					searchOptions = new SearchOptions(this);
					if(IsTrackingViewState)
						((IStateManager)searchOptions).TrackViewState();
				}
				return searchOptions;
			}
		}
		/// <summary>
		/// Reading binds on demand; setting goes through SetFocusedRow, which raises
		/// FocusedChanging.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataControllerRow FocusedRow {
			get { CheckDataBound(); return FocusedRowInternal; }
			set { SetFocusedRow(value); }
		}
		/// <summary>
		/// Reading first pulls the posted mode from the request, so the first read in a request
		/// already sees the client's mode.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataMode DataMode {
			get {
				SynchronizeState(); 
				return dataMode; 
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ChangesPosted {
			get { return changesPosted; }
			set { changesPosted = value; }
		}
		/// <summary>
		/// Before binding these return the values restored from the previous response; after
		/// binding they return this request's search.
		/// </summary>
		private int SearchColumnIndex {
			get { return bound ? searchColumnIndex : restoredSearchColumnIndex; }
		}
		private string SearchString {
			get { return bound ? searchString : restoredSearchString; }
		}
		#endregion Props
		#region Indexer
		/// <summary>
		/// While sorted, a display position maps to a row through sortedRows; the indexer binds on
		/// demand. Count does not bind and counts the stored rows.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataControllerRow this[int index] {
			get {
				CheckDataBound();
				if(sortedRows.Count > 0) 
					return rows[(int)sortedRows[index]];
				else
					return rows[index];
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Count {
			get {
				return rows.Count;
			}
		}
		#endregion Indexer
		#region FocusedRow
		/// <summary>
		/// Resolves focusedIndex in storage order, and an index out of range reads as no row.
		/// Setting a row that is not in the list gives -1. The setter compares against FocusedRow,
		/// which binds on demand, and raises no events.
		/// </summary>
		private DataControllerRow FocusedRowInternal {
			get { 
				if(focusedIndex >= 0 && focusedIndex < rows.Count)
					return rows[focusedIndex];
				return null;
			}
			set {
				if(FocusedRow != value) {
					if(value != null)
						focusedIndex = rows.IndexOf(value);
					else
						focusedIndex = -1;
				}
			}
		}
		#endregion FocusedRow
		#region Columns & SortedColumns
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataControllerColumnCollection Columns {
			get { return columns; }
		}
		internal DataControllerColumns SortedColumns {
			get { return sortedColumns; }
		}
		#endregion Columns & SortedColumns
		#region ResolvedDataSource
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable ResolvedDataSource {
			get { return resolvedDataSource; }
		}
		#endregion ResolvedDataSource
		#region Owner
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal IDataControllerOwner Owner {
			get { return owner; }
		}
		#endregion Owner
		#region IsBound
		/// <summary>
		/// False without a source or before binding, and at design time also while the dummy sample
		/// table stands in.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsBound {
		  get { return DataSource != null && Bound && (!DesignTime || designTimeDataTable != dummyDataTable); }
		}
		#endregion
		#region CantRestoreFocusedRow
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool CantRestoreFocusedRow {
			get { return cantFindFocusedRow; }
		}
		#endregion
		#region Bound
		/// <summary>
		/// Clearing it announces rebinding to listeners; setting it true does not.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal bool Bound {
			get {
				return bound;
			}
			set {
				if(bound != value) {
					bound = value;
					if(!bound)
						RebindingNeeded();
				}
			}
		}
		#endregion
	}
	#endregion ASPxDataController
}
