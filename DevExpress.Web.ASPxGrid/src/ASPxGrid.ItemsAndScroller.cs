/*
 * Builds the grid's table rows: status bars, title, group panel, headers, data, edit and footer
 * rows, group rows, preview, search and spacer rows, plus the scroller rows. CreateItem picks an
 * initializer by item type, raises the item-created event and appends the row; when binding, it
 * also binds the row and raises the item-data-bound event. The scroller code sizes a scroll area
 * from the control's Width and Height, less the scroll bar and the other controls. It scrolls
 * either through native browser overflow or through LookAndFeelScrollBar controls that drive
 * hidden-overflow divs by element id. Group rows are laid out from the shared internalColumns
 * list, with the expand button built from expandBtnTemplate when one is set.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.Collections;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	/// <summary>
	/// Represents a control that allows end-users to perform different operations on each record of
	/// different data-bound objects.
	/// </summary>
	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer,
		IGetDataController, 
		IDataControllerOwner, IDataControllerRowComparer, 
		IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner,
		INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		#region CreateItem....
		/// <summary>
		/// Adds up only the fixed widths of the bar's items; empty and percentage widths add
		/// nothing, so items of 100px, 30%, empty and 50px give 150.
		/// </summary>
		private double GetSectionsWidth(StatusBar bar) {
			double res = 0; 
			for(int i = 0; i < bar.BarItems.Count; i++) {				
				BarItem barItem = bar.BarItems[i];
				if(!barItem.Width.IsEmpty) {
					if(barItem.Width.Type != UnitType.Percentage) 
						res += barItem.Width.Value;
				}
			}
			return res;
		}
		/// <summary>
		/// Builds a status row (item index -1) whose single cell holds a data navigator bound to
		/// this grid; the navigator is also kept in navigatorControls. The row id uses bar.Index,
		/// while the navigator ID uses the bar's position in StatusBars.
		/// </summary>
		private ASPxGridItem CreateStatusBarItem(Table table, StatusBar bar, bool dataBind) {
			ASPxGridItem barItem = new ASPxGridItem(this, -1, ItemType.Status);
			barItem.Attributes.Add("id", this.RenderID + "~statusbar" + bar.Index.ToString());
			ItemEventArgs itemCreatedEventArgs = new ItemEventArgs(barItem);
			barItem.Height = bar.Height;
			barItem.Cells.Add(new TableCell());
			// With no scroll bar shown, the single cell spans every internal column; otherwise it
			// keeps the default span.
			if(!IsScrollBarShown()) barItem.Cells[0].ColumnSpan = internalColumns.Count;
			if(!IsBorderCollapse()) barItem.Cells[0].BorderWidth = 0;

			ASPxDataNavigator sbar = new ASPxGridDataNavigator(this, barItem, bar.GetBarIdCore(), false);
			navigatorControls.Add(sbar);
			sbar.ID = this.RenderID + "StatusBar" + StatusBars.IndexOf(bar).ToString();
			sbar.DataSource = this;
			sbar.StatusSectionCaptions.Assign(StatusBarSectionCaptions);
			sbar.BarItems.Assign(bar.BarItems);
			sbar.BarItemSpacing = bar.GetBarItemSpacingCore();
			// The row already carries bar.Height, so a percentage height is replaced by 100% to
			// make the navigator fill that row.
			sbar.Height = bar.Height.Type != UnitType.Percentage ? bar.Height : Unit.Percentage(100);

			if(ShouldFixStatusBarSections(bar)) {
				sbar.FixStatusSectionsWidth = true;
				Unit totalWidth = GetTotalWidth();
				// With fixed sections the navigator takes the grid's total width; if that is empty
				// in client-side mode, it falls back to 30 pixels.
				sbar.Width = totalWidth.IsEmpty && IsClientSideMode() ? Unit.Pixel(30) : totalWidth;
			} else {
				sbar.Width = Unit.Percentage(100);
				sbar.FixStatusSectionsWidth = this.LayoutOptions.FixStatusBarWidth;
			}
			sbar.StatusSectionTemplate = (bar.SectionTemplate != null) ? bar.SectionTemplate : statusBarSectionTemplate;
			sbar.ShowStatusSectionSeparator = this.LayoutOptions.ShowSBCaptionsSeparator;
			sbar.Enabled = Enabled;

			barItem.Cells[0].Controls.Add(sbar);

			// The created event fires before the row is added to the table and before DataBind, so
			// handlers see an unbound row.
			OnItemCreated(itemCreatedEventArgs);
			table.Rows.Add(barItem);

			if(dataBind) {
				barItem.DataBind();
				OnItemDataBound(itemCreatedEventArgs);
			}
			return barItem;
		}

		/// <summary>
		/// Dispatches on itemType; dataGridRow and dataControllerRow only matter for data, group
		/// and preview types. Every type except the two scroller types raises ItemCreated before
		/// the row is appended.
		/// </summary>
		private ASPxGridItem CreateItem(Table table, int itemIndex, ItemType itemType, bool dataBind, Row dataGridRow, DataControllerRow dataControllerRow) {
			ASPxGridItem gridItem = new ASPxGridItem(this, itemIndex, itemType);
			ItemEventArgs itemCreatedEventArgs = new ItemEventArgs(gridItem);
			switch(itemType) {
				case ItemType.Title:
					InitializeTitle(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
					}
					break;
				case ItemType.GroupPanel:
					InitializeGroupPanel(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
					}
					break;
				// Scroller rows are neither announced through ItemCreated nor data-bound.
				case ItemType.Scroller:
					InitializeScroller(gridItem);
					table.Rows.Add(gridItem);
					break;
				case ItemType.VertScroller:
					InitializeVertScroller(gridItem);
					table.Rows.Add(gridItem);
					break;
				case ItemType.Header:
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.EditItem:
				case ItemType.Footer:
					// When binding, the row takes the grid row and the whole data source item;
					// without binding, only the selection state is restored from dataGridRow, if
					// one is given.
					if(dataBind) {
						gridItem.SetDataGridRow(dataGridRow);
						if(dataControllerRow != null) {
							gridItem.DataControllerRow = dataControllerRow;
							gridItem.DataItem = dataControllerRow.DataSourceItem;
						}
					} else {
						if(dataGridRow != null)
							gridItem.Selected = dataGridRow.Selected;
					}
					InitializeItem(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					// Only these types tolerate a null table; the row is then initialized and
					// announced but not appended anywhere.
					if(table != null)
						table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
						// The data references are cleared once ItemDataBound has run, so the row
						// keeps no link to the data source after binding.
						gridItem.DataControllerRow = null;
						gridItem.DataItem = null;
					}
					break;
				case ItemType.GroupItem:
					if(dataBind) {
						gridItem.SetDataGridRow(dataGridRow);
					} else {
						// Without binding, level, key, expanded state and selection are copied
						// from dataGridRow, which must therefore be non-null for group rows.
						gridItem.Level = dataGridRow.Level;
						gridItem.KeyValue = dataGridRow.KeyValue;
						gridItem.Expanded = dataGridRow.Expanded;
						gridItem.Selected = dataGridRow.Selected;
					}
					InitializeGroupItem(gridItem, itemIndex, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
					}
					break;
				case ItemType.Space:
				case ItemType.SynchSpace:
					InitializeItem(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					break;
				case ItemType.Search:
					InitializeItem(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
					}
					break;
				case ItemType.Preview:
					if(dataBind) {
						gridItem.SetDataGridRow(dataGridRow);
						if(dataControllerRow != null) {
							gridItem.DataControllerRow = dataControllerRow;
							// For a preview row the DataItem is only the value of the preview
							// field, not the whole data source item.
							gridItem.DataItem = dataControllerRow[previewField.Index];
						}
					}
					InitializePreviewItem(gridItem, dataBind);
					OnItemCreated(itemCreatedEventArgs);
					table.Rows.Add(gridItem);
					if(dataBind) {
						gridItem.DataBind();
						OnItemDataBound(itemCreatedEventArgs);
						gridItem.DataControllerRow = null;
						gridItem.DataItem = null;
					}
					break;
			}
			return gridItem;
		}
		#endregion

		#region Scroller
		/// <summary>
		/// For a fixed Width whose units match the columns, subtracts the custom vertical scroll
		/// bar's size: for example, 600px with a 17px bar gives 583px. Percentage, empty or
		/// mismatched widths are returned unchanged.
		/// </summary>
		private Unit GetScrollWidth() { 
			if(!Width.IsEmpty && Width.Type != UnitType.Percentage && WidthUnitsIdentic(GetColumnArray(), Width, false)) {
				double newWidth = Width.Value;
				if(IsVertScrollBarShown() && !IsNativeScrolling())
					newWidth -= GetScrollBarSize().Value;
				return new Unit(newWidth, Width.Type);
			} else 
				return Width;
		}
		/// <summary>
		/// For a fixed height in matching units, subtracts the height of the other controls from
		/// Height. When Height is empty in client-side mode, and the value is not for script, it is
		/// rebuilt from the item heights plus the internal controls (those are skipped when
		/// internalHeight is set). Any other case yields Unit.Empty.
		/// </summary>
		private Unit GetScrollHeight(bool internalHeight, bool forScript) {
			if(Height.Type != UnitType.Percentage && HeightUnitsIdentic(Height, true)) {
				if(!Height.IsEmpty)
					return new Unit(Height.Value - GetControlsHeight(false, internalHeight), Height.Type);
				else if(IsClientSideModeInternal() && !forScript)
					return new Unit(GetItemsHeight() + (internalHeight ? 0 : GetInternalControlsHeight(false)), ItemHeight.Type);
			}
			return Unit.Empty;
		}
		private Table CreateScrollerTable() {
			Table result = new Table();
			result.Style.Add("border-width", "0");
			return result;
		}
		/// <summary>
		/// Fills a scroller row with one padded-out cell holding the "scroller" div. The div
		/// scrolls either natively or through custom scroll bar controls.
		/// </summary>
		private void InitializeScroller(ASPxGridItem scrollerItem) {
			scrollerItem.Cells.Add(new TableCell());
			scrollerItem.Cells[0].BorderWidth = 0;
			scrollerItem.Cells[0].Style.Add("padding", "0");
			WebControl scrollable = new WebControl(HtmlTextWriterTag.Div);
			scrollable.Attributes.Add("id", RenderID + "scroller");
			Unit scrollableWidth  = Utils.CheckUnitPercentage(GetScrollWidth());
			// Native path: in client-side mode with a vertical bar (not in Opera), a separate
			// "vertscroller" div sits beside the content. Its 1x1 image is stretched to Rows.Count
			// × ItemHeight, so its scroll range covers every row: 200 rows at 20 give 4000.
			if(IsNativeScrolling()) {
				WebControl vertScroller = null;
				if(IsClientSideMode() && IsVertScrollBarShown() && !this.IsOpera) {
					Table vertTable = CreateTable();
					if(!IsIE) {
						if(Width.Type == UnitType.Percentage)
							vertTable.Width = Unit.Percentage(100);
					}
					scrollerItem.Cells[0].Controls.Add(vertTable);
					vertTable.Rows.Add(new TableRow());
					vertTable.Rows[0].Cells.Add(new TableCell());
					vertTable.Rows[0].Cells.Add(new TableCell());
					vertTable.Rows[0].Cells[1].VerticalAlign = VerticalAlign.Top;
					vertScroller = new WebControl(HtmlTextWriterTag.Div);
					vertScroller.Attributes.Add("id", RenderID + "vertscroller");
					WebControl vertScrollerDummy = new WebControl(HtmlTextWriterTag.Img);
					vertScrollerDummy.Attributes.Add("src", GetImageFullName("1x1.gif", "1x1.gif", false));
					vertScrollerDummy.Style.Add("height", (Rows.Count * ItemHeight.Value).ToString());
					vertScrollerDummy.Style.Add("width", "0");
					vertScrollerDummy.BorderWidth = 0;
					vertScroller.Controls.Add(vertScrollerDummy);
					if(!IsIE) {
						if(Width.Type == UnitType.Percentage)
							vertTable.Rows[0].Cells[0].Width = Unit.Percentage(100);
					}
					vertTable.Rows[0].Cells[0].Controls.Add(scrollable);
					vertTable.Rows[0].Cells[1].Controls.Add(vertScroller);
					vertTable.Rows[0].Cells[1].HorizontalAlign = HorizontalAlign.Right;		
				} else {
					scrollerItem.Cells[0].Controls.Add(scrollable);
					// Without the side div, the content div itself serves as the vertical
					// scroller, so the sizing below applies to it.
					vertScroller = scrollable;
				}
				Unit scrollableHeight = GetScrollHeight(false, false);
				// Outside IE, or with both bars, both divs scroll freely in both directions. IE
				// with a single bar gets only overflow-y on the vertical div or only overflow-x on
				// the content div.
				if(!IsIE || this.ScrollBars == ScrollBars.Both) {
					scrollable.Style.Add("overflow", "auto");
					vertScroller.Style.Add("overflow", "auto");
					if(!scrollableHeight.IsEmpty)
						vertScroller.Height = scrollableHeight;
					if(!scrollableWidth.IsEmpty)
						scrollable.Width = scrollableWidth;
				} else {
					if(IsVertScrollBarShown()) {
						vertScroller.Style.Add("overflow-y", "auto");
						if(!scrollableHeight.IsEmpty)
							vertScroller.Height = scrollableHeight;
					} else {
						scrollable.Style.Add("overflow-x", "auto");
						if(!scrollableWidth.IsEmpty)
							scrollable.Width = scrollableWidth;
					}
				}
				if(Enabled) {
					scrollable.Attributes.Add("onscroll", "AfterScroll(\"" + RenderID + "\")");
					// The vertical div gets its own OnScroll handler only when it is distinct from
					// the content div.
					if(vertScroller != scrollable)
						vertScroller.Attributes.Add("onscroll", "OnScroll(\"" + RenderID + "\")");
				}
			} else {
				// Custom path: the content div has hidden overflow and is moved by
				// LookAndFeelScrollBar controls, which find their target through ScrollableID.
				Table table = CreateTable();
				if(Width.Type == UnitType.Percentage)
					table.Width = Unit.Percentage(100);
				table.BorderWidth = 0;
				scrollerItem.Cells[0].Controls.Add(table);

				TableRow mainRow = new TableRow();
				table.Rows.Add(mainRow);
				mainRow.Cells.Add(new TableCell());
				mainRow.Cells[0].Controls.Add(scrollable);
				mainRow.Cells[0].BorderWidth = 0;
				if(IsVertScrollBarShown()) {
					TableCell vertScrollerCell = new TableCell();
					mainRow.Cells.Add(vertScrollerCell);
					// Client-side mode inserts a zero-width, hidden-overflow "vertscroller" div
					// with the tall image before the scroll bar cell, which adds an extra cell to
					// the main row.
					if(IsClientSideMode()) {
						WebControl vertScroller = new WebControl(HtmlTextWriterTag.Div);
						vertScroller.Attributes.Add("id", RenderID + "vertscroller");
						vertScroller.Style.Add("overflow", "hidden");
						vertScroller.Width = 0;
						vertScroller.Height = GetScrollHeight(true, false);
						vertScrollerCell.Controls.Add(vertScroller);
						WebControl vertScrollerDummy = new WebControl(HtmlTextWriterTag.Img);
						vertScrollerDummy.Attributes.Add("src", GetImageFullName("1x1.gif", "1x1.gif", false));
						vertScrollerDummy.Style.Add("height", (Rows.Count * ItemHeight.Value).ToString());
						vertScrollerDummy.BorderWidth = 0;
						vertScroller.Controls.Add(vertScrollerDummy);
						
						vertScrollerCell = new TableCell();
						mainRow.Cells.Add(vertScrollerCell);
					}
					vertScrollerCell.Width = GetScrollBarSize();
					vertScrollerCell.HorizontalAlign = HorizontalAlign.Right;
					vertScrollerCell.VerticalAlign = VerticalAlign.Top;
					LookAndFeelScrollBar vertScrollBar = new LookAndFeelScrollBar(this, LookAndFeelScrollBarRenderStyle.UltraFlat, LookAndFeelScrollBarOrientation.Vertical);
					vertScrollBar.Enabled =  Enabled;
					vertScrollBar.CreateControlHierarchy();
					vertScrollBar.RegisterID = this.RenderID + "VertScroll";
					vertScrollBar.ScrollableID = this.RenderID + "vertscroller";
					vertScrollBar.Height = GetScrollHeight(false, false);
					vertScrollBar.Width = GetScrollBarSize();
					vertScrollerCell.CssClass = "LFScrollBarContainer";
					vertScrollerCell.Controls.Add(vertScrollBar);
				}
				if(IsHorzScrollBarShown()) {
					mainRow = new TableRow();
					table.Rows.Add(mainRow);
					mainRow.Height = GetScrollBarSize();
					TableCell horzScrollerCell = new TableCell();
					mainRow.Cells.Add(horzScrollerCell);
					LookAndFeelScrollBar horzScrollBar = new LookAndFeelScrollBar(this, LookAndFeelScrollBarRenderStyle.UltraFlat, LookAndFeelScrollBarOrientation.Horizontal);
					horzScrollBar.Enabled = Enabled;
					horzScrollBar.CreateControlHierarchy();
					horzScrollBar.RegisterID = this.RenderID + "HorzScroll";
					horzScrollBar.ScrollableID = this.RenderID + "scroller";
					horzScrollBar.Width = scrollableWidth;
					horzScrollBar.Height = GetScrollBarSize();
					horzScrollerCell.Controls.Add(horzScrollBar);
					horzScrollerCell.CssClass = "LFScrollBarContainer";
					// Padding cells give the horizontal bar row as many cells as the main row: one
					// under the vertical bar and, in client-side mode, one more under the
					// vertscroller cell.
					if(IsVertScrollBarShown()) {
						if(IsClientSideMode()) {
							horzScrollerCell = new TableCell();
							mainRow.Cells.Add(horzScrollerCell);
						}
						horzScrollerCell = new TableCell();
						mainRow.Cells.Add(horzScrollerCell);
					}
					scrollable.Style.Add("overflow", "hidden");
					if(!scrollableWidth.IsEmpty)
						scrollable.Width = scrollableWidth;
				}
			}
			// Whatever the path, the content div receives an empty borderless table.
			scrollable.Controls.Add(CreateScrollerTable());
		}
		/// <summary>
		/// Builds a full-width row with a hidden-overflow div whose height comes from
		/// GetScrollHeight with internal controls excluded. Outside client-side mode, the div takes
		/// the "vertscroller" id that the vertical LookAndFeelScrollBar targets through
		/// ScrollableID.
		/// </summary>
		private void InitializeVertScroller(ASPxGridItem scrollerItem) {
			scrollerItem.Cells.Add(new TableCell());
			scrollerItem.Cells[0].ColumnSpan = internalColumns.Count;
			scrollerItem.Cells[0].BorderWidth = 0;
			scrollerItem.Cells[0].Style.Add("padding", "0");
			WebControl scrollable = new WebControl(HtmlTextWriterTag.Div);
			scrollerItem.Cells[0].Controls.Add(scrollable);
			if(IsClientSideMode())
				scrollable.Attributes.Add("id", RenderID + "vertscrollarea");
			else
				scrollable.Attributes.Add("id", RenderID + "vertscroller");
			scrollable.Style.Add("overflow", "hidden");
			Unit scrollableHeight = GetScrollHeight(true, false);
			if(!scrollableHeight.IsEmpty)
				scrollable.Height = scrollableHeight;
			scrollable.Controls.Add(CreateScrollerTable());
		}
		#endregion

		#region GroupItem....
		private bool IsFollowedByDataRow(Row row) {
			// Maps the row to its absolute visible index and looks up the next one. The result is
			// true only if that row exists and sits at data-row depth, which equals the group
			// count.
			int absoluteVisibleIndex = GetAbsoluteVisibleIndexByRowIndex(row.Index);
			int rowIndex = GetRowIndexByAbsoluteVisibleIndex(absoluteVisibleIndex + 1);
			return rowIndex >= 0 &&	Rows[rowIndex].Level == GetGroupCount();
		}
		private bool IsLastVisibleRow(Row row) {
			// Scans every later row; true when none of them is visible.
			for(int i = row.Index + 1; i < rows.Count; i++)
				if(rows[i].Visible) return false;
			return true;
		}
		/// <summary>
		/// Lays out cells in order: leading row-button columns, Level indent cells, the expand
		/// button cell, the group column cell spanning the rest, then trailing row-button columns.
		/// With 10 internal columns, one button column at each end, rowBtnColumnCount of 2 and
		/// Level 1, this gives 1 + 1 + 1 + 6 + 1 = 10 cells.
		/// </summary>
		private void InitializeGroupItem(ASPxGridItem groupItem, int itemIndex, bool dataBind) {
			TableCell groupItemCell = null;
			int RowBtnColumns = 0;
			// Stops at the first column that is not a RowBtnBaseColumn, leaving RowBtnColumns as
			// the count of leading button columns.
			for(; internalColumns[RowBtnColumns] is RowBtnBaseColumn; RowBtnColumns++) {
				groupItemCell = internalColumns[RowBtnColumns].CreateCellCore(RowBtnColumns, groupItem);
				internalColumns[RowBtnColumns].InitializeCellCore(groupItemCell, RowBtnColumns, groupItem, dataBind);
				groupItem.Cells.Add(groupItemCell);
			}
			int level = groupItem.Level + 1;
			int i;
			for(i = 0; i < level - 1; i++) {
				groupItemCell = new TableCell();
				internalColumns[i + RowBtnColumns].InitializeCellCore(groupItemCell, i + RowBtnColumns, groupItem, dataBind);
				groupItem.Cells.Add(groupItemCell);
			}
			string image = groupItem.Expanded ? GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", false) : GetImageFullName(Images.ImgExpand, "ebExpand.gif", false); 
			// A LookAndFeelButton is used when there is no template, or when templates are to be
			// placed inside buttons; the template then goes into an ASPxGridExpandBtnCell wrapped
			// by the button. Otherwise, that cell itself becomes the grid cell and holds the
			// template directly.
			if(expandBtnTemplate == null || LayoutOptions.InstantiateTemplatesInButtons) {
				groupItemCell = new TableCell();
				if(!IsIE) groupItemCell.HorizontalAlign = HorizontalAlign.Center;
				ASPxGridExpandBtnCell templateContainer =  null;
				if(expandBtnTemplate != null)
					templateContainer = new ASPxGridExpandBtnCell(this, groupItem, groupItem.Expanded, image, ExpandBtnWidth, ExpandBtnHeight); 
				LookAndFeelButton expandBtn = new LookAndFeelButton(this, templateContainer, LookAndFeelButtonRenderStyle.Office, false);
				expandBtn.Width = ExpandBtnWidth;
				expandBtn.Height = ExpandBtnHeight;
				expandBtn.Enabled = Enabled;
				expandBtn.RegisterID = this.RenderID + "EB";
				groupItemCell.Controls.Add(expandBtn);
				if(expandBtnTemplate == null)
					expandBtn.ImageUrl = image;
				else {
					expandBtnTemplate.InstantiateIn(templateContainer);
					templateContainer.DataBind();
				}
				expandBtn.CreateControlHierarchy();
			} else {
				groupItemCell = new ASPxGridExpandBtnCell(this, groupItem, groupItem.Expanded, image, ExpandBtnWidth, ExpandBtnHeight);
				expandBtnTemplate.InstantiateIn(groupItemCell);
			}
			string groupIndentStyleName = GetActualGroupIndentStyle().CssClass;
			// With no group indent CSS class, the expanded or collapsed style name becomes the
			// class; otherwise the indent class is applied and the expanded or collapsed
			// attributes are copied inline.
			if(groupIndentStyleName == "") {
				groupItemCell.Attributes.Add("class", groupItem.Expanded ? GetExpandBtnExpandedCellStyleName() : GetExpandBtnCollapsedCellStyleName());
			} else {
				groupItemCell.CssClass = groupIndentStyleName;
				HashAttributeCollection style = groupItem.Expanded ? GetExpandBtnExpandedCellStyleAttributes() : GetExpandBtnCollapsedCellStyleAttributes();
				foreach(string attribute in style)
					groupItemCell.Style.Add(attribute, style[attribute]);
			}
			// The cell id combines the row's level and key value with the "EB" marker.
			groupItemCell.Attributes.Add("id", CreateRowID(groupItem.Level, groupItem.KeyValue, "EB", "HTML"));
			if(Enabled)
				groupItemCell.Attributes.Add("onclick", "OnEBCl(event)");
			if(groupItem.Level == 0) {
				// Top-level group rows lose the cell's left border, except in Opera when grid
				// lines between buttons are visible.
				if(!this.IsOpera || !IsGridLinesBetweenButtonVisible()) 
					groupItemCell.Style.Add("border-left-style", "none");
			}
			groupItem.Cells.Add(groupItemCell);

			{
				Column groupColumn = GroupColumns[groupItem.Level]; 
				groupItemCell = groupColumn.CreateCellCore(internalColumns.IndexOf(groupColumn), groupItem);
				// Spans all columns except the row-button columns and the level columns already
				// used by the indent and expand button cells.
				groupItemCell.ColumnSpan = internalColumns.Count - rowBtnColumnCount - level;
				groupColumn.InitializeCellCore(groupItemCell, -1, groupItem, dataBind);
				if(dataBind && LayoutOptions.CorrectGroupItemBorders) {
					groupItemCell.Style.Add("border-left-style", "none");
					// With collapsed borders, the bottom border is dropped unless this is the
					// page's last item or the last visible row, and the top is forced solid. With
					// separate borders, the top is dropped, and the bottom is dropped too when
					// grid lines are visible and a data row follows.
					if(IsBorderCollapse()) {
						if(itemIndex < this.PageSize - 1 && !IsLastVisibleRow(groupItem.Row)) 
							groupItemCell.Style.Add("border-bottom-style", "none");
						groupItemCell.Style.Add("border-top-style", "solid");
					} else {
						groupItemCell.Style.Add("border-top-style", "none");
						if(IsGridLinesBetweenButtonVisible() && IsFollowedByDataRow(groupItem.Row))
							groupItemCell.Style.Add("border-bottom-style", "none");
					}
				}
				groupItem.Cells.Add(groupItemCell);

				// Walks back from the end until a column is not a row-button column, so
				// RowBtnColumns ends at the first trailing button column (or equals Count when
				// there is none).
				RowBtnColumns = internalColumns.Count;				
				for(; internalColumns[RowBtnColumns - 1] is RowBtnBaseColumn; RowBtnColumns--) 
					;
				for(int j = RowBtnColumns; j < internalColumns.Count; j++) {					
					groupItemCell = internalColumns[j].CreateCellCore(j, groupItem);
					internalColumns[j].InitializeCellCore(groupItemCell, j, groupItem, dataBind);
					groupItem.Cells.Add(groupItemCell);					
				}
			}
		}
		#endregion

		internal bool ShowItemPreview(ASPxGridItem item) {
			// True when previews are on and a preview field exists, and either empty previews are
			// allowed or the row's preview value is non-null and not an empty string; a null item,
			// row or data row counts as empty.
			return AppearanceOptions.ShowPreview && previewField != null && (LayoutOptions.ShowEmptyPreview || 
				(item != null && item.Row != null && item.Row.DataControllerRow != null && 
				item.Row.DataControllerRow[previewField.Index] != null && 
					item.Row.DataControllerRow[previewField.Index].ToString() != ""));
		}
		private int GetLeftInternalRowBtnColumnCount() {
			int res = 0;
			// Counts leading row-button columns, bounded by the column count; the result is 0 if
			// the first column is not a button column.
			for(; res < internalColumns.Count && internalColumns[res] is RowBtnBaseColumn; res++) ;
			return res;
		}
	}
}
