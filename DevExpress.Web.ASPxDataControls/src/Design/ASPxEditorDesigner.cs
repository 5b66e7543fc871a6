/*
 * Design-time support for data-bound web controls. The designers keep the DataSource reference as
 * a data-binding expression, bind the control to design-time data before its HTML is rendered,
 * build the ordered list of designer form pages, and expose collections, styles and client events
 * to editor frames. ASPxDataControlDesigner stores DataSource as an entry in DataBindings, and
 * every other member (resolving design-time data, clearing the reference when the source component
 * is removed) reads that entry back. Each editor designer calls the base InitDesignerItems first
 * and then inserts or appends its own pages, so the final page order follows that call chain. Type
 * converters and a drop-down UITypeEditor supply data source, data member and field choices in the
 * property grid, and the navigator designer caches template editing verbs until bar items or
 * styles change.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Reflection;
using System.Web.UI.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
namespace DevExpress.Web.ASPxDataControls.Design {
	#region ASPxDataControlDesigner
	/// <summary>
	/// Keeps the data source reference as a DataBinding named "DataSource" rather than as a plain
	/// property value; the getter, the setter, both resolver methods and the removal handler all
	/// read or write that same binding.
	/// </summary>
	public class ASPxDataControlDesigner : ASPxControlDesigner, IDataSourceProvider, IDesignDataSourceOwner {
		#region Fields
		/// <summary>
		/// Cached in Initialize; PrepareGetDesignTimeHtml and the resolvers dereference it, and
		/// OnComponentRemoved checks it for null before use.
		/// </summary>
		ASPxWebDataControl control = null;
		/// <summary>
		/// Set only in OnComponentRemoved when the referenced data source component disappears; it
		/// is protected so subclasses can read it.
		/// </summary>
		protected bool dataSourceChanged = false;
		#endregion
		#region Methods
		/// <summary>
		/// Returns the binding's expression, which is the site name of the data source component,
		/// or String.Empty when no binding exists.
		/// </summary>
		public string DataSource {
			get {
				DataBinding binding = DataBindings["DataSource"];
				if(binding != null)
					return binding.Expression;
				else
					return String.Empty;
			}
			set {
				// A null or empty value removes the binding entirely instead of storing an empty
				// expression, so the getter then returns String.Empty and both resolvers return
				// null.
				if(value == null || value.Length == 0) {
					DataBindings.Remove("DataSource");
				} else {
					DataBinding binding = DataBindings["DataSource"];
					if(binding == null) {
						// A new binding is typed as IGetDataController; an existing binding keeps
						// its type and only its expression is replaced.
						binding = new DataBinding("DataSource", typeof(IGetDataController), value);
						DataBindings.Add(binding);
					} 
					else {
						binding.Expression = value;
					}
				}
				// Runs on every set, including removal, so listeners refresh even when the binding
				// was deleted.
				OnBindingsCollectionChanged("DataSource");
			}
		}
		public override void Initialize(IComponent component) { 
			// Cached before the base call so the field is already assigned for any member that
			// uses it later.
			control = (ASPxWebDataControl) component;
			base.Initialize(component);
		}
		protected override string GetStartDesignerItemCaption() {
			return DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.DataBindingItemNavBarCaption; 
		}
		/// <summary>
		/// Virtual hook for the data used in design-time rendering; by default it is the resolved
		/// data source narrowed by GetDataMember.
		/// </summary>
		protected virtual IEnumerable GetDesignTimeDataSource() {
			return GetResolvedSelectedDataSource();
		}
		protected override void PrepareGetDesignTimeHtml() {
			// The control is bound to design-time data before its HTML is produced; when no
			// DataSource binding exists, dataSource is null and DataBind still runs.
			IEnumerable dataSource = GetDesignTimeDataSource(); 
			control.DataSource = dataSource;
			control.DataBind();
		}
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			// Runs after the base filter so the hook sees, and may replace, the descriptors the
			// base left in the dictionary.
			PreFilterDataSourceProperty(properties);
		}
		/// <summary>
		/// Empty by default; ASPxLinkedDataControlDesigner overrides it to attach a data source
		/// converter to the DataSource property.
		/// </summary>
		protected virtual void PreFilterDataSourceProperty(IDictionary properties) {
		}
		/// <summary>
		/// Passed to GetResolvedSelectedDataSource to choose a member of the selected source;
		/// subclasses override it to name one.
		/// </summary>
		protected virtual string GetDataMember() {
			return "";
		}
		#region Implementation of IDataSourceProvider
		public void SetDataSource(string dataSource) {
			this.DataSource = dataSource;
		}
		/// <summary>
		/// Resolves the binding expression against the control's container through DesignTimeData,
		/// with the data member from GetDataMember; yields null when no binding exists.
		/// </summary>
		public IEnumerable GetResolvedSelectedDataSource() {
			IEnumerable dataSource = null;
			DataBinding binding = DataBindings["DataSource"];
			if(binding != null)
				dataSource = DesignTimeData.GetSelectedDataSource(control, binding.Expression, GetDataMember());
			return dataSource;
		}
		#endregion
		#region Implementation of IDesignDataSourceOwner
		/// <summary>
		/// Unlike GetResolvedSelectedDataSource, no data member is passed, so the whole selected
		/// source object is returned; null when no binding exists.
		/// </summary>
		public object GetSelectedDataSource() {
			object dataSource = null;
			DataBinding binding = DataBindings["DataSource"];
			if(binding != null)
				dataSource = DesignTimeData.GetSelectedDataSource(control, binding.Expression);
			return dataSource;
		}
		#region Implementation of IComponentChangeService
		public override void OnComponentRemoved(Object sender, ComponentEventArgs e) {
			// Matches the removed component's site name against the current binding expression;
			// for example, removing a component sited as "ds1" while DataSource is "ds1" clears
			// the reference, while removing any other component changes nothing.
			if(control != null && e.Component.Site != null && e.Component.Site.Name == DataSource) {
				// Going through the DataSource setter deletes the binding and raises
				// OnBindingsCollectionChanged before the control is told of the change.
				DataSource = "";
				dataSourceChanged = true;
				control.PropertyChanged("DataSource");
			}
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
	#region ASPxLinkedDataControlDesigner
	/// <summary>
	/// Adds a DataSource property converter and answers the data bindings frame, with type
	/// validation delegated to the linked control.
	/// </summary>
	public class ASPxLinkedDataControlDesigner : ASPxDataControlDesigner, DevExpress.Web.ASPxDataControls.Design.ISupportDataBindingsFrame {
		#region Implementation of ISupportDataBindingsFrame
		string ISupportDataBindingsFrame.DataSourcePropertyName {
			get { return "DataSource";}
		}
		bool ISupportDataBindingsFrame.IsValidDataSourceType(IComponent component) {
			// Casts the designed component, so this frame member works only for
			// ASPxLinkedWebDataControl components.
			return ((ASPxLinkedWebDataControl)Component).IsValidDataSourceType(component);
		}
		#endregion
		protected override void PreFilterDataSourceProperty(IDictionary properties) {
			// Replaces the DataSource descriptor with one using
			// ASPxDataControlDataSourceConverter, passing the current binding expression along.
			DesignUtils.PreFilterDataSourceProperty(GetType(), typeof(ASPxDataControlDataSourceConverter), 
				properties, DataSource);
		}
	}
	#endregion
	#region ASPxEditorDesigner
	/// <summary>
	/// Designer for editors; adds DataField editing, editor-specific designer pages and the client
	/// events taken from the editor's EditorProperties.
	/// </summary>
	public class ASPxEditorDesigner : ASPxLinkedDataControlDesigner, DevExpress.Web.ASPxDataControls.Design.ISupportASPxEditorDataBindingsFrame {
		#region Fields
		/// <summary>
		/// Assigned in Initialize before the base call; DataField, IsValidDataSourceType,
		/// GetClientEventsOwnerObject and the subclasses all read it.
		/// </summary>
		protected ASPxEditorBase editor = null;
		#endregion
		#region Implementation of ISupportASPxEditorDataBindingsFrame
		/// <summary>
		/// Reads and writes the editor's DataField directly, not through DataBindings as DataSource
		/// does.
		/// </summary>
		public string DataField {
			get { return this.editor.DataField; }
			set { this.editor.DataField = value; }
		}
		#endregion
		#region Methods
		public override void Initialize(IComponent component) {
			this.editor = (ASPxEditorBase)component;
			base.Initialize(component);
		}
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties); 
			// The existing DataField descriptor is wrapped by TypeDescriptor.CreateProperty with
			// an added TypeConverterAttribute, so the property grid shows field choices from
			// ASPxDataControlDataFieldConverter.
			PropertyDescriptor pi = (PropertyDescriptor)properties["DataField"];
			pi = TypeDescriptor.CreateProperty(GetType(), pi, new TypeConverterAttribute(typeof(ASPxDataControlDataFieldConverter)));
			properties["DataField"] = pi;
		}
		protected override void InitDesignerItems() {
			// Insert positions count from the list the base produced; with base pages [A, B] the
			// steps give [DataBind, A, B], then [DataBind, A, B, General], then [DataBind,
			// EditorProperties, A, B, General].
			base.InitDesignerItems();
			AddDesignerItemAt(0,DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxEditorDataBindDesignerItem()	);
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxEditorGeneralDesignerItem()	);
			AddDesignerItemAt(1,DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateEditorPropertiesDesignerItem());
		}
		#endregion
		public bool IsValidDataSourceType(IComponent component) {
			return this.editor.IsValidDataSourceType(component);
		}
		#region Overrides
		/// <summary>
		/// Client events come from the editor's EditorProperties rather than from the control
		/// itself.
		/// </summary>
		public override ClientSideEvents GetClientEventsOwnerObject() {
			return editor.EditorProperties.ClientSideEvents;
		}
		#endregion
	}
    #endregion
    #region ASPxCheckBoxDesigner
    /// <summary>
    /// Appends the check box general page after the pages ASPxEditorDesigner adds.
    /// </summary>
    public class ASPxCheckBoxDesigner : ASPxEditorDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxCheckBoxGeneralDesignerItem());
        }
    }
    #endregion
    #region ASPxHyperLinkDesigner
    /// <summary>
    /// Hyperlink designer: appends its general page and reports that it has no client events.
    /// </summary>
    public class ASPxHyperLinkDesigner : ASPxEditorDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxHyperLinkGeneralDesignerItem());
        }
        /// <summary>
        /// Returning false tells the base designer that no client events are offered for this
        /// control.
        /// </summary>
        protected override bool HasClientEvents()
        {
            return false;
        }
    }
    #endregion
    #region ASPxLabelDesigner
    /// <summary>
    /// Label designer: appends its general page and, like the hyperlink, reports no client events.
    /// </summary>
    public class ASPxLabelDesigner : ASPxEditorDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxLabelGeneralDesignerItem());
        }
        protected override bool HasClientEvents()
        {
            return false;
        }
    }
    #endregion
    #region ASPxImageDesigner
    /// <summary>
    /// Image designer: appends its general page and reports no client events;
    /// ASPxBinaryImageDesigner inherits that answer.
    /// </summary>
    public class ASPxImageDesigner : ASPxEditorDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxImageGeneralDesignerItem());
        }
        protected override bool HasClientEvents()
        {
            return false;
        }
    }
    #endregion
    #region ASPxBinaryImageDesigner
    /// <summary>
    /// Because the base call runs first, the binary image page lands after the image general page,
    /// which follows the editor general page.
    /// </summary>
    public class ASPxBinaryImageDesigner : ASPxImageDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxBinaryImageGeneralDesignerItem());
        }
    }
    #endregion
    #region ASPxSpinDesigner
    /// <summary>
    /// Spin editor designer: appends its general page after the editor pages.
    /// </summary>
    public class ASPxSpinDesigner : ASPxEditorDesigner
    {
        protected override void InitDesignerItems()
        {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxSpinGeneralDesignerItem());
        }
    }
    #endregion
    #region ASpxEditorStyleOwnerDesigner
    /// <summary>
    /// Designer that exposes the editor's EditorProperties as the styles owner, so the styles frame
    /// edits styles on that object.
    /// </summary>
    public class ASpxEditorStyleOwnerDesigner : ASPxEditorDesigner, DevExpress.Web.ASPxDataControls.Design.ISupportStylesFrame
    {
        #region Overrides
        /// <summary>
        /// Lists every public property of the editor properties' runtime type whose type is
        /// LookAndFeelStyle or derives from it; for example, properties of types LookAndFeelStyle,
        /// a LookAndFeelStyle subclass and string yield the first two names only.
        /// </summary>
        public override string[] GetStyles() {
            ArrayList list = new ArrayList();
            System.Reflection.PropertyInfo[] pi = editor.EditorProperties.GetType().GetProperties();
            for(int i = 0; i < pi.Length; i++) {
                if (pi[i].PropertyType == typeof(LookAndFeelStyle) ||
                    pi[i].PropertyType.IsSubclassOf(typeof(LookAndFeelStyle)))
                    list.Add(pi[i].Name);
            }
            // ArrayList.ToArray(typeof(string)) creates a string array, so the cast yields the
            // names in the order reflection returned them.
            return list.ToArray(typeof(string)) as string[];
        }
        /// <summary>
        /// Must be the same object GetStyles inspected, so each returned name is a property of this
        /// owner.
        /// </summary>
        public override object GetStyleOwnerObject() {
            return editor.EditorProperties;
        }
        #endregion
    }
    #endregion
    #region ASPxDateEditorsDesigner
    /// <summary>
    /// Date editor designer: the style owner behaviour plus an appended date editors general page.
    /// </summary>
    public class ASPxDateEditorsDesigner : ASpxEditorStyleOwnerDesigner {
        protected override void InitDesignerItems() {
            base.InitDesignerItems();
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDateEditorsGeneralDesignerItem());
        }
    }
    #endregion
    #region ASPxEditorCollectionOwnerDesigner
    /// <summary>
    /// Base for editor designers that hand one collection to a collection editor frame; subclasses
    /// name the navigation item and supply the collection.
    /// </summary>
    public abstract class ASPxEditorCollectionOwnerDesigner : ASPxEditorDesigner, DevExpress.Web.ASPxDataControls.Design.ISupportCollectionEditorFrame {
        #region Implementation of ISupportCollectionEditorFrame
        public abstract string GetNavBarItemName();
        public abstract object GetCollectionObject(string collectionPropertyName);
        #endregion
    }
    #endregion
    #region ASPxButtonEditorDesigner
    public class ASPxButtonEditorDesigner : ASPxEditorCollectionOwnerDesigner {
        #region Properties
        /// <summary>
        /// The verb is added to the collection returned by base.Verbs each time this getter is
        /// read.
        /// </summary>
        public override DesignerVerbCollection Verbs {
            get {
                DesignerVerbCollection col = base.Verbs;
                // The verb opens the designer form on the buttons page through OnButtonsSelect.
                col.Add(new DesignerVerb("Customize &Buttons...", new EventHandler(this.OnButtonsSelect)));
                return col;
            }
        }
        #endregion
        #region Methods
        protected override void InitDesignerItems() {
            base.InitDesignerItems();
            // The buttons collection page is appended before the button editor general page, so
            // both follow every page the base added.
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateButtonsCollectionDesignerItem());
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxButtonEditorGeneralDesignerItem());
        }
        #endregion
        #region Implementation of ISupportCollectionEditorFrame
        /// <summary>
        /// The requested property name is ignored; the Buttons collection is returned when
        /// EditorProperties is ButtonEditProperties, and null otherwise.
        /// </summary>
        public override object GetCollectionObject(string collectionPropertyName) {
            ButtonEditProperties buttonProperties = this.editor.EditorProperties as ButtonEditProperties;
            if(buttonProperties == null)
                return null; 
            return buttonProperties.Buttons;
        }
        /// <summary>
        /// Names the navigation item under which the collection editor frame shows this collection.
        /// </summary>
        public override string GetNavBarItemName() {
            return "Buttons";
        }
        #endregion
        private void OnButtonsSelect(object sender, EventArgs e) {
            this.ShowDesignerForm(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.ButtonsItemNavBarCaption);
        }	
    }
    #endregion
    #region ASPxListEditorDesigner
    /// <summary>
    /// Designer for list editors; a verb and a collection page for list items are added only while
    /// CanCustomizeItems returns true.
    /// </summary>
    public class ASPxListEditorDesigner : ASPxEditorCollectionOwnerDesigner {
        #region Methods
        public override DesignerVerbCollection Verbs {
            get {
                DesignerVerbCollection col = base.Verbs;
                // Subclasses that return false from CanCustomizeItems get no items verb.
                if(CanCustomizeItems())
                    col.Add(new DesignerVerb("Customize &Items...", new EventHandler(this.OnItemsSelect)));
                return col;
            }
        }
        protected override void InitDesignerItems() {
            base.InitDesignerItems();
            // Position 2 puts the list items page after the data binding and editor properties
            // pages that ASPxEditorDesigner placed at 0 and 1.
            if(CanCustomizeItems())
                AddDesignerItemAt(2,DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateListItemsCollectionDesignerItem());
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateListEditorsGeneralDesignerItem());
        }
        #endregion
        /// <summary>
        /// Virtual switch that gates both the items verb and the items page;
        /// ASPxLookupEditorDesigner turns it off.
        /// </summary>
        protected virtual bool CanCustomizeItems() {
            return true;
        }
        /// <summary>
        /// Ignores the property name and returns the Items collection when EditorProperties derives
        /// from ListEditPropertiesBase, or null otherwise.
        /// </summary>
        public override object GetCollectionObject(string collectionPropertyName) {
            ListEditPropertiesBase listProperties = this.editor.EditorProperties as ListEditPropertiesBase;
            if(listProperties == null)
                return null; 
            return listProperties.Items;
        }
        public override string GetNavBarItemName() {
            return "ListItems";
        }
        private void OnItemsSelect(object sender, EventArgs e) {
            this.ShowDesignerForm(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.ListItemsItemNavBarCaption);
        }
    }
    #endregion
    #region ASPxLookupEditorDesigner
    /// <summary>
    /// Lookup editor designer with no items verb or page and its own inner HTML persistence.
    /// </summary>
    public class ASPxLookupEditorDesigner : ASPxListEditorDesigner {
        public override string GetPersistInnerHtml() {
            // Reads the non-public IsWebControl property of System.Web.UI.Design.ControlDesigner
            // through reflection and, when it is true, invokes the non-public RemoveSizeAttributes
            // method on this designer.
            if (((bool) typeof(System.Web.UI.Design.ControlDesigner).GetProperty("IsWebControl", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(this, null))) {
                typeof(System.Web.UI.Design.ControlDesigner).GetMethod("RemoveSizeAttributes", BindingFlags.Instance | BindingFlags.NonPublic).
                    Invoke(this, null);
            }
            // A clean designer returns null, so no inner content is written.
            if (!IsDirty) {
                return null;
            }
            IDesignerHost designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            // The dirty flag is cleared before persisting, and the inner properties are then
            // written through ExtControlPersister with the designer host.
            IsDirty = false;
            return ExtControlPersister.PersistInnerProperties(Component, designerHost);
        }

        protected override bool CanCustomizeItems() {
            return false;
        }
    }
    #endregion
    #region ASPxLookupEditorPropertiesDataSourceConverter
    /// <summary>
    /// Converter for a lookup editor's data source property; it lists candidate components from the
    /// container and keeps typed names that match none of them.
    /// </summary>
    public class ASPxLookupEditorPropertiesDataSourceConverter : ReferenceConverter {
        private static readonly string none = "(none)";
        private ReferenceConverter listConverter;

        public ASPxLookupEditorPropertiesDataSourceConverter()
            : base(typeof(IListSource)) {
            listConverter = new ReferenceConverter(typeof(IList));
        }

        /// <summary>
        /// Standard values are always offered, so the property grid shows a drop-down.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        /// <summary>
        /// Not exclusive: the user may type a value that is not in the drop-down, and ConvertFrom
        /// keeps such strings.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            return false;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // When the instance is EditorProperties, the context is swapped for the one it
            // supplies, so the candidate components come from that context's container.
            EditorProperties editorProps = context != null ? context.Instance as EditorProperties : null;
            if (editorProps != null) {
                context = editorProps.GetTypeDescriptorContext(context);
            }
            // Stays null when no context is available, giving an empty standard values collection.
            object[] array = null;
            if (context != null) {
                ArrayList valueList = new ArrayList();
                if (context.Container != null) {
                    foreach (object component in context.Container.Components) {
                        IComponent instance = component as IComponent;
                        // Only components that pass IsValidDataSourceType and are not COM objects
                        // are considered.
                        if (IsValidDataSourceType(instance)) {
                            if (!System.Runtime.InteropServices.Marshal.IsComObject(instance)) {
                                PropertyDescriptor modifiersProp = TypeDescriptor.GetProperties(instance)["Modifiers"];
                                // A component without a Modifiers property is always listed; one
                                // with it is skipped when its value masked with 0xf000 equals
                                // 0x5000.
                                if ((modifiersProp == null) || (((int)modifiersProp.GetValue(instance)) & 0xf000) != 0x5000) {
                                    valueList.Add(instance);
                                }
                            }
                        }
                    }
                }
                // A null entry is appended last, after every matching component, so the drop-down
                // also offers clearing the reference.
                valueList.Add(null);
                array = valueList.ToArray();
            }
            return new TypeConverter.StandardValuesCollection(array);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
            // The base converter resolves a component name first; when it finds nothing, a
            // non-empty string other than "(none)" is kept as the value, as long as a context
            // exists.
            object obj = base.ConvertFrom(context, culture, value);
            if ((obj == null) && (value is string) && (((string)value) != "") && !object.Equals(value, none) && (context != null)) {
                obj = value;
            }
            return obj;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) {
            // Strings stored by ConvertFrom pass through unchanged, while component references use
            // the base conversion to their names.
            if (destinationType == typeof(string) && value is string) {
                return value;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// A value qualifies when it is IEnumerable or IListSource but not IGetDataController; for
        /// example, an IList qualifies, while an IGetDataController that is also enumerable does
        /// not.
        /// </summary>
        public static bool IsValidDataSourceType(object value) {
            return ((value is IEnumerable || value is IListSource) && !(value is IGetDataController));
        }
    }
    #endregion
    #region ExtDataMemberListEditor
    /// <summary>
    /// Drop-down UITypeEditor that picks a data member by driving
    /// System.Windows.Forms.Design.DesignBindingPicker through reflection; subclasses name the data
    /// source property and may adjust the context.
    /// </summary>
    class ExtDataMemberListEditor : UITypeEditor {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
            return UITypeEditorEditStyle.DropDown;
        }

        /// <summary>
        /// Subclasses return the name of the property on context.Instance that holds the data
        /// source to browse.
        /// </summary>
        protected virtual string GetDataSourcePropertyName() {
            return "";
        }

        /// <summary>
        /// Created on first use with that call's context, then reused by later edits of this editor
        /// instance.
        /// </summary>
        private object designBindingPicker;

        /// <summary>
        /// Hook applied before anything else in EditValue; the default keeps the context as given.
        /// </summary>
        protected virtual ITypeDescriptorContext ResolveContext(ITypeDescriptorContext context) {
            return context;
        }
        /// <summary>
        /// Returns the incoming value unchanged unless the picker closes with a selection, and also
        /// when the provider, the editor service, the instance or the data source property is
        /// missing.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
            context = ResolveContext(context);
            if (provider != null) {
                IWindowsFormsEditorService windowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if ((windowsFormsEditorService != null) && (context.Instance != null)) {
                    Type[] parameterTypes;
                    object[] parameters;
                    if (designBindingPicker == null) {
                        // Built with the arguments (context, false, true) matching the constructor
                        // signature looked up by reflection.
                        parameterTypes = new Type[] { typeof(ITypeDescriptorContext), typeof(bool), typeof(bool) };
                        parameters = new object[] { context, false, true };
                        designBindingPicker = Type.GetType("System.Windows.Forms.Design.DesignBindingPicker").GetConstructor(parameterTypes).Invoke(parameters);
                    }
                    // The data source is read from the property that GetDataSourcePropertyName
                    // names on the resolved instance.
                    PropertyDescriptor pd = TypeDescriptor.GetProperties(context.Instance)[GetDataSourcePropertyName()];
                    if (pd != null) {
                        object dataSource = pd.GetValue(context.Instance);
                        if (dataSource != null) {
                            parameterTypes = new Type[] { typeof(object), typeof(string) };
                            parameters = new object[] { dataSource, value };
                            // A DesignBinding pairs the data source with the current value, so the
                            // picker opens with the current member selected.
                            object binding = Type.GetType("System.Windows.Forms.Design.DesignBinding").GetConstructor(parameterTypes).Invoke(parameters);
                            parameters = new object[] { context, windowsFormsEditorService, dataSource, binding };
                            // The order is Start, DropDownControl (which returns when the
                            // drop-down closes), read SelectedItem, then End.
                            designBindingPicker.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public).Invoke(designBindingPicker, parameters);
                            windowsFormsEditorService.DropDownControl(designBindingPicker as System.Windows.Forms.Control);
                            object selectedItem = designBindingPicker.GetType().GetProperty("SelectedItem", BindingFlags.Instance | BindingFlags.Public).GetValue(designBindingPicker, null);
                            if (selectedItem != null) {
                                // The result is the DataMember of the selected binding; when
                                // nothing is selected, value stays as it was.
                                value = selectedItem.GetType().GetProperty("DataMember", BindingFlags.Instance | BindingFlags.Public).GetValue(selectedItem, null);
                            }
                            designBindingPicker.GetType().GetMethod("End", BindingFlags.Instance | BindingFlags.Public).Invoke(designBindingPicker, null);
                        }
                        else {
                            // With no data source, the picker is still shown, bound to null, but
                            // no selection is read, so the original value is returned.
                            parameterTypes = new Type[] { typeof(object), typeof(string) };
                            parameters = new object[] { null, value };
                            object binding = Type.GetType("System.Windows.Forms.Design.DesignBinding").GetConstructor(parameterTypes).Invoke(parameters);
                            parameters = new object[] { context, windowsFormsEditorService, dataSource, binding };
                            designBindingPicker.GetType().GetMethod("Start", BindingFlags.Instance | BindingFlags.Public).Invoke(designBindingPicker, parameters);
                            windowsFormsEditorService.DropDownControl(designBindingPicker as System.Windows.Forms.Control);
                            designBindingPicker.GetType().GetMethod("End", BindingFlags.Instance | BindingFlags.Public).Invoke(designBindingPicker, null);
                        }
                    }
                }
            }
            return value;
        }
    }
    #endregion
    #region ASPxLookupEditorPropertiesDataMemberEditor
    /// <summary>
    /// Data member editor for lookup editor properties: browses the ListDataSource property and
    /// resolves the context through EditorProperties.
    /// </summary>
    class ASPxLookupEditorPropertiesDataMemberEditor : ExtDataMemberListEditor {
        protected override string GetDataSourcePropertyName() {
            return "ListDataSource";
        }

        protected override ITypeDescriptorContext ResolveContext(ITypeDescriptorContext context) {
            // The context is exchanged for the one EditorProperties provides, so the
            // ListDataSource lookup runs on that context's instance.
            return (context.Instance as EditorProperties).GetTypeDescriptorContext(context);
        }

    }
    #endregion
    #region ASPxHyperLinkNavigateURLFieldConverter
    /// <summary>
    /// Field converter for hyperlink navigate URL fields that also works when the instance is an
    /// EditorProperties object.
    /// </summary>
    public class ASPxHyperLinkNavigateURLFieldConverter : ASPxDataControlDataFieldConverter {
        protected override ASPxWebDataControl GetWebDataControl(ITypeDescriptorContext context) {
            EditorProperties properties = context.Instance as EditorProperties;
            // When the instance is not EditorProperties the base lookup is used; otherwise the
            // owning editor is the data control.
            if(properties == null) return base.GetWebDataControl(context);
            return properties.Editor;
        }
        protected override System.Web.UI.Control GetFieldNameProvider(ITypeDescriptorContext context) {
            EditorProperties properties = context.Instance as EditorProperties;
            // Field names come from the EditorProperties container when one is set; otherwise the
            // base provider is used.
            if(properties != null && properties.Container != null)
                return properties.Container.GetFieldNameProvider();
            return base.GetFieldNameProvider(context);
        }
    }
    #endregion
    #region ASPxLookupEditorPropertiesFieldConverter
    /// <summary>
    /// Field converter whose choices are the display names of the property descriptors enumerated
    /// from the context instance.
    /// </summary>
    public class ASPxLookupEditorPropertiesFieldConverter : ASPxDataFieldConverter {
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            object[] array = null;
            // Without a context the array stays null and the returned collection is empty.
            if (context != null) {
                IEnumerable enumerable = context.Instance as IEnumerable;
                ArrayList valueList = new ArrayList();
                if (enumerable != null) {
                    IEnumerator enumerator = enumerable.GetEnumerator();
                    if (enumerator != null) {
                        // The enumerator is reset before reading, so enumeration starts from the
                        // first descriptor.
                        enumerator.Reset();
                        while (enumerator.MoveNext()) {
                            PropertyDescriptor propDescriptor = enumerator.Current as PropertyDescriptor;
                            valueList.Add(propDescriptor.DisplayName);
                        }
                    }
                }
                array = valueList.ToArray();
                if (array == null) {
                    array = new object[0];
                }
                // Names are sorted alphabetically; for example, descriptors named "Price", "Id"
                // and "Name" are offered as Id, Name, Price.
                Array.Sort(array);
            }
            return new TypeConverter.StandardValuesCollection(array);
        }
    }
    #endregion
	#region ASPxDataNavigatorDesigner
	/// <summary>
	/// Designer for the data navigator: data binding pages, bar item and button collection pages,
	/// client events, and four template editing verbs cached until bar items or styles change.
	/// </summary>
	public class ASPxDataNavigatorDesigner : ASPxLinkedDataControlDesigner,
        IGetDesignerFrames, ISupportDataBindingsFrame, ISupportLookAndFeelFrame, ISupportStylesFrame, ISupportCollectionEditorFrame {
		#region Fields
		/// <summary>
		/// Assigned in Initialize before the base call; the frame members, template members and
		/// client events read it.
		/// </summary>
		private ASPxDataNavigator dataNavigator = null;
		/// <summary>
		/// Built lazily by GetCachedTemplateEditingVerbs and disposed when rebuilt or when the
		/// designer is disposed.
		/// </summary>
		private TemplateEditingVerb[] templateVerbs;
		/// <summary>
		/// Starts true so the first request builds the verbs; every change notification sets it
		/// again.
		/// </summary>
		private bool templateVerbsDirty = true;
		/// <summary>
		/// Maps each template editing frame to its template items, so Get/SetTemplateContent can
		/// find a template by frame and name.
		/// </summary>
		private ASPxTemplateDesignerItems templatesItems = new ASPxTemplateDesignerItems();
		#endregion
		#region Properties
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection col = base.Verbs;
                // The verb opens the designer form on the bar items page through OnItemsSelect.
                col.Add(new DesignerVerb("Customize &Items...", new EventHandler(this.OnItemsSelect)));
				return col;
			}
		}
		#region Designer form designer item target types
		private string[] buttonNames = null;
		/// <summary>
		/// Enum names are read once and then returned from the cached array.
		/// </summary>
		private string[] ButtonNames {
			get {
				if(buttonNames == null)
					buttonNames = Enum.GetNames(typeof(BarButtonType));
				return buttonNames;
			}
		}
		private string[] statusNames = null;
		private string[] StatusNames {
			get {
				if(statusNames == null)
					statusNames = Enum.GetNames(typeof(BarStatusSectionType));
				return statusNames;
			}
		}
		#endregion
		#endregion
		#region Methods
		public ASPxDataNavigatorDesigner() {
		}
		#region Overrides
		public override void Initialize(IComponent component) { 
			this.dataNavigator = (ASPxDataNavigator) component;
			base.Initialize(component);
		}
		#region Disposing
		protected override void Dispose(bool disposing) {
			if(disposing) {
				DisposeTemplateVerbs();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Resetting the dirty flag here makes the next request build a fresh set instead of
		/// returning null.
		/// </summary>
		private void DisposeTemplateVerbs() {
			if(templateVerbs != null) {
				foreach(TemplateEditingVerb verb in templateVerbs)
					verb.Dispose();
				templateVerbs = null;
				templateVerbsDirty = true;
			}
		}
		#endregion
		protected override void InitDesignerItems() {
			// With base pages [A] the steps give [DataBind, A], then [DataBind, A, Images,
			// ToolTips, General], then [DataBind, BarItems, A, Images, ToolTips, General], then
			// [DataBind, BarItems, Buttons, A, Images, ToolTips, General].
			base.InitDesignerItems();
            AddDesignerItemAt(0,DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateDataBindDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorImagesDesignerItem());
            AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorToolTipsDesignerItem());
			AddDesignerItem(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorGeneralDesignerItem());
            AddDesignerItemAt(1,DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorBarItemsCollectionDesignerItem());
            AddDesignerItemAt(2, DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.CreateASPxDataNavigatorButtonsDesignerItem());
        }
		#endregion
		#region Public methods
		/// <summary>
		/// Delegates to the navigator's own data source type check.
		/// </summary>
		public bool IsValidDataSourceType(IComponent component) {
			return this.dataNavigator.IsValidDataSourceType(component);
		}
		#region Implementation of ISupportCollectionEditorFrame
		/// <summary>
		/// Shares the "Buttons" item name with the button editor designer, though the collection
		/// here is the full BarItems list.
		/// </summary>
		public string GetNavBarItemName() {
			return "Buttons";
		}
		/// <summary>
		/// Ignores the property name and always returns the navigator's BarItems collection.
		/// </summary>
		public object GetCollectionObject(string collectionPropertyName) {
			return this.dataNavigator.BarItems;
		}
		#endregion
		#endregion
		#region Overrides
		public override ClientSideEvents GetClientEventsOwnerObject() {
			return dataNavigator.ClientSideEvents;
		}
		public override void OnComponentChanged(Object sender, ComponentChangedEventArgs e) {
			base.OnComponentChanged(sender, e);
			// A named member triggers only the matching invalidation; a null member means a change
			// to the whole component, so both are applied.
			if(e.Member != null) {
				string memberName = e.Member.Name;
				// Changes to these members alter the buttons and status sections that the item
				// template verbs enumerate.
				if(memberName.Equals("BarItems") ||
                    memberName.Equals("Button") ||
                    memberName.Equals("StatusSections")) {
					OnTemplateEditingVerbsChanged();
				}
				if(memberName.Equals("ControlStyle") ||
					memberName.Equals("Font") ||
					memberName.Equals("ForeColor") ||
					memberName.Equals("BackColor")) {
					OnStylesChanged();
				}
			} 
			else {
				OnTemplateEditingVerbsChanged();
				OnStylesChanged();
			}
		}
		/// <summary>
		/// A style change only marks the verbs dirty, so frames built next pick up the current
		/// ControlStyle.
		/// </summary>
		protected void OnStylesChanged() {
			OnTemplateEditingVerbsChanged();
		}
		protected void OnTemplateEditingVerbsChanged() {
			templateVerbsDirty = true;
		}
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing) {
			// Editing is always allowed; a frame or name with no stored template yields an empty
			// string.
			allowEditing = true;
			ITemplate template =  templatesItems.GetTemplate(editingFrame, templateName);
			string templateText = String.Empty;
			if(template != null)
				templateText = GetTextFromTemplate(template);
			return templateText;
		}
		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent) {
			ITemplate template = null;
			// Null or empty content stores a null template, which clears the template rather than
			// storing an empty one.
			if(templateContent != null && templateContent.Length != 0) {
				template = GetTemplateFromText(templateContent);
			}
			templatesItems.SetTemplate(editingFrame, templateName, template);
		}
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs() {
			// On a dirty rebuild the frame-to-items map is cleared first, because frames made for
			// the old verbs no longer match.
			if(templateVerbsDirty) {
				templatesItems.Clear();
				DisposeTemplateVerbs();
				// Verb indexes 0 to 3 must match the cases in CreateFrameTemplateItems, which
				// picks the templates for each verb by that index.
				templateVerbs = new TemplateEditingVerb[4];
				templateVerbs[0] = new TemplateEditingVerb("&Button Template", 0, this);
				templateVerbs[1] = new TemplateEditingVerb("&Status Section Template", 1, this);
                templateVerbs[2] = new TemplateEditingVerb("Button Items Template", 2, this);
                templateVerbs[3] = new TemplateEditingVerb("Status Section Items Template", 3, this);
				templateVerbsDirty = false;
			}
			return templateVerbs;
		}
		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems templateItems = CreateFrameTemplateItems(verb);
			// Every template gets the navigator's ControlStyle, one entry per template name.
			System.Web.UI.WebControls.Style[] styles = new System.Web.UI.WebControls.Style[templateItems.Count];
			for(int i = 0; i < styles.Length; i++)
				styles[i] = dataNavigator.ControlStyle;
			ITemplateEditingService service = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
			ITemplateEditingFrame frame = service.CreateFrame(this, verb.Text,
				templateItems.GetTemplateNames(), this.dataNavigator.ControlStyle, styles);
			// Registering the frame is what lets GetTemplateContent and SetTemplateContent resolve
			// templates for it later.
			templatesItems.Add(frame, templateItems);
			return frame;
		}
		private ASPxTemplateFrameItems CreateFrameTemplateItems(TemplateEditingVerb verb) {
			ASPxTemplateFrameItems templateItems = new ASPxTemplateFrameItems();
			// Cases 0 and 1 edit the navigator-level templates; cases 2 and 3 add one entry per
			// matching bar item.
			switch(verb.Index) {
				case 0:
					templateItems.AddItem("ButtonTemplate", dataNavigator, "ButtonTemplate");
					break;
				case 1:
					templateItems.AddItem("StatusSectionTemplate", dataNavigator, "StatusSectionTemplate");
					break;
                case 2:
                    for(int i = 0; i < dataNavigator.BarItems.Count; i++) {
                        if(dataNavigator.BarItems[i] is BarButtonItem) {
                            // Names carry the item's index in BarItems, not a running count; for
                            // example, BarItems [status, button, button] give "Button[1]" and
                            // "Button[2]".
                            templateItems.AddItem("Button[" + i + "]", dataNavigator.BarItems[i], "ButtonTemplate");
                        }
                    }
					break;
                case 3:
                    for(int i = 0; i < dataNavigator.BarItems.Count; i++) {
                        if(dataNavigator.BarItems[i] is BarStatusSection) {
                            // Same scheme for status sections; with BarItems [button, status] only
                            // "StatusSection[1]" is added.
                            templateItems.AddItem("StatusSection[" + i + "]", dataNavigator.BarItems[i], "StatusSectionTemplate");
                        }
                    }
					break;
			}
			return templateItems;
		}
		#endregion
		private void OnItemsSelect(object sender, EventArgs e) {
			// Opens the designer form on the bar items page named by BarItemsItemNavBarCaption.
			this.ShowDesignerForm(DevExpress.Web.ASPxDataControls.Design.Helpers.DesignerItemsManager.BarItemsItemNavBarCaption);
		}
		#endregion
	}
	#endregion
}
