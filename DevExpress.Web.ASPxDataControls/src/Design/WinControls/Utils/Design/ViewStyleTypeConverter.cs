/*
 * Turns view style objects into constructor-call descriptions that generated designer code can
 * write out, and decides which entries of a style table get serialized. ViewStyleTypeConverter
 * describes a plain ViewStyle through one fixed 13-argument constructor found by reflection.
 * ViewStyleTypeConverterEx handles ViewStyleEx by picking one of four constructor signatures,
 * leaving out the Font and StyleOptions arguments while they still hold their defaults.
 * ViewStyleCodeDomSerializer asks the owning ViewStyleHashtable whether each style entry should be
 * written. The static signature table and its flag table are parallel arrays and must stay in the
 * same order.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Serializers;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {

    public class ViewStyleTypeConverter : ExpandableObjectConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) {
            // Reporting InstanceDescriptor as a supported target is what lets the designer
            // serializer ask ConvertTo for a constructor call; every other target is left to
            // ExpandableObjectConverter.
            if(destinationType == typeof(InstanceDescriptor)) return true;
            return base.CanConvertTo (context, destinationType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if(destinationType == null) {
                throw new ArgumentNullException("destinationType");
            }

            // Only ViewStyle values get a constructor description here. Any other value, or a
            // ViewStyle whose runtime type lacks the constructor below, falls through to the base
            // conversion at the end.
            if((destinationType == typeof(InstanceDescriptor)) && (value is ViewStyle)) {
                ViewStyle vs = (ViewStyle)value;
                Type valueType = value.GetType();

                // The constructor is looked up on the value's runtime type, so a subclass is
                // described through its own constructor. That constructor must declare exactly
                // this parameter list, in this order, for the lookup to match.
                ConstructorInfo ci = valueType.GetConstructor(
                    new Type[]{
                                  typeof(string),
                                  typeof(string),
                                  typeof(Font),
                                  typeof(string),
                                  typeof(StyleOptions),
                                  typeof(bool),
                                  typeof(bool), 
                                  typeof(bool),
                                  typeof(HorzAlignment),
                                  typeof(VertAlignment),
                                  typeof(Image),
                                  typeof(Color),
                                  typeof(Color)
                              });
                if(ci != null) {
                    // The argument array must line up one-to-one with the Type array above. The
                    // third bool slot is always filled with false instead of a value read from the
                    // style.
                    return new InstanceDescriptor(ci, new object[]{
                                                                      vs.StyleName,
                                                                      vs.StyleCreator,
                                                                      vs.Font,
                                                                      vs.ParentStyleName,
                                                                      vs.Options,
                                                                      vs.DrawEndEllipsis,
                                                                      vs.WordWrap,
                                                                      false,
                                                                      vs.HAlignment,
                                                                      vs.VAlignment,
                                                                      vs.Image,
                                                                      vs.BackColor,
                                                                      vs.ForeColor
                                                                  });
                }
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }




    /// <summary>
    /// Takes over serialization for ViewStyleEx values only. It chooses among four constructors
    /// that also take a second back color and a LinearGradientMode, and sends every other value to
    /// ViewStyleTypeConverter.
    /// </summary>
    public class ViewStyleTypeConverterEx : ViewStyleTypeConverter {
        /// <summary>
        /// Bit 1 means StyleOptions is left out and bit 2 means Font is left out. So
        /// MinusFontOptions (3) omits both, MinusFont (2) omits only Font, and MinusOptions (1)
        /// omits only StyleOptions. All (7) marks the signature that writes every argument.
        /// </summary>
        [Flags]
        private enum PersistFlags {
            MinusFontOptions = 1 + 2,
            MinusOptions = 1,
            MinusFont = 2,
            All = 7,
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) {
            if(destinationType == null)
                throw new ArgumentNullException("destinationType");

            if(destinationType == typeof(InstanceDescriptor) && value is ViewStyleEx) {
                ViewStyleEx vs = (ViewStyleEx)value;
                // GetInstanceDescriptor returns null when the style's type has no matching
                // constructor, and that null is returned as is rather than passed to the base
                // converter.
                return GetInstanceDescriptor(vs);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Candidate constructor signatures, index-aligned with ctorsFlag: index 0 has neither Font
        /// nor StyleOptions, 1 adds StyleOptions, 2 adds Font, and 3 has both.
        /// </summary>
        private static Type[][] ctors;
        /// <summary>
        /// The flag pattern each signature in ctors serves. GetInstanceDescriptor searches this
        /// array, then uses the found index both into ctors and in its argument switch.
        /// </summary>
        private static PersistFlags[] ctorsFlag;

        static ViewStyleTypeConverterEx() {
            ctors = new Type[][]{
                                    new Type[]{
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(bool),
                                                  typeof(bool), 
                                                  typeof(bool),
                                                  typeof(HorzAlignment),
                                                  typeof(VertAlignment),
                                                  typeof(Image),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(System.Drawing.Drawing2D.LinearGradientMode)
                                              },
                                    new Type[]{
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(StyleOptions),
                                                  typeof(bool),
                                                  typeof(bool), 
                                                  typeof(bool),
                                                  typeof(HorzAlignment),
                                                  typeof(VertAlignment),
                                                  typeof(Image),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(System.Drawing.Drawing2D.LinearGradientMode)
                                              },
                                    new Type[]{
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(Font),
                                                  typeof(string),
                                                  typeof(bool),
                                                  typeof(bool), 
                                                  typeof(bool),
                                                  typeof(HorzAlignment),
                                                  typeof(VertAlignment),
                                                  typeof(Image),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(System.Drawing.Drawing2D.LinearGradientMode)
                                              },
                                    new Type[]{
                                                  typeof(string),
                                                  typeof(string),
                                                  typeof(Font),
                                                  typeof(string),
                                                  typeof(StyleOptions),
                                                  typeof(bool),
                                                  typeof(bool), 
                                                  typeof(bool),
                                                  typeof(HorzAlignment),
                                                  typeof(VertAlignment),
                                                  typeof(Image),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(Color),
                                                  typeof(System.Drawing.Drawing2D.LinearGradientMode)
                                              }
                                };
            ctorsFlag = new PersistFlags[]{
                                              PersistFlags.MinusFontOptions,
                                              PersistFlags.MinusFont,
                                              PersistFlags.MinusOptions,
                                              PersistFlags.All
                                          };
        }

        /// <summary>
        /// Works out which optional arguments differ from their defaults, maps that result to a
        /// signature index, then builds the argument array for the same index.
        /// </summary>
        private static InstanceDescriptor GetInstanceDescriptor(ViewStyleEx style) {
            ConstructorInfo ci = null;
            // Starts by assuming both Font and StyleOptions can be left out; each check below
            // clears the bit of an argument that has to be written.
            PersistFlags flags = PersistFlags.MinusFontOptions;

            // Non-default options clear bit 1. For example, 3 & ~1 gives 2 (MinusFont), which
            // selects index 1: the signature with StyleOptions but no Font.
            if(style.Options != ViewStyle.DefaultStyleOptions)
                flags &= ~PersistFlags.MinusOptions;
            // The test uses != on Font, which System.Drawing does not overload, so it compares
            // references and only the ViewStyle.DefaultFont instance itself counts as default. A
            // changed font alone gives 3 & ~2 = 1 (MinusOptions), which selects index 2.
            if(style.Font != ViewStyle.DefaultFont)
                flags &= ~PersistFlags.MinusFont;

            int index = -1;

            for(int i = 0; i < ctorsFlag.Length; i++) {
                if(ctorsFlag[i] == flags) {
                    index = i;
                    break;
                }
            }

            // When both arguments differ the flags drop to 0, which no entry in ctorsFlag holds,
            // so the last signature, the one with every argument, is used.
            if(index == -1)
                index = ctorsFlag.Length - 1;

            // The lookup runs on the style's runtime type. If that type lacks the chosen
            // signature, no descriptor is produced and no longer signature is tried.
            ci = style.GetType().GetConstructor(ctors[index]);
            if(ci == null)
                return null;

            object[] args = null;
            // Each case must list its values in the exact order of the ctors entry at the same
            // index; the third bool is again always false.
            switch(index) {
                case 0:
                    args = new object[]{
                                           style.StyleName,
                                           style.StyleCreator,
                                           style.ParentStyleName,
                                           style.DrawEndEllipsis,
                                           style.WordWrap,
                                           false,
                                           style.HAlignment,
                                           style.VAlignment,
                                           style.Image,
                                           style.BackColor,
                                           style.ForeColor,
                                           style.BackColor2,
                                           style.GradientMode
                                       };
                    break;
                case 1:
                    args = new object[]{
                                           style.StyleName,
                                           style.StyleCreator,
                                           style.ParentStyleName,
                                           style.Options,
                                           style.DrawEndEllipsis,
                                           style.WordWrap,
                                           false,
                                           style.HAlignment,
                                           style.VAlignment,
                                           style.Image,
                                           style.BackColor,
                                           style.ForeColor,
                                           style.BackColor2,
                                           style.GradientMode
                                       };
                    break;
                case 2:
                    args = new object[]{
                                           style.StyleName,
                                           style.StyleCreator,
                                           style.Font,
                                           style.ParentStyleName,
                                           style.DrawEndEllipsis,
                                           style.WordWrap,
                                           false,
                                           style.HAlignment,
                                           style.VAlignment,
                                           style.Image,
                                           style.BackColor,
                                           style.ForeColor,
                                           style.BackColor2,
                                           style.GradientMode
                                       };
                    break;
                default:
                    args = new object[]{
                                           style.StyleName,
                                           style.StyleCreator,
                                           style.Font,
                                           style.ParentStyleName,
                                           style.Options,
                                           style.DrawEndEllipsis,
                                           style.WordWrap,
                                           false,
                                           style.HAlignment,
                                           style.VAlignment,
                                           style.Image,
                                           style.BackColor,
                                           style.ForeColor,
                                           style.BackColor2,
                                           style.GradientMode
                                       };
                    break;
            }
            return new InstanceDescriptor(ci, args);
        }
    }

    public sealed class ViewStyleCodeDomSerializer : HashCodeDomSerializer {
        /// <summary>
        /// Entries owned by anything other than a ViewStyleHashtable are always written. For a
        /// table, the table itself decides for each style through RaiseIsNeedSerializeStyle.
        /// </summary>
        protected override bool IsNeedSerializeEntry(object value, DictionaryEntry entry) {
            ViewStyleHashtable table = value as ViewStyleHashtable;
            if(table == null)
                return true;
            // An entry value that is not a ViewStyle reaches the table as null through the as
            // cast.
            return table.RaiseIsNeedSerializeStyle(entry.Value as ViewStyle);
        }
        /// <summary>
        /// Replaces the base serializer's add-method name with AddReplace for style table entries.
        /// </summary>
        protected override string AddMethodName {
            get {
                return "AddReplace";
            }
        }
    }
}
