using System;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Provides information about settings that affect the appearance of a grid object.
	/// </summary>
	public class LayoutOptions : Options {
		/// <summary>
		/// Gets or sets a value indicating whether the Group Panel is truncated to the width of the ASPxGrid control.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value indicating whether the Group Panel is truncated to the width of the ASPxGrid control.")]
		public bool FixGroupPanelWidth {
			get { return GetBooleanProperty("FixGroupPanelWidth", true); }
			set {
				SetBooleanProperty("FixGroupPanelWidth", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether the Status Bar is truncated to the width of the ASPxGrid control. 
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value indicating whether the Status Bar is truncated to the width of the ASPxGrid control. ")]
		public bool FixStatusBarWidth {
			get { return GetBooleanProperty("FixStatusBarWidth", true); }
			set {
				SetBooleanProperty("FixStatusBarWidth", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value indicating whether empty rows are shown.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value indicating whether empty rows are shown.")]
		public bool ShowEmptyRows {
			get { return GetBooleanProperty("ShowEmptyRows", true); }
			set {
				SetBooleanProperty("ShowEmptyRows", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value specifying whether a colon and blanks are used to separate captions from values within Status Bar sections.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value specifying whether a colon and blanks are used to separate captions from values within Status Bar sections.")]
		public bool ShowSBCaptionsSeparator {
			get { return GetBooleanProperty("ShowSBCaptionsSeparator", true); }
			set {
				SetBooleanProperty("ShowSBCaptionsSeparator", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value specifying whether all the grid items are rendered into the same table.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Gets or sets a value specifying whether all the grid items are rendered into the same table.")]
		public bool RenderInSingleTable {
			get { return GetBooleanProperty("RenderInSingleTable", false); }
			set {
				SetBooleanProperty("RenderInSingleTable", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether a border with a specified color and style is drawn around the focused row.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Determines whether a border with a specified color and style is drawn around the focused row.")]
		public bool ShowFocusedBorder {
			get { return GetBooleanProperty("ShowFocusedBorder", false); }
			set {
				SetBooleanProperty("ShowFocusedBorder", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether internal WebControls are created for rendering the grid. 
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Determines whether internal WebControls are created for rendering the grid. ")]
		public bool DirectRender {
			get { return GetBooleanProperty("DirectRender", false); }
			set {
				SetBooleanProperty("DirectRender", false, value);
				OptionChanged();
			}
		}
		[DefaultValueAttribute(false), Obsolete("Don't use the FlatStyle property; use the LookAndFeel object's properties instead", false)]
		[Browsable(false)]
		public bool FlatStyle {
			get { return GetBooleanProperty("FlatStyle", false); }
			set {
				SetBooleanProperty("FlatStyle", false, value);
				OptionChanged();
			}
		}
		[DefaultValueAttribute(false), Obsolete("Don't use the HotTrack property; use the LookAndFeel object's properties instead", false)]
		[Browsable(false)]
		public bool HotTrack {
			get { return GetBooleanProperty("HotTrack", false); }
			set {
				SetBooleanProperty("HotTrack", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether arrows are displayed when a column header is being dragged. 
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Determines whether arrows are displayed when a column header is being dragged. ")]
		public bool ShowArrowsOnHeaderDragging {
			get { return GetBooleanProperty("ShowArrowsOnHeaderDragging", true); }
			set {
				SetBooleanProperty("ShowArrowsOnHeaderDragging", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether the browser selection is disabled.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Determines whether the browser selection is disabled.")]
		public bool DisableSelection {
			get { return GetBooleanProperty("DisableSelection", true); }
			set {
				SetBooleanProperty("DisableSelection", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether right spaces within data grid cells are truncated.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Determines whether right spaces within data grid cells are truncated.")]
		public bool TruncateRightSpaces {
			get { return GetBooleanProperty("TruncateRightSpaces", false); }
			set {
				SetBooleanProperty("TruncateRightSpaces", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Determines whether style properties are automatically initialized by the grid.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Determines whether style properties are automatically initialized by the grid.")]
		public bool InitializeDefStylesProps {
			get { return GetBooleanProperty("InitializeDefStylesProps", true); }
			set {
				SetBooleanProperty("InitializeDefStylesProps", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value specifying the manner in which the data displayed within the grid is scrolled.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Gets or sets a value specifying the manner in which the data displayed within the grid is scrolled.")]
		public bool NativeScrolling {
			get { return GetBooleanProperty("NativeScrolling", false); }
			set {
				SetBooleanProperty("NativeScrolling", false, value);
				OptionChanged();
			}
		}

		/// <summary>
		/// Gets or sets a value specifying whether the contents of the templates defined for bar buttons are placed in a standard button element or rendered directly into a cell.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value specifying whether the contents of the templates defined for bar buttons are placed in a standard button element or rendered directly into a cell.")]
		public bool InstantiateTemplatesInButtons {
			get { return GetBooleanProperty("InstantiateTemplatesInButtons", true); }
			set {
				SetBooleanProperty("InstantiateTemplatesInButtons", true, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value specifying whether preview sections are displayed within rows that contain empty values in the previewed data field.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(false), Description("Gets or sets a value specifying whether preview sections are displayed within rows that contain empty values in the previewed data field.")]
		public bool ShowEmptyPreview {
			get { return GetBooleanProperty("ShowEmptyPreview", false); }
			set {
				SetBooleanProperty("ShowEmptyPreview", false, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(BooleanEx.False), Description("Gets or sets a value specifying whether tooltips are shown which display the full version of the contents for the grid's data cells which have truncated content.")]
		public BooleanEx ShowCellTooltips {
			get { return (BooleanEx)GetEnumProperty("ShowCellTooltips", BooleanEx.False); }
			set {
				SetEnumProperty("ShowCellTooltips", BooleanEx.False, value);
				OptionChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value that specifies whether the grid automatically corrects the borders of grouping related elements.
		/// </summary>
		[NotifyParentPropertyAttribute(true), DefaultValueAttribute(true), Description("Gets or sets a value that specifies whether the grid automatically corrects the borders of grouping related elements.")]
		public bool CorrectGroupItemBorders {
			get { return GetBooleanProperty("CorrectGroupItemBorders", true); }
			set {
				SetBooleanProperty("CorrectGroupItemBorders", true, value);
				OptionChanged();
			}
		}
		
		public LayoutOptions() : base() { }
		public LayoutOptions(IOptionsOwner owner) : base(owner) { }
		public override void ClearAll() {
			SetBooleanProperty("FixGroupPanelWidth", true, false);
			SetBooleanProperty("FixStatusBarWidth", true, false);
			SetBooleanProperty("ShowEmptyRows", true, false);
			SetBooleanProperty("ShowSBCaptionsSeparator", true, false);
			SetBooleanProperty("RenderInSingleTable", false, false);
			SetBooleanProperty("ShowFocusedBorder", false, false);
			SetBooleanProperty("DirectRender", false, false);
			SetBooleanProperty("FlatStyle", false, false);
			SetBooleanProperty("HotTrack", false, false);
			SetBooleanProperty("ShowArrowsOnHeaderDragging", true, false);
			SetBooleanProperty("DisableSelection", true, false);
			SetBooleanProperty("TruncateRightSpaces", false, false);
			SetBooleanProperty("InitializeDefStylesProps", true, false);
			SetBooleanProperty("NativeScrolling", false, false);
			SetBooleanProperty("InstantiateTemplatesInButtons", true, false);
			SetBooleanProperty("ShowEmptyPreview", false, false);
			SetEnumProperty("ShowCellTooltips", BooleanEx.False, BooleanEx.Default);
			SetBooleanProperty("CorrectGroupItemBorders", true, false);
			OptionChanged();
		}
		public override void Assign(Options source) {
			LayoutOptions opts = source as LayoutOptions;
			if(opts != null) {
				SetBooleanProperty("FixGroupPanelWidth", true, opts.FixGroupPanelWidth);
				SetBooleanProperty("FixStatusBarWidth", true, opts.FixStatusBarWidth);
				SetBooleanProperty("ShowEmptyRows", true, opts.ShowEmptyRows);
				SetBooleanProperty("ShowSBCaptionsSeparator", true, opts.ShowSBCaptionsSeparator);
				SetBooleanProperty("RenderInSingleTable", false, opts.RenderInSingleTable);
				SetBooleanProperty("ShowFocusedBorder", false, opts.ShowFocusedBorder);
				SetBooleanProperty("DirectRender", false, opts.DirectRender);
				SetBooleanProperty("FlatStyle", false, opts.GetBooleanProperty("FlatStyle", false));
				SetBooleanProperty("HotTrack", false, opts.GetBooleanProperty("HotTrack", false));
				SetBooleanProperty("ShowArrowsOnHeaderDragging", true, opts.ShowArrowsOnHeaderDragging);
				SetBooleanProperty("DisableSelection", true, opts.DisableSelection);
				SetBooleanProperty("TruncateRightSpaces", false, opts.TruncateRightSpaces);
				SetBooleanProperty("InitializeDefStylesProps", true, opts.InitializeDefStylesProps);
				SetBooleanProperty("NativeScrolling", false, opts.NativeScrolling);
				SetBooleanProperty("InstantiateTemplatesInButtons", true, opts.InstantiateTemplatesInButtons);
				SetBooleanProperty("ShowEmptyPreview", false, opts.ShowEmptyPreview);
				SetEnumProperty("ShowCellTooltips", BooleanEx.False, opts.ShowCellTooltips);
				SetBooleanProperty("CorrectGroupItemBorders", true, opts.CorrectGroupItemBorders);
				OptionChanged();
			}
		}
	}
}
