/*
 * Stands in for a data controller that has no data: it always reports itself null, binds only at
 * design time, and skips both state-synchronization steps.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxNullDataController
	[ToolboxItem(false)]
	public class ASPxNullDataController: ASPxDataController {
		public ASPxNullDataController(IDataControllerOwner owner): base(owner) {}
		public override bool GetIsNull() {
			return true;
		}
		public override void DataBind(bool rebind) {
			if (DesignTime) base.DataBind(rebind);
		}
		public override void SynchronizeDataState() {}
		public override void SynchronizeState() {}
	}
	#endregion
}
