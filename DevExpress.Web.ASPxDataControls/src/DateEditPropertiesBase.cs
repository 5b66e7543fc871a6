/*
 * Holds the settings of a calendar-style date editor: texts, image URLs, sizes, visibility flags,
 * formats and eight style objects. Scalar settings are read and written through the base class's
 * Get/Set helpers, each keyed by the property name with a default value. The style objects are
 * created lazily and take part in view state. SaveViewState packs the base state and the eight
 * styles into a nine-slot array that LoadViewState reads back by position, and TrackViewState
 * starts tracking on all of them. Assign copies every setting from another instance, and
 * CalendarProperties turns the settings into an ASPxCalendar editor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Abstract base for the date editor settings; CalendarProperties at the end of this file is
	/// the concrete subclass that overrides CreateEditor.
	/// </summary>
	public abstract class DateEditPropertiesBase : EditorProperties {
		internal const string DefaultCalendarHeightString = "176px";
		internal const string DefaultCalendarWidthString = "200px";
		/// <summary>
		/// Footer and header heights are stored as pixel strings and parsed with Unit.Parse on
		/// every get and set. They also feed the DefaultValue attributes, so the designer's default
		/// and the runtime default come from one source; for example, "30px" becomes a Unit of 30
		/// pixels.
		/// </summary>
		internal const string DefaultFooterHeightString = "30px";
		internal const string DefaultHeaderHeightString = "22px";
		/// <summary>
		/// File names used as the default image URLs of the four navigation buttons. They serve
		/// both as the getter/setter defaults and as the DefaultValue attributes below.
		/// </summary>
		internal const string DefaultNextMonthImageUrl = "edtCalendarNextMonth.gif";
		internal const string DefaultNextYearImageUrl = "edtCalendarNextYear.gif";
		internal const string DefaultPrevMonthImageUrl = "edtCalendarPrevMonth.gif";
		internal const string DefaultPrevYearImageUrl = "edtCalendarPrevYear.gif";

		/// <summary>
		/// Every style field starts null and is created on first read through its property.
		/// SaveViewState, TrackViewState and Assign read all eight properties, so after any of them
		/// runs none of these fields is null.
		/// </summary>
		private LookAndFeelStyle calendarStyle = null;
		private LookAndFeelStyle dayHeaderStyle = null;
		private LookAndFeelStyle dayStyle = null;
		private LookAndFeelStyle footerStyle = null;
		private LookAndFeelButtonStyle footerButtonStyle = null;
		private LookAndFeelStyle headerStyle = null;
		private LookAndFeelStyle otherMonthDayStyle = null;
		private LookAndFeelStyle selectedStyle = null;

		/// <summary>
		/// The three constructors only forward to EditorProperties: one has no owner, one takes an
		/// owning editor and one takes an in-place container.
		/// </summary>
		public DateEditPropertiesBase() : base() { }
		public DateEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		public DateEditPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether the date editor allows null values to be entered.")
		]
		public bool AllowNull {
			// The getter and the setter pass the same default (true) as the DefaultValue
			// attribute. If a default changes, all three places must change together, or the
			// designer and the runtime will disagree about what counts as a default.
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Clear"),
		Description("Gets or sets the text displayed within the Clear button of the date editor.")
		]
		public string ClearButtonText {
			get { return GetStringProperty("ClearButtonText", "Clear"); }
			set { SetStringProperty("ClearButtonText", "Clear", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(3),
		Description("Gets or sets a value specifying the amount of space (in pixels) around the contents of the day region.")
		]
		public int DaysPadding {
			// DaysPadding is a pixel count with a default of 3. No range check is made here, so a
			// negative or very large value is stored as given.
			get { return GetIntProperty("DaysPadding", 3); }
			set { SetIntProperty("DaysPadding", 3, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(DayNameFormat.Short),
		Description("Gets or sets the formatting used for the names of the days of the week.")
		]
		public DayNameFormat DayNameFormat {
			// GetEnumProperty's result is cast back to DayNameFormat, so the value stored under
			// this key must be of that enum type.
			get { return (DayNameFormat)GetEnumProperty("DayNameFormat", DayNameFormat.Short); }
			set { SetEnumProperty("DayNameFormat", DayNameFormat.Short, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(FirstDayOfWeek.Default),
		Description("Gets or sets the day of the week to display in the first column of the calendar element of the date editor.")
		]
		public FirstDayOfWeek FirstDayOfWeek {
			get { return (FirstDayOfWeek)GetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default); }
			set { 
				// The value is stored before ControlsHierarchChanged is called, so anything that
				// call triggers already sees the new first day. Unlike DayNameFormat and
				// TitleFormat, this enum setter is one of the few that calls
				// ControlsHierarchChanged.
				SetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit), DefaultFooterHeightString),
		Description("Gets or sets the height for the footer section of the date editor.")
		]
		public Unit FooterHeight {
			// A new Unit is parsed from the default string on each call; the same parsed value is
			// passed to SetUnitProperty so the default is compared consistently.
			get { return GetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString)); }
			set { SetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString), value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit), DefaultHeaderHeightString),
		Description("Gets or sets the height of the date editor's header section.")
		]
		public Unit HeaderHeight {
			get { return GetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString)); }
			set { SetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString), value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Next"),
		Description("Gets or sets the text displayed within the NextMonth button of the date editor.")
		]
		public string NextMonthText {
			get { return GetStringProperty("NextMonthText", "Next"); }
			set { SetStringProperty("NextMonthText", "Next", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(DefaultNextMonthImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the NextMonth button of the date editor."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string NextMonthImageUrl {
			// NextMonthImageUrl's designer editor is ImageUrlEditor, and its runtime default is
			// the constant file name above, not an empty string.
			get { return GetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl); }
			set { SetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Prev"),
		Description("Gets or sets the text displayed within the PrevMonth button of the date editor.")
		]
		public string PrevMonthText {
			get { return GetStringProperty("PrevMonthText", "Prev"); }
			set { SetStringProperty("PrevMonthText", "Prev", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(DefaultPrevMonthImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the PrevMonth button of the date editor."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string PrevMonthImageUrl {
			get { return GetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl); }
			set { SetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Next Year"),
		Description("Gets or sets the text displayed within the NextYear button of the date editor.")
		]
		public string NextYearText {
			get { return GetStringProperty("NextYearText", "Next Year"); }
			set { SetStringProperty("NextYearText", "Next Year", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(DefaultNextYearImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the NextYear button of the date editor."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string NextYearImageUrl {
			get { return GetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl); }
			set { SetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Prev Year"),
		Description("Gets or sets the text displayed within the PrevYear button of the date editor.")
		]
		public string PrevYearText {
			get { return GetStringProperty("PrevYearText", "Prev Year"); }
			set { SetStringProperty("PrevYearText", "Prev Year", value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(DefaultPrevYearImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the PrevYear button of the date editor."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string PrevYearImageUrl {
			get { return GetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl); }
			set { SetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color), ""),
		Description("Gets or sets the color of the separators displayed within the date editor after the day of the week header and before the footer.")
		]
		public Color SeparatorColor {
			// The default is Color.Empty, meaning no separator color is set unless one is
			// assigned.
			get { return GetColorProperty("SeparatorColor", Color.Empty); }
			set { SetColorProperty("SeparatorColor", Color.Empty, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether the PrevMonth and NextMonth buttons are visible within the date editor.")
		]
		public bool ShowPrevNextMonth {
			// These four month/year navigation flags only store their value; they do not call
			// ControlsHierarchChanged, unlike the footer, header, button and separator flags
			// below.
			get { return GetBooleanProperty("ShowPrevNextMonth", true); }
			set { SetBooleanProperty("ShowPrevNextMonth", true, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether images are displayed within the PrevMonth and NextMonth buttons of the date editor.")
		]
		public bool ShowPrevNextMonthImages {
			get { return GetBooleanProperty("ShowPrevNextMonthImages", true); }
			set { SetBooleanProperty("ShowPrevNextMonthImages", true, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether the PrevYear and NextYear buttons are visible within the date editor.")
		]
		public bool ShowPrevNextYear {
			get { return GetBooleanProperty("ShowPrevNextYear", true); }
			set { SetBooleanProperty("ShowPrevNextYear", true, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether images are displayed within the PrevYear and NextYear buttons of the date editor.")
		]
		public bool ShowPrevNextYearImages {
			get { return GetBooleanProperty("ShowPrevNextYearImages", true); }
			set { SetBooleanProperty("ShowPrevNextYearImages", true, value); }
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value determining whether the Clear button is visible within the date editor.")
		]
		public bool ShowClearButton {
			get { return GetBooleanProperty("ShowClearButton", true); }
			set {
				// Storing the flag before calling ControlsHierarchChanged keeps the same order as
				// the other flags that change which parts are shown.
				SetBooleanProperty("ShowClearButton", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether the footer is visible within the date editor.")
		]
		public bool ShowFooter {
			get { return GetBooleanProperty("ShowFooter", true); }
			set {
				SetBooleanProperty("ShowFooter", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether the header is visible within the date editor.")
		]
		public bool ShowHeader {
			get { return GetBooleanProperty("ShowHeader", true); }
			set {
				SetBooleanProperty("ShowHeader", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that determines whether the day of the week header is visible within the date editor.")
		]
		public bool ShowDayHeader {
			get { return GetBooleanProperty("ShowDayHeader", true); }
			set {
				SetBooleanProperty("ShowDayHeader", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether the separators are visible within the date editor.")
		]
		public bool ShowSeparator {
			// ShowSeparator stores its flag and then calls ControlsHierarchChanged. Unlike its
			// neighbours, it has no ASPxSerializationVisiblity attribute.
			get { return GetBooleanProperty("ShowSeparator", true); }
			set {
				SetBooleanProperty("ShowSeparator", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value determining whether the Today button is displayed within the date editor.")
		]
		public bool ShowTodayButton {
			get { return GetBooleanProperty("ShowTodayButton", true); }
			set {
				SetBooleanProperty("ShowTodayButton", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(TitleFormat.MonthYear),
		Description("Gets or sets the title format for the date editor.")
		]
		public TitleFormat TitleFormat {
			get { return (TitleFormat)GetEnumProperty("TitleFormat", TitleFormat.MonthYear); }
			set { SetEnumProperty("TitleFormat", TitleFormat.MonthYear, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue("Today"),
		Description("Gets or sets the text displayed within the Today button of the date editor.")
		]
		public string TodayButtonText {
			get { return GetStringProperty("TodayButtonText", "Today"); }
			set { SetStringProperty("TodayButtonText", "Today", value); }
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties for the calendar element of the date editor."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle CalendarStyle {
			get {
				// Created on first read. If the owner is already tracking view state, the new
				// style starts tracking at once, so changes made to it after creation are
				// recorded; otherwise TrackViewState below starts tracking later.
				if(calendarStyle == null) {
					calendarStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)calendarStyle).TrackViewState();
				}
				return calendarStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties for the date editor section that displays the day of the week."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle DayHeaderStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(dayHeaderStyle == null) {
					dayHeaderStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)dayHeaderStyle).TrackViewState();
				}
				return dayHeaderStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style settings for the days in the displayed month."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle DayStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(dayStyle == null) {
					dayStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)dayStyle).TrackViewState();
				}
				return dayStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties for the footer section of the date editor."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle FooterStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(footerStyle == null) {
					footerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)footerStyle).TrackViewState();
				}
				return footerStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties of the buttons displayed within the calendar's footer section."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelButtonStyle FooterButtonStyle {
			get {
				// This is the only style of type LookAndFeelButtonStyle; otherwise it follows the
				// CalendarStyle pattern.
				if (footerButtonStyle == null) {
					footerButtonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState) 
						((IStateManager)footerButtonStyle).TrackViewState();
				}
				return footerButtonStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties for the header section of the date editor."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle HeaderStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(headerStyle == null) {
					headerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)headerStyle).TrackViewState();
				}
				return headerStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties of the days that are not in the displayed month."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle OtherMonthDayStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(otherMonthDayStyle == null) {
					otherMonthDayStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)otherMonthDayStyle).TrackViewState();
				}
				return otherMonthDayStyle;
			}
		}
		[
		NotifyParentProperty(true),
		Category("Styles"),
		Description("Gets the style properties for the selected days."),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public LookAndFeelStyle SelectedStyle {
			get {
				// Same lazy-creation and immediate-tracking pattern as CalendarStyle.
				if(selectedStyle == null) {
					selectedStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)selectedStyle).TrackViewState();
				}
				return selectedStyle;
			}
		}

		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		protected internal DateEditClientSideEventsBase ClientSideEvents {
			// The "as" cast returns null if the base object is not a DateEditClientSideEventsBase.
			// CreateClientSideEvents below returns that type, so a subclass overriding it with an
			// unrelated type would leave this property null.
			get { return base.ClientSideEvents as DateEditClientSideEventsBase; }
		}

		/// <summary>
		/// Copies every date setting only when the source is a DateEditPropertiesBase; base.Assign
		/// at the end runs for any source, so the shared editor settings are copied either way.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DateEditPropertiesBase) {
				DateEditPropertiesBase datePropertiesBase = editorProperties as DateEditPropertiesBase;
				this.AllowNull = datePropertiesBase.AllowNull;
				this.ClearButtonText = datePropertiesBase.ClearButtonText;
				this.DayNameFormat = datePropertiesBase.DayNameFormat;
				this.DaysPadding = datePropertiesBase.DaysPadding;
				// The values go through the public setters, so FirstDayOfWeek and each Show* flag
				// with a hierarchy hook call ControlsHierarchChanged once per assignment during a
				// single Assign.
				this.FirstDayOfWeek = datePropertiesBase.FirstDayOfWeek;
				this.NextMonthText = datePropertiesBase.NextMonthText;
				this.NextMonthImageUrl = datePropertiesBase.NextMonthImageUrl;
				this.PrevMonthText = datePropertiesBase.PrevMonthText;
				this.PrevMonthImageUrl = datePropertiesBase.PrevMonthImageUrl;
				this.NextYearText = datePropertiesBase.NextYearText;
				this.NextYearImageUrl = datePropertiesBase.NextYearImageUrl;
				this.PrevYearText = datePropertiesBase.PrevYearText;
				this.PrevYearImageUrl = datePropertiesBase.PrevYearImageUrl;
				this.HeaderHeight = datePropertiesBase.HeaderHeight;
				this.FooterHeight = datePropertiesBase.FooterHeight;
				this.ShowPrevNextMonth = datePropertiesBase.ShowPrevNextMonth;
				this.ShowPrevNextYear = datePropertiesBase.ShowPrevNextYear;
				this.ShowPrevNextMonthImages = datePropertiesBase.ShowPrevNextMonthImages;
				this.ShowPrevNextYearImages = datePropertiesBase.ShowPrevNextYearImages;
				this.ShowFooter = datePropertiesBase.ShowFooter;
				this.ShowHeader = datePropertiesBase.ShowHeader;
				this.ShowClearButton = datePropertiesBase.ShowClearButton;
				this.ShowTodayButton = datePropertiesBase.ShowTodayButton;
				this.ShowDayHeader = datePropertiesBase.ShowDayHeader;
				this.ShowSeparator = datePropertiesBase.ShowSeparator;
				this.SeparatorColor = datePropertiesBase.SeparatorColor;
				this.TitleFormat = datePropertiesBase.TitleFormat;
				this.TodayButtonText = datePropertiesBase.TodayButtonText;
				// The styles are copied into this object's own style instances rather than shared
				// by reference. Reading the properties creates missing styles on both this object
				// and the source.
				this.CalendarStyle.Assign(datePropertiesBase.CalendarStyle);
				this.DayHeaderStyle.Assign(datePropertiesBase.DayHeaderStyle);
				this.DayStyle.Assign(datePropertiesBase.DayStyle);
				this.FooterStyle.Assign(datePropertiesBase.FooterStyle);
				this.FooterButtonStyle.Assign(datePropertiesBase.FooterButtonStyle);
				this.HeaderStyle.Assign(datePropertiesBase.HeaderStyle);
				this.OtherMonthDayStyle.Assign(datePropertiesBase.OtherMonthDayStyle);
				this.SelectedStyle.Assign(datePropertiesBase.SelectedStyle);
			}
			base.Assign(editorProperties);
		}

		/// <summary>
		/// Supplies the client-side events object as a DateEditClientSideEventsBase, which the
		/// ClientSideEvents property above relies on for its cast.
		/// </summary>
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DateEditClientSideEventsBase(this);
		}
		/// <summary>
		/// Reads the array written by SaveViewState by position: 0 is the base state and 1 to 8 are
		/// the styles in the fixed order. Each slot is checked for length and null, so a shorter
		/// array or an unchanged style is skipped. If savedState is not an object[], nothing is
		/// loaded, not even the base state.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state != null) {
				if((state.Length > 0) && (state[0] != null))
					base.LoadViewState(state[0]);
				if((state.Length > 1) && (state[1] != null))
					((IStateManager)CalendarStyle).LoadViewState(state[1]);
				if((state.Length > 2) && (state[2] != null))
					((IStateManager)DayHeaderStyle).LoadViewState(state[2]);
				if((state.Length > 3) && (state[3] != null))
					((IStateManager)DayStyle).LoadViewState(state[3]);
				if((state.Length > 4) && (state[4] != null))
					((IStateManager)FooterStyle).LoadViewState(state[4]);
				if((state.Length > 5) && (state[5] != null))
					((IStateManager)FooterButtonStyle).LoadViewState(state[5]);
				if((state.Length > 6) && (state[6] != null))
					((IStateManager)HeaderStyle).LoadViewState(state[6]);
				if((state.Length > 7) && (state[7] != null))
					((IStateManager)OtherMonthDayStyle).LoadViewState(state[7]);
				if((state.Length > 8) && (state[8] != null))
					((IStateManager)SelectedStyle).LoadViewState(state[8]);
			}
		}
		/// <summary>
		/// Always returns a nine-slot array, even when every slot is null. To add a style, append a
		/// slot here and read it at the same index in LoadViewState; reordering the slots would
		/// load each saved state into the wrong style.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new object[9];
			// Slot 0 holds the base class state. Slots 1 to 8 follow the style order also used by
			// LoadViewState and TrackViewState.
			state[0] = base.SaveViewState();
			state[1] = ((IStateManager)CalendarStyle).SaveViewState();
			state[2] = ((IStateManager)DayHeaderStyle).SaveViewState();
			state[3] = ((IStateManager)DayStyle).SaveViewState();
			state[4] = ((IStateManager)FooterStyle).SaveViewState();
			state[5] = ((IStateManager)FooterButtonStyle).SaveViewState();
			state[6] = ((IStateManager)HeaderStyle).SaveViewState();
			state[7] = ((IStateManager)OtherMonthDayStyle).SaveViewState();
			state[8] = ((IStateManager)SelectedStyle).SaveViewState();
			return state;
		}
		protected override void TrackViewState() {
			// Tracking starts on the base first and then on each style. Reading each property
			// creates any style that is still missing, and styles created later start tracking in
			// their getters.
			base.TrackViewState();
			((IStateManager)CalendarStyle).TrackViewState();
			((IStateManager)DayHeaderStyle).TrackViewState();
			((IStateManager)DayStyle).TrackViewState();
			((IStateManager)FooterStyle).TrackViewState();
			((IStateManager)FooterButtonStyle).TrackViewState();
			((IStateManager)HeaderStyle).TrackViewState();
			((IStateManager)OtherMonthDayStyle).TrackViewState();
			((IStateManager)SelectedStyle).TrackViewState();
		}
	}

	/// <summary>
	/// The concrete settings class for the standalone calendar editor.
	/// </summary>
	public class CalendarProperties :DateEditPropertiesBase {
		public CalendarProperties() : base() {}
		/// <summary>
		/// These constructors are internal, so code outside this assembly can only use the
		/// parameterless one.
		/// </summary>
		internal CalendarProperties(ASPxEditorBase editor) : base(editor) {}
		internal CalendarProperties(EditorInplaceContainer container) : base(container) {}

		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object which lists the client-side events of the ASPxCalendar.")
		]
		new public DateEditClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents; }
		}

		/// <summary>
		/// Builds an ASPxCalendar bound to these settings and passes editState through unchanged.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxCalendar(this, editState);
		}
	}
}
