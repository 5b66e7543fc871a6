/*
 * Adds the client scripts that the web controls need to an ASP.NET page. Most keys become a script
 * tag that points to a file named from the path, the key and the first three parts of the assembly
 * version. Culture formats and page info are instead emitted as inline blocks. Each public
 * Register*Scripts method registers what it depends on before its own file.
 * Page.RegisterClientScriptBlock ignores a key that is already registered, so a dependency reached
 * through several chains is added only once, at its first registration.
 * NavigatorScriptsRegistrator adds the navigator files in the same way.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System;
	using System.Reflection;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;

	public class ScriptsRegistrator {
		#region Constants
		/// <summary>
		/// Each key serves both as the page registration key and as the base of the script file
		/// name.
		/// </summary>
		protected static readonly string ASPxUtilsScriptKey                = "ASPxUtils";
		protected static readonly string ASPxArrayScriptKey                = "ASPxArray";
		protected static readonly string ASPxCollectionScriptKey           = "ASPxCollection";
		protected static readonly string ASPxStyleScriptKey                = "ASPxStyle";
		protected static readonly string ASPxLookAndFeelStyleScriptKey     = "ASPxLookAndFeelStyle";
		protected static readonly string ASPxLookAndFeelLabelScriptKey     = "ASPxLookAndFeelLabel";
		protected static readonly string ASPxLookAndFeelButtonScriptKey    = "ASPxLookAndFeelButton";
		protected static readonly string ASPxLookAndFeelEditorScriptKey    = "ASPxLookAndFeelEditor";
		protected static readonly string ASPxLookAndFeelPopupScriptKey     = "ASPxLookAndFeelPopup";
		protected static readonly string ASPxLookAndFeelScrollBarScriptKey = "ASPxLookAndFeelScrollBar";
		protected static readonly string ASPxLookAndFeelScrollBoxScriptKey = "ASPxLookAndFeelScrollBox";
		protected static readonly string ASPxLookAndFeelListBoxScriptKey   = "ASPxLookAndFeelListBox";
		protected static readonly string ASPxUnitScriptKey                 = "ASPxUnit";
		protected static readonly string ASPxEventScriptKey                = "ASPxEvent";
		protected static readonly string ASPxFocusScriptKey                = "ASPxFocus";
		protected static readonly string ASPxFormattingScriptKey           = "ASPxFormatting";
		protected static readonly string ASPxDateFormatInfoScriptKey       = "ASPxDateFormatInfo";
		protected static readonly string ASPxDateFormattingScriptKey       = "ASPxDateFormatting";
		protected static readonly string ASPxNumericFormatInfoScriptKey    = "ASPxNumericFormatInfo";
		protected static readonly string ASPxNumericFormattingScriptKey    = "ASPxNumericFormatting";
		protected static readonly string ASPxPageInfoScriptKey             = "ASPxPageInfo";
		#endregion
		protected internal static string GetAssemblyVersionString() { 
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}
		protected static string GetScriptFileNameAddon() { 
			string[] version = GetAssemblyVersionString().Split(new char[] {'.'});
			return "_" + version[0] + "_" + version[1] + "_" + version[2];
		}
		protected static void RegisterScriptFile(Page page, string key, string path) {
			string scriptName = path + key + GetScriptFileNameAddon() + ".js";
			RegisterClientScriptBlock(page, key, "<script language=\"JavaScript1.2\" src='" + scriptName + "'></script>");
		}
		#region Private methods
		private static void RegisterUtilsScript(Page page, string path) {
			RegisterScriptFile(page, ASPxUtilsScriptKey, path);
		}
		private static void RegisterArrayScript(Page page, string path) {
			RegisterScriptFile(page, ASPxArrayScriptKey, path);
		}
		private static void RegisterCollectionScript(Page page, string path) {
			RegisterScriptFile(page, ASPxCollectionScriptKey, path);
		}
		private static void RegisterStyleScript(Page page, string path) {
			RegisterScriptFile(page, ASPxStyleScriptKey, path);
		}
		private static void RegisterLookAndFeelStyleScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelStyleScriptKey, path);
		}
		private static void RegisterLookAndFeelLabelScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelLabelScriptKey, path);
		}
		private static void RegisterLookAndFeelButtonScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelButtonScriptKey, path);
		}
		private static void RegisterLookAndFeelEditorScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelEditorScriptKey, path);
		}
		private static void RegisterLookAndFeelPopupScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelPopupScriptKey, path);
		}
		private static void RegisterLookAndFeelScrollBarScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelScrollBarScriptKey, path);
		}
		private static void RegisterLookAndFeelScrollBoxScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelScrollBoxScriptKey, path);
		}
		private static void RegisterLookAndFeelListBoxScript(Page page, string path) {
			RegisterScriptFile(page, ASPxLookAndFeelListBoxScriptKey, path);
		}
		private static void RegisterUnitScript(Page page, string path) {
			RegisterScriptFile(page, ASPxUnitScriptKey, path);
		}
		private static void RegisterEventScript(Page page, string path) {
			RegisterScriptFile(page, ASPxEventScriptKey, path);
		}
		private static void RegisterFocusScript(Page page, string path) {
			RegisterScriptFile(page, ASPxFocusScriptKey, path);
		}
		private static void RegisterFormattingScript(Page page, string path) {
			RegisterScriptFile(page, ASPxFormattingScriptKey, path);
		}
		/// <summary>
		/// An inline block built from the culture is emitted, not a file reference.
		/// </summary>
		private static void RegisterDateFormatInfoScript(Page page, string path, CultureInfo culture) {
			RegisterClientScriptBlock(page, ASPxDateFormatInfoScriptKey, Utils.GetDateFormatInfoScript(culture));
		}
		private static void RegisterDateFormattingScript(Page page, string path) {
			RegisterScriptFile(page, ASPxDateFormattingScriptKey, path);
		}
		private static void RegisterNumericFormatInfoScript(Page page, string path, CultureInfo culture) {
			RegisterClientScriptBlock(page, ASPxNumericFormatInfoScriptKey, Utils.GetNumericFormatInfoScript(culture));
		}
		private static void RegisterNumericFormattingScript(Page page, string path) {
			RegisterScriptFile(page, ASPxNumericFormattingScriptKey, path);
		}
		private static void RegisterPageInfoScript(Page page, string path) {
			// Page info is built from the page itself and emitted inline.
			RegisterClientScriptBlock(page, ASPxPageInfoScriptKey, Utils.GetPageInfoScript(page));
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Every registration passes through here, and the page keeps the first script given for a
		/// key and ignores later ones.
		/// </summary>
		public static void RegisterClientScriptBlock (Page page, string key, string script) {
			page.RegisterClientScriptBlock(key, script);
		}
		/// <summary>
		/// Startup scripts go to the page's separate startup collection, which ASP.NET renders near
		/// the end of the form, so their keys do not clash with client block keys.
		/// </summary>
		public static void RegisterStartupScript(Page page, string key, string script) {
			page.RegisterStartupScript(key, script);
		}
		/// <summary>
		/// Page info is registered before the utils file, and every chain that needs utils goes
		/// through here, so page info always comes first.
		/// </summary>
		public static void RegisterUtilsScripts(Page page, string path) {
			RegisterPageInfoScripts(page, path);
			RegisterUtilsScript(page, path);
		}
		public static void RegisterArrayScripts(Page page, string path) {
			RegisterArrayScript(page, path);
		}
		public static void RegisterCollectionScripts(Page page, string path) {
			RegisterCollectionScript(page, path);
		}
		public static void RegisterStyleScripts(Page page, string path) {
			// Style depends on utils, so utils and page info are registered ahead of the style
			// file.
			RegisterUtilsScripts(page, path);
			RegisterStyleScript(page, path);
		}
		public static void RegisterLookAndFeelStyleScripts(Page page, string path) {
			// Gives the order Collection, PageInfo, Utils, Style, LookAndFeelStyle when nothing is
			// registered yet.
			RegisterCollectionScripts(page, path);
			RegisterStyleScripts(page, path);
			RegisterLookAndFeelStyleScript(page, path);
		}
		public static void RegisterLookAndFeelLabelScripts(Page page, string path) {
			// Traced on an empty page: PageInfo, Utils, Style, then Collection, with the second
			// Style ignored, then LookAndFeelStyle and LookAndFeelLabel.
			RegisterStyleScripts(page, path);
			RegisterLookAndFeelStyleScripts(page, path);
			RegisterLookAndFeelLabelScript(page, path);
		}
		public static void RegisterLookAndFeelButtonScripts(Page page, string path) {
			// The style file is registered with its utils chain; on an empty page the order comes
			// out as Unit, Collection, PageInfo, Utils, Style, LookAndFeelStyle,
			// LookAndFeelButton.
			RegisterUnitScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterStyleScripts(page, path);
			RegisterLookAndFeelStyleScripts(page, path);
			RegisterLookAndFeelButtonScript(page, path);
		}
		public static void RegisterLookAndFeelEditorScripts(Page page, string path) {
			// On an empty page the order is PageInfo, Utils, Unit, Style, Collection,
			// LookAndFeelStyle, LookAndFeelEditor.
			RegisterUtilsScripts(page, path);
			RegisterUnitScripts(page, path);
			RegisterStyleScripts(page, path);
			RegisterLookAndFeelStyleScripts(page, path);
			RegisterLookAndFeelEditorScript(page, path);
		}
		public static void RegisterLookAndFeelPopupScripts(Page page, string path) {
			// The popup needs no style files; the extra page info and array calls after utils and
			// before events are ignored because utils and events already pull those keys in.
			RegisterUtilsScripts(page, path);
			RegisterPageInfoScripts(page, path);
			RegisterArrayScripts(page, path);
			RegisterEventScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterUnitScripts(page, path);
			RegisterLookAndFeelPopupScript(page, path);
		}
		public static void RegisterLookAndFeelScrollBarScripts(Page page, string path) {
			// The scroll bar needs utils, arrays, events and collections before its own file; the
			// scroll box below needs only utils.
			RegisterUtilsScripts(page, path);
			RegisterArrayScripts(page, path);
			RegisterEventScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterLookAndFeelScrollBarScript(page, path);
		}
		public static void RegisterLookAndFeelScrollBoxScripts(Page page, string path) {
			RegisterUtilsScripts(page, path);
			RegisterLookAndFeelScrollBoxScript(page, path);
		}
		public static void RegisterLookAndFeelListBoxScripts(Page page, string path) {
			RegisterUtilsScripts(page, path);
			RegisterArrayScripts(page, path);
			RegisterEventScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterLookAndFeelListBoxScript(page, path);
		}
		public static void RegisterUnitScripts(Page page, string path) {
			RegisterUnitScript(page, path);
		}
		public static void RegisterEventScripts(Page page, string path) {
			// The event file needs utils and array, so both are registered before it.
			RegisterUtilsScripts(page, path);
			RegisterArrayScripts(page, path);
			RegisterEventScript(page, path);
		}
		public static void RegisterFocusScripts(Page page, string path) {
			// Focus adds nothing beyond utils and page info, and utils already brings in page
			// info.
			RegisterUtilsScripts(page, path);
			RegisterPageInfoScripts(page, path);
			RegisterFocusScript(page, path);
		}
		public static void RegisterFormattingScripts(Page page, string path) {
			// Formatting depends on utils and array; both the date and numeric chains below go
			// through here.
			RegisterUtilsScripts(page, path);
			RegisterArrayScripts(page, path);
			RegisterFormattingScript(page, path);
		}
		/// <summary>
		/// The culture block is registered under a fixed key, so on one page the first culture
		/// passed wins and a later call with another culture does not change the block.
		/// </summary>
		public static void RegisterDateFormattingScripts(Page page, string path, CultureInfo culture) {
			RegisterArrayScripts(page, path);
			RegisterFormattingScripts(page, path);
			RegisterDateFormattingScript(page, path);
			RegisterDateFormatInfoScript(page, path, culture);
		}
		/// <summary>
		/// Same pattern as dates: array and formatting files, then the numeric formatting file,
		/// then the inline numeric format info for the culture, whose first registration per page
		/// wins.
		/// </summary>
		public static void RegisterNumericFormattingScripts(Page page, string path, CultureInfo culture) {
			RegisterArrayScripts(page, path);
			RegisterFormattingScripts(page, path);
			RegisterNumericFormattingScript(page, path);
			RegisterNumericFormatInfoScript(page, path, culture);
		}
		/// <summary>
		/// This is the only way the page info block gets registered, and every utils registration
		/// calls it.
		/// </summary>
		public static void RegisterPageInfoScripts(Page page, string path) {
			RegisterPageInfoScript(page, path);
		}
		public static void RegisterPostBackEventReference(Page page, Control control) {
			page.GetPostBackEventReference(control);
		}
		public static void RegisterTrialScripts(Page page, string path) {
			RegisterStartupScript(page, "ASPxTrial", Utils.GetTrialScript());
		}
		#endregion
	}
	/// <summary>
	/// Adds the navigator's core and client script files on top of the shared registrations, using
	/// the same versioned file naming.
	/// </summary>
	public class NavigatorScriptsRegistrator : ScriptsRegistrator {
		#region Constants
		protected static readonly string ASPxDataNavCoreScriptKey   = "ASPxDataNavigatorCore";
		protected static readonly string ASPxDataNavClientScriptKey = "ASPxDataNavigator";
		#endregion
		#region Private methods
		private static void RegisterNavigatorCoreScript(Page page, string path) { 
			RegisterScriptFile(page, ASPxDataNavCoreScriptKey, path);
		}
		private static void RegisterNavigatorClientScript(Page page, string path) {
			RegisterScriptFile(page, ASPxDataNavClientScriptKey, path);
		}
		#endregion
		/// <summary>
		/// On an empty page the order is PageInfo, Utils, Array, Event, Focus, Collection, then the
		/// navigator core, with the utils and collection calls after focus adding nothing new. The
		/// client file is added only when clientMode is true.
		/// </summary>
		public static void RegisterNavigatorScripts(Page page, string path, bool clientMode) {
			RegisterEventScripts(page, path);
			RegisterFocusScripts(page, path);
			RegisterUtilsScripts(page, path);
			RegisterCollectionScripts(page, path);
			RegisterNavigatorCoreScript(page, path);
			if(clientMode)
				RegisterNavigatorClientScript(page, path);
		}
	}
}
