/*
 * Signature for handlers that receive the raising object and an EmbeddedControlEventArgs.
 */
namespace DevExpress.Web.ASPxGrid {
	public delegate void EmbeddedControlEventHandler(object source, EmbeddedControlEventArgs e);
}
