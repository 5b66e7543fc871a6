/*
 * Design-time designer for ASPxGrid. It exposes the grid's data properties to the property grid
 * with member and field converters, and it hands the grid's styles, options, client events and
 * collections to editor frames. It also builds the template editing verbs. Initialize stores the
 * grid, which nearly every other member then reads. Component-change notifications only set dirty
 * flags, which are consumed later: GetCachedTemplateEditingVerbs rebuilds the verbs and
 * PrepareGetDesignTimeHtml sends the data source notifications. While design-time HTML is
 * rendered, a grid with no columns has auto-generation switched on by BeforeGetDesignTimeHtml and
 * switched off by AfterGetDesignTimeHtml.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Collections;
using System.Data;
using System.Reflection;
using System.Collections.Specialized;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.Design;
using System.Web.UI.Design.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxGrid.Design {
	public class ASPxGridDesigner : ASPxDataControlDesigner, IDataSourceProvider,
		IFieldNameProvider, IGetDesignerFrames, ISupportDataControllerDataBindingsFrame,
		ISupportDataBindingsFrame, ISupportLookAndFeelFrame, ISupportStylesFrame,
		ISupportCollectionEditorFrame, ISupportOptionsEditorFrame, ISupportClientEventsEditorFrame {

		/// <summary>
		/// Forwards to the grid, so PreFilterProperties can re-declare this property on the
		/// designer type with a converter attached, while edits still land on the grid.
		/// </summary>
		public string DataMember {
			get { return grid.DataMember; }
			set { grid.DataMember = value; }
		}
		public string DataKeyField {
			get { return grid.DataKeyField; }
			set { grid.DataKeyField = value; }
		}
		public string PreviewField {
			get { return grid.PreviewField; }
			set { grid.PreviewField = value; }
		}
		string ISupportDataBindingsFrame.DataSourcePropertyName {
			get { return "DataSource"; }
		}
		bool ISupportDataControllerDataBindingsFrame.ClientSideMode {
			get { return grid.ClientSideMode; }
			set { grid.ClientSideMode = value; }
		}
		/// <summary>
		/// Adds shortcuts that open the designer form on the columns page or the button bars page.
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection coll = base.Verbs;
				coll.Add(new DesignerVerb("Customize co&lumns...", new EventHandler(OnColumnsSelect)));
				coll.Add(new DesignerVerb("Customize B&utton Bars...", new EventHandler(OnButtonBarsSelect)));
				return coll;
			}
		}
		ASPxGrid grid = null;
		/// <summary>
		/// Set only when BeforeGetDesignTimeHtml turned auto-generation on, so
		/// AfterGetDesignTimeHtml reverts only a change the designer made itself.
		/// </summary>
		bool autoGenerateColumnsChanged = false;
		/// <summary>
		/// Set when the grid's ID changes and cleared once PrepareGetDesignTimeHtml has notified
		/// the grid.
		/// </summary>
		bool dataSourceNameChanged = false;
		/// <summary>
		/// Maps each frame made by CreateTemplateEditingFrame to its template list, so
		/// GetTemplateContent and SetTemplateContent can resolve a template name to its owning
		/// object.
		/// </summary>
		ASPxTemplateDesignerItems templatesItems = new ASPxTemplateDesignerItems();
		public ASPxGridDesigner() : base() {
			// Forces the first GetCachedTemplateEditingVerbs call to build the verb list.
			templateVerbsDirty = true;
		}
		public void TemplateVerbsInvalidate() {
			templateVerbsDirty = true;
		}
		void OnColumnsSelect(object sender, EventArgs e) {
			ShowDesignerForm(ASPxGridDesignerItemsManager.ColumnsItemNavBarCaption);
		}
		void OnButtonBarsSelect(object sender, EventArgs e) {
			ShowDesignerForm(ASPxGridDesignerItemsManager.ButtonBarsItemNavBarCaption);
		}
		/// <summary>
		/// The three AddDesignerItemAt calls put data binding at index 0, columns at 1 and options
		/// at 2; every other item is appended in call order after the base items.
		/// </summary>
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateAutoFormatDesignerItem());
			AddDesignerItemAt(0, DesignerItemsManager.CreateDataControllerDatabindDesignerItem());
			AddDesignerItemAt(1, ASPxGridDesignerItemsManager.CreateColumnCollectionDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateSelectionDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateButtonBarsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreatePredefinedBarItemsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateStatusBarsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreatePredefinedStatusBarItemsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateGroupingDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateSortingDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateGroupSummaryDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateTotalSummaryDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateSearchDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreatePreviewDesignerItem());
			AddDesignerItemAt(2, ASPxGridDesignerItemsManager.CreateOptionsDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateLayoutDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateImagesDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateGeneralDesignerItem());
			AddDesignerItem(ASPxGridDesignerItemsManager.CreateButtonTooltipsDesignerItem());
		}
		bool ISupportDataBindingsFrame.IsValidDataSourceType(IComponent component) {
			return grid.IsValidDataSourceType(component);
		}
		LookAndFeel ISupportLookAndFeelFrame.GetLookAndFeel() {
			return grid.LookAndFeel;
		}
		object ISupportStylesFrame.GetStyleOwnerObject() {
			return grid;
		}
		/// <summary>
		/// Reflects over the grid's public properties and returns the names of those typed
		/// LookAndFeelStyle or a subclass of it; if there are none, the result is an empty array.
		/// </summary>
		string[] ISupportStylesFrame.GetStyles() {
			ArrayList styles = new ArrayList();
			PropertyInfo[] properties = grid.GetType().GetProperties();
			for(int i = 0; i < properties.Length; i++) {
				if(properties[i].PropertyType == typeof(LookAndFeelStyle) ||
					properties[i].PropertyType.IsSubclassOf(typeof(LookAndFeelStyle))) {
					styles.Add(properties[i].Name);
				}
			}
			return styles.ToArray(typeof(string)) as string[];
		}
		Options[] ISupportOptionsEditorFrame.GetOptionsOwnerObjects() {
			return new Options[]{ grid.AppearanceOptions, grid.BehaviorOptions, 
				grid.LayoutOptions, grid.ClientSideModeOptions };
		}		
		ClientSideEvents ISupportClientEventsEditorFrame.GetClientEventsOwnerObject() {
			return grid.ClientSideEvents;
		}
		/// <summary>
		/// Falls back to the Columns collection whenever the property lookup yields null.
		/// </summary>
		object ISupportCollectionEditorFrame.GetCollectionObject(string collectionPropertyName) {
			object propertyObject = DesignUtils.GetObjectPropertyValue(grid, collectionPropertyName);
			if(propertyObject == null) 
				propertyObject = grid.Columns;
			return propertyObject;
		}
		string ISupportCollectionEditorFrame.GetNavBarItemName() {
			return null;
		}

		/// <summary>
		/// Makes sure the page has a tag prefix registered for the data controls assembly. It calls
		/// non-public members of the root component's designer through reflection, and it does
		/// nothing when there is no designer host, no root designer or no GetTagPrefix method.
		/// </summary>
		void CheckDataControlsTagPrefix() {
			IDesignerHost host = ((IServiceProvider)grid.Site).GetService(typeof(IDesignerHost)) as IDesignerHost;
			if(host != null) {
				object designer = host.GetDesigner(host.RootComponent);
				if(designer != null) {
					Type assemblyType = typeof(ASPxDataController);
					Assembly assembly = assemblyType.Module.Assembly;
					string nameSpace = assemblyType.Namespace;
					// A GAC assembly is identified by its full name, and any other by its simple
					// name.
					string name = assembly.GlobalAssemblyCache ? assembly.FullName : assembly.GetName().Name;
					MethodInfo DesignerGetTagPrefixMethod = designer.GetType().GetMethod("GetTagPrefix", 
						BindingFlags.Instance | BindingFlags.NonPublic);
					if(DesignerGetTagPrefixMethod != null) {
						string tagPrefix = DesignerGetTagPrefixMethod.Invoke(designer, new object[]{
							nameSpace, name }) as string;
						// With no prefix registered, "dxwdc" is ensured, and the result is
						// recorded in the designer's dirty directives table, which is created if
						// it does not yet exist.
						if(tagPrefix == null || tagPrefix.Length <= 0) {
							object defaultPrefix = designer.GetType().GetMethod("EnsureTagPrefix",
								BindingFlags.Instance | BindingFlags.NonPublic
								).Invoke(designer, new object[]{ "dxwdc", nameSpace, name, null, null });
							FieldInfo DesignerDirtyTableField = designer.GetType().GetField("dirtyDirectivesTable", BindingFlags.Instance | BindingFlags.NonPublic);
							IDictionary dictionary = DesignerDirtyTableField.GetValue(designer) as IDictionary;
							if(dictionary == null) {
								dictionary = new HybridDictionary();
								DesignerDirtyTableField.SetValue(designer, dictionary);
							}
							dictionary["dataControlsTagPrefix"] = defaultPrefix;
						}
					}
				}
			}
		}
		/// <summary>
		/// The grid must be stored first, because CheckDataControlsTagPrefix reads grid.Site.
		/// </summary>
		public override void Initialize(IComponent component) {
			grid = (ASPxGrid)component;
			CheckDataControlsTagPrefix();
			base.Initialize(component);
		}
		/// <summary>
		/// For web controls, size attributes are removed through ControlDesigner's non-public
		/// members. Null is returned when nothing has changed. Otherwise IsDirty is cleared and the
		/// inner properties are serialized.
		/// </summary>
		public override String GetPersistInnerHtml() {
			if((bool)typeof(ControlDesigner).GetProperty("IsWebControl",
				BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this, null)) 
				typeof(ControlDesigner).GetMethod("RemoveSizeAttributes",
					BindingFlags.Instance | BindingFlags.NonPublic).Invoke(this, null);
			if(!IsDirty)
				return null;
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IsDirty = false;
			return ExtControlPersister.PersistInnerProperties(Component, host);
		}

		/// <summary>
		/// Re-declares three grid properties on this designer type: DataMember gets a member-list
		/// converter, and DataKeyField and PreviewField get field-list converters.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			Attribute[] attrs;
			attrs = new Attribute[]{new TypeConverterAttribute(typeof(ASPxDataMemberConverter))};
			properties["DataMember"] = TypeDescriptor.CreateProperty(GetType(),
				properties["DataMember"] as PropertyDescriptor, attrs);
			attrs = new Attribute[]{new TypeConverterAttribute(typeof(ASPxDataFieldConverter))};
			properties["DataKeyField"] = TypeDescriptor.CreateProperty(GetType(),
				properties["DataKeyField"] as PropertyDescriptor, attrs);
			attrs = new Attribute[]{new TypeConverterAttribute(typeof(ASPxDataFieldConverter))};
			properties["PreviewField"] = TypeDescriptor.CreateProperty(GetType(),
				properties["PreviewField"] as PropertyDescriptor, attrs);
		}
		protected override void PreFilterDataSourceProperty(IDictionary properties) {
			DesignUtils.PreFilterDataSourceProperty(GetType(), typeof(ASPxDataControlDataSourceConverter),
				properties, DataSource);
		}
		/// <summary>
		/// An empty grid is shown as a placeholder.
		/// </summary>
		protected override string GetEmptyDesignTimeHtml() {
			return CreatePlaceHolderDesignTimeHtml();
		}
		protected override String GetDataMember() {
			return DataMember;
		}
		/// <summary>
		/// Resolves the DataSource name to an ASPxDataController through the reference service. A
		/// sited controller that is not yet bound is first bound by its own designer so that there
		/// are rows to preview. If no controller is found, the base data source is used.
		/// </summary>
		protected override IEnumerable GetDesignTimeDataSource() {
			IEnumerable _dataSource = null;
			string strName = DataSource;
			if(strName != String.Empty) {
				IReferenceService serv = ((IServiceProvider)grid.Site).GetService(typeof(IReferenceService)) as IReferenceService;
				if(serv != null) {
					ASPxDataController dataController = serv.GetReference(strName) as ASPxDataController;
					if(dataController != null) {
						if(!dataController.IsBound && dataController.Site != null) {
							IDesignerHost host = ((IServiceProvider)dataController.Site).GetService(typeof(IDesignerHost)) as IDesignerHost;
							IDesigner designer = host.GetDesigner(dataController);
							if(designer is ASPxDataControllerDesigner) {
								(designer as ASPxDataControllerDesigner).DataBindDataController();
							}
						}
						_dataSource = dataController;
					}
				}
			}
			if(_dataSource == null)
				_dataSource = base.GetDesignTimeDataSource();
			return _dataSource;
		}		
		/// <summary>
		/// Undoes the temporary auto-generation so that the switch is not persisted as a user
		/// setting.
		/// </summary>
		protected override void AfterGetDesignTimeHtml() {
			if(autoGenerateColumnsChanged) {
				grid.AutoGenerateColumns = false;
				autoGenerateColumnsChanged = false;
			}
		}
		/// <summary>
		/// A grid with auto-generation off and no columns would render nothing, so auto-generation
		/// is switched on for this render only.
		/// </summary>
		protected override void BeforeGetDesignTimeHtml() {
			if(!grid.AutoGenerateColumns && grid.Columns.Count == 0) {
				autoGenerateColumnsChanged = true;
				grid.AutoGenerateColumns = true;
			}
		}
		/// <summary>
		/// Each pending flag is consumed once, with the name change notified before the data source
		/// change.
		/// </summary>
		protected override void PrepareGetDesignTimeHtml() {
			base.PrepareGetDesignTimeHtml();
			if(dataSourceNameChanged) {
				grid.DesignerDataSourceNameChanged();
				dataSourceNameChanged = false;
			}
			if(dataSourceChanged) {
				grid.DesignerDataSourceChanged();
				dataSourceChanged = false; 
			}
		}

		/// <summary>
		/// Builds the named templates for one verb. verb.Index indexes templateObjects, so the verb
		/// and the object come from the same slot. Slots 0 and 1 both hold the grid: case 0 lists
		/// row-level templates and case 1 lists control-level templates.
		/// </summary>
		ASPxTemplateFrameItems CreateFrameTemplateItems(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems items = new ASPxTemplateFrameItems();
			if(templateObjects[verb.Index] is ASPxGrid) {
				switch(verb.Index) {
					case 0:
						items.AddItem("HeaderTemplate", templateObjects[verb.Index], "HeaderTemplate");
						items.AddItem("ItemTemplate", templateObjects[verb.Index], "ItemTemplate");
						items.AddItem("EditItemTemplate", templateObjects[verb.Index], "EditItemTemplate");
						items.AddItem("GroupItemTemplate", templateObjects[verb.Index], "GroupItemTemplate");
						items.AddItem("PreviewTemplate", templateObjects[verb.Index], "PreviewTemplate");
						items.AddItem("FooterTemplate", templateObjects[verb.Index], "FooterTemplate");
						break;
					case 1:
						items.AddItem("TitleTemplate", templateObjects[verb.Index], "TitleTemplate");
						items.AddItem("GroupPanelTemplate", templateObjects[verb.Index], "GroupPanelTemplate");
						items.AddItem("RowBtnTemplate", templateObjects[verb.Index], "RowBtnTemplate");
						items.AddItem("ExpandBtnTemplate", templateObjects[verb.Index], "ExpandBtnTemplate");
						items.AddItem("StatusBarSectionTemplate", templateObjects[verb.Index], "StatusBarSectionTemplate");
						items.AddItem("BarBtnTemplate", templateObjects[verb.Index], "BarBtnTemplate");
						break;
				}
			}
			else if(templateObjects[verb.Index] is TemplateColumn || templateObjects[verb.Index] is BoundTemplateColumn) {
				items.AddItem("HeaderTemplate", templateObjects[verb.Index], "HeaderTemplate");
				items.AddItem("ItemTemplate", templateObjects[verb.Index], "ItemTemplate");
				items.AddItem("EditItemTemplate", templateObjects[verb.Index], "EditItemTemplate");
				// Only bound template columns also offer a group item template.
				if(templateObjects[verb.Index] is BoundTemplateColumn)
					items.AddItem("GroupItemTemplate", templateObjects[verb.Index], "GroupItemTemplate");
				items.AddItem("FooterTemplate", templateObjects[verb.Index], "FooterTemplate");
			} else if(templateObjects[verb.Index] is RowBtnColumn)
				items.AddItem("RowBtnTemplate", templateObjects[verb.Index], "RowBtnTemplate");
			else if(templateObjects[verb.Index] is ButtonBar) {
				// The word "Items" in the caption, set in GetCachedTemplateEditingVerbs,
				// distinguishes the two verbs of one bar. A bar with 3 items yields Button[0],
				// Button[1] and Button[2], each bound to that item's ButtonTemplate.
				if(verb.Text.IndexOf("Items") > -1) {
					ButtonBar bar = templateObjects[verb.Index] as ButtonBar;
					for(int i = 0; i < bar.BarItems.Count; i++) {
						items.AddItem("Button[" + i + "]", bar.BarItems[i], "ButtonTemplate");
					}
				} else {
					items.AddItem("ButtonTemplate", templateObjects[verb.Index], "ButtonTemplate");
				}
			} else if(templateObjects[verb.Index] is StatusBar) {
				if(verb.Text.IndexOf("Items") > -1) {
					StatusBar bar = templateObjects[verb.Index] as StatusBar;
					for(int i = 0; i < bar.BarItems.Count; i++) {
						items.AddItem("StatusSection[" + i + "]", bar.BarItems[i], "StatusSectionTemplate");
					}
				} else {
					items.AddItem("SectionTemplate", templateObjects[verb.Index], "SectionTemplate");
				}
			}
			return items;
		}

		/// <summary>
		/// Each template in the frame gets the grid's control style. The frame is registered with
		/// its template list, so later content calls can resolve names against it.
		/// </summary>
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems items = CreateFrameTemplateItems(verb);
			Style[] styles = new Style[items.Count];
			for(int i = 0; i < styles.Length; i++) 
				styles[i] = grid.ControlStyle;
			ITemplateEditingService editingService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
			ITemplateEditingFrame frame = editingService.CreateFrame((TemplatedControlDesigner)this, verb.Text,
				items.GetTemplateNames(), grid.ControlStyle, styles);			
			templatesItems.Add(frame, items);
			return frame;
		}
		protected override void Dispose(bool disposing) {
			if(disposing) {
				DisposeTemplateVerbs();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Disposes the verbs and marks them dirty, so the next request rebuilds them.
		/// </summary>
		void DisposeTemplateVerbs() {
			if(templateVerbs != null) {
				foreach(TemplateEditingVerb item in templateVerbs) {
					item.Dispose();
				}
				templateVerbs = null;
				templateVerbsDirty = true;
			}
		}
		/// <summary>
		/// templateVerbs and templateObjects are parallel arrays; each verb's Index points at the
		/// object whose templates it edits.
		/// </summary>
		TemplateEditingVerb[] templateVerbs;
		bool templateVerbsDirty = true;
		object[] templateObjects;
		/// <summary>
		/// Rebuilds the verbs only when they are dirty. The layout is 2 grid slots, then one slot
		/// per template, bound template or row button column, then 2 per button bar and 2 per
		/// status bar. For example, 1 template column, 2 button bars and 1 status bar give 2 + 1 +
		/// 4 + 2 = 9 slots: 0–1 grid, 2 column, 3–6 button bars, 7–8 status bar.
		/// </summary>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs() {
			if(templateVerbsDirty) {
				// Frames tied to the old verbs are dropped before those verbs are disposed.
				templatesItems.Clear();
				DisposeTemplateVerbs();
				int offset = 2;
				ArrayList list = new ArrayList();
				for(int i = 0; i < grid.Columns.Count; i++) {
					Column col = grid.Columns[i];
					if(col is TemplateColumn || col is BoundTemplateColumn || col is RowBtnColumn) 
						list.Add(col);
				}
				templateVerbs = new TemplateEditingVerb[offset + list.Count + 2 * grid.ButtonBars.Count + 2 * grid.StatusBars.Count];
				templateObjects = new object[offset + list.Count + 2 * grid.ButtonBars.Count + 2 * grid.StatusBars.Count];
				templateVerbs[0] = new TemplateEditingVerb("&Item Templates", 0, this);
				templateObjects[0] = grid;
				templateVerbs[1] = new TemplateEditingVerb("&Control Templates", 1, this);
				templateObjects[1] = grid;
				int k = offset;
				for(int i = 0; i < list.Count; i++) {
					// The caption shows the column's index in grid.Columns, while the verb's own
					// index is its slot i + k.
					templateVerbs[i + k] = new TemplateEditingVerb("Column[&" + (list[i] as Column).Index + "]", i + k, this);
					templateObjects[i + k] = list[i];
				}
				k += list.Count;
				for(int i = 0; i < grid.ButtonBars.Count; i++) {
					templateVerbs[k] = new TemplateEditingVerb("ButtonBar[" + i + "] Template", k, this);
					templateObjects[k] = grid.ButtonBars[i];
					templateVerbs[k + 1] = new TemplateEditingVerb("ButtonBar[" + i + "] Items Template", k + 1, this);
					templateObjects[k + 1] = grid.ButtonBars[i];
					k += 2;
				}
				for(int i = 0; i < grid.StatusBars.Count; i++) {
					templateVerbs[k] = new TemplateEditingVerb("StatusBar[" + i + "]", k, this);
					templateObjects[k] = grid.StatusBars[i];
					templateVerbs[k + 1] = new TemplateEditingVerb("StatusBar[" + i + "] Items Template", k + 1, this);
					templateObjects[k + 1] = grid.StatusBars[i];
					k += 2;
				}
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}
		/// <summary>
		/// Editing is always allowed, and a name with no template yields an empty string.
		/// </summary>
		public override String GetTemplateContent(ITemplateEditingFrame editingFrame, String templateName, out bool allowEditing) {
			allowEditing = true;
			ITemplate template = templatesItems.GetTemplate(editingFrame, templateName);
			string text = string.Empty;
			if(template != null)
				text = GetTextFromTemplate(template);
			return text;
		}
		/// <summary>
		/// Null or empty content clears the template. The grid is then told that the property named
		/// after the template has changed.
		/// </summary>
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, String templateName, String templateContent) {
			ITemplate template = null;
			if(templateContent != null && templateContent.Length != 0)
				template = GetTemplateFromText(templateContent);
			templatesItems.SetTemplate(editingFrame, templateName, template);
			grid.PropertyChangedCore(templateName);			
		}

		/// <summary>
		/// When the Visible member changes on a control that the grid lies inside, the data source
		/// is marked changed and the design-time view is refreshed at once.
		/// </summary>
		public override void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) {
			if(Component != null && grid != null &&
				e.Component is Control && grid.IsChildOf(e.Component as Control) &&
				e.Member != null && e.Member.Name == "Visible") {
				dataSourceChanged = true;
				UpdateDesignTimeHtml();
				return;
			}
		}
		/// <summary>
		/// Changes to the grid's collection members invalidate the verbs. Changes to style members
		/// go through OnStylesChanged, which also only invalidates the verbs. An ID change marks
		/// the data source name changed, and DataSource or DataMember changes mark the data source
		/// changed. Changes to any other component, or with no member, invalidate the verbs. The
		/// base handler always runs afterwards.
		/// </summary>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			if(Component != null && grid != null) {
				if(e.Component == grid && e.Member != null) {
					string name = e.Member.Name;
					if(name.Equals("Columns") || name.Equals("ButtonBars") || 
						name.Equals("StatusBars") || name.Equals("NavigatorButtons") || name.Equals("PagerButtons") || 
						name.Equals("StatusBarSections") ) 
						OnTemplateEditingVerbsChanged();
					if(name.Equals("ControlStyle") || name.Equals("Font") || name.Equals("ForeColor") || name.Equals("BackColor"))
						OnStylesChanged();
					if(e.Member.Name == "ID") {
						dataSourceNameChanged = true;
					}
					if(e.Member.Name == "DataSource") {
						dataSourceChanged = true;
					}
					if(e.Member.Name == "DataMember") {
						dataSourceChanged = true;
					}
				} else {
					OnTemplateEditingVerbsChanged();
					OnStylesChanged();
				}
			}
			base.OnComponentChanged(sender, e);
		}
		public override void OnComponentRemoved(object sender, ComponentEventArgs e) {
			base.OnComponentRemoved(sender, e);
		}
		protected void OnStylesChanged() {
			OnTemplateEditingVerbsChanged();
		}
		protected void OnTemplateEditingVerbsChanged() {
			templateVerbsDirty = true;
		}
		/// <summary>
		/// Field names come from the grid's data controller.
		/// </summary>
		string[] IFieldNameProvider.GetFieldNameArray() {
			return DesignUtils.GetFieldNameArray(((IGetDataController)grid).GetDataController());
		}
	}
}
