/*
 * Extends the data-bindings contract with data member, key field and client-side mode settings.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	#region using directives

	#endregion

	public interface ISupportDataControllerDataBindingsFrame : ISupportDataBindingsFrame {
		string DataMember { get; set; }
    string DataKeyField { get; set; }
    bool ClientSideMode { get; set; }
	}
}
