/*
 * Holds the on/off switches for the seven status sections of the data navigator. Each switch is
 * stored in the base Options property store under its own name with a default of false. Setters
 * write the value and then call OptionChanged. ClearAll and Assign write all seven keys directly
 * and raise OptionChanged once at the end. Because every default is false, ClearAll leaves the
 * values equal to those of a freshly constructed instance.
 */
#region Using


#region Local

using System.ComponentModel;
using DevExpress.Web;
#endregion

#endregion

namespace DevExpress.Web.ASPxDataControls
{
	/// <summary>
	/// Unlike BarButtons, every section here is hidden until it is switched on, so a new instance
	/// shows no status sections at all.
	/// </summary>
	public class BarStatusSections : Options
	{
		/// <summary>
		/// The false in DefaultValue, GetBooleanProperty and SetBooleanProperty must stay equal.
		/// The same key string is repeated in ClearAll and Assign.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(false),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.Status type is displayed within the data navigator.")]
		public bool Status
		{
			get { return this.GetBooleanProperty("Status", false); }
			set
			{
				this.SetBooleanProperty("Status", false, value);
				// Raised after the write on every set, even when the value is unchanged.
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageIndex type is displayed within the data navigator.")]
		public bool PageIndex
		{
			get { return this.GetBooleanProperty("PageIndex", false); }
			set
			{
				this.SetBooleanProperty("PageIndex", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.PageCount type is displayed within the data navigator.")]
		public bool PageCount
		{
			get { return this.GetBooleanProperty("PageCount", false); }
			set
			{
				this.SetBooleanProperty("PageCount", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.VisibleInterval type is displayed within the data navigator.")]
		public bool VisibleInterval
		{
			get { return this.GetBooleanProperty("VisibleInterval", false); }
			set
			{
				this.SetBooleanProperty("VisibleInterval", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalVisible type is displayed within the data navigator.")]
		public bool TotalVisible
		{
			get { return this.GetBooleanProperty("TotalVisible", false); }
			set
			{
				this.SetBooleanProperty("TotalVisible", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.TotalRows type is displayed within the data navigator.")]
		public bool TotalRows
		{
			get { return this.GetBooleanProperty("TotalRows", false); }
			set
			{
				this.SetBooleanProperty("TotalRows", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a status section of the BarStatusSectionType.RecordCount type is displayed within the data navigator.")]
		public bool RecordCount
		{
			get { return this.GetBooleanProperty("RecordCount", false); }
			set
			{
				this.SetBooleanProperty("RecordCount", false, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// The owner is passed straight to the base Options; there is no parameterless constructor.
		/// </summary>
		public BarStatusSections(IOptionsOwner owner) : base(owner)
		{
		}

		/// <summary>
		/// Resets all seven sections to false, which matches their defaults, and notifies once
		/// after the last write.
		/// </summary>
		public override void ClearAll()
		{
			this.SetBooleanProperty("Status", false, false);
			this.SetBooleanProperty("PageIndex", false, false);
			this.SetBooleanProperty("PageCount", false, false);
			this.SetBooleanProperty("VisibleInterval", false, false);
			this.SetBooleanProperty("TotalVisible", false, false);
			this.SetBooleanProperty("TotalRows", false, false);
			this.SetBooleanProperty("RecordCount", false, false);
			this.OptionChanged();
		}

		/// <summary>
		/// Reads each section through the source's getter, so sections never set on the source come
		/// over as false. A null source or a source of another type changes nothing and raises no
		/// notification.
		/// </summary>
		public override void Assign(Options source)
		{
			BarStatusSections barStatusSections = source as BarStatusSections;
			if (barStatusSections != null)
			{
				this.SetBooleanProperty("Status", false, barStatusSections.Status);
				this.SetBooleanProperty("PageIndex", false, barStatusSections.PageIndex);
				this.SetBooleanProperty("PageCount", false, barStatusSections.PageCount);
				this.SetBooleanProperty("VisibleInterval", false, barStatusSections.VisibleInterval);
				this.SetBooleanProperty("TotalVisible", false, barStatusSections.TotalVisible);
				this.SetBooleanProperty("TotalRows", false, barStatusSections.TotalRows);
				this.SetBooleanProperty("RecordCount", false, barStatusSections.RecordCount);
				this.OptionChanged();
			}
		}
	}
}
