using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Provides access to the client-side event handlers and the client object type for client-side template columns.
	/// </summary>
	public class ASPxGridTemplateColumnClientSideEvents : ClientSideEvents {
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderCell"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderCell event.")
		]
		public ClientSideEventHandler CustomRenderCell {
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderEditCell"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderEditCell event.")
		]
		public ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderHeader"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderHeader event.")
		]
		public ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderFooter"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderFooter event.")
		]
		public ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}
		/// <summary>
		/// Gets an object that allows a client-side handler to be specified for a client column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderSelection"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client column's ASPxClientGridColumn.CustomRenderSelection event.")
		]
		public ClientSideEventHandler CustomRenderSelection {
			get { return GetEventHandler("CustomRenderSelection"); }
			set { SetEventHandler("CustomRenderSelection", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.BindCell"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindCell event.")
		]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.BindEditCell"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindEditCell event.")
		]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client template column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.GetEditValue"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.GetEditValue event.")
		]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client grid's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.FocusEditor"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.FocusEditor event.")
		]
		public ClientSideEventHandler FocusEditor {
			get { return GetEventHandler("FocusEditor"); }
			set { SetEventHandler("FocusEditor", value); }
		}
		/// <summary>
		/// Gets an object that allows a client-side handler to be specified for a client grid's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.GetCellValue"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGridColumn.FocusEditor event.")
		]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}
		/// <summary>
		/// Initializes a new instance of the ASPxGridTemplateColumnClientSideEvents class with the specified parameters.
		/// </summary>
		/// <param name="owner">An interface that specifies a client-side events owner.</param>
		public ASPxGridTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
		/// <summary>
		/// Copies the properties of a specific client-side events object to the current one.
		/// </summary>
		/// <param name="source">The source client-side events to be copied.</param>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridTemplateColumnClientSideEvents eventsSource = source as ASPxGridTemplateColumnClientSideEvents;
			if (eventsSource != null) {
				CustomRenderCell = eventsSource.CustomRenderCell;
				CustomRenderEditCell = eventsSource.CustomRenderEditCell;
				CustomRenderHeader = eventsSource.CustomRenderHeader;
				CustomRenderFooter = eventsSource.CustomRenderFooter;
				CustomRenderSelection = eventsSource.CustomRenderSelection;
				BindCell = eventsSource.BindCell;
				BindEditCell = eventsSource.BindEditCell;
				GetCellValue = eventsSource.GetCellValue;
				GetEditValue = eventsSource.GetEditValue;
				FocusEditor = eventsSource.FocusEditor;
			}
		}
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}
	/// <summary>
	/// Provides access to the client-side event handlers and the client object type for client-side data bound template columns.
	/// </summary>
	public class ASPxGridBoundTemplateColumnClientSideEvents : ASPxGridTemplateColumnClientSideEvents {
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client grid's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderGroupItem"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.CustomRenderGroupItem event.")
		]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client grid's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.BindGroupingCell"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.BindGroupingCell event.")
		]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}
		/// <summary>
		/// Initializes a new instance of the ASPxGridBoundTemplateColumnClientSideEvents class with the specified parameters.
		/// </summary>
		/// <param name="owner">An interface that specifies a client-side events owner.</param>
		public ASPxGridBoundTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
		/// <summary>
		/// Copies the properties of a specific client-side events object to the current one.
		/// </summary>
		/// <param name="source">The source client-side events to be copied.</param>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridBoundTemplateColumnClientSideEvents eventsSource = source as ASPxGridBoundTemplateColumnClientSideEvents;
			if (eventsSource != null) {
				CustomRenderGroupItem = eventsSource.CustomRenderGroupItem;
				BindGroupingCell = eventsSource.BindGroupingCell;
			}
		}
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}
	/// <summary>
	/// Provides access to the client-side event handlers and the client object type for client-side row button columns.
	/// </summary>
	public class ASPxGridRowBtnColumnClientSideEvents : ClientSideEvents {
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client row button column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.CustomRenderRowBtn"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.CustomRenderRowBtn event.")
		]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}
		/// <summary>
		/// Gets an object that allows you to specify a client-side handler for a client row button column's <see cref="DevExpress.Web.ASPxGrid.Rendering.ASPxClientGridColumn.BindRowBtn"/> event.
		/// </summary>
		[
		DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.BindRowBtn event.")
		]
		public ClientSideEventHandler BindRowBtn {
			get { return GetEventHandler("BindRowBtn"); }
			set { SetEventHandler("BindRowBtn", value); }
		}
		/// <summary>
		/// Initializes a new instance of the ASPxGridRowBtnColumnClientSideEvents class with the specified parameters.
		/// </summary>
		/// <param name="owner">An interface that specifies a client-side events owner.</param>
		public ASPxGridRowBtnColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }
		/// <summary>
		/// Copies the properties of a specific client-side events object to the current one.
		/// </summary>
		/// <param name="source">The source client-side events to be copied.</param>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridRowBtnColumnClientSideEvents eventsSource = source as ASPxGridRowBtnColumnClientSideEvents;
			if (eventsSource != null) {
				CustomRenderRowBtn = eventsSource.CustomRenderRowBtn;
				BindRowBtn = eventsSource.BindRowBtn;
			}
		}
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}
}
