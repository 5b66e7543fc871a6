/*
 * Exposes the owning ASPxWebControl and a property synchronization step that implementers define.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	#region using
	using System.Web.UI;
	#endregion
	public interface IDataControllerOwner {
		ASPxWebControl Control { get; }
		void SynchronizeProperties();
	}
}
