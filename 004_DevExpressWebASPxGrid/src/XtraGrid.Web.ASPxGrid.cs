/*
 * Works out the effective style for each part of the grid. It starts from a look-and-feel default
 * and lays any user-set style over it; most results are cached in fields, but the client-side
 * variants are rebuilt on every call. It also builds the internal column list and registers
 * template pattern controls. On load it either rebinds the data or rebuilds the child control tree
 * from parallel arrays kept in view state, restoring nested scroller tables by recursion.
 */
namespace DevExpress.Web.ASPxGrid {
    using System;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using DevExpress.Web;
    using DevExpress.Web.ASPxDataControls;

    public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
        /// <summary>
        /// Built once and cached in actualSearchEditorStyle. The editor style from
        /// GetActualEditorStyle(true) is assigned first and searchEditorStyle is copied over it, so
        /// the user's settings override the base. A later change to searchEditorStyle is not seen
        /// while the cached field is still set.
        /// </summary>
        internal LookAndFeelStyle GetActualSearchEditorStyle() {
            // A null field means the style has not been built yet, so the default-then-override
            // sequence runs only on the first call after the field is cleared.
            if (actualSearchEditorStyle == null) {
                actualSearchEditorStyle = new LookAndFeelStyle();
                actualSearchEditorStyle.Assign(GetActualEditorStyle(true));
                if (searchEditorStyle != null)
                    actualSearchEditorStyle.CopyFrom(searchEditorStyle);
            }
            return actualSearchEditorStyle;
        }
        /// <summary>
        /// Same caching pattern as the search editor style, but the base is the look-and-feel
        /// footer style and the override is footerItemStyle.
        /// </summary>
        internal LookAndFeelStyle GetActualFooterItemStyle() {
            if (actualFooterItemStyle == null) {
                actualFooterItemStyle = new LookAndFeelStyle();
                actualFooterItemStyle.Assign(LookAndFeel.GetActualFooterStyle(this));
                if (footerItemStyle != null)
                    actualFooterItemStyle.CopyFrom(footerItemStyle);
            }
            return actualFooterItemStyle;
        }
        /// <summary>
        /// The footer cell style and its client-side variant both take footerStyle as the override;
        /// only the look-and-feel base differs.
        /// </summary>
        internal LookAndFeelStyle GetActualFooterCellStyle() {
            if (actualFooterCellStyle == null) {
                actualFooterCellStyle = new LookAndFeelStyle();
                actualFooterCellStyle.Assign(LookAndFeel.GetActualFooterCellStyle(this));
                if (footerStyle != null)
                    actualFooterCellStyle.CopyFrom(footerStyle);
            }
            return actualFooterCellStyle;
        }
        /// <summary>
        /// Not cached: each call returns a new instance, so callers can change it without touching
        /// any other footer style.
        /// </summary>
        internal LookAndFeelStyle GetActualFooterCellClientSideStyle() {
            LookAndFeelStyle style = new LookAndFeelStyle();
            style.Assign(LookAndFeel.GetActualFooterCellClientSideStyle(this));
            if (footerStyle != null)
                style.CopyFrom(footerStyle);
            return style;
        }
        /// <summary>
        /// Cached search item style: look-and-feel search item base, then searchItemStyle applied
        /// on top when set.
        /// </summary>
        internal LookAndFeelStyle GetActualSearchItemStyle() {
            if (actualSearchItemStyle == null) {
                actualSearchItemStyle = new LookAndFeelStyle();
                actualSearchItemStyle.Assign(LookAndFeel.GetActualSearchItemStyle(this));
                if (searchItemStyle != null)
                    actualSearchItemStyle.CopyFrom(searchItemStyle);
            }
            return actualSearchItemStyle;
        }
        /// <summary>
        /// Cached group panel style, built from the look-and-feel panel style with groupPanelStyle
        /// laid over it.
        /// </summary>
        internal LookAndFeelStyle GetActualGroupPanelStyle() {
            if (actualGroupPanelStyle == null) {
                actualGroupPanelStyle = new LookAndFeelStyle();
                actualGroupPanelStyle.Assign(LookAndFeel.GetActualPanelStyle(this));
                if (groupPanelStyle != null)
                    actualGroupPanelStyle.CopyFrom(groupPanelStyle);
            }
            return actualGroupPanelStyle;
        }
        /// <summary>
        /// Cached title style: look-and-feel title base, overridden by titleStyle when it is set.
        /// </summary>
        internal LookAndFeelStyle GetActualTitleStyle() {
            if (actualTitleStyle == null) {
                actualTitleStyle = new LookAndFeelStyle();
                actualTitleStyle.Assign(LookAndFeel.GetActualTitleStyle(this));
                if (titleStyle != null)
                    actualTitleStyle.CopyFrom(titleStyle);
            }
            return actualTitleStyle;
        }
        /// <summary>
        /// Cached data item style; itemStyle overrides the look-and-feel data item base.
        /// </summary>
        internal LookAndFeelStyle GetActualDataItemStyle() {
            if (actualDataItemStyle == null) {
                actualDataItemStyle = new LookAndFeelStyle();
                actualDataItemStyle.Assign(LookAndFeel.GetActualDataItemStyle(this));
                if (itemStyle != null)
                    actualDataItemStyle.CopyFrom(itemStyle);
            }
            return actualDataItemStyle;
        }
        /// <summary>
        /// Uncached client-side counterpart of GetActualDataItemStyle, with a separate
        /// look-and-feel base but the same itemStyle override.
        /// </summary>
        internal LookAndFeelStyle GetActualDataItemClientSideStyle() {
            LookAndFeelStyle style = new LookAndFeelStyle();
            style.Assign(LookAndFeel.GetActualDataItemClientSideStyle(this));
            if (itemStyle != null)
                style.CopyFrom(itemStyle);
            return style;
        }
        /// <summary>
        /// Shares the itemStyle override with the data item style and differs only in its
        /// look-and-feel base, so one itemStyle setting affects both rows and cells.
        /// </summary>
        internal LookAndFeelStyle GetActualDataCellStyle() {
            if (actualDataCellStyle == null) {
                actualDataCellStyle = new LookAndFeelStyle();
                actualDataCellStyle.Assign(LookAndFeel.GetActualDataCellStyle(this));
                if (itemStyle != null) actualDataCellStyle.CopyFrom(itemStyle);
            }
            return actualDataCellStyle;
        }
        /// <summary>
        /// Cached group item style; groupItemStyle overrides the look-and-feel group item base.
        /// </summary>
        internal LookAndFeelStyle GetActualGroupItemStyle() {
            if (actualGroupItemStyle == null) {
                actualGroupItemStyle = new LookAndFeelStyle();
                actualGroupItemStyle.Assign(LookAndFeel.GetActualGroupItemStyle(this));
                if (groupItemStyle != null)
                    actualGroupItemStyle.CopyFrom(groupItemStyle);
            }
            return actualGroupItemStyle;
        }
        /// <summary>
        /// Fresh client-side group item style on every call, with the same groupItemStyle override
        /// as the cached version.
        /// </summary>
        internal LookAndFeelStyle GetActualGroupItemClientSideStyle() {
            LookAndFeelStyle style = new LookAndFeelStyle();
            style.Assign(LookAndFeel.GetActualGroupItemClientSideStyle(this));
            if (groupItemStyle != null)
                style.CopyFrom(groupItemStyle);
            return style;
        }
        /// <summary>
        /// Unlike the other styles, there is no Assign from a look-and-feel base. Three layers are
        /// applied in order: the grid border color, then the full group item style, then
        /// groupIndentStyle. If the group item style carries its own border color, it replaces the
        /// grid border color set first.
        /// </summary>
        internal LookAndFeelStyle GetActualGroupIndentStyle() {
            if (actualGroupIndentStyle == null) {
                actualGroupIndentStyle = new LookAndFeelStyle();
                // The border color of a freshly created style is passed in, so the look-and-feel
                // helper decides the grid border color from an unset value.
                actualGroupIndentStyle.BorderColor = LookAndFeel.GetActualGridBorderColor(actualGroupIndentStyle.BorderColor);
                actualGroupIndentStyle.CopyFrom(GetActualGroupItemStyle());
                if (groupIndentStyle != null)
                    actualGroupIndentStyle.CopyFrom(groupIndentStyle);
            }
            return actualGroupIndentStyle;
        }
        /// <summary>
        /// Cached preview row style, with previewStyle overriding the look-and-feel preview base.
        /// </summary>
        internal LookAndFeelStyle GetActualPreviewItemStyle() {
            if (actualPreviewItemStyle == null) {
                actualPreviewItemStyle = new LookAndFeelStyle();
                actualPreviewItemStyle.Assign(LookAndFeel.GetActualPreviewStyle(this));
                if (previewStyle != null)
                    actualPreviewItemStyle.CopyFrom(previewStyle);
            }
            return actualPreviewItemStyle;
        }
        /// <summary>
        /// New client-side preview style per call, overridden by previewStyle like the cached one.
        /// </summary>
        internal LookAndFeelStyle GetActualPreviewClientSideStyle() {
            LookAndFeelStyle style = new LookAndFeelStyle();
            style.Assign(LookAndFeel.GetActualPreviewClientSideStyle(this));
            if (previewStyle != null)
                style.CopyFrom(previewStyle);
            return style;
        }
        /// <summary>
        /// Cached status bar style, built from the look-and-feel status section style and
        /// overridden by statusBarStyle.
        /// </summary>
        internal LookAndFeelStyle GetActualStatusBarStyle() {
            if (actualStatusBarStyle == null) {
                actualStatusBarStyle = new LookAndFeelStyle();
                actualStatusBarStyle.Assign(LookAndFeel.GetActualStatusSectionStyle(this));
                if (statusBarStyle != null)
                    actualStatusBarStyle.CopyFrom(statusBarStyle);
            }
            return actualStatusBarStyle;
        }
        /// <summary>
        /// Copies ControlStyle and fills in the border color only when none is set. For example, an
        /// explicit border color is kept, while an empty one becomes the look-and-feel grid border
        /// color.
        /// </summary>
        internal TableStyle GetActualControlStyle() {
            if (actualControlStyle == null) {
                actualControlStyle = new TableStyle();
                actualControlStyle.CopyFrom(ControlStyle);
                if (actualControlStyle.BorderColor.IsEmpty)
                    actualControlStyle.BorderColor = LookAndFeel.GetActualGridBorderColor(actualControlStyle.BorderColor);
            }
            return actualControlStyle;
        }
        /// <summary>
        /// Calls ResetControlsCreated before the base class handles the path change.
        /// </summary>
        protected override void PathsChanged() {
            ResetControlsCreated();
            base.PathsChanged();
        }

        /// <summary>
        /// In auto-generate mode this returns autoGenColumnsArray, which stays null until
        /// CreateColumnSet first creates it; callers such as ProcessRequestByColumnsEditor check
        /// for null.
        /// </summary>
        internal ColumnArray GetColumnArray() {
            if (AutoGenerateColumns)
                return autoGenColumnsArray;
            else return Columns.Columns;
        }
        /// <summary>
        /// Runs base loading, then on the first (non-postback) request regenerates auto columns,
        /// replacing existing ones. When child controls are pending restoration, it clears them and
        /// either synchronizes the data controller or rebuilds the hierarchy from view state.
        /// </summary>
        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            if (AutoGenerateColumns && !DesignTime) {
                if (!isPostBack)
                    RetrieveColumns(ProcessExistingColumns.Remove);
            }
            if (needToRestoreChildControls) {
                // Existing children are dropped first so that both the rebind and the restore
                // start from an empty collection.
                Controls.Clear();
                if (!Bound) {
                    // Rebinding is locked around DataBind, and the unlock sits in finally so it is
                    // released even if binding throws.
                    LockRebindingNeeded();
                    try {
                        DataBind();
                    } finally {
                        UnlockRebindingNeeded();
                    }
                }
                // Restoration from view state happens only when every condition fails: not yet
                // bound, server-side rendering, not in initial client-side mode, children
                // restorable, child view state enabled and the "_!" entry present. Otherwise the
                // internal data controller, if used, is synchronized instead.
                if (Bound || !IsServerSideRender() || initialClientSideMode ||
                    !childControlsCanBeRestored || !BehaviorOptions.EnableChildrenViewState || ViewState["_!"] == null)
                {
                    if (UseInternalDataController())
                        DataController.SynchronizeDataState();
                } else
                    RestoreControlHierarchy();
            }
        }
        /// <summary>
        /// Rebuilds the items of one table from parallel view-state arrays stored under keys that
        /// start with "_!" plus prefix. The entries for each index i describe one item, so the
        /// level and key arrays are read for every data row and must be as long as the types array.
        /// With no stored types it returns without adding anything.
        /// </summary>
        void RestoreTableItems(Table table, string prefix) {
            object[] itemTypes = (object[])ViewState["_!" + prefix + "ItemTypes"];
            int[] rowLevels    = (int[])ViewState["_!" + prefix + "ItemLevels"];
            object[] rowKeys   = (object[])ViewState["_!" + prefix + "ItemKeyValues"];
            bool[] rowsExpanded = (bool[])ViewState["_!" + prefix + "ItemsExpanded"];
            bool[] rowsSelected = (bool[])ViewState["_!" + prefix + "ItemsSelected"];
            if (itemTypes == null) return;
            // Starts at -1 and counts up across consecutive data rows, then goes back to -1 on any
            // other item. For types Header, Item, Item, Footer the values passed to CreateItem are
            // -1, 0, 1, -1.
            int groupLevel = -1;
            for (int i = 0; i < itemTypes.Length; i++) {
                ItemType itemType = (ItemType)itemTypes[i];
                Row row = null;
                // A detached placeholder Row carrying the stored level, key and expanded state is
                // built only for group items or in multi-select mode; other items get a null row.
                bool needCreateDummyRow = (itemType == ItemType.GroupItem || IsMultiSelect());
                if (needCreateDummyRow) {
                    row = new Row(this, null, true, EvenOdd.Undefined);
                    row.SetLevel(rowLevels[i]);
                    row.SetKeyValue(rowKeys[i]);
                    row.InternalSetExpanded(rowsExpanded[i]);
                    if (IsMultiSelect()) {
                        row.InternalSetSelected(rowsSelected[i]);
                        // Rows saved as selected are collected again into visibleSelectedRows,
                        // which RestoreControlHierarchy has just emptied.
                        if (rowsSelected[i])
                            visibleSelectedRows.Add(row);
                    }
                }
                bool isDataRow = itemType == ItemType.Item || itemType == ItemType.AlternatingItem ||
                    itemType == ItemType.EditItem || itemType == ItemType.GroupItem;
                if (isDataRow)
                    groupLevel++;
                else
                    groupLevel = -1;
                ASPxGridItem item = CreateItem(table, groupLevel, itemType, false, row, null);
                itemCollection.Add(item);
                // A scroller item holds its own inner table, found by a different control path for
                // native and non-native scrolling. Its rows are restored by recursion under that
                // table's own prefix, and the inner table replaces itemsTable.
                if (itemType == ItemType.Scroller) {
                    if (!IsNativeScrolling())
                        itemsTable = (((Table)item.Cells[0].Controls[0]).Rows[0].Cells[0]).Controls[0].Controls[0] as Table;
                    else itemsTable = item.Cells[0].Controls[0].Controls[0] as Table;
                    RestoreTableItems(itemsTable, itemsTableItemsViewStatePrefix);
                }
                // Vertical scrollers work the same way for rowsTable, using the rows-table prefix.
                if (itemType == ItemType.VertScroller) {
                    rowsTable = item.Cells[0].Controls[0].Controls[0] as Table;
                    RestoreTableItems(rowsTable, rowsTableItemsViewStatePrefix);
                }
                // Data rows get a row ID built from their stored level and key with an empty
                // suffix.
                if (isDataRow)
                    item.SetRowID(CreateRowID(rowLevels[i], rowKeys[i], ""));
            }
        }
        /// <summary>
        /// Rebuilds the control tree in render order: the frame table, top button bars, grid rows
        /// from view state, status bars, bottom button bars, then the data controller. The creation
        /// flags are set at the end so that later code sees the children as created.
        /// </summary>
        void RestoreControlHierarchy() {
            inCreateControls = true;
            childControlsRestored = true;
            // The column set is built without touching the data source, so columns come only from
            // the grid's own settings.
            CreateColumnSet(false);
            itemCollection = new ItemCollection();
            if (IsMultiSelect())
                visibleSelectedRows = new RowArray();
            frameTable = new Table();
            Controls.Add(frameTable);
            for (int i = 0; i < ButtonBars.Count; i++)
                if ((int)ButtonBars[i].VerticalPosition == (int)VerticalPosition.Top)
                    itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
            // In split mode the grid table is nested in a single cell of the frame table; in
            // single-table mode the frame table itself serves as the grid table.
            if (!LayoutOptions.RenderInSingleTable) {
                TableRow tableRow = new TableRow();
                frameTable.Rows.Add(tableRow);
                tableRow.Cells.Add(new TableCell());
                gridTable = new Table();
                tableRow.Cells[0].Controls.Add(gridTable);
            } else gridTable = frameTable;
            // Both table references start at the grid table and change only if scroller items are
            // restored.
            itemsTable = gridTable;
            rowsTable = gridTable;

            // The visible row count is the stored last index minus the stored first index; for
            // example 30 and 10 give 20.
            actualVisibleCount = (int)ViewState["_!LastVisible"] -
                                 (int)ViewState["_!FirstVisible"];
            focusedItemIndex = (int)ViewState["_!FocusedItemIndex"];
            RestoreTableItems(gridTable, gridTableItemsViewStatePrefix);
            for (int i = 0; i < StatusBars.Count; i++) {
                ASPxGridItem item = CreateStatusBarItem(gridTable, StatusBars[i], true);
                itemCollection.Add(item);
                // The click handler is attached to status bar items only when the grid is enabled
                // and the browser is Internet Explorer.
                if (Enabled && IsIE)
                    item.Attributes.Add("onclick", EventBarClickJS);
            }
            // Bottom button bars go into the frame table after the status bars, mirroring the top
            // bars added before the grid table.
            for (int i = 0; i < ButtonBars.Count; i++)
                if (ButtonBars[i].VerticalPosition == VerticalPosition.Bottom)
                    itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], false));
            restoredFocusedEvenOdd = (EvenOdd)ViewState["_!FocusedEvenOdd"];
            // The data controller is added as a child outside design time whenever the internal
            // controller is in use.
            if (UseInternalDataController() && !DesignTime)
                Controls.Add(InternalDataController);
            childControlsCreated = true;
            needToRestoreChildControls = false;
            inCreateControls = false;
        }
        void ClearColumns() {
            internalColumns.Clear();
            rowBtnColumnCount = 0;
        }
        protected void CreateColumnSet(bool useDataSource) {
            inCreateColumns = true;
            try {
                ClearColumns();
                headerSamples = null;
                if (useDataSource) CheckDataBinding();
                if (AppearanceOptions.ShowIndicator) {
                    IndicatorColumn col = new IndicatorColumn();
                    col.SetOwner(this);
                    internalColumns.Add(col);
                    rowBtnColumnCount++;
                }
                if (AutoGenerateColumns) {
                    if (autoGenColumnsArray == null)
                        autoGenColumnsArray = new ColumnArray();
                    autoGenColumnsArray.Clear();
                    // Without the data source, auto columns are not retrieved, so the array stays
                    // empty after Clear.
                    if (useDataSource)
                        RetrieveColumns(true);
                    if (autoGenColumnsArray != null) {
                        for (int i = 0; i < autoGenColumnsArray.Count; i++)
                            internalColumns.Add(autoGenColumnsArray[i]);
                    }
                    // An out-of-range focused index is reset to the first auto column, which is 1
                    // after the indicator or 0 without it, or to -1 when there are no auto
                    // columns.
                    firstColumnIndex = -1;
                    if (focusedColumnIndex < 0 || focusedColumnIndex >= internalColumns.Count) {
                        if (autoGenColumnsArray.Count > 0)
                            focusedColumnIndex = AppearanceOptions.ShowIndicator ? 1 : 0;
                        else focusedColumnIndex = -1;
                    }
                } else {
                    firstColumnIndex = 0;
                    // Only row-button columns at the very front are placed before the grouping
                    // indents; firstColumnIndex ends at the first other column.
                    while (firstColumnIndex < VisibleColumns.Count && VisibleColumns[firstColumnIndex] is RowBtnBaseColumn) {
                        internalColumns.Add(VisibleColumns[firstColumnIndex]);
                        rowBtnColumnCount++;
                        firstColumnIndex++;
                    }
                    for (int i = 0; i < GroupColumns.Count; i++) {
                        GroupingIndentColumn col = new GroupingIndentColumn();
                        col.SetOwner(this);
                        internalColumns.Add(col);
                    }
                    for (int i = firstColumnIndex; i < VisibleColumns.Count; i++) {
                        internalColumns.Add(VisibleColumns[i]);
                        if (VisibleColumns[i] is RowBtnColumn)
                            rowBtnColumnCount++;
                    }
                    // The focused column is re-initialized when it is unset, beyond the visible
                    // column count, or unable to take focus.
                    if (focusedColumnIndex == -1 || focusedColumnIndex >= VisibleColumns.Count ||
                        !CanColumnHaveFocus(FocusedColumn))
                        InitializeFocusedColumn(true);
                    // Header sample cells are sized to all columns rather than only the visible
                    // ones; in auto mode they stay null.
                    headerSamples = new TableCell[Columns.Count];
                }
                // Column initialization runs only when the set is built from the data source.
                if (useDataSource) {
                    for (int i = 0; i < internalColumns.Count; i++)
                        internalColumns[i].InitializeCore();
                }
                columnSetCreated = true;
            } finally {
                inCreateColumns = false;
            }
            ProcessRequestByColumnsEditor();
        }
        /// <summary>
        /// Outside design time, this lets each column whose editor type is not Default and which
        /// holds an editor handle the current request through its editor pattern.
        /// </summary>
        void ProcessRequestByColumnsEditor() {
            if(!DesignTime) {
                ColumnArray columns = GetColumnArray();
                if(columns != null) {
                    for(int i = 0; i < columns.Count; ++i) {
                        Column column = columns[i];
                        if(column.EditorType != DevExpress.Web.ASPxDataControls.EditorType.Default && column.ContainEditorCore())
                            column.ProcessRequestByEditorPatternCore();
                    }
                }
            }
        }
        /// <summary>
        /// A row whose level equals the group column count is a data row ("DR"); any other level
        /// gives "ER" when expanded or "CR" when collapsed. With two group columns, an expanded
        /// level-0 row gives "ER" and a level-2 row gives "DR".
        /// </summary>
        string GetRowPrefix(Row row) {
            if (row.Level != GroupColumns.Count)
                return row.Expanded ? "ER" : "CR";
            return "DR";
        }
        /// <summary>
        /// For each template that is set, a pattern control is added with ID RenderID plus the
        /// template's name, holding a placeholder cell built with empty arguments. Columns then add
        /// their own template pattern controls.
        /// </summary>
        void CreateTemplateControls() {
            if (itemTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "ItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), itemTemplate));
            if (editItemTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "EditItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), editItemTemplate));
            if (groupItemTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "GroupItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), groupItemTemplate));
            if (headerTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "HeaderTemplate", new ASPxGridCell(this, null, null, Unit.Empty), headerTemplate));
            if (footerTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "FooterTemplate", new ASPxGridCell(this, null, null, Unit.Empty), footerTemplate));
            if (rowBtnTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "RowBtnTemplate", new ASPxGridRowBtnCell(this, null, RowButton.Empty, "", Unit.Empty, Unit.Empty), rowBtnTemplate));
            if (barBtnTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "BarBtnTemplate", new ASPxGridBarBtnCell(this, null, BarButtonType.Custom, "", "", Unit.Empty, Unit.Empty), barBtnTemplate));
            if (expandBtnTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "ExpandBtnTemplate", new ASPxGridExpandBtnCell(this, null, false, "", Unit.Empty, Unit.Empty), expandBtnTemplate));
            if (statusBarSectionTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "StatusBarSectionTemplate", new ASPxGridStatusBarSectionCell(this, null, BarStatusSectionType.Custom, "", Unit.Empty, Unit.Empty), statusBarSectionTemplate));
            if (titleTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "TitleTemplate", new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), titleTemplate));
            if (groupPanelTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "GroupPanelTemplate", new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), groupPanelTemplate));
            if (previewTemplate != null)
                Controls.Add(new TemplatePatternControl(RenderID + "PreviewTemplate", new ASPxGridPreviewCell(this, null, Unit.Empty), previewTemplate));
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].CreateTemplatePatternControlsCore();
        }
    }
}
