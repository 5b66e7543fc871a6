/*
 * Adds the grid item and table cell to the base cell command arguments when a command comes from a
 * grid cell. The command source and original arguments go to the base constructor.
 */
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public sealed class ItemCommandEventArgs: CellCommandEventArgs {
		private ASPxTableCellBase cell;
		private ASPxGridItem item;
		public ASPxTableCellBase Cell { get { return cell; } }
		public ASPxGridItem Item { get { return item; } }
		public ItemCommandEventArgs(ASPxGridItem item, ASPxTableCellBase cell, object commandSource, CommandEventArgs originalArgs) :
			base(commandSource, originalArgs) {
			this.item = item;
			this.cell = cell;
		}
	}
}
