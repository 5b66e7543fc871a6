/*
 * Renders the hyperlink editor's read-only view as an anchor inside a span, showing either an
 * image or formatted text, and builds the script that sets up its client-side object. BindValues
 * copies the link address from the data row column named by EditorProperties.NavigateURLField into
 * NavigateURLValue. GetNavigateURLString later reads that value through NavigateURL to build the
 * href. Values set on EditorProperties (Text, NavigateURL) take precedence over the bound or
 * instance values, both when rendering and in the flags written to the client script.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Security.Permissions;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	public partial class ASPxHyperLink : ASPxTextEditBase {
		internal static readonly string HyperLinkClientScriptObjectClass = "ASPxClientHyperLink";

		protected DataControllerColumn navigateURLDataControllerColumn = null;

		#region Editor Initialization
		public ASPxHyperLink()
			: base() {
			// A hyperlink created from markup starts out not in edit mode, while the internal
			// constructor takes the mode from its caller.
			fEditMode = false;
		}
		internal ASPxHyperLink(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
		protected override EditorProperties CreateEditorProperties() {
			return new HyperLinkProperties(this);
		}
		#endregion
		#region BindValues
		/// <summary>
		/// After the base binding, the URL is taken from the same row. A null row sets
		/// NavigateURLValue to null, so NavigateURL reads "". When no URL column is found (index
		/// -1), NavigateURLValue keeps whatever it held before.
		/// </summary>
		public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			base.BindValues(row, value, renderValueDirectly);
			if(GetNavigateURLFieldIndex() > -1)
				NavigateURLValue = (row!=null) ? row[GetNavigateURLFieldIndex()] : null;
		}
		#endregion
		#region Viewer Rendering
		/// <summary>
		/// HtmlTextWriter attaches pending attributes and styles to the next tag it opens, so each
		/// group must be added before its RenderBeginTag. The span takes the id (stand-alone only),
		/// class, style and tooltip. The anchor takes href, target, access key, tab index,
		/// disabled, color and size.
		/// </summary>
		protected override void RenderViewer(HtmlTextWriter writer) {
			if(StandAlone)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			string navigateURLString = GetNavigateURLString();
			if(navigateURLString != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Href, navigateURLString);
			string target = EditorProperties.Target;
			if(target != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Target, target);
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(!GetViewerStyle().ForeColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(GetViewerStyle().ForeColor));
			// With an explicit editor size, the anchor is stretched to 100% of the span rather
			// than repeating the size itself.
			if(!EditorWidth.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			if(!EditorHeight.IsEmpty) 
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.RenderBeginTag(HtmlTextWriterTag.A);
			// Image size comes from ImageWidth/ImageHeight. If those are unset, a stand-alone
			// editor falls back to its own size, and an editor inside a data control gets no size
			// style. The alt text is the same text that would be shown without an image.
			if(EditorProperties.ImageURL != "") {
				if(!EditorProperties.ImageWidth.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorProperties.ImageWidth.ToString());
				else if (StandAlone) {
					if(!EditorWidth.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
				}
				if(!EditorProperties.ImageHeight.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorProperties.ImageHeight.ToString());
				else if (StandAlone) {
					if(!EditorHeight.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, GetViewerText());
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute("src", EditorProperties.ImageURL);
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			} else
				writer.Write(GetViewerText());
			// Closes the anchor and then the span, in reverse order of opening.
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		#endregion
		protected internal override string GetClientScriptObjectClass() {
			return HyperLinkClientScriptObjectClass;
		}
		/// <summary>
		/// The format string, the fixed flags and the field index are written only when non-empty
		/// or found. The fixed flags mirror the precedence used by GetViewerText and
		/// GetNavigateURLString. The field index is sent only in client-side mode.
		/// </summary>
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string code = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			if(EditorProperties.NavigateURLFormatString != "")
				code += localVarName + ".navigateURLFormatString = \"" + EditorProperties.NavigateURLFormatString + "\";\n";
			if(EditorProperties.NavigateURL != "")
				code += localVarName + ".fixedNavigateURL = true;\n";
			if(EditorProperties.Text != "")
				code += localVarName + ".fixedText = true;\n";
			if(IsClientSideMode() && GetNavigateURLFieldIndex() > -1)
				code += localVarName + ".navigateURLFieldIndex = " + GetNavigateURLFieldIndex() + ";\n";
			return code;
		}
		/// <summary>
		/// Example: EditorProperties.Text "" and Text "abc" give "abc", which is then formatted
		/// with DataFormatString and converted to its HTML form. An empty result becomes
		/// "[SiteName]" at design time, or "&amp;nbsp;" for an up-level Netscape browser.
		/// </summary>
		protected override string GetViewerText() {
			string viewerText = (EditorProperties.Text != "") ? EditorProperties.Text : Text;
			viewerText = Utils.FormatDataValue(viewerText, EditorProperties.DataFormatString, false, GetCurrentCulture());
			viewerText = Utils.GetValueHTMLRepresentation(viewerText, IsHtmlTagsInValuesEnabled());
			if (viewerText == "" && this.DesignTime && Site != null)
				viewerText = "[" + Site.Name + "]";
			if (IsNetscapeUpLevel && viewerText == "")
				viewerText = "&nbsp;";
			return viewerText;
		}
		/// <summary>
		/// Precedence is EditorProperties.NavigateURL, then NavigateURL, then the displayed Text.
		/// Example: only Text "page.aspx" set gives "page.aspx", which is then passed through
		/// NavigateURLFormatString. RenderViewer omits href when the result is "".
		/// </summary>
		protected virtual string GetNavigateURLString() {
			string navigateURL = (EditorProperties.NavigateURL != "") ? EditorProperties.NavigateURL : NavigateURL;
			if(navigateURL == "")
				navigateURL = Text;
			navigateURL = Utils.FormatDataValue(navigateURL, EditorProperties.NavigateURLFormatString, false, GetCurrentCulture());
			return navigateURL;
		}
		#region NavigateURLField support
		/// <summary>
		/// Returns the column index of NavigateURLField, or -1 when there is no data controller or
		/// the column lookup yields null.
		/// </summary>
		private int GetNavigateURLFieldIndex() {
			ASPxDataController dataController = GetDataController();
			if(dataController != null) {
				DataControllerColumn column = dataController.Columns[EditorProperties.NavigateURLField];
				return (column==null) ? -1 : column.Index;
			}	
			return -1;
		}
		private bool CheckNavigateURLField() {
			if(DataController != null) {
				DataControllerColumn column = DataController.Columns[EditorProperties.NavigateURLField];
				return column != null;
			}
			return false;
		}
		#endregion
		protected override bool IsServerFormRequired() {
			return false;
		}
	}
}
