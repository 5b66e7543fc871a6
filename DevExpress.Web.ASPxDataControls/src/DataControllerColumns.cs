/*
 * Describes the fields a data controller exposes and keeps them in order.
 * DataControllerColumnCollection gives each inserted column its owning controller and renumbers
 * every column after each change, so Index always equals position. A column takes its name and
 * type from a PropertyDescriptor when one is bound, else from values set through internal setters.
 * Sorting state is mirrored in the owner's SortedColumns list.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;

	public class DataControllerColumnCollection : Collection {
		private ASPxDataController owner = null;

		[DescriptionAttribute("Gets a specific column object from the column collection.")]
		public DataControllerColumn this[int index] { get { return (DataControllerColumn)GetItem(index); } }

		[DescriptionAttribute("Gets a specific column object from the column collection.")]
		public DataControllerColumn this[string fieldName] {
			get {
				for(int i = 0; i < Count; i++) {
					if(this[i].Name == fieldName)
						return this[i];
				}
				return null;
			}
		}

		[DescriptionAttribute("Gets a value indicating whether access to the column collection is synchronized (thread-safe). ")]
		public bool IsSynchronized { get { return false; } }

		[DescriptionAttribute("Gets an object that can be used to synchronize access to the column collection.")]
		public object SyncRoot { get { return this; } }

		public DataControllerColumnCollection() : base() {}
		/// <summary>
		/// Only collections built with this constructor pass a real owner to inserted columns; the
		/// public one leaves it null.
		/// </summary>
		internal DataControllerColumnCollection(ASPxDataController owner) : base(owner) {
			this.owner = owner;
		}

		public override Type GetItemType() {
			return typeof(DataControllerColumn);
		}

		protected override void OnInsert(int index, object value) {
			base.OnInsert(index, value);
			DataControllerColumn column = value as DataControllerColumn;
			// Each inserted column is pointed at this collection's owner, replacing any controller
			// it had.
			column.SetDataController(owner);
		}

		protected override void OnChanged() {
			// Renumbering here keeps Index in step with position; for example, removing the first
			// of three columns gives the other two indexes 0 and 1.
			ResetColumnIndexes();
		}

		internal void ResetColumnIndexes() {
			for(int i = 0, count = Count; i < count; i++) {
				this[i].SetIndex(i);
			}
		}
	}


	/// <summary>
	/// Internal list of columns with typed indexers; the name indexer returns the first exact match
	/// or null.
	/// </summary>
	internal class DataControllerColumns : ArrayList {
		internal new DataControllerColumn this[int index] {
			get { return (DataControllerColumn)base[index]; }
			set { base[index] = value; }
		}

		internal DataControllerColumn this[string name] {
			get {
				for(int i = 0; i < Count; i++) {
					if(this[i].Name == name)
						return this[i];
				}
				return null;
			}
		}
	}

	public class DataControllerColumn : CollectionItem {
		private string name = "";
		private string caption = "";
		private Type dataType = null;
		private bool autoIncrement = false;
		private bool readOnly = false;
		private bool unique = false;
		private bool allowNull = true;
		/// <summary>
		/// -1 is the starting value for the maximum text length.
		/// </summary>
		private int maxLength = -1;
		private int autoIncCurrent = 0;
		private int index = -1;
		private ASPxDataController owner = null;
		/// <summary>
		/// When set, the descriptor's name and property type take over from the name and dataType
		/// fields.
		/// </summary>
		private PropertyDescriptor propDesc = null;
		private SortingOrder sortingOrder = SortingOrder.None;

		internal PropertyDescriptor PropDesc {
			get { return propDesc; }
		}

		internal int AutoIncCurrent {
			get { return autoIncCurrent; }
		}

		[DescriptionAttribute("Gets the name of the corresponding data source field. ")]
		public string Name {
			get { return propDesc != null ? propDesc.Name : name; }
		}

		public string DataField {
			get { return Name; }
		}

		public ASPxDataController DataController {
			get { return owner; }
		}

		[DescriptionAttribute("Gets the caption of the corresponding data source field. ")]
		public string Caption {
			get { return caption; }
		}

		[DescriptionAttribute("Gets a value indicating whether the rows of the corresponding data source field can be edited. ")]
		public bool ReadOnly {
			get { return readOnly; }
			set { readOnly = value; }
		}

		[DescriptionAttribute("Gets or sets a value specifying whether the column's values are incremented automatically when new rows are added to the data controller.")]
		public bool AutoIncrement {
			get { return autoIncrement; }
			set {
				if(value == true) {
					// Only string, int, short, long and Guid columns may auto-increment. The check
					// uses the current DataType, so the type must be set before this is enabled;
					// turning it off is always allowed.
					Type dataType = DataType;
					if(dataType != typeof(string) && dataType != typeof(int) && dataType != typeof(short) &&
						dataType != typeof(long) && dataType != typeof(Guid))
						throw new HttpException((@"Auto incrementing cannot be enabled for column with a data type of """
							+ DataType.ToString() + @""".").ToString());
				}
				autoIncrement = value;
			}
		}

		[DescriptionAttribute("Gets or sets a value indicating whether the values in each row of the column must be unique.")]
		public bool Unique {
			get { return unique; }
			set { unique = value; }
		}

		[DescriptionAttribute("Gets or sets a value specifying whether null values are allowed within the column.")]
		public bool AllowNull {
			get { return allowNull; }
			set { allowNull = value; }
		}

		[DescriptionAttribute("Gets or sets the maximum length of text columns.")]
		public int MaxLength {
			get { return maxLength; }
			set { maxLength = value; }
		}

		[DescriptionAttribute("Gets the type of data stored in the corresponding data source field.")]
		public Type DataType {
			get { return propDesc != null ? propDesc.PropertyType : dataType; }
		}

		[DescriptionAttribute("Gets the location of the corresponding data source field. ")]
		public override int Index {
			get { return index; }
		}

		[DescriptionAttribute("For internal use only.")]
		public SortingOrder SortingOrder {
			get { return sortingOrder; }
			set { SetSortingOrder(value); }
		}

		public DataControllerColumn() : base() {}
		internal DataControllerColumn(ASPxDataController owner, PropertyDescriptor propDesc) {
			this.owner = owner;
			this.propDesc = propDesc;
		}

		private void SetSortingOrder(SortingOrder value) {
			// Membership in the owner's SortedColumns changes only on leaving or entering None;
			// moving between two non-None orders keeps the column where it is in that list. An
			// owner is required.
			if(value != sortingOrder) {
				if(sortingOrder == SortingOrder.None)
					owner.SortedColumns.Add(this);
				if(value == SortingOrder.None)
					owner.SortedColumns.Remove(this);
				sortingOrder = value;
			}
		}

		protected internal void SetDataController(ASPxDataController dataController) {
			this.owner = dataController;
		}

		internal void SetName(string value) {
			this.name = value;
		}

		internal void SetCaption(string value) {
			this.caption = value;
		}

		internal void SetDataType(Type value) {
			this.dataType = value;
		}

		internal void SetIndex(int value) {
			this.index = value;
		}

		internal void SetAutoIncCurrent(int value) {
			this.autoIncCurrent = value;
		}

		public override string  ToString() {
			// Display text falls back from Caption to DataField and then to the runtime type name.
			if (this.Caption != "")
				return this.Caption;
			else
				if (this.DataField != "")
					return this.DataField;
				else
					return this.GetType().Name;
		}

		public override void Assign(CollectionItem source) {
			// Copies every setting except owner and index; sortingOrder is copied directly, so the
			// owner's SortedColumns list is not updated.
			DataControllerColumn column = source as DataControllerColumn;
			if(column != null) {
				this.propDesc = column.propDesc;
				this.name = column.name;
				this.caption = column.caption;
				this.dataType = column.dataType;
				this.autoIncrement = column.autoIncrement;
				this.readOnly = column.readOnly;
				this.unique = column.unique;
				this.allowNull = column.allowNull;
				this.maxLength = column.maxLength;
				this.autoIncCurrent = column.autoIncCurrent;
				this.sortingOrder = column.sortingOrder;
			}
		}

		public bool IsReadOnly() {
			// Unlike the ReadOnly setting, this is true whenever the column has no owner, and
			// otherwise the owner decides.
			return owner == null || owner.IsColumnReadOnly(this);
		}

		internal static string thisExpr = "!";
	}
}
