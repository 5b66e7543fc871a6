/*
 * Defines the data modes and the contracts between a data controller and the controls that listen
 * to it. Most editing steps in IDataControllerListener come in pairs: a Before method that returns
 * bool and a Do method. These pairs cover starting an edit, updating, cancelling, adding a row and
 * deleting. The remaining members report state changes or give page-size, edit and read-only
 * answers. IGetDataController gives a control a controller and its name, and lets it add and
 * remove listeners.
 */
namespace DevExpress.Web.ASPxDataControls {
	#region using
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	#endregion using
	#region DataMode
	public enum DataMode {
		Browse = 0,
		Insert = 1,
		Append = 2,
		Edit = 3,
		ClientUI = 4,
		Unbound = 5,
		Locked = 6
	}
	#endregion DataMode
	#region IDataControllerListener
	public interface IDataControllerListener {
		int GetPageSize();
		void RowDeleted();
		bool CanEdit();
		bool GetReadOnly();
		void DataSourceChanged();
		void DesignerDataSourceChanged();
		void DesignerDataSourceNameChanged();
		void ClientSideModeChanged();
		void ReadOnlyChanged();
		void FocusedChanged();
		void RebindingNeeded();
		void DataModeChanged();
		bool ValidateEditValues();
		void StoreEditValues();
		void RemoveRowInternal(DataControllerRow row);
		bool BeforeStartEdit(DataControllerRow row);
		void DoStartEdit();
		bool BeforeUpdate();
		void DoUpdate();
		bool BeforeCancel();
		void DoCancel();
		/// <summary>
		/// beforeRow is the row the new row is placed against, and append selects appending instead
		/// of inserting.
		/// </summary>
		bool BeforeNewRow(DataControllerRow beforeRow, bool append);
		void DoNewRow(bool append);
		void DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append);
		bool BeforeDeleteRow(DataControllerRow row);
		void DoDeleteRow(DataControllerRow row);
	}
	#endregion IDataControllerListener
	#region IGetDataController
	/// <summary>
	/// AddListener and RemoveListener take the same listener type, so a control can register and
	/// later unregister the same object.
	/// </summary>
	public interface IGetDataController {
		ASPxDataController GetDataController();
		string GetDataControllerName();
		void AddListener(IDataControllerListener listener);
		void RemoveListener(IDataControllerListener listener);
	}
	#endregion IGetDataController
	#region ValidateRulesMessagesEventArgs
	public class ValidateRulesMessagesEventArgs : EventArgs {
		private string targetName;
		private string message;
		/// <summary>
		/// The constructor is internal, so only this assembly can create instances. Outside
		/// handlers can only read TargetName and Message.
		/// </summary>
		internal ValidateRulesMessagesEventArgs(string targetName, string message) {
			this.targetName = targetName;
			this.message = message;
		}
		public string TargetName {
			get { return targetName; }
		}
		public string Message {
			get { return message; }
		}
	}
	#endregion ValidateRulesMessagesEventArgs
}
