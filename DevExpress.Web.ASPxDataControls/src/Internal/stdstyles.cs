/*
 * Supplies default visual styles for the data controls' elements (buttons, editors, popups,
 * calendars, grid rows, footers, search and status areas) as LookAndFeelStyle objects. Each method
 * builds and returns a new style, so callers can modify the result without affecting later calls.
 * The base class holds mostly empty styles plus a few alignments. Three subclasses override it
 * with system-color borders and backgrounds for 3D, flat and hot-flat looks, and hot-flat builds
 * on flat. Any method a subclass does not override falls back to its parent's version through
 * ordinary virtual dispatch.
 */
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Base set of styles: every method returns a fresh instance, and only the button, calendar
	/// elements and search item get any values (alignment only), so this class supplies no colors
	/// or borders at all.
	/// </summary>
	public class LookAndFeelKindStdStyles {
		/// <summary>
		/// Centers content horizontally; the 3D, flat and hot-flat overrides keep this alignment
		/// when they add their borders.
		/// </summary>
		public virtual LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		public virtual LookAndFeelStyle GetButtonHotTrackStyle() {	return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetButtonPressedStyle() {	return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetEditorStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetLabelStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetPopupStyle() {			return new LookAndFeelStyle(); }
		/// <summary>
		/// The three standalone-button getters call the virtual button getters instead of building
		/// their own style. A subclass that overrides GetButtonStyle, GetButtonHotTrackStyle or
		/// GetButtonPressedStyle therefore changes the standalone variants too. No subclass here
		/// overrides the standalone getters.
		/// </summary>
		public virtual LookAndFeelStyle GetStandaloneButtonStyle() {		return GetButtonStyle(); }
		public virtual LookAndFeelStyle GetStandaloneButtonHotTrackStyle() {	return GetButtonHotTrackStyle(); }
		public virtual LookAndFeelStyle GetStandaloneButtonPressedStyle() {		return GetButtonPressedStyle(); }
		public virtual LookAndFeelStyle GetCalendarStyle() {		return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetCalendarElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		public virtual LookAndFeelStyle GetCalendarSelectedElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		public virtual LookAndFeelStyle GetDraggedElementStyle() {	return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetPanelStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetTitleStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetDataItemStyle() {		return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetDataCellStyle() {		return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetGroupItemStyle() {		return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetPreviewStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetFooterStyle() {			return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetFooterCellStyle() {		return new LookAndFeelStyle(); }
		/// <summary>
		/// Search items center their content vertically; both the 3D and flat overrides repeat this
		/// while adding a Control background.
		/// </summary>
		public virtual LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.VerticalAlign = VerticalAlign.Middle;
			return ret;
		}
		public virtual LookAndFeelStyle GetSearchEditorStyle() {	return new LookAndFeelStyle(); }
		public virtual LookAndFeelStyle GetStatusSectionStyle() {	return new LookAndFeelStyle(); }
	}
	/// <summary>
	/// 3D look: raised and sunken areas come from Outset and Inset border styles rather than
	/// per-side colors. It does not override the label, data item, data cell or search editor
	/// getters, so those stay empty.
	/// </summary>
	public class LookAndFeelStyle3DKindStdStyles: LookAndFeelKindStdStyles {
		/// <summary>
		/// A 2-pixel Outset border over a Control background gives the raised button; the pressed
		/// style swaps only the border style to Inset.
		/// </summary>
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderStyle = BorderStyle.Outset;
			ret.BorderWidth = Unit.Pixel(2);
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		/// <summary>
		/// Hot-track sets a Solid border with light top and left edges and ControlDarkDark bottom
		/// and right edges, which replaces the Outset bevel. It sets no width or background of its
		/// own.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			return ret;
		}
		/// <summary>
		/// Only the border style changes to Inset, so the button looks pushed in. It sets no colors
		/// or width.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderStyle = BorderStyle.Inset;
			return ret;
		}
		/// <summary>
		/// Editors use a Window background with a 2-pixel Inset border, matching the button's width
		/// so both have the same edge thickness.
		/// </summary>
		public override LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Window);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderWidth = Unit.Pixel(2);
			ret.BorderStyle = BorderStyle.Inset;
			return ret;
		}
		/// <summary>
		/// Popup and calendar containers share the same Window background and 1-pixel solid
		/// ControlDarkDark frame.
		/// </summary>
		public override LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Window);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
		public override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Window);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
		public override LookAndFeelStyle GetCalendarElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		/// <summary>
		/// The selected day adds the system Highlight and HighlightText colors to the centered
		/// alignment used by GetCalendarElementStyle.
		/// </summary>
		public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Highlight);
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.HighlightText);
			return ret;
		}
		/// <summary>
		/// Dragged elements get a ControlDark background made partly transparent by an alpha filter
		/// with opacity 40.
		/// </summary>
		public override LookAndFeelStyle GetDraggedElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			// The same filter instance is added to Filters first and its Opacity is set
			// afterwards.
			LookAndFeelStyleAlphaFilter alphaFilter = new LookAndFeelStyleAlphaFilter();
			ret.Filters.Add(alphaFilter);
			alphaFilter.Opacity = 40;
			return ret;
		}
		/// <summary>
		/// Panels invert the usual pairing: a dark ControlDark background with Control-colored
		/// text.
		/// </summary>
		public override LookAndFeelStyle GetPanelStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetTitleStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetGroupItemStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		/// <summary>
		/// Preview text uses fixed blue, the one color in these classes that does not come from the
		/// system palette.
		/// </summary>
		public override LookAndFeelStyle GetPreviewStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.ForeColor = Color.Blue;
			return ret;
		}
		public override LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetFooterCellStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.VerticalAlign = VerticalAlign.Middle;
			return ret;
		}
		/// <summary>
		/// The status section is the one element in this class with a full 1-pixel solid
		/// ControlDark frame around a Control background, plus ControlDarkDark text. The flat class
		/// builds the identical style.
		/// </summary>
		public override LookAndFeelStyle GetStatusSectionStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
	}
	/// <summary>
	/// Flat look: depth comes from 1-pixel solid borders whose sides are colored separately, light
	/// on the top and left and dark on the bottom and right for raised, reversed for sunken.
	/// Hot-flat derives from this class and inherits every getter it does not override.
	/// </summary>
	public class LookAndFeelFlatKindStdStyles: LookAndFeelKindStdStyles {
		/// <summary>
		/// Sets BorderStyle and BorderWidth once, then colors each side: ControlLightLight top and
		/// left, ControlDark right and bottom.
		/// </summary>
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			ret.HorizontalAlign = HorizontalAlign.Center;
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			return ret;
		}
		/// <summary>
		/// Sets only the four side colors and deepens right and bottom to ControlDarkDark. Border
		/// style, width and background are not set here.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			return ret;
		}
		/// <summary>
		/// Mirrors the hot-track colors, with ControlDarkDark top and left and ControlLightLight
		/// right and bottom, so the button reads as sunken. It also sets only side colors.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			return ret;
		}
		/// <summary>
		/// The sunken editor border is dark on top and left and ControlLight on bottom and right,
		/// the reverse of the button's raised pattern.
		/// </summary>
		public override LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Window);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLight);
			return ret;
		}
		/// <summary>
		/// Unlike the 3D popup, this one sets no background, only a 1-pixel solid ControlDark
		/// frame.
		/// </summary>
		public override LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
		/// <summary>
		/// The calendar keeps a Window background, unlike the flat popup, and uses the same 1-pixel
		/// ControlDark frame.
		/// </summary>
		public override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Window);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
		public override LookAndFeelStyle GetCalendarElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			return ret;
		}
		public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.HorizontalAlign = HorizontalAlign.Center;
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Highlight);
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.HighlightText);
			return ret;
		}
		/// <summary>
		/// Identical to the 3D dragged style: a ControlDark background with an alpha filter set to
		/// opacity 40.
		/// </summary>
		public override LookAndFeelStyle GetDraggedElementStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			LookAndFeelStyleAlphaFilter alphaFilter = new LookAndFeelStyleAlphaFilter();
			ret.Filters.Add(alphaFilter);
			alphaFilter.Opacity = 40;
			return ret;
		}
		public override LookAndFeelStyle GetPanelStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetTitleStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetGroupItemStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		public override LookAndFeelStyle GetPreviewStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.ForeColor = Color.Blue;
			return ret;
		}
		public override LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			return ret;
		}
		/// <summary>
		/// Footer cells add a sunken side-color pattern (ControlDark top and left,
		/// ControlLightLight bottom and right) to the footer's Control background. They set no
		/// border style or width.
		/// </summary>
		public override LookAndFeelStyle GetFooterCellStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			return ret;
		}
		/// <summary>
		/// Repeats the base class's vertical centering and adds the Control background.
		/// </summary>
		public override LookAndFeelStyle GetSearchItemStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.VerticalAlign = VerticalAlign.Middle;
			return ret;
		}
		/// <summary>
		/// The search editor sets only the sunken side colors, ControlDark top and left and
		/// ControlLightLight bottom and right, with no background, border style or width. The 3D
		/// class leaves this getter empty.
		/// </summary>
		public override LookAndFeelStyle GetSearchEditorStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			return ret;
		}
		public override LookAndFeelStyle GetStatusSectionStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.ForeColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDarkDark);
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			return ret;
		}
	}
	/// <summary>
	/// Hot-flat differs from flat only in the three button getters. Editors, popups, calendars,
	/// footers and the rest come unchanged from LookAndFeelFlatKindStdStyles, and the
	/// standalone-button getters pick up these overrides through the base class.
	/// </summary>
	public class LookAndFeelHotFlatKindStdStyles: LookAndFeelFlatKindStdStyles {
		/// <summary>
		/// At rest the button has a uniform 1-pixel ControlDark frame instead of flat's two-tone
		/// edges, so it shows no raised effect until hot-tracked.
		/// </summary>
		public override LookAndFeelStyle GetButtonStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BackColor = Color.FromKnownColor(System.Drawing.KnownColor.Control);
			ret.BorderStyle = BorderStyle.Solid;
			ret.BorderWidth = Unit.Pixel(1);
			ret.HorizontalAlign = HorizontalAlign.Center;
			ret.BorderColor = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			return ret;
		}
		/// <summary>
		/// On hover the edges become two-tone, ControlLightLight top and left and ControlDark right
		/// and bottom. This is lighter than flat's ControlDarkDark hot-track.
		/// </summary>
		public override LookAndFeelStyle GetButtonHotTrackStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			return ret;
		}
		/// <summary>
		/// Pressed reverses the hover colors, with ControlDark top and left and ControlLightLight
		/// right and bottom. As in flat, only side colors are set.
		/// </summary>
		public override LookAndFeelStyle GetButtonPressedStyle() {
			LookAndFeelStyle ret = new LookAndFeelStyle();
			ret.BorderLeft.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderTop.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlDark);
			ret.BorderRight.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			ret.BorderBottom.Color = Color.FromKnownColor(System.Drawing.KnownColor.ControlLightLight);
			return ret;
		}
	}
}
