/*
 * Holds a table-item style that adds four per-side border objects, a filter collection and three
 * layout flags (EndEllipsis, FixedWidth, FixedHeight) to the base TableItemStyle, with the flags
 * kept in view state. The child objects are created on first access and start tracking view state
 * if the parent already does. SaveStyleViewState and LoadStyleViewState pack the parent and the
 * five children into a six-slot array in a fixed order. BeginUpdate and EndUpdate group edits, and
 * Changed tells the optional owner only when no group is open. Render helpers either write
 * attributes to an HtmlTextWriter or fill a HashAttributeCollection with CSS names, and the
 * getters resolve each border side against the shared border values.
 */
#pragma warning disable 1591

namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Reflection;
	using System.Drawing;
	using System.Globalization;
	using DevExpress.Web.ASPxDataControls.Internal;
	using System.ComponentModel;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;

	/// <summary>
	/// The expandable converter lets a property grid open the style and edit its sub-properties in
	/// place.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelStyle : TableItemStyle, IStateManager, ILookAndFeelStyleFiltersOwner {
		public LookAndFeelStyle() {
		}
		/// <summary>
		/// A style built with the parameterless constructor has no owner, so Changed never notifies
		/// anyone for it.
		/// </summary>
		public LookAndFeelStyle(ILookAndFeelStyleOwner owner) {
			this.owner = owner;
		}
		private ILookAndFeelStyleOwner owner = null;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false)]
		public ILookAndFeelStyleOwner Owner { get { return owner; } }

		/// <summary>
		/// Created on first read of BorderLeft as the left-side subclass, so it is never null once
		/// that property has been read.
		/// </summary>
		private LookAndFeelStyleBorder borderLeft = null;
		[NotifyParentProperty(true),
		PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Gets or sets the left border settings of the server control element.")]
		public LookAndFeelStyleBorder BorderLeft {
			get {
				if (borderLeft == null) { 
					borderLeft = new LookAndFeelStyleBorderLeft();
					// A child created after tracking has started must track too, or its later
					// changes would be left out of the saved state.
					if (IsTrackingViewState)
						((IStateManager)borderLeft).TrackViewState();
				}
				return borderLeft;
			}
		}

		private LookAndFeelStyleBorder borderTop = null;
		[NotifyParentProperty(true),
		PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Gets or sets the top border settings of the server control element.")]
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

		private LookAndFeelStyleBorder borderRight = null;
		[NotifyParentProperty(true),
		PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Gets or sets the right border settings of the server control element.")]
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

		private LookAndFeelStyleBorder borderBottom = null;
		[NotifyParentProperty(true),
		PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Appearance"),
		Description("Gets or sets the bottom border settings of the server control element.")]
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

		/// <summary>
		/// Created on first read of Filters with this style as its owner, so changes to the filters
		/// come back through OnLookAndFeelStyleFilterChanged.
		/// </summary>
		private LookAndFeelStyleFilterCollection filters = null;
		[NotifyParentProperty(true),
		PersistenceModeAttribute(System.Web.UI.PersistenceMode.InnerProperty),
		Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)),
		Category("Appearance"),
		Description("Gets the collection of filters applied to the object.")]
		public LookAndFeelStyleFilterCollection Filters {
			get {
				if (filters == null) { 
					filters = new LookAndFeelStyleFilterCollection(this);
					if (IsTrackingViewState)
						((IStateManager)filters).TrackViewState();
				}
				return filters;
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets a value that specifies whether the end of a string is truncated and an ellipsis is displayed instead, when the value does not fit into an object's bounds.")]
		public bool EndEllipsis {
			get {
				object obj = ViewState["EndEllipsis"];
				// The flag is stored inverted: a missing entry means true, and only a stored false
				// makes this return false.
				return obj == null ? true : false;
			}
			set {
				if (value == false) {
					ViewState["EndEllipsis"] = false;
				}
				else {
					// Storing null puts the entry back in its default state, so the getter reports
					// true again.
					ViewState["EndEllipsis"] = null;
				}
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets a value determining whether the control's element width is set by the LookAndFeelStyle.Width property or by the width of its contents.")]
		public bool FixedWidth {
			get {
				object obj = ViewState["FixedWidth"];
				// Any non-null entry counts as true, because the setter only ever stores true or
				// null.
				return obj == null ? false : true;
			}
			set {
				if (value == true) {
					ViewState["FixedWidth"] = true;
				}
				else {
					ViewState["FixedWidth"] = null;
				}
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets a value determining whether the control's element height is specified via the Height property or via its content height. ")]
		public bool FixedHeight {
			get {
				object obj = ViewState["FixedHeight"];
				return obj == null ? false : true;
			}
			set {
				if (value == true) {
					ViewState["FixedHeight"] = true;
				}
				else {
					ViewState["FixedHeight"] = null;
				}
			}
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Unit Width { get { return Unit.Empty; } }

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public new Unit Height { get { return Unit.Empty; } }

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Empty {
			get {
				// True only when every base property, every per-side border, the filters and the
				// three flags are at their defaults; Wrap and EndEllipsis default to true. Reading
				// this creates the lazy child objects.
				return (CssClass == "") && (BackColor.IsEmpty) &&
					(BorderColor.IsEmpty) && (BorderWidth.IsEmpty) && 
					(BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet) && 
					(!Font.Bold) && (!Font.Italic) && 
					((Font.Names == null) || (Font.Names.Length == 0)) && 
					(!Font.Overline) && (Font.Size.IsEmpty) && 
					(!Font.Strikeout) && (!Font.Underline) && (ForeColor.IsEmpty) && 
					(HorizontalAlign == HorizontalAlign.NotSet) && 
					(VerticalAlign == VerticalAlign.NotSet) &&
					(Wrap) && (BorderLeft.Empty) && (BorderTop.Empty) &&
					(BorderRight.Empty) && (BorderBottom.Empty) && (Filters.Empty) &&
					(EndEllipsis) && (!FixedWidth) && (!FixedHeight);
			}
		}

		public override string ToString() {
			// Returns an empty string whatever the style holds.
			return string.Empty;
		}

		#region protected
		/// <summary>
		/// Routes the base IsEmpty check to Empty, so the extra borders, filters and flags count as
		/// well.
		/// </summary>
		public override bool IsEmpty { get { return Empty; } }
		/// <summary>
		/// Notifies the owner only when one exists and updateLock is zero, so edits inside a
		/// BeginUpdate/EndUpdate pair stay silent until the outer EndUpdate.
		/// </summary>
		internal void Changed() {
			if ((owner != null) && (updateLock == 0))
				owner.OnLookAndFeelStyleChanged();
		}
		bool IStateManager.IsTrackingViewState { get { return IsTrackingViewState; } }
		/// <summary>
		/// The explicit IStateManager members forward to virtual methods, so a subclass can extend
		/// saving, loading and tracking.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) {
			LoadStyleViewState(savedState);
		}
		object IStateManager.SaveViewState() { return SaveStyleViewState(); }
		void IStateManager.TrackViewState() { TrackStyleViewState(); }
		protected virtual void LoadStyleViewState(object savedState) {
			// Expects the array from SaveStyleViewState. Input that is not an object[] is ignored,
			// and short arrays or null slots skip that part, so a partial state restores only what
			// it holds.
			object[] myState = savedState as object[];
			if (myState != null) {
				if ((myState.Length > 0) && (myState[0] != null))
					this.LoadViewState(myState[0]);
				if ((myState.Length > 1) && (myState[1] != null))
					((IStateManager)BorderLeft).LoadViewState(myState[1]);
				if ((myState.Length > 2) && (myState[2] != null))
					((IStateManager)BorderTop).LoadViewState(myState[2]);
				if ((myState.Length > 3) && (myState[3] != null))
					((IStateManager)BorderRight).LoadViewState(myState[3]);
				if ((myState.Length > 4) && (myState[4] != null))
					((IStateManager)BorderBottom).LoadViewState(myState[4]);
				if ((myState.Length > 5) && (myState[5] != null))
					((IStateManager)Filters).LoadViewState(myState[5]);
			}
		}
		protected virtual object SaveStyleViewState() {
			// Slot order is fixed: 0 base style, 1 left, 2 top, 3 right, 4 bottom, 5 filters.
			// LoadStyleViewState reads the same indices, so both methods must change together.
			object[] myState = new object[6];
			myState[0] = this.SaveViewState();
			myState[1] = ((IStateManager)BorderLeft).SaveViewState();
			myState[2] = ((IStateManager)BorderTop).SaveViewState();
			myState[3] = ((IStateManager)BorderRight).SaveViewState();
			myState[4] = ((IStateManager)BorderBottom).SaveViewState();
			myState[5] = ((IStateManager)Filters).SaveViewState();
			return myState;
		}
		protected virtual void TrackStyleViewState() {
			// The base style starts tracking first. Each child is then reached through its
			// property, which creates any missing child before it tracks.
			this.TrackViewState();
			((IStateManager)BorderLeft).TrackViewState();
			((IStateManager)BorderTop).TrackViewState();
			((IStateManager)BorderRight).TrackViewState();
			((IStateManager)BorderBottom).TrackViewState();
			((IStateManager)Filters).TrackViewState();
		}
		#endregion

		#region Using
		/// <summary>
		/// A nesting counter. In Assign it goes to 1, Reset takes it to 2 and back to 1, CopyFrom
		/// does the same, and Assign's EndUpdate brings it to 0, so Changed runs once.
		/// </summary>
		private int updateLock = 0;

		public void BeginUpdate() {
			updateLock++;
		}

		public void EndUpdate() {
			updateLock--;
			// Changed runs whenever the counter returns to zero, even if nothing in the group
			// changed.
			if (updateLock == 0)
				Changed();
		}
		#endregion

		#region Functions
		#region unchanged
		public void AddBaseAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Copying into a plain Style renders only the base Style attributes, without
			// alignment, wrap, per-side borders or filters.
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);
		}

		public void AddTableItemStyleAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Alignment and wrap are first collected as CSS name/value pairs and then each one is
			// written as a style attribute.
			HashAttributeCollection attributes = new HashAttributeCollection();
			AddTableItemStyleAttributesToCollection(attributes);
			foreach (string name in attributes)
			{
				writer.AddStyleAttribute(name, attributes[name]);
			}
		}
		#endregion

		#region changed
		public void AddBaseAttributesToCollection(HashAttributeCollection attributes)
		{
			// Colors are written in HTML form through ColorTranslator.ToHtml, and only when set.
			if (!ForeColor.IsEmpty)
			{
				attributes.Add("color", ColorTranslator.ToHtml(ForeColor));
			}
			if (!BackColor.IsEmpty)
			{
				attributes.Add("background-color", ColorTranslator.ToHtml(BackColor));
			}
			if (!BorderColor.IsEmpty)
			{
				attributes.Add("border-color", ColorTranslator.ToHtml(BorderColor));
			}
			if (!BorderWidth.IsEmpty)
			{
				attributes.Add("border-width", BorderWidth.ToString(CultureInfo.InvariantCulture));
				// With a width but no style, a non-zero width adds a solid style. For example, 2px
				// with NotSet gives border-width 2px and border-style solid, while 0px gives only
				// border-width.
				if (BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)
				{
					if (BorderWidth.Value != 0)
						attributes.Add("border-style", "solid");
				}
				else
				{
					// Format "G" writes the enum member name, such as Dashed, as the CSS value.
					attributes.Add("border-style", System.Enum.Format(typeof(System.Web.UI.WebControls.BorderStyle), BorderStyle, "G"));
				}
			}
			else if (BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet)
			{
				attributes.Add("border-style", System.Enum.Format(typeof(System.Web.UI.WebControls.BorderStyle), BorderStyle, "G"));
			}

			if (Font.Names.Length > 0)
			{
				// Calls the non-public static FormatStringArray of Style through reflection to
				// join the font names with commas.
				attributes.Add("font-family", (string)typeof(Style).GetMethod("FormatStringArray", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { Font.Names, ',' }));
			}
			if (!Font.Size.IsEmpty)
			{
				attributes.Add("font-size", Font.Size.ToString(CultureInfo.InvariantCulture));
			}
			if (Font.Bold)
			{
				attributes.Add("font-weight", "bold");
			}
			if (Font.Italic)
			{
				attributes.Add("font-style", "italic");
			}
			// Each flag appends its keyword: Underline plus Strikeout gives "underline
			// line-through", while Overline alone gives " overline" with a leading space.
			string str = string.Empty;
			if (Font.Underline)
			{
				str = "underline";
			}
			if (Font.Overline)
			{
				str = str + " overline";
			}
			if (Font.Strikeout)
			{
				str = str + " line-through";
			}
			if (str.Length > 0)
			{
				attributes.Add("text-decoration", str);
			}

			// Height and Width here are this class's hiding properties, which return Unit.Empty,
			// so these two entries are never added.
			if (!Height.IsEmpty)
				attributes.Add("height", Height.ToString(CultureInfo.InvariantCulture));
			if (!Width.IsEmpty)
				attributes.Add("width", Width.ToString(CultureInfo.InvariantCulture));
		}

		public void AddAttributesToCollection(HashAttributeCollection attributes)
		{
			// Fills one collection in this order: base attributes, alignment and wrap, the four
			// sides, then filters.
			AddBaseAttributesToCollection(attributes);
			AddTableItemStyleAttributesToCollection(attributes);
			BorderLeft.AddAttributesToCollection(attributes);
			BorderTop.AddAttributesToCollection(attributes);
			BorderRight.AddAttributesToCollection(attributes);
			BorderBottom.AddAttributesToCollection(attributes);
			Filters.AddAttributesToCollection(attributes);
		}

		public override void AddAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Renders the base attributes through a plain Style copy, then adds alignment and
			// wrap, the per-side borders and the filters to the same writer.
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);

			AddTableItemStyleAttributesToRender(writer, owner);
			BorderLeft.AddAttributesToRender(writer);
			BorderTop.AddAttributesToRender(writer);
			BorderRight.AddAttributesToRender(writer);
			BorderBottom.AddAttributesToRender(writer);
			Filters.AddAttributesToRender(writer);
		}

		public void AddFilterAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Writes only the filter attributes. The writer and owner parameters are kept for the
			// same shape as the other render helpers.
			Filters.AddAttributesToRender(writer);
		}

		public void AddFontAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Only font settings and, when set, the fore color are copied, so no background or
			// border is rendered.
			Style style = new Style();
			style.Font.CopyFrom(this.Font);
			if (!ForeColor.IsEmpty)
				style.ForeColor = this.ForeColor;
			style.AddAttributesToRender(writer, owner);
		}

		public void AddStyleAttributesToRender(HtmlTextWriter writer, WebControl owner)
		{
			// Same as AddAttributesToRender except that alignment and wrap are not written.
			Style style = new Style();
			style.CopyFrom(this);
			style.AddAttributesToRender(writer, owner);

			BorderLeft.AddAttributesToRender(writer);
			BorderTop.AddAttributesToRender(writer);
			BorderRight.AddAttributesToRender(writer);
			BorderBottom.AddAttributesToRender(writer);

			Filters.AddAttributesToRender(writer);
		}

		public void AddTableItemStyleAttributesToCollection(HashAttributeCollection attributes) {
			// Enum names are used as CSS values, for example HorizontalAlign.Center gives
			// "Center". Wrap false becomes white-space nowrap.
			if (HorizontalAlign != System.Web.UI.WebControls.HorizontalAlign.NotSet)
				attributes.Add("text-align", HorizontalAlign.ToString());
			if (VerticalAlign != System.Web.UI.WebControls.VerticalAlign.NotSet) {
				attributes.Add("vertical-align", VerticalAlign.ToString());
			}
			if (!Wrap)
				attributes.Add("white-space", "nowrap");
		}

		public void AddFilterAttributesToRenderInnerElements(HtmlTextWriter writer, WebControl owner) {
			// Adds nothing when the filter collection is empty.
			if (!this.Filters.Empty)
				this.Filters.AddAttributesToRenderInnerElement(writer);
		}
		public void AddClassAttributesToRenderInnerElements(HtmlTextWriter writer, WebControl owner) {
			// With a CSS class set, the inner element gets the class plus border-style none and an
			// empty filter style. With no class, nothing is written.
			if (CssClass != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "none");
				writer.AddStyleAttribute("filter", "");
			}
		}

		public void Assign(LookAndFeelStyle style) {
			// Reset comes before CopyFrom because CopyFrom only overwrites with the source's
			// non-default values. The batch makes the owner see one change.
			BeginUpdate();
			try {
				Reset();
				CopyFrom(style);
			}
			finally {
				EndUpdate();
			}
		}
		public virtual bool Compare(LookAndFeelStyle style) {
			// Compares each property in turn, font names joined with commas, so ["Arial","Tahoma"]
			// matches only the same names in the same order. Width and Height are not compared.
			return (CssClass == style.CssClass) && (BackColor == style.BackColor) &&
				(BorderColor == style.BorderColor) && (BorderStyle == style.BorderStyle) &&
				(BorderWidth == style.BorderWidth) && BorderLeft.Compare(style.BorderLeft) &&
				BorderTop.Compare(style.BorderTop) && BorderRight.Compare(style.BorderRight) && 
				BorderBottom.Compare(style.BorderBottom) && Filters.Compare(style.Filters) &&
				(ForeColor == style.ForeColor) && (EndEllipsis == style.EndEllipsis) &&
				(FixedWidth == style.FixedWidth) && (FixedHeight == style.FixedHeight) &&
				(HorizontalAlign == style.HorizontalAlign) && (VerticalAlign == style.VerticalAlign) &&
				(Font.Bold == style.Font.Bold) && (Font.Italic == style.Font.Italic) &&
				(Font.Overline == style.Font.Overline) && (Font.Strikeout == style.Font.Strikeout) &&
				(Font.Underline == style.Font.Underline) && (Font.Size == style.Font.Size) &&
				(string.Join(",", Font.Names) == string.Join(",", style.Font.Names)) &&
				(Wrap == style.Wrap);
		}
		/// <summary>
		/// Overlays the source: only values the source has set overwrite this style, and defaults
		/// in the source leave the current values in place.
		/// </summary>
		public override void CopyFrom(Style s) {
			BeginUpdate();
			try {
				if (s.CssClass != "")
					CssClass = s.CssClass;
				if (!s.BackColor.IsEmpty)
					BackColor = s.BackColor;
				if (!s.BorderColor.IsEmpty) {
					BorderColor = s.BorderColor;
					// Setting the shared border color clears each side's color so the shared one
					// applies. The source's own per-side values are copied back in below, after
					// this clearing.
					ClearBordersColor();
				}
				if (!s.BorderWidth.IsEmpty) {
					BorderWidth = s.BorderWidth;
					ClearBordersWidth();
				}
				if (s.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet) {
					BorderStyle = s.BorderStyle;
					ClearBordersStyle();
				}
				if (s.Font.Bold)
					Font.Bold = s.Font.Bold;
				if (s.Font.Italic)
					Font.Italic = s.Font.Italic;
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

				LookAndFeelStyle ss = s as LookAndFeelStyle;
				if (ss != null) {
					if (ss.HorizontalAlign != HorizontalAlign.NotSet)
						HorizontalAlign = ss.HorizontalAlign;
					if (ss.VerticalAlign != VerticalAlign.NotSet)
						VerticalAlign = ss.VerticalAlign;
					// Wrap is copied only when the source turns it off, because true is the
					// default.
					if (!ss.Wrap)
						Wrap = ss.Wrap;
				}

				LookAndFeelStyle s2 = s as LookAndFeelStyle;
				if (s2 != null) {
					// Per-side borders and filters are copied after the shared border values, so
					// the source's explicit sides win over the clearing above.
					BorderLeft.CopyFrom(s2.BorderLeft);
					BorderTop.CopyFrom(s2.BorderTop);
					BorderRight.CopyFrom(s2.BorderRight);
					BorderBottom.CopyFrom(s2.BorderBottom);
					Filters.CopyFrom(s2.Filters);
					// Each flag is copied only when the source differs from its default
					// (EndEllipsis false, FixedWidth and FixedHeight true).
					if (!s2.EndEllipsis)
						EndEllipsis = s2.EndEllipsis;
					if (s2.FixedWidth)
						FixedWidth = s2.FixedWidth;
					if (s2.FixedHeight)
						FixedHeight = s2.FixedHeight;
				}
			}
			finally {
				EndUpdate();
			}
		}

		public static LookAndFeelStyle GetStyleByControlStyle(Style style) {
			// Builds an owner-less style that holds the non-default values of any base Style.
			LookAndFeelStyle res = new LookAndFeelStyle();
			res.CopyFrom(style);
			return res;
		}
		public LookAndFeelStyle GetBorderLessStyle() {
			// Copies this style and then drops every shared and per-side border setting, leaving
			// fonts, colors, alignment and filters.
			LookAndFeelStyle res = new LookAndFeelStyle();
			res.CopyFrom(this);
			res.BorderColor = System.Drawing.Color.Empty;
			res.BorderStyle = System.Web.UI.WebControls.BorderStyle.NotSet;
			res.BorderWidth = System.Web.UI.WebControls.Unit.Empty;
			res.BorderLeft.Reset();
			res.BorderTop.Reset();
			res.BorderRight.Reset();
			res.BorderBottom.Reset();
			return res;
		}
		public LookAndFeelStyle GetFilterLessStyle() {
			// Copies this style and then clears the filter collection.
			LookAndFeelStyle res = new LookAndFeelStyle();
			res.CopyFrom(this);
			res.Filters.Clear();
			return res;
		}

		public LookAndFeelStyle GetStyleFont() {
			// Builds an owner-less style that holds only the font and, when set, the fore color.
			LookAndFeelStyle res = new LookAndFeelStyle();
			res.Font.CopyFrom(this.Font);
			if (!ForeColor.IsEmpty)
				res.ForeColor = this.ForeColor;
			return res;
		}

		public Unit GetBorderLeftWidth() {
			// A side's own width wins unless it is empty or its style is None; next comes the
			// shared width unless the shared style is None; otherwise the result is empty. For
			// example, left 3px with style NotSet returns 3px, because only None blocks a width.
			if ((!BorderLeft.Width.IsEmpty) && (BorderLeft.Style != System.Web.UI.WebControls.BorderStyle.None))
				return BorderLeft.Width;
			if ((!BorderWidth.IsEmpty) && (BorderStyle != System.Web.UI.WebControls.BorderStyle.None))
				return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderRightWidth() {
			if ((!BorderRight.Width.IsEmpty) && (BorderRight.Style != System.Web.UI.WebControls.BorderStyle.None))
				return BorderRight.Width;
			if ((!BorderWidth.IsEmpty) && (BorderStyle != System.Web.UI.WebControls.BorderStyle.None))
				return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderTopWidth() {
			if ((!BorderTop.Width.IsEmpty) && (BorderTop.Style != System.Web.UI.WebControls.BorderStyle.None))
				return BorderTop.Width;
			if ((!BorderWidth.IsEmpty) && (BorderStyle != System.Web.UI.WebControls.BorderStyle.None))
				return BorderWidth;
			return Unit.Empty;
		}
		public Unit GetBorderBottomWidth() {
			if ((!BorderBottom.Width.IsEmpty) && (BorderBottom.Style != System.Web.UI.WebControls.BorderStyle.None))
				return BorderBottom.Width;
			if ((!BorderWidth.IsEmpty) && (BorderStyle != System.Web.UI.WebControls.BorderStyle.None))
				return BorderWidth;
			return Unit.Empty;
		}

		public System.Web.UI.WebControls.BorderStyle GetBorderLeftStyle() {
			// A side's own style wins unless it is NotSet, in which case the shared BorderStyle is
			// returned, which may itself be NotSet.
			return (BorderLeft.Style != System.Web.UI.WebControls.BorderStyle.NotSet) ? BorderLeft.Style : BorderStyle;
		}
		public System.Web.UI.WebControls.BorderStyle GetBorderRightStyle() {
			return (BorderRight.Style != System.Web.UI.WebControls.BorderStyle.NotSet) ? BorderRight.Style : BorderStyle;
		}
		public System.Web.UI.WebControls.BorderStyle GetBorderTopStyle() {
			return (BorderTop.Style != System.Web.UI.WebControls.BorderStyle.NotSet) ? BorderTop.Style : BorderStyle;
		}
		public System.Web.UI.WebControls.BorderStyle GetBorderBottomStyle() {
			return (BorderBottom.Style != System.Web.UI.WebControls.BorderStyle.NotSet) ? BorderBottom.Style : BorderStyle;
		}

		public System.Drawing.Color GetBorderLeftColor() {
			// A side's own color wins unless it is empty, otherwise the shared BorderColor is
			// returned.
			return !BorderLeft.Color.IsEmpty ? BorderLeft.Color : BorderColor;
		}
		public System.Drawing.Color GetBorderRightColor() {
			return !BorderRight.Color.IsEmpty ? BorderRight.Color : BorderColor;
		}
		public System.Drawing.Color GetBorderTopColor() {
			return !BorderTop.Color.IsEmpty ? BorderTop.Color : BorderColor;
		}
		public System.Drawing.Color GetBorderBottomColor() {
			return !BorderBottom.Color.IsEmpty ? BorderBottom.Color : BorderColor;
		}
		public Unit GetClientWidth(Unit width) {
			Unit w = width;
			// Subtracts the left and right border widths only from a set, non-percentage width,
			// using Utils.UnitSub; percentage and empty widths pass through unchanged.
			if (!w.IsEmpty && (w.Type != UnitType.Percentage)) {
				Unit s = GetBorderLeftWidth();
				if (!s.IsEmpty) w = Utils.UnitSub(w, s);
				s = GetBorderRightWidth();
				if (!s.IsEmpty) w = Utils.UnitSub(w, s);
			}
			// A negative result becomes zero in the same unit type. For example, 4px with 3px
			// borders on both sides gives 0px instead of -2px.
			if (!w.IsEmpty && (w.Value < 0))
				w = new Unit(0, w.Type);
			return w;
		}
		public Unit GetClientHeight(Unit height) {
			Unit h = height;
			// Same rule as GetClientWidth, using the top and bottom border widths.
			if (!h.IsEmpty && (h.Type != UnitType.Percentage)) {
				Unit s = GetBorderTopWidth();
				if (!s.IsEmpty) h = Utils.UnitSub(h, s);
				s = GetBorderBottomWidth();
				if (!s.IsEmpty) h = Utils.UnitSub(h, s);
			}
			if (!h.IsEmpty && (h.Value < 0))
				h = new Unit(0, h.Type);
			return h;
		}

		/// <summary>
		/// The opposite of CopyFrom: a source value fills this style only where this style still
		/// has the default, so values already set here win.
		/// </summary>
		public override void MergeWith(Style s) {
			BeginUpdate();
			try {
				if ((s.CssClass != "") && (CssClass == ""))
					CssClass = s.CssClass;
				if (!s.BackColor.IsEmpty) {
					if (BackColor.IsEmpty)
						BackColor = s.BackColor;
				}
				if (!s.BorderColor.IsEmpty) {
					if (BorderColor.IsEmpty) {
						BorderColor = s.BorderColor;
						// The per-side colors are cleared only when the shared color was actually
						// taken from the source, so existing sides survive a merge that changes
						// nothing.
						ClearBordersColor();
					}
				}
				if (!s.BorderWidth.IsEmpty) {
					if (BorderWidth.IsEmpty) {
						BorderWidth = s.BorderWidth;
						ClearBordersWidth();
					}
				}
				if ((s.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet) && (BorderStyle == System.Web.UI.WebControls.BorderStyle.NotSet)) {
					BorderStyle = s.BorderStyle;
					ClearBordersStyle();
				}
				if (s.Font.Bold && !Font.Bold)
					Font.Bold = s.Font.Bold;
				if (s.Font.Italic && !Font.Italic)
					Font.Italic = s.Font.Italic;
				if ((s.Font.Names != null) && (s.Font.Names.Length > 0)) {
					if ((Font.Names == null) || (Font.Names.Length == 0))
						Font.Names = (string[])s.Font.Names.Clone();
				}
				if (s.Font.Overline && !Font.Overline)
					Font.Overline = s.Font.Overline;
				if (!s.Font.Size.IsEmpty) {
					if (Font.Size.IsEmpty)
						Font.Size = s.Font.Size;
				}
				if (s.Font.Strikeout && !Font.Strikeout)
					Font.Strikeout = s.Font.Strikeout;
				if (s.Font.Underline && !Font.Underline)
					Font.Underline = s.Font.Underline;
				if (!s.ForeColor.IsEmpty) {
					if (ForeColor.IsEmpty)
						ForeColor = s.ForeColor;
				}
				LookAndFeelStyle ss = s as LookAndFeelStyle;
				if (ss != null) {
					if ((ss.HorizontalAlign != HorizontalAlign.NotSet) && (HorizontalAlign == HorizontalAlign.NotSet))
						HorizontalAlign = ss.HorizontalAlign;
					if ((ss.VerticalAlign != VerticalAlign.NotSet) && (VerticalAlign == VerticalAlign.NotSet))
						VerticalAlign = ss.VerticalAlign;
					// Wrap is taken from the source only when the source is false and this style
					// still has the default true.
					if (!ss.Wrap && Wrap)
						Wrap = ss.Wrap;
				}

				LookAndFeelStyle s2 = s as LookAndFeelStyle;
				if (s2 != null) {
					// Each side and the filters merge by their own rules, after the shared border
					// values.
					BorderLeft.MergeWith(s2.BorderLeft);
					BorderTop.MergeWith(s2.BorderTop);
					BorderRight.MergeWith(s2.BorderRight);
					BorderBottom.MergeWith(s2.BorderBottom);
					Filters.MergeWith(s2.Filters);
					if (!s2.EndEllipsis && EndEllipsis)
						EndEllipsis = s2.EndEllipsis;
					if (s2.FixedWidth && !FixedWidth)
						FixedWidth = s2.FixedWidth;
					if (s2.FixedHeight && !FixedHeight)
						FixedHeight = s2.FixedHeight;
				}
			}
			finally {
				EndUpdate();
			}
		}

		public override void Reset() {
			BeginUpdate();
			try {
				// Resets the base style, then each child, then the flags, all in one batch.
				// Setting the flags to their defaults stores null in view state.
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
		#endregion

		#region private
		/// <summary>
		/// Empty side widths make GetBorder*Width fall back to the shared BorderWidth.
		/// </summary>
		private void ClearBordersWidth() {
			BorderLeft.Width = Unit.Empty;
			BorderTop.Width = Unit.Empty;
			BorderRight.Width = Unit.Empty;
			BorderBottom.Width = Unit.Empty;
		}
		/// <summary>
		/// Empty side colors make GetBorder*Color fall back to the shared BorderColor.
		/// </summary>
		private void ClearBordersColor() {
			BorderLeft.Color = System.Drawing.Color.Empty;
			BorderTop.Color = System.Drawing.Color.Empty;
			BorderRight.Color = System.Drawing.Color.Empty;
			BorderBottom.Color = System.Drawing.Color.Empty;
		}
		/// <summary>
		/// NotSet side styles make GetBorder*Style fall back to the shared BorderStyle.
		/// </summary>
		private void ClearBordersStyle() {
			BorderLeft.Style = System.Web.UI.WebControls.BorderStyle.NotSet;
			BorderTop.Style = System.Web.UI.WebControls.BorderStyle.NotSet;
			BorderRight.Style = System.Web.UI.WebControls.BorderStyle.NotSet;
			BorderBottom.Style = System.Web.UI.WebControls.BorderStyle.NotSet;
		}

		/// <summary>
		/// Filter changes go through Changed, so they follow the same update batching as the rest
		/// of the style.
		/// </summary>
		void ILookAndFeelStyleFiltersOwner.OnLookAndFeelStyleFilterChanged() {
			this.Changed();
		}
		#endregion

		#endregion
	}
}
#pragma warning restore 1591
