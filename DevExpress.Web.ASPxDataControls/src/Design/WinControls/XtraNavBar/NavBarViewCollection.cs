/*
 * Typed collection of view registrators. They can be read by index or by ViewName, where the name
 * lookup returns the first match or null. UpdateThemeColors forwards to each registrator in list
 * order.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Collections;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar.ViewInfo;


	[ListBindable(false)]
	public class NavBarViewCollection : CollectionBase {
		public void Add(BaseViewInfoRegistrator viewInfo) {
			List.Add(viewInfo);
		}
		public BaseViewInfoRegistrator this[int index] {
			get {
				// The as-cast returns null for an entry of another type instead of throwing.
				return List[index] as BaseViewInfoRegistrator;
			}
		}
		public BaseViewInfoRegistrator this[string name] {
			get {
				foreach(BaseViewInfoRegistrator reg in List) {
					if(reg.ViewName == name) return reg;
				}
				return null;
			}
		}
		public void Remove(BaseViewInfoRegistrator viewInfo) {
			List.Remove(viewInfo);
		}
		protected internal virtual void UpdateThemeColors() {
			foreach(BaseViewInfoRegistrator viewInfo in this)
				viewInfo.UpdateThemeColors();
		}
		/// <summary>
		/// Copies the items into an array of the requested element type; the collection itself is
		/// not changed.
		/// </summary>
		public Array ToArray(Type type) {
			return InnerList.ToArray(type);
		}
		public object[] ToArray() {
			return InnerList.ToArray();
		}
	}
}
