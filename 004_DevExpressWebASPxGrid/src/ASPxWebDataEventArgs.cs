using System.Collections;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains information about events which occur within the grid control and are associated with this control's external data source.
	/// </summary>
	public class ASPxWebDataEventArgs : WebDataEventArgs {

		internal ASPxWebDataEventArgs(WebDataEventArgs args, Hashtable fromAbsoluteIndex) : base (args) {
			this.fromAbsoluteIndex = fromAbsoluteIndex;
		}

		/// <summary>
		/// Returns an instance of the ASPxDataSetDataProvider class which contains all data records used in the operation currently associated with this event.
		/// </summary>
		public new ASPxDataSetDataProvider Data {
			get { return (ASPxDataSetDataProvider)base.Data; }
		}

		Hashtable fromAbsoluteIndex;
		internal int GetVisibleIndex(int errorItemIndex) {
			return (int)fromAbsoluteIndex[this.ItemIndex];
		}
	}
}
