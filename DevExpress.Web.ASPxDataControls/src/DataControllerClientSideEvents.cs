/*
 * A set of client-side event handlers for the data controller: eleven data events and three
 * navigation events. Each property reads and writes its handler through the base class under a
 * string key equal to the property name. Most data operations come as Before/After pairs for new
 * row, start edit, update, cancel and delete. ValidateValue, the two focus events and AfterSearch
 * stand alone. Assign copies the base state and then all fourteen handlers from another instance
 * of this type.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls {
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class DataControllerClientSideEvents : ClientSideEvents {
		public DataControllerClientSideEvents(IClientSideEventsOwner owner) : base(owner) {}
		
		#region Data

		[
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeNewRow event.")
		]
		public ClientSideEventHandler BeforeNewRow { 
			// The key "BeforeNewRow" is used for both get and set. Renaming one side alone would
			// make the stored handler unreachable through this property.
			get { return GetEventHandler("BeforeNewRow"); }
			set { SetEventHandler("BeforeNewRow", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterNewRow event.")
		]
		public ClientSideEventHandler AfterNewRow { 
			get { return GetEventHandler("AfterNewRow"); }
			set { SetEventHandler("AfterNewRow", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets or sets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeStartEdit event.")
		]
		public ClientSideEventHandler BeforeStartEdit { 
			// The Before and After handlers for each operation are stored under separate keys, so
			// setting one of them leaves the other as it was.
			get { return GetEventHandler("BeforeStartEdit"); }
			set { SetEventHandler("BeforeStartEdit", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterStartEdit event.")
		]
		public ClientSideEventHandler AfterStartEdit { 
			get { return GetEventHandler("AfterStartEdit"); }
			set { SetEventHandler("AfterStartEdit", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeUpdate event.")
		]
		public ClientSideEventHandler BeforeUpdate { 
			get { return GetEventHandler("BeforeUpdate"); }
			set { SetEventHandler("BeforeUpdate", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterUpdate event.")
		]
		public ClientSideEventHandler AfterUpdate { 
			get { return GetEventHandler("AfterUpdate"); }
			set { SetEventHandler("AfterUpdate", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeCancel event.")
		]
		public ClientSideEventHandler BeforeCancel { 
			get { return GetEventHandler("BeforeCancel"); }
			set { SetEventHandler("BeforeCancel", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterCancel event.")
		]
		public ClientSideEventHandler AfterCancel { 
			get { return GetEventHandler("AfterCancel"); }
			set { SetEventHandler("AfterCancel", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.BeforeDelete event.")
		]
		public ClientSideEventHandler BeforeDelete { 
			get { return GetEventHandler("BeforeDelete"); }
			set { SetEventHandler("BeforeDelete", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterDelete event.")
		]
		public ClientSideEventHandler AfterDelete { 
			get { return GetEventHandler("AfterDelete"); }
			set { SetEventHandler("AfterDelete", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.ValidateValue event.")
		]
		public ClientSideEventHandler ValidateValue { 
			// ValidateValue has no Before/After pair; it is a single handler stored under its own
			// key.
			get { return GetEventHandler("ValidateValue"); }
			set { SetEventHandler("ValidateValue", value); }
		}
		#endregion
			
		#region Navigation
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanging event.")
		]
		public ClientSideEventHandler FocusedChanging { 
			// The navigation handlers use the same key scheme as the data handlers; only the
			// grouping differs.
			get { return GetEventHandler("FocusedChanging"); }
			set { SetEventHandler("FocusedChanging", value); }
		}
		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.FocusedChanged event.")
		]
		public ClientSideEventHandler FocusedChanged { 
			get { return GetEventHandler("FocusedChanged"); }
			set { SetEventHandler("FocusedChanged", value); }
		}

		[ 
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client data controller's ASPxClientDataController.AfterSearch event.")
		]
		public ClientSideEventHandler AfterSearch { 
			get { return GetEventHandler("AfterSearch"); }
			set { SetEventHandler("AfterSearch", value); }
		}
		#endregion
		/// <summary>
		/// The base part is always copied. The fourteen handlers are copied only when the source is
		/// a DataControllerClientSideEvents; for any other ClientSideEvents type they keep their
		/// current values.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DataControllerClientSideEvents valueSource = source as DataControllerClientSideEvents;
			if(valueSource != null){
				// Copying goes through the property setters, so each value is stored under the
				// same key its getter reads.
				BeforeNewRow = valueSource.BeforeNewRow;
				AfterNewRow = valueSource.AfterNewRow;
				
				BeforeStartEdit = valueSource.BeforeStartEdit;
				AfterStartEdit = valueSource.AfterStartEdit;

				BeforeUpdate = valueSource.BeforeUpdate;
				AfterUpdate = valueSource.AfterUpdate;

				BeforeCancel = valueSource.BeforeCancel;
				AfterCancel = valueSource.AfterCancel;

				BeforeDelete = valueSource.BeforeDelete;
				AfterDelete = valueSource.AfterDelete;

				ValidateValue = valueSource.ValidateValue;

				FocusedChanging = valueSource.FocusedChanging;
				FocusedChanged = valueSource.FocusedChanged;

				AfterSearch = valueSource.AfterSearch;
			}
		}
		
		/// <summary>
		/// The client class name comes from ASPxDataController, so these handlers belong to the
		/// client object of that type.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() { return ASPxDataController.DataControllerClientScriptObjectClass; }
	}
}
