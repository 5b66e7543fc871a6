/*
 * Value formatting kinds. None is 0, so it is the default value.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	#region Using directives

	using System;

	#endregion

	public enum FormatType {
		None = 0,
		Numeric = 1,
		DateTime = 2,
		Custom = 3
	}
}
