/*
 * Holds the settings of a date editor's calendar: button texts, image URLs, section heights,
 * visibility flags and eight lazily created look-and-feel styles. Scalar settings go through the
 * base class's typed Get/Set helpers, each keyed by the property name and given a default that
 * matches its DefaultValue attribute. Setters that add or remove a part of the layout also call
 * ControlsHierarchChanged. Assign copies all of these from another DateEditPropertiesBase. View
 * state is a nine-slot array: slot 0 holds the base state and slots 1–8 hold the styles in a fixed
 * order that SaveViewState, LoadViewState and TrackViewState share. CalendarProperties makes the
 * client-side events public and builds an ASPxCalendar as its editor.
 */
using System.ComponentModel;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region DateEditPropertiesBase
	public abstract class DateEditPropertiesBase: EditorProperties {
		/// <summary>
		/// These strings serve two purposes: they are arguments to the DefaultValue attributes
		/// below, and they are the runtime defaults passed to the property helpers. Changing one
		/// therefore changes both places together. The height strings are turned into Unit values
		/// with Unit.Parse; for example, "30px" becomes a Unit of 30 pixels.
		/// </summary>
		internal const string DefaultCalendarHeightString = "176px",
							  DefaultCalendarWidthString = "200px",
							  DefaultFooterHeightString = "30px",
							  DefaultHeaderHeightString = "22px",
							  DefaultNextMonthImageUrl = "edtCalendarNextMonth.gif",
							  DefaultNextYearImageUrl = "edtCalendarNextYear.gif",
							  DefaultPrevMonthImageUrl = "edtCalendarPrevMonth.gif",
							  DefaultPrevYearImageUrl = "edtCalendarPrevYear.gif";
		#region LookAndFeelStyles
		/// <summary>
		/// Backing fields for the style properties further down. Each stays null until its property
		/// getter is first read, and the getter creates it then.
		/// </summary>
		private LookAndFeelStyle calendarStyle = null,
			dayHeaderStyle = null,
			dayStyle = null,
			footerStyle = null;
		/// <summary>
		/// The footer buttons get LookAndFeelButtonStyle, the button-specific style type, while
		/// every other part uses LookAndFeelStyle.
		/// </summary>
		private LookAndFeelButtonStyle footerButtonStyle = null;//footer buttons
		private LookAndFeelStyle headerStyle = null,
			otherMonthDayStyle = null,
			selectedStyle = null;
		#endregion

		public DateEditPropertiesBase() : base() { }
		public DateEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		public DateEditPropertiesBase(EditorInplaceContainer container) : base(container) { }

		#region Properties
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the date editor allows null values to be entered."), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool AllowNull {
			// The key string and the default are repeated in the getter and the setter and must
			// equal the DefaultValue attribute. Keep all three in step when editing any of them.
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}
		[
		DefaultValue("Clear"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the Clear button of the date editor.")
		]
		public string ClearButtonText {
			get { return GetStringProperty("ClearButtonText", "Clear"); }
			set { SetStringProperty("ClearButtonText", "Clear", value); }
		}
		[
		DefaultValue(3), NotifyParentProperty(true),
		Description("Gets or sets a value specifying the amount of space (in pixels) around the contents of the day region.")
		]
		public int DaysPadding {
			get { return GetIntProperty("DaysPadding", 3); }
			set { SetIntProperty("DaysPadding", 3, value); }
		}
		[
		DefaultValue(DayNameFormat.Short), NotifyParentProperty(true),
		Description("Gets or sets the formatting used for the names of the days of the week."), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
 		]
		public DayNameFormat DayNameFormat {
			// The value from GetEnumProperty is cast back to DayNameFormat. The stored key must
			// therefore only ever receive DayNameFormat values.
			get { return (DayNameFormat)GetEnumProperty("DayNameFormat", DayNameFormat.Short); }
			set { SetEnumProperty("DayNameFormat", DayNameFormat.Short, value); }
		}
		[
		DefaultValue(FirstDayOfWeek.Default), NotifyParentProperty(true),
		Description("Gets or sets the day of the week to display in the first column of the calendar element of the date editor."), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public FirstDayOfWeek FirstDayOfWeek {
			// Both accessors use the same key and the same default, FirstDayOfWeek.Default.
			get { return (FirstDayOfWeek)GetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default); }
			set { 
				// The new value is stored before ControlsHierarchChanged runs. This way the layout
				// rebuild sees the new first column of the week.
				SetEnumProperty("FirstDayOfWeek", FirstDayOfWeek.Default, value); 
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(typeof(Unit), DefaultFooterHeightString), NotifyParentProperty(true),
		Description("Gets or sets the height for the footer section of the date editor.")
		]
		public Unit FooterHeight {
			// Unit.Parse runs on every get and set. The parsed "30px" default is what the getter
			// returns when no height has been stored.
			get { return GetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString)); }
			set { SetUnitProperty("FooterHeight", Unit.Parse(DefaultFooterHeightString), value); }
		}
		[
		DefaultValue(typeof(Unit), DefaultHeaderHeightString), NotifyParentProperty(true),
		Description("Gets or sets the height of the date editor's header section.")
		]
		public Unit HeaderHeight {
			// Works the same way as FooterHeight, using "22px" as the default.
			get { return GetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString)); }
			set { SetUnitProperty("HeaderHeight", Unit.Parse(DefaultHeaderHeightString), value); }
		}
		[
		DefaultValue("Next"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the NextMonth button of the date editor.")
		]
		public string NextMonthText {
			get { return GetStringProperty("NextMonthText", "Next"); }
			set { SetStringProperty("NextMonthText", "Next", value); }
		}
		[
		DefaultValue(DefaultNextMonthImageUrl), NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the NextMonth button of the date editor.")
		]
		public string NextMonthImageUrl {
			// The default is a bare file name, not a full path, and it is the same constant used
			// in the DefaultValue attribute.
			get { return GetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl); }
			set { SetStringProperty("NextMonthImageUrl", DefaultNextMonthImageUrl, value); }
		}
		[
		DefaultValue("Prev"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the PrevMonth button of the date editor.")
		]
		public string PrevMonthText {
			get { return GetStringProperty("PrevMonthText", "Prev"); }
			set { SetStringProperty("PrevMonthText", "Prev", value); }
		}
		[
		DefaultValue(DefaultPrevMonthImageUrl), NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the PrevMonth button of the date editor.")
		]
		public string PrevMonthImageUrl {
			get { return GetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl); }
			set { SetStringProperty("PrevMonthImageUrl", DefaultPrevMonthImageUrl, value); }
		}
		[
		DefaultValue("Next Year"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the NextYear button of the date editor.")
		]
		public string NextYearText {
			get { return GetStringProperty("NextYearText", "Next Year"); }
			set { SetStringProperty("NextYearText", "Next Year", value); }
		}
		[
		DefaultValue(DefaultNextYearImageUrl), NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the NextYear button of the date editor.")
		]
		public string NextYearImageUrl {
			get { return GetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl); }
			set { SetStringProperty("NextYearImageUrl", DefaultNextYearImageUrl, value); }
		}
		[
		DefaultValue("Prev Year"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the PrevYear button of the date editor.")
		]
		public string PrevYearText {
			get { return GetStringProperty("PrevYearText", "Prev Year"); }
			set { SetStringProperty("PrevYearText", "Prev Year", value); }
		}
		[
		DefaultValue(DefaultPrevYearImageUrl), NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the PrevYear button of the date editor.")
		]
		public string PrevYearImageUrl {
			get { return GetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl); }
			set { SetStringProperty("PrevYearImageUrl", DefaultPrevYearImageUrl, value); }
		}
		[
		DefaultValue(typeof(Color), ""), NotifyParentProperty(true),
		Description("Gets or sets the color of the separators displayed within the date editor after the day of the week header and before the footer.")
		]
		public Color SeparatorColor {
			// Color.Empty is the default, meaning no separator color has been set. The
			// DefaultValue(typeof(Color), "") attribute above describes the same empty value.
			get { return GetColorProperty("SeparatorColor", Color.Empty); }
			set { SetColorProperty("SeparatorColor", Color.Empty, value); }
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the PrevMonth and NextMonth buttons are visible within the date editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool ShowPrevNextMonth {
			// Unlike ShowFooter, ShowHeader and the other layout flags below, this setter only
			// stores the flag and does not call ControlsHierarchChanged. The same holds for the
			// three image and year flags that follow.
			get { return GetBooleanProperty("ShowPrevNextMonth", true); }
			set { SetBooleanProperty("ShowPrevNextMonth", true, value); }
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether images are displayed within the PrevMonth and NextMonth buttons of the date editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool ShowPrevNextMonthImages {
			get { return GetBooleanProperty("ShowPrevNextMonthImages", true); }
			set { SetBooleanProperty("ShowPrevNextMonthImages", true, value); }
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the PrevYear and NextYear buttons are visible within the date editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool ShowPrevNextYear {
			get { return GetBooleanProperty("ShowPrevNextYear", true); }
			set { SetBooleanProperty("ShowPrevNextYear", true, value); }
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether images are displayed within the PrevYear and NextYear buttons of the date editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool ShowPrevNextYearImages {
			get { return GetBooleanProperty("ShowPrevNextYearImages", true); }
			set { SetBooleanProperty("ShowPrevNextYearImages", true, value); }
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value determining whether the Clear button is visible within the date editor.")
		]
		public bool ShowClearButton {
			get { return GetBooleanProperty("ShowClearButton", true); }
			set {
				// The flag is stored first, then ControlsHierarchChanged is called so the rebuilt
				// layout includes or drops the Clear button.
				SetBooleanProperty("ShowClearButton", true, value); 
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that determines whether the footer is visible within the date editor.")
		]
		public bool ShowFooter {
			get { return GetBooleanProperty("ShowFooter", true); }
			set {
				// Showing or hiding the footer changes the layout, so ControlsHierarchChanged runs
				// after the new value is stored.
				SetBooleanProperty("ShowFooter", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that determines whether the header is visible within the date editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public bool ShowHeader {
			get { return GetBooleanProperty("ShowHeader", true); }
			set {
				// Toggling the header changes the layout, so ControlsHierarchChanged runs after
				// the new value is stored.
				SetBooleanProperty("ShowHeader", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that determines whether the day of the week header is visible within the date editor.")
		]
		public bool ShowDayHeader {
			get { return GetBooleanProperty("ShowDayHeader", true); }
			set {
				// Toggling the day-of-week header row changes the layout, so
				// ControlsHierarchChanged runs after the new value is stored.
				SetBooleanProperty("ShowDayHeader", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the separators are visible within the date editor.")
		]
		public bool ShowSeparator {
			get { return GetBooleanProperty("ShowSeparator", true); }
			set {
				// Toggling the separators changes the layout, so ControlsHierarchChanged runs
				// after the new value is stored.
				SetBooleanProperty("ShowSeparator", true, value);
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value determining whether the Today button is displayed within the date editor.")
		]
		public bool ShowTodayButton {
			get { return GetBooleanProperty("ShowTodayButton", true); }
			set {
				// Toggling the Today button changes the layout, so ControlsHierarchChanged runs
				// after the new value is stored.
				SetBooleanProperty("ShowTodayButton", true, value); 
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(TitleFormat.MonthYear), NotifyParentProperty(true),
		Description("Gets or sets the title format for the date editor."), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public TitleFormat TitleFormat {
			get { return (TitleFormat)GetEnumProperty("TitleFormat", TitleFormat.MonthYear); }
			set { SetEnumProperty("TitleFormat", TitleFormat.MonthYear, value); }
		}
		[
		DefaultValue("Today"), NotifyParentProperty(true),
		Description("Gets or sets the text displayed within the Today button of the date editor.")
		]
		public string TodayButtonText {
			get { return GetStringProperty("TodayButtonText", "Today"); }
			set { SetStringProperty("TodayButtonText", "Today", value); }
		}
		#endregion

		#region LookAndFeel properties
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties for the calendar element of the date editor.")
		]
		public LookAndFeelStyle CalendarStyle {
			// The style is created on first read, with this object as its owner. If the owner is
			// already tracking view state, the new style starts tracking at once, so later changes
			// to it are saved; otherwise TrackViewState below starts it. The other seven style
			// getters follow the same pattern.
			get {
				if(calendarStyle == null) {
					calendarStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)calendarStyle).TrackViewState();
				}
				return calendarStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties for the date editor section that displays the day of the week.")
		]
		public LookAndFeelStyle DayHeaderStyle {
			get {
				if(dayHeaderStyle == null) {
					dayHeaderStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)dayHeaderStyle).TrackViewState();
				}
				return dayHeaderStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style settings for the days in the displayed month.")
		]
		public LookAndFeelStyle DayStyle {
			get {
				if(dayStyle == null) {
					dayStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)dayStyle).TrackViewState();
				}
				return dayStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties for the footer section of the date editor.")
		]
		public LookAndFeelStyle FooterStyle {
			get {
				if(footerStyle == null) {
					footerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)footerStyle).TrackViewState();
				}
				return footerStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties of the buttons displayed within the calendar's footer section.")
		]
		public LookAndFeelButtonStyle FooterButtonStyle {//style of the footer buttons
			// Follows the same lazy pattern as the other styles, but creates a
			// LookAndFeelButtonStyle.
			get {
				if(footerButtonStyle == null) {
					footerButtonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState) ((IStateManager)footerButtonStyle).TrackViewState();
				}
				return footerButtonStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties for the header section of the date editor.")
		]
		public LookAndFeelStyle HeaderStyle {
			get {
				if(headerStyle == null) {
					headerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)headerStyle).TrackViewState();
				}
				return headerStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties of the days that are not in the displayed month.")
		]
		public LookAndFeelStyle OtherMonthDayStyle {
			get {
				if(otherMonthDayStyle == null) {
					otherMonthDayStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)otherMonthDayStyle).TrackViewState();
				}
				return otherMonthDayStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Styles"), NotifyParentProperty(true),
		Description("Gets the style properties for the selected days.")
		]
		public LookAndFeelStyle SelectedStyle {
			get {
				if(selectedStyle == null) {
					selectedStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)selectedStyle).TrackViewState();
				}
				return selectedStyle;
			}
		}
		#endregion
		#region client-side event handlers
		/// <summary>
		/// Returns the base events cast with "as", which gives null if the base holds a different
		/// type. CreateClientSideEvents below makes sure the base holds a
		/// DateEditClientSideEventsBase.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		protected internal DateEditClientSideEventsBase ClientSideEvents { get { return base.ClientSideEvents as DateEditClientSideEventsBase; } }
		#endregion

		/// <summary>
		/// Copies the settings only when the source is a DateEditPropertiesBase; for any other
		/// EditorProperties, only base.Assign runs. In both cases base.Assign runs last. Each copy
		/// goes through the public setter, so the layout setters also call ControlsHierarchChanged
		/// during the copy.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DateEditPropertiesBase) {
				DateEditPropertiesBase properties = editorProperties as DateEditPropertiesBase;

				AllowNull = properties.AllowNull;
				ClearButtonText = properties.ClearButtonText;
				DayNameFormat = properties.DayNameFormat;
				DaysPadding = properties.DaysPadding;
				FirstDayOfWeek = properties.FirstDayOfWeek;

				NextMonthText = properties.NextMonthText;
				NextMonthImageUrl = properties.NextMonthImageUrl;
				PrevMonthText = properties.PrevMonthText;
				PrevMonthImageUrl = properties.PrevMonthImageUrl;

				NextYearText = properties.NextYearText;
				NextYearImageUrl = properties.NextYearImageUrl;
				PrevYearText = properties.PrevYearText;
				PrevYearImageUrl = properties.PrevYearImageUrl;
				SeparatorColor = properties.SeparatorColor;

				HeaderHeight = properties.HeaderHeight;
				FooterHeight = properties.FooterHeight;

				ShowPrevNextMonth = properties.ShowPrevNextMonth;
				ShowPrevNextYear = properties.ShowPrevNextYear;
				ShowPrevNextMonthImages = properties.ShowPrevNextMonthImages;
				ShowPrevNextYearImages = properties.ShowPrevNextYearImages;
				ShowFooter = properties.ShowFooter;
				ShowHeader = properties.ShowHeader;
				ShowClearButton = properties.ShowClearButton;
				ShowTodayButton = properties.ShowTodayButton;
				ShowDayHeader = properties.ShowDayHeader;
				ShowSeparator = properties.ShowSeparator;

				TitleFormat = properties.TitleFormat;
				TodayButtonText = properties.TodayButtonText;

				// Reading the style properties creates the styles on both objects if they do not
				// exist yet. Each style then copies its own settings through its Assign method.
				CalendarStyle.Assign(properties.CalendarStyle);
				DayHeaderStyle.Assign(properties.DayHeaderStyle);
				DayStyle.Assign(properties.DayStyle);
				FooterStyle.Assign(properties.FooterStyle);
				FooterButtonStyle.Assign(properties.FooterButtonStyle);
				HeaderStyle.Assign(properties.HeaderStyle);
				OtherMonthDayStyle.Assign(properties.OtherMonthDayStyle);
				SelectedStyle.Assign(properties.SelectedStyle);
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Factory the base class uses to build its client-side events. It returns the date-editor
		/// event type that the ClientSideEvents property expects.
		/// </summary>
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DateEditClientSideEventsBase(this);
		}
		protected override void LoadViewState(object savedState) {
			// If savedState is null or not an object array, the cast gives null and nothing is
			// loaded. Each slot is also checked for length and for null, so a shorter array or a
			// style with no saved state is skipped.
			object[] state = savedState as object[];
			if(state != null) {
				if(state.Length > 0 && state[0] != null) {
					// Slot 0 always holds the base class state, and it is restored before any of
					// the styles.
					base.LoadViewState(state[0]);
				}
				if(state.Length > 1 && state[1] != null)
					((IStateManager)CalendarStyle).LoadViewState(state[1]);
				if(state.Length > 2 && state[2] != null)
					((IStateManager)DayHeaderStyle).LoadViewState(state[2]);
				if(state.Length > 3 && state[3] != null)
					((IStateManager)DayStyle).LoadViewState(state[3]);
				if(state.Length > 4 && state[4] != null)
					((IStateManager)FooterStyle).LoadViewState(state[4]);
				if(state.Length > 5 && state[5] != null)
					((IStateManager)FooterButtonStyle).LoadViewState(state[5]);
				if(state.Length > 6 && state[6] != null)
					((IStateManager)HeaderStyle).LoadViewState(state[6]);
				if(state.Length > 7 && state[7] != null)
					((IStateManager)OtherMonthDayStyle).LoadViewState(state[7]);
				if(state.Length > 8 && state[8] != null)
					((IStateManager)SelectedStyle).LoadViewState(state[8]);
			}
		}
		protected override object SaveViewState() {
			// Always returns a nine-slot array. Reading each style getter creates any style not
			// yet used, so saving also creates all eight styles.
			object[] state = new object[9];
			state[0] = base.SaveViewState();
			// Slots 1 to 8 hold the styles in this order: Calendar, DayHeader, Day, Footer,
			// FooterButton, Header, OtherMonthDay, Selected. LoadViewState reads them back in the
			// same order.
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
		protected override void TrackViewState()  {
			// The base starts tracking first. Each style is then created if needed and starts
			// tracking too, so changes made to any of them after this point are saved.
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
	#endregion
	#region CalendarProperties
	/// <summary>
	/// Calendar-specific properties built on DateEditPropertiesBase. The non-public constructors
	/// tie the properties to an existing editor or to an in-place container.
	/// </summary>
	public class CalendarProperties: DateEditPropertiesBase {
		public CalendarProperties() : base() { }
		internal CalendarProperties(ASPxEditorBase editor) : base(editor) { }
		internal CalendarProperties(EditorInplaceContainer container) : base(container) { }

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets an object which lists the client-side events of the ASPxCalendar.")]
		public new DateEditClientSideEventsBase ClientSideEvents { get { return base.ClientSideEvents; } }

		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			// Passes this properties object and the editState flag to the ASPxCalendar being
			// created.
			return new ASPxCalendar(this, editState);
		}
	}
	#endregion
}
