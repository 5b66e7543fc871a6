/*
 * Type converter that accepts only strings for a link target and offers the usual frame target
 * names as suggestions.
 */
namespace DevExpress.Web.ASPxDataControls.Design
{
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Collections;
	using System.Globalization;

	public class LinkTargetConverter : TypeConverter {

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
			if (sourceType == typeof(string))
				return true;
			return false;
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) 
		{
			// Null converts to an empty string; any non-string value reaches
			// GetConvertFromException and throws.
			if (value == null)
				return string.Empty;
			if (value is string)
				return value;
			throw GetConvertFromException(value);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
			// Non-exclusive, so a named frame can be typed besides the listed values.
			return false;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] objArr = null;
			// Without a context the collection is built from a null array.
			if (context != null) {
				ArrayList arrayList = new ArrayList();
				// The leading null entry offers no target.
				arrayList.Add(null);
				arrayList.Add("_blank");
				arrayList.Add("_media");
				arrayList.Add("_parent");
				arrayList.Add("_search");
				arrayList.Add("_self");
				arrayList.Add("_top");
				objArr = arrayList.ToArray();
			}
			return new StandardValuesCollection(objArr);
		}
	}
}
