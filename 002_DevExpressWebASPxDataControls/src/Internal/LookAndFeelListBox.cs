/*
 * Renders a list box as an HTML table inside its base class's scrolling frame, and emits the
 * script that builds the matching client object. CreateControlHierarchy places an inner-list
 * control in the scrollable container. When that control renders, it calls back into
 * RenderInnerList, which writes an optional hidden input, a small style block and one table row
 * per item. The same creation script reaches the page either as a startup script from
 * RegisterScripts or through AddCreateClientScript, both keyed by the register ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Text;
namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Child control that hands rendering back to the owning list box, so the list markup lands at
	/// its place in the control tree.
	/// </summary>
	public class LookAndFeelListBoxInnerList: LookAndFeelControl {
		private LookAndFeelListBox listBox = null;
		public LookAndFeelListBoxInnerList(LookAndFeelListBox listBox) : base(listBox.Owner) {
			this.listBox = listBox;
		}
		protected override void Render(HtmlTextWriterEx writer) {if (listBox != null) listBox.RenderInnerList(writer);}
	}
	public class LookAndFeelListBox: LookAndFeelScrollBox {
		/// <summary>
		/// Client handler templates where {0} is filled with the register ID, so "LB1" gives
		/// OnLFLBResize('LB1').
		/// </summary>
		protected const string LFListBoxResizeProcName = "OnLFLBResize('{0}')";
		protected const string LFListBoxMouseOverProcName = "OnLFLBMOver(event, '{0}')";
		protected const string LFListBoxMouseUpProcName = "OnLFLBMUp(event, '{0}')";
		private EditorListItemCollection items = new EditorListItemCollection();
		private bool hasItemImages = false;
		private Unit itemImageHeight = Unit.Empty;
		private Unit itemImageWidth = Unit.Empty;
		private Color highlightColor = Color.FromKnownColor(KnownColor.Highlight);
		private Color highlightTextColor = Color.FromKnownColor(KnownColor.HighlightText);
		/// <summary>
		/// -1 means no selection; the value is written to the hidden input and to the client
		/// object, and is matched against item values when rendering.
		/// </summary>
		private int selectedIndex = -1;
		private string textInputID = "";
		private string imageInputID = "";
		public Color HighlightColor { get { return highlightColor;} set { highlightColor = value;}}
		public Color HighlightTextColor { get { return highlightTextColor;} set { highlightTextColor = value;}}
		public EditorListItemCollection Items { get { return items;}}
		public bool HasItemImages { get { return hasItemImages;} set { hasItemImages = value;}}
		public Unit ItemImageHeight { get { return itemImageHeight; } set { itemImageHeight = value; } }
		public Unit ItemImageWidth { get { return itemImageWidth; } set { itemImageWidth = value; } }
		public int SelectedIndex { get { return selectedIndex;} set { selectedIndex = value;}}
		public string ImageInputID { get { return imageInputID;} set { imageInputID = value;}}
		public string TextInputID { get { return textInputID;} set { textInputID = value;}}
		private LookAndFeelListBoxInnerList innerList = null;
		public LookAndFeelListBox(ASPxWebControl owner) : base(owner) {}
		private string GetStartupScriptKey() { return GetRegisterID(); }
		private string GetStartupScript() { return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID)); }
		/// <summary>
		/// Builds statements that create and configure the client object under the given variable
		/// name. For example, name "listBox", register ID "LB1" and SelectedIndex 2 give var
		/// listBox = new ASPxLookAndFeelListBox("LB1"); followed by listBox.selectedIndex = 2;.
		/// Image sizes are emitted only when images are on and the size is set, and the text and
		/// image input IDs only in drop-down mode.
		/// </summary>
		private string GetCreateClientObjectScript(string localVarName) {
			StringBuilder sb = new StringBuilder();

			sb.Append("var " + localVarName + " = new ASPxLookAndFeelListBox(\"" + GetRegisterID() + "\");\n");
			sb.Append(localVarName + ".selectedIndex = " + SelectedIndex.ToString() + ";\n");
			sb.Append(localVarName + ".inputId = \"" + InputID + "\";\n");
			if (HasItemImages) {
				sb.Append(localVarName + ".hasItemImages = true;\n");
				if (!ItemImageHeight.IsEmpty)
					sb.Append(localVarName + ".itemImageHeight = " + Utils.GetUnitScript(ItemImageHeight) + ";\n");
				if (!ItemImageWidth.IsEmpty)
					sb.Append(localVarName + ".itemImageWidth = " + Utils.GetUnitScript(ItemImageWidth) + ";\n");
			}
			if (DropDown) {
				sb.Append(localVarName + ".dropDown = true;\n");
				sb.Append(localVarName + ".textId = \"" + TextInputID + "\";\n");
				sb.Append(localVarName + ".imageId = \"" + ImageInputID + "\";\n");
			}
			// An empty OnChange adds no handler; otherwise its text becomes the body of a client
			// Function attached to Change.
			if (OnChange != "") sb.Append(localVarName + ".Change.AddHandler(new Function('" + OnChange + "'));\n");
			if (ReadOnly) sb.Append(localVarName + ".readOnly = true;\n");
			return sb.ToString();
		}
		protected internal override void RegisterScripts(Page page) {
			base.RegisterScripts(page);
			// This runs after the base call, so the scroll-box scripts are registered before the
			// list-box scripts and the startup script.
			if(IsBrowserSupported()) {
				ScriptsRegistrator.RegisterLookAndFeelListBoxScripts(page, GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(page, GetStartupScriptKey(), GetStartupScript());
			}
		}
		
		/// <summary>
		/// Must run after the base call has built ScrollableContainer, which the inner list is
		/// added to.
		/// </summary>
		public override void CreateControlHierarchy() {
			base.CreateControlHierarchy();
			innerList = new LookAndFeelListBoxInnerList(this);
			ScrollableContainer.Controls.Add(innerList);
		}

		public void RenderInnerList(HtmlTextWriterEx writer) {
			// Only a standalone list box writes its own hidden input holding SelectedIndex; in
			// drop-down mode the client object gets textId and imageId instead.
			if (!DropDown) {
				if (InputID != "") writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
				if (InputName != "") writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
				writer.AddAttribute(HtmlTextWriterAttribute.Value, SelectedIndex.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Input);
				writer.RenderEndTag();
			}
			// Defines the it and ii classes used by the text and image cells below.
			writer.RenderBeginTag(HtmlTextWriterTag.Style);
			writer.WriteLine(".it { width:100%; padding-left:2px; padding-right:2px; }");
			writer.WriteLine(".ii { padding-top:1px; padding-bottom:1px; padding-left:2px; padding-right:2px; }");
			writer.RenderEndTag();
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFListBox");
			writer.AddAttribute("onresize", string.Format(LFListBoxResizeProcName, GetRegisterID()));
			writer.AddAttribute("onmouseup", string.Format(LFListBoxMouseUpProcName, GetRegisterID()));
			// Mouse-over tracking is wired only in drop-down mode, while resize and mouse-up are
			// always wired.
			if (DropDown) writer.AddAttribute("onmouseover", string.Format(LFListBoxMouseOverProcName, GetRegisterID()));
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			writer.AddStyleAttribute("cursor", "default");
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			GetRenderStyle().AddFontAttributesToRender(writer, this);
			GetRenderStyle().AddClassAttributesToRenderInnerElements(writer, this);
			writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
			if (Items.Count > 0) {
				for(int i = 0; i < Items.Count; i ++) {
					// Each row's id is the item value, which lets the client map a row back to its
					// value.
					writer.AddAttribute(HtmlTextWriterAttribute.Id, Items[i].Value.ToString());
					// The highlight is chosen by comparing the item value with the boxed
					// SelectedIndex through Equals; with an int value 2 and SelectedIndex 2, the
					// row gets the highlight colours.
					if (Items[i].Value.Equals(SelectedIndex)) {
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(HighlightColor));
						writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(HighlightTextColor));
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					if (HasItemImages) {
						// The image cell comes before the text cell, and every row reuses the ids
						// Image and Text.
						writer.AddAttribute(HtmlTextWriterAttribute.Id, "Image");
						writer.AddAttribute(HtmlTextWriterAttribute.Class, "ii");
						writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
						writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
						writer.RenderBeginTag(HtmlTextWriterTag.Td);
						writer.AddAttribute("src", Items[i].ImageUrl);
						writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
						if (!ItemImageHeight.IsEmpty) writer.AddAttribute(HtmlTextWriterAttribute.Height, ItemImageHeight.ToString());
						if (!ItemImageWidth.IsEmpty) writer.AddAttribute(HtmlTextWriterAttribute.Width, ItemImageWidth.ToString());
						writer.RenderBeginTag(HtmlTextWriterTag.Img);
						writer.RenderEndTag();
						writer.RenderEndTag();
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Id, "Text");
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "it");
					writer.AddAttribute(HtmlTextWriterAttribute.Nowrap, "");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					string text = Items[i].Text.ToString();
					// When Utils.CheckSpaces reports true for the text, a non-breaking space is
					// written in place of the text's HTML representation; EnableHtmlTagsInText is
					// passed on to decide how that representation treats tags.
					writer.Write(Utils.CheckSpaces(text) ? "&nbsp;" : Utils.GetValueHTMLRepresentation(text, EnableHtmlTagsInText));
					writer.RenderEndTag();
					writer.RenderEndTag();
				}
			}
			else {
				// With no items, a single empty placeholder row with id FakeItem is written, so
				// the table still has a row.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, "FakeItem");
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				writer.AddAttribute(HtmlTextWriterAttribute.Width, "3000");
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		protected override string GetScriptID() { return "listBox"; }
		/// <summary>
		/// Adds the creation script only when none is stored yet under this register ID, so
		/// repeated calls keep a single entry.
		/// </summary>
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			base.AddCreateClientScript(scripts);
			if (scripts[GetRegisterID()] == null) {
				string script = GetCreateClientObjectScript(ScriptID);
				scripts.Add(GetRegisterID(), script);
			}
		}
	}
}
