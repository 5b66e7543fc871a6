/*
 * Runs an ASPxGrid through the ASP.NET page pipeline with no web server. PageRequest hands the
 * runtime a fixed request for /grid.aspx and collects the response body as text. GridHost builds a
 * new Page, form and grid bound to a shared DataTable on every request, and Post replays the
 * inputs of the previous response, so view state and the grid's hidden fields carry its state from
 * one request to the next. Tests call Get first and then Post grid commands in order, each
 * building on the Html left by the call before, and check the markup, the grid's object model or
 * the table.
 */
using System;
using System.Data;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid;
using Xunit;

public class GridTests {
	// The request a browser would send for /grid.aspx; the response goes to a StringWriter.
	class PageRequest : HttpWorkerRequest {
		/// <summary>
		/// Receives the UTF-8 text of every SendResponseFromMemory call; status and headers are
		/// dropped, so it holds only the body.
		/// </summary>
		readonly TextWriter output;
		/// <summary>
		/// Null means a GET; otherwise the url-encoded form of a POST, handed over whole as the
		/// preloaded body.
		/// </summary>
		readonly byte[] body;
		public PageRequest(TextWriter output) : this(output, null) { }
		public PageRequest(TextWriter output, string form) {
			this.output = output;
			this.body = form != null ? Encoding.UTF8.GetBytes(form) : null;
		}
		public override string GetUriPath() { return "/grid.aspx"; }
		public override string GetFilePath() { return "/grid.aspx"; }
		public override string GetRawUrl() { return "/grid.aspx"; }
		public override string GetQueryString() { return ""; }
		public override string GetAppPath() { return "/"; }
		public override string GetAppPathTranslated() { return Path.GetTempPath(); }
		public override string GetFilePathTranslated() { return Path.Combine(Path.GetTempPath(), "grid.aspx"); }
		public override string MapPath(string virtualPath) { return Path.Combine(Path.GetTempPath(), virtualPath.TrimStart('/')); }
		public override string GetHttpVerbName() { return body != null ? "POST" : "GET"; }
		public override byte[] GetPreloadedEntityBody() { return body; }
		/// <summary>
		/// The whole body is preloaded, so ReadEntityBody has nothing left to give and returns 0.
		/// </summary>
		public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
		public override string GetHttpVersion() { return "HTTP/1.1"; }
		public override string GetRemoteAddress() { return "127.0.0.1"; }
		public override int GetRemotePort() { return 0; }
		public override string GetLocalAddress() { return "127.0.0.1"; }
		public override int GetLocalPort() { return 80; }
		public override string GetKnownRequestHeader(int index) {
			// Content type and length are given only for a post, so the runtime parses the
			// preloaded body as form fields; any other header than these and the user agent comes
			// back as null.
			if(index == HeaderContentType && body != null) return "application/x-www-form-urlencoded";
			if(index == HeaderContentLength && body != null) return body.Length.ToString();
			return index == HeaderUserAgent ? "Mozilla/5.0 (X11; Linux x86_64; rv:50.0) Gecko/20100101 Firefox/50.0" : null;
		}
		public override void SendStatus(int statusCode, string statusDescription) { }
		public override void SendKnownResponseHeader(int index, string value) { }
		public override void SendUnknownResponseHeader(string name, string value) { }
		public override void SendResponseFromMemory(byte[] data, int length) { output.Write(Encoding.UTF8.GetString(data, 0, length)); }
		public override void SendResponseFromFile(string filename, long offset, long length) { }
		public override void SendResponseFromFile(IntPtr handle, long offset, long length) { }
		public override void FlushResponse(bool finalFlush) { }
		public override void EndOfRequest() { }
	}

	// Runs a page holding a grid bound to the table through the page life cycle, as the browser asks for it:
	// Get() renders it; Post() sends back the inputs of the last response (view state, the grid's hidden
	// fields, editors), changed by name=value pairs, with the grid's command as the post-back argument.
	class GridHost {
		/// <summary>
		/// Kept across requests, so edits, inserts and deletes made by one post are seen by the
		/// following ones and by the test's asserts.
		/// </summary>
		public readonly DataTable Table;
		/// <summary>
		/// Mode and Setup are applied to the new grid built by each Run, so a change to either
		/// takes effect on the next Get or Post.
		/// </summary>
		public ProcessingMode Mode = ProcessingMode.Server;
		public Action<ASPxGrid> Setup;
		/// <summary>
		/// Replaced by every Run; after a call it is the grid of the last request.
		/// </summary>
		public ASPxGrid Grid;
		public string Html;
		public GridHost(DataTable table) { Table = table; }
		public string Get() { return Run(null); }
		public string Post(string argument, params string[] fields) {
			NameValueCollection form = new NameValueCollection();
			// Replays the inputs of the last response as a browser submits them: each named input
			// sends its decoded value, or "" when it has none.
			foreach(Match input in Regex.Matches(Html, "<input [^>]*>")) {
				string name = Attribute(input.Value, "name");
				bool box = input.Value.Contains("type=\"checkbox\"");
				// A checkbox is sent only when its tag holds "checked", and then as "on" if it has
				// no value.
				if(name != null && (!box || input.Value.Contains("checked")))
					form[name] = HttpUtility.HtmlDecode(Attribute(input.Value, "value") ?? (box ? "on" : ""));
			}
			// Routes the post-back to the control with ID "grid", with the command string as its
			// event argument.
			form["__EVENTTARGET"] = "grid";
			form["__EVENTARGUMENT"] = argument;
			// Each field splits at its first '=', so "a=b=c" sets a to "b=c"; a field with no '='
			// makes Substring throw.
			foreach(string field in fields)
				form[field.Substring(0, field.IndexOf('='))] = field.Substring(field.IndexOf('=') + 1);
			StringBuilder body = new StringBuilder();
			// Both names and values are url-encoded, so the body decodes back to the same pairs;
			// the trailing '&' leaves an empty last pair.
			foreach(string name in form.AllKeys)
				body.Append(HttpUtility.UrlEncode(name)).Append('=').Append(HttpUtility.UrlEncode(form[name])).Append('&');
			return Run(body.ToString());
		}
		static string Attribute(string tag, string name) {
			// Needs a space before the name and a double-quoted value, which comes back still
			// HTML-encoded; a missing attribute gives null.
			Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
			return m.Success ? m.Groups[1].Value : null;
		}
		string Run(string form) {
			// Gives the domain the application's virtual path, physical path and id that the page
			// pipeline looks up when it runs without a hosting environment.
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
			AppDomain.CurrentDomain.SetData(".appId", "GridTests");
			// A new page and grid on every request, as ASP.NET does, so all state between requests
			// travels in the posted fields.
			Page page = new Page();
			HtmlForm htmlForm = new HtmlForm();
			htmlForm.ID = "form1";
			page.Controls.Add(htmlForm);
			Grid = new ASPxGrid();
			// The ID "grid" must match __EVENTTARGET and is the prefix of the grid's field names,
			// such as gridColumn1Editor.
			Grid.ID = "grid";
			Grid.ProcessingMode = Mode;
			// The key lands in each row's id, e.g. grid~DR~0~7 for the order with ID 7, which Rows
			// reads back.
			Grid.DataKeyField = "ID";
			Grid.DataSource = Table;
			// Runs before the grid joins the form, so the test's settings are in place before the
			// page life cycle starts.
			if(Setup != null) Setup(Grid);
			htmlForm.Controls.Add(Grid);
			// Binds on Load of every request, after posted state is loaded and before the
			// post-back command is raised, so commands act on the table's current rows.
			page.Load += delegate { Grid.DataBind(); };
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new PageRequest(output, form));
			// Set as the current context for code that reads HttpContext.Current during the
			// request.
			HttpContext.Current = context;
			((IHttpHandler)page).ProcessRequest(context);
			// Pushes the buffered response through SendResponseFromMemory; without it the writer
			// could still be empty.
			context.Response.Flush();
			return Html = output.ToString();
		}
		// The data rows shown, as "ID:text of the first column after the key" in page order.
		public string Rows(int column) {
			StringBuilder sb = new StringBuilder();
			// Collects the key after the last '~' of each data row id, comma-joined in page order;
			// with 12 orders and the second page of 5 shown this gives "6,7,8,9,10".
			foreach(Match row in Regex.Matches(Html, "id=\"grid~DR~\\d+~(\\d+)\"")) {
				if(sb.Length > 0) sb.Append(",");
				sb.Append(row.Groups[1].Value);
			}
			return sb.ToString();
		}
	}

	/// <summary>
	/// IDs run 1..count with Amount ID*10 and Region regions[ID % 3], so for 6 orders North holds 3
	/// and 6 (sum 90), South 1 and 4 (50) and East 2 and 5 (70); the primary key lets Rows.Find
	/// look a row up by ID.
	/// </summary>
	static DataTable CreateOrders(int count) {
		DataTable table = new DataTable("Orders");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Customer", typeof(string));
		table.Columns.Add("Region", typeof(string));
		table.Columns.Add("Amount", typeof(decimal));
		table.PrimaryKey = new DataColumn[] { table.Columns["ID"] };
		string[] regions = { "North", "South", "East" };
		for(int i = 1; i <= count; i++)
			table.Rows.Add(i, "Customer " + i, regions[i % 3], (decimal)(i * 10));
		return table;
	}
	static GridHost CreateHost(int count, int pageSize) {
		GridHost host = new GridHost(CreateOrders(count));
		// Setup is kept, so every later request sets the same page size again.
		host.Setup = delegate(ASPxGrid grid) { grid.PageSize = pageSize; };
		host.Get();
		return host;
	}

	[Fact]
	public void GridBoundToTableRendersItsRows() {
		DataTable table = new DataTable("Orders");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Customer", typeof(string));
		table.Rows.Add(1, "Alpha Ltd");
		table.Rows.Add(2, "Beta Inc");
		table.Rows.Add(3, "Gamma plc");
		GridHost host = new GridHost(table);
		string html = host.Get();
		Assert.Contains("Alpha Ltd", html);
		Assert.Contains("Gamma plc", html);
		Assert.Contains("id=\"gridFocusedRow\"", html);
		host.Mode = ProcessingMode.Client;
		html = host.Get();
		Assert.Contains("new ASPxClientGrid(\"grid\"", html);
		Assert.Contains("Beta Inc", html);
	}

	[Fact]
	public void PagingMovesThroughPagesWithinBoundsAndPageSizeChanges() {
		// Pages of 5 over 12 orders are 1-5, 6-10 and 11-12; the third NEXTPAGE stays on the last
		// page and PREVPAGE on the first stays there.
		GridHost host = CreateHost(12, 5);
		host.Post("NEXTPAGE#BB#-1#gridButtonBar0~5");
		Assert.Equal("6,7,8,9,10", host.Rows(0));
		host.Post("NEXTPAGE#BB#-1#gridButtonBar0~5");
		host.Post("NEXTPAGE#BB#-1#gridButtonBar0~5");
		Assert.Equal("11,12", host.Rows(0));
		host.Post("FIRST#BB#-1#gridButtonBar0~0");
		host.Post("PREVPAGE#BB#-1#gridButtonBar0~1");
		Assert.Equal("1,2,3,4,5", host.Rows(0));
		host.Post("CHANGEPAGESIZE#BB#3#gridButtonBar0~3");
		Assert.Equal("1,2,3", host.Rows(0));
		// The argument 2 is a zero-based page index: with 3 rows a page the third page holds 7, 8
		// and 9.
		host.Post("GOTOPAGE#BB#2#gridButtonBar0~0");
		Assert.Equal("7,8,9", host.Rows(0));
	}

	[Fact]
	public void SortingKeepsEqualKeysInSourceOrderAndPutsNullsFirst() {
		// Amounts become 10, 30, 30, null, 50 for IDs 1-5; column 3 is Amount, so ascending gives
		// null first, then 10, then the tie 2,3 in source order, then 50.
		DataTable table = CreateOrders(5);
		table.Rows[1]["Amount"] = 30m;
		table.Rows[3]["Amount"] = DBNull.Value;
		GridHost host = new GridHost(table);
		host.Get();
		host.Post("SORT#HC#3#");
		Assert.Equal("4,1,2,3,5", host.Rows(0));
		// Sorting again descends: 50, the tie still 2,3, 10 and the null last.
		host.Post("SORT#HC#3#");
		Assert.Equal("5,2,3,1,4", host.Rows(0));
	}

	[Fact]
	public void GroupingShowsGroupRowsWithTheirSummariesAndExpandCollapses() {
		GridHost host = new GridHost(CreateOrders(6));
		host.Setup = delegate(ASPxGrid grid) {
			grid.GroupSummary.Add(new SummaryItem(SummaryItemType.Sum, "Amount", null, "sum {0}"));
		};
		host.Get();
		// Groups by column 2 (Region); the sums are the ones worked out for 6 orders in
		// CreateOrders.
		host.Post("GROUP#HD#2#-1");
		Assert.Contains("East sum 70", host.Html);
		Assert.Contains("North sum 90", host.Html);
		Assert.Contains("South sum 50", host.Html);
		// Takes the first group row in whichever of its two id forms it rendered and expects
		// EXPAND to switch it to the other form.
		Match group = Regex.Match(host.Html, "id=\"(grid~[CE]R~0~[^\"]*)\"");
		bool expanded = group.Groups[1].Value.Contains("~ER~");
		host.Post("EXPAND#EB#" + group.Groups[1].Value + "#");
		Assert.Contains(expanded ? "id=\"grid~CR~0~" : "id=\"grid~ER~0~", host.Html);
	}

	[Fact]
	public void TotalSummaryRendersInsideItsColumnsFooterCell() {
		GridHost host = new GridHost(CreateOrders(4));
		host.Setup = delegate(ASPxGrid grid) {
			grid.AppearanceOptions.ShowFooter = true;
			grid.AutoGenerateColumns = false;
			BoundColumn id = new BoundColumn();
			id.DataField = "ID";
			id.VisibleIndex = 0;
			id.SummaryItem.SummaryType = SummaryItemType.Count;
			id.SummaryItem.DisplayFormat = "{0} rows";
			grid.Columns.Add(id);
		};
		host.Get();
		// The "4 rows" text must come inside the footer cell before any later <td> opens, so a
		// count rendered in some other cell does not match.
		Assert.Matches("(?s)<td class=\"gridFC\"[^>]*>((?!<td).)*4 rows", host.Html);
	}

	[Fact]
	public void EditCommandsWriteBackToTheTable() {
		GridHost host = CreateHost(4, 10);
		// The row with ID 2 is put in edit; gridColumn1Editor is the Customer editor.
		host.Post("STARTEDIT#RB#grid~DR~0~2;-1#");
		host.Post("POSTEDIT#RB#-1#", "gridColumn1Editor=Changed");
		Assert.Equal("Changed", host.Table.Rows.Find(2)["Customer"]);
		host.Post("STARTEDIT#RB#grid~DR~0~3;-1#");
		// The value posted with CANCELEDIT is dropped, so row 3 keeps its text.
		host.Post("CANCELEDIT#RB#-1#", "gridColumn1Editor=Dropped");
		Assert.Equal("Customer 3", host.Table.Rows.Find(3)["Customer"]);
		host.Post("APPEND#RB#-1#");
		// A new row with ID 9 and Amount 5; after it and the delete of ID 1 the table still has 4
		// rows.
		host.Post("POSTEDIT#RB#-1#", "gridColumn0Editor=9", "gridColumn1Editor=New", "gridColumn3Editor=5");
		Assert.Equal("New", host.Table.Rows.Find(9)["Customer"]);
		host.Post("DELETE#RB#grid~DR~0~1#");
		Assert.Null(host.Table.Rows.Find(1));
		Assert.Equal(4, host.Table.Rows.Count);
	}

	// Server mode: the page a row was inserted at the top of comes back with it, so cancelling it posts nothing.
	[Fact]
	public void CancellingARowInsertedAtThePageTopKeepsThePage() {
		GridHost host = CreateHost(12, 5);
		host.Post("NEXTPAGE#BB#-1#gridButtonBar0~5");
		host.Post("INSERT#BB#-1#gridButtonBar0~7");
		host.Post("CANCELEDIT#BB#-1#gridButtonBar0~12");
		Assert.Equal("6,7,8,9,10", host.Rows(0));
		Assert.Equal(12, host.Table.Rows.Count);
	}

	// Server mode: Delete or Edit pressed on a row while a new row is inserted posts the new row first, which (its key not
	// auto-incremented) stays where it was inserted while the table has it last; the pressed row is deleted, or edited with its values.
	[Fact]
	public void DeleteOrEditPressedWhileInsertingActsOnThePressedRow() {
		GridHost host = CreateHost(4, 10);
		host.Post("INSERT#BB#-1#gridButtonBar0~7");
		// The new row's editors (ID 9) come with the DELETE, so it is posted first; the pressed
		// row with ID 2 is still the one deleted.
		host.Post("DELETE#RB#grid~DR~0~2#", "gridColumn0Editor=9", "gridColumn1Editor=New");
		Assert.Null(host.Table.Rows.Find(2));
		Assert.Equal("Customer 3", host.Table.Rows.Find(3)["Customer"]);
		Assert.Equal("New", host.Table.Rows.Find(9)["Customer"]);
		host.Post("INSERT#BB#-1#gridButtonBar0~7");
		// STARTEDIT on row 3 while a second row (ID 10) is inserted must open the editor on row
		// 3's own values.
		host.Post("STARTEDIT#RB#grid~DR~0~3;-1#", "gridColumn0Editor=10", "gridColumn1Editor=Newer");
		Assert.Matches("name=\"gridColumn1Editor\"[^>]* value=\"Customer 3\"", host.Html);
	}

	[Fact]
	public void DeleteOrEditPressedWhileInsertingWithAnAutoIncrementedKeyActsOnThePressedRow() {
		GridHost host = new GridHost(CreateOrders(4));
		// New keys are taken as the next value after the table's largest, so the first insert gets
		// 5 and the second 6.
		host.Setup = delegate(ASPxGrid grid) { grid.BehaviorOptions.AutoIncrementKeyField = true; };
		host.Get();
		host.Post("INSERT#BB#-1#gridButtonBar0~7");
		host.Post("DELETE#RB#grid~DR~0~2#", "gridColumn1Editor=New");
		Assert.Null(host.Table.Rows.Find(2));
		Assert.Equal("New", host.Table.Rows.Find(5)["Customer"]);
		host.Post("INSERT#BB#-1#gridButtonBar0~7");
		host.Post("STARTEDIT#RB#grid~DR~0~3;-1#", "gridColumn1Editor=Newer");
		Assert.Equal("Newer", host.Table.Rows.Find(6)["Customer"]);
		Assert.Matches("name=\"gridColumn1Editor\"[^>]* value=\"Customer 3\"", host.Html);
		// The edit opened on row 3 while inserting stays on row 3, so POSTEDIT writes there.
		host.Post("POSTEDIT#RB#-1#", "gridColumn1Editor=Edited");
		Assert.Equal("Edited", host.Table.Rows.Find(3)["Customer"]);
	}

	[Fact]
	public void ClientModeDeletedRowsPostedBackLeaveTheTable() {
		GridHost host = new GridHost(CreateOrders(6));
		host.Mode = ProcessingMode.Client;
		host.Get();
		// The list names keys 3 and 5; with the empty entry between them the table still goes from
		// 6 rows to 4.
		host.Post("REFRESH#BB#-1#gridButtonBar0~10", "gridDataCtrlDeletedRows=3;;5");
		Assert.Null(host.Table.Rows.Find(3));
		Assert.Null(host.Table.Rows.Find(5));
		Assert.Equal(4, host.Table.Rows.Count);
		Assert.Contains("new ASPxClientGrid(\"grid\"", host.Html);
		Assert.DoesNotContain("Customer 5", host.Html);
	}

	// The question asked before a delete goes into the grid's startup script (and its bar's) as a script string, its quotes escaped.
	[Fact]
	public void ConfirmDeleteMessageWithQuotesStaysOneScriptString() {
		GridHost host = new GridHost(CreateOrders(3));
		host.Setup = delegate(ASPxGrid grid) { grid.ConfirmDeleteMessage = "Delete \"this\" order?"; };
		host.Get();
		Assert.DoesNotContain("=\"Delete \"this\" order?\"", host.Html);
	}

	// The browser posts a client-mode move in the Columns field, each column at its place among the ones before it (Amount
	// first); an ungrouped column's index counts the shown columns (ID between Customer and Region).
	[Fact]
	public void ColumnsMovedOrUngroupedStandWhereTheyWereDropped() {
		GridHost host = new GridHost(CreateOrders(3));
		host.Mode = ProcessingMode.Client;
		host.Get();
		// The entries are ID, Customer, Region, Amount with visible indexes 0,1,2,0, so Amount
		// goes first: Amount 0, ID 1, Customer 2, Region 3. Grouping ID drops it from the shown
		// columns; ungrouping it at 2 among Amount, Customer, Region gives Amount 0, Customer 1,
		// ID 2, Region 3, read in column order as "2;1;3;0;".
		host.Post("REFRESH#BB#-1#gridButtonBar0~10", "gridColumns=GroupIndex:-1~VisibleIndex:0~SortingOrder:None;" +
			"GroupIndex:-1~VisibleIndex:1~SortingOrder:None;GroupIndex:-1~VisibleIndex:2~SortingOrder:None;GroupIndex:-1~VisibleIndex:0~SortingOrder:None");
		host.Post("GROUP#HD#0#-1");
		host.Post("UNGROUP#HD#0#2");
		string order = "";
		foreach(Column column in host.Grid.Columns) order += column.VisibleIndex + ";";
		Assert.Equal("2;1;3;0;", order);
	}

	[Fact]
	public void SearchFocusesTheFoundRow() {
		GridHost host = CreateHost(8, 5);
		// Searches column 1 for "Customer 7"; with 8 orders at 5 a page the found row is on the
		// second page, and its id is posted back as the focused row's value.
		host.Post("SEARCH#SB#1~Customer 7#");
		Assert.Equal(7, host.Grid.FocusedRow.KeyValue);
		Assert.Contains("value=\"grid~DR~0~7\"", host.Html);
#pragma warning disable 618
		// CS0618 is suppressed around the obsolete SearchRow, which finds ID 1, the first row in
		// table order whose Customer text matches "Customer".
		Assert.Equal(1, host.Grid.SearchRow(host.Grid.Columns[1], "Customer", true, true, true, true, true, false, false).KeyValue);
#pragma warning restore 618
	}

	[Fact]
	public void SearchBoxKeepsTheTextWhenTheFocusedRowStays() {
		GridHost host = new GridHost(CreateOrders(8));
		host.Setup = delegate(ASPxGrid grid) { grid.AppearanceOptions.ShowSearchItem = true; };
		host.Get();
		host.Post("SEARCH#SB#1~Customer 1#");
		Assert.Matches("<input id=\"grid~SE~1\"[^>]* value=\"Customer 1\"", host.Html);
		// No row matches "zzz", yet the box still shows the typed text rather than the focused
		// row's.
		host.Post("SEARCH#SB#1~zzz#");
		Assert.Matches("<input id=\"grid~SE~1\"[^>]* value=\"zzz\"", host.Html);
	}

	class TextTemplate : ITemplate {
		public void InstantiateIn(Control container) {
			System.Web.UI.WebControls.Literal text = new System.Web.UI.WebControls.Literal();
			// Binding reads the row's DataItem through the container, so each row renders "row#"
			// and its ID.
			text.DataBinding += delegate { text.Text = "row#" + DataBinder.Eval(container, "DataItem.ID"); };
			container.Controls.Add(text);
		}
	}
	[Fact]
	public void TemplateColumnRendersItsTemplatePerRow() {
		GridHost host = new GridHost(CreateOrders(3));
		host.Setup = delegate(ASPxGrid grid) {
			grid.AutoGenerateColumns = false;
			BoundColumn bound = new BoundColumn();
			bound.DataField = "Customer";
			bound.VisibleIndex = 0;
			grid.Columns.Add(bound);
			TemplateColumn template = new TemplateColumn();
			template.ItemTemplate = new TextTemplate();
			template.VisibleIndex = 1;
			grid.Columns.Add(template);
		};
		host.Get();
		Assert.Contains("row#1", host.Html);
		Assert.Contains("row#3", host.Html);
	}

	[Fact]
	public void FocusedAndSelectedRowsComeBackFromTheBrowser() {
		GridHost host = new GridHost(CreateOrders(6));
		host.Setup = delegate(ASPxGrid grid) { grid.BehaviorOptions.EnableMultiSelection = true; };
		host.Get();
		// The selected entries name keys 2 and 4, which sit at row indexes 1 and 3; row 0 (ID 1)
		// stays unselected.
		host.Post("REFRESH#BB#-1#gridButtonBar0~10", "gridSelectedRows=0~2;0~4", "gridUnSelectedRows=*");
		Assert.True(host.Grid.Rows[1].Selected);
		Assert.True(host.Grid.Rows[3].Selected);
		Assert.False(host.Grid.Rows[0].Selected);
		host.Post("MOVETO#RC#grid~DR~0~5;-1#");
		Assert.Equal(5, host.Grid.FocusedRow.KeyValue);
	}

	[Fact]
	public void BarButtonsRaiseTheirEventAndStatusBarFollows() {
		GridHost host = CreateHost(12, 5);
		BarButtonItem clicked = null;
		// Setup is replaced after CreateHost's first request, so the handler is attached to the
		// grid that the next post creates; the page size is set again as the old Setup no longer
		// runs.
		host.Setup = delegate(ASPxGrid grid) {
			grid.PageSize = 5;
			grid.BarButtonClick += delegate(object sender, DevExpress.Web.ASPxGrid.BarButtonClickEventArgs e) { clicked = e.BarButton; };
		};
		// With 12 orders and 5 a page, LAST shows a full last page, 8 to 12, rather than 11 and
		// 12, and the status text says "8 - 12".
		host.Post("LAST#BB#-1#gridButtonBar0~6");
		Assert.Equal(BarButtonType.MoveLast, clicked.ButtonType);
		Assert.Equal("8,9,10,11,12", host.Rows(0));
		Assert.Contains("8 - 12", host.Html);
	}

	// Each item of a saved layout is written under its assembly's tag prefix, by which the layout is read back.
	[Fact]
	public void LayoutsOfAGridWithAColumnAndAListBoxWithAnItemLoadBack() {
		BoundColumn column = new BoundColumn();
		column.DataField = "Amount";
		ASPxGrid grid = new ASPxGrid();
		grid.Columns.Add(column);
		ASPxListBox list = new ASPxListBox();
		list.EditorProperties.Items.Add(new EditorListItem("one", "1"));
		MemoryStream gridLayout = new MemoryStream(), listLayout = new MemoryStream(), both = new MemoryStream();
		grid.SaveLayout(gridLayout);
		list.SaveLayout(listLayout);
		// One stream holding both objects; each LoadLayout below reads the part for its own type.
		new DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer().SaveObjects(both, grid, list);
		grid = new ASPxGrid();
		// ToArray copies the written bytes into a new stream at position 0, as the written stream
		// is left at its end.
		grid.LoadLayout(new MemoryStream(gridLayout.ToArray()));
		list = new ASPxListBox();
		list.LoadLayout(new MemoryStream(listLayout.ToArray()));
		Assert.Equal("Amount", ((BoundColumn)grid.Columns[0]).DataField);
		Assert.Equal("one", list.EditorProperties.Items[0].Text);
		grid = new ASPxGrid();
		grid.LoadLayout(new MemoryStream(both.ToArray()));
		list = new ASPxListBox();
		list.LoadLayout(new MemoryStream(both.ToArray()));
		Assert.Equal("Amount", ((BoundColumn)grid.Columns[0]).DataField);
		Assert.Equal("one", list.EditorProperties.Items[0].Text);
	}

	// A fractional width reaches the grid's client script with a point, also on a page whose culture writes a comma.
	[Fact]
	public void FractionalWidthIsWrittenToTheClientScriptWithAPoint() {
		CultureInfo culture = Thread.CurrentThread.CurrentCulture;
		// A culture that writes 50.5 as "50,5", to show that the script still gets a point.
		Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
		try {
			GridHost host = new GridHost(CreateOrders(3));
			host.Setup = delegate(ASPxGrid grid) { grid.Width = System.Web.UI.WebControls.Unit.Percentage(50.5); };
			Assert.Contains(".width=new ASPxClientUnit(50.5, \"%\");", host.Get());
		} finally {
			// The thread's culture is put back even if the assert fails, so later tests on the
			// thread keep their own.
			Thread.CurrentThread.CurrentCulture = culture;
		}
	}

	// Direct render writes the values as cell text, encoded as the editors and group rows encode them.
	[Fact]
	public void DirectRenderEncodesCellText() {
		DataTable table = CreateOrders(2);
		table.Rows[0]["Customer"] = "Smith & Sons";
		GridHost host = new GridHost(table);
		host.Setup = delegate(ASPxGrid grid) { grid.LayoutOptions.DirectRender = true; };
		host.Get();
		// The ampersand must be encoded in the cell and never appear raw anywhere in the page.
		Assert.Contains(">Smith &amp; Sons<", host.Html);
		Assert.DoesNotContain("Smith & Sons", host.Html);
	}

	// Extended keys of nested group rows keep apart values that join to the same text ("ab" + "c", "a" + "bc").
	[Fact]
	public void ExtendedGroupRowKeysOfNestedGroupsDiffer() {
		DataTable table = CreateOrders(2);
		table.Rows[0]["Customer"] = "ab";
		table.Rows[0]["Region"] = "c";
		table.Rows[1]["Customer"] = "a";
		table.Rows[1]["Region"] = "bc";
		GridHost host = new GridHost(table);
		host.Setup = delegate(ASPxGrid grid) { grid.BehaviorOptions.UseExtendedGroupRowKeys = true; };
		host.Get();
		// Groups by Customer (column 1), then Region (column 2); the level-1 rows are the Region
		// groups, one under each of the two customers.
		host.Post("GROUP#HD#1#-1");
		host.Post("GROUP#HD#2#-1");
		System.Collections.Generic.List<object> keys = new System.Collections.Generic.List<object>();
		for(int i = 0; i < host.Grid.Rows.Count; i++)
			if(host.Grid.Rows[i].Level == 1) keys.Add(host.Grid.Rows[i].KeyValue);
		Assert.Equal(2, keys.Count);
		Assert.NotEqual(keys[0], keys[1]);
	}
}
