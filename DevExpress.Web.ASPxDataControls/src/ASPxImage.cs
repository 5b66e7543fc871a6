/*
 * Display-only image editors. ASPxImageBase renders an img, wrapped in a centered div when not
 * standalone, reports no edit mode and drops ValidateValue handlers. ASPxImage takes its URL from
 * its value. ASPxBinaryImage serves byte content in two requests: at prerender it stores Content
 * in Application state under a key built from the page type, RenderID and the bound row key, and
 * renders an img whose src is the current page URL with a RenderID query parameter carrying that
 * key; when the browser requests that URL, ProcessRequest writes the bytes and ends the response.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	using System.Drawing.Design;

	#region ASPxImage
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxImageDesigner))]
	public abstract class ASPxImageBase: ASPxEditorBase {
		#region ASPxEditorBase overrides
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)]
		public override bool ReadOnly {
			// Only a getter is overridden, and the property is hidden from the designer.
			get { return GetBooleanProperty("ReadOnly", false); }
		}

		[ 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Properties"),
		NotifyParentProperty(true) ]
		protected internal new ImagePropertiesBase EditorProperties {
			get { return base.EditorProperties as ImagePropertiesBase; }
			set { base.EditorProperties = value; }
		}
		#endregion

		[Browsable(false)]
		public new event ValidateValueEventHandler ValidateValue {
			// Add and remove do nothing, so ValidateValue handlers are never attached.
			add {;}
			remove {;}
		}

		public ASPxImageBase(): base() {
			// The internal constructor below also passes false to the base, whatever editMode it
			// is given.
			fEditMode = false;
		}

		internal ASPxImageBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) {}

		protected override Unit GetEditorWidth() {
			// An explicit Width or Height wins; otherwise the size comes from ImageWidth or
			// ImageHeight.
			if (!Width.IsEmpty) return Width;
			return EditorProperties.ImageWidth;
		}

		protected override Unit GetEditorHeight() {
			if (!Height.IsEmpty) return Height;
			return EditorProperties.ImageHeight;
		}

		protected override string GetViewerTooltip() {
			return GetImageURL();
		}

		protected virtual string GetImageURL() {
			return "";
		}

		#region Render
		/// <summary>
		/// Name, class, style and tooltip attributes go onto the next tag begun: the div when not
		/// standalone, the img when standalone. ImageWidth and ImageHeight are added after the div
		/// opens, so they land on the img.
		/// </summary>
		protected override void RenderViewer(HtmlTextWriter writer) {
			if (StandAlone)
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			
			if (!StandAlone) {
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "center");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);

				if (!this.EditorProperties.ImageWidth.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.EditorProperties.ImageWidth.ToString());

				if (!this.EditorProperties.ImageHeight.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorProperties.ImageHeight.ToString());
			}

			if (this.EditorProperties.AltText != "")  
				writer.AddAttribute(HtmlTextWriterAttribute.Alt, this.EditorProperties.AltText);

			if (this.EditorProperties.ImageAlign != ImageAlign.NotSet) 
				writer.AddAttribute(HtmlTextWriterAttribute.Align, this.EditorProperties.ImageAlign.ToString());

			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");			
			
			// src is always written; the base URL is an empty string.
			writer.AddAttribute(HtmlTextWriterAttribute.Src, GetImageURL());
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();	// img
			
			if (!StandAlone)
				writer.RenderEndTag();	// div
		}

		protected override LookAndFeelStyle GetViewerStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// Standalone images use the control's own style; otherwise the look-and-feel label
			// style.
			if (StandAlone) 
				style.CopyFrom(ControlStyle);
			else
				style.CopyFrom(GetLookAndFeel().GetActualLabelStyle(this));

			return style;
		}

		protected override HashAttributeCollection GetViewerStyleAttributes() {
			// Order matters for standalone: inline Style entries, then viewer style attributes,
			// then the editor width and height.
			if (StandAlone) {
				HashAttributeCollection styleAttrs = new HashAttributeCollection();
				LookAndFeelStyle formatStyle = GetViewerStyle();
				foreach (string key in Style.Keys) {
					styleAttrs.Add(key, Style[key]);
				}
				formatStyle.AddAttributesToCollection(styleAttrs);
				if (!EditorWidth.IsEmpty) styleAttrs.Add("width", EditorWidth.ToString());
				if (!EditorHeight.IsEmpty) styleAttrs.Add("height", EditorHeight.ToString());

				return styleAttrs;
			}
			return base.GetViewerStyleAttributes();
		}
		#endregion

		#region Client script
		internal static readonly string ImageBaseClientScriptObjectClass = "ASPxClientImageBase";

		protected internal override string GetClientScriptObjectClass() {
			return ImageBaseClientScriptObjectClass;
		}
		protected override void RegisterClientIncludeScript(System.Web.UI.Page page, string path) {
			// Registers both the shared editor scripts and the image editor script.
			ImageScriptsRegistrator.RegisterImageEditorsClientScripts(page, path);
		}
		#endregion

		protected override string GetDisplayEditText() {
			// The display text is the value as a string; there is no edit value and no edit mode,
			// and no server form is needed.
			return Utils.ToString(Value);
		}

		protected override object GetEditValue() {
			return null;
		}

		protected internal override bool SupportEditMode() {
			return false;
		}

		protected override bool IsServerFormRequired() {
			return false;
		}

	}

	public class ASPxImage: ASPxImageBase { 

		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Properties"),
		Description("Gets or sets properties specific to the ASPxImage editor. "),
		NotifyParentProperty(true) ]
		public new ImageProperties EditorProperties {
			get { return base.EditorProperties as ImageProperties; }
			set { base.EditorProperties = value; }
		}

		[ 
		Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), 
		DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the ."),
		Editor(typeof (DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor), typeof (UITypeEditor)) ]
		public string ImageURL { 
			// ImageURL is simply Value read and written as a string.
			get { return Utils.ToString(Value); }
			set { Value = value; }
		}


		public ASPxImage(): base() { }

		internal ASPxImage(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) { }

		protected override EditorProperties CreateEditorProperties() {
			return new ImageProperties(this);
		}

		#region Client script
		internal static readonly string ImageClientScriptObjectClass = "ASPxClientImage";

		protected internal override string GetClientScriptObjectClass() {
			return ImageClientScriptObjectClass;
		}
		#endregion

		protected override string GetImageURL() {
			// The img src is the display text of the value.
			return DisplayText;
		}

	}
	#endregion

	#region ASPxBinaryImage
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxBinaryImageDesigner))]
	public class ASPxBinaryImage: ASPxImageBase {
		#region Consts
		/// <summary>
		/// Indexed by (int)EditorProperties.ContentType, so the order must match that enum's
		/// numeric values.
		/// </summary>
		private static string[] contentTypeString = { "image/jpeg", "image/bmp", "image/gif", "image/png" };
		#endregion

		[ 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Properties"),
		Description("Gets or sets properties specific to the  editor. "),
		NotifyParentProperty(true) ]
		public new BinaryImageProperties EditorProperties {
			get { return base.EditorProperties as BinaryImageProperties; }
			set { base.EditorProperties = value; }
		}

		[ 
		Browsable(false),
		Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), 
		DefaultValue("")]
		public byte[] Content { 
			get { 
				// Returns null when Value is not a byte array.
				return (Value is byte[])? (byte[])Value: null;
			}
			set { Value = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected object KeyValue {
			// Kept in ViewState so the row key is still there on later requests.
			get { return ViewState["KeyVal"]; }
			set { ViewState["KeyVal"] = value; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected string KeyValueString {
			get { return Utils.ToString(KeyValue); }
		}

		#region Constructors
		public ASPxBinaryImage(): base() { }

		internal ASPxBinaryImage(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) { }
		#endregion

		protected override EditorProperties CreateEditorProperties() {
			return new BinaryImageProperties(this);
		}

		/// <summary>
		/// After the base binding, records the row's key. If a row carries a data item but no key,
		/// it throws an HttpException, because the key is part of the cache key.
		/// </summary>
		public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			base.BindValues(row, value, renderValueDirectly);
			KeyValue = (row != null) ? row.KeyValue : null;
			if (KeyValue == null && row != null && row.DataSourceItem != null) throw new System.Web.HttpException(
				"The DataKeyField property has to be specified for the ASPxBinaryImage control to display images.");
		}

		/// <summary>
		/// Serves only a query value named by RenderID that starts with this page type and RenderID
		/// and maps to a byte array in Application state. The content type comes from ContentType.
		/// The entry is removed only when it equals this control's current key, and Response.End
		/// stops further page processing.
		/// </summary>
		protected override void ProcessRequest() {
			if (!DesignTime) {
				Page page = GetPage();
				if (page != null) {
					string requested = page.Request.QueryString[RenderID];
					string keyPrefix = page.GetType().FullName + "_" + RenderID + "_";
					if (requested != null && requested.StartsWith(keyPrefix, StringComparison.Ordinal)
						&& page.Application[requested] is byte[]) {
						page.Response.ContentType = contentTypeString[(int)EditorProperties.ContentType];
						page.Response.BinaryWrite((byte[])page.Application[requested]);
						if (requested == GetCachedValueKey())
							page.Application.Remove(requested);
						page.Response.End();
					}
				}
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			Page page = GetPage();
			if (page != null) {
				// Overwrites the entry on every prerender; null Content is stored as null, which
				// ProcessRequest will not serve.
				page.Application[GetCachedValueKey()] = Content;
			}
		}

		public override string GetDisplayTextByValue(object value) {
			// Fixed placeholder text is shown instead of the binary value.
			return "(IMAGE)";
		}

		protected override string GetImageURL() {
			Page page = GetPage();
			if (!DesignTime && page != null && Parent != null) {
				// Appends "&" when the URL already has a query string and "?" otherwise, followed
				// by RenderID and the URL-encoded cache key. At design time, or without a page or
				// Parent, it falls back to an empty URL.
				string url = page.Request.Url.AbsoluteUri;
				string append = (url.IndexOf("?") > -1)? "&": "?";
				return url + append + RenderID + "=" + System.Web.HttpUtility.UrlEncode(GetCachedValueKey());
			}
			return base.GetImageURL();
		}

		#region Client script
		internal static readonly string BinaryImageClientScriptObjectClass = "ASPxClientBinaryImage";

		protected internal override string GetClientScriptObjectClass() {
			return BinaryImageClientScriptObjectClass;
		}
		#endregion

		/// <summary>
		/// With page type A.B, RenderID img1 and key 7 the key is "A.B_img1_7"; at design time or
		/// without a page it is empty.
		/// </summary>
		private string GetCachedValueKey() {
			Page page = GetPage();
			if (!DesignTime && page != null)
				return page.GetType().FullName + "_" + RenderID + "_" + KeyValueString;
			return "";
		}
	}
	#endregion
}
