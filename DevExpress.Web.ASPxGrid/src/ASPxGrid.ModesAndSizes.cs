/*
 * Connects the grid to its data controller and derives its modes and sizes. The DataCtrlr_
 * overrides map data controller rows to grid rows, raise cancellable Before events, read and
 * validate edit values from the focused item, and mark the row list or controls for rebuilding.
 * Navigators_ helpers forward state changes to each registered navigator. A set of predicates
 * combines processing mode, browser and options to decide scrolling, borders and rendering side.
 * SetHeight, CalcHeight and SetWidth add up pixel and percentage sizes of the grid parts
 * separately to size the grid and, when height synchronization is on, adjust PageSize.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Globalization;
using System.Web;
using System.Web.SessionState;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
namespace DevExpress.Web.ASPxGrid {
        public partial class ASPxGrid :
                ASPxWebDataControl, 
                IPostBackEventHandler, INamingContainer,
                IGetDataController, 
                IDataControllerOwner, 
                IDataControllerRowComparer, 
                IOptionsOwner, 
                ISerialPropertiesOwner, 
                IClientSideEventsOwner,
                INavigatable, INavigatableEx,
                IEnumerable, IEnumerator {
                /// <summary>
                /// Focus follows the data controller's focused row, and controls are reset so they
                /// are rebuilt for editing.
                /// </summary>
                protected override void DataCtrlr_DoStartEdit() {
                        FocusedRow = GetRowByDataControllerRow(DataController.FocusedRow);
                        ResetControlsCreated();
                }
                /// <summary>
                /// The handler may change RebindingNeeded on the wrapper, so the value is copied
                /// back to the data controller's arguments.
                /// </summary>
                void DataController_StartEditCommand(object source, Web.ASPxDataControls.DataControllerCommandEventArgs e) {
                        Row aRow = GetRowByDataControllerRow(e.DataControllerRow);
                        RowCommandEventArgs arg = new RowCommandEventArgs(e.CommandName, aRow, e.DataControllerRow, 
                                GetItemByRow(aRow, true), false, e.RebindingNeeded);
                        OnStartEditCommand(arg);
                        e.RebindingNeeded = arg.RebindingNeeded;
                }
                /// <summary>
                /// Returns false when the handler cancels. The command name is the append or insert
                /// one depending on append, and a null row gives a null DataControllerRow.
                /// </summary>
                protected override bool DataCtrlr_BeforeNewRow(DevExpress.Web.ASPxDataControls.DataControllerRow dataControllerRow, bool append) {
                        CheckRowListCreated();
                        Row row = GetRowByDataControllerRow(dataControllerRow);
                        BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(append ? AppendRowCommandName : InsertRowCommandName,
                                row, row != null ? row.DataControllerRow : null, GetItemByRow(row, false), false);
                        OnBeforeNewRowCommand(ref e);
                        return !e.Cancel;
                }
                /// <summary>
                /// Skipped during data binding. The anchor is beforeRow for insert and the last row
                /// for append (null when the list is empty); a writable copy of the anchor becomes
                /// the sample row before the new row is inserted.
                /// </summary>
                protected override void DataCtrlr_DoNewRowInternal(DevExpress.Web.ASPxDataControls.DataControllerRow beforeRow, DevExpress.Web.ASPxDataControls.DataControllerRow newRow, bool append) {
                        if (!inDataBinding) {
                                inDoNewRow = true;
                                CheckRowListCreated();
                                Row row = !append ? GetRowByDataControllerRow(beforeRow) : (rows.Count > 0 ? rows[rows.Count - 1] : null);
                                if (row != null) restoredSampleRow = CreateWritableRow(row);
                                InsertNewRowToList(row, newRow, append);
                                inDoNewRow = false;
                        }
                }
                /// <summary>
                /// Adding a row changes the record count, so navigators are told and controls are
                /// rebuilt.
                /// </summary>
                protected override void DataCtrlr_DoNewRow(bool append) {
                        Navigators_RecordCountChanged();
                        ResetControlsCreated();
                }
                void DataController_NewRowCommand(object source, Web.ASPxDataControls.DataControllerCommandEventArgs e) {
                        Row aRow = GetRowByDataControllerRow(e.DataControllerRow);
                        RowCommandEventArgs arg = new RowCommandEventArgs(e.CommandName, aRow, e.DataControllerRow, 
                                GetItemByRow(aRow, true), false, e.RebindingNeeded);
                        OnNewRowCommand(arg);
                        e.RebindingNeeded = arg.RebindingNeeded;
                }
                /// <summary>
                /// If the grid could not find its focused row, the data controller is told, and the
                /// event then carries a null row. Only Insert mode uses the cancel-new command
                /// name; every other mode uses the cancel-edit one.
                /// </summary>
                protected override bool DataCtrlr_BeforeCancel() {
                        CheckRowListCreated();
                        if (cantFindFocusedRow)	DataController.SetCantRestoreFocusedRow();
                        Row row = !DataController.CantRestoreFocusedRow ? FocusedRow : null;
                        BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DataMode == Web.ASPxDataControls.DataMode.Insert ? 
                                CancelNewRowCommandName : CancelEditRowCommandName, row, row != null ? row.DataControllerRow : null, 
                                GetItemByRow(row, false), false);
                        OnBeforeCancelCommand(ref e);
                        return !e.Cancel;
                }
                /// <summary>
                /// Record count changes only when a pending insert is cancelled.
                /// </summary>
                protected override void DataCtrlr_DoCancel() {
                        if (Web.ASPxDataControls.Internal.Utils.IsInsertMode(DataMode)) 
                                Navigators_RecordCountChanged();
                        ResetControlsCreated();
                }
                /// <summary>
                /// Edit mode raises the post-edit command name; every other mode the post-new one.
                /// </summary>
                protected override bool DataCtrlr_BeforeUpdate() {
                        CheckRowListCreated();
                        if (cantFindFocusedRow)	DataController.SetCantRestoreFocusedRow();
                        Row row = !DataController.CantRestoreFocusedRow ? FocusedRow : null;
                        BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DataMode == Web.ASPxDataControls.DataMode.Edit ? 
                                PostEditRowCommandName : PostNewRowCommandName, row, row != null ? row.DataControllerRow : null,
                                GetItemByRow(row, false), false);
                        OnBeforeUpdateCommand(ref e);
                        return !e.Cancel;
                }
                /// <summary>
                /// The key held by the data controller row is copied to the grid row, and a
                /// writable copy is kept as the restored focus so the row can be found again after
                /// the row list is rebuilt.
                /// </summary>
                protected override void DataCtrlr_DoUpdate() {
                        FocusedRow.SetKeyValue(FocusedRow.DataControllerRow.KeyValue);
                        restoredFocusedRow = CreateWritableRow(FocusedRow);
                        ResetRowListCreated();
                }
                /// <summary>
                /// Reads each editable bound column's value from the focused row's item and stores
                /// it on the data controller row by column index with the column's
                /// EditFormatString; with no focused row nothing is stored.
                /// </summary>
                protected override void DataCtrlr_StoreEditValues() {
                        ASPxGridItem aRowItem = GetItemByRow(FocusedRow, false);
                        for (int i = 0; i < internalColumns.Count; i++)
                                if (internalColumns[i] is BoundColumn) {
                                        BoundColumn aColumn = (BoundColumn)internalColumns[i];
                                        if (aColumn.IsReadOnlyCore()) continue;
                                        if (FocusedRow != null) {
                                                object aValue = aColumn.GetEditValueCore(aRowItem, FocusedRow);
                                                FocusedRow.DataControllerRow.SetEditValue(aColumn.DataControllerColumn.Index, 
                                                        aValue, aColumn.EditFormatString);
                                        }
                                }
                }
                /// <summary>
                /// Every editable bound column raises ValidateColumnValue; the handler's value is
                /// written back even when cancelled, and one cancel makes the result false without
                /// stopping the loop, so all columns are still validated.
                /// </summary>
                protected override bool DataCtrlr_ValidateEditValues() {
                        bool result = true;
                        ASPxGridItem aRowItem = GetItemByRow(FocusedRow, false);
                        for (int i = 0; i < internalColumns.Count; i++)
                                if (internalColumns[i] is BoundColumn) {
                                        BoundColumn aColumn = (BoundColumn)internalColumns[i];
                                        if (aColumn.IsReadOnlyCore()) continue;
                                        if (FocusedRow != null) {
                                                object aValue = aColumn.GetEditValueCore(aRowItem, FocusedRow);
                                                ValidateColumnValueEventArgs e = new ValidateColumnValueEventArgs(aRowItem, aColumn, aValue);
                                                OnValidateColumnValue(ref e);
                                                aColumn.SetEditValueCore(e.Value);
                                                if (e.Cancel)	result = false;
                                        }
                                }
                        return result;
                }
                /// <summary>
                /// When the focused row cannot be restored, the event carries a null row instead of
                /// it.
                /// </summary>
                protected override bool DataCtrlr_BeforeDeleteRow(Web.ASPxDataControls.DataControllerRow dataControllerRow) {
                        CheckRowListCreated();
                        if (cantFindFocusedRow)	DataController.SetCantRestoreFocusedRow();
                        Row row = GetRowByDataControllerRow(dataControllerRow);
                        if (row == FocusedRow && DataController.CantRestoreFocusedRow) row = null;
                        BeforeRowCommandEventArgs e = new BeforeRowCommandEventArgs(DeleteRowCommandName, row, 
                                row != null ? row.DataControllerRow : null, GetItemByRow(row, false), false);
                        OnBeforeDeleteCommand(ref e);
                        return !e.Cancel;
                }
                protected override void DataCtrlr_DoDeleteRow(DevExpress.Web.ASPxDataControls.DataControllerRow dataControllerRow) {
                        Navigators_RecordCountChanged();
                }
                /// <summary>
                /// skipCheckBrowseMode stays set for the whole removal and is cleared in finally
                /// even if it throws. DestroyRowRecursive returns the row index to focus next, or a
                /// negative value when none remains; focusedIndex is reset before FocusedRow is
                /// assigned.
                /// </summary>
                protected override void DataCtrlr_RemoveRowInternal(DevExpress.Web.ASPxDataControls.DataControllerRow dataControllerRow) {
                        skipCheckBrowseMode = true;
                        try {
                                deletedRow = GetRowByDataControllerRow(dataControllerRow);
                                int rowIndex = DestroyRowRecursive(deletedRow.Index, focusedIndex);
                                focusedIndex = -1;
                                if (rowIndex >= 0) { 
                                        FocusedRow = rows[rowIndex];
                                        // Removing a row shifts later rows, so even/odd marks are
                                        // recomputed from the first row; in multi-select the newly
                                        // focused row is also selected.
                                        CorrectEvenOdd(0);
                                        if (IsMultiSelect()) FocusedRow.Selected = true;
                                }
                                else { 
                                        FirstVisibleRow = null;
                                        FocusedRow = null;
                                }
                                ResetControlsCreated();
                        }
                        finally {
                                skipCheckBrowseMode = false;
                        }
                }
                /// <summary>
                /// Each Navigators_ helper calls the matching notification on every registered
                /// navigator in list order.
                /// </summary>
                void Navigators_FocusedChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).FocusedChanged();
                }
                void Navigators_DataModeChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).DataModeChanged();
                }
                void Navigators_RecordCountChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).RecordCountChanged();
                }
                void Navigators_FirstVisibleIndexChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).FirstVisibleIndexChanged();
                }
                void Navigators_PageSizeChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).PageSizeChanged();
                }
                void Navigators_RowCountChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).RowCountChanged();
                }
                void Navigators_VisibleRowCountChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).VisibleRowCountChanged();
                }
                void Navigators_StatusTextChanged() {
                        for (int i = 0; i < navigators.Count; i++)
                                ((Web.ASPxDataControls.INavigator)navigators[i]).StatusTextChanged();
                }
                /// <summary>
                /// Requests from the columns editor are handled first. Default style properties are
                /// set only at design time or on the first request. On the first request columns
                /// and bars are taken from the grid and size is corrected; on postbacks
                /// LoadViewStateInternal does this instead.
                /// </summary>
                protected override void InitInternal() {
                        base.InitInternal();
                        inInit = true;
                        ProcessRequestByColumnsEditor();
                        if (LayoutOptions.InitializeDefStylesProps && (DesignTime || !isPostBack)) 
                                InitializeDefStylesProps();
                        if (!isPostBack) {
                                CorrectColumnArrays();
                                barsInitialized = true;
                                SyncGridToButtonBars();
                                SyncGridToStatusBars();
                                CorrectHeightWidth(false);
                        }
                        inInit = false;
                        initPassed = true;
                        // At design time the delimiter values are pushed to the related controls.
                        if (DesignTime)	AssignPropertyValues(typeof(ASPxGrid), new string[] { "ArgsDelimiter", "IdDelimiter" } );
                }
                protected override void CheckCallBackDataBind() {
                        // Callback data binding goes straight to the base DataBind.
                        base.DataBind();
                }
                /// <summary>
                /// Request parameter names used when loading state are this UniqueID plus a suffix.
                /// </summary>
                protected override string GetRenderID() { return this.UniqueID; }
                void OnArgsDelimiterChanged() {
                        UpdateControlsProperty(typeof(ASPxGrid), "ArgsDelimiter", ArgsDelimiter);
                }
                void OnIdDelimiterChanged() {
                        UpdateControlsProperty(typeof(ASPxGrid), "IdDelimiter", IdDelimiter);
                }
                /// <summary>
                /// With no data controller the mode comes from the ResolvedProcessingMode property,
                /// falling back to ProcessingMode; otherwise the controller's own mode is used.
                /// </summary>
                internal protected ProcessingMode GetProcessingMode() {
                        if (DataController.GetIsNull())
                                return (ProcessingMode)GetEnumProperty("ResolvedProcessingMode", ProcessingMode);
                        else
                                return DataController.ProcessingMode;
                }
                internal bool IsClientSideModeInternal() { return GetProcessingMode() == ProcessingMode.Client; }
                /// <summary>
                /// Client mode is never reported at design time.
                /// </summary>
                internal bool IsClientSideMode() { return IsClientSideModeInternal() && !DesignTime; }
                internal bool IsIntermediateMode() { return GetProcessingMode() == Web.ASPxDataControls.ProcessingMode.Intermediate; }
                internal bool IsServerSideMode() { return GetProcessingMode() == Web.ASPxDataControls.ProcessingMode.Server; }
                bool IsPostBackOnSortingAndGrouping() { return ClientSideModeOptions.PostBackOnSortingAndGrouping; }
                /// <summary>
                /// The server renders unless the grid is in client mode without postbacks on
                /// sorting and grouping.
                /// </summary>
                bool IsServerSideRender() { return !IsClientSideMode() || IsPostBackOnSortingAndGrouping(); }
                internal bool IsEditMode() { return DevExpress.Web.ASPxDataControls.Internal.Utils.IsEditMode(DataMode); }
                /// <summary>
                /// None gives false and Auto gives true only in client mode outside Opera;
                /// Horizontal, Vertical and Both give true.
                /// </summary>
                bool IsScrollBarShown() {
                        return ScrollBars != ScrollBars.None && (ScrollBars != ScrollBars.Auto || IsClientSideModeInternal() && !IsOpera);
                }
                bool IsHorzScrollBarShownDirectly() {
                        return ScrollBars == ScrollBars.Horizontal || ScrollBars == ScrollBars.Both;
                }
                internal protected bool IsHorzScrollBarShown() {
                        // Example: ScrollBars set to Vertical outside IE still reports a
                        // horizontal scroll bar, since any shown scroll bar counts when the
                        // browser is not IE.
                        return IsHorzScrollBarShownDirectly() || IsScrollBarShown() && !IsIE;
                }
                internal protected bool IsVertScrollBarShown() {
                        // True for Vertical, Both, or Auto in client mode outside Opera, unless at
                        // design time with no paging and an empty or percentage height; otherwise
                        // true only when some scroll bar is shown and the browser is not IE.
                        return (ScrollBars == ScrollBars.Vertical || ScrollBars == ScrollBars.Both || 
                                ScrollBars == ScrollBars.Auto && IsClientSideModeInternal() && !IsOpera) && 
                                !(DesignTime && PageSize <= 0 && (Height.IsEmpty || Height.Type == UnitType.Percentage)) ?
                                true
                                : (IsScrollBarShown() ? !IsIE : false);
                }
                internal protected bool IsBorderCollapse() {
                        // Default collapses borders when grid lines between buttons are visible or
                        // in Netscape; otherwise Collapse alone means true.
                        return BorderCollapse == BorderCollapse.Default ? 
                                IsGridLinesBetweenButtonVisible() || IsNetscape : BorderCollapse == BorderCollapse.Collapse;
                }
                internal protected bool IsGridLinesBetweenButtonVisible() {
                        // Hidden and Visible decide directly; any other value defers to the look
                        // and feel setting.
                        return GridLinesBetweenButtons == GridLinesBetweenButtons.Hidden ? false :
                                (GridLinesBetweenButtons == GridLinesBetweenButtons.Visible ? true :
                                LookAndFeel.GetActualGridLinesBetweenButton());
                }
                /// <summary>
                /// Native scrolling is forced in every browser except IE.
                /// </summary>
                bool IsNativeScrolling() { return LayoutOptions.NativeScrolling || !IsIE; }
                bool IsClientSideExpanding() { return BehaviorOptions.ClientSideExpanding; }
                internal bool IsAutoSorting() { return BehaviorOptions.AutoSorting || IsClientSideMode(); }
                bool IsHeaderDraggingEnabled() { return BehaviorOptions.EnableHeaderDragging && !(IsScrollBarShown() && IsNetscape); }
                bool IsColumnSizingEnabled() { return BehaviorOptions.EnableColumnSizing; }
                internal protected bool IsCellTooltipsEnabled() { return LayoutOptions.ShowCellTooltips == Web.ASPxDataControls.BooleanEx.True || 
                                                                         LayoutOptions.ShowCellTooltips == Web.ASPxDataControls.BooleanEx.Default && !IsServerSideMode(); }
                internal bool IsEditingMode() {
                        // Locked counts as an editing mode along with Edit, Insert and Append.
                        return DataMode == Web.ASPxDataControls.DataMode.Edit || DataMode == Web.ASPxDataControls.DataMode.Insert || 
                                DataMode == Web.ASPxDataControls.DataMode.Append || DataMode == Web.ASPxDataControls.DataMode.Locked;
                }
                /// <summary>
                /// Cell selection turns multi-selection off.
                /// </summary>
                internal bool IsMultiSelect() { return BehaviorOptions.EnableMultiSelection && !BehaviorOptions.CellSelection; }
                internal bool IsKeepWidth() {
                        // Width is kept only when it is in pixels and matches the units of the
                        // column widths.
                        return BehaviorOptions.KeepWidth && Web.ASPxDataControls.Internal.Utils.UnitIsPixel(Width) && 
                                WidthUnitsIdentic(Columns.Columns, Width, true);
                }
                internal bool InCorrectColumnWidthChanging() { return inCorrectColumnWidthChanging; }
                bool NeedInitializeFocusedRow() { return BehaviorOptions.InitializeFocusedRow && !inDataSynchronization; }
                internal string GetVirtualImageFilesPathCore() { return base.GetVirtualImageFilesPath(); }
                /// <summary>
                /// Without a look and feel controller the grid's own ImageFilesPath is used as is.
                /// </summary>
                protected override string GetVirtualImageFilesPath() {
                        if (LookAndFeelControllerInternal == null) return ImageFilesPath;
                                return base.GetVirtualImageFilesPath();
                }
                internal string GetVirtualScriptFilesPathCore() { return base.GetVirtualScriptFilesPath(); }
                internal CultureInfo GetCurrentCultureCore() { return GetCurrentCulture(); }
                protected override string GetVirtualScriptFilesPath() {
                        if (LookAndFeelControllerInternal == null) return ScriptFilesPath;
                                return base.GetVirtualScriptFilesPath();
                }
                internal string GetImageFullNameCore(string name, string defaultName, bool forScript) {
                        return base.GetImageFullName(name, defaultName, forScript);
                }
                internal Unit GetHeaderHeight() {
                        // An empty header height falls back to ItemHeight.
                        return HeaderHeight.IsEmpty ? ItemHeight : HeaderHeight;
                }
                internal Unit GetFooterHeight() {
                        // An empty footer height falls back to ItemHeight, plus 4 when in pixels.
                        // Example: ItemHeight 20px gives 24px; a percentage ItemHeight is used
                        // unchanged.
                        if (!FooterHeight.IsEmpty)
                                return FooterHeight;
                        else 
                                return !Web.ASPxDataControls.Internal.Utils.UnitIsPixel(ItemHeight) ? ItemHeight : Unit.Pixel((int)ItemHeight.Value + 4);
                }
                internal Unit GetSearchItemHeight() {
                        // Same fallback with 3 extra pixels. Example: ItemHeight 20px gives 23px.
                        if (!SearchItemHeight.IsEmpty)
                                return SearchItemHeight;
                        else 
                                return !Web.ASPxDataControls.Internal.Utils.UnitIsPixel(ItemHeight) ? ItemHeight : Unit.Pixel((int)ItemHeight.Value + 3);
                }
                internal Unit GetScrollBarSize() {
                        // An empty ScrollBarSize falls back to the look and feel element settings.
                        return ScrollBarSize.IsEmpty ? LookAndFeel.GetActualElementsSettings().ScrollBarSize : ScrollBarSize;
                }
                /// <summary>
                /// Sums shown header, footer and search heights whose unit is a percentage exactly
                /// when percentage is true, so callers get the pixel part and the percentage part
                /// from two separate calls.
                /// </summary>
                double GetInternalControlsHeight(bool percentage) {
                        double height = 0;
                        if (AppearanceOptions.ShowHeaders && GetHeaderHeight().Type == UnitType.Percentage == percentage)
                                height += GetHeaderHeight().Value;
                        if (AppearanceOptions.ShowFooter && GetFooterHeight().Type == UnitType.Percentage == percentage)
                                height += GetFooterHeight().Value;
                        if (AppearanceOptions.ShowSearchItem && GetSearchItemHeight().Type == UnitType.Percentage == percentage)
                                height += GetSearchItemHeight().Value;
                        return height;
                }
                /// <summary>
                /// Same split for title, group panel, a non-native horizontal scroll bar, every
                /// status bar, and each button bar's height plus vertical indent; internal item
                /// heights are added only on request.
                /// </summary>
                double GetControlsHeight(bool percentage, bool includeInternalControls) {
                        double height = 0;
                        if (AppearanceOptions.ShowTitle && TitleHeight.Type == UnitType.Percentage == percentage)
                                height += TitleHeight.Value;
                        if (AppearanceOptions.ShowGroupPanel && GroupPanelHeight.Type == UnitType.Percentage == percentage)
                                height += GroupPanelHeight.Value;
                        if (includeInternalControls) 
                                height += GetInternalControlsHeight(percentage);
                        if (IsHorzScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type == UnitType.Percentage == percentage)
                                height += GetScrollBarSize().Value;
                        for (int i = 0; i < StatusBars.Count; i++)
                            if (StatusBars[i].Height.Type == UnitType.Percentage == percentage)
                                height += StatusBars[i].Height.Value;
                        for(int i = 0; i < ButtonBars.Count; i++) {
                                ButtonBar buttonBar = ButtonBars[i];
                                if(buttonBar.GetHeight().Type == UnitType.Percentage == percentage)
                                        height += buttonBar.GetHeight().Value;
                                if(buttonBar.VerticalIndent.Type == UnitType.Percentage == percentage)
                                        height += buttonBar.VerticalIndent.Value;
                        }
                        return height;
                }
                bool ShouldSynchronizeHeight(Unit height) {
                        // Synchronization needs the option on, a fixed non-percentage height,
                        // paging (PageSize above 0), and either no vertical scroll bar or client
                        // mode.
                        return BehaviorOptions.SynchronizeHeight && !height.IsEmpty && 
                                height.Type != UnitType.Percentage && (!IsVertScrollBarShown() || IsClientSideModeInternal()) && PageSize > 0;
                }
                /// <summary>
                /// Empty heights always pass; the first non-empty height becomes the sample, and
                /// later ones must share its unit type. Example: sample empty, 20px sets the
                /// sample; 10% then fails.
                /// </summary>
                bool CheckHeightUnit(ref Unit sampleHeight, Unit height) {
                        if(height.IsEmpty) return true;
                        if(sampleHeight.IsEmpty) sampleHeight = height;
                        return height.Type == sampleHeight.Type;
                }
                bool CheckStatusBarsHeight(ref Unit sampleHeight) {
                        for(int i = 0; i < StatusBars.Count; i++) {
                                StatusBar statusBar = StatusBars[i];
                                if(!CheckHeightUnit(ref sampleHeight, statusBar.Height)) return false;
                        }
                        return true;
                }
                bool CheckButtonBarsHeight(ref Unit sampleHeight) {
                        for(int i = 0; i < ButtonBars.Count; i++) {
                                ButtonBar buttonBar = ButtonBars[i];
                                if(!CheckHeightUnit(ref sampleHeight, buttonBar.GetHeight()) ||
                                   !CheckHeightUnit(ref sampleHeight, buttonBar.VerticalIndent)
                                    ) return false;
                        }
                        return true;
                }
                /// <summary>
                /// Checks that every shown part shares one unit type, seeded with the given height;
                /// excludeScrolledItems skips items, headers, footer, search item and preview. The
                /// preview must also share ItemHeight's unit type.
                /// </summary>
                bool HeightUnitsIdentic(Unit height, bool excludeScrolledItems) {
                        return (excludeScrolledItems || CheckHeightUnit(ref height, ItemHeight)) &&
                                (!AppearanceOptions.ShowTitle || CheckHeightUnit(ref height, TitleHeight)) &&
                                (!AppearanceOptions.ShowGroupPanel || CheckHeightUnit(ref height, GroupPanelHeight)) &&
                                (!AppearanceOptions.ShowHeaders || excludeScrolledItems || CheckHeightUnit(ref height, GetHeaderHeight())) &&
                                (!AppearanceOptions.ShowFooter || excludeScrolledItems || CheckHeightUnit(ref height, GetFooterHeight())) &&
                                (!AppearanceOptions.ShowSearchItem || excludeScrolledItems || CheckHeightUnit(ref height, GetSearchItemHeight())) &&
                                (!AppearanceOptions.ShowPreview || excludeScrolledItems || 
                                    CheckHeightUnit(ref height, PreviewHeight) && PreviewHeight.Type == ItemHeight.Type) &&
                                (!IsHorzScrollBarShown() || IsNativeScrolling() || CheckHeightUnit(ref height, GetScrollBarSize())) &&
                                CheckStatusBarsHeight(ref height) && 
                                CheckButtonBarsHeight(ref height);
                }
                internal protected void PropertyChangedCore(string propName) { base.PropertyChanged(propName); }
                /// <summary>
                /// inSetHeight blocks CalcHeight while the height is being set. Only a non-empty
                /// height on a page with uniform units is adjusted; otherwise it is stored as
                /// given.
                /// </summary>
                void SetHeight(Unit value) {
                        inSetHeight = true;
                        if (Page != null && !value.IsEmpty && HeightUnitsIdentic(value, false)) {
                                double controlsHeight = GetControlsHeight(false, true), controlsPercentHeight = GetControlsHeight(true, true);
                                Unit rowHeight = ItemHeight;
                                if (AppearanceOptions.ShowPreview)
                                        rowHeight = Web.ASPxDataControls.Internal.Utils.UnitAdd(rowHeight, PreviewHeight);
                                // Minimum height fits all parts plus one row. Example: parts 60px,
                                // rows 20px and no percentages give 80px, so 50px is raised to
                                // 80px.
                                double minHeight = ( controlsHeight + ( rowHeight.Type != UnitType.Percentage ? 
                                        rowHeight.Value : 0 ) ) * 100 / ( 100 - ( controlsPercentHeight + ( rowHeight.Type == UnitType.Percentage ? 
                                        rowHeight.Value : 0 ) ) );
                                if (value.Value < minHeight) value = new Unit(minHeight, value.Type);
                                if (ShouldSynchronizeHeight(value) && controlsPercentHeight >= 0 && controlsPercentHeight < 100) {
                                        if (rowHeight.Type != UnitType.Percentage) {
                                                // Pixel rows: fit whole rows into the space left and
                                                // snap the height to them. Example: 310px with 60px
                                                // of parts leaves 250px, PageSize 12, height 12 * 20
                                                // + 60 = 300px.
                                                double sampleHeight = value.Value * (100 - controlsPercentHeight) / 100 - controlsHeight;
                                                if (sampleHeight > 0) {
                                                        PageSize = (int)(sampleHeight / rowHeight.Value);
                                                        sampleHeight = PageSize * rowHeight.Value;
                                                        value = new Unit((sampleHeight + controlsHeight) * 100/(100 - controlsPercentHeight), value.Type);
                                                }
                                        }
                                        else {
                                                // Percentage rows: share of the height left for
                                                // rows. Example: 400px, 80px of parts and 10% rows
                                                // give 80%, PageSize 8, height 400 * 80 / 100 + 80 =
                                                // 400px.
                                                double percentPageHeight = 100 - ((100 * controlsHeight) / value.Value) - controlsPercentHeight;
                                                if (percentPageHeight >= 0 && percentPageHeight < 100) {
                                                        object oldPageSize = PageSize;
                                                        PageSize = (int)(percentPageHeight / rowHeight.Value);
                                                        base.PropertyChanged(this, "PageSize", oldPageSize, PageSize);
                                                        percentPageHeight = PageSize * rowHeight.Value;
                                                        value = new Unit(value.Value * (percentPageHeight + controlsPercentHeight)/100 + controlsHeight, value.Type);
                                                }
                                        }
                                }
                        }
                        // Height is stored with Unit.Empty as its default.
                        SetUnitProperty("Height", Unit.Empty, value);
                        inSetHeight = false;
                }
                /// <summary>
                /// Total row height for one page: PageSize times ItemHeight, with PreviewHeight
                /// added in when previews are shown.
                /// </summary>
                double GetItemsHeight() {
                        Unit itemsHeight = ItemHeight;
                        if (AppearanceOptions.ShowPreview)
                                itemsHeight = Web.ASPxDataControls.Internal.Utils.UnitAdd(itemsHeight, PreviewHeight);
                        return PageSize * itemsHeight.Value;
                }
                /// <summary>
                /// Reverse of SetHeight: derives the height from PageSize. Skipped while SetHeight
                /// runs or bars are synchronizing. Example: 60px of parts and 10 rows of 20px give
                /// 260px; with rows at 5% each, 60 * 100 / 50 gives 120px. Capped at 32767.
                /// </summary>
                void CalcHeight() {
                        if (Page != null && ShouldSynchronizeHeight(Height) && HeightUnitsIdentic(Height, false) && !inSetHeight && !inBarsSynchronization) {
                                double controlsHeight = GetControlsHeight(false, true), 
                                        controlsPercentHeight = GetControlsHeight(true, true);
                                if(ItemHeight.Type != UnitType.Percentage)
                                        controlsHeight += GetItemsHeight();
                                else
                                        controlsPercentHeight += GetItemsHeight();
                                if(controlsPercentHeight >= 0 && controlsPercentHeight < 100) {
                                        double sampleHeight = controlsHeight * 100 / (100 - controlsPercentHeight);
                                        if (sampleHeight > 32767) sampleHeight = 32767;
                                        SetUnitProperty("Height", Unit.Empty, new Unit(sampleHeight, Height.Type));
                                        PropertyChanged(this, "Height", null, null);
                                }
                        }
                }
                /// <summary>
                /// Pixel width of parts outside data columns: indicator, visible row button
                /// columns, one indent per group column, and a non-native vertical scroll bar.
                /// </summary>
                double GetControlsWidth(ColumnArray columnArray) {
                        double width = 0;
                        if(AppearanceOptions.ShowIndicator && IndicatorWidth.Type != UnitType.Percentage)
                                width += IndicatorWidth.Value;
                        for(int i = 0; i < columnArray.Count; i ++) {
                                Column column = columnArray[i];
                                if(column is RowBtnBaseColumn && column.VisibleIndex >= 0 && column.Width.Type != UnitType.Percentage)
                                        width += column.Width.Value;
                        }
                        if (groupColumns != null && GroupRowIndent.Type != UnitType.Percentage) 
                                width += groupColumns.Count * GroupRowIndent.Value;
                        if(IsVertScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type != UnitType.Percentage)
                                width += GetScrollBarSize().Value;
                        return width;
                }
                /// <summary>
                /// Percentage width of visible columns in the inclusive range, plus percentage
                /// indicator, group indents and scroll bar when includeControlElements is set.
                /// </summary>
                double GetColumnsPercentWidth(ColumnArray columnsArray, int startIndex, int endIndex, bool includeControlElements) {
                        double width=0;
                        for (int j = startIndex; j <= endIndex; j ++) {
                                Column column = columnsArray[j];
                                if (column.VisibleIndex >= 0 && column.Width.Type == UnitType.Percentage)
                                        width += column.Width.Value;
                        }
                        if (includeControlElements) {
                                if(AppearanceOptions.ShowIndicator && IndicatorWidth.Type == UnitType.Percentage)
                                        width += IndicatorWidth.Value;
                                if (groupColumns != null && GroupRowIndent.Type == UnitType.Percentage) 
                                        width += groupColumns.Count * GroupRowIndent.Value;
                                if(IsVertScrollBarShown() && !IsNativeScrolling() && GetScrollBarSize().Type == UnitType.Percentage)
                                        width += GetScrollBarSize().Value;
                        }
                        return width;
                }
                /// <summary>
                /// Pixel width of non-button columns in the inclusive range; with
                /// AutoGenerateColumns hidden columns are counted too.
                /// </summary>
                double GetColumnsWidth(ColumnArray columnsArray, int startIndex, int endIndex) {
                        double width=0;
                        for (int j = startIndex; j <= endIndex; j ++) {
                                Column column = columnsArray[j];
                                if (!(column is RowBtnBaseColumn) &&
                                        (column.VisibleIndex >= 0 || AutoGenerateColumns) &&
                                        column.Width.Type != UnitType.Percentage)
                                        width += column.Width.Value;
                        }
                        return width;
                }
                bool IsAnyColumnVisible(ColumnArray columnsArray) {
                        // With AutoGenerateColumns any column counts as visible, so a non-empty
                        // array returns true.
                        for (int j = 0; j < columnsArray.Count; j ++)
                                if (columnsArray[j].VisibleIndex >= 0 || AutoGenerateColumns)
                                        return true;
                        return false;
                }
                /// <summary>
                /// Runs only when the width changes. With width synchronization the width is
                /// derived from pixel parts, scaled up by the percentage share. Example: 30px of
                /// parts and 270px of columns give 300; with 25% of percentage columns, 300 * 100 /
                /// 75 = 400. A share of 0 or at least 100 leaves it unscaled.
                /// </summary>
                void SetWidth(Unit value) {
                        if (Width != value) {
                                if (SynchronizeWidth(value)) {
                                        ColumnArray columnsArray = GetColumnArray();
                                        double controlsWidth = GetControlsWidth(columnsArray);
                                        double percentWidth = GetColumnsPercentWidth(columnsArray, 0, columnsArray.Count - 1, true);
                                        double columnsPixelWidth = GetColumnsWidth(columnsArray, 0, columnsArray.Count - 1);
                                        double sampleWidth = controlsWidth + columnsPixelWidth;
                                        if (sampleWidth > 0) {
                                                sampleWidth = Math.Round(percentWidth > 0 && percentWidth < 100 ? 
                                                        ( sampleWidth > 0 ? sampleWidth : 1 ) * 
                                                        100 / ( 100 - percentWidth ) : sampleWidth );
                                                // The unit type of the requested value is kept, and
                                                // a zero pixel total leaves the requested width
                                                // unchanged.
                                                value = new Unit(sampleWidth, value.Type);
                                        }
                                }
                                SetUnitProperty("Width", Unit.Empty, value);
                        }
                }
        }
}
