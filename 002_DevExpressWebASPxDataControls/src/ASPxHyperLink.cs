/*
 * Renders a data-bound editor as an anchor link, showing either an image or text. Stand-alone, the
 * anchor is wrapped in a span; otherwise it is wrapped in a div. The link URL comes from a fixed
 * URL in the editor properties, or else from the value BindValues copies from a data row's
 * navigate-URL column, or else from the editor's Text, and the properties' format string is then
 * applied to it. The same properties drive GetCreateClientObjectScript, which tells the client
 * object which URL and text parts are fixed and, in client-side mode, which column holds the URL.
 * Handlers added to ValidateValue are discarded, and the editor reports that it needs no server
 * form.
 */
namespace DevExpress.Web.ASPxDataControls
{
	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;
	using System.Text;
    using System.Drawing;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
    using System.Security.Permissions;
	
	/// <summary>
	/// Displays a hyperlink in a data-bound container, and allows navigation within a browser window.
	/// </summary>

    [ToolboxBitmap(typeof(ASPxHyperLink), "Bitmaps.ASPxHyperLink.bmp")]
    [ToolboxData("<{0}:ASPxHyperLink runat=server Text=ASPxHyperLink></{0}:ASPxHyperLink>")]
    [Designer(typeof(ASPxHyperLinkDesigner)), LicenseProvider(typeof(ASPxControlLicenseProvider))]
	public class ASPxHyperLink : ASPxTextEditBase
	{
		/// <summary>
		/// Name of the client script object class, returned by GetClientObjectClass.
		/// </summary>
		internal static readonly string HyperLinkClientScriptObjectClass = "ASPxClientHyperLink";
        protected DataControllerColumn navigateURLDataControllerColumn = null;

        /// <summary>
        /// Initializes a new instance of the ASPxHyperLink class.
        /// </summary>
		public ASPxHyperLink() : base()
        {
            // The public constructor starts with fEditMode false, while the internal constructor
            // hands its editMode argument to the base.
            this.fEditMode = false;
        }
        internal ASPxHyperLink(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode)
        {
        }

        /// <summary>
        /// Creates EditorProperties
        /// </summary>
        protected override EditorProperties CreateEditorProperties()
        {
            // Called by the base so that EditorProperties holds a HyperLinkProperties, which the
            // typed EditorProperties property below casts back to.
            return new HyperLinkProperties(this);
        }
        
        /// <summary>
        /// Gets a value indicating whether the editor is read-only.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)]
        public override bool ReadOnly
        {
            // ReadOnly has only a getter, which reads the stored "ReadOnly" flag with a default of
            // false, and it is hidden from the designer and from serialization.
            get { return GetBooleanProperty("ReadOnly", false); }
        }

        /// <summary>
        /// Gets or sets the properties specific to the ASPxHyperLink editor. 
        /// </summary>
		[Category("Properties"), NotifyParentProperty(true), DescriptionAttribute("Gets or sets the properties specific to the ASPxHyperLink editor. "),
        PersistenceMode(PersistenceMode.InnerProperty)]
        new public HyperLinkProperties EditorProperties
        {
            // The as cast gives null if the base holds another properties type, and RenderViewer
            // and GetCreateClientObjectScript dereference the result directly, so only
            // HyperLinkProperties should be assigned here.
            get { return base.EditorProperties as HyperLinkProperties; }
            set { base.EditorProperties = value; }
        }

        /// <summary>
        /// Raw bound URL value, stored under the key "URLVal" with a default of null; BindValues
        /// fills it and NavigateURL reads it.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object NavigateURLValue
        {
            get { return GetObjectProperty("URLVal", null); }
            set { SetObjectProperty("URLVal", null, value); }
        }

        /// <summary>
        /// Gets the value of the data field which the editor's hyperlink URL is bound to.
        /// </summary>
        [Bindable(true)]
        [DefaultValue("")]
        [Description("Gets the value of the data field which the editor's hyperlink URL is bound to.")]
        public string NavigateURL
        {
            // A null raw value reads as the empty string and any other value as its ToString()
            // text; the setter stores the string as the raw value.
            get { return NavigateURLValue == null ? "" : NavigateURLValue.ToString(); }
            set { NavigateURLValue = value; }
        }

        /// <summary>
        /// Propagates the values from the data-bound control to the editor's value.
        /// </summary>
        public override void BindValues(DataControllerRow row, object value, bool renderValueDirectly)
        {
            base.BindValues(row, value, renderValueDirectly);
            // The URL is copied only when the data controller has a column named by
            // NavigateURLField; with no controller or no such column the index is -1 and
            // NavigateURLValue is left unchanged. A null row clears the value to null.
            if (GetNavigateURLFieldIndex() > -1)
            {
                this.NavigateURLValue = (row != null) ? row[GetNavigateURLFieldIndex()] : null;
            }
        }

        /// <summary>
        /// Renders the viewer of the editor (i.e., the editor itself with ReadOnly=true).
        /// </summary>
        protected override void RenderViewer(HtmlTextWriter writer)
		{
            // Stand-alone hyperlinks get an id and a span wrapper, while those inside a container
            // get a div with no id. Class, style and tooltip are added before RenderBeginTag, so
            // they land on this outer element.
            if (StandAlone)
                writer.AddAttribute(HtmlTextWriterAttribute.Id, this.RenderID);

            RenderViewerClass(writer);
            RenderViewerStyleAttributes(writer);
            RenderViewerTooltip(writer);
            if (StandAlone)
                writer.RenderBeginTag(HtmlTextWriterTag.Span);
            else writer.RenderBeginTag(HtmlTextWriterTag.Div);

			// Attributes added from here on go onto the inner anchor opened below; an empty URL
			// leaves the anchor without an href.
			string url = GetNavigateURLString();
			if (url != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Href, url);

            string target = this.EditorProperties.Target;
			if (target != "" )
				writer.AddAttribute(HtmlTextWriterAttribute.Target, target);
			
			if (this.AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.AccessKey);
			
			// A tab index of zero counts as unset, so tabindex="0" is never written.
			if (this.TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString());
			
			if (! this.Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			
			// The viewer style's fore colour is also written onto the anchor itself as an HTML
			// colour string.
			if (! GetViewerStyle().ForeColor.IsEmpty)
			{
                writer.AddStyleAttribute(HtmlTextWriterStyle.Color, ColorTranslator.ToHtml(GetViewerStyle().ForeColor));
			}
			// When the editor has an explicit width or height, the anchor is stretched to 100% of
			// the wrapper in that dimension instead of receiving the size again.
			if (! this.EditorWidth.IsEmpty)
			{
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			}
			if (! this.EditorHeight.IsEmpty)
			{
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
			}

			writer.RenderBeginTag(HtmlTextWriterTag.A);

			// render image
			if(this.EditorProperties.ImageURL != "")
			{
				// An explicit ImageWidth takes precedence; otherwise only a stand-alone editor
				// passes its own width to the image. For example, an empty ImageWidth with
				// StandAlone and EditorWidth 100px gives width:100px on the img, while inside a
				// container the image gets no width style.
				if(! this.EditorProperties.ImageWidth.IsEmpty)
				{
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.EditorProperties.ImageWidth.ToString());
				}
                else if (this.StandAlone)
                {
                    if (!this.EditorWidth.IsEmpty)
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.EditorWidth.ToString());
                    }
                }

                // Height uses the same order as width: ImageHeight first, then the height of a
                // stand-alone editor.
                if (!this.EditorProperties.ImageHeight.IsEmpty)
                {
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorProperties.ImageHeight.ToString());
                }
                else if (this.StandAlone)
                {
                    if (!this.EditorHeight.IsEmpty)
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorHeight.ToString());
                    }
                }

                // The viewer text, already converted by GetViewerText, becomes the image's alt
                // attribute.
                writer.AddAttribute(HtmlTextWriterAttribute.Alt, GetViewerText());
                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute("src", this.EditorProperties.ImageURL);
                writer.RenderBeginTag(HtmlTextWriterTag.Img);
                writer.RenderEndTag();
            }
            else
            {
                // Without an image, the viewer text is written without further encoding, because
                // GetViewerText has already passed it through Utils.GetValueHTMLRepresentation.
                writer.Write(GetViewerText());
            }

			// Closes the anchor, then the span or div wrapper.
			writer.RenderEndTag();
            writer.RenderEndTag();
        }

        protected internal override string GetClientObjectClass()
        {
            return HyperLinkClientScriptObjectClass;
        }

        /// <summary>
        /// After the base script, each extra client field is emitted only when its property is
        /// non-empty; for example, a fixed NavigateURL adds "&lt;var&gt;.fixedNavigateURL = true;".
        /// The format string is inserted between double quotes exactly as stored.
        /// </summary>
        protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex)
        {
            base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);

            if (this.EditorProperties.NavigateURLFormatString != "")
            {
                stb.Append(localVarName + ".navigateURLFormatString = \"" + this.EditorProperties.NavigateURLFormatString + "\";\n");
            }

            if (this.EditorProperties.NavigateURL != "")
            {
                stb.Append(localVarName + ".fixedNavigateURL" + " = true;\n");
            }
            
            if (this.EditorProperties.Text != "")
            {            
                stb.Append(localVarName + ".fixedText" + " = true;\n");
            }

            // The URL column index is sent only in client-side mode and only when the column
            // exists.
            if (this.IsClientSideMode() && (this.GetNavigateURLFieldIndex() > -1))
            {
                stb.Append(localVarName + ".navigateURLFieldIndex" + " = " + this.GetNavigateURLFieldIndex().ToString() + ";\n");
            }
        }

        
        /// <summary>
        /// Gets the value currently settled in the editor, as a String.
        /// </summary>
        protected override string GetViewerText()
		{
			// A fixed Text in the properties takes precedence over the bound DisplayText; the
			// result is then converted according to whether HTML tags in values are enabled.
			string text = this.EditorProperties.Text != "" ? this.EditorProperties.Text : this.DisplayText;
			
			text = Utils.GetValueHTMLRepresentation(text, this.IsHtmlTagsInValuesEnabled());
			
			// At design time, empty text is replaced by the site name in brackets, such as
			// "[ASPxHyperLink1]", so the control still shows on the design surface.
			if (text == "" && DesignTime && Site != null)
				text = "[" + Site.Name + "]";
			
			// NS doesn't draw background if there is no content

			if(!this.IsIE && text == "")
				text = "&nbsp;";

			return text;
		}

        protected virtual string GetNavigateURLString()
        {
            // The URL is chosen in this order: the fixed NavigateURL from the properties, then the
            // bound NavigateURL, then the editor Text. The chosen string is then formatted with
            // NavigateURLFormatString under the current culture.
            string url = this.EditorProperties.NavigateURL != "" ? this.EditorProperties.NavigateURL : this.NavigateURL;
            if (url == "")
            {
                url = this.Text;
            }
            url = Utils.FormatDataValue(url, this.EditorProperties.NavigateURLFormatString, false, this.GetCurrentCulture());
            return url;
        }

        /// <summary>
        /// Returns the controller's column index for NavigateURLField, or -1 when there is no data
        /// controller or no column by that name.
        /// </summary>
        private int GetNavigateURLFieldIndex()
        {
            ASPxDataController controller = this.GetDataController();
            if (controller != null)
            {
                DataControllerColumn column = controller.ColumnByFieldName(this.EditorProperties.NavigateURLField);                
                return (column != null) ? column.Index : -1;
            }
            return -1;
        }

        /// <summary>
        /// Reports whether the DataController property has a column named by NavigateURLField; it
        /// returns false when DataController is null.
        /// </summary>
        private bool CheckNavigateURLField()
        {
            bool result = false;
            if (this.DataController != null)
            {
                DataControllerColumn column = this.DataController.ColumnByFieldName(this.EditorProperties.NavigateURLField);
                result = column != null;
            }
            return result;
        }

        protected override bool IsServerFormRequired()
        {
            return false;
        }

		/// <summary>
		/// The inherited ValidateValue event is hidden from the designer, and its accessors do
		/// nothing, so handlers added here are never stored or called.
		/// </summary>
		[Browsable(false)]
		public new event ValidateValueEventHandler ValidateValue 
		{ 
			add {}
			remove {}
		}
    }
}
