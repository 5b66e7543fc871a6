/*
 * Signature for handlers that receive the sending object and an ItemEventArgs.
 */
using System.Windows.Forms;

namespace DevExpress.Web.ASPxGrid {
	public delegate void ItemEventHandler(object sender, ItemEventArgs e);
}
