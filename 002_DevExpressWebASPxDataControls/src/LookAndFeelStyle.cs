/*
 * Defines a table-cell style that adds four per-side borders, a filter collection and three layout
 * flags to the base TableItemStyle, and turns them into CSS either in a HashAttributeCollection or
 * on an HtmlTextWriter. The side borders and filters are created on first access and start
 * tracking view state if the style already tracks it. Their state is saved next to the base state
 * in a six-slot array. Copy, merge, assign and reset run inside BeginUpdate/EndUpdate, so the
 * owner hears about a change once, when the nesting counter falls back to zero. Filter output is
 * added only when the browser, detected once per instance from the current request, has the IE6
 * type.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Globalization;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxDataControls.Design;
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelStyle : TableItemStyle, IStateManager, ILookAndFeelStyleFiltersOwner {
		/// <summary>
		/// Receives OnLookAndFeelStyleChanged through Changed. It stays null when the parameterless
		/// constructor is used, and such a style notifies nobody.
		/// </summary>
		private ILookAndFeelStyleOwner owner = null;
		/// <summary>
		/// The side borders and the filter collection stay null until their property is first read.
		/// </summary>
		private LookAndFeelStyleBorder borderLeft = null;
		private LookAndFeelStyleBorder borderTop = null;
		private LookAndFeelStyleBorder borderRight = null;
		private LookAndFeelStyleBorder borderBottom = null;
		private LookAndFeelStyleFilterCollection filters = null;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public ILookAndFeelStyleOwner Owner { get { return owner; } }
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Gets or sets the left border settings of the server control element.")]
		public LookAndFeelStyleBorder BorderLeft {
			get {
				// A side created after tracking has begun must start tracking at once. Otherwise
				// settings made on it later would not be written to view state.
				if (borderLeft == null) {
					borderLeft = new LookAndFeelStyleBorderLeft();
					if (IsTrackingViewState)
						((IStateManager)borderLeft).TrackViewState();
				}
				return borderLeft;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Gets or sets the top border settings of the server control element.")]
		public LookAndFeelStyleBorder BorderTop {
			get {
				if (borderTop == null) {
					borderTop = new LookAndFeelStyleBorderTop();
					if (IsTrackingViewState)
						((IStateManager)borderTop).TrackViewState();
				}
				return borderTop;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Gets or sets the right border settings of the server control element.")]
		public LookAndFeelStyleBorder BorderRight {
			get {
				if (borderRight == null) {
					borderRight = new LookAndFeelStyleBorderRight();
					if (IsTrackingViewState)
						((IStateManager)borderRight).TrackViewState();
				}
				return borderRight;
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DescriptionAttribute("Gets or sets the bottom border settings of the server control element.")]
		public LookAndFeelStyleBorder BorderBottom {
			get {
				if (borderBottom == null) {
					borderBottom = new LookAndFeelStyleBorderBottom();
					if (IsTrackingViewState)
						((IStateManager)borderBottom).TrackViewState();
				}
				return borderBottom;
			}
		}
		[Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance")]
		[Description("Gets the collection of filters applied to the object.")]
		public LookAndFeelStyleFilterCollection Filters {
			get {
				if (filters == null) {
					// Passes this style as the filter owner, so a change in the collection calls
					// back into OnLookAndFeelStyleFilterChanged and then Changed.
					filters = new LookAndFeelStyleFilterCollection(this);
					if (IsTrackingViewState)
						((IStateManager)filters).TrackViewState();
				}
				return filters;
			}
		}
		[Category("Layout"), Description("Gets or sets a value that specifies whether the end of a string is truncated and an ellipsis is displayed instead, when the value does not fit into an object's bounds."), DefaultValue(true), NotifyParentProperty(true)]
		public bool EndEllipsis {
			// The default given here (true) must match the value Reset restores and the value the
			// Empty check expects, or a reset style would not count as empty.
			get { return Utils.GetBooleanProperty(ViewState, "EndEllipsis", true); }
			set { Utils.SetBooleanProperty(ViewState, "EndEllipsis", true, value); }
		}
		[Category("Layout"), Description("Gets or sets a value determining whether the control's element width is set by the LookAndFeelStyle.Width property or by the width of its contents."), DefaultValue(false), NotifyParentProperty(true)]
		public bool FixedWidth {
			get { return Utils.GetBooleanProperty(ViewState, "FixedWidth", false); }
			set { Utils.SetBooleanProperty(ViewState, "FixedWidth", false, value); }
		}
		[Category("Layout"), DefaultValue(false), Description("Gets or sets a value determining whether the control's element height is specified via the Height property or via its content height. "), NotifyParentProperty(true)]
		public bool FixedHeight {
			get { return Utils.GetBooleanProperty(ViewState, "FixedHeight", false); }
			set { Utils.SetBooleanProperty(ViewState, "FixedHeight", false, value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new Unit Width { get { return Unit.Empty; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public new Unit Height { get { return Unit.Empty; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool Empty
		{
			get
			{
				// True only when every base property, every side border, the filters and all three
				// flags are at their defaults. Reading BorderLeft and the other sides here creates
				// those objects as a side effect.
				return (CssClass == "") && BackColor.IsEmpty && BorderColor.IsEmpty &&
					(BorderWidth.IsEmpty && BorderStyle == BorderStyle.NotSet && !Font.Bold && !Font.Italic &&
					((Font.Names == null) || (Font.Names.Length == 0)) && !Font.Overline &&
					Font.Size.IsEmpty && !Font.Strikeout && !Font.Underline && ForeColor.IsEmpty &&
					(HorizontalAlign == HorizontalAlign.NotSet) && (VerticalAlign == VerticalAlign.NotSet) &&
					(Wrap == true) && BorderLeft.Empty && BorderTop.Empty && BorderRight.Empty && BorderBottom.Empty &&
					Filters.Empty && EndEllipsis && !FixedWidth && !FixedHeight);
			}
		}
		/// <summary>
		/// Detected on first use by GetBrowser and kept for the life of this instance.
		/// </summary>
		Browser browser = null;
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal Browser Browser { get { return GetBrowser(); } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal bool IsIE { get { return Browser.BrowserType == BrowserType.IE6; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal bool IsSafari { get { return Browser.BrowserType == BrowserType.Safari; } }
		/// <summary>
		/// Nesting depth of BeginUpdate calls, which keeps Changed silent while it is above zero.
		/// </summary>
		int updateLock = 0;
		public LookAndFeelStyle() {
		}
		public LookAndFeelStyle(ILookAndFeelStyleOwner owner) {
			this.owner = owner;
		}
		public override string ToString() {
			// Returns an empty string instead of the type name.
			return string.Empty;
		}
		/// <summary>
		/// Converts the Style-level properties into CSS name/value pairs; each property is added
		/// only when it is set.
		/// </summary>
		public void AddBaseAttributesToCollection(HashAttributeCollection attributes) {
			if (!ForeColor.IsEmpty)
				attributes.Add("color", ColorTranslator.ToHtml(ForeColor));
			if (!BackColor.IsEmpty)
				attributes.Add("background-color", ColorTranslator.ToHtml(BackColor));
			if (!BorderColor.IsEmpty)
				attributes.Add("border-color", ColorTranslator.ToHtml(BorderColor));
			if (!BorderWidth.IsEmpty) {
				attributes.Add("border-width", BorderWidth.ToString(CultureInfo.InvariantCulture));
				// A width with no style gets "solid" only when the width is nonzero. For example,
				// 2px gives border-width:2px and border-style:solid, while 0px gives border-width
				// alone.
				if (BorderStyle == BorderStyle.NotSet) {
					if (BorderWidth.Value != 0)
						attributes.Add("border-style", "solid");
				}
				else
					attributes.Add("border-style", Enum.Format(typeof(BorderStyle), BorderStyle, "G"));
			}
			else
				if (BorderStyle != BorderStyle.NotSet)
					attributes.Add("border-style", Enum.Format(typeof(BorderStyle), BorderStyle, "G"));
			// Several family names are joined with commas, e.g. {"Arial","Tahoma"} becomes
			// "Arial,Tahoma".
			if (Font.Names.Length > 0)
				attributes.Add("font-family", Font.Names.Length == 1 ? Font.Names[0] : string.Join(",", Font.Names));
			if (!Font.Size.IsEmpty)
				attributes.Add("font-size", Font.Size.ToString(CultureInfo.InvariantCulture));
			if (Font.Bold)
				attributes.Add("font-weight", "bold");
			if (Font.Italic)
				attributes.Add("font-style", "italic");
			// Builds a space-separated decoration list. For example, Underline plus Strikeout
			// gives "underline line-through"; Overline alone gives " overline" with a leading
			// space.
			string decoration = string.Empty;
			if (Font.Underline)
				decoration = "underline";
			if (Font.Overline)
				decoration += " overline";
			if (Font.Strikeout)
				decoration += " line-through";
			if (decoration.Length > 0)
				attributes.Add("text-decoration", decoration);
			// Height and Width here resolve to the hiding members, which always read empty, so
			// neither entry is ever added.
			if (!Height.IsEmpty)
				attributes.Add("height", Height.ToString(CultureInfo.InvariantCulture));
			if (!Width.IsEmpty)
				attributes.Add("width", Width.ToString(CultureInfo.InvariantCulture));
		}
		/// <summary>
		/// Fills the collection in the same order that AddAttributesToRender writes: base
		/// properties, alignment and wrap, the four sides, then filters on IE.
		/// </summary>
		public void AddAttributesToCollection(HashAttributeCollection attributes) {
			AddBaseAttributesToCollection(attributes);
			AddTableItemStyleAttributesToCollection(attributes);
			BorderLeft.AddAttributesToCollection(attributes);
			BorderTop.AddAttributesToCollection(attributes);
			BorderRight.AddAttributesToCollection(attributes);
			BorderBottom.AddAttributesToCollection(attributes);
			if (IsIE)
				Filters.AddAttributesToCollection(attributes);
		}
		public override void AddAttributesToRender(HtmlTextWriter writer, WebControl owner) {
			// Copies into a plain Style so the base renderer writes only Style-level attributes.
			// Alignment and wrap then follow as CSS through AddTableItemStyleAttributesToRender.
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);
			AddTableItemStyleAttributesToRender(writer, owner);
			BorderLeft.AddAttributesToRender(writer);
			BorderTop.AddAttributesToRender(writer);
			BorderRight.AddAttributesToRender(writer);
			BorderBottom.AddAttributesToRender(writer);
			if (IsIE)
				Filters.AddAttributesToRender(writer);
		}
		public void AddBaseAttributesToRender(HtmlTextWriter writer, WebControl owner) {
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);
		}
		/// <summary>
		/// Writes only the filters, and only on IE.
		/// </summary>
		public void AddFilterAttributesToRender(HtmlTextWriter writer, WebControl owner) {
			if (IsIE)
				Filters.AddAttributesToRender(writer);
		}
		/// <summary>
		/// Writes only font settings and, when set, the fore color, leaving out borders, back color
		/// and alignment.
		/// </summary>
		public void AddFontAttributesToRender(HtmlTextWriter writer, WebControl owner) {
			Style style = new Style();
			style.Font.CopyFrom(Font);
			if (!ForeColor.IsEmpty)
				style.ForeColor = ForeColor;
			style.AddAttributesToRender(writer, owner);
		}
		/// <summary>
		/// Same as AddAttributesToRender except that alignment and wrap are not written.
		/// </summary>
		public void AddStyleAttributesToRender(HtmlTextWriter writer, WebControl owner) {
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);
			BorderLeft.AddAttributesToRender(writer);
			BorderTop.AddAttributesToRender(writer);
			BorderRight.AddAttributesToRender(writer);
			BorderBottom.AddAttributesToRender(writer);
			if (IsIE)
				Filters.AddAttributesToRender(writer);
		}
		public void AddTableItemStyleAttributesToCollection(HashAttributeCollection attributes) {
			// The enum name is used as written, e.g. HorizontalAlign.Center becomes
			// text-align:Center.
			if (HorizontalAlign != HorizontalAlign.NotSet)
				attributes.Add("text-align", HorizontalAlign.ToString());
			if (VerticalAlign != VerticalAlign.NotSet)
				attributes.Add("vertical-align", VerticalAlign.ToString());
			if (!Wrap)
				attributes.Add("white-space", "nowrap");
		}
		public void AddTableItemStyleAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Fills a temporary collection and writes each entry as a style attribute, so the
			// collection path and the writer path share one set of rules.
			HashAttributeCollection attrs = new HashAttributeCollection();
			AddTableItemStyleAttributesToCollection(attrs);
			foreach(string attr in attrs)
				writer.AddStyleAttribute(attr, attrs[attr]);
		}
		public void AddFilterAttributesToRenderInnerElements(HtmlTextWriter writer, WebControl owner)
		{
			// Inner elements get filters only when the collection has content and the browser is
			// IE.
			if (!Filters.Empty && IsIE)
				Filters.AddAttributesToRenderInnerElement(writer);
		}
		public void AddClassAttributesToRenderInnerElements(HtmlTextWriter writer, WebControl owner)
		{
			// When a class is set, the inner element gets the class together with inline
			// border-style:none and, on IE, an empty filter value.
			if (CssClass != "")
			{
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "none");
				if (IsIE)
					writer.AddStyleAttribute("filter", "");
			}
		}
		/// <summary>
		/// Reset comes first because CopyFrom copies only the values that are set in the source.
		/// Without Reset, values the source leaves at default would survive from before. The outer
		/// update makes both steps raise a single owner notification.
		/// </summary>
		public void Assign(LookAndFeelStyle style) {
			BeginUpdate();
			try {
				Reset();
				CopyFrom(style);
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Value comparison of every persisted setting. Font names are compared as comma-joined
		/// strings, so order matters: {"A","B"} does not equal {"B","A"}.
		/// </summary>
		public virtual bool Compare(LookAndFeelStyle style) {
			return CssClass == style.CssClass &&
				BackColor == style.BackColor && BorderColor == style.BorderColor && BorderStyle == style.BorderStyle &&
				BorderWidth == style.BorderWidth && BorderLeft.Compare(style.BorderLeft) &&
				BorderTop.Compare(style.BorderTop) && BorderRight.Compare(style.BorderRight) &&
				BorderBottom.Compare(style.BorderBottom) && Filters.Compare(style.Filters) &&
				ForeColor == style.ForeColor && EndEllipsis == style.EndEllipsis && FixedWidth == style.FixedWidth &&
				FixedHeight == style.FixedHeight && HorizontalAlign == style.HorizontalAlign &&
				VerticalAlign == style.VerticalAlign && Wrap == style.Wrap &&
				string.Join(",", Font.Names) == string.Join(",", style.Font.Names) && Font.Size == style.Font.Size &&
				Font.Bold == style.Font.Bold && Font.Italic == style.Font.Italic && Font.Underline == style.Font.Underline &&
				Font.Overline == style.Font.Overline && Font.Strikeout == style.Font.Strikeout;
		}
		/// <summary>
		/// Overwrites only what the source has set, so source defaults never clear this style. For
		/// example, a source with Bold false leaves a target with Bold true unchanged.
		/// </summary>
		public override void CopyFrom(Style s) {
			BeginUpdate();
			try {
				if (s.CssClass != "")
					CssClass = s.CssClass;
				if (!s.BackColor.IsEmpty)
					BackColor = s.BackColor;
				if (!s.BorderColor.IsEmpty)
				{
					// Taking the source's whole-border color clears the per-side colors. The
					// source's side borders are copied further down, so its side values still win
					// over its whole value. Reversing that order would wipe the copied side
					// colors.
					BorderColor = s.BorderColor;
					ClearBordersColor();
				}
				if (!s.BorderWidth.IsEmpty)
				{
					BorderWidth = s.BorderWidth;
					ClearBordersWidth();
				}
				if (s.BorderStyle != BorderStyle.NotSet)
				{
					BorderStyle = s.BorderStyle;
					ClearBordersStyle();
				}
				if (s.Font.Bold)
					Font.Bold = s.Font.Bold;
				if (s.Font.Italic)
					Font.Italic = s.Font.Italic;
				// Cloning keeps the two styles from sharing one names array.
				if ((s.Font.Names != null) && (s.Font.Names.Length > 0))
					Font.Names = (string[])s.Font.Names.Clone();
				if (s.Font.Overline)
					Font.Overline = s.Font.Overline;
				if (!s.Font.Size.IsEmpty)
					Font.Size = s.Font.Size;
				if (s.Font.Strikeout)
					Font.Strikeout = s.Font.Strikeout;
				if (s.Font.Underline)
					Font.Underline = s.Font.Underline;
				if (!s.ForeColor.IsEmpty)
					ForeColor = s.ForeColor;
				// Alignment, wrap, sides, filters and flags come across only from another
				// LookAndFeelStyle. A plain Style source sets only the base properties above.
				LookAndFeelStyle style = s as LookAndFeelStyle;
				if (style != null)
				{
					if (style.HorizontalAlign != HorizontalAlign.NotSet)
						HorizontalAlign = style.HorizontalAlign;
					if (style.VerticalAlign != VerticalAlign.NotSet)
						VerticalAlign = style.VerticalAlign;
					if (!style.Wrap)
						Wrap = style.Wrap;
				}
				LookAndFeelStyle stylesEx = s as LookAndFeelStyle;
				if (stylesEx != null)
				{
					BorderLeft.CopyFrom(stylesEx.BorderLeft);
					BorderTop.CopyFrom(stylesEx.BorderTop);
					BorderRight.CopyFrom(stylesEx.BorderRight);
					BorderBottom.CopyFrom(stylesEx.BorderBottom);
					Filters.CopyFrom(stylesEx.Filters);
					// Each flag is copied only in its non-default direction: EndEllipsis only when
					// false, FixedWidth and FixedHeight only when true.
					if (!stylesEx.EndEllipsis)
						EndEllipsis = stylesEx.EndEllipsis;
					if (stylesEx.FixedWidth)
						FixedWidth = stylesEx.FixedWidth;
					if (stylesEx.FixedHeight)
						FixedHeight = stylesEx.FixedHeight;
				}
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Wraps any control Style in a new owner-less LookAndFeelStyle through CopyFrom.
		/// </summary>
		public static LookAndFeelStyle GetStyleByControlStyle(Style style) {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(style);
			return result;
		}
		/// <summary>
		/// Returns an owner-less copy with the whole-border color, style and width cleared and all
		/// four sides reset. This instance is not changed.
		/// </summary>
		public LookAndFeelStyle GetBorderLessStyle()
		{
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(this);
			result.BorderColor = Color.Empty;
			result.BorderStyle = BorderStyle.NotSet;
			result.BorderWidth = Unit.Empty;
			result.BorderLeft.Reset();
			result.BorderTop.Reset();
			result.BorderRight.Reset();
			result.BorderBottom.Reset();
			return result;
		}
		/// <summary>
		/// Returns an owner-less copy with an emptied filter collection.
		/// </summary>
		public LookAndFeelStyle GetFilterLessStyle()
		{
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(this);
			result.Filters.Clear();
			return result;
		}
		/// <summary>
		/// Returns a new style that carries only this style's font and fore color.
		/// </summary>
		public LookAndFeelStyle GetStyleFont()
		{
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.Font.CopyFrom(Font);
			if (!ForeColor.IsEmpty)
				result.ForeColor = ForeColor;
			return result;
		}
		/// <summary>
		/// A side width applies unless that side's style is None; otherwise the whole-border width
		/// applies unless the whole style is None. For example, BorderWidth 1px with a left width
		/// of 3px and left style NotSet gives 3px. With the left style None it gives 1px.
		/// </summary>
		public Unit GetBorderLeftWidth() {
			if (!BorderLeft.Width.IsEmpty && BorderLeft.Style != BorderStyle.None)
				return BorderLeft.Width;
			else
				if (!BorderWidth.IsEmpty && BorderStyle != BorderStyle.None)
					return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderRightWidth() {
			if (!BorderRight.Width.IsEmpty && BorderRight.Style != BorderStyle.None)
				return BorderRight.Width;
			else
				if (!BorderWidth.IsEmpty && BorderStyle != BorderStyle.None)
					return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderTopWidth() {
			if (!BorderTop.Width.IsEmpty && BorderTop.Style != BorderStyle.None)
				return BorderTop.Width;
			else
				if (!BorderWidth.IsEmpty && BorderStyle != BorderStyle.None)
					return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderBottomWidth() {
			if (!BorderBottom.Width.IsEmpty && BorderBottom.Style != BorderStyle.None)
				return BorderBottom.Width;
			else
				if (!BorderWidth.IsEmpty && BorderStyle != BorderStyle.None)
					return BorderWidth;
			return Unit.Empty;
		}
		/// <summary>
		/// A side style that is NotSet falls back to the whole-border style.
		/// </summary>
		public BorderStyle GetBorderLeftStyle() {
			if (BorderLeft.Style != BorderStyle.NotSet)
				return BorderLeft.Style;
			return BorderStyle;
		}
		public BorderStyle GetBorderRightStyle() {
			if (BorderRight.Style != BorderStyle.NotSet)
				return BorderRight.Style;
			return BorderStyle;
		}
		public BorderStyle GetBorderTopStyle() {
			if (BorderTop.Style != BorderStyle.NotSet)
				return BorderTop.Style;
			return BorderStyle;
		}
		public BorderStyle GetBorderBottomStyle() {
			if (BorderBottom.Style != BorderStyle.NotSet)
				return BorderBottom.Style;
			return BorderStyle;
		}
		/// <summary>
		/// An empty side color falls back to the whole-border color.
		/// </summary>
		public Color GetBorderLeftColor() {
			if (!BorderLeft.Color.IsEmpty)
				return BorderLeft.Color;
			return BorderColor;
		}
		public Color GetBorderRightColor() {
			if (!BorderRight.Color.IsEmpty)
				return BorderRight.Color;
			return BorderColor;
		}
		public Color GetBorderTopColor() {
			if (!BorderTop.Color.IsEmpty)
				return BorderTop.Color;
			return BorderColor;
		}
		public Color GetBorderBottomColor() {
			if (!BorderBottom.Color.IsEmpty)
				return BorderBottom.Color;
			return BorderColor;
		}
		/// <summary>
		/// Subtracts the effective left and right border widths, through Utils.UnitSub, from a
		/// non-percentage width. Percentage and empty widths pass through unchanged.
		/// </summary>
		public Unit GetClientWidth(Unit width) {
			Unit result = width;
			if (!result.IsEmpty && result.Type != UnitType.Percentage)
			{
				Unit borderWidth = GetBorderLeftWidth();
				if (!borderWidth.IsEmpty)
					result = Utils.UnitSub(result, borderWidth);
				borderWidth = GetBorderRightWidth();
				if (!borderWidth.IsEmpty)
					result = Utils.UnitSub(result, borderWidth);
			}
			// A negative result is raised to zero but keeps its unit type, so -2px becomes 0px.
			if (!result.IsEmpty && (result.Value < 0))
				result = new Unit(0, result.Type);
			return result;
		}
		/// <summary>
		/// Same as GetClientWidth, but uses the top and bottom border widths.
		/// </summary>
		public Unit GetClientHeight(Unit height) {
			Unit result = height;
			if (!result.IsEmpty && result.Type != UnitType.Percentage)
			{
				Unit borderHeight = GetBorderTopWidth();
				if (!borderHeight.IsEmpty)
					result = Utils.UnitSub(result, borderHeight);
				borderHeight = GetBorderBottomWidth();
				if (!borderHeight.IsEmpty)
					result = Utils.UnitSub(result, borderHeight);
			}
			if (!result.IsEmpty && (result.Value < 0))
				result = new Unit(0, result.Type);
			return result;
		}
		/// <summary>
		/// The opposite of CopyFrom: a source value is taken only where this style is still unset,
		/// so this style wins. For example, a red BackColor stays red when merged with blue, while
		/// an empty one takes blue.
		/// </summary>
		public override void MergeWith(Style s) {
			BeginUpdate();
			try {
				if ((s.CssClass != "") && (CssClass == ""))
					CssClass = s.CssClass;
				if (!s.BackColor.IsEmpty)
					if (BackColor.IsEmpty)
						BackColor = s.BackColor;
				if (!s.BorderColor.IsEmpty)
					if (BorderColor.IsEmpty) {
						// As in CopyFrom, adopting a whole-border color clears the side colors
						// before the source's sides are merged in further down.
						BorderColor = s.BorderColor;
						ClearBordersColor();
					}
				if (!s.BorderWidth.IsEmpty)
					if (BorderWidth.IsEmpty)
					{
						BorderWidth = s.BorderWidth;
						ClearBordersWidth();
					}
				if ((s.BorderStyle != BorderStyle.NotSet) && (BorderStyle == BorderStyle.NotSet))
				{
					BorderStyle = s.BorderStyle;
					ClearBordersStyle();
				}
				if (s.Font.Bold && !Font.Bold)
					Font.Bold = s.Font.Bold;
				if (s.Font.Italic && !Font.Italic)
					Font.Italic = s.Font.Italic;
				if ((s.Font.Names != null) && (s.Font.Names.Length > 0))
					if ((Font.Names == null) || (Font.Names.Length == 0))
						Font.Names = (string[])s.Font.Names.Clone();
				if (s.Font.Overline && !Font.Overline)
					Font.Overline = s.Font.Overline;
				if (!s.Font.Size.IsEmpty)
					if (Font.Size.IsEmpty)
						Font.Size = s.Font.Size;
				if (s.Font.Strikeout && !Font.Strikeout)
					Font.Strikeout = s.Font.Strikeout;
				if (s.Font.Underline && !Font.Underline)
					Font.Underline = s.Font.Underline;
				if (!s.ForeColor.IsEmpty)
					if (ForeColor.IsEmpty)
						ForeColor = s.ForeColor;
				LookAndFeelStyle style = s as LookAndFeelStyle;
				if (style != null)
				{
					if ((style.HorizontalAlign != HorizontalAlign.NotSet) && (HorizontalAlign == HorizontalAlign.NotSet))
						HorizontalAlign = style.HorizontalAlign;
					if ((style.VerticalAlign != VerticalAlign.NotSet) && (VerticalAlign == VerticalAlign.NotSet))
						VerticalAlign = style.VerticalAlign;
					// Wrap is merged only toward false, and EndEllipsis likewise below: a
					// non-default source value replaces only a default target value.
					if (!style.Wrap && Wrap)
						Wrap = style.Wrap;
				}
				LookAndFeelStyle stylesEx = s as LookAndFeelStyle;
				if (stylesEx != null)
				{
					BorderLeft.MergeWith(stylesEx.BorderLeft);
					BorderTop.MergeWith(stylesEx.BorderTop);
					BorderRight.MergeWith(stylesEx.BorderRight);
					BorderBottom.MergeWith(stylesEx.BorderBottom);
					Filters.MergeWith(stylesEx.Filters);
					if (!stylesEx.EndEllipsis && EndEllipsis)
						EndEllipsis = stylesEx.EndEllipsis;
					if (stylesEx.FixedWidth && !FixedWidth)
						FixedWidth = stylesEx.FixedWidth;
					if (stylesEx.FixedHeight && !FixedHeight)
						FixedHeight = stylesEx.FixedHeight;
				}
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Besides the base reset, clears the sides and filters and restores the three flags to
		/// their declared defaults. The owner is notified once at the end.
		/// </summary>
		public override void Reset() {
			BeginUpdate();
			try {
				base.Reset();
				BorderLeft.Reset();
				BorderTop.Reset();
				BorderRight.Reset();
				BorderBottom.Reset();
				Filters.Reset();
				EndEllipsis = true;
				FixedWidth = false;
				FixedHeight = false;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Every BeginUpdate must be paired with an EndUpdate, as the try/finally blocks here do.
		/// An extra EndUpdate leaves the counter below zero, and after that Changed stops reaching
		/// the owner.
		/// </summary>
		public void BeginUpdate() {
			updateLock++;
		}
		/// <summary>
		/// Only the outermost EndUpdate calls Changed, so nested operations such as Assign, then
		/// Reset, then CopyFrom notify once.
		/// </summary>
		public void EndUpdate() {
			updateLock--;
			if (updateLock == 0) Changed();
		}
		protected override bool IsEmpty { get { return Empty; } }
		/// <summary>
		/// Raised by EndUpdate and by filter changes. It does nothing while an update is open or
		/// when there is no owner.
		/// </summary>
		internal void Changed() {
			if (owner != null && updateLock == 0)
				owner.OnLookAndFeelStyleChanged();
		}
		private void ClearBordersColor() {
			BorderLeft.Color = Color.Empty;
			BorderTop.Color = Color.Empty;
			BorderRight.Color = Color.Empty;
			BorderBottom.Color = Color.Empty;
		}
		private void ClearBordersStyle()
		{
			BorderLeft.Style = BorderStyle.NotSet;
			BorderTop.Style = BorderStyle.NotSet;
			BorderRight.Style = BorderStyle.NotSet;
			BorderBottom.Style = BorderStyle.NotSet;
		}
		private void ClearBordersWidth() {
			BorderLeft.Width = Unit.Empty;
			BorderTop.Width = Unit.Empty;
			BorderRight.Width = Unit.Empty;
			BorderBottom.Width = Unit.Empty;
		}
		/// <summary>
		/// Without a current request the browser type defaults to IE6, so filter output stays on.
		/// </summary>
		private Browser GetBrowser()
		{
			if (browser == null)
			{
				if ((HttpContext.Current != null) && (HttpContext.Current.Request != null))
					browser = new Browser(HttpContext.Current.Request.UserAgent);
				else
					browser = new Browser(BrowserType.IE6);
			}
			return browser;
		}
		#region IStateManager Members
		/// <summary>
		/// Explicit interface members route to virtual methods, so a derived style can extend what
		/// is saved and loaded.
		/// </summary>
		bool IStateManager.IsTrackingViewState { get { return IsTrackingViewState; } }
		void IStateManager.LoadViewState(object savedState) {
			LoadStyleViewState(savedState);
		}
		object IStateManager.SaveViewState() {
			return SaveStyleViewState();
		}
		void IStateManager.TrackViewState() {
			TrackStyleViewState();
		}
		/// <summary>
		/// The slot order must match SaveStyleViewState: 0 base, 1 to 4 left, top, right and
		/// bottom, 5 filters. Null slots and short arrays are skipped, and input that is not an
		/// array is ignored.
		/// </summary>
		protected virtual void LoadStyleViewState(object savedState)
		{
			object[] styleState = savedState as object[];
			if (styleState != null)
			{
				if ((styleState.Length > 0) && (styleState[0] != null))
					LoadViewState(styleState[0]);
				if ((styleState.Length > 1) && (styleState[1] != null))
					((IStateManager)BorderLeft).LoadViewState(styleState[1]);
				if ((styleState.Length > 2) && (styleState[2] != null))
					((IStateManager)BorderTop).LoadViewState(styleState[2]);
				if ((styleState.Length > 3) && (styleState[3] != null))
					((IStateManager)BorderRight).LoadViewState(styleState[3]);
				if ((styleState.Length > 4) && (styleState[4] != null))
					((IStateManager)BorderBottom).LoadViewState(styleState[4]);
				if ((styleState.Length > 5) && (styleState[5] != null))
					((IStateManager)Filters).LoadViewState(styleState[5]);
			}
		}
		protected virtual object SaveStyleViewState()
		{
			// Reading each side and the filters here creates any that did not exist yet, so all
			// six slots are always filled in.
			object[] styleState = new object[6];
			styleState[0] = SaveViewState();
			styleState[1] = ((IStateManager)BorderLeft).SaveViewState();
			styleState[2] = ((IStateManager)BorderTop).SaveViewState();
			styleState[3] = ((IStateManager)BorderRight).SaveViewState();
			styleState[4] = ((IStateManager)BorderBottom).SaveViewState();
			styleState[5] = ((IStateManager)Filters).SaveViewState();
			return styleState;
		}
		protected virtual void TrackStyleViewState()
		{
			// Base tracking starts first, so side objects that are first created by the getters on
			// the following lines already begin tracking inside those getters.
			TrackViewState();
			((IStateManager)BorderLeft).TrackViewState();
			((IStateManager)BorderTop).TrackViewState();
			((IStateManager)BorderRight).TrackViewState();
			((IStateManager)BorderBottom).TrackViewState();
			((IStateManager)Filters).TrackViewState();
		}
		#endregion
		#region ILookAndFeelStyleFiltersOwner Members
		/// <summary>
		/// Forwards any change in the filter collection to the owner through Changed, and respects
		/// an open update.
		/// </summary>
		void ILookAndFeelStyleFiltersOwner.OnLookAndFeelStyleFilterChanged()
		{
			Changed();
		}
		#endregion
	}
}
