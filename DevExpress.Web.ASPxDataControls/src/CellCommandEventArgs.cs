/*
 * Event argument types that pair the object raising a cell event with the arguments it first
 * received: CommandEventArgs for commands and ExtendedEventArgs for other cell events. Both are
 * read-only after construction.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI.WebControls;
	using System;

	public class CellCommandEventArgs : EventArgs {
		object commandSource;

		public object CommandSource {
			get { return commandSource; } 
		}
		CommandEventArgs originalArgs;
		public CommandEventArgs OriginalArgs { 
			get { return originalArgs; } 
		}

		public CellCommandEventArgs(object commandSource, CommandEventArgs originalArgs) {
			this.commandSource = commandSource;
			this.originalArgs = originalArgs;
		}
	}

	public class ASPxCellEventArgs : EventArgs {
		public object EventSource {
			get { return eventSource; }
		}
		object eventSource;

		public ExtendedEventArgs OriginalArgs {
			get { return originalArgs; }
		}
		ExtendedEventArgs originalArgs;

		public ASPxCellEventArgs(object eventSource, ExtendedEventArgs originalArgs) {
			this.eventSource = eventSource;
			this.originalArgs = originalArgs;
		}
	}
}
