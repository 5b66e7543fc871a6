/*
 * Supports markup parsing of editor settings. EditorPropertiesBuilder replaces a nested tag's
 * declared type with the settings type mapped from the parent container builder's EditorType, then
 * renames or rewrites certain attributes before base parsing. EditorTypeManager maps between
 * EditorType values, settings types and field data types through one positional table.
 * EditorPropertiesTypeDescriptorContext wraps a descriptor context and forwards every member
 * except Container, which it can replace.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	#region EditorPropertiesTypeDescriptorContext
	public class EditorPropertiesTypeDescriptorContext:ITypeDescriptorContext{
		ITypeDescriptorContext innerContext;
		IContainer container;
		#region ITypeDescriptorContext members
		public IContainer Container{
			// The supplied container is used when it is non-null; otherwise the wrapped context's
			// container is returned.
			get { return (container == null) ? innerContext.Container : container; }
		}
		public object Instance{
			get { return innerContext.Instance; }
		}
		public PropertyDescriptor PropertyDescriptor{
			get { return innerContext.PropertyDescriptor; }
		}
		#endregion
		internal EditorPropertiesTypeDescriptorContext(ITypeDescriptorContext innerContext, IContainer container) {
			this.innerContext = innerContext;
			this.container = container;
		}
		public void OnComponentChanged() {
			innerContext.OnComponentChanged();
		}
		public bool OnComponentChanging(){
			return innerContext.OnComponentChanging();
		}
		public object GetService(Type serviceType) {
			return ((IServiceProvider)innerContext).GetService(serviceType);
		}
	}
	#endregion
	#region EditorPropertiesBuilder
	public class EditorPropertiesBuilder: ControlBuilder{
		void InitializeEditorProperties(Type type, IDictionary attribs) {
			// For check box settings, ValueChecked and ValueUnchecked move to their
			// String-suffixed names. Attributes that are absent are left alone.
			if(type == typeof(CheckBoxProperties) || type.IsSubclassOf(typeof(CheckBoxProperties))) {
				ObjectConverter objConverter = new ObjectConverter();
				object attribValue = attribs["ValueChecked"];
				if(attribValue != null) {
					attribs["ValueCheckedString"] = attribValue;
					attribs.Remove("ValueChecked");
				}
				attribValue = attribs["ValueUnchecked"];
				if(attribValue != null) {
					attribs["ValueUncheckedString"] = attribValue;
					attribs.Remove("ValueUnchecked");
				}
			} else if(type == typeof(LookupProperties) || type.IsSubclassOf(typeof(LookupProperties))) {
				// For lookup settings, a string ListDataSource is stripped of binding delimiters
				// and stored as ListDataSourceString, and the original attribute stays. For
				// example, "<%# Customers %>" becomes "# Customers %>", then " Customers %>", then
				// " Customers ", and trims to "Customers". Any other "#" in the text is removed
				// too.
				object attribValue = attribs["ListDataSource"];
				if((attribValue != null) && (attribValue is string)){
					string str = (string)attribValue;
					str = str.Replace("<%", "").Replace("#", "").Replace("%>", "").Trim();
					attribs["ListDataSourceString"] = str;
				}
			}
		}
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
			EditorInpaceContainerBuilder parentContainerBuilder = parentBuilder as EditorInpaceContainerBuilder;
			// The type is replaced only under an EditorInpaceContainerBuilder; elsewhere the
			// declared type is kept. The replacement comes before attribute handling, so the type
			// checks see the mapped type.
			if(parentContainerBuilder != null) {
				type = EditorTypeManager.GetEditorPropertiesByEditorType(parentContainerBuilder.EditorType);
			}
			InitializeEditorProperties(type, attribs);
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
	#endregion
	#region EditorTypeManager
	public class EditorTypeManager{
		/// <summary>
		/// The table is indexed by the numeric EditorType value, so its entries must stay in the
		/// enum's order. The first and last slots hold no type.
		/// </summary>
		static Type[] editorPropertiesTypes = new Type[]{
					null,
					typeof(ButtonEditProperties),
					typeof(BinaryImageProperties),
					typeof(CalendarProperties),
					typeof(CheckBoxProperties),
					typeof(DateEditProperties),
					typeof(DropDownListProperties),
					typeof(HyperLinkProperties),
					typeof(ImageProperties),
					typeof(LabelProperties),
					typeof(ListBoxProperties),
					typeof(LookupProperties),
					typeof(MemoProperties),
					typeof(RadioButtonListProperties),
					typeof(SpinEditProperties),
					typeof(TextBoxProperties),
					null
				};
		public static Type GetEditorPropertiesByEditorType(EditorType editorType){
			// A value outside the table's range throws IndexOutOfRangeException.
			return editorPropertiesTypes[(int)editorType];
		}
		public static Type GetEditorPropertiesByDataType(Type dataType){
			EditorType editorType;
			// Only the exact bool and DateTime types are matched. Any other type, null included,
			// maps to TextBox.
			if(dataType == typeof(bool))
				editorType = EditorType.CheckBox;
			else if(dataType == typeof(DateTime))
				editorType = EditorType.DateEdit;
			else
				editorType = EditorType.TextBox;
			return GetEditorPropertiesByEditorType(editorType);
		}
		public static EditorType GetEditorTypeByEditorPropertiesType(Type type){
			// A linear scan that skips null slots. A type that is not listed, including a subclass
			// of a listed type, returns Custom.
			for(int i = 0; i < editorPropertiesTypes.Length; i++){
				if(editorPropertiesTypes[i] != null && type == editorPropertiesTypes[i])
					return (EditorType)i;
			}
			return EditorType.Custom;
		}
	}
	#endregion
}
