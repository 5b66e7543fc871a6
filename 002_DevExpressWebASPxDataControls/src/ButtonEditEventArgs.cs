/*
 * Event argument types that carry the name of the raised event. A subclass adds the index of the
 * clicked editor button. Both get their values only from their constructors and expose them
 * read-only.
 */
using System;

namespace DevExpress.Web.ASPxDataControls {
    public class ExtendedEventArgs : EventArgs {
        private string eventName;
        public string EventName { get { return eventName; } }
        public ExtendedEventArgs(string eventName) {
            this.eventName = eventName;
        }
    }

    public class ButtonEditClickEventArgs : ExtendedEventArgs {
        private int buttonIndex = 0;
        public int ButtonIndex { get { return buttonIndex; } }
        public ButtonEditClickEventArgs(string eventName, int buttonIndex) : base(eventName) {
            this.buttonIndex = buttonIndex;
        }
    }
}
