/*
 * Declares the grid's layout and appearance properties. Most of them store their value under a
 * short string key through typed Get/Set helpers, each given a default that matches the
 * DefaultValue attribute. Setters of size, paging, scrolling and footer properties then call
 * CalcHeight, CalcWidth, CorrectHeightWidth or ResetControlsCreated, according to which dimension
 * or element structure the value touches. Padding, spacing, grid lines and background image go to
 * the control's TableStyle instead. Option, image and look-and-feel objects are created on first
 * access with the grid as their owner.
 */
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer,
		IGetDataController, IDataControllerOwner, IDataControllerRowComparer,
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {

		/// <summary>
		/// The default 20 passed to both GetUnitProperty and SetUnitProperty must stay equal to the
		/// "20px" in DefaultValue. The designer compares against the attribute to decide whether to
		/// persist a value, so a mismatch would drop or keep values wrongly.
		/// </summary>
		[
		Bindable(true), Description("Gets or sets the height of the StatusBar of the StatusBarType.Regular type."),
		DefaultValue(typeof(Unit), "20px"), Category("StatusBars")
		]
		public Unit StatusBarHeight {
			get { return GetUnitProperty("StatusBarHeight", 20); }
			// A change here affects both the status bars and the overall height, so it calls
			// SyncGridToStatusBars and then CalcHeight after storing the value.
			set {
				SetUnitProperty("StatusBarHeight", 20, value);
				SyncGridToStatusBars();
				CalcHeight();
			}
		}
		[
		DefaultValue(1), Bindable(true), Description("Gets or sets the amount of space between the bar items in the grid's status bars."),
		Category("StatusBars")
		]
		public int StatusBarItemSpacing {
			get { return GetIntProperty("StatBarItemSpcng", 1); }
			// Negative input is clamped to zero, so -3 is stored as 0. Zero is a valid value and
			// differs from the default of 1.
			set { SetIntProperty("StatBarItemSpcng", 1, value > 0 ? value : 0); }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object containing the grid control's layout options."), Category("Layout")
		]
		public LayoutOptions LayoutOptions {
			get {
				if(layoutOptions == null) {
					layoutOptions = new LayoutOptions(this);
				}
				return layoutOptions;
			}
		}
		[
		DefaultValue(0), Description("Gets or sets the amount of space between the contents of a grid cell and the cell's border."),
		Bindable(true), Category("Layout")
		]
		public virtual int CellPadding {
			// Reading does not force the style into existence: until ControlStyleCreated is true
			// the getter reports 0. The cast assumes the control style is a TableStyle; any other
			// style type would throw InvalidCastException.
			get { return ControlStyleCreated ? ((TableStyle) ControlStyle).CellPadding : 0; }
			// Reading ControlStyle here creates the style if needed, so setting a value always
			// materializes the TableStyle, while getting never does.
			set { ((TableStyle) ControlStyle).CellPadding = value; }
		}
		[
		DefaultValue(0), Bindable(true), Description("Gets or sets the amount of space between grid cells."),
		Category("Layout")
		]
		public virtual int CellSpacing {
			// Same pattern as CellPadding: 0 is reported until the style exists, and the setter
			// creates the style on demand.
			get { return ControlStyleCreated ? ((TableStyle) ControlStyle).CellSpacing : 0; }
			set { ((TableStyle) ControlStyle).CellSpacing = value; }
		}
		[
		DefaultValue(typeof(Unit), "20px"), Bindable(true),
		Description("Gets or sets the height of an item within the grid control."), Category("Layout")
		]
		public Unit ItemHeight {
			get { return GetUnitProperty("ItemHeight", 20); }
			// Item height feeds the computed grid height, so CalcHeight runs after every
			// assignment, even when the value is unchanged.
			set {
				SetUnitProperty("ItemHeight", 20, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Gets or sets the height of the item being edited within the grid control."), Category("Layout")
		]
		public Unit EditItemHeight {
			// EditItemHeight defaults to Unit.Empty and its setter triggers no recalculation,
			// unlike ItemHeight.
			get { return GetUnitProperty("EditItemHeight", Unit.Empty); }
			set { SetUnitProperty("EditItemHeight", Unit.Empty, value); }
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Gets or sets the height of column headers."), Category("Layout")
		]
		public Unit HeaderHeight {
			get { return GetUnitProperty("HeaderHeight", Unit.Empty); }
			// The header height defaults to Unit.Empty rather than a pixel value, but any
			// assignment still calls CalcHeight.
			set {
				SetUnitProperty("HeaderHeight", Unit.Empty, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Gets or sets the height of column headers."), Category("Layout")
		]
		public Unit GroupHeaderWidth {
			get { return GetUnitProperty("GroupHeaderWidth", Unit.Empty); }
			// The value changes how the group header is built, so ResetControlsCreated is called
			// instead of a size recalculation.
			set {
				SetUnitProperty("GroupHeaderWidth", Unit.Empty, value);
				ResetControlsCreated();
			}
		}
		[
		DefaultValue(typeof(Unit), "40px"), Bindable(true),
		Description("Determines the height of the Preview section."), Category("Layout")
		]
		public Unit PreviewHeight {
			get { return GetUnitProperty("PreviewHeight", 40); }
			set {
				SetUnitProperty("PreviewHeight", 40, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), "20px"), Bindable(true),
		Description("Gets or sets the button width displayed within cells of the Indicator panel and RowBtnColumn columns (if any)."),
		Category("Layout")
		]
		public Unit RowBtnWidth {
			get { return GetUnitProperty("RowBtnWidth", 20); }
			// Row button width contributes to horizontal layout, so the setter calls CalcWidth
			// rather than CalcHeight.
			set {
				SetUnitProperty("RowBtnWidth", 20, value);
				CalcWidth();
			}
		}
		[
		DefaultValue(typeof(Unit), "15px"), Bindable(true),
		Description("Gets or sets the width of the Indicator panel in the ASPxGrid control."), Category("Layout")
		]
		public Unit IndicatorWidth {
			get { return GetUnitProperty("IndicatorWidth", 15); }
			// The indicator panel width also feeds CalcWidth, and its default of 15 must match
			// "15px" in the attribute.
			set {
				SetUnitProperty("IndicatorWidth", 15, value);
				CalcWidth();
			}
		}
		[
		DefaultValue(typeof(Unit), "15px"), Bindable(true),
		Description("Gets or sets the width of buttons that expand/collapse group rows."), Category("Layout")
		]
		public Unit ExpandBtnWidth {
			// The expand-button width and height below use the keys "ExpBtnWidth" and
			// "ExpBtnHeight", and their setters call no recalculation.
			get { return GetUnitProperty("ExpBtnWidth", 15); }
			set { SetUnitProperty("ExpBtnWidth", 15, value); }
		}
		[
		DefaultValue(typeof(Unit), "15px"), Bindable(true),
		Description("Gets or sets the height of buttons that expand/collapse group rows."), Category("Layout")
		]
		public Unit ExpandBtnHeight {
			get { return GetUnitProperty("ExpBtnHeight", 15); }
			set { SetUnitProperty("ExpBtnHeight", 15, value); }
		}
		[
		DefaultValue(typeof(Unit), "20px"), Bindable(true),
		Description("Determines the width of search buttons displayed within the ItemType.Search grid item."),
		Category("Layout")
		]
		public Unit SearchBtnWidth {
			// The search button width, stored as "SrchBtnWidth", is only stored; no layout method
			// is called when it changes.
			get { return GetUnitProperty("SrchBtnWidth", 20); }
			set { SetUnitProperty("SrchBtnWidth", 20, value); }
		}
		[
		DefaultValue(typeof(Unit), "20px"), Bindable(true),
		Description("Gets or sets the horizontal indent when displaying a group row."), Category("Layout")
		]
		public Unit GroupRowIndent {
			get { return GetUnitProperty("GroupRowIndent", 20); }
			set { SetUnitProperty("GroupRowIndent", 20, value); }
		}
		[
		DefaultValue(typeof(Unit), "20px"), Bindable(true),
		Description("Gets or sets the height of the Title section."), Category("Layout")
		]
		public Unit TitleHeight {
			get { return GetUnitProperty("TitleHeight", 20); }
			// The title section height participates in the total height, hence the CalcHeight
			// call.
			set {
				SetUnitProperty("TitleHeight", 20, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), "40px"), Bindable(true),
		Description("Gets or sets the Group Panel's height."), Category("Layout")
		]
		public Unit GroupPanelHeight {
			get { return GetUnitProperty("GroupPanelHeight", 40); }
			set {
				// The group panel defaults to 40, twice the 20 used by most other row heights, and
				// its change is folded into the height through CalcHeight.
				SetUnitProperty("GroupPanelHeight", 40, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Gets or sets the height of the grid footer."), Category("Layout")
		]
		public Unit FooterHeight {
			get { return GetUnitProperty("FooterHeight", Unit.Empty); }
			set {
				SetUnitProperty("FooterHeight", Unit.Empty, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Determines the height of the ItemType.Search grid item."), Category("Layout")
		]
		public Unit SearchItemHeight {
			get { return GetUnitProperty("SrchItemHeight", Unit.Empty); }
			// The search item height, stored under "SrchItemHeight", defaults to Unit.Empty and
			// triggers CalcHeight.
			set {
				SetUnitProperty("SrchItemHeight", Unit.Empty, value);
				CalcHeight();
			}
		}
		[
		DefaultValue(typeof(Unit), ""), Bindable(true),
		Description("Gets or sets the size of scroll bars when native scrolling is not used (the LayoutOptions.NativeScrolling option is set to false)."), Category("Layout")
		]
		public Unit ScrollBarSize {
			get { return GetUnitProperty("ScrlBarSize", Unit.Empty); }
			// The scroll bar size changes both dimensions and the rendered structure.
			// CorrectHeightWidth(true) runs first, then ResetControlsCreated.
			set {
				SetUnitProperty("ScrlBarSize", Unit.Empty, value);
				CorrectHeightWidth(true);
				ResetControlsCreated();
			}
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(12), Bindable(true), Description("Gets or sets the number of rows to display within a single page of the grid control."), Category("Layout")
		]
		public int PageSize {
			get { return GetIntProperty("PageSize", 12); }
			// The assignment goes through SetPageSize rather than SetIntProperty directly, and
			// CorrectHeightWidth(true) is called afterwards because the row count affects the
			// sizes.
			set {
				SetPageSize(value);
				CorrectHeightWidth(true);
			}
		}
		[
		Bindable(true), Category("Layout"), DefaultValue(FooterMode.Auto),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Description("Gets or sets a value specifying the mode in which footer cells are displayed.")
		]
		public FooterMode FooterMode {
			get { return (FooterMode) GetEnumProperty("FooterMode", FooterMode.Auto); }
			// The enum is stored via SetEnumProperty and cast back on read. The footer mode
			// changes which elements exist, so the setter calls ResetControlsCreated.
			set {
				SetEnumProperty("FooterMode", FooterMode.Auto, value);
				ResetControlsCreated();
			}
		}
		[
		Bindable(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(typeof(Unit), ""), Description("Gets or sets the height of the grid control."), Category("Layout")
		]
		public override Unit Height {
			get { return GetUnitProperty("Height", Unit.Empty); }
			set {
				SetHeight(value);
				CalcWidth();
			}
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Description("Gets or sets the width of a grid control."), Bindable(true), Category("Layout"),
		DefaultValue(typeof(Unit), "")
		]
		public override Unit Width {
			get { return GetUnitProperty("Width", Unit.Empty); }
			set { SetWidth(value); }
		}
		[
		Bindable(true), Description("Gets or sets a value indicating which scrollbars are displayed."), Category("Layout"),
		DefaultValue(ScrollBars.Auto), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)
		]
		public ScrollBars ScrollBars {
			get { return (ScrollBars) GetEnumProperty("ScrollBars", ScrollBars.Auto); }
			// The scroll bar mode affects both sizing and the control tree, so it follows the same
			// two-step sequence as ScrollBarSize.
			set {
				SetEnumProperty("ScrollBars", ScrollBars.Auto, value);
				CorrectHeightWidth(true);
				ResetControlsCreated();
			}
		}
		[
		Bindable(true), Description("Determines the vertical position of the ItemType.Search grid item."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), Category("Layout"), DefaultValue(VerticalPosition.Top)
		]
		public VerticalPosition SearchItemPosition {
			get { return (VerticalPosition) GetEnumProperty("SearchPos", VerticalPosition.Top); }
			set {
				// Moving the search item between top and bottom only needs the controls rebuilt;
				// no size method is called.
				SetEnumProperty("SearchPos", VerticalPosition.Top, value);
				ResetControlsCreated();
			}
		}
		[
		Description("Determines the number of characters in the Preview section."), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Bindable(true), Category("Layout"), DefaultValue(0)
		]
		public int PreviewMaxLength {
			get { return GetIntProperty("PvMaxLength", 0); }
			set {
				// Negative lengths are clamped to zero, and zero is also the default, so -5 and 0
				// are stored identically. Rebuilding controls follows every assignment.
				SetIntProperty("PvMaxLength", 0, value > 0 ? value : 0);
				ResetControlsCreated();
			}
		}
		[
		Category("Appearance"), Description("Gets the LookAndFeel object that manages the grid's appearance. "),
		NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public LookAndFeel LookAndFeel {
			get {
				if(lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if(IsTrackingViewState)
						((IStateManager) lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}
		[
		Bindable(true), Description("Gets or sets the style of grid lines."), Category("Appearance"),
		DefaultValue(GridLines.Both)
		]
		public virtual GridLines GridLines {
			// Until the style exists, the getter returns GridLines.Both, which matches
			// DefaultValue.
			get { return ControlStyleCreated ? ((TableStyle) ControlStyle).GridLines : GridLines.Both; }
			set { ((TableStyle) ControlStyle).GridLines = value; }
		}
		[
		Bindable(true), Category("Appearance"),
		Description("Gets or sets a value that specifies the visibility of the grid lines between the grid's button elements."),
		DefaultValue(GridLinesBetweenButtons.Default)
		]
		public virtual GridLinesBetweenButtons GridLinesBetweenButtons {
			// These grid lines are kept in the grid's own property storage, not in the TableStyle
			// as GridLines is.
			get { return (GridLinesBetweenButtons) GetEnumProperty("GridLinesBetweenButtons", GridLinesBetweenButtons.Default); }
			set { SetEnumProperty("GridLinesBetweenButtons", GridLinesBetweenButtons.Default, value); }
		}
		[
		Bindable(true), Category("Appearance"), DefaultValue(BorderCollapse.Default),
		Description("Determines whether the row and cell borders of the ASPxGrid control are joined in a single border or detached as in standard HTML.")
		]
		public virtual BorderCollapse BorderCollapse {
			get { return (BorderCollapse) GetEnumProperty("BorderCollapse", BorderCollapse.Default); }
			set { SetEnumProperty("BorderCollapse", BorderCollapse.Default, value); }
		}
		[
		Bindable(true), Category("Appearance"), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("Gets or sets the path to the grid control's background image."), DefaultValue("")
		]
		public virtual string BackImageUrl {
			// An empty string is returned without creating the style. The designer attribute
			// supplies an image URL editor for the property grid.
			get { return ControlStyleCreated ? ((TableStyle) ControlStyle).BackImageUrl : ""; }
			set { ((TableStyle) ControlStyle).BackImageUrl = value; }
		}
		[
		Bindable(true), Category("Appearance"), DefaultValue(typeof(Color), "Highlight"),
		Description("Gets or sets the background color of the currently selected row within the grid control.")
		]
		public System.Drawing.Color SelectedBackColor {
			// The defaults are the system Highlight and HighlightText known colors, which follow
			// the platform's color scheme rather than fixed RGB values.
			get { return GetColorProperty("SelBackColor", System.Drawing.Color.FromKnownColor(KnownColor.Highlight)); }
			set { SetColorProperty("SelBackColor", System.Drawing.Color.FromKnownColor(KnownColor.Highlight), value); }
		}
		[
		DefaultValue(typeof(Color), "HighlightText"), Description("Gets or sets the foreground color of the currently selected row within the grid control."),
		Bindable(true), Category("Appearance")
		]
		public System.Drawing.Color SelectedForeColor {
			get { return GetColorProperty("SelForeColor", System.Drawing.Color.FromKnownColor(KnownColor.HighlightText)); }
			set { SetColorProperty("SelForeColor", System.Drawing.Color.FromKnownColor(KnownColor.HighlightText), value); }
		}
		[
		Bindable(true), DefaultValue(BorderStyle.Dashed),
		Category("Appearance"), Description("Gets or sets the style of the focused row border in the grid.")
		]
		public BorderStyle FocusedBorderStyle {
			// The focused row border defaults to a dashed style in the system Highlight color,
			// stored under "FocusBrdStyle" and "FocusBrdColor".
			get { return (BorderStyle) GetEnumProperty("FocusBrdStyle", BorderStyle.Dashed); }
			set { SetEnumProperty("FocusBrdStyle", BorderStyle.Dashed, value); }
		}
		[
		Bindable(true), DefaultValue(typeof(Color), "Highlight"),
		Category("Appearance"), Description("Gets or sets the color of the focused row border in the grid.")
		]
		public System.Drawing.Color FocusedBorderColor {
			get { return GetColorProperty("FocusBrdColor", System.Drawing.Color.FromKnownColor(KnownColor.Highlight)); }
			set { SetColorProperty("FocusBrdColor", System.Drawing.Color.FromKnownColor(KnownColor.Highlight), value); }
		}
		[
		Category("Appearance"), Description("Contains a set of flags controlling the appearance of grid control elements."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public AppearanceOptions AppearanceOptions {
			get {
				if(appearanceOptions == null) {
					appearanceOptions = new AppearanceOptions(this);
				}
				return appearanceOptions;
			}
		}
		[
		Category("Appearance"), Description("Gets an object that contains the paths to the images displayed within the grid's bar buttons."),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public ASPxGridImages Images {
			get {
				if(images == null) {
					images = new ASPxGridImages(this);
				}
				return images;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.ContentHidden), TemplateContainer(typeof(ASPxGridCell))
		]
		public virtual ITemplate ItemTemplate { get { return itemTemplate; } set { itemTemplate = value; } }
		[
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.ContentHidden), TemplateContainer(typeof(ASPxGridCell))
		]
		public virtual ITemplate EditItemTemplate { get { return editItemTemplate; } set { editItemTemplate = value; } }
		[
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.ContentHidden), TemplateContainer(typeof(ASPxGridCell))
		]
		public virtual ITemplate GroupItemTemplate { get { return groupItemTemplate; } set { groupItemTemplate = value; } }
		[
		PersistenceMode(PersistenceMode.InnerProperty), Browsable(false), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.ContentHidden), TemplateContainer(typeof(ASPxGridCell))
		]
		public virtual ITemplate HeaderTemplate { get { return headerTemplate; } set { headerTemplate = value; } }
	}
}
