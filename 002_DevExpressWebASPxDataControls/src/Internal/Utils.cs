/*
 * Static helpers that the data controls share for turning server values into HTML and
 * client-script text and back, and for common Web Forms chores. The string-escaping methods feed
 * GetValueScriptRepresentation. That method in turn drives MakeJSArray and the culture-info
 * scripts, which MakeJavascript wraps in a script block. The style helpers gather a
 * LookAndFeelStyle's set properties into a HashAttributeCollection, which is then written out as
 * script calls or as CSS text. The typed view-state accessors all go through GetObjectProperty and
 * SetObjectProperty, where a null entry means "use the default". The class keeps no mutable state:
 * it has only constants and one read-only field.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Microsoft.Win32;

namespace DevExpress.Web.ASPxDataControls.Internal
{
	public class Utils
	{
		public const string TagPrefix = "dxwdc";
		public const string BasePath = "ASPxGrid";
		public const string DefaultAutoFormatImageFilesPath = "/ASPxGrid/Images/";
		public const string BitmapPath = "Bitmaps.";
		public const string DefaultImageFilesPath = "/ASPxGrid_v6_2/Images/";
		public const string DefaultScriptFilesPath = "/ASPxGrid_v6_2/Scripts/";
		/// <summary>
		/// Subkey under HKEY_LOCAL_MACHINE that GetRootPath opens read-only; DefaultRootName is the
		/// value name read from it.
		/// </summary>
		public const string DefaultRootPath = @"SOFTWARE\Component Vendor .NET\v6.2";
		public const string DefaultRootName = "RootDirectory";
		public const string DefaultLocalImageFilesPath = @"ASPnetClient\ASPxGrid\Images\";
		public const string DefaultLocalScriptFilesPath = @"ASPnetClient\ASPxGrid\Scripts\";
		/// <summary>
		/// Server variable name that IsLocalProject reads from the request.
		/// </summary>
		public const string ServerIdentificator = "SERVER_SOFTWARE";
		public const string DefaultDropDownImageUrl = "edtDropDown.gif";
		public const string DefaultScrollBarBackImageUrl = "edtScrollBack.gif";
		public const string DefaultScrollUpImageUrl = "edtScrollUp.gif"; 
		public const string DefaultScrollDownImageUrl = "edtScrollDown.gif";
		public const string DefaultScrollLeftImageUrl = "edtScrollLeft.gif"; 
		public const string DefaultScrollRightImageUrl = "edtScrollRight.gif";
		public const string Default1x1ImageUrl = "1x1.gif";

		public const string CallBackIDParamName = "__ASPxCallBackID";
		public const string CallBackActionParamName = "__ASPxCallBackAction";
		public const string CallBackProcessingParamName = "__ASPxCallBackProcessing";
		public const string CallBackResultListenerMark = "$Ls$";
		public const string CallBackResultListenerBlockMark = "$Lb$";
		public const string CallBackSuccessIdent = "$!$";

		/// <summary>
		/// Client-side class name that GetUnitScript instantiates in the script it emits.
		/// </summary>
		internal static readonly string UnitClientScriptObjectClass = "ASPxClientUnit";
	
		public Utils()
		{
		}

		/// <summary>
		/// Returns an empty string when the subkey does not exist. It returns null when the subkey
		/// exists but has no RootDirectory value, because casting a null object to string yields
		/// null. A value stored with a non-string registry type makes the cast throw
		/// InvalidCastException.
		/// </summary>
		public static string GetRootPath()
		{
			RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(DefaultRootPath, false);
			if (registryKey != null)
			{
				string res = (string)registryKey.GetValue(DefaultRootName);
				// The key is closed before returning so the registry handle is not held open.
				registryKey.Close();
				return res;
			}
			return "";
		}
		public static string GetLocalImageFilesPath()
		{
			return "file:///" + GetRootPath() + DefaultLocalImageFilesPath;
		}
		public static string GetLocalScriptFilesPath()
		{
			return "file:///" + GetRootPath() + DefaultLocalScriptFilesPath;
		}
		public static bool IsLocalProject(HttpRequest request)
		{
			// True only when the variable is present and empty. A missing variable gives null,
			// which does not equal "", so the result is false.
			return request.ServerVariables[ServerIdentificator] == "";
		}
		/// <summary>
		/// The walk starts at the control's parent, so a control is never reported as a child of
		/// itself. It ends with false once the root's null parent is reached.
		/// </summary>
		public static bool IsChildOf(Control control, Control parentControl)
		{
			Control parent = control.Parent;
			while (parent != null)
			{
				if (parent == parentControl)
					return true;
				parent = parent.Parent;
			}
			return false;
		}
		/// <summary>
		/// Uses "#" as the separator, so "Sort#2#Asc" yields ["Sort", "2", "Asc"].
		/// </summary>
		public static string[] ParseEventArgument(string eventArgument)
		{
			return ParseEventArgument(eventArgument, "#");
		}
		public static string[] ParseEventArgument(string eventArgument, string separator)
		{
			return SplitString(eventArgument, separator);
		}
		/// <summary>
		/// Only the plain space character counts as blank; tabs or non-breaking spaces return
		/// false. An empty string returns true, and a null string throws.
		/// </summary>
		public static bool CheckSpaces(string str)
		{
			for (int i = 0; i < str.Length; i++)
				if (str[i] != ' ')
					return false;
			return true;
		}
		public static string ReplaceSpaces(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace(" ", "&nbsp;");
			return res;
		}
		/// <summary>
		/// Turns raw non-breaking characters back into ordinary spaces first, then the "&amp;nbsp;"
		/// entity form. The character checked depends on the browser type. A null string throws.
		/// </summary>
		public static string ReplaceNbsp(string str, BrowserType browserType)
		{
			string res = str;
			if (browserType == BrowserType.Netscape4)
				res = res.Replace((char)255, ' ');
			else
				res = res.Replace((char)160, ' ');
			res = res.Replace("&nbsp;", " ");
			return res;
		}
		public static string ReplaceBrockets(string str)
		{
			string res = str;
			if (res != null)
			{
				// Writing the brackets as \x3c and \x3e keeps a script string literal free of
				// markup, so text such as a closing script tag cannot end the enclosing inline
				// script block.
				res = res.Replace("<", "\\x3c");
				res = res.Replace(">", "\\x3e");
			}
			return res;
		}
		/// <summary>
		/// Converts the culture's decimal separator to "." so the text can be read as script or
		/// invariant input. Under a comma culture, "1,5" becomes "1.5". Every occurrence is
		/// replaced, and null input throws.
		/// </summary>
		public static string ReplaceNumberDecimalSeparator(string str, CultureInfo culture)
		{
			string res = str;
			res = res.Replace(culture.NumberFormat.NumberDecimalSeparator, ".");
			return res;
		}
		/// <summary>
		/// The inverse of ReplaceNumberDecimalSeparator: under a comma culture, "1.5" becomes
		/// "1,5". Null passes through unchanged.
		/// </summary>
		public static string ReplaceDot(string str, CultureInfo culture)
		{
			string res = str;
			if (res != null)
				res = res.Replace(".", culture.NumberFormat.NumberDecimalSeparator);
			return res;
		}
		public static string ReplaceColon(string str)
		{
			string res = str;
			// Doubles every colon, and ReplaceDblColon undoes it: "a:b" becomes "a::b" and then
			// "a:b" again. Unlike this method, ReplaceDblColon throws on null.
			if (res != null)
				res = res.Replace(":", "::");
			return res;
		}
		public static string ReplaceDblColon(string str)
		{
			string res = str;
			res = res.Replace("::", ":");
			return res;
		}
		public static string RemoveColon(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace(":", "");
			return res;
		}
		/// <summary>
		/// Turns real carriage returns and line feeds into the two-character escapes \r and \n, so
		/// the value fits on one line inside a script literal. Null input throws.
		/// </summary>
		public static string ReplaceCRLF(string str)
		{
			string res = str;
			res = res.Replace("\r", "\\r");
			res = res.Replace("\n", "\\n");
			return res;
		}
		public static string ReplaceApostrophe(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace("'", "\\'");
			return res;
		}
		/// <summary>
		/// Must run before any escape that inserts backslashes; otherwise those new backslashes
		/// would be doubled too. PrepareStrVal keeps this order.
		/// </summary>
		public static string ReplaceBackSlashes(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace(@"\", @"\\");
			return res;
		}
		public static string ReplaceSpecSymbols(string str)
		{
			string res = str;
			if (res != null)
			{
				// Rewrites control characters with codes 0 through 30 as hex escapes, for example
				// a tab (9) becomes "\x09". The format "x2" pads to two lowercase digits.
				for (int i = 0; i < 31; i++)
					res = res.Replace(new string((char)i, 1), "\\x" + String.Format("{0:x2}", i));
			}
			return res;
		}
		public static string RemoveUnderline(string str)
		{
			string res = str;
			if (res != null)
				res = res.Replace("_", "");
			return res;
		}
		public static string ReplaceHTMLSpecSymbols(string str)
		{
			return HttpUtility.HtmlEncode(str);
		}
		/// <summary>
		/// Consumes the input from the front, taking everything before each separator as one
		/// element. The remainder becomes the last element, so "a#b#" yields ["a", "b", ""] and ""
		/// yields [""]. A null or empty separator yields the whole string as a single element. Null
		/// input returns null, not an empty array.
		/// </summary>
		public static string[] SplitString(string str, string separator)
		{
			if (str != null)
			{
				ArrayList al = new ArrayList();
				if (separator != null && separator != "")
					for (int i = str.IndexOf(separator); i >= 0; i = str.IndexOf(separator))
					{
						al.Add(str.Substring(0, i));
						// Removing the matched separator along with the part before it lets the
						// next IndexOf search from the start of what remains.
						str = str.Remove(0, i + separator.Length);
					}
				al.Add(str);
				string[] res = new string[al.Count];
				al.CopyTo(res);
				return res;
			}
			return null;
		}
		/// <summary>
		/// Writes each key as "key:value;", for example "color:#FF0000;", in the order the
		/// collection enumerates its keys.
		/// </summary>
		public static string GetStyleHtml(HashAttributeCollection attributes)
		{
			StringBuilder builder = new StringBuilder();
			foreach (string property in attributes)
				builder.Append(property + ":" + attributes[property] + ";");
			return builder.ToString();
		}

		/// <summary>
		/// An empty string for id, name or val leaves that attribute out; the type attribute is
		/// always set to hidden.
		/// </summary>
		public static Control CreateHiddenInput(string id, string name, string val)
		{
			WebControl hiddenInput = new WebControl(System.Web.UI.HtmlTextWriterTag.Input);
			hiddenInput.Attributes.Add("type", "hidden");
			if (id != "")
				hiddenInput.Attributes.Add("id", id);
			if (name != "")
				hiddenInput.Attributes.Add("name", name);
			if (val != "")
				hiddenInput.Attributes.Add("value", val);
			return hiddenInput;
		}
		public static void RenderHiddenInput(HtmlTextWriter writer, string id, string name, string val)
		{
			// The attributes are queued before RenderBeginTag because HtmlTextWriter applies
			// pending attributes to the next tag it opens.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
			if (id != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			if (name != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Name, name);
			if (val != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Value, val);
			writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			writer.WriteLine("");
		}

		/// <summary>
		/// Edit, Insert and Append all count as edit mode; IsInsertMode is the subset without plain
		/// Edit.
		/// </summary>
		public static bool IsEditMode(DataMode dataMode)
		{
			return (dataMode == DataMode.Edit) || (dataMode == DataMode.Insert) || (dataMode == DataMode.Append);
		}
		public static bool IsInsertMode(DataMode dataMode)
		{
			return (dataMode == DataMode.Insert) || (dataMode == DataMode.Append);
		}
		/// <summary>
		/// A null-safe GetType: a null object gives a null type, which GetValueScriptRepresentation
		/// turns into the script literal null.
		/// </summary>
		public static Type GetType(object obj)
		{
			if (obj == null)
				return null;
			return obj.GetType();
		}
		public static bool IsDateType(Type type)
		{
			return (type == typeof(System.DateTime));
		}
		public static bool IsNumericType(Type type)
		{
			return (type == typeof(System.Int32)) || (type == typeof(System.Int16)) ||
				(type == typeof(System.Int64)) || (type == typeof(System.Single)) ||
				(type == typeof(System.Double)) || (type == typeof(System.Decimal)) ||
				(type == typeof(System.Byte));
		}
		public static bool IsFloatType(Type type)
		{
			// Matches "Currency" by type name only, so any type with that name counts. Unlike
			// IsNumericType, no integer types are included.
			return (type.Name == "Currency") || (type == typeof(System.Decimal)) || 
				(type == typeof(System.Double)) || (type == typeof(System.Single));
		}
		public static string Format(IFormattable obj, string formatString, CultureInfo culture)
		{
			return obj.ToString(formatString, culture);
		}
		public static string FormatDecimal(object obj, CultureInfo culture)
		{
			return FormatDecimal(obj, "", culture);
		}
		/// <summary>
		/// An empty format falls back to "g". A value that is not IFormattable becomes null through
		/// the "as" cast, and Format then throws NullReferenceException.
		/// </summary>
		public static string FormatDecimal(object obj, string formatString, CultureInfo culture)
		{
			formatString = formatString == "" ? "g" : formatString;
			return Format(obj as IFormattable, formatString, culture);
		}

		public static string FormatDateTime(object obj, CultureInfo culture)
		{
			return FormatDateTime(obj, "", culture);
		}
		public static string FormatDateTime(object obj, string formatString, CultureInfo culture)
		{
			// An empty format falls back to "d", the culture's short date pattern.
			formatString = formatString == "" ? "d" : formatString;
			return Format(obj as IFormattable, formatString, culture);
		}

		/// <summary>
		/// Values that IsNullValue accepts become an empty string, which Int32.Parse rejects with
		/// FormatException. The same holds for the decimal and date parsers below.
		/// </summary>
		public static int ParseInt(object strObj)
		{
			return System.Int32.Parse(ToString(strObj));
		}
		public static decimal ParseDecimal(object strObj, CultureInfo culture)
		{
			return System.Decimal.Parse(ToString(strObj), culture);
		}
		public static DateTime ParseDateTime(object strObj, CultureInfo culture)
		{
			return System.DateTime.Parse(ToString(strObj), culture);
		}
		/// <summary>
		/// ParseExact demands the whole text match the pattern. With the "d" fallback, input must
		/// follow the culture's short date pattern exactly, or FormatException is thrown.
		/// </summary>
		public static DateTime ParseDateTime(object strObj, string formatString, CultureInfo culture)
		{
			if (formatString == "")
				formatString = "d";
			return System.DateTime.ParseExact(ToString(strObj), formatString, culture);
		}

		public static string ToString(object strObj)
		{
			if (IsNullValue(strObj))
				return "";
			return strObj.ToString();
		}
		/// <summary>
		/// Emits one asterisk per character of the value's text, so "abc" gives "***" and a
		/// null-like value gives "".
		/// </summary>
		public static string ToPassword(object strObj)
		{
			string res = "";
			string str = ToString(strObj);
			for (int i = 0; i < str.Length; i++)
				res += "*";
			return res;
		}
		/// <summary>
		/// Chooses the format by runtime type: DateTime gets the short date form, the floating
		/// types get "g", and everything else gets ToString.
		/// </summary>
		private static string FormatDataValue(object dataValue, bool useEditFormat, CultureInfo culture)
		{
			if (dataValue == null)
				return "";
			if (IsDateType(dataValue.GetType()))
				return FormatDateTime(dataValue, culture);
			if (IsFloatType(dataValue.GetType()))
				return FormatDecimal(dataValue, culture);
			return dataValue.ToString();
		}
		/// <summary>
		/// A null formatString throws on Length. Outside edit mode the format is a composite
		/// string: 3.5m with "{0:N2}" gives "3.50". In edit mode the same string is passed as a
		/// plain IFormattable format, so it must be a bare specifier such as "N2". Non-formattable
		/// values then fall back to ToString.
		/// </summary>
		public static string FormatDataValue(object dataValue, string formatString, bool useEditFormat, CultureInfo culture)
		{
			string res = String.Empty;
			if (!IsNullValue(dataValue))
			{
				if (formatString.Length == 0)
					res = FormatDataValue(dataValue, useEditFormat, culture);
				else
					if (!useEditFormat)
						res = String.Format(culture, formatString, dataValue);
					else
						if (dataValue is IFormattable)
							res = Format(dataValue as IFormattable, formatString, culture);
						else
							res = dataValue.ToString();
			}
			return res;
		}

		/// <summary>
		/// Two values that both count as null under IsNullValue compare equal even when they are
		/// different objects. All other pairs use object.Equals.
		/// </summary>
		public static bool Equals(object objA, object objB)
		{
			if (IsNullValue(objA) && IsNullValue(objB))
				return true;
			return object.Equals(objA, objB);
		}

		private static string PrepareStrVal(string str, bool replaceBrockets)
		{
			// The escaping order matters. Backslashes are doubled first, then apostrophes and
			// quotes get their backslashes, then control characters become \x escapes. So a\b'c
			// becomes a\\b\'c and no added backslash is doubled again.
			string res = ReplaceSpecSymbols(ReplaceQuote(ReplaceApostrophe(ReplaceBackSlashes(str))));
			if (replaceBrockets)
				return ReplaceBrockets(res);
			return res;
		}
		/// <summary>
		/// When HTML tags are not allowed, the value is HTML-encoded so markup shows as text;
		/// otherwise it is returned untouched.
		/// </summary>
		public static string GetValueHTMLRepresentation(string val, bool enableHtmlTags)
		{
			if (!enableHtmlTags)
				val = ReplaceHTMLSpecSymbols(val);
			return val;
		}
		/// <summary>
		/// Unit text is produced with the invariant culture, for example "1.5px", so a script
		/// reader always sees "." as the decimal point.
		/// </summary>
		public static string GetUnitScriptRepresentation(Unit val)
		{
			return ReplaceNumberDecimalSeparator(val.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
		public static string GetFontUnitScriptRepresentation(FontUnit val)
		{
			return ReplaceNumberDecimalSeparator(val.ToString(CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
		}
		public static string GetValueScriptRepresentation(object val)
		{
			return GetValueScriptRepresentation(val, false);
		}
		public static string GetValueScriptRepresentation(object val, bool enableHtmlTags)
		{
			return GetValueScriptRepresentation(val, GetType(val), enableHtmlTags);
		}
		/// <summary>
		/// A null type or a null-like value gives the literal null. Strings, enums and Guids are
		/// emitted in double quotes, while numbers and booleans stay bare. Any type not matched
		/// falls through to ToString with CR/LF escaped, so an Int32 of 42 becomes 42.
		/// </summary>
		public static string GetValueScriptRepresentation(object val, Type type, bool enableHtmlTags)
		{
			if (type != null)
			{
				if (IsNullValue(val))
					return "null";
				if (type.IsEnum)
					return '\"' + ReplaceCRLF(val.ToString()) + '\"';
				if (type.Name == "String")
					return '\"' + PrepareStrVal((string)val, !enableHtmlTags) + '\"';
				if (type.Name == "DateTime")
				{
					System.DateTime dt = (System.DateTime)val;
					// Script Date months are zero-based, hence Month - 1.
					string res = "new Date(" + dt.Year + ", " + (dt.Month - 1) + ", " + dt.Day;
					// Trailing zero time parts are dropped, but a later non-zero part forces the
					// earlier ones out. 2006-03-05 00:30:00 becomes "new Date(2006, 2, 5, 0, 30)".
					if ((dt.Hour > 0) || (dt.Minute > 0) || (dt.Second > 0) || (dt.Millisecond > 0))
						res += ", " + dt.Hour;
					if ((dt.Minute > 0) || (dt.Second > 0) || (dt.Millisecond > 0))
						res += ", " + dt.Minute;
					if ((dt.Second > 0) || (dt.Millisecond > 0))
						res += ", " + dt.Second;
					if (dt.Millisecond > 0)
						res += ", " + dt.Millisecond;
					res += ")";
					return res;
				}
				if ((type.Name == "Decimal") || (type.Name == "Double") || (type.Name == "Single") || (type.Name == "Currency"))
					return ReplaceNumberDecimalSeparator(FormatDecimal(val, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
				if (type.Name == "Boolean")
				{
					if (!(bool)val)
						return "false";
					else
						return "true";
				}
				if (type.Name == "Guid")
					return '\"' + val.ToString() + '\"';
				return ReplaceCRLF(val.ToString());
			}
			else
				return "null";
		}
		/// <summary>
		/// For the floating types, swaps "." for the culture's decimal separator so later
		/// culture-aware parsing reads the number correctly. A null strVal throws for those types.
		/// </summary>
		public static string PrepareValueToConvert(string strVal, Type type, CultureInfo culture)
		{
			if (type != null)
				if ((type.Name == "Decimal") || (type.Name == "Double") || (type.Name == "Single") || (type.Name == "Currency"))
					return ReplaceDot(strVal.ToString(), culture);
			return strVal;
		}
		/// <summary>
		/// Every value other than True or False, including Default, becomes the literal null.
		/// </summary>
		public static string GetBooleanExScriptValue(BooleanEx value)
		{
			if (value == BooleanEx.True)
				return "true";
			else
				if (value == BooleanEx.False)
				return "false";
			return "null";
		}

		/// <summary>
		/// A missing look-and-feel gives the script code -1. GetCreateLookAndFeelScript below gives
		/// the literal null instead.
		/// </summary>
		public static string GetLookAndFeelScriptCode(LookAndFeel lookAndFeel)
		{
			if (lookAndFeel == null)
				return "-1";
			return lookAndFeel.GetScriptCode();
		}
		public static string GetCreateLookAndFeelScript(LookAndFeel lookAndFeel)
		{
			if (lookAndFeel == null)
				return "null";
			return lookAndFeel.GetCreateScript();
		}


		/// <summary>
		/// Resets the shared border color, style and width. For a LookAndFeelStyle it also resets
		/// the four per-side borders, which GetStyleAttributes would otherwise still emit.
		/// </summary>
		public static void ClearStyleBorders(Style style)
		{
			style.BorderColor = Color.Empty;
			style.BorderStyle = BorderStyle.NotSet;
			style.BorderWidth = Unit.Empty;
			if (style is LookAndFeelStyle)
			{
				LookAndFeelStyle lookAndFeelStyle = style as LookAndFeelStyle;
				lookAndFeelStyle.BorderLeft.Reset();
				lookAndFeelStyle.BorderTop.Reset();
				lookAndFeelStyle.BorderRight.Reset();
				lookAndFeelStyle.BorderBottom.Reset();
			}
		}

		/// <summary>
		/// An empty style yields no script at all, so callers can concatenate the result
		/// unconditionally.
		/// </summary>
		public static string GetInitializeStyleScript(LookAndFeelStyle style, string styleVar)
		{
			if (style.Empty)
				return "";
			return GetStylePropertiesScript(style, styleVar);
		}
		public static string GetCreateStyleScript(LookAndFeelStyle style, string name)
		{
			if (style.Empty)
				return "";
			// Declares a local named style, which is why "style" is passed as the variable name on
			// the next line. The name is inserted without escaping.
			string res = "var style = new ASPxLookAndFeelStyle(\"" + name + "\");\n";
			res += GetInitializeStyleScript(style, "style");
			return res;
		}
		/// <summary>
		/// Emits assignments only for settings that differ from their defaults: EndEllipsis only
		/// when false, and FixedWidth and FixedHeight only when true. Button styles add hot-track
		/// and pressed flags unless they are Default. The remaining attributes become one call such
		/// as style.AddAttributes([["color", "#FF0000"],["width", "100px"]]);
		/// </summary>
		private static string GetStylePropertiesScript(LookAndFeelStyle style, string styleVar)
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			if (style.CssClass != "")
				builder.Append(styleVar + ".cssClass=\"" + style.CssClass + "\";\n");
			if (style.EndEllipsis == false)
				builder.Append(styleVar + ".endEllipsis = false;\n");
			if (style.FixedWidth == true)
				builder.Append(styleVar + ".fixedWidth = true;\n");
			if (style.FixedHeight == true)
				builder.Append(styleVar + ".fixedHeight = true;\n");
			if (style is LookAndFeelButtonStyle)
			{
				LookAndFeelButtonStyle buttonStyle = style as LookAndFeelButtonStyle;
				if (buttonStyle.UseHotTrackStyle != BooleanEx.Default)
					builder.Append(styleVar + ".useHotTrackStyle = " + GetBooleanExScriptValue(buttonStyle.UseHotTrackStyle) + ";\n");
				if (buttonStyle.UsePressedStyle != BooleanEx.Default)
					builder.Append(styleVar + ".usePressedStyle = " + GetBooleanExScriptValue(buttonStyle.UsePressedStyle) + ";\n");
			}
			HashAttributeCollection attrCollection = new HashAttributeCollection();
			GetStyleAttributes(style, attrCollection);
			if (attrCollection.Count > 0)
			{
				builder.Append(styleVar + ".AddAttributes([");
				for (int i = 0; i < attrCollection.Count; i++)
				{
					// Reads the i-th key by index and its value by key lookup, so each pair keeps
					// key and value together.
					string key = attrCollection[i];
					builder.Append("[\"" + key + "\", \"" + attrCollection[key] + "\"]");
					// A comma is written only between pairs, never after the last one.
					if (i < attrCollection.Count - 1)
						builder.Append(",");
				}
				builder.Append("]);\n");
			}
			return builder.ToString();
		}
		/// <summary>
		/// Keys are script-style property names such as backgroundColor and fontWeight. Colors go
		/// through ColorTranslator.ToHtml, and units go through the invariant unit text. The
		/// per-side borders and, for IE, the filters add their own entries last.
		/// </summary>
		public static void GetStyleAttributes(LookAndFeelStyle style, HashAttributeCollection attr)
		{
			if (!style.ForeColor.IsEmpty)
				attr.Add("color", ColorTranslator.ToHtml(style.ForeColor));
			if (!style.BackColor.IsEmpty)
				attr.Add("backgroundColor", ColorTranslator.ToHtml(style.BackColor));
			if (!style.BorderColor.IsEmpty)
				attr.Add("borderColor", ColorTranslator.ToHtml(style.BorderColor));
			if (style.BorderStyle != BorderStyle.NotSet)
				attr.Add("borderStyle", style.BorderStyle.ToString());
			if (!style.BorderWidth.IsEmpty)
				attr.Add("borderWidth", GetUnitScriptRepresentation(style.BorderWidth));
			if (!style.Height.IsEmpty)
				attr.Add("height", GetUnitScriptRepresentation(style.Height));
			if (!style.Width.IsEmpty)
				attr.Add("width", GetUnitScriptRepresentation(style.Width));
			if (style.Font.Name != "")
				attr.Add("fontFamily", style.Font.Name);
			if (style.Font.Bold)
				attr.Add("fontWeight", "bold");
			if (style.Font.Italic)
				attr.Add("fontStyle", "italic");
			if (!style.Font.Size.IsEmpty)
				attr.Add("fontSize", GetFontUnitScriptRepresentation(style.Font.Size));
			string s = "";
			// Each decoration adds its keyword with a trailing space, so Overline plus Underline
			// gives "overline underline ".
			if (style.Font.Overline)
				s += "overline ";
			if (style.Font.Strikeout)
				s += "line-through ";
			if (style.Font.Underline)
				s += "underline ";
			if (s != "")
				attr.Add("textDecoration", s);
			if (style.HorizontalAlign != HorizontalAlign.NotSet)
				attr.Add("textAlign", style.HorizontalAlign.ToString());
			if (style.VerticalAlign != VerticalAlign.NotSet)
				attr.Add("verticalAlign", style.VerticalAlign.ToString());
			if (!style.Wrap)
				attr.Add("whiteSpace", "nowrap");
			style.BorderLeft.AddAttributesToScript(attr);
			style.BorderTop.AddAttributesToScript(attr);
			style.BorderRight.AddAttributesToScript(attr);
			style.BorderBottom.AddAttributesToScript(attr);
			if (style.IsIE)
				style.Filters.AddAttributesToScript(attr);
		}
		/// <summary>
		/// Writes a single CSS rule of the form ".name{key:value;...}" from the collection's pairs.
		/// </summary>
		public static void RenderCssStyle(HtmlTextWriter writer, string styleName, HashAttributeCollection attributes)
		{
			writer.Write("." + styleName + "{" + GetStyleHtml(attributes) + "}");
		}

		/// <summary>
		/// Only the page's direct children are searched for an HtmlForm, and the first one found
		/// wins. The emitted _getServerForm looks the form up by UniqueID and falls back to the
		/// first form on the client. _getDefaultImagePath returns DefaultImageFilesPath.
		/// </summary>
		public static string GetPageInfoScript(Page page)
		{
			HtmlForm form = null;
			int i;
			for (i = 0; i < page.Controls.Count; i++)
			{
				if (page.Controls[i] is HtmlForm)
				{
					form = page.Controls[i] as HtmlForm;
					break;
				}
			}
			string res = "function _getServerForm() {\n";
			if (form != null)
			{
				res += "\t\tvar theForm = document.forms[\"" + form.UniqueID + "\"];\n";
				res += "\t\tif(theForm == null)\n";
				res += "\t\t\ttheForm = document.forms[0];\n";
				res += "\t\treturn theForm;\n";
			}
			else
				res += "\t\treturn document.forms[0];\n";
			res += "}\n";
			res += "function _getDefaultImagePath() {\n";
			res += "\t\treturn \"" + Utils.DefaultImageFilesPath + "\";\n";
			res += "}\n";
			return MakeJavascript(res);
		}
		/// <summary>
		/// Builds a NumericFormatInfo constructor from the culture. Most separators are wrapped in
		/// single quotes as they stand. The group separator goes through
		/// GetValueScriptRepresentation, so it is double-quoted and escaped. NumberDecimalDigits is
		/// emitted as a quoted string.
		/// </summary>
		public static string GetNumericFormatInfoScript(CultureInfo culture)
		{
			string res = "function NumericFormatInfo() {\n" +
				"\tthis.CurrencySymbol = '" + culture.NumberFormat.CurrencySymbol + "';\n" +
				"\tthis.CurrencyPositivePattern = " + culture.NumberFormat.CurrencyPositivePattern + ";\n" +
				"\tthis.CurrencyNegativePattern = " + culture.NumberFormat.CurrencyNegativePattern + ";\n" +
				"\tthis.CurrencyDecimalDigits = " + culture.NumberFormat.CurrencyDecimalDigits + ";\n" +
				"\tthis.CurrencyGroupSeparator = " + GetValueScriptRepresentation(culture.NumberFormat.CurrencyGroupSeparator) + ";\n" +
				"\tthis.CurrencyDecimalSeparator = '" + culture.NumberFormat.CurrencyDecimalSeparator + "';\n" +
				"\tthis.NumberDecimalSeparator = '" + culture.NumberFormat.NumberDecimalSeparator + "';\n" +
				"\tthis.NumberDecimalDigits = '" + culture.NumberFormat.NumberDecimalDigits + "';\n";
			// The int group sizes are copied into an object array because MakeJSArray takes
			// object[]. Ints serialize bare, so en-US gives [3].
			object[] values = new object[culture.NumberFormat.CurrencyGroupSizes.Length];
			culture.NumberFormat.CurrencyGroupSizes.CopyTo(values, 0);
			res += "\t" + MakeJSArray("this.CurrencyGroupSizes", values);
			res += "}\n";
			return MakeJavascript(res);
		}
		/// <summary>
		/// Builds a DateTimeFormatInfo constructor. Name arrays go through MakeJSArray, so each
		/// name is quoted and escaped. Patterns and designators are inserted between double quotes
		/// without escaping.
		/// </summary>
		public static string GetDateFormatInfoScript(CultureInfo culture)
		{
			string res = "function DateTimeFormatInfo() {\n\t" +
				MakeJSArray("this.AbbreviatedDayNames", culture.DateTimeFormat.AbbreviatedDayNames) + "\t" +
				MakeJSArray("this.DayNames", culture.DateTimeFormat.DayNames) + "\t" +
				MakeJSArray("this.AbbreviatedMonthNames", culture.DateTimeFormat.AbbreviatedMonthNames) + "\t" +
				MakeJSArray("this.MonthNames", culture.DateTimeFormat.MonthNames) +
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
				"\tthis.TwoDigitYearMax = \"" + culture.Calendar.TwoDigitYearMax + "\";\n}\n";
			return MakeJavascript(res);
		}
		private static string GetTimeZoneOffset()
		{
			// The offset is taken at the current moment, so it reflects the server's
			// daylight-saving state at render time. TimeSpan text looks like "-05:00:00".
			System.DateTime dt = System.DateTime.Now;
			return System.TimeZone.CurrentTimeZone.GetUtcOffset(dt).ToString();
		}

		/// <summary>
		/// Produces a statement such as this.DayNames=["Sunday","Monday"];\n.
		/// </summary>
		public static string MakeJSArray(string arrayName, object[] values)
		{
			return arrayName + "=" + MakeJSArray(values) + ";\n";
		}
		/// <summary>
		/// A null array gives null and an empty one gives []. Each element is serialized by
		/// GetValueScriptRepresentation, so strings are quoted and numbers stay bare.
		/// </summary>
		public static string MakeJSArray(object[] values)
		{
			string res = "";
			if (values != null)
			{
				res = "[";
				string sep = "";
				foreach (object obj in values)
				{
					res += sep + GetValueScriptRepresentation(obj);
					sep = ",";
				}
				res += "]";
			}
			else
				res = "null";
			return res;
		}
		public static string MakeJavascript(string script)
		{
			string res = "";
			// An empty script returns an empty string rather than an empty script block.
			if (script != "")
			{
				res = "<script language=\"JavaScript1.2\" type=\"text/javascript\">\n";
				res += script;
				res += "</script>\n";
			}
			return res;
		}

		/// <summary>
		/// A null source gives null, and a plain IEnumerable is returned as is. An IListSource with
		/// no list collection returns its list directly. Otherwise the member is chosen by
		/// dataMember, matched case-insensitively, or the first property when dataMember is empty,
		/// and read from the list's first item. A source of any other kind gives null.
		/// </summary>
		public static IEnumerable GetResolvedDataSource(object dataSource, string dataMember)
		{
			if (dataSource == null) {
				return null;
			}
			if (dataSource is IListSource) {
				IListSource source = (IListSource)dataSource;
				IList list = source.GetList();
				if (!source.ContainsListCollection) {
					return list;
				}
				if ((list != null) && (list is ITypedList)) {
					ITypedList list2 = (ITypedList)list;
					PropertyDescriptorCollection properties = list2.GetItemProperties(new PropertyDescriptor[0]);
					if ((properties != null) && (properties.Count > 0)) {
						PropertyDescriptor descriptor = null;
						if ((dataMember != null) && (dataMember.Length > 0)) {
							descriptor = properties.Find(dataMember, true);
						}
						else {
							descriptor = properties[0];
						}
						if (descriptor != null) {
							object obj2 = descriptor.GetValue(list[0]);
							if ((obj2 != null) && (obj2 is IEnumerable)) {
								return (IEnumerable)obj2;
							}
						}
					}
					// Reached when the chosen property is missing or its value is not enumerable;
					// the message names the requested member.
					throw new HttpException(string.Format("The IListSource does not contain a data source named '{0}'.", dataMember));
				}
				// Reached when the list of a collection-holding IListSource is null or not an
				// ITypedList.
				throw new HttpException("The IListSource does not contain any data sources.");
			}
			if (dataSource is IEnumerable) {
				return (IEnumerable)dataSource;
			}
			return null;
		}

		/// <summary>
		/// Primitives (numeric types, bool, char), enums, string, DateTime, decimal and Guid count
		/// as bindable; all other types do not.
		/// </summary>
		public static bool IsBindableType(Type type)
		{
			return type.IsPrimitive || type.IsEnum || (type == typeof(string)) || 
				(type == typeof(DateTime)) || (type == typeof(decimal)) || 
				(type == typeof(Guid));
		}
		/// <summary>
		/// Maps each unit type to its CSS suffix; any unlisted type gives an empty suffix.
		/// </summary>
		private static string UnitTypeToHtmlString(UnitType unitType)
		{
			switch (unitType)
			{
				case UnitType.Pixel: return "px";
				case UnitType.Point: return "pt";
				case UnitType.Pica: return "pc";
				case UnitType.Inch: return "in";
				case UnitType.Mm: return "mm";
				case UnitType.Cm: return "cm";
				case UnitType.Percentage: return "%";
				case UnitType.Em: return "em";
				case UnitType.Ex: return "ex";
			}
			return "";
		}
		/// <summary>
		/// Emits, for example, new ASPxClientUnit(50, "%") for Unit.Percentage(50). The number uses
		/// invariant "g" formatting, and an empty unit gets an empty type string.
		/// </summary>
		public static string GetUnitScript(Unit unit)
		{
			return "new " + UnitClientScriptObjectClass + "(" + FormatDecimal(unit.Value, CultureInfo.InvariantCulture) + ", \"" + 
				(!unit.IsEmpty ? UnitTypeToHtmlString(unit.Type) : "") + "\")";
		}
		public static Unit CheckUnitPercentage(Unit unit)
		{
			// Any percentage becomes 100%, so 50% turns into 100%; other units pass through.
			if (unit.Type == UnitType.Percentage)
				return Unit.Percentage(100.0);
			else
				return unit;
		}
		public static Unit UnitAdd(Unit unit1, Unit unit2)
		{
			// Adds only when both units share a type: 10px + 5px = 15px, but 10px + 5% returns
			// 10px unchanged. UnitSub below follows the same rule.
			if (unit1.Type == unit2.Type)
				return new Unit(unit1.Value + unit2.Value, unit1.Type);
			else
				return unit1;
		}
		/// <summary>
		/// Adjusts the numeric value whatever the unit type, so 50% incremented by 10 becomes 60%.
		/// </summary>
		public static Unit UnitInc(Unit unit, double increment)
		{
			return new Unit(unit.Value + increment, unit.Type);
		}
		public static Unit UnitSub(Unit unit1, Unit unit2)
		{
			if (unit1.Type == unit2.Type)
				return new Unit(unit1.Value - unit2.Value, unit1.Type);
			else
				return unit1;
		}
		public static Unit UnitMul(Unit unit, double multiplier)
		{
			return new Unit(unit.Value * multiplier, unit.Type);
		}
		public static bool UnitIsPixel(Unit unit)
		{
			// Unit.Empty reports the Pixel type, so the IsEmpty check keeps an unset unit from
			// counting as pixels.
			return !unit.IsEmpty && unit.Type == UnitType.Pixel;
		}
		/// <summary>
		/// A missing key or a stored null falls back to defaultValue; this is how every typed
		/// getter below gets its default.
		/// </summary>
		public static object GetObjectProperty(StateBag viewState, string key, object defaultValue)
		{
			object res = viewState[key];
			if (res == null)
				return defaultValue;
			return res;
		}
		public static void SetObjectProperty(StateBag viewState, string key, object defaultValue, object value)
		{
			// A null entry is what GetObjectProperty reads as "use the default". So when value
			// matches defaultValue by reference, null is written instead of the value.
			if (value != defaultValue)
				viewState[key] = value;
			else
				viewState[key] = null;
		}
		public static object GetEnumProperty(StateBag viewState, string key, object defaultValue)
		{
			return GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetEnumProperty(StateBag viewState, string key, object defaultValue, object value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static bool GetBooleanProperty(StateBag viewState, string key, bool defaultValue)
		{
			// The typed getters unbox the stored object; an entry stored as a different type makes
			// the cast throw InvalidCastException.
			return (bool)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetBooleanProperty(StateBag viewState, string key, bool defaultValue, bool value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static string GetStringProperty(StateBag viewState, string key, string defaultValue)
		{
			return (string)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetStringProperty(StateBag viewState, string key, string defaultValue, string value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static int GetIntProperty(StateBag viewState, string key, int defaultValue)
		{
			return (int)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetIntProperty(StateBag viewState, string key, int defaultValue, int value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static decimal GetDecimalProperty(StateBag viewState, string key, decimal defaultValue)
		{
			return (decimal)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetDecimalProperty(StateBag viewState, string key, decimal defaultValue, decimal value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static Unit GetUnitProperty(StateBag viewState, string key, Unit defaultValue)
		{
			return (Unit)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetUnitProperty(StateBag viewState, string key, Unit defaultValue, Unit value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}
		public static Color GetColorProperty(StateBag viewState, string key, Color defaultValue)
		{
			return (Color)GetObjectProperty(viewState, key, defaultValue);
		}
		public static void SetColorProperty(StateBag viewState, string key, Color defaultValue, Color value)
		{
			SetObjectProperty(viewState, key, defaultValue, value);
		}

		/// <summary>
		/// When the control is the page itself, it searches directly. Otherwise it climbs naming
		/// containers, searching each one in turn, until a match is found or the page has been
		/// searched. If the chain ends before reaching the page, the control is not yet on a page
		/// and an HttpException is thrown.
		/// </summary>
		public static Control FindControl(Control control, string controlID)
		{
			Control namingContainer = control;
			Control res = null;
			if (control == control.Page)
				return control.FindControl(controlID);
			do
			{
				namingContainer = namingContainer.NamingContainer;
				if (namingContainer == null)
					throw new HttpException(String.Format("The {0} control '{1}' does not have a naming container.  " + "Ensure that the control is added to the page before calling DataBind.",
						control.GetType().Name, control.ID));
				res = namingContainer.FindControl(controlID);
			} while ((res == null) && (namingContainer != control.Page));
			return res;
		}

		/// <summary>
		/// Always throws; requiredTypes fills both placeholders of the message.
		/// </summary>
		public static void ThrowInvalidDataSource(string requiredTypes)
		{
			throw new ArgumentException(String.Format("An invalid data source is being used for {0}. " + 
				"A valid data source must implement {0}.", requiredTypes));
		}

		/// <summary>
		/// Starts at the control itself and climbs naming containers. At each level it looks for a
		/// public instance field with the exact, case-sensitive name. A field found but holding
		/// null does not stop the climb, and reaching a null container returns null.
		/// </summary>
		public static object FindComponent(Control control, string componentName)
		{
			while (control != null)
			{
				object comp = FindComponentInControl(control, componentName);
				if (comp != null)
					return comp;
				control = control.NamingContainer;
			}
			return null;
		}
		private static object FindComponentInControl(Control control, string componentName)
		{
			FieldInfo field = control.GetType().GetField(componentName,
				BindingFlags.Public | BindingFlags.Instance);
			if (field == null)
				return null;
			return field.GetValue(control);
		}

		public static Assembly LoadAssembly(string assemblyName)
		{
			#pragma warning disable 618,612
			// LoadWithPartialName is obsolete, which is why the obsolete warnings 612 and 618 are
			// disabled above. It resolves the assembly from a partial name and returns null when
			// none is found.
			return Assembly.LoadWithPartialName(assemblyName);
		}

	}
}
