/*
 * One control's style resource within a theme. It remembers the assembly and manifest resource
 * that hold the control's settings, and applies them by restoring the control from that resource
 * with a theme-mode LayoutSerializer.
 */
using System.IO;
using System.Reflection;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Internal.Serializer;
namespace DevExpress.Web.ASPxDataControls.Internal.AutoFormat
{
	public class ControlAutoFormat
	{
		string controlName;
		public Assembly Assembly
		{
			get { return assembly; }
		}
		public string ControlName
		{
			get { return controlName;}
		}
		public string ResourceName
		{
			get { return resourceName; }
		}
		public Stream Stream
		{
			// Each read opens a new resource stream, which the caller must dispose.
			get { return Assembly.GetManifestResourceStream(ResourceName); }
		}
		string resourceName = "";
		Assembly assembly = null;

		internal ControlAutoFormat(string controlName, Assembly assembly, string resourceName)
		{

			this.controlName = controlName;
			this.assembly = assembly;
			this.resourceName = resourceName;
		}

        public void Apply(object control, bool isNeedRestoreDefault)
		{
			LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
			serializer.IsNeedRestoreDefault = isNeedRestoreDefault;
			// A fresh stream per call lets the same entry be applied any number of times.
			using(Stream stream = Stream)
			{
				serializer.Restore(control, stream, "");
			}
		}
	}
}
