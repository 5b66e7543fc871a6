/*
 * Defines an unbound grid column whose cells come from up to four optional templates: header,
 * item, edit item and footer. Editor features are switched off: the editor type is fixed at None,
 * there are no editor properties, and the group item style is hidden from the designer. Data and
 * alternating rows instantiate the item template, edit rows instantiate the edit template, and
 * every other row type is handed to the base column. Setting a template makes the grid rebuild its
 * controls. Templates are copied by Assign, listed and rendered as named patterns, and kept in
 * view state in fixed slots.
 */
using System.ComponentModel;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public class TemplateColumn: Column {
		private ITemplate headerTemplate;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private ITemplate footerTemplate;
		private ASPxGridTemplateColumnClientSideEvents clientSideEvents;
		[Browsable(false), DefaultValue(EditorType.None)]
		public override EditorType EditorType {
			// Always reports None; the setter discards any assigned value.
			get { return EditorType.None ; }
			set { } 
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditorProperties EditorProperties { get { return null; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle GroupItemStyle { get { return base.GroupItemStyle; } }
		[DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell)), 
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
		public virtual ITemplate HeaderTemplate {
			get { return headerTemplate; }
			set {
				headerTemplate = value;
				// An attached grid recreates its controls so the new template is used; a detached
				// column only stores the value. The other three template setters follow the same
				// rule.
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell)), 
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
		public virtual ITemplate ItemTemplate {
			get { return itemTemplate; }
			set {
				itemTemplate = value;
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell)), 
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
		public virtual ITemplate EditItemTemplate {
			get { return editItemTemplate; }
			set {
				editItemTemplate = value;
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell)), 
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
		public virtual ITemplate FooterTemplate {
			get { return footerTemplate; }
			set {
				footerTemplate = value;
				if(Grid != null) Grid.ResetControlsCreated();
			}
		}
		[NotifyParentProperty(true), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that lists the client-side events specific to a column of the TemplateColumn type.")]
		public ASPxGridTemplateColumnClientSideEvents ClientSideEvents {
			get {
				// Created on first read and bound to this column, so the getter never returns
				// null.
				if(clientSideEvents == null)
					clientSideEvents = new ASPxGridTemplateColumnClientSideEvents(this);
				return clientSideEvents;
			}
		}
		protected override string ColumnType { get { return "TemplateColumn"; } }
		public void Assign(TemplateColumn column) {
			base.Assign(column);
		}
		public override void Assign(DevExpress.Web.ASPxDataControls.CollectionItem source) {
			// Base settings are copied first. Templates and events are copied only from another
			// TemplateColumn; the template objects are shared by reference, and the events are
			// copied through their own Assign.
			base.Assign(source);
			TemplateColumn sourceColumn = source as TemplateColumn;
			if(sourceColumn != null) {
				headerTemplate = sourceColumn.headerTemplate;
				itemTemplate = sourceColumn.ItemTemplate;
				editItemTemplate = sourceColumn.EditItemTemplate;
				footerTemplate = sourceColumn.FooterTemplate;
				ClientSideEvents.Assign(sourceColumn.ClientSideEvents);
			}
		}
		/// <summary>
		/// Each Get*Template override returns this column's own template when it is set, and
		/// otherwise the base column's.
		/// </summary>
		protected override ITemplate GetHeaderTemplate() {
			if(headerTemplate != null) return headerTemplate;
			return base.GetHeaderTemplate();
		}
		protected override ITemplate GetItemTemplate() {
			if(itemTemplate != null) return itemTemplate;
			return base.GetItemTemplate();
		}
		protected override ITemplate GetEditItemTemplate() {
			if(editItemTemplate != null) return editItemTemplate;
			return base.GetEditItemTemplate();
		}
		protected override ITemplate GetFooterTemplate() {
			if(footerTemplate != null) return footerTemplate;
			return base.GetFooterTemplate();
		}
		/// <summary>
		/// Only item, alternating and edit rows receive the row's DataItem, so bindings inside
		/// those templates can read row data. Other item types leave the cell's DataItem untouched.
		/// </summary>
		protected override void InitializeTemplateCell(ASPxGridCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					cell.DataItem = item.DataItem;
					break;
			}
		}
		protected override void CreateCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			// The template is looked up through GetItemTemplate, so the base template is used when
			// no item template is set. If neither exists, the cell stays empty.
			ITemplate template = GetItemTemplate();
			if(template != null) {
				template.InstantiateIn(cell);
			}
		}
		protected override void CreateEditCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			// Uses the same fallback as CreateCellControl, but for the edit template of the row
			// being edited.
			ITemplate template = GetEditItemTemplate();
			if(template != null) {
				template.InstantiateIn(cell);
			}
		}
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			// Data and alternating rows get item-template content, edit rows get edit-template
			// content, and every other type goes to the base. The result is always true.
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
					CreateCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.EditItem:
					CreateEditCellControl(cell, columnIndex, item, dataBind);
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			return true;
		}
		/// <summary>
		/// Lists the names of the templates that are set, in the order item, edit item, header,
		/// footer. The list is empty when none are set.
		/// </summary>
		protected override ArrayList GetActiveTemplateArray() {
			ArrayList list = new ArrayList();
			if(itemTemplate != null) list.Add("ItemTemplate");
			if(editItemTemplate != null) list.Add("EditItemTemplate");
			if(headerTemplate != null) list.Add("HeaderTemplate");
			if(footerTemplate != null) list.Add("FooterTemplate");
			return list;
		}
		/// <summary>
		/// Writes one pattern per set template, in the same order and under the same names as
		/// GetActiveTemplateArray. Each pattern uses a fresh cell container that is tied to no item
		/// or row.
		/// </summary>
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			if(itemTemplate != null) 
				UseTemplate(writer, itemTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "ItemTemplate");
			if(editItemTemplate != null)
				UseTemplate(writer, editItemTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "EditItemTemplate");
			if(headerTemplate != null) 
				UseTemplate(writer, headerTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "HeaderTemplate");
			if(footerTemplate != null)
				UseTemplate(writer, footerTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "FooterTemplate");
		}		
		/// <summary>
		/// Builds pattern controls for the same templates, with the same names and detached
		/// containers as RenderTemplatePatterns.
		/// </summary>
		protected override void CreateTemplatePatternControls() {
			if(itemTemplate != null) 
				CreateTemplatePatternControl("ItemTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), itemTemplate);
			if(editItemTemplate != null) 
				CreateTemplatePatternControl("EditItemTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), editItemTemplate);
			if(headerTemplate != null) 
				CreateTemplatePatternControl("HeaderTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), headerTemplate);
			if(footerTemplate != null) 
				CreateTemplatePatternControl("FooterTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), footerTemplate);
		}
		protected override ClientSideEvents GetClientSideEvents() {
			// Hands the lazily created events object to the base class, so it is never null.
			return ClientSideEvents;
		}
		protected override string CreateStartupClientSideEventsScript(string columnVar) {
			// In server-side mode the script is built from this column's events using the
			// "CustomRenderSelection" event name. In every other mode the base script is used.
			if(Grid.IsServerSideMode())
				return ClientSideEvents.GetEventStartupScript(columnVar, "CustomRenderSelection");
			else
				return base.CreateStartupClientSideEventsScript(columnVar);
		}
		protected override void LoadViewState(object savedState) {
			// The saved state is a two-slot array: base state in slot 0, template states or null
			// in slot 1. When savedState is null, nothing changes.
			if(savedState != null) {
				object[] values = (object[])savedState;
				if(values[0] != null) 
					base.LoadViewState(values[0]);
				if(values[1] != null) {
					object[] templateStates = (object[])values[1];
					// Slots 0 to 3 are header, item, edit item and footer, matching SaveViewState.
					// A null slot keeps the current template instead of clearing it.
					if(templateStates[0] != null) headerTemplate = Utils.LoadTemplateState(Grid, templateStates[0]);
					if(templateStates[1] != null) itemTemplate = Utils.LoadTemplateState(Grid, templateStates[1]);
					if(templateStates[2] != null) editItemTemplate = Utils.LoadTemplateState(Grid, templateStates[2]);
					if(templateStates[3] != null) footerTemplate = Utils.LoadTemplateState(Grid, templateStates[3]);
				}
			}
		}
		protected override object SaveViewState() {
			object[] values = new object[2];
			values[0] = base.SaveViewState();
			// Slot 1 is written only when at least one template is set. In that case all four
			// slots go through SaveTemplateState, including those for unset templates.
			if(headerTemplate != null || itemTemplate != null || editItemTemplate != null || footerTemplate != null) {
				object[] templateStates = new object[4];
				templateStates[0] = Utils.SaveTemplateState(headerTemplate);
				templateStates[1] = Utils.SaveTemplateState(itemTemplate);
				templateStates[2] = Utils.SaveTemplateState(editItemTemplate);
				templateStates[3] = Utils.SaveTemplateState(footerTemplate);
				values[1] = templateStates;
			}
			return values;
		}
	}
}
