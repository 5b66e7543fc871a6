/*
 * HTML editor tab values matching the COM library: Source is 0 and Design is 1.
 */
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Web.ASPxDataControls.Design
{
	[Guid("44160DF5-E305-4D85-B7FE-6B5A1B81B9B0")]
	public enum vsHTMLTabs
	{
		vsHTMLTabsDesign = 1,
		vsHTMLTabsSource = 0
	}
}
