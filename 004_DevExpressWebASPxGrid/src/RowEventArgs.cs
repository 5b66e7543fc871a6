/*
 * Cancellable event arguments carrying a single read-only grid row.
 */
using System.ComponentModel;

namespace DevExpress.Web.ASPxGrid {	
	public class RowEventArgs : CancelEventArgs {
		private Row row;

		public Row Row { 
			get { return row; }
		}
		
		public RowEventArgs(Row row) {
			this.row = row;
		}
	}
}
