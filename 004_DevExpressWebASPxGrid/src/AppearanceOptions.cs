/*
 * Keeps ten boolean display flags for the grid, such as headers, pager and title, in the inherited
 * property storage of Options. Each getter passes a default that matches the property's
 * DefaultValue attribute, and the setters, ClearAll and Assign pass that same default to
 * SetBooleanProperty together with the new value. Every change ends with a call to OptionChanged.
 * ClearAll and Assign change all ten flags first and call it once at the end rather than once per
 * flag.
 */
using DevExpress.Web.ASPxDataControls;
using System.ComponentModel;

namespace DevExpress.Web.ASPxGrid {
	public class AppearanceOptions : Options {
		public AppearanceOptions() {
		}
		public AppearanceOptions(IOptionsOwner owner) : base(owner) {
		}
		/// <summary>
		/// Sets every flag to false, including the five whose default is true (ShowGroupPanel,
		/// ShowHeaders, ShowStatusBar, ShowNavigator and ShowIndicator). After ClearAll those five
		/// read false rather than their defaults.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("ShowGroupPanel", true, false);
			SetBooleanProperty("ShowHeaders", true, false);
			SetBooleanProperty("ShowFooter", false, false);
			SetBooleanProperty("ShowStatusBar", true, false);
			SetBooleanProperty("ShowPager", false, false);
			SetBooleanProperty("ShowNavigator", true, false);
			SetBooleanProperty("ShowIndicator", true, false);
			SetBooleanProperty("ShowSearchItem", false, false);
			SetBooleanProperty("ShowPreview", false, false);
			SetBooleanProperty("ShowTitle", false, false);
			OptionChanged();
		}
		/// <summary>
		/// Copies all ten flags from an AppearanceOptions source. For null or any other Options
		/// type the cast fails, no flag is changed and OptionChanged is not called. Values are read
		/// through the source's getters, so a flag never set on the source arrives here as its
		/// default.
		/// </summary>
		public override void Assign(Options source) {
			AppearanceOptions from = source as AppearanceOptions;
			if(from != null) { 
				// The second argument is kept equal to the default the matching getter passes, for
				// example true here and in the ShowGroupPanel getter, and it has to stay in step
				// with that getter.
				SetBooleanProperty("ShowGroupPanel", true, from.ShowGroupPanel);
				SetBooleanProperty("ShowHeaders", true, from.ShowHeaders);
				SetBooleanProperty("ShowFooter", false, from.ShowFooter);
				SetBooleanProperty("ShowStatusBar", true, from.ShowStatusBar);
				SetBooleanProperty("ShowPager", false, from.ShowPager);
				SetBooleanProperty("ShowNavigator", true, from.ShowNavigator);
				SetBooleanProperty("ShowIndicator", true, from.ShowIndicator);
				SetBooleanProperty("ShowSearchItem", false, from.ShowSearchItem);
				SetBooleanProperty("ShowPreview", false, from.ShowPreview);
				SetBooleanProperty("ShowTitle", false, from.ShowTitle);
				OptionChanged();
			}
		}
		#region Appearance
		/// <summary>
		/// Uses the key ShowGroupPanel with default true in both accessors; the setter calls
		/// OptionChanged on every assignment, even when the new value equals the stored one.
		/// </summary>
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the GroupPanel is displayed.")]
		public bool ShowGroupPanel {
			get { return GetBooleanProperty("ShowGroupPanel", true); }
			set {
				SetBooleanProperty("ShowGroupPanel", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether column headers are displayed in the ASPxGrid control.")]
		public bool ShowHeaders {
			get { return GetBooleanProperty("ShowHeaders", true); }
			set {
				SetBooleanProperty("ShowHeaders", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Defaults to false, like ShowPager, ShowSearchItem, ShowPreview and ShowTitle; for these
		/// five, ClearAll sets the same value as the default.
		/// </summary>
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the footer section is displayed within the ASPxGrid control.")]
		public bool ShowFooter {
			get { return GetBooleanProperty("ShowFooter", false); }
			set {
				SetBooleanProperty("ShowFooter", false, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the StatusBar panel of the ASPxGrid control is displayed.")]
		public bool ShowStatusBar {
			get { return GetBooleanProperty("ShowStatusBar", true); }
			set {
				SetBooleanProperty("ShowStatusBar", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Pager bar is displayed in the ASPxGrid control.")]
		public bool ShowPager {
			get { return GetBooleanProperty("ShowPager", false); }
			set {
				SetBooleanProperty("ShowPager", false, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Navigator bar is displayed in the ASPxGrid control.")]
		public bool ShowNavigator {
			get { return GetBooleanProperty("ShowNavigator", true); }
			set {
				SetBooleanProperty("ShowNavigator", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(true), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Indicator panel is displayed in the APSxGrid control.")]
		public bool ShowIndicator {
			get { return GetBooleanProperty("ShowIndicator", true); }
			set {
				SetBooleanProperty("ShowIndicator", true, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Determines whether the search item is displayed.")]
		public bool ShowSearchItem {
			get { return GetBooleanProperty("ShowSearchItem", false); }
			set {
				SetBooleanProperty("ShowSearchItem", false, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Determines whether Preview sections are displayed.")]
		public bool ShowPreview {
			get { return GetBooleanProperty("ShowPreview", false); }
			set {
				SetBooleanProperty("ShowPreview", false, value);
				OptionChanged();
			}
		}
		[DefaultValue(false), NotifyParentProperty(true), Description("Gets or sets a value indicating whether the Title section is displayed within the ASPxGrid.")]
		public bool ShowTitle {
			get { return GetBooleanProperty("ShowTitle", false); }
			set {
				SetBooleanProperty("ShowTitle", false, value);
				OptionChanged();
			}
		}
		#endregion Appearance
	}
}
