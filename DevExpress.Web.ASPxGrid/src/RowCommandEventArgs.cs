/*
 * Extends the data-controls row command arguments with grid-specific data. RowCommandEventArgs
 * adds a settable RebindingNeeded flag seeded from its constructor, and
 * BeforeStartEditCommandEventArgs adds a read-only Column. Both pass every other argument to the
 * base unchanged.
 */
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class RowCommandEventArgs : BeforeRowCommandEventArgs {
		private bool rebindingNeeded;
		/// <summary>
		/// Writable, so a handler can change the value given to the constructor.
		/// </summary>
		public bool RebindingNeeded { get { return rebindingNeeded; } set { rebindingNeeded = value; } }
		public RowCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow, ASPxGridItem item, bool batchUpdate, bool rebindingNeeded) 
			: base(commandName, row, dataControllerRow, item, batchUpdate) {
			this.rebindingNeeded = rebindingNeeded;
		}
	}
	public class BeforeStartEditCommandEventArgs : BeforeRowCommandEventArgs {
		private Column column;
		public Column Column { get { return column; } }
		public BeforeStartEditCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow, ASPxGridItem item, Column column, bool batchUpdate) 
			: base(commandName, row, dataControllerRow, item, batchUpdate) {
			this.column = column;
		}
	}
}
