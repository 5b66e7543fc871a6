namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	/// <summary>
	/// A designer that lists the editor pages of its component's designer form.
	/// </summary>
	public interface IGetDesignerFrames {
		ASPxDesignerItem[] GetDesignerItems();
	}
}
