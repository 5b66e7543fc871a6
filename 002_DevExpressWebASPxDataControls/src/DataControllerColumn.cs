/*
 * Defines a data controller's column settings, typed lists of columns and rows, a row that reads
 * through to its data source item until values are edited, and event-argument wrappers for cell
 * commands and events. Column settings live in the state-manager property store; a bound
 * PropertyDescriptor overrides the stored field name and data type, and changing the field name
 * resets every other setting. Rows allocate their value, change-flag and edit-format arrays
 * lazily, sized to the owner's column count at first use. Edit format strings set by SetEditValue
 * are consumed by the next indexer write for that column.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxDataControllerColumn
	public class DataControllerColumn: CollectionItem {
		#region Fields
		/// <summary>
		/// Owning controller; null while the column is unbound, which turns off the reset,
		/// notification, sorted-list and property-lookup side effects in this class.
		/// </summary>
		private ASPxDataController fDataController = null;
		/// <summary>
		/// When set, its Name and PropertyType take precedence over the stored DataField and over
		/// fDataType.
		/// </summary>
		private PropertyDescriptor fPropDesc = null;
		/// <summary>
		/// Cached data type, filled lazily from the controller when no descriptor is set.
		/// </summary>
		private Type fDataType = null;
		private int fAutoIncCurrent = 0;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while it is positive, field-name notifications and
		/// AutoIncrement type checks are suppressed.
		/// </summary>
		private int fLockCounter = 0;
		#endregion
		#region Constructors
		public DataControllerColumn() : base() {}
		/// <summary>
		/// Writes the stored field name directly, so no reset or controller notification happens.
		/// </summary>
		public DataControllerColumn(string name) {
			this.SetDataField(name);
		}
		internal DataControllerColumn(ASPxDataController fataController, PropertyDescriptor propDesc) {
			this.fDataController = fataController;
			this.fPropDesc = propDesc;
		}
		#endregion
		#region Methods
		/// <summary>
		/// Prefers Caption, then DataField, then the type name; for example, a column with
		/// DataField "Price" and no caption shows "Price".
		/// </summary>
		public override string  ToString() {
			if (this.Caption != "")
				return this.Caption;
			else
				if (this.DataField != "")
					return this.DataField;
				else
					return this.GetType().Name;
		}
		public void Assign(DataControllerColumn source) {
			Assign((CollectionItem)source);
		}
		/// <summary>
		/// DataField is copied first because setting it resets the other settings on a bound
		/// column, which would wipe any values copied before it. A source that is not a
		/// DataControllerColumn is ignored; the descriptor, cached type and auto-increment counter
		/// are not copied.
		/// </summary>
		public override void Assign(CollectionItem source) {
			DataControllerColumn column = source as DataControllerColumn;
			if (column != null) {
				this.DataField = column.DataField;
				this.Caption = column.Caption;
				this.ReadOnly = column.ReadOnly;
				this.AutoIncrement = column.AutoIncrement;
				this.Unique = column.Unique;
				this.AllowNull = column.AllowNull;
				this.MaxLength = column.MaxLength;
				this.SortingOrder =  column.SortingOrder;
				this.AvailableOnClient = column.AvailableOnClient;
			}
		}
		#region Internal methods
		/// <summary>
		/// Keeps the controller's SortedColumns in step with this column's order: None removes the
		/// column if it is present, and any other order appends it once, so repeated non-None
		/// settings never add a duplicate.
		/// </summary>
		private void OnSetSortingOrder() {
			if (DataController != null) {
				if (this.SortingOrder == SortingOrder.None && DataController.SortedColumns.IndexOf(this) > -1)
					DataController.SortedColumns.Remove(this);
				if (this.SortingOrder != SortingOrder.None && DataController.SortedColumns.IndexOf(this) == -1)
					DataController.SortedColumns.Add(this);
			}
		}
		/// <summary>
		/// Resets first so that settings tied to the old field do not survive, then notifies the
		/// controller unless the column is locked.
		/// </summary>
		private void OnSetDataField() {
			ResetProperties();
			if (DataController != null) {
				if (!Locked)
					DataController.OnColumnDataFieldChanged(this);
			}
		}
		protected internal void SetDataController(ASPxDataController dataController) {
			this.fDataController = dataController;
		}
		/// <summary>
		/// These raw setters change state without resetting, notifying or syncing sorted columns.
		/// </summary>
		protected internal void SetDataField(string name) {
			SetStringProperty("DataField", "", name);
		}
		protected internal void SetDataType(Type value) {
			fDataType = value;
		}
	    protected internal void SetPropDesc(PropertyDescriptor propDesc) {
			fPropDesc = propDesc;
		}
		protected internal void SetSortingOrder(SortingOrder sortingOrder) {
			SetEnumProperty("SortingOrder", SortingOrder.None, sortingOrder);
		}
		/// <summary>
		/// Calls must pair with EndUpdate; Locked stays true until the count returns to zero, so
		/// nested updates are allowed.
		/// </summary>
		protected internal void BeginUpdate() {
			fLockCounter++;
		}
		protected internal void EndUpdate() {
			fLockCounter--;
		}
		#endregion
		#endregion

		#region Internal methods
		/// <summary>
		/// An unbound column counts as read-only; otherwise the controller decides, and this
		/// column's own ReadOnly flag is not read here.
		/// </summary>
		public bool IsReadOnly() {
			return ((DataController == null) || DataController.IsColumnReadOnly(this));
		}
		internal static string thisExpr = "!";
		internal static string thisExprCaption = "Item";
		/// <summary>
		/// Asks the controller to fill in this column's properties; DataType calls it when no type
		/// is cached.
		/// </summary>
		private void AssignPropertiesFromDataController() {
			if (DataController != null) {
				DataController.AssignColumnProperties(this);
			}
		}
		/// <summary>
		/// Only a bound column is reset. The descriptor is cleared first so DataField reads the
		/// stored name again; sorting goes through the raw setter, so SortedColumns is not touched
		/// here; AutoIncrement is set to false, which skips the type check; -1 is MaxLength's
		/// default.
		/// </summary>
		private void ResetProperties() {
			if (DataController != null) {
				this.SetPropDesc(null);
				this.SetDataType(null);
				this.SetSortingOrder(SortingOrder.None);
				this.AllowNull = true;
				this.AutoIncrement = false;
				this.AutoIncCurrent = 0;
				this.Caption = "";
				this.MaxLength = -1;
				this.ReadOnly = false;
				this.Unique = false;
			}
		}
		#endregion
		#region Properties

		[DefaultValue(""), TypeConverter(typeof(ASPxDataControllerDataFieldConverter)), Category("Data"), Obsolete("Don't use the Name property; use the DataField instead", false), Description("Gets the name of the corresponding data source field. ")]
		public string Name {
			get { return this.DataField; }
			set { this.DataField = value; }
		}
		[TypeConverter(typeof(ASPxDataControllerDataFieldConverter)), DefaultValue(""), Category("Data"), Description("Gets or sets the name of the corresponding data source field. ")]
		public string DataField {
			get {
				if (fPropDesc == null)
					return GetStringProperty("DataField", "");
				else
					return fPropDesc.Name;
			}
			// Every assignment, even of the same name, resets the other settings through
			// OnSetDataField.
			set {
				SetDataField(value);
				OnSetDataField();
			}
		}
		[DefaultValue(""), Category("Data"), Description("Gets the caption of the corresponding data source field. ")]
		public string Caption {
			get { return GetStringProperty("Caption", ""); }
			set { SetStringProperty("Caption", "", value); }
		}
		[DefaultValue(false), Category("Behavior"), Description("Gets a value indicating whether the rows of the corresponding data source field can be edited. ")]
	 	public bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set { SetBooleanProperty("ReadOnly", false, value); }
 		}
		[DefaultValue(false), Description("Gets or sets a value specifying whether the column's values are incremented automatically when new rows are added to the data controller."), Category("Behavior")]
		public bool AutoIncrement {
			get { return GetBooleanProperty("AutoIncrement", false); }
			// Validation runs only when turning the flag on outside an update, and reading
			// DataType here may query the controller. The allowed types are string, int, short,
			// long and Guid, so a DateTime or byte column throws HttpException, as does a column
			// whose type stays unknown. Turning the flag off never throws.
			set {
				if (value == true && !Locked) {
					Type dataType = this.DataType;
					if (dataType == null) 
						throw new HttpException("A column's values can't be auto incremented if they are of an unknown data type.");
					if (dataType != typeof(string) && 
						dataType != typeof(int) && 
						dataType != typeof(short) &&
						dataType != typeof(long) &&
						dataType != typeof(Guid))
						throw new HttpException("A column's values can't be auto incremented if they are of the \"" + dataType.ToString() + "\"data type.");
				}
				SetBooleanProperty("AutoIncrement", false, value); 
			}
		}
		[Description("Gets or sets a value indicating whether the values in each row of the column must be unique."), Category("Behavior"), DefaultValue(false)]
		public bool Unique {
			get { return GetBooleanProperty("Unique", false); }
			set { SetBooleanProperty("Unique", false, value); }
		}

		[Category("Behavior"), Description("Gets or sets a value specifying whether null values are allowed within the column."), DefaultValue(true)]
		public bool AllowNull {
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}
		[DefaultValue(-1), Category("Behavior"), Description("Gets or sets the maximum length of text columns.")]
		public int MaxLength {
			get { return GetIntProperty("MaxLength", -1); }
			set { SetIntProperty("MaxLength", -1, value); }
		}
		[Browsable(false), Description("Gets the type of data stored in the corresponding data source field."), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Type DataType {
			// The descriptor's type comes first. Otherwise the cached type is returned, and it is
			// looked up from the controller only while it is null, so if the controller supplies
			// nothing, each read asks again. An unbound column with no descriptor returns null.
			get { 
				if (fPropDesc != null)
					return fPropDesc.PropertyType; 
				else {
					if (fDataType == null)
						AssignPropertiesFromDataController();
					return fDataType;
				}
			}
		}
	    [Description("For internal use only."), Category("Behavior"), DefaultValue(SortingOrder.None)]
		public SortingOrder SortingOrder {
			get { return (SortingOrder)GetEnumProperty("SortingOrder", SortingOrder.None); }
			// The order is stored before syncing because OnSetSortingOrder reads the new value
			// back through the getter.
			set {
				SetSortingOrder(value);
				OnSetSortingOrder();
			} 
		}

		[Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(true)]
		public bool AvailableOnClient {
			get { return GetBooleanProperty("AvailableOnClient", true); }
			set { SetBooleanProperty("AvailableOnClient", true, value); }
		}

		protected internal PropertyDescriptor PropDesc { get { return fPropDesc; } }
		/// <summary>
		/// Current auto-increment value; ResetProperties sets it back to 0.
		/// </summary>
		protected internal int AutoIncCurrent { get { return fAutoIncCurrent; } set { fAutoIncCurrent = value; } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ASPxDataController DataController { get { return fDataController; } }

		protected bool Locked {
			get { return fLockCounter > 0; }
		}
		#endregion
	}
	#endregion

	#region DataControllerRowArray
	internal class DataControllerRowArray: ArrayList {
		public new DataControllerRow this[int index] {
			get { return (DataControllerRow)base[index] as DataControllerRow; }
			set { base[index] = value; }
		}
		public DataControllerRowArray() : base() {}
	}
	#endregion

	#region DataControllerRow
	/// <summary>
	/// Reads go straight to the data source item until the local values array exists, and after
	/// that they go through the controller with the row itself.
	/// </summary>
	public class DataControllerRow {
		internal int SearchingIndex {
			get {
				return searchingIndex;
			}
			set {
				searchingIndex = value;
			}
		}
		#region Fields
		private object enumeratorItem;
		private ASPxDataController owner;
		/// <summary>
		/// values and valuesChanged are allocated on first use at the owner's current column count
		/// and are not resized later; ClearValues drops both so that the next use rebuilds them.
		/// </summary>
		private object[] values = null;
		private bool[] valuesChanged = null;
		/// <summary>
		/// Supplied by SetBufferedValues; it must be set before LoadBufferedValues or
		/// GetBufferedValue is called.
		/// </summary>
		private object[] bufferedValues = null;
		private object keyValue;
		private int searchingIndex;
		/// <summary>
		/// Per-column format strings recorded by SetEditValue and consumed by the next indexer
		/// write to that column.
		/// </summary>
		private string[] editFormatStrings = null;
		private bool visible;
		#endregion
		#region Properties
		#region Internal
		private object[] Values {
			get {
				if (values == null)
					InitializeValues();
				return values; 
			}
		}
		internal bool[] ValuesChanged {
			get {
				if (valuesChanged == null) {
					valuesChanged = new bool[owner.Columns.Count];
					for (int i = 0; i < owner.Columns.Count; i++)
						valuesChanged[i] = false;
				}
				return valuesChanged; 
			}
		}
		/// <summary>
		/// Without a data source item the array stays all null; with one, each column is read from
		/// it once.
		/// </summary>
		internal void InitializeValues() {
			if (values == null) {
				values = new object[owner.Columns.Count];
				if (enumeratorItem != null) {
					for (int i = 0; i < owner.Columns.Count; i++) {
						values[i] = owner.GetRowValue(enumeratorItem, i);
					}
				}
			}
		}
		private string[] EditFormatStrings {
			get {
				if (editFormatStrings == null) {
					editFormatStrings = new string[owner.Columns.Count];
				}
				return editFormatStrings;
			}
		}
		#endregion
		[Description("Gets the corresponding data source record. ")]
		public object DataSourceItem {
			get { return enumeratorItem; }
		}
		[Description("Gets the location of the data row within the data controller's rowset. ")]
		public int Index {
			get { return owner.IndexOf(this); }
		}
		[Description("Returns a value that uniquely identifies the data row within the collection of data controller rows. ")]
		public object KeyValue {
			get {
				return keyValue;
			} 
		}
		internal bool Visible {
			get { return visible; }
		}
		#endregion
		#region Indexers
		[Description("Gets or sets the specified field's value from the corresponding record. ")]
		public object this[int index] {
			get {
				if ((values == null) && (enumeratorItem != null))
					return owner.GetRowValue(enumeratorItem, index);
				else
					return owner.GetRowValue(this, index);
			}
			set {
				// Writes straight to the source item only when no local values exist, there is an
				// item, and the controller allows automatic source changes. Otherwise the pending
				// edit format string is passed and then cleared, so it applies to one write only.
				// DataChanged is raised on both paths.
				if ((values == null) && (enumeratorItem != null) && owner.AutoDataSourceChanging) {
					owner.SetRowValue(enumeratorItem, index, value);
				}
				else {
					owner.SetRowValue(this, index, value, true, GetEditFormatString(index));
 					ClearEditFormatString(index);
				}
				owner.DataChanged();
			}
		}
		[Description("Gets or sets the specified field's value from the corresponding record. ")]
		public object this[string fieldName] {
			get {
				if ((values == null) && (enumeratorItem != null))
					return owner.GetRowValue(enumeratorItem, fieldName);
				else
					return owner.GetRowValue(this, fieldName);
			}
			set {
				if ((values == null) && (enumeratorItem != null) && owner.AutoDataSourceChanging) {
					owner.SetRowValue(enumeratorItem, fieldName, value);
				}
				else {
					// fieldName must name an existing column, because its index is needed to find
					// the pending format string.
					int columnIndex = owner.ColumnByFieldName(fieldName).Index;
					owner.SetRowValue(this, fieldName, value, true, GetEditFormatString(columnIndex));
					ClearEditFormatString(columnIndex);
				}
				owner.DataChanged();
			}
		}
		/// <summary>
		/// Returns null until values are loaded, and never triggers loading, unlike SetValue.
		/// </summary>
		internal object GetValue(int valueIndex) {
			if (values != null)
				return values[valueIndex];
			else
				return null;
		}
		/// <summary>
		/// Going through Values loads the row from its source first, so unedited columns keep their
		/// source values.
		/// </summary>
		internal void SetValue(int valueIndex, object value) {
			Values[valueIndex] = value;
			ValuesChanged[valueIndex] = true;
		}
		#endregion
		#region Constructors
		internal DataControllerRow(ASPxDataController owner, object enumeratorItem) {
			this.owner = owner;
			this.enumeratorItem = enumeratorItem;
		}
		#endregion
		#region Methods
		#region Internal
		internal void SetBufferedValues(object[] value) {
			this.bufferedValues = value;
		}
		internal void LoadBufferedValues(int index) {
			if (enumeratorItem != null)
				bufferedValues[index] = owner.GetRowValue(enumeratorItem, index);
			else
				bufferedValues[index] = owner.GetRowValue(this, index);
		}
		internal object GetBufferedValue(int index) {
			return bufferedValues[index];
		}
		public void SetDataSourceItem(object value) {
			enumeratorItem = value;
		}
		internal void ClearValues() {
			values = null;
			valuesChanged = null;
		}
		internal void ClearEditFormatStrings() {
			editFormatStrings = null;
		}
		/// <summary>
		/// Out-of-range indexes are ignored. The value is set with false where the indexer passes
		/// true, and the format string waits for the next indexer write.
		/// </summary>
		public void SetEditValue(int index, object value, string editFormatString) {
			if (index >= 0 && index < owner.Columns.Count) {
				owner.SetRowValue(this, index, value, false, null);
				EditFormatStrings[index] = editFormatString;
			}
		}
		public void SetEditValue(string fieldName, object value, string editFormatString) {
			DataControllerColumn column = owner.ColumnByFieldName(fieldName);
			if (column != null) {
				owner.SetRowValue(this, fieldName, value, false, null);
				EditFormatStrings[column.Index] = editFormatString;
			}
		}
		internal void SetKeyValue(object value) {
			this.keyValue = value;
		}
		private string GetEditFormatString(int index) {
			if (editFormatStrings != null)
				return editFormatStrings[index];
			return null;
		}
		private void ClearEditFormatString(int index) {
			if (editFormatStrings != null)
				editFormatStrings[index] = null;
		}
		internal void SetVisible() {
			visible = true;
		}
		/// <summary>
		/// True once the change-flag array has been allocated, for example by SetValue; it does not
		/// look at the flags themselves.
		/// </summary>
		internal bool CheckValuesChanged() {
			return valuesChanged != null;
		}
		#endregion
		/// <summary>
		/// Reads from DataSourceItem, bypassing any local edits.
		/// </summary>
		public object GetOriginalValue(string fieldName) {
			return owner.GetRowValue(this.DataSourceItem, fieldName);
		}
		public object GetOriginalValue(int index) {
			return owner.GetRowValue(this.DataSourceItem, index);
		}
		#endregion
	}
	#endregion

	#region CellCommandEventArgs
	/// <summary>
	/// Pairs the object that raised a command with its original CommandEventArgs.
	/// </summary>
	public class CellCommandEventArgs: EventArgs {
		private object commandSource;
		private CommandEventArgs originalArgs;
		public object CommandSource { get { return commandSource; } }
		public CommandEventArgs OriginalArgs { get { return originalArgs; } }
		public CellCommandEventArgs(object commandSource, CommandEventArgs originalArgs) : base() {
			this.commandSource = commandSource;
			this.originalArgs = originalArgs;
		}
	}
	#endregion

	#region ASPxCellEventArgs
	public class ASPxCellEventArgs: EventArgs {
		private object eventSource;
		private ExtendedEventArgs originalArgs;
		public object EventSource { get { return eventSource; } }
		public ExtendedEventArgs OriginalArgs { get { return originalArgs; } }
		public ASPxCellEventArgs(object eventSource, ExtendedEventArgs originalArgs) : base() {
			this.eventSource = eventSource;
			this.originalArgs = originalArgs;
		}
	}
	#endregion
}
