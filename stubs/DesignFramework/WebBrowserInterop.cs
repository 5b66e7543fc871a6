/*
 * Stands in for the Internet Explorer ActiveX wrapper (AxSHDocVw.AxWebBrowser) and the few mshtml
 * DOM interfaces the design-time previews call. AxWebBrowser hosts a Windows Forms WebBrowser behind
 * the ActiveX wrapper's members; its Document is the browser's DOM object, reached through the
 * mshtml interfaces below (IDispatch, with mshtml's ids). Where the platform has no browser engine
 * the document stays null and the previews stay blank.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design {
	[ToolboxItem(false)]
	public class AxWebBrowser : Control, ISupportInitialize {
		WebBrowser browser = new WebBrowser();
		ContainerControl containingControl;
		AxHost.State ocxState;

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
		/// The DOM document (an IHTMLDocument2), or null before a page is loaded.
		/// </summary>
		public object Document {
			get { return browser.Document == null ? null : browser.Document.DomDocument; }
		}
		public void Navigate(string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers) {
			browser.Navigate(url);
		}
		/// <summary>
		/// Replaces the body of the loaded page, or loads the markup as a page when none is loaded.
		/// </summary>
		public void SetInnerHtml(string html) {
			if(browser.Document != null && browser.Document.Body != null)
				browser.Document.Body.InnerHtml = html;
			else
				browser.DocumentText = html;
		}
		public void SetHtml(string html) {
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
