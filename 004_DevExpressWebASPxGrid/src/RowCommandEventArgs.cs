/*
 * Arguments for grid row commands before and after they run. BeforeRowCommandEventArgs carries the
 * command name, grid row, data-controller row, grid item and batch-update flag, plus a settable
 * Cancel that starts false. RowCommandEventArgs adds a settable RebindingNeeded, and
 * BeforeStartEditCommandEventArgs adds the column being edited. The last two classes only restate
 * library argument types in this namespace and pass every argument to their bases.
 */
using System;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {	
	/// <summary>
	/// Derives from plain EventArgs, so Cancel is declared here; it starts false and is the only
	/// member a handler can change.
	/// </summary>
	public class BeforeRowCommandEventArgs : EventArgs {
		private ASPxGridItem item;
		private Row row;
		private DataControllerRow dataControllerRow;
		private string commandName;
		private bool batchUpdate;
		private bool cancel = false;

		public ASPxGridItem Item {
			get {
				return item;
			}
		}
		
		public Row Row {
			get {
				return row;
			}
		}
		
		public DataControllerRow DataControllerRow {
			get {
				return dataControllerRow;
			}
		}

		public string CommandName {
			get {
				return commandName;
			}
		}

		public bool BatchUpdate {
			get {
				return batchUpdate;
			}
		}

		public bool Cancel {
			get {
				return cancel;
			} 
			set {
				cancel = value;
			}
		}

		public BeforeRowCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow, ASPxGridItem item, bool batchUpdate) {
			this.item = item;
			this.row = row;
			this.dataControllerRow = dataControllerRow;
			this.commandName = commandName;
			this.batchUpdate = batchUpdate;
		}
	}

	/// <summary>
	/// RebindingNeeded starts at the constructor's value and is settable, so a handler can
	/// overwrite it.
	/// </summary>
	public class RowCommandEventArgs : BeforeRowCommandEventArgs {
		private bool rebindingNeeded;
		
		public bool RebindingNeeded {
			get { return rebindingNeeded; }
			set { rebindingNeeded = value;}
		}

		public RowCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow, ASPxGridItem item, bool batchUpdate, bool rebindingNeeded) :
			base(commandName, row, dataControllerRow, item, batchUpdate) {
				this.rebindingNeeded = rebindingNeeded;
		}
	}

	public class BeforeStartEditCommandEventArgs : BeforeRowCommandEventArgs {
		private Column column;

		public Column Column {
			get { return column; }
		}

		public BeforeStartEditCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow,
			ASPxGridItem item, Column column, bool batchUpdate) :
			base(commandName, row, dataControllerRow, item, batchUpdate) {
			this.column = column;
		}
	}

	public class InitializeNewDataSourceItemEventArgs : DevExpress.Web.ASPxDataControls.InitializeNewDataSourceItemEventArgs {
		public InitializeNewDataSourceItemEventArgs(object newDataSourceItem, bool readOnly) : base(newDataSourceItem, readOnly) {
		}
	}
	
	public class GetNewKeyValueEventArgs : DevExpress.Web.ASPxDataControls.GetNewKeyValueEventArgs {
		public GetNewKeyValueEventArgs(object keyValue) : base(keyValue) {
		}
	}
}
