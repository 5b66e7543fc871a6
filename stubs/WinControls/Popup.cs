// Stands in for the popup service and menu manager interfaces of the control maker's WinForms utility library, which
// XtraEditors/Controls/PopupController.cs and Utils/Menu/DXPopupStandardMenu.cs use: IPopupControl, IPopupServiceControl,
// WinPopupController (keeps one popup open at a time), HookPopup (closes its popup when a mouse button is pressed
// outside it) and IDXMenuManager.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Menu;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Win {
	public interface IPopupControl {
		Control PopupWindow { get; }
		void ClosePopup();
	}

	public interface IPopupServiceControl {
		void PopupShowing(IPopupControl popup);
		void PopupClosed(IPopupControl popup);
	}

	// Showing a popup closes the one shown before.
	public class WinPopupController : IPopupServiceControl {
		IPopupControl current;
		public virtual void PopupShowing(IPopupControl popup) {
			if(current != null && current != popup) current.ClosePopup();
			current = popup;
		}
		public virtual void PopupClosed(IPopupControl popup) {
			if(current == popup) current = null;
		}
	}

	public class HookPopup : IMessageFilter, IDisposable {
		IPopupControl popup;
		public HookPopup(IPopupControl popup) {
			this.popup = popup;
			Application.AddMessageFilter(this);
		}
		public IPopupControl Popup { get { return popup; } }
		public void Dispose() {
			if(popup == null) return;
			Application.RemoveMessageFilter(this);
			popup = null;
		}
		// WM_LBUTTONDOWN, WM_RBUTTONDOWN, WM_MBUTTONDOWN, WM_NCLBUTTONDOWN, WM_NCRBUTTONDOWN in a window outside the
		// popup close it, after the filters have run (closing disposes this filter).
		bool IMessageFilter.PreFilterMessage(ref Message m) {
			if(m.Msg != 0x201 && m.Msg != 0x204 && m.Msg != 0x207 && m.Msg != 0xA1 && m.Msg != 0xA4) return false;
			Control window = popup == null ? null : popup.PopupWindow;
			if(window == null || !window.Visible || !window.IsHandleCreated) return false;
			Control target = Control.FromChildHandle(m.HWnd);
			if(target != window && (target == null || !window.Contains(target)))
				window.BeginInvoke(new MethodInvoker(popup.ClosePopup));
			return false;
		}
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Menu {
	public interface IDXMenuManager {
		void ShowPopupMenu(DXPopupMenu menu, Control control, Point pos);
	}
}
