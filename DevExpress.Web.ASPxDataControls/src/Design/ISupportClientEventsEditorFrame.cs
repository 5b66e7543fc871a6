/*
 * Contract for supplying the ClientSideEvents object that a client-events editor frame edits.
 */
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Design
{
	public interface ISupportClientEventsEditorFrame
	{
		ClientSideEvents GetClientEventsOwnerObject();
	}
}
