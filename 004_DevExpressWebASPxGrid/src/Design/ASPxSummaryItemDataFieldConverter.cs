/*
 * Finds the grid that supplies field names for the property being edited: the edited object if it
 * is a grid, otherwise the owner of a summary item's owner, otherwise null.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Design;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxGrid.Design {
	public class ASPxSummaryItemDataFieldConverter : ASPxDataControlDataFieldConverter {
		protected override Control GetFieldNameProvider(ITypeDescriptorContext context) {
			ASPxGrid grid = context.Instance as ASPxGrid;
			if(grid == null)
				grid = (context.Instance as SummaryItem)?.Owner?.Owner;
			return grid;
		}
	}
}
