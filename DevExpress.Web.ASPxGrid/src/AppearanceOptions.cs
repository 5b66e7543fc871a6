using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Contains a collection of options that specify the ASPxGrid layout at runtime.
	/// </summary>
	public class AppearanceOptions : Options {
		/// <summary>
		/// Gets or sets a value indicating whether the GroupPanel is displayed.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the GroupPanel is displayed.")
		]
		public bool ShowGroupPanel {
			get { return GetBooleanProperty("ShowGroupPanel", true); }
			set {
				SetBooleanProperty("ShowGroupPanel", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether column headers are displayed in the ASPxGrid control.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether column headers are displayed in the ASPxGrid control.")
		]
		public bool ShowHeaders {
			get { return GetBooleanProperty("ShowHeaders", true); }
			set {
				SetBooleanProperty("ShowHeaders", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the footer section is displayed within the ASPxGrid control.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the footer section is displayed within the ASPxGrid control.")
		]
		public bool ShowFooter {
			get { return GetBooleanProperty("ShowFooter", false); }
			set {
				SetBooleanProperty("ShowFooter", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the StatusBar panel of the ASPxGrid control is displayed.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the StatusBar panel of the ASPxGrid control is displayed.")
		]
		public bool ShowStatusBar {
			get { return GetBooleanProperty("ShowStatusBar", true); }
			set {
				SetBooleanProperty("ShowStatusBar", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the Pager bar is displayed in the ASPxGrid control.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Pager bar is displayed in the ASPxGrid control.")
		]
		public bool ShowPager {
			get { return GetBooleanProperty("ShowPager", false); }
			set {
				SetBooleanProperty("ShowPager", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the Navigator bar is displayed in the ASPxGrid control.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Navigator bar is displayed in the ASPxGrid control.")
		]
		public bool ShowNavigator {
			get { return GetBooleanProperty("ShowNavigator", true); }
			set {
				SetBooleanProperty("ShowNavigator", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the Indicator panel is displayed in the APSxGrid control.
		/// </summary>
		[
		DefaultValue(true), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Indicator panel is displayed in the APSxGrid control.")
		]
		public bool ShowIndicator {
			get { return GetBooleanProperty("ShowIndicator", true); }
			set {
				SetBooleanProperty("ShowIndicator", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether the search item is displayed.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Determines whether the search item is displayed.")
		]
		public bool ShowSearchItem {
			get { return GetBooleanProperty("ShowSearchItem", false); }
			set {
				SetBooleanProperty("ShowSearchItem", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether Preview sections are displayed.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Determines whether Preview sections are displayed.")
		]
		public bool ShowPreview {
			get { return GetBooleanProperty("ShowPreview", false); }
			set {
				SetBooleanProperty("ShowPreview", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the Title section is displayed within the ASPxGrid.
		/// </summary>
		[
		DefaultValue(false), NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the Title section is displayed within the ASPxGrid.")
		]
		public bool ShowTitle {
			get { return GetBooleanProperty("ShowTitle", false); }
			set {
				SetBooleanProperty("ShowTitle", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Initializes a new instance of the AppearanceOptions class.
		/// </summary>
		public AppearanceOptions() { }
		/// <summary>
		/// Initializes a new instance of the AppearanceOptions class with the specified owner.
		/// </summary>
		/// <param name="owner">An object that owns the current collection of the ASPxGrid control layout options.</param>
		public AppearanceOptions(IOptionsOwner owner) : base(owner) { }
		/// <summary>
		/// Turns all the current options off.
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
		/// Copies the specified collection of the ASPxGrid control layout options to the current one.
		/// </summary>
		/// <param name="source">The ASPxGrid control layout options to be copied.</param>
		public override void Assign(Options source) {
			AppearanceOptions options = source as AppearanceOptions;
			if (options != null) {
				SetBooleanProperty("ShowGroupPanel", true, options.ShowGroupPanel);
				SetBooleanProperty("ShowHeaders", true, options.ShowHeaders);
				SetBooleanProperty("ShowFooter", false, options.ShowFooter);
				SetBooleanProperty("ShowStatusBar", true, options.ShowStatusBar);
				SetBooleanProperty("ShowPager", false, options.ShowPager);
				SetBooleanProperty("ShowNavigator", true, options.ShowNavigator);
				SetBooleanProperty("ShowIndicator", true, options.ShowIndicator);
				SetBooleanProperty("ShowSearchItem", false, options.ShowSearchItem);
				SetBooleanProperty("ShowPreview", false, options.ShowPreview);
				SetBooleanProperty("ShowTitle", false, options.ShowTitle);
				OptionChanged();
			}
		}
	}
}
