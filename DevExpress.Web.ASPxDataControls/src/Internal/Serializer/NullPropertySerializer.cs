/*
 * A serializer that does nothing: it always reports its property as holding the default value, and
 * restore and save are both empty.
 */
namespace DevExpress.Web.ASPxDataControls.Internal.Serializer {
	using System.ComponentModel;

	public class NullPropertySerializer : PropertySerializerBase {
		public NullPropertySerializer(object obj, PropertyDescriptor propertyDescriptor)
			: base(obj, propertyDescriptor) { }

		public override bool IsDefaultValue() { return true; }
		public override void RestoreCore(SkinReader reader) { }
		protected override void SaveCore(SkinWriter writer) { }
	}
}
