/*
 * Offers the grid as a control set for automatic preview. The constructor sets the tag prefix used
 * in the preview markup, and the properties give the identifier, display name, namespace and
 * assembly the set is known by.
 */
using DevExpress.Web.ASPxDataControls.Design.Helpers;
namespace DevExpress.Web.ASPxGrid.ASPxGridDesigner.Helpers {
    public class AutoPreviewASPxWebControls : AutoPreviewControlSet {
        public AutoPreviewASPxWebControls()
            : base() {
            base.TagPrefix = "pvdwg";
        }
        #region Properties
        public override object UniqueID { 
            get { return 10; }
        }
        public override string DisplayName {
            get {return "DevExpress Grid"; }
        }
        public override string Namespace {
            get { return "DevExpress.Web.ASPxGrid"; }
        }
        public override string Assembly {
            get { return "DevExpress.Web.ASPxGrid.v6.2"; }
        }
        #endregion Properties
        #region override CreateControls()
        protected override void CreateControls() {
            // Only one preview control is added, and it wraps a newly built grid rather than a
            // grid taken from the page.
            base.AddControl(new AutoPreviewASPxGrid(new ASPxGrid()));
        }
        #endregion
    }
}
