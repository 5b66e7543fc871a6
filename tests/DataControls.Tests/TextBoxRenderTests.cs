using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls;
using Xunit;

namespace DataControls.Tests {
	// runs inside an ASP.NET application domain rooted at the test output folder
	public class PageHost : MarshalByRefObject {
		// a GET request from a Chromium browser, answered into a StringWriter
		class BrowserRequest : SimpleWorkerRequest {
			public BrowserRequest(TextWriter output) : base("Default.aspx", "", output) { }
			public override string GetKnownRequestHeader(int index) {
				if(index == HeaderUserAgent)
					return "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
				return base.GetKnownRequestHeader(index);
			}
		}
		class TextBoxPage : Page {
			public ASPxTextBox TextBox = new ASPxTextBox();
			protected override void OnInit(EventArgs e) {
				HtmlForm form = new HtmlForm();
				form.ID = "form1";
				Controls.Add(form);
				TextBox.ID = "tbName";
				TextBox.Text = "hello";
				form.Controls.Add(TextBox);
				base.OnInit(e);
			}
		}
		public string RenderTextBoxPage() {
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new BrowserRequest(output));
			HttpContext.Current = context;
			try {
				((IHttpHandler)new TextBoxPage()).ProcessRequest(context);
				context.Response.Flush();
			} finally {
				HttpContext.Current = null;
			}
			return output.ToString();
		}
	}

	public class TextBoxRenderTests {
		[Fact]
		public void UnboundTextBoxRendersItsInputField() {
			// the application folder holds this assembly and the controls' assembly in its bin
			string appDir = Path.Combine(Path.GetTempPath(), "DataControlsTestApp");
			Directory.CreateDirectory(Path.Combine(appDir, "bin"));
			foreach(Type type in new Type[] { typeof(PageHost), typeof(ASPxTextBox) })
				File.Copy(type.Assembly.Location, Path.Combine(appDir, "bin", Path.GetFileName(type.Assembly.Location)), true);
			PageHost host = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", appDir);
			string html = host.RenderTextBoxPage();
			Match input = Regex.Match(html, "<input[^>]*id=\"tbName\"[^>]*>");
			Assert.True(input.Success, html);
			Assert.Contains("value=\"hello\"", input.Value);
			Assert.Contains("type=\"text\"", input.Value);
		}
	}
}
