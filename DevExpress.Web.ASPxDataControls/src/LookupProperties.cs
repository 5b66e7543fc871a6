/*
 * Holds the settings of a lookup editor that fills its dropdown Items from a list data source.
 * Changing a field name, format, sort flag or data member only clears _listBound, and changing the
 * source or data member also drops the cached resolved list and its property descriptors, so the
 * next ListDataBind rebuilds everything. A source given only by name waits in listDataSourceString
 * and is looked up when ListDataSource or DataBindings is read. Binding raises the editor's and
 * this object's binding events, resolves the source, checks the key and list fields, then adds one
 * item per distinct key. View state keeps the base state plus the method name of the DataBinding
 * handler.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	
	/// <summary>
	/// Enumerating this object yields the property descriptors of the resolved source's items, not
	/// the list items.
	/// </summary>
	public class LookupProperties : DropDownListPropertiesBase, IEnumerable, IDataBindingsAccessor {
		/// <summary>
		/// Key under which DataBinding handlers are stored in Events.
		/// </summary>
		private static readonly object EventDataBinding = new object();

		DataBindingCollection _dataBindings = null;
		object _listDataSource;
		/// <summary>
		/// Cache of _listDataSource resolved against ListDataMember; null means it must be resolved
		/// again.
		/// </summary>
		IEnumerable resolvedListDataSource;
		/// <summary>
		/// Field descriptors of the resolved source's items, built together with
		/// resolvedListDataSource.
		/// </summary>
		PropertyDescriptorCollection listPropDescsCollection;
		/// <summary>
		/// Set after a run-time ListDataBind; ListDataBind(false) does nothing while it is true.
		/// </summary>
		bool _listBound = false;
		EventHandlerList _events = null;
		/// <summary>
		/// Name of a data source component still to be found; emptied whenever a source object is
		/// set.
		/// </summary>
		string listDataSourceString = "";

		public LookupProperties() : base() { }
		internal LookupProperties(ASPxEditorBase editor) : base(editor) {}
		internal LookupProperties(EditorInplaceContainer container) : base(container) {}

		/// <summary>
		/// Reading sourceProperties.ListDataSource may first resolve the source's own pending
		/// component name.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is LookupProperties) {
				LookupProperties sourceProperties = editorProperties as LookupProperties;
				ImageUrlField = sourceProperties.ImageUrlField;
				KeyField = sourceProperties.KeyField;
				ListField = sourceProperties.ListField;
				ListFormatString = sourceProperties.ListFormatString;
				ListDataSource = sourceProperties.ListDataSource;
				ListDataMember = sourceProperties.ListDataMember;
				SortByDisplayText = sourceProperties.SortByDisplayText;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxLookup(this, editState);
		}

		#region DataBinding

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Control BindingContainer {
			get { return Editor; }
		}

		[Category("Data"),
		Description("Supports the internal infrastructure of ASPxDataControls. Use the ASPxLookup.ListDataBinding event instead.")]
		public event EventHandler DataBinding {
			add {
				Events.AddHandler(EventDataBinding, value);
			}
			remove {
				Events.RemoveHandler(EventDataBinding, value);
			}
		}
		protected virtual void OnDataBinding(EventArgs e) {
			EventHandler handler = (EventHandler)Events[EventDataBinding];
			if(handler != null) handler(this, e);
		}
		#endregion

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override EditorListItemCollection Items { get { return base.Items; } }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(""),
		Description("Gets or sets the name of the field whose values identify the dropdown's rows. "),
		Category("Data"),
		TypeConverterAttribute(typeof(ASPxLookupEditorPropertiesFieldConverter)),
		NotifyParentProperty(true)]
		public string KeyField {
			get { return GetStringProperty("KeyField", ""); }
			// The new field is used only when the next ListDataBind rebuilds Items.
			set {
				SetStringProperty("KeyField", "", value);
				_listBound = false;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(""),
		Description("Gets or sets the name of the field which contains the URLs of images that can be associated with the editor's list items."),
		Category("Data"),
		TypeConverterAttribute(typeof(ASPxLookupEditorPropertiesFieldConverter)),
		NotifyParentProperty(true)]
		public string ImageUrlField {
			get { return GetStringProperty("ImageUrlField", ""); }
			set {
				SetStringProperty("ImageUrlField", "", value);
				_listBound = false;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(""),
		Description("Gets or sets the name of the field whose values are displayed in the editor's dropdown list and edit box. "),
		Category("Data"),
		TypeConverterAttribute(typeof(ASPxLookupEditorPropertiesFieldConverter)),
		NotifyParentProperty(true)]
		public string ListField {
			get { return GetStringProperty("ListField", ""); }
			set {
				SetStringProperty("ListField", "", value);
				_listBound = false;
			}
		}

		[DefaultValue(""),
		Category("Data"),
		Description("Gets or sets the format pattern for the items displayed within the editor's dropdown list."),
		NotifyParentProperty(true)]
		public string ListFormatString {
			get { return GetStringProperty("ListFormatString", ""); }
			set {
				SetStringProperty("ListFormatString", "", value);
				_listBound = false;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Browsable(false),
		DefaultValue("")]
		public string ListDataSourceString {
			get { return ""; }
			// The name is kept only until CheckListDataSourceString finds a matching component.
			set { listDataSourceString = value; }
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Bindable(true),
		Category("Data"),
		DefaultValue(null),
		Description("Gets or sets the source of the data displayed within the lookup editor."),
		NotifyParentProperty(true),
		TypeConverterAttribute(typeof(ASPxLookupEditorPropertiesDataSourceConverter))]
		public object ListDataSource {
			get {
				// Turns a pending component name into the source object on first read.
				CheckListDataSourceString();
				return _listDataSource;
			}
			set { SetListDataSourceObject(value); }
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(""),
		Category("Data"),
		Description("Gets or sets a specific data member in a multimember data source of the editor."),
		NotifyParentProperty(true),
		Editor(typeof(ASPxLookupEditorPropertiesDataMemberEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public string ListDataMember {
			get { return GetStringProperty("ListDataMember", ""); }
			set {
				SetStringProperty("ListDataMember", "", value);
				// Resolution depends on the data member, so both caches are dropped.
				resolvedListDataSource = null;
				listPropDescsCollection = null;
				_listBound = false;
			}
		}

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether the items within the editor's dropdown list will be automatically sorted in ascending order."),
		NotifyParentProperty(true)]
		public bool SortByDisplayText {
			get { return GetBooleanProperty("SortByDisplayText", true); }
			set {
				SetBooleanProperty("SortByDisplayText", true, value);
				_listBound = false;
			}
		}

		protected EventHandlerList Events {
			get {
				if(_events == null) _events = new EventHandlerList();
				return _events;
			}
		}

		#region IEnumerable Members

		public IEnumerator GetEnumerator() {
			ResolveListDataSource();
			// Returns null rather than an empty enumerator when nothing could be resolved, such as
			// for a null or string source.
			if(listPropDescsCollection == null) return null;

			return listPropDescsCollection.GetEnumerator();
		}
		#endregion
		private void CheckListDataSourceString(){
			if(_listDataSource == null && listDataSourceString != "") {
				if(DesignTime){ // Design-time check
					// Uses the container's component container, else the editor site's container,
					// else skips the lookup.
					IContainer container = Container != null ? Container.GetComponentContainer() : Editor != null && Editor.Site != null ? Editor.Site.Container : null;
					if(container != null) {
						foreach(IComponent c in container.Components) {
							if(c.Site.Name == listDataSourceString) SetListDataSourceObject(c);
						}
					}
				}
				else { // Run-time check
					object o = Internal.Utils.FindComponent(GetContainerControl(), listDataSourceString);
					if(o != null) SetListDataSourceObject(o);
				}
			}
		}
		protected ASPxLookAndFeelController FindLookAndFeelControllerInControl(Control control) {
			System.Reflection.FieldInfo[] fields = control.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
			for(int i = 0; i < fields.Length; i++) {
				if(fields[i].FieldType == typeof(ASPxLookAndFeelController)) {
					return (ASPxLookAndFeelController)fields[i].GetValue(control);
				}
			}
			return null;
		}

		/// <summary>
		/// Accepts null, IListSource or IEnumerable and throws ArgumentException for anything else;
		/// a string passes because it is IEnumerable.
		/// </summary>
		void SetListDataSourceObject(object value) {
			if(_listDataSource != value) {
				if((value != null) && !(value is IListSource) && !(value is IEnumerable)) throw new ArgumentException(
					"An invalid list data source is being used. A valid data source must implement IEnumarable.");
				_listDataSource = value;
				OnListDataPropertyChanged();

				// Derives a binding expression: a sited component's name or the string itself, so
				// the string "ds1" adds a ListDataSource binding with expression "ds1"; otherwise
				// that binding is removed.
				string dataSourceID = null;
				IComponent component = _listDataSource as IComponent;
				if(component != null) {
					if(component.Site != null) {
						dataSourceID = component.Site.Name;
					}
				}
				if(_listDataSource is string) dataSourceID = ((string)_listDataSource);
				if(!(dataSourceID == null || dataSourceID == "")) {
					((IDataBindingsAccessor)this).DataBindings.Add(new System.Web.UI.DataBinding("ListDataSource", typeof(object), dataSourceID));
				}
				else ((IDataBindingsAccessor)this).DataBindings.Remove("ListDataSource");
			}
			// Runs even when the value is unchanged, so a stale pending name can't replace the
			// source later.
			listDataSourceString = "";
		}

		#region DATA BINDING
		/// <summary>
		/// Does nothing at design time; at run time it rebinds only when unbound or when rebind is
		/// true.
		/// </summary>
		internal void ListDataBind(bool rebind) {
			if(!_listBound || rebind) {
				if(!DesignTime) {
					if(Editor != null) ((ASPxLookup)Editor).OnListDataBinding(EventArgs.Empty);

					// Handlers run before resolution, so a source they assign is the one resolved.
					OnDataBinding(EventArgs.Empty);
					ResolveListDataSource();
					// With no resolved source Items is left as it was, but the list is still
					// marked bound.
					if(resolvedListDataSource != null) {
						ValidateFields();
						PopulateListItems();
					}
					_listBound = true;
				}
			}
		}
		void ListDataSourceChanged() {
			_listBound = false;
		}
		protected void OnListDataPropertyChanged() {
			resolvedListDataSource = null;
			listPropDescsCollection = null;
			ListDataSourceChanged();
		}

		internal Control GetContainerControl() {
			// Inside a container, component lookups start from the container's control instead of
			// the editor.
			if(Container == null) return Editor;
			return Container.GetContainerControl();
		}

		private void ResolveListDataSource() {
			// String sources are never resolved here; they are left to the data binding added in
			// SetListDataSourceObject.
			if(resolvedListDataSource == null && !(_listDataSource is string)) {
				resolvedListDataSource = Internal.Utils.GetResolvedDataSource(_listDataSource, ListDataMember);
				if(resolvedListDataSource != null)
					listPropDescsCollection = CreateDescriptorCollection();
			}
		}
		/// <summary>
		/// Rebuilds Items from scratch in enumeration order, then optionally sorts them.
		/// </summary>
		private void PopulateListItems() {
			Items.Clear();
			ArrayList alist = new ArrayList();
			IEnumerator e = resolvedListDataSource.GetEnumerator();
			if(e != null) {
				if(e.MoveNext()) {
					do {
						object item = e.Current;

						string displayValue = listPropDescsCollection[ListField].GetValue(item).ToString();
						object valueValue = listPropDescsCollection[KeyField].GetValue(item);
						// The image URL field is optional; when the items have no such property
						// the URL is empty.
						string imageUrlValue = (listPropDescsCollection[ImageUrlField] != null) ? listPropDescsCollection[ImageUrlField].GetValue(item).ToString() : "";
						// Keys are compared with Equals through ArrayList.IndexOf, so only the
						// first row per key is kept: rows (1,"A"), (2,"B"), (1,"C") give items A
						// and B.
						if(alist.IndexOf(valueValue) < 0) {
							alist.Add(valueValue);
							EditorListItem li = new EditorListItem();
							// The format receives the raw field value, so "{0:N2}" with 5 gives
							// "5.00" under an invariant culture.
							li.Text = ListFormatString != "" ? string.Format(ListFormatString, listPropDescsCollection[ListField].GetValue(item)) : displayValue;
							li.Value = valueValue;
							li.ImageUrl = imageUrlValue;
							Items.Add(li);
						}
					} while(e.MoveNext());
				}
			}
			if(SortByDisplayText) {
				Items.Sort(new LookupItemsComparer());
			}
		}

		/// <summary>
		/// Tries ITypedList first, then the type of a public indexer taking an int, and if that is
		/// missing or object, the type of the first enumerated item.
		/// </summary>
		private PropertyDescriptorCollection CreateDescriptorCollection() {
			PropertyDescriptorCollection pdc;
			if(resolvedListDataSource is ITypedList) {
				pdc = ((ITypedList)resolvedListDataSource).GetItemProperties(new PropertyDescriptor[] { });
			}
			else pdc = null;

			if(pdc == null) {
				Type itemType = null;
				object item = null;

				Type dataSourceType = resolvedListDataSource.GetType();
				System.Reflection.PropertyInfo getItemMethod = dataSourceType.GetProperty("Item", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Instance, null, null, new Type[] { Type.GetType("System.Int32") }, null);
				dataSourceType.GetProperties();
				if(getItemMethod != null) itemType = getItemMethod.PropertyType;
				if(itemType == null || itemType == Type.GetType("System.Object")) {
					IEnumerator enumerator = resolvedListDataSource.GetEnumerator();
					if(enumerator.MoveNext()) {
						item = enumerator.Current;
					}
					if(item != null) {
						itemType = item.GetType();
					}
				}

				// A first item with its own type descriptor supplies instance-level properties
				// instead of type-level ones.
				if(item != null && item is ICustomTypeDescriptor)
					pdc = TypeDescriptor.GetProperties(item);
				else pdc = TypeDescriptor.GetProperties(itemType);
			}
			// A source whose items expose no properties can't be bound, so binding stops with an
			// HttpException.
			if(pdc.Count == 0)
				throw new HttpException(String.Format("Can not retrieve data columns from the Data Source specified."));

			return pdc;
		}

		/// <summary>
		/// Only the key and list fields are required; ImageUrlField may be absent.
		/// </summary>
		private void ValidateFields() {
			if(!DesignTime) {
				if(listPropDescsCollection[KeyField] == null)
					throw new HttpException(String.Format("A field or property with the name '{0}' was not found on the selected datasource.", KeyField));
				if(listPropDescsCollection[ListField] == null)
					throw new HttpException(String.Format("A field or property with the name '{0}' was not found on the selected datasource.", ListField));
			}
		}
		#endregion
		#region IDataBindingsAccessor Members

		DataBindingCollection IDataBindingsAccessor.DataBindings {
			get {
				// Also resolves a pending source name before the bindings are returned.
				CheckListDataSourceString();
				if(_dataBindings == null) _dataBindings = new DataBindingCollection();
				return _dataBindings;
			}
		}
		bool IDataBindingsAccessor.HasDataBindings { get { return _dataBindings != null && _dataBindings.Count > 0; } }

		#endregion

		/// <summary>
		/// Expects the two-slot array from SaveViewState: base state, then a handler method name.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState != null) {
				object[] state = (object[])savedState;
				if(state[0] != null)
					base.LoadViewState(state[0]);
				if(Container != null && state[1] != null) {
					Control target = Container.GetPersistedMethodTarget();
					// The handler is rebuilt by method name on the container's persisted method
					// target, so that target must declare a matching method.
					EventHandler h = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), target, (string)state[1]);
					Events.AddHandler(EventDataBinding, h);
				}
			}
		}
		/// <summary>
		/// Only one method name is stored; with several handlers Delegate.Method gives the last
		/// one's.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			if(Container != null && _events != null && Events[EventDataBinding] != null) {
				Delegate h = Events[EventDataBinding];
				state[1] = h.Method.Name;
			}
			else
				state[1] = null;
			return state;
		}
	}
}
