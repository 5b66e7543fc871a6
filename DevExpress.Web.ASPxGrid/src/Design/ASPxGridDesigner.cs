/*
 * Supports the grid at design time. Two type converters find the owning grid from a column or a
 * summary item, so data field lists come from that grid. The designer keeps the grid it receives
 * in Initialize and forwards binding properties to it. It hands the grid's option, style, event
 * and collection objects to the editor frames. It builds template-editing verbs in a fixed order
 * and maps each verb index back to the objects whose templates it edits. Component-change
 * notifications mark the verbs as dirty and raise data-source flags, which the next design-time
 * render consumes.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxGrid.Design {
	/// <summary>
	/// Resolves the grid when the edited object is the grid itself or a Column. For any other
	/// instance, or a column with no grid, it returns null.
	/// </summary>
	public class ASPxColumnDataFieldConverter : ASPxDataControlDataFieldConverter {
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			ASPxGrid grid = context.Instance as ASPxGrid;
			if (grid == null) {
				Column column = context.Instance as Column;
				grid = column != null ? column.Grid : null;
			}
			return grid;
		}
	}
	/// <summary>
	/// For a SummaryItem the grid is the owner of the item's owner. It returns null when the item
	/// or its owner is missing.
	/// </summary>
	public class ASPxSummaryItemDataFieldConverter : ASPxDataControlDataFieldConverter {
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			ASPxGrid grid = context.Instance as ASPxGrid;
			if (grid == null) {
				SummaryItem item = context.Instance as SummaryItem;
				grid = item != null && item.Owner != null ? item.Owner.Owner : null;
			}
			return grid;
		}
	}
	/// <summary>
	/// The grid field is assigned only in Initialize, so every member that reads grid depends on
	/// Initialize having run first.
	/// </summary>
	public class ASPxGridDesigner : ASPxDataControlDesigner, IDataSourceProvider, IFieldNameProvider, IGetDesignerFrames, 
		ISupportDataControllerDataBindingsFrame, ISupportDataBindingsFrame, ISupportLookAndFeelFrame, ISupportStylesFrame,
		ISupportCollectionEditorFrame, ISupportOptionsEditorFrame, ISupportClientEventsEditorFrame {
		protected internal const string DesignerActionButtonBars = "Customize B&utton Bars...";
		ASPxGrid grid = null;
		/// <summary>
		/// Set only when BeforeGetDesignTimeHtml has switched AutoGenerateColumns on, so
		/// AfterGetDesignTimeHtml knows to switch it back.
		/// </summary>
		bool autoGenerateColumnsChanged = false;
		/// <summary>
		/// Raised when the grid's ID changes and cleared after PrepareGetDesignTimeHtml passes it
		/// on to the grid.
		/// </summary>
		bool dataSourceNameChanged = false;
		/// <summary>
		/// Starts as true, so the first request for template verbs builds them.
		/// </summary>
		bool templateVerbsDirty = true;
		/// <summary>
		/// Maps each template editing frame to the template items it shows. It is cleared whenever
		/// the verbs are rebuilt, because verb indexes may then point at other objects.
		/// </summary>
		ASPxTemplateDesignerItems templatesItems = new ASPxTemplateDesignerItems();
		/// <summary>
		/// Verb 0 is for item templates and verb 1 is for control templates. The verbs for
		/// templated columns, button bars and status bars follow in that order.
		/// </summary>
		const int fConstTemplateVerbsCount = 2;
		static string fItemTemplatesCaption = "&Item Templates";
		static string[] fItemTemplatesNames = new string[] { 
			"HeaderTemplate", "ItemTemplate", "EditItemTemplate", "GroupItemTemplate", "PreviewTemplate", "FooterTemplate" 
		};
		static string fControlTemplatesCaption = "&Control Templates";
		static string[] fControlTemplatesNames = new string[] { 
			"TitleTemplate", "GroupPanelTemplate", "RowBtnTemplate", "ExpandBtnTemplate", "StatusBarSectionTemplate", "BarBtnTemplate" 
		};
		/// <summary>
		/// Formatted with the column's own Index in the grid, not with its position among the
		/// templated columns.
		/// </summary>
		static string fColumnTemplateCaption = "Columns[{0}]";
		static string[] fBoundTemplateColumnTemplateNames = new string[] { 
			"HeaderTemplate", "ItemTemplate", "EditItemTemplate", "GroupItemTemplate", "FooterTemplate" 
		};
		/// <summary>
		/// Template columns get no GroupItemTemplate, unlike bound template columns.
		/// </summary>
		static string[] fTemplateColumnTemplateNames = new string[] { 
			"HeaderTemplate", "ItemTemplate", "EditItemTemplate", "FooterTemplate" 
		};
		static string[] fRowBtnColumnTemplateNames = new string[] {
			"RowBtnTemplate"
		};
		static string fButtonBarTemplateCaption = "ButtonBar[{0}]";
		static string[] fButtonBarTemplateNames = { "ButtonTemplate" };
		static string[] fButtonBarItemsTemplateNames = { "ButtonTemplate" };
		/// <summary>
		/// Entries at the same position in the names array and the captions array pair up. The
		/// caption is formatted with the bar item's position, for example
		/// "BarItems[0].ButtonTemplate".
		/// </summary>
		static string[] fButtonBarItemsTemplateCaptions = { "BarItems[{0}].ButtonTemplate" };
		static string fStatusBarTemplateCaption = "StatusBar[{0}]";
		static string[] fStatusBarTemplateNames = { "SectionTemplate" };
		static string[] fStatusBarItemsTemplateNames = { "StatusSectionTemplate" };
		static string[] fStatusBarItemsTemplateCaptions = { "BarItems[{0}].StatusSectionTemplate" };
		/// <summary>
		/// Each verb's position in this array equals the Index that CreateFrameTemplateItems
		/// decodes.
		/// </summary>
		TemplateEditingVerb[] templateVerbs;
		#region Properties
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
		string ISupportDataBindingsFrame.DataSourcePropertyName { get { return "DataSource"; } }
		/// <summary>
		/// True maps to client processing. Setting false always selects server processing.
		/// </summary>
		bool ISupportDataControllerDataBindingsFrame.ClientSideMode {
			get { return grid.ProcessingMode == ProcessingMode.Client; }
			set { grid.ProcessingMode = value ? ProcessingMode.Client : ProcessingMode.Server; }
		}
		/// <summary>
		/// Appends a new button-bars verb to the collection returned by the base each time the
		/// property is read.
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection collection = base.Verbs;
				collection.Add(new DesignerVerb(DesignerActionButtonBars, new EventHandler(this.OnButtonBarsSelect)));
				return collection;
			}
		}
		#endregion
		public ASPxGridDesigner() {
		}
		/// <summary>
		/// Forces GetCachedTemplateEditingVerbs to rebuild the verbs on its next call.
		/// </summary>
		public void TemplateVerbsInvalidate() {
			templateVerbsDirty = true;
		}
		protected override bool HasColumns() { return true; }
		protected internal void EditButtonBars() {
			ShowDesignerForm(ASPxGridDesignerItemsManager.ButtonBarsItemNavBarCaption);
		}
		void OnButtonBarsSelect(object sender, EventArgs e) {
			EditButtonBars();
		}
		#region Base overrides
		/// <summary>
		/// The three AddDesignerItemAt calls put data binding, columns and options at positions 0,
		/// 1 and 2. Their relative order matters, because each later insert at an index shifts the
		/// items already placed at or after that index.
		/// </summary>
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			this.AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateAutoFormatDesignerItem());
			this.AddDesignerItemAt(0, DesignerItemsManager.CreateDataControllerDatabindDesignerItem());
			this.AddDesignerItemAt(1, ASPxGridDesignerItemsManager.CreateColumnCollectionDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateSelectionDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateButtonBarsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreatePredefinedBarItemsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateStatusBarsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreatePredefinedStatusBarItemsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateGroupingDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateSortingDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateGroupSummaryDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateTotalSummaryDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateSearchDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreatePreviewDesignerItem());
			this.AddDesignerItemAt(2, ASPxGridDesignerItemsManager.CreateOptionsDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateLayoutDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateImagesDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateGeneralDesignerItem());
			this.AddDesignerItem(ASPxGridDesignerItemsManager.CreateButtonTooltipsDesignerItem());
		}
		bool ISupportDataBindingsFrame.IsValidDataSourceType(IComponent component) { return grid.IsValidDataSourceType(component); }
		LookAndFeel ISupportLookAndFeelFrame.GetLookAndFeel() { return grid.LookAndFeel; }
		object ISupportStylesFrame.GetStyleOwnerObject() { return grid; }
		/// <summary>
		/// Reflects over the grid's public properties and collects the names of those whose type is
		/// LookAndFeelStyle or derives from it.
		/// </summary>
		string[] ISupportStylesFrame.GetStyles() {
			ArrayList list = new ArrayList();
			PropertyInfo[] infos = grid.GetType().GetProperties();
			for(int i = 0; i < infos.Length; i++) {
				if(infos[i].PropertyType == typeof(LookAndFeelStyle) || infos[i].PropertyType.IsSubclassOf(typeof(LookAndFeelStyle)))
					list.Add(infos[i].Name);
			}
			return list.ToArray(typeof(string)) as string[];
		}
		Options[]  ISupportOptionsEditorFrame.GetOptionsOwnerObjects() {
			return new Options[] { grid.AppearanceOptions, grid.BehaviorOptions, grid.LayoutOptions, grid.ClientSideModeOptions };
		}
		ClientSideEvents ISupportClientEventsEditorFrame.GetClientEventsOwnerObject() { return grid.ClientSideEvents; }
		object ISupportCollectionEditorFrame.GetCollectionObject(string collectionPropertyName) {
			object obj = DevExpress.Web.ASPxDataControls.Design.DesignUtils.GetObjectPropertyValue(grid, collectionPropertyName);
			// Falls back to the Columns collection whenever the named property yields null.
			if(obj == null)
				obj = grid.Columns;
			return obj;
		}
		string ISupportCollectionEditorFrame.GetNavBarItemName() { return null; }
		/// <summary>
		/// Uses reflection on the root designer's non-public GetTagPrefix to see whether the page
		/// already has a tag prefix for the data controller's namespace and assembly. If the prefix
		/// is null or empty, it calls EnsureTagPrefix with "dxwdc". It then stores the result in
		/// the designer's dirtyDirectivesTable under "dataControlsTagPrefix".
		/// </summary>
		private void CheckDataControlsTagPrefix() {
			IDesignerHost host = ((IServiceProvider) grid.Site).GetService(typeof(IDesignerHost)) as IDesignerHost;
			if(host != null) {
				object hostDesigner = host.GetDesigner(host.RootComponent);
				if(hostDesigner != null) {
					Type type = typeof(ASPxDataController);
					System.Reflection.Assembly typeAssembly = type.Module.Assembly;
					string typeNamespace = type.Namespace;
					// Assemblies in the global assembly cache are named by full name, and all
					// others by simple name.
					string assemblyName = typeAssembly.GlobalAssemblyCache ? typeAssembly.FullName : typeAssembly.GetName().Name;
					System.Reflection.MethodInfo getTagPrefixMethod = hostDesigner.GetType().GetMethod(
						"GetTagPrefix",
						BindingFlags.NonPublic | BindingFlags.Instance
						);
					if(getTagPrefixMethod != null) {
						string prefix = getTagPrefixMethod.Invoke(hostDesigner, new object[] { typeNamespace, assemblyName }) as string;
						if(prefix == null || prefix.Length <= 0) {
							object strsPrefix = hostDesigner.GetType().GetMethod(
									"EnsureTagPrefix",
									BindingFlags.NonPublic | BindingFlags.Instance
								).Invoke(hostDesigner, new object[] { "dxwdc", typeNamespace, assemblyName, null, null });
							System.Reflection.FieldInfo fieldInfo = hostDesigner.GetType().GetField(
								"dirtyDirectivesTable",
								BindingFlags.NonPublic | BindingFlags.Instance
								);
							System.Collections.IDictionary dirtyDirectivesTable = fieldInfo.GetValue(hostDesigner) as System.Collections.IDictionary;
							// Creates the table and writes it back into the designer field when
							// that field holds no dictionary, so the entry below has somewhere to
							// go.
							if(dirtyDirectivesTable == null) {
								dirtyDirectivesTable = new HybridDictionary();
								fieldInfo.SetValue(hostDesigner, dirtyDirectivesTable);
							}
							dirtyDirectivesTable["dataControlsTagPrefix"] = strsPrefix;
						}
					}
				}
			}
		}
		/// <summary>
		/// The grid must be set first, because the prefix check reads grid.Site and the overrides
		/// reached during base initialization read grid.
		/// </summary>
		public override void Initialize(IComponent component) {
			grid = (ASPxGrid) component;
			CheckDataControlsTagPrefix();
			base.Initialize(component);
		}
		/// <summary>
		/// Calls the base designer's IsWebControl and RemoveSizeAttributes through reflection. It
		/// returns null when nothing is dirty, and otherwise clears IsDirty before persisting the
		/// inner properties of the component.
		/// </summary>
		public override string GetPersistInnerHtml() {
			PropertyInfo propInfo = typeof(System.Web.UI.Design.ControlDesigner).GetProperty(
				"IsWebControl",
				BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if((bool)propInfo.GetValue(this, null))
				typeof(System.Web.UI.Design.ControlDesigner).GetMethod("RemoveSizeAttributes", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			if(!IsDirty)
				return null;
			IDesignerHost host = (IDesignerHost) GetService(typeof(IDesignerHost));
			IsDirty = false;
			return ExtControlPersister.PersistInnerProperties(Component, host);
		}
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			// Each descriptor is recreated on the designer type with a converter attribute, so the
			// property grid edits the designer's forwarding properties and offers member or field
			// lists.
			properties["DataMember"] = TypeDescriptor.CreateProperty(this.GetType(), properties["DataMember"] as PropertyDescriptor,
				new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataMemberConverter)) }
			);
			properties["DataKeyField"] = TypeDescriptor.CreateProperty(this.GetType(), properties["DataKeyField"] as PropertyDescriptor,
				new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataFieldConverter)) }
			);
			properties["PreviewField"] = TypeDescriptor.CreateProperty(this.GetType(), properties["PreviewField"] as PropertyDescriptor,
				new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataFieldConverter)) }
			);
		}
		protected override void PreFilterDataSourceProperty(IDictionary properties) {
			DevExpress.Web.ASPxDataControls.Design.DesignUtils.PreFilterDataSourceProperty(this.GetType(), typeof(ASPxDataControlDataSourceConverter), properties, this.DataSource);
		}
		protected override string GetEmptyDesignTimeHtml() {
			// Shows a placeholder when there is no data to render.
			return CreatePlaceHolderDesignTimeHtml();
		}
		protected override string GetDataMember() { return DataMember; }
		/// <summary>
		/// A non-empty DataSource is looked up through IReferenceService. If it resolves to an
		/// ASPxDataController, the controller itself becomes the enumerable. In every other case
		/// the base data source is used.
		/// </summary>
		protected override IEnumerable GetDesignTimeDataSource() {
			IEnumerable enumerable = null;
			string source = DataSource;
			if(source != String.Empty) {
				IReferenceService referenceService = ((IServiceProvider) grid.Site).GetService(typeof(IReferenceService)) as IReferenceService;
				if(referenceService != null) {
					ASPxDataController contrl = referenceService.GetReference(source) as ASPxDataController;
					if(contrl != null) {
						// Binding is forced only for a sited controller that is not yet bound,
						// since its designer is reached through the host of its site.
						if(!contrl.IsBound && contrl.Site != null) {
							IDesignerHost host = ((IServiceProvider) contrl.Site).GetService(typeof(IDesignerHost)) as IDesignerHost;
							// host is used without a null check, so this path expects the
							// controller's site to supply an IDesignerHost.
							IDesigner d = host.GetDesigner(contrl);
							if(d is ASPxDataControllerDesigner)
								(d as ASPxDataControllerDesigner).DataBindDataController();
						}
						enumerable = contrl;
					}
				}
			}
			if(enumerable == null) {
				enumerable = base.GetDesignTimeDataSource();
			}
			return enumerable;
		}
		/// <summary>
		/// Reverts the temporary switch made before rendering. For example, with 0 columns and
		/// AutoGenerateColumns false, it becomes true for the render and returns to false here.
		/// </summary>
		protected override void AfterGetDesignTimeHtml() {
			if(autoGenerateColumnsChanged) {
				grid.AutoGenerateColumns = false;
				autoGenerateColumnsChanged = false;
			}
		}
		protected override void BeforeGetDesignTimeHtml() {
			if(!grid.AutoGenerateColumns && grid.Columns.Count == 0) {
				autoGenerateColumnsChanged = true;
				grid.AutoGenerateColumns = true;
			}
		}
		/// <summary>
		/// Each flag is passed to the grid once and then cleared. dataSourceChanged is inherited,
		/// and it is also raised by the component-change handlers.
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
		#endregion
		#region Templates
		/// <summary>
		/// Decodes the verb index by ranges. For example, with 3 templated columns, 2 button bars
		/// and 1 status bar, 0 is item templates, 1 is control templates, 2–4 are columns, 5–6 are
		/// button bars and 7 is the status bar. Verb 6 gives ButtonBars[6-2-3], which is
		/// ButtonBars[1]. An index outside every range yields no items.
		/// </summary>
		private ASPxTemplateFrameItems CreateFrameTemplateItems(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems items = new ASPxTemplateFrameItems();
			// Recomputed on each call, so the mapping holds only while the columns match those
			// present when the verbs were built. Column changes therefore mark the verbs dirty.
			ArrayList а_templatedColumns = GetTemplatedColumns();
			if(verb.Index == 0) {
				for(int i_itemTempls = 0; i_itemTempls < fItemTemplatesNames.Length; i_itemTempls++) {
					items.AddItem(fItemTemplatesNames[i_itemTempls], grid, fItemTemplatesNames[i_itemTempls]);
				}
			} else 
			if(verb.Index == 1) {
				for(int i_contrlTempls = 0; i_contrlTempls < fControlTemplatesNames.Length; i_contrlTempls++) {
					items.AddItem(fControlTemplatesNames[i_contrlTempls], grid, fControlTemplatesNames[i_contrlTempls]);
				}
			} else
			if(verb.Index >= 2 && verb.Index < 2+а_templatedColumns.Count) {
				Column col = (Column) а_templatedColumns[verb.Index-2];
				string[] names = null;
				if(col is TemplateColumn) {
					names = fTemplateColumnTemplateNames;
				} else if(col is BoundTemplateColumn) {
					names = fBoundTemplateColumnTemplateNames;
				} else if(col is RowBtnColumn) {
					names = fRowBtnColumnTemplateNames;
				}
				// names stays null for other column types, and such a column then gets no template
				// items.
				if(names != null) {
					for(int i = 0; i < names.Length; i++) {
						items.AddItem(names[i], col, names[i]);
					}
				}
			} else
			if(verb.Index >= 2+а_templatedColumns.Count && verb.Index < 2+а_templatedColumns.Count + grid.ButtonBars.Count) {
				ButtonBar bar = grid.ButtonBars[verb.Index-2-а_templatedColumns.Count];
				for(int i_buttonBarTempls = 0; i_buttonBarTempls < fButtonBarTemplateNames.Length; i_buttonBarTempls++) {
					items.AddItem(fButtonBarTemplateNames[i_buttonBarTempls], bar, fButtonBarTemplateNames[i_buttonBarTempls]);
				}
				// Adds one item per bar item, paired with that item's own template.
				for(int i = 0; i < bar.BarItems.Count; i++) {
					for(int j = 0; j < fButtonBarItemsTemplateNames.Length; j++) {
						items.AddItem(string.Format(fButtonBarItemsTemplateCaptions[j], i), bar.BarItems[i], fButtonBarItemsTemplateNames[j]);
					}
				}
			} else
			if(verb.Index >= 2 + а_templatedColumns.Count + grid.ButtonBars.Count && 
			   verb.Index < 2 + а_templatedColumns.Count + grid.ButtonBars.Count + grid.StatusBars.Count) {
				StatusBar bar = grid.StatusBars[verb.Index-2-а_templatedColumns.Count-grid.ButtonBars.Count];
				for(int i_statusBarTempls = 0; i_statusBarTempls < fStatusBarTemplateNames.Length; i_statusBarTempls++) {
					items.AddItem(fStatusBarTemplateNames[i_statusBarTempls], bar, fStatusBarTemplateNames[i_statusBarTempls]);
				}
				// Status bar sections are numbered the same way, for example
				// "BarItems[2].StatusSectionTemplate".
				for(int i = 0; i < bar.BarItems.Count; i++) {
					for(int j = 0; j < fStatusBarItemsTemplateNames.Length; j++) {
						items.AddItem(string.Format(fStatusBarItemsTemplateCaptions[j], i), bar.BarItems[i], fStatusBarItemsTemplateNames[j]);
					}
				}
			}
			return items;
		}
		/// <summary>
		/// Every template in the frame gets the grid's ControlStyle. The frame is registered with
		/// its items so that GetTemplateContent and SetTemplateContent can find the owning object
		/// by frame and template name.
		/// </summary>
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems items = CreateFrameTemplateItems(verb);
			Style[] styles = new Style[items.Count];
			for(int i = 0; i < styles.Length; i++) {
				styles[i] = grid.ControlStyle;
			}
			ITemplateEditingService templateEditor = (ITemplateEditingService) GetService(
				typeof(ITemplateEditingService)
			);
			ITemplateEditingFrame templateEditFrame = templateEditor.CreateFrame(this, verb.Text, items.GetTemplateNames(), grid.ControlStyle, styles);
			templatesItems.Add(templateEditFrame, items);
			return templateEditFrame;
		}
		/// <summary>
		/// A rebuild clears the frame map and disposes the old verbs. The count is 2 plus the
		/// templated columns, button bars and status bars, and each verb's index is its array
		/// position.
		/// </summary>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs() {
			if(templateVerbsDirty) {
				templatesItems.Clear();
				DisposeTemplateVerbs();
				int index = 0;
				int vCount = fConstTemplateVerbsCount;
				ArrayList а_templatedColumns = GetTemplatedColumns();
				vCount += а_templatedColumns.Count;
				vCount += grid.ButtonBars.Count;
				vCount += grid.StatusBars.Count;
				templateVerbs = new TemplateEditingVerb[vCount];
				templateVerbs[index] = new TemplateEditingVerb(fItemTemplatesCaption, 0, this); index++;
				templateVerbs[index] = new TemplateEditingVerb(fControlTemplatesCaption, 1, this); index++;
				for(int i=0; i<а_templatedColumns.Count; i++) {
					templateVerbs[index] = new TemplateEditingVerb(
						string.Format(fColumnTemplateCaption, (а_templatedColumns[i] as Column).Index),
						index, this); index++;
				}
				for(int i=0; i<grid.ButtonBars.Count; i++) {
					templateVerbs[index] = new TemplateEditingVerb(string.Format(fButtonBarTemplateCaption, i),
						index, this); index++;
				}
				for(int i=0; i<grid.StatusBars.Count; i++) {
					templateVerbs[index] = new TemplateEditingVerb(string.Format(fStatusBarTemplateCaption, i),
						index, this); index++;
				}
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}
		/// <summary>
		/// Editing is always allowed. A missing template yields an empty string.
		/// </summary>
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing) {
			allowEditing = true;
			ITemplate template = templatesItems.GetTemplate(editingFrame, templateName);
			string content = string.Empty;
			if(template != null) {
				content = base.GetTextFromTemplate(template);
			}
			return content;
		}
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent) {
			ITemplate template = null;
			// Null or empty content stores a null template. The grid is then told about the change
			// by template name.
			if(templateContent != null && templateContent.Length != 0) {
				template = base.GetTemplateFromText(templateContent);
			}
			templatesItems.SetTemplate(editingFrame, templateName, template);
			grid.PropertyChangedCore(templateName);
		}
		/// <summary>
		/// Also marks the verbs as dirty, so a disposal followed by a request rebuilds them rather
		/// than returning null.
		/// </summary>
		private void DisposeTemplateVerbs() {
			if(templateVerbs != null) {
				foreach(TemplateEditingVerb v in templateVerbs)
					v.Dispose();
				templateVerbs = null;
				templateVerbsDirty = true;
			}
		}
		#endregion
		#region Notifications
		/// <summary>
		/// A style change only invalidates the verbs, because the frames capture ControlStyle when
		/// they are created.
		/// </summary>
		protected void OnStylesChanged() { OnTemplateEditingVerbsChanged(); }
		protected void OnTemplateEditingVerbsChanged() { templateVerbsDirty = true; }
		/// <summary>
		/// Keeps the grid's column order, which sets the order of the column verbs and of the
		/// column index ranges.
		/// </summary>
		protected ArrayList GetTemplatedColumns() {
			ArrayList list = new ArrayList();
			for(int i = 0; i < grid.Columns.Count; i++){
				Column column = grid.Columns[i];
				if(column is TemplateColumn 
				|| column is BoundTemplateColumn 
				|| column is RowBtnColumn)
					list.Add(column);
			}
			return list;
		}
		#endregion Notifications
		#region Dispose
		/// <summary>
		/// Disposes the verbs only on explicit disposal, then defers to the base.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				DisposeTemplateVerbs();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose
		#region ComponentChange
		/// <summary>
		/// When the Visible property changes on a control nested inside the grid, this marks the
		/// data source as changed and refreshes the design view.
		/// </summary>
		public override void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) {
			if (Component != null && grid != null && e.Component is Control &&
				DevExpress.Web.ASPxDataControls.Internal.Utils.IsChildOf(grid, e.Component as Control) && e.Member != null &&
				e.Member.Name == "Visible"){
				dataSourceChanged = true;
				UpdateDesignTimeHtml();
			}
		}
		/// <summary>
		/// For changes to the grid with a named member, only the listed members invalidate verbs or
		/// styles, and ID, DataSource or DataMember raise the data-source flags. Any other change,
		/// including a change to the grid with no member, invalidates both verbs and styles.
		/// </summary>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			if(Component != null && grid != null) {
				if(e.Component == grid && e.Member != null) {
					string memberName = e.Member.Name;
					if(memberName.Equals("Columns") ||
					   memberName.Equals("ButtonBars") ||
					   memberName.Equals("StatusBars") ||
					   memberName.Equals("NavigatorButtons") ||
					   memberName.Equals("PagerButtons") ||
					   memberName.Equals("StatusBarSections"))
						OnTemplateEditingVerbsChanged();
					if(memberName.Equals("ControlStyle") ||
					   memberName.Equals("Font") ||
					   memberName.Equals("ForeColor") ||
					   memberName.Equals("BackColor")
					  )
						OnStylesChanged();
					if(e.Member.Name == "ID") dataSourceNameChanged = true;
					if(e.Member.Name == "DataSource")
						dataSourceChanged = true;
					if(e.Member.Name == "DataMember")
						dataSourceChanged = true;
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
		#endregion
		#region Helper methods
		/// <summary>
		/// Field names come from the grid's data controller, reached through IGetDataController.
		/// </summary>
		string[] IFieldNameProvider.GetFieldNameArray() {
			return DevExpress.Web.ASPxDataControls.Design.DesignUtils.GetFieldNameArray(((IGetDataController) grid).GetDataController());
		}
		#endregion Helper methods
	}
}
