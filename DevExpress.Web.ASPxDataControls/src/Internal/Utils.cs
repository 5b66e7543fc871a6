/*
 * Static helpers that let the web data controls turn server-side values, styles and culture
 * settings into HTML and client JavaScript text, and read and write typed properties in view
 * state. Strings pass through small replace helpers (backslashes, quotes, control characters,
 * angle brackets) before they are wrapped as script literals, and GetValueScriptRepresentation
 * picks the literal form from the value's type name. GetStyleAttributes gathers style properties
 * into a HashAttributeCollection, which is then written out either as CSS text or as script
 * assignments. Other helpers resolve data sources, search up naming containers, compare and format
 * values by culture, and persist template methods by name.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using Microsoft.Win32;
    using System;
    using System.Drawing;
    using System.Reflection;
    using System.Text;
    using System.ComponentModel;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Globalization;
	using System.Data;
    using System.Web;
	using System.Web.UI;
    using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	public class Utils {
		/// <summary>
		/// Name of the client-side constructor that GetUnitScript emits as new ...(value,
		/// "suffix").
		/// </summary>
		internal static readonly string UnitClientScriptObjectClass = "ASPxClientUnit";
		public const string TagPrefix = "dxwdc";
		public const string DefaultImageFilesPath = "/dxWebControls/Images/";
		public const string DefaultScriptFilesPath = "/dxWebControls/Scripts/";
		/// <summary>
		/// Registry subkey under LocalMachine that GetRootPath opens read-only; DefaultRootName is
		/// the value read from it.
		/// </summary>
		public const string DefaultRootPath = @"SOFTWARE\Sample Vendor.NET";
		public const string DefaultRootName = "RootDir";
		/// <summary>
		/// The local path helpers append these directly to the registry root and add no separator,
		/// so the root value needs its own trailing backslash to form a valid path.
		/// </summary>
		public const string DefaultLocalImageFilesPath = @"ASPnetClient\Images\";
		public const string DefaultLocalScriptFilesPath = @"ASPnetClient\Scripts\";
		public const string ServerIdentificator = "SERVER_SOFTWARE";
		// images
		public const string DefaultDropDownImageUrl = "edtDropDown.gif";
		public const string DefaultScrollBarBackImageUrl = "edtScrollBack.gif";
		public const string DefaultScrollUpImageUrl = "edtScrollUp.gif";
		public const string DefaultScrollDownImageUrl = "edtScrollDown.gif";
		public const string DefaultScrollLeftImageUrl = "edtScrollLeft.gif";
		public const string DefaultScrollRightImageUrl = "edtScrollRight.gif";

		public const string Default1x1ImageUrl = "1x1.gif";
		/// <summary>
		/// Returns "" when the key is absent. When the key exists but has no RootDir value,
		/// GetValue yields null, and the callers' concatenation then produces just the relative
		/// path.
		/// </summary>
		public static string GetRootPath() {
			RegistryKey key = Registry.LocalMachine.OpenSubKey(DefaultRootPath, false);
			if(key != null) {
				string path = (string)key.GetValue(DefaultRootName);
				key.Close();
				return path;
			}
			return "";
		}
		public static string GetLocalImageFilesPath() {
			return GetRootPath() + DefaultLocalImageFilesPath;
		}
		public static string GetLocalScriptFilesPath() {
			return GetRootPath() + DefaultLocalScriptFilesPath;
		}
		/// <summary>
		/// True only when the variable is an empty string; if the variable is absent the indexer
		/// gives null, which is not equal to "".
		/// </summary>
		public static bool IsLocalProject(HttpRequest request) {
			return request.ServerVariables[ServerIdentificator] == "";
		}
		/// <summary>
		/// Starts at the control's parent, so a control is never reported as its own child; the
		/// search ends at the top of the Parent chain.
		/// </summary>
		public static bool IsChildOf(Control control, Control parentControl) {
			Control parent = control.Parent;
			while (parent != null) {
				if (parent == parentControl)
					return true;
				parent = parent.Parent;
			}
			return false;
		}
		/// <summary>
		/// Uses "#" as the separator, e.g. "a#b" gives {"a", "b"}.
		/// </summary>
		public static string[] ParseEventArgument(string eventArgument) {
			return ParseEventArgument(eventArgument, "#");
		}
		public static string[] ParseEventArgument(string eventArgument, string separator) {
			return SplitString(eventArgument, separator);
		}
		/// <summary>
		/// Returns true for an empty string as well as for all-space strings; tabs and other
		/// whitespace count as non-space. A null argument throws.
		/// </summary>
		public static bool CheckSpaces(string str) {
			for(int i = 0; i < str.Length; i++) {
				if(str[i] != ' ') return false;
			}
			return true;
		}
		public static string ReplaceSpaces(string str) {
			string res = str;
			if (res != null) {
				res = res.Replace(" ", "&nbsp;");
			}
			return res;
		}
		public static string ReplaceNbsp(string str, BrowserType browserType) {
			string res = str;
			// For Netscape4 the '?' character is turned into a space instead of U+00A0. In both
			// cases the "&nbsp;" entity is then replaced as well, and a null string throws.
			if(browserType == BrowserType.Netscape4) {
				res = res.Replace('?', ' ');
			} else {
				res = res.Replace('\u00A0', ' ');
			}
			res = res.Replace("&nbsp;", " ");
			return res;
		}
		public static string ReplaceBrockets(string str) {
			string res = str;
			if (res != null) {
				// Writes the brackets as \x3c and \x3e escapes, so a script string literal never
				// holds a literal "</script>" that would end the enclosing script block.
				res = res.Replace("<", @"\x3c");
				res = res.Replace(">", @"\x3e");
			}
			return res;
		}
		public static string ReplaceNumberDecimalSeparator(string str, CultureInfo culture) {
			string res = str;
			// Maps the culture's decimal separator to ".", e.g. "1,5" under de-DE becomes "1.5";
			// there is no null check, so a null string throws.
			res = res.Replace(culture.NumberFormat.NumberDecimalSeparator, ".");
			return res;
		}
		public static string ReplaceDot(string str, CultureInfo culture) {
			string res = str;
			if(res != null) {
				// The reverse of ReplaceNumberDecimalSeparator: "1.5" under de-DE becomes "1,5".
				// PrepareValueToConvert uses it before culture-aware parsing.
				res = res.Replace(".",  culture.NumberFormat.NumberDecimalSeparator);
			}
			return res;
		}
		public static string ReplaceColon(string str) {
			string res = str;
			if(res != null) {
				// Doubles each colon so that ReplaceDblColon can restore it: "a:b" becomes "a::b"
				// and then "a:b" again.
				res = res.Replace(":", "::");
			}
			return res;
		}
		public static string ReplaceDblColon(string str) {
			string res = str;
			res = res.Replace("::", ":");
			return res;
		}
		public static string RemoveColon(string str) {
			string res = str;
			if(res != null) {
				res = res.Replace(":", "");
			}
			return res;
		}
		public static string ReplaceCRLF(string str) {
			string res = str;
			// Turns real CR and LF characters into the two-character escapes \r and \n, so the
			// value stays on one line inside a script literal; a null string throws.
			res = res.Replace("\r", @"\r");
			res = res.Replace("\n", @"\n");
			return res;
		}
		public static string ReplaceQuotes(string str) {
			string res = str;
			if (res != null) {
				// The double quote becomes \" and the single quote becomes \', so the result fits
				// inside either kind of quoted script literal.
				res = res.Replace("\"", @"\""");
				res = res.Replace("'", "\\\'");
			}
			return res;
		}
		public static string ReplaceBackSlashes(string str) {
			string res = str;
			if (res != null) {
				res = res.Replace("\\", @"\\");
			}
			return res;
		}
		public static string ReplaceSpecSymbols(string str) {
			string res = str;
			if (res != null) {
				// Codes 0 through 30 are each replaced by a \xNN escape, e.g. tab (9) becomes \x09
				// and line feed (10) becomes \x0a; every code takes a full pass over the string.
				for(int i = 0; i < 31; i++) {
					res = res.Replace(new string((char)i, 1), @"\x" + String.Format("{0:x2}", i));
				}
			}
			return res;
		}
		public static string RemoveUnderline(string str) {
			string res = str;
			if(res != null) {
				res = res.Replace("_", "");
			}
			return res;
		}
		public static string ReplaceHTMLSpecSymbols(string str) {
			// HTML-encodes the text, e.g. "<b>" becomes "&lt;b&gt;".
			return HttpUtility.HtmlEncode(str);
		}
		/// <summary>
		/// Returns null for a null string. A null or empty separator gives a one-element array
		/// holding the whole string. Adjacent and trailing separators produce empty entries:
		/// "a##b#" split on "#" gives {"a", "", "b", ""}.
		/// </summary>
		public static string[] SplitString(string str, string separator) {
			if (str != null) {
				ArrayList list = new ArrayList();
				if (!(separator == null || separator == "")) {
					int index;
					while ((index = str.IndexOf(separator)) >= 0) {
						list.Add(str.Substring(0, index));
						// Removes everything up to and including the separator, so the next
						// IndexOf scans only the unsplit rest.
						str = str.Remove(0, index + separator.Length);
					}
				}
				// The remainder after the last separator, possibly "", is always added, so the
				// result is never empty.
				list.Add(str);
				string[] res = new string[list.Count];
				list.CopyTo(res);
				return res;
			} else {
				return null;
			}
		}
		public static string GetStyleHtml(HashAttributeCollection attributes) {
			StringBuilder builder = new StringBuilder();
			foreach(string key in attributes) {
				// Each pair is written as key:value; with no spaces, e.g. "color:#FF0000;".
				builder.Append(key + ":" + attributes[key] + ";");
			}
			return builder.ToString();
		}
		/// <summary>
		/// Only an exact empty string leaves out the id, name or value attribute; any other
		/// argument is written as given.
		/// </summary>
		public static Control CreateHiddenInput(string id, string name, string val) {
			WebControl res = new WebControl(HtmlTextWriterTag.Input);
			res.Attributes.Add("type", "hidden");
			if(id != "")	
				res.Attributes.Add("id", id);
			if(name != "")	
				res.Attributes.Add("name", name);
			if(val != "")	
				res.Attributes.Add("value", val);
			return res;
		}
		/// <summary>
		/// The attributes have to be added before RenderBeginTag, because HtmlTextWriter attaches
		/// pending attributes to the next tag it opens.
		/// </summary>
		public static void RenderHiddenInput(HtmlTextWriter writer, string id, string name, string val) {
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			if (id != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			if (name != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Name, name);
			if (val != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Value, val);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.WriteLine();
		}
		public static bool IsEditMode(DataMode dataMode) {
			// Insert and Append count as edit modes; IsInsertMode checks only those two.
			return dataMode == DataMode.Edit || dataMode == DataMode.Insert || dataMode == DataMode.Append;
		}
		public static bool IsInsertMode(DataMode dataMode) {
			return dataMode == DataMode.Insert || dataMode == DataMode.Append;
		}
		public static Type GetType(object obj) {
			// A null value gives a null type, which GetValueScriptRepresentation turns into the
			// script literal null.
			if(obj == null) return null;
			return obj.GetType();
		}
		public static bool IsDateType(Type type) {
			return type == typeof(DateTime);
		}
		public static bool IsNumericType(Type type) {
			return type == typeof(int) || type == typeof(short) || type == typeof(long) || type == typeof(float) ||
				type == typeof(double) || type == typeof(decimal) || type == typeof(byte);
		}
		public static bool IsFloatType(Type type) {
			// "Currency" is matched by type name only, so any type with that simple name counts as
			// a float type.
			return type.Name == "Currency" || type == typeof(decimal) || type == typeof(double) || type == typeof(float);
		}
		/// <summary>
		/// The object must be non-null; the FormatDecimal and FormatDateTime overloads pass obj as
		/// IFormattable, so a value that does not implement it reaches here as null and throws.
		/// </summary>
		public static string Format(IFormattable obj, string formatString, CultureInfo culture) {
			return obj.ToString(formatString, culture);
		}
		public static string FormatDecimal(object obj, CultureInfo culture) {
			return FormatDecimal(obj, "", culture);
		}
		public static string FormatDecimal(object obj, string formatString, CultureInfo culture) {
			// An empty format falls back to "g", e.g. the double 2.5 under de-DE becomes "2,5".
			formatString = formatString == "" ? "g" : formatString;
			return Format(obj as IFormattable, formatString, culture);
		}
		public static string FormatDateTime(object obj, CultureInfo culture) {
			return FormatDateTime(obj, "", culture);
		}
		public static string FormatDateTime(object obj, string formatString, CultureInfo culture) {
			// An empty format falls back to "d", the culture's short date pattern.
			formatString = formatString == "" ? "d" : formatString;
			return Format(obj as IFormattable, formatString, culture);
		}
		public static int ParseInt(object strObj) {
			// Null and DBNull turn into "", which Int32.Parse rejects with a FormatException; the
			// decimal and date parsers behave the same way.
			return Int32.Parse(ToString(strObj));
		}
		public static decimal ParseDecimal(object strObj, CultureInfo culture) {
			return decimal.Parse(ToString(strObj), culture);
		}
		public static DateTime ParseDateTime(object strObj, CultureInfo culture) {
			return DateTime.Parse(ToString(strObj), culture);
		}
		public static DateTime ParseDateTime(object strObj, string formatString, CultureInfo culture) {
			// With "d", ParseExact expects text in exactly the culture's short date pattern.
			if(formatString == "") formatString = "d";
			return DateTime.ParseExact(ToString(strObj), formatString, culture);
		}
		public static string ToString(object strObj) {
			// Null and DBNull both map to "", which the parse and password helpers rely on.
			if(strObj == null || strObj is DBNull) return "";
			return strObj.ToString();
		}
		public static string ToPassword(object strObj) {
			string res = "";
			string str = ToString(strObj);
			// Writes one asterisk per character, e.g. "abc" gives "***"; null or DBNull gives "".
			for(int i = 0; i < str.Length; i++) {
			    res += "*";
			}
			return res;
		}
		static private string FormatDataValue(object dataValue, bool useEditFormat, CultureInfo culture) {
			// DateTime values get the "d" format and float types (including decimal) get "g" in
			// the given culture; any other value, such as an int 5, uses plain ToString and gives
			// "5".
			if(dataValue == null) return "";
			if(IsDateType(dataValue.GetType())) {
				return FormatDateTime(dataValue, culture);
			}
			if(IsFloatType(dataValue.GetType())) {
				return FormatDecimal(dataValue, culture);
			}
			return dataValue.ToString();
		}
		static public string FormatDataValue(object dataValue, string formatString, bool useEditFormat, CultureInfo culture) {
			string res = string.Empty;
			if(dataValue != null && dataValue != DBNull.Value) {
				// An empty format string selects the per-type default; the format string must not
				// be null.
				if(formatString.Length == 0) {
					res = FormatDataValue(dataValue, useEditFormat, culture);
				} else if(!useEditFormat) {
					res = String.Format(culture, formatString, dataValue);
				} else if(dataValue is IFormattable) {
					res = Format(dataValue as IFormattable, formatString, culture);
				} else {
					res = dataValue.ToString();
				}
				// Edit text for float types always uses ".", e.g. the double 1234.5 under de-DE
				// with no format goes "g" to "1234,5" and then to "1234.5".
				if(useEditFormat && IsFloatType(dataValue.GetType())) {
					res = ReplaceNumberDecimalSeparator(res, culture);
				}
			}
			return res;
		}
		static public bool Equals(object objA, object objB) {
			// Null and DBNull count as equal to each other; all other pairs use object.Equals.
			if((objA is DBNull && objB == null) || (objA == null && objB is DBNull)) return true;
			return object.Equals(objA, objB);
		}

		// Script Representation
		//
		private static string PrepareStrVal(string str, bool replaceBrockets) {
			// Backslashes are doubled first; otherwise the escape backslashes added for quotes and
			// control characters would be doubled too. For example, a"b\ becomes a"b\\ and then
			// a\"b\\.
			string res = ReplaceSpecSymbols(ReplaceQuotes(ReplaceBackSlashes(str)));
			if(replaceBrockets) return ReplaceBrockets(res);
			return res;
		}
		public static string GetValueHTMLRepresentation(string val, bool enableHtmlTags) {
			// With HTML tags disabled, the value is HTML-encoded so markup shows as text.
			if(!enableHtmlTags) val = ReplaceHTMLSpecSymbols(val);
			return val;
		}

		public static string GetUnitScriptRepresentation(Unit val) {
			// Unit.ToString with the invariant culture already uses ".", e.g. 1.5pt gives "1.5pt"
			// whatever the page culture.
			return ReplaceNumberDecimalSeparator(val.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
		public static string GetFontUnitScriptRepresentation(FontUnit val) {
			return ReplaceNumberDecimalSeparator(val.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
		public static string GetValueScriptRepresentation(object val) {
			return GetValueScriptRepresentation(val, false);
		}
		public static string GetValueScriptRepresentation(object val, bool enableHtmlTags) {
			return GetValueScriptRepresentation(val, GetType(val), enableHtmlTags);
		}
		/// <summary>
		/// The literal form comes from type.Name, so the String, DateTime and Boolean casts need
		/// the type to match val's runtime type, or the cast throws.
		/// </summary>
		public static string GetValueScriptRepresentation(object val, Type type, bool enableHtmlTags) {
			if(type != null) {
				// A null type, or a null or DBNull value, both give the script literal null.
				if(val is DBNull || val == null) return "null";
                // Enums are emitted by member name in double quotes, e.g. "Left", with CR/LF
                // escaped.
                if (type.IsEnum) return "\"" + ReplaceCRLF(val.ToString()) + "\"";
				switch(type.Name) {
					// Angle brackets are escaped only when HTML tags are not allowed.
					case "String" : return "\"" + PrepareStrVal((string)val, !enableHtmlTags) + "\"";
					case "DateTime" : {
						DateTime d = (DateTime)val;
						// JavaScript months are zero-based, so Month 3 is written as 2; the local
						// date parts are emitted unchanged.
						return "new Date(" + d.Year + ", " + (d.Month - 1) + ", " + d.Day + ", " + d.Hour + ", " + d.Minute + ", " + d.Second + ", " + d.Millisecond + ")";
					}
					case "Currency" : case "Decimal" : case "Double": case "Single": {
                        // "g" with the invariant culture, so 1234.5 is written as 1234.5 whatever
                        // the page culture.
                        return ReplaceNumberDecimalSeparator(FormatDecimal(val, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
					}
					case "Boolean" : {
						if((bool)val) return "true";
						return "false";
					}
					case "Guid" : {
						return "\"" + val.ToString() + "\"";
					}
					default : {
						// Other types, such as int, are written unquoted from ToString, so 42
						// becomes the number literal 42.
						return ReplaceCRLF(val.ToString());
					}
				}
			} else {
				return "null";
			}
		}
		/// <summary>
		/// Only the four floating or decimal type names are changed: "1.5" with a de-DE culture
		/// becomes "1,5" and can then be parsed in that culture. Other types and a null type return
		/// the text unchanged.
		/// </summary>
		public static string PrepareValueToConvert(string strVal, Type type, CultureInfo culture) {
			if (type != null) {
				switch(type.Name) {
					case "Currency":
					case "Decimal":
					case "Double":
					case "Single":
					{
						return ReplaceDot(strVal.ToString(), culture);
					}
				}
			}
			return strVal;
		}

        /// <summary>
        /// The three-state value maps True to true and False to false; any other value gives the
        /// script literal null.
        /// </summary>
        public static string GetBooleanExScriptValue(BooleanEx value) {
            if (value == BooleanEx.True)
                return "true";
            else if (value == BooleanEx.False)
                return "false";
            return "null";
        }
        public static string GetLookAndFeelScriptCode(LookAndFeel lookAndFeel) {
            // Null gives the code -1; otherwise the style object supplies its own code.
            if(lookAndFeel == null)
                return "-1";
            return lookAndFeel.GetScriptCode();
        }
        public static string GetCreateLookAndFeelScript(LookAndFeel lookAndFeel) {
            if(lookAndFeel == null)
                return "null";
            return lookAndFeel.GetCreateScript();
        }
        public static void ClearStyleBorders(Style style) {
            // Resets the base border color, style and width; LookAndFeelStyle also has each side's
            // border reset.
            style.BorderColor = Color.Empty;
            style.BorderStyle = BorderStyle.NotSet;
            style.BorderWidth = Unit.Empty;
            if(style is LookAndFeelStyle) {
                LookAndFeelStyle lookAndFeelStyle = style as LookAndFeelStyle;
                lookAndFeelStyle.BorderLeft.Reset();
                lookAndFeelStyle.BorderTop.Reset();
                lookAndFeelStyle.BorderRight.Reset();
                lookAndFeelStyle.BorderBottom.Reset();
            }
        }

        public static string GetCreateStyleScript(Style style, string styleVar) {
            string scriptBody = GetStylePropertiesScript(style);
            // When no property is set the result is "", so callers emit nothing for an unset
            // style.
            if(scriptBody == "")
                return "";
            // Binds a local named style to the styleVar expression, because every line from
            // GetStylePropertiesScript assigns through style.
            return "var style = " + styleVar + ";\n" + 
                scriptBody;
        }
        public static string GetCreateLookAndFeelStyleScript(Style style, string name) {
            string scriptBody = GetStylePropertiesScript(style);
            if(scriptBody == "")
                return "";
            // Same body as GetCreateStyleScript, but style is a new client style object created
            // under the given name.
            return "var style = new ASPxLookAndFeelStyle(\"" + name + "\");\n" + 
                scriptBody;
        }

        private static string GetStylePropertiesScript(Style style) {
            StringBuilder builder = new StringBuilder();
            if(style.CssClass != "")
                builder.Append("style.cssClass=\"" + style.CssClass + "\";\n");
            LookAndFeelStyle lookAndFeelStyle;
            if(style is LookAndFeelStyle) {
                lookAndFeelStyle = style as LookAndFeelStyle;
                // Only endEllipsis false and fixedWidth or fixedHeight true produce a line; the
                // opposite states write nothing.
                if(!lookAndFeelStyle.EndEllipsis)
                    builder.Append("style.endEllipsis = false;\n");
                if(lookAndFeelStyle.FixedWidth)
                    builder.Append("style.fixedWidth = true;\n");
                if(lookAndFeelStyle.FixedHeight)
                    builder.Append("style.fixedHeight = true;\n");
            }
            LookAndFeelButtonStyle lookAndFeelButtonStyle;
            if(style is LookAndFeelButtonStyle) {
                lookAndFeelButtonStyle = style as LookAndFeelButtonStyle;
                // A BooleanEx of Unknown is skipped, so only explicit true or false is written.
                if(lookAndFeelButtonStyle.UseHotTrackStyle != BooleanEx.Unknown)
                    builder.Append("style.useHotTrackStyle = " + GetBooleanExScriptValue(lookAndFeelButtonStyle.UseHotTrackStyle) + ";\n");
                if(lookAndFeelButtonStyle.UsePressedStyle != BooleanEx.Unknown)
                    builder.Append("style.usePressedStyle = " + GetBooleanExScriptValue(lookAndFeelButtonStyle.UsePressedStyle) + ";\n");
            }
            // Style attributes are collected first and then written as
            // style.attributes["name"]="value" lines.
            HashAttributeCollection properties = new HashAttributeCollection();
            GetStyleAttributes(style, properties);
            foreach(string name in properties)
                builder.Append("style.attributes[\"" + name + "\"]=\"" + properties[name] + "\";\n");
            return builder.ToString();
        }
        public static void GetStyleAttributes(Style style, HashAttributeCollection attr) {
			if (!style.ForeColor.IsEmpty)  {
				// ColorTranslator.ToHtml gives "#RRGGBB" for plain ARGB colors, e.g. red 255,
				// green 0, blue 0 gives "#FF0000", and a name for known colors.
				attr.Add("color", ColorTranslator.ToHtml(style.ForeColor));
			}
			if (!style.BackColor.IsEmpty) {
				attr.Add("backgroundColor", ColorTranslator.ToHtml(style.BackColor));
			}
			if (!style.BorderColor.IsEmpty) {
				attr.Add("borderColor", ColorTranslator.ToHtml(style.BorderColor));
			}
			if (style.BorderStyle != BorderStyle.NotSet) {
				attr.Add("borderStyle", style.BorderStyle.ToString());
			}
			if (!style.BorderWidth.IsEmpty) {
				attr.Add("borderWidth", GetUnitScriptRepresentation(style.BorderWidth));
			}
			if (!style.Height.IsEmpty) {
				attr.Add("height", GetUnitScriptRepresentation(style.Height));
			}
			if (!style.Width.IsEmpty) {
				attr.Add("width", GetUnitScriptRepresentation(style.Width));
			}
			if (style.Font.Name != "") {
				attr.Add("fontFamily", style.Font.Name);
			}
			if (style.Font.Bold) {
				attr.Add("fontWeight", "bold");
			}
			if (style.Font.Italic) {
				attr.Add("fontStyle", "italic");
			}
			if (!style.Font.Size.IsEmpty) {
				attr.Add("fontSize", GetFontUnitScriptRepresentation(style.Font.Size));
			}
			// Decorations are joined with a trailing space each, e.g. Overline and Underline give
			// "overline underline ".
			string attrStr = "";
			if (style.Font.Overline) {
				attrStr += "overline ";
			}
			if (style.Font.Strikeout) {
				attrStr += "line-through ";
			}
			if (style.Font.Underline) {
				attrStr += "underline ";
			}
			if (attrStr != "") {
				attr.Add("textDecoration", attrStr);
			}
			// Subclass-specific attributes are added after the base ones.
			if(style is TableItemStyle) {
				GetTableItemStyleAttributes(style as TableItemStyle, attr);
			}
			if(style is LookAndFeelStyle) {
				GetLookAndFeelStyleAttributes(style as LookAndFeelStyle, attr);
			}
		}
		public static void GetTableItemStyleAttributes(TableItemStyle style, HashAttributeCollection attr) {
			if (style.HorizontalAlign != HorizontalAlign.NotSet) {
				// Enum names are used as they are, e.g. HorizontalAlign.Center gives "Center".
				attr.Add("textAlign", style.HorizontalAlign.ToString());
			}
			if (style.VerticalAlign != VerticalAlign.NotSet) {
				attr.Add("verticalAlign", style.VerticalAlign.ToString());
			}
			// Only Wrap false writes an entry, and it writes whiteSpace nowrap.
			if (!style.Wrap) {
				attr.Add("whiteSpace", "nowrap");
			}
		}
        public static void GetLookAndFeelStyleAttributes(LookAndFeelStyle style, HashAttributeCollection attr) {
            // Each side border and the filter set add their own entries to the same collection.
            style.BorderLeft.AddAttributesToScript(attr);
            style.BorderTop.AddAttributesToScript(attr);
            style.BorderRight.AddAttributesToScript(attr);
            style.BorderBottom.AddAttributesToScript(attr);
            style.Filters.AddAttributesToScript(attr);
        }

		public static void RenderCssStyle(HtmlTextWriter writer, string styleName, HashAttributeCollection attributes) {
			// Produces a single CSS rule, e.g. ".cls{color:#FF0000;}".
			writer.Write("." + styleName + "{" + GetStyleHtml(attributes) + "}");
		}
		public static string GetPageInfoScript(Page page) {
			HtmlForm theForm = null;
			// Only direct children of the page are checked, and the first HtmlForm found is used.
			for(int i = 0; i < page.Controls.Count; i++) {
				if(page.Controls[i] is HtmlForm) {
					theForm = page.Controls[i] as HtmlForm;
					break;
				}
			}
			string res = "function _getServerForm() {\n";
			// The emitted function looks up the form by UniqueID and falls back to
			// document.forms[0] when that lookup fails or no server form was found.
			if (theForm != null) {
				res += "\t\tvar theForm = document.forms[\"" + theForm.UniqueID + "\"];\n";
				res += "\t\tif(theForm == null)\n";
				res += "\t\t\ttheForm = document.forms[0];\n";
				res += "\t\treturn theForm;\n";
			} else {
				res += "\t\treturn document.forms[0];\n";
			}
			res += "}\n";
			res += "function _getDefaultImagePath() {\n";
			res += "\t\treturn \"" + DefaultImageFilesPath + "\";\n";
			res += "}\n";
			return MakeJavascript(res);
		}
		public static string GetNumericFormatInfoScript(CultureInfo culture) {
			string res = "function NumericFormatInfo() {\n" +
				"\tthis.CurrencySymbol = '" + culture.NumberFormat.CurrencySymbol + "';\n" +
				"\tthis.CurrencyPositivePattern = " + culture.NumberFormat.CurrencyPositivePattern + ";\n" +
				"\tthis.CurrencyNegativePattern = " + culture.NumberFormat.CurrencyNegativePattern + ";\n" +
				"\tthis.CurrencyDecimalDigits = " + culture.NumberFormat.CurrencyDecimalDigits + ";\n" +
				"\tthis.CurrencyGroupSeparator = '" + culture.NumberFormat.CurrencyGroupSeparator + "';\n" +
				"\tthis.CurrencyDecimalSeparator = '" + culture.NumberFormat.CurrencyDecimalSeparator + "';\n" +
				"\tthis.NumberDecimalSeparator = '" + culture.NumberFormat.NumberDecimalSeparator + "';\n" +
				"\tthis.NumberDecimalDigits = '" + culture.NumberFormat.NumberDecimalDigits + "';\n";
			// The group sizes are copied into an object[] because MakeJSArray takes one; the ints
			// are emitted through the default branch, e.g. [3].
			object[] vals = new object[culture.NumberFormat.CurrencyGroupSizes.Length];
			culture.NumberFormat.CurrencyGroupSizes.CopyTo(vals, 0);
			res += "\t" + MakeJSArray("this.CurrencyGroupSizes", vals);
			res += "}\n";
			return MakeJavascript(res);
		}
		/// <summary>
		/// The name arrays go through MakeJSArray, so their strings are escaped; the patterns and
		/// separators are written into double quotes as they are.
		/// </summary>
		public static string GetDateFormatInfoScript(CultureInfo culture) {
			string res = "function DateTimeFormatInfo() {\n\t" +
				MakeJSArray("this.AbbreviatedDayNames", culture.DateTimeFormat.AbbreviatedDayNames) +
				"\t" + MakeJSArray("this.DayNames", culture.DateTimeFormat.DayNames) +
				"\t" + MakeJSArray("this.AbbreviatedMonthNames", culture.DateTimeFormat.AbbreviatedMonthNames) +
				"\t" + MakeJSArray("this.MonthNames", culture.DateTimeFormat.MonthNames) +
				"\tthis.ShortDatePattern = \"" + culture.DateTimeFormat.ShortDatePattern + "\";\n" +
				"\tthis.LongDatePattern = \"" + culture.DateTimeFormat.LongDatePattern + "\";\n" +
				"\tthis.ShortTimePattern = \"" + culture.DateTimeFormat.ShortTimePattern + "\";\n" +
				"\tthis.TimeSeparator = \"" + culture.DateTimeFormat.TimeSeparator + "\";\n" +
				"\tthis.LongTimePattern = \"" + culture.DateTimeFormat.LongTimePattern + "\";\n" +
				"\tthis.FullDateTimePattern = \"" + culture.DateTimeFormat.FullDateTimePattern + "\";\n" +
				"\tthis.DateSeparator = \"" + culture.DateTimeFormat.DateSeparator + "\";\n" +
				"\tthis.AMDesignator = \"" + culture.DateTimeFormat.AMDesignator + "\";\n" +
				"\tthis.PMDesignator = \"" + culture.DateTimeFormat.PMDesignator + "\";\n" +
				"\tthis.TimeZoneOffset = \"" + GetTimeZoneOffset() + "\";\n" +
				"\tthis.MonthDayPattern = \"" + culture.DateTimeFormat.MonthDayPattern + "\";\n" +
                "\tthis.RFC1123Pattern = \"" + culture.DateTimeFormat.RFC1123Pattern + "\";\n" +
				"}\n";
			return MakeJavascript(res);
		}
		private static string GetTimeZoneOffset() {
			DateTime today = DateTime.Now;
			// Uses the server's offset at the moment of the call, including any daylight saving in
			// effect, written as TimeSpan text such as "01:00:00".
			return TimeZone.CurrentTimeZone.GetUtcOffset(today).ToString();
		}
		public static string MakeJSArray(string arrayName, object[] values) {
			// Wraps the array as an assignment statement: name=[...];
			return arrayName + "=" + MakeJSArray(values) + ";\n";
		}
		/// <summary>
		/// A null array gives null and an empty one gives []. Elements use
		/// GetValueScriptRepresentation with HTML tags off, so {"a", 1, true} gives ["a",1,true].
		/// </summary>
		public static string MakeJSArray(object[] values) {
			string res = "";
			if(values != null) {
				res = "[";
				string separator = "";
				foreach(object value in values) {
					res += separator + GetValueScriptRepresentation(value);
					separator = ",";
				}
				res += "]";
			} else {
				res = "null";
			}
			return res;
		}
		public static string MakeJavascript(string script) {
			string res = "";
			// An empty script produces "" rather than an empty script block.
			if (script != "") {
				res = "<script language=\"JavaScript1.2\" type=\"text/javascript\">\n";
				res += script;
				res += "</script>\n";
			}
			return res;
		}
		public static IEnumerable GetResolvedDataSource(object dataSource, string dataMember)
		{
			// A null source resolves to null; a source that is neither an IListSource nor an
			// IEnumerable also gives null.
			if (dataSource == null) {
				return null;
			}
			if (dataSource is IListSource) {
				IListSource listSource = (IListSource)dataSource;
				IList list = listSource.GetList();
				// A list source that is not a list of lists, such as a DataTable, is bound
				// directly.
				if (!listSource.ContainsListCollection) {
					return list;
				}
				// A list of lists, such as a DataSet, has to expose ITypedList, with one property
				// per member list; otherwise the second exception below is thrown.
				if (list != null && list is ITypedList) {
					ITypedList typedList = (ITypedList)list;
					PropertyDescriptorCollection listBase = typedList.GetItemProperties(new PropertyDescriptor[0]);
					if ((listBase != null) && (listBase.Count > 0)) {
						PropertyDescriptor propDesc = null;
						// A named member is found ignoring case; without a name the first property
						// is used.
						if ((dataMember != null) && (dataMember.Length > 0)) {
							propDesc = listBase.Find(dataMember, true);
						}
						else {
							propDesc = listBase[0];
						}
						if(propDesc != null) {
							// The member list is read from the first row of the container list,
							// and it must be IEnumerable.
							object value = propDesc.GetValue(list[0]);
							if ((value != null) && (value is IEnumerable)) {
								return (IEnumerable)value;
							}
						}
					}
					// Reached when the member name matches nothing or the member value is not
					// enumerable.
					throw new HttpException(string.Format("The IListSource does not contain a data source named '{0}'.", dataMember));
				}
				throw new HttpException("The IListSource does not contain any data sources.");
			}
			if (dataSource is IEnumerable) {
				return (IEnumerable)dataSource;
			}
			return null;
		}
		public static bool IsBindableType(Type type)
		{
			// Accepts primitives and enums plus string, DateTime, decimal and Guid.
			return (type.IsPrimitive || type.IsEnum ||
				type == typeof(string) || type == typeof(DateTime) ||
				type == typeof(decimal) || type == typeof(Guid));
		}

		// Unit
		//
		static private string UnitTypeToHtmlString(UnitType unitType) {
			// Maps the unit type to its CSS suffix; any type not listed gives "".
			switch(unitType) {
				case(UnitType.Pixel):		return "px";
				case(UnitType.Point):		return "pt";
				case(UnitType.Pica):		return "pc";
				case(UnitType.Inch):		return "in";
				case(UnitType.Mm):			return "mm";
				case(UnitType.Cm):			return "cm";
				case(UnitType.Percentage):	return "%";
				case(UnitType.Em):			return "em";
				case(UnitType.Ex):			return "ex";
			}
			return "";
		}
		static public string GetUnitScript(Unit unit) {
			// Unit.Empty reports Pixel as its type, so empty units get an empty suffix instead:
			// Unit.Pixel(10) gives new ASPxClientUnit(10, "px") and Unit.Empty gives new
			// ASPxClientUnit(0, "").
			return "new " + UnitClientScriptObjectClass + "(" + ToString(unit.Value, CultureInfo.InvariantCulture) + ", \"" +
				(unit.IsEmpty ? "" : UnitTypeToHtmlString(unit.Type)) + "\")";
		}
		static public Unit CheckUnitPercentage(Unit unit) {
			// Any percentage becomes 100%, e.g. 50% becomes 100%; other unit types are returned
			// unchanged.
			if(unit.Type == UnitType.Percentage) return Unit.Percentage(100);
			return unit;
		}
		static public Unit UnitAdd(Unit unit1, Unit unit2) {
			// Only units of the same type are combined: 10px + 5px gives 15px, while 10px + 50%
			// returns 10px unchanged.
			if(unit1.Type == unit2.Type) {
				return new Unit(unit1.Value + unit2.Value, unit1.Type);
			}
			return unit1;
		}
		static public Unit UnitInc(Unit unit, double increment) {
			// Keeps the unit's type; since Unit.Empty reports Pixel, UnitInc(Unit.Empty, 2) gives
			// 2px.
			return new Unit(unit.Value + increment, unit.Type);
		}
		static public Unit UnitSub(Unit unit1, Unit unit2) {
			// Same-type rule as UnitAdd: 20px − 5px gives 15px, and a mismatched type returns
			// unit1.
			if(unit1.Type == unit2.Type) {
				return new Unit(unit1.Value - unit2.Value, unit1.Type);
			}
			return unit1;
		}
		static public Unit UnitMul(Unit unit, double multiplier) {
			return new Unit(unit.Value * multiplier, unit.Type);
		}
		static public bool UnitIsPixel(Unit unit) {
			// The IsEmpty check is needed because an empty unit also reports Pixel as its type.
			return !unit.IsEmpty && unit.Type == UnitType.Pixel;
		}
		// ViewState
		static public object GetObjectProperty(StateBag viewState, string key, object defaultValue) {
			// A missing key reads as null from the StateBag, so the default is returned.
			object obj = viewState[key];
			if(obj != null) return obj;
			return defaultValue;
		}
		static public void SetObjectProperty(StateBag viewState, string key, object defaultValue, object value) {
			// Storing null makes later reads fall back to the default value.
			if(value != defaultValue)
				viewState[key] = value;
			else
				viewState[key] = null;
		}
		static public object GetEnumProperty(StateBag viewState, string key, object defaultValue) {
			return GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetEnumProperty(StateBag viewState, string key, object defaultValue, object value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		/// <summary>
		/// The typed getters unbox the stored object, so its type must match exactly; for example,
		/// an int stored under a key read through GetDecimalProperty throws InvalidCastException.
		/// </summary>
		static public bool GetBooleanProperty(StateBag viewState, string key, bool defaultValue) {
			return (bool)GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetBooleanProperty(StateBag viewState, string key, bool defaultValue, bool value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		static public string GetStringProperty(StateBag viewState, string key, string defaultValue) {
			return (string)GetObjectProperty(viewState, key, defaultValue);
		}
        static public void SetStringProperty(StateBag viewState, string key, string defaultValue, string value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
        static public int GetIntProperty(StateBag viewState, string key, int defaultValue) {
			return (int)GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetIntProperty(StateBag viewState, string key, int defaultValue, int value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		static public decimal GetDecimalProperty(StateBag viewState, string key, decimal defaultValue) {
			return (decimal)GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetDecimalProperty(StateBag viewState, string key, decimal defaultValue, decimal value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		static public Unit GetUnitProperty(StateBag viewState, string key, Unit defaultValue) {
			return (Unit)GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetUnitProperty(StateBag viewState, string key, Unit defaultValue, Unit value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		static public Color GetColorProperty(StateBag viewState, string key, Color defaultValue) {
			return (Color)GetObjectProperty(viewState, key, defaultValue);
		}
		static public void SetColorProperty(StateBag viewState, string key, Color defaultValue, Color value) {
			SetObjectProperty(viewState, key, defaultValue, value);
		}

		static public Control FindControl(Control control, string controlID) {
			Control nc = control;
			Control foundControl = null;
			// A page searches its own naming scope directly.
			if (control == control.Page) {
				return control.FindControl(controlID);
			}
			// FindControl is not virtual and only looks for controls within the current
			// naming container, so the search steps up through the naming containers
			while ((foundControl == null) && (nc != control.Page)) {
				// The search starts at the control's own naming container and stops after the Page
				// has been searched. A control not yet in a page's tree reaches a null container
				// first and throws.
				nc = nc.NamingContainer;
				if (nc == null) {
					throw new HttpException(
						String.Format("The {0} control '{1}' does not have a naming container.  Ensure that the control is added to the page before calling DataBind.",
						control.GetType().Name, control.ID));
				}
				try {
					foundControl = nc.FindControl(controlID);
				} catch {
					foundControl = nc.FindControl(controlID);
				}
			}
			return foundControl;
		}
		static public void ThrowInvalidDataSource(string requiredTypes) {
			// Always throws, with the required type names placed in the message twice.
			throw new ArgumentException(String.Format("An invalid data source is being used for {0}. A valid data source must implement {0}.", requiredTypes));
		}
		static public object FindComponent(Control control, string componentName) {
			// The first non-null field value wins; a field that holds null counts as not found,
			// and the search moves up one naming container.
			while(control != null) {
				object comp = FindComponentInControl(control, componentName);
				if(comp != null) return comp;
				control = control.NamingContainer;
			}
			return null;
		}
		public const decimal NullDecimalValue = decimal.MinValue;
		/// <summary>
		/// Returns "" when the style sets nothing, as GetCreateStyleScript does.
		/// </summary>
		public static string GetInitializeStyleScript(LookAndFeelStyle style, string styleVar) {
			return GetCreateStyleScript(style, styleVar);
		}
		public static bool IsVisible(Control control)
		{
			// The control and every ancestor must be Visible; a null control counts as visible.
			while (control != null)
			{
				if (!control.Visible)
					return false;
				control = control.Parent;
			}
			return true;
		}
		public static string ReplaceQuote(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace("\"", "\\\"");
			return res;
		}
		public static string ReplaceQuoteHTML(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace("\"", "&quot;");
			return res;
		}
		public static string ToString(object strObj, CultureInfo cultureInfo)
		{
			if (IsNullValue(strObj))
				return "";
			// An empty format means the general format in the given culture, e.g. 1.5 under de-DE
			// gives "1,5".
			if (strObj is IFormattable)
				return (strObj as IFormattable).ToString("", cultureInfo);
			return strObj.ToString();
		}
		public static bool IsNullValue(object value)
		{
			return (value == null) || (value == System.DBNull.Value);
		}
		public static int Compare(object objA, object objB, bool ignoreCase, CultureInfo cultureInfo)
		{
			// DBNull sorts before every other value and two DBNulls are equal; a C# null is left
			// to Comparer.Default, which orders null first.
			if (objA is System.DBNull)
			{
				if (objB is System.DBNull)
					return 0;
				else
					return -1;
			}
			else
				if (objB is System.DBNull)
					return 1;
			// Two strings are compared by culture with the given case rule; other pairs need
			// IComparable, or Comparer.Default throws ArgumentException.
			if ((objA is String) && (objB is String))
				return String.Compare((string)objA, (string)objB, ignoreCase, cultureInfo);
			return Comparer.Default.Compare(objA, objB);
		}	
		public static Control GetPersistedMethodTarget(Control control)
		{
			// Includes the control itself, then climbs naming containers to the nearest
			// UserControl or Page; returns null if neither is found.
			Control namingContainer = control;
			while (namingContainer != null)
			{
				if (namingContainer is System.Web.UI.UserControl 
						|| namingContainer is System.Web.UI.Page)
					break;
				namingContainer = namingContainer.NamingContainer;
			}
			return namingContainer;
		}

		public static ITemplate LoadTemplateState(Control control, object state)
		{
			object target = GetPersistedMethodTarget(control);
			// The state is the method name stored by SaveTemplateState; the delegate is rebound to
			// that instance method on the nearest UserControl or Page, and CreateDelegate throws
			// if no such method exists there.
			BuildTemplateMethod method = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), target, (string)state);
			return new CompiledTemplateBuilder(method);
		}
		public static object SaveTemplateState(ITemplate template)
		{
			// Only compiled templates can be stored; every other template saves as null.
			if (template != null && template is CompiledTemplateBuilder)
			{
				CompiledTemplateBuilder builder = template as CompiledTemplateBuilder;
				BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
				// The builder's delegate field is read through reflection, trying two field names,
				// and the name of its method is what gets stored.
				MethodInfo dlg = ((builder.GetType().GetField("_buildTemplateMethod", flags) ?? builder.GetType().GetField("templateMethod", flags)) // Mono's name
					.GetValue(builder) as BuildTemplateMethod).Method;
				return dlg.GetType().GetProperty("Name", BindingFlags.Instance | BindingFlags.Public).GetValue(dlg, null);
			}
			return null;
		}
		static private object FindComponentInControl(Control control, string componentName) {
			// Only non-public instance fields are searched, so public fields and private fields
			// declared on a base class are not found.
			FieldInfo finfo = control.GetType().GetField(componentName,  BindingFlags.NonPublic | BindingFlags.Instance);
			if(finfo == null) return null;
			return finfo.GetValue(control);
		}
		/// <summary>
		/// For Safari, each listed system color becomes a fixed RGB Color, which
		/// ColorTranslator.ToHtml renders as #RRGGBB instead of a system color name.
		/// </summary>
		public static Color EncodeColor(Browser browser, KnownColor color)
		{
			// in Safari you should specify 3-color value for the same colors
			if (browser.BrowserType == BrowserType.Safari)
				switch (color)
				{
					case KnownColor.ActiveBorder: return Color.FromArgb(212, 208, 200);
					case KnownColor.ActiveCaption: return Color.FromArgb(10, 36, 106);
					case KnownColor.ActiveCaptionText: return Color.FromArgb(255, 255, 255);
					case KnownColor.AppWorkspace: return Color.FromArgb(128, 128, 128);
					case KnownColor.Control: return Color.FromArgb(212, 208, 200);
					case KnownColor.ControlDark: return Color.FromArgb(128, 128, 128);
					case KnownColor.ControlDarkDark: return Color.FromArgb(64, 64, 64);
					case KnownColor.ControlLight: return Color.FromArgb(212, 208, 200);
					case KnownColor.ControlLightLight: return Color.FromArgb(255, 255, 255);
					case KnownColor.ControlText: return Color.FromArgb(0, 0, 0);
					case KnownColor.Desktop: return Color.FromArgb(58, 110, 165);
					case KnownColor.GrayText: return Color.FromArgb(128, 128, 128);
					case KnownColor.Highlight: return Color.FromArgb(10, 36, 106);
					case KnownColor.HighlightText: return Color.FromArgb(255, 255, 255);
					case KnownColor.HotTrack: return Color.FromArgb(0, 0, 128);
					case KnownColor.InactiveBorder: return Color.FromArgb(212, 208, 200);
					case KnownColor.InactiveCaption: return Color.FromArgb(128, 128, 128);
					case KnownColor.InactiveCaptionText: return Color.FromArgb(212, 208, 200);
					case KnownColor.Info: return Color.FromArgb(255, 255, 225);
					case KnownColor.InfoText: return Color.FromArgb(0, 0, 0);
					case KnownColor.Menu: return Color.FromArgb(212, 208, 200);
					case KnownColor.MenuText: return Color.FromArgb(0, 0, 0);
					case KnownColor.ScrollBar: return Color.FromArgb(212, 208, 200);
					case KnownColor.Window: return Color.FromArgb(255, 255, 255);
					case KnownColor.WindowFrame: return Color.FromArgb(0, 0, 0);
					case KnownColor.WindowText: return Color.FromArgb(0, 0, 0);
				}
			// Colors not listed, and every browser other than Safari, keep the known color.
			return Color.FromKnownColor(color);
		}
		public static string GetTrialScript()
		{
			// Creates a div, inserts it before the body's first child, fills it with a fixed
			// notice and pins it at the top left with a high z-index; document.body must already
			// exist when the script runs.
			string res = "var trialNode = document.createElement('DIV');\n";
			res += "document.body.insertBefore(trialNode, document.body.childNodes[0]);\n";
			res += "trialNode.innerHTML = 'This application was created using the TRIAL version of the ASPxGrid and Editors Library.<br>';\n";
			res += "trialNode.innerHTML += 'Visit <a href=\"http://www.vendor.example\">www.vendor.example</a> to obtain a licensed copy.';\n";
			res += "trialNode.style.margin = 5;\n";
			res += "trialNode.style.position = 'absolute';\n";
			res += "trialNode.style.left = 0;\n";
			res += "trialNode.style.top = 0;\n";
			res += "trialNode.style.zIndex = 100000;\n";
			res += "trialNode.style.font = 'messagebox';\n";
			res += "trialNode.style.color = 'red';\n";
			return MakeJavascript(res);
		}
	}
}
