/*
 * Rewrites every tag attribute whose value is exactly "Ok" to "Post" before normal ControlBuilder
 * initialization.
 */
using System;
using System.Web.UI;
using System.Collections;

namespace DevExpress.Web.ASPxGrid.Internal {
	public class RowBtnColumnBuilder : ControlBuilder {
		public RowBtnColumnBuilder() {
		}
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type, string tagName, string id, IDictionary attribs) {
			bool removed = true;
			while(removed) {
				removed = false;
				foreach(object key in attribs.Keys)
					if((string)attribs[key] == "Ok") {
						attribs[key] = "Post";
						removed = true;
						// Stops and rescans after each change, because writing to the dictionary
						// while enumerating its keys can invalidate the enumerator.
						break;
					}
			}
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
