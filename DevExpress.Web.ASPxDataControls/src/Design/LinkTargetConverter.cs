/*
 * Converts link-target property values from strings and offers a drop-down of common window target
 * names in the property grid. The list is not exclusive, so the user can still type any other
 * target. Only strings and null are accepted as input.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI.Design;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Design {
    public class LinkTargetConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType) {
            if (sourceType == typeof(string)) {
                return true;
            }
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            // Null becomes an empty string. Any value that is not a string throws the base
            // conversion exception.
            if (value == null) {
                return string.Empty;
            }
            if ((value is string)) {
                return value;
            }
            throw base.GetConvertFromException(value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context) {
            return false;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            // Without a context the collection wraps null, so no choices are offered. The leading
            // null entry gives an empty choice for clearing the target.
            object[] standardValues = null;
            if (context != null) {
                ArrayList list = new ArrayList();
                list.Add(null);
                list.Add("_blank");
                list.Add("_media");
                list.Add("_parent");
                list.Add("_search");
                list.Add("_self");
                list.Add("_top");
                standardValues = list.ToArray();
            }
            return new StandardValuesCollection(standardValues);
        }
    }
}
