/*
 * A named theme: the set of per-control style resources, one ControlAutoFormat per control type
 * name, gathered from the XML resources that share this theme's name. ParseXMLResource scans a
 * resource's top-level elements with SkinReader and records each new control name. Apply finds the
 * entry whose name equals the control's runtime type name and hands the control to it.
 */
using System.IO;
using System.Collections;
using System.Reflection;
using DevExpress.Web.ASPxDataControls.Internal.Serializer;
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat
{
	public class AutoFormat : ReadOnlyCollectionBase
	{
		public ControlAutoFormat this[int index]
		{
			get {return InnerList[index] as ControlAutoFormat; }
		}
		public string Name
		{
			get { return name; }
		}
		string name = "";
		internal AutoFormat(string name)
		{
			this.name = name;
		}		
		public ControlAutoFormat GetControlAutoFormat(string controlName)
		{
			int index = IndexOf(controlName);
			if (index <= -1 ) return null;
			return this[index];
		}
		public int IndexOf(string controlName)
		{
			for(int i = 0; i < Count; i++)
			{
				if (this[i].ControlName == controlName)
				{
					return i;
				}
			}
			return -1;
		}
		public Stream GetLookAndFeelControllerAutoFormatStream()
        {
            ControlAutoFormat layoutSkin = GetControlAutoFormat("ASPxLookAndFeelController");
            if (layoutSkin == null) return null;
			return layoutSkin.Stream;
		}
        public virtual void Apply(object control, bool isNeedRestoreDefault)
        {
            // Matching uses the short type name without namespace, because SkinReader yields
            // element names without their tag prefix. A control with no entry is left untouched.
            ControlAutoFormat autoFormat = GetControlAutoFormat(control.GetType().Name);
            if (autoFormat != null)
            {
                autoFormat.Apply(control, isNeedRestoreDefault);
            }
        }
		public virtual void ParseXMLResource(Assembly assembly, string resourceName)
		{
			using (Stream skinStream = assembly.GetManifestResourceStream(resourceName))
			{
				if (skinStream == null) return;
				SkinReader skinReader = new SkinReader(skinStream);
				string controlName;
				string idName = "";
				// An empty name marks the end of the resource, and the empty id name asks for no
				// id attribute.
				while((controlName = skinReader.FindNextElement(ref idName, "")) != "")
				{
					AddControlAutoFormat(assembly, controlName, idName, resourceName);
				}
			}
		}
		void AddControlAutoFormat(Assembly assembly, string controlName, string idName, string resourceName)
		{
			ControlAutoFormat autoFormat = GetControlAutoFormat(controlName);
			// When two resources of one theme describe the same control, the entry added first is
			// kept.
			if (autoFormat == null)
			{
				autoFormat = new ControlAutoFormat(controlName, assembly, resourceName);
				this.InnerList.Add(autoFormat);
			}
		}
	}
}
