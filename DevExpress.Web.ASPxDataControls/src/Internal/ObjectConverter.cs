/*
 * Converts objects to and from strings of the form "type full name:value". ConvertTo writes the
 * runtime type's full name, a colon and ToString. ConvertFrom splits the string at the first colon
 * and resolves the type. It then passes the value part to that type's own converter.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Web                        ;
using System.ComponentModel.Design      ;
using System.ComponentModel.Design.Serialization;
using System.Xml.Schema                 ;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class ObjectConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) {
			if (sourceType == typeof(string)) return true;
			return base.CanConvertFrom (context, sourceType);
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			if (value == null) return null;
			if (value is string) {
				// With at most two parts, only the first colon separates. For example, "
				// System.String:a:b " gives "System.String" and "a:b".
				string[] ss = ((string)value).Trim().Split(new char[] { ':' }, 2);
				// A string with no colon yields null.
				if (ss.Length != 2) return null;
				System.Type propertyType = System.Type.GetType(ss[0]); 
				if (propertyType == null) propertyType = ResolveType(ss[0]);
				return TypeDescriptor.GetConverter(propertyType).ConvertFrom(context, culture, ss[1]);
			}
			else return base.ConvertFrom (context, culture, value);
		}
		/// <summary>
		/// Loaded assemblies are searched in order and the first match wins; null is returned when
		/// none matches.
		/// </summary>
		private static System.Type ResolveType(string typeName) {
			foreach (System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
				System.Type t = asm.GetType(typeName);
				if (t != null) return t;
			}
			return null;
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType) {
			if (destinationType == typeof(string)) {
				// Null becomes an empty string.
				if (value == null) return "";
				return value.GetType().FullName + ":" + value.ToString();
			}
			else return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
