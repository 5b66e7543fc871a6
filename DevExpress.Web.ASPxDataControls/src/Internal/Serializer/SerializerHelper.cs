/*
 * Static helpers that serializers use to decide how a property is persisted, from its designer
 * serialization visibility, persistence mode and type. They also convert values to and from
 * culture-invariant strings with TypeConverters, read and write properties, and find types by
 * name. The helpers keep no state, so they can be called in any order.
 */
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Reflection;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Collections;

	public class SerializerHelper {
		#region IsStuffDetection
		public static bool IsCollection(PropertyDescriptor propertyDescriptor) {
			// Only types derived from CollectionBase count, and properties marked Hidden are
			// excluded.
			return propertyDescriptor.PropertyType.IsSubclassOf(typeof(CollectionBase)) && !IsHiddenDesignerVisible(propertyDescriptor);
		}

		public static bool IsArray(PropertyDescriptor propertyDescriptor) {
			return propertyDescriptor.PropertyType.IsArray && !IsHiddenDesignerVisible(propertyDescriptor);
		}

		public static bool IsContentDesignerVisible(PropertyDescriptor propertyDescriptor) {
			// True only for a Content-visible property that is persisted as an attribute; with no
			// PersistenceModeAttribute the property counts as inner and is excluded.
			bool isDesignerContent = GetDesignerVisibility(propertyDescriptor, DesignerSerializationVisibility.Content);
			bool isInner = IsInner(propertyDescriptor);
			
			return isDesignerContent && !isInner;
		}
		public static bool IsHiddenDesignerVisible(PropertyDescriptor propertyDescriptor) {
			return propertyDescriptor.SerializationVisibility == DesignerSerializationVisibility.Hidden;
		}
		#endregion


        #region SkinPersistsValue

        public static bool IsInner(PropertyDescriptor pd) {
            PersistenceModeAttribute pma = pd.Attributes[typeof(PersistenceModeAttribute)] as PersistenceModeAttribute;
            // A missing attribute, or any mode other than Attribute, counts as inner persistence.
            return pma == null || (pma.Mode != PersistenceMode.Attribute);
        }

        #endregion

		public static bool IsStringConvertable(PropertyDescriptor propertyDescriptor) {
			TypeConverter typeConverter = propertyDescriptor.Converter;
			// Requires conversion in both directions, so the value can be written and then read
			// back.
			return typeConverter.CanConvertTo(typeof(string)) && typeConverter.CanConvertFrom(typeof(string));
		}
		public static bool IsStringConvertable(Type propertyType) {
			TypeConverter typeConverter = TypeDescriptor.GetConverter(propertyType);
			return typeConverter.CanConvertTo(typeof(string)) && typeConverter.CanConvertFrom(typeof(string));
		}
		public static string GetStringByValue(object value) {
			// Uses the converter for the value's runtime type, so value must not be null.
			TypeConverter typeConverter = TypeDescriptor.GetConverter(value.GetType());
			return typeConverter.ConvertToInvariantString(value);
		}
		public static object GetValueByString(string value, Type destType) {
			TypeConverter typeConverter = TypeDescriptor.GetConverter(destType);
			return typeConverter.ConvertFromInvariantString(value);
		}
		public static string GetStringByValue(PropertyDescriptor pd, object value) {
			TypeConverter typeConverter = pd.Converter;
			// Uses the descriptor's converter when it can produce a string, and falls back to
			// ToString otherwise.
			if(typeConverter.CanConvertTo(typeof(string))) {
				return typeConverter.ConvertToInvariantString(value).ToString();
			}
			else
                return value.ToString();

        }
        public static object GetValueByString(PropertyDescriptor pd, string value, Type destType)
        {
            TypeConverter typeConverter = pd.Converter;
            // Conversion uses the descriptor's converter with invariant culture.
            return typeConverter.ConvertFromInvariantString(value);
        }

		public static object GetPropertyValue(PropertyDescriptor propertyDescriptor, object obj) {
			return propertyDescriptor.GetValue(obj);			
		}
		public static void SetPropertyValue(PropertyDescriptor propertyDescriptor, object obj, object value) {
			propertyDescriptor.SetValue(obj, value);
		}

		public static bool GetDesignerVisibility(PropertyDescriptor propertyDescriptor, DesignerSerializationVisibility visibility) {
			return propertyDescriptor.SerializationVisibility == visibility;
		}

		public static object GetPropertyDefaultValue(PropertyDescriptor pd) {
			DefaultValueAttribute dva = pd.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
			// The property must carry a DefaultValueAttribute; check with
			// IsPropertyHasDefaultValue first, or dva is null here.
			return dva.Value;
		}
		public static bool IsPropertyHasDefaultValue(PropertyDescriptor pd) {
			object dva = pd.Attributes[typeof(DefaultValueAttribute)];
			return (dva != null);
		}

		/// <summary>
		/// Create object by type if the type is not string convertable
		/// </summary>
		public static object CreateObject(Type type) {
			// String-convertible types get an empty string as a placeholder; any other type must
			// have a public parameterless constructor.
			object result = "";
			if(!IsStringConvertable(type)) {
				result = Activator.CreateInstance(type);
			}
			return result;
		}

        public static Type GetType(string typeName)
        {
            // Looks in the executing assembly first and then in each referenced assembly in turn,
            // loading each one. typeName must be namespace-qualified. Returns the first match, or
            // null when none is found.
            Assembly controlPanelAssembly = Assembly.GetExecutingAssembly();
            Type retType = controlPanelAssembly.GetType(typeName);
            if (retType != null)
                return retType;
            foreach (AssemblyName assembly in controlPanelAssembly.GetReferencedAssemblies())
            {
                Assembly referencedAssembly = Assembly.Load(assembly);
                retType = referencedAssembly.GetType(typeName);
                if(retType != null)
                    return retType;
            }
            return null;
        }
	}
}
