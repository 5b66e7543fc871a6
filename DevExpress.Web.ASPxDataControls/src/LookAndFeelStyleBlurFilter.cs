/*
 * Describes a blur visual filter for a look-and-feel style. Its three settings are kept in view
 * state, turned into a DXImageTransform Blur filter string, and copied or compared only between
 * blur filters.
 */
using DevExpress.Web.ASPxDataControls.Internal;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
    public class LookAndFeelStyleBlurFilter : LookAndFeelStyleFilter {
        [NotifyParentProperty(true)]
        [DefaultValue((byte)2), Description("Gets or sets the radius of the area of the opaque content around a pixel that is affected by the current Blur filter.")]
        public byte PixelRadius {
            // A value equal to the default of 2 is stored as null, so the getter falls back to 2
            // and the default is not kept in view state.
            get { return (byte)(ViewState["PixelRadius"] ?? (byte)2); }
            set {
                if(value != 2) ViewState["PixelRadius"] = value;
                else ViewState["PixelRadius"] = null;
                Changed();
            }
        }
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        [Description("Gets or sets a value that indicates whether the content of the object that the filter is applied to is displayed as a shadow.")]
        public bool MakeShadow {
            get { return (bool)(ViewState["MakeShadow"] ?? false); }
            set {
                // False is the default and is stored as null.
                if(value) ViewState["MakeShadow"] = value;
                else ViewState["MakeShadow"] = null;
                Changed();
            }
        }
        [DefaultValue(typeof(decimal), "0")]
        [NotifyParentProperty(true)]
        [Description("Gets or sets the opacity level of a shadow created by the current Blur filter.")]
        public decimal ShadowOpacity {
            get { return (decimal)(ViewState["ShadowOpacity"] ?? (decimal)0); }
            set {
                // The value is clamped to 0..1: 1.5 becomes 1, and -0.2 becomes 0, which is the
                // default and is stored as null. Every setter fires Changed even when the value is
                // unchanged.
                if(value < 0) value = 0;
                if(value > 1) value = 1;
                if(value != 0) ViewState["ShadowOpacity"] = value;
                else ViewState["ShadowOpacity"] = null;
                Changed();
            }
        }
        public LookAndFeelStyleBlurFilter() { }
        protected internal override LookAndFeelStyleFilterType GetFilterType() {
            return LookAndFeelStyleFilterType.Blur;
        }
        /// <summary>
        /// At the default radius the inner list begins PixelRadius='2'. The other two values use
        /// the script representation from Utils.
        /// </summary>
        protected internal override string GetFilterString() {
            string filter = string.Format("PixelRadius='{0}', MakeShadow='{1}', ShadowOpacity='{2}'",
                PixelRadius, Internal.Utils.GetValueScriptRepresentation(MakeShadow), 
                Internal.Utils.GetValueScriptRepresentation(ShadowOpacity));
            return string.Format("progid:DXImageTransform.Microsoft.Blur({0})", filter);
        }
        protected internal override bool CanApplyToInnerElement() { return true; }
        /// <summary>
        /// Values are copied only from another blur filter, but base.Assign runs for any source.
        /// </summary>
        public override void Assign(CollectionItem source) {
            if(source is LookAndFeelStyleBlurFilter) {
                PixelRadius = (source as LookAndFeelStyleBlurFilter).PixelRadius;
                MakeShadow = (source as LookAndFeelStyleBlurFilter).MakeShadow;
                ShadowOpacity = (source as LookAndFeelStyleBlurFilter).ShadowOpacity;
            }
            base.Assign(source);
        }
        /// <summary>
        /// Returns true only when the base fields match, the other filter is also a blur filter and
        /// all three settings are equal.
        /// </summary>
        public override bool Compare(LookAndFeelStyleFilter filter) {
            return base.Compare(filter) && filter is LookAndFeelStyleBlurFilter && 
                PixelRadius == (filter as LookAndFeelStyleBlurFilter).PixelRadius &&
                MakeShadow == (filter as LookAndFeelStyleBlurFilter).MakeShadow &&
                ShadowOpacity == (filter as LookAndFeelStyleBlurFilter).ShadowOpacity;
        }
    }
}
