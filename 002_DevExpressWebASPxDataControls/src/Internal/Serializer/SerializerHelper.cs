/*
 * Reflection helpers for the layout serializer. They classify a property by its designer
 * serialization visibility and persistence mode, convert values to and from text through
 * TypeConverters in the invariant culture, read and write property values, and find types by name
 * in this assembly and its references.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer
{
	public class SerializerHelper
	{
		public static bool IsCollection(PropertyDescriptor propertyDescriptor)
		{
			// Only types derived from CollectionBase count, and hidden properties are excluded.
			return propertyDescriptor.PropertyType.IsSubclassOf(typeof(CollectionBase)) && !IsHiddenDesignerVisible(propertyDescriptor);
		}
		public static bool IsArray(PropertyDescriptor propertyDescriptor)
		{
			return propertyDescriptor.PropertyType.IsArray && !IsHiddenDesignerVisible(propertyDescriptor);
		}
		public static bool IsContentDesignerVisible(PropertyDescriptor propertyDescriptor)
		{
			// True for Content-visible properties persisted as attributes, since IsInner is false
			// only for PersistenceMode.Attribute.
			bool isVisible = GetDesignerVisibility(propertyDescriptor, DesignerSerializationVisibility.Content );
			bool isInner = IsInner(propertyDescriptor);
			return isVisible && isInner == false;
		}
		public static bool IsHiddenDesignerVisible(PropertyDescriptor propertyDescriptor)
		{
			return propertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Hidden;
		}
		public static bool IsInner(PropertyDescriptor propertyDescriptor)
		{
			System.Web.UI.PersistenceModeAttribute persistenceModeAttribute = propertyDescriptor.Attributes[typeof(System.Web.UI.PersistenceModeAttribute)] as System.Web.UI.PersistenceModeAttribute;
			// A property without PersistenceModeAttribute is treated as inner content.
			if (persistenceModeAttribute == null) return true;
			return !(persistenceModeAttribute.Mode == System.Web.UI.PersistenceMode.Attribute);
		}
		public static bool IsStringConvertable(PropertyDescriptor propertyDescriptor)
		{
			TypeConverter converter = propertyDescriptor.Converter;
			return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
		}
		public static bool IsStringConvertable(Type propertyType)
		{
			TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(propertyType);
			return converter.CanConvertTo(typeof(string)) && converter.CanConvertFrom(typeof(string));
		}
		public static string GetStringByValue(object value)
		{
			// A null value throws here, because its type is read first.
			TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(value.GetType());
			return  converter.ConvertToInvariantString(value);
		}
		public static object GetValueByString(string value, Type destType)
		{
			TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(destType);
			// Parses with the invariant culture, so text written by GetStringByValue reads back
			// the same under any machine locale.
			return converter.ConvertFromInvariantString(value);
		}
		public static string GetStringByValue(PropertyDescriptor pd, object value)
		{
			TypeConverter converter = pd.Converter;
			// Without a string converter, the value's ToString text is used instead.
			if (converter.CanConvertTo(typeof(string)))
			{
				return converter.ConvertToInvariantString(value).ToString();
			}
			return value.ToString();
		}
		public static object GetValueByString(PropertyDescriptor pd, string value, Type destType)
		{
			TypeConverter converter = pd.Converter;
			return converter.ConvertFromInvariantString(value);
		}
		public static object GetPropertyValue(PropertyDescriptor propertyDescriptor, object obj)
		{
			return propertyDescriptor.GetValue(obj);
		}
		public static void SetPropertyValue(PropertyDescriptor propertyDescriptor, object obj, object value)
		{
			propertyDescriptor.SetValue(obj, value);
		}
		public static bool GetDesignerVisibility(PropertyDescriptor propertyDescriptor, DesignerSerializationVisibility visibility)
		{
			return propertyDescriptor.SerializationVisibility == visibility;
		}
		public static object GetPropertyDefaultValue(PropertyDescriptor pd)
		{
			// Requires a DefaultValueAttribute: call IsPropertyHasDefaultValue first, or a
			// property without one throws here.
			DefaultValueAttribute defaultValueAttribute = pd.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
			return defaultValueAttribute.Value;
		}
		public static bool IsPropertyHasDefaultValue(PropertyDescriptor pd)
		{
			object attr = pd.Attributes[typeof(DefaultValueAttribute)];
			return !(attr == null);
		}
		public static object CreateObject(Type type)
		{
			// For string-convertible types an empty string is returned, not an instance of the
			// type. Any other type needs a public parameterless constructor for
			// Activator.CreateInstance.
			object obj = "";
			if (!IsStringConvertable(type))
			{
				obj = System.Activator.CreateInstance(type);
			}
			return obj;
		}
		public static Type GetType(string typeName)
		{
			// Searches this assembly first, then loads each referenced assembly in turn and
			// returns the first match, or null if none has the type. A reference that cannot be
			// loaded makes Assembly.Load throw.
			Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
			Type type = assembly.GetType(typeName);
			if (type != null) return type;
			foreach(AssemblyName an in assembly.GetReferencedAssemblies())
			{
				Assembly refAssembly = Assembly.Load(an);
				type = refAssembly.GetType(typeName);
				if (type != null)
				{
					return type;				
				}
			}
			return null;
		}
	}
}
