namespace DevExpress.Web.ASPxDataControls.Design {
	/// <summary>
	/// A designer that lists the data fields its control can bind to, for the field converters.
	/// </summary>
	public interface IFieldNameProvider {
		string[] GetFieldNameArray();
	}
}
