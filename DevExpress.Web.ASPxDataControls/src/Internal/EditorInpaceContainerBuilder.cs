/*
 * A control builder for inplace container markup that reads the EditorType attribute before
 * standard initialization. It exposes that value so nested editor-properties builders can pick the
 * matching properties type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorInpaceContainerBuilder : ControlBuilder {
		protected EditorType fEditorType;
		public EditorType EditorType {
			get { return fEditorType;}
		}
		protected EditorType GetEditorType(Type type, System.Collections.IDictionary attribs) {
			string editorType = (string)attribs["EditorType"];
			// A missing or empty attribute gives TextBox. Otherwise the enum's converter parses
			// the text, so "DateEdit" becomes EditorType.DateEdit.
			if(editorType == null || editorType == "") return EditorType.TextBox;
			return (EditorType)TypeDescriptor.GetConverter(typeof(EditorType)).ConvertFromString(editorType);
		}
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName,
			string id, IDictionary attribs) {
			fEditorType = GetEditorType(type, attribs);
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
