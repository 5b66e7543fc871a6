/*
 * Supplies design-time drop-down values for a data field property. The values are the display
 * names of the fields in the data controller's data source, sorted alphabetically.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI.Design;

	public class ASPxDataControllerDataFieldConverter : ASPxDataFieldConverter {
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			object[] fieldNames = null;
			if(context != null) { 
				// If the edited instance is not a controller, it is treated as a
				// DataControllerColumn and that column's DataController is used.
				ASPxDataController controller = context.Instance as ASPxDataController;
				if(controller == null)
					controller = (context.Instance as DataControllerColumn).DataController;
				IEnumerable datasource = controller.DataSource as IEnumerable;
				PropertyDescriptorCollection pd = DesignTimeData.GetDataFields(datasource); 
				fieldNames = new object[pd.Count]; 
				int j = 0;
				foreach (PropertyDescriptor prop in pd) { 
					fieldNames[j++] = prop.DisplayName;
				}
				Array.Sort(fieldNames);
			}
			// With a null context, fieldNames stays null and the collection is built from null.
			return new StandardValuesCollection(fieldNames);
		}
	}
}
