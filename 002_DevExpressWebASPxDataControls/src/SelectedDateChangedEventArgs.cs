/*
 * Read-only event data holding the date that became selected.
 */
using System;
namespace DevExpress.Web.ASPxDataControls {
	public class SelectedDateChangedEventArgs: ExtendedEventArgs {
		private DateTime selectedDate = DateTime.Now.Date;
		public DateTime SelectedDate { 
			get { return selectedDate; }
		}
		public SelectedDateChangedEventArgs(string eventName, DateTime date)
			: base(eventName) {
			selectedDate = date;
		}
    }
}
