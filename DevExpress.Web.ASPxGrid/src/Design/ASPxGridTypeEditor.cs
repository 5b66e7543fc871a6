/*
 * Chooses which designer frame opens when an ASPxGrid collection value is edited.
 * ASPxGridTypeEditor passes the value to the static CreateTypeEditorSelector, which returns a
 * selector whose GetFrameType and GetFrameCaption supply the frame type and its title. The
 * captions are read from ASPxGridDesignerItemsManager fields at call time.
 */
using System.Windows.Forms;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxGrid.Design.Frames;

namespace DevExpress.Web.ASPxGrid.Design {
    public class ASPxGridTypeEditor : ASPxTypeEditor {
        protected override TypeEditorSelectorBase CreateEditorSelector(object objValue) {
            return ASPxGridTypeEditorSelectorBase.CreateTypeEditorSelector(objValue);
        }
    }
}

namespace DevExpress.Web.ASPxGrid.Design {
    abstract class ASPxGridTypeEditorSelectorBase : TypeEditorSelectorBase {
        public static TypeEditorSelectorBase CreateTypeEditorSelector(object objValue) {
            // Selectors that the base class recognizes take precedence; only a null result falls
            // through to the grid's own checks.
            TypeEditorSelectorBase result = TypeEditorSelectorBase.CreateTypeEditorSelector(objValue);
            if (result != null)
                return result;
            // The checks run in this order and the first match returns, so a value that is an
            // instance of more than one listed type gets the earlier selector; a value that
            // matches none yields null.
            if (objValue is ButtonBarItemCollection)
                return new ButtonBarItemCollectionTypeEditorSelector();
            if (objValue is ColumnCollection)
                return new ColumnCollectionTypeEditorSelector();
            if (objValue is ButtonBarCollection)
                return new ButtonBarCollectionTypeEditorSelector();
            if (objValue is StatusBarCollection)
                return new StatusBarCollectionTypeEditorSelector();
            if (objValue is SummaryItemCollection)
                return new SummaryItemCollectionTypeEditorSelector();
            if (objValue is StatusBarItemCollection)
                return new StatusBarItemCollectionTypeEditorSelector();
            return null;
        }
    }

    /// <summary>
    /// The ButtonBarItemCollection and ColumnCollection selectors read captions that
    /// ASPxGridDesignerItemsManager inherits rather than its own fields.
    /// </summary>
    class ButtonBarItemCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(BarItemsCollectionEdtorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.BarItemsItemNavBarCaption;
        }
    }

    class ColumnCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(ColumnCollectionEditorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.ColumnsItemNavBarCaption;
        }
    }

    class ButtonBarCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(ButtonBarsEditorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.ButtonBarsItemNavBarCaption;
        }
    }
    class StatusBarCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(StatusBarsEditorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.StatusBarsItemNavBarCaption;
        }
    }
    /// <summary>
    /// A SummaryItemCollection value opens GroupSummaryEditorFrame titled "Group Summary", the same
    /// frame and caption as the designer's Group Summary item.
    /// </summary>
    class SummaryItemCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(GroupSummaryEditorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.SummaryItemNavBarCaption;
        }
    }
    class StatusBarItemCollectionTypeEditorSelector : ASPxGridTypeEditorSelectorBase {
        public override System.Type GetFrameType() {
            return typeof(StatusBarItemsEditorFrame);
        }
        public override string GetFrameCaption() {
            return ASPxGridDesignerItemsManager.StatusBarItemsItemNavBarCaption;
        }
    }
}
