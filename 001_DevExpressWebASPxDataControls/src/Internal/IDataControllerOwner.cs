namespace DevExpress.Web.ASPxDataControls.Internal {
	#region using
	using System.Web.UI;
	#endregion
	public interface IDataControllerOwner {
		ASPxWebComponent Control { get; }
		void SynchronizeProperties();
	}
}
