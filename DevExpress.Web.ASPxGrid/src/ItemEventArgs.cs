/*
 * Carries the single grid item that an item-level grid event concerns.
 */
using System;
using System.Web.UI;

namespace DevExpress.Web.ASPxGrid {		
	public sealed class ItemEventArgs : EventArgs {
		private ASPxGridItem item;
		public ItemEventArgs(ASPxGridItem item) {
			this.item = item;
		}
		public ASPxGridItem Item { get { return item; } }
	}
}
