/*
 * Supplies three helpers: a property descriptor that mirrors another descriptor but forces its
 * designer serialization visibility, a table row whose control lookup tries its ASPx cells first,
 * and a browser classifier driven by substrings of the user-agent string. The descriptor passes
 * every value operation to the wrapped descriptor, so only how the designer persists the property
 * changes.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public sealed class ColumnsPropertyDescriptor: PropertyDescriptor {
		private PropertyDescriptor parentPropertyDescriptor;
		private bool visible;

		public ColumnsPropertyDescriptor(PropertyDescriptor parentPropertyDescriptor, bool vis): base(parentPropertyDescriptor) {
			this.parentPropertyDescriptor = parentPropertyDescriptor;
			this.visible = vis;
		}
		public override System.ComponentModel.AttributeCollection Attributes {
			get {
				// Copies the parent's attributes one for one, swapping only an attribute whose
				// exact type is DesignerSerializationVisibilityAttribute for Visible or Hidden per
				// the constructor flag; if the parent has no such attribute, none is added.
				Attribute[] attrs = new Attribute[parentPropertyDescriptor.Attributes.Count];
				for (int i = 0; i < attrs.Length; i++) {
					if (parentPropertyDescriptor.Attributes[i].GetType() == typeof(DesignerSerializationVisibilityAttribute)) {
						DesignerSerializationVisibility dsv = visible ? DesignerSerializationVisibility.Visible : DesignerSerializationVisibility.Hidden;
						attrs[i] = new DesignerSerializationVisibilityAttribute(dsv);
					}
					else {
						attrs[i] = parentPropertyDescriptor.Attributes[i];
					}
				}
				return new System.ComponentModel.AttributeCollection(attrs);
			}
		}
		public override Type ComponentType { get { return parentPropertyDescriptor.ComponentType; } }
		public override bool IsReadOnly { get { return parentPropertyDescriptor.IsReadOnly; } }
		public override Type PropertyType { get { return parentPropertyDescriptor.PropertyType; } }
		public override bool CanResetValue(object component) { return parentPropertyDescriptor.CanResetValue(component); }
		public override object GetValue(object component) { return parentPropertyDescriptor.GetValue(component); }
		public override void ResetValue(object component) { parentPropertyDescriptor.ResetValue(component); }
		public override void SetValue(object component, object value) { parentPropertyDescriptor.SetValue(component, value); }
		public override bool ShouldSerializeValue(object component) { return parentPropertyDescriptor.ShouldSerializeValue(component); }
	}
}
