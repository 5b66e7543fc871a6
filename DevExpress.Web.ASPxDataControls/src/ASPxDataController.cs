/*
 * Binds a page to a list-like data source and exposes its items as rows with typed columns, one
 * focused row and a data mode of browse, edit, insert or append. Binding is lazy and runs through
 * CheckDataBound: DataBind first applies row changes posted by the client script, then reads focus
 * and mode from hidden inputs, resolves the source, builds columns and rows, and tells the
 * registered listeners to rebind. Edit, insert, cancel and delete each run a Before step, where
 * listeners and a cancelable event may refuse, and then a Do step that writes to the source,
 * raises the command event and may clear Bound to force a new binding. In client-side mode the
 * rows and settings are emitted as a startup script, and the client sends focus, mode and batched
 * row changes back in request fields that SynchronizeState and SynchronizeDataState read.
 */
namespace DevExpress.Web.ASPxDataControls {
	#region using
	using System;
	using System.Data;
	using System.Collections;
	using System.Globalization;
	using System.Reflection;
	using System.Text;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Design;
	using System.Web;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxDataControls.Design;
	#endregion using

	#region events

	#region DataControllerRowEventHandler
	/// <summary>
	/// Handlers of FocusedChanging get the row about to take focus and a Cancel flag, which
	/// SetFocusedRow checks before it moves focus.
	/// </summary>
	public delegate void DataControllerRowEventHandler(object sender, DataControllerRowEventArgs e);
	#endregion DataControllerRowEventHandler

	#region ValidateRulesMessagesEventHandler
	public delegate void ValidateRulesMessagesEventHandler(object sender, ValidateRulesMessagesEventArgs e);
	#endregion ValidateRulesMessagesEventHandler

	#endregion

	#region DataControllerRowCollection
	/// <summary>
	/// Public read-only view of rows by index; the members that change the list are internal to
	/// DataControllerRowArray, so code outside this assembly can only read rows.
	/// </summary>
	public abstract class DataControllerRowCollection : MarshalByRefObject {
		public abstract DataControllerRow this[int index] { get; }
	}
	#endregion DataControllerRowCollection

	#region DataControllerRowArray
	/// <summary>
	/// Holds rows in data source order. Sorting never reorders this list, because display order is
	/// kept as a separate index list, and focusedIndex always indexes this list.
	/// </summary>
	public class DataControllerRowArray : DataControllerRowCollection {
		private ArrayList rows = new ArrayList();
		public DataControllerRowArray() {
		}
		public override DataControllerRow this[int index] {
			get { return (DataControllerRow)rows[index]; }
		}
		internal int Count {
			get { return rows.Count; }
		}
		internal void Clear() {
			rows.Clear();
		}
		internal int Add(object row) {
			return rows.Add(row);
		}
		internal void Insert(int index, object row) {
			rows.Insert(index, row);
		}
		internal bool Contains(object value) {
			return rows.Contains(value);
		}
		internal int IndexOf(object value) {
			return rows.IndexOf(value);
		}
		internal void RemoveAt(int index) {
			rows.RemoveAt(index);
		}
	}
	#endregion DataControllerRowArray

	#region ASPxDataController
	[
	Designer(typeof(ASPxDataControllerDesigner)),
	DefaultEvent("FetchingRows"),
	DefaultProperty("DataSource")
	]
	public partial class ASPxDataController : ASPxWebComponent, IGetDataController, INavigatable, IOptionsOwner, IClientSideEventsOwner, IEnumerable, IEnumerator {
		/// <summary>
		/// DataSource as it was assigned; resolvedDataSource is the enumerable derived from it and
		/// DataMember when binding.
		/// </summary>
		private object dataSource = null;
		private string dataMember = "";
		private string keyFieldName;
		/// <summary>
		/// Focused and previously focused keys are kept as strings because they travel between
		/// requests through hidden inputs; an empty string stands for no row.
		/// </summary>
		private string focusedKeyValue = null;
		private string prevFocusedKeyValue = null;
		private DataControllerColumn keyField;
		private DataMode dataMode = DataMode.Browse;
		/// <summary>
		/// bound means rows and columns reflect the current source, and clearing it through the
		/// Bound property announces rebinding. inDataBinding lasts from DataBind to the end of
		/// PerformDataBinding and keeps focus changes and the recreated new row from notifying
		/// listeners.
		/// </summary>
		private bool bound = false;
		private bool inDataBinding = false;
		/// <summary>
		/// Each done/in-progress pair makes SynchronizeState and SynchronizeDataState run at most
		/// once per request and blocks reentry, because binding and synchronization call each other
		/// through CheckDataBound and DataBind.
		/// </summary>
		private bool stateSynchronized = false;
		private bool inStateSynchronization = false;
		private bool dataStateSynchronized = false;
		private bool inDataStateSynchronization = false;
		/// <summary>
		/// Set when rebinding is announced; a listener registered after that gets RebindingNeeded
		/// at once in AddListener.
		/// </summary>
		private bool listenersRebindingNeeded = false;
		private ArrayList listeners;
		private ArrayList navigators;
		private DataControllerClientSideEvents clientSideEvents;
		/// <summary>
		/// Set when the posted focused key matches no row. Posting, cancelling and deleting then
		/// raise their Before events without the row and skip the change itself.
		/// </summary>
		private bool cantFindFocusedRow;
		private bool posting = false;
		private bool changesPosted;
		private ClientSideModeOptions clientSideModeOptions;
		private SearchOptions searchOptions;
		/// <summary>
		/// searchColumnIndex and searchString are set by a search run in this request; the restored
		/// pair comes from the previous response's hidden inputs. SearchColumnIndex and
		/// SearchString report the restored pair until the controller is bound.
		/// </summary>
		private int searchColumnIndex = -1;
		private string searchString;
		private int restoredSearchColumnIndex = -1;
		private string restoredSearchString;
		private DataControllerColumnCollection columns;
		private DataControllerColumns sortedColumns = new DataControllerColumns();
		private DataControllerRowArray rows = new DataControllerRowArray();
		/// <summary>
		/// While sorted, this holds original row indexes in display order, so [2,0,1] shows the
		/// third stored row first; empty means unsorted. The indexer, IndexOf and next/previous
		/// navigation map through it.
		/// </summary>
		private ArrayList sortedRows = new ArrayList();
		private IEnumerable resolvedDataSource;
		private IDataControllerOwner owner;
		/// <summary>
		/// Index into rows in storage order, -1 for no focus. An insertion or removal before it
		/// shifts it, so it keeps pointing at the same row.
		/// </summary>
		private int focusedIndex = -1;
		/// <summary>
		/// Position of the controller's own enumerator. It is a single shared field, so
		/// GetEnumerator resets any enumeration already in progress.
		/// </summary>
		private int enumeratorIndex = -1;
		/// <summary>
		/// Item read while probing the source's element type. CreateRows adds it first for data
		/// readers, because a reader yields each record only once.
		/// </summary>
		private object firstItem;
		/// <summary>
		/// Default comparer used by CompareRows; it is set only between BeforeSorting and
		/// AfterSorting.
		/// </summary>
		private Comparer comparer = null;
		/// <summary>
		/// The sample table is built once from the selected source for design time. The dummy table
		/// is used when no sample can be built, and IsBound treats it as not bound.
		/// </summary>
		private DataTable designTimeDataTable = null;
		private DataTable dummyDataTable = null;
		/// <summary>
		/// Separators of the posted row changes: records split on RecordDelimiter, fields on
		/// FieldDelimiter, and each field into name and value on FieldNameDelimiter. For example
		/// 7~#Name:#Ann;;8~#Name:#Bo holds two records, keyed 7 and 8.
		/// </summary>
		private static readonly String RecordDelimiter = ";;";
		private static readonly String FieldDelimiter = "~#";
		private static readonly String FieldNameDelimiter = ":#";
		private static readonly String InitializeASPxDataControllerScriptKey = "InitializeASPxDataController";
		public ASPxDataController() {
			listeners = new ArrayList();
			navigators = new ArrayList();
			columns = new DataControllerColumnCollection(this);
		}
		public ASPxDataController(IDataControllerOwner owner) : this() {
			this.owner = owner;
		}
		/// <summary>
		/// Passing true marks both synchronization steps as done, so this controller never reads
		/// posted focus, mode or row changes from the request.
		/// </summary>
		public ASPxDataController(IDataControllerOwner owner, bool lockStateSynchronization) : this(owner) {
			if (lockStateSynchronization) {
				stateSynchronized = true;
				dataStateSynchronized = true;
			}
		}

		public DataControllerColumn ColumnByFieldName(string fieldName)
		{
			return Columns[fieldName];
		}
		public virtual bool GetIsNull() {
			return false;
		}

		#region Visibility
		/// <summary>
		/// A controller owned by another control answers visibility and ancestry for that owner's
		/// control.
		/// </summary>
		public override bool IsVisible() {
			if(Owner != null)
				return Owner.Control.IsVisible();
			else
				return base.IsVisible();
		}
		public override bool IsChildOf(Control control) {
			if(Owner != null)
				return Owner.Control.IsChildOf(control);
			else
				return base.IsChildOf(control);
		}
		#endregion Visibility

		/// <summary>
		/// In client-side mode, when changes are not sent by their own postback, the batched row
		/// changes posted by the client script are applied during load.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			if(ClientSideMode && !ClientSideModeOptions.PostBackOnPostingDataChanges)
				SynchronizeDataState();
		}
		internal void DataChanged() {
		}
		#region CantFindFocusedRow
		public void SetCantRestoreFocusedRow() {
			cantFindFocusedRow = true;
		}
		#endregion CantFindFocusedRow
		#region FocusedRow
		/// <summary>
		/// Raises FocusedChanging first, and a handler that sets Cancel keeps the old focus. The
		/// old and new keys are saved as strings for the hidden inputs. Listeners and navigators
		/// are notified only outside data binding.
		/// </summary>
		private void SetFocusedRow(DataControllerRow value) {
			DataControllerRow prevFR = FocusedRow;
			if(prevFR != value) {
				DataControllerRowEventArgs e = new DataControllerRowEventArgs(value);
				OnFocusedChanging(e);
				if(!e.Cancel) {
					prevFocusedKeyValue = prevFR != null ? Utils.ToString(prevFR.KeyValue) : "";
					FocusedRowInternal = value;
					focusedKeyValue = value != null ? Utils.ToString(value.KeyValue) : "";
					if(!inDataBinding)
						FocusedChanged();
				}
			}
		}
		#endregion FocusedRow
		#region IndexOf
		/// <summary>
		/// Returns the display position, which is the storage index mapped through sortedRows while
		/// sorted. With sortedRows [2,0,1], the row stored at 0 is at position 1. A null or unknown
		/// row gives -1.
		/// </summary>
		public int IndexOf(DataControllerRow row) {
			int idx = GetRowOriginalIndex(row);
			if(idx >= 0 && sortedRows.Count > 0)
				return sortedRows.IndexOf(idx);
			return idx;
		}
		private int GetRowOriginalIndex(DataControllerRow row) {
			if(rows != null && row != null)
				return rows.IndexOf(row);
			return -1;
		}
		#endregion IndexOf
		#region GetRowValue
		/// <summary>
		/// A column named DataControllerColumn.thisExpr stands for the whole item and serves
		/// sources of scalar values; any other column reads through its property descriptor.
		/// </summary>
		private object GetRowValue(object enumeratorItem, DataControllerColumn column) {
			if(column != null) {
				if(column.Name == DataControllerColumn.thisExpr)
					return enumeratorItem;
				else
					return column.PropDesc.GetValue(enumeratorItem);
			}
			return null;
		}
		/// <summary>
		/// Reads straight from a data source item; an index outside the column list gives null.
		/// </summary>
		internal object GetRowValue(object enumeratorItem, int valueIndex) {
			if(columns != null) {
				if(valueIndex >= 0 && valueIndex < columns.Count)
					return GetRowValue(enumeratorItem, columns[valueIndex]);
			} else {
				return enumeratorItem;
			}
			return null;
		}
		internal object GetRowValue(object enumeratorItem, string columnName) {
			if(columns != null) {
				DataControllerColumn column = columns[columnName];
				if(column != null)
					return GetRowValue(enumeratorItem, column);
			} else {
				return enumeratorItem;
			}
			return null;
		}
		/// <summary>
		/// Reads the value held in the row itself by column index, not the value in the data source
		/// item.
		/// </summary>
		internal object GetRowValue(DataControllerRow row, int valueIndex) {
			if(columns != null && valueIndex >= 0 && valueIndex < columns.Count)
				return row.GetValue(valueIndex);
			return null;
		}
		internal object GetRowValue(DataControllerRow row, string columnName) {
			if(columns != null) {
				DataControllerColumn column = columns[columnName];
				if(column != null)
					return row.GetValue(column.Index);
			}
			return null;
		}
		#endregion GetRowValue
		#region SetRowValue
		/// <summary>
		/// Writes one value to a data source item through the column's property descriptor and
		/// leaves read-only properties alone. Null and DBNull become DBNull for DataRow and
		/// DataRowView items and null for others. A value of the exact property type is set
		/// directly; otherwise the type converter converts it with the current culture. When the
		/// converter cannot convert it, nothing is written.
		/// </summary>
		private void SetRowValue(object enumeratorItem, DataControllerColumn column, object value) {
			if(column != null) {
				if(column.Name == DataControllerColumn.thisExpr) {
					enumeratorItem = value;
				} else {
					if(!column.PropDesc.IsReadOnly) {
						if(value == null || value == DBNull.Value) {
							if(NeedDBNull(column.PropDesc.ComponentType))
								column.PropDesc.SetValue(enumeratorItem, DBNull.Value);
							else
								column.PropDesc.SetValue(enumeratorItem, null);
							return;
						} else if(Utils.GetType(value) == column.PropDesc.PropertyType) {
							column.PropDesc.SetValue(enumeratorItem, value);
							return;
						} else if(column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value)))
							column.PropDesc.SetValue(enumeratorItem, column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), value));
					}
				}
			}
		}
		internal void SetRowValue(object enumeratorItem, int valueIndex, object value) {
			if(columns != null) {
				if(valueIndex >= 0 && valueIndex < columns.Count)
					SetRowValue(enumeratorItem, columns[valueIndex], value);
			} else {
				enumeratorItem = value;
			}
		}
		internal void SetRowValue(object enumeratorItem, string columnName, object value) {
			if(columns != null) {
				DataControllerColumn column = columns[columnName];
				if(column != null)
					SetRowValue(enumeratorItem, column, value);
			} else {
				enumeratorItem = value;
			}
		}
		/// <summary>
		/// DataRow and DataRowView properties take DBNull rather than null for a missing value.
		/// </summary>
		private bool NeedDBNull(Type type) {
			return type == typeof(DataRow) || type == typeof(DataRowView);
		}
		/// <summary>
		/// An empty string posted for a non-string column becomes null, so an empty number field is
		/// stored as missing instead of failing to parse. Other strings are prepared for the
		/// column's property type with the current culture.
		/// </summary>
		private object PrepareValueToConvert(string strVal, DataControllerColumn column) {
			if(strVal == "" && column.DataType != typeof(string))
				return null;
			return Utils.PrepareValueToConvert(strVal, column.PropDesc.PropertyType, GetCurrentCulture());
		}
		/// <summary>
		/// Stores a value in the row, converting it to the property type unless convertValue is
		/// false or the type already matches. A string for a DateTime column that has an edit
		/// format string is parsed with that format. Otherwise strings go through
		/// PrepareValueToConvert, and a value the converter cannot take becomes its string first.
		/// DateTime columns then use ParseDateTime and other columns use the type converter. If the
		/// converter cannot take the string either, the string is stored.
		/// </summary>
		private void SetRowValue(DataControllerRow row, DataControllerColumn column, object value, bool convertValue, string editFormatString) {
			if(column != null) {
				if(Utils.GetType(value) == column.PropDesc.PropertyType || !convertValue) {
					row.SetValue(column.Index, value);
					return;
				}
				bool parsed = false;
				if(editFormatString != null && editFormatString != "" && Utils.GetType(value) == typeof(string) && column.DataType == typeof(DateTime)) {
					value = Utils.ParseDateTime(value, editFormatString, GetCurrentCulture());  
					parsed = true;
				}
				if(!parsed) {
					if(value is string) {
						value = PrepareValueToConvert(value as string, column);
					}
					if(value != null && value != DBNull.Value) {
						if(!column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value)))
							value = value.ToString(); 
						if(column.PropDesc.Converter.CanConvertFrom(Utils.GetType(value))) {
							if(column.DataType == typeof(DateTime)) {
								value = Utils.ParseDateTime(value, GetCurrentCulture());
							} else {
								value = column.PropDesc.Converter.ConvertFrom(null, GetCurrentCulture(), value);
							}
						}
					}
				}
				row.SetValue(column.Index, value);
			}
		}
		internal void SetRowValue(DataControllerRow row, int valueIndex, object value, bool convertValue, string editFormatString) {
			if(columns != null && valueIndex >= 0 && valueIndex < columns.Count)
				SetRowValue(row, columns[valueIndex], value, convertValue, editFormatString);
		}
		internal void SetRowValue(DataControllerRow row, string columnName, object value, bool convertValue, string editFormatString) {
			if(columns != null) {
				DataControllerColumn column = columns[columnName];
				if(column != null)
					SetRowValue(row, column, value, convertValue, editFormatString);
			}
		}
		#endregion SetRowValue
		public void ConvertRowValues(DataControllerRow row) {
			row.InitializeValues();
			for(int i = 0; i < columns.Count; i++)
				row[i] = GetRowValue(row, i);
			row.ClearEditFormatStrings();
		}
		#region IsBindableType
		/// <summary>
		/// Types listed here become a single value column; any other item type is expanded into one
		/// column per bindable property. For example, a list of int gives one column, while a list
		/// of objects gives a column for each of their int, string or DateTime properties.
		/// </summary>
		public static bool IsBindableType(Type type) {
			return
				type.IsPrimitive || type.IsEnum || type == typeof(string) ||
				type == typeof(DateTime) || type == typeof(decimal) || 
				type == typeof(Guid) || type == typeof(byte[]);
		}
		#endregion IsBindableType
		#region RetrieveColumns
		/// <summary>
		/// Adds columns for the resolved source without clearing existing ones and returns how many
		/// it added. The item schema is looked up in this order: ITypedList properties, then the
		/// type of a public int indexer named Item, then the array element type, then the runtime
		/// type of the first item when the type is still unknown or object. A first item with its
		/// own type descriptor supplies its properties. A bindable item type yields one self column
		/// captioned Item, and any other type yields its bindable properties.
		/// </summary>
		private int RetrieveColumns() {
			int prevColumnCount = Columns.Count;
			PropertyDescriptorCollection properties;
			firstItem = null;
			if(resolvedDataSource is ITypedList)
				properties = (resolvedDataSource as ITypedList).GetItemProperties(new PropertyDescriptor[]{});
			else
				properties = null;
			if(properties == null) {
				Type itemType = null;
				Type resolvedDataSourceType = resolvedDataSource.GetType();
				PropertyInfo indexerInfo = resolvedDataSourceType.GetProperty("Item", BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance, null, null, new Type[]{ Type.GetType("System.Int32") }, null);
				if(indexerInfo != null) {
					itemType = indexerInfo.PropertyType;
				}
				if(itemType == null) {
					itemType = resolvedDataSourceType.GetElementType();
				}
				if(itemType == null || itemType == Type.GetType("System.Object")) {
					IEnumerator enumerator = resolvedDataSource.GetEnumerator();
					if(enumerator.MoveNext()) {
						firstItem = enumerator.Current;
					}
					if(firstItem != null)
						itemType = firstItem.GetType();
				}
				if(firstItem != null && firstItem is ICustomTypeDescriptor) {
					properties = TypeDescriptor.GetProperties(firstItem);
				} else if(itemType != null) {
					if(IsBindableType(itemType)) {
						DataControllerColumn column = new DataControllerColumn(this, null);
						column.SetCaption("Item");
						column.SetName(DataControllerColumn.thisExpr);
						column.SetDataType(itemType);
						columns.Add(column);
					} else {
						 properties = TypeDescriptor.GetProperties(itemType);
					}
				}
			}
			if(properties != null && properties.Count > 0) {
				IEnumerator propEnumerator = properties.GetEnumerator();
				while(propEnumerator.MoveNext()) {
					PropertyDescriptor propDescriptor = (PropertyDescriptor)propEnumerator.Current;
					if(IsBindableType(propDescriptor.PropertyType)) {
						DataControllerColumn column = new DataControllerColumn(this, propDescriptor);
						columns.Add(column);

						column.ReadOnly = propDescriptor.IsReadOnly;
						// DataTable columns are recognised by the descriptor's type name. The
						// descriptor's Column property is then read by reflection, including
						// non-public members, to copy the auto-increment, null, uniqueness, length
						// and caption settings.
						if(propDescriptor.GetType().Name == "DataColumnPropertyDescriptor") {
							PropertyInfo columnProperty = propDescriptor.GetType().GetProperty("Column", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
							DataColumn dataColumn = columnProperty.GetValue(propDescriptor, null) as DataColumn;
							if(dataColumn != null) {
								column.AutoIncrement = dataColumn.AutoIncrement;
								column.AllowNull = dataColumn.AllowDBNull;
								column.Unique = dataColumn.Unique;
								column.MaxLength = dataColumn.MaxLength;
								column.SetCaption(dataColumn.Caption);
							}
						}
					}
				}
			}
			// Throws when the collection ends up empty. For example, an empty ArrayList has an
			// object indexer and no first item, and object has no bindable properties.
			if(columns.Count == 0)
				throw new HttpException(String.Format("Can not retrieve data columns from the Data Source specified for the {0}.", RenderID));
			return Columns.Count - prevColumnCount;
		}
		/// <summary>
		/// With existing columns, Cancel returns 0 and leaves them, Remove clears them first, and
		/// any other value adds the retrieved columns after the existing ones. The controller binds
		/// first if needed, so the source is resolved.
		/// </summary>
		public int RetrieveColumns(ProcessExistingColumns processExistingColumns)
		{
			if(Columns.Count > 0)
			{
				if(processExistingColumns == ProcessExistingColumns.Cancel)
					return 0;
				if(processExistingColumns == ProcessExistingColumns.Remove)
					Columns.Clear();
			}
			if(!Bound)
				DataBind(false);
			// the retrieved columns are kept: as when a column is added, column generation is turned off (this drops the generated ones)
			AutoGenerateColumns = false;
			return RetrieveColumns();
		}
		#endregion RetrieveColumns
		#region ResolveKeyField
		/// <summary>
		/// Finds the column named by DataKeyField. An unknown name throws at run time when a source
		/// is set; an empty name just leaves no key column.
		/// </summary>
		private void ResolveKeyField() {
			keyField = Columns[DataKeyField];
			if(DataSource != null && keyField == null && DataKeyField != null && DataKeyField != "" && !DesignTime)
				throw new HttpException(String.Format("The DataKeyField property must contain a proper name of a data source column for the {0}.", RenderID));
		}
		/// <summary>
		/// Edit, insert and delete call this first because they identify rows by key.
		/// </summary>
		private void CheckKeyField() {
			ResolveKeyField();
			if(keyField == null)
				throw new HttpException(String.Format("The DataKeyField property should be specified to enable data changing for the {0}.", RenderID));
		}
		#endregion ResolveKeyField
		#region GetDesignTimeDataSource
		/// <summary>
		/// At design time the real data is replaced by sample rows, with minimumRows rows, which is
		/// the largest listener page size. The rows come from a sample table built once from the
		/// selected source, or from the shared dummy table when no sample can be built.
		/// </summary>
		private IEnumerable GetDesignTimeDataSource(IEnumerable selectedDataSource, int minimumRows) {
			DataTable dataTable = designTimeDataTable;
			if(dataTable == null) {
				if(selectedDataSource != null) {
					designTimeDataTable = System.Web.UI.Design.DesignTimeData.CreateSampleDataTable(selectedDataSource);
					dataTable = designTimeDataTable;
				}
				if(dataTable == null) {
					if(dummyDataTable == null)
						dummyDataTable = System.Web.UI.Design.DesignTimeData.CreateDummyDataTable();
					dataTable = dummyDataTable;
				}
			}
			return System.Web.UI.Design.DesignTimeData.GetDesignTimeDataSource(dataTable, minimumRows);
		}
		#endregion GetDesignTimeDataSource
		#region CreateColumns
		/// <summary>
		/// Regenerates the columns from scratch, and clears sorting too, since the sorted columns
		/// belong to the old column set.
		/// </summary>
		private void CreateColumns() {
			Columns.Clear();
			SortedColumns.Clear();
			if(resolvedDataSource != null)
				RetrieveColumns();
		}
		private void ClearColumns()
		{
			Columns.Clear();
			sortedColumns.Clear();
		}
		/// <summary>
		/// Switching off clears the columns and sets isColumnsSerialize back to true. Switching on
		/// takes effect only at design time and sets the flag to false; it throws if columns
		/// already exist, unless the source is the dummy table. Outside design time, setting true
		/// does nothing.
		/// </summary>
		private void SetAutoGenerateColumns(bool value)
		{
			if (AutoGenerateColumns != value)
			{
				if ((!value) || (DesignTime))
				{
					if(value && Columns.Count>0 && DataSource != dummyDataTable)
						throw new HttpException("The AutoGenerateColumns property cannot be set to True if the column collection contains columns.");
					if(!value)
					{
						ClearColumns();
						SetBooleanProperty("AutoGenCol", true, value);
						RestoreColumnsSerialization();
					}
					else
					{
						SetBooleanProperty("AutoGenCol", true, value);
						AbortColumnsSerialization();
					}
				}
			}
		}
		#region new scenario
		private bool isColumnsSerialize = true;

		private void RestoreColumnsSerialization()
		{
			isColumnsSerialize = true;
		}
		private void AbortColumnsSerialization()
		{
			isColumnsSerialize = false;
		}
		#endregion new scenario
		#endregion CreateColumns
		#region CreateRows
		/// <summary>
		/// Rebuilds the row list from the resolved source and drops any sort order.
		/// </summary>
		private void CreateRows() {
			rows.Clear();
			sortedRows.Clear();
			if(resolvedDataSource != null) {
				long i = 0;
				IEnumerator enumerator = resolvedDataSource.GetEnumerator();
				// A data reader's first record was already consumed while columns were retrieved,
				// so that record is added from firstItem, if one was read, before reading on.
				if(dataSource is IDataReader) { 
					if(firstItem != null)
						AddRow(firstItem, i++);
				}
				while(enumerator.MoveNext()) {
					AddRow(enumerator.Current, i++);
				}
			}
		}
		/// <summary>
		/// The key is the key column's value, or the running index when there is no key column, so
		/// a keyless source gets keys 0, 1, 2 and so on.
		/// </summary>
		private void AddRow(object enumeratorItem, long index) {
			DataControllerRow row = new DataControllerRow(this, enumeratorItem);
			rows.Add(row);
			row.SetKeyValue(keyField != null ? row[keyField.Index] : index);
		}
		#endregion CreateRows
		#region FindRowComparer
		/// <summary>
		/// The first listener that implements the comparer interface and reports that it can
		/// compare rows is used for every comparison in a sort.
		/// </summary>
		private IDataControllerRowComparer FindRowComparer() {
			for(int i = 0; i < listeners.Count; i++) {
				if(listeners[i] is IDataControllerRowComparer && (listeners[i] as IDataControllerRowComparer).CanCompareRows())
					return listeners[i] as IDataControllerRowComparer;
			}
			return null;
		}
		#endregion FindRowComparer
		#region Sorting
		/// <summary>
		/// Each pass sets the first sorted column's order to None, which must remove it from
		/// SortedColumns for the loop to end.
		/// </summary>
		public void ClearSorting() {
			while(SortedColumns.Count > 0)
				SortedColumns[0].SortingOrder = SortingOrder.None;
		}
		/// <summary>
		/// Builds sortedRows from scratch. When any column is sorted, an unsorted key column is
		/// also given ascending order. Values of the sorted columns are buffered in each row for
		/// the sort and released afterwards.
		/// </summary>
		public void ApplySorting() {
			sortedRows.Clear();
			if(SortedColumns.Count > 0) {
				if(keyField != null && keyField.SortingOrder == SortingOrder.None)
					keyField.SortingOrder = SortingOrder.Ascending;
				BeforeSorting();
				if(sortedRows.Count > 0) {
					IDataControllerRowComparer rowComparer = FindRowComparer();
					QuickSort(rowComparer, 0, sortedRows.Count - 1);
				}
				AfterSorting();
			}
		}
		/// <summary>
		/// Fills sortedRows with 0 to n-1 and gives each row a value buffer as wide as the column
		/// list. Only the sorted columns are loaded into it, so CompareRows reads buffered values.
		/// </summary>
		private void BeforeSorting() {
			int rCount = rows.Count;
			int cCount = columns.Count;
			int sCount = SortedColumns.Count;
			for(int i = 0; i < rCount; i++) {
				sortedRows.Add(i);
				rows[i].SetBufferedValues(new object[cCount]);
				for(int j = 0; j < sCount; j++)
					rows[i].LoadBufferedValues(SortedColumns[j].Index);
			}
			comparer = Comparer.Default;
		}
		private void AfterSorting() {
			int rCount = rows.Count;
			for(int i = 0; i < rCount; i++)
				rows[i].SetBufferedValues(null);
			comparer = null;
		}
		/// <summary>
		/// Recursive quicksort over sortedRows from iLo to iHi inclusive, which swaps stored
		/// indexes rather than rows. Lo moves past rows that compare below the pivot row and Hi
		/// moves past rows above it. The pair where both stop is swapped, and the sort recurses
		/// into the two parts that remain.
		/// </summary>
		private void QuickSort(IDataControllerRowComparer rowComparer, int iLo, int iHi) { 
			int Lo = iLo, Hi = iHi, n;
			DataControllerRow key;
			int pivot;
			// The pivot is the lower middle position; for example, bounds 0 and 5 give 2.
			if(((Lo + Hi) % 2) == 1)
				pivot = (Lo + Hi - 1) / 2;
			else
				pivot = (Lo + Hi) / 2;
			key = rows[(int)sortedRows[pivot]];
			do { 
				while (CompareRows(rowComparer, rows[(int)sortedRows[Lo]], key) < 0) Lo++; 
				while (CompareRows(rowComparer, rows[(int)sortedRows[Hi]], key) > 0) Hi--; 
				if (Lo <= Hi) { 
					n = (int)sortedRows[Lo];
					sortedRows[Lo] = sortedRows[Hi]; 
					sortedRows[Hi] = n; 
					Lo++; 
					Hi--; 
				} 
			} while (Lo <= Hi); 
			if (Hi > iLo)
				QuickSort(rowComparer, iLo, Hi); 
			if (Lo < iHi) 
				QuickSort(rowComparer, Lo, iHi); 
		} 
		/// <summary>
		/// Compares two rows column by column in SortedColumns order and returns the first non-zero
		/// result. A listener comparer may handle a column. Otherwise DBNull sorts before any
		/// value, two strings compare case-sensitively in the current culture, and other values use
		/// the default comparer. Descending columns flip the sign, so 3 against 7 is negative, or
		/// positive when descending.
		/// </summary>
		private int CompareRows(IDataControllerRowComparer rowComparer, DataControllerRow row1, DataControllerRow row2) {
			int cCount = SortedColumns.Count;
			for(int i = 0; i < cCount; i++) {
				int columnIndex = SortedColumns[i].Index;
				object val1 = row1.GetBufferedValue(columnIndex); 
				object val2 = row2.GetBufferedValue(columnIndex); 
				int res;
				bool handled = false;
				int result = 0;
				if(rowComparer != null) {
					CompareRowsEventArgs e = new CompareRowsEventArgs(SortedColumns[i], row1, row2, val1, val2, CompareRowsAction.Sorting);
					rowComparer.DoCompareRows(e);
					handled = e.Handled;
					result = e.Result;
				}
				if(handled) {
					res = result;
				} else if (val1 is DBNull) { 
					if (val2 is DBNull)
						res = 0;
					else
						res = -1; 
				} else if (val2 is DBNull) { 
					res = 1; 
				} else if(val1 is string && val2 is string) {
					res = string.Compare(val1 as string, val2 as string, false, GetCurrentCulture());
				} else {
					res = comparer.Compare(val1, val2);  
				}
				if(res != 0) {
					if(SortedColumns[i].SortingOrder == SortingOrder.Descending) 
						res *= -1; 
					return res;
				}
			}
			return 0;
		}
		#endregion Sorting
		#region Rows operations
		/// <summary>
		/// Insert puts the empty row at the focused position and raises focusedIndex by one, so it
		/// still points at the row that was focused. Append, or no focus, puts the row at the end.
		/// For example, with focus at 2 the new row goes to 2 and focus becomes 3 until the caller
		/// focuses the new row.
		/// </summary>
		private DataControllerRow InsertRowInternal(bool append) {
			int idx = !append ? focusedIndex : -1;
			if(idx < 0 || idx > rows.Count)
				idx = rows.Count;
			else
				focusedIndex++;
			DataControllerRow row = new DataControllerRow(this, null);
			rows.Insert(idx, row);
			return row;
		}
		/// <summary>
		/// Removing a row before the focus lowers focusedIndex, so the same row stays focused:
		/// focus 3 and a removal at 1 give focus 2. Removing the focused row itself leaves the
		/// index on the row that moves into its place.
		/// </summary>
		private void RemoveRowFromList(DataControllerRow row) {
			int idx = rows.IndexOf(row);
			if(idx >= 0) {
				rows.RemoveAt(idx);
				if(idx < focusedIndex)
					focusedIndex--;
			}
		}
		/// <summary>
		/// While sorted, the focused row's display position is found in sortedRows and the row one
		/// position later is returned. At the last position the result is null. With no focus, both
		/// paths return the first row.
		/// </summary>
		private DataControllerRow GetNextRow() {
			if(rows.Count > 0) {
				int next;
				if(sortedRows.Count > 0) {
					next = sortedRows.IndexOf(focusedIndex) + 1;
					if(next < rows.Count)
						return rows[(int)sortedRows[next]];
				} else {
					next = focusedIndex + 1;
					if(next < rows.Count)
						return rows[next];
				}
			}
			return null;
		}
		private DataControllerRow GetPrevRow() {
			if(rows.Count > 0) {
				int prev;
				if(sortedRows.Count > 0) {
					prev = sortedRows.IndexOf(focusedIndex) - 1;
					if(prev >= 0)
						return rows[(int)sortedRows[prev]];
				} else {
					prev = focusedIndex - 1;
					if(prev >= 0)
						return rows[prev];
				}
			}
			return null;
		}
		#endregion Rows operations
		#region IGetDataController members
		ASPxDataController IGetDataController.GetDataController() {
			return this;
		}
		string IGetDataController.GetDataControllerName() {
			return RenderID;
		}
		#endregion IGetDataController members
		#region Controls Count
		public int GetDataControlsCount() {
			return listeners.Count;
		}
		#endregion Controls Count
		#region GetPageSize
		/// <summary>
		/// Smallest page size among the listeners, or 0 when there are none. A size of 0 is
		/// replaced by the next listener's size, so sizes 10, 0, 5 give 5 while 10, 5, 0 give 0.
		/// </summary>
		public int GetPageSize() {
			int result = 0;
			for(int i = 0; i < listeners.Count; i++) {
				int pageSize = (listeners[i] as IDataControllerListener).GetPageSize();
				if(result == 0 || result > pageSize)
					result = pageSize;
			}
			return result;
		}
		#endregion GetPageSize
		#region SetDataMode
		/// <summary>
		/// Listeners and navigators hear only of a real change; assigning the current mode does
		/// nothing.
		/// </summary>
		private void SetDataMode(DataMode value) {
			if(DataMode != value) {
				dataMode = value;
				DataModeChanged();
			}
		}
		#endregion SetDataMode
		#region IsColumnReadOnly
		/// <summary>
		/// A column is auto-increment by its own flag, or as the key column when
		/// AutoIncrementKeyField is set. Such columns count as read-only.
		/// </summary>
		private bool IsColumnAutoIncrement(DataControllerColumn column) {
		  return column.AutoIncrement || (column == keyField && AutoIncrementKeyField);
		}
		/// <summary>
		/// byte[] values are not written into the page script. They are kept in application state,
		/// and the script gets a lookup key instead.
		/// </summary>
		private bool IsColumnHasCachedValues(DataControllerColumn column) {
			return column.DataType == typeof(byte[]);
		}
		internal bool IsColumnReadOnly (DataControllerColumn column) {
			return column.ReadOnly || IsColumnAutoIncrement(column);
		}
		#endregion IsColumnReadOnly
		#region ScriptGeneration
		/// <summary>
		/// Keys combine the page class, the render ID and the column name, followed by the row key,
		/// so different pages, controllers and columns never share an entry.
		/// </summary>
		private string GetCachedValueKeyPrefix(DataControllerColumn column) {
			return GetPage().GetType().FullName + "_" + RenderID + "_" + column.Name + "_"; 
		}
		private string GetCachedValueKey(DataControllerColumn column, DataControllerRow row) {
			return GetCachedValueKeyPrefix(column) + Utils.ToString(row.KeyValue);
		}
		/// <summary>
		/// Removes every application-state entry whose key contains this column's prefix, while
		/// holding the application lock. The loop walks backwards because each removal shifts later
		/// keys down.
		/// </summary>
		private void CleanupCachedValues(DataControllerColumn column) {
			GetPage().Application.Lock();
			try {
				for(int i = GetPage().Application.Count - 1; i >= 0; i--) {
					string key = GetPage().Application.Keys[i];
					if(key.IndexOf(GetCachedValueKeyPrefix(column)) > -1) 
						GetPage().Application.Remove(key);
				}
			} finally {
				GetPage().Application.UnLock();
			}
		}
		/// <summary>
		/// Stores each row's byte[] value under that row's key. CleanupCachedValues runs just
		/// before this, so entries for rows that no longer exist are gone.
		/// </summary>
		private void CreateCachedValues(DataControllerColumn column) {
			if(!IsColumnHasCachedValues(column))
				return;
			for(int j = 0; j < Count; j++) {
				DataControllerRow row = rows[j];
				GetPage().Application.Add(GetCachedValueKey(column, row), row[column.Index]);
			}
		}
		/// <summary>
		/// Emits one client column per column, with its name and data type name. Each constraint
		/// flag is written only when set, and maxLength only when it is not -1.
		/// </summary>
		private string CreateAddColumnsScript(string localVarName) {
			StringBuilder sb = new StringBuilder();
			for(int i = 0; i < Columns.Count; i++) {
				DataControllerColumn column = Columns[i];
				sb.Append("var column = new " + GetColumnClientScriptObjectClass() + "(" + localVarName + ",\"" + EscapeScriptString(column.Name) + "\",\"" + column.DataType.Name + "\");\n");
				if(IsColumnReadOnly(column))
					sb.Append("column.readOnly=true;\n");
				if(IsColumnAutoIncrement(column))
					sb.Append("column.autoInc=true;\n");
				if(!column.AllowNull)
					sb.Append("column.allowNull=false;\n");
				if(column.Unique)
					sb.Append("column.unique=true;\n");
				if(column.MaxLength != -1)
					sb.Append("column.maxLength=" + column.MaxLength.ToString() + ";\n");
				sb.Append(localVarName + ".AddColumn(column);\n");
			}
			return sb.ToString();
		}
		/// <summary>
		/// Rows are written in storage order, not sorted order, so client row positions match
		/// focusedIndex and the rows[...] references below. A byte[] cell sends its
		/// application-state key as a string.
		/// </summary>
		private string CreateAddRecordsScript(string localVarName) {
			StringBuilder sb = new StringBuilder("");
			int rCount = Count;
			int cCount = Columns.Count;
			for(int i = 0; i < rCount; i++) {
				DataControllerRow row = rows[i];
				sb.Append(localVarName + ".AddRecord([");
				for(int j = 0; j < cCount; j++) {
					if(IsColumnHasCachedValues(Columns[j])) {
						sb.Append(Utils.GetValueScriptRepresentation(GetCachedValueKey(Columns[j], row), typeof(string), EnableHtmlTagsInValues));
					} else {
						sb.Append(Utils.GetValueScriptRepresentation(row[j], Columns[j].DataType, EnableHtmlTagsInValues));
					}
					if(j < cCount - 1) 
						sb.Append(",");
				}
				sb.Append("]);\n");
			}
			int i2;
			// In insert or append mode the focused row is the new unposted row, and it is marked
			// so for the client.
			if(Utils.IsInsertMode(DataMode) && Count > 0) 
				sb.Append(localVarName + ".rows[" + focusedIndex + "].isNewRow=true;\n");
			// In edit mode the focused row's per-column changed flags are sent as well.
			if(Utils.IsEditMode(DataMode) && FocusedRow.CheckValuesChanged()) {
				sb.Append(localVarName + ".rows[" + focusedIndex + "].valuesChanged=[");
				for(i2 = 0; i2 < cCount; i2++) {
					sb.Append(Utils.GetValueScriptRepresentation(FocusedRow.ValuesChanged[i2]));
					if(i2 < cCount - 1)
						sb.Append(",");
				}
				sb.Append("];\n");
			}
			return sb.ToString();
		}
		private string GetStartupScriptKey() {
			return ASPxDataController.InitializeASPxDataControllerScriptKey + RenderID;
		}
		private static string EscapeScriptString(string value) {
			if(value == null)
				return "";
			StringBuilder sb = new StringBuilder(value.Length);
			foreach(char c in value) {
				switch(c) {
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\'': sb.Append("\\'"); break;
					case '\n': sb.Append("\\n"); break;
					case '\r': sb.Append("\\r"); break;
					case '<': sb.Append("\\u003c"); break;
					case '>': sb.Append("\\u003e"); break;
					case '&': sb.Append("\\u0026"); break;
					default:
						if(c < ' ' || c == '\u2028' || c == '\u2029')
							sb.Append("\\u" + ((int)c).ToString("x4"));
						else
							sb.Append(c);
						break;
				}
			}
			return sb.ToString();
		}
		public string CreateStartupScript() {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID));
		}
		protected internal virtual string GetClientScriptObjectClass() {
			return DataControllerClientScriptObjectClass;
		}
		protected internal virtual string GetColumnClientScriptObjectClass() {
			return DataControllerColumnClientScriptObjectClass;
		}
		/// <summary>
		/// Builds the client object script in this order: the constructor with the render ID, the
		/// columns, and the key column index (-1 without one). Then come each behavior and search
		/// setting that differs from its property default, the mode when it is not Browse, and the
		/// status text when it is not Ok. The records and client event handlers follow, and the
		/// focused index comes last, after the records it points into.
		/// </summary>
		public string InitializeClientScriptObject(string localVarName) {
			StringBuilder sb = new StringBuilder();
			sb.Append("var " + localVarName + "=new " + GetClientScriptObjectClass() + "(\"" + RenderID + "\");\n");
			sb.Append(CreateAddColumnsScript(localVarName));			
			sb.Append(localVarName + ".keyFieldIndex=" + (keyField != null ? keyField.Index.ToString() : "-1") + ";\n");
			if(!AllowInsert)
				sb.Append(localVarName + ".allowInsert=false;\n");
			if(!AllowAppend)
				sb.Append(localVarName + ".allowAppend=false;\n");
			if(!AllowEdit)
				sb.Append(localVarName + ".allowEdit=false;\n");
			if(!AllowDelete)
				sb.Append(localVarName + ".allowDelete=false;\n");
			if(CancelChanges)
				sb.Append(localVarName + ".cancelChanges=true;\n");
			if(!AutoEdit)
				sb.Append(localVarName + ".autoEdit=false;\n");
			if(!SynchronizeDataChanges)
				sb.Append(localVarName + ".synchronizeDataChanges=false;\n");
			if(ConfirmUnsavedChanges)
				sb.Append(localVarName + ".confirmUnsavedChanges=true;\n");
			// The message is written only when it differs from the built-in default text.
			if(ConfirmUnsavedChangesMessage != ASPxDataController.confirmUnsavedChangesMessage)
				sb.Append(localVarName + ".confirmUnsavedChangesMessage=\"" + EscapeScriptString(ConfirmUnsavedChangesMessage) + "\";\n");
			if(ReadOnly)
				sb.Append(localVarName + ".readOnly=true;\n");
			if(!SearchOptions.StartFromFirst)
				sb.Append(localVarName + ".startFromFirst=false;\n");
			if(!SearchOptions.SearchForward)
				sb.Append(localVarName + ".searchForward=false;\n");
			if(!SearchOptions.KeepSearching)
				sb.Append(localVarName + ".keepSearching=false;\n");
			if(!SearchOptions.CycleSearching)
				sb.Append(localVarName + ".cycleSearching=false;\n");
			if(!SearchOptions.IgnoreCase)
				sb.Append(localVarName + ".ignoreCase=false;\n");
			if(SearchOptions.PartialSearch != PartialSearchMode.Off)
				sb.Append(localVarName + ".partialSearch=\"" + SearchOptions.PartialSearch + "\";\n");
			if(ClientSideModeOptions.PostBackOnEnteringEditMode)
				sb.Append(localVarName + ".postBackOnEnteringEditMode=true;\n");
			if(ClientSideModeOptions.PostBackOnPostingDataChanges)
				sb.Append(localVarName + ".postBackOnPostingDataChanges=true;\n");
			if(DataMode != DataMode.Browse)
				sb.Append(localVarName + ".SetDataModeInternal(\"" + DataMode + "\");\n");
			if(StatusText != "Ok")
				sb.Append(localVarName + ".statusText=\"" + EscapeScriptString(StatusText) + "\";\n");
			sb.Append(CreateAddRecordsScript(localVarName));
			sb.Append(ClientSideEvents.GetStartupScript(localVarName));
			sb.Append(localVarName + ".SetFocusedIndexInternal(" + focusedIndex.ToString() + ");\n");
			// With ConfirmUnsavedChanges on, __doPostBack and the form's onsubmit are wrapped so
			// that they set isSubmit. The saved onsubmit handler still runs, and its result is
			// returned.
			if(ConfirmUnsavedChanges) {
				sb.Append("var __oldDoPostBack = __doPostBack;\n");
				sb.Append("__doPostBack = function(eventTarget, eventArgument){\n");
				sb.Append("isSubmit = true;\n");
				sb.Append("__oldDoPostBack(eventTarget, eventArgument)\n");
				sb.Append("}\n");
				// The form is the nearest HtmlForm up the parent chain; when none is found, only
				// the postback wrapper is emitted.
				Control form = Parent;
				while(form != null && !(form is HtmlForm))
					form = form.Parent;
				if(form != null) {
					sb.Append("var form = document.forms[\"" + form.ClientID + "\"];\n");
					sb.Append("var form" + form.ClientID + "SubmitSaved = form.onsubmit;\n");
					sb.Append("form.onsubmit = function(){\n");
					sb.Append("isSubmit = true;\n");
					sb.Append("if(_isExists(form" + form.ClientID + "SubmitSaved))\n");
					sb.Append("return form" + form.ClientID + "SubmitSaved();\n");
					sb.Append("}\n");
				}
			}
			return sb.ToString();
		}
		#endregion ScriptGeneration
		#region DataSource
		private void SetDataMember(string value) {
			dataMember = value;
			DataSourceChanged();
		}
		/// <summary>
		/// Accepts IEnumerable or IListSource values but refuses another data controller, which is
		/// enumerable itself.
		/// </summary>
		public static bool IsValidDataSourceType(object value) {
			return (value is IEnumerable || value is IListSource) && !(value is IGetDataController);
		}
		/// <summary>
		/// Assigning an equal value does nothing. Any other value is type-checked and then resets
		/// binding through DataSourceChanged.
		/// </summary>
		private void SetDataSourceObject(object value) {
			if(!object.Equals(value, dataSource)) {
				if(value != null && !IsValidDataSourceType(value))
					throw new ArgumentException(String.Format("An invalid data source is being used. A valid data source must implement either IListSource or IEnumerable."));
				dataSource = value;
				DataSourceChanged();
			}
		}
		#endregion DataSource
		#region DataControl registers
		#region IGetDataController members
		/// <summary>
		/// Null and repeat registrations are ignored. A listener added after rebinding was
		/// announced gets RebindingNeeded immediately.
		/// </summary>
		void IGetDataController.AddListener(IDataControllerListener listener) {
			if(listener != null && listeners.IndexOf(listener) == -1) {
				listeners.Add(listener);
				if(listenersRebindingNeeded)
					listener.RebindingNeeded();
			}
		}
		void IGetDataController.RemoveListener(IDataControllerListener listener) {
			if(listener != null && listeners.IndexOf(listener) != -1)
				listeners.Remove(listener);
		}
		#endregion IGetDataController members
		#region INavigatable members
		void INavigatable.AddNavigator(INavigator navigator) {
			if(navigator != null && navigators.IndexOf(navigator) == -1)
				navigators.Add(navigator);
		}
		void INavigatable.RemoveNavigator(INavigator navigator) {
			if(navigator != null && navigators.IndexOf(navigator) != -1)
				navigators.Remove(navigator);
		}
		#endregion INavigatable members
		#region DataControllerListeners event handlers
		/// <summary>
		/// Listeners hear of the change first. Then the sample table is dropped and Bound is
		/// cleared, which announces rebinding.
		/// </summary>
		private void DataSourceChanged() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DataSourceChanged();
			designTimeDataTable = null;
			Bound = false;
		}
		/// <summary>
		/// Loops over a copy of the listener list, so listeners that register or unregister during
		/// the call do not disturb the loop.
		/// </summary>
		protected internal void DesignerDataSourceChanged() {
			ArrayList tmp = new ArrayList(listeners);
			for(int i = 0; i < tmp.Count; i++)
				(tmp[i] as IDataControllerListener).DesignerDataSourceChanged();
		}
		protected internal void DesignerDataSourceNameChanged() {
			ArrayList tmp = new ArrayList(listeners);
			for(int i = 0; i < tmp.Count; i++)
				(tmp[i] as IDataControllerListener).DesignerDataSourceNameChanged();
		}
		private void ClientSideModeChanged() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).ClientSideModeChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).ClientSideModeChanged();
		}
		private void ReadOnlyChanged() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).ReadOnlyChanged();
		}
		private void FocusedChanged() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).FocusedChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).FocusedChanged();
		}
		private void DataModeChanged() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DataModeChanged();
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).DataModeChanged();
		}
		private void StatusTextChanged() {
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).StatusTextChanged();
		}
		/// <summary>
		/// Remembers the announcement so that listeners added later are told too.
		/// </summary>
		private void RebindingNeeded() {
			listenersRebindingNeeded = true;
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).RebindingNeeded();
		}
		/// <summary>
		/// Every editable, writable listener is asked, even after one has failed; the result is
		/// false if any fails.
		/// </summary>
		private bool ListenersValidateEditValues() {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if((listeners[i] as IDataControllerListener).CanEdit() &&
					!(listeners[i] as IDataControllerListener).GetReadOnly() &&
					!(listeners[i] as IDataControllerListener).ValidateEditValues())
					result = false;
			}
			return result;
		}
		private void StoreEditValues() {
			for(int i = 0; i < listeners.Count; i++) {
				if((listeners[i] as IDataControllerListener).CanEdit() &&
					!(listeners[i] as IDataControllerListener).GetReadOnly())
					(listeners[i] as IDataControllerListener).StoreEditValues();
			}
		}
		/// <summary>
		/// Each Before method here asks every listener and returns false if any refuses; one
		/// refusal does not stop the others from being asked.
		/// </summary>
		private bool ListenersBeforeStartEdit(DataControllerRow row) {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if(!(listeners[i] as IDataControllerListener).BeforeStartEdit(row))
					result = false;
			}
			return result;
		}
		private void ListenersDoStartEdit() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoStartEdit();
		}
		private bool ListenersBeforeCancel() {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if(!(listeners[i] as IDataControllerListener).BeforeCancel())
					result = false;
			}
			return result;
		}
		/// <summary>
		/// Runs while the mode is still Insert or Append, since DoCancel switches to Browse only
		/// afterwards. That is when navigators learn that a discarded new row changed the record
		/// count.
		/// </summary>
		private void ListenersDoCancel() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoCancel();
			if(Utils.IsInsertMode(DataMode)) {
				for(int i = 0; i < navigators.Count; i++)
					(navigators[i] as INavigator).RecordCountChanged();
			}
		}
		private bool ListenersBeforeUpdate() {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if(!(listeners[i] as IDataControllerListener).BeforeUpdate())
					result = false;
			}
			return result;
		}
		private void ListenersDoUpdate() {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoUpdate();
		}
		private bool ListenersBeforeDeleteRow(DataControllerRow row) {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if(!(listeners[i] as IDataControllerListener).BeforeDeleteRow(row))
					result = false;
			}
			return result;
		}
		private void ListenersDoDeleteRow(DataControllerRow row) {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoDeleteRow(row);
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).RecordCountChanged();
		}
		private void ListenersRemoveRowInternal(DataControllerRow row) {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).RemoveRowInternal(row);
		}
		private bool ListenersBeforeNewRow(DataControllerRow beforeRow, bool append) {
			bool result = true;
			for(int i = 0; i < listeners.Count; i++) {
				if(!(listeners[i] as IDataControllerListener).BeforeNewRow(beforeRow, append))
					result = false;
			}
			return result;
		}
		private void ListenersDoNewRow(bool append) {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoNewRow(append);
			for(int i = 0; i < navigators.Count; i++)
				(navigators[i] as INavigator).RecordCountChanged();
		}
		private void ListenersDoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) {
			for(int i = 0; i < listeners.Count; i++)
				(listeners[i] as IDataControllerListener).DoNewRowInternal(beforeRow, newRow, append);
		}
		#endregion DataControllerListeners event handlers
		#endregion DataControl registers
		#region RenderControls
		#region IGeneratedControl Members
		/// <summary>
		/// An owned controller takes its render ID from the owner's plus DataCtrl and uses the
		/// fixed script variable dataController. Its page, design-time state and culture come from
		/// the owner as well.
		/// </summary>
		protected override string GetRenderID() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.RenderID + "DataCtrl";
			else
				return base.GetRenderID();
		}
		protected override string GetScriptID() {
			if(Owner != null && Owner.Control != null)
				return "dataController";
			else
				return base.GetScriptID();
		}
		protected override Page GetPage() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.PageInternal;
			else
				return base.GetPage();
		}
		#endregion
		protected override bool GetDesignTime() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.DesignTime;
			else
				return base.GetDesignTime();
		}
		protected internal override CultureInfo GetCurrentCulture() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.GetCurrentCulture();
			else
				return base.GetCurrentCulture();
		}
		/// <summary>
		/// Script and image paths come from the owner, otherwise from the look-and-feel controller
		/// when one is set, otherwise from the base class.
		/// </summary>
		protected internal override string GetVirtualScriptFilesPath() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.GetVirtualScriptFilesPath();
			else
				return LookAndFeelControllerInternal == null ? base.GetVirtualScriptFilesPath() : LookAndFeelControllerInternal.GetVirtualScriptFilesPath();
		}
		protected internal override string GetVirtualImageFilesPath() {
			if(Owner != null && Owner.Control != null)
				return Owner.Control.GetVirtualImageFilesPath();
			else
				return LookAndFeelControllerInternal == null ? base.GetVirtualImageFilesPath() : LookAndFeelControllerInternal.GetVirtualImageFilesPath();
		}
		/// <summary>
		/// Largest listener page size, 0 without listeners; ResolveDataSource uses it as the
		/// design-time sample row count.
		/// </summary>
		protected internal int GetMaxPageSize() {
			int res = 0;
			for(int i = 0; i < listeners.Count; i++)
				if((listeners[i] as IDataControllerListener).GetPageSize() > res)
					res = (listeners[i] as IDataControllerListener).GetPageSize();
			return res;
		}
		/// <summary>
		/// Hidden inputs carry focus, previous focus, data mode and the last search back on
		/// postback. SynchronizeState reads them under the same names, which are built from the
		/// render ID.
		/// </summary>
		public Control GetRenderControls() {
			Control res = new Control(); 
			res.Controls.Add(Utils.CreateHiddenInput(RenderID + "FocusedRow", RenderID + "FocusedRow", Utils.ToString(focusedKeyValue)));
			res.Controls.Add(Utils.CreateHiddenInput(RenderID + "PrevFocsdRow", RenderID + "PrevFocsdRow", Utils.ToString(prevFocusedKeyValue)));
			res.Controls.Add(Utils.CreateHiddenInput(RenderID + "DataMode", RenderID + "DataMode", DataMode.ToString()));
			if(SearchString != null) {
				res.Controls.Add(Utils.CreateHiddenInput(RenderID + "SearchString", RenderID + "SearchString", SearchString));
				res.Controls.Add(Utils.CreateHiddenInput(RenderID + "SearchColumn", RenderID + "SearchColumn", SearchColumnIndex.ToString()));
			}
			return res;
		}
		private string GetEventsScriptKey() {
			return RenderID + "EventsScript";
		}
		/// <summary>
		/// In client-side mode this method binds and registers the controller script. For each
		/// column it refreshes the cached byte[] values and registers date or numeric formatting
		/// scripts where the column type needs them. Last, it registers the startup script under a
		/// key unique to this controller.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			if(ClientSideMode) {
				CheckDataBound();
				DataControllerScriptsRegistrator.RegisterDataControllerScripts(GetPage(), GetScriptFilesPath());
				for(int i = 0; i < columns.Count; i++) {
					DataControllerColumn column = columns[i];
					CleanupCachedValues(column);
					CreateCachedValues(column);
					if(Utils.IsDateType(column.DataType))
						DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterDateFormattingScripts(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
					if(Utils.IsNumericType(column.DataType) || column.DataType == typeof(Guid) || (column.DataType == typeof(string) && IsColumnAutoIncrement(column)))
						DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterNumericFormattingScripts(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
				}
				DevExpress.Web.ASPxDataControls.Internal.ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), CreateStartupScript()); 
			}
		}
		/// <summary>
		/// The hidden inputs are not rendered at design time.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if(!DesignTime) {
				Control renderControls = GetRenderControls();
				renderControls.RenderControl(writer);
			}
			base.Render(writer);
		}
		#endregion RenderControls
		#region ViewState
		/// <summary>
		/// Slots 0 to 3 hold the base state, client-side events, client-side mode options and
		/// search options, in the order SaveViewState writes them; missing or null slots are
		/// skipped. The posted focus, mode and search values are read afterwards.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] viewState = savedState as object[];
			if(viewState != null) {
				object value = viewState.Length > 0 ? viewState[0] : null;
				base.LoadViewState(value);
				if(viewState.Length > 1 && viewState[1] != null)
					((IStateManager)ClientSideEvents).LoadViewState(viewState[1]);
				if(viewState.Length > 2 && viewState[2] != null)
					((IStateManager)ClientSideModeOptions).LoadViewState(viewState[2]);
				if(viewState.Length > 3 && viewState[3] != null)
					((IStateManager)SearchOptions).LoadViewState(viewState[3]);
			}
			SynchronizeState();
		}
		protected override object SaveViewState() {
			object[] viewState = new object[4];
			viewState[0] = base.SaveViewState();
			viewState[1] = ((IStateManager)ClientSideEvents).SaveViewState();
			viewState[2] = ((IStateManager)ClientSideModeOptions).SaveViewState();
			viewState[3] = ((IStateManager)SearchOptions).SaveViewState();
			return viewState;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)ClientSideEvents).TrackViewState();
			((IStateManager)ClientSideModeOptions).TrackViewState();
			((IStateManager)SearchOptions).TrackViewState();
		}
		#endregion ViewState
		#region State synchronization
		#region GetRowByKeyValue
		public DataControllerRow GetRowByKeyValue(object keyValue) {
			return GetRowByKeyValue(keyValue, true, false);
		}
		/// <summary>
		/// Searches linearly in storage order. With convertToString, values of different types
		/// match when their ToString results are equal, so a posted string 5 finds an int key 5. An
		/// exception from ToString, such as on a null key, counts as no match.
		/// </summary>
		private DataControllerRow GetRowByKeyValue(object keyValue, bool checkDataBound, bool convertToString) {
			if(checkDataBound)
				CheckDataBound();
			for(int i = 0; i < Count; i++) {
				DataControllerRow row = rows[i];
				bool found = false;
				if(!convertToString || row.KeyValue != null && keyValue != null && row.KeyValue.GetType() == keyValue.GetType()) {
					if(object.Equals(row.KeyValue, keyValue))
						found = true;
				} else {
					try {
						if(row.KeyValue.ToString() == keyValue.ToString())
							found = true;
					} catch {
					}
				}
				if(found)
					return rows[i];
			}
			return null;
		}
		#endregion GetRowByKeyValue
		/// <summary>
		/// Each posted record appends a new row, fills it from its name/value fields, validates it
		/// and runs the update in batch mode, which skips the listener checks. Returns true if any
		/// handler asked for rebinding.
		/// </summary>
		private bool SynchronizeInsertedRows() {
			bool res = false;
			String item = GetRequestParam(RenderID + "InsertedRows");
			if(item != null && item != "") {
				String[] rows = Utils.SplitString(item, ASPxDataController.RecordDelimiter);
				if(rows != null) {
					for(int i = 0; i < rows.Length; i++) {
						DataControllerRow row = InsertRowInternal(true);
						if(row != null) {
							String[] fields = Utils.SplitString(rows[i], ASPxDataController.FieldDelimiter);
							// Field 0 is skipped; in edited records that position holds the key.
							for(int j = 1; j < fields.Length; j++) {
								String[] fieldItem = Utils.SplitString(fields[j], ASPxDataController.FieldNameDelimiter);
								if(fieldItem != null && fieldItem.Length == 2)
									row.SetEditValue(fieldItem[0], PrepareValueToConvert(fieldItem[1], columns[fieldItem[0]]),"");
							}
							ValidateRowValues(row, false);
							if(BeforeUpdate(row, true, true) && DoUpdate(row, true, true))
								res = true;
						}
					}
				}
			}
			return res;
		}
		/// <summary>
		/// Each posted record begins with the row's key as a string, matched against row keys by
		/// string comparison. Records whose key matches no row are skipped.
		/// </summary>
		private bool SynchronizeEditedRows() {
			bool res = false;
			String item = GetRequestParam(RenderID + "EditedRows");
			if(item != null && item != "") {
				String[] rows = Utils.SplitString(item, ASPxDataController.RecordDelimiter);
				if(rows != null) {
					for(int i = 0; i < rows.Length; i++) {
						String[] fields = Utils.SplitString(rows[i], ASPxDataController.FieldDelimiter);
						DataControllerRow row = GetRowByKeyValue(fields[0], false, true);
						if(row != null) {
							for(int j = 1; j < fields.Length; j++) {
								String[] fieldItem = Utils.SplitString(fields[j], ASPxDataController.FieldNameDelimiter);
								if(fieldItem != null && fieldItem.Length == 2)
									row.SetEditValue(fieldItem[0], PrepareValueToConvert(fieldItem[1], columns[fieldItem[0]]),"");
							}
							ValidateRowValues(row, false);
							if(BeforeUpdate(row, false, true) && DoUpdate(row, false, true))
								res = true;
						}
					}
				}
			}
			return res;
		}
		/// <summary>
		/// Each posted record is just a key. The row is removed from the list and the source before
		/// DoDeleteRow raises DeleteCommand.
		/// </summary>
		private bool SynchronizeDeletedRows() {
			bool res = false;
			String item = GetRequestParam(RenderID + "DeletedRows");
			if(item != null && item != "") {
				String[] rows = Utils.SplitString(item, ASPxDataController.RecordDelimiter);
				if(rows != null) {
					for(int i = 0; i < rows.Length; i++) {
						DataControllerRow row = GetRowByKeyValue(rows[i], false, true);
						if(row != null && BeforeDeleteRow(row, true)) {
							RemoveRowInternal(row, true);
							if(DoDeleteRow(row, true))
								res = true;
						}
					}
				}
			}
			return res;
		}
		/// <summary>
		/// True when any of the three change fields was posted non-empty.
		/// </summary>
		private bool DataStateSynchronizationNeeded() {
			String item = GetRequestParam(RenderID + "DeletedRows");
			if(item != null && item != "")
				return true;
			item = GetRequestParam(RenderID + "InsertedRows");
			if(item != null && item != "")
				return true;
			item = GetRequestParam(RenderID + "EditedRows");
			if(item != null && item != "")
				return true;
			return false;
		}
		/// <summary>
		/// Applies batched client changes once per request: deletes, then inserts, then edits,
		/// between StartBatchUpdate and CompleteBatchUpdate. Any step that asks for rebinding
		/// clears Bound. If the controller is still bound and not in insert mode, focus is restored
		/// from the posted key. Nothing runs at design time, without a page, or when client changes
		/// come by their own postback.
		/// </summary>
		public virtual void SynchronizeDataState() {
			if(!dataStateSynchronized && !inDataStateSynchronization && !DesignTime && GetPage() != null) {
				inDataStateSynchronization = true;
				if(!this.ClientSideModeOptions.PostBackOnPostingDataChanges && DataStateSynchronizationNeeded()) {
					OnStartBatchUpdate(EventArgs.Empty);
					CheckDataBound();
					if(SynchronizeDeletedRows())
						Bound = false;
					if(SynchronizeInsertedRows())
						Bound = false;
					if(SynchronizeEditedRows())
						Bound = false;
					OnCompleteBatchUpdate(EventArgs.Empty);
					if(bound && !Utils.IsInsertMode(DataMode))
						InitializeFocusedRow();
				}
				inDataStateSynchronization = false;
				dataStateSynchronized = true;
			}
		}
		/// <summary>
		/// Reads the posted data mode, the focused and previous focused keys, and the last search
		/// string and column; a field absent from the request leaves the current value. If rows
		/// already exist, focus is restored from them.
		/// </summary>
		public virtual void SynchronizeState() {
			if(!stateSynchronized && !inStateSynchronization && !DesignTime && GetPage() != null) {
				inStateSynchronization = true;
				if(GetRequestParam(RenderID + "DataMode") != null)
					dataMode = (DataMode)Enum.Parse(typeof(DataMode), GetRequestParam(RenderID + "DataMode"));
				if(GetRequestParam(RenderID + "FocusedRow") != null)
					focusedKeyValue = GetRequestParam(RenderID + "FocusedRow");
				if( GetRequestParam(RenderID + "PrevFocsdRow") != null)
					prevFocusedKeyValue = GetRequestParam(RenderID + "PrevFocsdRow");
				restoredSearchString = GetRequestParam(RenderID + "SearchString");
				if(restoredSearchString != null)
					restoredSearchColumnIndex = Utils.ParseInt(GetRequestParam(RenderID + "SearchColumn"));
				if(bound)
					InitializeFocusedRow();
				inStateSynchronization = false;
				stateSynchronized = true;
			}
		}
		/// <summary>
		/// Resets focus, mode and search state to their initial values and leaves rows and columns
		/// alone.
		/// </summary>
		public void ClearState() {
			focusedIndex = -1;
			dataMode = DataMode.Browse;
			focusedKeyValue = null;
			prevFocusedKeyValue = null;
			searchString = null;
			restoredSearchString = null;
			searchColumnIndex = -1;
			restoredSearchColumnIndex = -1;
		}
		/// <summary>
		/// In insert or append mode the focused row was the new unposted row, so focus is restored
		/// from the previous key. Outside insert mode, a key that matches no row sets
		/// cantFindFocusedRow. When nothing matches, the first row is focused through FocusedRow,
		/// so FocusedChanging fires.
		/// </summary>
		private void InitializeFocusedRow() {
			String fkv = !Utils.IsInsertMode(DataMode) ? focusedKeyValue : prevFocusedKeyValue;
			if(fkv != null) {
				FocusedRowInternal = GetRowByKeyValue(fkv, true, true);
				if(FocusedRowInternal == null && !Utils.IsInsertMode(DataMode))
					cantFindFocusedRow = true;
			}
			if(FocusedRowInternal == null && Count > 0)
				FocusedRow = rows[0];
		}
		#endregion State synchronization
		#region DataBinding
		/// <summary>
		/// Binds when needed, then applies posted client changes unless binding is already in
		/// progress. Row, navigation, search and command methods call this first.
		/// </summary>
		public void CheckDataBound() {
			if(!Bound)
				DataBind(false);
			if(!dataStateSynchronized && !inDataBinding)
				SynchronizeDataState();
		}
		public override void DataBind() {
			DataBind(DesignTime);
		}
		/// <summary>
		/// FetchingRows fires before the source is resolved, so a handler can still assign
		/// DataSource or DataMember.
		/// </summary>
		private void ResolveDataSource() {
			OnFetchingRows(EventArgs.Empty);
			resolvedDataSource = Utils.GetResolvedDataSource(DataSource, DataMember);
			if(DesignTime)
				resolvedDataSource = GetDesignTimeDataSource(resolvedDataSource, GetMaxPageSize());
			PerformDataBinding();
		}
		private bool BeforeUpdateInternal(DataControllerRow row, bool isInsert, bool batchUpdate) {
			BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(isInsert ? PostNewRowCommandName : PostEditRowCommandName, row, batchUpdate);
			OnBeforeUpdateCommand(e);
			return !e.Cancel;
		}
		/// <summary>
		/// RebindingNeeded starts true when the controller does not write to the source itself, or
		/// for an insert when some column is auto-increment. UpdateCommand handlers may change it
		/// or set Cancel, and CompleteUpdate acts on both.
		/// </summary>
		private bool DoUpdateInternal(DataControllerRow row, bool isInsert, bool batchUpdate) {
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(isInsert ? PostNewRowCommandName : PostEditRowCommandName, row, batchUpdate, !AutoDataSourceChanging || isInsert && ContainsAutoInc());
			OnUpdateCommand(e);
			CompleteUpdate(row, isInsert, batchUpdate, e.Cancel, e.RebindingNeeded);
			return e.RebindingNeeded;
		}
		private bool BeforeDeleteInternal(DataControllerRow row, bool batchUpdate) {
			BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(ASPxDataController.DeleteRowCommandName, row, batchUpdate);
			OnBeforeDeleteCommand(e);
			return !e.Cancel;
		}
		/// <summary>
		/// RebindingNeeded starts true when the controller does not change the source itself or the
		/// source is an IBindingList; DeleteCommand handlers may change it.
		/// </summary>
		private bool DoDeleteInternal(DataControllerRow row, bool batchUpdate) {
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(ASPxDataController.DeleteRowCommandName, row, batchUpdate, !AutoDataSourceChanging || resolvedDataSource is IBindingList);
			OnDeleteCommand(e);
			CompleteDelete(row, batchUpdate, e.RebindingNeeded);
			return e.RebindingNeeded;
		}
		/// <summary>
		/// Posted client changes are applied before anything else. Binding then runs only when the
		/// controller is unbound or rebind is true: request state is read, the owner's
		/// SynchronizeProperties runs, base DataBind raises DataBinding, and ResolveDataSource
		/// builds the columns and rows.
		/// </summary>
		public virtual void DataBind(bool rebind) {
			SynchronizeDataState();
			bool doRebind = rebind;
			if(!bound || doRebind) {
				inDataBinding = true;
				SynchronizeState();
				if(Owner != null)
					Owner.SynchronizeProperties();
				base.DataBind();
				ResolveDataSource();
			}
		}
		/// <summary>
		/// The order matters: columns come before the key column lookup, the key column before the
		/// rows so that rows get key values, and the rows before focus. In insert mode the pending
		/// new row is recreated, because the rows were just rebuilt from the source. Last,
		/// listeners are told to rebind and DataBound is raised.
		/// </summary>
		private void PerformDataBinding() {
			if(AutoGenerateColumns)
				CreateColumns();
			ResolveKeyField();
			CreateRows();
			Bound = true;
			if(!inDataStateSynchronization)
				InitializeFocusedRow();
			if(Utils.IsInsertMode(DataMode))
				DoNewRowInternal(FocusedRow, DataMode == DataMode.Append);
			RebindingNeeded();
			OnDataBound(EventArgs.Empty);
			inDataBinding = false;
		}
		#endregion DataBinding
		#region Row navigation
		public void MoveFirst() {
			CheckDataBound();
			if(CheckBrowseMode())
				if(Count > 0 && FocusedRow != this[0])
					FocusedRow = this[0];
		}
		/// <summary>
		/// Navigation first leaves edit mode; if posting or cancelling is refused, focus stays
		/// where it is.
		/// </summary>
		public void MovePrev() {
			CheckDataBound();
			if(CheckBrowseMode())
				if(Count > 0 && FocusedRow != this[0])
					FocusedRow = GetPrevRow();
		}
		public void MoveNext() {
			CheckDataBound();
			if(CheckBrowseMode())
				if(Count > 0 && FocusedRow != this[Count - 1])
					FocusedRow = GetNextRow();
		}
		public void MoveLast() {
			CheckDataBound();
			if(CheckBrowseMode())
				if(Count > 0 && FocusedRow != this[Count - 1])
					FocusedRow = this[Count - 1];
		}
		/// <summary>
		/// Leaves edit or insert mode by cancelling when CancelChanges is set and by posting
		/// otherwise. Returns whether the mode is now Browse, which is false when a handler or
		/// listener refused.
		/// </summary>
		private bool CheckBrowseMode() {
			if(DataMode != DataMode.Browse) {
				if(CancelChanges)
					CancelEdit();
				else
					PostChanges();
			}
			return DataMode == DataMode.Browse;
		}
		/// <summary>
		/// When the focused row could not be restored, BeforeCancelCommand gets a null row.
		/// </summary>
		private bool BeforeCancel() {
			if(ListenersBeforeCancel()) {
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(Utils.IsInsertMode(DataMode) ? ASPxDataController.CancelNewRowCommandName : ASPxDataController.CancelEditRowCommandName, !cantFindFocusedRow ? FocusedRow : null, false);
				OnBeforeCancelCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		private void DoCancel() {
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(Utils.IsInsertMode(DataMode) ? ASPxDataController.CancelNewRowCommandName : ASPxDataController.CancelEditRowCommandName, FocusedRow, false, false);
			OnCancelCommand(e);
			ListenersDoCancel();
			changesPosted = false;
			SetDataMode(DataMode.Browse);
			if(e.RebindingNeeded)
				Bound = false;
		}
		/// <summary>
		/// Cancelling an insert first removes the new row, which moves focus to a neighbour; then
		/// CancelCommand fires and the mode returns to Browse.
		/// </summary>
		public void CancelEdit() {
			CheckDataBound();
			if(BeforeCancel()) {
				if(Utils.IsInsertMode(DataMode)) 
					if(FocusedRow != null)
						RemoveRowInternal(FocusedRow, false);
				DoCancel();
			}
		}
		/// <summary>
		/// Batch updates skip the listener checks; BeforeUpdateCommand fires either way.
		/// </summary>
		private bool BeforeUpdate(DataControllerRow row, bool isInsert, bool batchUpdate) {
			return 
				(batchUpdate || ListenersBeforeUpdate()) &&
				BeforeUpdateInternal(row, isInsert, batchUpdate);
		}
		/// <summary>
		/// True if any other row already holds the value in this column; it scans all rows.
		/// </summary>
		private bool CheckColumnValueExists(DataControllerColumn column, DataControllerRow row, object value) {
			int columnIndex = column.Index;
			for(int i = 0; i < rows.Count; i++) {
				DataControllerRow r = rows[i];
				if(r != row && Utils.Equals(r[columnIndex], value))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Format for generated values. Guid columns get a zero-padded number shaped like a GUID,
		/// so 7 gives 00000000-0000-0000-0000-000000000007. String columns get MaxLength zeros, so
		/// 12 with MaxLength 4 gives 0012.
		/// </summary>
		private string GetAutoIncrementValueMask(DataControllerColumn column) {
			switch(column.DataType.Name) {
				case "Guid":
					return "{0:00000000-0000-0000-0000-000000000000}";
				case "String":
					string mask = "{0:";
					for(int i = 0; i < column.MaxLength; i++)
						mask += "0";
					mask += "}";
					return mask;
			}
			return "{0}";
		}
		/// <summary>
		/// Raises the column's counter until the value is not used by another row, then stores the
		/// counter back. For numeric columns a counter of 0 first takes the largest existing value,
		/// so values 3, 9 and 4 give 10. String and Guid values are the counter formatted with the
		/// mask; numeric values are converted to the column type.
		/// </summary>
		private object GenerateAutoIncValue(DataControllerColumn column, DataControllerRow row) {
			int autoIncCurrent = column.AutoIncCurrent;
			if(column.DataType == typeof(string) || column.DataType == typeof(Guid)) {
				string mask = GetAutoIncrementValueMask(column);
				autoIncCurrent++;
				while(CheckColumnValueExists(column, row, String.Format(mask, autoIncCurrent)))
					autoIncCurrent++;
				column.SetAutoIncCurrent(autoIncCurrent);
				return String.Format(mask, autoIncCurrent);
			} else {
				if(autoIncCurrent == 0) { 
					int idx = column.Index;
					for(int i = 0; i < rows.Count; i++) {
						int val = rows[i][idx] != null ? Convert.ToInt32(rows[i][idx], GetCurrentCulture()) : 0;
						if(autoIncCurrent < val)
							autoIncCurrent = val;
					}
				}
				autoIncCurrent++;
				while(CheckColumnValueExists(column, row, autoIncCurrent))
					autoIncCurrent++;
				column.SetAutoIncCurrent(autoIncCurrent);
				return Convert.ChangeType(autoIncCurrent, column.DataType, GetCurrentCulture());
			}
		}
		/// <summary>
		/// Copies the row into its data source item and skips read-only columns. With checkAutoInc,
		/// an auto-increment column gets a generated value when its value is missing or taken by
		/// another row. Only values flagged as changed are written.
		/// </summary>
		private void FillDataSourceItem(DataControllerRow row, bool checkAutoInc) {
			for(int i = 0; i < Columns.Count; i++) {
				DataControllerColumn column = Columns[i];
				if(!column.ReadOnly) {
					object value = row[i];
					if(checkAutoInc && IsColumnAutoIncrement(column))
						if(value == null || CheckColumnValueExists(column, row, value)) {
							value = GenerateAutoIncValue(column, row);
							row[i] = value;
						}
					if(row.ValuesChanged[i])
						SetRowValue(row.DataSourceItem, column.Index, value);
				}
			}
		}
		/// <summary>
		/// For an IBindingList the new item comes from AddNew and is put into BeginEdit when it is
		/// editable. InitializeNewDataSourceItem lets a handler supply or replace the item; for
		/// other lists the handler must supply one. Without an item, nothing is written.
		/// </summary>
		private void InitializeNewRow(DataControllerRow row, bool checkAutoInc) {
			object newItem;
			InitializeNewDataSourceItemEventArgs e = null;
			if(resolvedDataSource is IBindingList) {
				newItem = (resolvedDataSource as IBindingList).AddNew();
				if(newItem is IEditableObject)
					(newItem as IEditableObject).BeginEdit();
				e = new InitializeNewDataSourceItemEventArgs(newItem, true);
			} else {
				e = new InitializeNewDataSourceItemEventArgs(null, false);
			}
			OnInitializeNewDataSourceItem(e);
			if(e.NewDataSourceItem != null) {
				row.SetDataSourceItem(e.NewDataSourceItem);
				FillDataSourceItem(row, checkAutoInc);
				if(e.NewDataSourceItem is IEditableObject)
					(e.NewDataSourceItem as IEditableObject).EndEdit();
			}
		}
		/// <summary>
		/// With AutoDataSourceChanging on, an insert into a list source creates and fills a new
		/// source item, and an edit fills the row's existing item; then UpdateCommand fires.
		/// Returns whether rebinding was requested.
		/// </summary>
		private bool DoUpdate(DataControllerRow row, bool isInsert, bool batchUpdate) {
			if(isInsert) {
				if(AutoDataSourceChanging && resolvedDataSource is IList)
					InitializeNewRow(row, true);
			} else {
				if(AutoDataSourceChanging && row.DataSourceItem != null)
					FillDataSourceItem(row, false);
			}
			return DoUpdateInternal(row, isInsert, batchUpdate);
		}
		/// <summary>
		/// Sets the row key. Batch updates and edits take it from the key column, while an
		/// interactive insert lets GetNewKeyValue replace it. Outside batch mode, and unless
		/// cancelled, the focused key string is refreshed, listeners are told, ChangesPosted is
		/// set, the mode returns to Browse, and a requested rebinding clears Bound.
		/// </summary>
		private void CompleteUpdate(DataControllerRow row, bool isInsert, bool batchUpdate, bool cancel, bool rebindingNeeded) {
			if(batchUpdate || !isInsert && !cancel)
				row.SetKeyValue(row[keyField.Index]);
			else if(isInsert && !cancel) {
				GetNewKeyValueEventArgs e = new GetNewKeyValueEventArgs(row[keyField.Index]);
				OnGetNewKeyValue(e);
				row.SetKeyValue(e.KeyValue);
			}
			if(!batchUpdate && !cancel) {
				if(row == FocusedRow)
					focusedKeyValue = Utils.ToString(row.KeyValue);
				ListenersDoUpdate();
				changesPosted = true;
				SetDataMode(DataMode.Browse);
				if(rebindingNeeded)
					Bound = false;
			}
		}
		/// <summary>
		/// Raises ValidateValue for each writable column whose value changed. A handler may replace
		/// the value, and any Cancel makes the result false without stopping the remaining columns.
		/// </summary>
		private bool ValidateRowValues(DataControllerRow row, bool riseEvent) {
			bool result = true;
			row.InitializeValues();
			for(int i = 0; i < Columns.Count; i++) {
				if(!Columns[i].ReadOnly && row.ValuesChanged[i]) {
					ValidateDataControllerValueEventArgs e = new ValidateDataControllerValueEventArgs(row, Columns[i], row[i]);
					OnValidateValue(e);
					row[i] = e.Value;
					if(e.Cancel)
						result = false;
				}
			}
			row.ClearEditFormatStrings();
			return result;
		}
		private bool ValidateEditValues() {
			return ValidateRowValues(FocusedRow, true);
		}
		/// <summary>
		/// Acts only in an edit mode. Listener validation, storing listener values into the row,
		/// row validation, BeforeUpdate and DoUpdate must each pass, in that order. When the
		/// focused row could not be restored, every step is skipped except BeforeUpdate, which gets
		/// a null row, and the mode is forced back to Browse. Posting is true for the whole call.
		/// </summary>
		public void PostChanges() {
			CheckDataBound();
			if(Utils.IsEditMode(DataMode)) {
				posting = true;
				try {
				if(cantFindFocusedRow || ListenersValidateEditValues()) {
					if(!cantFindFocusedRow)
						StoreEditValues();
					if(cantFindFocusedRow || ValidateEditValues()) {
						if(BeforeUpdate(!cantFindFocusedRow ? FocusedRow : null, Utils.IsInsertMode(DataMode), false)) {
							if(!cantFindFocusedRow)
								DoUpdate(FocusedRow, Utils.IsInsertMode(DataMode), false);
						}
					}
					if(cantFindFocusedRow)
						SetDataMode(DataMode.Browse);
				}
				}
				finally{posting = false;}
			}
		}
		private bool BeforeStartEdit(DataControllerRow row) {
			if(ListenersBeforeStartEdit(row)) {
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(ASPxDataController.StartEditRowCommandName, row, false);
				OnBeforeStartEditCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		private void DoStartEdit() {
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(ASPxDataController.StartEditRowCommandName, FocusedRow, false, false);
			OnStartEditCommand(e);
			ListenersDoStartEdit();
			SetDataMode(DataMode.Edit);
			if(e.RebindingNeeded)
				Bound = false;
		}
		/// <summary>
		/// Does nothing when the controller is read-only or editing is not allowed, and throws when
		/// there is no key column.
		/// </summary>
		public void StartEdit(DataControllerRow row) {
			if(!ReadOnly && AllowEdit){
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode()) {
					// posting may have rebound the rows: the row is the one with its key now
					if(row != null)
						row = GetRowByKeyValue(row.KeyValue);
					if(row != null && BeforeStartEdit(row)) {
						FocusedRow = row;
						DoStartEdit();
					}
				}
			}
		}
		public void StartEdit() {
			StartEdit(FocusedRow);
		}
		private bool BeforeNewRow(DataControllerRow beforeRow, bool append) {
			if(ListenersBeforeNewRow(beforeRow, append)) {
				BeforeDataControllerCommandEventArgs e = new BeforeDataControllerCommandEventArgs(!append ? ASPxDataController.InsertRowCommandName : ASPxDataController.AppendRowCommandName, beforeRow, false);
				OnBeforeNewRowCommand(e);
				return !e.Cancel;
			}
			return false;
		}
		/// <summary>
		/// Adds the empty row. In insert mode, as after rebinding, the row also takes focus
		/// directly, without FocusedChanging. Listeners hear of it only outside data binding.
		/// </summary>
		private DataControllerRow DoNewRowInternal(DataControllerRow beforeRow, bool append) {
			DataControllerRow newRow = InsertRowInternal(append);
			if(Utils.IsInsertMode(DataMode))
				FocusedRowInternal = newRow;
			if(!inDataBinding) 
				ListenersDoNewRowInternal(beforeRow, newRow, append);
			return newRow;
		}
		private void DoNewRow(bool append) {
			DataControllerCommandEventArgs e = new DataControllerCommandEventArgs(!append ? ASPxDataController.InsertRowCommandName : ASPxDataController.AppendRowCommandName, FocusedRow, false, false);
			OnNewRowCommand(e);
			ListenersDoNewRow(append);
			SetDataMode(append ? DataMode.Append : DataMode.Insert);
			if(e.RebindingNeeded)
				Bound = false;
		}
		/// <summary>
		/// beforeRow defaults to the focused row. The new row is inserted before the focused row or
		/// appended, and then focused through FocusedRow, so FocusedChanging fires. Only after that
		/// does the mode switch to Insert or Append.
		/// </summary>
		public void NewRow(DataControllerRow beforeRow, bool append) {
			if(!ReadOnly && (append ? AllowAppend : AllowInsert)) {
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode()) {
					if(beforeRow == null)
						beforeRow = FocusedRow;
					if(BeforeNewRow(beforeRow, append)) {
						FocusedRow = DoNewRowInternal(beforeRow, append);
						DoNewRow(append);
					}
				}
			}
		}
		public void NewRow(bool append) {
			NewRow(null, append);
		}
		private bool BeforeDeleteRow(DataControllerRow row, bool batchUpdate) {
			return 
				(batchUpdate || ListenersBeforeDeleteRow(row)) &&
				BeforeDeleteInternal(row, batchUpdate);
		}
		/// <summary>
		/// Outside batch mode, listeners are told first and focus moves to the next row, or to the
		/// previous one at the end, before the removal. For example, with rows A, B, C and B
		/// focused, focus goes to C at 2, and removing B shifts it to 1, still C. With
		/// AutoDataSourceChanging on and a list source, the item is removed from the source too.
		/// </summary>
		private void RemoveRowInternal(DataControllerRow row, bool batchUpdate) {
			if(!batchUpdate) {
				ListenersRemoveRowInternal(row);
				if(FocusedRow == row) {
					DataControllerRow r = GetNextRow();
					if(r == null)
						r = GetPrevRow();
					FocusedRow = r;
				}
			}
			RemoveRowFromList(row);
			if(AutoDataSourceChanging && resolvedDataSource is IList && row.DataSourceItem != null)
				(resolvedDataSource as IList).Remove(row.DataSourceItem);
		}
		private bool DoDeleteRow(DataControllerRow row, bool batchUpdate) {
			return DoDeleteInternal(row, batchUpdate);
		}
		private void CompleteDelete(DataControllerRow row, bool batchUpdate, bool rebindingNeeded) {
			if(!batchUpdate) {
				ListenersDoDeleteRow(row);
				if(rebindingNeeded)
					Bound = false;
			}
		}
		/// <summary>
		/// The row is found again by key after CheckBrowseMode. While the focused row cannot be
		/// restored, BeforeDeleteCommand still fires, with a null row when the target is the
		/// focused row, but nothing is deleted.
		/// </summary>
		public void DeleteRow(DataControllerRow row) {
			if(AllowDelete && row != null) {
				CheckDataBound();
				CheckKeyField();
				if(CheckBrowseMode()) {
					row = GetRowByKeyValue(row.KeyValue);
					if(row != null && BeforeDeleteRow(!cantFindFocusedRow || row != FocusedRow ? row : null, false) && !cantFindFocusedRow) {
						RemoveRowInternal(row, false);
						DoDeleteRow(row, false);
					}
				}
			}
		}
		public void DeleteRow() {
			DeleteRow(FocusedRow);
		}
		#endregion Row navigation
		#region Methods
		public void Refresh() {
			CheckDataBound();
		}
		/// <summary>
		/// Steps one display position forward or backward from currentRow's SearchingIndex,
		/// wrapping to the other end when cycle is set. Returns null at an end without cycling, or
		/// when the step lands back on startRow. Going backward, the test -index &lt; 0 allows a
		/// step only from an index above 0.
		/// </summary>
		private DataControllerRow GetNextSearchRow(DataControllerRow currentRow, DataControllerRow startRow, bool searchForward, bool cycle) {
			int inc = searchForward ? 1 : -1;
			int boundCheckIndex = searchForward ? Count - 1 : 0;
			int cycledIndex = searchForward ? 0 : Count - 1;
			DataControllerRow res = null;
			if(currentRow != null) {
				if(currentRow.SearchingIndex * inc < boundCheckIndex)
					res = this[currentRow.SearchingIndex + inc];
				else if(cycle)
					res = this[cycledIndex];
			}
			return res != startRow ? res : null;
		}
		/// <summary>
		/// In a partial mode, both strings are upper-cased with the current culture when ignoring
		/// case. ByStart then needs str2 to be a prefix of str1, and any other partial mode needs
		/// it to be a substring. With partial search off, or a null string, a culture comparison
		/// must find the two equal.
		/// </summary>
		private bool CompareStrings(string str1, string str2, PartialSearchMode partialSearch, bool ignoreCase) {
			if(partialSearch != PartialSearchMode.Off && str1 != null && str2 != null) {
				if(ignoreCase) {
					str1 = str1.ToUpper(GetCurrentCulture());
					str2 = str2.ToUpper(GetCurrentCulture());
				}
				if(partialSearch == PartialSearchMode.ByStart)
					return str1.StartsWith(str2);
				else
					return str1.IndexOf(str2) > -1;
			} else {
				return string.Compare(str1, str2, ignoreCase, GetCurrentCulture()) == 0;
			}
		}
		/// <summary>
		/// Two strings compare as strings. With convertToString, a non-string cell is first
		/// formatted with formatString; otherwise the values must be equal.
		/// </summary>
		private bool CheckSearchRowValue(object val1, object val2, bool convertToString, PartialSearchMode partialSearch, bool ignoreCase, string formatString) {
			if(val1 is string && val2 is string) {
				return CompareStrings((string)val1, (string)val2, partialSearch, ignoreCase);
			} else if(convertToString) {
				return  CompareStrings(Utils.FormatDataValue(val1, formatString, false, GetCurrentCulture()), (string)val2, partialSearch, ignoreCase);
			}
			return object.Equals(val1, val2);
		}
		private void PrepareRowIndexes() {
			for(int i = 0; i < Count; i++)
				this[i].SearchingIndex = i;
		}
		public DataControllerRow SearchRow(DataControllerColumn column, object val, DataControllerRow startRow, bool convertToString, PartialSearchMode partialSearch, bool ignoreCase, bool searchForward, bool findNext, bool cycle) {
			return SearchRow(column, val, startRow, convertToString, partialSearch, ignoreCase, searchForward, findNext, cycle, "");
		}
		/// <summary>
		/// Search follows display order, because SearchingIndex is refreshed for every row first.
		/// It starts at startRow or the first row, skips that row when findNext is set, and ends at
		/// the first match or when GetNextSearchRow returns null. For example, with 3 rows, a start
		/// at 1, forward with cycle: rows 1, 2 and 0 are checked, and the step back to 1 stops the
		/// search.
		/// </summary>
		public DataControllerRow SearchRow(DataControllerColumn column, object val, DataControllerRow startRow, bool convertToString, PartialSearchMode partialSearch, bool ignoreCase, bool searchForward, bool findNext, bool cycle, string formatString) {
			if(convertToString && !(val is string))
				throw new HttpException("A string value should be passed to the SearchRow method if the convertToString parameter is set to True.");
			CheckDataBound();
			if(rows.Count > 0 && column != null) {
				PrepareRowIndexes();
				if(startRow == null && rows != null && rows.Count > 0)
					startRow = this[0];
				if(startRow != null) {
					DataControllerRow row = startRow;
					if(findNext)
						row = GetNextSearchRow(row, startRow, searchForward, cycle);
					int columnIndex = column.Index;
					while(row != null) {
						if(CheckSearchRowValue(row[columnIndex], val, convertToString, partialSearch, ignoreCase, formatString))
							return row;
						row = GetNextSearchRow(row, startRow, searchForward, cycle);
					}
				}
			}
			return null;
		}
		#endregion Methods
		#region Contains
		/// <summary>
		/// True when AutoIncrementKeyField is set or any column is auto-increment; an insert then
		/// requests rebinding by default.
		/// </summary>
		private bool ContainsAutoInc() {
			if(AutoIncrementKeyField)
				return true;
			for(int i = 0; i < columns.Count; i++)
				if(columns[i].AutoIncrement)
					return true;
			return false;
		}
		#endregion Contains
		#region IEnumerable members
		/// <summary>
		/// The controller is its own enumerator over display order, and each call resets the shared
		/// position.
		/// </summary>
		IEnumerator IEnumerable.GetEnumerator() {
			enumeratorIndex = -1;
			return this;
		}
		#endregion IEnumerable members
		#region IEnumerator members
		object IEnumerator.Current {
			get {
				if(enumeratorIndex < 0)
					throw new InvalidOperationException("Enumeration has not started. Call MoveNext.");
				if(enumeratorIndex >= Count)
					throw new InvalidOperationException("Enumeration already finished.");
				return this[enumeratorIndex];
			}
		}
		/// <summary>
		/// Never advances past Count, so calls after the end keep returning false.
		/// </summary>
		bool IEnumerator.MoveNext() {
			if(enumeratorIndex < Count)
				enumeratorIndex++;
			return enumeratorIndex < Count;
		}
		void IEnumerator.Reset() {
			enumeratorIndex = -1;
		}
		#endregion IEnumerator members
		#region IOptionsOwner members
		void IOptionsOwner.OptionsChanged(Options options, string optionName) {
		}
		string IClientSideEventsOwner.GetUniqueId() {
			return RenderID;
		}
		#endregion IOptionsOwner members
		#region INavigatable members
		bool INavigatable.PostBackOnEnteringEditMode {
			get { return ClientSideModeOptions.PostBackOnEnteringEditMode; }
		}
		bool INavigatable.PostBackOnPostingDataChanges {
			get { return ClientSideModeOptions.PostBackOnPostingDataChanges; }
		}
		/// <summary>
		/// The record count and visible indexes bind on demand; both visible indexes report the
		/// focused storage index.
		/// </summary>
		int INavigatable.RecordCount { 
			get { CheckDataBound(); return rows.Count; }
		}
		int INavigatable.FirstVisibleIndex { 
			get { CheckDataBound(); return focusedIndex; }
		}
		int INavigatable.LastVisibleIndex { 
			get { CheckDataBound(); return focusedIndex; }
		}
		string INavigatable.GetName() {
			return RenderID;
		}
		/// <summary>
		/// Runs a navigator's search and focuses the found row. AfterSearch fires with the result
		/// even when nothing matched.
		/// </summary>
		void INavigatable.SearchRow(int columnIndex, string searchString) {
			CheckDataBound();
			this.searchColumnIndex = columnIndex;
			this.searchString = searchString;
			DataControllerColumn searchColumn = columns[columnIndex];
			// The search continues from the focused row, with findNext set, when KeepSearching is
			// on, the column is the same and the new text extends the previous request's text, as
			// Sm then Smi. Otherwise it starts from the first row when StartFromFirst is on, and
			// from the focused row when it is off.
			bool continueSearch = SearchOptions.KeepSearching &&
				restoredSearchString != null &&
				restoredSearchColumnIndex == searchColumnIndex &&
				searchString.StartsWith(restoredSearchString);
			DataControllerRow startRow = SearchOptions.StartFromFirst && !continueSearch ? (rows != null && rows.Count > 0 ? rows[0] : null) : FocusedRow;
			DataControllerRow foundRow = SearchRow(searchColumn, searchString, startRow, true, SearchOptions.PartialSearch, SearchOptions.IgnoreCase, SearchOptions.SearchForward, continueSearch, SearchOptions.CycleSearching);
			AfterSearchEventArgs e = new AfterSearchEventArgs(searchColumn, searchString, foundRow);
			OnAfterSearch(e);
			if(foundRow != null)
				FocusedRow = foundRow;
		}
		bool INavigatable.CanIncrementalSearch() {
			return SearchOptions.IncrementalSearch;
		}
		int[] INavigatable.GetSearchColumnIndexes() {
			CheckDataBound();
			int[] res = new int[columns.Count];
			for(int i = 0; i < columns.Count; i++)
				res[i] = i;
			return res;
		}
		/// <summary>
		/// A column with an empty caption is listed by its name.
		/// </summary>
		string[] INavigatable.GetSearchColumnCaptions() {
			CheckDataBound();
			string[] res = new string[columns.Count];
			for(int i = 0; i < columns.Count; i++)
				res[i] = columns[i].Caption != "" ? columns[i].Caption : columns[i].Name;
			return res;
		}
		int INavigatable.GetCurrentSearchColumnIndex() {
			return SearchColumnIndex;
		}
		string INavigatable.GetCurrentSearchString() {
			return SearchString;
		}
		#endregion INavigatable members
	}
	#endregion ASPxDataController
}
