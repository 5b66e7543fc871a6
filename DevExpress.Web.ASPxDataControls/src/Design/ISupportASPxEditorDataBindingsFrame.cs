/*
 * Data-bindings frame contract that adds a bindable DataField to the base data-source contract.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	#region using directives


	#endregion

	public interface ISupportASPxEditorDataBindingsFrame : ISupportDataBindingsFrame {
		string DataField { get; set;}
	}
}
