namespace DevExpress.Web.ASPxDataControls.Design {
	#region using directives

	using DevExpress.Web.ASPxDataControls.Design.WinControls.Frames;

	#endregion

	public interface ISupportASPxEditorDataBindingsFrame : ISupportDataBindingsFrame {
		string DataField { get; set;}
	}
}
