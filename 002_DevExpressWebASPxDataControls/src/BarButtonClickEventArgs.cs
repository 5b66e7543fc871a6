/*
 * Carries the bar button item that was clicked, plus a Handled flag that starts false and that
 * event handlers may set.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI.WebControls;

	public class BarButtonClickEventArgs : EventArgs {
		public BarButtonItem BarButton { get { return barButton; } }
		public bool Handled { get { return handled; } set { handled = value; } }
		private BarButtonItem barButton = null;
		private bool handled = false;

		public BarButtonClickEventArgs(BarButtonItem barButton) {
			this.barButton = barButton;
		}
	}
}
