using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	public class ASPxTableRow: TableRow, INamingContainer {
		protected WebControl fOwner;
		public ASPxTableRow(WebControl owner) : base() {
			fOwner = owner;
		}
		/// <summary>
		/// Asks each ASPxTableCellBase child in order and returns the first hit, so a control
		/// inside a cell is found before the row's own naming-container lookup runs.
		/// </summary>
		public override Control FindControl(string id) {
			for(int i=0; i<Controls.Count; i++) {
				if(Controls[i] is ASPxTableCellBase) {
					Control ctrl = Controls[i].FindControl(id);
					if(ctrl!=null) return ctrl;
				}
			}
			return base.FindControl(id);
		}
	}

	public class Browser {
		public Browser(BrowserType browserType) {
		  this.browserType = browserType;
		}
		/// <summary>
		/// userAgent must not be null. Tests run in order and the first match wins, so
		/// BrowserType.Opera is chosen even when the string also contains msie; for example
		/// "Mozilla/4.0 (compatible; MSIE 7.0)" lowercases, contains "msie 7" and becomes
		/// BrowserType.IE6.
		/// </summary>
		public Browser(string userAgent) {	// case-insensitive
			userAgent = userAgent.ToLower(System.Globalization.CultureInfo.InvariantCulture);
			if(userAgent.IndexOf("opera")>-1) {
				browserType = BrowserType.Opera;
			} else if(userAgent.IndexOf("safari")>-1) {
				browserType = BrowserType.Safari;
			} else if(userAgent.IndexOf("msie 5.5")>-1 || userAgent.IndexOf("msie 6")>-1 || userAgent.IndexOf("msie 7")>-1) {
				browserType = BrowserType.IE6;
			} else if(userAgent.IndexOf("msie")>-1 && userAgent.IndexOf("msie 5.5")==-1 && userAgent.IndexOf("msie 6")==-1) {
				browserType = BrowserType.IE4;
			} else if(userAgent.IndexOf("mozilla/4")>-1 && userAgent.IndexOf("msie")==-1) {
				browserType = BrowserType.Netscape4;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("safari")>-1) {
				browserType = BrowserType.Safari;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape6")>-1) {
				browserType = BrowserType.Netscape6;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape/7")>-1) {
				browserType = BrowserType.Netscape7;
			} else if(userAgent.IndexOf("mozilla/5")>-1 && userAgent.IndexOf("netscape6")==-1 && userAgent.IndexOf("netscape/7")==-1) {
				browserType = BrowserType.Mozilla;
			} else {
				browserType = BrowserType.Unknown;
			}
		}
		BrowserType browserType = BrowserType.Unknown;
		[Description("For internal use only.")]
		public BrowserType BrowserType { get { return browserType; } }
	}
}
