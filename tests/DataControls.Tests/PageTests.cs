/*
 * Renders small pages of editors through the test host and posts their forms back as a browser
 * would. The tests check that typed values, button clicks and list choices arrive as server events
 * and that the rendered HTML carries them back. Each page class builds its controls in
 * CreateControls and logs its events; the tests read the log, tag attributes and raw HTML.
 * FormattedLookupPage.Iterate also serves the data tests as a source that can't be rewound.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using Xunit;

namespace DataControls.Tests {
	// The controls in a page, rendered and posted back as the browser does.
	public class PageTests {
		public class TextPage : TestPage {
			protected override void CreateControls() {
				ASPxTextBox text = Add(new ASPxTextBox(), "Text");
				ASPxMemo memo = Add(new ASPxMemo(), "Memo");
				ASPxButtonEdit edit = Add(new ASPxButtonEdit(), "Edit");
				edit.EditorProperties.Buttons.Add(new EditorButton("Upper", ""));
				edit.EditorProperties.Buttons.Add(new EditorButton("Clear", ""));
				text.TextChanged += delegate { Log("text " + text.Text); };
				memo.TextChanged += delegate { Log("memo " + memo.Text); };
				edit.ButtonClick += delegate(object s, ButtonEditClickEventArgs e) { Log("button " + e.ButtonIndex + " " + edit.Text); };
				// Set only on the first request, so a posted value is not overwritten and can
				// raise TextChanged.
				if(!IsPostBack)
					text.Text = "hello";
			}
		}
		[Fact]
		public void TextEditorsPostTheTypedValues() {
			Browser browser = new Browser(typeof(TextPage));
			browser.Get();
			Assert.Equal("hello", Browser.Attribute(browser.Tag("Text"), "value"));
			// The inner input is named after the control, so the posted Edit field becomes its
			// text.
			Assert.Equal("Edit", Browser.Attribute(browser.Tag("EditInput"), "name"));
			Assert.Contains("OnBEButtonClick(\"Edit\", 1)", Browser.Attribute(browser.Tag("EditButton1"), "onclick"));
			// The posted fields change all three texts, and the event target fires the button; the
			// change events are logged before the button event.
			browser.Post("Edit", "CLICK#1", "Text", "typed", "Memo", "one\r\ntwo", "Edit", "edited");
			Assert.Equal("text typed;memo one\r\ntwo;button 1 edited;", browser.Log);
		}

		// a typed text with markup characters comes back in the memo as text
		[Fact]
		public void MemoShowsMarkupCharactersAsText() {
			Browser browser = new Browser(typeof(TextPage));
			browser.Get();
			// An empty event target raises no control event; the post only carries the field
			// values back.
			browser.Post("", "", "Memo", "a < b & c");
			Assert.Contains(">a &lt; b &amp; c</textarea>", browser.Html);
		}

		public class NumberDatePage : TestPage {
			protected override void CreateControls() {
				// A de-DE page: numbers are posted with a comma decimal and dates as
				// day.month.year.
				Culture = "de-DE";
				ASPxSpinEdit spin = Add(new ASPxSpinEdit(), "Spin");
				ASPxDateEdit date = Add(new ASPxDateEdit(), "Date");
				ASPxCalendar calendar = Add(new ASPxCalendar(), "Calendar");
				spin.NumberChanged += delegate { Log("spin " + spin.Number.ToString(CultureInfo.InvariantCulture)); };
				date.SelectedDateChanged += delegate { Log("date " + date.SelectedDate.ToString("yyyy-MM-dd")); };
				calendar.SelectedDateChanged += delegate { Log("calendar " + calendar.SelectedDate.ToString("yyyy-MM-dd")); };
				// Initial values only on the first request, so posted values decide which change
				// events fire.
				if(!IsPostBack) {
					spin.Number = 1234.5m;
					date.SelectedDate = calendar.SelectedDate = new DateTime(2026, 12, 18);
				}
			}
		}
		[Fact]
		public void SpinAndDateEditorsParseAndFormatByCulture() {
			Browser browser = new Browser(typeof(NumberDatePage));
			browser.Get();
			// the spin editor's text is the number in script notation; what comes back is read by the page's culture too
			Assert.Equal("1234.5", Browser.Attribute(browser.Tag("SpinInput"), "value"));
			Assert.Equal("18.12.2026", Browser.Attribute(browser.Tag("DateInput"), "value"));
			// the drop-down calendar is hidden until its button opens it, and its buttons sit in cells of their rows
			Assert.Contains("visibility:hidden", browser.Tag("DatePopupContainer"));
			Assert.DoesNotMatch("<tr[^>]*>\\s*<table", browser.Html);
			// "2,25" read by the page's culture becomes 2.25.
			browser.Post("", "", "Spin", "2,25", "Date", "24.12.2026", "Calendar", "31.12.2026");
			Assert.Equal("spin 2.25;date 2026-12-24;calendar 2026-12-31;", browser.Log);
			// CLICK#-1 is the down spin button: 2.25 minus the step of 1 gives 1.25.
			browser.Post("Spin", "CLICK#-1");
			Assert.Equal("spin 1.25;", browser.Log);
		}
		[Fact]
		public void SpinButtonOnAnEmptySpinEditorGivesTheButtonsStep() {
			Browser browser = new Browser(typeof(NumberDatePage));
			browser.Get();
			// The editor is emptied first; the up button on no number then gives the step itself,
			// 1.
			browser.Post("", "", "Spin", "");
			browser.Post("Spin", "CLICK#1");
			Assert.Equal("spin 1;", browser.Log);
		}

		public class ListPage : TestPage {
			protected override void CreateControls() {
				ASPxListBox listBox = Add(new ASPxListBox(), "List");
				ASPxDropDownList dropDown = Add(new ASPxDropDownList(), "Drop");
				ASPxRadioButtonList radio = Add(new ASPxRadioButtonList(), "Radio");
				ASPxListEditBase[] lists = { listBox, dropDown, radio };
				foreach(EditorListItemCollection items in new EditorListItemCollection[] { listBox.EditorProperties.Items, dropDown.EditorProperties.Items, radio.EditorProperties.Items }) {
					// Every list gets the same two items. The posted value is an item index, so 1
					// selects Green with value 2 and 0 selects Red with value 1.
					items.Add("Red", 1);
					items.Add("Green", 2);
				}
				DataTable cities = new DataTable();
				cities.Columns.Add("ID", typeof(int));
				cities.Columns.Add("Name", typeof(string));
				cities.Rows.Add(7, "Berlin");
				cities.Rows.Add(9, "Oslo");
				ASPxLookup lookup = Add(new ASPxLookup(), "Lookup");
				lookup.EditorProperties.ListDataSource = cities;
				lookup.EditorProperties.ListField = "Name";
				lookup.EditorProperties.KeyField = "ID";
				// Only on the first request, so a posted index can change the selection.
				if(!IsPostBack)
					lookup.Value = 7;
				PreRenderComplete += delegate {
					foreach(ASPxListEditBase list in new ASPxListEditBase[] { lists[0], lists[1], lists[2], lookup })
						Log(list.ID + " " + (list.SelectedItem == null ? "none" : list.SelectedItem.Text + "=" + list.Value));
				};
			}
		}
		[Fact]
		public void ListEditorsRoundTripTheSelectedValue() {
			Browser browser = new Browser(typeof(ListPage));
			browser.Get();
			// The plain lists start with nothing selected, while the lookup shows Berlin for its
			// key 7.
			Assert.Equal("List none;Drop none;Radio none;Lookup Berlin=7;", browser.Log);
			// For the lookup, index 1 selects Oslo, so its Value becomes Oslo's key 9.
			browser.Post("", "", "List", "1", "Drop", "0", "Radio", "1", "Lookup", "1");
			Assert.Equal("List Green=2;Drop Red=1;Radio Green=2;Lookup Oslo=9;", browser.Log);
			// A post that changes no field must keep every selection, which only the rendered form
			// carries back.
			browser.Post("", "");
			Assert.Equal("List Green=2;Drop Red=1;Radio Green=2;Lookup Oslo=9;", browser.Log);
		}

		public class FormattedLookupPage : TestPage {
			protected override void CreateControls() {
				DataTable prices = new DataTable();
				prices.Columns.Add("ID", typeof(int));
				prices.Columns.Add("Price", typeof(int));
				prices.Rows.Add(7, 5);
				ASPxLookup lookup = Add(new ASPxLookup(), "Lookup");
				lookup.EditorProperties.ListDataSource = prices;
				lookup.EditorProperties.ListField = "Price";
				lookup.EditorProperties.KeyField = "ID";
				// "{0:000}" pads the list field, so 5 shows as "005"; the iterated lookup has no
				// format and shows "5".
				lookup.EditorProperties.ListFormatString = "{0:000}";
				lookup.Value = 7;
				ASPxLookup iterated = Add(new ASPxLookup(), "Iterated");
				// Bound to an iterator, so the lookup must find key 7 reading the rows in one
				// pass.
				iterated.EditorProperties.ListDataSource = Iterate(prices.DefaultView);
				iterated.EditorProperties.ListField = "Price";
				iterated.EditorProperties.KeyField = "ID";
				iterated.Value = 7;
				PreRenderComplete += delegate { Log(lookup.SelectedItem.Text); Log(iterated.SelectedItem.Text); };
			}
			// a list given by an iterator, whose enumerators can't be reset
			internal static IEnumerable Iterate(IEnumerable rows) {
				foreach(object row in rows) yield return row;
			}
		}
		[Fact]
		public void LookupFormatsTheListFieldsValue() {
			Browser browser = new Browser(typeof(FormattedLookupPage));
			browser.Get();
			Assert.Equal("005;5;", browser.Log);
		}

		public class CheckPage : TestPage {
			protected override void CreateControls() {
				ASPxCheckBox box = Add(new ASPxCheckBox(), "Box");
				box.CheckedChanged += delegate { Log("checked " + box.Checked); };
			}
		}
		[Fact]
		public void CheckBoxPostsItsCheckedState() {
			Browser browser = new Browser(typeof(CheckPage));
			browser.Get();
			string box = browser.Tag("BoxInput");
			Assert.Equal("Box", Browser.Attribute(box, "name"));
			Assert.Equal("checkbox", Browser.Attribute(box, "type"));
			// The box's input posts under the control's name; a field that is present at all reads
			// as checked.
			browser.Post("", "", "Box", "1");
			Assert.Equal("checked True;", browser.Log);
			Assert.NotNull(Browser.Attribute(browser.Tag("BoxInput"), "checked"));
			// null drops the field, as an unticked box does, which the control reads as unchecked.
			browser.Post("", "", "Box", null);
			Assert.Equal("checked False;", browser.Log);
		}

		public class ButtonPage : TestPage {
			public static byte[] Picture = { 0x47, 0x49, 0x46, 0x38, 0x39, 0x61, 1, 2, 3 }; // ASCII bytes: the test host answers into a text writer
			protected override void CreateControls() {
				ASPxButton button = Add(new ASPxButton(), "Button");
				// With CommandName and CommandArgument set, the button raises Command after Click,
				// and both are logged.
				button.CommandName = "Sort";
				button.CommandArgument = "Name";
				button.Click += delegate { Log("click"); };
				button.Command += delegate(object s, CommandEventArgs e) { Log("command " + e.CommandName + " " + e.CommandArgument); };
				Add(new ASPxHyperLink(), "Link").NavigateURL = "Lists.aspx";
				Add(new ASPxImage(), "Image").ImageURL = "picture.gif";
				Add(new ASPxBinaryImage(), "Binary").Content = Picture;
				Add(new ASPxLabel(), "Label").Text = "A <label>";
			}
		}
		[Fact]
		public void ButtonRaisesClickAndCommandAndTheViewersRender() {
			Browser browser = new Browser(typeof(ButtonPage));
			browser.Get();
			Assert.Equal("ButtonClick(\"Button\")", Browser.Attribute(browser.Tag("Button"), "onclick"));
			Assert.Contains("href=\"Lists.aspx\"", browser.Html);
			Assert.Contains("src=\"picture.gif\"", browser.Html);
			Assert.Contains("A &lt;label&gt;", browser.Html);
			// The binary image's src points back to the page with a query string; that query is
			// requested as a GET, with any "+" escaped so it is not read as a space.
			string src = Browser.Attribute(System.Text.RegularExpressions.Regex.Match(browser.Html, "<img [^>]*Binary=[^>]*>").Value, "src");
			// the picture's URL answers with its bytes (this host does not end the response there: the page follows them)
			string picture = PageHost.Instance.Request(typeof(ButtonPage).AssemblyQualifiedName, src.Substring(src.IndexOf('?') + 1).Replace("+", "%2B"), null);
			Assert.StartsWith(System.Text.Encoding.ASCII.GetString(ButtonPage.Picture), picture);
			browser.Post("Button", "CLICK");
			Assert.Equal("click;command Sort Name;", browser.Log);
		}
	}
}
