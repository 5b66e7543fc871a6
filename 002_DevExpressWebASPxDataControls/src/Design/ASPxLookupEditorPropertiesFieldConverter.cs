/*
 * Supplies field names for a lookup editor. It lists the DisplayName of each property descriptor
 * enumerated from context.Instance and returns the names sorted.
 */
namespace DevExpress.Web.ASPxDataControls.Design {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class ASPxLookupEditorPropertiesFieldConverter : ASPxDataFieldConverter {
		public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			Object[] list = null;
			if (context != null) {
				// The edited instance itself is treated as the collection of field descriptors; an
				// instance that is not IEnumerable yields an empty list.
				IEnumerable fieldNameCollection = context.Instance as IEnumerable;
				ArrayList result = new ArrayList();
				if (fieldNameCollection != null) {
					IEnumerator enumerator = fieldNameCollection.GetEnumerator();
					if (enumerator != null) {
						enumerator.Reset();
						try {
							while (enumerator.MoveNext()) {
								PropertyDescriptor item = enumerator.Current as PropertyDescriptor;
								result.Add(item.DisplayName);
							}
						} finally {
							IDisposable disposable = enumerator as IDisposable;
							if (disposable != null)
								disposable.Dispose();
						}
					}
				}
				list = result.ToArray();
				if (list == null)
					list = new object[] { };
				// Sorting with the default comparer puts the names in alphabetical order.
				Array.Sort(list);
			}
			return new TypeConverter.StandardValuesCollection(list);
		}
	}
}
