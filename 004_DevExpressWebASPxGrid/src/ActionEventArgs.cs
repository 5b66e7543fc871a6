using System;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Provides data for the ASPxGrid's ItemCommand event.
	/// </summary>
	public class ActionEventArgs : EventArgs {
		/// <summary>
		/// Initializes a new instance of the ActionEventArgs class.
		/// </summary>
		/// <param name="actionName">Gets a string that identifies the action which has occurred.</param>
		/// <param name="action">Gets a command that has occurred.</param>
		/// <param name="row">Gets a row for which the command has occurred.</param>
		public ActionEventArgs(char action, string actionName, Row row) {
			this.actionName = actionName;
			this.action = action;
			this.row = row;
			this.workDone = true;
		}

		private Row row;
		/// <summary>
		/// Gets a row for which the command has occurred.
		/// </summary>
		public Row Row {
			get { return row; }
		}

		private char action;
		/// <summary>
		/// Gets a command that has occurred.
		/// </summary>
		public char Action {
			get { return action; }
		}

		private string actionName;
		/// <summary>
		/// Gets a string that identifies the action which has occurred.
		/// </summary>
		public string ActionName {
			get { return actionName; }
		}

		private bool workDone;
		/// <summary>
		/// Gets or sets a value indicating whether the command has been processed.
		/// </summary>
		public bool WorkDone {
			get { return workDone; }
			set { workDone = value; }
		}
	}
}
