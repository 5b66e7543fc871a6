/*
 * Makes the parser drop whitespace-only literals inside the markup it builds.
 */
using System.ComponentModel.Design;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class ClientSideEventHandlerBuilder: ControlBuilder {
		public override bool AllowWhitespaceLiterals() {
			return  false;
		}
	}
}
