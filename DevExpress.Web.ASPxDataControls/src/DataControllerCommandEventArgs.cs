/*
 * Event argument types that the data controller passes to handlers for row commands, new items,
 * key generation, value validation, searching and row comparison. Most fields are fixed at
 * construction; the writable ones (Cancel, RebindingNeeded, NewDataSourceItem, KeyValue, Value,
 * Handled, Result) are how a handler sends its answer back to the code that raised the event.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;

	/// <summary>
	/// Raised before a command runs; a handler sets Cancel to stop it. BatchUpdate tells whether
	/// the command is part of a batch.
	/// </summary>
	public class BeforeDataControllerCommandEventArgs : EventArgs {
		private DataControllerRow dataControllerRow;
		public DataControllerRow DataControllerRow { get { return dataControllerRow; } }

		private string commandName;
		public string CommandName { get { return commandName; } }

		private bool cancel = false;
		public bool Cancel { get { return cancel; } set { cancel = value; } }

		private bool batchUpdate;
		public bool BatchUpdate { get { return batchUpdate; } }

		public BeforeDataControllerCommandEventArgs(string commandName, DataControllerRow dataControllerRow, bool batchUpdate) {
			this.dataControllerRow = dataControllerRow;
			this.commandName = commandName;
			this.batchUpdate = batchUpdate;
		}
	}

	/// <summary>
	/// Adds RebindingNeeded, which starts at the value the raiser passes and which a handler may
	/// change.
	/// </summary>
	public class DataControllerCommandEventArgs : BeforeDataControllerCommandEventArgs {
		private bool rebindingNeeded;
		public bool RebindingNeeded { get { return rebindingNeeded; } set { rebindingNeeded = value; } }

		public DataControllerCommandEventArgs(string commandName, DataControllerRow dataControllerRow, bool batchUpdate, bool rebindingNeeded) : base(commandName, dataControllerRow, batchUpdate) {
			this.rebindingNeeded = rebindingNeeded;
		}
	}

	/// <summary>
	/// Inherits Cancel from CancelEventArgs so handlers can veto the operation on the row.
	/// </summary>
	public class DataControllerRowEventArgs : CancelEventArgs {
		private DataControllerRow dataControllerRow;
		public DataControllerRow DataControllerRow { get { return dataControllerRow; } }

		public DataControllerRowEventArgs(DataControllerRow dataControllerRow) {
			this.dataControllerRow = dataControllerRow;
		}
	}

	public class InitializeNewDataSourceItemEventArgs : EventArgs {
		private object newDataSourceItem = null;
		public object NewDataSourceItem { 
			get { return newDataSourceItem; } 
			set {
				// Replacing the new item is refused with an HttpException when the raiser marked
				// it read-only; reading it is always allowed.
				if(readOnly)
					throw new System.Web.HttpException(string.Format("The {0} property is read only for this type of data source.", "NewDataSourceItem"));
				newDataSourceItem = value;
			}
		}

		private bool readOnly;
		public bool ReadOnly { get { return readOnly; } }


		public InitializeNewDataSourceItemEventArgs(object newDataSourceItem, bool readOnly) {
			this.newDataSourceItem = newDataSourceItem;
			this.readOnly = readOnly;
		}
	}

	/// <summary>
	/// A handler may replace the proposed key value, which starts as the one passed in.
	/// </summary>
	public class GetNewKeyValueEventArgs : EventArgs {
		private object keyValue = null;
		public object KeyValue { get { return keyValue; } set { keyValue = value; } }

		public GetNewKeyValueEventArgs(object keyValue) {
			this.keyValue = keyValue;
		}
	}

	/// <summary>
	/// A handler may change Value and may set Cancel; Cancel starts false.
	/// </summary>
	public class ValidateValueEventArgs : EventArgs {
		private object val;
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		private bool cancel = false;

		public object Value { get { return val; } set { val = value; } }

		public ValidateValueEventArgs(object value) {
			val = value;
		}
	}

	/// <summary>
	/// Adds the row and column being validated to the base value and Cancel.
	/// </summary>
	public class ValidateDataControllerValueEventArgs : ValidateValueEventArgs {
		private DataControllerRow row;
		private DataControllerColumn column;
		public DataControllerRow Row { get { return row; } }
		public DataControllerColumn DataControllerColumn { get { return column; } }

		public ValidateDataControllerValueEventArgs(DataControllerRow row, DataControllerColumn column, object value) : base(value) {
			this.row = row;
			this.column = column;
		}
	}

	/// <summary>
	/// Reports a finished search: the column and text searched for, and the row found.
	/// </summary>
	public class AfterSearchEventArgs : EventArgs {
		private DataControllerColumn searchColumn;
		public DataControllerColumn SearchColumn { get { return searchColumn; } }

		private string searchString;
		public string SearchString { get { return searchString; } }

		private DataControllerRow foundRow;
		public DataControllerRow FoundRow { get { return foundRow; } }


		public AfterSearchEventArgs(DataControllerColumn searchColumn, string searchString, DataControllerRow foundRow) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
			this.foundRow = foundRow;
		}
	}

	public class CompareRowsEventArgs : EventArgs {
		private DataControllerColumn column;
		public DataControllerColumn Column { get { return column; } }
		private DataControllerRow row1;
		public DataControllerRow Row1 { get { return row1; } }
		private DataControllerRow row2;
		public DataControllerRow Row2 { get { return row2; } }
		private object value1;
		public object Value1 { get { return value1; } }
		private object value2;
		public object Value2 { get { return value2; } }
		/// <summary>
		/// Sorting is the field's default, but the constructor always sets the action from its
		/// argument.
		/// </summary>
		private CompareRowsAction action = CompareRowsAction.Sorting;
		public CompareRowsAction Action { get { return action; } }
		private bool handled = false;
		/// <summary>
		/// A handler sets Handled to true and writes Result to supply its own comparison; Result
		/// starts at 0.
		/// </summary>
		public bool Handled { get { return handled; } set { handled = value; } }
		private int result = 0;
		public int Result { get { return result; } set { result = value; } }

		public CompareRowsEventArgs(DataControllerColumn column, DataControllerRow row1, DataControllerRow row2, object value1, object value2, CompareRowsAction action) {
			this.column = column;
			this.row1 = row1;
			this.row2 = row2;
			this.value1 = value1;
			this.value2 = value2;
			this.action = action;
		}
	}
}
