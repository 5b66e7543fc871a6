/*
 * Shows the full property editor window for a sited web control, with WebControlEditor as its
 * designer. InitEditingObject titles the window from the component's site name and then passes the
 * stored startup info to the frame and applies it. StartUpInfo must therefore be set before
 * InitEditingObject is called. A static flag tracks whether an editor window is active.
 */
namespace DevExpress.Web.ASPxDataControls.Design{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
	using DevExpress.Web.ASPxDataControls.Design.Helpers;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Controls;
	using DevExpress.Web.ASPxDataControls.Design.Frames;
	using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames;

	public class WebControlDesignerForm : BaseDesignerForm{

		private System.ComponentModel.IContainer components = null;

		private StartUpInfoBase startUpInfo;

		/// <summary>
		/// The flag is static, so it is shared by every window: activation sets it true and closing
		/// sets it false, whichever window raised the event.
		/// </summary>
		public static bool IsRuning = false;

		public WebControlDesignerForm() {
			InitializeComponent();
			// Set after InitializeComponent, so this size replaces whatever the layout code set.
			ClientSize = new System.Drawing.Size( 760, 410 );
		}


		public ASPxFrame Frame {
			get {
				return XF as ASPxFrame;
			}
		}

		public StartUpInfoBase StartUpInfo {
			set {
				startUpInfo = value;
			}
		}

		protected override void CreateDesigner() {
			ActiveDesigner = new WebControlEditor( EditingComponent );
		}

		/// <summary>
		/// Type names are looked up in this assembly first; only when that fails does the base
		/// class resolve them.
		/// </summary>
		protected override Type ResolveType(string type) {
			Type ret = typeof( WebControlDesignerForm ).Assembly.GetType( type );
			if (ret != null) {
				return ret;
			}
			return base.ResolveType( type );
		}



		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent() {

			this.SuspendLayout();

			this.Name = "WebControlDesignerForm";
			this.Closed += new EventHandler( WebControlDesignerForm_Closed );
			this.Activated += new EventHandler( WebControlDesignerForm_Activated );

			this.ResumeLayout( false );

		}


		public override void InitEditingObject( object editingObject ) {
			InitEditingObject( editingObject, "" );
		}

		/// <summary>
		/// editingObject must be an IComponent with a non-null Site, or building the title throws
		/// NullReferenceException; Frame is null when XF is not an ASPxFrame.
		/// </summary>
		public override void InitEditingObject( object editingObject, string designerName ) {
			base.InitEditingObject (editingObject, designerName);

			Text = (editingObject as IComponent).Site.Name + " Property Editor";

			Frame.StartUpInfo = startUpInfo;
			Frame.ApplyStartUpInfo();
		}

		private void WebControlDesignerForm_Closed(object sender, System.EventArgs e) {
			IsRuning = false;
		}

		private void WebControlDesignerForm_Activated(object sender, System.EventArgs e) {
			IsRuning = true;
		}

	}
}
