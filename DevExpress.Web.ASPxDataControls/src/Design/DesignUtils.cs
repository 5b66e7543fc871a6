/*
 * Static helpers for designers. Reflection-based property and method access swallows every
 * exception and yields null or does nothing. Other helpers list a converter's standard values as
 * sorted strings and look up a control's designer. Field names are read from a data controller
 * after a design-time bind. The DataSource property descriptor can be swapped for one with an
 * extra type converter, and project paths are classified as file system or web.
 */
using System;
using System.Web.UI;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace DevExpress.Web.ASPxDataControls.Design {
	public class DesignUtils {
		public const string strNewDataSource = "<New data source...>";
		public const string strNoDataSource = "(None)";
		/// <summary>
		/// Finds the getter among public and non-public instance members, including inherited ones.
		/// Any failure, such as a missing property, yields null.
		/// </summary>
		public static object GetObjectPropertyValue(object obj, string propertyName) {
			try {
				return obj.GetType().InvokeMember(
					propertyName,
					BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public |
					 BindingFlags.NonPublic | BindingFlags.FlattenHierarchy,
					null,
					obj,
					null
				);
			}
			catch(Exception e) {
				e.Message.ToString();
				return null;
			}
		}
		/// <summary>
		/// Looks only at public properties. A missing property or a setter that throws is silently
		/// ignored.
		/// </summary>
		public static void SetObjectPropertyValue(object obj, string propertyName, object value) {
			try {
				obj.GetType().GetProperty(propertyName).SetValue(obj, value, null);
			}
			catch(Exception e) {
				e.Message.ToString();
			}
		}
		/// <summary>
		/// Sets the property through InvokeMember, passing the value as the single argument. Any
		/// error is swallowed.
		/// </summary>
		public static void SetComObjectProperty(object obj, string propertyName, object objValue) {
			try {
				obj.GetType().InvokeMember(
					propertyName,
					BindingFlags.SetProperty, 
					null,
					obj,
					new object[] { objValue }
				);
			} 
			catch {}
		} 
		public static object GetComObjectProperty(object obj, string propertyName) {
			object result;
			try  {
				result = obj.GetType().InvokeMember(
					propertyName,
					BindingFlags.GetProperty, 
					null,
					obj,
					new object[] { }
				);
			} 
			catch { 
				return null; 
			}
			return result;
		}
		/// <summary>
		/// Returns the invoked method's result, or null if the call throws.
		/// </summary>
		public static object InvokeComObjectMethod(object obj, string methodName, object[] parameters) {
			try {
				return obj.GetType().InvokeMember(methodName, 
					BindingFlags.InvokeMethod, null, obj, parameters);
			} catch {
			}
			return null;
		} 
		public static TypeConverter GetPropetyConverter(object obj, string propertyName) {
			PropertyDescriptor property = TypeDescriptor.GetProperties(obj)[propertyName];
			if (property == null) return null;
			return property.Converter;
		}

		/// <summary>
		/// Each standard value that is not a string appears as "(none)". The result is sorted with
		/// the default string comparer. With no converter, or no standard values, the result is an
		/// empty array rather than null.
		/// </summary>
		public static string[] GetStandardValues(ITypeDescriptorContext context, object obj, string propertyName) {
			System.Collections.ArrayList values = new System.Collections.ArrayList();
			TypeConverter tc = GetPropetyConverter(obj, propertyName);
			if (tc != null && tc.GetStandardValues(context) != null) {
				System.Collections.IEnumerator enumerator = tc.GetStandardValues(context).GetEnumerator();
				enumerator.Reset();
				while (enumerator.MoveNext()) {
					object tmp = enumerator.Current;
					if (tmp is string)
						values.Add(tmp as string);
					else
						values.Add("(none)");
				}
			}
			string[] result = values.ToArray(typeof(string)) as string[];
	    Array.Sort(result);
			return result;
		}
		public static IDesigner GetControlDesigner(Control control) {
			if (control != null && control.Site != null) {
				IDesignerHost host = control.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (host != null) return host.GetDesigner(control);
			}
			return null;
		}
		
		/// <summary>
		/// Binds the controller first. Returns null if it did not become bound; otherwise it
		/// returns one name per column, in column order.
		/// </summary>
		public static string[] GetFieldNameArray(ASPxDataController dataController) {
			string[] fieldNames = null;
			dataController.DataBind(false);
			if (dataController.IsBound) {
				fieldNames = new string[dataController.Columns.Count];
				for (int i = 0; i < dataController.Columns.Count; i++)
					fieldNames[i] = dataController.Columns[i].Name;
			}
			return fieldNames;
		}
		/// <summary>
		/// The properties dictionary must already contain "DataSource", since its attributes are
		/// read without a null check. The entry is replaced by a string property on designerType
		/// with the original attributes plus a TypeConverterAttribute for the given converter.
		/// </summary>
		public static void PreFilterDataSourceProperty(Type designerType, Type dataSourceConverterType, 
			System.Collections.IDictionary properties, string DataSource) {
			PropertyDescriptor descriptor = (PropertyDescriptor) properties["DataSource"];
			System.ComponentModel.AttributeCollection attributes = descriptor.Attributes;
			Attribute[] newAttributes = new Attribute[attributes.Count + 1];
			attributes.CopyTo(newAttributes, 0);
			newAttributes[newAttributes.Length - 1] = new TypeConverterAttribute(dataSourceConverterType);
			properties["DataSource"] = TypeDescriptor.CreateProperty(designerType, "DataSource", typeof(string), newAttributes);
		}
		/// <summary>
		/// Returns an empty string when the service provider yields no project item or no
		/// containing project.
		/// </summary>
		public static string GetProjectFullName(IServiceProvider serviceProvider) {
			IProject project = GetProject(serviceProvider);
			if (project != null)
				return project.FullName;
			else
				return "";
		}
		public static IProject GetProject(IServiceProvider serviceProvider) {
			IProjectItem currentItem = serviceProvider.GetService(typeof(IProjectItem)) as IProjectItem;
			if (currentItem != null) {
				IProject project = currentItem.ContainingProject;
				if (project != null) return project;
			}
			return null;
		}
		public static bool IsFileSystemProject(string fullPath) {
			return !(fullPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || fullPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
		}
		/// <summary>
		/// The site serves as the service provider. A site with no project therefore gives an empty
		/// name, and the method returns true.
		/// </summary>
		public static bool IsLocalProject(ISite site) {
			return IsFileSystemProject(GetProjectFullName(site));
		}
	}
}
