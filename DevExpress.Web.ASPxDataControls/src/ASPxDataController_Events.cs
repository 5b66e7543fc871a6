/*
 * Declares the controller's events and the methods that raise them. Each event keeps its handlers
 * in the control's Events list under its own static key object. The add and remove accessors and
 * the On method of an event all use that key, so the three must agree. The virtual On methods call
 * the combined handler only when one is attached; the main controller code calls them at fixed
 * points of binding, focusing, searching and each row command, then reads back Cancel and the
 * other fields that handlers set in the args.
 */
namespace DevExpress.Web.ASPxDataControls {
	#region using
	using System;	
	using System.ComponentModel;
	#endregion using
	#region ASPxDataController
	partial class ASPxDataController {
		#region Fields
		/// <summary>
		/// Only the identity of each key object matters, since it selects one event's handler list
		/// in Events.
		/// </summary>
		static readonly object EventDataBinding = new object();
		static readonly object EventFetchingRows = new object();
		static readonly object EventDataBound = new object();
		static readonly object EventBeforeNewRowCommand = new object();
		static readonly object EventNewRowCommand = new object();
		static readonly object EventBeforeStartEditCommand = new object();
		static readonly object EventStartEditCommand = new object();
		static readonly object EventBeforeUpdateCommand = new object();
		static readonly object EventUpdateCommand = new object();
		static readonly object EventBeforeCancelCommand = new object();
		static readonly object EventCancelCommand = new object();
		static readonly object EventBeforeDeleteCommand = new object();
		static readonly object EventDeleteCommand = new object();
		static readonly object EventInitializeNewDataSourceItem = new object();
		static readonly object EventGetNewKeyValue = new object();
		static readonly object EventValidateValue = new object();
		static readonly object EventFocusedChanging = new object();
		static readonly object EventAfterSearch = new object();
		static readonly object EventStartBatchUpdate = new object();
		static readonly object EventCompleteBatchUpdate = new object();
		/// <summary>
		/// Command names placed in the event args of row commands, so a handler can tell insert
		/// from append, a posted new row from a posted edit, and a cancelled insert from a
		/// cancelled edit.
		/// </summary>
		public static readonly String InsertRowCommandName = "InsertRow";
		public static readonly String AppendRowCommandName = "AppendRow";
		public static readonly String StartEditRowCommandName = "StartEditRow";
		public static readonly String PostNewRowCommandName = "PostNewRow";
		public static readonly String PostEditRowCommandName = "PostEditRow";
		public static readonly String CancelNewRowCommandName = "CancelNewRow";
		public static readonly String CancelEditRowCommandName = "CancelEditRow";
		public static readonly String DeleteRowCommandName = "DeleteRow";
		/// <summary>
		/// Client class names used in the generated startup script; GetClientScriptObjectClass and
		/// GetColumnClientScriptObjectClass return them and can be overridden.
		/// </summary>
		internal static readonly String DataControllerClientScriptObjectClass = "ASPxClientDataController";
		internal static readonly String DataControllerColumnClientScriptObjectClass = "ASPxClientDataControllerColumn";
		#endregion
		#region Methods
		/// <summary>
		/// Raised by ResolveDataSource before the source is resolved, so handlers can still supply
		/// DataSource.
		/// </summary>
		protected virtual void OnFetchingRows(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventFetchingRows];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised after columns and rows are rebuilt and listeners have been told to rebind.
		/// </summary>
		protected virtual void OnDataBound(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventDataBound];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// A handler that sets Cancel stops the insert or append; all listeners have already agreed
		/// by this point.
		/// </summary>
		protected virtual void OnBeforeNewRowCommand(BeforeDataControllerCommandEventArgs e) {
			BeforeDataControllerCommandEventHandler handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeNewRowCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised after the new row is added and focused and before the mode becomes Insert or
		/// Append; a RebindingNeeded set by the handler then clears Bound.
		/// </summary>
		protected virtual void OnNewRowCommand(DataControllerCommandEventArgs e) {
			DataControllerCommandEventHandler handler = (DataControllerCommandEventHandler)Events[EventNewRowCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// A handler that sets Cancel keeps the controller in Browse; all listeners have already
		/// agreed by this point.
		/// </summary>
		protected virtual void OnBeforeStartEditCommand(BeforeDataControllerCommandEventArgs e) {
			BeforeDataControllerCommandEventHandler handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeStartEditCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised before listeners start editing and the mode becomes Edit; a RebindingNeeded set
		/// by the handler clears Bound.
		/// </summary>
		protected virtual void OnStartEditCommand(DataControllerCommandEventArgs e) {
			DataControllerCommandEventHandler handler = (DataControllerCommandEventHandler)Events[EventStartEditCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Also raised once for each batched client insert or edit, with the batch flag set.
		/// </summary>
		protected virtual void OnBeforeUpdateCommand(BeforeDataControllerCommandEventArgs e) {
			BeforeDataControllerCommandEventHandler handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeUpdateCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Handlers save the change here; their Cancel and RebindingNeeded decide what
		/// CompleteUpdate does.
		/// </summary>
		protected virtual void OnUpdateCommand(DataControllerCommandEventArgs e) {
			DataControllerCommandEventHandler handler = (DataControllerCommandEventHandler)Events[EventUpdateCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// The row is null when the focused row could not be restored; a handler that sets Cancel
		/// keeps the current mode.
		/// </summary>
		protected virtual void OnBeforeCancelCommand(BeforeDataControllerCommandEventArgs e) {
			BeforeDataControllerCommandEventHandler handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeCancelCommand];
			if(handler != null)
				handler(this, e);
		}
		protected virtual void OnCancelCommand(DataControllerCommandEventArgs e) {
			DataControllerCommandEventHandler handler = (DataControllerCommandEventHandler)Events[EventCancelCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Also raised for each batched client delete; a handler that sets Cancel keeps the row.
		/// </summary>
		protected virtual void OnBeforeDeleteCommand(BeforeDataControllerCommandEventArgs e) {
			BeforeDataControllerCommandEventHandler handler = (BeforeDataControllerCommandEventHandler)Events[EventBeforeDeleteCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised after the row has left the list and, with automatic source changing, the source.
		/// </summary>
		protected virtual void OnDeleteCommand(DataControllerCommandEventArgs e) {
			DataControllerCommandEventHandler handler = (DataControllerCommandEventHandler)Events[EventDeleteCommand];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised while an insert is posted; a handler can supply or replace the new source item.
		/// </summary>
		protected virtual void OnInitializeNewDataSourceItem(InitializeNewDataSourceItemEventArgs e) {
			InitializeNewDataSourceItemEventHandler handler = (InitializeNewDataSourceItemEventHandler)Events[EventInitializeNewDataSourceItem];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Lets a handler set the key of an interactively inserted row; the key starts as the key
		/// column's value.
		/// </summary>
		protected virtual void OnGetNewKeyValue(GetNewKeyValueEventArgs e) {
			GetNewKeyValueEventHandler handler = (GetNewKeyValueEventHandler)Events[EventGetNewKeyValue];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Raised once for each changed writable column; the handler's Value replaces the row
		/// value.
		/// </summary>
		protected virtual void OnValidateValue(ValidateDataControllerValueEventArgs e) {
			ValidateDataControllerValueEventHandler handler = (ValidateDataControllerValueEventHandler)Events[EventValidateValue];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// A handler that sets Cancel keeps the current focus.
		/// </summary>
		protected virtual void OnFocusedChanging(DataControllerRowEventArgs e) {
			DataControllerRowEventHandler handler = (DataControllerRowEventHandler)Events[EventFocusedChanging];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// Carries the column, the search text and the found row, which is null when nothing
		/// matched.
		/// </summary>
		protected virtual void OnAfterSearch(AfterSearchEventArgs e) {
			AfterSearchEventHandler handler = (AfterSearchEventHandler)Events[EventAfterSearch];
			if(handler != null)
				handler(this, e);
		}
		/// <summary>
		/// StartBatchUpdate and CompleteBatchUpdate bracket the application of batched client
		/// changes in SynchronizeDataState.
		/// </summary>
		protected virtual void OnStartBatchUpdate(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventStartBatchUpdate];
			if(handler != null)
				handler(this, e);
		}
		protected virtual void OnCompleteBatchUpdate(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventCompleteBatchUpdate];
			if(handler != null)
				handler(this, e);
		}
		#endregion
		#region Events
		[Description("Occurs when the data controller needs to bind to its data source.")]
		public event EventHandler FetchingRows {
			// Each accessor pair stores handlers under the same key its On method reads.
			add { Events.AddHandler(EventFetchingRows, value); }
			remove { Events.RemoveHandler(EventFetchingRows, value); }
		}
		[Description("Occurs after the data controller has been bound to its data source.")]
		public event EventHandler DataBound {
			add { Events.AddHandler(EventDataBound, value); }
			remove { Events.RemoveHandler(EventDataBound, value); }
		}
		[Description("Fires before a row is inserted into the data controller.")]
		public event BeforeDataControllerCommandEventHandler BeforeNewRowCommand {
			add { Events.AddHandler(EventBeforeNewRowCommand, value); }
			remove { Events.RemoveHandler(EventBeforeNewRowCommand, value); }
		}
		[Description("Fires after the data controller switches to DataMode.Insert or DataMode.Append data mode.")]
		public event DataControllerCommandEventHandler NewRowCommand {
			add { Events.AddHandler(EventNewRowCommand, value); }
			remove { Events.RemoveHandler(EventNewRowCommand, value); }
		}
		[Description("Fires before row editing starts.")]
		public event BeforeDataControllerCommandEventHandler BeforeStartEditCommand {
			add { Events.AddHandler(EventBeforeStartEditCommand, value); }
			remove { Events.RemoveHandler(EventBeforeStartEditCommand, value); }
		}
		[Description("Fires after row editing starts.")]
		public event DataControllerCommandEventHandler StartEditCommand {
			add { Events.AddHandler(EventStartEditCommand, value); }
			remove { Events.RemoveHandler(EventStartEditCommand, value); }
		}
		[Description("Fires before changes are posted to the data source. ")]
		public event BeforeDataControllerCommandEventHandler BeforeUpdateCommand {
			add { Events.AddHandler(EventBeforeUpdateCommand, value); }
			remove { Events.RemoveHandler(EventBeforeUpdateCommand, value); }
		}
		[Description("Fires when data changes need to be saved. ")]
		public event DataControllerCommandEventHandler UpdateCommand {
			add { Events.AddHandler(EventUpdateCommand, value); }
			remove { Events.RemoveHandler(EventUpdateCommand, value); }
		}
		[Description("Fires before unposted changes are canceled. ")]
		public event BeforeDataControllerCommandEventHandler BeforeCancelCommand {
			add { Events.AddHandler(EventBeforeCancelCommand, value); }
			remove { Events.RemoveHandler(EventBeforeCancelCommand, value); }
		}
		[Description("Fires after unsaved changes have been canceled. ")]
		public event DataControllerCommandEventHandler CancelCommand {
			add { Events.AddHandler(EventCancelCommand, value); }
			remove { Events.RemoveHandler(EventCancelCommand, value); }
		}
		[Description("Fires before a row is deleted.")]
		public event BeforeDataControllerCommandEventHandler BeforeDeleteCommand {
			add { Events.AddHandler(EventBeforeDeleteCommand, value); }
			remove { Events.RemoveHandler(EventBeforeDeleteCommand, value); }
		}
		[Description("Fires when a row needs to be deleted. ")]
		public event DataControllerCommandEventHandler DeleteCommand {
			add { Events.AddHandler(EventDeleteCommand, value); }
			remove { Events.RemoveHandler(EventDeleteCommand, value); }
		}
		[Description("Fires when a new record is posted to the data source if the automatic data source updating facility is enabled.")]
		public event InitializeNewDataSourceItemEventHandler InitializeNewDataSourceItem {
			add { Events.AddHandler(EventInitializeNewDataSourceItem, value); }
			remove { Events.RemoveHandler(EventInitializeNewDataSourceItem, value); }
		}
		[Description("Fires after a newly inserted row has been posted to the data source. ")]
		public event GetNewKeyValueEventHandler GetNewKeyValue {
			add { Events.AddHandler(EventGetNewKeyValue, value); }
			remove { Events.RemoveHandler(EventGetNewKeyValue, value); }
		}
		[Description("Fires before the processed cell's value is sent to the edited data controller row. ")]
		public event ValidateDataControllerValueEventHandler ValidateValue {
			add { Events.AddHandler(EventValidateValue, value); }
			remove { Events.RemoveHandler(EventValidateValue, value); }
		}
		[Description("Fires before the data controller's ASPxDataController.FocusedRow property is changed.")]
		public event DataControllerRowEventHandler FocusedChanging {
			add { Events.AddHandler(EventFocusedChanging, value); }
			remove { Events.RemoveHandler(EventFocusedChanging, value); }
		}
		[Description("Fires after the search has completed.")]
		public event AfterSearchEventHandler AfterSearch {
			add { Events.AddHandler(EventAfterSearch, value); }
			remove { Events.RemoveHandler(EventAfterSearch, value); }
		}
		[Description("Occurs prior to the batch updates processing starts.")]
		public event EventHandler StartBatchUpdate {
			add { Events.AddHandler(EventStartBatchUpdate, value); }
			remove { Events.RemoveHandler(EventStartBatchUpdate, value); }
		}
		[Description("Occurs after the batch updates processing completes.")]
		public event EventHandler CompleteBatchUpdate {
			add { Events.AddHandler(EventCompleteBatchUpdate, value); }
			remove { Events.RemoveHandler(EventCompleteBatchUpdate, value); }
		}			
		#endregion
	}
	#endregion ASPxDataController
}
