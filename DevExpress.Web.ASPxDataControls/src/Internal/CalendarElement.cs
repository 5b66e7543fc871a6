/*
 * Builds the pieces of a date editor's drop-down calendar as server controls that write table
 * markup. CalendarElement ties every piece to an owning editor: it reads settings from the owner's
 * EditorProperties, and while an owner is set it takes the page, script and image paths and
 * culture from the owner. The pieces nest as rows and cells: a sheet table, a header with year and
 * month navigation buttons around a title, a row of weekday names, a month table holding week rows
 * of day cells, separator bands, and a footer with Today and Clear buttons. The header and footer
 * build child controls in CreateCalendarHierarchy, and PrepareControlHierarchy then configures
 * them, so it must run after creation. DateEditScriptsRegistrator registers the client script
 * files these editors use.
 */
using System;
using System.Web;
using System.Resources;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls.Internal
{
	//
	// CalendarElement
	//

	[ToolboxItem(false)]
	public class CalendarElement: ASPxWebControlBase {
		/// <summary>
		/// May be null, and the overrides below then fall back to the base behaviour.
		/// EditorProperties reads through it without a check, so any element that uses
		/// EditorProperties needs an owner.
		/// </summary>
		private ASPxDateEditBase owner = null;
		public ASPxDateEditBase Owner { get { return owner; } }
		public DateEditPropertiesBase EditorProperties { get { return owner.EditorProperties; } }
		/// <summary>
		/// Each element has its own style, which its Render applies to its outer tag or cells.
		/// </summary>
		private LookAndFeelStyle elementStyle = new LookAndFeelStyle();
		public LookAndFeelStyle ElementStyle { get { return elementStyle; } }
		public CalendarElement(ASPxDateEditBase owner) {
			this.owner = owner;
		}
		/// <summary>
		/// Both hooks do nothing by default; only CalendarHeader and CalendarFooter override them
		/// to build and then configure child controls.
		/// </summary>
		protected internal virtual void CreateCalendarHierarchy() {
		}
		protected internal virtual void PrepareControlHierarchy() {
		}
		/// <summary>
		/// Without an owner, falls back to this control's own Page.
		/// </summary>
		protected override Page GetPage() {
			if(owner == null)
				return Page;
			return owner.PageInternal;
		}		
		protected internal override string GetVirtualScriptFilesPath() {
			if(owner == null)
				return base.GetVirtualScriptFilesPath();
			return owner.GetVirtualScriptFilesPath();
		}
		protected internal override string GetVirtualImageFilesPath() {
			if(owner == null)
				return base.GetVirtualImageFilesPath();
			return owner.GetVirtualImageFilesPath();
		}
		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			if(owner == null)
				return base.GetCurrentCulture();
			return owner.GetCurrentCulture();
		}
	}
	//
	// CalendarDay
	//

	public class CalendarDay: CalendarElement {
		private DateTime date;
		private int index;
		public DateTime Date { get { return date; } }
		public int Day { get { return Date.Day; } }
		public int Index { get { return index; } }
		/// <summary>
		/// Compares only the month number of this day with the owner's VisibleDate, so leading and
		/// trailing days from the neighbouring months in the grid report true.
		/// </summary>
		public bool IsOtherMonthDay { get { return date.Month != Owner.VisibleDate.Month; } }
		/// <summary>
		/// Compares year, month and day only, so a SelectedDate carrying a time such as 14:30 still
		/// selects its day's cell.
		/// </summary>
		public bool Selected { get { return date.Year == Owner.SelectedDate.Year && date.Month == Owner.SelectedDate.Month &&
				date.Day == Owner.SelectedDate.Day; } }
		public CalendarDay(ASPxDateEditBase owner, DateTime date, int index): base(owner) {
			this.date = date;
			this.index = index;
		}
		protected override void Render(HtmlTextWriterEx writer) {
			// The index keeps cell ids distinct within the grid; index 12 gives the owner's
			// RenderID followed by "Day12".
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "Day" + Index.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "3000");
			ElementStyle.AddAttributesToRender(writer, this);
			// The onclick text comes from the owner, built from this cell's date and grid index.
			writer.AddAttribute(HtmlTextWriterAttribute.Onclick, Owner.GetDayProcName(Date, Index));
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write(Day.ToString());
			writer.RenderEndTag();
		}
	}
	//
	// CalendarWeek
	//

	public class CalendarWeek: CalendarElement {
		public CalendarWeek(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "Week");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}
	//
	// CalendarWeekNames
	//

	public class CalendarWeekNames: CalendarElement {
		public CalendarWeekNames(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "WeekNames");
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// Names start at the owner's first day of week and walk forward seven days. Starting
			// from Monday (1) this gives Monday through Saturday (6); the next step gives 7, which
			// the check below turns into Sunday.
			DayOfWeek day = Owner.CalendarFirstDayOfWeek;
			for(int i = 0; i < 7; i++) {
				// HtmlTextWriter attributes apply only to the next begin tag, so the style is
				// added again before each cell.
				ElementStyle.AddAttributesToRender(writer, this);
				// Cells are centred unless the style sets its own alignment.
				if(ElementStyle.HorizontalAlign == HorizontalAlign.NotSet)
					writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				switch(this.EditorProperties.DayNameFormat) {
					case DayNameFormat.FirstLetter:
						// First character of the full name in lower case; for an English culture,
						// "Monday" becomes "m".
						writer.Write(GetCurrentCulture().DateTimeFormat.GetDayName(day)[0].ToString().ToLower());
						break;
					case DayNameFormat.FirstTwoLetters:
						// First two characters of the full name in lower case; for an English
						// culture, "Monday" becomes "mo".
						writer.Write(GetCurrentCulture().DateTimeFormat.GetDayName(day)[0].ToString().ToLower() + 
							GetCurrentCulture().DateTimeFormat.GetDayName(day)[1].ToString().ToLower());
						break;
					case DayNameFormat.Full:
						writer.Write(GetCurrentCulture().DateTimeFormat.GetDayName(day));
						break;
					case DayNameFormat.Short:
						// Uses the culture's own abbreviated name rather than cutting the full
						// name.
						writer.Write(GetCurrentCulture().DateTimeFormat.GetAbbreviatedDayName(day));
						break;
				}
				day = day + 1;
				// Adding 1 to Saturday gives 7, a value DayOfWeek does not define, so the integer
				// comparison catches it and wraps to Sunday.
				if((int)day > (int)DayOfWeek.Saturday)
					day = DayOfWeek.Sunday;
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
		}
	}
	//
	// CalendarSeparator
	//

	public class CalendarSeparator: CalendarElement {
		public CalendarSeparator(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
		}
		/// <summary>
		/// Writes one table row whose single cell spans the seven day columns and holds a 1x1 image
		/// sized to the given height. Id, cell height and background colour are written only when
		/// they are given, so an empty id, an empty Unit or Color.Empty leaves them out.
		/// </summary>
		protected void RenderSeparatorLine(HtmlTextWriter writer, string id, Unit height, Color color) {
			if(id != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, id);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			if(!height.IsEmpty)
				writer.AddAttribute(HtmlTextWriterAttribute.Height, height.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Colspan, "7");
			if(!color.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, System.Drawing.ColorTranslator.ToHtml(color));
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Height, height.ToString());
			writer.AddAttribute(HtmlTextWriterAttribute.Width, height.ToString());
			// The image path is resolved by GetImageFullName from the name "1x1.gif".
			writer.AddAttribute("src", GetImageFullName("1x1.gif", "1x1.gif", false));
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
	//
	// CalendarTopSeparator
	//

	public class CalendarTopSeparator: CalendarSeparator {
		public CalendarTopSeparator(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			// Two blank pixels, a 1-pixel line in the owner's separator colour, and two more blank
			// pixels, giving a 5-pixel band above the weeks.
			RenderSeparatorLine(writer, "", Unit.Pixel(2), Color.Empty);
			RenderSeparatorLine(writer, "", Unit.Pixel(1), Owner.GetSeparatorColor());
			RenderSeparatorLine(writer, "", Unit.Pixel(2), Color.Empty);
		}
	}
	//
	// CalendarBottomSeparator
	//

	public class CalendarBottomSeparator: CalendarSeparator {
		public CalendarBottomSeparator(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			// The first row carries the id RenderID + "WeeksEnd"; the coloured line follows it.
			RenderSeparatorLine(writer, Owner.RenderID + "WeeksEnd", Unit.Pixel(2), Color.Empty);
			RenderSeparatorLine(writer, "", Unit.Pixel(1), Owner.GetSeparatorColor());
		}
	}
	//
	// CalendarMonth
	//

	public class CalendarMonth: CalendarElement {
		public CalendarMonth(ASPxDateEditBase owner): base(owner) {
		}
		/// <summary>
		/// Writes a row, then a cell padded by DaysPadding, then a full-size table whose tbody has
		/// the id RenderID + "Weeks"; the child week rows render inside that tbody. The four end
		/// tags close tbody, table, cell and row in that order.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			// These style attributes come after the row's begin tag, so they land on the cell
			// opened below, not on the row.
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.AddStyleAttribute("padding", this.EditorProperties.DaysPadding.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			ElementStyle.AddStyleAttributesToRender(writer, this);
			// Keeps separate cell borders even if an outer style collapses them.
			writer.AddStyleAttribute("border-collapse", "separate");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "Weeks");
			writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
			RenderContents(writer);				
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
	//
	// CalendarHeader
	//

	public class CalendarHeader: CalendarElement {
		private LookAndFeelButton button = null;
		private WebControl table = null;
		private WebControl tableRow = null;
		private CalendarHeaderTitle title = null;
		private CalendarHeaderButton prevYearButton = null;
		private CalendarHeaderButton prevMonthButton = null;
		private CalendarHeaderButton nextYearButton = null;
		private CalendarHeaderButton nextMonthButton = null;
		public CalendarHeader(ASPxDateEditBase owner): base(owner) {
		}
		/// <summary>
		/// Builds a look-and-feel button that wraps a one-row table. The order of the Add calls
		/// sets the order of the cells: previous year, previous month, title, next month, next
		/// year.
		/// </summary>
		protected internal override void CreateCalendarHierarchy() {
			button = new LookAndFeelButton(Owner);
			this.Controls.Add(button);
			table = new WebControl(HtmlTextWriterTag.Table);
			button.Controls.Add(table);
			table.Attributes.Add("border", "0");
			table.Attributes.Add("cellpadding", "0");
			table.Attributes.Add("cellspacing", "0");
			tableRow = new WebControl(HtmlTextWriterTag.Tr);
			table.Controls.Add(tableRow);
			prevYearButton = new CalendarHeaderButton(Owner);
			tableRow.Controls.Add(prevYearButton);
			prevMonthButton = new CalendarHeaderButton(Owner);
			tableRow.Controls.Add(prevMonthButton);
			title = new CalendarHeaderTitle(Owner);
			tableRow.Controls.Add(title);
			nextMonthButton = new CalendarHeaderButton(Owner);
			tableRow.Controls.Add(nextMonthButton);
			nextYearButton = new CalendarHeaderButton(Owner);
			tableRow.Controls.Add(nextYearButton);
		}
		/// <summary>
		/// Dereferences the children built in CreateCalendarHierarchy, so calling it before them
		/// throws. Hot-track and pressed styles are turned off, and the font style taken from the
		/// button is copied to the title and all four navigation buttons so their text matches.
		/// </summary>
		protected internal override void PrepareControlHierarchy() {
			button.ButtonStyle.Assign(ElementStyle);
			button.UseHotTrackStyle = BooleanEx.False;
			button.UsePressedStyle = BooleanEx.False;
			button.Height = this.EditorProperties.HeaderHeight;
			LookAndFeelStyle fontStyle = button.GetButtonStyle().GetStyleFont();
			title.ElementID = Owner.RenderID + "Month";
			// Month name from the current culture; with TitleFormat.MonthYear a space and the year
			// follow, for example "March" then the four-digit year.
			title.Text = GetCurrentCulture().DateTimeFormat.GetMonthName(Owner.VisibleDate.Month);
			if(this.EditorProperties.TitleFormat == TitleFormat.MonthYear)
				title.Text += " " + Owner.VisibleDate.Year.ToString();
			title.ElementStyle.Assign(fontStyle);
			prevYearButton.ElementID = Owner.RenderID + "PrevYear";
			prevYearButton.ImageUrl = Owner.GetImageFullName(this.EditorProperties.PrevYearImageUrl, "edtCalendarPrevYear.gif", false);
			// The sign passed to GetYearProcName and GetMonthProcName picks the direction: -1 for
			// the previous buttons, 1 for the next ones.
			prevYearButton.ProcName = Owner.GetYearProcName(-1);
			prevYearButton.ShowImage = this.EditorProperties.ShowPrevNextYearImages;
			prevYearButton.Text = this.EditorProperties.PrevYearText;
			// Visibility and image display come from separate properties, so a button can show its
			// text without the image.
			prevYearButton.Visible = this.EditorProperties.ShowPrevNextYear;
			prevYearButton.ElementStyle.Assign(fontStyle);
			prevMonthButton.ElementID = Owner.RenderID + "PrevMonth";
			prevMonthButton.ImageUrl = Owner.GetImageFullName(this.EditorProperties.PrevMonthImageUrl, "edtCalendarPrevMonth.gif", false);
			prevMonthButton.ProcName = Owner.GetMonthProcName(-1);
			prevMonthButton.ShowImage = this.EditorProperties.ShowPrevNextMonthImages;
			prevMonthButton.Text = this.EditorProperties.PrevMonthText;
			prevMonthButton.Visible = this.EditorProperties.ShowPrevNextMonth;
			prevMonthButton.ElementStyle.Assign(fontStyle);
			nextYearButton.ElementID = Owner.RenderID + "NextYear";
			nextYearButton.ImageUrl = Owner.GetImageFullName(this.EditorProperties.NextYearImageUrl, "edtCalendarNextYear.gif", false);
			nextYearButton.ProcName = Owner.GetYearProcName(1);
			nextYearButton.ShowImage = this.EditorProperties.ShowPrevNextYearImages;
			nextYearButton.Text = this.EditorProperties.NextYearText;
			nextYearButton.Visible = this.EditorProperties.ShowPrevNextYear;
			nextYearButton.ElementStyle.Assign(fontStyle);
			nextMonthButton.ElementID = Owner.RenderID + "NextMonth";
			nextMonthButton.ImageUrl = Owner.GetImageFullName(this.EditorProperties.NextMonthImageUrl, "edtCalendarNextMonth.gif", false);
			nextMonthButton.ProcName = Owner.GetMonthProcName(1);
			nextMonthButton.ShowImage = this.EditorProperties.ShowPrevNextMonthImages;
			nextMonthButton.Text = this.EditorProperties.NextMonthText;
			nextMonthButton.Visible = this.EditorProperties.ShowPrevNextMonth;
			nextMonthButton.ElementStyle.Assign(fontStyle);
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}
	//
	// CalendarHeaderTitle
	//

	public class CalendarHeaderTitle: CalendarElement {
		private string fElementID = "";
		private string fText = "";
		public string ElementID { get { return fElementID; } set { fElementID = value; } }
		public string Text { get { return fText; } set { fText = value; } }
		public CalendarHeaderTitle(ASPxDateEditBase owner): base(owner) {
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, ElementID);
			ElementStyle.AddFontAttributesToRender(writer, this);
			ElementStyle.AddTableItemStyleAttributesToRender(writer, this);
			if(ElementStyle.HorizontalAlign == HorizontalAlign.NotSet)
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
			writer.AddAttribute(HtmlTextWriterAttribute.Width, "3000");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			writer.Write(Text);
			writer.RenderEndTag();
		}
	}
	//
	// CalendarFooter
	//

	public class CalendarFooter: CalendarElement {
		private WebControl table = null;
		private WebControl tableRow = null;
		
		private LookAndFeelButton todayButton = null;
		public LookAndFeelButton TodayButton { get { return todayButton; } }
		private LookAndFeelButton clearButton = null;
		public LookAndFeelButton ClearButton { get { return clearButton; } }

		public CalendarFooter(ASPxDateEditBase owner): base(owner) {
		}
		/// <summary>
		/// The table uses 5-pixel cell spacing and full height. Each button builds its own
		/// hierarchy right after it joins the row, before PrepareControlHierarchy sets its
		/// properties.
		/// </summary>
		protected internal override void CreateCalendarHierarchy() {
			table = new WebControl(HtmlTextWriterTag.Table);
			this.Controls.Add(table);
			table.Attributes.Add("border", "0");
			table.Attributes.Add("cellpadding", "0");
			table.Attributes.Add("cellspacing", "5");
			table.Style.Add("height", "100%");
			tableRow = new WebControl(HtmlTextWriterTag.Tr);
			table.Controls.Add(tableRow);
			todayButton = new LookAndFeelButton(Owner);
			tableRow.Controls.Add(todayButton);
			todayButton.CreateControlHierarchy();
			clearButton = new LookAndFeelButton(Owner);
			tableRow.Controls.Add(clearButton);
			clearButton.CreateControlHierarchy();
		}
		protected internal override void PrepareControlHierarchy() {
			// Both buttons share the RegisterID RenderID + "Btn" but get distinct RenderIDs ending
			// in "Today" and "Clear".
			todayButton.RegisterID = Owner.RenderID + "Btn";
			todayButton.RenderID = Owner.RenderID + "Today";
			todayButton.Visible = this.EditorProperties.ShowTodayButton;
			todayButton.Text = this.EditorProperties.TodayButtonText;
			// Full height of the footer row and a fixed 75-pixel width, the same for both buttons.
			todayButton.Height = Unit.Percentage(100);
			todayButton.Width = Unit.Pixel(75);
			todayButton.OnClick = Owner.GetTodayProcName();
			// Called last, after all of this button's properties are set.
			todayButton.PrepareControlHierarchy();
			clearButton.RegisterID = Owner.RenderID + "Btn";
			clearButton.RenderID = Owner.RenderID + "Clear";
			// Shown only when ShowClearButton and AllowNull are both true.
			clearButton.Visible = this.EditorProperties.ShowClearButton && this.EditorProperties.AllowNull;
			clearButton.Text = this.EditorProperties.ClearButtonText;
			clearButton.Height = Unit.Percentage(100);
			clearButton.Width = Unit.Pixel(75);
			clearButton.OnClick = Owner.GetClearProcName();
			clearButton.PrepareControlHierarchy();
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			ElementStyle.AddStyleAttributesToRender(writer, this);
			// An empty FooterHeight writes no height, so the row takes its height from its
			// content.
			if(!this.EditorProperties.FooterHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorProperties.FooterHeight.ToString());
			// These attributes go on the cell opened below, centring the button table in both
			// directions.
			writer.AddAttribute("align", "center");
			writer.AddAttribute("valign", "middle");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			RenderContents(writer);				
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
	//
	// CalendarSheet
	//
	public class CalendarSheet: CalendarElement {
		public CalendarSheet(ASPxDateEditBase owner): base(owner) {
		}
		/// <summary>
		/// The outer calendar table has the id RenderID + "Calendar". Height and width are written
		/// only when set on this control.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			ElementStyle.AddAttributesToRender(writer, this);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, Owner.RenderID + "Calendar");
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddStyleAttribute("cursor", "default");
			if(!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			RenderContents(writer);
			writer.RenderEndTag();
		}
	}
	//
	// DateEditScriptsRegistrator
	//

	public class DateEditScriptsRegistrator: EditorScriptsRegistrator {
		/// <summary>
		/// Key under which the date editors' script file is registered with the page.
		/// </summary>
		protected static readonly string ASPxDateEditorsClientScriptKey = "ASPxDateEditors";
		protected static void RegisterDateEditorsClientScript(Page page, string path) {
			RegisterScriptFile(page, ASPxDateEditorsClientScriptKey, path);
		}
		/// <summary>
		/// Registers the style scripts first, then the base editor scripts, then the date editor
		/// script, all from the same path.
		/// </summary>
		public static void RegisterDateEditorsClientScripts(Page page, string path) {
			RegisterStyleScripts(page, path);
			RegisterBaseEditorClientScripts(page, path);
			RegisterDateEditorsClientScript(page, path);
		}
		public DateEditScriptsRegistrator() {
		}
	}
}
