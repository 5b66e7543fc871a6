using System;
using System.Reflection;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Provides utility functions used by the ASPxGrid control.
	/// </summary>
	public class ASPxGridUtils {
		/// <summary>
		/// Returns a method by its name.
		/// </summary>
		/// <param name="controlType">Type of control whose object's method wants to be returned.</param>
		/// <param name="name">Name of grid method to attempt to retrieve.</param>
		/// <returns>A method</returns>
		public static MethodInfo GetMethod(Type controlType, string name) {
			return controlType.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy | BindingFlags.Instance);
		}
	}
}
