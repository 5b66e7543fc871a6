/*
 * A plain bar button. It builds its controls in CreateItemHierarchy and styles them in
 * PrepareItemHierarchy, so creation must run before preparation. An indent cell is added only when
 * HorizontalIndent is set. The button gets its own cell unless a template exists and
 * Bar.InstantiateTemplatesInButtons is false.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls;
    using DevExpress.Web.ASPxDataControls.Internal;

    public class BarButton : BarButtonItem {

        public BarButton() : base() {}
        public BarButton(BarButtonType buttonType) : base(buttonType) {}

        protected internal override void CreateItemHierarchy(WebControl parentControl) {
            if(!HorizontalIndent.IsEmpty)
                CreateIndentCell(parentControl, ref fItemIndentCell);
            if(GetTemplate() == null || Bar.InstantiateTemplatesInButtons) {
                CreateCell(parentControl, ref fItemCell);
                // Re-targets the parent so that CreateButton places the button inside the new
                // cell.
                parentControl = fItemCell;
            }
            CreateButton(parentControl, ref fButton, ref fTemplateContainer);
        }

        protected internal override void PrepareItemHierarchy() {
            PrepareCell(fItemCell);
            PrepareIndentCell(fItemIndentCell);
            PrepareButton(fButton);
            PrepareTemplateContainer(fTemplateContainer);
        }
    }
}
