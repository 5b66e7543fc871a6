/*
 * Eight status bar section kinds, marked obsolete in favour of BarStatusSectionType; the false
 * flag lets existing uses still build.
 */
using System;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxGrid {
	[Obsolete("Don't use the DevExpress.Web.ASPxGrid.StatusBarSectionType enumerator; use the DevExpress.Web.ASPxDataControls.BarStatusSectionType instead", false)]
	public enum StatusBarSectionType {
		Status, PageIndex, PageCount, VisibleInterval, TotalVisible, TotalRows, RecordCount, Custom
	}
}
