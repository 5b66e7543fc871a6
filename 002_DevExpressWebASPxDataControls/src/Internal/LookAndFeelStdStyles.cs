/*
 * Builds the default LookAndFeelStyle for each kind of element in three look-and-feel kinds: a
 * plain base, a 3D kind, a flat kind and a hot-flat kind derived from the flat one. A caller picks
 * a kind object and calls its getters; most subclass getters take system colors from
 * System.Drawing.KnownColor and pass each one, together with the new style's Browser, through
 * Utils.EncodeColor before storing it. No getter reads or writes shared state, and each call
 * returns a newly built style, so getters can be called in any order and a caller may change a
 * result without affecting later calls.
 */
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
    /// <summary>
    /// Base kind: nearly every getter returns an empty new LookAndFeelStyle, and only a few set
    /// alignment. A subclass overrides just the getters it needs and inherits the empty results for
    /// the rest.
    /// </summary>
    public class LookAndFeelKindStdStyles {
        /// <summary>
        /// Buttons get centered text even in the base kind; every subclass override below sets the
        /// same centering again, because each builds its own style from scratch rather than calling
        /// this method.
        /// </summary>
        public virtual LookAndFeelStyle GetButtonStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        /// <summary>
        /// Both hot-track and pressed styles are empty here, so in the base kind a button looks the
        /// same in every state unless a subclass overrides them.
        /// </summary>
        public virtual LookAndFeelStyle GetButtonHotTrackStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetButtonPressedStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetEditorStyle() {
            return new LookAndFeelStyle();
        }
        /// <summary>
        /// No subclass in this document overrides the label style, so labels stay unstyled in every
        /// kind shown.
        /// </summary>
        public virtual LookAndFeelStyle GetLabelStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetPopupStyle() {
            return new LookAndFeelStyle();
        }
        /// <summary>
        /// The three standalone-button getters call the virtual button getters instead of building
        /// their own styles. Virtual dispatch sends these calls to the most-derived override, so
        /// standalone buttons look like ordinary buttons in every kind here. For example, on a
        /// hot-flat object this call reaches the hot-flat GetButtonStyle.
        /// </summary>
        public virtual LookAndFeelStyle GetStandaloneButtonStyle() {
            return GetButtonStyle();
        }
        /// <summary>
        /// Follows an override of GetButtonHotTrackStyle the same way; no subclass here overrides
        /// this getter itself.
        /// </summary>
        public virtual LookAndFeelStyle GetStandaloneButtonHotTrackStyle() {
            return GetButtonHotTrackStyle();
        }
        /// <summary>
        /// Follows an override of GetButtonPressedStyle; change that getter to change both pressed
        /// styles together.
        /// </summary>
        public virtual LookAndFeelStyle GetStandaloneButtonPressedStyle() {
            return GetButtonPressedStyle();
        }
        public virtual LookAndFeelStyle GetCalendarStyle() {
            return new LookAndFeelStyle();
        }
        /// <summary>
        /// Calendar elements and selected elements are both centered; subclasses keep the centering
        /// and add highlight colors to the selected element.
        /// </summary>
        public virtual LookAndFeelStyle GetCalendarElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        public virtual LookAndFeelStyle GetCalendarSelectedElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        public virtual LookAndFeelStyle GetDraggedElementStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetPanelStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetTitleStyle() {
            return new LookAndFeelStyle();
        }
        /// <summary>
        /// No subclass here overrides the data item or data cell styles, so these two stay empty in
        /// all kinds.
        /// </summary>
        public virtual LookAndFeelStyle GetDataItemStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetDataCellStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetGroupItemStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetPreviewStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetFooterStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetFooterCellStyle() {
            return new LookAndFeelStyle();
        }
        /// <summary>
        /// Search items are vertically centered in the base kind, and both subclasses keep that
        /// alignment when they add a background color.
        /// </summary>
        public virtual LookAndFeelStyle GetSearchItemStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.VerticalAlign = VerticalAlign.Middle;
            return resStyle;
        }
        public virtual LookAndFeelStyle GetSearchEditorStyle() {
            return new LookAndFeelStyle();
        }
        public virtual LookAndFeelStyle GetStatusSectionStyle() {
            return new LookAndFeelStyle();
        }
    }
    /// <summary>
    /// 3D kind: raised, outset buttons and inset editors with two-pixel borders, and single-pixel
    /// solid borders on popups and calendars. It does not override the label, data item, data cell
    /// or search editor getters.
    /// </summary>
    public class LookAndFeelStyle3DKindStdStyles: LookAndFeelKindStdStyles {
        public override LookAndFeelStyle GetButtonStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            // Each color is encoded with the Browser of the style being built, so the style must
            // exist before any color is assigned.
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderStyle = BorderStyle.Outset;
            // A width of 2 together with the Outset style gives the raised button edge; the
            // pressed style below switches only the border style, to Inset.
            resStyle.BorderWidth = 2;
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        /// <summary>
        /// Hot tracking uses a solid border with light left and top edges and dark right and bottom
        /// edges. Only border style and edge colors are set here; width, background and alignment
        /// are left unset in this style.
        /// </summary>
        public override LookAndFeelStyle GetButtonHotTrackStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            return resStyle;
        }
        /// <summary>
        /// Only the border style changes, to Inset; no color, width or alignment is set in the
        /// pressed style.
        /// </summary>
        public override LookAndFeelStyle GetButtonPressedStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderStyle = BorderStyle.Inset;
            return resStyle;
        }
        /// <summary>
        /// Editors use the window background with a two-pixel inset border, which mirrors the
        /// outset border of the button style.
        /// </summary>
        public override LookAndFeelStyle GetEditorStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Window);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderWidth = 2;
            resStyle.BorderStyle = BorderStyle.Inset;
            return resStyle;
        }
        /// <summary>
        /// Popups and calendars share the same settings: window background and a one-pixel solid
        /// border in the darkest control shade.
        /// </summary>
        public override LookAndFeelStyle GetPopupStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Window);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            return resStyle;
        }
        public override LookAndFeelStyle GetCalendarStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Window);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            return resStyle;
        }
        /// <summary>
        /// Matches the base version exactly: centered, with no colors.
        /// </summary>
        public override LookAndFeelStyle GetCalendarElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        /// <summary>
        /// The selected calendar element adds the system highlight background and highlight text
        /// color on top of the centering.
        /// </summary>
        public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Highlight);
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.HighlightText); 
            return resStyle;
        }
        /// <summary>
        /// Dragged elements get a dark control background plus an alpha filter. The filter is added
        /// to the style's Filters collection and its Opacity is then set to 40; the flat kind
        /// builds the same style.
        /// </summary>
        public override LookAndFeelStyle GetDraggedElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            LookAndFeelStyleAlphaFilter alphaFilter = new LookAndFeelStyleAlphaFilter();
            resStyle.Filters.Add(alphaFilter);
            alphaFilter.Opacity = 40;
            return resStyle;
        }
        /// <summary>
        /// Panels reverse the usual pairing: the dark control shade is used as background and the
        /// control color is used for the text.
        /// </summary>
        public override LookAndFeelStyle GetPanelStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetTitleStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        /// <summary>
        /// The group item, footer and footer cell getters in this kind set only the control
        /// background color.
        /// </summary>
        public override LookAndFeelStyle GetGroupItemStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        /// <summary>
        /// Preview text uses a fixed blue, assigned directly rather than passed through
        /// Utils.EncodeColor as the system colors are; the flat kind does the same.
        /// </summary>
        public override LookAndFeelStyle GetPreviewStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.ForeColor = System.Drawing.Color.Blue;
            return resStyle;
        }
        public override LookAndFeelStyle GetFooterStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetFooterCellStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetSearchItemStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.VerticalAlign = VerticalAlign.Middle;
            return resStyle;
        }
        /// <summary>
        /// The status section sets fore, back and border colors, a one-pixel solid border, and
        /// turns Wrap off. The flat kind uses the same settings.
        /// </summary>
        public override LookAndFeelStyle GetStatusSectionStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            resStyle.Wrap = false;
            return resStyle;
        }
    }
    /// <summary>
    /// Flat kind: one-pixel solid borders whose edges are colored separately, with lighter left and
    /// top edges on raised parts and darker left and top edges on sunken parts. The hot-flat kind
    /// derives from this class and inherits every getter it does not replace.
    /// </summary>
    public class LookAndFeelFlatKindStdStyles: LookAndFeelKindStdStyles {
        /// <summary>
        /// The button gets a one-pixel solid border with light left and top edges and a medium-dark
        /// right and bottom, giving a slight raised edge without the 3D outset style.
        /// </summary>
        public override LookAndFeelStyle GetButtonStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            return resStyle;
        }
        /// <summary>
        /// Hot tracking deepens the right and bottom edges from ControlDark to ControlDarkDark and
        /// keeps the light left and top edges. Only the four edge colors are set; style and width
        /// are not set here.
        /// </summary>
        public override LookAndFeelStyle GetButtonHotTrackStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            return resStyle;
        }
        /// <summary>
        /// Pressed swaps the hot-track colors: the dark shade moves to the left and top edges and
        /// the light shade to the right and bottom, so the button reads as sunken.
        /// </summary>
        public override LookAndFeelStyle GetButtonPressedStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            return resStyle;
        }
        /// <summary>
        /// The editor border is sunken: dark left and top edges and lighter right and bottom edges,
        /// on the window background.
        /// </summary>
        public override LookAndFeelStyle GetEditorStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Window);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLight);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLight);
            return resStyle;
        }
        /// <summary>
        /// Unlike the 3D popup, the flat popup sets no background color, only a one-pixel solid
        /// ControlDark border.
        /// </summary>
        public override LookAndFeelStyle GetPopupStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            return resStyle;
        }
        /// <summary>
        /// The calendar uses the lighter ControlDark border, where the 3D kind uses
        /// ControlDarkDark.
        /// </summary>
        public override LookAndFeelStyle GetCalendarStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Window);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            return resStyle;
        }
        /// <summary>
        /// Same as the base centering; the selected element below also adds highlight colors.
        /// </summary>
        public override LookAndFeelStyle GetCalendarElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            return resStyle;
        }
        public override LookAndFeelStyle GetCalendarSelectedElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Highlight);
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.HighlightText); 
            return resStyle;
        }
        /// <summary>
        /// Same settings as the 3D dragged style: a ControlDark background and an alpha filter with
        /// Opacity 40.
        /// </summary>
        public override LookAndFeelStyle GetDraggedElementStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            LookAndFeelStyleAlphaFilter alphaFilter = new LookAndFeelStyleAlphaFilter();
            resStyle.Filters.Add(alphaFilter);
            alphaFilter.Opacity = 40;
            return resStyle;
        }
        public override LookAndFeelStyle GetPanelStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetTitleStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetGroupItemStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        public override LookAndFeelStyle GetPreviewStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.ForeColor = System.Drawing.Color.Blue;
            return resStyle;
        }
        public override LookAndFeelStyle GetFooterStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            return resStyle;
        }
        /// <summary>
        /// Besides the control background, footer cells get sunken edge colors (dark left and top,
        /// lightest right and bottom). No border style or width is set in this method.
        /// </summary>
        public override LookAndFeelStyle GetFooterCellStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            return resStyle;
        }
        /// <summary>
        /// Keeps the base vertical centering and adds the control background, the same as the 3D
        /// search item.
        /// </summary>
        public override LookAndFeelStyle GetSearchItemStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.VerticalAlign = VerticalAlign.Middle;
            return resStyle;
        }
        /// <summary>
        /// Only this kind, and the hot-flat kind by inheritance, gives the search editor a style:
        /// sunken edge colors with no border style, width or background set.
        /// </summary>
        public override LookAndFeelStyle GetSearchEditorStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            return resStyle;
        }
        /// <summary>
        /// The same status-section settings as the 3D kind.
        /// </summary>
        public override LookAndFeelStyle GetStatusSectionStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.ForeColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDarkDark);
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            resStyle.Wrap = false;
            return resStyle;
        }
    }
    /// <summary>
    /// Hot-flat kind: replaces only the three button getters and inherits every other style,
    /// including the editor, popup and status styles, from the flat kind.
    /// </summary>
    public class LookAndFeelHotFlatKindStdStyles: LookAndFeelFlatKindStdStyles {
        /// <summary>
        /// The resting button has a single uniform ControlDark border on all four sides, with no
        /// light or dark edge split. Edge shading appears only in the hot-track and pressed styles
        /// below.
        /// </summary>
        public override LookAndFeelStyle GetButtonStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BackColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.Control);
            resStyle.BorderStyle = BorderStyle.Solid;
            resStyle.BorderWidth = 1;
            resStyle.HorizontalAlign = HorizontalAlign.Center;
            resStyle.BorderColor = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            return resStyle;
        }
        /// <summary>
        /// Hot tracking adds a raised edge: light left and top edges and ControlDark right and
        /// bottom edges. This is softer than the flat kind, which uses ControlDarkDark for those
        /// edges.
        /// </summary>
        public override LookAndFeelStyle GetButtonHotTrackStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            return resStyle;
        }
        /// <summary>
        /// Pressed reverses the hot-track colors, putting ControlDark on the left and top and the
        /// lightest shade on the right and bottom. Through the base standalone getters, standalone
        /// buttons in this kind get these same three button styles.
        /// </summary>
        public override LookAndFeelStyle GetButtonPressedStyle() {
            LookAndFeelStyle resStyle = new LookAndFeelStyle();
            resStyle.BorderLeft.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderTop.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlDark);
            resStyle.BorderRight.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            resStyle.BorderBottom.Color = Utils.EncodeColor(resStyle.Browser, System.Drawing.KnownColor.ControlLightLight);
            return resStyle;
        }
    }
}
