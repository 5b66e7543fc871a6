/*
 * Writes the inner markup (inner properties and templates) of a control for the designers that
 * persist their own inner HTML, through the framework's control persister.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Web.UI.Design;

	public class ExtControlPersister {
		public static string PersistInnerProperties(IComponent component, IDesignerHost host) {
			return ControlPersister.PersistInnerProperties(component, host);
		}
	}
}
