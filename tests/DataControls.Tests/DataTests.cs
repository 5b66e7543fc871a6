/*
 * Exercises the data controller end to end. DataPage builds a controller over a static source of
 * three products, binds a text box, a binary image and a navigator to it, and logs each command
 * event and, after rendering, the whole source. The page tests call Reset through the host before
 * requesting, then drive the page with Browser posts and read back the log, tag values and HTML.
 * The last tests call the controller and the formatting helpers directly, with no page.
 */
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Text;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using Xunit;

namespace DataControls.Tests {
	/// <summary>
	/// The item type of the list source; its properties match the table's columns, so the same
	/// bound fields and Dump serve both shapes.
	/// </summary>
	public class Product {
		public int ID { get; set; }
		public string Name { get; set; }
		public decimal Price { get; set; }
		public DateTime Received { get; set; }
		public byte[] Picture { get; set; }
	}

	// A data controller over a source of products (kept between the requests, as a session would), editors bound to its
	// fields, its navigator, and buttons whose handlers call its commands.
	public class DataPage : TestPage {
		/// <summary>
		/// Static in the host's application domain, so every DataPage request sees it and an edit
		/// posted in one request is still there in the next; only Reset replaces it.
		/// </summary>
		public static object Source;
		/// <summary>
		/// Builds the same three rows twice, as a DataTable and as a Product list, and keeps one
		/// shape chosen by kind: "list", "set" (the table inside a DataSet), "view" (the table's
		/// DefaultView), anything else the table itself. Row i gets ID i+1 and Price 10+i, so the
		/// rows hold 1/10, 2/11 and 3/12, and the next auto-incremented key is 4.
		/// </summary>
		public static void Reset(string kind) {
			DataTable table = new DataTable("Products");
			ArrayList list = new ArrayList();
			foreach(DataColumn column in new DataColumn[] { new DataColumn("ID", typeof(int)), new DataColumn("Name", typeof(string)),
				new DataColumn("Price", typeof(decimal)), new DataColumn("Received", typeof(DateTime)), new DataColumn("Picture", typeof(byte[])) })
				table.Columns.Add(column);
			string[] names = { "Chai", "Chang", "Syrup" };
			for(int i = 0; i < names.Length; i++) {
				table.Rows.Add(i + 1, names[i], 10m + i, new DateTime(2026, 1, i + 1), new byte[] { (byte)i });
				list.Add(new Product { ID = i + 1, Name = names[i], Price = 10m + i, Received = new DateTime(2026, 1, i + 1), Picture = new byte[] { (byte)i } });
			}
			DataSet set = new DataSet();
			set.Tables.Add(table);
			Source = kind == "list" ? list : kind == "set" ? set : kind == "view" ? (object)table.DefaultView : table;
		}
		/// <summary>
		/// Formats a row view or a product alike, with the invariant culture, so the log does not
		/// change with the page culture: 12.5m prints as "12.5" and 10m as "10" under "0.##". A
		/// DBNull price or date prints as empty, which gives "4 Tofu  " for a new row posted with
		/// only a name.
		/// </summary>
		static string Dump(object item) {
			DataRowView row = item as DataRowView;
			Product product = item as Product;
			return row != null ? string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.##} {3:MM-dd}", row["ID"], row["Name"], row["Price"], row["Received"])
				: string.Format(CultureInfo.InvariantCulture, "{0} {1} {2:0.##} {3:MM-dd}", product.ID, product.Name, product.Price, product.Received);
		}
		protected override void CreateControls() {
			// The culture comes from the query so the command test can check parsing under de-DE;
			// without it the page uses en-US.
			Culture = Request.QueryString["culture"] ?? "en-US";
			ASPxDataController controller = Add(new ASPxDataController(), "Controller");
			controller.DataKeyField = "ID";
			// With AutoIncrementKeyField the controller supplies a posted new row's key and raises
			// GetNewKeyValue, logged as "key 4" after the three seeded rows.
			controller.AutoIncrementKeyField = true;
			controller.ClientSideMode = Request.QueryString["client"] != null;
			// A DataSet needs DataMember to pick its table; the other shapes are bound as they
			// are.
			if(Source is DataSet)
				controller.DataMember = "Products";
			controller.DataSource = Source;
			// One handler for all five command events logs the command name, which the tests
			// compare: AppendRow, PostNewRow, StartEditRow, PostEditRow, CancelEditRow, DeleteRow.
			DataControllerCommandEventHandler command = delegate(object s, DataControllerCommandEventArgs e) { Log(e.CommandName); };
			controller.NewRowCommand += command;
			controller.StartEditCommand += command;
			controller.UpdateCommand += command;
			controller.CancelCommand += command;
			controller.DeleteCommand += command;
			// For a list source the handler makes a Product and appends it to the list, so the
			// posted values have an item to go to; for the table shapes it only logs. DataView is
			// an IList too, hence the extra check.
			controller.InitializeNewDataSourceItem += delegate(object s, InitializeNewDataSourceItemEventArgs e) {
				if(Source is IList && !(Source is DataView)) {
					e.NewDataSourceItem = new Product();
					((IList)Source).Add(e.NewDataSourceItem);
				}
				Log("new item");
			};
			controller.GetNewKeyValue += delegate(object s, GetNewKeyValueEventArgs e) { Log("key " + e.KeyValue); };
			ASPxTextBox name = Add(new ASPxTextBox(), "Name");
			name.DataField = "Name";
			ASPxBinaryImage picture = Add(new ASPxBinaryImage(), "Picture");
			picture.DataField = "Picture";
			ASPxDataNavigator navigator = Add(new ASPxDataNavigator(), "Navigator");
			// Bound to the controller rather than the source, so the editors and the navigator
			// follow its focused row.
			foreach(ASPxWebDataControl control in new ASPxWebDataControl[] { name, picture, navigator })
				control.DataSource = controller;
			// NewRow(true) opens a new row (logged AppendRow); Post then posts whatever row is
			// pending, new or edited.
			Add(new ASPxButton(), "Append").Click += delegate { controller.NewRow(true); };
			Add(new ASPxButton(), "Post").Click += delegate { controller.PostChanges(); };
			// the commands called in code, with the values given as text in the page's culture
			if(Request.QueryString["commands"] != null)
				Load += delegate {
					// The expected log follows this order: append and post Tofu (new item,
					// PostNewRow, key 4), edit the first row and post it, edit again and cancel so
					// "dropped" never reaches the source, then move to the second row and delete
					// it. Price and date are given as strings, so the controller must parse them
					// by the page culture, e.g. "12,5" under de-DE.
					controller.NewRow(true);
					controller.FocusedRow["Name"] = "Tofu";
					controller.FocusedRow["Price"] = 12.5m.ToString(CultureInfo.CurrentCulture);
					controller.FocusedRow["Received"] = new DateTime(2026, 12, 24).ToString("d");
					controller.PostChanges();
					controller.MoveFirst();
					controller.StartEdit();
					controller.FocusedRow["Name"] = "Chai tea";
					controller.PostChanges();
					controller.StartEdit();
					controller.FocusedRow["Name"] = "dropped";
					controller.CancelEdit();
					controller.MoveNext();
					controller.DeleteRow();
				};
			// Logged after rendering, so the log shows the source as the commands left it. Every
			// table shape is walked through the table's DefaultView, which leaves deleted rows
			// out.
			PreRenderComplete += delegate {
				StringBuilder source = new StringBuilder();
				foreach(object item in Source is DataSet ? ((DataSet)Source).Tables[0].DefaultView : Source is DataTable ? ((DataTable)Source).DefaultView : (IEnumerable)Source)
					source.Append(Dump(item)).Append(", ");
				Log("source " + source);
			};
		}
	}

	public class DataTests {
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void EditorsShowTheFocusedRowAndANewRowIsPostedToTheTable(bool clientSideMode) {
			// Reset runs inside the host's application domain, where the page and its static
			// Source live; a direct call here would only reset the test domain's own copy.
			PageHost.Instance.Invoke(typeof(DataPage), "Reset", "table");
			Browser browser = new Browser(typeof(DataPage));
			browser.Get(clientSideMode ? "client=1" : "");
			Assert.Equal("Chai", Browser.Attribute(browser.Tag("Name"), "value"));
			// a new row: the bound binary image has no key to show yet
			browser.Post("Append", "CLICK");
			// Appending only opens a row in the controller: the source still holds three rows.
			Assert.Equal("AppendRow;source 1 Chai 10 01-01, 2 Chang 11 01-02, 3 Syrup 12 01-03, ;", browser.Log);
			// (in client-side mode the client controller gives the editors the new row's empty values)
			if(clientSideMode)
				Assert.Contains("Controller.rows[3].isNewRow=true;", browser.Html);
			else
				Assert.Equal("", Browser.Attribute(browser.Tag("Name"), "value") ?? "");
			// The posted form carries Tofu as the typed name; the new row gets key 4 and an empty
			// price and date.
			browser.Post("Post", "CLICK", "Name", "Tofu");
			Assert.Equal("new item;PostNewRow;key 4;source 1 Chai 10 01-01, 2 Chang 11 01-02, 3 Syrup 12 01-03, 4 Tofu  , ;", browser.Log);
			Assert.Equal("Tofu", Browser.Attribute(browser.Tag("Name"), "value"));
		}

		[Fact]
		public void NavigatorButtonsDriveTheDataController() {
			PageHost.Instance.Invoke(typeof(DataPage), "Reset", "table");
			Browser browser = new Browser(typeof(DataPage));
			browser.Get();
			// Navigator buttons post back as CLICK#n. As the logs below show, 2 moves next, 5
			// starts an edit, 8 posts and 6 deletes.
			Assert.Equal("OnDNNextCl(event, \"Navigator\", 2);", Browser.Attribute(browser.Tag("NavigatorNNB2"), "onclick"));
			browser.Post("Navigator", "CLICK#2");
			Assert.Equal("Chang", Browser.Attribute(browser.Tag("Name"), "value"));
			browser.Post("Navigator", "CLICK#5");
			browser.Post("Navigator", "CLICK#8", "Name", "Chang II");
			Assert.Equal("PostEditRow;source 1 Chai 10 01-01, 2 Chang II 11 01-02, 3 Syrup 12 01-03, ;", browser.Log);
			browser.Post("Navigator", "CLICK#6");
			Assert.Equal("DeleteRow;source 1 Chai 10 01-01, 3 Syrup 12 01-03, ;", browser.Log);
			// After the second row is deleted, the focus lands on the row now in its place.
			Assert.Equal("Syrup", Browser.Attribute(browser.Tag("Name"), "value"));
		}

		// Delete or Edit pressed while a new row is pending posts it first (the post rebinds the rows, its key being
		// auto-incremented), then deletes it or edits it.
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void DeleteOrEditWhileInsertingActsOnThePostedRow(bool clientSideMode) {
			PageHost.Instance.Invoke(typeof(DataPage), "Reset", "table");
			Browser browser = new Browser(typeof(DataPage));
			browser.Get(clientSideMode ? "client=1" : "");
			browser.Post("Navigator", "CLICK#4");
			browser.Post("Navigator", "CLICK#6", "Name", "Tofu");
			// The pending row is posted with key 4 and then deleted, so the source is back to
			// three rows.
			Assert.Equal("new item;PostNewRow;key 4;DeleteRow;source 1 Chai 10 01-01, 2 Chang 11 01-02, 3 Syrup 12 01-03, ;", browser.Log);
			browser.Post("Navigator", "CLICK#4");
			browser.Post("Navigator", "CLICK#5", "Name", "Tofu");
			// This time Edit posts the row and starts editing it, so the next post changes row 4
			// in place instead of adding a row.
			Assert.Equal("new item;PostNewRow;key 4;StartEditRow;source 1 Chai 10 01-01, 2 Chang 11 01-02, 3 Syrup 12 01-03, 4 Tofu  , ;", browser.Log);
			Assert.Equal("Tofu", Browser.Attribute(browser.Tag("Name"), "value"));
			browser.Post("Navigator", "CLICK#8", "Name", "Tofu II");
			Assert.Equal("PostEditRow;source 1 Chai 10 01-01, 2 Chang 11 01-02, 3 Syrup 12 01-03, 4 Tofu II  , ;", browser.Log);
		}

		// The commands with their events write back to each kind of source; values given as text are parsed by the culture.
		[Theory]
		[InlineData("table", "en-US")]
		[InlineData("set", "de-DE")]
		[InlineData("view", "en-US")]
		[InlineData("list", "de-DE")]
		public void DataControllerCommandsWriteBackToTheSource(string kind, string culture) {
			// kind picks the source shape; de-DE is paired with a set and with a list, so comma
			// parsing is checked on a table source and on a list source.
			PageHost.Instance.Invoke(typeof(DataPage), "Reset", kind);
			Browser browser = new Browser(typeof(DataPage));
			browser.Get("commands=1&culture=" + culture);
			Assert.Equal("AppendRow;new item;PostNewRow;key 4;StartEditRow;PostEditRow;StartEditRow;CancelEditRow;DeleteRow;"
				+ "source 1 Chai tea 10 01-01, 3 Syrup 12 01-03, 4 Tofu 12.5 12-24, ;", browser.Log);
		}

		// Each foreach over the controller goes through all its rows again; rows given by an iterator are all taken.
		[Fact]
		public void DataControllerRowsAreEnumeratedByEachForeach() {
			// Called directly, since this test has no page: the source lives in the test's own
			// domain.
			DataPage.Reset("table");
			ASPxDataController controller = new ASPxDataController();
			controller.DataSource = DataPage.Source;
			controller.DataBind();
			int count = 0;
			// Two passes over three rows give 6 only if each foreach starts again from the first
			// row.
			for(int pass = 0; pass < 2; pass++)
				foreach(DataControllerRow row in (IEnumerable)controller)
					count++;
			Assert.Equal(6, count);
			// An iterator's enumerator can't be reset, so binding must take its rows in one pass;
			// Count 3 shows all were read.
			controller.DataSource = PageTests.FormattedLookupPage.Iterate(((DataTable)DataPage.Source).DefaultView);
			controller.DataBind();
			Assert.Equal(3, controller.Count);
		}

		// A new row in a table whose auto-increment key is a long gets the next key.
		[Fact]
		public void NewRowGetsTheNextLongAutoIncrementKey() {
			// The key column is a long, so the controller must compute the next key in that type:
			// after keys 1 and 2 it gives 3L.
			DataTable table = new DataTable("Products");
			table.Columns.Add("ID", typeof(long));
			table.Columns.Add("Name", typeof(string));
			table.Rows.Add(1L, "Chai");
			table.Rows.Add(2L, "Chang");
			ASPxDataController controller = new ASPxDataController();
			controller.DataKeyField = "ID";
			controller.AutoIncrementKeyField = true;
			controller.DataSource = table;
			controller.DataBind();
			controller.NewRow(true);
			controller.FocusedRow["Name"] = "Tofu";
			controller.PostChanges();
			Assert.Equal(3L, table.Rows[2]["ID"]);
		}

		// The rules the editors and the controller use: display text by the culture and the format string, edit text
		// parsed by the culture (numbers also in script notation, as the spin editor writes them).
		[Theory]
		[InlineData("en-US", "1,234.50", "12/24/2026", "2.5")]
		[InlineData("de-DE", "1.234,50", "24.12.2026", "2,5")]
		public void NumbersAndDatesAreFormattedAndParsedByCulture(string name, string number, string date, string typed) {
			// Under en-US 1234.5 with "{0:n2}" gives "1,234.50", and de-DE swaps the separators;
			// an empty format gives the culture's short date. Trailing text makes ParseDateTime
			// throw FormatException.
			CultureInfo culture = new CultureInfo(name);
			DateTime christmas = new DateTime(2026, 12, 24);
			Assert.Equal(number, Utils.FormatDataValue(1234.5m, "{0:n2}", false, culture));
			Assert.Equal(date, Utils.FormatDataValue(christmas, "", false, culture));
			Assert.Equal(christmas, Utils.ParseDateTime(date, "", culture));
			Assert.Throws<FormatException>(() => Utils.ParseDateTime("24/12/2026 x", "", culture));
			// Both the culture's own text and the dot form the spin editor writes must come out as
			// 2.5, even under de-DE, where the dot is the group separator.
			foreach(string text in new string[] { typed, "2.5" })
				Assert.Equal(2.5m, Utils.ParseDecimal(Utils.PrepareValueToConvert(text, typeof(decimal), culture), culture));
		}
	}
}
