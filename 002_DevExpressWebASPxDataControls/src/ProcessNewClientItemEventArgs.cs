/*
 * Event data for a named event carrying an EditorListItem. A handler may replace Item and set
 * Handled, which starts false.
 */
namespace DevExpress.Web.ASPxDataControls {
	public class ProcessNewClientItemEventArgs: ExtendedEventArgs {
		EditorListItem item = null;
		bool handled = false;
		public ProcessNewClientItemEventArgs(string eventName, EditorListItem item)
			: base(eventName) {
			this.item = item;
		}
		public EditorListItem Item {
			get { return item; }
			set { item = value; }
		}
		public bool Handled {
			get { return handled; }
			set { handled = value; }
		}
	}
}
