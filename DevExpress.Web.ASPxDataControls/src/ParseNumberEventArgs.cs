/*
 * Event data for parsing a number string: a handler reads NumberString, can store a result in
 * Number and can set Handled.
 */
namespace DevExpress.Web.ASPxDataControls {
    public class ParseNumberEventArgs : ExtendedEventArgs {
        /// <summary>
        /// Number starts at 0 and Handled at false until a handler changes them.
        /// </summary>
        private double number = 0;
        private string numberString = "";
        private bool handled = false;

        public double Number {
            get { return number; }
            set { number = value; }
        }

        public string NumberString {
            get { return numberString; }
            set { numberString = value; }
        }

        public bool Handled {
            get { return handled; }
            set { handled = value; }
        }

        public ParseNumberEventArgs(string eventName, string numberString)
            : base(eventName) {
            this.numberString = numberString;
        }
    }
}
