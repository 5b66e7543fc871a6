/*
 * Base data-bindings frame contract. It gives the data source property's name and checks whether a
 * component is an acceptable data source type.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	#region using directives

	using System.ComponentModel;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design.UIControls;
	#endregion

	public interface ISupportDataBindingsFrame {
		string DataSourcePropertyName { get; }
    /// <summary>
    /// Returns false for components that should not be offered as data sources.
    /// </summary>
    bool IsValidDataSourceType(IComponent component);
	}
}
