/*
 * Holds the captions of the seven status sections as string properties. Each caption is stored in
 * the inherited ViewState only when it differs from its built-in default, and Assign copies the
 * captions between instances. It follows the same store-overrides-only pattern as the tooltip
 * holder, but its defaults are written as literals rather than shared constants.
 */
using System.Web.UI;
using System.Drawing.Design;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	public class BarStatusSectionCaptions : SerialPropertyHolder {
		/// <summary>
		/// Each default text appears three times per property: in DefaultValue, in the getter
		/// fallback and in the setter comparison. Changing one without the others breaks the round
		/// trip. For example, with the getter falling back to "State" but the setter still
		/// comparing against "Status", setting "Status" stores null and reading then returns
		/// "State".
		/// </summary>
		[BindableAttribute(true), 
		DefaultValue("Status"), 
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.Status status section.")]
		public string BarStatusSectionCaptionStatus {
			get { 
				object obj = ViewState["SBStatusCptn"]; 
				return (obj == null) ? "Status" : (string)obj; 
			}
			set { 
				// Setting "Status" stores null and reading returns "Status". Setting null also
				// stores null, so null restores the default. Changed() follows every assignment,
				// whether or not the text differs.
				ViewState["SBStatusCptn"]  = (value != "Status") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Current page"), 
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.PageIndex status section.")]
		public string BarStatusSectionCaptionPageIndex {
			get { 
				object obj = ViewState["SBPgIndCptn"]; 
				return (obj == null) ? "Current page" : (string)obj; 
			}
			set { 
				ViewState["SBPgIndCptn"]  = (value != "Current page") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Visible on the page"), 
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.VisibleInterval status section.")]
		public string BarStatusSectionCaptionVisibleInterval {
			get { 
				object obj = ViewState["SBVisIntCptn"];
				return (obj == null) ? "Visible on the page" : (string)obj; 
			}
			set { 
				ViewState["SBVisIntCptn"]  = (value != "Visible on the page") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Page count"),
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.PageCount status section.")]
		public string BarStatusSectionCaptionPageCount {
			get { 
				object obj = ViewState["SBPgCountCptn"]; 
				return (obj == null) ? "Page count" : (string)obj; 
			}
			set { 
				ViewState["SBPgCountCptn"]  = (value != "Page count") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Total visible"),
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.TotalVisible status section.")]
		public string BarStatusSectionCaptionTotalVisible {
			get { 
				object obj = ViewState["SBTotalVisCptn"]; 
				return (obj == null) ? "Total visible" : (string)obj; 
			}
			set { 
				ViewState["SBTotalVisCptn"]  = (value != "Total visible") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Total rows"),
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.TotalRows status section.")]
		public string BarStatusSectionCaptionTotalRows {
			get { 
				object obj = ViewState["SBTotalRowsCptn"]; 
				return (obj == null) ? "Total rows" : (string)obj; 
			}
			set { 
				ViewState["SBTotalRowsCptn"]  = (value != "Total rows") ? value : null; 
				Changed(); 
			}
		}
		[BindableAttribute(true), 
		DefaultValue("Record count"),
		NotifyParentProperty(true), 
		Description("Gets or sets the caption for the BarStatusSectionType.RecordCount status section.")]
		public string BarStatusSectionCaptionRecordCount {
			get { 
				object obj = ViewState["SBRecCountCptn"]; 
				return (obj == null) ? "Record count" : (string)obj; 
			}
			set { 
				ViewState["SBRecCountCptn"]  = (value != "Record count") ? value : null; 
				Changed(); 
			}
		}
		/// <summary>
		/// Writes no entries, so all seven captions start at their literal defaults.
		/// </summary>
		public BarStatusSectionCaptions(ISerialPropertiesOwner owner) : base(owner) {
		}
		/// <summary>
		/// Copies the seven captions through the setters, so defaults arrive here as null entries
		/// and each copy calls Changed(). A null or differently typed source leaves this instance
		/// unchanged.
		/// </summary>
		public override void Assign(SerialPropertyHolder source) {
			BarStatusSectionCaptions src = source as BarStatusSectionCaptions;
			if (src != null) {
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
