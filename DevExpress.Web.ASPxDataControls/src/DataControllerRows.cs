/*
 * One data controller row wraps a data source item and an optional local array of edited values.
 * Reads and writes go through the owner: when no local values exist, reads take them from the
 * source item; otherwise they go through the row itself. The first local write copies every column
 * value of the item into the array, and ValuesChanged records which ones were set. Each indexer
 * write ends with owner.DataChanged().
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;
	using System.ComponentModel;

	public class DataControllerRow {
		private object[] values = null;
		private bool[] valuesChanged = null;
		private object[] bufferedValues = null;
		private string[] editFormatStrings = null;
		private object enumeratorItem;
		private int searchingIndex;
		internal int SearchingIndex {
			get { return searchingIndex; }
			set { searchingIndex = value; }
		}

		private ASPxDataController owner = null;

		[DescriptionAttribute("Gets the location of the data row within the data controller's rowset. ")]
		public int Index {
			get { return owner.IndexOf(this); }
		}

		private object keyValue;
		[DescriptionAttribute("Returns a value that uniquely identifies the data row within the collection of data controller rows. ")]
		public object KeyValue {
			get { return keyValue; }
		}

		[DescriptionAttribute("Gets or sets the specified field's value from the corresponding record. ")]
		public object this[int index] {
			get {
				// Without a local array the value comes straight from the source item; once edits
				// exist, the owner resolves it through the row.
				if(values == null && enumeratorItem != null) {
					return owner.GetRowValue(enumeratorItem, index);
				} else
					return owner.GetRowValue(this, index);
			}
			set {
				// Writes go straight to the source item only when there are no local values and
				// the owner allows direct changes; otherwise they go through the row with any edit
				// format string stored for that column.
				if(values == null && enumeratorItem != null && owner.AutoDataSourceChanging)
					owner.SetRowValue(enumeratorItem, index, value);
				else {
					owner.SetRowValue(this, index, value, true, GetEditFormatString(index));
					// A stored edit format string is used for one indexer write only and is then
					// cleared.
					ClearEditFormatString(index);
				}
				owner.DataChanged();
			}
		}

		[DescriptionAttribute("Gets or sets the specified field's value from the corresponding record. ")]
		public object this[string columnName] {
			get {
				if(values == null && enumeratorItem != null)
					return owner.GetRowValue(enumeratorItem, columnName);
				else
					return owner.GetRowValue(this, columnName);
			}
			set {
				if(values == null && enumeratorItem != null && owner.AutoDataSourceChanging)
					owner.SetRowValue(enumeratorItem, columnName, value);
				else {
					// The column's position is looked up so its edit format string can be found.
					int valueIndex = owner.Columns[columnName].Index;
					owner.SetRowValue(this, columnName, value, true, GetEditFormatString(valueIndex));
					ClearEditFormatString(valueIndex);
				}
				owner.DataChanged();
			}
		}

		private object[] Values {
			get {
				// Built lazily, copying each column's value from the source item, so the first
				// local write captures the whole record; with no item every entry starts null.
				if(values == null)
					InitializeValues();
				return values;
			}
		}

		internal bool[] ValuesChanged {
			get {
				if(valuesChanged == null) {
					// Sized to the owner's current column count, with every flag false.
					valuesChanged = new bool[owner.Columns.Count];
					for(int i = 0; i < owner.Columns.Count; i++)
						valuesChanged[i] = false;
				}
				return valuesChanged;
			}
		}

		internal void InitializeValues() {
			if(values == null) {
				values = new object[owner.Columns.Count];
				if(enumeratorItem != null)
					for(int i = 0; i < owner.Columns.Count; i++) {
						values[i] = owner.GetRowValue(enumeratorItem, i);
					}
			}
		}

		private string[] EditFormatStrings {
			get {
				if(editFormatStrings == null)
					editFormatStrings = new string[owner.Columns.Count];
				return editFormatStrings;
			}
		}
		[DescriptionAttribute("Gets the corresponding data source record. ")]
		public object DataSourceItem { get { return enumeratorItem; } }

		internal DataControllerRow(ASPxDataController owner, object enumeratorItem) {
			this.owner = owner;
			this.enumeratorItem = enumeratorItem;
		}

		internal object GetValue(int valueIndex) {
			// Returns null, not the item's value, until a local array exists.
			return values != null ? values[valueIndex] : null;
		}

		internal void SetValue(int valueIndex, object value) {
			Values[valueIndex] = value;
			ValuesChanged[valueIndex] = true;
		}

		internal void SetBufferedValues(object[] value) {
			bufferedValues = value;
		}

		internal void LoadBufferedValues(int index) {
			// SetBufferedValues must have supplied an array at least as long as index + 1.
			bufferedValues[index] = enumeratorItem != null ? owner.GetRowValue(enumeratorItem, index) : owner.GetRowValue(this, index);
		}

		internal object GetBufferedValue(int index) {
			return bufferedValues[index];
		}

		public void SetEditValue(int index, object value, string editFormatString) {
			// An index outside the columns is ignored; otherwise the owner stores the value
			// without a format string and the format string is kept for the next indexer write to
			// this column.
			if(index >= 0 && index < owner.Columns.Count) {
				owner.SetRowValue(this, index, value, false, null);
				EditFormatStrings[index] = editFormatString;
			}
		}

		public void SetEditValue(string columnName, object value, string editFormatString) {
			DataControllerColumn column = owner.Columns[columnName];
			// An unknown column name is ignored.
			if(column != null) {
				owner.SetRowValue(this, columnName, value, false, null);
				EditFormatStrings[column.Index] = editFormatString;
			}
		}

		public void SetDataSourceItem(object value) {
			enumeratorItem = value;
		}

		public object GetOriginalValue(string columnName) {
			// Reads the source item, skipping any local edits.
			return owner.GetRowValue(DataSourceItem, columnName);
		}

		public object GetOriginalValue(int index) {
			return owner.GetRowValue(DataSourceItem, index);
		}

		internal void ClearValues() {
			// Dropping both arrays makes the next read fall back to the source item and the next
			// write take a fresh copy of it.
			values = null;
			valuesChanged = null;
		}

		internal void ClearEditFormatStrings() {
			editFormatStrings = null;
		}

		internal void SetKeyValue(object value) {
			keyValue = value;
		}

		private string GetEditFormatString(int index) {
			return editFormatStrings != null ? editFormatStrings[index] : null;
		}

		private void ClearEditFormatString(int index) {
			if(editFormatStrings != null)
				editFormatStrings[index] = null;
		}

		internal bool CheckValuesChanged() {
			// True as soon as the flags array exists, which includes a read of ValuesChanged that
			// set no flag.
			return valuesChanged != null;
		}
	}
}
