/*
 * Lets a ViewStyle property in the property grid be set by picking a style from a shared
 * ViewStyleHashtable, by creating a new one, or by falling back to a default. ConvertDescriptors
 * wraps each ViewStyle-typed property in a BaseStylesViewStylePropertyDescriptor that hands out
 * one BaseStylesViewStyleConverter. The converter lists the choices and turns a picked string back
 * into a style. The default choice resolves to the table entry keyed by the property's own name,
 * and ShouldSerializeValue skips exactly that case, so only non-default picks are written to code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {
	public class BaseStylesViewStyleConverter : ExpandableObjectConverter {
        /// <summary>
        /// Orders styles by StyleName with Comparer.Default, which compares strings in the current
        /// culture.
        /// </summary>
        protected class StyleComparer : IComparer {
            int IComparer.Compare(object a, object b) {
                ViewStyle xa = a as ViewStyle;
                ViewStyle xb = b as ViewStyle;
                if(xa == xb) return 0;
                return Comparer.Default.Compare(xa.StyleName, xb.StyleName);
            }
        }

        private ViewStyleHashtable styles;

        /// <summary>
        /// Marker string shown first in the list; picking it adds a fresh style to the table.
        /// </summary>
        const string NewName = "(New)";

        public BaseStylesViewStyleConverter(ViewStyleHashtable styles) {
            this.styles = styles;
        }

        protected virtual string DefaultName { get { return "(Default)"; } }
        /// <summary>
        /// When a subclass returns true, styles whose CanDelete is false are left out of the list.
        /// </summary>
        protected virtual bool AllowOnlyUserStyles { get { return false; } }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
            if(context == null || context.Instance == null) return null;
            ArrayList al = new ArrayList();
            foreach(DictionaryEntry de in Styles) {
                ViewStyle style = de.Value as ViewStyle;
                if(AllowOnlyUserStyles && !style.CanDelete) continue;
                al.Add(style);
            }

            al.Sort(new StyleComparer());
            // The two marker strings are inserted after sorting so they always stay at the top;
            // for example, styles B and A give (New), (Default), A, B.
            al.Insert(0, NewName);
            al.Insert(1, DefaultName);
            return new StandardValuesCollection(al);
        }

        protected virtual void OnSetStyleDefaults(ViewStyle style) {}

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value) {
            if(value is string) {
                string s = value.ToString();
                if(s == NewName) {
                    ViewStyle s1 = Styles.Add();
                    // The finally block makes sure CancelUpdate runs even if OnSetStyleDefaults
                    // throws, so the new style never stays inside an update.
                    s1.BeginUpdate();
                    try {
                        OnSetStyleDefaults(s1);
                    }
                    finally {
                        s1.CancelUpdate();
                    }
                    return s1;
                }
                // Any other string is taken as a style name and looked up directly in the table.
                if(s == DefaultName) value = null;
                else return Styles[s];
            }
            if(value == null) {
                if(context == null) return null;
                // Without a context the property name is unknown, so null is returned. SetValue in
                // the descriptor covers that case by doing the lookup with its own Name.
                return Styles[context.PropertyDescriptor.Name];
            }
            if(value is ViewStyle)
                return value;
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object val, Type type) {
            if(type.Equals(typeof(string)) && val == null)
                return DefaultName;

            return base.ConvertTo(context, culture, val, type);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context) {
            return true;
        }

        public virtual ViewStyleHashtable Styles { get { return styles; } }
	}

    public class BaseStylesViewStylePropertyDescriptor : PropertyDescriptor
    {
        private PropertyDescriptor sourceDescriptor;
        private BaseStylesViewStyleConverter converter;

        public BaseStylesViewStylePropertyDescriptor (PropertyDescriptor sourceDescriptor, BaseStylesViewStyleConverter converter)   :   base(sourceDescriptor)
        {
            this.sourceDescriptor = sourceDescriptor;
            this.converter = converter;
        }

        public override TypeConverter Converter
        {
            get { return converter; }
        }

        /// <summary>
        /// Accepts any IDictionary of descriptors, such as a PropertyDescriptorCollection, and
        /// returns a new collection in the same order.
        /// </summary>
        public static PropertyDescriptorCollection ConvertDescriptors(IDictionary properties, BaseStylesViewStyleConverter converter) 
        {
            PropertyDescriptor[] props = new PropertyDescriptor[properties.Count];
            int index = 0;
            foreach(PropertyDescriptor prop in properties.Values)
                props[index++] = prop;
            index = 0;
            while(index < props.Length)
            {
                // Descriptors that are already wrapped are left alone, so repeated conversion
                // never nests them. Only properties of type ViewStyle or a subclass are wrapped.
                if(!(props[index] is BaseStylesViewStylePropertyDescriptor))
                    if (props[index].PropertyType.IsSubclassOf(typeof(ViewStyle)) || 
                         props[index].PropertyType.Equals(typeof(ViewStyle)))
                         props[index] = new BaseStylesViewStylePropertyDescriptor(props[index], converter);
                index++;
            }
            return new PropertyDescriptorCollection(props);
        }

        protected PropertyDescriptor SourceDescriptor
        {
            get { return sourceDescriptor; }
        }


        #region PropertyDescriptor overrides

        public override bool CanResetValue(object component)
        {
            return SourceDescriptor.CanResetValue(component);
        }
        public override object GetValue(object component)
        {
            return SourceDescriptor.GetValue(component);
        }

        public override void SetValue(object component, object val)
        {
            // ConvertFrom is called without a context, so picking (Default) yields null here and
            // the style is then fetched by this property's Name. For example, a property named
            // HeaderStyle gets Styles["HeaderStyle"].
            val = Converter.ConvertFrom(val);
            if (val == null)
                val = ((BaseStylesViewStyleConverter)Converter).Styles[Name];
            SourceDescriptor.SetValue(component, val);
        }

        public override bool IsReadOnly
        {
            get { return SourceDescriptor.IsReadOnly; }
        }
        public override string Name
        {
            get { return SourceDescriptor.Name; }
        }
        public override Type ComponentType
        {
            get { return SourceDescriptor.ComponentType; }
        }
        public override Type PropertyType
        {
            get { return SourceDescriptor.PropertyType; }
        }
        public override void ResetValue(object component)
        {
            SourceDescriptor.ResetValue(component);
        }
        /// <summary>
        /// The value is persisted only when the current style is not the one named after the
        /// property, which is what (Default) resolves to. A null style is not persisted either.
        /// </summary>
        public override bool ShouldSerializeValue(object component) {
            ViewStyle style = GetValue(component) as ViewStyle;
            return style != null && style.StyleName != Name;
        }

        #endregion

    }
}
