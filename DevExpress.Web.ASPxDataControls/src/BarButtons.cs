/*
 * Holds the visibility switches for the data navigator's bar buttons, one boolean per button type,
 * kept in the base Options property store under a string key equal to the property name. Each
 * getter reads its key with a fallback default that matches its DefaultValue attribute. Each
 * setter writes the key and then calls OptionChanged, so every single change is announced through
 * the base class. ClearAll turns all eighteen buttons off and Assign copies all eighteen from
 * another BarButtons. Both write the store directly and raise a single OptionChanged at the end
 * rather than one per button.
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
	/// Ten buttons are on by default: MoveFirst, MovePrev, MoveNext, MoveLast, InsertRow, EditRow,
	/// DeleteRow, Refresh, Post and Cancel. The other eight start off, so a new instance shows only
	/// the row navigation and editing buttons.
	/// </summary>
	public class BarButtons : Options
	{
		/// <summary>
		/// NotifyParentProperty lets a designer refresh the owning property when this flag changes.
		/// The true in DefaultValue must stay equal to the true passed to GetBooleanProperty and
		/// SetBooleanProperty, because the designer uses the attribute to decide whether the value
		/// differs from its default.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveFirst type is displayed within the data navigator.")]
		public bool MoveFirst
		{
			// The key string is the only link to the stored value. ClearAll and Assign repeat it
			// literally, so a change to the key here needs the same change in both.
			get { return this.GetBooleanProperty("MoveFirst", true); }
			set
			{
				this.SetBooleanProperty("MoveFirst", true, value);
				// Notifies after the store is written, so anything reacting to the change reads
				// the new value; the call is made on every set, whether or not the value changed.
				this.OptionChanged();
			}
		}

		/// <summary>
		/// Page-stepping buttons default to off, unlike the single-row MovePrev and MoveNext, which
		/// default to on.
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrevPage type is displayed within the data navigator.")]
		public bool MovePrevPage
		{
			get { return this.GetBooleanProperty("MovePrevPage", false); }
			set
			{
				this.SetBooleanProperty("MovePrevPage", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MovePrev type is displayed within the data navigator.")]
		public bool MovePrev
		{
			get { return this.GetBooleanProperty("MovePrev", true); }
			set
			{
				this.SetBooleanProperty("MovePrev", true, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// ChangePageSize and the page-related buttons further down (PageIndexes, GoToPage,
		/// SelectPage) all start hidden and must be switched on explicitly.
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.ChangePageSize type is displayed within the data navigator.")]
		public bool ChangePageSize
		{
			get { return this.GetBooleanProperty("ChangePageSize", false); }
			set
			{
				this.SetBooleanProperty("ChangePageSize", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNext type is displayed within the data navigator.")]
		public bool MoveNext
		{
			get { return this.GetBooleanProperty("MoveNext", true); }
			set
			{
				this.SetBooleanProperty("MoveNext", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveNextPage type is displayed within the data navigator.")]
		public bool MoveNextPage
		{
			get { return this.GetBooleanProperty("MoveNextPage", false); }
			set
			{
				this.SetBooleanProperty("MoveNextPage", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.MoveLast type is displayed within the data navigator.")]
		public bool MoveLast
		{
			get { return this.GetBooleanProperty("MoveLast", true); }
			set
			{
				this.SetBooleanProperty("MoveLast", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.PageIndexes type is displayed within the data navigator.")]
		public bool PageIndexes
		{
			get { return this.GetBooleanProperty("PageIndexes", false); }
			set
			{
				this.SetBooleanProperty("PageIndexes", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.GoToPage type is displayed within the data navigator.")]
		public bool GoToPage
		{
			get { return this.GetBooleanProperty("GoToPage", false); }
			set
			{
				this.SetBooleanProperty("GoToPage", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.SelectPage type is displayed within the data navigator.")]
		public bool SelectPage
		{
			get { return this.GetBooleanProperty("SelectPage", false); }
			set
			{
				this.SetBooleanProperty("SelectPage", false, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// InsertRow is on by default, while AppendRow below is off.
		/// </summary>
		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.InsertRow type is displayed within the data navigator.")]
		public bool InsertRow
		{
			get { return this.GetBooleanProperty("InsertRow", true); }
			set
			{
				this.SetBooleanProperty("InsertRow", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.AppendRow type is displayed within the data navigator.")]
		public bool AppendRow
		{
			get { return this.GetBooleanProperty("AppendRow", false); }
			set
			{
				this.SetBooleanProperty("AppendRow", false, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.EditRow type is displayed within the data navigator.")]
		public bool EditRow
		{
			get { return this.GetBooleanProperty("EditRow", true); }
			set
			{
				this.SetBooleanProperty("EditRow", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.DeleteRow type is displayed within the data navigator.")]
		public bool DeleteRow
		{
			get { return this.GetBooleanProperty("DeleteRow", true); }
			set
			{
				this.SetBooleanProperty("DeleteRow", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Refresh type is displayed within the data navigator.")]
		public bool Refresh
		{
			get { return this.GetBooleanProperty("Refresh", true); }
			set
			{
				this.SetBooleanProperty("Refresh", true, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// Post and Cancel both default to on, so the bar can finish or abandon an edit without
		/// extra configuration.
		/// </summary>
		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Post type is displayed within the data navigator.")]
		public bool Post
		{
			get { return this.GetBooleanProperty("Post", true); }
			set
			{
				this.SetBooleanProperty("Post", true, value);
				this.OptionChanged();
			}
		}

		[DefaultValue(true),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Cancel type is displayed within the data navigator.")]
		public bool Cancel
		{
			get { return this.GetBooleanProperty("Cancel", true); }
			set
			{
				this.SetBooleanProperty("Cancel", true, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// Search is the last of the eight buttons that default to off.
		/// </summary>
		[DefaultValue(false),
		NotifyParentProperty(true), 
		Description("Gets or sets a value which specifies whether a button of the BarButtonType.Search type is displayed within the data navigator.")]
		public bool Search
		{
			get { return this.GetBooleanProperty("Search", false); }
			set
			{
				this.SetBooleanProperty("Search", false, value);
				this.OptionChanged();
			}
		}

		/// <summary>
		/// The owner goes straight to the base Options constructor; unlike ClientSideModeOptions
		/// there is no parameterless constructor here.
		/// </summary>
		public BarButtons(IOptionsOwner owner) : base(owner)
		{
		}

		/// <summary>
		/// Sets every button to false, including the ten whose default is true, so afterwards no
		/// bar button is enabled. Each call passes the same default as the matching getter.
		/// </summary>
		public override void ClearAll()
		{
			this.SetBooleanProperty("MoveFirst", true, false);
			this.SetBooleanProperty("MovePrevPage", false, false);
			this.SetBooleanProperty("MovePrev", true, false);
			this.SetBooleanProperty("ChangePageSize", false, false);
			this.SetBooleanProperty("MoveNext", true, false);
			this.SetBooleanProperty("MoveNextPage", false, false);
			this.SetBooleanProperty("MoveLast", true, false);
			this.SetBooleanProperty("PageIndexes", false, false);
			this.SetBooleanProperty("GoToPage", false, false);
			this.SetBooleanProperty("SelectPage", false, false);
			this.SetBooleanProperty("InsertRow", true, false);
			this.SetBooleanProperty("AppendRow", false, false);
			this.SetBooleanProperty("EditRow", true, false);
			this.SetBooleanProperty("DeleteRow", true, false);
			this.SetBooleanProperty("Refresh", true, false);
			this.SetBooleanProperty("Post", true, false);
			this.SetBooleanProperty("Cancel", true, false);
			this.SetBooleanProperty("Search", false, false);
			// One notification covers all eighteen writes because the store is written directly
			// instead of through the setters, which would each notify.
			this.OptionChanged();
		}

		/// <summary>
		/// Reads through the source's public getters, so a flag never set on the source arrives as
		/// its default. For example, a source where only Search was set to true yields the ten
		/// default-on buttons plus Search on, and the other seven off.
		/// </summary>
		public override void Assign(Options source)
		{
			BarButtons barButtons = source as BarButtons;
			// A null source or one of another Options type falls through silently: nothing is
			// copied and no OptionChanged is raised.
			if (barButtons != null)
			{
				this.SetBooleanProperty("MoveFirst", true, barButtons.MoveFirst);
				this.SetBooleanProperty("MovePrevPage", false, barButtons.MovePrevPage);
				this.SetBooleanProperty("MovePrev", true, barButtons.MovePrev);
				this.SetBooleanProperty("ChangePageSize", false, barButtons.ChangePageSize);
				this.SetBooleanProperty("MoveNext", true, barButtons.MoveNext);
				this.SetBooleanProperty("MoveNextPage", false, barButtons.MoveNextPage);
				this.SetBooleanProperty("MoveLast", true, barButtons.MoveLast);
				this.SetBooleanProperty("PageIndexes", false, barButtons.PageIndexes);
				this.SetBooleanProperty("GoToPage", false, barButtons.GoToPage);
				this.SetBooleanProperty("SelectPage", false, barButtons.SelectPage);
				this.SetBooleanProperty("InsertRow", true, barButtons.InsertRow);
				this.SetBooleanProperty("AppendRow", false, barButtons.AppendRow);
				this.SetBooleanProperty("EditRow", true, barButtons.EditRow);
				this.SetBooleanProperty("DeleteRow", true, barButtons.DeleteRow);
				this.SetBooleanProperty("Refresh", true, barButtons.Refresh);
				this.SetBooleanProperty("Post", true, barButtons.Post);
				this.SetBooleanProperty("Cancel", true, barButtons.Cancel);
				this.SetBooleanProperty("Search", false, barButtons.Search);
				this.OptionChanged();
			}
		}
	}
}
