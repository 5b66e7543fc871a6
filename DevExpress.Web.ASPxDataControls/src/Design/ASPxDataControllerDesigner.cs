/*
 * Design-time designer for the data controller, attached through the Designer attribute on the
 * controller class. It derives a display name for the selected data source: a component's site
 * name, a type's name or a string as it is; any other source is written as the source in brackets
 * followed by the data member.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	#region using
	using System;
	using System.ComponentModel.Design;
	using System.ComponentModel;
	using System.Web.UI.Design.WebControls;
	using System.Web.UI.Design;
	#endregion using

	#region ASPxDataControllerDesigner
	public class ASPxDataControllerDesigner : ControlDesigner {
		#region Props
		private ASPxDataController DataController {
			get { return Component as ASPxDataController; }
		}
		#endregion Props
		#region Methods
		private String SelectedDataSourceName {
			get {
				object selectedDataSource = DataController.DataSource;
				if(selectedDataSource == null)
					return String.Empty;
				object selectedDataSourceDP = DesignerHelper.UnwrapDataMember(selectedDataSource);
				if(selectedDataSourceDP is Component) {
					ISite site = ((Component)selectedDataSourceDP).Site;
					if(site != null)
						return site.Name;
					return String.Empty;
				}
				if(selectedDataSourceDP is System.Type)
					return ((System.Type)selectedDataSourceDP).Name;
				if(selectedDataSourceDP is string)
					return (String)selectedDataSourceDP;
				object[] objArray1 = new object[2];
				objArray1[0] = selectedDataSourceDP;
				objArray1[1] = DataController.DataMember;
				return String.Format("[{0}] {1}", objArray1);
			}
		}
		#endregion Methods
	}
	#endregion ASPxDataControllerDesigner
}
