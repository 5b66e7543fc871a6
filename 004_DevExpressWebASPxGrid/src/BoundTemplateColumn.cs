/*
 * A grid column that lets the header, data item, edit item, group item and footer cells each use
 * their own template, and falls back to the base column's template where none is set. Setting any
 * template makes the owning grid rebuild its controls. The set templates also drive the list of
 * active template names, the rendered template patterns and the pattern controls, always in the
 * order item, edit, group, header, footer. View state is a two-slot array: the base state, then an
 * optional five-slot list in the order header, item, edit, group, footer. LoadViewState reads that
 * list back by index and rebuilds each template from a named method on the persisted target
 * control.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class BoundTemplateColumn : BoundColumn {
		/// <summary>
		/// A null field means the matching Get*Template override defers to the base column.
		/// </summary>
		private ITemplate headerTemplate, itemTemplate, editItemTemplate, groupItemTemplate, footerTemplate;
		[PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets an object that lists the client-side events specific to a column of the BoundTemplateColumn type."),
		NotifyParentProperty(true)]
		public ASPxGridBoundTemplateColumnClientSideEvents ClientSideEvents {
			// The events object is created on first read and then cached, so this getter never
			// returns null and Assign can copy into it directly.
			get {
				if(clientSideEvents == null) {
					clientSideEvents = new ASPxGridBoundTemplateColumnClientSideEvents(this);
				}
				return clientSideEvents;
			}
		}
		ASPxGridBoundTemplateColumnClientSideEvents clientSideEvents = null; 
		[Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
#pragma warning disable 1591
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null)]
#pragma warning restore 1591
		public virtual ITemplate HeaderTemplate {
			get { return headerTemplate; }
			set {
				headerTemplate = value;
				// Controls already built from the old template would no longer match it. A column
				// not yet attached to a grid skips the reset.
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		[Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null)]
		public virtual ITemplate ItemTemplate {
			get { return itemTemplate; }
			set {
				itemTemplate = value;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		[Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null)]
		public virtual ITemplate EditItemTemplate {
			get { return editItemTemplate; }
			set {
				editItemTemplate = value;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		[Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), 
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null)]
		public virtual ITemplate GroupItemTemplate {
			get { return groupItemTemplate; }
			set {
				groupItemTemplate = value;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		[Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		TemplateContainer(typeof(ASPxGridCell)), PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null)]
		public virtual ITemplate FooterTemplate {
			get { return footerTemplate; }
			set {
				footerTemplate = value;
				if(ASPxGrid != null) ASPxGrid.ResetControlsCreated();
			}
		}
		/// <summary>
		/// The base fields are copied first. Only a BoundTemplateColumn source also passes its
		/// template references and client-side events; the templates become shared references, not
		/// copies.
		/// </summary>
		public override void Assign(Column source) {
			base.Assign(source);
			if(source != null && source is BoundTemplateColumn) {
				BoundTemplateColumn src = (BoundTemplateColumn)source;
				headerTemplate = src.headerTemplate;
				itemTemplate = src.ItemTemplate;
				editItemTemplate = src.EditItemTemplate;
				groupItemTemplate = src.GroupItemTemplate;
				footerTemplate = src.FooterTemplate;
				ClientSideEvents.Assign(src.ClientSideEvents);
			}
		}
		protected override bool IsColumnSizingEnabled() {
			// Uses the column's own EnableColumnSizing setting instead of the base column's logic.
			return this.EnableColumnSizing;
		}
		protected override ITemplate GetHeaderTemplate() {
			if(headerTemplate != null)
				return headerTemplate;
			return base.GetHeaderTemplate();
		}
		protected override ITemplate GetItemTemplate() {
			if(itemTemplate != null)
				return itemTemplate;
			return base.GetItemTemplate();
		}
		protected override ITemplate GetEditItemTemplate() {
			// On a read-only column the edit row shows the item template, or the base item
			// template if none is set. In that case editItemTemplate is ignored even when it is
			// set.
			if(ReadOnly) return this.GetItemTemplate();
			if(editItemTemplate != null)
				return editItemTemplate;
			return base.GetEditItemTemplate();
		}
		protected override ITemplate GetGroupItemTemplate() {
			if(groupItemTemplate != null)
				return groupItemTemplate;
			return base.GetGroupItemTemplate();
		}
		protected override ITemplate GetFooterTemplate() {
			if(footerTemplate != null)
				return footerTemplate;
			return base.GetFooterTemplate();
		}
		protected override ArrayList GetActiveTemplateArray() {
			// The list is empty when no template is set. The names must match those passed in
			// RenderTemplatePatterns and CreateTemplatePatternControls.
			ArrayList templates = new ArrayList();
			if(itemTemplate != null) templates.Add("ItemTemplate");
			if(editItemTemplate != null) templates.Add("EditItemTemplate");						
			if(groupItemTemplate != null) templates.Add("GroupItemTemplate");
			if(headerTemplate != null) templates.Add("HeaderTemplate");
			if(footerTemplate != null) templates.Add("FooterTemplate");
			return templates;
		}
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			// Each set template is passed to UseTemplate with a new ASPxGridCell built from null
			// arguments and an empty width, under its template name.
			if(itemTemplate != null) UseTemplate(writer, itemTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "ItemTemplate");
			if(editItemTemplate != null) UseTemplate(writer, editItemTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "EditItemTemplate");
			if(groupItemTemplate != null) UseTemplate(writer, groupItemTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "GroupItemTemplate");
			if(headerTemplate != null) UseTemplate(writer, headerTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "HeaderTemplate");
			if(footerTemplate != null) UseTemplate(writer, footerTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "FooterTemplate");
		}
		/// <summary>
		/// Builds controls for the same set of templates and names as RenderTemplatePatterns, and
		/// does not write markup.
		/// </summary>
		protected override void CreateTemplatePatternControls() {		
			if(itemTemplate != null)
				CreateTemplatePatternControl("ItemTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), itemTemplate);
			if(editItemTemplate != null)
				CreateTemplatePatternControl("EditItemTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), editItemTemplate);
			if(groupItemTemplate != null)
				CreateTemplatePatternControl("GroupItemTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), groupItemTemplate);
			if(headerTemplate != null)
				CreateTemplatePatternControl("HeaderTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), headerTemplate);
			if(footerTemplate != null)
				CreateTemplatePatternControl("FooterTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), footerTemplate);
		}
		protected override DevExpress.Web.ASPxDataControls.ClientSideEvents GetClientSideEvents() {
			// The base class gets the lazily created events, so it never receives null.
			return ClientSideEvents;
		}
		protected override string CreateStartupClientSideEventsScript(string columnVar) {
			// In client-side mode the base script is used. Otherwise the script comes from this
			// column's events, passing "CustomRenderSelection" along with columnVar.
			if(ASPxGrid.IsClientSideMode()) return base.CreateStartupClientSideEventsScript(columnVar);
			return ClientSideEvents.GetEventStartupScript(columnVar, "CustomRenderSelection");
		}
		/// <summary>
		/// Expects the shape written by SaveViewState. A null savedState, a null slot or a null
		/// template entry leaves the current value unchanged.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] list = (object[])savedState;
				if(list[0] != null) base.LoadViewState(list[0]);
				if(list[1] != null) {
					object[] templatesList = (object[])list[1];
					// Each saved string names a method on this target. Delegate.CreateDelegate
					// binds that method as a BuildTemplateMethod and throws if no matching method
					// exists.
					Control target = GetPersistedMethodTarget();
					if(templatesList[0] != null) {
						// Slot 0 holds the header template. Slots 1 to 4 hold item, edit, group
						// and footer, mirroring SaveViewState.
						System.Web.UI.BuildTemplateMethod buildMethod =
							(System.Web.UI.BuildTemplateMethod)Delegate.CreateDelegate(typeof(System.Web.UI.BuildTemplateMethod), target,
						  (string)templatesList[0]);
						this.headerTemplate = new System.Web.UI.CompiledTemplateBuilder(buildMethod);
					}
					if(templatesList[1] != null) {
						System.Web.UI.BuildTemplateMethod buildMethod =
							(System.Web.UI.BuildTemplateMethod)Delegate.CreateDelegate(typeof(System.Web.UI.BuildTemplateMethod), target,
						  (string)templatesList[1]);
						this.itemTemplate = new System.Web.UI.CompiledTemplateBuilder(buildMethod);
					}
					if(templatesList[2] != null) {
						System.Web.UI.BuildTemplateMethod buildMethod =
							(System.Web.UI.BuildTemplateMethod)Delegate.CreateDelegate(typeof(System.Web.UI.BuildTemplateMethod), target,
						  (string)templatesList[2]);
						this.editItemTemplate = new System.Web.UI.CompiledTemplateBuilder(buildMethod);
					}
					if(templatesList[3] != null) {
						System.Web.UI.BuildTemplateMethod buildMethod =
							(System.Web.UI.BuildTemplateMethod)Delegate.CreateDelegate(typeof(System.Web.UI.BuildTemplateMethod), target,
						  (string)templatesList[3]);
						this.groupItemTemplate = new System.Web.UI.CompiledTemplateBuilder(buildMethod);
					}
					if(templatesList[4] != null) {
						System.Web.UI.BuildTemplateMethod buildMethod =
							(System.Web.UI.BuildTemplateMethod)Delegate.CreateDelegate(typeof(System.Web.UI.BuildTemplateMethod), target,
						  (string)templatesList[4]);
						this.footerTemplate = new System.Web.UI.CompiledTemplateBuilder(buildMethod);
					}
				}
			}
		}
		protected override object SaveViewState() {
			// Slot 0 is always the base state. Slot 1 stays null when no template is set.
			object[] viewStates = new object[2];
			viewStates[0] = base.SaveViewState();
			if(headerTemplate != null || itemTemplate != null || editItemTemplate != null || 
				groupItemTemplate != null || footerTemplate != null) {
				// A template that is not a CompiledTemplateBuilder leaves its slot null, so it is
				// not restored on the next load.
				object[] templatesList = new object[5];
				if(headerTemplate != null && headerTemplate is System.Web.UI.CompiledTemplateBuilder)
					templatesList[0] = SaveTemplateState(headerTemplate as System.Web.UI.CompiledTemplateBuilder);
				if(itemTemplate != null && itemTemplate is System.Web.UI.CompiledTemplateBuilder)
					templatesList[1] = SaveTemplateState(itemTemplate as System.Web.UI.CompiledTemplateBuilder);
				if(editItemTemplate != null && editItemTemplate is System.Web.UI.CompiledTemplateBuilder)
					templatesList[2] = SaveTemplateState(editItemTemplate as System.Web.UI.CompiledTemplateBuilder);
				if(groupItemTemplate != null && groupItemTemplate is System.Web.UI.CompiledTemplateBuilder)
					templatesList[3] = SaveTemplateState(groupItemTemplate as System.Web.UI.CompiledTemplateBuilder);
				if(footerTemplate != null && footerTemplate is System.Web.UI.CompiledTemplateBuilder)
					templatesList[4] = SaveTemplateState(footerTemplate as System.Web.UI.CompiledTemplateBuilder);				
				viewStates[1] = templatesList;
			}
			return viewStates;
		}
	}
}
