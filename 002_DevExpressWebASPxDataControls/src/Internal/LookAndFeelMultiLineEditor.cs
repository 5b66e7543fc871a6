/*
 * Renders a multi-line text editor as a textarea that sits in the scroll box's host cell next to
 * its scrollbar. NeedScrollableContainer returns false, so no div is built and the textarea itself
 * is the scrolled element. GetScrollableID gives the textarea the ID that the scrollbar is told to
 * track. Client events on the textarea report scrolls and content changes to the scrollbar by its
 * register ID.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Child control that renders by calling back into the editor's RenderTextArea.
	/// </summary>
	public class LookAndFeelMultiLineEditorTextArea: LookAndFeelControl {
		private LookAndFeelMultiLineEditor editor = null;
		public LookAndFeelMultiLineEditorTextArea(LookAndFeelMultiLineEditor editor) : base(editor.Owner) {
			this.editor = editor;
		}
		protected override void Render(HtmlTextWriterEx writer) { if (editor != null) editor.RenderTextArea(writer); }
	}
	public class LookAndFeelMultiLineEditor: LookAndFeelScrollBox {
		protected const string LFMultyLineEditorScrollChangeProcName = "OnLFSBUpdate('{0}')";
		private string text = "";
		private LookAndFeelMultiLineEditorTextArea textArea = null;
		public string Text { get{ return text;}set{text =  value;}}
		public LookAndFeelMultiLineEditor(ASPxWebControl owner) : base(owner) {}
		/// <summary>
		/// Uses InputID when set, so the textarea doubles as the form input; otherwise register ID
		/// "ME1" gives "ME1Scrollable". The base class hands this same value to
		/// ScrollBar.ScrollableID, which keeps the textarea and the scrollbar in step.
		/// </summary>
		protected override string GetScrollableID() {
			if (InputID != "") return InputID;
			else return GetRegisterID() + "Scrollable";
		}
		public override void CreateControlHierarchy() {
			base.CreateControlHierarchy();
			textArea = new LookAndFeelMultiLineEditorTextArea(this);
			// Added to the host cell directly, because ScrollableContainer is null for this
			// editor.
			ScrollableContainerHost.Controls.Add(textArea);
		}
		public void RenderTextArea(HtmlTextWriterEx writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetScrollableID());
			if (InputName != "") writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
			if (OnBlur != "") writer.AddAttribute("onblur", OnBlur);
			if (OnFocus != "") writer.AddAttribute("onfocus", OnFocus);
			if (OnChange != "") writer.AddAttribute("onchange", OnChange);
			if (OnClick != "") writer.AddAttribute("onclick", OnClick);
			if (OnKeyDown != "") writer.AddAttribute("onkeydown", OnKeyDown);
			if (OnKeyUp != "") writer.AddAttribute("onkeyup", OnKeyUp);
			if (OnKeyPress != "") writer.AddAttribute("onkeypress", OnKeyPress);
			if (OnMouseDown != "") writer.AddAttribute("onmousedown", OnMouseDown);
			if (OnMouseUp != "") writer.AddAttribute("onmouseup", OnMouseUp);
			if (OnSelectStart != "") writer.AddAttribute("onselectstart", OnSelectStart);
			if (AccessKey != "") writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			// A TabIndex of 0 writes no tabindex attribute.
			if (TabIndex != 0)writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if (ReadOnly) writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			// Hidden overflow and no border leave scrolling to the separate scrollbar.
			writer.AddStyleAttribute("overflow", "hidden");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "none");
			writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "0");
			GetEditorStyle().AddClassAttributesToRenderInnerElements(writer, this);
			GetEditorStyle().AddFilterAttributesToRenderInnerElements(writer, this);
			GetEditorStyle().AddFontAttributesToRender(writer, this);
			if (!GetEditorStyle().BackColor.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(GetEditorStyle().BackColor));
			if (GetEditorStyle().HorizontalAlign != HorizontalAlign.NotSet)
				writer.AddStyleAttribute("text-align", GetEditorStyle().HorizontalAlign.ToString());
			// Both events call OnLFSBUpdate with the scrollbar's register ID, e.g. "ME1SB".
			writer.AddAttribute("onscroll", string.Format(LFMultyLineEditorScrollChangeProcName, GetScrollBarRegisterID()));
			writer.AddAttribute("onpropertychange", string.Format(LFMultyLineEditorScrollChangeProcName, GetScrollBarRegisterID()));
			writer.RenderBeginTag(HtmlTextWriterTag.Textarea);
			// The text is HTML-encoded, so "<b>" shows as literal text rather than markup.
			writer.Write(HttpUtility.HtmlEncode(Text));
			writer.RenderEndTag();
		}
		protected override bool NeedScrollableContainer() { return false; }
	}
}
