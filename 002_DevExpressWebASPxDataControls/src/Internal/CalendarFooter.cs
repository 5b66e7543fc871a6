/*
 * Lays out the calendar's footer as a single table row holding a Today button and a Clear button.
 * CreateCalendarHierarchy builds the table and both buttons, and PrepareControlHierarchy then sets
 * their ids, text, size, visibility and click handlers from the owner and its editor properties.
 * The button fields stay null until CreateCalendarHierarchy runs, so the two calls must come in
 * that order. Render wraps the contents in a row and a centered cell.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class CalendarFooter : CalendarElement {
		public LookAndFeelButton TodayButton {
			get { return todayButton; }
		}
		public LookAndFeelButton ClearButton {
			get { return clearButton; }
		}
		private WebControl table = null;
		private WebControl tableRow = null;
		private LookAndFeelButton todayButton = null;
		private LookAndFeelButton clearButton = null;
		public CalendarFooter(ASPxDateEditBase owner)
			: base(owner) {
		}
		/// <summary>
		/// Builds table &gt; tr &gt; two buttons, adding each button to the row before calling its
		/// own CreateControlHierarchy.
		/// </summary>
		protected internal override void CreateCalendarHierarchy() {
			table = new WebControl(HtmlTextWriterTag.Table);
			Controls.Add(table);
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
		/// <summary>
		/// Needs CreateCalendarHierarchy to have run first, since it uses both button fields. Both
		/// buttons share the RegisterID Owner.RenderID + "Btn" but get their own RenderIDs; an
		/// owner RenderID of "de1" gives "de1Today" and "de1Clear".
		/// </summary>
		protected internal override void PrepareControlHierarchy() {
			todayButton.RegisterID = Owner.RenderID + "Btn";
			todayButton.RenderID = Owner.RenderID + "Today";
			todayButton.Visible = EditorProperties.ShowTodayButton;
			todayButton.Text = EditorProperties.TodayButtonText;
			todayButton.Height = Unit.Percentage(100.0);
			todayButton.Width = Unit.Pixel(75);
			todayButton.OnClick = Owner.GetTodayProcName();
			todayButton.PrepareControlHierarchy();
			clearButton.RegisterID = Owner.RenderID + "Btn";
			clearButton.RenderID = Owner.RenderID + "Clear";
			// The Clear button is visible only when ShowClearButton and AllowNull are both true;
			// if AllowNull is false it stays hidden whatever ShowClearButton says.
			clearButton.Visible = EditorProperties.ShowClearButton && EditorProperties.AllowNull;
			clearButton.Text = EditorProperties.ClearButtonText;
			clearButton.Height = Unit.Percentage(100.0);
			clearButton.Width = Unit.Pixel(75);
			clearButton.OnClick = Owner.GetClearProcName();
			clearButton.PrepareControlHierarchy();
		}
		protected override void Render(HtmlTextWriterEx writer) {
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			ElementStyle.AddStyleAttributesToRender(writer, this);
			// The height style is written only when FooterHeight has been set; an empty unit
			// leaves the row height to its content.
			if(!EditorProperties.FooterHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorProperties.FooterHeight.ToString());
			writer.AddAttribute("align", "center");
			writer.AddAttribute("valign", "middle");
			writer.RenderBeginTag(HtmlTextWriterTag.Td);
			RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
	}
}
