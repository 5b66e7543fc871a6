/*
 * Keeps show/hide flags for seven Status Bar sections in the base Options property store and
 * converts them to and from BarStatusSections. Setters store the value and call OptionChanged;
 * ClearAll, Assign and AssignFrom write the store directly and notify once at the end. Status,
 * VisibleInterval, TotalVisible and TotalRows default to true, and PageIndex, PageCount and
 * RecordCount default to false. Each key's default is passed the same way in its getter, its
 * setter and every bulk method.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using DevExpress.Web.ASPxGrid.Internal;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class StatusBarSections : Options {
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Status section of the Status Bar is displayed.")]
		public bool Status {
			get { return GetBooleanProperty("Status", true); }
			set { SetBooleanProperty("Status", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the PageIndex section of the Status Bar is displayed.")]
		public bool PageIndex {
			get { return GetBooleanProperty("PageIndex", false); }
			set { SetBooleanProperty("PageIndex", false, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the VisibleInterval section of the Status Bar is displayed.")]
		public bool VisibleInterval {
			get { return GetBooleanProperty("VisibleInterval", true); }
			set { SetBooleanProperty("VisibleInterval", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the PageCount section of the Status Bar is displayed.")]
		public bool PageCount {
			get { return GetBooleanProperty("PageCount", false); }
			set { SetBooleanProperty("PageCount", false, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the TotalVisible section of the Status Bar is displayed.")]
		public bool TotalVisible {
			get { return GetBooleanProperty("TotalVisible", true); }
			set { SetBooleanProperty("TotalVisible", true, value);  OptionChanged(); } 
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the TotalRows section of the StatusBar is displayed.")]
		public bool TotalRows {
			get { return GetBooleanProperty("TotalRows", true); }
			set { SetBooleanProperty("TotalRows", true, value);  OptionChanged(); } 
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the RecordCount section of the Status Bar is displayed.")]
		public bool RecordCount {
			get { return GetBooleanProperty("RecordCount", false); }
			set { SetBooleanProperty("RecordCount", false, value);  OptionChanged(); } 
		}
		internal StatusBarSections(ASPxGrid owner) : base(owner) {
		}
		/// <summary>
		/// Sets all seven sections off, including the four that default to true, so every section
		/// is hidden rather than restored to its default.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("Status", true, false);
			SetBooleanProperty("PageIndex", false, false);
			SetBooleanProperty("VisibleInterval", true, false);
			SetBooleanProperty("PageCount", false, false);
			SetBooleanProperty("TotalVisible", true, false);
			SetBooleanProperty("TotalRows", true, false);
			SetBooleanProperty("RecordCount", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies only from another StatusBarSections and raises OptionChanged once. Any other
		/// source, including null, changes nothing, and base.Assign is not called.
		/// </summary>
		public override void Assign(Options source) {
			StatusBarSections sects = source as StatusBarSections; 
			if(sects != null) {
				SetBooleanProperty("Status", true, sects.Status);
				SetBooleanProperty("PageIndex", false, sects.PageIndex);
				SetBooleanProperty("VisibleInterval", true, sects.VisibleInterval);
				SetBooleanProperty("PageCount", false, sects.PageCount);
				SetBooleanProperty("TotalVisible", true, sects.TotalVisible);
				SetBooleanProperty("TotalRows", true, sects.TotalRows);
				SetBooleanProperty("RecordCount", false, sects.RecordCount);
				OptionChanged();
			}
		}
		/// <summary>
		/// Builds an ownerless BarStatusSections, clears it, then copies all seven flags. Unlike
		/// the button classes there is no collection to start from, so the result holds exactly
		/// these values. For example, with the defaults unchanged it has Status, VisibleInterval,
		/// TotalVisible and TotalRows on and the other three off.
		/// </summary>
		internal BarStatusSections GetResolvedStatusSections() {
			BarStatusSections results = new BarStatusSections(null);
			results.ClearAll();
			results.Status = Status;
			results.PageIndex = PageIndex;
			results.VisibleInterval = VisibleInterval;
			results.PageCount = PageCount;
			results.TotalVisible = TotalVisible;
			results.TotalRows = TotalRows;
			results.RecordCount = RecordCount;
			return results;
		}
		/// <summary>
		/// Runs ClearAll first, which raises its own OptionChanged, then copies the seven sections
		/// from source and notifies again. source is read without a null check.
		/// </summary>
		internal void AssignFrom(BarStatusSections source) {
			ClearAll();
			SetBooleanProperty("Status", true, source.Status);
			SetBooleanProperty("PageIndex", false, source.PageIndex);
			SetBooleanProperty("VisibleInterval", true, source.VisibleInterval);
			SetBooleanProperty("PageCount", false, source.PageCount);
			SetBooleanProperty("TotalVisible", true, source.TotalVisible);
			SetBooleanProperty("TotalRows", true, source.TotalRows);
			SetBooleanProperty("RecordCount", false, source.RecordCount);
			OptionChanged();
		}
	}
}
