/*
 * Two sealed argument classes that give handlers the grid item involved. EmbeddedControlEventArgs
 * also carries the cell hosting an embedded control and forwards the event source and original
 * extended args to its base; ItemEventArgs wraps only the item.
 */
using System;

namespace DevExpress.Web.ASPxGrid {	
	public sealed class EmbeddedControlEventArgs : DevExpress.Web.ASPxDataControls.ASPxCellEventArgs {
		private DevExpress.Web.ASPxDataControls.ASPxTableCellBase cell;
		private ASPxGridItem item;
		
		public DevExpress.Web.ASPxDataControls.ASPxTableCellBase Cell { 
			get { return cell; }
		}
		
		public ASPxGridItem Item {
			get { return item; }			
		}
		
		public EmbeddedControlEventArgs(ASPxGridItem item, DevExpress.Web.ASPxDataControls.ASPxTableCellBase cell, object eventSource, DevExpress.Web.ASPxDataControls.ExtendedEventArgs originalArgs) : base(eventSource, originalArgs) {
			this.item = item;
			this.cell = cell;
		}
	}
	
	public sealed class ItemEventArgs : EventArgs {
		private ASPxGridItem item;

		public ItemEventArgs(ASPxGridItem item) {
			this.item = item;
		}

		public ASPxGridItem Item {
			get { return item; }
		}
	}
}
