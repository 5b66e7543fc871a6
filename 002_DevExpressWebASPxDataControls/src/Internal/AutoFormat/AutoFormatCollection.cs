/*
 * Builds and holds the list of themes. At construction it scans the non-system assemblies already
 * loaded for theme XML resources, then listens for later loads and scans each new assembly the
 * same way. Resources are grouped into one AutoFormat per theme name, which is derived from the
 * resource name, and the list is sorted again after each load so "Default" stays first. Lookups
 * are linear by name; applying an unknown theme name throws, while a theme lacking the control's
 * entry does nothing.
 */
using System;
using System.IO;
using System.Collections;
using System.Reflection;
using DevExpress.Web.ASPxDataControls.Internal.Serializer;
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat
{
	public class AutoFormatCollection : ReadOnlyCollectionBase, IDisposable
	{
		AssembliesLoadChecker loadChecker;
		public AutoFormat this[int index]
		{
			get {return InnerList[index] as AutoFormat; }
		}
		public AutoFormatCollection()
		{
			loadChecker = new AssembliesLoadChecker();
			loadChecker.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);
			LoadAutoFormatsFromResources();
			SortAutoFormats();
		}
		#region IDisposable Members
		void IDisposable.Dispose()
		{
			loadChecker.AssemblyLoad -= new AssemblyLoadEventHandler(OnAssemblyLoad);
			loadChecker = null;
		}
		#endregion

		public AutoFormat GetAutoFormat(string autoFormatName)
		{
			int index = IndexOf(autoFormatName);
			if (index <= -1 ) return null;
			return this[index];
		}		
		public Stream GetLookAndFeelControllerAutoFormatStream(string autoFormatName)
		{
			AutoFormat autoFormat = GetAutoFormat(autoFormatName);
			if (autoFormat == null) return null;
			return autoFormat.GetLookAndFeelControllerAutoFormatStream();
		}
		public int IndexOf(string autoFormatName)
		{
			for(int i = 0; i < Count; i++)
			{
				if (this[i].Name == autoFormatName)
				{
					return i;
				}
			}
			return -1;
		}
        public void ApplyAutoFormat(string autoFormatName, object control)
        {
            // The short overload always asks the serializer to restore defaults.
            ApplyAutoFormat(autoFormatName, control, true);
        }
		public void ApplyAutoFormat(string autoFormatName, object control, bool isNeedRestoreDefault)
		{
			AutoFormat autoFormat = GetAutoFormat(autoFormatName);
			if (autoFormat == null)
			{
				throw new System.Exception("The AutoFormat name is invalid");
			}
			autoFormat.Apply(control, isNeedRestoreDefault);
		}
		public void SortAutoFormats()
		{
			InnerList.Sort(new AutoFormatComparer());
		}
		public void LoadAutoFormatsFromResources()
		{
			Assembly[] assemblies = loadChecker.GetUncheckedAssemblies();
			for(int i = 0; i < assemblies.Length; i++)
			{
				LoadAutoFormatsFromAssembly(assemblies[i]);
			}
		}
		void LoadAutoFormatsFromAssembly(Assembly assembly)
		{
			try
			{
				string[] resources = assembly.GetManifestResourceNames();
				foreach(string resource in resources)
				{
					if (IsAutoFormatResource(resource))
					{
						AddResource(assembly, resource);
					}
				}
			}
			catch(Exception ex)
			{
				string s = ex.Message;
			}
		}		
		void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e)
		{
			LoadAutoFormatsFromAssembly(e.LoadedAssembly);
			SortAutoFormats();
		}
		#region AutoFormatResources
		bool IsAutoFormatResource(string resourceName)
		{
			// The folder text must appear after the first character, and the first ".xml" in the
			// name must be its last four characters.
			return resourceName.IndexOf(AutoFormatManager.AutoFormatsForlderName) > 0  && resourceName.IndexOf(".xml") == resourceName.Length - 4; 
		}
		void AddResource(Assembly assembly, string resourceName)
		{
			string autoFormatName = GetAutoFormatNameByResourceName(resourceName);
			AutoFormat autoFormat = GetAutoFormat(autoFormatName);
			if (autoFormat == null)
			{
				autoFormat = new AutoFormat(autoFormatName);
				InnerList.Add(autoFormat);
			}
			// Every resource with the same theme name, from any assembly, is merged into one
			// AutoFormat.
			autoFormat.ParseXMLResource(assembly,  resourceName);
		}
		string GetAutoFormatNameByResourceName(string resourceName)
		{
			// Example: "My.Lib.Themes.Plastic_Blue.xml" loses everything through "Themes." to give
			// "Plastic_Blue.xml". It is then cut at its first dot to "Plastic_Blue" and ends as
			// "Plastic Blue".
			string nameCandidate = resourceName.Remove(0, resourceName.IndexOf(AutoFormatManager.AutoFormatsForlderName) + AutoFormatManager.AutoFormatsForlderName.Length);
			int extInded = nameCandidate.IndexOf(".");
			if (extInded > 0)
			{
				nameCandidate = nameCandidate.Remove(extInded,  nameCandidate.Length - extInded);
			}
			nameCandidate = nameCandidate.Replace("_", " ");
			return nameCandidate;

		}
		#endregion
	}
}
