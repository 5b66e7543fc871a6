using System;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains information about the ASPxGrid groupRowFetch event.
	/// </summary>
	internal class GroupRowFetchEventArgs : EventArgs {
		/// <summary>
		///	Initializes a new instance of the GroupRowFetchEventArgs class.
		/// </summary>
		/// <param name="row">A value that specifies the Row object for which information should be retrieved.</param>
		/// <param name="groupValues">A array of objects containing the values of the specified row's group.</param>
		/// <param name="groupColumns">An array of columns that identifies the grouping column.</param>
		/// <param name="itemValue">The value of the specified row's item.</param>
		public GroupRowFetchEventArgs(Row row, object[] groupValues, ColumnArray groupColumns, object itemValue) {
			this.row = row;
			this.groupValues = groupValues;
			this.itemValue = itemValue;
			this.groupColumns = groupColumns;
		}

		private Row row;
		/// <summary>
		/// Gets the Row object that identifies the group of interest.
		/// </summary>
		public Row Row {
			get { return row; }
		}

		private ColumnArray groupColumns;
		/// <summary>
		/// Gets the array of columns that identifies the grouping column.
		/// </summary>
		public ColumnArray GroupColumns {
			get { return groupColumns; }
		}

		private object itemValue;
		/// <summary>
		/// Gets a value that specifies the specified row's item.
		/// </summary>
		public object ItemValue {
			get { return itemValue; }
		}

		private object[] groupValues;
		/// <summary>
		/// Gets an array of objects containing the values of the specified row's group.
		/// </summary>
		public object[] GroupValues {
			get { return groupValues; }
		}
	}
}
