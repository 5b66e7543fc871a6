/*
 * Produces preview markup for list-style editors: the first item is selected, and an
 * EditorProperties/Items block of placeholder items is generated. The radio button list shows 3
 * items and the other list editors show 10.
 */
using System;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Design.Helpers {
	public class AutoPreviewASPxListEditor: AutoPreviewASPxWebControl {
		public AutoPreviewASPxListEditor(WebControl control): base(control) {}
		public override string GetAspxPropertiesDeclaration(string tagPrefix) {
			// Index 0 is only meaningful while GetItemCount returns at least one item.
			return "SelectedIndex=\"0\"";
		}
		public override string GetAspxInnerPropertiesDeclaration(string tagPrefix) {
			string result = "\t<EditorProperties>\n";
			result += "\t\t<Items>\n";
			for(int i = 0; i < GetItemCount(); i++)
				result += String.Format("\t\t\t<{0}:EditorListItem Text=\"Item{1}\" Value=\"System.String:Item{1}\"></{0}:EditorListItem>\n", tagPrefix, i);
			result += "\t\t</Items>\n";
			result += "\t</EditorProperties>";
			return result;
		}
		protected virtual int GetItemCount() {
			return 10;
		}
	}
	public class AutoPreviewASPxRadioButtonListEditor: AutoPreviewASPxListEditor {
		public AutoPreviewASPxRadioButtonListEditor(WebControl control): base(control) {}
		protected override int GetItemCount() {
			return 3;
		}
	}
}
