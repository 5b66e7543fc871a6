/*
 * A string type converter for a property that offers the names enumerated by an AutoFormatManager
 * as suggestions. Because the list is marked non-exclusive, the property grid shows those names in
 * a drop-down but still accepts any other typed text.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class ASPxLookAndFeelControllerAutoFormatConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string)) return true;
			return false;
		}
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
			// A null value converts to an empty string and a string passes through unchanged. Any
			// other type throws the base class's conversion exception.
			if (value == null) return string.Empty;
			if (value is string) return value;
			throw GetConvertFromException(value);
		}
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			return false;
		}
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] values = null;
			// Names are gathered only when a context is supplied. Without one, the collection is
			// built from a null array.
			if (context != null) {
				var manager = new AutoFormatManager();
				var collection = new System.Collections.ArrayList();
				foreach (string name in manager) {
					collection.Add(name);
				}
				values = collection.ToArray();
			}
			return new StandardValuesCollection(values);
		}
	}
}
