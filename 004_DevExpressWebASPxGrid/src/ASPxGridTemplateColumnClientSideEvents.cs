/*
 * Declares the server-side event collections for three kinds of grid column: client template
 * columns, bound template columns that add grouping events, and row button columns. Each property
 * reads or writes a client-side handler through the inherited GetEventHandler and SetEventHandler,
 * keyed by a string equal to the property name. Assign first lets the base class copy its part. It
 * then copies this class's own handlers only when the source is of the same class or a subclass,
 * so each layer of the hierarchy adds its handlers on top of the one below. All three classes
 * report the same client script object class taken from ASPxGrid.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class ASPxGridTemplateColumnClientSideEvents : ClientSideEvents {
		public ASPxGridTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Copies handlers from source. The as-cast yields null for a source of any other
		/// ClientSideEvents type; then only base.Assign runs and the ten handlers below keep their
		/// current values. A subclass source such as ASPxGridBoundTemplateColumnClientSideEvents
		/// passes the cast, so its ten shared handlers are copied as well.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridTemplateColumnClientSideEvents from = source as ASPxGridTemplateColumnClientSideEvents;
			if(from != null) {
				// Each handler property of this class has to appear in this list; a property
				// declared below but not copied here would be lost whenever settings are assigned
				// from another instance.
				this.CustomRenderCell = from.CustomRenderCell;
				this.CustomRenderEditCell = from.CustomRenderEditCell;
				this.CustomRenderHeader = from.CustomRenderHeader;
				this.CustomRenderFooter = from.CustomRenderFooter;
				this.CustomRenderSelection = from.CustomRenderSelection;
				this.BindCell = from.BindCell;
				this.BindEditCell = from.BindEditCell;
				this.GetCellValue = from.GetCellValue;
				this.GetEditValue = from.GetEditValue;
				this.FocusEditor = from.FocusEditor;
			}
		}
		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderCell event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderCell {
			// The key string must be the same in the getter and the setter, or a handler that was
			// set would never be read back; here each key equals its property name.
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderEditCell event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderHeader event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.CustomRenderFooter event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client column's ASPxClientGridColumn.CustomRenderSelection event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderSelection {
			get { return GetEventHandler("CustomRenderSelection"); }
			set { SetEventHandler("CustomRenderSelection", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindCell event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.BindEditCell event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGridColumn.FocusEditor event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client template column's ASPxClientGridColumn.GetEditValue event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}

		[DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.FocusEditor event."), NotifyParentProperty(true), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler FocusEditor {
			get { return GetEventHandler("FocusEditor"); }
			set { SetEventHandler("FocusEditor", value); }
		}

		/// <summary>
		/// Returns ASPxGrid.ColumnClientScriptObjectClass, the same value the other two classes in
		/// this file return, so all three column kinds map to one client object class.
		/// </summary>
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}

	public class ASPxGridBoundTemplateColumnClientSideEvents : ASPxGridTemplateColumnClientSideEvents {
		public ASPxGridBoundTemplateColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Runs the template-column Assign first, which copies the ten shared handlers because any
		/// source of this type also passes that method's cast. It then adds the two grouping
		/// handlers. A plain template-column source fails the cast here, so its grouping handlers
		/// are not copied and the current ones stay unchanged.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridBoundTemplateColumnClientSideEvents from = source as ASPxGridBoundTemplateColumnClientSideEvents;
			if(from != null) {
				this.CustomRenderGroupItem = from.CustomRenderGroupItem;
				this.BindGroupingCell = from.BindGroupingCell;
			}
		}
		/// <summary>
		/// The grouping handlers are declared only on this subclass, so a plain template column
		/// carries no CustomRenderGroupItem or BindGroupingCell handler.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.CustomRenderGroupItem event."), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}

		[NotifyParentProperty(true), DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGridColumn.BindGroupingCell event."), PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}

		/// <summary>
		/// Returns the same value the inherited override already returns.
		/// </summary>
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}

	/// <summary>
	/// Derives directly from ClientSideEvents rather than from the template-column class, so a row
	/// button column has only the two row button handlers plus whatever the base class declares.
	/// </summary>
	public class ASPxGridRowBtnColumnClientSideEvents : ClientSideEvents {
		public ASPxGridRowBtnColumnClientSideEvents(IClientSideEventsOwner owner) : base(owner) {
		}

		/// <summary>
		/// A template-column source fails this cast, so only base.Assign applies and both row
		/// button handlers stay as they were.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ASPxGridRowBtnColumnClientSideEvents from = source as ASPxGridRowBtnColumnClientSideEvents;
			if(from != null) {
				this.CustomRenderRowBtn = from.CustomRenderRowBtn;
				this.BindRowBtn = from.BindRowBtn;
			}
		}
		[PersistenceModeAttribute(PersistenceMode.InnerProperty), NotifyParentProperty(true), DefaultValue(""), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.CustomRenderRowBtn event.")]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}

		[DefaultValue(""), PersistenceModeAttribute(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client row button column's ASPxClientGridColumn.BindRowBtn event."), NotifyParentProperty(true)]
		public ClientSideEventHandler BindRowBtn {
			get { return GetEventHandler("BindRowBtn"); }
			set { SetEventHandler("BindRowBtn", value); }
		}

		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.ColumnClientScriptObjectClass;
		}
	}
}
