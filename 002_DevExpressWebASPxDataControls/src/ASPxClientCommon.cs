/*
 * ObjectConverter turns an object into text that carries its own type name, and turns that text
 * back into a typed value. ConvertTo writes the type's full name, a colon and the value's
 * ToString. ConvertFrom splits the text at the first colon, finds the type, and hands the rest to
 * that type's own TypeDescriptor converter. HtmlTextWriterEx is an HtmlTextWriter that writes no
 * tab indentation and reports an empty NewLine, for compact markup.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Web.UI;

    public class ObjectConverter : TypeConverter {
        public override bool CanConvertFrom(ITypeDescriptorContext context, System.Type sourceType) {
            if(sourceType == typeof(string)) return true;
            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// Example: "System.Int32:42" is trimmed, split into "System.Int32" and "42", and Int32's
        /// converter gives the int 42. Split uses a count of 2, so colons after the first stay in
        /// the value: "System.String:a:b" gives "a:b". Text with no colon returns null rather than
        /// throwing.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if(value == null) return null;
            if(value is string) {
                string n = ((string)value).Trim();
                char[] delim = {':'};
                string[] name = n.Split(delim, 2);

                if(name.Length == 2) {
                    // Type.GetType resolves only some unqualified names, so a type from another
                    // loaded assembly falls through to ResolveType.
                    Type t = Type.GetType(name[0]);
                    if(t == null) t = ResolveType(name[0]);
                    return TypeDescriptor.GetConverter(t).ConvertFrom(context, culture, name[1]);
                }
                else
                    return null;
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Scans the assemblies loaded in the current AppDomain in order and returns the first
        /// match, or null if none has the type.
        /// </summary>
        private static Type ResolveType(string typeName) {
            foreach(System.Reflection.Assembly asm in AppDomain.CurrentDomain.GetAssemblies()) {
                Type t = asm.GetType(typeName);
                if(t != null) return t;
            }
            return null;
        }

        /// <summary>
        /// Produces the format ConvertFrom reads, so 42 becomes "System.Int32:42". A null value
        /// becomes "", which has no colon and so reads back as null.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if (destinationType == typeof(string))
            {
                if (value != null)
                    return value.GetType().FullName + ":" + value.ToString();
                else
                    return "";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public class HtmlTextWriterEx : HtmlTextWriter {
        public HtmlTextWriterEx(System.IO.TextWriter writer) : base(writer) { }
        public HtmlTextWriterEx(System.IO.TextWriter writer, string tabString) : base(writer, tabString) { }
        /// <summary>
        /// Starts empty, and the setter only stores into this field; the value is not passed to the
        /// base writer.
        /// </summary>
        private string newLine = "";
        public override string NewLine {
            get { return newLine; }
            set { newLine = value; }
        }
        /// <summary>
        /// Left empty so no tab string is written before lines.
        /// </summary>
        protected override void OutputTabs() { }
    }
}
