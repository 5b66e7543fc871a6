/*
 * Renders a label as HTML, showing either its Text or a template container, and styles it with a
 * look-and-feel style that StyleType chooses. Each style is built fresh: the look-and-feel's
 * actual style for the owner is copied first and the control's own style is copied after it.
 * Render writes the outer attributes and can wrap the content in a one-row table. When the style
 * fixes the width or height and that size is set, the text is clipped inside a sized div that
 * holds a full-size inner table. An ellipsis adds one more span around the text.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls;
    

    public class LookAndFeelLabel : LookAndFeelControl {
        /// <summary>
        /// Standard renders the label as a span; Td and Table render a td, and Table also wraps
        /// that td in a table and a tr.
        /// </summary>
        private LookAndFeelLabelRenderStyle renderStyle = LookAndFeelLabelRenderStyle.Td;

        /// <summary>
        /// False still renders the markup but adds display:none.
        /// </summary>
        private bool display = true;
        private string text = "";
        /// <summary>
        /// Pixels added to both the left and right padding, used only when greater than zero.
        /// </summary>
        private int textPadding = 0;
        private string title = "";

        /// <summary>
        /// Chooses which of the three style builders GetRenderStyle uses; it can only be set
        /// through the constructors.
        /// </summary>
        private LookAndFeelLabelStyleType styleType = LookAndFeelLabelStyleType.Label;
        /// <summary>
        /// Null means text mode; otherwise the container is rendered in place of Text.
        /// </summary>
        private WebControl templateContainer = null;

        public bool Display { 
            get { return display; }
            set { display = value; }
        }

        public LookAndFeelLabelStyleType StyleType { 
            get { return styleType; }
        }

        public WebControl TemplateContainer { 
            get { return templateContainer; }
        }

        public string Text { 
            get { return text; }
            set { text = value; }
        }

        public int TextPadding { 
            get { return textPadding; }
            set { textPadding = value; }
        }

        public string Title {
            get { return title; }
            set { title = value; }
        }

        public LookAndFeelLabel(ASPxWebControl owner)
            :base(owner)
        {
        }

        public LookAndFeelLabel(ASPxWebControl owner, LookAndFeelLabelRenderStyle renderStyle)
            :base(owner) 
        {
            this.renderStyle = renderStyle;
        }

        public LookAndFeelLabel(ASPxWebControl owner, LookAndFeelLabelRenderStyle renderStyle, 
            LookAndFeelLabelStyleType styleType) 
            :base(owner) 
        {
            this.renderStyle = renderStyle;
            this.styleType = styleType;
        }

        public LookAndFeelLabel(ASPxWebControl owner, WebControl templateContainer, LookAndFeelLabelRenderStyle renderStyle)
            :base(owner) 
        {
            this.templateContainer = templateContainer;
            this.renderStyle = renderStyle;
        }
        public LookAndFeelLabel(ASPxWebControl owner, WebControl templateContainer, LookAndFeelLabelRenderStyle renderStyle,
            LookAndFeelLabelStyleType styleType) 
            : base(owner) 
        {
            this.templateContainer = templateContainer;
            this.renderStyle = renderStyle;
            this.styleType = styleType;
        }

        /// <summary>
        /// Adding the container as a child lets RenderContents output it when Render takes the
        /// template branch.
        /// </summary>
        public override void CreateControlHierarchy() {
            if(TemplateContainer != null)
                Controls.Add(TemplateContainer);
        }

        /// <summary>
        /// Editor and StatusLabel map to their own builders, and any other value falls back to the
        /// label style. Each call builds a new style object.
        /// </summary>
        protected LookAndFeelStyle GetRenderStyle() {
            switch(StyleType) {
                case LookAndFeelLabelStyleType.Editor: return GetEditorStyle(); 
                case LookAndFeelLabelStyleType.StatusLabel: return GetStatusLabelStyle();  
            }
            
            return GetLabelStyle();
        }

        /// <summary>
        /// Axes that are not fixed fill their parent at 100%; a fixed axis takes the client size
        /// that the style computes from Width.
        /// </summary>
        protected Unit GetClientWidth() {
            if(!IsFixedWidth())
                return Unit.Percentage(100);

            return GetRenderStyle().GetClientWidth(Width);
        }

        protected Unit GetClientHeight() {
            if(!IsFixedHeight())
                return Unit.Percentage(100);

            return GetRenderStyle().GetClientHeight(Height);
        }

        /// <summary>
        /// An ellipsis only applies when the width is fixed, because clipping needs a known width.
        /// </summary>
        protected bool IsEndEllipsis() {
            return IsFixedWidth() && GetRenderStyle().EndEllipsis;
        }
        
        /// <summary>
        /// Both conditions must hold: the style's FixedWidth flag and a non-empty Width. For
        /// example, FixedWidth true with an empty Width gives false, so the label stretches to
        /// 100%.
        /// </summary>
        protected bool IsFixedWidth() {
            if (!GetRenderStyle().FixedWidth)
                return false;

            return !Width.IsEmpty;
        }

        protected bool IsFixedHeight() {
            if (!GetRenderStyle().FixedHeight)
                return false;

            return !Height.IsEmpty;
        }

        /// <summary>
        /// A zero or negative TextPadding turns padding off.
        /// </summary>
        protected bool UseTextPadding() {
            return TextPadding > 0;
        }

        /// <summary>
        /// LabelStyle is copied after the look-and-feel label style, so its values are applied
        /// last; with no LookAndFeel only LabelStyle is used.
        /// </summary>
        public LookAndFeelStyle GetLabelStyle()
        {
            LookAndFeelStyle result = new LookAndFeelStyle();

            if(LookAndFeel != null)
                result.CopyFrom(LookAndFeel.GetActualLabelStyle(Owner));

            result.CopyFrom(LabelStyle);

            return result;
        }

        public LookAndFeelStyle GetEditorStyle()
        {
            LookAndFeelStyle result = new LookAndFeelStyle();

            if(LookAndFeel != null)
                result.CopyFrom(LookAndFeel.GetActualEditorStyle(Owner));

            result.CopyFrom(EditorStyle);

            return result;
        }

        /// <summary>
        /// This takes the look-and-feel status section style and then the control's LabelStyle;
        /// there is no separate status style.
        /// </summary>
        public LookAndFeelStyle GetStatusLabelStyle()
        {
            LookAndFeelStyle result = new LookAndFeelStyle();

            if(LookAndFeel != null)
                result.CopyFrom(LookAndFeel.GetActualStatusSectionStyle(Owner));

            result.CopyFrom(LabelStyle);

            return result;
        }

        /// <summary>
        /// Both values apply to the next tag begun. For example, TextPadding 4 writes 4px on each
        /// side.
        /// </summary>
        protected virtual void RenderTextPadding(HtmlTextWriterEx writer) {
            writer.AddStyleAttribute("padding-left", Unit.Pixel(TextPadding).ToString());
            writer.AddStyleAttribute("padding-right", Unit.Pixel(TextPadding).ToString());
        }

        /// <summary>
        /// Attributes and styles added here attach to the next RenderBeginTag call, so the order of
        /// calls decides which element gets them.
        /// </summary>
        protected override void Render(HtmlTextWriterEx writer) {
            base.Render(writer);

            if(RenderID != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);

            if(ToolTip != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);

            // The disabled attribute is written with an empty value.
            if(!Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");

            if(!Width.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
            if(!Height.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());

            if(!Display)
                writer.AddStyleAttribute("display", "none");

            RenderStyleAttributes(writer);

            // In Table mode the outer attributes and the style's attributes go onto the wrapping
            // table, which has no border, padding or spacing.
            if(renderStyle == LookAndFeelLabelRenderStyle.Table)
            {
                GetRenderStyle().AddStyleAttributesToRender(writer, this);

                writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

                writer.RenderBeginTag(HtmlTextWriterTag.Table);
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                // When neither size is fixed, the table item attributes land on the td begun
                // below. In the fixed case they go onto the inner td instead.
                if(!IsFixedWidth() && !IsFixedHeight())
                    GetRenderStyle().AddTableItemStyleAttributesToRender(writer, this);
            }
            else
                GetRenderStyle().AddAttributesToRender(writer, this);

            if(TemplateContainer == null)
            {
                // Padding goes on the outer tag only when nothing is fixed. With a fixed size it
                // moves to the inner td or the ellipsis span.
                if((Text != "") && !IsFixedWidth() && !IsFixedHeight() && UseTextPadding())
                    RenderTextPadding(writer);

                writer.RenderBeginTag(renderStyle == LookAndFeelLabelRenderStyle.Standard ? HtmlTextWriterTag.Span : HtmlTextWriterTag.Td);

                // For a fixed size the content is placed in a div that clips overflow, then in a
                // table of 100% by 100% with one row and one cell. The four end tags further down
                // close these elements.
                if(IsFixedWidth() || IsFixedHeight())
                {
                    // Under Internet Explorer only the fixed axes get overflow-x or overflow-y.
                    // Other browsers hide overflow on both axes.
                    if(IsIE)
                    {
                        if(IsFixedWidth())
                            writer.AddStyleAttribute("overflow-x", "hidden");
                        if(IsFixedHeight())
                            writer.AddStyleAttribute("overflow-y", "hidden");
                    }
                    else
                        writer.AddStyleAttribute("overflow", "hidden");

                    // A fixed axis gets the client size from the style and the other axis gets
                    // 100%.
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
                    writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetClientHeight().ToString());

                    writer.RenderBeginTag(HtmlTextWriterTag.Div);

                        writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
                        writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
                        writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
                        writer.AddAttribute(HtmlTextWriterAttribute.Width, "100%");
                        writer.AddAttribute(HtmlTextWriterAttribute.Height, "100%");

                        // The class and font attributes go onto the inner table, not onto the div.
                        GetRenderStyle().AddClassAttributesToRenderInnerElements(writer, this);
                        GetRenderStyle().AddFontAttributesToRender(writer, this);

                        writer.RenderBeginTag(HtmlTextWriterTag.Table);
                        writer.RenderBeginTag(HtmlTextWriterTag.Tr);

                            GetRenderStyle().AddTableItemStyleAttributesToRender(writer, this);

                            // With an ellipsis the padding goes onto the ellipsis span instead, so
                            // it is not applied twice.
                            if((Text != "") && !IsEndEllipsis() && UseTextPadding())
                                RenderTextPadding(writer);

                            writer.RenderBeginTag(HtmlTextWriterTag.Td);
                }

                // An empty Text writes no content, but the surrounding tags are still rendered.
                if(Text != "")
                {
                    // The span is limited to the client width and hides overflow, so text that
                    // runs over ends in an ellipsis.
                    if(IsEndEllipsis())
                    {
                        writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
                        writer.AddStyleAttribute("overflow", "hidden");
                        writer.AddStyleAttribute("text-overflow", "ellipsis");

                        if(UseTextPadding())
                            RenderTextPadding(writer);
                        
                        writer.RenderBeginTag(HtmlTextWriterTag.Span);
                    }

                    // EnableHtmlTagsInText is passed along to decide how Text is written out.
                    writer.Write(Utils.GetValueHTMLRepresentation(Text, EnableHtmlTagsInText));

                    if(IsEndEllipsis())
                        writer.RenderEndTag();

                }

                // These close the inner td, the tr, the inner table and the div, in reverse order
                // of opening.
                if(IsFixedWidth() || IsFixedHeight())
                {
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                    writer.RenderEndTag();
                }

                // Closes the span or td begun for the text.
                writer.RenderEndTag();
            }
            else
                RenderContents(writer);

            // Closes the tr and the table opened for Table mode.
            if(renderStyle == LookAndFeelLabelRenderStyle.Table)
            {
                writer.RenderEndTag();
                writer.RenderEndTag();
            }
        }
    }
}
