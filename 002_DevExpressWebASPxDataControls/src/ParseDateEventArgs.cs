/*
 * Carries a date string for a parse event. The handler can set Date and mark Handled to return its
 * own result.
 */
using System;
namespace DevExpress.Web.ASPxDataControls {
	public class ParseDateEventArgs: ExtendedEventArgs {
		/// <summary>
		/// Until a handler sets it, Date defaults to today's date at midnight.
		/// </summary>
		private DateTime date = DateTime.Now.Date;
		private string dateString = "";
		private bool handled = false;
		public DateTime Date { 
			get { return date; } 
			set { date = value; } 
		}
		public string DateString { 
			get { return dateString; } 
			set { dateString = value; } 
		}
		public bool Handled { 
			get { return handled; } 
			set { handled = value; } 
		}
		public ParseDateEventArgs(string eventName, string dateString)
			: base(eventName) {
			this.dateString = dateString;
		}
    }
}
