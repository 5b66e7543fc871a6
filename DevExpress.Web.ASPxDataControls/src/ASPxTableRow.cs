/*
 * Table row that is a naming container; its FindControl searches child ASPxTableCellBase cells
 * first, in order, returning the first hit, before falling back to the standard lookup.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class ASPxTableRow : TableRow, INamingContainer {
		protected WebControl fOwner;
		public ASPxTableRow(WebControl owner) : base() {
			fOwner = owner;
		}

		public override Control FindControl(string id) {
			for(int i = 0; i < Controls.Count; i++) {
				if(Controls[i] is ASPxTableCellBase) {
					Control control = Controls[i].FindControl(id);
					if(control != null)
						return control;
				}
			}

			return base.FindControl(id);
		}
	}
}
