/*
 * Event data for a search that is about to run, carrying the column and the search text. A handler
 * can set Cancel, which starts false, to true.
 */
namespace DevExpress.Web.ASPxDataControls {
	public class BeforeSearchEventArgs : System.EventArgs {
		private DataControllerColumn searchColumn;
		private string searchString;
		private bool cancel = false;
		public DataControllerColumn SearchColumn { get { return searchColumn; } }
		public string SearchString { get { return searchString; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		#region Constructors
		public BeforeSearchEventArgs(DataControllerColumn searchColumn, string searchString) {
			this.searchColumn = searchColumn;
			this.searchString = searchString;
		}
		#endregion
	}
}
