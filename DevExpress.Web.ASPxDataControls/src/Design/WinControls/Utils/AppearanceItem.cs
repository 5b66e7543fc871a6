/*
 * Windows Forms menu item that carries a look-and-feel style and attaches the supplied handler to
 * its Click event at construction; Dispose detaches that same handler.
 */
using System;
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design.WinControls.LookAndFeel;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils
{
    public class AppearanceItem : MenuItem
    {
        EventHandler handler;
        ActiveLookAndFeelStyle style;

        public AppearanceItem(string text, EventHandler handler) : this(text, handler, ActiveLookAndFeelStyle.Flat) { }
        public AppearanceItem(string text, EventHandler handler, ActiveLookAndFeelStyle style) {
            Text = text;
            this.style = style;
            this.handler = handler;
            Click += handler;
        }
        public ActiveLookAndFeelStyle Style {
            get { return style; }
        }
        protected override void Dispose(bool disposing) {
            // The handler is removed only while disposing, but the field is cleared either way, so
            // a second Dispose finds null and skips the removal.
            if(disposing && handler != null) Click -= handler;
            handler = null;
            base.Dispose(disposing);
        }
    }
}
