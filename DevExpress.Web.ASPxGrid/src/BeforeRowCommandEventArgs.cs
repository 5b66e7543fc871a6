/*
 * Hands a row command's name, grid item, row, data-controller row and batch flag to handlers. All
 * of these are fixed by the constructor, and only Cancel can be changed afterward.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	public class BeforeRowCommandEventArgs: EventArgs {
		private ASPxGridItem item;
		private Row row;
		private DataControllerRow dataControllerRow;
		private string commandName;
		/// <summary>
		/// Starts false, so the command goes ahead unless a handler sets Cancel to true.
		/// </summary>
		private bool cancel = false;
		private bool batchUpdate;
		public ASPxGridItem Item { get { return item; } }
		public Row Row { get { return row; } }
		public DataControllerRow DataControllerRow { get { return dataControllerRow; } }
		public string CommandName { get { return commandName; } }
		public bool BatchUpdate { get { return batchUpdate; } }
		public bool Cancel { get { return cancel; } set { cancel = value; } }
		/// <summary>
		/// Cancel is not a parameter, so every new instance starts uncancelled.
		/// </summary>
		public BeforeRowCommandEventArgs(string commandName, Row row, DataControllerRow dataControllerRow, ASPxGridItem item, bool batchUpdate) {
			this.item = item;
			this.row = row;
			this.dataControllerRow = dataControllerRow;
			this.commandName = commandName;
			this.batchUpdate = batchUpdate;
		}
	}
}
