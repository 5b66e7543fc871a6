/*
 * Holds the search settings of the data controls: six boolean switches and a PartialSearchMode
 * value, all kept in the base Options property store under keys equal to the property names.
 * Getters fall back to the default given in each DefaultValue attribute. Setters write the value
 * and then call OptionChanged. ClearAll and Assign write the store directly and raise a single
 * OptionChanged after all seven values.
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
	/// Five switches default to true and only IncrementalSearch defaults to false; PartialSearch
	/// defaults to BeginsWith.
	/// </summary>
	public class SearchOptions : Options
	{
		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value that determines whether a new search starts from the beginning of the search range or from the focused row. ")]
		public bool StartFromFirst
		{
			get { return this.GetBooleanProperty("StartFromFirst", true); }
			set
			{
				this.SetBooleanProperty("StartFromFirst", true, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value that specifies the search direction.")]
		public bool SearchForward
		{
			get { return this.GetBooleanProperty("SearchForward", true); }
			set
			{
				this.SetBooleanProperty("SearchForward", true, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// The literal quotes around Find Next in the Description are escaped with backslashes so
		/// they stay inside the attribute string.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value that determines whether the \"Find Next\" mode is available. ")]
		public bool KeepSearching
		{
			get { return this.GetBooleanProperty("KeepSearching", true); }
			set
			{
				this.SetBooleanProperty("KeepSearching", true, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(true), 
		Description("Gets or sets a value that determines whether a search continues when it reaches a search range boundary.")]
		public bool CycleSearching
		{
			get { return this.GetBooleanProperty("CycleSearching", true); }
			set
			{
				this.SetBooleanProperty("CycleSearching", true, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value that determines whether the search is case-sensitive.")]
		public bool IgnoreCase
		{
			get { return this.GetBooleanProperty("IgnoreCase", true); }
			set
			{
				this.SetBooleanProperty("IgnoreCase", true, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(false),
		Description("Gets or sets a value that specifies whether incremental searches are allowed.")]
		public bool IncrementalSearch
		{
			get { return this.GetBooleanProperty("IncrementalSearch", false); }
			set
			{
				this.SetBooleanProperty("IncrementalSearch", false, value);
				this.OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(PartialSearchMode.BeginsWith),
		Description("Gets or sets a value that specifies the manner in which the partial search can be performed.")]
		public PartialSearchMode PartialSearch
		{
			// The value read from the store is cast back to PartialSearchMode, with BeginsWith
			// used when nothing was set.
			get { return (PartialSearchMode)this.GetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith); }
			set
			{
                this.SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, value);
				this.OptionChanged();
			}
		}

		public SearchOptions(IOptionsOwner owner) : base(owner)
		{
		}

		/// <summary>
		/// Turns all six switches off and sets PartialSearch to PartialSearchMode.Off, which
		/// differs from its BeginsWith default. A cleared instance therefore does not match a new
		/// one.
		/// </summary>
		public override void ClearAll()
		{
			this.SetBooleanProperty("StartFromFirst", true, false);
			this.SetBooleanProperty("SearchForward", true, false);
			this.SetBooleanProperty("KeepSearching", true, false);
			this.SetBooleanProperty("CycleSearching", true, false);
			this.SetBooleanProperty("IgnoreCase", true, false);
			this.SetBooleanProperty("IncrementalSearch", true, false);
            this.SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, PartialSearchMode.Off);
			this.OptionChanged();
		}

		/// <summary>
		/// Copies through the source's getters, so settings never set on the source arrive as their
		/// defaults. For example, a fresh source gives five true switches, IncrementalSearch false
		/// and BeginsWith. A null or differently typed source changes nothing and raises no
		/// notification.
		/// </summary>
		public override void Assign(Options source)
		{
			SearchOptions searchOptions = source as SearchOptions;
			if (searchOptions != null)
			{
				this.SetBooleanProperty("StartFromFirst", true, searchOptions.StartFromFirst);
				this.SetBooleanProperty("SearchForward", true, searchOptions.SearchForward);
				this.SetBooleanProperty("KeepSearching", true, searchOptions.KeepSearching);
				this.SetBooleanProperty("CycleSearching", true, searchOptions.CycleSearching);
				this.SetBooleanProperty("IgnoreCase", true, searchOptions.IgnoreCase);
				this.SetBooleanProperty("IncrementalSearch", false, searchOptions.IncrementalSearch);
                this.SetEnumProperty("PartialSearch", PartialSearchMode.BeginsWith, searchOptions.PartialSearch);
				this.OptionChanged();
			}
		}
	}
}
