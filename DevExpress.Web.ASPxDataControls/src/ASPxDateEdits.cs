/*
 * Event argument types for a date editor's events, each carrying a name for the base
 * ExtendedEventArgs plus date data. ParseDateEventArgs goes both ways: it arrives with the text to
 * parse, and a handler can write back a Date and set Handled. The other two only report a date
 * fixed at construction.
 */
using System;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	#region Event args
	//
	// ParseDateEventArgs
	//

	public class ParseDateEventArgs: ExtendedEventArgs {
		/// <summary>
		/// Defaults to today's date at midnight, local time, so a handler that sets Handled without
		/// setting Date leaves today's date here.
		/// </summary>
		private DateTime date = DateTime.Now.Date;
		private string dateString = "";
		/// <summary>
		/// Starts false and is changed only through the Handled setter by whoever receives the
		/// args.
		/// </summary>
		private bool handled = false;

		public DateTime Date { get { return date; } set { date = value; } }
		public string DateString { get { return dateString; } set { dateString = value; } }
		public bool Handled { get { return handled; } set { handled = value; } }

		public ParseDateEventArgs(string eventName, string dateString): base(eventName) {
			this.dateString = dateString;
		}
	}

	//
	// SelectedDateChangedEventArgs
	//

	public class SelectedDateChangedEventArgs: ExtendedEventArgs {
		/// <summary>
		/// The constructor always overwrites this default, so the initializer never survives
		/// construction.
		/// </summary>
		private DateTime selectedDate = DateTime.Now.Date;
		public DateTime SelectedDate { get { return selectedDate; } }

		public SelectedDateChangedEventArgs(string eventName, DateTime date): base(eventName) {
			this.selectedDate = date;
		}
	}

	//
	// VisibleMonthChangedEventArgs
	//

	public class VisibleMonthChangedEventArgs: ExtendedEventArgs {
		/// <summary>
		/// As with SelectedDate, the constructor always replaces this default value.
		/// </summary>
		private DateTime visibleDate = DateTime.Now.Date;
		public DateTime VisibleDate { get { return visibleDate; } }

		public VisibleMonthChangedEventArgs(string eventName, DateTime date): base(eventName) {
			this.visibleDate = date;
		}
	}
	#endregion
}
