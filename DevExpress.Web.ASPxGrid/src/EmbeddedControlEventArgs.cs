/*
 * Adds the grid item and table cell to the base cell event arguments for an event raised by a
 * control inside a grid cell. The event source and original arguments are passed to the base
 * constructor.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public sealed class EmbeddedControlEventArgs: ASPxCellEventArgs {
		private ASPxTableCellBase cell;
		private ASPxGridItem item;
		public ASPxTableCellBase Cell { get { return cell; } }
		public ASPxGridItem Item { get { return item; } }
		public EmbeddedControlEventArgs(ASPxGridItem item, ASPxTableCellBase cell, object eventSource, ExtendedEventArgs originalArgs) :
			base(eventSource, originalArgs) {
			this.item = item;
			this.cell = cell;
		}
	}	
}
