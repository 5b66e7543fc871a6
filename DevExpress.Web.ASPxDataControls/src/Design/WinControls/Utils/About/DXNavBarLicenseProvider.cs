/*
 * Overrides only the product number array that the inherited license provider reads.
 */
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.About {
	public class DXNavBarLicenseProvider : DXLicenseProvider {
		protected override int[] Product { get { return new int[] { 70, 104, 700, 710 }; } }
	}
}
