/*
 * Before standard initialization, the markup Value attribute is moved to ValueString, so the
 * parser assigns the raw text to the ValueString property instead.
 */
using System;
using System.Collections;
using System.Web.UI;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class EditorListItemBuilder : ControlBuilder {
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName,
			string id, IDictionary attribs) {
			attribs["ValueString"] = attribs["Value"];
			attribs.Remove("Value");
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
