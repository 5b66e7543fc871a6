/*
 * Builds the grid's server-side control tree for one render. The outermost frame table holds top
 * and bottom button bars and, around them, either a nested grid table or the frame itself. The
 * grid table holds title, group panel, scroller and status rows. Header, search, footer and space
 * rows go into an items table, and data and preview rows go into a rows table; each of these may
 * be the same object as its parent. CreateControlHierarchy fixes the order, while CreateItem,
 * CreateButtonBarItem and CreateStatusBarItem each build one row, raise the created event, append
 * it to the given table and optionally data-bind it. When server-side rendering keeps children's
 * view state, the layout and paging figures are written to "_!" view-state keys; otherwise those
 * keys are nulled.
 */
using System;
using System.Collections;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
    public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, System.Collections.IEnumerable, IEnumerator {
        /// <summary>
        /// Rebuilds every child control from the current rows and options. When the grid is not
        /// bound or rows is null, only navigator cleanup, column-set creation and the closing flag
        /// updates run. The fields set here (itemCollection, frameTable, gridTable, itemsTable,
        /// rowsTable, focusedItemIndex, actualVisibleCount) are what the helpers below and later
        /// rendering read.
        /// </summary>
        private void CreateControlHierarchy() {
            if(!initPassed)
                InitInternal();

            // Raised for the whole rebuild and lowered again at the very end, after the completion
            // flags are set.
            inCreateControls = true;

            childControlsRestored = false;
            actualVisibleCount = 0;
            if(navigatorControls == null)
                navigatorControls = new ArrayList();
            // Each old navigator is detached from this grid as its data source before the list is
            // emptied. The button-bar and status-bar builders below add the new navigators to this
            // same list, so on the next rebuild they are detached here in turn.
            for(int i = 0; i < navigatorControls.Count; i++)
                ((ASPxDataNavigator)navigatorControls[i]).DataSource = null;
            navigatorControls.Clear();
            // The column set is created even when the grid is unbound, before any row is built.
            CreateColumnSet(true);
            if(IsBound && rows != null) {
                if(AppearanceOptions.ShowPreview)
                    ResolvePreviewField();
                itemCollection = new ItemCollection();
                // In client-side mode SelectedRows is reused as is. In server mode an empty
                // RowArray is started and the row loop adds only the selected rows it actually
                // renders.
                if(IsMultiSelect())
                    visibleSelectedRows = IsClientSideMode()
                        ? SelectedRows
                        : new RowArray();
                // The frame table is the outermost control and carries RenderID itself. Top button
                // bars are appended to it before anything else, so they come first.
                frameTable = new Table();
                Controls.Add(frameTable);
                frameTable.Attributes.Add("id", RenderID);
                for(int i = 0; i < ButtonBars.Count; i++) {
                    if(ButtonBars[i].VerticalPosition == VerticalPosition.Top)
                        itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], true));
                }
                // Unless rendering in a single table, the grid table sits in the frame's only cell
                // with id RenderID+"Table". In single-table mode both fields point to one object,
                // which later makes the itemsTable != gridTable check fail.
                if(!LayoutOptions.RenderInSingleTable) {
                    TableRow frameRow = new TableRow();
                    frameTable.Rows.Add(frameRow);
                    frameRow.Cells.Add(new TableCell());
                    gridTable = new Table();
                    frameRow.Cells[0].Controls.Add(gridTable);
                    gridTable.Attributes.Add("id", RenderID + "Table");
                } else
                    gridTable = frameTable;
                if(AppearanceOptions.ShowTitle)
                    itemCollection.Add(CreateItem(gridTable, -1, ItemType.Title, true, null, null));
                if(AppearanceOptions.ShowGroupPanel)
                    itemCollection.Add(CreateItem(gridTable, -1, ItemType.GroupPanel, true, null, null));
                ASPxGridItem item;
                // The items table is taken from inside the scroller row's control tree, and the
                // path depends on the scrolling mode. With native scrolling, and not client-side
                // mode with a vertical bar, it sits two levels down. Otherwise it is reached
                // through an inner table's first row and first cell.
                if(IsScrollBarShown()) {
                    item = CreateItem(gridTable, -1, ItemType.Scroller, true, null, null);
                    itemCollection.Add(item);
                    itemsTable = IsNativeScrolling() && !(IsClientSideMode() && IsVertScrollBarShown()) ?
                        item.Cells[0].Controls[0].Controls[0] as Table :
                        ((Table)((Table)item.Cells[0].Controls[0]).Rows[0].Cells[0].Controls[0].Controls[0]);
                    itemsTable.Attributes.Add("id", RenderID + "Items");
                } else
                    itemsTable = gridTable;
                // Header, search, footer and synch-space rows get fixed ids of RenderID plus a "~"
                // suffix.
                if(AppearanceOptions.ShowHeaders) {
                    item = CreateItem(itemsTable, -1, ItemType.Header, true, null, null);
                    item.Attributes.Add("id", RenderID + "~headerpanel");
                    itemCollection.Add(item);
                }
                if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Top) {
                    item = CreateItem(itemsTable, -1, ItemType.Search, true, null, null);
                    item.Attributes.Add("id", RenderID + "~search");
                    itemCollection.Add(item);
                }
                // Only non-native vertical scrolling gives data rows their own table inside a
                // VertScroller row. Whether rowsTable differs from itemsTable later decides if a
                // SynchSpace row is added and if a third layout is saved.
                if(IsVertScrollBarShown() && !IsNativeScrolling()) {
                    item = CreateItem(itemsTable, -1, ItemType.VertScroller, true, null, null);
                    itemCollection.Add(item);
                    rowsTable = item.Cells[0].Controls[0].Controls[0] as Table;
                    rowsTable.Attributes.Add("id", RenderID + "Rows");
                } else
                    rowsTable = itemsTable;

                // Data rows are built only in server-side render. The loop starts at
                // firstVisibleIndex and is skipped when that is negative. It stops after PageSize
                // counted rows, or at the end of rows when PageSize is 0. Example:
                // firstVisibleIndex 20 and PageSize 10 walk from row 20 until ten rows are counted
                // or rows run out.
                if(IsServerSideRender()) {
                    int count = 0;
                    int itemIndex = 0;
                    focusedItemIndex = -1;
                    if(firstVisibleIndex >= 0)
                        for(int i = firstVisibleIndex; (count < PageSize || PageSize == 0) && i < rows.Count; i++) {
                            Row row = rows[i];
                            // Hidden rows are skipped and not counted unless client-side expanding
                            // is on. In that case they are still built, take part in the page
                            // count and get display:none.
                            if(row.Visible || IsClientSideExpanding()) {
                                ItemType itemType;
                                // Rows whose Level is below the group column count are group rows.
                                // With 2 group columns, levels 0 and 1 are group rows and level 2
                                // is a data row.
                                if(row.Level < GroupColumns.Count)
                                    itemType = ItemType.GroupItem;
                                else {
                                    // Only the row at focusedIndex, and only in editing mode,
                                    // becomes an edit row. Other data rows alternate by their
                                    // EvenOdd value.
                                    if(i == focusedIndex && IsEditingMode())
                                        itemType = ItemType.EditItem;
                                    else {
                                        if(row.EvenOdd == EvenOdd.Odd)
                                            itemType = ItemType.AlternatingItem;
                                        else
                                            itemType = ItemType.Item;
                                    }
                                }
                                // itemIndex counts every created row, previews included, while
                                // count counts only grid rows. With previews on, two data rows
                                // give itemIndex 4 but count 2.
                                item = CreateItem(rowsTable, itemIndex, itemType, true, row, row.DataControllerRow);
                                itemCollection.Add(item);
                                itemIndex++;
                                if(item != null) {
                                    item.Attributes.Add("id", CreateRowID(row, GetRowPrefix(row)));
                                    if(!row.Visible)
                                        item.Style.Add("display", "none");
                                    if(Enabled) {
                                        item.Attributes.Add("onclick", "OnTRCl(event)");
                                        item.Attributes.Add("ondblclick", "OnTRDblCl(event)");
                                    }
                                    // focusedItemIndex records the position in rows (i), not the
                                    // item index.
                                    if(IsItemFocused(item)) {
                                        focusedItemIndex = i;
                                    }
                                    // Each non-group row is followed by its preview row. The
                                    // preview id is built from the "DR" row id plus IdDelimiter
                                    // and "preview". It is hidden when its row is hidden or when
                                    // ShowItemPreview rejects it.
                                    if(AppearanceOptions.ShowPreview && itemType != ItemType.GroupItem) {
                                        item = CreateItem(rowsTable, itemIndex, ItemType.Preview, true, row, row.DataControllerRow);
                                        itemCollection.Add(item);
                                        itemIndex++;
                                        if(item != null) {
                                            item.Attributes.Add("id", CreateRowID(row, "DR") + IdDelimiter + "preview");
                                            if(!row.Visible || !ShowItemPreview(item))
                                                item.Style.Add("display", "none");
                                            if(Enabled) {
                                                item.Attributes.Add("onclick", "OnTRCl(event)");
                                                item.Attributes.Add("ondblclick", "OnTRDblCl(event)");
                                            }
                                        }
                                    }
                                }
                                // Selection is collected only for rows that pass the visibility
                                // test, so visibleSelectedRows reflects the current page.
                                if(IsMultiSelect() && !IsClientSideMode() && row.Selected)
                                    visibleSelectedRows.Add(row);
                                count++;
                            }
                        }
                    // GetSpaceRowCount and the "_!LastVisible" entry both read this figure.
                    actualVisibleCount = count;
                }
                // The space row is always appended after the data rows, even when no data rows
                // were built. In Internet Explorer, when the grid is enabled, it gets an empty
                // onclick.
                item = CreateItem(rowsTable, -1, ItemType.Space, true, null, null);
                itemCollection.Add(item);
                if(item != null) {
                    item.Attributes.Add("id", RenderID + "~space");
                    if(Enabled && IsIE)
                        item.Attributes.Add("onclick", "");
                }
                // A SynchSpace row is added to the items table only when data rows live in their
                // own table.
                if(itemsTable != rowsTable) {
                    item = CreateItem(itemsTable, -1, ItemType.SynchSpace, true, null, null);
                    itemCollection.Add(item);
                    if(item != null) {
                        item.Attributes.Add("id", RenderID + "~synchspace");
                        if(Enabled && IsIE)
                            item.Attributes.Add("onclick", "");
                    }
                }
                if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Bottom) {
                    item = CreateItem(itemsTable, -1, ItemType.Search, true, null, null);
                    item.Attributes.Add("id", RenderID + "~search");
                    itemCollection.Add(item);
                }
                if(AppearanceOptions.ShowFooter) {
                    item = CreateItem(itemsTable, -1, ItemType.Footer, true, null, null);
                    item.Attributes.Add("id", RenderID + "~footer");
                    itemCollection.Add(item);
                    if(item != null && Enabled && IsIE)
                        item.Attributes.Add("onclick", "");
                }
                // Status bars are appended to gridTable, after the scroller row and outside the
                // items table. Bottom button bars go to the frame table last.
                for(int i = 0; i < StatusBars.Count; i++) {
                    item = CreateStatusBarItem(gridTable, StatusBars[i], true);
                    itemCollection.Add(item);
                    if(item != null && Enabled && IsIE)
                        item.Attributes.Add("onclick", "");
                }
                for(int i = 0; i < ButtonBars.Count; i++) {
                    if(ButtonBars[i].VerticalPosition == VerticalPosition.Bottom)
                        itemCollection.Add(CreateButtonBarItem(frameTable, ButtonBars[i], true));
                }
                // Outside design time, the internal data controller is added as a child with an
                // empty ID whenever it is in use.
                if(UseInternalDataController() && !DesignTime) {
                    InternalDataController.ID = "";
                    Controls.Add(InternalDataController);
                }
                if(!DesignTime && IsClientSideMode())
                    CreateTemplateControls();
                // The layout is saved in the order grid table, items table, rows table.
                // "_!LastVisible" is an exclusive end: firstVisibleIndex 20 with 10 rendered rows
                // stores 30. "_!FocusedEvenOdd" falls back to Even when there is no focused row.
                if(IsServerSideRender() && BehaviorOptions.EnableChildrenViewState) {
                    SaveTableItemsToViewState(gridTable, gridTableItemsViewStatePrefix);
                    ViewState["_!"] = "";
                    ViewState["_!FocusedItemIndex"] = focusedItemIndex;
                    ViewState["_!FirstVisible"] = firstVisibleIndex;
                    ViewState["_!LastVisible"] = firstVisibleIndex + actualVisibleCount;
                    ViewState["_!TotalVisible"] = visibleCount;
                    ViewState["_!TotalRows"] = rows == null ? 0 : rows.Count;
                    ViewState["_!RecordCount"] = DataController.Count;
                    ViewState["_!PageIndex"] = CurrentPageIndex;
                    ViewState["_!PageCount"] = PageCount;
                    ViewState["_!FocusedEvenOdd"] = FocusedRow == null ? EvenOdd.Even : FocusedRow.EvenOdd;
                    // Scroll offsets are copied from the request only on postback, only when that
                    // scroll bar is shown, and only when the posted value is neither null nor
                    // empty.
                    if(IsHorzScrollBarShown() && isPostBack && GetRequestParam(RenderID + "ScrollLeft") != null && GetRequestParam(RenderID + "ScrollLeft") != "")
                        ViewState["_!ScrollLeft"] = GetRequestParam(RenderID + "ScrollLeft");
                    if(IsVertScrollBarShown() && isPostBack && GetRequestParam(RenderID + "ScrollTop") != null && GetRequestParam(RenderID + "ScrollTop") != "")
                        ViewState["_!ScrollTop"] = GetRequestParam(RenderID + "ScrollTop");
                    // The inner tables are saved only when they are distinct objects, so the same
                    // rows are not stored twice under another prefix.
                    if(itemsTable != gridTable)
                        SaveTableItemsToViewState(itemsTable, itemsTableItemsViewStatePrefix);
                    if(rowsTable != itemsTable)
                        SaveTableItemsToViewState(rowsTable, rowsTableItemsViewStatePrefix);
                } else {
                    // When child view state is not kept, each scalar key is set to null, along
                    // with the items and rows table layout arrays.
                    ViewState["_!"] = null;
                    ViewState["_!FocusedItemIndex"] = null;
                    ViewState["_!FocusedItemEvenOdd"] = null;
                    ViewState["_!FirstVisible"] = null;
                    ViewState["_!LastVisible"] = null;
                    ViewState["_!TotalVisible"] = null;
                    ViewState["_!TotalRows"] = null;
                    ViewState["_!RecordCount"] = null;
                    ViewState["_!PageIndex"] = null;
                    ViewState["_!PageCount"] = null;
                    ViewState["_!FocusedEvenOdd"] = null;
                    ViewState["_!ScrollLeft"] = null;
                    ViewState["_!ScrollTop"] = null;
                    ClearTableItemsViewState(itemsTableItemsViewStatePrefix);
                    ClearTableItemsViewState(rowsTableItemsViewStatePrefix);
                }
            }
            // These flags are set even when the grid was not bound and no rows were built.
            childControlsCreated = true;
            needToRestoreChildControls = false;
            inCreateControls = false;
        }
        /// <summary>
        /// Records one entry per table row, in row order, across five parallel arrays of equal
        /// length. Rows that are not grid items, such as indent or frame rows, get a null type.
        /// Only data, alternating, edit and group items fill level, key, expanded and selected; all
        /// other rows keep 0, null or false. The selection array is stored only in multi-select
        /// mode, and a null table stores nothing.
        /// </summary>
        void SaveTableItemsToViewState(Table table, string prefix) {
            if(table != null) {
                int count = table.Rows.Count;
                object[] itemTypes = new object[table.Rows.Count];
                int[] itemLevels = new int[table.Rows.Count];
                object[] itemKeyValues = new object[table.Rows.Count];
                bool[] itemsExpanded = new bool[table.Rows.Count];
                bool[] itemsSelected = new bool[table.Rows.Count];
                for(int i = 0; i < count; i++) {
                    if(table.Rows[i] is ASPxGridItem) {
                        ASPxGridItem item = table.Rows[i] as ASPxGridItem;
                        ItemType itemType = item.ItemType;
                        bool flag = itemType == ItemType.Item || itemType == ItemType.AlternatingItem ||
                            itemType == ItemType.EditItem || itemType == ItemType.GroupItem;
                        itemTypes[i] = itemType;
                        if(flag) {
                            itemLevels[i] = item.Row.Level;
                            itemKeyValues[i] = item.Row.KeyValue;
                            itemsExpanded[i] = item.Row.Expanded;
                            itemsSelected[i] = item.Row.Selected;
                        }
                    } else
                        itemTypes[i] = null;
                }
                ViewState["_!" + prefix + "ItemTypes"] = itemTypes;
                ViewState["_!" + prefix + "ItemLevels"] = itemLevels;
                ViewState["_!" + prefix + "ItemKeyValues"] = itemKeyValues;
                ViewState["_!" + prefix + "ItemsExpanded"] = itemsExpanded;
                if(IsMultiSelect())
                    ViewState["_!" + prefix + "ItemsSelected"] = itemsSelected;
            }
        }
        void ClearTableItemsViewState(string prefix) {
            ViewState["_!" + prefix + "ItemTypes"] = null;
            ViewState["_!" + prefix + "ItemLevels"] = null;
            ViewState["_!" + prefix + "ItemKeyValues"] = null;
            ViewState["_!" + prefix + "ItemsExpanded"] = null;
            ViewState["_!" + prefix + "ItemsSelected"] = null;
        }
        /// <summary>
        /// Gives the number of filler rows needed to pad a page, using actualVisibleCount from the
        /// last rebuild. With PageSize 10 and 7 rendered rows it returns 3. It returns 0 unless
        /// ShowEmptyRows is on, PageSize is positive and rendering is server-side.
        /// </summary>
        internal int GetSpaceRowCount() {
            if(LayoutOptions.ShowEmptyRows && PageSize > 0 && IsServerSideRender()) {
                return PageSize - actualVisibleCount;
            }
            return 0;
        }
        /// <summary>
        /// Builds a button-bar row holding a navigator bound to this grid. A non-empty vertical
        /// indent row is placed before a bottom bar and after a top bar, so the gap always lies on
        /// the side facing the grid. The row is appended to the table passed in, and the navigator
        /// joins navigatorControls.
        /// </summary>
        ASPxGridItem CreateButtonBarItem(Table table, ButtonBar bar, bool dataBind) {
            if(bar.VerticalPosition == VerticalPosition.Bottom) {
                if(!bar.VerticalIndent.IsEmpty)
                    CreateButtonBarIndent(table, bar.VerticalIndent);
            }
            ASPxGridItem item = new ASPxGridItem(this, -1, ItemType.ButtonBar);
            int barIndex = ButtonBars.IndexOf(bar);
            // The first bar gets no suffix: index 0 gives RenderID+"buttonbar" and index 2 gives
            // RenderID+"buttonbar2". The navigator ID below always carries the index.
            item.Attributes.Add("id", RenderID + "buttonbar" + (barIndex > 0 ? barIndex.ToString() : ""));
            item.Cells.Add(new TableCell());
            // In single-table mode the cell must span all internal columns to stay aligned with
            // the data cells.
            if(LayoutOptions.RenderInSingleTable)
                item.Cells[0].ColumnSpan = internalColumns.Count;
            ASPxDataNavigator navigator = new ASPxGridDataNavigator(this, item, bar.GetBarIdCore(), true);
            navigatorControls.Add(navigator);
            navigator.ID = RenderID + "BtnBar" + ButtonBars.IndexOf(bar).ToString();
            navigator.DataSource = this;
            navigator.ButtonImages.Assign(Images);
            navigator.ButtonToolTips.Assign(ButtonToolTips);
            navigator.BarItems.Assign(bar.BarItems);
            navigator.Height = bar.GetHeight();
            navigator.ConfirmDelete = BehaviorOptions.ConfirmDelete;
            navigator.ConfirmDeleteMessage = ConfirmDeleteMessage;
            navigator.ButtonHeight = bar.GetBtnHeight();
            navigator.ButtonWidth = bar.GetBtnWidth();
            navigator.BarItemSpacing = bar.GetBarItemSpacingCore();
            // A bar's own button template takes precedence over the grid-wide one.
            navigator.ButtonTemplate = bar.ButtonTemplate != null ? bar.ButtonTemplate : barBtnTemplate;
            navigator.InstantiateTemplatesInButtons = LayoutOptions.InstantiateTemplatesInButtons;
            navigator.Enabled = Enabled;
            item.Cells[0].Controls.Add(navigator);
            // The created event fires before the row joins the table; binding and the data-bound
            // event follow only when dataBind is set.
            ItemEventArgs e = new ItemEventArgs(item);
            OnItemCreated(e);
            table.Rows.Add(item);
            if(dataBind) {
                item.DataBind();
                OnItemDataBound(e);
            }
            if(bar.VerticalPosition == VerticalPosition.Top) {
                if(!bar.VerticalIndent.IsEmpty)
                    CreateButtonBarIndent(table, bar.VerticalIndent);
            }
            return item;
        }
        /// <summary>
        /// Adds a width cell for a button's horizontal indent only when that indent is not empty.
        /// </summary>
        void CreateHorizontalIndent(ASPxGridItem item, BarButtonItem barButton) {
            if(!barButton.HorizontalIndent.IsEmpty) {
                TableCell indent = new TableCell();
                indent.Attributes.Add("width", barButton.HorizontalIndent.ToString());
                item.Cells.Add(indent);
            }
        }
        /// <summary>
        /// Adds a full-width spacer row whose row height is always set. The cell height is set only
        /// for non-percentage units, and the cell spans all internal columns in single-table mode.
        /// </summary>
        void CreateButtonBarIndent(Table table, Unit height) {
            TableRow indent = new TableRow();
            indent.Height = height;
            indent.Width = Unit.Percentage(100);
            indent.Cells.Add(new TableCell());
            if(LayoutOptions.RenderInSingleTable)
                indent.Cells[0].ColumnSpan = internalColumns.Count;
            if(height.Type != UnitType.Percentage)
                indent.Cells[0].Height = height;
            table.Rows.Add(indent);
        }
        /// <summary>
        /// Returns true only when FixStatusBarWidth is on, the total width is set or the grid is in
        /// client-side mode, the total width is not a percentage, and every non-percentage section
        /// width shares its unit type.
        /// </summary>
        bool ShouldFixStatusBarSections(StatusBar bar) {
            Unit totalWidth = GetTotalWidth();
            if(LayoutOptions.FixStatusBarWidth)
                if(!totalWidth.IsEmpty || IsClientSideMode()) {
                    if(totalWidth.Type != UnitType.Percentage) {
                        return SectionWidthUnitsIdentic(bar, totalWidth);
                    }
                }
            return false;
        }
        /// <summary>
        /// Empty and percentage section widths are ignored, and the first mismatch returns false.
        /// With a pixel sample, sections of 100px, 30% and empty give true, while a 10em section
        /// gives false. A bar with no sections gives true.
        /// </summary>
        bool SectionWidthUnitsIdentic(StatusBar bar, Unit sampleWidth) {
            UnitType unitType = sampleWidth.Type;
            for(int i = 0; i < bar.BarItems.Count; i++) {
                BarItem item = bar.BarItems[i];
                if(!item.Width.IsEmpty) {
                    UnitType currentSectionUnitType = item.Width.Type;
                    if(currentSectionUnitType != UnitType.Percentage) {
                        if(currentSectionUnitType != unitType)
                            return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Sums only the percentage section widths: sections of 30%, 20% and 100px give 50.
        /// </summary>
        double GetSectionsPercentWidth(StatusBar bar) {
            double width = 0;
            for(int i = 0; i < bar.BarItems.Count; i++) {
                BarItem item = bar.BarItems[i];
                if(!item.Width.IsEmpty) {
                    UnitType currentSectionUnitType = item.Width.Type;
                    if(currentSectionUnitType == UnitType.Percentage)
                        width += item.Width.Value;
                }
            }
            return width;
        }
        /// <summary>
        /// Sums the values of every non-percentage section width without comparing their unit
        /// types: 100px and 50px give 150.
        /// </summary>
        double GetSectionsWidth(StatusBar bar) {
            double width = 0;
            for(int i = 0; i < bar.BarItems.Count; i++) {
                BarItem item = bar.BarItems[i];
                if(!item.Width.IsEmpty) {
                    UnitType currentSectionUnitType = item.Width.Type;
                    if(currentSectionUnitType != UnitType.Percentage)
                        width += item.Width.Value;
                }
            }
            return width;
        }
        /// <summary>
        /// Builds a status row holding a non-button navigator. Its cell spans all internal columns
        /// only when no scroll bar is shown, and its border is zeroed unless borders collapse. The
        /// navigator height falls back to 100% when the bar height is a percentage.
        /// </summary>
        ASPxGridItem CreateStatusBarItem(Table table, StatusBar bar, bool dataBind) {
            ASPxGridItem item = new ASPxGridItem(this, -1, ItemType.Status);
            item.Attributes.Add("id", RenderID + "~statusbar" + bar.Index.ToString());
            ItemEventArgs e = new ItemEventArgs(item);
            item.Height = bar.Height;
            item.Cells.Add(new TableCell());
            if(!IsScrollBarShown())
                item.Cells[0].ColumnSpan = internalColumns.Count;
            if(!IsBorderCollapse())
                item.Cells[0].BorderWidth = 0;
            ASPxDataNavigator navigator = new ASPxGridDataNavigator(this, item, bar.GetBarIdCore(), false);
            navigatorControls.Add(navigator);
            navigator.ID = RenderID + "StatusBar" + StatusBars.IndexOf(bar).ToString();
            navigator.DataSource = this;
            navigator.StatusSectionCaptions.Assign(StatusBarSectionCaptions);
            navigator.BarItems.Assign(bar.BarItems);
            navigator.BarItemSpacing = bar.GetBarItemSpacingCore();
            navigator.Height = (bar.Height.Type != UnitType.Percentage) ? bar.Height : Unit.Percentage(100);
            if(ShouldFixStatusBarSections(bar)) {
                navigator.FixStatusSectionsWidth = true;
                Unit totalWidth = GetTotalWidth();
                // Because fixed sections require a set width or client-side mode, the 30px width
                // is used only for client-side mode with an empty total width. Every other case
                // gets the total width.
                navigator.Width = (!totalWidth.IsEmpty || !IsClientSideMode()) ? totalWidth : Unit.Pixel(30);
            } else
                navigator.Width = Unit.Percentage(100);
            navigator.StatusSectionTemplate = bar.SectionTemplate != null ? bar.SectionTemplate : statusBarSectionTemplate;
            navigator.ShowStatusSectionSeparator = LayoutOptions.ShowSBCaptionsSeparator;
            navigator.Enabled = Enabled;
            item.Cells[0].Controls.Add(navigator);
            OnItemCreated(e);
            table.Rows.Add(item);
            if(dataBind) {
                item.DataBind();
                OnItemDataBound(e);
            }
            return item;
        }
        /// <summary>
        /// Builds one row of the given type and appends it to table. Scroller rows raise no created
        /// event and are never bound. Space and SynchSpace rows raise the event but are never
        /// bound. Data and preview rows hold DataControllerRow and DataItem only while binding and
        /// are cleared afterward. An unlisted type returns an item that is not attached to any
        /// table.
        /// </summary>
        ASPxGridItem CreateItem(Table table, int itemIndex, ItemType itemType, bool dataBind, Row dataGridRow, DataControllerRow dataControllerRow) {
            ASPxGridItem item = new ASPxGridItem(this, itemIndex, itemType);
            ItemEventArgs e = new ItemEventArgs(item);
            switch(itemType) {
                case ItemType.Title:
                    InitializeTitle(item, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    if(dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                    }
                    break;
                case ItemType.GroupPanel:
                    InitializeGroupPanel(item, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    if(dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                    }
                    break;
                case ItemType.Scroller:
                    InitializeScroller(item);
                    table.Rows.Add(item);
                    break;
                case ItemType.VertScroller:
                    InitializeVertScroller(item);
                    table.Rows.Add(item);
                    break;
                // Header and Footer are passed a null row. Without binding, only the Selected flag
                // is copied, and only when a row is given.
                case ItemType.Header:
                case ItemType.Item:
                case ItemType.AlternatingItem:
                case ItemType.EditItem:
                case ItemType.Footer:
                    if(dataBind) {
                        item.SetDataGridRow(dataGridRow);
                        if(dataControllerRow != null) {
                            item.DataControllerRow = dataControllerRow;
                            item.DataItem = dataControllerRow.DataSourceItem;
                        }
                    } else if(dataGridRow != null)
                            item.Selected = dataGridRow.Selected;
                    InitializeItem(item, dataBind);
                    OnItemCreated(e);
                    // This is the only branch that accepts a null table and then builds the item
                    // without adding it.
                    if(table != null)
                        table.Rows.Add(item);
                    if(dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                        // Clearing these after binding leaves the row without its data source item
                        // once the data-bound event has run.
                        item.DataControllerRow = null;
                        item.DataItem = null;
                    }
                    break;
                // Without binding, level, key, expanded and selected are copied straight from the
                // row, so dataGridRow must not be null here.
                case ItemType.GroupItem:
                    if (dataBind)
                        item.SetDataGridRow(dataGridRow);
                    else {
                        item.Level = dataGridRow.Level;
                        item.KeyValue = dataGridRow.KeyValue;
                        item.Expanded = dataGridRow.Expanded;
                        item.Selected = dataGridRow.Selected;
                    }
                    InitializeGroupItem(item, itemIndex, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    if(dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                    }
                    break;
                case ItemType.Space:
                case ItemType.SynchSpace:
                    InitializeItem(item, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    break;
                case ItemType.Search:
                    InitializeItem(item, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    if(dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                    }
                    break;
                case ItemType.Preview:
                    if (dataBind) {
                        item.SetDataGridRow(dataGridRow);
                        if (dataControllerRow != null) {
                            item.DataControllerRow = dataControllerRow;
                            // The preview's data item is the row's value at previewField's index.
                            // That field is resolved at the start of a rebuild whenever
                            // ShowPreview is on.
                            item.DataItem = dataControllerRow[previewField.Index];
                        }
                    }
                    InitializePreviewItem(item, dataBind);
                    OnItemCreated(e);
                    table.Rows.Add(item);
                    if (dataBind) {
                        item.DataBind();
                        OnItemDataBound(e);
                        item.DataControllerRow = null;
                        item.DataItem = null;
                    }
                    break;
            }
            return item;
        }
        /// <summary>
        /// For a set, non-percentage Width whose unit matches the columns, non-native vertical
        /// scrolling subtracts the scroll-bar size. For example, 500px with a 20px bar gives 480px.
        /// In every other case Width is returned unchanged.
        /// </summary>
        Unit GetScrollWidth() {
            if(!Width.IsEmpty && Width.Type != UnitType.Percentage && WidthUnitsIdentic(GetColumnArray(), Width, false)) {
                double width = Width.Value;
                if(IsVertScrollBarShown() && !IsNativeScrolling())
                    width -= GetScrollBarSize().Value;
                return new Unit(width, Width.Type);
            }
            return Width;
        }
    }
}
