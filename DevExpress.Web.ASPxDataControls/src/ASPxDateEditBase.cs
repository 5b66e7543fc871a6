/*
 * Builds the server-side calendar of a date editor as a tree of child controls (sheet, optional
 * header, month area with optional day-name row and separators, optional footer), restyles that
 * tree on each request, and keeps two dates in step. SelectedDate lives in the editor's Value and
 * uses DateTime.MinValue for "no date". VisibleDate, the month being shown, lives in view state
 * and otherwise falls back to the selected date or today. Posted text is read in OnLoad and
 * GetEditValue, calendar clicks arrive as postback commands in RaisePostBackEvent, and both paths
 * end in ChangeVisibleDate and the SelectedDateChanged and VisibleMonthChanged events.
 * CreateControlHierarchy must run before PrepareControlHierarchy, which does nothing until
 * fControlsCreated is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxDateEditBase

	[
	DefaultEvent("SelectedDateChanged"),
	Designer(typeof(ASPxDateEditorsDesigner)),
	]
	
	public abstract class ASPxDateEditBase : ASPxEditorBase, IPostBackEventHandler {
		/// <summary>
		/// Client-side class name that GetClientScriptObjectClass returns for this editor.
		/// </summary>
		internal static readonly string DateEditBaseClientScriptObjectClass = "ASPxClientDateEditBase";
		#region Client-side code

		/// <summary>
		/// Format strings for the client handler calls on calendar elements; {0} takes the render
		/// ID and {1} a day index or a month or year offset, filled in by the Get...ProcName
		/// methods below.
		/// </summary>
		protected const string DateEditDayProcName = "OnDEDayClick(\"{0}\", {1})";
		protected const string DateEditMonthProcName = "OnDEShiftMonth(\"{0}\", {1})";
		protected const string DateEditYearProcName = "OnDEShiftYear(\"{0}\", {1})";
		protected const string DateEditTodayProcName = "OnDETodayClick(\"{0}\")";
		protected const string DateEditClearProcName = "OnDEClearClick(\"{0}\")";

		#endregion
		/// <summary>
		/// Keys for the three events in the control's Events list; only their object identity
		/// matters.
		/// </summary>
		private static readonly object EventParseDate = new object();
		private static readonly object EventSelectedDateChanged = new object();
		private static readonly object EventVisibleMonthChanged = new object();

		/// <summary>
		/// Parts of the calendar tree, rebuilt by CreateCalendarHierarchy; header, weekNames and
		/// footer are set to null when hidden so that PrepareControlHierarchy can skip them.
		/// </summary>
		private CalendarSheet calendarSheet;
		private CalendarFooter footer = null;
		private CalendarHeader header = null;
		private CalendarMonth month = null;
		private CalendarWeekNames weekNames = null;
		/// <summary>
		/// Week rows and day cells filled by CreateMonthDays; PrepareControlHierarchy walks days to
		/// style each cell.
		/// </summary>
		private ArrayList weeks = new ArrayList();
		private ArrayList days = new ArrayList();

		internal CalendarSheet CalendarSheet { get { return calendarSheet; } set { calendarSheet = value; } }

		#region Properties

		[
		Category("Properties"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		]
		protected internal new DateEditPropertiesBase EditorProperties {
			// The as cast yields null when the base holds properties of another type.
			get { return base.EditorProperties as DateEditPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		[
		Bindable(true),
		DefaultValue(typeof(DateTime), "1/1/0001"),
		Description("Gets or sets the date, representing the month and year currently displayed within the calendar."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		]
		public DateTime VisibleDate {
			get {
				// Resolution order: the view-state entry, then the selected date, then today's
				// date with no time part. For example, with no entry and SelectedDate 2005-03-14
				// the calendar shows March 2005.
				object result = ViewState["VisibleDate"];
				if (result != null) return (DateTime)result;
				if (this.SelectedDate != DateTime.MinValue) return this.SelectedDate;
				return DateTime.Now.Date;
			}
			set {
				// DateTime.MinValue removes the stored value, so the getter falls back to the
				// selected date or today again.
				if (value != DateTime.MinValue)
					ViewState["VisibleDate"] = value;
				else
					ViewState["VisibleDate"] = null;
				ControlsHierarchChanged();
			}
		}
		[
		Description("Gets or sets the currently selected date."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Bindable(true),
		DefaultValue(typeof(DateTime), "1/1/0001"),
		]
		public DateTime SelectedDate {
			// GetDateTimeByValue turns null, DBNull or unparsable values into DateTime.MinValue,
			// so MinValue here means "no date".
			get { return GetDateTimeByValue(this.Value); }
			set {
				// MinValue is stored as a null Value rather than as a date, which keeps
				// IsValueNull and the null-handling paths consistent.
				if (value != DateTime.MinValue) {
					Value = value;
				} else {
					Value = null;
				}
				ControlsHierarchChanged();
			}
		}
		protected internal DayOfWeek CalendarFirstDayOfWeek {
			get {
				// An explicit FirstDayOfWeek setting is cast straight to DayOfWeek (Sunday 0
				// through Saturday 6 in both enums); Default defers to the current culture.
				if (EditorProperties.FirstDayOfWeek != FirstDayOfWeek.Default)
					return (DayOfWeek)EditorProperties.FirstDayOfWeek;
				return this.GetCurrentCulture().DateTimeFormat.FirstDayOfWeek;
			}
		}

		#endregion

		#region Events

		#region ParseDate

		[
		Description("Enables the value entered by an end user to be converted into the value that will be stored by the date editor.")
		]
		
		public event ParseDateEventHandler ParseDate {
			// Handlers are kept in the control's Events list under EventParseDate and are invoked
			// by OnParseDate.
			add { Events.AddHandler(EventParseDate, value); }
			remove { Events.RemoveHandler(EventParseDate, value); }
		}

		#endregion
		#region SelectedDateChanged

		[
		Description("Fires after the selected date has been changed within the ASPxDateEdit."),
		Category("Action"),
		]
		
		public event SelectedDateChangedEventHandler SelectedDateChanged {
			add { Events.AddHandler(EventSelectedDateChanged, value); }
			remove { Events.RemoveHandler(EventSelectedDateChanged, value); }
		}

		#endregion
		#region VisibleMonthChanged

		[
		Category("Action"),
		Description("Occurs when the month currently displayed within the calendar is about to be changed due to an action performed by an end user.")
		]
		
		public event VisibleMonthChangedEventHandler VisibleMonthChanged {
			add { Events.AddHandler(EventVisibleMonthChanged, value); }
			remove { Events.RemoveHandler(EventVisibleMonthChanged, value); }
		}

		#endregion

		#endregion		

		#region Constructor

		/// <summary>
		/// Parameterless constructor for page markup; the base constructor sets up the editor.
		/// </summary>
		public ASPxDateEditBase()
			: base() {
		}

		/// <summary>
		/// Constructor that passes ready-made properties and the edit-mode flag on to the base
		/// editor.
		/// </summary>
		internal ASPxDateEditBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}

		#endregion
		
		#region Create calendar parts

		/// <summary>
		/// Fills the month with up to six weeks of seven cells for the VisibleDate month, padding
		/// the first week with days of the previous month and the last week with days of the next
		/// month. dayCounter stays 0 until the column whose weekday matches day 1 of the month,
		/// then counts up once per cell. For March 2005 with Sunday first: day 1 is a Tuesday, so
		/// the first row is 27 and 28 February then 1 to 5 March, and after the row that reaches 31
		/// March (ending with 1 and 2 April) the method returns with five weeks.
		/// </summary>
		private void CreateMonthDays(CalendarMonth month) {
			weeks.Clear();
			days.Clear();
			DayOfWeek firstDayOfMonth = new DateTime(VisibleDate.Year, VisibleDate.Month, 1).DayOfWeek;
			int daysInMonth = DateTime.DaysInMonth(VisibleDate.Year, VisibleDate.Month);
			int prevMonthDayCount, prevMonthYear;
			// prevMonthDayCount holds the month number of the previous month, wrapping from
			// January to December of the prior year.
			if (VisibleDate.Month > 1) {
				prevMonthDayCount = VisibleDate.Month - 1;
				prevMonthYear = VisibleDate.Year;
			} else {
				prevMonthDayCount = 12;
				prevMonthYear = VisibleDate.Year - 1;
			}
			int prevMonthDayInMonth = DateTime.DaysInMonth(prevMonthYear, prevMonthDayCount);
			int nextMonthDayCount, nextMonthYear;
			if (VisibleDate.Month < 12) {
				nextMonthDayCount = VisibleDate.Month + 1;
				nextMonthYear = VisibleDate.Year;
			} else {
				nextMonthDayCount = 1;
				nextMonthYear = VisibleDate.Year + 1;
			}
			int dayCounter = 0;
			for (int i = 0; i < 6; i++) {
				CalendarWeek week = new CalendarWeek(this);
				weeks.Add(week);
				month.Controls.Add(week);
				week.CreateCalendarHierarchy();
				for (int j = 0; j < 7; j++) {
					// Weekday shown in column j once the grid starts on CalendarFirstDayOfWeek,
					// wrapped into 0 to 6.
					int nextWeekDayCounter = j + (int)CalendarFirstDayOfWeek;
					if (nextWeekDayCounter > 6) nextWeekDayCounter -= 7;
					// Once counting has begun it continues for every later cell, including the
					// ones past the end of the month.
					if (dayCounter > 0 || nextWeekDayCounter == (int)firstDayOfMonth)
						dayCounter++;
					DateTime day;
					if (dayCounter < 1) {
						// Number of leading cells from the previous month; only the first row
						// reaches this branch, so j counts from the first of those cells. With
						// Tuesday as day 1 and Sunday first the offset is 2, and in a 28-day
						// February j 0 and 1 give 27 and 28.
						int prevMonthDayOffset = (int)firstDayOfMonth - (int)CalendarFirstDayOfWeek;
						if (prevMonthDayOffset < 0) prevMonthDayOffset += 7;
						day = new DateTime(prevMonthYear, prevMonthDayCount, prevMonthDayInMonth - prevMonthDayOffset + j + 1);
					} else if (dayCounter > daysInMonth) {
						// Cells after the last day continue into the next month from day 1.
						day = new DateTime(nextMonthYear, nextMonthDayCount, dayCounter - daysInMonth);
					} else {
						day = new DateTime(VisibleDate.Year, VisibleDate.Month, dayCounter);
					}
					// The cell receives its running position in the grid, which the client day
					// handler uses as its index.
					Internal.CalendarDay calendarDay = new Internal.CalendarDay(this, day, days.Count);
					days.Add(calendarDay);
					week.Controls.Add(calendarDay);
					calendarDay.CreateCalendarHierarchy();
				}
				// Checked after each full row, so the grid stops at the row holding the last day
				// instead of always drawing six rows.
				if (dayCounter >= daysInMonth) return;
			}
		}
		/// <summary>
		/// Call on Create/Recreate
		/// </summary>		
		protected void CreateCalendarHierarchy() {                        
			calendarSheet = new CalendarSheet(this);
			calendarSheet.CreateCalendarHierarchy();
			if (EditorProperties.ShowHeader) {
				header = new CalendarHeader(this);
				calendarSheet.Controls.Add(header);
				header.CreateCalendarHierarchy();
			} else {
				header = null;
			}
			month = new CalendarMonth(this);
			month.CreateCalendarHierarchy();
			calendarSheet.Controls.Add(month);
			if (EditorProperties.ShowDayHeader) {
				weekNames = new CalendarWeekNames(this);
				month.Controls.Add(weekNames);
				weekNames.CreateCalendarHierarchy();
				if (EditorProperties.ShowSeparator) {
					CalendarSeparator separator = new CalendarTopSeparator(this);
					month.Controls.Add(separator);
				}
			} else {
				weekNames = null;
			}			
			if (DesignTime)
				CreateMonthDays(month);
			if (EditorProperties.ShowFooter) {
				if (EditorProperties.ShowSeparator) {
					CalendarSeparator separator = new CalendarBottomSeparator(this);
					month.Controls.Add(separator);
				}
				footer = new CalendarFooter(this);
				calendarSheet.Controls.Add(footer);
				footer.CreateCalendarHierarchy();
			} else {
				footer = null;
			}
		}

		#endregion

		#region GetStyle

		/// <summary>
		/// Calendar size defaults to the editor's size; subclasses can override it.
		/// </summary>
		protected virtual Unit GetCalendarHeight() {
			return EditorHeight;
		}
		protected virtual Unit GetCalendarWidth() {
			return EditorWidth;
		}
		
		/// <summary>
		/// Takes the borderless variant of the style and also forces the border style to None.
		/// </summary>
		protected virtual LookAndFeelStyle GetBorderLessStyle(LookAndFeelStyle style) {
			LookAndFeelStyle result = style.GetBorderLessStyle();
			result.BorderStyle = BorderStyle.None;
			return result;
		}
		/// <summary>
		/// Each CopyFrom layers its settings over the earlier ones, so the user's CalendarStyle
		/// takes precedence over the look-and-feel calendar style.
		/// </summary>
		protected virtual LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(GetLookAndFeel().GetActualCalendarStyle(this));
			result.CopyFrom(EditorProperties.CalendarStyle);			
			return result;
		}
		protected virtual LookAndFeelStyle GetCalendarPreparedStyle() {
			// Only the font part of the calendar style is kept, so nested parts inherit the
			// typeface without repeating the sheet's borders or colours.
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(GetCalendarStyle().GetStyleFont());			
			return result;
		}
		protected virtual LookAndFeelStyle GetCalendarSheetStyle() {
			return GetCalendarStyle();
		}
		protected virtual LookAndFeelStyle GetMonthStyle() {
			return GetCalendarPreparedStyle();
		}
		protected virtual LookAndFeelStyle GetHeaderStyle() {
			// Starts from the font of the user's CalendarStyle only (not the look-and-feel one),
			// then applies HeaderStyle.
			LookAndFeelStyle result = new LookAndFeelStyle();
			result.CopyFrom(EditorProperties.CalendarStyle.GetStyleFont());
			result.CopyFrom(EditorProperties.HeaderStyle);
			return result;
		}
		protected virtual LookAndFeelStyle GetFooterStyle() {
			LookAndFeelStyle result = GetCalendarPreparedStyle();
			result.CopyFrom(EditorProperties.FooterStyle);
			return result;
		}
		protected virtual LookAndFeelButtonStyle GetFooterButtonStyle() {
			// Layers run from general to specific: calendar font, footer font, then the button's
			// own style.
			LookAndFeelButtonStyle result = new LookAndFeelButtonStyle();
			result.CopyFrom(EditorProperties.CalendarStyle.GetStyleFont());
			result.CopyFrom(EditorProperties.FooterStyle.GetStyleFont());
			result.CopyFrom(EditorProperties.FooterButtonStyle);
			return result;
		}
		protected virtual LookAndFeelStyle GetDayHeaderStyle() {
			LookAndFeelStyle result = GetMonthStyle();
			result.CopyFrom(EditorProperties.DayHeaderStyle);
			return result;
		}
		protected virtual LookAndFeelStyle GetDayStyle(bool otherMonthDay, bool selected) {
			// Layer order decides which wins: month font, look-and-feel day style, DayStyle, then
			// OtherMonthDayStyle, then the selected layers. A selected day of the neighbouring
			// month ends up with the selected look.
			LookAndFeelStyle result = GetMonthStyle();
			result.CopyFrom(GetLookAndFeel().GetActualCalendarElementStyle(this));
			result.CopyFrom(EditorProperties.DayStyle);
			if (otherMonthDay)
				result.CopyFrom(EditorProperties.OtherMonthDayStyle);
			if (selected) {
				result.CopyFrom(GetLookAndFeel().GetActualCalendarSelectedElementStyle(this));
				result.CopyFrom(EditorProperties.SelectedStyle);
			}
			return result;
		}
		protected virtual LookAndFeelStyle GetDayClientSideStyle(bool otherMonthDay, bool selected) {
			// Style sent to the client for restyling days in the browser; unlike GetDayStyle the
			// three cases are exclusive, and an other-month day gets only OtherMonthDayStyle even
			// when selected.
			LookAndFeelStyle result = new LookAndFeelStyle();
			if (otherMonthDay)
				result.CopyFrom(EditorProperties.OtherMonthDayStyle);
			else
				if (selected) {
					result.CopyFrom(GetLookAndFeel().GetActualCalendarSelectedElementStyle(this));
					result.CopyFrom(EditorProperties.SelectedStyle);
				} else {
					result.CopyFrom(GetMonthStyle());
					result.CopyFrom(GetLookAndFeel().GetActualCalendarElementStyle(this));
					result.CopyFrom(EditorProperties.DayStyle);				
				}
			return result;
		}
		internal System.Drawing.Color GetSeparatorColor() {
			// An explicit SeparatorColor is used when set, otherwise the calendar's border color.
			if (!this.EditorProperties.SeparatorColor.IsEmpty)
				return this.EditorProperties.SeparatorColor;
			return this.GetCalendarStyle().BorderColor;
		}
		#endregion
		#region CreateControlHierarchy

		protected override void CreateControlHierarchy(bool editMode) {
			// Runs once: fControlsCreated stops later calls from clearing and rebuilding the tree.
			if (editMode && !fControlsCreated) {
				// Only in editmode! Not in display mode since then we render just a string.
				Controls.Clear();
				CreateCalendarHierarchy();
				Controls.Add(calendarSheet);
				fControlsCreated = true;
			}
		}

		#endregion

		#region PrepareControlsHierarchy
		
		protected override void PrepareControlHierarchy(bool editMode) {
			// Styles and sizes are reapplied on every pass, so changes made after the tree was
			// built still reach the rendered output.
			if (fControlsCreated) {
				if (editMode) { // only call Prepare in editMode!
					if (calendarSheet != null) {
						// default style
						calendarSheet.ElementStyle.Assign(GetCalendarSheetStyle());
						calendarSheet.Height = GetCalendarHeight();
						calendarSheet.Width = GetCalendarWidth();
						calendarSheet.PrepareControlHierarchy();
						// Months
						month.ElementStyle.Assign(GetMonthStyle());
						month.PrepareControlHierarchy();
						// Header
						if (header != null) {
							header.ElementStyle.Assign(GetHeaderStyle());
							header.PrepareControlHierarchy();
						}
						// Footer
						if (footer != null) {
							footer.ElementStyle.Assign(GetFooterStyle());
							if (footer.ClearButton != null)
								footer.ClearButton.ButtonStyle.Assign(GetFooterButtonStyle());
							if (footer.TodayButton != null)
								footer.TodayButton.ButtonStyle.Assign(GetFooterButtonStyle());							
							footer.PrepareControlHierarchy();
						}
						// WeekNames
						if (weekNames != null) {
							weekNames.ElementStyle.Assign(GetDayHeaderStyle());
							weekNames.PrepareControlHierarchy();
						}
						// Each day cell is styled from its own other-month and selected flags; the
						// list holds cells only after CreateMonthDays has run.
						for (int i = 0; i < days.Count; i++) {
							Internal.CalendarDay day = days[i] as Internal.CalendarDay;
							day.ElementStyle.Assign(GetDayStyle(day.IsOtherMonthDay, day.Selected));
							day.PrepareControlHierarchy();
						}
					}
				}
			}
		}

		#endregion		
		
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// The footer buttons' client scripts are registered on the page only when a footer was
			// built.
			if (fControlsCreated && this.footer != null) {
				footer.TodayButton.RegisterScripts(GetPage());
				footer.ClearButton.RegisterScripts(GetPage());
			}
		}
		
		protected internal override string GetClientScriptObjectClass() {
			return DateEditBaseClientScriptObjectClass;
		}
		protected override void RegisterClientIncludeScript(Page page, string path) {
			// Registers the date editor scripts and the date formatting scripts for the current
			// culture, which the client needs to read and write dates.
			DateEditScriptsRegistrator.RegisterDateEditorsClientScripts(page, path);
			ScriptsRegistrator.RegisterDateFormattingScripts(page, path, this.GetCurrentCulture());
		}
		
		/// <summary>
		/// Appends JavaScript assignments to the client object after the base setup. With Monday as
		/// first day it adds "x.firstDayOfWeek = 1;"; selectedDate is written as null when no date
		/// is set; showYear and allowNull are emitted only when they differ from true; the three
		/// day styles come from GetDayClientSideStyle.
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string s = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			s += localVarName + ".firstDayOfWeek = " + ((int)CalendarFirstDayOfWeek).ToString() + ";\n";
			s += localVarName + ".visibleDate = " + Utils.GetValueScriptRepresentation(VisibleDate) + ";\n";
			if (this.IsValueNull())
				s += localVarName + ".selectedDate = null;\n";
			else
				s += localVarName + ".selectedDate = " + Utils.GetValueScriptRepresentation(SelectedDate) + ";\n";
			if (EditorProperties.TitleFormat != TitleFormat.MonthYear)
				s += localVarName + ".showYear = false;\n";
			if (!EditorProperties.AllowNull)
				s += localVarName + ".allowNull=false;\n";
			s += Utils.GetCreateStyleScript(GetDayClientSideStyle(false, false), localVarName + ".dayStyle");
			s += Utils.GetCreateStyleScript(GetDayClientSideStyle(true, false), localVarName + ".otherMonthDayStyle");
			s += Utils.GetCreateStyleScript(GetDayClientSideStyle(false, true), localVarName + ".selectedStyle");			
			return s;
		}
		public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			base.BindValues(row, value, renderValueDirectly);
			// Outside design time, once a data column is bound, the stored visible month is
			// dropped so the calendar follows the newly bound date.
			if (!DesignTime && DataControllerColumn != null) {
				ViewState["VisibleDate"] = null;
				ControlsHierarchChanged();
			}
		}
		protected override void OnLoad(EventArgs e) {
			// The posted visible month is read before the base OnLoad runs.
			GetVisibleDateValue();
			base.OnLoad(e);
		}
		public override string GetDisplayTextByValue(object value) {
			// Values that resolve to DateTime.MinValue (null, DBNull or unparsable) are left to
			// the base to format.
			DateTime date = GetDateTimeByValue(value);
			if (date != DateTime.MinValue)
				return Utils.FormatDataValue(date, this.EditorProperties.DataFormatString, false, GetCurrentCulture());
			return base.GetDisplayTextByValue(value);
		}
		protected override string GetDisplayEditText() {
			// Edit text uses EditFormatString while GetDisplayTextByValue uses DataFormatString;
			// no date gives an empty string.
			if (IsValueNull())
				return "";
			else
				return Utils.FormatDataValue(SelectedDate, this.EditorProperties.EditFormatString, true, GetCurrentCulture());
		}
		protected DateTime GetDateTimeByValue(object value) {
			// A DateTime passes through unchanged; null and DBNull give MinValue; anything else is
			// parsed with the current culture, and any exception also gives MinValue.
			if (value is DateTime)
				return (DateTime)value;
			if (value == null || value is DBNull)
				return DateTime.MinValue;
			DateTime result = DateTime.MinValue;
			try {
				result = Utils.ParseDateTime(value, this.GetCurrentCulture());
			} catch {
				return DateTime.MinValue;
			}
			return result;
		}
		protected bool IsValueNull() {
			return SelectedDate == DateTime.MinValue;
		}
		protected virtual DateOnError GetDateOnError() {
			// Default error policy is to restore the previous value; subclasses can return Today
			// or Null.
			return DateOnError.Undo;
		}
		protected void ChangeVisibleDate(DateTime date) {
			// The month event fires only when month or year changes; moving from 2005-03-01 to
			// 2005-03-20 is silent, to 2005-04-01 fires. The event carries VisibleDate as read
			// back after the set, which is the fallback date when date is MinValue.
			DateTime oldDate = VisibleDate;
			VisibleDate = date;
			if (oldDate.Month != date.Month || oldDate.Year != date.Year) {
				VisibleMonthChangedEventArgs e = new VisibleMonthChangedEventArgs("VisibleMonthChanged", VisibleDate);
				OnVisibleMonthChanged(e);
			}
		}
		protected void GetVisibleDateValue() {
			// A posted empty string resets the view to today; an absent parameter (null) leaves
			// VisibleDate unchanged.
			string text = GetRequestParam(RenderID + "VisibleDate");
			if (text != null && text != "")
				VisibleDate = Utils.ParseDateTime(text, EditorProperties.EditFormatString, GetCurrentCulture());
			else
				if (text == "")
					VisibleDate = DateTime.Now.Date;
		}
		protected object GetErrorValue() {
			// Today returns DateTime.Now including the time; Null applies only when AllowNull is
			// set, otherwise it falls through to the previous value.
			if (GetDateOnError() == DateOnError.Today)
				return DateTime.Now;
			if (GetDateOnError() == DateOnError.Null && EditorProperties.AllowNull)
				return null;
			return UndoEditValue;
		}
		protected override object GetEditValue() {
			// ParseDate handlers see the raw posted text first; if one sets Handled its Date is
			// used as is. Otherwise the text is parsed with EditFormatString, and a parse failure
			// yields the error value. Empty or missing text means null when AllowNull is set, else
			// the error value.
			string text = GetRequestParam(RenderID);
			ParseDateEventArgs e1 = new ParseDateEventArgs("ParseDate", text);
			OnParseDate(ref e1);
			if (e1.Handled) return e1.Date;
			object result;
			if (text != null && text != "") {
				try {
					result = Utils.ParseDateTime(text, EditorProperties.EditFormatString, GetCurrentCulture());
				} catch {
					result = GetErrorValue();
				}
			} else if (EditorProperties.AllowNull) result = null;
			else return GetErrorValue();
			return result;
		}		
		protected override void OnEditValueChanged() {
			// The calendar jumps to the month of the new date before SelectedDateChanged is
			// raised, so handlers see both dates updated.
			ChangeVisibleDate(SelectedDate);
			OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));			
		}
		protected internal string GetDayProcName(DateTime date, int index) {
			// For render ID "de1" and index 5 this yields OnDEDayClick("de1", 5).
			return string.Format(DateEditDayProcName, RenderID, index);
		}
		protected internal string GetMonthProcName(int offset) {
			return string.Format(DateEditMonthProcName, RenderID, offset);
		}
		protected internal string GetYearProcName(int offset) {
			return string.Format(DateEditYearProcName, RenderID, offset);
		}
		protected internal string GetTodayProcName() {
			return string.Format(DateEditTodayProcName, RenderID);
		}
		protected internal string GetClearProcName() {
			return string.Format(DateEditClearProcName, RenderID);
		}		

		#region Standard event members

		protected void OnParseDate(ref ParseDateEventArgs e) {
			// After the direct handlers run, RaiseBubbleEvent passes the same arguments up to the
			// parent controls.
			ParseDateEventHandler handler = (ParseDateEventHandler)Events[EventParseDate];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}
		protected void OnSelectedDateChanged(SelectedDateChangedEventArgs e) {
			SelectedDateChangedEventHandler handler = (SelectedDateChangedEventHandler)Events[EventSelectedDateChanged];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}
		protected void OnVisibleMonthChanged(VisibleMonthChangedEventArgs e) {
			VisibleMonthChangedEventHandler handler = (VisibleMonthChangedEventHandler)Events[EventVisibleMonthChanged];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		#endregion

		#region IPostBackEventHandler Members

		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// The first argument names the command and the rest are integers. SETDATE takes year,
			// month and day; SHIFTMONTH and SHIFTYEAR move only the visible month; SHIFTDAY moves
			// the selected date or sets today when none is set; TODAY selects today; CLEAR empties
			// the value. Unknown commands are ignored.
			string[] args = Utils.ParseEventArgument(eventArgument);
			switch (args[0]) {
				case "SETDATE":
					SelectedDate = new DateTime(Utils.ParseInt(args[1]), Utils.ParseInt(args[2]), Utils.ParseInt(args[3]));
					ChangeVisibleDate(SelectedDate);
					OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));					
					break;
				case "SHIFTMONTH":
					// AddMonths clamps the day, so shifting 2005-03-31 by -1 shows February with
					// 2005-02-28.
					ChangeVisibleDate(VisibleDate.AddMonths(Utils.ParseInt(args[1])));					
					break;
				case "SHIFTDAY":
					SelectedDate = SelectedDate != DateTime.MinValue ? SelectedDate.AddDays(Utils.ParseInt(args[1])) : DateTime.Now.Date;
					ChangeVisibleDate(SelectedDate);
					OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));										
					break;
				case "SHIFTYEAR":
					ChangeVisibleDate(VisibleDate.AddYears(Utils.ParseInt(args[1])));					
					break;
				case "TODAY":
					SelectedDate = DateTime.Now.Date;
					ChangeVisibleDate(SelectedDate);
					OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));					
					break;
				case "CLEAR":
					// The visible month is left as it was, and the event reports SelectedDate as
					// DateTime.MinValue.
					Value = null;
					OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));					
					break;
			}
		}

		#endregion
	}

	#endregion
}
