/*
 * Event delegate types for the data controls. Each takes an object sender and its own argument
 * class, and that class decides what a handler can read, change or cancel. C# delegate
 * contravariance lets a method taking a base argument type bind to a delegate whose argument type
 * derives from it.
 */
namespace DevExpress.Web.ASPxDataControls {
	public delegate void ExtendedEventHandler(object sender, ExtendedEventArgs e);
	public delegate void ValidateValueEventHandler(object sender, ValidateValueEventArgs e);
	/// <summary>
	/// Handlers get a ValidateDataControllerValueEventArgs, so they can set Cancel or replace
	/// Value.
	/// </summary>
	public delegate void ValidateDataControllerValueEventHandler(object sender, ValidateDataControllerValueEventArgs e);
	public delegate void BeforeSearchEventHandler(object sender, BeforeSearchEventArgs e);
	public delegate void AfterSearchEventHandler(object sender, AfterSearchEventArgs e);
	public delegate void BarButtonClickEventHandler(object sender, BarButtonClickEventArgs e);
	/// <summary>
	/// BeforeDataControllerCommandEventArgs derives from DataControllerCommandEventArgs. Because of
	/// contravariance, one method taking the base type can handle both this event and
	/// DataControllerCommandEventHandler.
	/// </summary>
	public delegate void BeforeDataControllerCommandEventHandler(object sender, BeforeDataControllerCommandEventArgs e);
	public delegate void DataControllerCommandEventHandler(object sender, DataControllerCommandEventArgs e);
	public delegate void ButtonEditClickEventHandler(object sender, ButtonEditClickEventArgs e);
	public delegate void CellCommandEventHandler(object sender, CellCommandEventArgs e);
	public delegate void DataNavigatorItemEventHandler(object sender, DataNavigatorItemEventArgs e);
	public delegate void GetNewKeyValueEventHandler(object sender, GetNewKeyValueEventArgs e);
	/// <summary>
	/// A handler can replace NewDataSourceItem on its argument.
	/// </summary>
	public delegate void InitializeNewDataSourceItemEventHandler(object sender, InitializeNewDataSourceItemEventArgs e);
	public delegate void ParseDateEventHandler(object sender, ParseDateEventArgs e);
	public delegate void ParseNumberEventHandler(object sender, ParseNumberEventArgs e);
	public delegate void SelectedDateChangedEventHandler(object sender, SelectedDateChangedEventArgs e);
	public delegate void VisibleMonthChangedEventHandler(object sender, VisibleMonthChangedEventArgs e);
	public delegate void CompareRowsEventHandler(object sender, CompareRowsEventArgs e);
	public delegate void SpinEditButtonClickEventHandler(object sender, SpinEditButtonClickEventArgs e);
}
