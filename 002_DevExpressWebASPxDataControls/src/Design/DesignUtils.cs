/*
 * Static helpers for the designers: reflection reads, writes and calls that turn any failure into
 * null or no effect, sorted converter standard values, lookup of a control's designer and of the
 * hosting project, replacement of a DataSource property descriptor, and type search in an
 * assembly. The methods share no state; IsLocalProject chains GetProjectFullName, GetProject and
 * IsFileSystemProject.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Reflection;
using System.ComponentModel.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Design {
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About;

	public class DesignUtils 
	{
		/// <summary>
		/// Display texts for data source choices; strNoDataSource also stands in for non-string
		/// standard values.
		/// </summary>
		public const string strNewDataSource = "<New data source...>";
		public const string strNoDataSource  = "(None)";

		/// <summary>
		/// Searches public and non-public instance properties, inherited ones included; any
		/// exception yields null, so a missing property looks like a null value.
		/// </summary>
		public static object GetObjectPropertyValue(object obj, string propertyName)
		{
			try
			{
				return obj.GetType().InvokeMember(propertyName, 
					BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, 
					null, obj, null);
			}
			catch(Exception)
			{
			}
			return null;
		}

		public static void SetObjectPropertyValue(object obj, string propertyName, object value)
		{
			try
			{
				// Only public properties are found; with no match prop is null and the caught
				// exception leaves the object unchanged.
				PropertyInfo prop = obj.GetType().GetProperty(propertyName);
				prop.SetValue(obj, value, null);
			}
			catch(Exception)
			{
			}
		}

		public static void SetComObjectProperty(object obj, string propertyName, object objValue)
		{
			try
			{
				obj.GetType().InvokeMember(propertyName, 
					BindingFlags.SetProperty, null, obj, 
					new object[] { objValue }
				);
			}
			catch
			{
			}
		}

		public static object GetComObjectProperty(object obj, string propertyName)
		{
			try
			{
				return obj.GetType().InvokeMember(propertyName, 
					BindingFlags.GetProperty, null, obj, new object[] {}
				);
			}
			catch
			{
				return null;
			}
		}

		public static object InvokeComObjectMethod(object obj, string methodName, object[] parameters)
		{
			try
			{
				return obj.GetType().InvokeMember(methodName,
					BindingFlags.InvokeMethod, null, obj, parameters);
			}
			catch 
			{
			}
			return null;
		}

		public static TypeConverter GetPropetyConverter(object obj, string propertyName)
		{
			PropertyDescriptor propDescriptor = TypeDescriptor.GetProperties(obj)[propertyName];
			if(propDescriptor == null)
				return null;
			return propDescriptor.Converter;
		}

		/// <summary>
		/// With no converter or no standard values the result is an empty array, never null.
		/// </summary>
		public static string[] GetStandardValues(ITypeDescriptorContext context, object obj, string propertyName)
		{
			ArrayList strings = new ArrayList();

			TypeConverter converter = GetPropetyConverter(obj, propertyName);
			if (converter != null && converter.GetStandardValues(context) != null) 
			{
				System.Collections.IEnumerator k = converter.GetStandardValues(context).GetEnumerator();
				k.Reset();
				while(k.MoveNext()) 
				{
					object val = k.Current;
					// Every non-string value, null included, becomes strNoDataSource, so two such
					// values give two identical entries and no null reaches Array.Sort.
					if(val is string)
						strings.Add(val as string);
					else
						strings.Add(strNoDataSource);
				}
			}
			string[] arr = strings.ToArray(typeof(string)) as string[];
			Array.Sort(arr);
			return arr;
		}

		public static IDesigner GetControlDesigner(Control control)
		{
			if (control != null && control.Site != null)
			{
				IDesignerHost iDesignerHost = control.Site.GetService(typeof(IDesignerHost)) as IDesignerHost;
				if (iDesignerHost != null) 
					return iDesignerHost.GetDesigner(control);
			}
			return null;
		}

		/// <summary>
		/// Returns null when the controller isn't bound after DataBind(false), otherwise one
		/// DataField per column in column order.
		/// </summary>
		public static string[] GetFieldNameArray(ASPxDataController dataController)
		{
			string[] fieldNameArray = null;
			dataController.DataBind(false);
			if(dataController.IsBound)
			{
				fieldNameArray = new string[dataController.Columns.Count];
				for (int i = 0; i < dataController.Columns.Count; i++) 
				{
					fieldNameArray[i] = dataController.Columns[i].DataField;
				}
			}
			return fieldNameArray;
		}
		
		// pre-filter
		public static void PreFilterDataSourceProperty(Type designerType, Type dataSourceConverterType, IDictionary properties, string DataSource) {
			
			// properties must hold a DataSource entry, or reading Attributes throws.
			PropertyDescriptor descriptor = (PropertyDescriptor)properties["DataSource"];

			System.ComponentModel.AttributeCollection attrs = descriptor.Attributes;

			Attribute[] newAttrs = new Attribute[attrs.Count+1];
			attrs.CopyTo(newAttrs, 0);

			// The converter is appended after the copied attributes; the new descriptor is typed
			// string whatever the original type was.
			newAttrs[newAttrs.Length - 1] = new TypeConverterAttribute(dataSourceConverterType);

			properties["DataSource"] = TypeDescriptor.CreateProperty(designerType, "DataSource", typeof(string), newAttrs);
		}

		public static string GetProjectFullName(IServiceProvider serviceProvider)
		{
			IProject project = GetProject(serviceProvider);
			if(project != null)
				return project.FullName;
			else
				return "";
		}

		public static IProject GetProject(IServiceProvider serviceProvider)
		{
			IProjectItem projectItem = serviceProvider.GetService(typeof(IProjectItem)) as IProjectItem;
			if(projectItem != null)
			{
				IProject project = projectItem.ContainingProject;
				if(project != null)
					return project;
			}
			return null;
		}

		public static bool IsFileSystemProject(string fullPath)
		{
            // Case-insensitive prefix test for web schemes. The empty name returned when no project is found counts
            // as file system, so IsLocalProject returns true.
            return !(fullPath.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || fullPath.StartsWith("https://", StringComparison.OrdinalIgnoreCase));
		}
		
		public static bool IsLocalProject(ISite site)
		{
			return IsFileSystemProject(GetProjectFullName(site));
		}

		public static Type GetNonPublicTypeFromAssembly(string assemblyName, string typeName)
		{
			Assembly assembly = Utils.LoadAssembly(assemblyName);
			// Matches the simple name, so the first same-named type in GetTypes order wins.
			foreach (Type wbType in assembly.GetTypes()) 
				if(wbType.Name == typeName) 
					return wbType;
			return null;
		}

		public static Type GetNonPublicTypeFromSystemDesignAssembly(string typeName)
		{
			return GetNonPublicTypeFromAssembly("System.Design", typeName);
		}

	}

}
