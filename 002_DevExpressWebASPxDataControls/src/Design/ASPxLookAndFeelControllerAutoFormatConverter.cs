/*
 * Converts auto-format names for the property grid. It accepts strings only, turns null into an
 * empty string, and offers the names enumerated by AutoFormatManager as a non-exclusive list, so
 * names outside the list can still be typed. Any value that is neither null nor a string makes
 * ConvertFrom throw.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using DevExpress.Web.ASPxDataControls.Internal.AutoFormat;

	public class ASPxLookAndFeelControllerAutoFormatConverter : TypeConverter {
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string))
				return true;
			return false;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value) {
			if (value == null)
				return String.Empty;
			if (value is string)
				return value;
			throw GetConvertFromException(value);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			// Returning false lets the user enter a value that is not among the offered names.
			return false;
		}

		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			Object[] list = null;
			// With no context, no names are gathered and a null array is passed to the collection.
			if (context != null) {
				AutoFormatManager formatManager = new AutoFormatManager();
				ArrayList data = new ArrayList();
				foreach(string formatName in formatManager)
						data.Add(formatName);
				list = data.ToArray();
			}
			return new TypeConverter.StandardValuesCollection(list);
		}
	}
}
