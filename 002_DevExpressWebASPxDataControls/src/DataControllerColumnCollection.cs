/*
 * Holds a data controller's columns: inserting a column binds it to the owning controller and,
 * unless the collection is locked, notifies the controller; every removal notifies it too. An
 * internal ArrayList subclass offers typed access by position or by field name.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxDataControllerColumnCollection
	public class DataControllerColumnCollection: Collection {
		private ASPxDataController owner;
		[Description("Gets the column object that has the specified index in the column collection. ")]
		public DataControllerColumn this[int index] {
			get { return GetItem(index) as DataControllerColumn; }
		}
		public DataControllerColumnCollection() : base() {}
		/// <summary>
		/// Linear, case-sensitive match on DataField that returns the first column found, so
		/// duplicates resolve to the lowest index; a null or empty name returns null without
		/// searching.
		/// </summary>
		public DataControllerColumn ColumnByFieldName(string fieldName) {
			if ((fieldName != null) && (fieldName != "")) {
				for (int i = 0; i < base.Count; i++) {
					if (this[i].DataField == fieldName)
						return this[i];
				}
			}
			return null;
		}

		#region ICollection implementation
		[Description("Gets a value indicating whether access to the column collection is synchronized (thread-safe). ")]
		public bool IsSynchronized { get { return false; } }
		[Description("Gets an object that can be used to synchronize access to the column collection.")]
		public object SyncRoot{ get { return this; } }
		#endregion

		#region Collection implementation
		internal DataControllerColumnCollection(ASPxDataController owner) : base() {
			this.owner = owner;
		}
		public override Type GetItemType() {
			return typeof(DataControllerColumn);
		}
		/// <summary>
		/// The controller is assigned before the notification, so the owner sees a column that is
		/// already bound; the notification is skipped while the collection's Locked is set.
		/// </summary>
		protected override void OnInsert(int index, object value) {
			base.OnInsert(index, value);
			DataControllerColumn column = value as DataControllerColumn;
			column.SetDataController(owner);
			if (!Locked)
				OnColumnInsert(column);
		}
		protected override void OnRemoveComplete(int index, object value) {
			base.OnRemoveComplete(index, value);
			OnColumnRemoveComplete();
		}
		#endregion
		protected internal void OnColumnInsert(DataControllerColumn column) {
			owner.OnColumnInsert(column);
		}
		protected internal void OnColumnRemoveComplete() {
			owner.OnColumnRemoveComplete();
		}
	}
	#endregion

	#region DataControllerColumns
	internal class DataControllerColumns: ArrayList {
		protected internal new DataControllerColumn this[int index] {
			get { return (DataControllerColumn)base[index] as DataControllerColumn; }
			set { base[index] = value; }
		}
		/// <summary>
		/// Unlike ColumnByFieldName, this has no guard for an empty name, so "" matches a column
		/// whose DataField is empty.
		/// </summary>
		protected internal DataControllerColumn this[string fieldName] {
			get {
				for (int i = 0; i < Count; i++) {
					if (this[i].DataField == fieldName)
						return this[i];
				}
				return null;
			}
		}
		public DataControllerColumns() : base() {}
	}
	#endregion
}
