/*
 * Resolves navigation bar texts by building a resource key from the identifier's enum name and
 * looking it up through a resource manager bound to this assembly's LocalizationRes resources.
 */
using System.Resources;
using System.Globalization;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar {
	public class NavBarResLocalizer : NavBarLocalizer {
		private System.Resources.ResourceManager manager = null;
		public NavBarResLocalizer() {
			CreateResourceManager();
		}
		protected virtual void CreateResourceManager() {
			// Releases cached resource sets of any earlier manager before it is replaced.
			if(manager != null) {
				manager.ReleaseAllResources();
			}
			manager = new ResourceManager("DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar.LocalizationRes", GetType().Assembly);
		}
		protected virtual System.Resources.ResourceManager Manager { get { return manager; } }
		public override string Language { get { return CultureInfo.CurrentUICulture.Name; } }
		public override string GetLocalizedString(NavBarStringId id) {
			// Keys take the form "NavBarStringId." followed by the enum member name.
			string stringId = "NavBarStringId." + id.ToString();
			string str = Manager.GetString(stringId);
			if(str == null) str = "";
			return str;
		}
	}
}
