/*
 * Builds the grid's server-side control tree for one rendering pass. CreateControlHierarchy first
 * rebuilds the internal column list through CreateColumnSet. It then nests a frame table, an
 * optional grid table, an items table and a rows table, and fills them in display order with the
 * title, group panel, headers, search, data, group and preview rows, space, footer, status bars
 * and button bars. When server-side rendering keeps child view state, item types, levels, keys,
 * expansion and selection are saved to ViewState under "_!" keys, along with paging and scroll
 * positions; otherwise those keys are cleared. Layout helpers build button bar rows whose data
 * navigators are bound back to the grid, and check whether status bar section widths can be fixed.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid

	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController,
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {
		#region createcontrolhierarchy
		/// <summary>
		/// Resets the column list and rowBtnColumnCount together, because the count describes how
		/// many indicator and row-button columns are in that list.
		/// </summary>
		private void ClearColumns() {
			this.internalColumns.Clear();
			this.rowBtnColumnCount = 0;
		}

		protected void CreateColumnSet(bool useDataSource) {
			// The flag stays raised for the whole rebuild, and the finally clause lowers it even
			// if binding or column retrieval throws.
			inCreateColumns = true;
            try {
				ClearColumns();
				headerSamples = null;

				if(useDataSource)
					CheckDataBinding();
				// indicator
				if(AppearanceOptions.ShowIndicator) {
					IndicatorColumn indicatorColumn = new IndicatorColumn();
					indicatorColumn.SetOwner(this);
					this.internalColumns.Add(indicatorColumn);
					this.rowBtnColumnCount ++;
				}

				if(AutoGenerateColumns) {
					if(this.autoGenColumnsArray == null)
						this.autoGenColumnsArray = new ColumnArray();
					this.autoGenColumnsArray.Clear();
					if(useDataSource)
						this.RetrieveColumns(true);
					if(this.autoGenColumnsArray != null)
						for(int i = 0; i < this.autoGenColumnsArray.Count; i ++)
							this.internalColumns.Add(this.autoGenColumnsArray[i]);
					// A value of -1 marks that no leading row-button prefix of VisibleColumns was
					// scanned.
					this.firstColumnIndex = -1;
					if(focusedColumnIndex < 0 || focusedColumnIndex >= internalColumns.Count)
						if(this.autoGenColumnsArray.Count > 0)
							focusedColumnIndex = (AppearanceOptions.ShowIndicator ? 1 : 0);
						else
							focusedColumnIndex = -1;
				} else {
					// rowbtn columns
					this.firstColumnIndex = 0;
					// Leading RowBtnBaseColumn entries are moved ahead of the grouping indents.
					// The loop stops at the first other column and leaves firstColumnIndex there.
					// For example, [RowBtn, RowBtn, Data] gives firstColumnIndex 2.
					while(this.firstColumnIndex < this.VisibleColumns.Count &&
						this.VisibleColumns[this.firstColumnIndex] is RowBtnBaseColumn) {
						internalColumns.Add(this.VisibleColumns[this.firstColumnIndex]);
						this.rowBtnColumnCount ++;
						this.firstColumnIndex ++;
					}

					// add grouping indents columns;
					for(int i = 0; i < GroupColumns.Count; i ++) {
						// One indent column per grouping level sits between the leading button
						// columns and the data columns.
						GroupingIndentColumn gic = new GroupingIndentColumn();
						gic.SetOwner(this);
						this.internalColumns.Add(gic);
					}

					// A RowBtnColumn met after the leading block stays in its place but is still
					// counted. With the indicator, two leading button columns and one later
					// RowBtnColumn, rowBtnColumnCount ends at 4.
					for(int i = this.firstColumnIndex; i < this.VisibleColumns.Count; i ++) {
						this.internalColumns.Add(this.VisibleColumns[i]);
						if(this.VisibleColumns[i] is RowBtnColumn)
							rowBtnColumnCount ++;
					}

					// focused column
					if(focusedColumnIndex == -1 || focusedColumnIndex >= VisibleColumns.Count ||
						!CanColumnHaveFocus(FocusedColumn))
						InitializeFocusedColumn(true);

					// Sized by Columns.Count, not by internalColumns, so indicator and indent
					// columns get no slot.
					this.headerSamples = new TableCell[this.Columns.Count];
				}

				// Runs for every internal column, including the generated indicator and indent
				// columns.
				if(useDataSource)
					for(int i = 0; i < this.internalColumns.Count; i ++)
						this.internalColumns[i].InitializeCore();

				this.columnSetCreated = true;
			} finally {
				inCreateColumns = false;
			}

			// Runs after inCreateColumns has been lowered, so column editors see the finished
			// column set.
			this.ProcessRequestByColumnsEditor();
		}

		/// <summary>
		/// Outside design time, each column in GetColumnArray that has an editor type and for which
		/// ContainEditorCore returns true handles the current request through its editor pattern.
		/// </summary>
		private void ProcessRequestByColumnsEditor() {
			if(!DesignTime) {
				ColumnArray array = this.GetColumnArray();
				if(array != null) 
					for(int i = 0; i < array.Count; i ++) {
						Column column = array[i];
						if(column.EditorType != EditorType.None && column.ContainEditorCore())
							column.ProcessRequestByEditorPatternCore();
					}
			}
		}

		/// <summary>
		/// Rows whose Level differs from the number of group columns are group rows, prefixed "ER"
		/// when expanded and "CR" when collapsed. With 2 group columns, a collapsed Level 1 row
		/// gets "CR" and a Level 2 row gets "DR".
		/// </summary>
		private string GetRowPrefix(Row row) {
			if(row.Level != this.GroupColumns.Count)
				return row.Expanded ? "ER" : "CR";
			return "DR";
		}

		/// <summary>
		/// Adds one TemplatePatternControl for each assigned grid template, with ID RenderID plus
		/// the template name. Each one gets a placeholder cell built with null data and empty
		/// units, and then every column adds its own template controls.
		/// </summary>
		private void CreateTemplateControls() {
			if(this.itemTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "ItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), this.itemTemplate));
			if(this.editItemTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "EditItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), this.editItemTemplate));
			if(this.groupItemTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "GroupItemTemplate", new ASPxGridCell(this, null, null, Unit.Empty), this.groupItemTemplate));
			if(this.headerTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "HeaderTemplate", new ASPxGridCell(this, null, null, Unit.Empty), this.headerTemplate));
			if(this.footerTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "FooterTemplate", new ASPxGridCell(this, null, null, Unit.Empty), this.footerTemplate));
			if(this.rowBtnTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "RowBtnTemplate", new ASPxGridRowBtnCell(this, null, RowButton.Empty, "", Unit.Empty, Unit.Empty), this.rowBtnTemplate));
			if(this.barBtnTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "BarBtnTemplate", new ASPxGridBarBtnCell(this, null, BarButtonType.Custom, "", "", Unit.Empty, Unit.Empty), this.barBtnTemplate));
			if(this.expandBtnTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "ExpandBtnTemplate", new ASPxGridExpandBtnCell(this, null, false, "", Unit.Empty, Unit.Empty), this.expandBtnTemplate));
			if(this.statusBarSectionTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "StatusBarSectionTemplate", new ASPxGridStatusBarSectionCell(this, null, BarStatusSectionType.Custom, "", Unit.Empty, Unit.Empty), this.statusBarSectionTemplate));
			if(this.titleTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "TitleTemplate", new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), this.titleTemplate));
			if(this.groupPanelTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "GroupPanelTemplate", new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), this.groupPanelTemplate));
			if(this.previewTemplate != null)
				this.Controls.Add(new TemplatePatternControl(RenderID + "PreviewTemplate", new ASPxGridPreviewCell(this, null, Unit.Empty), this.previewTemplate));
			for(int i = 0; i < Columns.Count; i ++)
				Columns[i].CreateTemplatePatternControlsCore();
		}     

		/// <summary>
		/// Runs InitInternal once, detaches the previous navigators and rebuilds the columns.
		/// Tables are built only when the grid is bound and rows exist, but the completion flags at
		/// the end are set either way.
		/// </summary>
		private void CreateControlHierarchy() {
			if(!this.initPassed)			
				this.InitInternal();
			inCreateControls = true;
			childControlsRestored = false;
			actualVisibleCount = 0;

			// Navigators from the previous pass get a null DataSource so they no longer point at
			// the grid. CreateButtonBarItem then refills the list.
			if(this.navigatorControls == null)
				this.navigatorControls = new ArrayList();
			// disconnect data navigator controls
			for(int i = 0; i < this.navigatorControls.Count; i ++)
				(this.navigatorControls[i] as ASPxDataNavigator).DataSource = null;
			this.navigatorControls.Clear();

			this.CreateColumnSet(true);

			if(IsBound && this.rows != null) {
				if(AppearanceOptions.ShowPreview)
					ResolvePreviewField();
				this.itemCollection = new ItemCollection();
				// In client-side mode the SelectedRows collection itself is used. Otherwise a
				// fresh array is filled below with the selected rows of the rendered page.
				if(IsMultiSelect())
					visibleSelectedRows = IsClientSideMode() ? SelectedRows : new RowArray();

				frameTable = new System.Web.UI.WebControls.Table();
				Controls.Add(frameTable);
				frameTable.Attributes.Add("id", this.RenderID);

				int i = 0;

				// top button bars
				for(i = 0; i < this.ButtonBars.Count; i++)
					if((this.ButtonBars[i].VerticalPosition == VerticalPosition.Top))
						this.itemCollection.Add(CreateButtonBarItem(frameTable, this.ButtonBars[i], true));

				// gridtable
				TableRow row;
				// Unless RenderInSingleTable is set, the grid table is nested in one cell of the
				// frame table. In single-table mode everything shares frameTable, which is why bar
				// cells span internalColumns.Count.
				if(!this.LayoutOptions.RenderInSingleTable) {
					row = new TableRow();
					this.frameTable.Rows.Add(row);
					row.Cells.Add(new TableCell());
					this.gridTable = new System.Web.UI.WebControls.Table();
					row.Cells[0].Controls.Add(gridTable);
					this.gridTable.Attributes.Add("id", this.RenderID + "Table");
				} else
					this.gridTable = frameTable;

				// title
				if(AppearanceOptions.ShowTitle)
					this.itemCollection.Add(CreateItem(gridTable, -1, ItemType.Title, true, null, null));

				// grouping panel
				if(AppearanceOptions.ShowGroupPanel)
					this.itemCollection.Add(CreateItem(gridTable, -1, ItemType.GroupPanel, true, null, null));

				// scroller
				ASPxGridItem item;
				// The inner items table is reached by fixed control paths into the Scroller item.
				// Non-native scrolling, and client-side vertical scrolling outside Opera, go
				// through one more nested table than the other case.
				if(IsScrollBarShown()) {
					item = CreateItem(gridTable, -1, ItemType.Scroller, true, null, null);
					this.itemCollection.Add(item);
					if(!IsNativeScrolling() || IsClientSideMode() && IsVertScrollBarShown() && !IsOpera)
						itemsTable = ((Table)item.Cells[0].Controls[0]).Rows[0].Cells[0].Controls[0].Controls[0] as Table;
					else
						itemsTable = item.Cells[0].Controls[0].Controls[0] as Table;
					this.itemsTable.Attributes.Add("id", this.RenderID + "Items");
				} else
					this.itemsTable = gridTable;

				// headers
				if(AppearanceOptions.ShowHeaders) {
					item = CreateItem(itemsTable, -1, ItemType.Header, true, null, null);
					item.Attributes.Add("id", RenderID + "~headerpanel");
					this.itemCollection.Add(item);
				}
				// top search item
				if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Top) {
					item = CreateItem(itemsTable, -1, ItemType.Search, true, null, null);
					item.Attributes.Add("id", RenderID + "~search");
					this.itemCollection.Add(item);
				}
				// vert scroller
				if(IsVertScrollBarShown() && !IsNativeScrolling()) {
					item = CreateItem(itemsTable, -1, ItemType.VertScroller, true, null, null);
					this.itemCollection.Add(item);
					rowsTable = item.Cells[0].Controls[0].Controls[0] as Table;
					this.rowsTable.Attributes.Add("id", this.RenderID + "Rows");
				} else
					this.rowsTable = itemsTable;

				// rows
				if(IsServerSideRender()) {
					int processedVisibleCount = 0;
					int visibleIndex = 0;
					this.focusedItemIndex = -1;
					if(this.firstVisibleIndex >= 0)
						for(int i2 = this.firstVisibleIndex;
							(processedVisibleCount < PageSize || PageSize == 0) && i2 < rows.Count;
							i2 ++) {
							Row row2 = rows[i2];
							if(!row2.Visible && !IsClientSideExpanding())
								continue;
							// The group check comes first, so a focused group row never becomes an
							// edit item. Odd rows become alternating items.
							ItemType itemType;
							if(row2.Level < this.GroupColumns.Count)
								itemType = ItemType.GroupItem;
							else if(i2 == focusedIndex && IsEditingMode())
								itemType = ItemType.EditItem;
							else if(row2.EvenOdd == EvenOdd.Odd)
								itemType = ItemType.AlternatingItem;
							else
								itemType = ItemType.Item;

							item = CreateItem(rowsTable, visibleIndex, itemType, true, row2, row2.DataControllerRow);
							this.itemCollection.Add(item);
							// visibleIndex also counts preview items, unlike
							// processedVisibleCount. Three data rows with previews give
							// visibleIndex 6 and processedVisibleCount 3.
							visibleIndex ++;
							if(item != null) {
								item.Attributes.Add("id", CreateRowID(row2, this.GetRowPrefix(row2), "HTML"));
								if(!row2.Visible)
									item.Style.Add("display", "none");
								if(Enabled) {
									item.Attributes.Add("onclick", "OnTRCl(event)");
									item.Attributes.Add("ondblclick", "OnTRDblCl(event)");
								}

								// Stores the index into rows (i2), not the item's position in the
								// table.
								if(IsItemFocused(item))
									focusedItemIndex = i2;
								
								// show preview
								if(AppearanceOptions.ShowPreview && itemType != ItemType.GroupItem) {
									item = CreateItem(rowsTable, visibleIndex, ItemType.Preview, true, row2, row2.DataControllerRow);
									this.itemCollection.Add(item);
									visibleIndex++;
									if(item != null) {
										item.Attributes.Add("id", CreateRowID(row2, "DR", "HTML") + IdDelimiter + "preview");
										if(!row2.Visible || !ShowItemPreview(item))
											item.Style.Add("display", "none");
										if(Enabled) {
											item.Attributes.Add("onclick", "OnTRCl(event)");
											item.Attributes.Add("ondblclick", "OnTRDblCl(event)");
										}
									}
								}
							}
							// In server modes, the selected rows are gathered from the rendered
							// page only.
							if(IsMultiSelect() && !IsClientSideMode() && row2.Selected)
								visibleSelectedRows.Add(row2);
							processedVisibleCount ++;											   
						}
					// GetSpaceRowCount and the LastVisible view state entry are both derived from
					// this value.
					this.actualVisibleCount = processedVisibleCount;
				}

				// space item
				item = CreateItem(rowsTable, -1, ItemType.Space, true, null, null);
				this.itemCollection.Add(item);
				if(item != null) {
					item.Attributes.Add("id", RenderID + "~space");
					if(Enabled && IsIE)
						item.Attributes.Add("onclick", "");
				}
				if(this.itemsTable != this.rowsTable) {
					item = CreateItem(itemsTable, -1, ItemType.SynchSpace, true, null, null);
					this.itemCollection.Add(item);
					if(item != null) {
						item.Attributes.Add("id", RenderID + "~synchspace");
						if(Enabled && IsIE)
							item.Attributes.Add("onclick", "");
					}
				}

				// bottom search item
				if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Bottom) {
					item = CreateItem(itemsTable, -1, ItemType.Search, true, null, null);
					item.Attributes.Add("id", RenderID + "~search");
					this.itemCollection.Add(item);
				}

				// footer
				if(AppearanceOptions.ShowFooter) {
					item = CreateItem(itemsTable, -1, ItemType.Footer, true, null, null);
					item.Attributes.Add("id", RenderID + "~footer");
					this.itemCollection.Add(item);
					if(item != null && Enabled && IsIE)
						item.Attributes.Add("onclick", "");
				}

				// status bars ...
				for(i = 0; i < this.StatusBars.Count; i++) {
					item = CreateStatusBarItem(gridTable, this.StatusBars[i], true);
					this.itemCollection.Add(item);
					if(item != null && Enabled && IsIE)
						item.Attributes.Add("onclick", "");
				}

				// bottom button bars
				for(i = 0; i < this.ButtonBars.Count; i++)
					if((this.ButtonBars[i].VerticalPosition == VerticalPosition.Bottom))
						this.itemCollection.Add(CreateButtonBarItem(frameTable, this.ButtonBars[i], true));

				// The internal data controller becomes a child control with its ID emptied.
				if(UseInternalDataController() && !DesignTime) {
					InternalDataController.ID = "";
					this.Controls.Add(InternalDataController);
				}

				// templates
				if(!DesignTime && !IsServerSideMode())
					CreateTemplateControls();

				// LastVisible is one past the last rendered row; 20 + 10 gives 30. Scroll
				// positions are copied from the request only on postback and only when the
				// parameter is non-empty. gridTable is always saved, and the inner tables are
				// saved only when they are distinct objects, so each table is saved once.
				if(IsServerSideRender() && BehaviorOptions.EnableChildrenViewState) {
					SaveTableItemsToViewState(this.gridTable, gridTableItemsViewStatePrefix);
					this.ViewState["_!"] = "";
					this.ViewState["_!FocusedItemIndex"] = this.focusedItemIndex;
					this.ViewState["_!FirstVisible"] = this.firstVisibleIndex;
					this.ViewState["_!LastVisible"] = this.firstVisibleIndex + this.actualVisibleCount;
					this.ViewState["_!TotalVisible"] = this.visibleCount;
					this.ViewState["_!TotalRows"] = this.rows != null ? this.rows.Count : 0;
					this.ViewState["_!RecordCount"] = this.DataController.Count;
					this.ViewState["_!PageIndex"] = this.CurrentPageIndex;
					this.ViewState["_!PageCount"] = this.PageCount;
					this.ViewState["_!FocusedEvenOdd"] = FocusedRow != null ? FocusedRow.EvenOdd : EvenOdd.Undefined;
					if(IsHorzScrollBarShown() && this.isPostBack &&
						GetRequestParam(RenderID + "ScrollLeft") != null && GetRequestParam(RenderID + "ScrollLeft") != "")
						this.ViewState["_!ScrollLeft"] = GetRequestParam(RenderID + "ScrollLeft");
					if(IsVertScrollBarShown() && this.isPostBack &&
						GetRequestParam(RenderID + "ScrollTop") != null && GetRequestParam(RenderID + "ScrollTop") != "")
						this.ViewState["_!ScrollTop"] = GetRequestParam(RenderID + "ScrollTop");
					if(itemsTable != gridTable)
						SaveTableItemsToViewState(this.itemsTable, itemsTableItemsViewStatePrefix);
					if(rowsTable != itemsTable)
						SaveTableItemsToViewState(this.rowsTable, rowsTableItemsViewStatePrefix);
				} else {
					this.ViewState["_!"] = null;
					this.ViewState["_!FocusedItemIndex"] = null;
					this.ViewState["_!FocusedItemEvenOdd"] = null;
					this.ViewState["_!FirstVisible"] = null;
					this.ViewState["_!LastVisible"] = null;
					this.ViewState["_!TotalVisible"] = null;
					this.ViewState["_!TotalRows"] = null;
					this.ViewState["_!RecordCount"] = null;
					this.ViewState["_!PageIndex"] = null;
					this.ViewState["_!PageCount"] = null;
					this.ViewState["_!FocusedEvenOdd"] = null;
					this.ViewState["_!ScrollLeft"] = null;
					this.ViewState["_!ScrollTop"] = null;
					this.ClearTableItemsViewState(itemsTableItemsViewStatePrefix);
					this.ClearTableItemsViewState(rowsTableItemsViewStatePrefix);
				}
			}
			this.childControlsCreated = true;
			this.needToRestoreChildControls = false;
			this.inCreateControls = false;
		}

		/// <summary>
		/// Writes five parallel arrays indexed by table row position. Rows that are not
		/// ASPxGridItem get a null type. Only data, alternating, edit and group items record level,
		/// key, expansion and selection; other rows keep 0, null and false. The selection array is
		/// stored only in multi-select mode.
		/// </summary>
		private void SaveTableItemsToViewState(Table table, string prefix) {
			if(table != null) {
				int rowCount = table.Rows.Count;
				object[] itemTypes = new object[table.Rows.Count];
				int[] levels = new int[table.Rows.Count];
				object[] keyValues = new object[table.Rows.Count];
				bool[] expanded = new bool[table.Rows.Count];
				bool[] selected = new bool[table.Rows.Count];
				for(int i = 0; i < rowCount; i ++) {
					if(table.Rows[i] is ASPxGridItem) {
						ASPxGridItem item = table.Rows[i] as ASPxGridItem;
						ItemType itemType = item.ItemType;
						bool isRowItem = itemType == ItemType.Item || itemType == ItemType.AlternatingItem ||
							itemType == ItemType.EditItem || itemType == ItemType.GroupItem;
						itemTypes[i] = itemType;
						if(isRowItem) {
							levels[i] = item.Row.Level;
							keyValues[i] = item.Row.KeyValue;
							expanded[i] = item.Row.Expanded;
							selected[i] = item.Row.Selected;
						}
					} else
						itemTypes[i] = null;
				}
				this.ViewState["_!" + prefix + "ItemTypes"] = itemTypes;
				this.ViewState["_!" + prefix + "ItemLevels"] = levels;
				this.ViewState["_!" + prefix + "ItemKeyValues"] = keyValues;
				this.ViewState["_!" + prefix + "ItemsExpanded"] = expanded;
				if(IsMultiSelect())
					this.ViewState["_!" + prefix + "ItemsSelected"] = selected;
			}
		}

		/// <summary>
		/// Clears the five per-table keys that SaveTableItemsToViewState writes under the given
		/// prefix.
		/// </summary>
		private void ClearTableItemsViewState(string prefix) {
			this.ViewState["_!" + prefix + "ItemTypes"] = null;
			this.ViewState["_!" + prefix + "ItemLevels"] = null;
			this.ViewState["_!" + prefix + "ItemKeyValues"] = null;
			this.ViewState["_!" + prefix + "ItemsExpanded"] = null;
			this.ViewState["_!" + prefix + "ItemsSelected"] = null;
		}

		/// <summary>
		/// Gives the number of filler rows needed to pad the page, using actualVisibleCount from
		/// the last CreateControlHierarchy. With PageSize 10 and 7 rendered rows the result is 3.
		/// </summary>
		internal int GetSpaceRowCount() {
			if(!LayoutOptions.ShowEmptyRows || PageSize <= 0 || !IsServerSideRender())
				return 0;
			return PageSize - this.actualVisibleCount;
		}
		#endregion

		#region layout
		/// <summary>
		/// For a bottom bar the indent row is added before the bar, and for a top bar after it, so
		/// the indent always sits between the bar and the grid. The item ID omits the index for bar
		/// 0. OnItemCreated fires before the row joins the table, and DataBind and OnItemDataBound
		/// run only when dataBind is true.
		/// </summary>
		private ASPxGridItem CreateButtonBarItem(Table table, ButtonBar bar, bool dataBind) {
			if((bar.VerticalPosition == VerticalPosition.Bottom) && !bar.VerticalIndent.IsEmpty)
				CreateButtonBarIndent(table, bar.VerticalIndent);
			ASPxGridItem item = new ASPxGridItem(this, -1, ItemType.ButtonBar);
			int barIndex = ButtonBars.IndexOf(bar);
			item.Attributes.Add("id", RenderID + "buttonbar" + (barIndex > 0 ? barIndex.ToString() : ""));
			item.Cells.Add(new TableCell());
			if(LayoutOptions.RenderInSingleTable)
				item.Cells[0].ColumnSpan = internalColumns.Count;
			ASPxDataNavigator navigator = new ASPxGridDataNavigator(
				this,
				item,
				bar.GetBarIdCore(),
				true);
			navigatorControls.Add(navigator);
			// Unlike the item ID, the navigator ID always includes the bar index, including 0.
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
			navigator.Width = Unit.Percentage(100);
			// A bar's own button template takes precedence over the grid-wide barBtnTemplate.
			if(bar.ButtonTemplate != null)
				navigator.ButtonTemplate = bar.ButtonTemplate;
			else
				navigator.ButtonTemplate = this.barBtnTemplate;
			navigator.InstantiateTemplatesInButtons = LayoutOptions.InstantiateTemplatesInButtons;
			navigator.Enabled = this.Enabled;
			item.Cells[0].Controls.Add(navigator);
			ItemEventArgs args = new ItemEventArgs(item);
			this.OnItemCreated(args);
			table.Rows.Add(item);
			if(dataBind) {
				item.DataBind();
				this.OnItemDataBound(args);
			}
			if((bar.VerticalPosition == VerticalPosition.Top) && !bar.VerticalIndent.IsEmpty)
				CreateButtonBarIndent(table, bar.VerticalIndent);
			return item;
		}

		/// <summary>
		/// Adds a spacer cell with a width attribute only when the button's horizontal indent is
		/// set.
		/// </summary>
		private void CreateHorizontalIndent(ASPxGridItem item, BarButtonItem barButton) {
			if(!barButton.HorizontalIndent.IsEmpty) {
				TableCell cell = new TableCell();
				cell.Attributes.Add("width", barButton.HorizontalIndent.ToString());
				item.Cells.Add(cell);
			}
		}

		/// <summary>
		/// The row height is always set, but the cell height is set only for non-percentage units.
		/// </summary>
		private void CreateButtonBarIndent(Table table, Unit height) {
			TableRow row = new TableRow();
			row.Height = height;
			row.Width = Unit.Percentage(100);
			row.Cells.Add(new TableCell());
			if(LayoutOptions.RenderInSingleTable)
				row.Cells[0].ColumnSpan = internalColumns.Count;
			if(height.Type != UnitType.Percentage)
				row.Cells[0].Height = height;
			table.Rows.Add(row);
		}

		/// <summary>
		/// Returns false when the option is off, when the total width is a percentage, or when it
		/// is empty in server-side mode. Otherwise all sized, non-percentage sections must share
		/// the total width's unit: with a total of 600px, sections of 200px and 30% give true,
		/// while a 10em section gives false.
		/// </summary>
		private bool ShouldFixStatusBarSections(StatusBar bar) {
			Unit totalWidth = GetTotalWidth();
			if(!LayoutOptions.FixStatusBarWidth || (totalWidth.IsEmpty && IsServerSideMode()) ||
				totalWidth.Type == UnitType.Percentage)
				return false;
			return SectionWidthUnitsIdentic(bar, totalWidth);
		}

		/// <summary>
		/// Empty and percentage widths never block the match.
		/// </summary>
		private bool SectionWidthUnitsIdentic(StatusBar bar, Unit sampleWidth) {
			UnitType unitType = sampleWidth.Type;
			for(int i = 0; i < bar.BarItems.Count; i ++) {
				BarItem barItem = bar.BarItems[i];
				if(!barItem.Width.IsEmpty && barItem.Width.Type != UnitType.Percentage && 
					barItem.Width.Type != unitType)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Sums only percentage section widths, without capping them. Sections of 30%, 20% and
		/// 100px give 50.
		/// </summary>
		private double GetSectionsPercentWidth(StatusBar bar) {
			double result = 0;
			for(int i = 0; i < bar.BarItems.Count; i ++) {
				BarItem barItem = bar.BarItems[i];
				if(!barItem.Width.IsEmpty && barItem.Width.Type == UnitType.Percentage)
					result += barItem.Width.Value;
			}
			return result;
		}
		#endregion
	}
	#endregion
}
