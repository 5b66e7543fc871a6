using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls;

namespace DataControls.Tests {
	// runs inside an ASP.NET application domain rooted at a folder holding this assembly and the controls' assembly
	public class PageHost : MarshalByRefObject {
		// a GET or a form POST from a Chromium browser, answered into a StringWriter
		class BrowserRequest : SimpleWorkerRequest {
			byte[] body;
			public BrowserRequest(string query, byte[] body, TextWriter output) : base("Default.aspx", query, output) {
				this.body = body;
			}
			public override string GetHttpVerbName() { return body == null ? "GET" : "POST"; }
			public override string GetKnownRequestHeader(int index) {
				if(index == HeaderUserAgent)
					return "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36";
				if(body != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if(body != null && index == HeaderContentLength)
					return body.Length.ToString();
				return base.GetKnownRequestHeader(index);
			}
			public override byte[] GetPreloadedEntityBody() { return body; }
			public override bool IsEntireEntityBodyIsPreloaded() { return true; }
		}
		public string Request(string pageType, string query, string form) {
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new BrowserRequest(query, form == null ? null : Encoding.UTF8.GetBytes(form), output));
			HttpContext.Current = context;
			try {
				((IHttpHandler)Activator.CreateInstance(Type.GetType(pageType, true))).ProcessRequest(context);
				context.Response.Flush();
			} catch(Exception e) {
				throw new Exception(e.ToString()); // the page's exceptions do not cross the application domains
			} finally {
				HttpContext.Current = null;
			}
			return output.ToString();
		}
		// runs a static method in the application domain (the pages' state kept between requests, the licence context)
		public void Invoke(Type type, string method, string argument) {
			type.GetMethod(method).Invoke(null, new object[] { argument });
		}

		static PageHost instance;
		public static PageHost Instance {
			get {
				if(instance == null) {
					string appDir = Path.Combine(Path.GetTempPath(), "DataControlsTestApp");
					Directory.CreateDirectory(Path.Combine(appDir, "bin"));
					foreach(Type type in new Type[] { typeof(PageHost), typeof(ASPxTextBox) })
						File.Copy(type.Assembly.Location, Path.Combine(appDir, "bin", Path.GetFileName(type.Assembly.Location)), true);
					instance = (PageHost)ApplicationHost.CreateApplicationHost(typeof(PageHost), "/", appDir);
				}
				return instance;
			}
		}
	}

	// A page built in code: a form, the controls a test adds, and the log of the server events written after the form.
	public abstract class TestPage : Page {
		protected HtmlForm Form1 = new HtmlForm();
		StringBuilder log = new StringBuilder();
		public TestPage() {
			EnableEventValidation = false;
		}
		protected void Log(string text) {
			log.Append(text).Append(';');
		}
		protected abstract void CreateControls();
		protected T Add<T>(T control, string id) where T : Control {
			control.ID = id;
			Form1.Controls.Add(control);
			return control;
		}
		protected override void OnInit(EventArgs e) {
			Form1.ID = "form1";
			Controls.Add(Form1);
			CreateControls();
			base.OnInit(e);
		}
		protected override void Render(HtmlTextWriter writer) {
			base.Render(writer);
			writer.Write("<pre id=\"log\">" + HttpUtility.HtmlEncode(log.ToString()) + "</pre>");
		}
	}

	// The browser's side: keeps the last page and posts its form back as a browser does, with the fields a user changed.
	public class Browser {
		string pageType;
		public string Html;
		public Browser(Type pageType) {
			this.pageType = pageType.AssemblyQualifiedName;
		}
		public string Get(string query = "") {
			return Html = PageHost.Instance.Request(pageType, query, null);
		}
		// eventTarget/eventArgument as the client scripts pass them to __doPostBack; a null value takes the field out (an unticked box)
		public string Post(string eventTarget, string eventArgument, params string[] nameValues) {
			Dictionary<string, string> fields = Form(Html);
			fields["__EVENTTARGET"] = eventTarget;
			fields["__EVENTARGUMENT"] = eventArgument;
			for(int i = 0; i < nameValues.Length; i += 2)
				if(nameValues[i + 1] == null) fields.Remove(nameValues[i]);
				else fields[nameValues[i]] = nameValues[i + 1];
			StringBuilder body = new StringBuilder();
			foreach(KeyValuePair<string, string> field in fields)
				body.Append(body.Length > 0 ? "&" : "").Append(HttpUtility.UrlEncode(field.Key)).Append('=').Append(HttpUtility.UrlEncode(field.Value));
			return Html = PageHost.Instance.Request(pageType, "", body.ToString());
		}
		public string Log {
			get { return HttpUtility.HtmlDecode(Regex.Match(Html, "<pre id=\"log\">(.*?)</pre>", RegexOptions.Singleline).Groups[1].Value); }
		}
		// the tag with the given id
		public string Tag(string id) {
			Match tag = Regex.Match(Html, "<[a-z]+ [^>]*id=\"" + id + "\"[^>]*>");
			if(!tag.Success)
				throw new Exception("no element " + id + " in\n" + Html);
			return tag.Value;
		}
		public static string Attribute(string tag, string name) {
			Match value = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
			return value.Success ? HttpUtility.HtmlDecode(value.Groups[1].Value) : null;
		}
		// the fields a browser posts: inputs (ticked boxes only), selects (the selected option), text areas
		public static Dictionary<string, string> Form(string html) {
			Dictionary<string, string> fields = new Dictionary<string, string>();
			foreach(Match input in Regex.Matches(html, "<input [^>]*>")) {
				string name = Attribute(input.Value, "name"), type = Attribute(input.Value, "type");
				if(name != null && ((type != "checkbox" && type != "radio" && type != "button" && type != "submit") || Attribute(input.Value, "checked") != null))
					fields[name] = Attribute(input.Value, "value") ?? "";
			}
			foreach(Match select in Regex.Matches(html, "<select ([^>]*)>(.*?)</select>", RegexOptions.Singleline)) {
				MatchCollection options = Regex.Matches(select.Groups[2].Value, "<option [^>]*>");
				string value = options.Count > 0 && Attribute(select.Groups[1].Value, "size") == "1" ? Attribute(options[0].Value, "value") : null;
				foreach(Match option in options)
					if(Attribute(option.Value, "selected") != null)
						value = Attribute(option.Value, "value");
				if(value != null)
					fields[Attribute(" " + select.Groups[1].Value, "name")] = value;
			}
			foreach(Match area in Regex.Matches(html, "<textarea ([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
				fields[Attribute(" " + area.Groups[1].Value, "name")] = HttpUtility.HtmlDecode(area.Groups[2].Value);
			return fields;
		}
	}
}
