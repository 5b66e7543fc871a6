/*
 * Contract for objects that supply sets of controls for automatic preview.
 */
namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	using System.Web.UI;

	public interface IAutoPreviewSupport {
		AutoPreviewControlSet[] GetControlSets();
	}
}
