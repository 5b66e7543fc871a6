/*
 * Read-only event data holding the date of the month that became visible.
 */
using System;
namespace DevExpress.Web.ASPxDataControls {
	public class VisibleMonthChangedEventArgs: ExtendedEventArgs {
		private DateTime visibleDate = DateTime.Now.Date;
		public DateTime VisibleDate {
			get { return visibleDate; }
		}
		public VisibleMonthChangedEventArgs(string eventName, DateTime date)
			: base(eventName) {
			visibleDate = date;
		}
    }
}
