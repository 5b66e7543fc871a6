/*
 * An HtmlTextWriter over a given TextWriter that writes no indentation and keeps its own NewLine
 * string, which starts empty.
 */
using System.Windows.Forms;
using System.Web                        ;
using System.Web.UI;
using System.ComponentModel.Design      ;
using System.IO                         ;
using System.Xml.Schema                 ;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
    public class HtmlTextWriterEx : HtmlTextWriter {
		private string newLine = "";
        public HtmlTextWriterEx(TextWriter writer) : base(writer) {
        }
        public HtmlTextWriterEx(TextWriter writer, string tabString) : base(writer, tabString) {
        }
		public override string NewLine {
			get { return newLine; }
			set { newLine = value; }
		}
		/// <summary>
		/// The empty body means no tab strings are written before lines, whatever the indent level.
		/// </summary>
		protected override void OutputTabs() {
		}
    }
}
