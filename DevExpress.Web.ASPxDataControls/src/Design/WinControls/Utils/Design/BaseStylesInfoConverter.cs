/*
 * Gives the property grid an expandable view of a BaseStylesInfo in which every ViewStyle-typed
 * property uses a drop-down converter backed by that object's style table.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {
	public class BaseStylesInfoConverter : ExpandableObjectConverter {
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object _value, Attribute[] attributes) {
            PropertyDescriptorCollection props = base.GetProperties(context, _value, attributes);
            // The styles owner is the grid's instance, or, when this object is shown as a nested
            // property, the value of that property read from the instance.
            object component = context.Instance;

            if(context.PropertyDescriptor != null)
                component = context.PropertyDescriptor.GetValue(context.Instance);

            return BaseStylesViewStylePropertyDescriptor.ConvertDescriptors(props, 
                new BaseStylesViewStyleConverter((component as BaseStylesInfo).Styles));
        }

	}
}
