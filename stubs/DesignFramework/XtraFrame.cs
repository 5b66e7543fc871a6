/*
 * Stands in for the editor-page base class of the maker's WinForms design library: a user control
 * with a caption line on top and a main panel under it, which a designer form fills from the init
 * info it hands over (edited object, caption, image).
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Frames {
	public class XtraFrame : UserControl {
		protected Label lbCaption;
		protected Panel pnlMain;
		XtraFrameBaseInit initInfo;

		public XtraFrame() {
			lbCaption = new Label();
			lbCaption.Name = "lbCaption";
			lbCaption.Dock = DockStyle.Top;
			lbCaption.Height = 24;
			lbCaption.TextAlign = ContentAlignment.MiddleLeft;
			lbCaption.Font = new Font("Tahoma", 9F, FontStyle.Bold);
			pnlMain = new Panel();
			pnlMain.Name = "pnlMain";
			pnlMain.Dock = DockStyle.Fill;
			Controls.Add(pnlMain);
			Controls.Add(lbCaption);
		}

		public XtraFrameBaseInit InitInfo {
			get { return initInfo; }
		}

		public object EditingObject {
			get { return initInfo == null ? null : initInfo.EditingObject; }
		}

		/// <summary>
		/// Takes the init info and shows its caption and image in the caption line.
		/// </summary>
		public virtual void InitFrame(XtraFrameBaseInit initInfo) {
			this.initInfo = initInfo;
			if(initInfo == null) return;
			lbCaption.Text = initInfo.Caption;
			lbCaption.Image = initInfo.ImgBitmap;
			lbCaption.ImageAlign = ContentAlignment.MiddleRight;
		}
	}
}
