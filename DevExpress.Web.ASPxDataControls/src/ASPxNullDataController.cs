/*
 * Data controller variant that always reports itself as null, binds only at design time, and
 * ignores every state synchronization request.
 */
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls {
	[ToolboxItem(false)]
	public class ASPxNullDataController : ASPxDataController {
		public ASPxNullDataController(Internal.IDataControllerOwner owner) : base(owner) { }
		public override bool GetIsNull() { return true; }
		public override void DataBind(bool rebind) {
			if(DesignTime) base.DataBind(rebind);
		}
		public override void SynchronizeDataState() { }
		public override void SynchronizeState() { }
	}
}
