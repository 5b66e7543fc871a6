/*
 * Control builder that makes the page parser drop whitespace-only literals inside a handler's
 * markup.
 */
using System.Web.UI;

namespace DevExpress.Web.ASPxGrid.Internal {
	public class ClientSideEventHandlerBuilder : ControlBuilder {
		public override bool AllowWhitespaceLiterals() { return false; }
	}
}
