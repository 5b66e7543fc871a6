/*
 * Stands in for the Internet Explorer ActiveX wrapper (AxSHDocVw.AxWebBrowser) and the few mshtml
 * DOM interfaces the design-time previews call. AxWebBrowser hosts a Windows Forms WebBrowser behind
 * the ActiveX wrapper's members; its Document is the browser's DOM object, reached through the
 * mshtml interfaces below (IDispatch, with mshtml's ids). Where the platform has no browser engine
 * (Mono's WebBrowser without one keeps a null Document), the page loaded is kept here as markup
 * (HTMLDocument): the previews stay blank, but the code waiting for a complete document gets one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design {
	[ToolboxItem(false)]
	public class AxWebBrowser : Control, ISupportInitialize {
		WebBrowser browser = new WebBrowser();
		ContainerControl containingControl;
		AxHost.State ocxState;
		HTMLDocument document;

		public AxWebBrowser() {
			browser.Dock = DockStyle.Fill;
			Controls.Add(browser);
		}

		public ContainerControl ContainingControl {
			get { return containingControl; }
			set { containingControl = value; }
		}
		/// <summary>
		/// Kept only: this browser needs no saved control state to start.
		/// </summary>
		public AxHost.State OcxState {
			get { return ocxState; }
			set { ocxState = value; }
		}
		/// <summary>
		/// The DOM document (an IHTMLDocument2), or null before a page is loaded; the markup document
		/// when the engine has none.
		/// </summary>
		public object Document {
			get { return browser.Document == null ? document : browser.Document.DomDocument; }
		}
		public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers) {
			document = HTMLDocument.Load(url);
			browser.Navigate(url);
		}
		/// <summary>
		/// Replaces the body of the loaded page, or loads the markup as a page when none is loaded.
		/// </summary>
		public void SetInnerHtml(string html) {
			if(browser.Document != null && browser.Document.Body != null)
				browser.Document.Body.InnerHtml = html;
			else
				SetHtml(html);
		}
		public void SetHtml(string html) {
			document = new HTMLDocument(html);
			browser.DocumentText = html;
		}
		public void GoBack() {
			browser.GoBack();
		}
		public void GoForward() {
			browser.GoForward();
		}
		void ISupportInitialize.BeginInit() {}
		void ISupportInitialize.EndInit() {}
	}

	/// <summary>
	/// A page as markup: complete once read (an address that can't be read gives a page saying so), its
	/// links are its anchors with an href, getElementById finds a start tag by its id; setting an
	/// anchor's target or an element's style.display rewrites that start tag.
	/// </summary>
	public class HTMLDocument : IHTMLDocument2, IHTMLDocument3 {
		string markup;

		public HTMLDocument(string markup) {
			this.markup = markup ?? "";
		}
		public static HTMLDocument Load(string url) {
			if(string.Compare(url, "about:blank", true) == 0) return new HTMLDocument("");
			try {
				using(WebClient client = new WebClient()) return new HTMLDocument(client.DownloadString(url));
			} catch(Exception e) {
				return new HTMLDocument("<html><body><p>" + HttpUtility.HtmlEncode(url + ": " + e.Message) + "</p></body></html>");
			}
		}
		public string Markup { get { return markup; } }
		public string readyState { get { return "complete"; } }
		public IHTMLElementCollection GetLinks() {
			return new HTMLElementCollection(this, new Regex(@"<a\s[^>]*\bhref\s*=[^>]*>", RegexOptions.IgnoreCase));
		}
		public IHTMLElement getElementById(string v) {
			HTMLElementCollection found = new HTMLElementCollection(this, new Regex(@"<\w+\s[^>]*\bid\s*=\s*[""']?" + Regex.Escape(v) + @"(?=[""'\s/>])[^>]*>", RegexOptions.IgnoreCase));
			return found.Count == 0 ? null : (IHTMLElement)found[0];
		}
		internal MatchCollection Find(Regex tag) {
			return tag.Matches(markup);
		}
		internal string GetAttribute(Regex tag, int index, string name) {
			Match m = AttributeOf(name).Match(Find(tag)[index].Value);
			return m.Success ? m.Groups[1].Value.Trim('"', '\'') : null;
		}
		internal void SetAttribute(Regex tag, int index, string name, string value) {
			Match start = Find(tag)[index];
			string attribute = " " + name + "=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"";
			Regex existing = AttributeOf(name);
			string edited = existing.IsMatch(start.Value) ? existing.Replace(start.Value, attribute, 1) : start.Value.Insert(start.Value.Length - (start.Value.EndsWith("/>") ? 2 : 1), attribute);
			markup = markup.Substring(0, start.Index) + edited + markup.Substring(start.Index + start.Length);
		}
		static Regex AttributeOf(string name) {
			return new Regex(@"\s" + name + @"\s*=\s*(""[^""]*""|'[^']*'|[^\s>]*)", RegexOptions.IgnoreCase);
		}
	}

	public class HTMLElementCollection : ArrayList, IHTMLElementCollection {
		public HTMLElementCollection(HTMLDocument document, Regex tag) {
			for(int i = 0; i < document.Find(tag).Count; i++)
				Add(new HTMLElement(document, tag, i));
		}
	}

	/// <summary>
	/// The index-th start tag that the pattern finds in the document.
	/// </summary>
	public class HTMLElement : IHTMLElement, IHTMLAnchorElement, IHTMLStyle {
		HTMLDocument document;
		Regex tag;
		int index;

		public HTMLElement(HTMLDocument document, Regex tag, int index) {
			this.document = document;
			this.tag = tag;
			this.index = index;
		}
		public string target {
			get { return document.GetAttribute(tag, index, "target"); }
			set { document.SetAttribute(tag, index, "target", value); }
		}
		public IHTMLStyle GetStyle() {
			return this;
		}
		public string display {
			set {
				string style = Regex.Replace(document.GetAttribute(tag, index, "style") ?? "", @"display\s*:[^;]*;?\s*", "", RegexOptions.IgnoreCase);
				document.SetAttribute(tag, index, "style", style + (style.Length == 0 || style.EndsWith(";") ? "" : ";") + "display:" + value);
			}
		}
	}

	[ComImport, Guid("332C4425-26CB-11D0-B483-00C04FD90119"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDocument2 {
		[DispId(1009)]
		IHTMLElementCollection GetLinks();
	}

	[ComImport, Guid("3050F485-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLDocument3 {
		[DispId(1088)]
		IHTMLElement getElementById(string v);
	}

	[ComImport, Guid("3050F21F-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLElementCollection : IEnumerable {
		[DispId(-4)]
		new IEnumerator GetEnumerator();
	}

	[ComImport, Guid("3050F1FF-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLElement {
		[DispId(-2147418038)]
		IHTMLStyle GetStyle();
	}

	[ComImport, Guid("3050F434-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLElement2 {
	}

	[ComImport, Guid("3050F1DA-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLAnchorElement {
	}

	[ComImport, Guid("3050F25E-98B5-11CF-BB82-00AA00BDCE0B"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IHTMLStyle {
	}
}
