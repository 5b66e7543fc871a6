/*
 * Supplies text box behaviour: it creates TextBoxProperties, and answers max length and text mode
 * from them.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Security.Permissions;

namespace DevExpress.Web.ASPxDataControls {
	public partial class ASPxTextBox : ASPxTextBoxBase {
		#region Editor Initialization
		public ASPxTextBox()
			: base() { }
		internal ASPxTextBox(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
		protected override EditorProperties CreateEditorProperties() {
			return new TextBoxProperties(this);
		}
		#endregion
		protected override int GetMaxLength() {
			return EditorProperties.MaxLength;
		}
		protected override TextMode GetTextMode() {
			return EditorProperties.TextMode;
		}
		/// <summary>
		/// Names the client class so the generated script builds an ASPxClientTextBox object.
		/// </summary>
		protected internal override string GetClientScriptObjectClass() {
			return TextBoxClientScriptObjectClass;
		}
	}
}
