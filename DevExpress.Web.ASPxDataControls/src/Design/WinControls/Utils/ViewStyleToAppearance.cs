/*
 * Copies the values of a ViewStyle that differ from a StyleDefaults template onto an
 * AppearanceObject, using reflection. Convert walks the style's writable, non-hidden properties
 * and compares each one with the same-named public field of the template. It skips equal values
 * and a regular 8-point Microsoft Sans Serif font, and writes the rest through the matching
 * property of a ViewStyleExAppearance wrapper. ConvertNonDefaultStyle applies this only to styles
 * whose names are non-empty and have no template. Exceptions are swallowed for each property and
 * for the whole call.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public class ViewStyleToAppearance {
		/// <summary>
		/// Shared fallback template, created lazily by Empty without synchronization.
		/// </summary>
		static StyleDefaults empty;

		public static void ConvertNonDefaultStyle(AppearanceObject appearance, string styleName, ViewStyleHashtable styles, StyleDefaults[] defaultStyles) {
			ViewStyle style = GetNonDefaultStyle(styles, defaultStyles, styleName);
			if(style == null || appearance == null) return;
			Convert(appearance, style);
		}

		public static StyleDefaults GetStyleDefault(StyleDefaults[] defaultStyles, string name) {
			foreach(StyleDefaults sd in defaultStyles)
				if(sd.Name == name) return sd;
			return null;
		}

		public static ViewStyle GetNonDefaultStyle(ViewStyleHashtable styles, StyleDefaults[] defaultStyles, string name) {
			// Returns null for an empty name or a name that has a template; otherwise returns the
			// table lookup, which may itself be null.
			if(name == string.Empty || GetStyleDefault(defaultStyles, name) != null) return null;
			return styles[name];
		}

		public static void Convert(AppearanceObject appearance, ViewStyle style) {
			Convert(appearance, style, null, false);
		}
		static StyleDefaults Empty {
			// Fallback template: empty name, WindowText foreground, Window background, end
			// ellipsis on, empty parent name and a null Font.
			get { if(empty == null) empty = new StyleDefaults("", SystemColors.WindowText, SystemColors.Window, HorzAlignment.Default, VertAlignment.Center, ViewStyle.DefaultStyleOptions, false, false, true, ""); return empty; }
		}
		
		public static void Convert(AppearanceObject appearance, ViewStyle style, StyleDefaults styleDefault, bool isBorder) {
			if(style == null) return;
			try {
					// With no template given, the fallback is used, so the field comparison below
					// always runs.
					if(styleDefault == null) styleDefault = Empty;
					
					PropertyDescriptorCollection col1 = TypeDescriptor.GetProperties(style);
					FieldInfo[] fi = styleDefault == null ? null : styleDefault.GetType().GetFields();
					
					PropertyDescriptorCollection col2 = TypeDescriptor.GetProperties(typeof(ViewStyleExAppearance));
					ViewStyleExAppearance style2 = new ViewStyleExAppearance(appearance, isBorder);

					foreach(PropertyDescriptor pd1 in col1) {
						if(pd1.IsReadOnly || pd1.SerializationVisibility == DesignerSerializationVisibility.Hidden) continue;
						try {
							object val1, val2 = null;
							val1 = pd1.GetValue(style);
							if(fi != null) {
								// A plain StyleDefaults has no GradientMode or BackColor2 field,
								// so those two properties are copied unconditionally, and any
								// other property without a matching field is skipped. With a
								// StyleDefaultsEx, the two fields exist and are compared like the
								// rest.
								FieldInfo fi1 = FindField(fi, pd1.Name);
								if(fi1 == null) {
									if(pd1.Name != "GradientMode" && pd1.Name != "BackColor2") continue;
								}
								else {
									val2 = fi1.GetValue(styleDefault);
									// For example, a BackColor equal to SystemColors.Window
									// matches the fallback template and is skipped.
									if(object.Equals(val1, val2)) continue;
								}
							}
							Font f = val1 as Font;
							if(f != null) {
								// The fallback's Font field is null, so any font reaches this
								// check. A regular Microsoft Sans Serif at 8.25 truncates to 8 and
								// is skipped as the default.
								if(f.Style == FontStyle.Regular && f.Name == "Microsoft Sans Serif" && (int)f.Size == 8) continue;
							}
							// Properties with no counterpart on ViewStyleExAppearance are dropped.
							// In border mode, most setters ignore the value and BackColor goes to
							// the border color.
							PropertyDescriptor pd2 = col2[pd1.Name];
							if(pd2 != null)
								pd2.SetValue(style2, val1);
						}
						catch { }
					}
			}
			catch {
			}
		}
		/// <summary>
		/// Returns the first field with an exactly equal name, or null.
		/// </summary>
		static FieldInfo FindField(FieldInfo[] fields, string name) {
			foreach(FieldInfo fi in fields)
				if(fi.Name == name) return fi;
			return null;
		}

		public static void Convert(AppearanceObject appearance, ViewStyle style, StyleDefaults styleDefault) {
			Convert(appearance, style, styleDefault, false);
		}
	}
}
