/*
 * BarStatusSectionCaptions holds the caption text for the sections of a data-navigation status
 * bar, seven strings in all, and stores them through SerialPropertyHolder. Each property reads and
 * writes its caption under a short key through GetStringProperty and SetStringProperty, passing a
 * constant default, and each setter then calls Changed. Assign copies all seven captions from
 * another instance through the same setters.
 */
using DevExpress.Web.ASPxDataControls.Internal;
using System.ComponentModel;
using DevExpress.Web;

namespace DevExpress.Web.ASPxDataControls
{
    public class BarStatusSectionCaptions : SerialPropertyHolder
    {
        /// <summary>
        /// These are the default captions. Each constant appears both in its DefaultValue attribute
        /// and in its getter and setter, so the designer's idea of the default matches the stored
        /// one. As public const values, they are compiled into any assembly that references them.
        /// </summary>
        public const string DefaultBarStatusSectionCaptionStatus = "Status";
        public const string DefaultBarStatusSectionCaptionPageIndex = "Current page";
        public const string DefaultBarStatusSectionCaptionVisibleInterval = "Visible on the page";
        public const string DefaultBarStatusSectionCaptionPageCount = "Page count";
        public const string DefaultBarStatusSectionCaptionTotalVisible = "Total visible";
        public const string DefaultBarStatusSectionCaptionTotalRows = "Total rows";
        public const string DefaultBarStatusSectionCaptionRecordCount = "Record count";

        /// <summary>
        /// DefaultValue lets the designer omit a caption equal to its default.
        /// NotifyParentProperty(true) reports a change as a change to the parent property that
        /// holds this object.
        /// </summary>
        [DefaultValue(DefaultBarStatusSectionCaptionStatus)]
        [NotifyParentPropertyAttribute(true)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.Status status section.")]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionStatus
        {
            // The key "SBStatusCptn", not the property name, identifies where this caption is read
            // and written.
            get { return GetStringProperty("SBStatusCptn", DefaultBarStatusSectionCaptionStatus); }
            // Changed is called after each store, whether or not the text actually differs.
            set { SetStringProperty("SBStatusCptn", DefaultBarStatusSectionCaptionStatus, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionPageIndex)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.PageIndex status section.")]
        [NotifyParentPropertyAttribute(true)]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionPageIndex
        {
            get { return GetStringProperty("SBPgIndCptn", DefaultBarStatusSectionCaptionPageIndex); }
            set { SetStringProperty("SBPgIndCptn", DefaultBarStatusSectionCaptionPageIndex, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionVisibleInterval)]
        [NotifyParentPropertyAttribute(true)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.VisibleInterval status section.")]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionVisibleInterval
        {
            // The VisibleInterval section's default caption is "Visible on the page", stored under
            // "SBVisIntCptn".
            get { return GetStringProperty("SBVisIntCptn", DefaultBarStatusSectionCaptionVisibleInterval); }
            set { SetStringProperty("SBVisIntCptn", DefaultBarStatusSectionCaptionVisibleInterval, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionPageCount)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.PageCount status section.")]
        [NotifyParentPropertyAttribute(true)]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionPageCount
        {
            get { return GetStringProperty("SBPgCountCptn", DefaultBarStatusSectionCaptionPageCount); }
            set { SetStringProperty("SBPgCountCptn", DefaultBarStatusSectionCaptionPageCount, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionTotalVisible)]
        [NotifyParentPropertyAttribute(true)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.TotalVisible status section.")]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionTotalVisible
        {
            get { return GetStringProperty("SBTotalVisCptn", DefaultBarStatusSectionCaptionTotalVisible); }
            set { SetStringProperty("SBTotalVisCptn", DefaultBarStatusSectionCaptionTotalVisible, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionTotalRows)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.TotalRows status section.")]
        [NotifyParentPropertyAttribute(true)]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionTotalRows
        {
            get { return GetStringProperty("SBTotalRowsCptn", DefaultBarStatusSectionCaptionTotalRows); }
            set { SetStringProperty("SBTotalRowsCptn", DefaultBarStatusSectionCaptionTotalRows, value); Changed(); }
        }
        [DefaultValue(DefaultBarStatusSectionCaptionRecordCount)]
        [DescriptionAttribute("Gets or sets the caption for the BarStatusSectionType.RecordCount status section.")]
        [NotifyParentPropertyAttribute(true)]
        [BindableAttribute(true)]
        public string BarStatusSectionCaptionRecordCount
        {
            // Within this class the key "TTSearch" belongs to this property alone. It is distinct
            // from the six "SB…" keys used by the other captions.
            get { return GetStringProperty("TTSearch", DefaultBarStatusSectionCaptionRecordCount); }
            set { SetStringProperty("TTSearch", DefaultBarStatusSectionCaptionRecordCount, value); Changed(); }
        }

        /// <summary>
        /// Only forwards the owner to the base holder. No fields are kept here, so all caption
        /// state sits behind the keys.
        /// </summary>
        public BarStatusSectionCaptions(ISerialPropertiesOwner owner)
            : base(owner)
        {
        }
        public override void Assign(SerialPropertyHolder source)
        {
            // A source of another type, or null, becomes null here, and Assign then does nothing
            // and throws nothing.
            BarStatusSectionCaptions src = source as BarStatusSectionCaptions;
            if (src != null)
            {
                // Copying through the public setters keeps the same keys and defaults as a normal
                // edit. Changed fires once for each of the seven captions.
                BarStatusSectionCaptionStatus = src.BarStatusSectionCaptionStatus;
                BarStatusSectionCaptionPageIndex = src.BarStatusSectionCaptionPageIndex;
                BarStatusSectionCaptionVisibleInterval = src.BarStatusSectionCaptionVisibleInterval;
                BarStatusSectionCaptionPageCount = src.BarStatusSectionCaptionPageCount;
                BarStatusSectionCaptionTotalVisible = src.BarStatusSectionCaptionTotalVisible;
                BarStatusSectionCaptionTotalRows = src.BarStatusSectionCaptionTotalRows;
                BarStatusSectionCaptionRecordCount = src.BarStatusSectionCaptionRecordCount;
            }
        }
    }
}
