using System;
using System.Data;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid;
using Xunit;

public class GridTests {
	// The request a browser would send for /grid.aspx; the response goes to a StringWriter.
	class PageRequest : HttpWorkerRequest {
		readonly TextWriter output;
		public PageRequest(TextWriter output) { this.output = output; }
		public override string GetUriPath() { return "/grid.aspx"; }
		public override string GetFilePath() { return "/grid.aspx"; }
		public override string GetRawUrl() { return "/grid.aspx"; }
		public override string GetQueryString() { return ""; }
		public override string GetAppPath() { return "/"; }
		public override string GetAppPathTranslated() { return Path.GetTempPath(); }
		public override string GetFilePathTranslated() { return Path.Combine(Path.GetTempPath(), "grid.aspx"); }
		public override string MapPath(string virtualPath) { return Path.Combine(Path.GetTempPath(), virtualPath.TrimStart('/')); }
		public override string GetHttpVerbName() { return "GET"; }
		public override string GetHttpVersion() { return "HTTP/1.1"; }
		public override string GetRemoteAddress() { return "127.0.0.1"; }
		public override int GetRemotePort() { return 0; }
		public override string GetLocalAddress() { return "127.0.0.1"; }
		public override int GetLocalPort() { return 80; }
		public override string GetKnownRequestHeader(int index) {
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

	// Runs a page holding a grid bound to the table through the page life cycle and returns the HTML.
	static string RenderPage(DataTable table, ProcessingMode mode) {
		AppDomain.CurrentDomain.SetData(".appVPath", "/");
		AppDomain.CurrentDomain.SetData(".appPath", Path.GetTempPath());
		AppDomain.CurrentDomain.SetData(".appId", "GridTests");
		Page page = new Page();
		HtmlForm form = new HtmlForm();
		form.ID = "form1";
		page.Controls.Add(form);
		ASPxGrid grid = new ASPxGrid();
		grid.ID = "grid";
		grid.ProcessingMode = mode;
		grid.DataKeyField = "ID";
		grid.DataSource = table;
		form.Controls.Add(grid);
		page.Load += delegate { grid.DataBind(); };
		StringWriter output = new StringWriter();
		HttpContext context = new HttpContext(new PageRequest(output));
		HttpContext.Current = context;
		((IHttpHandler)page).ProcessRequest(context);
		context.Response.Flush();
		return output.ToString();
	}

	[Fact]
	public void GridBoundToTableRendersItsRows() {
		DataTable table = new DataTable("Orders");
		table.Columns.Add("ID", typeof(int));
		table.Columns.Add("Customer", typeof(string));
		table.Rows.Add(1, "Alpha Ltd");
		table.Rows.Add(2, "Beta Inc");
		table.Rows.Add(3, "Gamma plc");
		string html = RenderPage(table, ProcessingMode.Server);
		Assert.Contains("Alpha Ltd", html);
		Assert.Contains("Beta Inc", html);
		Assert.Contains("Gamma plc", html);
	}
}
