/*
 * Defines the event argument types that pass data-controller rows, columns, commands and values to
 * handlers, and the option groups that configure a data navigator, search and client-side
 * behaviour. Most event argument fields are fixed at construction, but a few are writable (Cancel,
 * Handled, Result, KeyValue, Value, NewDataSourceItem, RebindingNeeded) so a handler can pass a
 * decision back to whoever raised the event. The option classes derive from the abstract Options
 * base, which sits on StateManager and stores each flag under a string key through inherited
 * Get/Set helpers. Every property setter, ClearAll and Assign ends by calling OptionChanged, which
 * forwards to an IOptionsOwner when one was supplied.
 */
using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;



namespace DevExpress.Web.ASPxDataControls {
	#region events
	/// <summary>
	/// Carries the command name, the target row and the batch flag, all read-only after
	/// construction. Only Cancel can be written, and it starts false, so a handler must set it
	/// explicitly to stop the command.
	/// </summary>
	public class BeforeDataControllerCommandEventArgs : System.EventArgs {
		private DataControllerRow dataControllerRow;
		private string commandName;
		private bool batchUpdate;
		public DataControllerRow DataControllerRow { get { return dataControllerRow; } }
		public string CommandName { get { return commandName; } }
		public bool BatchUpdate { get { return batchUpdate; } }
		/// <summary>
		/// The backing field is declared after the property and initialised to false. Nothing in
		/// the constructor touches it, so each new instance starts uncancelled.
		/// </summary>
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		private bool cancel = false;
		#region Constructors
		public BeforeDataControllerCommandEventArgs(string commandName, DataControllerRow dataControllerRow, bool batchUpdate) {
			this.dataControllerRow = dataControllerRow;
			this.commandName = commandName;
			this.batchUpdate = batchUpdate;
		}
		#endregion
	}
	/// <summary>
	/// Adds RebindingNeeded on top of the inherited command data and Cancel flag. It starts at the
	/// value the raiser passes in, and a handler may overwrite it in either direction.
	/// </summary>
	public class DataControllerCommandEventArgs : BeforeDataControllerCommandEventArgs {
		private bool rebindingNeeded;
		public bool RebindingNeeded {
			get { return rebindingNeeded; }
			set { rebindingNeeded = value; }
		}
		#region Constructors
		/// <summary>
		/// Passes the shared arguments up to the base constructor, which stores them before the
		/// rebinding flag is set here.
		/// </summary>
		public DataControllerCommandEventArgs(string commandName, DataControllerRow dataControllerRow, bool batchUpdate, bool rebindingNeeded) : base(commandName, dataControllerRow, batchUpdate) {
			this.rebindingNeeded = rebindingNeeded;
		}
		#endregion
	}
	/// <summary>
	/// Gets its Cancel flag from System.ComponentModel.CancelEventArgs rather than declaring its
	/// own. The implicit base constructor call leaves it false, and the row is the only extra data.
	/// </summary>
	public class DataControllerRowEventArgs : System.ComponentModel.CancelEventArgs {
		private DataControllerRow dataControllerRow;
		public DataControllerRow DataControllerRow { get { return dataControllerRow; } }
		public DataControllerRowEventArgs(DataControllerRow dataControllerRow) {
			this.dataControllerRow = dataControllerRow;
		}
	}
	/// <summary>
	/// Lets a handler supply or replace the item created for a new row, unless the raiser marks the
	/// item as read-only.
	/// </summary>
	public class InitializeNewDataSourceItemEventArgs : System.EventArgs {
		private object newDataSourceItem = null;
		private bool readOnly;
		public object NewDataSourceItem {
			get { return newDataSourceItem; }
			set {
				// Only the property setter checks readOnly. The constructor writes the field
				// directly, so an initial item is stored even when readOnly is true. In that case
				// a handler can read NewDataSourceItem but any assignment throws HttpException.
				if(readOnly)
					throw new System.Web.HttpException(string.Format("The NewDataSourceItem property is read only for this type of data source."));
				newDataSourceItem = value;
			}
		}
		/// <summary>
		/// Exposed so a handler can test it before assigning and avoid the exception thrown by the
		/// setter.
		/// </summary>
		public bool ReadOnly { get { return readOnly; } }
		#region Constructors
		public InitializeNewDataSourceItemEventArgs(object newDataSourceItem, bool readOnly) {
			this.newDataSourceItem = newDataSourceItem;
			this.readOnly = readOnly;
		}
		#endregion
	}
	/// <summary>
	/// Starts with the key value the raiser proposes, which may be null. A handler can replace it,
	/// and the raiser reads back whatever value is left.
	/// </summary>
	public class GetNewKeyValueEventArgs : System.EventArgs {
		private object keyValue = null;
		public object KeyValue {
			get { return keyValue; }
			set { keyValue = value; }
		}
		#region Constructors
		public GetNewKeyValueEventArgs(object keyValue) {
			this.keyValue = keyValue;
		}
		#endregion
	}
	/// <summary>
	/// Holds a value under validation. A handler may replace Value and set Cancel, which starts
	/// false.
	/// </summary>
	public class ValidateValueEventArgs : System.EventArgs {
		private bool cancel = false;
		private object val;
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		/// <summary>
		/// The field is named val because value is the implicit setter parameter name.
		/// </summary>
		public object Value { get { return val; } set { val = value; } }
		#region Constructors
		public ValidateValueEventArgs(object value) {
			val = value;
		}
		#endregion
	}
	/// <summary>
	/// Adds the row and column that own the value being validated. Both are fixed at construction,
	/// while Value and Cancel stay writable through the base class.
	/// </summary>
	public class ValidateDataControllerValueEventArgs : ValidateValueEventArgs {
		private DataControllerRow row;
		private DataControllerColumn column;
		public DataControllerRow Row { get { return row; } }
		public DataControllerColumn DataControllerColumn { get { return column; } }
		#region Constructors
		/// <summary>
		/// The value goes to the base constructor first, and the row and column are stored
		/// afterwards.
		/// </summary>
		public ValidateDataControllerValueEventArgs(DataControllerRow row, DataControllerColumn column, object value) : base(value) {
			this.row = row;
			this.column = column;
		}
		#endregion
	}
	/// <summary>
	/// A read-only record of one search: the column searched, the text searched for and the row the
	/// search produced. No field can be changed after construction.
	/// </summary>
	public class AfterSearchEventArgs : System.EventArgs {
		private DataControllerColumn searchColumn;
		private string searchString;
		private DataControllerRow foundRow;
		public DataControllerColumn SearchColumn { get { return searchColumn; } }
		public string SearchString { get { return searchString; } }
		public DataControllerRow FoundRow { get { return foundRow; } }
		#region Constructors
		public AfterSearchEventArgs(DataControllerColumn searchColumn, string searchString, DataControllerRow foundRow) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
			this.foundRow = foundRow;
		}
		#endregion
	}
	/// <summary>
	/// Carries both rows, their values for one column and the reason for the comparison. A handler
	/// that computes the order itself sets Result and Handled. Handled starts false and Result
	/// starts at 0.
	/// </summary>
	public class CompareRowsEventArgs : System.EventArgs {
		/// <summary>
		/// This initializer is always replaced, because the only constructor assigns action from
		/// its argument.
		/// </summary>
		private CompareRowsAction action = CompareRowsAction.Sorting;
		private DataControllerColumn column;
		private DataControllerRow row1;
		private DataControllerRow row2;
		private object value1;
		private object value2;
		private bool handled = false;
		private int result = 0;
		public DataControllerColumn Column { get { return column; } }
		public DataControllerRow Row1 { get { return row1; } }
		public DataControllerRow Row2 { get { return row2; } }
		public object Value1 { get { return value1; } }
		public object Value2 { get { return value2; } }
		public CompareRowsAction Action { get { return action; } }
		/// <summary>
		/// Starts false, so an instance left untouched by handlers still reports Handled as false
		/// and Result as 0.
		/// </summary>
		public bool Handled { get { return handled; } set { handled = value; } }
		public int Result { get { return result; } set { result = value; } }
		public CompareRowsEventArgs(DataControllerColumn column,
			DataControllerRow row1, DataControllerRow row2, object value1, object value2, CompareRowsAction action) {
			this.column = column;
			this.row1 = row1;
			this.row2 = row2;
			this.value1 = value1;
			this.value2 = value2;
			this.action = action;
		}
	}
	#endregion
	/// <summary>
	/// ExpandableObjectConverter lets a designer property grid show each option group as an
	/// expandable node listing its own properties.
	/// </summary>
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	]
	public abstract class Options : StateManager {
		/// <summary>
		/// May be null, either through the parameterless constructor or an explicit null.
		/// OptionChanged checks for this before notifying.
		/// </summary>
		protected IOptionsOwner owner;
		/// <summary>
		/// Chains to the owner constructor with null. An instance created this way stores values
		/// but reports changes to no one.
		/// </summary>
		public Options() : this(null) { }
		public Options(IOptionsOwner owner) {
			this.owner = owner;
		}
		/// <summary>
		/// Each subclass implementation shown sets every stored option to its cleared value and
		/// then raises a single change notification.
		/// </summary>
		public abstract void ClearAll();
		/// <summary>
		/// Each subclass implementation shown copies only when source is the same concrete type.
		/// Any other type, including null, is silently ignored and raises no notification.
		/// </summary>
		public abstract void Assign(Options source);
		/// <summary>
		/// Every caller in the shown subclasses uses this overload, so owners always receive an
		/// empty option name and cannot tell which option changed.
		/// </summary>
		protected void OptionChanged() {
			OptionChanged("");
		}
		/// <summary>
		/// Passes this instance to the owner together with the name. Nothing happens when there is
		/// no owner.
		/// </summary>
		protected void OptionChanged(string optionName) {
			if(owner != null)
				owner.OptionsChanged(this, optionName);
		}
		/// <summary>
		/// Returns an empty string so the collapsed node in a property grid shows no type name next
		/// to the expandable options.
		/// </summary>
		public override string ToString() {
			return String.Empty;
		}
	}
	#region options
	/// <summary>
	/// Holds one visibility flag per navigator button. Each flag is kept under a string key equal
	/// to its property name.
	/// </summary>
	public class BarButtons : Options {
		/// <summary>
		/// Every property follows the same pattern. The getter and setter pass the key and the same
		/// default that DefaultValue declares. The setter then notifies the owner unconditionally,
		/// even when the new value equals the old one. A key changed in one place must also be
		/// changed in the getter, setter, ClearAll and Assign.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveFirst type is displayed within the data navigator.")]
		public bool MoveFirst { get { return GetBooleanProperty("MoveFirst", true); } set { SetBooleanProperty("MoveFirst", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrevPage type is displayed within the data navigator.")]
		public bool MovePrevPage { get { return GetBooleanProperty("MovePrevPage", false); } set { SetBooleanProperty("MovePrevPage", false, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrev type is displayed within the data navigator.")]
		public bool MovePrev { get { return GetBooleanProperty("MovePrev", true); } set { SetBooleanProperty("MovePrev", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.ChangePageSize type is displayed within the data navigator.")]
		public bool ChangePageSize { get { return GetBooleanProperty("ChangePageSize", false); } set { SetBooleanProperty("ChangePageSize", false, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNext type is displayed within the data navigator.")]
		public bool MoveNext { get { return GetBooleanProperty("MoveNext", true); } set { SetBooleanProperty("MoveNext", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNextPage type is displayed within the data navigator.")]
		public bool MoveNextPage { get { return GetBooleanProperty("MoveNextPage", false); } set { SetBooleanProperty("MoveNextPage", false, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveLast type is displayed within the data navigator.")]
		public bool MoveLast { get { return GetBooleanProperty("MoveLast", true); } set { SetBooleanProperty("MoveLast", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.PageIndexes type is displayed within the data navigator.")]
		public bool PageIndexes { get { return GetBooleanProperty("PageIndexes", false); } set { SetBooleanProperty("PageIndexes", false, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.GoToPage type is displayed within the data navigator.")]
		public bool GoToPage { get { return GetBooleanProperty("GoToPage", false); } set { SetBooleanProperty("GoToPage", false, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.SelectPage type is displayed within the data navigator.")]
		public bool SelectPage { get { return GetBooleanProperty("SelectPage", false); } set { SetBooleanProperty("SelectPage", false, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.InsertRow type is displayed within the data navigator.")]
		public bool InsertRow { get { return GetBooleanProperty("InsertRow", true); } set { SetBooleanProperty("InsertRow", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.AppendRow type is displayed within the data navigator.")]
		public bool AppendRow { get { return GetBooleanProperty("AppendRow", false); } set { SetBooleanProperty("AppendRow", false, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.EditRow type is displayed within the data navigator.")]
		public bool EditRow { get { return GetBooleanProperty("EditRow", true); } set { SetBooleanProperty("EditRow", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.DeleteRow type is displayed within the data navigator.")]
		public bool DeleteRow { get { return GetBooleanProperty("DeleteRow", true); } set { SetBooleanProperty("DeleteRow", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.Refresh type is displayed within the data navigator.")]
		public bool Refresh { get { return GetBooleanProperty("Refresh", true); } set { SetBooleanProperty("Refresh", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.Post type is displayed within the data navigator.")]
		public bool Post { get { return GetBooleanProperty("Post", true); } set { SetBooleanProperty("Post", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.Cancel type is displayed within the data navigator.")]
		public bool Cancel { get { return GetBooleanProperty("Cancel", true); } set { SetBooleanProperty("Cancel", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value which specifies whether a button of the BarButtonType.Search type is displayed within the data navigator.")]
		public bool Search { get { return GetBooleanProperty("Search", false); } set { SetBooleanProperty("Search", false, value); OptionChanged(); } }
		/// <summary>
		/// There is no parameterless constructor here, so the base's null-owner constructor cannot
		/// be used to create a BarButtons.
		/// </summary>
		public BarButtons(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Sets all eighteen flags to false, including the ones that default to true, so the
		/// navigator shows no buttons. It writes through SetBooleanProperty instead of the property
		/// setters, which would send eighteen notifications, and sends one at the end instead.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("MoveFirst", true, false);
			SetBooleanProperty("MovePrevPage", false, false);
			SetBooleanProperty("MovePrev", true, false);
			SetBooleanProperty("ChangePageSize", false, false);
			SetBooleanProperty("MoveNext", true, false);
			SetBooleanProperty("MoveNextPage", false, false);
			SetBooleanProperty("MoveLast", true, false);
			SetBooleanProperty("PageIndexes", false, false);
			SetBooleanProperty("GoToPage", false, false);
			SetBooleanProperty("SelectPage", false, false);
			SetBooleanProperty("InsertRow", true, false);
			SetBooleanProperty("AppendRow", false, false);
			SetBooleanProperty("EditRow", true, false);
			SetBooleanProperty("DeleteRow", true, false);
			SetBooleanProperty("Refresh", true, false);
			SetBooleanProperty("Post", true, false);
			SetBooleanProperty("Cancel", true, false);
			SetBooleanProperty("Search", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies all eighteen flags from another BarButtons and then notifies once. The values are
		/// read through the source's public getters, so they are whatever that instance reports.
		/// </summary>
		public override void Assign(Options source) {
			BarButtons options = source as BarButtons;
			if(options != null) {
				// Each call passes the same default as the matching property, so the key and
				// default pairs here must stay identical to the ones in the property accessors.
				SetBooleanProperty("MoveFirst", true, options.MoveFirst);
				SetBooleanProperty("MovePrevPage", false, options.MovePrevPage);
				SetBooleanProperty("MovePrev", true, options.MovePrev);
				SetBooleanProperty("ChangePageSize", false, options.ChangePageSize);
				SetBooleanProperty("MoveNext", true, options.MoveNext);
				SetBooleanProperty("MoveNextPage", false, options.MoveNextPage);
				SetBooleanProperty("MoveLast", true, options.MoveLast);
				SetBooleanProperty("PageIndexes", false, options.PageIndexes);
				SetBooleanProperty("GoToPage", false, options.GoToPage);
				SetBooleanProperty("SelectPage", false, options.SelectPage);
				SetBooleanProperty("InsertRow", true, options.InsertRow);
				SetBooleanProperty("AppendRow", false, options.AppendRow);
				SetBooleanProperty("EditRow", true, options.EditRow);
				SetBooleanProperty("DeleteRow", true, options.DeleteRow);
				SetBooleanProperty("Refresh", true, options.Refresh);
				SetBooleanProperty("Post", true, options.Post);
				SetBooleanProperty("Cancel", true, options.Cancel);
				SetBooleanProperty("Search", false, options.Search);
				OptionChanged();
			}
		}
	}
	/// <summary>
	/// Holds one flag per status section shown in the navigator. All seven default to false, so
	/// ClearAll leaves every section at its default value, but it still writes each key and
	/// notifies.
	/// </summary>
	public class BarStatusSections : Options {
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.Status type is displayed within the data navigator.")]
		public bool Status { get { return GetBooleanProperty("Status", false); } set { SetBooleanProperty("Status", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageIndex type is displayed within the data navigator.")]
		public bool PageIndex { get { return GetBooleanProperty("PageIndex", false); } set { SetBooleanProperty("PageIndex", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageCount type is displayed within the data navigator.")]
		public bool PageCount { get { return GetBooleanProperty("PageCount", false); } set { SetBooleanProperty("PageCount", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.VisibleInterval type is displayed within the data navigator.")]
		public bool VisibleInterval { get { return GetBooleanProperty("VisibleInterval", false); } set { SetBooleanProperty("VisibleInterval", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalVisible type is displayed within the data navigator.")]
		public bool TotalVisible { get { return GetBooleanProperty("TotalVisible", false); } set { SetBooleanProperty("TotalVisible", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalRows type is displayed within the data navigator.")]
		public bool TotalRows { get { return GetBooleanProperty("TotalRows", false); } set { SetBooleanProperty("TotalRows", false, value); OptionChanged(); } }
		[NotifyParentProperty(true), DefaultValue(false), Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.RecordCount type is displayed within the data navigator.")]
		public bool RecordCount { get { return GetBooleanProperty("RecordCount", false); } set { SetBooleanProperty("RecordCount", false, value); OptionChanged(); } }
		public BarStatusSections(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Writes false under each key and then raises one notification. The pattern matches
		/// BarButtons.ClearAll.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("Status", false, false);
			SetBooleanProperty("PageIndex", false, false);
			SetBooleanProperty("PageCount", false, false);
			SetBooleanProperty("VisibleInterval", false, false);
			SetBooleanProperty("TotalVisible", false, false);
			SetBooleanProperty("TotalRows", false, false);
			SetBooleanProperty("RecordCount", false, false);
			OptionChanged();
		}
		/// <summary>
		/// A source that is not a BarStatusSections leaves this instance unchanged and raises no
		/// notification.
		/// </summary>
		public override void Assign(Options source) {
			BarStatusSections options = source as BarStatusSections;
			if(options != null) {
				SetBooleanProperty("Status", false, options.Status);
				SetBooleanProperty("PageIndex", false, options.PageIndex);
				SetBooleanProperty("PageCount", false, options.PageCount);
				SetBooleanProperty("VisibleInterval", false, options.VisibleInterval);
				SetBooleanProperty("TotalVisible", false, options.TotalVisible);
				SetBooleanProperty("TotalRows", false, options.TotalRows);
				SetBooleanProperty("RecordCount", false, options.RecordCount);
				OptionChanged();
			}
		}
	}
	/// <summary>
	/// Groups the search settings: six booleans plus the PartialSearch mode. Five of the booleans
	/// default to true.
	/// </summary>
	public class SearchOptions : Options {
		[NotifyParentProperty(true), DefaultValue(true), Description("Gets or sets a value that determines whether a new search starts from the beginning of the search range or from the focused row. ")]
		public bool StartFromFirst { get { return GetBooleanProperty("StartFromFirst", true); } set { SetBooleanProperty("StartFromFirst", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value that specifies the search direction.")]
		public bool SearchForward { get { return GetBooleanProperty("SearchForward", true); } set { SetBooleanProperty("SearchForward", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value that determines whether the \"Find Next\" mode is available. ")]
		public bool KeepSearching { get { return GetBooleanProperty("KeepSearching", true); } set { SetBooleanProperty("KeepSearching", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value that determines whether a search continues when it reaches a search range boundary.")]
		public bool CycleSearching { get { return GetBooleanProperty("CycleSearching", true); } set { SetBooleanProperty("CycleSearching", true, value); OptionChanged(); } }
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value that determines whether the search is case-sensitive.")]
		public bool IgnoreCase { get { return GetBooleanProperty("IgnoreCase", true); } set { SetBooleanProperty("IgnoreCase", true, value); OptionChanged(); } }
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value that specifies whether incremental searches are allowed.")]
		public bool IncrementalSearch { get { return GetBooleanProperty("IncrementalSearch", false); } set { SetBooleanProperty("IncrementalSearch", false, value); OptionChanged(); } }
		/// <summary>
		/// Stored through the enum helpers with BeginsWith as the default. The getter casts the
		/// returned value back to PartialSearchMode.
		/// </summary>
		[DefaultValue(PartialSearchMode.BeginsWith), NotifyParentProperty(true), Description("Gets or sets a value that specifies the manner in which the partial search can be performed.")]
		public PartialSearchMode PartialSearch { get { return (PartialSearchMode)GetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith); } set { SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, value); OptionChanged(); } }
		public SearchOptions(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Sets every boolean to false, so after this call the search starts from the focused row,
		/// runs backward, does not continue or wrap, and is case-sensitive according to the flag
		/// name.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("StartFromFirst", true, false);
			SetBooleanProperty("SearchForward", true, false);
			SetBooleanProperty("KeepSearching", true, false);
			SetBooleanProperty("CycleSearching", true, false);
			SetBooleanProperty("IgnoreCase", true, false);
			SetBooleanProperty("IncrementalSearch", false, false);
			// Here the cleared value is PartialSearchMode.Off, not the BeginsWith default that the
			// property declares, so clearing turns partial matching off instead of restoring the
			// default.
			SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, PartialSearchMode.Off);
			OptionChanged();
		}
		/// <summary>
		/// Copies all seven settings, including the enum, in one pass, then notifies once. A source
		/// of any other type is ignored.
		/// </summary>
		public override void Assign(Options source) {
			SearchOptions options = source as SearchOptions;
			if(options != null) {
				SetBooleanProperty("StartFromFirst", true, options.StartFromFirst);
				SetBooleanProperty("SearchForward", true, options.SearchForward);
				SetBooleanProperty("KeepSearching", true, options.KeepSearching);
				SetBooleanProperty("CycleSearching", true, options.CycleSearching);
				SetBooleanProperty("IgnoreCase", true, options.IgnoreCase);
				SetBooleanProperty("IncrementalSearch", false, options.IncrementalSearch);
				SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, options.PartialSearch);
				OptionChanged();
			}
		}
	}
	/// <summary>
	/// Two flags that decide whether entering edit mode and posting data changes cause a postback
	/// to the server. Both default to false.
	/// </summary>
	public class ClientSideModeOptions : Options {
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value that specifies whether the processing of the data controller when it switches to DataMode.Edit mode should be handled on the client side or on the server side.")]
		public bool PostBackOnEnteringEditMode { get { return GetBooleanProperty("PostBackOnEnteringEditMode", false); } set { SetBooleanProperty("PostBackOnEnteringEditMode", false, value); OptionChanged(); } }
		/// <summary>
		/// The storage key is spelled PostbackOnPostingDataChanges, with a lowercase b, unlike the
		/// property name. The getter, setter, ClearAll and Assign all use this exact spelling, so
		/// any edit must keep them matched or the value will be read from a different key than it
		/// was written to.
		/// </summary>
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value that specifies whether data changes posted by the data controller are processed on the server side or client side.")]
		public bool PostBackOnPostingDataChanges { get { return GetBooleanProperty("PostbackOnPostingDataChanges", false); } set { SetBooleanProperty("PostbackOnPostingDataChanges", false, value); OptionChanged(); } }
		/// <summary>
		/// The only option group with a parameterless constructor. An instance created here has no
		/// owner, so its changes are stored but not reported.
		/// </summary>
		public ClientSideModeOptions() { }
		public ClientSideModeOptions(IOptionsOwner owner)
			: base(owner) {
		}
		/// <summary>
		/// Both defaults are already false, so this call changes stored values only when they had
		/// been set to true. It notifies the owner either way.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("PostBackOnEnteringEditMode", false, false);
			SetBooleanProperty("PostbackOnPostingDataChanges", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies both flags from another ClientSideModeOptions and then notifies once. The source
		/// is read through its public properties, whose getters use the lowercase-b key.
		/// </summary>
		public override void Assign(Options source) {
			ClientSideModeOptions options = source as ClientSideModeOptions;
			if(options != null) {
				SetBooleanProperty("PostBackOnEnteringEditMode", false, options.PostBackOnEnteringEditMode);
				SetBooleanProperty("PostbackOnPostingDataChanges", false, options.PostBackOnPostingDataChanges);
				OptionChanged();
			}
		}
	}
	#endregion
}
