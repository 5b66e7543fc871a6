/*
 * A control builder for editor-properties markup. When nested in an inplace container, it replaces
 * the declared type with the one mapped from the container's EditorType, then rewrites certain
 * attributes before standard initialization.
 */
using System;
using System.Web.UI;
using System.Collections;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorPropertiesBuilder : ControlBuilder {
		private void InitializeEditorProperties(Type type, IDictionary attribs) {
			// Matches exact types and subclasses. ValueChecked and ValueUnchecked, when present,
			// move to their string-typed counterparts so the raw markup text is assigned as a
			// string.
			if(type == typeof(CheckBoxProperties) || type.IsSubclassOf(typeof(CheckBoxProperties))) {
				object val = attribs["ValueChecked"];
				if(val != null) {
					attribs["ValueCheckedString"] = val; 
					attribs.Remove("ValueChecked");
				}
				val = attribs["ValueUnchecked"];
				if(val != null) {
					attribs["ValueUncheckedString"] = val;
					attribs.Remove("ValueUnchecked");
				}
				return;
			}
			if(type == typeof(LookupProperties) || type.IsSubclassOf(typeof(LookupProperties))) {
				object val = attribs["ListDataSource"];
				if(val != null && val is string) {
					string stringVal = (string)val;
					// Removes the binding delimiters and every "#", so "<%# Source1 %>" becomes
					// "Source1". The original ListDataSource attribute is kept.
					stringVal = stringVal.Replace("<%", "").Replace("#", "").Replace("%>", "").Trim();
					attribs["ListDataSourceString"] = stringVal;
				}
				return;
			}
		}
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName,
			string id, IDictionary attribs) {
			EditorInpaceContainerBuilder parent = parentBuilder as EditorInpaceContainerBuilder;
			if(parent != null) {
				// The type comes from the parent's parsed EditorType, so the nested tag's own type
				// is overridden.
				type = EditorTypeManager.GetEditorPropertiesByEditorType(parent.EditorType);
			}
			InitializeEditorProperties(type, attribs);
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
