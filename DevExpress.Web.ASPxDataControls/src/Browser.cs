/*
 * Classifies the requesting browser into a BrowserType, either directly or by scanning a
 * user-agent string for known substrings. The result is fixed at construction and exposed
 * read-only.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI;
	using System.Globalization;
	using System.ComponentModel;

	public class Browser {
		private BrowserType browserType = BrowserType.Unknown;

		[DescriptionAttribute("For internal use only.")]
		public BrowserType BrowserType { get { return browserType; } }

		public Browser(BrowserType browserType) {
			this.browserType = browserType;
		}

		public Browser(string userAgent) {
			// Lowercasing with the invariant culture makes every test below case-insensitive; a
			// null agent becomes empty and so ends as Unknown.
			userAgent = userAgent == null ? "" : userAgent.ToLower(CultureInfo.InvariantCulture);
			// The checks run in order and the first match wins, so an agent containing both
			// "opera" and "msie" is classed as Opera.
			if(userAgent.IndexOf("opera") > -1) browserType = BrowserType.Opera;
			else if(userAgent.IndexOf("msie 5.5") > -1 || userAgent.IndexOf("msie 6") > -1) browserType = BrowserType.IE6;
			else if(userAgent.IndexOf("msie") > -1 && userAgent.IndexOf("msie 5.5") == -1 && userAgent.IndexOf("msie 6") == -1)
				browserType = BrowserType.IE4;
			else if(userAgent.IndexOf("mozilla/4") > -1 && userAgent.IndexOf("msie") == -1) browserType = BrowserType.Netscape4;
			else if(userAgent.IndexOf("mozilla/5") > -1 && userAgent.IndexOf("safari") > -1) browserType = BrowserType.Safari;
			else if(userAgent.IndexOf("mozilla/5") > -1 && userAgent.IndexOf("netscape6") > -1) browserType = BrowserType.Netscape6;
			else if(userAgent.IndexOf("mozilla/5") > -1 && userAgent.IndexOf("netscape/7") > -1) browserType = BrowserType.Netscape7;
			else if(userAgent.IndexOf("mozilla/5") > -1 && userAgent.IndexOf("netscape6") == -1 && userAgent.IndexOf("netscape/7") == -1)
				browserType = BrowserType.Mozilla;
			else browserType = BrowserType.Unknown;
		}
	}
}
