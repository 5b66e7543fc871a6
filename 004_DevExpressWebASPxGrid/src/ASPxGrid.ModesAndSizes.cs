/*
 * Decides which grid features are active from option settings and browser flags, and keeps the
 * grid's total height and width consistent with its rows, columns and surrounding parts. Heights
 * and widths are split into a sum of fixed-unit values and a sum of percentages. Each total is
 * then found as fixed * 100 / (100 - percent). SetHeight and CalcHeight convert between Height and
 * PageSize, SetWidth and CalcWidth between Width and column widths, and CorrectColumnWidthChanging
 * spreads one column's resize over the others. The inSetHeight, inSetWidth and
 * inCorrectColumnWidthChanging flags stop these calculations from running while another one is in
 * progress. The style getters at the end build merged styles on first use and cache them in
 * fields.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Drawing.Text;
using DevExpress.Utils;
using DevExpress.Web;
using DevExpress.Web.Design;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Internal.MultiSelectionSpinEdit;
namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid
	[Designer(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridDesigner)),
	DefaultEvent("FetchingRows"), DefaultProperty("DataSource")]
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// &amp;&amp; binds tighter than ||, so the bar counts as shown when it is requested
		/// directly, or when any scroll bar is shown in Netscape.
		/// </summary>
		internal bool IsHorzScrollBarShown() {
			return IsHorzScrollBarShownDirectly() || IsScrollBarShown() && IsNetscape;
		}
		private bool IsVertScrollBarShown() {
			// The vertical bar is on for Vertical or Both, or for Auto in client-side mode, except
			// at design time with no paging and an empty or percentage Height. For example, Auto
			// outside client-side mode takes the first branch and falls back to the Netscape rule.
			if(ScrollBars != ScrollBars.Vertical && ScrollBars != ScrollBars.Both
				&& (ScrollBars != ScrollBars.Auto || !IsClientSideModeInternal()) ||
				DesignTime && PageSize <= 0 && (Height.IsEmpty || Height.Type == UnitType.Percentage))
				return IsScrollBarShown() && IsNetscape;
			return true;
		}
		internal bool IsBorderCollapse() {
			// Default lets the grid-lines-between-buttons setting decide the collapse mode.
			if(BorderCollapse == BorderCollapse.Default)
				return IsGridLinesBetweenButtonVisible();
			return BorderCollapse == BorderCollapse.Collapse;
		}
		internal bool IsGridLinesBetweenButtonVisible() {
			// An explicit Hidden or Visible wins; only the default value defers to the look and
			// feel.
			if(GridLinesBetweenButtons == GridLinesBetweenButtons.Hidden)
				return false;
			if(GridLinesBetweenButtons == GridLinesBetweenButtons.Visible)
				return true;
			return LookAndFeel.GetActualGridLinesBetweenButton();
		}
		private bool IsNativeScrolling() {
			// Netscape always counts as native scrolling, and the size sums below leave out the
			// scroll bar size when scrolling is native.
			return LayoutOptions.NativeScrolling || IsNetscape;
		}
		private bool IsClientSideExpanding() {
			return BehaviorOptions.ClientSideExpanding;
		}
		internal bool IsAutoSorting() {
			// Client-side mode turns auto sorting on even when the option is off.
			return BehaviorOptions.AutoSorting || IsClientSideMode();
		}
		private bool IsHeaderDraggingEnabled() {
			// Header dragging is turned off when scroll bars are shown in any Netscape browser,
			// while column sizing below checks only Netscape6.
			return BehaviorOptions.EnableHeaderDragging &&
				(!IsScrollBarShown() || !IsNetscape);
		}
		private bool IsColumnSizingEnabled() {
			return BehaviorOptions.EnableColumnSizing &&
				(!IsScrollBarShown() || !IsNetscape6);
		}
		protected internal bool IsCellTooltipsEnabled() { 
			// BooleanEx.Default means tooltips appear only in client-side mode.
			return LayoutOptions.ShowCellTooltips == BooleanEx.True || 
						LayoutOptions.ShowCellTooltips == BooleanEx.Default && this.IsClientSideMode(); 
		}
		internal bool IsEditingMode() {
			return DataMode == DataMode.Inline || DataMode == DataMode.Cell || 
						DataMode == DataMode.Batch;
		}
		internal bool IsMultiSelect() {
			// Cell selection overrides multi-selection.
			return BehaviorOptions.EnableMultiSelection && !this.BehaviorOptions.CellSelection;
		}
		internal bool IsNetscapeCore() {
			return IsNetscape;
		}
		internal bool IsNetscapeUpLevelCore() {
			return IsNetscapeUpLevel;
		}
		internal bool IsIECore() {
			return IsIE;
		}
		internal bool IsKeepWidth() {
			// KeepWidth only applies when Width is in pixels and every column and control part has
			// a non-empty width in the same unit, or in percentages.
			return BehaviorOptions.KeepWidth && Utils.UnitIsPixel(Width) &&
				WidthUnitsIdentic(Columns.Columns, Width, true);
		}
		internal bool InCorrectColumnWidthChanging() {
			return inCorrectColumnWidthChanging;
		}
		private bool NeedInitializeFocusedRow() {
			return BehaviorOptions.InitializeFocusedRow && !inDataSynchronization;
		}
		internal string GetVirtualImageFilesPathCore() {
			return GetVirtualImageFilesPath();
		}
		protected override string GetVirtualImageFilesPath() {
			// Without a look-and-feel controller, the grid's own ImageFilesPath is used instead of
			// the base lookup.
			if(LookAndFeelControllerInternal == null)
				return ImageFilesPath;
			return base.GetVirtualImageFilesPath();
		}
		internal string GetVirtualScriptFilesPathCore() {
			return GetVirtualScriptFilesPath();
		}
		internal CultureInfo GetCurrentCultureCore() {
			return GetCurrentCulture();
		}
		protected override string GetVirtualScriptFilesPath() {
			if(LookAndFeelControllerInternal == null)
				return ScriptFilesPath;
			return base.GetVirtualScriptFilesPath();
		}
		internal string GetImageFullNameCore(string name, string defaultName, bool forScript) {
			return GetImageFullName(name, defaultName, forScript);
		}
		internal Unit GetHeaderHeight() {
			if(!HeaderHeight.IsEmpty)
				return HeaderHeight;
			return ItemHeight;
		}
		internal Unit GetFooterHeight() {
			// With a pixel ItemHeight, the footer defaults to 4 px taller, for example 20px
			// becomes 24px; any other unit is returned unchanged.
			if(!FooterHeight.IsEmpty)
				return FooterHeight;
			if(!Utils.UnitIsPixel(ItemHeight))
				return ItemHeight;
			return Unit.Pixel((int)ItemHeight.Value + 4);
		}
		internal Unit GetSearchItemHeight() {
			// Same rule as the footer but 3 px taller, for example 20px becomes 23px.
			if(!SearchItemHeight.IsEmpty)
				return SearchItemHeight;
			if(!Utils.UnitIsPixel(ItemHeight))
				return ItemHeight;
			return Unit.Pixel((int)ItemHeight.Value + 3);
		}
		internal Unit GetScrollBarSize() {
			// An empty ScrollBarSize falls back to the look-and-feel element settings.
			if(ScrollBarSize.IsEmpty)
				return LookAndFeel.GetActualElementsSettings().ScrollBarSize;
			return ScrollBarSize;
		}
		private double GetInternalControlsHeight(bool percentage) {
			// The comparison parses as (Type == Percentage) == percentage. True sums only
			// percentage heights; false sums every other unit by its raw Value.
			double height = 0.0;
			if(AppearanceOptions.ShowHeaders && GetHeaderHeight().Type == UnitType.Percentage == percentage)
				height += GetHeaderHeight().Value;
			if(AppearanceOptions.ShowFooter && GetFooterHeight().Type == UnitType.Percentage == percentage)
				height += GetFooterHeight().Value;
			if(AppearanceOptions.ShowSearchItem && GetSearchItemHeight().Type == UnitType.Percentage == percentage)
				height += GetSearchItemHeight().Value;
			return height;
		}
		private double GetControlsHeight(bool percentage, bool includeInternalControls) {
			// Adds title, group panel, a grid-drawn horizontal scroll bar, status bars, and each
			// button bar's height plus its vertical indent. Callers call this once for each unit
			// kind.
			double height = 0.0;
			if(AppearanceOptions.ShowTitle && TitleHeight.Type == UnitType.Percentage == percentage)
				height += TitleHeight.Value;
			if(AppearanceOptions.ShowGroupPanel && GroupPanelHeight.Type == UnitType.Percentage == percentage)
				height += GroupPanelHeight.Value;
			if(includeInternalControls)
				height += GetInternalControlsHeight(percentage);
			if(IsHorzScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type == UnitType.Percentage == percentage)
				height += GetScrollBarSize().Value;
			for(int i = 0; i < StatusBars.Count; i ++) {
				if(StatusBars[i].Height.Type == UnitType.Percentage == percentage)
					height += StatusBars[i].Height.Value;
			}
			for(int i = 0; i < ButtonBars.Count; i ++) {
				ButtonBar bar = ButtonBars[i];
				if(bar.GetHeight().Type == UnitType.Percentage == percentage)
					height += bar.GetHeight().Value;
				if(bar.VerticalIndent.Type == UnitType.Percentage == percentage)
					height += bar.VerticalIndent.Value;
			}
			return height;
		}
		private bool ShouldSynchronizeHeight(Unit height) {
			// Height sync uses the SynchronizeWidth option and needs a non-empty, non-percentage
			// height and a positive PageSize. It is refused when a vertical scroll bar shows
			// outside client-side mode.
			if(BehaviorOptions.SynchronizeWidth && !height.IsEmpty && height.Type != UnitType.Percentage)
				return !IsVertScrollBarShown() || IsClientSideModeInternal() ? PageSize > 0 : false;
			return false;
		}
		private bool CheckStatusBarsHeight(ref Unit sampleHeight) {
			// The first status bar whose height fails CheckHeightUnit ends the check; sampleHeight
			// is passed by ref so each check sees the value the previous one left.
			for(int i = 0; i < StatusBars.Count; i ++) {
				StatusBar statusBar = StatusBars[i];
				if(!CheckHeightUnit(ref sampleHeight, statusBar.Height))
					return false;
			}
			return true;
		}
		private bool CheckButtonBarsHeight(ref Unit sampleHeight) {
			for(int i = 0; i < ButtonBars.Count; i ++) {
				ButtonBar buttonBar = ButtonBars[i];
				if(!CheckHeightUnit(ref sampleHeight, buttonBar.GetHeight()) ||
					!CheckHeightUnit(ref sampleHeight, buttonBar.VerticalIndent))
					return false;
			}
			return true;
		}
		private bool HeightUnitsIdentic(Unit height, bool excludeScrolledItems) {
			// Each part that is shown must pass CheckHeightUnit. excludeScrolledItems skips item,
			// header, footer, search and preview rows. The preview must also match ItemHeight's
			// unit, because the two are added together as a row height.
			if(excludeScrolledItems || CheckHeightUnit(ref height, ItemHeight)) {
				if(!AppearanceOptions.ShowTitle || CheckHeightUnit(ref height, TitleHeight)) {
					if(!AppearanceOptions.ShowGroupPanel || CheckHeightUnit(ref height, GroupPanelHeight)) {
						if(!AppearanceOptions.ShowHeaders || excludeScrolledItems || CheckHeightUnit(ref height, GetHeaderHeight()))
							if(!AppearanceOptions.ShowFooter || excludeScrolledItems || CheckHeightUnit(ref height, GetFooterHeight()))
								if(!AppearanceOptions.ShowSearchItem || excludeScrolledItems || CheckHeightUnit(ref height, GetSearchItemHeight()))
									if (!AppearanceOptions.ShowPreview || excludeScrolledItems || CheckHeightUnit(ref height, PreviewHeight) && PreviewHeight.Type == ItemHeight.Type)
										if (!IsHorzScrollBarShown() || IsNativeScrolling() || CheckHeightUnit(ref height, GetScrollBarSize()))
											if(CheckStatusBarsHeight(ref height))
												return CheckButtonBarsHeight(ref height);
					}
				}
			}
			return false;
		}
		protected internal void PropertyChangedCore(string propName) {
			PropertyChanged(propName);
		}
		private void SetHeight(Unit value) {
			// While this flag is set, CalcHeight does nothing, so storing the height here does not
			// trigger a second recalculation.
			this.inSetHeight = true;
			if(this.Page != null && !value.IsEmpty && HeightUnitsIdentic(value, false)) {
				double controlsHeight = GetControlsHeight(false, true);
				double controlsHeightInPercentage = GetControlsHeight(true, true);
				Unit rowHeight = ItemHeight;
				if (this.AppearanceOptions.ShowPreview)
					rowHeight = Utils.UnitAdd(rowHeight, PreviewHeight);
				// This is the smallest height that fits the controls plus one row. For example,
				// 60px of controls and a 20px row with no percentages give 80; with 20% of
				// percentage controls, 80 * 100 / 80 = 100. Smaller values are raised to it.
				double gridHeight = (controlsHeight + (rowHeight.Type != UnitType.Percentage ? rowHeight.Value : 0.0)) * 100.0 /
					(100.0 - (controlsHeightInPercentage + (rowHeight.Type == UnitType.Percentage ? rowHeight.Value : 0.0)));
				if (value.Value < gridHeight)
					value = new Unit(gridHeight, value.Type);
				if(ShouldSynchronizeHeight(value) && controlsHeightInPercentage >= 0 && controlsHeightInPercentage < 100) {
					if (rowHeight.Type != UnitType.Percentage) {
						// The space left for rows is divided by the row height and truncated, and
						// the height is then snapped to fit those rows exactly. For example, 310
						// with 60px of controls and 20px rows gives 250, which becomes PageSize 12
						// and a height of 300.
						double itemsHeight = value.Value * (100.0 - controlsHeightInPercentage) / 100.0 - controlsHeight;
						if (itemsHeight > 0) {
							PageSize = (int)(itemsHeight / rowHeight.Value);
							itemsHeight = PageSize * rowHeight.Value;
							value = new Unit((itemsHeight + controlsHeight) * 100.0 / (100.0 - controlsHeightInPercentage), value.Type);
						}
					} else {
						// With percentage rows, the remaining share is 100 - 100 * fixed / height
						// - percent. For example, 400px with 80px of controls and 5% rows gives
						// 80, PageSize 16, and the height stays 400.
						double pageSize = 100.0 - 100.0 * controlsHeight / value.Value - controlsHeightInPercentage;
						if (pageSize >= 0 && pageSize < 100) {
							object oldValue = PageSize;
							PageSize = (int)(pageSize / rowHeight.Value);
							// This branch reports the PageSize change along with its old value.
							PropertyChanged(this, "PageSize", oldValue, PageSize);
							pageSize = PageSize * rowHeight.Value;
							value = new Unit(value.Value * (pageSize + controlsHeightInPercentage) / 100.0 + controlsHeight, value.Type);
						}
					}
				}
			}
			// An empty Unit is stored as null rather than as Unit.Empty.
			if(value != Unit.Empty)
				ViewState["Height"] = value;
			else
				ViewState["Height"] = null;
			inSetHeight = false;
		}
		private double GetItemsHeight() {
			Unit itemHeight = ItemHeight;
			if (this.AppearanceOptions.ShowPreview)
				itemHeight = Utils.UnitAdd(itemHeight, PreviewHeight);
			// Uses the raw Value of ItemHeight plus PreviewHeight, so the result is in
			// ItemHeight's unit kind.
			return PageSize * itemHeight.Value;
		}
		private void CalcHeight() {
			// This is the reverse of SetHeight: it derives Height from PageSize. It is skipped
			// while SetHeight or bar synchronization is running.
			if(this.Page != null && ShouldSynchronizeHeight(Height) &&
				HeightUnitsIdentic(Height, false) && !inSetHeight && !inBarsSynchronization) {
				double controlsHeight = GetControlsHeight(false, true);
				double controlsHeightInPercentage = GetControlsHeight(true, true);
				// The row block joins the fixed sum or the percentage sum, depending on
				// ItemHeight's unit.
				if (this.ItemHeight.Type != UnitType.Percentage) 
					controlsHeight += GetItemsHeight();
				else 
					controlsHeightInPercentage += GetItemsHeight();
				if(controlsHeightInPercentage >= 0.0 && controlsHeightInPercentage < 100.0) {
					// For example, 60px of controls plus 12 rows of 20px with 25% of percentage
					// parts gives 300 * 100 / 75 = 400. The result is capped at 32767.
					double height = controlsHeight * 100.0 / (100.0 - controlsHeightInPercentage);
					if(height > 32767.0)
						height = 32767.0;
					// Writes ViewState directly instead of going through SetHeight, so PageSize is
					// not recomputed.
					ViewState["Height"] = new Unit(height, Height.Type);
					PropertyChanged(this, "Height", null, null);
				}
			}
		}
		/// <summary>
		/// Adds the fixed width of the indicator, visible row-button columns, one group indent per
		/// grouped column, and a grid-drawn vertical scroll bar.
		/// </summary>
		private double GetControlsWidth(ColumnArray columnArray) {
			double width = 0.0;
			if(AppearanceOptions.ShowIndicator && IndicatorWidth.Type != UnitType.Percentage)
				width += IndicatorWidth.Value;
			for(int i = 0; i < columnArray.Count; i ++) {
				Column column = columnArray[i];
				if(column is RowBtnBaseColumn && column.VisibleIndex >= 0 && column.Width.Type != UnitType.Percentage)
					width += column.Width.Value;
			}
			if(groupColumns != null && GroupRowIndent.Type != UnitType.Percentage)
				width += groupColumns.Count * GroupRowIndent.Value;
			if(IsVertScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type != UnitType.Percentage)
				width += GetScrollBarSize().Value;
			return width;
		}
		/// <summary>
		/// The index range is inclusive. includeControlElements also adds percentage indicator,
		/// group indent and scroll bar widths.
		/// </summary>
		private double GetColumnsPercentWidth(ColumnArray columnsArray, int startIndex, int endIndex, bool includeControlElements) {
			double width = 0.0;
			for(int i = startIndex; i <= endIndex; i ++) {
				Column column = columnsArray[i];
				if(column.VisibleIndex >= 0 && column.Width.Type == UnitType.Percentage)
					width += column.Width.Value;
			}
			if(includeControlElements) {
				if(AppearanceOptions.ShowIndicator && IndicatorWidth.Type == UnitType.Percentage)
					width += IndicatorWidth.Value;
				if(groupColumns != null && GroupRowIndent.Type == UnitType.Percentage)
					width += groupColumns.Count * GroupRowIndent.Value;
				if(IsVertScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type == UnitType.Percentage)
					width += GetScrollBarSize().Value;
			}
			return width;
		}
		private double GetColumnsWidth(ColumnArray columnsArray, int startIndex, int endIndex) {
			// Row-button columns are left out because GetControlsWidth counts them. With
			// AutoGenerateColumns, hidden columns count as well.
			double width = 0.0;
			for(int i = startIndex; i <= endIndex; i ++) {
				Column column = columnsArray[i];
				if(column is RowBtnBaseColumn)
					continue;
				if((column.VisibleIndex >= 0 || AutoGenerateColumns) && column.Width.Type != UnitType.Percentage)
					width += column.Width.Value;
			}
			return width;
		}
		private bool IsAnyColumnVisible(ColumnArray columnsArray) {
			for(int i = 0; i < columnsArray.Count; i ++) {
				// With AutoGenerateColumns, any non-empty array counts as having a visible column.
				if(columnsArray[i].VisibleIndex >= 0 || AutoGenerateColumns)
					return true;
			}
			return false;
		}
		private void SetWidth(Unit value) {
			if(Width == value)
				return;
			// SynchronizeWidth scales the columns first. The total is then rebuilt from the new
			// column widths so that rounding shows up in Width. For example, 30px of controls and
			// 270px of columns with 25% of percentage parts gives 400.
			if(SynchronizeWidth(value)) {
				ColumnArray columnsArray = GetColumnArray();
				double controlsWidth = GetControlsWidth(columnsArray);
				double columnsWidthInPercentage = GetColumnsPercentWidth(columnsArray, 0, columnsArray.Count - 1, true);
				double columnsWidth = GetColumnsWidth(columnsArray, 0, columnsArray.Count - 1);
				double gridWidth = controlsWidth + columnsWidth;
				if(gridWidth > 0) {
					gridWidth = Math.Round((columnsWidthInPercentage > 0 && columnsWidthInPercentage < 100) ? 
						((gridWidth > 0 ? gridWidth : 1) * 100 / (100 - columnsWidthInPercentage)) : gridWidth);
					value = new Unit(gridWidth, value.Type);
				}
			}
			if(value != Unit.Empty)
				ViewState["Width"] = value;
			else
				ViewState["Width"] = null;
		}
		private bool SynchronizeWidth(Unit value) {
			// While inSetWidth is set, CalcWidth and CorrectColumnWidthChanging do nothing. The
			// column set is created first so there are columns to scale.
			inSetWidth = true;
			bool result = false;
			if(!columnSetCreated && !inCreateColumns)
				CreateColumnSet(false);
			ColumnArray columnsArray = GetColumnArray();
			if(this.Page != null && ShouldSynchronizeWidth(value) && WidthUnitsIdentic(columnsArray, value, true) && columnsArray.Count > 0 && IsAnyColumnVisible(columnsArray)) {
				double columnsCount = columnsArray.Count;
				double controlsWidth = GetControlsWidth(columnsArray);
				double columnsWidthInPercentage = GetColumnsPercentWidth(columnsArray, 0, columnsArray.Count - 1, true);
				// Each column in the array gets at least one unit; for example, 30px of controls
				// and 5 columns give a minimum of 35.
				double columnsMinWidth = controlsWidth + columnsCount;
				if(value.Value < columnsMinWidth)
					value = new Unit(columnsMinWidth, value.Type);
				double columnsWidth = GetColumnsWidth(columnsArray, 0, columnsArray.Count - 1);
				double gridWidth = controlsWidth + columnsWidth;
				// gridWidth becomes the current data-column width, grown to cover the percentage
				// parts and then reduced by the controls.
				gridWidth = (columnsWidthInPercentage > 0 && columnsWidthInPercentage < 100) ? 
					((gridWidth > 0 ? gridWidth : 1) * 100 / (100 - columnsWidthInPercentage)) : gridWidth;
				gridWidth = gridWidth - controlsWidth;
				double newGridWidthWithoutControlElements = value.Value - controlsWidth;
				if(gridWidth > 0 && newGridWidthWithoutControlElements > 0){
					// Every counted column, percentage ones included, is scaled by the new-to-old
					// ratio. For example, columns of 100 and 170 with 30px of controls and a new
					// value of 570 become 200 and 340. RowBtnColumn widths stay as they are.
					for(int i = 0; i < columnsArray.Count; i ++) {
						Column column = columnsArray[i];
						if(column is RowBtnColumn)
							continue;
						if(column.VisibleIndex >= 0 || AutoGenerateColumns) {
							column.Width = new Unit(Math.Round(column.Width.Value * newGridWidthWithoutControlElements / gridWidth), column.Width.Type);
							if(!AutoGenerateColumns)
								PropertyChanged(column, "Width", null, null);
						}
					}
					result = true;
				}
			}
			inSetWidth = false;
			return result;
		}
		private bool ShouldSynchronizeWidth(Unit width) {
			// Either SynchronizeWidth or KeepWidth enables width sync, but only for a non-empty,
			// non-percentage width and when the horizontal scroll bar is not requested directly.
			if(BehaviorOptions.SynchronizeWidth || this.behaviorOptions.KeepWidth)
				if(!width.IsEmpty && width.Type != UnitType.Percentage)
					return !IsHorzScrollBarShownDirectly();
			return false;
		}
		private bool WidthUnitsIdentic(ColumnArray columnArray, Unit width, bool allowPercentage) {
			UnitType unitType = width.Type;
			if(columnArray.Count > 0) {
				// The reference unit is the width's own unit, or the first column's unit when the
				// width is empty. Every column, and each control part that is shown, must use that
				// unit, or percentage when allowPercentage is true.
				unitType = width.IsEmpty ? columnArray[0].Width.Type : width.Type;
				for(int i = 0; i < columnArray.Count; i ++) {
					if(columnArray[i].Width.IsEmpty ||
							(unitType != columnArray[i].Width.Type &&
							(columnArray[i].Width.Type != UnitType.Percentage || !allowPercentage)))
						return false;
				}
			}
			if(AppearanceOptions.ShowIndicator &&
					(IndicatorWidth.IsEmpty || (unitType != IndicatorWidth.Type &&
					(IndicatorWidth.Type != UnitType.Percentage || !allowPercentage))))
				return false;
			if(groupColumns != null &&
					(GroupRowIndent.IsEmpty || unitType != GroupRowIndent.Type &&
					(GroupRowIndent.Type != UnitType.Percentage || !allowPercentage)))
				return false;
			if(IsVertScrollBarShown() && !IsNativeScrolling() &&
					(GetScrollBarSize().IsEmpty || (unitType != GetScrollBarSize().Type &&
					(GetScrollBarSize().Type != UnitType.Percentage || !allowPercentage))))
				return false;
			return true;
		}
		internal void CalcWidth() {
			ColumnArray columnArray = GetColumnArray();
			if(this.Page != null && ShouldSynchronizeWidth(Width) &&
					!inLoadViewState && !inSetWidth && !inCorrectColumnWidthChanging && !inCreateColumns && this.columnsInitialized &&
					WidthUnitsIdentic(columnArray, Width, true)) {
				if(AutoGenerateColumns) {
					this.SynchronizeWidth(Width);
					return;
				}
				double columnsWidthInPercentage = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
				if(columnsWidthInPercentage >= 0 && columnsWidthInPercentage < 100) {
					// For example, 30px of controls and 270px of columns with 10% of percentage
					// parts gives 300 * 100 / 90, about 333.3. Unlike SetWidth, this result is not
					// rounded.
					double width = (GetControlsWidth(columnArray) + GetColumnsWidth(columnArray, 0, columnArray.Count - 1)) * 100 /
						(100 - columnsWidthInPercentage);
					ViewState["Width"] = new Unit(width, Width.Type);
					PropertyChanged(this, "Width", null, null);
				}
			}
		}
		private double ApplyColumnPixelCompensation(Column column, double compensation) {
			double oldWidth = column.Width.Value;
			int minWidth = column.MinWidth;
			// The column cannot shrink below MinWidth. The change actually applied is returned,
			// for example a 50px column with a minimum of 20 and -40 of compensation returns -30.
			double newWidth = ((oldWidth + compensation) > minWidth) ? oldWidth + compensation : minWidth;
			column.Width = Unit.Pixel((int) Math.Round(newWidth));
			return newWidth - oldWidth;
		}
	    private double ApplyColumnPercentCompensation(Column column, double compensation) {
	        double oldWidth = column.Width.Value;
			// Adds percentage points with no minimum and returns the pixel equivalent relative to
			// the grid Width; for example, 5 on a 600px grid returns 30.
			column.Width = Unit.Percentage(oldWidth + compensation);
			return Width.Value * compensation / 100;
		}
		internal double CorrectColumnWidthChanging(Column changedColumn, double delta, bool resizeRightColumns) {
			// Adds delta to the other non-fixed visible columns so that the total Width stays the
			// same. It returns the part of delta they could not take, or 0 when any guard fails.
			if(BehaviorOptions.KeepWidth && this.Page != null && !inLoadViewState && !inSetWidth && !inCreateColumns &&
					WidthUnitsIdentic(Columns.Columns, Width, true) && !inCorrectColumnWidthChanging) {
				inCorrectColumnWidthChanging = true;
				int columnVisibleIndex = (changedColumn != null) ? changedColumn.VisibleIndex : -1;
				Column compensationColumn = null;
				// The last visible column that is neither fixed nor the changed one takes whatever
				// remains at the end.
				for(int i = 0; i < visibleColumns.Count; i ++) {
					Column column = visibleColumns[i];
					if(column.FixedWidth || column == changedColumn)
						continue;
					compensationColumn = column;
				}
				if(compensationColumn != null) {
					// When resizeRightColumns is set and the changed column lies left of the
					// compensation column, only the columns to its right are adjusted.
					// VisibleIndex is used as a position in visibleColumns.
					int startIndex = (resizeRightColumns && changedColumn != null && columnVisibleIndex <= compensationColumn.VisibleIndex) ? columnVisibleIndex + 1 : 0;
					double gridWidth = Width.Value;
					double deltaInPercentage = delta / gridWidth * 100;
					int compensationColumnVisibleIndex = compensationColumn.VisibleIndex;
					double columnsWidth = GetColumnsWidth(visibleColumns, startIndex, compensationColumnVisibleIndex);
					double percentColumnsWidth = GetColumnsPercentWidth(visibleColumns, startIndex, compensationColumnVisibleIndex, true);
					// Percentage widths in the range are converted to pixels, so
					// percentColumnsWidth becomes the range's entire width as a share of the grid.
					columnsWidth += (percentColumnsWidth / 100) * gridWidth;
					percentColumnsWidth = columnsWidth / gridWidth * 100;
					// Each column takes a share of the remaining delta in proportion to its width.
					// For example, a 600px range with delta 40 gives a 100px column round(40 / 600
					// * 100) = 7, and its width then leaves the pool.
					for(int i = startIndex; i < visibleColumns.Count; i ++) {
						Column column = visibleColumns[i];
						if(column.FixedWidth || column == changedColumn || column == compensationColumn)
							continue;
						double width = column.Width.Value;
						if(column.Width.Type == UnitType.Percentage) {
							double columnDelta = Math.Round(deltaInPercentage / percentColumnsWidth * width);
							delta -= ApplyColumnPercentCompensation(column, columnDelta);
							deltaInPercentage -= columnDelta;
						} else {
							delta -= ApplyColumnPixelCompensation(column, Math.Round(delta / columnsWidth * width));
							columnsWidth -= width;
						}
					}
					// The compensation column takes the remainder: the rounded remaining
					// percentage, or the remaining pixel delta.
					if(compensationColumn.Width.Type == UnitType.Percentage)
						delta -= ApplyColumnPercentCompensation(compensationColumn, Math.Round(deltaInPercentage));
					else
						delta -= ApplyColumnPixelCompensation(compensationColumn, delta);
				}
				inCorrectColumnWidthChanging = false;
				// A nonzero result means MinWidth limits stopped part of the change.
				return delta;
			}
			return 0;
		}
		private LookAndFeelButtonStyle GetActualButtonStyle(bool applyStdStyles) {
			// Without standard styles, the client-side variant of each look-and-feel style is
			// used.
			if(!applyStdStyles)
				return LookAndFeel.GetActualButtonClientSideStyle(this);
			return LookAndFeel.GetActualButtonStyle(this);
		}
		private LookAndFeelStyle GetActualEditorStyle(bool applyStdStyles) {
			if(!applyStdStyles)
				return LookAndFeel.GetActualEditorClientSideStyle(this);
			return LookAndFeel.GetActualEditorStyle(this);
		}
		private LookAndFeelStyle GetActualLabelStyle(bool applyStdStyles) {
			if(!applyStdStyles)
				return LookAndFeel.GetActualLabelClientSideStyle(this);
			return LookAndFeel.GetActualLabelStyle(this);
		}
		internal LookAndFeelButtonStyle GetActualHeaderStyle() {
			// The style is built once from the look-and-feel button style, with headerStyle copied
			// over it, and reused while the field is non-null.
			if(actualHeaderStyle == null) {
				actualHeaderStyle = new LookAndFeelButtonStyle();
				actualHeaderStyle.Assign(GetActualButtonStyle(true));
				if(headerStyle != null)
					actualHeaderStyle.CopyFrom(headerStyle);
			}
			return actualHeaderStyle;
		}
		internal LookAndFeelButtonStyle GetActualGroupedHeaderStyle() {
			// Builds on the merged header style, so grouped-header settings layer on top of the
			// header overrides.
			if(actualGroupedHeaderStyle == null) {
				actualGroupedHeaderStyle = new LookAndFeelButtonStyle();
				actualGroupedHeaderStyle.Assign(GetActualHeaderStyle());
				if(groupedHeaderStyle != null)
					actualGroupedHeaderStyle.CopyFrom(groupedHeaderStyle);
			}
			return actualGroupedHeaderStyle;
		}
		private LookAndFeelButtonStyle GetActualExpandBtnStyle() {
			// The expand, row and search button styles follow the header pattern, each starting
			// from the standard button style.
			if(actualExpandBtnStyle == null) {
				actualExpandBtnStyle = new LookAndFeelButtonStyle();
				actualExpandBtnStyle.Assign(GetActualButtonStyle(true));
				if(expandBtnStyle != null)
					actualExpandBtnStyle.CopyFrom(expandBtnStyle);
			}
			return actualExpandBtnStyle;
		}
		internal LookAndFeelButtonStyle GetActualRowBtnStyle() {
			if(actualRowBtnStyle == null) {
				actualRowBtnStyle = new LookAndFeelButtonStyle();
				actualRowBtnStyle.Assign(GetActualButtonStyle(true));
				if(rowBtnStyle != null)
					actualRowBtnStyle.CopyFrom(rowBtnStyle);
			}
			return actualRowBtnStyle;
		}
		internal LookAndFeelButtonStyle GetActualSearchBtnStyle() {
			if(actualSearchBtnStyle == null) {
				actualSearchBtnStyle = new LookAndFeelButtonStyle();
				actualSearchBtnStyle.Assign(GetActualButtonStyle(true));
				if(searchBtnStyle != null)
					actualSearchBtnStyle.CopyFrom(searchBtnStyle);
			}
			return actualSearchBtnStyle;
		}
	}
	#endregion
}
