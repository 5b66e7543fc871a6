/*
 * Keeps the grid's total width and its column widths consistent, resolves the effective styles of
 * grid parts, and rebuilds the child control tree from view state on postback. SynchronizeWidth
 * scales the columns to a given grid width, CalcWidth derives the grid width from the columns, and
 * CorrectColumnWidthChanging spreads one column's width change over the other columns through the
 * two compensation helpers. The flags inSetWidth, inCorrectColumnWidthChanging, inCreateColumns
 * and inLoadViewState are shared by these methods and stop one from acting while another is
 * already changing widths. The style getters build a style from the look-and-feel defaults,
 * overlay the grid's own style and cache the result outside design time. LoadInternal either
 * rebinds and synchronizes data state, or calls RestoreControlHierarchy, which recreates the table
 * items from parallel arrays stored in ViewState.
 */
using System;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using System.Xml.Serialization;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using Encoding = System.Text.Encoding;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : DevExpress.Web.ASPxDataControls.ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, System.Collections.IEnumerable, System.Collections.IEnumerator {
		private bool SynchronizeWidth(Unit value) {
			inSetWidth = true;
			bool res = false;
			// Widths can only be read once the column set exists; the call is skipped when
			// inCreateColumns shows that creation is already underway.
			if ((!columnSetCreated) && (!inCreateColumns))
				CreateColumnSet(false);
			ColumnArray columnArray = GetColumnArray();
			if (Page != null && ShouldSynchronizeWidth(value) && WidthUnitsIdentic(columnArray, value, true) && columnArray.Count > 0 && IsAnyColumnVisible(columnArray)) {
				double colCount = columnArray.Count;
				double controlsWidth = GetControlsWidth(columnArray);
				double percentWidth = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
				// Minimum usable width is the control widths plus one unit per column: with
				// controls at 40 and 5 columns, a requested 30 is raised to 45.
				double valWidth = controlsWidth + colCount;
				if (value.Value < valWidth)
					value = new Unit(valWidth, value.Type);
				double columnsWidth = GetColumnsWidth(columnArray, 0, columnArray.Count - 1);
				double columnsWidthWOCtrl = controlsWidth + columnsWidth;
				// When some columns are percentages totalling p (0 < p < 100), the fixed part
				// fills (100 - p)% of the whole, so the whole is fixed * 100 / (100 - p). Example:
				// controls 20 + columns 380 = 400 with p = 20 gives 500, and 480 after the
				// controls are subtracted. A zero fixed sum is treated as 1 so that the result is
				// not zero.
				columnsWidthWOCtrl = percentWidth > 0 && percentWidth < 100 ? ((columnsWidthWOCtrl > 0 ? columnsWidthWOCtrl : 1) * 100) / (100 - percentWidth) : columnsWidthWOCtrl;
				columnsWidthWOCtrl -= controlsWidth;
				double valWidthWOCtrl = value.Value - controlsWidth;
				if (columnsWidthWOCtrl > 0 && valWidthWOCtrl > 0) {
					for (int i = 0; i < columnArray.Count; i++) {
						Column column = columnArray[i];
						if (!(column is RowBtnColumn))
							if (column.VisibleIndex >= 0 || AutoGenerateColumns) {
								// Each column is multiplied by available/current and rounded,
								// keeping its unit type: a 100 column with 600 available and 480
								// current becomes 125.
								column.Width = new Unit(Math.Round(column.Width.Value * valWidthWOCtrl / columnsWidthWOCtrl), column.Width.Type);
								if (!AutoGenerateColumns)
									PropertyChanged(column, "Width", null, null);
							}
					}
					res = true;
				}
			}
			inSetWidth = false;
			return res;
		}
		private bool ShouldSynchronizeWidth(Unit width) {
			// Requires the SynchronizeWidth or KeepWidth option, a non-empty, non-percentage grid
			// width, and no horizontal scrollbar shown directly.
			return ((this.BehaviorOptions.SynchronizeWidth || behaviorOptions.KeepWidth) && !width.IsEmpty && width.Type != UnitType.Percentage) && !IsHorzScrollBarShownDirectly();
		}
		/// <summary>
		/// Returns true when every measured part of the grid shares one unit type. That type is the
		/// grid width's type, or the first column's type when the grid width is empty. Percentage
		/// widths are accepted alongside it when allowPercentage is true. Any empty width among the
		/// checked parts fails the test. Example: a pixel grid with pixel and percent columns
		/// passes; a column sized in em fails.
		/// </summary>
		private bool WidthUnitsIdentic(ColumnArray columnArray, Unit width, bool allowPercentage) {
			UnitType widthType = width.Type;
			if (columnArray.Count > 0) {
				widthType = !width.IsEmpty ? width.Type : columnArray[0].Width.Type;
				for (int i = 0; i < columnArray.Count; i++)
					if (columnArray[i].Width.IsEmpty || (widthType != columnArray[i].Width.Type && !(columnArray[i].Width.Type == UnitType.Percentage && allowPercentage)))
						return false;
			}
			// The indicator, the group row indent and a non-native vertical scrollbar are checked
			// only when they are present, since only then do they take up width.
			if (this.AppearanceOptions.ShowIndicator) {
				if (IndicatorWidth.IsEmpty || (widthType != IndicatorWidth.Type && !(IndicatorWidth.Type == UnitType.Percentage && allowPercentage)))
					return false;
			}
			if (groupColumns != null) {
				if (GroupRowIndent.IsEmpty || (widthType != GroupRowIndent.Type && !(GroupRowIndent.Type == UnitType.Percentage && allowPercentage)))
					return false;
			}
			if (IsVertScrollBarShown() && !IsNativeScrolling()) {
				if (GetScrollBarSize().IsEmpty || (widthType != GetScrollBarSize().Type && !(GetScrollBarSize().Type == UnitType.Percentage && allowPercentage)))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Works in the reverse direction to SynchronizeWidth: the grid width is derived from the
		/// columns. It runs only when no width operation is in progress, the columns are
		/// initialized, and the units match.
		/// </summary>
		internal void CalcWidth() {
			ColumnArray columnArray = GetColumnArray();
			if (Page != null && ShouldSynchronizeWidth(Width) && !inLoadViewState && !inSetWidth && !inCorrectColumnWidthChanging && !inCreateColumns && columnsInitialized &&
				 WidthUnitsIdentic(columnArray, Width, true)) {
				if (AutoGenerateColumns)
					SynchronizeWidth(Width);
				else {
					double percentWidth = GetColumnsPercentWidth(columnArray, 0, columnArray.Count - 1, true);
					// p = 100 is excluded because the divisor would be zero. Example: controls 30
					// + columns 270 = 300 with p = 25 sets the width to 400.
					if (percentWidth >= 0 && percentWidth < 100) {
						base.SetUnitProperty("Width", Unit.Empty, new Unit((GetControlsWidth(columnArray) + GetColumnsWidth(columnArray, 0, columnArray.Count - 1)) * 100 / (100 - percentWidth), Width.Type));
						PropertyChanged(this, "Width", null, null);
					}
				}
			}
		}
		/// <summary>
		/// Adds compensation to the column but never takes it below MinWidth, stores the rounded
		/// pixel width, and returns the change actually made before rounding. Example: width 50,
		/// MinWidth 30, compensation -40 gives width 30 and returns -20.
		/// </summary>
		private double ApplyColumnPixelCompensation(Column column, double compensation) {
			double oldWidth = column.Width.Value;
			int minWidth = column.MinWidth;
			double newWidth = (oldWidth + compensation) > minWidth ? (oldWidth + compensation) : minWidth;
			column.Width = Unit.Pixel((int)Math.Round(newWidth));
			return (newWidth - oldWidth);
		}
		/// <summary>
		/// Adds percentage points without any clamp and returns the change in grid-width units: on
		/// an 800 grid, +5 returns 40.
		/// </summary>
		private double ApplyColumnPercentCompensation(Column column, double compensation) {
			double oldWidth = column.Width.Value;
			column.Width = Unit.Percentage(oldWidth + compensation);
			return Width.Value * compensation / 100;
		}
		/// <summary>
		/// With KeepWidth on, spreads delta over the resizable columns other than changedColumn, in
		/// proportion to their widths. The last resizable column takes whatever is left. The method
		/// returns the part of delta that could not be absorbed, for example because of MinWidth,
		/// or 0 when its guards fail. inCorrectColumnWidthChanging blocks nested calls triggered by
		/// the column Width assignments.
		/// </summary>
		internal double CorrectColumnWidthChanging(Column changedColumn, double delta, bool resizeRightColumns) {
			if (BehaviorOptions.KeepWidth && Page != null && !inLoadViewState && !inSetWidth && !inCreateColumns &&
				WidthUnitsIdentic(Columns.Columns, Width, true) && !inCorrectColumnWidthChanging) {
				inCorrectColumnWidthChanging = true;
				int fromIndex = changedColumn != null ? changedColumn.VisibleIndex : -1;
				Column lastColumn = null;
				for (int i = 0; i < visibleColumns.Count; i++) {
					Column column = visibleColumns[i];
					// lastColumn ends up as the rightmost visible column that is neither
					// fixed-width nor the changed column.
					if (!column.FixedWidth && column != changedColumn) {
						lastColumn = column;
					}
				}
				if (lastColumn != null) {
					// With resizeRightColumns, only the columns right of the changed one are
					// adjusted (changed column at index 2 and lastColumn at 5 gives start 3). A
					// changed column right of lastColumn, or no changed column, starts from 0.
					int startIndex = !resizeRightColumns || changedColumn == null || fromIndex > lastColumn.VisibleIndex ? 0 : fromIndex + 1;
					double gridWidth = Width.Value;
					double deltaPercent = (delta / gridWidth) * 100;
					int lastIndex = lastColumn.VisibleIndex;
					double resizableWidth = GetColumnsWidth(visibleColumns, startIndex, lastIndex);
					double percentWidth = GetColumnsPercentWidth(visibleColumns, startIndex, lastIndex, true);
					// Percentage columns are converted to pixels at the current grid width and
					// added, then percentWidth becomes the share of the grid that the range
					// covers. Example: grid 1000, pixel columns 300 and 20% gives 500 and 50%.
					resizableWidth += percentWidth / 100 * gridWidth;
					percentWidth = (resizableWidth / gridWidth) * 100;
					for (int i = startIndex; i < visibleColumns.Count; i++) {
						Column column = visibleColumns[i];
						if (!column.FixedWidth && column != changedColumn && column != lastColumn) {
							double columnWidth = column.Width.Value;
							if (column.Width.Type == UnitType.Percentage) {
								// A percentage column gets its proportional share of deltaPercent:
								// delta 40 on a 1000 grid is 4%, and with the range at 50% a 20%
								// column gets round(1.6) = 2 points.
								double columnDeltaPercent = Math.Round((deltaPercent / percentWidth) * columnWidth);
								delta -= ApplyColumnPercentCompensation(column, columnDeltaPercent);
								deltaPercent -= columnDeltaPercent;
							}
							else {
								// A pixel column's share is delta * width / resizableWidth, and
								// that column's width then leaves resizableWidth, so later columns
								// split only the remainder. Example: delta 60 over 300 gives a 100
								// column 20, leaving delta 40 over 200.
								delta -= ApplyColumnPixelCompensation(column, Math.Round(delta / resizableWidth * columnWidth));
								resizableWidth -= columnWidth;
							}
						}
					}
					// The last column absorbs whatever delta remains, so rounding losses from the
					// earlier columns end up here instead of in the return value.
					if (lastColumn.Width.Type == UnitType.Percentage) {
						delta -= ApplyColumnPercentCompensation(lastColumn, Math.Round(deltaPercent));
					}
					else {
						delta -= ApplyColumnPixelCompensation(lastColumn, delta);
					}
				}
				inCorrectColumnWidthChanging = false;
				return delta;
			}
			return 0;
		}
		/// <summary>
		/// applyStdStyles chooses between the server-rendered look-and-feel style and its
		/// client-side variant.
		/// </summary>
		private LookAndFeelButtonStyle GetActualButtonStyle(bool applyStdStyles) {
			return applyStdStyles ? LookAndFeel.GetActualButtonStyle(this) : LookAndFeel.GetActualButtonClientSideStyle(this);
		}
		private LookAndFeelStyle GetActualEditorStyle(bool applyStdStyles) {
			return applyStdStyles ? LookAndFeel.GetActualEditorStyle(this) : LookAndFeel.GetActualEditorClientSideStyle(this);
		}
		private LookAndFeelStyle GetActualLabelStyle(bool applyStdStyles) {
			return applyStdStyles ? LookAndFeel.GetActualLabelStyle(this) : LookAndFeel.GetActualLabelClientSideStyle(this);
		}
		/// <summary>
		/// Each cached getter follows this pattern: start from the look-and-feel default, overlay
		/// the grid's own style when one is set, and keep the result in a field. At design time the
		/// result is rebuilt on every call so that property edits show at once.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualHeaderStyle() {
			if (actualHeaderStyle == null || DesignTime) {
				actualHeaderStyle = new LookAndFeelButtonStyle();
				actualHeaderStyle.Assign(GetActualButtonStyle(true));
				if (headerStyle != null)
					actualHeaderStyle.CopyFrom(headerStyle);
			}
			return actualHeaderStyle;
		}
		internal LookAndFeelButtonStyle GetActualGroupedHeaderStyle() {
			if (actualGroupedHeaderStyle == null || DesignTime) {
				actualGroupedHeaderStyle = new LookAndFeelButtonStyle();
				// The grouped header starts from the resolved header style, so headerStyle
				// settings carry over unless groupedHeaderStyle overrides them.
				actualGroupedHeaderStyle.Assign(GetActualHeaderStyle());
				if (groupedHeaderStyle != null)
					actualGroupedHeaderStyle.CopyFrom(groupedHeaderStyle);
			}
			return actualGroupedHeaderStyle;
		}
		private LookAndFeelButtonStyle GetActualExpandBtnStyle() {
			if (actualExpandBtnStyle == null || DesignTime) {
				actualExpandBtnStyle = new LookAndFeelButtonStyle();
				actualExpandBtnStyle.Assign(GetActualButtonStyle(true));
				if (expandBtnStyle != null)
					actualExpandBtnStyle.CopyFrom(expandBtnStyle);
			}
			return actualExpandBtnStyle;
		}
		internal LookAndFeelButtonStyle GetActualRowBtnStyle() {
			if (actualRowBtnStyle == null || DesignTime) {
				actualRowBtnStyle = new LookAndFeelButtonStyle();
				actualRowBtnStyle.Assign(GetActualButtonStyle(true));
				if (rowBtnStyle != null)
					actualRowBtnStyle.CopyFrom(rowBtnStyle);
			}
			return actualRowBtnStyle;
		}
		internal LookAndFeelButtonStyle GetActualSearchBtnStyle() {
			if (actualSearchBtnStyle == null || DesignTime) {
				actualSearchBtnStyle = new LookAndFeelButtonStyle();
				actualSearchBtnStyle.Assign(GetActualButtonStyle(true));
				if (searchBtnStyle != null)
					actualSearchBtnStyle.CopyFrom(searchBtnStyle);
			}
			return actualSearchBtnStyle;
		}
		internal LookAndFeelStyle GetActualSearchEditorStyle() {
			if (actualSearchEditorStyle == null || DesignTime) {
				actualSearchEditorStyle = new LookAndFeelStyle();
				actualSearchEditorStyle.Assign(GetActualEditorStyle(true));
				if (searchEditorStyle != null)
					actualSearchEditorStyle.CopyFrom(searchEditorStyle);
			}
			return actualSearchEditorStyle;
		}
		internal LookAndFeelStyle GetActualFooterItemStyle() {
			if (actualFooterItemStyle == null || DesignTime) {
				actualFooterItemStyle = new LookAndFeelStyle();
				actualFooterItemStyle.Assign(LookAndFeel.GetActualFooterStyle(this));
				if (footerItemStyle != null)
					actualFooterItemStyle.CopyFrom(footerItemStyle);
			}
			return actualFooterItemStyle;
		}
		internal LookAndFeelStyle GetActualFooterCellStyle() {
			if (actualFooterCellStyle == null || DesignTime) {
				actualFooterCellStyle = new LookAndFeelStyle();
				actualFooterCellStyle.Assign(LookAndFeel.GetActualFooterCellStyle(this));
				if (footerStyle != null)
					actualFooterCellStyle.CopyFrom(footerStyle);
			}
			return actualFooterCellStyle;
		}
		/// <summary>
		/// Client-side variants are built fresh on every call and never cached.
		/// </summary>
		internal LookAndFeelStyle GetActualFooterCellClientSideStyle() {
			LookAndFeelStyle footerCellClientSideStyle = new LookAndFeelStyle();
			footerCellClientSideStyle.Assign(LookAndFeel.GetActualFooterCellClientSideStyle(this));
			if (footerStyle != null)
				footerCellClientSideStyle.CopyFrom(footerStyle);
			return footerCellClientSideStyle;
		}
		internal LookAndFeelStyle GetActualSearchItemStyle() {
			if (actualSearchItemStyle == null || DesignTime) {
				actualSearchItemStyle = new LookAndFeelStyle();
				actualSearchItemStyle.Assign(LookAndFeel.GetActualSearchItemStyle(this));
				if (searchItemStyle != null)
					actualSearchItemStyle.CopyFrom(searchItemStyle);
			}
			return actualSearchItemStyle;
		}
		internal LookAndFeelStyle GetActualGroupPanelStyle() {
			if (actualGroupPanelStyle == null || DesignTime) {
				actualGroupPanelStyle = new LookAndFeelStyle();
				actualGroupPanelStyle.Assign(LookAndFeel.GetActualPanelStyle(this));
				if (groupPanelStyle != null)
					actualGroupPanelStyle.CopyFrom(groupPanelStyle);
			}
			return actualGroupPanelStyle;
		}
		internal LookAndFeelStyle GetActualTitleStyle() {
			if (actualTitleStyle == null || DesignTime) {
				actualTitleStyle = new LookAndFeelStyle();
				actualTitleStyle.Assign(LookAndFeel.GetActualTitleStyle(this));
				if (titleStyle != null)
					actualTitleStyle.CopyFrom(titleStyle);
			}
			return actualTitleStyle;
		}
		internal LookAndFeelStyle GetActualDataItemStyle() {
			if (actualDataItemStyle == null || DesignTime) {
				actualDataItemStyle = new LookAndFeelStyle();
				actualDataItemStyle.Assign(LookAndFeel.GetActualDataItemStyle(this));
				if (itemStyle != null)
					actualDataItemStyle.CopyFrom(itemStyle);
			}
			return actualDataItemStyle;
		}
		internal LookAndFeelStyle GetActualDataItemClientSideStyle() {
			LookAndFeelStyle dataItemClientSideStyle = new LookAndFeelStyle();
			dataItemClientSideStyle.Assign(LookAndFeel.GetActualDataItemClientSideStyle(this));
			if (itemStyle != null)
				dataItemClientSideStyle.CopyFrom(itemStyle);
			return dataItemClientSideStyle;
		}
		internal LookAndFeelStyle GetActualDataCellStyle() {
			if (actualDataCellStyle == null || DesignTime) {
				actualDataCellStyle = new LookAndFeelStyle();
				actualDataCellStyle.Assign(LookAndFeel.GetActualDataCellStyle(this));
				if (itemStyle != null)
					actualDataCellStyle.CopyFrom(itemStyle);
			}
			return actualDataCellStyle;
		}
		internal LookAndFeelStyle GetActualGroupItemStyle() { 
			if (actualGroupItemStyle == null || DesignTime) {
				actualGroupItemStyle = new LookAndFeelStyle();
				actualGroupItemStyle.Assign(LookAndFeel.GetActualGroupItemStyle(this));
				if (groupItemStyle != null)
					actualGroupItemStyle.CopyFrom(groupItemStyle);
			}
			return actualGroupItemStyle;
		}
		internal LookAndFeelStyle GetActualGroupItemClientSideStyle() {
			LookAndFeelStyle groupItemClientSideStyle = new LookAndFeelStyle();
			groupItemClientSideStyle.Assign(LookAndFeel.GetActualGroupItemClientSideStyle(this));
			if (groupItemStyle != null)
				groupItemClientSideStyle.CopyFrom(groupItemStyle);
			return groupItemClientSideStyle;
		}
		internal LookAndFeelStyle GetActualGroupIndentStyle() {
			if (actualGroupIndentStyle == null || DesignTime) {
				actualGroupIndentStyle = new LookAndFeelStyle();
				// The grid border color is set first, and group item style values are then copied
				// over it, so a border color there takes precedence.
				actualGroupIndentStyle.BorderColor = LookAndFeel.GetActualGridBorderColor(actualGroupIndentStyle.BorderColor);
				actualGroupIndentStyle.CopyFrom(GetActualGroupItemStyle());
				if (groupIndentStyle != null)
					actualGroupIndentStyle.CopyFrom(groupIndentStyle);
			}
			return actualGroupIndentStyle;
		}
		internal LookAndFeelStyle GetActualPreviewItemStyle() {
			if (actualPreviewItemStyle == null || DesignTime) {
				actualPreviewItemStyle = new LookAndFeelStyle();
				actualPreviewItemStyle.Assign(LookAndFeel.GetActualPreviewStyle(this));
				if (previewStyle != null)
					actualPreviewItemStyle.CopyFrom(previewStyle);
			}
			return actualPreviewItemStyle;
		}
		internal LookAndFeelStyle GetActualPreviewClientSideStyle() {
			LookAndFeelStyle previewClientSideStyle = new LookAndFeelStyle();
			previewClientSideStyle.Assign(LookAndFeel.GetActualPreviewClientSideStyle(this));
			if (previewStyle != null)
				previewClientSideStyle.CopyFrom(previewStyle);
			return previewClientSideStyle;
		}
		internal LookAndFeelStyle GetActualStatusBarStyle() {
			if (actualStatusBarStyle == null || DesignTime) {
				actualStatusBarStyle = new LookAndFeelStyle();
				actualStatusBarStyle.Assign(LookAndFeel.GetActualStatusSectionStyle(this));
				if (statusBarStyle != null)
					actualStatusBarStyle.CopyFrom(statusBarStyle);
			}
			return actualStatusBarStyle;
		}
		internal TableStyle GetActualControlStyle() {
			if (actualControlStyle == null || DesignTime) {
				actualControlStyle = new TableStyle();
				actualControlStyle.CopyFrom(ControlStyle);
				// The look-and-feel border color is used only when ControlStyle leaves the border
				// color empty.
				if (actualControlStyle.BorderColor.IsEmpty)
					actualControlStyle.BorderColor = LookAndFeel.GetActualGridBorderColor(actualControlStyle.BorderColor);
			}
			return actualControlStyle;
		}
		protected override void PathsChanged() {
			// Created controls are reset before the base reacts, so they are rebuilt against the
			// new paths.
			ResetControlsCreated();
			base.PathsChanged();
		}
		internal ColumnArray GetColumnArray() {
			return AutoGenerateColumns ? autoGenColumnsArray : Columns.Columns;
		}
		protected override void LoadInternal() {
			base.LoadInternal();
			if (!DesignTime) {
				System.Type srcType = typeof(ASPxGrid);
				// At run time, ArgsDelimiter and IdDelimiter are passed to AssignPropertyValues
				// along with the grid type.
				AssignPropertyValues(srcType, new string[] { "ArgsDelimiter", "IdDelimiter" });
			}
			// Columns are auto-retrieved only on the first request, with existing columns removed;
			// postbacks keep them.
			if (AutoGenerateColumns && !DesignTime && !isPostBack)
				RetrieveColumns(ProcessExistingColumns.Remove);
			if (needToRestoreChildControls) {
				Controls.Clear();
				if (!Bound) {
					// Rebinding is locked during DataBind, and the finally block unlocks it even
					// if binding throws.
					LockRebindingNeeded();
					try {
						DataBind();
					}
					finally {
						UnlockRebindingNeeded();
					}
				}
				// The tree is restored from view state only when the grid is unbound, renders on
				// the server, did not start in client processing mode, allows child restoration
				// with children view state enabled, and has the "_!" marker stored. In every other
				// case the internal data controller just synchronizes its data state.
				if (Bound || !IsServerSideRender() ||
					(initialProcessingMode == DevExpress.Web.ASPxDataControls.ProcessingMode.Client) || !childControlsCanBeRestored || !BehaviorOptions.EnableChildrenViewState || ViewState["_!"] == null)
				{
					if (UseInternalDataController()) DataController.SynchronizeDataState();
				}
				else
					RestoreControlHierarchy();
			}
		}
		/// <summary>
		/// Rebuilds one table's items from parallel ViewState arrays under prefix, all indexed by
		/// item position i. A Row object is created only for group items, or for every item in
		/// multi-select mode, to carry the level, key, expanded state and selected state.
		/// </summary>
		private void RestoreTableItems(Table table, string prefix) {
			object[] itemTypes = (object[])ViewState["_!" + prefix + "ItemTypes"];
			int[] itemLevels = (int[])ViewState["_!" + prefix + "ItemLevels"];
			object[] itemKeyValues = (object[])ViewState["_!" + prefix + "ItemKeyValues"];
			bool[] itemsExpanded = (bool[])ViewState["_!" + prefix + "ItemsExpanded"];
			bool[] itemsSelected = (bool[])ViewState["_!" + prefix + "ItemsSelected"];
			if (itemTypes != null) {
				int j = -1;
				for (int i = 0; i < itemTypes.Length; i++) {
					ItemType itemType = (ItemType)itemTypes[i];
					Row row = null;
					if (itemType == ItemType.GroupItem || IsMultiSelect()) {
						row = new Row(this, null, true, EvenOdd.Undefined);
						row.SetLevel(itemLevels[i]);
						row.SetKeyValue(itemKeyValues[i]);
						row.InternalSetExpanded(itemsExpanded[i]);
						if (IsMultiSelect()) {
							row.InternalSetSelected(itemsSelected[i]);
							if (itemsSelected[i]) visibleSelectedRows.Add(row);
						}
					}
					// j numbers the data rows within each run of row items and is reset at any
					// other item: types Header, Item, Item, Footer, Item give -1, 0, 1, -1, 0.
					bool isRow = itemType == ItemType.Item || itemType == ItemType.AlternatingItem || itemType == ItemType.EditItem || itemType == ItemType.GroupItem;
					if (isRow)
						j++;
					else
						j = -1;
					ASPxGridItem item = CreateItem(table, j, itemType, false, row, null);
					itemCollection.Add(item);
					// Scroller items hold a nested table whose items were saved under their own
					// prefix, so that table is located and restored recursively. Without native
					// scrolling it sits one wrapper table deeper.
					if (itemType == ItemType.Scroller) {
						itemsTable = IsNativeScrolling() ? item.Cells[0].Controls[0].Controls[0] as Table :
							(item.Cells[0].Controls[0] as Table).Rows[0].Cells[0].Controls[0].Controls[0] as Table;
						RestoreTableItems(itemsTable, itemsTableItemsViewStatePrefix);
					}
					if (itemType == ItemType.VertScroller) {
						rowsTable = item.Cells[0].Controls[0].Controls[0] as Table;
						RestoreTableItems(rowsTable, rowsTableItemsViewStatePrefix);
					}
					// The HTML row ID is built from the same level and key value that were saved
					// for the row.
					if (isRow)
						item.SetRowID(CreateRowID(itemLevels[i], itemKeyValues[i], "", "HTML"));
				}
			}
		}
		/// <summary>
		/// Recreates the rendered control tree without data binding: top button bars, the grid
		/// table, the saved items, status bars, then bottom button bars. The order matches the
		/// rendered item order, and the grid table is nested in the frame table unless
		/// RenderInSingleTable is set.
		/// </summary>
		private void RestoreControlHierarchy() {
			inCreateControls = true;
			childControlsRestored = true;
			CreateColumnSet(false);
			itemCollection = new ItemCollection();
			if (IsMultiSelect())
				visibleSelectedRows = new RowArray();
			frameTable = new Table();
			Controls.Add(frameTable);
			for (int i = 0; i < ButtonBars.Count; i++)
				if (ButtonBars[i].VerticalPosition == VerticalPosition.Top)
					itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
			if (!this.LayoutOptions.RenderInSingleTable) {
				TableRow mainRow = new TableRow();
				frameTable.Rows.Add(mainRow);
				mainRow.Cells.Add(new TableCell());
				gridTable = new Table();
				mainRow.Cells[0].Controls.Add(gridTable);
			}
			else
				gridTable = frameTable;
			// Both tables default to the grid table; restoring a scroller item replaces them with
			// the nested tables.
			itemsTable = gridTable;
			rowsTable = gridTable;
			// The visible count is taken as the difference between the saved last and first
			// visible positions.
			actualVisibleCount = (int)ViewState["_!LastVisible"] - (int)ViewState["_!FirstVisible"];
			focusedItemIndex = (int)ViewState["_!FocusedItemIndex"];
			RestoreTableItems(gridTable, gridTableItemsViewStatePrefix);
			for (int i = 0; i < StatusBars.Count; i++) {
				ASPxGridItem statusItem = CreateStatusBarItem(gridTable, StatusBars[i], true);
				itemCollection.Add(statusItem);
				if (Enabled && base.IsIE) statusItem.Attributes.Add("onclick", "");
			}
			for (int i = 0; i < ButtonBars.Count; i++)
				if (ButtonBars[i].VerticalPosition == VerticalPosition.Bottom)
					itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
			restoredFocusedEvenOdd = (EvenOdd)ViewState["_!FocusedEvenOdd"];
			if (UseInternalDataController() && !DesignTime)
				Controls.Add(InternalDataController);
			// Marks the tree as built and the restore request as handled, so LoadInternal does not
			// restore it again.
			childControlsCreated = true; needToRestoreChildControls = false;
			inCreateControls = false;
		}
	}
}
