/*
 * Event data that holds one web control item, set at construction and read-only afterward.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI.WebControls;

	public sealed class DataNavigatorItemEventArgs : EventArgs {
		private WebControl item;
		public DataNavigatorItemEventArgs(WebControl item) {
			this.item = item;
		}
		public WebControl Item { get { return item; } }
	}
}
