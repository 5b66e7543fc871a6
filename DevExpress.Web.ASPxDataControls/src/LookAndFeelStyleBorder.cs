/*
 * Holds one border's color, style and width in StateManager state and turns them into CSS style
 * pairs for server rendering or camel-cased pairs for client script. Unset values (Color.Empty,
 * Unit.Empty and BorderStyle.NotSet) are skipped when writing and when copying. Assign, CopyFrom
 * and MergeWith therefore differ only in how they treat values already set on this border.
 * Subclasses can change the emitted names through the two add-on hooks.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System.ComponentModel;
    using System.Drawing;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls.Internal;

    /// <summary>
    /// ExpandableObjectConverter lets the property grid expand this object into its Color, Style
    /// and Width, and InnerProperty persists it as a nested element in markup.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    public class LookAndFeelStyleBorder: StateManager {

        [
        Description("Gets or sets the border color."),
        NotifyParentProperty(true),
        DefaultValue(typeof(Color), "")
        ]
        public Color Color { 
            // Each accessor passes a key and a default to the base. The default must equal the
            // DefaultValue attribute, because the designer compares against that attribute to
            // decide whether to persist a value.
            get { return GetColorProperty("Color", Color.Empty); }
            set { SetColorProperty("Color", Color.Empty, value); }
        }
        
        [
        NotifyParentProperty(true),
        Description("Gets or sets the border style."),
        DefaultValue(BorderStyle.NotSet)
        ]
        public BorderStyle Style { 
            get { return (BorderStyle)GetEnumProperty("Style", BorderStyle.NotSet); }
            set { SetEnumProperty("Style", BorderStyle.NotSet, value); }
        }

        [
        NotifyParentProperty(true),
        Description("Gets or sets the border width."),
        DefaultValue(typeof(Unit), "")
        ]
        public Unit Width {
            get { return GetUnitProperty("Width", Unit.Empty); }
            set { SetUnitProperty("Width", Unit.Empty, value); }
        }

        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool Empty { 
            // True only when all three parts are unset. Any one set part, such as a width of 1px
            // with no color or style, makes it false.
            get { 
                if (Color.IsEmpty)
                {
                    if (Width.IsEmpty)
                    {
                        return (Style == BorderStyle.NotSet);
                    }
                }

                return false;
            }
        }

        public LookAndFeelStyleBorder()
        {
        }

        /// <summary>
        /// Assigns through the setters, so passing Color.Empty, BorderStyle.NotSet or Unit.Empty
        /// leaves that part unset.
        /// </summary>
        public LookAndFeelStyleBorder(Color color, BorderStyle style, Unit width) {
            this.Color = color;
            this.Style = style;
            this.Width = width;
        }

        /// <summary>
        /// Reset must come first because CopyFrom skips unset source parts. With red here and an
        /// empty source color, CopyFrom alone keeps red, while Assign ends with Color.Empty.
        /// </summary>
        public void Assign(LookAndFeelStyleBorder border) {
            this.Reset();
            this.CopyFrom(border);
        }

        /// <summary>
        /// Adds a pair only for each part that is set, using CSS names. With the base add-on those
        /// names are border-color, border-style and border-width.
        /// </summary>
        public void AddAttributesToCollection(HashAttributeCollection attributes) {
            if(!Color.IsEmpty)
                attributes.Add(GetColorAttributeToRender(), ColorTranslator.ToHtml(Color));

            if(Style != BorderStyle.NotSet)
                attributes.Add(GetStyleAttributeToRender(), Style.ToString());

            if(!Width.IsEmpty)
                attributes.Add(GetWidthAttributeToRender(), Width.ToString());
        }

        /// <summary>
        /// Builds the pairs in a fresh collection and writes each one as a style attribute on the
        /// writer. That attribute applies to the next tag the writer begins.
        /// </summary>
        public void AddAttributesToRender(HtmlTextWriter writer) {
            HashAttributeCollection attributes = new HashAttributeCollection();
            AddAttributesToCollection(attributes);

            foreach(string key in attributes)
                writer.AddStyleAttribute(key, attributes[key]);
        }

        /// <summary>
        /// Uses the same checks as AddAttributesToCollection but with script names such as
        /// borderColor. The width is formatted by Utils.GetUnitScriptRepresentation rather than
        /// Unit.ToString.
        /// </summary>
        public void AddAttributesToScript(HashAttributeCollection attributes) {
            if(!Color.IsEmpty)
                attributes.Add(GetColorAttributeToScript(), ColorTranslator.ToHtml(Color));

            if(Style != BorderStyle.NotSet)
                attributes.Add(GetStyleAttributeToScript(), Style.ToString());

            if(!Width.IsEmpty)
                attributes.Add(GetWidthAttributeToScript(), Utils.GetUnitScriptRepresentation(Width));
        }

        /// <summary>
        /// Compares all three parts exactly, so two borders that are both fully unset count as
        /// equal.
        /// </summary>
        public bool Compare(LookAndFeelStyleBorder border) {
            return (Color == border.Color) && (Width == border.Width) && (Style == border.Style);
        }

        /// <summary>
        /// Overwrites only the parts that are set in border. Parts left unset there keep the
        /// current values here.
        /// </summary>
        public void CopyFrom(LookAndFeelStyleBorder border) {
            if(!border.Color.IsEmpty) 
                Color = border.Color;

            if (!border.Width.IsEmpty)
                Width = border.Width;

            if (border.Style != BorderStyle.NotSet)
                Style = border.Style;
        }

        /// <summary>
        /// Only fills gaps: a part is taken from border when it is set there and still unset here.
        /// Values already set here therefore win, for example a blue color here stays blue when
        /// merged with a red one.
        /// </summary>
        public void MergeWith(LookAndFeelStyleBorder border) {
            if ((!border.Color.IsEmpty) && (this.Color == System.Drawing.Color.Empty))
                Color = border.Color;

            if (!border.Width.IsEmpty) {
                if (Width.IsEmpty)
                    Width = border.Width;
            }

            if ((border.Style != BorderStyle.NotSet) && (Style == BorderStyle.NotSet))
                Style = border.Style;
        }

        public void Reset() {
            Color = Color.Empty;
            Width = Unit.Empty;
            Style = BorderStyle.NotSet;
        }

        public override string ToString() {
            return string.Empty;
        }

        /// <summary>
        /// The add-on is inserted between "border-" and the part name. The base returns an empty
        /// string, which gives the plain CSS names.
        /// </summary>
        protected virtual string GetAttributeToRenderAddOn() {
            return "";
        }

        protected virtual string GetColorAttributeToRender() {
            return "border-" + GetAttributeToRenderAddOn() + "color";
        }

        protected virtual string GetStyleAttributeToRender() {
            return "border-" + GetAttributeToRenderAddOn() + "style";
        }

        protected virtual string GetWidthAttributeToRender() {
            return "border-" + GetAttributeToRenderAddOn() + "width";
        }

        /// <summary>
        /// Script counterpart of the render add-on, inserted between "border" and Color, Style or
        /// Width.
        /// </summary>
        protected virtual string GetAttributeToScriptAddOn() {
            return "";
        }

        protected virtual string GetColorAttributeToScript() {
            return "border" + GetAttributeToScriptAddOn() + "Color";
        }

        protected virtual string GetStyleAttributeToScript() {
            return "border" + GetAttributeToScriptAddOn() + "Style";
        }

        protected virtual string GetWidthAttributeToScript() {
            return "border" + GetAttributeToScriptAddOn() + "Width";
        }
    }
}
