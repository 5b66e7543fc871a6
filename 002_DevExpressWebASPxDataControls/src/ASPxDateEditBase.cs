/*
 * Holds the server-side logic shared by the date editors. The selected date lives in the editor
 * value and the displayed month in view state; from these it builds a control tree of sheet,
 * optional header and week names, six week rows of seven days and an optional footer, then styles
 * each part from layered look-and-feel and property styles and emits client script with the first
 * weekday, the dates and the day styles. On postback, LoadInternal reads the posted visible date
 * before the base load runs, and GetEditValue parses the posted text, with DateOnError and
 * AllowNull deciding what a bad or empty entry becomes. A change of the edit value moves the
 * visible month to the selected date and raises SelectedDateChanged; a month or year change raises
 * VisibleMonthChanged, and both events also bubble to the parent.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls
{
    [
    DefaultEvent("SelectedDateChanged"),
    Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxDateEditorsDesigner))
    ]
    public abstract class ASPxDateEditBase: ASPxEditorBase
    {
        #region Consts
        /// <summary>
        /// Client call templates filled by the Get...ProcName methods below; {0} is RenderID and
        /// {1} is a day index or an offset.
        /// </summary>
        protected const string DateEditDayProcName = "OnDEDayClick(\"{0}\", {1})";
        protected const string DateEditMonthProcName = "OnDEShiftMonth(\"{0}\", {1})";
        protected const string DateEditYearProcName = "OnDEShiftYear(\"{0}\", {1})";
        protected const string DateEditTodayProcName = "OnDETodayClick(\"{0}\")";
        protected const string DateEditClearProcName = "OnDEClearClick(\"{0}\")";
        #endregion

        #region private variables
        /// <summary>
        /// These objects serve only as keys into the Events handler list, one per event.
        /// </summary>
        private static readonly object EventSelectedDateChanged = new object();
        private static readonly object EventVisibleMonthChanged = new object();

        /// <summary>
        /// Parts of the current control tree, recreated by CreateCalendarHierarchy; header, footer
        /// and weekNames stay null when their section is switched off.
        /// </summary>
        private CalendarSheet calendarSheet;
        private CalendarFooter footer = null;
        private CalendarHeader header = null;
        private CalendarMonth month = null;
        private CalendarWeekNames weekNames = null;
        /// <summary>
        /// Filled by CreateMonthDays in grid order; PrepareControlHierarchy walks days to style
        /// each cell.
        /// </summary>
        private ArrayList weeks = new ArrayList();
        private ArrayList days = new ArrayList();
        #endregion

        #region reg clientscripts
        internal static readonly string DateEditBaseClientScriptObjectClass = "ASPxClientDateEditBase";
        internal CalendarSheet CalendarSheet
        {
            get { return calendarSheet; }
            set { calendarSheet = value; }
        }

        #endregion

        [
        NotifyParentProperty(true),
        Category("Properties"),
        PersistenceMode(PersistenceMode.InnerProperty)
        ]
        protected internal DateEditPropertiesBase EditorProperties
        {
            get { return base.EditorProperties as DateEditPropertiesBase; }
            set { base.EditorProperties = value; }
        }
        [
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        DefaultValue(typeof(DateTime), "1/1/0001"),
        Bindable(true),
        Description("Gets or sets the date, representing the month and year currently displayed within the calendar.")
        ]
        public DateTime VisibleDate
        {
            // Falls back in order: the view-state value, then the selected date, then today, so an
            // unset visible date follows the selection.
            get
            {
                object obj = ViewState["VisibleDate"];
                if (obj != null)
                    return (DateTime)obj;
                if (SelectedDate != DateTime.MinValue) return SelectedDate;
                return DateTime.Now.Date;
            }
            set
            {
                // DateTime.MinValue means no date, so it clears the view-state entry instead of
                // storing it, and the getter falls back again.
                if (value != DateTime.MinValue)
                    ViewState["VisibleDate"] = value;
                else
                    ViewState["VisibleDate"] = null;
                ControlsHierarchChanged();
            }
        }
        [
        Bindable(true),
        ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
        Description("Gets or sets the currently selected date."),
        DefaultValue(typeof(DateTime), "1/1/0001")
        ]
        public DateTime SelectedDate
        {
            // An unparsable or null value reads as DateTime.MinValue, the same marker IsValueNull
            // tests for.
            get { return GetDateTimeByValue(Value); }
            set
            {
                // Setting MinValue stores null, so clearing the date and assigning MinValue have
                // the same effect.
                if (value != DateTime.MinValue)
                    Value = value;
                else
                    Value = null;
                ControlsHierarchChanged();
            }
        }

        protected internal DayOfWeek CalendarFirstDayOfWeek
        {
            get
            {
                // An explicit setting wins; the enum cast works because the WebControls
                // FirstDayOfWeek values Sunday through Saturday are 0 to 6, the same as DayOfWeek,
                // while Default is separate and falls to the culture.
                if (EditorProperties.FirstDayOfWeek != FirstDayOfWeek.Default)
                    return (DayOfWeek)EditorProperties.FirstDayOfWeek;
                return GetCurrentCulture().DateTimeFormat.FirstDayOfWeek;
            }
        }

        [
        Category("Action"),
        Description("Fires after the selected date has been changed within the ASPxDateEdit.")
        ]
        public event SelectedDateChangedEventHandler SelectedDateChanged
        {
            add { Events.AddHandler(EventSelectedDateChanged, value); }
            remove { Events.RemoveHandler(EventSelectedDateChanged, value); }
        }

        [
        Category("Action"),
        Description("Occurs when the month currently displayed within the calendar is about to be changed due to an action performed by an end user.")
        ]
        public event VisibleMonthChangedEventHandler VisibleMonthChanged
        {
            add { Events.AddHandler(EventVisibleMonthChanged, value); }
            remove { Events.RemoveHandler(EventVisibleMonthChanged, value); }
        }

        public ASPxDateEditBase()
            : base()
        {
        }

        internal ASPxDateEditBase(EditorProperties editorProperties, bool editMode)
            : base(editorProperties, editMode)
        {
        }

        /// <summary>
        /// Builds six week rows of seven CalendarDay cells for the visible month, filling the
        /// leading cells with the end of the previous month and the trailing cells with the start
        /// of the next.
        /// </summary>
        private void CreateMonthDays(CalendarMonth month)
        {
            // The lists are cleared first so that rebuilding the tree never leaves stale weeks or
            // days behind.
            weeks.Clear();
            days.Clear();
            DayOfWeek firstDay = new DateTime(VisibleDate.Year, VisibleDate.Month, 1).DayOfWeek;
            int daysInCurrentMonth = DateTime.DaysInMonth(VisibleDate.Year, VisibleDate.Month);
            // The month before January is December of the previous year, and the month after
            // December is January of the next year.
            int prevMonth = VisibleDate.Month > 1 ? VisibleDate.Month - 1 : 12;
            int prevMonthYear = VisibleDate.Month > 1 ? VisibleDate.Year : VisibleDate.Year - 1;
            int daysInPrevMonth = DateTime.DaysInMonth(prevMonthYear, prevMonth);
            int nextMonth = VisibleDate.Month < 12 ? VisibleDate.Month + 1 : 1;
            int nextMonthYear = VisibleDate.Month < 12 ? VisibleDate.Year : VisibleDate.Year + 1;

            // monthDay counts days of the visible month and stays 0 until the cell whose weekday
            // matches the month's first weekday; showWeek turns false once the month has been laid
            // out.
            int monthDay = 0;
            bool showWeek = true;
            for (int rows = 0; rows < 6; rows++)
            {
                CalendarWeek week = new CalendarWeek(this, rows, showWeek);
                weeks.Add(week);

                month.Controls.Add(week);
                week.CreateCalendarHierarchy();
                for (int dayIndex = 0; dayIndex < 7; dayIndex++)
                {
                    DateTime date = DateTime.Today;
                    if (showWeek)
                    {
                        // Maps the column to a real weekday by rotating from the first day of the
                        // week; with Monday (1) first, column 6 gives 7 and wraps to 0, Sunday.
                        int dayOfWeek = dayIndex + (int)CalendarFirstDayOfWeek;
                        if (dayOfWeek > 6) dayOfWeek -= 7;
                        if (monthDay > 0 || dayOfWeek == (int)firstDay) monthDay++;
                        if (monthDay < 1)
                        {
                            // prevDays is the number of leading cells taken by the previous month.
                            // Example: the month starts on Wednesday (3) and Sunday (0) comes
                            // first, so prevDays is 3, and with a 30-day previous month columns 0
                            // to 2 get 30-3+0+1=28, 29 and 30.
                            int prevDays = (int)firstDay - (int)CalendarFirstDayOfWeek;
                            if (prevDays < 0) prevDays += 7;
                            date = new DateTime(prevMonthYear, prevMonth, daysInPrevMonth - prevDays + dayIndex + 1);
                        }
                        else if (monthDay > daysInCurrentMonth)
                        {
                            // Once the month is used up, counting continues into the next month;
                            // monthDay 32 in a 31-day month becomes day 1.
                            date = new DateTime(nextMonthYear, nextMonth, monthDay - daysInCurrentMonth);
                        }
                        else date = new DateTime(VisibleDate.Year, VisibleDate.Month, monthDay);
                    }
                    // Cells of hidden rows keep DateTime.Today; days.Count gives each cell its
                    // sequential position, 0 to 41 when all six rows are built.
                    CalendarDay day = new CalendarDay(this, date, days.Count);
                    this.days.Add(day);

                    week.Controls.Add(day);
                    day.CreateCalendarHierarchy();
                }
                // Example: a 31-day month that starts on Wednesday with Sunday first reaches
                // monthDay 32 in row 4, so row 5 is still created at run time but with showWeek
                // false, while design time stops after row 4.
                if (monthDay >= daysInCurrentMonth)
                {
                    if (DesignTime) break;
                    showWeek = false;
                }
            }
        }

        /// <summary>
        /// Assembles the tree in this order: the sheet, then the optional header, then the month
        /// holding the optional week names and top separator, the day grid and the optional bottom
        /// separator, then the optional footer on the sheet.
        /// </summary>
        protected void CreateCalendarHierarchy()
        {
            calendarSheet = new CalendarSheet(this);
            calendarSheet.CreateCalendarHierarchy();
            if (EditorProperties.ShowHeader)
            {
                header = new CalendarHeader(this);
                calendarSheet.Controls.Add(header);
                header.CreateCalendarHierarchy();
            }
            else header = null;

            month = new CalendarMonth(this);
            month.CreateCalendarHierarchy();
            calendarSheet.Controls.Add(month);
            if (EditorProperties.ShowDayHeader)
            {
                weekNames = new CalendarWeekNames(this);
                month.Controls.Add(weekNames);
                weekNames.CreateCalendarHierarchy();
                if (EditorProperties.ShowSeparator)
                {
                    CalendarSeparator separator = new CalendarTopSeparator(this);
                    month.Controls.Add(separator);
                }
            }
            else weekNames = null;

            CreateMonthDays(month);

            if (EditorProperties.ShowFooter)
            {
                if (EditorProperties.ShowSeparator)
                {
                    CalendarSeparator separator = new CalendarBottomSeparator(this);
                    month.Controls.Add(separator);
                }
                footer = new CalendarFooter(this);
                calendarSheet.Controls.Add(footer);
                footer.CreateCalendarHierarchy();
            }
            else footer = null;
        }

        protected virtual Unit GetCalendarHeight()
        {
            return EditorHeight;
        }

        protected virtual Unit GetCalendarWidth()
        {
            return EditorWidth;
        }

        /// <summary>
        /// Takes the border-less form of the given style and also forces the border style to None.
        /// </summary>
        protected virtual LookAndFeelStyle GetBorderLessStyle(LookAndFeelStyle style)
        {
            LookAndFeelStyle clearStyle = style.GetBorderLessStyle();
            clearStyle.BorderStyle = BorderStyle.None;
            return clearStyle;
        }

        /// <summary>
        /// Layers the look-and-feel calendar style first and the CalendarStyle property on top, so
        /// the property's values are applied last.
        /// </summary>
        protected virtual LookAndFeelStyle GetCalendarStyle()
        {
            LookAndFeelStyle calendarStyle = new LookAndFeelStyle();
            calendarStyle.CopyFrom(GetLookAndFeel().GetActualCalendarStyle(this));
            calendarStyle.CopyFrom(EditorProperties.CalendarStyle);
            return calendarStyle;
        }

        /// <summary>
        /// Keeps only the font part of the calendar style, which the month, footer and day styles
        /// then build on.
        /// </summary>
        protected virtual LookAndFeelStyle GetCalendarPreparedStyle()
        {
            LookAndFeelStyle calendarStyle = new LookAndFeelStyle();
            calendarStyle.CopyFrom(GetCalendarStyle().GetStyleFont());
            return calendarStyle;
        }

        protected virtual LookAndFeelStyle GetCalendarSheetStyle()
        {
            return GetCalendarStyle();
        }

        protected virtual LookAndFeelStyle GetMonthStyle()
        {
            return GetCalendarPreparedStyle();
        }

        /// <summary>
        /// Starts from the CalendarStyle property's font alone, not the look-and-feel calendar
        /// style, and then applies HeaderStyle.
        /// </summary>
        protected virtual LookAndFeelStyle GetHeaderStyle()
        {
            LookAndFeelStyle headerStyle = new LookAndFeelStyle();
            headerStyle.CopyFrom(EditorProperties.CalendarStyle.GetStyleFont());
            headerStyle.CopyFrom(EditorProperties.HeaderStyle);
            return headerStyle;
        }

        protected virtual LookAndFeelStyle GetFooterStyle()
        {
            LookAndFeelStyle footerStyle = GetCalendarPreparedStyle();
            footerStyle.CopyFrom(EditorProperties.FooterStyle);
            return footerStyle;
        }

        /// <summary>
        /// The button font comes from CalendarStyle, then FooterStyle's font, and FooterButtonStyle
        /// is applied last.
        /// </summary>
        protected virtual LookAndFeelButtonStyle GetFooterButtonStyle()
        {
            LookAndFeelButtonStyle footerButonStyle = new LookAndFeelButtonStyle();
            footerButonStyle.CopyFrom(EditorProperties.CalendarStyle.GetStyleFont());
            footerButonStyle.CopyFrom(EditorProperties.FooterStyle.GetStyleFont());
            footerButonStyle.CopyFrom(EditorProperties.FooterButtonStyle);
            return footerButonStyle;
        }

        protected virtual LookAndFeelStyle GetDayHeaderStyle()
        {
            LookAndFeelStyle dayHeaderStyle = GetMonthStyle();
            dayHeaderStyle.CopyFrom(EditorProperties.DayHeaderStyle);
            return dayHeaderStyle;
        }

        /// <summary>
        /// Builds the server-side day style in layers: month font, look-and-feel element style,
        /// DayStyle, then OtherMonthDayStyle for other-month days, and for the selected day the
        /// look-and-feel selected style and SelectedStyle on top.
        /// </summary>
        protected virtual LookAndFeelStyle GetDayStyle(bool otherMonthDay, bool selected)
        {
            LookAndFeelStyle selectStyle = GetMonthStyle();
            selectStyle.CopyFrom(GetLookAndFeel().GetActualCalendarElementStyle(this));
            selectStyle.CopyFrom(EditorProperties.DayStyle);
            if (otherMonthDay)
                selectStyle.CopyFrom(EditorProperties.OtherMonthDayStyle);
            if (selected)
            {
                selectStyle.CopyFrom(GetLookAndFeel().GetActualCalendarSelectedElementStyle(this));
                selectStyle.CopyFrom(EditorProperties.SelectedStyle);
            }
            return selectStyle;
        }

        /// <summary>
        /// Unlike GetDayStyle, this gives exactly one layer set per case: other-month days get only
        /// OtherMonthDayStyle, the selected day only the selected styles, and other days the full
        /// normal stack; GetCreateClientObjectScript sends the three cases to the client.
        /// </summary>
        protected virtual LookAndFeelStyle GetDayClientSideStyle(bool otherMonthDay, bool selected)
        {
            LookAndFeelStyle selectStyle = new LookAndFeelStyle();

            if (otherMonthDay)
                selectStyle.CopyFrom(EditorProperties.OtherMonthDayStyle);
            else
                if (selected)
                {
                    selectStyle.CopyFrom(GetLookAndFeel().GetActualCalendarSelectedElementStyle(this));
                    selectStyle.CopyFrom(EditorProperties.SelectedStyle);
                }
                else
                {
                    selectStyle.CopyFrom(GetMonthStyle());
                    selectStyle.CopyFrom(GetLookAndFeel().GetActualCalendarElementStyle(this));
                    selectStyle.CopyFrom(EditorProperties.DayStyle);
                }

            return selectStyle;
        }

        internal Color GetSeparatorColor()
        {
            // An unset SeparatorColor falls back to the calendar style's border color.
            if (!EditorProperties.SeparatorColor.IsEmpty)
                return EditorProperties.SeparatorColor;
            else
                return GetCalendarStyle().BorderColor;
        }

        protected override void CreateControlHierarchy(bool editMode)
        {
            // The tree is built only in edit mode and only once while fControlsCreated is set;
            // Controls is cleared first so the new sheet is the only child.
            if (editMode && !fControlsCreated)
            {
                Controls.Clear();
                CreateCalendarHierarchy();
                Controls.Add(calendarSheet);
                fControlsCreated = true;
            }
        }

        protected override void PrepareControlHierarchy(bool editMode)
        {
            // Styles are assigned only after creation, and each part is assigned its style before
            // its own PrepareControlHierarchy runs.
            if (fControlsCreated)
            {
                if (editMode && calendarSheet != null)
                {
                    calendarSheet.ElementStyle.Assign(GetCalendarSheetStyle());
                    calendarSheet.Height = GetCalendarHeight();
                    calendarSheet.Width = GetCalendarWidth();
                    calendarSheet.PrepareControlHierarchy();

                    month.ElementStyle.Assign(GetMonthStyle());
                    month.PrepareControlHierarchy();

                    if (header != null)
                    {
                        header.ElementStyle.Assign(GetHeaderStyle());
                        header.PrepareControlHierarchy();
                    }

                    if (footer != null)
                    {
                        footer.ElementStyle.Assign(GetFooterStyle());
                        if (footer.ClearButton != null)
                            footer.ClearButton.ButtonStyle.Assign(GetFooterButtonStyle());
                        if (footer.TodayButton != null)
                            footer.TodayButton.ButtonStyle.Assign(GetFooterButtonStyle());
                        footer.PrepareControlHierarchy();
                    }

                    if (weekNames != null)
                    {
                        weekNames.ElementStyle.Assign(GetDayHeaderStyle());
                        weekNames.PrepareControlHierarchy();
                    }

                    for (int i = 0; i < days.Count; i++)
                    {
                        CalendarDay day = days[i] as CalendarDay;
                        // Each cell's style depends on whether it lies outside the visible month
                        // and whether it is selected.
                        day.ElementStyle.Assign(GetDayStyle(day.IsOtherMonthDay, day.Selected));
                        day.PrepareControlHierarchy();
                    }
                }
            }
        }

        protected override void PreRenderInternal(bool editMode, bool isPattern)
        {
            base.PreRenderInternal(editMode, isPattern);
            // The footer buttons register their scripts only when the tree exists and the footer
            // is shown.
            if (fControlsCreated)
            {
                if (footer != null)
                {
                    footer.TodayButton.RegisterScripts(GetPage());
                    footer.ClearButton.RegisterScripts(GetPage());
                }
            }
        }

        protected internal override string GetClientObjectClass()
        {
            return DateEditBaseClientScriptObjectClass;
        }
        /// <summary>
        /// Registers the date-editor scripts together with the date-formatting scripts for the
        /// current culture.
        /// </summary>
        protected override void RegisterClientIncludeScript(Page page, string path)
        {
            DateEditScriptsRegistrator.RegisterDateEditorsClientScripts(page, path);
            ScriptsRegistrator.RegisterDateFormattingScripts(page, path, GetCurrentCulture());
        }
        /// <summary>
        /// Appends one JavaScript assignment per setting on the client object, for example
        /// "ed.firstDayOfWeek = 1;" when localVarName is ed and Monday comes first.
        /// </summary>
        protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
            base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
            stb.Append(localVarName + ".firstDayOfWeek = " + ((int)CalendarFirstDayOfWeek).ToString() + ";\n");
            stb.Append(localVarName + ".visibleDate = " + Utils.GetValueScriptRepresentation(VisibleDate) + ";\n");
            // No date is sent as a script null instead of a MinValue date.
            if (IsValueNull()) {
                stb.Append(localVarName + ".selectedDate = null;\n");
            }
            else {
                stb.Append(localVarName + ".selectedDate = " + Utils.GetValueScriptRepresentation(SelectedDate) + ";\n");
            }

            // showYear is written only when the title format differs from MonthYear; the other
            // flags are likewise written only when they differ from what the client object starts
            // with.
            if (EditorProperties.TitleFormat != TitleFormat.MonthYear)
                stb.Append(localVarName + ".showYear = false;\n");
            if (!EditorProperties.AllowNull) {
                stb.Append(localVarName + ".allowNull=false;\n");
            }

            stb.Append(Utils.GetInitializeStyleScript(GetDayClientSideStyle(false, false), localVarName + ".dayStyle"));
            stb.Append(Utils.GetInitializeStyleScript(GetDayClientSideStyle(true, false), localVarName + ".otherMonthDayStyle"));
            stb.Append(Utils.GetInitializeStyleScript(GetDayClientSideStyle(false, true), localVarName + ".selectedStyle"));
        }
        public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly)
        {
            base.BindValues(row, value, renderValueDirectly);
            // Outside design time, binding to a data column clears the stored visible date, so
            // VisibleDate falls back to the newly bound selected date.
            if (!DesignTime && DataControllerColumn != null)
            {
                ViewState["VisibleDate"] = null;
                ControlsHierarchChanged();
            }
        }
        protected override void LoadInternal()
        {
            // The posted visible month is applied before the base load runs.
            GetVisibleDateValue();
            base.LoadInternal();
        }
        /// <summary>
        /// A valid date is shown with DataFormatString in the current culture; any other value is
        /// left to the base class.
        /// </summary>
        public override string GetDisplayTextByValue(object value)
        {
            DateTime date = GetDateTimeByValue(value);
            if (date != DateTime.MinValue)
                return Utils.FormatDataValue(date, EditorProperties.DataFormatString, false, GetCurrentCulture());
            else
                return base.GetDisplayTextByValue(value);
        }
        protected override string GetDisplayEditText()
        {
            if (IsValueNull()) return "";
            return Utils.FormatDataValue(SelectedDate, EditorProperties.EditFormatString, true, GetCurrentCulture());
        }
        protected DateTime GetDateTimeByValue(object value)
        {
            // A DateTime passes through unchanged, a null value gives MinValue, and anything else
            // is parsed with the current culture, where a parse failure also gives MinValue.
            if (value is DateTime) return (DateTime)value;
            if (Utils.IsNullValue(value)) return DateTime.MinValue;
            DateTime date = DateTime.MinValue;
            try
            {
                date = Utils.ParseDateTime(value, GetCurrentCulture());
            }
            catch { return DateTime.MinValue; }
            return date;
        }
        protected bool IsValueNull()
        {
            return SelectedDate == DateTime.MinValue;
        }
        protected virtual DateOnError GetDateOnError()
        {
            return DateOnError.Undo;
        }
        /// <summary>
        /// The previous value is read before assignment because the setter changes it; the event
        /// fires only when the month or the year differs, so moving to another day in the same
        /// month stays silent.
        /// </summary>
        protected void ChangeVisibleDate(DateTime date)
        {
            DateTime settedDate = VisibleDate;
            VisibleDate = date;
            if (settedDate.Month != date.Month || settedDate.Year != date.Year)
            {
                VisibleMonthChangedEventArgs e = new VisibleMonthChangedEventArgs("VisibleMonthChanged", VisibleDate);
                OnVisibleMonthChanged(e);
            }

        }

        protected void GetVisibleDateValue()
        {
            // The key matches the VisibleDate hidden input that ASPxCalendar renders; a missing or
            // empty value leaves the visible date as it is.
            string visibleDateValueStr = GetRequestParam(RenderID + "VisibleDate");
            if (visibleDateValueStr != null && visibleDateValueStr != "")
            {
                DateTime date = Utils.ParseDateTime(visibleDateValueStr, EditorProperties.EditFormatString, GetCurrentCulture());
                ChangeVisibleDate(date);
            }
        }
        /// <summary>
        /// DateOnError.Today gives DateTime.Now, time included; Null gives null only when AllowNull
        /// is true; every other case restores UndoEditValue. The base GetDateOnError always returns
        /// Undo.
        /// </summary>
        protected object GetErrorValue()
        {
            if (GetDateOnError() == DateOnError.Today)
                return DateTime.Now;
            if (GetDateOnError() == DateOnError.Null)
                if (EditorProperties.AllowNull)
                    return null;
            return UndoEditValue;
        }

        /// <summary>
        /// The ParseDate hook runs first, and a handled result is returned as is. Otherwise empty
        /// text becomes null if AllowNull is true and the error value if not, and unparsable text
        /// also becomes the error value.
        /// </summary>
        protected override object GetEditValue()
        {
            string dateValueStr = GetRequestParam(RenderID);
            ParseDateEventArgs e = new ParseDateEventArgs("ParseDate", dateValueStr);
            OnParseDate(ref e);
            if (e.Handled)
                return e.Date;
            object date;
            if (dateValueStr != null && dateValueStr != "")
            {
                try
                {
                    date = Utils.ParseDateTime(dateValueStr, EditorProperties.EditFormatString, GetCurrentCulture());
                }
                catch { date = GetErrorValue(); }
            }
            else
            {
                if (!EditorProperties.AllowNull)
                    return GetErrorValue();
                else return null;
            }
            return date;
        }
        /// <summary>
        /// The visible month is moved to the new selection before SelectedDateChanged is raised, so
        /// handlers see both dates in step.
        /// </summary>
        protected override void OnEditValueChanged()
        {
            ChangeVisibleDate(SelectedDate);
            OnSelectedDateChanged(new SelectedDateChangedEventArgs("SelectedDateChanged", SelectedDate));
        }
        /// <summary>
        /// Yields for example OnDEDayClick("cal", 5) when RenderID is cal; only the index goes into
        /// the call, not the date.
        /// </summary>
        protected internal string GetDayProcName(DateTime date, int index)
        {
            return String.Format(DateEditDayProcName, RenderID, index);
        }
        protected internal string GetMonthProcName(int offset)
        {
            return String.Format(DateEditMonthProcName, RenderID, offset);
        }
        protected internal string GetYearProcName(int offset)
        {
            return String.Format(DateEditYearProcName, RenderID, offset);
        }
        protected internal string GetTodayProcName()
        {
            return String.Format(DateEditTodayProcName, RenderID);
        }
        protected internal string GetClearProcName()
        {
            return String.Format(DateEditClearProcName, RenderID);
        }
        protected virtual void OnParseDate(ref ParseDateEventArgs e)
        {
        }
        /// <summary>
        /// Calls the attached handler if there is one, then raises the same arguments as a bubble
        /// event to the parent controls.
        /// </summary>
        protected virtual void OnSelectedDateChanged(SelectedDateChangedEventArgs e)
        {
            SelectedDateChangedEventHandler handler =
                (SelectedDateChangedEventHandler)Events[EventSelectedDateChanged];
            if (handler != null)
                handler(this, e);
            RaiseBubbleEvent(this, e);
        }
        protected virtual void OnVisibleMonthChanged(VisibleMonthChangedEventArgs e)
        {
            VisibleMonthChangedEventHandler handler =
                (VisibleMonthChangedEventHandler)Events[EventVisibleMonthChanged];
            if (handler != null)
                handler(this, e);
            RaiseBubbleEvent(this, e);
        }
    }

}
