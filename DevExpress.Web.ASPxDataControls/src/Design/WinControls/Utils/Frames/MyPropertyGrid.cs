/*
 * Wraps the Windows Forms PropertyGrid for use inside designer frames and hides it from the
 * toolbox. It makes the protected events-button switch and flat toolbar drawing public.
 */
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames
{
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;

	[ToolboxItem(false)]
	public class MyPropertyGrid : PropertyGrid
	{
		private System.ComponentModel.Container components = null;

		public MyPropertyGrid()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing ) {
			if(disposing) {
				// Clearing Site detaches the grid from its designer host before the base cleanup
				// runs.
				Site = null;
				if(components != null) components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected virtual void ShowContextMenu() {
			if(Site == null) return;
			IMenuCommandService svr = (IMenuCommandService)Site.GetService(typeof(IMenuCommandService));
		}

		protected override void WndProc(ref Message msg) {
			base.WndProc(ref msg);
		}

		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		public void ShowEvents(bool show) {
			// Calls the protected base method so outside code can show or hide the events button.
			base.ShowEventsButton(show);
		}

		public bool DrawFlat {
			get { return DrawFlatToolbar; }
			set { DrawFlatToolbar = value; }
		}
	}
}
