/*
 * A text box for an address with a button that opens the host's URL builder through
 * ImageUrlEditor, using the service provider the frame hands over. Key presses in the text box
 * are raised as the picker's own KeyPress.
 */
namespace DevExpress.Web.ASPxDataControls.Design.UIControls {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;

	[ToolboxItem(false)]
	public class UrlPicker : System.Windows.Forms.UserControl, IServiceProviderRequirer {
		private System.Windows.Forms.TextBox tbUrl;
		private System.Windows.Forms.Button bBrowse;
		private IServiceProvider serviceProvider = null;

		public UrlPicker() {
			tbUrl = new TextBox();
			tbUrl.Dock = DockStyle.Fill;
			tbUrl.KeyPress += new KeyPressEventHandler(tbUrl_KeyPress);
			bBrowse = new Button();
			bBrowse.Text = "...";
			bBrowse.Dock = DockStyle.Right;
			bBrowse.Width = 24;
			bBrowse.Click += new EventHandler(bBrowse_Click);
			Controls.AddRange(new Control[] { tbUrl, bBrowse });
			Height = tbUrl.PreferredHeight;
		}

		public IServiceProvider ServiceProvider {
			get { return serviceProvider; }
			set { serviceProvider = value; }
		}
		[Browsable(true)]
		public override string Text {
			get { return tbUrl.Text; }
			set { tbUrl.Text = value; }
		}

		private void tbUrl_KeyPress(object sender, KeyPressEventArgs e) {
			OnKeyPress(e);
		}
		/// <summary>
		/// Without a service provider there is no builder to ask, so the button does nothing; a
		/// changed address is validated as if typed.
		/// </summary>
		private void bBrowse_Click(object sender, EventArgs e) {
			if(ServiceProvider == null) return;
			string url = new ImageUrlEditor().EditValue(null, ServiceProvider, Text) as string;
			if(url == null || url == Text) return;
			Text = url;
			tbUrl.Focus();
			OnValidating(new CancelEventArgs());
		}
	}
}
