/*
 * Stores the grid's layout and rendering switches as named entries, each read through
 * GetBooleanProperty or GetEnumProperty and written through SetBooleanProperty or SetEnumProperty,
 * with a string key and a default constant. Every public setter writes its entry and then calls
 * OptionChanged, so one assignment gives one notification. ClearAll and Assign write all eighteen
 * entries in a row and call OptionChanged once, after the last write. Each option's key string and
 * default constant are repeated in its getter, setter, ClearAll and Assign, so they must stay
 * identical in all four places or the calls will address different entries.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI;
	using System.Web.UI.WebControls;
    using DevExpress.Web.ASPxDataControls;

	/// <summary>
	/// Overrides ClearAll and Assign of Options. The Get and Set helpers used throughout are called
	/// here without qualification, so this class adds no storage of its own.
	/// </summary>
	public class LayoutOptions : Options {
		/// <summary>
		/// Default for each option. Each constant is used twice: in the property's DefaultValue
		/// attribute and as the default argument of every Get and Set call for that key, so editing
		/// one constant changes both.
		/// </summary>
		const bool defaultFixGroupPanelWidth = true;
		const bool defaultFixStatusBarWidth = true;
		const bool defaultShowEmptyRows = true;
		const bool defaultShowSBCaptionsSeparator = true;
		const bool defaultRenderInSingleTable = false;
		const bool defaultShowFocusedBorder = false;
		const bool defaultDirectRender = false;
		const bool defaultFlatStyle = false;
		const bool defaultHotTrack = false;
		const bool defaultShowArrowsOnHeaderDragging = true;
		const bool defaultDisableSelection = true;
		const bool defaultTruncateRightSpaces = false;
		const bool defaultInitializeDefStylesProps = true;
		const bool defaultNativeScrolling = false;
		const bool defaultInstantiateTemplatesInButtons = true;
		const bool defaultShowEmptyPreview = false;
		/// <summary>
		/// Three-valued option whose default is BooleanEx.Default rather than true or false;
		/// ClearAll sets it to BooleanEx.False, not back to this default.
		/// </summary>
		const BooleanEx defaultShowCellTooltips = BooleanEx.Default;
		const bool defaultCorrectGroupItemBorders = true;

		/// <summary>
		/// DefaultValue lets designers and serializers treat a value equal to the constant as
		/// unchanged; NotifyParentProperty(true) makes an edit here refresh the parent property in
		/// a property grid.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultFixGroupPanelWidth),
		Description("Gets or sets a value indicating whether the Group Panel is truncated to the width of the ASPxGrid control.")]
		public bool FixGroupPanelWidth {
			// Same key and default as the setter, ClearAll and Assign use for this option.
			get { return GetBooleanProperty("FixGroupPanelWidth", defaultFixGroupPanelWidth); }
			set {
				SetBooleanProperty("FixGroupPanelWidth", defaultFixGroupPanelWidth, value);
				// Runs after the write, so the new value is already stored when the change is
				// reported.
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultFixStatusBarWidth),
		Description("Gets or sets a value indicating whether the Status Bar is truncated to the width of the ASPxGrid control. ")]
		public bool FixStatusBarWidth {
			get { return GetBooleanProperty("FixStatusBarWidth", defaultFixStatusBarWidth); }
			set {
				SetBooleanProperty("FixStatusBarWidth", defaultFixStatusBarWidth, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Default true, so ClearAll turns this option off rather than restoring it.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultShowEmptyRows),
		Description("Gets or sets a value indicating whether empty rows are shown.")]
		public bool ShowEmptyRows {
			get { return GetBooleanProperty("ShowEmptyRows", defaultShowEmptyRows); }
			set {
				SetBooleanProperty("ShowEmptyRows", defaultShowEmptyRows, value);
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultShowSBCaptionsSeparator),
		Description("Gets or sets a value specifying whether a colon and blanks are used to separate captions from values " +
					"within Status Bar sections.")]
		public bool ShowSBCaptionsSeparator {
			get { return GetBooleanProperty("ShowSBCaptionsSeparator", defaultShowSBCaptionsSeparator); }
			set {
				SetBooleanProperty("ShowSBCaptionsSeparator", defaultShowSBCaptionsSeparator, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Default false, so ClearAll leaves it at its default value.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultRenderInSingleTable),
		Description("Gets or sets a value specifying whether all the grid items are rendered into the same table.")]
		public bool RenderInSingleTable {
			get { return GetBooleanProperty("RenderInSingleTable", defaultRenderInSingleTable); }
			set {
				SetBooleanProperty("RenderInSingleTable", defaultRenderInSingleTable, value);
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultShowFocusedBorder),
		Description("Determines whether a border with a specified color and style is drawn around the focused row.")]
		public bool ShowFocusedBorder {
			get { return GetBooleanProperty("ShowFocusedBorder", defaultShowFocusedBorder); }
			set {
				SetBooleanProperty("ShowFocusedBorder", defaultShowFocusedBorder, value);
				OptionChanged();
			}
		}
		[NotifyParentProperty(true), DefaultValue(defaultDirectRender),
		Description("Determines whether internal WebControls are created for rendering the grid. ")]
		public bool DirectRender {
			get { return GetBooleanProperty("DirectRender", defaultDirectRender); }
			set {
				SetBooleanProperty("DirectRender", defaultDirectRender, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Marked Obsolete and hidden from property grids by Browsable(false), but it is still
		/// stored, cleared by ClearAll and copied by Assign like the other options.
		/// </summary>
		[Obsolete("Don't use the FlatStyle property; use the LookAndFeel object's properties instead"),
		DefaultValue(defaultFlatStyle), Browsable(false)]
		public bool FlatStyle {
			get { return GetBooleanProperty("FlatStyle", defaultFlatStyle); }
			set {
				SetBooleanProperty("FlatStyle", defaultFlatStyle, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Same handling as FlatStyle: obsolete and not browsable, yet still cleared and copied
		/// with the rest.
		/// </summary>
		[Obsolete("Don't use the HotTrack property; use the LookAndFeel object's properties instead"), Browsable(false),
		DefaultValue(defaultHotTrack)]
		public bool HotTrack {
			get { return GetBooleanProperty("HotTrack", defaultHotTrack); }
			set {
				SetBooleanProperty("HotTrack", defaultHotTrack, value);
				OptionChanged();
			}
		}
		[NotifyParentProperty(true), DefaultValue(defaultShowArrowsOnHeaderDragging),
		Description("Determines whether arrows are displayed when a column header is being dragged. ")]
		public bool ShowArrowsOnHeaderDragging {
			get { return GetBooleanProperty("ShowArrowsOnHeaderDragging", defaultShowArrowsOnHeaderDragging); }
			set {
				SetBooleanProperty("ShowArrowsOnHeaderDragging", defaultShowArrowsOnHeaderDragging, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Default true; like the other true-default options, it is switched off by ClearAll.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultDisableSelection),
		Description("Determines whether the browser selection is disabled.")]
		public bool DisableSelection {
			get { return GetBooleanProperty("DisableSelection", defaultDisableSelection); }
			set {
				SetBooleanProperty("DisableSelection", defaultDisableSelection, value);
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultTruncateRightSpaces),
		Description("Determines whether right spaces within data grid cells are truncated.")]
		public bool TruncateRightSpaces {
			get { return GetBooleanProperty("TruncateRightSpaces", defaultTruncateRightSpaces); }
			set {
				SetBooleanProperty("TruncateRightSpaces", defaultTruncateRightSpaces, value);
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultInitializeDefStylesProps),
		Description("Determines whether style properties are automatically initialized by the grid.")]
		public bool InitializeDefStylesProps {
			get { return GetBooleanProperty("InitializeDefStylesProps", defaultInitializeDefStylesProps); }
			set {
				SetBooleanProperty("InitializeDefStylesProps", defaultInitializeDefStylesProps, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// The default false means the grid's non-native scrolling applies unless this is set.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultNativeScrolling),
		Description("Gets or sets a value specifying the manner in which the data displayed within the grid is scrolled.")]
		public bool NativeScrolling {
			get { return GetBooleanProperty("NativeScrolling", defaultNativeScrolling); }
			set {
				SetBooleanProperty("NativeScrolling", defaultNativeScrolling, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Default true; ClearAll sets it to false like every other boolean here.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultInstantiateTemplatesInButtons),
		Description("Gets or sets a value specifying whether the contents of the templates defined for bar buttons are placed in a standard button element or rendered directly into a cell.")]
		public bool InstantiateTemplatesInButtons {
			get { return GetBooleanProperty("InstantiateTemplatesInButtons", defaultInstantiateTemplatesInButtons); }
			set {
				SetBooleanProperty("InstantiateTemplatesInButtons", defaultInstantiateTemplatesInButtons, value);
				OptionChanged();
			}
		}

		[NotifyParentProperty(true), DefaultValue(defaultShowEmptyPreview),
		Description("Gets or sets a value specifying whether preview sections are displayed within rows that contain empty values in the previewed data field.")]
		public bool ShowEmptyPreview {
			get { return GetBooleanProperty("ShowEmptyPreview", defaultShowEmptyPreview); }
			set {
				SetBooleanProperty("ShowEmptyPreview", defaultShowEmptyPreview, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// BooleanEx allows a third state, Default, besides true and false, and it is the default
		/// of this option.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultShowCellTooltips),
		Description("Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content.")]
		public BooleanEx ShowCellTooltips {
			// GetEnumProperty's result is cast back to BooleanEx, so the stored value must be one
			// of that enum's values.
			get { return (BooleanEx)GetEnumProperty("ShowCellTooltips", defaultShowCellTooltips); }
			set {
				// Uses the enum variant of the setter with the same key and default as the getter.
				SetEnumProperty("ShowCellTooltips", defaultShowCellTooltips, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Default true; ClearAll sets it to false.
		/// </summary>
		[NotifyParentProperty(true), DefaultValue(defaultCorrectGroupItemBorders),
		Description("Gets or sets a value that specifies whether the grid automatically corrects the borders of grouping related elements.")]
		public bool CorrectGroupItemBorders {
			get { return GetBooleanProperty("CorrectGroupItemBorders", defaultCorrectGroupItemBorders); }
			set {
				SetBooleanProperty("CorrectGroupItemBorders", defaultCorrectGroupItemBorders, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Creates options with no owner.
		/// </summary>
		public LayoutOptions() : base() { }
		/// <summary>
		/// Creates options tied to the given owner, handed to the base constructor unchanged.
		/// </summary>
		public LayoutOptions(IOptionsOwner owner) : base(owner) { }
		/// <summary>
		/// Sets every boolean option to false and ShowCellTooltips to BooleanEx.False, ignoring the
		/// default constants. For example, ShowEmptyRows (default true) becomes false, and
		/// RenderInSingleTable (default false) stays false. To restore defaults instead, the
		/// default constants would have to be written.
		/// </summary>
		public override void ClearAll() {
			SetBooleanProperty("FixGroupPanelWidth", defaultFixGroupPanelWidth, false);
			SetBooleanProperty("FixStatusBarWidth", defaultFixStatusBarWidth, false);
			SetBooleanProperty("ShowEmptyRows", defaultShowEmptyRows, false);
			SetBooleanProperty("ShowSBCaptionsSeparator", defaultShowSBCaptionsSeparator, false);
			SetBooleanProperty("RenderInSingleTable", defaultRenderInSingleTable, false);
			SetBooleanProperty("ShowFocusedBorder", defaultShowFocusedBorder, false);
			SetBooleanProperty("DirectRender", defaultDirectRender, false);
			SetBooleanProperty("FlatStyle", defaultFlatStyle, false);
			SetBooleanProperty("HotTrack", defaultHotTrack, false);
			SetBooleanProperty("ShowArrowsOnHeaderDragging", defaultShowArrowsOnHeaderDragging, false);
			SetBooleanProperty("DisableSelection", defaultDisableSelection, false);
			SetBooleanProperty("TruncateRightSpaces", defaultTruncateRightSpaces, false);
			SetBooleanProperty("InitializeDefStylesProps", defaultInitializeDefStylesProps, false);
			SetBooleanProperty("NativeScrolling", defaultNativeScrolling, false);
			SetBooleanProperty("InstantiateTemplatesInButtons", defaultInstantiateTemplatesInButtons, false);
			SetBooleanProperty("ShowEmptyPreview", defaultShowEmptyPreview, false);
			// The only non-boolean option; it gets BooleanEx.False, not BooleanEx.Default.
			SetEnumProperty("ShowCellTooltips", defaultShowCellTooltips, BooleanEx.False);
			SetBooleanProperty("CorrectGroupItemBorders", defaultCorrectGroupItemBorders, false);
			// One notification for the whole batch; the SetBooleanProperty and SetEnumProperty
			// calls above do not call OptionChanged themselves here.
			OptionChanged();
		}
		/// <summary>
		/// Copies every option value from source into this instance in the same key order as
		/// ClearAll.
		/// </summary>
		public override void Assign(Options source) {
			LayoutOptions layoutOptions = source as LayoutOptions;
			// A null source or one of another Options type gives null here, so the method returns
			// without writing anything and without calling OptionChanged.
			if(layoutOptions == null) return;
			SetBooleanProperty("FixGroupPanelWidth", defaultFixGroupPanelWidth, layoutOptions.FixGroupPanelWidth);
			SetBooleanProperty("FixStatusBarWidth", defaultFixStatusBarWidth, layoutOptions.FixStatusBarWidth);
			SetBooleanProperty("ShowEmptyRows", defaultShowEmptyRows, layoutOptions.ShowEmptyRows);
			SetBooleanProperty("ShowSBCaptionsSeparator", defaultShowSBCaptionsSeparator, layoutOptions.ShowSBCaptionsSeparator);
			SetBooleanProperty("RenderInSingleTable", defaultRenderInSingleTable, layoutOptions.RenderInSingleTable);
			SetBooleanProperty("ShowFocusedBorder", defaultShowFocusedBorder, layoutOptions.ShowFocusedBorder);
			SetBooleanProperty("DirectRender", defaultDirectRender, layoutOptions.DirectRender);
			// FlatStyle and HotTrack are read through the source's GetBooleanProperty with the
			// same key and default the obsolete getters use, so the value is the same without
			// calling the Obsolete members.
			SetBooleanProperty("FlatStyle", defaultFlatStyle, layoutOptions.GetBooleanProperty("FlatStyle", defaultFlatStyle));
			SetBooleanProperty("HotTrack", defaultHotTrack, layoutOptions.GetBooleanProperty("HotTrack", defaultHotTrack));
			SetBooleanProperty("ShowArrowsOnHeaderDragging", defaultShowArrowsOnHeaderDragging, layoutOptions.ShowArrowsOnHeaderDragging);
			SetBooleanProperty("DisableSelection", defaultDisableSelection, layoutOptions.DisableSelection);
			SetBooleanProperty("TruncateRightSpaces", defaultTruncateRightSpaces, layoutOptions.TruncateRightSpaces);
			SetBooleanProperty("InitializeDefStylesProps", defaultInitializeDefStylesProps, layoutOptions.InitializeDefStylesProps);
			SetBooleanProperty("NativeScrolling", defaultNativeScrolling, layoutOptions.NativeScrolling);
			SetBooleanProperty("InstantiateTemplatesInButtons", defaultInstantiateTemplatesInButtons, layoutOptions.InstantiateTemplatesInButtons);
			SetBooleanProperty("ShowEmptyPreview", defaultShowEmptyPreview, layoutOptions.ShowEmptyPreview);
			// The enum value is copied as is, so a source holding BooleanEx.Default keeps Default
			// here.
			SetEnumProperty("ShowCellTooltips", defaultShowCellTooltips, layoutOptions.ShowCellTooltips);
			SetBooleanProperty("CorrectGroupItemBorders", defaultCorrectGroupItemBorders, layoutOptions.CorrectGroupItemBorders);
			// Called once after all eighteen values are copied, including when none of them
			// changed.
			OptionChanged();
		}
	}
}
