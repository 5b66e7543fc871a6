/*
 * Holds view registrators for the navigation bar, looked up by position or by view name, and
 * passes a theme color refresh on to each entry.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar.ViewInfo;

	#region NavBarViewCollection

	[ListBindable(false)]
	public class NavBarViewCollection : CollectionBase {
		public void Add(BaseViewInfoRegistrator viewInfo) {
			List.Add(viewInfo);
		}

		public BaseViewInfoRegistrator this[int index] { get { return List[index] as BaseViewInfoRegistrator; } }
		/// <summary>
		/// Linear search that returns the first registrator with an equal ViewName, or null.
		/// </summary>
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
			foreach(BaseViewInfoRegistrator styleInfo in this) 
				styleInfo.UpdateThemeColors();
		}

		public Array ToArray(Type type) {
			return InnerList.ToArray(type);
		}
		public object[] ToArray() {
			return InnerList.ToArray();
		}
	}
	#endregion NavBarViewCollection
}
