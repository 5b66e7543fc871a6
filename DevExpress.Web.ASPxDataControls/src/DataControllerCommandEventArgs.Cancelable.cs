/*
 * Event-argument classes carry one data-controller command, new-item setup, new key value, value
 * check or row change to its handlers. Some members are set once in the constructor and are
 * read-only. Others have setters, so a handler can change them: RebindingNeeded,
 * NewDataSourceItem, KeyValue, Value and Cancel. The classes derived from CancelEventArgs get
 * their Cancel flag from the base class, while the value-check class defines its own.
 */
namespace DevExpress.Web.ASPxDataControls {
	#region using
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	#endregion using
	#region DataControllerCommandEventArgs
	/// <summary>
	/// Name, Row and BatchUpdate are fixed at construction. Besides the inherited Cancel flag,
	/// RebindingNeeded is the only member a handler can change.
	/// </summary>
	public class DataControllerCommandEventArgs : CancelEventArgs {
		DataControllerRow row;
		string name;
		bool rebindingNeeded;
		bool batchUpdate;
		public DataControllerCommandEventArgs(string name, DataControllerRow row, bool batchUpdate, bool rebindingNeeded) {
			this.name = name;
			this.row = row;
			this.rebindingNeeded = rebindingNeeded;
			this.batchUpdate = batchUpdate;
		}
		public string Name {
			get { return name; }
		}
		public DataControllerRow Row {
			get { return row; }
		}
		public bool RebindingNeeded {
			get { return rebindingNeeded; }
			set { rebindingNeeded = value; }
		}
		public bool BatchUpdate {
			get { return batchUpdate; }
		}
	}
	#endregion DataControllerCommandEventArgs
	#region BeforeDataControllerCommandEventArgs
	/// <summary>
	/// Passes false for rebindingNeeded, so every before-command argument starts with no rebinding
	/// requested until a handler sets it.
	/// </summary>
	public class BeforeDataControllerCommandEventArgs : DataControllerCommandEventArgs {
		public BeforeDataControllerCommandEventArgs(string name, DataControllerRow row, bool batchUpdate)
			:base(name, row, batchUpdate, false) {
		}
	}
	#endregion BeforeDataControllerCommandEventArgs
	#region InitializeNewDataSourceItemEventArgs
	public class InitializeNewDataSourceItemEventArgs : EventArgs {
		object newDataSourceItem;
		bool explicitNew;
		/// <summary>
		/// ExplicitNew is read-only. NewDataSourceItem has a setter, so a handler can replace the
		/// item it was given.
		/// </summary>
		public InitializeNewDataSourceItemEventArgs(object newDataSourceItem, bool explicitNew) {
			this.newDataSourceItem = newDataSourceItem;
			this.explicitNew = explicitNew;
		}
		public object NewDataSourceItem {
			get { return newDataSourceItem; }
			set { newDataSourceItem = value; }
		}
		public bool ExplicitNew {
			get { return explicitNew; }
		}
	}
	#endregion InitializeNewDataSourceItemEventArgs
	#region GetNewKeyValueEventArgs
	public class GetNewKeyValueEventArgs : EventArgs {
		object keyValue;
		/// <summary>
		/// KeyValue starts as the value passed here, and a handler can overwrite it through the
		/// setter.
		/// </summary>
		public GetNewKeyValueEventArgs(object keyValue) {
			this.keyValue = keyValue;
		}
		public object KeyValue {
			get { return keyValue; }
			set { keyValue = value; }
		}
	}
	#endregion GetNewKeyValueEventArgs
	#region ValidateDataControllerValueEventArgs
	/// <summary>
	/// Derives from plain EventArgs and declares its own Cancel field, which starts as false. Value
	/// is writable, so a handler can replace the value being checked as well as reject it.
	/// </summary>
	public class ValidateDataControllerValueEventArgs : EventArgs{
		DataControllerRow row;
		DataControllerColumn column;
		object value;
		bool cancel = false;
		public ValidateDataControllerValueEventArgs(DataControllerRow row, DataControllerColumn column, object value) {
			this.row = row;
			this.column = column;
			this.value = value;
		}
		public DataControllerRow Row {
			get { return row; }
		}
		public DataControllerColumn Column {
			get { return column; }
		}
		public object Value {
			get { return value; }
			set { this.value = value; }
		}
		public bool Cancel {
			get { return cancel; }
			set { cancel = value; }
		}
	}
	#endregion ValidateDataControllerValueEventArgs
	#region DataControllerRowEventArgs
	/// <summary>
	/// Only NewRow is carried. Cancelling uses the Cancel flag inherited from CancelEventArgs.
	/// </summary>
	public class DataControllerRowEventArgs : CancelEventArgs {
		DataControllerRow newRow;
		public DataControllerRowEventArgs(DataControllerRow newRow) {
			this.newRow = newRow;
		}
		public DataControllerRow NewRow {
			get { return newRow; }
		}
	}
	#endregion DataControllerRowEventArgs
}
