/*
 * Supplies fixed attribute text for two editor previews: the check box gets a caption, and the
 * spin editor is declared holding the number zero.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
    public class AutoPreviewASPxCheckBoxEditor : AutoPreviewASPxWebControl {
        public AutoPreviewASPxCheckBoxEditor(WebControl control) : base(control) {
        }
        public override string GetAspxPropertiesDeclaration(string tagPrefix) {
            return "Text=\"ASPxCheckBox\"";
        }
    }
    public class AutoPreviewASPxSpinEditor : AutoPreviewASPxWebControl {
        public AutoPreviewASPxSpinEditor(WebControl control) : base(control) {
        }
        public override string GetAspxPropertiesDeclaration(string tagPrefix) {
            return "Number=\"0\"";
        }
    }
}
