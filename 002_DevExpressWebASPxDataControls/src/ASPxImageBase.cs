/*
 * Base for image editors that only display. RenderViewer writes one img tag whose src comes from
 * the virtual GetImageURL, which subclasses override. When the control is not stand-alone, the tag
 * is wrapped in a centered div. Edit mode, edit values, ValidateValue handlers and the server-form
 * requirement are all switched off. Image-editor client scripts are registered through
 * ImageScriptsRegistrator.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using System.ComponentModel;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[ Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxImageDesigner)) ]
	public abstract class ASPxImageBase : ASPxEditorBase {
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
		}

		[ Category("Properties"), PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true) ]
		protected internal new ImagePropertiesBase EditorProperties {
			get { return base.EditorProperties as ImagePropertiesBase; }
			set { base.EditorProperties = value; }
		}

		[ Browsable(false) ]
		public new event ValidateValueEventHandler ValidateValue {
			add { }
			remove { }
		}

		public ASPxImageBase() : base() {
			this.fEditMode = false;
		}
		internal ASPxImageBase(EditorProperties editorProperties, bool editMode) : base(editorProperties, false) { }

		protected override Unit GetEditorWidth() {
			// An explicit Width or Height wins; otherwise ImageWidth or ImageHeight is used,
			// possibly empty.
			if(!Width.IsEmpty)
				return Width;
			return EditorProperties.ImageWidth;
		}
		protected override Unit GetEditorHeight() {
			if(!Height.IsEmpty)
				return Height;
			return EditorProperties.ImageHeight;
		}

		protected override string GetViewerTooltip() {
			// The tooltip is the image URL.
			return GetImageURL();
		}
		/// <summary>
		/// Subclasses supply the src; the empty default yields src="".
		/// </summary>
		protected virtual string GetImageURL() {
			return "";
		}


		/// <summary>
		/// Attributes added before RenderBeginTag go onto the next opened tag. Stand-alone, the id,
		/// class, style and tooltip go onto the img; otherwise they go onto the wrapping div, and
		/// no id is written.
		/// </summary>
		protected override void RenderViewer(HtmlTextWriter writer) {
			if(StandAlone) writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			if(!StandAlone) {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Div); }
			// These image size, alt, align and disabled attributes always land on the img tag.
			if(!EditorProperties.ImageWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorProperties.ImageWidth.ToString());
			if(!EditorProperties.ImageHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorProperties.ImageHeight.ToString());
			if(EditorProperties.AltText != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, EditorProperties.AltText);
			if(EditorProperties.ImageAlign != Align.NotSet)
				writer.AddAttribute(HtmlTextWriterAttribute.Align, EditorProperties.ImageAlign.ToString());
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			writer.AddAttribute("src", GetImageURL());
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			// Closes the div only when one was opened.
			if(!StandAlone) writer.RenderEndTag();
		}
		protected override LookAndFeelStyle GetViewerStyle() {
			LookAndFeelStyle viewerStyle = new LookAndFeelStyle();
			// Stand-alone controls use their own ControlStyle; embedded ones take the label style
			// from the look and feel.
			if(StandAlone) {
				viewerStyle.CopyFrom(ControlStyle);
			} else 
				viewerStyle.CopyFrom(GetLookAndFeel().GetActualLabelStyle(this));
			return viewerStyle;
		}
		protected override HashAttributeCollection GetViewerStyleAttributes() {
			if(StandAlone) {
				HashAttributeCollection attributes = new HashAttributeCollection();
				LookAndFeelStyle viewerStyle = GetViewerStyle();
				// Stand-alone attributes are collected in this order: inline Style entries, then
				// viewer style attributes, then width and height when non-empty.
				foreach(string key in Style.Keys) {
					attributes.Add(key, Style[key]);					
				}
				viewerStyle.AddAttributesToCollection(attributes);
				if(!EditorWidth.IsEmpty) {
					attributes.Add("width", EditorWidth.ToString());
				}
				if(!EditorHeight.IsEmpty) {
					attributes.Add("height", EditorHeight.ToString());
				}
				return attributes;
			} else
				return base.GetViewerStyleAttributes();
		}

		internal static readonly string ImageBaseClientScriptObjectClass = "ASPxClientImageBase";
		protected internal override string GetClientObjectClass() {
			return ImageBaseClientScriptObjectClass;
		}

		protected override void RegisterClientIncludeScript(Page page, string path)  {
			ImageScriptsRegistrator.RegisterImageEditorsClientScripts(page, path);
		}

		protected override string GetDisplayEditText() {
			// The edit text is Value as a string, while the edit value is always null.
			return Utils.ToString(Value);
		}
		protected override object GetEditValue() {
			return null;
		}

		protected internal override bool SupportEditMode() {
			// Together with IsServerFormRequired returning false, this reports that the control
			// needs neither edit mode nor a server form.
			return false;
		}
		protected override bool IsServerFormRequired() {
			return false;
		}
	}
}
