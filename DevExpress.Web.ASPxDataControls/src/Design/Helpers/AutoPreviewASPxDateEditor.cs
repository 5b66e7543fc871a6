/*
 * Builds the preview attribute for date editors by setting SelectedDate to the current moment,
 * formatted with the invariant culture so the text does not depend on the designer machine's
 * regional settings.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
    public class AutoPreviewASPxDateEditor : AutoPreviewASPxWebControl {
        public AutoPreviewASPxDateEditor(WebControl control) : base(control) {
        }
        public override string GetAspxPropertiesDeclaration(string tagPrefix) {
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(DateTime));
            return "SelectedDate=\"" + converter.ConvertToString(null, System.Globalization.CultureInfo.InvariantCulture, DateTime.Now) + "\"";
        }
    }
}
