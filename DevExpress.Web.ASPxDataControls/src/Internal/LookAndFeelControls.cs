/*
 * Renders a look-and-feel text editor as HTML. It writes either a bare input element or an input
 * placed inside a one-row table, with an optional image cell before it. LookAndFeelEditorBase
 * holds the input's id, name, client event script strings, read-only flag and cursor, and merges
 * the look-and-feel editor style with the control's own EditorStyle. LookAndFeelEditor adds text,
 * image and table layout settings. Its Render method queues attributes before each RenderBeginTag,
 * because HtmlTextWriter attaches pending attributes to the next tag it opens. FocusedElement
 * decides whether focus, blur, access key and tab index go on the wrapper cell or on the input.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	public class LookAndFeelEditorBase : LookAndFeelFocusedControl {
		/// <summary>
		/// Every string setting starts empty, and Render writes the matching attribute only when
		/// the value is not "".
		/// </summary>
		private string inputID = "";
		private string inputName = "";
		private string onKeyDown = "";
		private string onKeyUp = "";
		private string onKeyPress = "";
		private string onChange = "";
		private string onClick = "";
		private string onMouseDown = "";
		private string onMouseUp = "";
		private string onDragStart = "";
		private string onSelectStart = "";
		private bool readOnly = false;
		private string cursor = "";

		public LookAndFeelEditorBase(ASPxWebControl owner) : base(owner) { }

		public string InputID { get { return inputID; } set { inputID = value; } }
		public string InputName { get { return inputName; } set { inputName = value; } }
		public string OnKeyDown { get { return onKeyDown; } set { onKeyDown = value; } }
		public string OnKeyUp { get { return onKeyUp; } set { onKeyUp = value; } }
		public string OnKeyPress { get { return onKeyPress; } set { onKeyPress = value; } }
		public string OnChange { get { return onChange; } set { onChange = value; } }
		public string OnClick { get { return onClick; } set { onClick = value; } }
		public string OnMouseDown { get { return onMouseDown; } set { onMouseDown = value; } }
		public string OnMouseUp { get { return onMouseUp; } set { onMouseUp = value; } }
		public string OnSelectStart { get { return onSelectStart; } set { onSelectStart = value; } }
		public string OnDragStart { get { return onDragStart; } set { onDragStart = value; } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; } }
		public string Cursor { get { return cursor; } set { cursor = value; } }

		/// <summary>
		/// Builds a new style on each call, so Render's repeated calls each rebuild it. The owner's
		/// look-and-feel editor style is copied first when LookAndFeel exists, and then EditorStyle
		/// is copied so the control's own values are applied after it.
		/// </summary>
		public LookAndFeelStyle GetEditorStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(LookAndFeel != null)
				style.CopyFrom(LookAndFeel.GetActualEditorStyle(Owner));
			style.CopyFrom(EditorStyle);
			return style;
		}
	}

	public class LookAndFeelEditor : LookAndFeelEditorBase {
		/// <summary>
		/// Client script calls written into the image's onload and the wrapper cell's onresize;
		/// "this" passes the element that raised the event.
		/// </summary>
		protected const string LFEditorImageLoadProcName = "OnLFEditorImageLoad(this);";
		protected const string LFEditorResizeProcName = "OnLFEditorResize(this);";

		/// <summary>
		/// Input renders a bare input element; any other value wraps the input in a table.
		/// </summary>
		private LookAndFeelEditorRenderStyle renderStyle = LookAndFeelEditorRenderStyle.Input;
		/// <summary>
		/// Chooses which element receives onfocus, onblur, accesskey and tabindex.
		/// </summary>
		private	LookAndFeelEditorFocusedElement focusedElement = LookAndFeelEditorFocusedElement.Input;
		private bool hasImage = false;
		private string imageID = "";
		private string imageUrl = "";
		private Unit imageHeight = Unit.Empty;
		private Unit imageWidth = Unit.Empty;
		private string text = "";
		private TextMode textMode = TextMode.Text;
		private int cellSpacing = 0;
		private int cellPadding = 0;
		/// <summary>
		/// Zero or a negative value leaves out the maxlength attribute.
		/// </summary>
		private int maxLength = 0;
		/// <summary>
		/// Used only in wrapped mode, where it adds onresize to the input's cell.
		/// </summary>
		private bool handleOnResize = true;

		/// <summary>
		/// Every constructor sets CanFocus, so focus attributes are rendered unless a caller clears
		/// it.
		/// </summary>
		public LookAndFeelEditor(ASPxWebControl owner) : base(owner) {
			CanFocus = true;
		}

		public LookAndFeelEditor(ASPxWebControl owner, LookAndFeelEditorRenderStyle renderStyle) : base(owner) {
			this.renderStyle = renderStyle;
			CanFocus = true;
		}

		public LookAndFeelEditor(ASPxWebControl owner, LookAndFeelEditorRenderStyle renderStyle, bool handleOnResize) : base(owner) {
			this.renderStyle = renderStyle;
			this.handleOnResize = handleOnResize;
			CanFocus = true;
		}

		public int CellSpacing { get { return cellSpacing; } set { cellSpacing = value; } }
		public int CellPadding { get { return cellPadding; } set { cellPadding = value; } }
		public int MaxLength { get { return maxLength; } set { maxLength = value; } }
		public LookAndFeelEditorFocusedElement FocusedElement { get { return focusedElement; } set { focusedElement = value; } }
		public bool HasImage { get { return hasImage; } set { hasImage = value; } }
		public string ImageID { get { return imageID; } set { imageID = value; } }
		public string ImageUrl { get { return imageUrl; } set { imageUrl = value; } }
		public Unit ImageHeight { get { return imageHeight; } set { imageHeight = value; } }
		public Unit ImageWidth { get { return imageWidth; } set { imageWidth = value; } }
		public string Text { get { return text; } set { text = value; } }
		public TextMode TextMode { get { return textMode; } set { textMode = value; } }

		protected internal override void RegisterScripts(Page page) {
			ScriptsRegistrator.RegisterLookAndFeelEditorScripts(page, GetScriptFilesPath());
		}

		protected override void Render(DevExpress.Web.ASPxDataControls.Internal.HtmlTextWriterEx writer) {
			base.Render(writer);
			// Size, title and style attributes are queued before the branch, so they go to the
			// next tag opened: the table in wrapped mode, the input otherwise.
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if(!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			RenderStyleAttributes(writer);
			string fileName;
			if(renderStyle != LookAndFeelEditorRenderStyle.Input) {
				// The id and disabled state go on the table in wrapped mode. The input still gets
				// InputID and its own disabled attribute further down.
				if(RenderID != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				if(!Enabled) 
					writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
				GetEditorStyle().AddStyleAttributesToRender(writer, this);
				// The table has no border, and the cell padding and spacing come from the
				// properties, so the defaults write "0" for both.
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, CellPadding.ToString());
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, CellSpacing.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				// The image cell comes before the input cell, with 2px horizontal padding around
				// the image.
				if(HasImage) {
					writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
					writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
					writer.AddStyleAttribute("padding-left", "2px");
					writer.AddStyleAttribute("padding-right", "2px");
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
						writer.AddAttribute(HtmlTextWriterAttribute.Id, ImageID);
						// With no ImageUrl, a 1x1.gif image path from GetImageFullName is used, so
						// the img tag always has a src.
						fileName = (ImageUrl != "") ? ImageUrl : GetImageFullName("1x1.gif", "1x1.gif", false);
						writer.AddAttribute("src", fileName);
						writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
						if(!ImageHeight.IsEmpty)
							writer.AddAttribute(HtmlTextWriterAttribute.Height, ImageHeight.ToString());
						if(!ImageWidth.IsEmpty)
							writer.AddAttribute(HtmlTextWriterAttribute.Width, ImageWidth.ToString());
						writer.AddAttribute("onload", LFEditorImageLoadProcName);
						writer.RenderBeginTag(HtmlTextWriterTag.Img);
						writer.RenderEndTag();
					writer.RenderEndTag();
				}
				// This width and the attributes below are queued for the input's cell opened at
				// the next RenderBeginTag.
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
				// With focus on the cell, tabindex is written for any value of 0 or more. The
				// input branch below writes it for any value other than 0.
				if(CanFocus && FocusedElement == LookAndFeelEditorFocusedElement.Td) {
					if(OnFocus != "")
						writer.AddAttribute("onfocus", OnFocus);
					if(OnBlur != "")
						writer.AddAttribute("onblur", OnBlur);
					if(AccessKey != "")
						writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
					if(TabIndex >= 0)
						writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString());
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Valign, "middle");
				if(handleOnResize)
					writer.AddAttribute("onresize", LFEditorResizeProcName);
				// Everything queued from here until the input tag opens belongs to the input
				// inside this cell.
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				// The wrapped input has no border, fills the cell, and takes the editor style's
				// inner class, filter and font. Back color is written through
				// ColorTranslator.ToHtml, for example Color.FromArgb(255, 0, 0) becomes "#FF0000".
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "none");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "0");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
				GetEditorStyle().AddClassAttributesToRenderInnerElements(writer, this);
				GetEditorStyle().AddFilterAttributesToRenderInnerElements(writer, this);
				GetEditorStyle().AddFontAttributesToRender(writer, this);
				if(!GetEditorStyle().BackColor.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, System.Drawing.ColorTranslator.ToHtml(GetEditorStyle().BackColor));
				if(GetEditorStyle().HorizontalAlign != HorizontalAlign.NotSet)
					writer.AddStyleAttribute("text-align", GetEditorStyle().HorizontalAlign.ToString());
			}
			else {
				// In bare mode the whole editor style is applied straight to the input, which has
				// no border of its own.
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "none");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BorderWidth, "0");
				GetEditorStyle().AddAttributesToRender(writer, this);
			}
			// These input attributes are written in both modes, and each is skipped when its
			// string is empty.
			if(InputID != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Id, InputID);
			if(InputName != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Name, InputName);
			if(OnKeyDown != "")
				writer.AddAttribute("onkeydown", OnKeyDown);
			if(OnKeyUp != "")
				writer.AddAttribute("onkeyup", OnKeyUp);
			if(OnKeyPress != "")
				writer.AddAttribute("onkeypress", OnKeyPress);
			if(OnChange != "")
				writer.AddAttribute("onchange", OnChange);
			if(OnClick != "")
				writer.AddAttribute("onclick", OnClick);
			if(OnMouseDown != "")
				writer.AddAttribute("onmousedown", OnMouseDown);
			if(OnMouseUp != "")
				writer.AddAttribute("onmouseup", OnMouseUp);
			if(OnDragStart != "")
				writer.AddAttribute("ondragstart", OnDragStart);
			if(OnSelectStart != "")
				writer.AddAttribute("onselectstart", OnSelectStart);
			if(ReadOnly) 
				writer.AddAttribute(HtmlTextWriterAttribute.ReadOnly, "");
			if(!Enabled) 
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			// With focus on the input, the focus handlers, access key and a non-zero tab index go
			// on it. When focus is on the cell instead, the input gets tabindex -1 so tabbing
			// reaches the cell and not the input.
			if(CanFocus && FocusedElement == LookAndFeelEditorFocusedElement.Input) {
				if(OnBlur != "")
					writer.AddAttribute("onblur", OnBlur);
				if(OnFocus != "")
					writer.AddAttribute("onfocus", OnFocus);
				if(AccessKey != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				if(TabIndex != 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString());
			} 
			else if(FocusedElement == LookAndFeelEditorFocusedElement.Td)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, "-1");
			if(Cursor != "")
				writer.AddStyleAttribute("cursor", Cursor);
			if(MaxLength > 0) 
				writer.AddAttribute(HtmlTextWriterAttribute.Maxlength, MaxLength.ToString());
			// Any TextMode other than Text renders a password input.
			writer.AddAttribute(HtmlTextWriterAttribute.Type, this.TextMode == TextMode.Text ? "text" : "password");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
			// In wrapped mode the tags are closed in reverse order: the input cell, then
			// RenderContents output inside the row, then the row and the table.
			if(renderStyle != LookAndFeelEditorRenderStyle.Input) {
				writer.RenderEndTag();
				RenderContents(writer);
				writer.RenderEndTag();
				writer.RenderEndTag();
			}
		}
	}
}
