/*
 * A concrete drop-down list editor. It supplies DropDownListProperties as its settings. It treats
 * the drop-down as editable only when those settings select the DropDown style. The base class
 * then marks the client object editable, lets the combo text accept typing and accepts typed text
 * on postback.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Web;
using System.Web.UI.WebControls.WebParts;

namespace DevExpress.Web.ASPxDataControls {
	public class ASPxDropDownList: ASPxDropDownListBase {
        public ASPxDropDownList(): base() { }
        internal ASPxDropDownList(EditorProperties editorProperties, bool editMode)
            : base(editorProperties, editMode) {
        }
        [PersistenceMode(PersistenceMode.InnerProperty), Category("Properties"), NotifyParentProperty(true)]
        [Description("Gets or sets the properties specific to the  control. ")]
        public new DropDownListProperties EditorProperties {
			// The cast yields null if the base holds settings of another type.
			get { return base.EditorProperties as DropDownListProperties; }
			set { base.EditorProperties = value; }
		}
        
        protected override EditorProperties CreateEditorProperties() {
			return new DropDownListProperties(this);
		}
		protected override bool IsDropDownEditable() {
			return EditorProperties.Style == DropDownListStyle.DropDown;
		}
	}
}
