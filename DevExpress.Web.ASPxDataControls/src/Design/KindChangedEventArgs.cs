/*
 * Declares the handler signature for events that carry KindChangedEventArgs.
 */
namespace DevExpress.Web.ASPxDataControls.Design
{
	public delegate void KindChangedHandler(object sender, KindChangedEventArgs e);
}
