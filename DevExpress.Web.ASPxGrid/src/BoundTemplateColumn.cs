/*
 * Extends a bound column with five optional templates: header, item, edit item, group item and
 * footer. Any template that is set takes precedence over the base column's template of the same
 * kind, and unset ones fall back to the base. Setting a template makes the owning grid rebuild its
 * controls. The same five templates are copied by Assign, listed and rendered as named patterns,
 * and saved to and restored from view state in fixed slots. Client-side events are created on
 * first use and replace the base startup script when the grid is in server-side mode.
 */
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public class BoundTemplateColumn: BoundColumn {
		private ITemplate headerTemplate;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private ITemplate groupItemTemplate;
		private ITemplate footerTemplate;
		private ASPxGridBoundTemplateColumnClientSideEvents clientSideEvents;
		[DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), TemplateContainer(typeof(ASPxGridCell)),
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false)]
		public virtual ITemplate HeaderTemplate {
			get { return headerTemplate; }
			set {
				headerTemplate = value;
				// A column not yet attached to a grid only stores the value; an attached one also
				// makes the grid recreate its controls so the new template takes effect. The other
				// four template setters follow the same rule.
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
		public virtual ITemplate GroupItemTemplate {
			get { return groupItemTemplate; }
			set {
				groupItemTemplate = value;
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
		[NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that lists the client-side events specific to a column of the BoundTemplateColumn type.")]
		public ASPxGridBoundTemplateColumnClientSideEvents ClientSideEvents {
			get {
				// Created on first read and bound to this column, so the getter never returns null
				// and Assign can copy into it directly.
				if(clientSideEvents == null)
					clientSideEvents = new ASPxGridBoundTemplateColumnClientSideEvents(this);
				return clientSideEvents;
			}
		}
		public void Assign(BoundTemplateColumn column) {
			base.Assign(column);
		}
		public override void Assign(DevExpress.Web.ASPxDataControls.CollectionItem source) {
			// Base settings are copied first. Templates and client events are copied only when the
			// source is also a BoundTemplateColumn; any other column type contributes base
			// settings alone.
			base.Assign(source);
			BoundTemplateColumn sourceColumn = source as BoundTemplateColumn;
			if(sourceColumn != null) {
				// The template fields are assigned by reference, so both columns share the same
				// template objects. The events object is copied through its own Assign instead.
				headerTemplate = sourceColumn.headerTemplate;
				itemTemplate = sourceColumn.ItemTemplate;
				editItemTemplate = sourceColumn.EditItemTemplate;
				groupItemTemplate = sourceColumn.GroupItemTemplate;
				footerTemplate = sourceColumn.FooterTemplate;
				ClientSideEvents.Assign(sourceColumn.ClientSideEvents);
			}
		}
		protected override bool IsColumnSizingEnabled() {
			// Column sizing depends on EnableColumnSizing alone, with no further condition added
			// here.
			return EnableColumnSizing;
		}
		/// <summary>
		/// Each Get*Template override returns this column's own template when it is set, and
		/// otherwise whatever the base column supplies.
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
		protected override ITemplate GetGroupItemTemplate() {
			if(groupItemTemplate != null) return groupItemTemplate;
			return base.GetGroupItemTemplate();
		}
		protected override ITemplate GetFooterTemplate() {
			if(footerTemplate != null) return footerTemplate;
			return base.GetFooterTemplate();
		}
		/// <summary>
		/// Lists the names of the templates that are set, in the order item, edit item, group item,
		/// header, footer. The list is empty when none are set; the names match those used by the
		/// pattern methods below.
		/// </summary>
		protected override ArrayList GetActiveTemplateArray() {
			ArrayList list = new ArrayList();
			if(itemTemplate != null) list.Add("ItemTemplate");
			if(editItemTemplate != null) list.Add("EditItemTemplate");
			if(groupItemTemplate != null) list.Add("GroupItemTemplate");
			if(headerTemplate != null) list.Add("HeaderTemplate");
			if(footerTemplate != null) list.Add("FooterTemplate");
			return list;
		}
		/// <summary>
		/// Writes one pattern per set template, in the same order as GetActiveTemplateArray. Each
		/// pattern gets a fresh cell container that is tied to no item or row and has an empty
		/// width.
		/// </summary>
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			if(itemTemplate != null)
				UseTemplate(writer, itemTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "ItemTemplate");
			if(editItemTemplate != null)
				UseTemplate(writer, editItemTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "EditItemTemplate");
			if(groupItemTemplate != null)
				UseTemplate(writer, groupItemTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "GroupItemTemplate");
			if(headerTemplate != null)
				UseTemplate(writer, headerTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "HeaderTemplate");
			if(footerTemplate != null)
				UseTemplate(writer, footerTemplate, new ASPxGridCell(Grid, null, null, Unit.Empty), "FooterTemplate");
		}
		/// <summary>
		/// Builds pattern controls for the same set of templates, with the same names and detached
		/// containers as RenderTemplatePatterns.
		/// </summary>
		protected override void CreateTemplatePatternControls() {
			if(itemTemplate != null)
				CreateTemplatePatternControl("ItemTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), itemTemplate);
			if(editItemTemplate != null)
				CreateTemplatePatternControl("EditItemTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), editItemTemplate);
			if(groupItemTemplate != null)
				CreateTemplatePatternControl("GroupItemTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), groupItemTemplate);
			if(headerTemplate != null)
				CreateTemplatePatternControl("HeaderTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), headerTemplate);
			if(footerTemplate != null)
				CreateTemplatePatternControl("FooterTemplate", new ASPxGridCell(Grid, null, null, Unit.Empty), footerTemplate);
		}
		protected override ClientSideEvents GetClientSideEvents() {
			// Gives the base class the lazily created events object, so it always receives a
			// non-null instance.
			return ClientSideEvents;
		}
		protected override string CreateStartupClientSideEventsScript(string columnVar) {
			// In server-side mode the script comes from this column's events object, built with
			// the "CustomRenderSelection" event name. In every other mode the base script is used.
			if(Grid.IsServerSideMode())
				return ClientSideEvents.GetEventStartupScript(columnVar, "CustomRenderSelection");
			else
				return base.CreateStartupClientSideEventsScript(columnVar);
		}
		protected override void LoadViewState(object savedState) {
			// The saved state is a two-slot array: slot 0 holds the base state and slot 1 holds
			// the template states or null. When savedState is null, nothing is changed.
			if(savedState != null) {
				object[] values = (object[])savedState;
				if(values[0] != null) 
					base.LoadViewState(values[0]);
				if(values[1] != null) {
					object[] templateStates = (object[])values[1];
					// Slots 0 to 4 are header, item, edit item, group item and footer, matching
					// SaveViewState. A null slot leaves the current template in place instead of
					// clearing it.
					if(templateStates[0] != null) headerTemplate = Utils.LoadTemplateState(Grid, templateStates[0]);
					if(templateStates[1] != null) itemTemplate = Utils.LoadTemplateState(Grid, templateStates[1]);
					if(templateStates[2] != null) editItemTemplate = Utils.LoadTemplateState(Grid, templateStates[2]);
					if(templateStates[3] != null) groupItemTemplate = Utils.LoadTemplateState(Grid, templateStates[3]);
					if(templateStates[4] != null) footerTemplate = Utils.LoadTemplateState(Grid, templateStates[4]);
				}
			}
		}
		protected override object SaveViewState() {
			// The method always returns a two-element array, even when the base state is null, so
			// LoadViewState can index both slots.
			object[] values = new object[2];
			values[0] = base.SaveViewState();
			// Slot 1 stays null unless at least one template is set. Once any template is set, all
			// five slots go through SaveTemplateState. For example, with only the item template
			// set, SaveTemplateState is still called for the other four fields.
			if(headerTemplate != null || itemTemplate != null || 
				editItemTemplate != null || groupItemTemplate != null || footerTemplate != null)
			{
				object[] templateStates = new object[5];
				templateStates[0] = Utils.SaveTemplateState(headerTemplate);
				templateStates[1] = Utils.SaveTemplateState(itemTemplate);
				templateStates[2] = Utils.SaveTemplateState(editItemTemplate);
				templateStates[3] = Utils.SaveTemplateState(groupItemTemplate);
				templateStates[4] = Utils.SaveTemplateState(footerTemplate);
				values[1] = templateStates;
			}
			return values;
		}
	}
}
