using System;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains information about rows being hidden within group.
	/// </summary>
	public class RowFetchEventArgs : EventArgs {
		/// <summary>
		/// Initializes a new instance of the RowFetchEventArgs class with the specified parameters.
		/// </summary>
		/// <param name="row">The Row object for which information should be retrieved.</param>
		/// <param name="rowCount">The number of rows contained in the specified row's group.</param>
		public RowFetchEventArgs(Row row, int rowCount) {
			this.row = row;
			this.rowCount = rowCount;
		}

		Row row;
		/// <summary>
		/// Gets the row that identifies the group of interest.
		/// </summary>
		public Row Row {
			get { return row; }
		}

		int rowCount;
		/// <summary>
		/// Gets the number of rows hidden within the grid's specified group.
		/// </summary>
		public int RowCount {
			get { return rowCount; }
		}
	}
}
