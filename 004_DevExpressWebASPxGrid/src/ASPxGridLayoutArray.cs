namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains columns and rows in the ASPxGridControl.
	/// </summary>
	internal class ASPxGridLayoutArray {
		ColumnArray columns;
		/// <summary>
		/// Gets and sets columns in the ASPxGridControl.
		/// </summary>
		public ColumnArray Columns {
			get { return columns; }
			set { columns = value; }
		}

		RowArray rows;
		/// <summary>
		/// Gets and sets rows in the ASPxGridControl.
		/// </summary>
		public RowArray Rows {
			get { return rows; }
			set { rows = value; }
		}
	}
}
