/*
 * Creates the popup service controller, and in a variant tracks each shown popup with a HookPopup.
 * CreateController always returns a plain WinPopupController. HookPopupController adds one
 * HookPopup per PopupShowing call. On PopupClosed it removes and disposes the first HookPopup
 * wrapping that popup, and a close for an untracked popup does nothing.
 */
using System.Collections;
using System.Windows.Forms;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Win;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.XtraEditors.Controls {
    public class PopupController {
        public static IPopupServiceControl CreateController() {
            return new WinPopupController();
        }
    }

    public class HookPopupController : WinPopupController {
        ArrayList Popups;

        public HookPopupController() : base() {
            this.Popups = new ArrayList();
        }

        protected virtual HookPopup FindPopup(IPopupControl popup) {
            for(int i = 0; i < Popups.Count; i++) {
                HookPopup pp = Popups[i] as HookPopup;
                if(pp.Popup == popup) return pp;
            }
            return null;
        }
        public override void PopupClosed(IPopupControl popup) {
            HookPopup pp = FindPopup(popup);
            if(pp != null) {
                Popups.Remove(pp);
                pp.Dispose();
            }
        }

        public override void PopupShowing(IPopupControl popup) {
            Popups.Add(new HookPopup(popup));
        }
    }

}
