/*
 * Table cells that carry the values for a bar button template. The base cell keeps an image path.
 * The derived cell adds the button type and text, and exposes the width and height that the base
 * table cell stores. Every value is passed in through the constructor chain and exposed only
 * through read-only properties, so a template bound to the cell sees values fixed when the cell
 * was built.
 */
namespace DevExpress.Web.ASPxDataControls {
    using System;
    using System.ComponentModel;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls;
    using DevExpress.Web.ASPxDataControls.Internal;

    public class ASPxBtnCell : ASPxTableCellBase {
        /// <summary>
        /// Image path from the constructor. The obsolete ImgSrc here and ImageUrl in the derived
        /// cell both read this same field.
        /// </summary>
        protected string fImageUrl;
        /// <summary>
        /// Passing false to ObsoleteAttribute makes use of ImgSrc a compiler warning rather than an
        /// error, so existing callers still build.
        /// </summary>
        [Obsolete("Don't use ImgSrc; use ImageUrl instead", false), DescriptionAttribute("See the ASPxBarButtonCell.ImageUrl property description.")]
        public String ImgSrc { get { return fImageUrl; } }

        public ASPxBtnCell(WebControl owner, ASPxTableRow row, string imageUrl, Unit width, Unit height) 
                            : base(owner, row, width, height) {
            this.fImageUrl = imageUrl;
        }
    }
    public class ASPxBarButtonCell : ASPxBtnCell {
        protected BarButtonType fButtonType;
        protected string fText;
        [DescriptionAttribute("Gets the type of the bar button instantiated in the cell. ")]
        public BarButtonType ButtonType { get { return fButtonType; } }
        [DescriptionAttribute("Gets the path to the image associated with the button instantiated within the cell.")]
        public String ImageUrl { get { return fImageUrl; } }
        [DescriptionAttribute("Gets the text of the bar button, a template for which is instantiated in the cell.")]
        public String Text { get { return fText; } }
        [DescriptionAttribute("Gets the width of the cell in which a bar button template is instantiated.")]
        public Unit Width { get { return fWidth; } }
        [DescriptionAttribute("Gets the height of the cell in which a bar button template is instantiated.")]
        public Unit Height { get { return fHeight; } }

        public ASPxBarButtonCell(WebControl owner, ASPxTableRow row, BarButtonType buttonType, string imageUrl, 
                            string text, Unit width, Unit height) : base(owner, row, imageUrl, width, height) {
            this.fButtonType = buttonType;
            this.fText = text;
        }
    }
}
