/*
 * Supplies the UltraFlat set of look-and-feel styles. Most colours are system KnownColors encoded
 * per browser through Utils.EncodeColor, and no gradient filters are used. Hot-track and pressed
 * buttons instead change to flat brownish fills with a dark border (106,36,10). As with the Office
 * 11 set, each override builds a new LookAndFeelStyle and sets only the properties it needs. This
 * class does not override GetDataItemStyle, so that style comes from LookAndFeelKindStdStyles.
 */
using System.Drawing;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelUltraFlatKindStdStyles: LookAndFeelKindStdStyles {
		public LookAndFeelUltraFlatKindStdStyles() {
		}
		/// <summary>
		/// Same base button as the Office 11 set but without the gradient, and with explicit black
		/// text.
		/// </summary>
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.Window);
			style.ForeColor = Color.Black;
			style.HorizontalAlign = HorizontalAlign.Center;
			return style;
		}
		/// <summary>
		/// Hot-track: a flat fill (210,189,182) with a dark border (106,36,10). No filter is added.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(210, 189, 182);
			style.BorderColor = Color.FromArgb(106, 36, 10);
			return style;
		}
		/// <summary>
		/// Pressed: a darker fill (181,146,133), the same border as hot-track, and white text for
		/// contrast against the darker fill.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Color.FromArgb(181, 146, 133);
			style.BorderColor = Color.FromArgb(106, 36, 10);
			style.ForeColor = Color.White;
			return style;
		}
		/// <summary>
		/// Editor: a Window-coloured fill with a 1px solid Control border, both encoded for the
		/// style's browser.
		/// </summary>
		public override LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Window);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			return style;
		}
		/// <summary>
		/// Popup sets a border but no background, unlike the calendar style, which also fills with
		/// Window.
		/// </summary>
		public override LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		/// <summary>
		/// Keeps the base standalone button style and changes only the border to WindowFrame.
		/// </summary>
		public override LookAndFeelStyle GetStandaloneButtonStyle() {
			LookAndFeelStyle style = base.GetStandaloneButtonStyle();
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.WindowFrame);
			return style;
		}
		public override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Window);
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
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
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Highlight);
			style.ForeColor = Utils.EncodeColor(style.Browser, KnownColor.HighlightText);
			return style;
		}
		/// <summary>
		/// A ControlDark fill with an alpha filter at Opacity 40, as in the Office 11 set.
		/// </summary>
		public override LookAndFeelStyle GetDraggedElementStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
			LookAndFeelStyleAlphaFilter filter = new LookAndFeelStyleAlphaFilter();
			style.Filters.Add(filter);
			filter.Opacity = 40;
			return style;
		}
		/// <summary>
		/// Panel: a ControlDark fill with Control-coloured text.
		/// </summary>
		public override LookAndFeelStyle GetPanelStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
			style.ForeColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			return style;
		}
		/// <summary>
		/// Title: a plain Control fill, with no gradient and no text colour.
		/// </summary>
		public override LookAndFeelStyle GetTitleStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			return style;
		}
		public override LookAndFeelStyle GetGroupItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			return style;
		}
		/// <summary>
		/// Preview sets only blue text and leaves the background unset.
		/// </summary>
		public override LookAndFeelStyle GetPreviewStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.ForeColor = Color.Blue;
			return style;
		}
		public override LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			return style;
		}
		/// <summary>
		/// The footer cell adds a 1px solid ControlDark border, whereas the footer style sets only
		/// the Control fill.
		/// </summary>
		public override LookAndFeelStyle GetFooterCellStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			return style;
		}
		public override LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			style.VerticalAlign = VerticalAlign.Middle;
			return style;
		}
		/// <summary>
		/// Status section: ControlDarkDark text on a Control fill, with a 1px solid ControlDark
		/// border. Wrap is false, which keeps the content on one line.
		/// </summary>
		public override LookAndFeelStyle GetStatusSectionStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			style.ForeColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDarkDark);
			style.BackColor = Utils.EncodeColor(style.Browser, KnownColor.Control);
			style.BorderColor = Utils.EncodeColor(style.Browser, KnownColor.ControlDark);
			style.BorderStyle = BorderStyle.Solid;
			style.BorderWidth = Unit.Pixel(1);
			style.Wrap = false;
			return style;
		}
	}
}
