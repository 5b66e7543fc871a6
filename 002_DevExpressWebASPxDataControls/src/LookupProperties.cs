/*
 * Holds the settings of a lookup dropdown editor and fills its item list from a bound data source.
 * A source is set either as an object or, by name, as a string that is turned into a component on
 * a later read of ListDataSource or DataBindings. ListDataBind raises the binding events and
 * resolves the source through ListDataMember into an enumerable plus property descriptors. It then
 * checks the key and display fields and rebuilds Items with one entry per distinct key. Each
 * setting that shapes the list clears _listBound, so the next bind repopulates; the DataBinding
 * handler survives postbacks as a method name in view state.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Collections;
	using System.Data;
	using System.Reflection;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;

	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class LookupProperties : DropDownListPropertiesBase, IEnumerable, IDataBindingsAccessor {
		/// <summary>
		/// Field name meaning "the item itself", used when items are simple values such as strings
		/// or numbers; ValidateFields then requires both KeyField and ListField to equal it.
		/// </summary>
		internal static string thisExpr = "!";
		#region Events
		private static readonly object EventDataBinding = new object();
		#endregion
		/// <summary>
		/// The source as set: null, an IListSource, an IEnumerable, or a string still waiting to be
		/// matched to a component.
		/// </summary>
		private object _listDataSource;
		/// <summary>
		/// resolvedListDataSource and listPropDescsCollection are caches filled by
		/// ResolveListDataSource and cleared whenever the source or the data member changes.
		/// </summary>
		IEnumerable resolvedListDataSource;
		PropertyDescriptorCollection listPropDescsCollection;

		private DataBindingCollection	_dataBindings	= null;
		/// <summary>
		/// True after a completed ListDataBind; every setter affecting the list resets it, so the
		/// next non-forced bind repopulates Items.
		/// </summary>
		private bool _listBound	= false;
		/// <summary>
		/// Set by CreateDescriptorCollection for items of a simple type, so PopulateListItems uses
		/// each item as its own key and text.
		/// </summary>
		private bool _thisBinding = false;
		private EventHandlerList _events = null;

		public LookupProperties() : base() {
		}
		internal LookupProperties(ASPxEditorBase editor) : base(editor) {
		}
		internal LookupProperties(EditorInplaceContainer container) : base(container) {
		}

		#region Events
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Control BindingContainer {
			get { return Editor; }
		}

		[ DescriptionAttribute("Supports the internal infrastructure of ASPxDataControls. Use the ASPxLookup.ListDataBinding event instead."),
		Category("Data") ]
		public event EventHandler DataBinding {
			// Handlers live in the lazily created Events list under a private key and are invoked
			// by OnDataBinding, after the editor's own list binding event.
			add { Events.AddHandler(EventDataBinding, value); }
			remove { Events.RemoveHandler(EventDataBinding, value); }
		}
		#endregion

		#region Properties

		//
		// Hide parent members
		//
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), Browsable(false) ]
		public override DevExpress.Web.ASPxDataControls.EditorListItemCollection Items {
			// Overridden only to hide the list from designers and serialization, since
			// PopulateListItems clears and rebuilds it on each bind.
			get { return base.Items; }
		}

		[ DefaultValue(""), TypeConverter(typeof(ASPxLookupEditorPropertiesFieldConverter)), NotifyParentProperty(true),
		Description("Gets or sets the name of the field whose values identify the dropdown's rows. "),
		Category("Data"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible) ]
		public string KeyField { 
			get { return GetStringProperty("KeyField", ""); } 
			set { 
				SetStringProperty("KeyField", "", value); 
				// The same reset in the setters below makes the next ListDataBind rebuild the
				// items with the new setting.
				_listBound = false;
			}
		}
		[ DefaultValue(""), TypeConverter(typeof(ASPxLookupEditorPropertiesFieldConverter)), NotifyParentProperty(true),
		Description("Gets or sets the name of the field which contains the URLs of images that can be associated with the editor's list items."),
		Category("Data"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible) ]
		public string ImageUrlField { 
			get { return GetStringProperty("ImageUrlField", ""); } 
			set { 
				SetStringProperty("ImageUrlField", "", value); 
				_listBound = false;
			}
		}
		[ DefaultValue(""), TypeConverter(typeof(ASPxLookupEditorPropertiesFieldConverter)), NotifyParentProperty(true),
		Description("Gets or sets the name of the field whose values are displayed in the editor's dropdown list and edit box. "),
		Category("Data"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible) ]
		public string ListField { 
			get { return GetStringProperty("ListField", ""); } 
			set {
				SetStringProperty("ListField", "", value); 
				_listBound = false;
			} 
		}
		[ DefaultValue(""), Category("Data"), NotifyParentProperty(true),
		Description("Gets or sets the format pattern for the items displayed within the editor's dropdown list.") ]
		public string ListFormatString { 
			get { return GetStringProperty("ListFormatString", ""); } 
			set { 
				SetStringProperty("ListFormatString", "", value); 
				_listBound = false;
			} 
		}
		/// <summary>
		/// Component name given as text; CheckListDataSourceString looks it up lazily, and
		/// SetListDataSourceObject clears it once a source is set.
		/// </summary>
		string listDataSourceString = "";

		[ System.ComponentModel.Browsable(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), DefaultValue("") ]
		public string ListDataSourceString {
			get {
				return "";
			}
			set {
				listDataSourceString = value;
			}
		}
		[ DefaultValue(null), Bindable(true), Category("Data"), 
		TypeConverter(typeof(ASPxLookupEditorPropertiesDataSourceConverter)), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), NotifyParentProperty(true),
		Description("Gets or sets the source of the data displayed within the lookup editor.") ]
		public object ListDataSource { 
			get { 
				// Resolves a pending component name first, so the getter returns the found
				// component instead of null.
				CheckListDataSourceString();
				return _listDataSource;
			} 
			set {
				SetListDataSourceObject(value);
			}
		}
		[ DefaultValue(""), Category("Data"), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), EditorAttribute(typeof(ASPxLookupEditorPropertiesDataMemberEditor), typeof(UITypeEditor)),
		Description("Gets or sets a specific data member in a multimember data source of the editor.") ]
		public string ListDataMember { 
			get { return GetStringProperty("ListDataMember", ""); } 
			set { 
				SetStringProperty("ListDataMember", "", value); 
				// The data member picks which list of a multi-member source is used, so the cached
				// resolution and descriptors go stale.
				resolvedListDataSource = null;
				listPropDescsCollection = null;
				_listBound = false;
			} 
		}
		[ DefaultValue(true), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether the items within the editor's dropdown list will be automatically sorted in ascending order.") ]
		public bool SortByDisplayText { 
			get { return GetBooleanProperty("SortByDisplayText", true); } 
			set { 
				SetBooleanProperty("SortByDisplayText", true, value); 
				_listBound = false;
			} 
		}
		#endregion
		protected EventHandlerList Events { 
			get {
				if(_events == null)
					_events = new EventHandlerList();
				return _events;
			}
		}
		#region Methods

		/// <summary>
		/// Copies the members and properties of the specified LookupProperties object to the current instance.
		/// </summary>
		/// <param name="editorProperties">The LookupProperties object whose property values and events will be copied to the current instance.</param>
		public override void Assign(EditorProperties editorProperties) {
			// Values go through the public setters, so each also resets the bound flag;
			// ListDataSource is read through its getter, which first resolves any pending name on
			// the source.
			if(editorProperties is LookupProperties) {
				LookupProperties source = editorProperties as LookupProperties;
				ImageUrlField = source.ImageUrlField;
				KeyField = source.KeyField;
				ListField = source.ListField;
				ListFormatString = source.ListFormatString;
				ListDataSource = source.ListDataSource;
				ListDataMember = source.ListDataMember;
				SortByDisplayText = source.SortByDisplayText;
			}
			base.Assign(editorProperties);
		}


		/// <summary>
		/// Supports the internal infrastructure, and is not intended to be used directly from your code. 
		/// Creates a new ASPxLookup object with the properties copied from the current LookupProperties object.
		/// </summary>
		/// <returns>A new ASPxEditorBase derived object with properties equal to the properties of the current LookupProperties object.</returns>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxLookup(this, editState);
		}

		protected virtual void OnDataBinding(EventArgs e) {
			EventHandler eventDataBinding = (EventHandler)Events[EventDataBinding];
			if(eventDataBinding != null)
				eventDataBinding(this, e);
		}
		#endregion
		#region DataBinding

		/// <summary>
		/// Clears the flag only; the list is rebuilt on the next ListDataBind call.
		/// </summary>
		protected internal override void NeedRebinding() {
			_listBound = false;
		}

		/// <summary>
		/// Enumerates the property descriptors of the source's items, not the items; returns null
		/// when nothing resolves or the items are bound as whole values.
		/// </summary>
		public IEnumerator GetEnumerator() {
			ResolveListDataSource();
			if(listPropDescsCollection == null) return null;
			return listPropDescsCollection.GetEnumerator();
		}

		/// <summary>
		/// Returns early when already bound unless rebind is true, and does nothing at design time.
		/// The editor's ListDataBinding event fires before this object's DataBinding event, and
		/// both fire before resolution, so handlers can still assign ListDataSource.
		/// </summary>
		protected internal void ListDataBind(bool rebind) {
			if (_listBound && rebind == false) return;
			if(DesignTime) return;

			if(Editor != null)
				(Editor as ASPxLookup).OnListDataBinding(EventArgs.Empty);
			OnDataBinding(EventArgs.Empty);

			ResolveListDataSource();
			// When nothing resolves, Items keep their previous content but the flag is still set.
			if(resolvedListDataSource != null) {
				ValidateFields();
				PopulateListItems();
			}
			_listBound = true;
		}

		/// <summary>
		/// Does nothing when a source object exists or no name is pending. At design time the name
		/// is matched against site names in the hosting container; at run time Utils.FindComponent
		/// searches from the container control. An unmatched name stays pending and is retried on
		/// the next read.
		/// </summary>
		private void CheckListDataSourceString() {
			if(_listDataSource != null || listDataSourceString == "")
				return;
			if(DesignTime) {
				IContainer container;
				if(Container != null)
					container = Container.GetComponentContainer();
				else if(Editor != null && Editor.Site != null)
					container = ((ASPxEditorBase)Editor).Site.Container;
				else
					container = null;
				if(container != null) 
					foreach(IComponent component in container.Components) {
						if(component.Site.Name == listDataSourceString)
							SetListDataSourceObject(component);
					}
			}
			else {
				object component = Utils.FindComponent(GetContainerControl(), listDataSourceString);
				if(component != null)
					SetListDataSourceObject(component);
			}
		}

		/// <summary>
		/// Accepts null, IListSource or IEnumerable and throws ArgumentException otherwise; a
		/// string qualifies as IEnumerable. On a change, caches are cleared and a ListDataSource
		/// binding is added to the component's site name or the string itself, else removed.
		/// </summary>
		private void SetListDataSourceObject(object value) {
			if(_listDataSource != value) {
				if(value != null && !(value is IListSource) && !(value is IEnumerable))
					throw new ArgumentException("An invalid list data source is being used. A valid data source must implement IEnumarable.");
				_listDataSource = value;
				OnListDataPropertyChanged();
				// set db properties
				string componentID = null;
				IComponent component = _listDataSource as IComponent;
				if(component != null && component.Site != null) 
					componentID = component.Site.Name;
				if(_listDataSource is string)
					componentID = (string)_listDataSource;
				if(componentID != null && componentID != "") {
					((IDataBindingsAccessor)this).DataBindings.Add(new DataBinding("ListDataSource", typeof(Object), componentID));
				}
				else {
					((IDataBindingsAccessor)this).DataBindings.Remove("ListDataSource");
				}
			}
			// The pending name is cleared even when the value was unchanged.
			listDataSourceString = "";
		}
		
		private void ListDataSourceChanged() {
			_listBound = false;
		}

		protected void OnListDataPropertyChanged() {
			resolvedListDataSource = null;
			listPropDescsCollection = null;
			ListDataSourceChanged();
		}
		protected internal ASPxWebControlBase GetContainerControl() {
			if(Container == null)
				return Editor;
			return Container.GetContainerControl();
		}
		private void ResolveListDataSource() {
			// A string source is an unresolved component name, so resolution is skipped and
			// ListDataBind leaves Items untouched.
			if(resolvedListDataSource != null || _listDataSource is string) return;
			resolvedListDataSource = Utils.GetResolvedDataSource(_listDataSource, ListDataMember);
			if(resolvedListDataSource != null)
				listPropDescsCollection = CreateDescriptorCollection();
		}
		/// <summary>
		/// Text comes from ListField, value from KeyField and image from ImageUrlField, empty when
		/// that field is absent. For rows (1,"b"), (2,"a"), (1,"c") the third is dropped as a
		/// repeated key, giving b/1 and a/2, which sorting turns into a, b. ListFormatString
		/// "[{0}]" turns "a" into "[a]"; the pattern is applied to the field value, so numeric and
		/// date format specifiers take effect.
		/// </summary>
		void PopulateListItems() {
			Items.Clear();
			ArrayList indices = new ArrayList();

			IEnumerator enumerator = resolvedListDataSource.GetEnumerator();
			if(enumerator != null) {
				if(enumerator.MoveNext()) {
					do {
						Object current = enumerator.Current;
						Object displayObject = _thisBinding ? current : listPropDescsCollection[ListField].GetValue(current);
						string displayText = Utils.ToString(displayObject);

						Object keyObject = _thisBinding ? current : listPropDescsCollection[KeyField].GetValue(current);

						Object imageUrlObject = _thisBinding || listPropDescsCollection[ImageUrlField] == null ? "" : listPropDescsCollection[ImageUrlField].GetValue(current);
						string imageUrl = Utils.ToString(imageUrlObject);

						// ArrayList.IndexOf compares with Equals in a linear scan, so the cost
						// grows with the square of the row count.
						if(indices.IndexOf(keyObject) < 0) {
							indices.Add(keyObject);
							EditorListItem listItem = new EditorListItem();
							listItem.Text = ListFormatString != "" ? string.Format(ListFormatString, displayObject) : displayText;
							listItem.Value = keyObject;
							listItem.ImageUrl = imageUrl;
							Items.Add(listItem);
						}
					} while(enumerator.MoveNext());
				}
			}
			if(SortByDisplayText)
				Items.Sort(new LookupItemsComparer());
		}
		
		/// <summary>
		/// Prefers the ITypedList schema; otherwise takes the item type from the list's int
		/// indexer, falling back to the first item's runtime type when that indexer is missing or
		/// typed object. A first item with a custom type descriptor supplies its own properties,
		/// simple types switch to self binding and return null, and other types use their declared
		/// properties.
		/// </summary>
		private PropertyDescriptorCollection CreateDescriptorCollection() {
			PropertyDescriptorCollection res;
			_thisBinding = false;
			ITypedList typedList = resolvedListDataSource as ITypedList;
			if(typedList != null)
				res = typedList.GetItemProperties(new PropertyDescriptor[0]);
			else
				res = null;
			if(res == null) {
				Type itemType = null;
				Object item = null;
				Type listType = resolvedListDataSource.GetType();
				PropertyInfo listTypeProp = listType.GetProperty("Item", 
					BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance,
					null,
					null,
					new Type[]{	Type.GetType("System.Int32")},
					null);
				if(listTypeProp != null)
					itemType = listTypeProp.PropertyType;
				if(itemType == null || itemType == Type.GetType("System.Object")) {
					IEnumerator e = resolvedListDataSource.GetEnumerator();
					if(e.MoveNext()) {
						item = e.Current;
					}

					if(item != null) {
						itemType = item.GetType();
					}
				}
				if(item != null && item is ICustomTypeDescriptor)
					res = TypeDescriptor.GetProperties(item);
				else if(IsBindableType(itemType))
					_thisBinding = true;
				else
					res = TypeDescriptor.GetProperties(itemType);
			}
			// A schema that is not self-bound and has no properties raises HttpException.
			if(!_thisBinding && res.Count == 0)
				throw new HttpException(String.Format("Can not retrieve data columns from the Data Source specified."));
			return res;
		}
		/// <summary>
		/// Types whose values are bound whole rather than through their properties.
		/// </summary>
		private bool IsBindableType(Type type) {
			return type.IsPrimitive ||
				type.IsEnum ||
				type == typeof(string) ||
				type == typeof(DateTime) ||
				type == typeof(TimeSpan) ||
				type == typeof(decimal) ||
				type == typeof(Guid) ||
				type == typeof(Byte[]);
		}
		/// <summary>
		/// Key and display fields must exist on the items, or equal thisExpr for self-bound items;
		/// the image field is optional. The checks are skipped at design time.
		/// </summary>
		private void ValidateFields() {
			if(DesignTime)
				return; 
			if((_thisBinding && KeyField != thisExpr) || (!_thisBinding && listPropDescsCollection[KeyField] == null))
				throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", KeyField));
			if((_thisBinding && ListField != thisExpr) || (!_thisBinding && listPropDescsCollection[ListField] == null))
				throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", ListField));
		}
		
		DataBindingCollection IDataBindingsAccessor.DataBindings { 
			get {
				// Resolves a pending source name first, since a successful resolution adds or
				// removes the ListDataSource binding in this collection.
				CheckListDataSourceString();
				if(_dataBindings == null) 
					_dataBindings = new DataBindingCollection();
				return _dataBindings; 
			} 
		}
		bool IDataBindingsAccessor.HasDataBindings { 
			get { return _dataBindings != null && _dataBindings.Count > 0; } 
		}

		#endregion
		/// <summary>
		/// Expects the two-slot array from SaveViewState: base state, then the DataBinding
		/// handler's method name. The handler is rebuilt by name on the container's persisted
		/// method target, so that control must have the method or CreateDelegate throws.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] savedStates = (object[])savedState;
				if(savedStates[0] != null) {
					base.LoadViewState(savedStates[0]);			
				}
				if (Container != null && savedStates[1] != null)  {
					Control target = Container.GetPersistedMethodTarget();
					EventHandler eventDataBinding = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), target, (string)savedStates[1]);
					Events.AddHandler(EventDataBinding, eventDataBinding);
				}
			}
		}
		protected override object SaveViewState()  {
			object[] savedStates = new object[2];
			savedStates[0] = base.SaveViewState();
			// Only the method name is saved; the target object is recovered from the container on
			// load.
			if (Container != null && _events != null && Events[EventDataBinding] != null) {
				Delegate eventDataBinding = Events[EventDataBinding];
				savedStates[1] = eventDataBinding.Method.Name;
			} else savedStates[1] = null;
			
			return savedStates;
		}
	}
}
