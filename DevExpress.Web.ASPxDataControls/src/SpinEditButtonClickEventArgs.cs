/*
 * Event data for a spin button click, carrying the decimal step passed in as Offset, which
 * handlers may change.
 */
namespace DevExpress.Web.ASPxDataControls {
    public class SpinEditButtonClickEventArgs : ExtendedEventArgs {
        private decimal offset = 0;

        public decimal Offset {
            get { return offset; }
            set { offset = value;  }
        }

        public SpinEditButtonClickEventArgs(string eventName, decimal offset) : base(eventName) {
            this.offset = offset;
        }
    }
}
