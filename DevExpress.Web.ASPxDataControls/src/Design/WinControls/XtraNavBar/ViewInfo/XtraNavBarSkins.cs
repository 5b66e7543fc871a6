/*
 * Names the skin elements that the navigation bar preview looks up when drawing its background,
 * groups, items and scroll buttons.
 */
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraNavBar.ViewInfo {
	public class XtraNavBarSkins {
		#region Skins
		/// <summary>
		/// Public, static and not readonly, so any code can reassign these names.
		/// </summary>
		public static string SkinGroupOpenButton = "GroupOpenButton";
		public static string SkinGroupCloseButton = "GroupCloseButton";
		public static string SkinItem = "Item";
		public static string SkinBackground = "Background";
		public static string SkinGroupHeader = "GroupHeader";
		public static string SkinGroupFooter = "GroupFooter";
		public static string SkinGroupClient = "GroupClient";
		public static string SkinScrollUp = "ScrollUpButton";
		public static string SkinScrollDown = "ScrollDownButton";
		public static string SkinGroupClientLinksStrip = "GroupClientLinksStrip";
		#endregion

		public XtraNavBarSkins()
		{
		}
	}
}
