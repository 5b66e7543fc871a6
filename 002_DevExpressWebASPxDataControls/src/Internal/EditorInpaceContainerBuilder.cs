/*
 * Captures the EditorType attribute from a container's markup tag during parsing and exposes it.
 * EditorPropertiesBuilder reads it to pick the settings type for the nested tag.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorInpaceContainerBuilder: ControlBuilder{
		protected EditorType fEditorType;
		public EditorType EditorType { get { return fEditorType; } }
		protected EditorType GetEditorType(Type type, IDictionary attribs) {
			string stringValue = (string) attribs["EditorType"];
			// A missing or empty attribute yields TextBox, not Default. Any other text goes
			// through the enum's type converter, which raises an exception on a name it cannot
			// convert.
			if((stringValue != null) && (stringValue != "")){
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(EditorType));
				return (EditorType)converter.ConvertFromString(stringValue);
			}
			return EditorType.TextBox;
		}
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
			fEditorType = GetEditorType(type, attribs);
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
