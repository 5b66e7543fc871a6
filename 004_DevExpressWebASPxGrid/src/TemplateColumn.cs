/*
 * Grid column whose header, item, edit and footer cells are built from ASP.NET templates instead
 * of a column editor. Each template setter tells the owning grid to recreate its controls. The
 * Get*Template overrides prefer a set template and otherwise defer to the base column.
 * InitializeCell picks the item or edit template by row type. Set templates are also rendered and
 * created as named patterns. View state stores templates built by CompiledTemplateBuilder as
 * method-name strings, which LoadViewState binds back to methods on GetPersistedMethodTarget().
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class TemplateColumn : Column {
		private ITemplate headerTemplate;
		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private ITemplate footerTemplate;
		
		private ASPxGridTemplateColumnClientSideEvents clientSideEvents;
		
		public TemplateColumn() {}

		/// <summary>
		/// Editors do not apply to template cells: the getter returns Default and the setter
		/// discards its value.
		/// </summary>
		[	BrowsableAttribute(false),
		DefaultValue(EditorType.Default)]
		public override EditorType EditorType {
			get { return EditorType.Default; }
			set {}
		}

		/// <summary>
		/// Returns null because cell content comes from templates, not editor settings.
		/// </summary>
		[	BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditorProperties EditorProperties {
			get { return null; }
		}

		/// <summary>
		/// Overridden only to hide the property from the designer; the value is the base column's.
		/// </summary>
		[	BrowsableAttribute(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LookAndFeelStyle GroupItemStyle {
			get { return base.GroupItemStyle; }
		}

		[	BrowsableAttribute(false),
			DefaultValue(null),
			ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
			TemplateContainer(typeof(ASPxGridCell)),
			PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual ITemplate HeaderTemplate { 
			get { return headerTemplate; } 
			set {
				headerTemplate = value; 
				// A changed template makes already created cell controls stale, so the grid is
				// asked to rebuild them; this is skipped while the column is not yet attached to a
				// grid.
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();					
			}
		}

		[	BrowsableAttribute(false),
			DefaultValue(null),
			ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
			TemplateContainer(typeof(ASPxGridCell)),
			PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual ITemplate ItemTemplate { 
			get { return itemTemplate; } 
			set { 
				itemTemplate = value; 
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();
			}
		}

		[	BrowsableAttribute(false),
			DefaultValue(null),
			ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
			TemplateContainer(typeof(ASPxGridCell)),
			PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual ITemplate EditItemTemplate { 
			get { return editItemTemplate; } 
			set {
				editItemTemplate = value; 
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();
				
			}
		}

		[	BrowsableAttribute(false),
			DefaultValue(null),
			ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.Hidden),
			TemplateContainer(typeof(ASPxGridCell)),
			PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual ITemplate FooterTemplate { 
			get { return footerTemplate; } 
			set { 
				footerTemplate = value;
				if(ASPxGrid != null)
					ASPxGrid.ResetControlsCreated();
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets an object that lists the client-side events specific to a column of the TemplateColumn type.")]
		public ASPxGridTemplateColumnClientSideEvents ClientSideEvents {
			get {
				// Created on first read and bound to this column, so the getter never returns
				// null.
				if (clientSideEvents == null) {
					clientSideEvents = new ASPxGridTemplateColumnClientSideEvents(this);
				}
				return clientSideEvents;
			}
		}

		protected override string ColumnType {
			get { return "TemplateColumn"; }
		}

		/// <summary>
		/// Base settings are copied first; then, only for a TemplateColumn source, the four
		/// template references are shared and the client-side events copied. Templates are written
		/// to fields rather than through the setters, so this call does not reset the grid's
		/// controls.
		/// </summary>
		public override void Assign(Column source) {
			base.Assign(source);
			if(source != null && source is TemplateColumn) {
				TemplateColumn sourceTemplateColumn = (TemplateColumn)source;
				this.headerTemplate = sourceTemplateColumn.headerTemplate;
				this.itemTemplate = sourceTemplateColumn.ItemTemplate;
				this.editItemTemplate = sourceTemplateColumn.EditItemTemplate;
				this.footerTemplate = sourceTemplateColumn.FooterTemplate;
				this.ClientSideEvents.Assign(sourceTemplateColumn.ClientSideEvents);
			}
		}
		/// <summary>
		/// Returns this column's header template when set, otherwise whatever the base column
		/// supplies; the three getters below follow the same rule.
		/// </summary>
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
			if(editItemTemplate != null)
				return editItemTemplate;
			return base.GetEditItemTemplate();
		}

		protected override ITemplate GetFooterTemplate() {
			if(footerTemplate != null)
				return footerTemplate;
			return base.GetFooterTemplate();
		}

		/// <summary>
		/// Data and edit rows give the template container cell the row's DataItem; group rows and
		/// every other row type leave the cell untouched.
		/// </summary>
		protected override void InitializeTemplateCell(ASPxGridCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
					cell.DataItem = item.DataItem;
					break;
				case ItemType.GroupItem:
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Instantiates the item template into the cell; when none is available the cell stays
		/// empty.
		/// </summary>
		protected override void CreateCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate template = GetItemTemplate();
			if(template != null)
				template.InstantiateIn(cell);
		}
		/// <summary>
		/// Same as CreateCellControl but uses the edit template.
		/// </summary>
		protected override void CreateEditCellControl(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			ITemplate template = GetEditItemTemplate();
			if(template != null)
				template.InstantiateIn(cell);
		}
		
		/// <summary>
		/// Data rows get the item template. An edit row gets the edit template unless the column is
		/// read-only, in which case it gets the item template. Group and other rows go to the base
		/// column. The method returns true for every row type.
		/// </summary>
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			switch(item.ItemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
					CreateCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.EditItem:
					if(!IsReadOnly()) {
						CreateEditCellControl(cell, columnIndex, item, dataBind);
					}
					else
						CreateCellControl(cell, columnIndex, item, dataBind);
					break;
				case ItemType.GroupItem:
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			return true;
		}

		/// <summary>
		/// Lists the names of the set templates in the order item, edit, header, footer; an
		/// all-null column yields an empty list.
		/// </summary>
		protected override System.Collections.ArrayList GetActiveTemplateArray() {
			System.Collections.ArrayList list = new System.Collections.ArrayList();
			if(itemTemplate != null)
				list.Add("ItemTemplate");
			if(editItemTemplate != null)
				list.Add("EditItemTemplate");
			if(headerTemplate != null)
				list.Add("HeaderTemplate");
			if(footerTemplate != null)
				list.Add("FooterTemplate");
			return list;
		}

		/// <summary>
		/// Each set template is rendered once as a pattern into a fresh cell with no item or data,
		/// tagged with the same name GetActiveTemplateArray reports.
		/// </summary>
		protected override void RenderTemplatePatterns(HtmlTextWriter writer) {
			if(itemTemplate != null)
				UseTemplate(writer, itemTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "ItemTemplate");
			if(editItemTemplate != null)
				UseTemplate(writer, editItemTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "EditItemTemplate");
			if(headerTemplate != null)
				UseTemplate(writer, headerTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "HeaderTemplate");
			if(footerTemplate != null)
				UseTemplate(writer, footerTemplate, new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), "FooterTemplate");
		}

		/// <summary>
		/// Builds pattern controls for the same set templates and names used when rendering
		/// patterns.
		/// </summary>
		protected override void CreateTemplatePatternControls() {
			if(itemTemplate != null)
				CreateTemplatePatternControl("ItemTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), itemTemplate);
			if(editItemTemplate != null)
				CreateTemplatePatternControl("EditItemTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), editItemTemplate);
			if(headerTemplate != null)
				CreateTemplatePatternControl("HeaderTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), headerTemplate);
			if(footerTemplate != null)
				CreateTemplatePatternControl("FooterTemplate", new ASPxGridCell(ASPxGrid, null, null, Unit.Empty), footerTemplate);
		}

		protected override ClientSideEvents GetClientSideEvents() {
			return ClientSideEvents;
		}

		/// <summary>
		/// Outside client-side mode the startup script comes from this column's own events under
		/// the "CustomRenderSelection" key; in client-side mode the base script is used.
		/// </summary>
		protected override string CreateStartupClientSideEventsScript(string columnVar) {
			if(!ASPxGrid.IsClientSideMode())
				return ClientSideEvents.GetEventStartupScript(columnVar, "CustomRenderSelection");
			return base.CreateStartupClientSideEventsScript(columnVar);
		}


		/// <summary>
		/// Reads the array SaveViewState produced: slot 0 holds base state and slot 1 holds four
		/// method names ordered header, item, edit, footer. Each non-null name is bound with
		/// Delegate.CreateDelegate to an instance method on GetPersistedMethodTarget() and wrapped
		/// in a CompiledTemplateBuilder. A null slot leaves that template as it was.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state[0] != null) {
					base.LoadViewState(state[0]);
				}

				if(state[1] != null) {
					object[] templates = (object[])state[1];
					Control target = GetPersistedMethodTarget();

					if(templates[0] != null) {
						BuildTemplateMethod headerMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)templates[0]);
						headerTemplate = new CompiledTemplateBuilder(headerMethod);
					}
					if(templates[1] != null) {
						BuildTemplateMethod itemMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)templates[1]);
						itemTemplate = new CompiledTemplateBuilder(itemMethod);
					}
					if(templates[2] != null) {
						BuildTemplateMethod editMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)templates[2]);
						editItemTemplate = new CompiledTemplateBuilder(editMethod);
					}
					if(templates[3] != null) {
						BuildTemplateMethod footerMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)templates[3]);
						footerTemplate = new CompiledTemplateBuilder(footerMethod);
					}
				}
			}
		}

		/// <summary>
		/// Always returns a two-element array; slot 1 stays null when no template is set.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			if(headerTemplate != null || itemTemplate != null || editItemTemplate != null || footerTemplate != null) {
				// Only CompiledTemplateBuilder templates are saved; other kinds leave their slot
				// null, so LoadViewState does not touch them. For example, a column with only a
				// compiled item template saves {null, name, null, null}.
				object[] templates = new object[4];
				if(headerTemplate != null && headerTemplate is CompiledTemplateBuilder)
					templates[0] = SaveTemplateState(headerTemplate as CompiledTemplateBuilder);
				if(itemTemplate != null && itemTemplate is CompiledTemplateBuilder)
					templates[1] = SaveTemplateState(itemTemplate as CompiledTemplateBuilder);
				if(editItemTemplate != null && editItemTemplate is CompiledTemplateBuilder)
					templates[2] = SaveTemplateState(editItemTemplate as CompiledTemplateBuilder);
				if(footerTemplate != null && footerTemplate is CompiledTemplateBuilder)
					templates[3] = SaveTemplateState(footerTemplate as CompiledTemplateBuilder);
				state[1] = templates;
			}
			return state;
		}
	}		
}
