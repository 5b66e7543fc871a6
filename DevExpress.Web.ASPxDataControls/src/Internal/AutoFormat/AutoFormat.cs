/*
 * Builds named auto formats from embedded XML resources whose names contain the themes folder
 * marker, and applies them to controls. The collection scans assemblies at construction and again
 * on each assembly-load event. Each resource adds to the format named after its folder segment.
 * Each format keeps one ControlAutoFormat per element name found in its XML, and a control is
 * matched by its runtime type name. The collection is re-sorted after every load so "Default"
 * comes first.
 */
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat {
	using System;
	using System.Collections;
	using System.Reflection;
	using System.IO;
	
	using DevExpress.Web.ASPxDataControls.Internal.Serializer;
	
	/// <summary>
	/// One theme: a named list of per-control formats, found by control name through a linear
	/// search.
	/// </summary>
	public class AutoFormat : System.Collections.ReadOnlyCollectionBase {
		string name = "";
		public string Name {get { return name; }}
		internal AutoFormat(string name) {
			this.name = name;
		}
		public ControlAutoFormat this[int index] { get { return (this.InnerList[index] as ControlAutoFormat);}}
		public ControlAutoFormat GetControlAutoFormat(string controlName) {
			int index = IndexOf(controlName);
			if(index > -1)
				return this[index];
			return null;
		}
		public int IndexOf(string controlName) {
			for(int i=0; i<this.Count; i++) {
				if(this[i].ControlName == controlName)
					return i;
			}
			return -1;
		}
		/// <summary>
		/// The look-and-feel stream is the entry stored under the control name
		/// "ASPxLookAndFeelController"; it is null when the theme has no such entry.
		/// </summary>
		public Stream GetLookAndFeelControllerAutoFormatStream() {
			ControlAutoFormat controlAutoFormat = GetControlAutoFormat("ASPxLookAndFeelController");
			if (controlAutoFormat == null) return null;
			return controlAutoFormat.Stream;
		}

		public virtual void Apply(object control, bool isNeedRestoreDefault) {
			// Matches on the runtime type's short name, without namespace, so a control with no
			// entry in this theme is left unchanged.
			ControlAutoFormat controlAutoFormat = GetControlAutoFormat(control.GetType().Name);
			if(controlAutoFormat != null)
				controlAutoFormat.Apply(control, isNeedRestoreDefault);
		}
		/// <summary>
		/// A resource name that the assembly doesn't contain yields a null stream and adds nothing.
		/// The stream is closed even if parsing throws.
		/// </summary>
		public virtual void ParseXMLResource(Assembly assembly, string resourceName) {
			Stream stream = assembly.GetManifestResourceStream(resourceName);
			if(stream == null) return;
			try {
				SkinReader skinReader = new SkinReader(stream);
				string skinName;
				string idStr = "";
				// FindNextElement returns an empty string when no elements remain, which ends the
				// loop. Each element name becomes a control entry.
				while((skinName = skinReader.FindNextElement(ref idStr, "")) != "")
					AddControlAutoFormat(assembly, skinName, idStr, resourceName); 
			}
			finally {
				stream.Close();
			}
		}
		void AddControlAutoFormat(Assembly assembly,  string controlName, string idName, string resourceName) {
			ControlAutoFormat controlAutoFormat = GetControlAutoFormat(controlName);
			// When a later resource has the same control name, the entry from the first resource
			// is kept and the later one is ignored.
			if(controlAutoFormat == null) {
				controlAutoFormat = new ControlAutoFormat(controlName, assembly, resourceName);
				this.InnerList.Add(controlAutoFormat);
			}
		}
	}
	
	/// <summary>
	/// Puts "Default" ahead of every other name and orders the rest with string CompareTo. Example:
	/// Glass, Default, Aqua sorts to Default, Aqua, Glass.
	/// </summary>
	public class AutoFormatComparer : System.Collections.IComparer {
		public int Compare(object x, object y) {
			AutoFormat autoFormat1 = (AutoFormat)x;
			AutoFormat autoFormat2 = (AutoFormat)y;
			if(autoFormat1.Name == "Default" && autoFormat2.Name != "Default")
				return -1;
			if(autoFormat1.Name != "Default" && autoFormat2.Name == "Default")
				return 1;
			return (autoFormat1.Name.CompareTo(autoFormat2.Name));
		}
	}

	public class AutoFormatCollection : ReadOnlyCollectionBase, IDisposable {
		AssembliesLoadChecker loadChecker;
		public AutoFormat this[int index] { get { return (this.InnerList[index] as AutoFormat);}}
		public AutoFormatCollection() {
			loadChecker = new AssembliesLoadChecker();
			// Subscribes before the first scan so assemblies loaded later are also scanned for
			// formats.
			loadChecker.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);
			LoadAutoFormatsFromResources();
			SortAutoFormats();
		}
		#region IDisposable Members
		void IDisposable.Dispose() {
			// A new delegate with the same target and method removes the handler added in the
			// constructor.
			loadChecker.AssemblyLoad -= new AssemblyLoadEventHandler(OnAssemblyLoad);
			loadChecker = null;
		}
		#endregion

		public AutoFormat GetAutoFormat(string autoFormatName) {
			int index = IndexOf(autoFormatName);
			if(index > -1)
				return this[index];
			return null;
		}
		public Stream GetLookAndFeelControllerAutoFormatStream(string autoFormatName) {
			AutoFormat autoFormat = GetAutoFormat(autoFormatName);
			if(autoFormat == null) return null;
			return autoFormat.GetLookAndFeelControllerAutoFormatStream();
		}
		public int IndexOf(string autoFormatName) {
			for(int i=0; i<this.Count; i++) {
				if(this[i].Name == autoFormatName)
					return i;
			}
			return -1;
		}
		public void ApplyAutoFormat(string autoFormatName, object control) {
			ApplyAutoFormat(autoFormatName, control, true);
		}
		/// <summary>
		/// Throws when the name matches no loaded format. When the name matches but the control
		/// type has no entry, nothing is applied.
		/// </summary>
		public void ApplyAutoFormat(string autoFormatName, object control, bool isNeedRestoreDefault){
			AutoFormat autoFormat = this.GetAutoFormat(autoFormatName);
			if(autoFormat == null)
				throw new Exception("The AutoFormat name is invalid");
			autoFormat.Apply(control, isNeedRestoreDefault);
		}
		public void SortAutoFormats() {
			InnerList.Sort(new AutoFormatComparer());
		}
		public void LoadAutoFormatsFromResources() {
			Assembly[] assemblies = loadChecker.GetUncheckedAssemblies();
			for(int i = 0 ;i < assemblies.Length; i++)
				LoadAutoFormatsFromAssembly(assemblies[i]);
		}
		void LoadAutoFormatsFromAssembly(Assembly assembly) {
			// An exception while reading one assembly is caught here, so the caller's loop goes on
			// with the next assembly.
			try {
				string[] resources = assembly.GetManifestResourceNames();
				foreach(string resource in resources) {
					if(IsAutoFormatResource(resource)) 
						AddResource(assembly, resource);
				}
			}
			catch(Exception ex) {
				ex.Message.ToString();
			}
		}
		void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e) {
			LoadAutoFormatsFromAssembly(e.LoadedAssembly);
			// Re-sorting after each late load keeps "Default" first and the rest in name order.
			SortAutoFormats();
		}
		bool IsAutoFormatResource(string resourceName) {
			// The folder marker must appear after position 0, and the first ".xml" must be the
			// last four characters.
			return resourceName.IndexOf(AutoFormatManager.AutoFormatsForlderName) > 0 && resourceName.IndexOf(".xml") == (resourceName.Length-4);
		}
		/// <summary>
		/// Resources that map to the same theme name, from one assembly or several, are merged into
		/// one AutoFormat.
		/// </summary>
		void AddResource(Assembly assembly, string resourceName) {
			string autoFormatName = GetAutoFormatNameByResourceName(resourceName);
			AutoFormat autoFormat = this.GetAutoFormat(autoFormatName);
			if(autoFormat == null) {
				autoFormat = new AutoFormat(autoFormatName);
				InnerList.Add(autoFormat);
			}
			autoFormat.ParseXMLResource(assembly, resourceName);
		}
		#region help methods
		string GetAutoFormatNameByResourceName(string resourceName) {
			// Drops everything through the folder marker, keeps the text up to the next dot, and
			// turns underscores into spaces. Example: "App.Themes.Blue_Sky.Grid.xml" becomes
			// "Blue_Sky.Grid.xml", then "Blue_Sky", then "Blue Sky".
			string result = resourceName.Remove(0, resourceName.IndexOf(AutoFormatManager.AutoFormatsForlderName) + AutoFormatManager.AutoFormatsForlderName.Length);
			int index = result.IndexOf(".");
			if(index > 0)
				result = result.Remove(index, result.Length - index);
			result = result.Replace("_", " ");
			return result;
		}
		#endregion
	}

}
