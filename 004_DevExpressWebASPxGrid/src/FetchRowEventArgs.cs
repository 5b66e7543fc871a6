using System;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains information about events which occur within the grid control as a result of detail rows being fetched.
	/// </summary>
	public class FetchRowEventArgs : EventArgs {
		/// <summary>
		/// Initializes a new instance of the FetchRowEventArgs class.
		/// </summary>
		/// <param name="row">Gets or sets a Row object to be processed after the FetchRow event occurs.</param>
		public FetchRowEventArgs(Row row) {
			this.row = row;
		}

		private Row row;
		/// <summary>
		/// Gets or sets a Row object to be processed after the FetchRow event occurs. 
		/// </summary>
		public Row Row {
			get { return row; }
		}

		private bool visible = true;
		/// <summary>
		/// Gets or sets a value indicating whether the row specified by this event will be visible or hidden within the grid.
		/// </summary>
		public bool Visible {
			get { return visible; }
			set { visible = value; } 
		}
	}
}
