/*
 * Provides the Visual Studio design-time support for data controllers and data-bound editors:
 * designers that keep a control's DataSource as a design-time data binding expression, type
 * converters that list candidate data sources and field names in the property grid, and a
 * drop-down editor for picking a data member. Each designer resolves the bound expression to a
 * live source through DesignTimeData, binds its control before design-time HTML is rendered, and
 * watches component change and removal events to keep the binding consistent. Editor designers
 * build on one another by chaining InitDesignerItems, so each subclass appends or inserts its own
 * pages after the base ones. Several members reach non-public System.Design and ControlDesigner
 * members by reflection.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Globalization;
using System.Resources;
using System.ComponentModel.Design;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Design.Helpers;
using Microsoft.Win32;
using DevExpress.Web.ASPxEditors;

	namespace DevExpress.Web.ASPxDataControls.Design {

	#region ASPxDataControllerDesigner
	/// <summary>
	/// Designer for a standalone ASPxDataController; the two flags record pending change
	/// notifications that PrepareGetDesignTimeHtml delivers to the controller on the next render
	/// and then clears.
	/// </summary>
	public class ASPxDataControllerDesigner : ASPxComponentDesigner, IDataSourceProvider, IFieldNameProvider, ISupportDataControllerDataBindingsFrame, ISupportDataBindingsFrame, ISupportClientEventsEditorFrame, ISupportCollectionEditorFrame {
		private ASPxDataController dataController = null;
		private bool dataSourceChanged = false;
		private bool dataSourceNameChanged = false;
	 		
		public ASPxDataControllerDesigner() {
		}

		#region Properties
		
		//DataBinding
		public string DataSource {
			// The data source is not a property value but the expression of the "DataSource" entry
			// in the designer's DataBindings; an empty string means no binding exists.
			get {
				DataBinding dataBinding = DataBindings["DataSource"];
				if (dataBinding != null) {
					return dataBinding.Expression;
				}
				return string.Empty; 
			}
			set {
				// Null or empty removes the binding entirely, so clearing the data source leaves
				// no empty binding behind.
				if((value == null) || (value.Length == 0)){
					DataBindings.Remove("DataSource");
				}
				else{
					DataBinding dataBinding = DataBindings["DataSource"];
					if(dataBinding == null){
						dataBinding = new DataBinding("DataSource", typeof(System.Collections.IEnumerable), value);
					}
					else{
						dataBinding.Expression = value;
					}
					// Add is called for both a new and an existing binding, so the entry is
					// written back even when only its expression changed.
					DataBindings.Add(dataBinding);
				}
				// Raised for every set, including removal, so listeners see the binding change.
				OnBindingsCollectionChanged("DataSource");
			}
		}
		/// <summary>
		/// DataMember and DataKeyField forward to the component, so they are only usable after
		/// Initialize has stored it; PreFilterProperties re-exposes them through this designer with
		/// converters attached.
		/// </summary>
		public string DataMember {
			get { return dataController.DataMember; }
			set { dataController.DataMember = value; }
		}
		public string DataKeyField {
			get { return dataController.DataKeyField; }
			set { dataController.DataKeyField = value; }
		}
		#endregion Properties

		string ISupportDataBindingsFrame.DataSourcePropertyName{
			get { return "DataSource"; }
		}
		ProcessingMode ISupportDataControllerDataBindingsFrame.ProcessingMode {
			get { return dataController.ProcessingMode; }
			set { dataController.ProcessingMode = value; }
		}


		#region Init
			/// <summary>
			/// The "as" cast leaves dataController null when the component is not an
			/// ASPxDataController; the event handlers below check for that, but the forwarding
			/// properties do not.
			/// </summary>
			public override void Initialize(IComponent component) {
				dataController = component as ASPxDataController;
				base.Initialize(component);
			}
		#endregion Init

		#region Captions
		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.DataBindingItemNavBarCaption;
		}
		#endregion Captions

		#region DesignerItems
		protected internal override bool HasAutoFormat() {
			return false;
		}
		/// <summary>
		/// Pages are added in this order, so the data binding page comes first, matching
		/// GetStartDesignerItemCaption.
		/// </summary>
		protected override void InitDesignerItems() {
			AddDesignerItem(DesignerItemsManager.CreateDataControllerDatabindDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateClientSideEventsDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateDataControllerPropertiesDesignerItem());
		}
		#endregion DesignerItems

		#region DataSourceProvider implementation
		public ClientSideEvents GetClientEventsOwnerObject(){
			return dataController.ClientSideEvents;
		}
		/// <summary>
		/// Resolves the bound expression to a live source and binds the controller to it;
		/// GetMaxPageSize is passed through, but GetDesignTimeDataSource resolves the full source
		/// regardless of that count.
		/// </summary>
		public void DataBindDataController(){
			IEnumerable selectedDataSource = GetDesignTimeDataSource(dataController.GetMaxPageSize());
			dataController.DataSource = selectedDataSource;
			dataController.DataBind();
		}
		public void UnbindDataController(){
		}

		public IEnumerable GetDesignTimeDataSource(int sampleRowCount) {
			return GetResolvedSelectedDataSource();
		}
		/// <summary>
		/// Binds before rendering, then fires each pending notification once: a change of ID first,
		/// then a change of data source or member, clearing each flag so a later render does not
		/// repeat it.
		/// </summary>
		protected override void PrepareGetDesignTimeHtml(){
			DataBindDataController ();
			if(dataSourceNameChanged){
				dataController.DesignerDataSourceNameChanged();
				dataSourceNameChanged = false;
			}
			if(dataSourceChanged){
				dataController.DesignerDataSourceChanged();
				dataSourceChanged = false;
			}
		}
		protected override void AfterGetDesignTimeHtml() {
			UnbindDataController ();
		}
		#endregion
		
		/// <summary>
		/// TypeDescriptor.CreateProperty with this designer's type replaces the component's
		/// descriptors, so the property grid reads and writes the designer's DataMember and
		/// DataKeyField, which forward to the controller, while showing the drop-down values from
		/// the attached converters.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);

			PreFilterDataSourceProperty (properties);

			properties["DataMember"] = TypeDescriptor.CreateProperty(GetType(), (PropertyDescriptor)properties["DataMember"], new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataControllerDataMemberConverter)) });
			properties["DataKeyField"] = TypeDescriptor.CreateProperty(GetType(), (PropertyDescriptor)properties["DataKeyField"], new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataFieldConverter)) });
		}		
		/// <summary>
		/// Virtual so a derived designer can attach a different data source converter to the
		/// DataSource property.
		/// </summary>
		protected virtual void PreFilterDataSourceProperty(IDictionary properties){
			DesignUtils.PreFilterDataSourceProperty(GetType(), typeof(ASPxDataControllerDataSourceConverter), properties, DataSource);
		}
		/// <summary>
		/// Get the current Data Source for the control, as selected by the Data Source property.  This call will cause the control to attempt to fetch.
		/// </summary>
		/// <returns>a DataSource instance, or null if it cannot be found.</returns>
		public IEnumerable GetResolvedSelectedDataSource() {
			// Returns null when no "DataSource" binding exists; otherwise DesignTimeData resolves
			// the expression plus the current DataMember, so a source with several tables yields
			// the selected one.
			IEnumerable source = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if(dataBinding != null){
				source = DesignTimeData.GetSelectedDataSource(dataController, dataBinding.Expression, DataMember);
			}
			return source;
		}

		/// <summary>
		/// Get the current Data Source for the control, as selected by the Data Source property.  This call will cause the control to attempt to fetch.
		/// </summary>
		/// <returns>a DataSource instance, or null if it cannot be found.</returns>
		public object GetSelectedDataSource() {
			// Unlike GetResolvedSelectedDataSource, this passes no data member, so it returns the
			// source object itself rather than one of its lists.
			object source = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if (dataBinding != null) {
				source = DesignTimeData.GetSelectedDataSource(dataController,
						dataBinding.Expression);
			}
			return source;
		}
		public bool IsValidDataSourceType(IComponent component){
			return ASPxDataController.IsValidDataSourceType(component);
		}
		#region Site events
		/// <summary>
		/// Reacts only for a standalone controller (no Owner) when a control that contains it has
		/// its Visible property changed; the controller is marked as having a changed data source
		/// and the design surface is redrawn.
		/// </summary>
		public override void OnComponentChangedEx(object sender, ComponentChangedEventArgs e) {
			if (Component != null && dataController != null && dataController.Owner == null && e.Component is Control
				&& dataController.IsChildOf(e.Component as Control)  && e.Member != null && e.Member.Name == "Visible") {
				dataSourceChanged = true;
				UpdateDesignTimeHtml();
			}
		}
		/// <summary>
		/// Only changes made to this controller through the designer count, and only while it has
		/// no Owner; renaming sets the name flag, while DataSource or DataMember sets the data
		/// source flag. The base handler always runs afterwards.
		/// </summary>
		public override void OnComponentChanged(object sender, ComponentChangedEventArgs e) {
			if(Component != null && dataController != null && dataController.Owner == null &&
				dataController == e.Component && e.Member != null) {

				string memberName = e.Member.Name;
				if(memberName == "ID"){
					dataSourceNameChanged = true;
				}
				if(memberName == "DataSource"){
					dataSourceChanged = true;
				}
				if(memberName == "DataMember"){
					dataSourceChanged = true;
				}
			}
			base.OnComponentChanged (sender, e);
		}
		/// <summary>
		/// When the component being deleted is the one whose site name matches the bound
		/// expression, for example the binding "SqlDataSource1" and a removed component named
		/// SqlDataSource1, the binding is cleared so it does not point at a missing component, and
		/// the controller is told its DataSource changed.
		/// </summary>
		public override void OnComponentRemoved(object sender, ComponentEventArgs e) {
			if(dataController != null && 
				dataController.Owner == null && Component != null &&
						e.Component.Site != null && e.Component.Site.Name == DataSource) {
				DataSource = "";
				dataSourceChanged = true;
				dataController.PropertyChanged("DataSource");
			}
			base.OnComponentRemoved(sender, e);
		}


		#endregion
		
		/// <summary>
		/// Field names shown in the field drop-downs come from the controller itself via
		/// DesignUtils.
		/// </summary>
		string[] IFieldNameProvider.GetFieldNameArray() {
			return DesignUtils.GetFieldNameArray(dataController);
		}

	}
	#endregion
	#region ASPxDataControlDataSourceConverter
	/// <summary>
	/// Limits the DataSource drop-down to values the edited ASPxWebDataControl accepts; any other
	/// instance type gets no valid values.
	/// </summary>
	public class ASPxDataControlDataSourceConverter : ASPxDataSourceConverter {
		protected override bool IsValidDataSourceType(ITypeDescriptorContext context, object value) {
			ASPxWebDataControl control = context.Instance as ASPxWebDataControl;
			if(control == null) return false;
			return ((ASPxWebDataControl)context.Instance).IsValidDataSourceType(value);
		}
	}
	#endregion

	#region ASPxDataControlDataFieldConverter
	/// <summary>
	/// Field name converter whose names come from the data source control assigned to an
	/// ASPxWebDataControl.
	/// </summary>
	public class ASPxDataControlDataFieldConverter : ASPxDataFieldConverter {
		protected virtual ASPxWebDataControl GetWebDataControl(ITypeDescriptorContext context) {
			return context.Instance as ASPxWebDataControl;
		}
		/// <summary>
		/// Returns null when the instance is not an ASPxWebDataControl or its DataSource is not a
		/// Control, leaving the base converter no provider to read names from.
		/// </summary>
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			ASPxWebDataControl wdc = GetWebDataControl(context);
			if(wdc != null) {
				return wdc.DataSource as Control;
			}
			return null;
		}
	}
	#endregion

	#region ASPxDataControlDesigner
	/// <summary>
	/// Base designer for data-bound controls; it keeps the DataSource as a binding expression and
	/// binds the control to the resolved source before each design-time render.
	/// </summary>
	public class ASPxDataControlDesigner : ASPxControlDesigner, IDataSourceProvider, IDesignDataSourceOwner {
		//Fields
		private ASPxWebDataControl control = null;
		/// <summary>
		/// Protected so derived designers can read and set the pending-change flag that
		/// OnComponentRemoved raises.
		/// </summary>
		protected bool dataSourceChanged = false;

		#region Properties
		//DataBinding
		public string DataSource {
			get {
				DataBinding dataBinding = DataBindings["DataSource"];
				if (dataBinding != null) {
					return dataBinding.Expression;
				}
				return string.Empty; 
			}
			// Unlike the controller designer, the binding is typed as IGetDataController, and an
			// existing binding is updated in place instead of being added again.
			set {
				if((value == null) || (value.Length == 0)){
					DataBindings.Remove("DataSource");
				}
				else{
					DataBinding dataBinding = DataBindings["DataSource"];
					if(dataBinding == null){
						dataBinding = new DataBinding("DataSource", typeof(IGetDataController), value);
						DataBindings.Add(dataBinding);
					}
					else{
						dataBinding.Expression = value;
					}
				}
				OnBindingsCollectionChanged("DataSource");
			}
		}

		#endregion Properties

		#region Init
		/// <summary>
		/// The direct cast throws if the component is not an ASPxWebDataControl, so this designer
		/// is only usable for those controls.
		/// </summary>
		public override void Initialize(IComponent component) {
			control = (ASPxWebDataControl)component;
			base.Initialize(component);
		}
		#endregion Init

		#region Captions
		protected override string GetStartDesignerItemCaption() {
			return DesignerItemsManager.DataBindingItemNavBarCaption;
		}
		#endregion
		
		/// <summary>
		/// Virtual hook; derived designers can supply a different source than the resolved
		/// DataSource binding.
		/// </summary>
		protected virtual IEnumerable GetDesignTimeDataSource() {
			return GetResolvedSelectedDataSource();
		}
		/// <summary>
		/// Runs before every design-time render, so the control always displays data from the
		/// currently bound source; a missing binding assigns null.
		/// </summary>
		protected override void PrepareGetDesignTimeHtml(){
			IEnumerable selectedDataSource = GetDesignTimeDataSource();
			control.DataSource = selectedDataSource;
			control.DataBind();
		}
		

		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			PreFilterDataSourceProperty(properties);
		}
		/// <summary>
		/// Empty by default; ASPxLinkedDataControlDesigner overrides it to attach a data source
		/// converter.
		/// </summary>
		protected virtual void PreFilterDataSourceProperty(IDictionary properties){
		}
		/// <summary>
		/// Virtual hook for the data member passed to DesignTimeData; the default empty string
		/// selects the source's default list.
		/// </summary>
		protected virtual string GetDataMember(){
			return "";
		}

		#region IDesignDataSourceOwner implementation
		/// <summary>
		/// Lets external design-time code set the binding through the same DataSource setter,
		/// including its removal rule for empty values.
		/// </summary>
		public void SetDataSource(string dataSource){
			DataSource = dataSource;
		}
		/// <summary>
		/// Get the current Data Source for the control, as selected by the Data Source property.  This call will cause the control to attempt to fetch.
		/// </summary>
		/// <returns>a DataSource instance, or null if it cannot be found.</returns>
		public IEnumerable GetResolvedSelectedDataSource() {
			IEnumerable source = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if(dataBinding != null){
				source = DesignTimeData.GetSelectedDataSource(control, dataBinding.Expression, GetDataMember());
			}
			return source;
		}

		/// <summary>
		/// Get the current Data Source for the control, as selected by the Data Source property.  This call will cause the control to attempt to fetch.
		/// </summary>
		/// <returns>a DataSource instance, or null if it cannot be found.</returns>
		public object GetSelectedDataSource() {
			object source = null;
			DataBinding dataBinding = DataBindings["DataSource"];
			if (dataBinding != null) {
				source = DesignTimeData.GetSelectedDataSource(control,
						dataBinding.Expression);
			}
			return source;
		}
		#endregion
		public override void OnComponentRemoved(object sender, ComponentEventArgs e) {
			// Clears the DataSource binding when the deleted component's site name equals the
			// bound expression, so the control does not keep a reference to a removed component.
			if((control != null)  && (e.Component.Site != null) && e.Component.Site.Name == DataSource) {
				DataSource = "";
				dataSourceChanged = true;
				control.PropertyChanged("DataSource");
			}
			base.OnComponentRemoved(sender, e);
		}
	}
	#endregion

	#region ASPxLinkedDataControlDesigner
	/// <summary>
	/// Adds the data bindings frame support and a data source converter that filters candidates
	/// through the control's own IsValidDataSourceType.
	/// </summary>
	public class ASPxLinkedDataControlDesigner : ASPxDataControlDesigner, ISupportDataBindingsFrame {
		string ISupportDataBindingsFrame.DataSourcePropertyName{
			get { return "DataSource"; }
		}
		/// <summary>
		/// Validation is delegated to the component, which must be an ASPxLinkedWebDataControl.
		/// </summary>
		bool ISupportDataBindingsFrame.IsValidDataSourceType(IComponent component){
			return (Component as ASPxLinkedWebDataControl).IsValidDataSourceType(component);
		}
		protected override void PreFilterDataSourceProperty(IDictionary properties) {
			DesignUtils.PreFilterDataSourceProperty(GetType(), typeof(ASPxDataControlDataSourceConverter), properties, DataSource);
		}
	}
	#endregion ASPxLinkedDataControlDesigner

	#region ASPxEditorDesigner
	/// <summary>
	/// Designer shared by the editors; it stores the component as ASPxEditorBase so subclasses can
	/// reach its EditorProperties.
	/// </summary>
	public class ASPxEditorDesigner : ASPxLinkedDataControlDesigner, ISupportASPxEditorDataBindingsFrame, ISupportDataBindingsFrame {
		protected ASPxEditorBase editor = null;

		#region Properties
		//Simple props
		public string DataField {
			get { return editor.DataField; }
			set { editor.DataField = value; }
		}

		#endregion Properties

		#region Init
		public override void Initialize(IComponent component) {
			// Assigned before base initialization; the direct cast throws for components that are
			// not ASPxEditorBase.
			editor = (ASPxEditorBase)component;
			base.Initialize(component);
		}
		#endregion Init

		protected override void PreFilterProperties(IDictionary properties) {
			base.PreFilterProperties(properties);
			// Replaces the DataField descriptor with one owned by this designer that carries
			// ASPxDataControlDataFieldConverter, so the grid offers field names from the editor's
			// data source.
			PropertyDescriptor dataField = (PropertyDescriptor)properties["DataField"];
			dataField = TypeDescriptor.CreateProperty(GetType(), dataField, new Attribute[] { new TypeConverterAttribute(typeof(ASPxDataControlDataFieldConverter)) });			
			properties["DataField"] = dataField;
		}
		#region Captions
		/// <summary>
		/// After the base pages are added, the data binding page is inserted first and the editor
		/// properties page second, while the general page is appended at the end; subclasses add
		/// their own pages after this ordering.
		/// </summary>
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItemAt(0, DesignerItemsManager.CreateASPxEditorDataBindDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateASPxEditorGeneralDesignerItem());
			AddDesignerItemAt(1, DesignerItemsManager.CreateEditorPropertiesDesignerItem());
		}
		#endregion Captions


		public bool IsValidDataSourceType(IComponent component){
			return editor.IsValidDataSourceType(component);
		}
		/// <summary>
		/// Client-side events live on the editor's EditorProperties rather than on the control
		/// itself.
		/// </summary>
		public override ClientSideEvents GetClientEventsOwnerObject(){
			return editor.EditorProperties.ClientSideEvents;
		}
	}
	#endregion

	#region ASPxCheckBoxDesigner
	public class ASPxCheckBoxDesigner : ASPxEditorDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxCheckBoxGeneralDesignerItem());
		}
	}
	#endregion
	
	#region ASPxHyperLinkDesigner
	public class ASPxHyperLinkDesigner : ASPxEditorDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxHyperLinkGeneralDesignerItem());
		}
		/// <summary>
		/// Returning false here, as in the label and image designers, marks the editor as having no
		/// client events.
		/// </summary>
		protected internal override bool HasClientEvents() {
			return false;
		}
	}
	#endregion

	#region ASPxLabelDesigner
	public class ASPxLabelDesigner : ASPxEditorDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxLabelGeneralDesignerItem());
		}
		protected internal override bool HasClientEvents() {
			return false;
		}
	}
	#endregion

	#region ASPxImageDesigner
	public class ASPxImageDesigner : ASPxEditorDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxImageGeneralDesignerItem());
		}
		protected internal override bool HasClientEvents() {
			return false;
		}
	}
	#endregion

	#region ASPxBinaryImageDesigner
	/// <summary>
	/// Inherits the image designer's pages and lack of client events, then appends the binary image
	/// page.
	/// </summary>
	public class ASPxBinaryImageDesigner : ASPxImageDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxBinaryImageGeneralDesignerItem());
		}
	}
	#endregion

	#region ASPxSpinDesigner
	public class ASPxSpinDesigner : ASPxEditorDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxSpinGeneralDesignerItem());
		}
	}
	#endregion


	#region ASPxEditorStyleOwnerDesigner
	public class ASpxEditorStyleOwnerDesigner : ASPxEditorDesigner, ISupportStylesFrame {
		/// <summary>
		/// Collects, by reflection over the public properties of the EditorProperties type, the
		/// names of those typed as LookAndFeelStyle or a subclass of it; a string property, for
		/// example, is skipped. The names keep the order reflection returns them in.
		/// </summary>
		public override string[] GetStyles() {
			ArrayList standardStyles = new ArrayList();

			PropertyInfo[] propInfoList = editor.EditorProperties.GetType().GetProperties();
			for (int i = 0; i < propInfoList.Length; i++) {
				if (propInfoList[i].PropertyType == typeof(LookAndFeelStyle) || 
						propInfoList[i].PropertyType.IsSubclassOf(typeof(LookAndFeelStyle))) {						
						standardStyles.Add(propInfoList[i].Name);
				}
			}
			return (standardStyles.ToArray(typeof(string))) as string[];
		}
		/// <summary>
		/// Styles are read from EditorProperties, which is the object whose properties GetStyles
		/// listed.
		/// </summary>
		public override object GetStyleOwnerObject() {
			return editor.EditorProperties;
		}
	}
	#endregion

	#region ASPxDateEditorsDesigner
	public class ASPxDateEditorsDesigner : ASpxEditorStyleOwnerDesigner {
		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateASPxDateEditorsGeneralDesignerItem());
		}
	}
	#endregion

	#region ASPxEditorCollectionOwnerDesigner
	/// <summary>
	/// Base for editor designers that expose one collection through the collection editor frame;
	/// each subclass names its nav bar item and returns the collection object.
	/// </summary>
	public abstract class ASPxEditorCollectionOwnerDesigner : ASPxEditorDesigner, ISupportCollectionEditorFrame {
		public abstract string GetNavBarItemName();
		public abstract object GetCollectionObject(string collectionPropertyName);
	}
	#endregion

	#region ASPxButtonEditorDesigner
	public class ASPxButtonEditorDesigner : ASPxEditorCollectionOwnerDesigner {
		#region ActionVerbs
		/// <summary>
		/// The ampersand marks the access key of the verb's menu text.
		/// </summary>
		protected internal const string DesignerActionButtons = "Customize &Buttons...";
		#endregion ActionVerbs
		#region Designer verbs
		/// <summary>
		/// Appends a verb to whatever the base verbs contain; choosing it opens the designer form
		/// on the Buttons page.
		/// </summary>
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = base.Verbs;
				verbs.Add(new DesignerVerb(DesignerActionButtons, new EventHandler(OnButtonsSelect)));
				return verbs;
			}
		}
		#endregion Designer verbs

		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			AddDesignerItem(DesignerItemsManager.CreateButtonsCollectionDesignerItem());
			AddDesignerItem(DesignerItemsManager.CreateASPxButtonEditorGeneralDesignerItem());
		}
		/// <summary>
		/// The property name argument is not used; the Buttons collection is returned, or null when
		/// the editor's properties are not ButtonEditProperties.
		/// </summary>
		public override object GetCollectionObject(string collectionPropertyName) {
			ButtonEditProperties editorProperties = editor.EditorProperties as ButtonEditProperties;
			if (editorProperties == null) return null;
			return editorProperties.Buttons;
		}
		public override string GetNavBarItemName() {
			return "Buttons";
		}
		#region Verbs handling
		protected internal void EditButtons() {
			ShowDesignerForm(DesignerItemsManager.ButtonsItemNavBarCaption);
		}
		private void OnButtonsSelect(object sender, EventArgs e) {
			EditButtons();
		}
		#endregion Verbs handling
	}
	#endregion

	#region ASPxListEditorDesigner
	/// <summary>
	/// Designer for list editors; both the Items verb and the list items page depend on
	/// CanCustomizeItems, so a subclass that returns false removes both.
	/// </summary>
	public class ASPxListEditorDesigner : ASPxEditorCollectionOwnerDesigner {
		#region ActionVerbs
		protected internal const string DesignerActionItems = "Customize &Items...";
		#endregion ActionVerbs
		#region Designer verbs
		public override DesignerVerbCollection Verbs {
			get {
				DesignerVerbCollection verbs = base.Verbs;
				if (CanCustomizeItems() ) {
					verbs.Add(new DesignerVerb(DesignerActionItems, new EventHandler(OnItemsSelect)));
				}
				return verbs;
			}
		}
		#endregion Designer verbs

		protected override void InitDesignerItems() {
			base.InitDesignerItems();
			if (CanCustomizeItems()) {
				// Index 2 places the list items page right after the data binding and editor
				// properties pages that ASPxEditorDesigner inserts at 0 and 1.
				AddDesignerItemAt(2, DesignerItemsManager.CreateListItemsCollectionDesignerItem());
			}
			AddDesignerItem(DesignerItemsManager.CreateListEditorsGeneralDesignerItem());
		}
		/// <summary>
		/// Determines whether Items collection could be edited
		/// </summary>
		/// <returns>TRUE if items could be edited; otherwise - false.</returns>
		protected virtual bool CanCustomizeItems() { return true; }
		/// <summary>
		/// Returns the Items collection, or null when the editor's properties are not
		/// ListEditPropertiesBase; the name argument is not used.
		/// </summary>
		public override object GetCollectionObject(string collectionPropertyName) {
			ListEditPropertiesBase editorProperties = editor.EditorProperties as ListEditPropertiesBase;
			if (editorProperties == null) return null;
			return editorProperties.Items;
		}
		public override string GetNavBarItemName() {
			return "ListItems";
		}
		#region Verbs handling
		protected internal void EditItems() {
			ShowDesignerForm(DesignerItemsManager.ListItemsItemNavBarCaption);
		}
		private void OnItemsSelect(object sender, EventArgs e) {
			EditItems();
		}
		#endregion Verbs handling
	}
	#endregion

	#region ASPxLookupEditorDesigner
	/// <summary>
	/// Designer for lookup editors: items are not customizable in the designer, and inner content
	/// is persisted through ExtControlPersister.
	/// </summary>
	public class ASPxLookupEditorDesigner : ASPxListEditorDesigner {
		#region Persistence

		/// <summary>
		/// Calls ControlDesigner's non-public IsWebControl and RemoveSizeAttributes by reflection,
		/// the same step the base class takes before persisting. Returns null when nothing changed;
		/// otherwise it clears IsDirty before building the inner markup, so the next call returns
		/// null until another change.
		/// </summary>
		public override string GetPersistInnerHtml() {
			if((bool)typeof(ControlDesigner).GetProperty("IsWebControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this, null))
				typeof(ControlDesigner).GetMethod("RemoveSizeAttributes", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
			if (!IsDirty) return null;
			IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
			IsDirty = false;
			return ExtControlPersister.PersistInnerProperties(Component, host);
		}
		#endregion Persistence
		protected override bool CanCustomizeItems() { return false; }
	}
	#endregion

	#region ASPxLookupEditorPropertiesDataSourceConverter
	/// <summary>
	/// Converts a lookup editor's list data source between a component reference and its name,
	/// offering container components that can serve as list sources.
	/// </summary>
	public class ASPxLookupEditorPropertiesDataSourceConverter : ReferenceConverter {
		private ReferenceConverter listConverter;
		public ASPxLookupEditorPropertiesDataSourceConverter()
			: base(typeof(IListSource)) {
			listConverter = new ReferenceConverter(typeof(IList));
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}

		/// <summary>
		/// When the instance is an EditorProperties, its own descriptor context replaces the given
		/// one, so the container is the one holding the editor. Candidates must pass
		/// IsValidDataSourceType, must not be COM objects, and their Modifiers value masked with
		/// 0xf000 must differ from 0x5000. A null entry is always appended for the empty choice; a
		/// null context yields a collection holding null.
		/// </summary>
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			if (context != null) {
				EditorProperties properties = context.Instance as EditorProperties;
				if (properties != null) {
					context = properties.GetTypeDescriptorContext(context);
				}
			}
			object[] refComponents = null;
			if (context != null) {
				ArrayList list = new ArrayList();

				if (context.Container != null) {
					foreach (IComponent comp in context.Container.Components) {
						if (comp != null && IsValidDataSourceType(comp) && !Marshal.IsComObject(comp)) {
							PropertyDescriptor modifiersProp = TypeDescriptor.GetProperties(comp)["Modifiers"];
							if ((modifiersProp == null) || ((((int)modifiersProp.GetValue(comp)) & 0xf000) != 0x5000)) {
								list.Add(comp);
							}
						}
					}
				}
				list.Add(null);
				refComponents = list.ToArray();
			}
			return new StandardValuesCollection(refComponents);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture,
			object value) {
			// Base conversion resolves a name to a component; when no component matches, a
			// non-empty string other than "(None)" is kept as the raw name, so a name typed by
			// hand survives even without a matching component.
			object result = base.ConvertFrom(context, culture, value);
			if (result == null) {
				if ((value is string) && ((string)value != "") && ((string)value != "(None)")) {
					if (context != null) {
						result = value;
					}
				}
			}
			return result;
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
			// Strings pass through unchanged, so a stored name shows as itself instead of going
			// through reference lookup.
			if (destinationType == typeof(string) && (value is string)) return value;
			return base.ConvertTo(context, culture, value, destinationType);
		}
		/// <summary>
		/// Accepts anything enumerable or exposing IListSource, for example a DataSet, but rejects
		/// every object that implements IGetDataController, even one that is also enumerable.
		/// </summary>
		public static bool IsValidDataSourceType(object value) {
			return ((value is IEnumerable) || (value is IListSource)) && !(value is IGetDataController);
		}
	}
	#endregion

	#region ExtDataMemberListEditor
	/// <summary>
	/// Drop-down editor that shows System.Design's non-public DesignBindingPicker, created by
	/// reflection, to choose a data member of the instance's data source.
	/// </summary>
	internal class ExtDataMemberListEditor : UITypeEditor {
		private object designBindingPicker;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) {
			return UITypeEditorEditStyle.DropDown;
		}
		/// <summary>
		/// Subclasses name the data source property read from the instance; the empty default names
		/// no property.
		/// </summary>
		protected virtual string GetDataSourcePropertyName() {
			return "";
		}
		protected virtual ITypeDescriptorContext ResolveContext(ITypeDescriptorContext context) {
			return context;
		}
		/// <summary>
		/// The picker is created once per editor with the first context and reused; each edit
		/// starts it with the current context. With a data source, the current value is wrapped in
		/// a DesignBinding, and after the drop-down closes the selected item's DataMember becomes
		/// the new value. Without one, the picker is shown over a null binding and the value is
		/// returned unchanged, as it is when the property or editor service is missing.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			context = ResolveContext(context);
			if (provider != null) {
				System.Windows.Forms.Design.IWindowsFormsEditorService editorService = (System.Windows.Forms.Design.IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				if (editorService != null && context.Instance != null) {
					if (designBindingPicker == null) {
						Type[] designBindingPickerTypes = new Type[] { typeof(ITypeDescriptorContext), typeof(bool), typeof(bool) };
						object[] objArray = new object[] { 
							context, false, true
						};
						Type designBindingPickerType = GetDesignBindingPickerType();
						designBindingPicker = designBindingPickerType.GetConstructor(designBindingPickerTypes).Invoke(objArray);
					}
					PropertyDescriptor prop = TypeDescriptor.GetProperties(context.Instance)[GetDataSourcePropertyName()];
					if (prop != null) {
						object dataSource = prop.GetValue(context.Instance);
						if (dataSource != null) {
							Type[] typeArray1 = new Type[] { typeof(object), typeof(string) };
							object[] objArray2 = new object[] { dataSource, value };
							Type designBindingType = GetDesignBindingType();
							object obj2 = designBindingType.GetConstructor(typeArray1).Invoke(objArray2);
							object[] objArray3 = new object[] { context, editorService, dataSource, obj2 };
							designBindingPicker.GetType().GetMethod("Start", BindingFlags.Public | BindingFlags.Instance).Invoke(designBindingPicker, objArray3);
							editorService.DropDownControl(designBindingPicker as System.Windows.Forms.Control);
							object obj3 = designBindingPicker.GetType().GetProperty("SelectedItem", BindingFlags.Public | BindingFlags.Instance).GetValue(designBindingPicker, null);
							if (obj3 != null) {
								value = obj3.GetType().GetProperty("DataMember", BindingFlags.Public | BindingFlags.Instance).GetValue(obj3, null);
							}
							// End is invoked after each Start so the cached picker is released
							// from this editing session before it is reused.
							designBindingPicker.GetType().GetMethod("End", BindingFlags.Public | BindingFlags.Instance).Invoke(designBindingPicker, null);
						}
						else {
							Type[] typeArray2 = new Type[] { typeof(object), typeof(string) };
							object[] objArray4 = new object[] { null, value };
							Type designBindingType = GetDesignBindingType();
							object designBinding = designBindingType.GetConstructor(typeArray2).Invoke(objArray4);
							object[] objArray5 = new object[] { context, editorService, dataSource, designBinding };
							designBindingPicker.GetType().GetMethod("Start", BindingFlags.Public | BindingFlags.Instance).Invoke(designBindingPicker, objArray5);
							editorService.DropDownControl(designBindingPicker as System.Windows.Forms.Control);
							designBindingPicker.GetType().GetMethod("End", BindingFlags.Public | BindingFlags.Instance).Invoke(designBindingPicker, null);
						}
					}
				}
			}
			return value;
		}
		/// <summary>
		/// Both types are looked up by name among System.Design's non-public types.
		/// </summary>
		private Type GetDesignBindingPickerType() {
			return DesignUtils.GetNonPublicTypeFromSystemDesignAssembly("DesignBindingPicker");
		}
		private Type GetDesignBindingType() {
			return DesignUtils.GetNonPublicTypeFromSystemDesignAssembly("DesignBinding");
		}
	}
	#endregion

	#region ASPxLookupEditorPropertiesDataMemberEditor
	/// <summary>
	/// Data member editor for lookup editors: the data source is read from ListDataSource, and the
	/// context is taken from the instance, which must be EditorProperties.
	/// </summary>
	internal class ASPxLookupEditorPropertiesDataMemberEditor : ExtDataMemberListEditor {
		protected override string GetDataSourcePropertyName() {
			return "ListDataSource";
		}

		protected override ITypeDescriptorContext ResolveContext(ITypeDescriptorContext context) {
			return (context.Instance as EditorProperties).GetTypeDescriptorContext(context);
		}
	}
	#endregion

	#region ASPxHyperLinkNavigateURLFieldConverter
	/// <summary>
	/// Field name converter for hyperlink URL fields, which can be edited on EditorProperties
	/// rather than on the editor itself.
	/// </summary>
	public class ASPxHyperLinkNavigateURLFieldConverter : ASPxDataControlDataFieldConverter{
		/// <summary>
		/// For EditorProperties the owning editor is returned, so the base converter reads fields
		/// from that editor's data source.
		/// </summary>
		protected override ASPxWebDataControl GetWebDataControl(ITypeDescriptorContext context) {
			EditorProperties editorProperties = context.Instance as EditorProperties;
			if (editorProperties == null) return base.GetWebDataControl(context);
			return editorProperties.Editor;
		}
		/// <summary>
		/// A container that owns the properties takes precedence as the field name source;
		/// otherwise the base path goes through the editor found by GetWebDataControl.
		/// </summary>
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			EditorProperties editorProperties = context.Instance as EditorProperties;
			if (editorProperties != null && editorProperties.Container != null) return editorProperties.Container.GetFieldNameProvider();
			return base.GetFieldNameProvider(context);
		}
	}
	#endregion

	}
