/*
 * Describes a glow visual filter: a color and a strength in pixels, kept in view state and turned
 * into a DXImageTransform Glow filter string. Unlike the blur filter, it reports that it cannot be
 * applied to an inner element.
 */
using System.ComponentModel;
using System.Drawing;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
    public class LookAndFeelStyleGlowFilter : LookAndFeelStyleFilter {
        [Description("Gets or sets the color applied with the filter. "), DefaultValue(typeof(Color), ""), NotifyParentProperty(true)]
        public Color Color {
            // Color.Empty is the default and is stored as null, so the getter falls back to it.
            get { return (Color)(ViewState["Color"] ?? Color.Empty); }
            set {
                if(value != Color.Empty) ViewState["Color"] = value;
                else ViewState["Color"] = null;
                Changed();
            }
        }
        [DefaultValue((byte)0), Description("Gets or sets the distance (in pixels) that a filter effect extends to. "), NotifyParentProperty(true)]
        public byte Strength {
            get { return (byte)(ViewState["Strength"] ?? (byte)0); }
            set {
                // A strength of 0 is the default and is stored as null.
                if(value != 0) ViewState["Strength"] = value;
                else ViewState["Strength"] = null;
                Changed();
            }
        }
        public LookAndFeelStyleGlowFilter() { }
        protected internal override LookAndFeelStyleFilterType GetFilterType() {
            return LookAndFeelStyleFilterType.Glow;
        }
        protected internal override string GetFilterString() {
            // ColorTranslator writes the color in HTML form: Color.Red gives "Red", an unnamed
            // color gives a hex form such as "#FF0000", and Color.Empty gives an empty string.
            string filter = string.Format("Color='{0}', Strength='{1}'", ColorTranslator.ToHtml(Color), Strength);
            return string.Format("progid:DXImageTransform.Microsoft.Glow({0})", filter);
        }
        protected internal override bool CanApplyToInnerElement() { return false; }
        /// <summary>
        /// Values are copied only from another glow filter, but base.Assign runs for any source.
        /// </summary>
        public override void Assign(CollectionItem source) {
            if(source is LookAndFeelStyleGlowFilter) {
                Color = (source as LookAndFeelStyleGlowFilter).Color;
                Strength = (source as LookAndFeelStyleGlowFilter).Strength;
            }
            base.Assign(source);
        }
        public override bool Compare(LookAndFeelStyleFilter filter) {
            return base.Compare(filter) && filter is LookAndFeelStyleGlowFilter && 
                Color == (filter as LookAndFeelStyleGlowFilter).Color && Strength == (filter as LookAndFeelStyleGlowFilter).Strength;
        }
    }
}
