/*
 * Handler signature for text-change notifications that carry plain EventArgs.
 */
namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	using System;

	public delegate void TextChangedHandler(object sender, EventArgs e);
}
