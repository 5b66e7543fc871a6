/*
 * Supplies the type converters and designers that the web data controls use at design time.
 * ClientSideEventHandlerConverter maps strings to handler objects and back.
 * ASPxDataSourceConverter lists the site names of container components as data source choices, and
 * its subclasses decide which components qualify. ASPxDataFieldConverter lists field names taken
 * from a designer that implements IFieldNameProvider. ASPxDataControllerDesigner keeps its
 * DataSource as a data-binding expression and sets dirty flags from component-change events;
 * before each design-time render it binds the controller to design-time data and passes on any
 * pending changes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Web.UI;
using System.Web.UI.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ClientSideEventHandlerConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type type) {
			if(type == typeof(string))
				return true;
			return base.CanConvertFrom(context, type);
		}
		/// <summary>
		/// A null value stays null. Any string, including an empty one, is wrapped in a new
		/// ClientSideEventHandler; other types go to the base converter.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if(value == null) return null;
			if(value is string) {
				ClientSideEventHandler cevh = new ClientSideEventHandler((string)value);
				return cevh;
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// A value that already has the requested type is returned unchanged. Otherwise, when a
			// string is requested, a handler yields its ClientFunction.
			if(value != null && destinationType == value.GetType()) return value;
			if(destinationType == typeof(string)) {
				ClientSideEventHandler cevh = value as ClientSideEventHandler;
				if(cevh != null)
					return cevh.ClientFunction;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
	public class ASPxControlDesigner : ASPxControlDesignerBase, ISupportLookAndFeelFrame, ISupportStylesFrame, ISupportClientEventsEditorFrame, IAutoPreviewSupport {
		/// <summary>
		/// Precondition: the designed control must implement ILookAndFeelOwner, because the result
		/// of the as-cast is used without a check.
		/// </summary>
		public virtual LookAndFeel GetLookAndFeel() {
			ILookAndFeelOwner owned = baseControl as ILookAndFeelOwner;
			return owned.GetLookAndFeel();
		}
		/// <summary>
		/// The auto preview gets one control set, and that set holds only the designed control.
		/// </summary>
		public virtual AutoPreviewControlSet[] GetControlSets() {
			AutoPreviewCustomWebControls ctrls = new AutoPreviewCustomWebControls();
			ctrls.AddControl(baseControl);
			AutoPreviewControlSet[] set = new AutoPreviewControlSet[] {ctrls};
			return set;
		}
		/// <summary>
		/// No named styles by default; derived designers may override this.
		/// </summary>
		public virtual string[] GetStyles() {
			string[] styles = new string[0];
			return styles;
		}
		public virtual object GetStyleOwnerObject() {
			return baseControl;
		}
		/// <summary>
		/// Null means the control has no client events owner. ASPxButtonDesigner overrides this to
		/// return the button's events.
		/// </summary>
		public virtual ClientSideEvents GetClientEventsOwnerObject() {
			return null;
		}
		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.LookAndFeelItemNavBarCaption;
		}
		/// <summary>
		/// The items are added in this order: client events (only when HasClientEvents is true),
		/// look and feel, element settings, styles, auto format. Because AddDesignerItem replaces
		/// an item with the same caption, subclasses can call this and then append or replace
		/// items.
		/// </summary>
		protected override void InitDesignerItems() {
			if (HasClientEvents())
				AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateLookAndFeelElementsSettingsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateStylesDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateAutoFormatDesignerItem());
		}
	}
	public class ASPxButtonDesigner : ASPxControlDesigner {
		ASPxButton button = null;
		public override void Initialize(IComponent component) {
			// The cast throws InvalidCastException if the component is not an ASPxButton; the
			// field is set before the base initialization runs.
			button = (ASPxButton)component;
			base.Initialize(component);
		}
		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.ClientSideEventsItemNavBarCaption;
		}
		public override ClientSideEvents GetClientEventsOwnerObject() {
			return button.ClientSideEvents;
		}
		/// <summary>
		/// Keeps the inherited items and appends the general settings page after them.
		/// </summary>
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			this.AddDesignerItem(DesignerItemsManager.CreateASPxButtonGeneralSettingsDesignerItem());
		}
	}
	public class ASPxDataSourceConverter : TypeConverter {
		/// <summary>
		/// This text stands for a null data source, both when parsing and when displaying.
		/// </summary>
		static readonly string none = "(none)";
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string))
				return true;
			return false;
		}
		/// <summary>
		/// The trimmed string is compared with "(none)", so " (none) " gives null. Any other string
		/// is returned untrimmed when there is a context, and becomes null without one.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if(value is string) {
				string str = ((string)value).Trim();
				if(string.Equals(str, none))
					return null;
				else
					if(context != null)
						return value;
					else
						return null;
			}
			return base.ConvertFrom(context, culture, value);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// A non-null value is returned as it is, without being turned into a string; null is
			// displayed as "(none)".
			if (destinationType == typeof(string)) {
				if(value != null)
					return value;
				else
					return none;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		/// <summary>
		/// The list is not exclusive, so a name that is not offered can still be typed in.
		/// </summary>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}
		/// <summary>
		/// Without a context the collection holds null. Otherwise the list starts with a null
		/// entry, shown as "(none)", and adds the site name of each container component that passes
		/// IsValidDataSourceType and is not a COM object. If the component has a Modifiers
		/// property, its value masked with 0xf000 must not equal 0x5000. The names are then sorted.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] values = null;
			if (context != null) {
				ArrayList list = new ArrayList();
				list.Add(null);
				if (context.Container != null) {
					foreach (object o in context.Container.Components) {
						IComponent component = o as IComponent;
						if (IsValidDataSourceType(context, component) && !Marshal.IsComObject(component)) {
							PropertyDescriptor prop = TypeDescriptor.GetProperties(component)["Modifiers"];
							if (prop == null || ((int)prop.GetValue(component) & 0xf000) != 0x5000) {
								ISite site = component.Site;
								if (site != null && site.Name != null)
									list.Add(site.Name);
							}
						}
					}
				}
				values = list.ToArray();
				Array.Sort(values);
			}
			return new TypeConverter.StandardValuesCollection(values);
		}
		/// <summary>
		/// The base converter accepts no component, so only the null entry is offered until a
		/// subclass overrides this.
		/// </summary>
		protected virtual bool IsValidDataSourceType(ITypeDescriptorContext context, object value) {
			return false;
		}
	}
	public class ASPxDataMemberConverter : DataMemberConverter {
	}
	public class ASPxDataFieldConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if(sourceType == typeof(string)) {
				return true;
			}
			return false;
		}
		/// <summary>
		/// Null becomes an empty string and a string passes through unchanged. Any other type
		/// throws the exception built by GetConvertFromException.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if(value == null) {
				return String.Empty;
			}
			if (value is string) {
				return value;
			}
			throw GetConvertFromException(value);
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}
		/// <summary>
		/// By default the edited control itself provides the field names.
		/// ASPxDataControlDataFieldConverter switches this to the control's data source.
		/// </summary>
		protected virtual Control GetFieldNameProvider(ITypeDescriptorContext context) {
			return context.Instance as Control;
		}
		/// <summary>
		/// Field names come from the provider control's designer, but only when that designer
		/// implements IFieldNameProvider. Otherwise an empty list is used, and the result is
		/// sorted. Without a context the collection holds null.
		/// </summary>
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] values = null;
			if(context != null) {
				Control control = GetFieldNameProvider(context);
				if(control != null) {
					IFieldNameProvider fieldNameProvider = DesignUtils.GetControlDesigner(control) as IFieldNameProvider;
					if(fieldNameProvider != null)
						values = fieldNameProvider.GetFieldNameArray();
				}
				if(values == null)
					values = new object[0];
				Array.Sort(values);
			}
			return new TypeConverter.StandardValuesCollection(values);
		}
	}
	public class ASPxDataControllerDataSourceConverter : ASPxDataSourceConverter {
		protected override bool IsValidDataSourceType(ITypeDescriptorContext context, object value) {
			return ASPxDataController.IsValidDataSourceType(value);
		}
	}
	public class ASPxDataControllerDataMemberConverter : ASPxDataMemberConverter {
	}
	/// <summary>
	/// Designer for ASPxDataController. Property and change events set flags here, and
	/// PrepareGetDesignTimeHtml acts on those flags on the next render.
	/// </summary>
	public class ASPxDataControllerDesigner : ASPxComponentDesigner, IDataSourceProvider, IFieldNameProvider,
		ISupportDataControllerDataBindingsFrame, ISupportDataBindingsFrame, ISupportClientEventsEditorFrame, ISupportCollectionEditorFrame {
		ASPxDataController dataController = null;
		/// <summary>
		/// Set by the change and removal handlers; PrepareGetDesignTimeHtml clears it after it
		/// calls DesignerDataSourceChanged.
		/// </summary>
		bool dataSourceChanged = false;
		/// <summary>
		/// Set when the controller's ID changes; cleared after DesignerDataSourceNameChanged runs.
		/// </summary>
		bool dataSourceNameChanged = false;
		/// <summary>
		/// The data source is held as the expression of the "DataSource" data binding, not as a
		/// property value. It is an empty string when there is no such binding.
		/// </summary>
		public string DataSource {
			get {
				DataBinding binding = DataBindings["DataSource"];
				if(binding != null) {
					return binding.Expression;
				}
				else
					return string.Empty;
			}
			// A null or empty value removes the binding. Otherwise the existing binding's
			// expression is updated, or a new IEnumerable binding is created, and the binding is
			// added back. Either way the change is reported through OnBindingsCollectionChanged.
			set {
				if((value == null) || (value.Length == 0)) {
					DataBindings.Remove("DataSource");
				}
				else {
					DataBinding binding = DataBindings["DataSource"];
					if(binding == null) {
						binding = new DataBinding("DataSource", typeof(IEnumerable), value);
					}
					else {
						binding.Expression = value;
					}
					DataBindings.Add(binding);
				}
				OnBindingsCollectionChanged("DataSource");
			}
		}
		/// <summary>
		/// DataMember and DataKeyField forward to the controller, so they need Initialize to have
		/// received an ASPxDataController.
		/// </summary>
		public string DataMember {
			get { return dataController.DataMember; }
			set { dataController.DataMember = value; }
		}
		public string DataKeyField {
			get { return dataController.DataKeyField; }
			set { dataController.DataKeyField = value; }
		}
		string ISupportDataBindingsFrame.DataSourcePropertyName {
			get { return "DataSource"; }
		}
		bool ISupportDataControllerDataBindingsFrame.ClientSideMode {
			get { return dataController.ClientSideMode; }
			set { dataController.ClientSideMode = value; }
		}
		/// <summary>
		/// The requested property name is not consulted; the Columns collection is returned in
		/// every case.
		/// </summary>
		object ISupportCollectionEditorFrame.GetCollectionObject(string collectionPropertyName) {
			object collection = dataController.Columns;
			return collection;
		}
		string ISupportCollectionEditorFrame.GetNavBarItemName(){
			return "Columns";
		}
		public override void Initialize(IComponent component) {
			// The as-cast leaves dataController null for other component types. The event handlers
			// test for that case.
			dataController = component as ASPxDataController;
			base.Initialize(component);
		}
		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.DataBindingItemNavBarCaption;
		}
		protected override bool HasAutoFormat() {
			return false;
		}
		protected internal override bool HasColumns() {
			return true;
		}
		/// <summary>
		/// The data-binding page comes first and is also the start page. Client events are always
		/// added here, because HasClientEvents is not consulted.
		/// </summary>
		protected override void InitDesignerItems() {
			AddDesignerItem(DesignerItemsManager.CreateDataControllerDatabindDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateDataControllerPropertiesDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateDataControllerColumnCollectionDesignerItem());
		}
		public ClientSideEvents GetClientEventsOwnerObject() {
			return dataController.ClientSideEvents;
		}
		/// <summary>
		/// The controller's maximum page size is passed as the sample row count, and the resolved
		/// source is assigned before DataBind. The assigned source is null when no DataSource
		/// binding exists.
		/// </summary>
		public void DataBindDataController() {
			IEnumerable enumerable = GetDesignTimeDataSource(dataController.GetMaxPageSize());
			this.dataController.DataSource = enumerable;
			((Control)dataController).DataBind();
		}
		void UnbindDataController() {
		}
		public IEnumerable GetDesignTimeDataSource(int sampleRowCount) {
			return GetResolvedSelectedDataSource();
		}
		/// <summary>
		/// Runs inside GetDesignTimeHtml before the base render. Binding happens first, so the
		/// notifications see bound data. Each flag is cleared after it is reported, so a change is
		/// reported once, and a name change is reported before a data source change.
		/// </summary>
		protected override void PrepareGetDesignTimeHtml() {
			DataBindDataController();
			if(dataSourceNameChanged) {
				dataController.DesignerDataSourceNameChanged();
				dataSourceNameChanged = false;
			}
			if(dataSourceChanged) {
				dataController.DesignerDataSourceChanged();
				dataSourceChanged = false;
			}
		}
		protected override void AfterGetDesignTimeHtml() {
			UnbindDataController();
		}
		/// <summary>
		/// DataMember and DataKeyField are replaced with descriptors on the designer type that
		/// carry new converters. The property grid therefore reads and writes them through this
		/// designer's forwarding properties.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			PreFilterDataSourceProperty(properties);
			Attribute[] attrs = new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataControllerDataMemberConverter)) };
			properties["DataMember"] = TypeDescriptor.CreateProperty(this.GetType(), (PropertyDescriptor)properties["DataMember"], attrs);
			attrs = new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataFieldConverter)) };
			properties["DataKeyField"] = TypeDescriptor.CreateProperty(this.GetType(), (PropertyDescriptor)properties["DataKeyField"], attrs);
		}
		protected virtual void PreFilterDataSourceProperty(IDictionary properties) {
			DesignUtils.PreFilterDataSourceProperty(this.GetType(), typeof(ASPxDataControllerDataSourceConverter), properties, DataSource);
		}
		/// <summary>
		/// Resolves the source through DataMember. GetSelectedDataSource below returns the same
		/// source without applying DataMember.
		/// </summary>
		public IEnumerable GetResolvedSelectedDataSource() {
			IEnumerable result = null;
			DataBinding binding = DataBindings["DataSource"];
			if (binding != null) {
				result = DesignTimeData.GetSelectedDataSource(dataController, binding.Expression, DataMember);
			}
			return result;
		}
		public object GetSelectedDataSource() {
			object result = null;
			DataBinding binding = DataBindings["DataSource"];
			if (binding != null) {
				result = DesignTimeData.GetSelectedDataSource(dataController, binding.Expression);
			}
			return result;
		}
		public bool IsValidDataSourceType(IComponent component) {
			return ASPxDataController.IsValidDataSourceType(component);
		}
		#region ComponentEvents
		/// <summary>
		/// Receives ComponentChanged through the subscription made in the base Initialize. It acts
		/// only for a standalone controller (Owner null) when the Visible property changes on a
		/// control that contains the controller. In that case it marks the data source as changed
		/// and refreshes the design-time HTML at once.
		/// </summary>
		public override void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) {
			if ((Component != null) && (dataController != null) && (dataController.Owner == null) && (e.Component is Control) && 
				(dataController.IsChildOf(e.Component as Control)) && (e.Member != null) && (e.Member.Name == "Visible")) {
				dataSourceChanged = true;
				UpdateDesignTimeHtml();
			}
		}
		/// <summary>
		/// Acts only on changes to the standalone controller itself. An ID change sets the name
		/// flag; DataSource and DataMember changes set the data source flag. Nothing is re-rendered
		/// here, and the base handler always runs.
		/// </summary>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			if ((Component != null) && (dataController != null) && (dataController.Owner == null) && (dataController == e.Component) && (e.Member != null)) {
				switch (e.Member.Name) {
					case "ID": {
						dataSourceNameChanged = true;
						break;
					}
					case "DataSource": {
						dataSourceChanged = true;
						break;
					}
					case "DataMember": {
						dataSourceChanged = true;
						break;
					}
				}
			}
			base.OnComponentChanged(sender, e);
		}
		/// <summary>
		/// When the removed component's site name equals the current DataSource expression, the
		/// binding is cleared, the change is flagged, and the controller is told through
		/// PropertyChanged. For example, deleting the component named by DataSource clears
		/// DataSource to "".
		/// </summary>
		public override void OnComponentRemoved(object sender, ComponentEventArgs e) {
			if ((dataController != null) && (dataController.Owner == null) && (Component != null) &&
				(e.Component.Site != null) && (e.Component.Site.Name == DataSource)) {
				DataSource = "";
				dataSourceChanged = true;
				dataController.PropertyChanged("DataSource");
			}
			base.OnComponentRemoved(sender, e);
		}
		#endregion
		#region IFIeldNameProvider
		/// <summary>
		/// ASPxDataFieldConverter uses these names to fill the DataKeyField drop-down.
		/// </summary>
		string[] IFieldNameProvider.GetFieldNameArray() {
			return DesignUtils.GetFieldNameArray(dataController);
		}
		#endregion
	}
	public class ASPxDataControlDataSourceConverter : ASPxDataSourceConverter {
		protected override bool IsValidDataSourceType(ITypeDescriptorContext context, object value) {
			// Validity is decided by the edited control. The result is false when context.Instance
			// is not an ASPxWebDataControl.
			ASPxWebDataControl control = context.Instance as ASPxWebDataControl;
			if (control == null)
				return false;
			return control.IsValidDataSourceType(value);
		}
	}
	public class ASPxDataControlDataFieldConverter : ASPxDataFieldConverter {
		protected virtual ASPxWebDataControl GetWebDataControl(ITypeDescriptorContext context) {
			return context.Instance as ASPxWebDataControl;
		}
		/// <summary>
		/// Field names come from the edited control's DataSource, but only when that is a Control.
		/// Null otherwise, which the base converter turns into an empty list.
		/// </summary>
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			ASPxWebDataControl wCtrl = GetWebDataControl(context);
			if(wCtrl != null) {
				return wCtrl.DataSource as Control;
			}
			return null;
		}
	}
}
