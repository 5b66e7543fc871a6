/*
 * Defines two fixed style sets that answer the same per-element style requests declared by
 * LookAndFeelKindStdStyles: one built on solid system colors, the other using gradient filters and
 * fixed RGB colors. Each getter builds and returns a new LookAndFeelStyle on every call, so a
 * caller may change the result without affecting later calls. A property that a method does not
 * set keeps LookAndFeelStyle's default; for example, the hot-track and pressed button styles set
 * no border style or width. A static helper at the end registers the look-and-feel scripts on a
 * page.
 */
using System.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Globalization;
using System.Web;

namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Uses mostly KnownColor system colors, plus fixed RGB colors for the button hot-track and
	/// pressed states; data item style is not overridden here, so it comes from the base class.
	/// </summary>
	public class LookAndFeelUltraFlatKindStdStyles: LookAndFeelKindStdStyles {
		#region Basic styles
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Normal button: Control background, a 1px solid border in the Window color, black
			// text, centered content.
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromKnownColor(KnownColor.Window);
			style.ForeColor = Color.Black;
			style.HorizontalAlign = HorizontalAlign.Center;
			return style;
		}
		/// <summary>
		/// Hot-track sets only background and border color; no border style, width or text color is
		/// set.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(210, 189, 182);
			style.BorderColor = Color.FromArgb(106, 36, 10);
			return style;
		}
		/// <summary>
		/// Pressed uses the same border color as hot-track, with a darker background and white
		/// text.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(181, 146, 133);
			style.BorderColor = Color.FromArgb(106, 36, 10);
			style.ForeColor = Color.White;
			return style;
		}
		public override LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Window);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromKnownColor(KnownColor.Control);
			return style;
		}
		public override LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		/// <summary>
		/// Starts from the base standalone button style instead of a new object, keeps every base
		/// setting and replaces only the border color.
		/// </summary>
		public override LookAndFeelStyle GetStandaloneButtonStyle() {
			LookAndFeelStyle style = base.GetStandaloneButtonStyle();
			style.BorderColor = Color.FromKnownColor(KnownColor.WindowFrame);
			return style;
		}
		#endregion
		#region Calendar styles
		public override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Window);
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		public override LookAndFeelStyle GetCalendarElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.HorizontalAlign = HorizontalAlign.Center;
			return style;
		}
		public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.HorizontalAlign = HorizontalAlign.Center;
			style.BackColor = Color.FromKnownColor(KnownColor.Highlight);
			style.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
			return style;
		}
		#endregion
		#region DragAndDrop styles
		public override LookAndFeelStyle GetDraggedElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			// The dragged element gets a ControlDark background seen through an alpha filter whose
			// Opacity is set to 40.
			LookAndFeelStyleAlphaFilter filter = new LookAndFeelStyleAlphaFilter();
			style.Filters.Add(filter);
			filter.Opacity = 40;
			return style;
		}
		#endregion
		#region Page styles
		public override LookAndFeelStyle GetPanelStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Panel reverses the usual pairing: a ControlDark background with text in the Control
			// color.
			style.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.ForeColor = Color.FromKnownColor(KnownColor.Control);
			return style;
		}
		public override LookAndFeelStyle GetTitleStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			return style;
		}
		#endregion
		#region CardView styles
		public override LookAndFeelStyle GetGroupItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			return style;
		}
		public override LookAndFeelStyle GetPreviewStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.ForeColor = Color.Blue;
			return style;
		}
		#endregion
		#region DataPager styles
		public override LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			return style;
		}
		/// <summary>
		/// Footer cells get a 1px solid ControlDark border box, while the footer itself has only a
		/// background.
		/// </summary>
		public override LookAndFeelStyle GetFooterCellStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		#endregion
		#region QuickSearchPanel
		public override LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			style.VerticalAlign = VerticalAlign.Middle;
			return style;
		}
		#endregion
		#region StatusBar
		/// <summary>
		/// Status sections combine ControlDarkDark text with a Control background and a 1px solid
		/// ControlDark border.
		/// </summary>
		public override LookAndFeelStyle GetStatusSectionStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.ForeColor = Color.FromKnownColor(KnownColor.ControlDarkDark);
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		#endregion
	}
	/// <summary>
	/// Draws buttons and titles with gradient filters and uses fixed RGB colors for most surfaces;
	/// unlike the flat set, it also overrides the data item style.
	/// </summary>
	public class LookAndFeelOffice11KindStdStyles: LookAndFeelKindStdStyles {
		#region Basic styles
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.Control);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromKnownColor(KnownColor.Window);
			style.HorizontalAlign = HorizontalAlign.Center;
			// The normal button keeps a solid Control background and adds a gradient filter from
			// StartColor to EndColor.
			LookAndFeelStyleGradientFilter filter = new LookAndFeelStyleGradientFilter();
			style.Filters.Add(filter);
			filter.StartColor = Color.FromArgb(213, 231, 252);
			filter.EndColor = Color.FromArgb(141, 177, 230);
			return style;
		}
		/// <summary>
		/// Hot-track sets no background color; its look comes from the gradient filter and a
		/// Highlight border.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BorderColor = Color.FromKnownColor(KnownColor.Highlight);
			LookAndFeelStyleGradientFilter filter = new LookAndFeelStyleGradientFilter();
			style.Filters.Add(filter);
			filter.StartColor = Color.FromArgb(255, 243, 202);
			filter.EndColor = Color.FromArgb(255, 213, 153);
			return style;
		}
		/// <summary>
		/// Pressed shares the Highlight border with hot-track and swaps in a different gradient.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BorderColor = Color.FromKnownColor(KnownColor.Highlight);
			LookAndFeelStyleGradientFilter filter = new LookAndFeelStyleGradientFilter();
			style.Filters.Add(filter);
			filter.StartColor = Color.FromArgb(254, 148, 80);
			filter.EndColor = Color.FromArgb(255, 202, 134);
			return style;
		}
		public override LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Editors use fixed White rather than the Window system color used by the flat set.
			style.BackColor = Color.White;
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Color.FromArgb(127, 157, 185);
			return style;
		}
		public override LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.White;
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		/// <summary>
		/// Matches the flat set: base standalone button style with only the border color replaced
		/// by WindowFrame.
		/// </summary>
		public override LookAndFeelStyle GetStandaloneButtonStyle() {
			LookAndFeelStyle style = base.GetStandaloneButtonStyle();
			style.BorderColor = Color.FromKnownColor(KnownColor.WindowFrame);
			return style;
		}
		#endregion
		#region Calendar styles
		public override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.White;
			style.BorderColor = Color.FromKnownColor(KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		public override LookAndFeelStyle GetCalendarElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.HorizontalAlign = HorizontalAlign.Center;
			return style;
		}
		public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.HorizontalAlign = HorizontalAlign.Center;
			style.BackColor = Color.FromKnownColor(KnownColor.Highlight);
			style.ForeColor = Color.FromKnownColor(KnownColor.HighlightText);
			return style;
		}
		#endregion
		#region DragAndDrop styles
		public override LookAndFeelStyle GetDraggedElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
			// Same dragged-element look as the flat set: a ControlDark background with an alpha
			// filter at Opacity 40.
			LookAndFeelStyleAlphaFilter filter = new LookAndFeelStyleAlphaFilter();
			style.Filters.Add(filter);
			filter.Opacity = 40;
			return style;
		}
		#endregion
		#region Page styles
		public override LookAndFeelStyle GetPanelStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Panel uses fixed RGB colors for a dark background and light text.
			style.BackColor = Color.FromArgb(43, 99, 183);
			style.ForeColor = Color.FromArgb(221, 236, 254);
			return style;
		}
		public override LookAndFeelStyle GetTitleStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Title sets no background color; its fill is the gradient from CornflowerBlue to a
			// dark RGB end color, with white text.
			LookAndFeelStyleGradientFilter filter = new LookAndFeelStyleGradientFilter();
			style.Filters.Add(filter);
			filter.StartColor = Color.CornflowerBlue;
			filter.EndColor = Color.FromArgb(28, 30, 117);
			style.ForeColor = Color.White;
			return style;
		}
		#endregion
		#region CardView styles
		/// <summary>
		/// Data items get an explicit White background, which the flat set leaves to the base
		/// class.
		/// </summary>
		public override LookAndFeelStyle GetDataItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.White;
			return style;
		}
		public override LookAndFeelStyle GetGroupItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(190, 218, 251);
			return style;
		}
		public override LookAndFeelStyle GetPreviewStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.ForeColor = Color.Blue;
			style.BackColor = Color.White;
			return style;
		}
		#endregion
		#region DataPager styles
		public override LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(174, 202, 240);
			return style;
		}
		/// <summary>
		/// Unlike the flat set, footer cells here have only a background color and no border.
		/// </summary>
		public override LookAndFeelStyle GetFooterCellStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(221, 236, 254);
			return style;
		}
		#endregion
		#region QuickSearchPanel
		/// <summary>
		/// Search items share the footer's background color and center content vertically.
		/// </summary>
		public override LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();

			style.BackColor = Color.FromArgb(174, 202, 240);
			style.VerticalAlign = VerticalAlign.Middle;
			return style;
		}
		#endregion
		#region StatusBar
		public override LookAndFeelStyle GetStatusSectionStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// The same RGB value is used for the text and the 1px solid border, over a light
			// background.
			style.ForeColor = Color.FromArgb(43, 99, 183);
			style.BackColor = Color.FromArgb(221, 236, 254);
			style.BorderColor = Color.FromArgb(43, 99, 183);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		#endregion
	}
	public class LookAndFeelControllerScriptsRegistrator: ScriptsRegistrator {
		/// <summary>
		/// Static entry point that registers the utility, style and look-and-feel style scripts for
		/// the page in that order, passing the same path to each call.
		/// </summary>
		public static void RegisterLookAndFeelControllerScripts(Page page, string path) {
			RegisterUtilsScripts(page, path);
			RegisterStyleScripts(page, path);
			RegisterLookAndFeelStyleScripts(page, path);
		}
	}
}
