/*
 * Builds the grid's server-side table structure: the scroll areas and scroll bars, the group rows,
 * the preview rows, and the widths used to size them. InitializeScroller and
 * InitializeVertScroller each fill a grid item's single cell with a div whose id is RenderID plus
 * a suffix. Client script handlers and scroll bar ScrollableID values find those divs by these
 * ids. GetScrollHeight turns the grid Height into a scroll area height, and
 * GetTotalColumnsWidthInternal sums the column widths for GetTotalWidth and GetPanelWidth.
 * InitializeGroupItem and InitializePreviewItem set each cell's ColumnSpan so that every row
 * covers exactly internalColumns.Count columns.
 */
using System;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		/// <summary>
		/// Returns a height only when Height is not a percentage and HeightUnitsIdentic holds; for
		/// example, Height 400px with GetControlsHeight giving 60 yields 340px. Otherwise it
		/// returns Unit.Empty, and callers then leave the height unset.
		/// </summary>
		private Unit GetScrollHeight(bool internalHeight, bool forScript) {
			if(!Height.Type.Equals(UnitType.Percentage) && HeightUnitsIdentic(Height, true)) {
				if(!Height.IsEmpty) 
					return new Unit(Height.Value - GetControlsHeight(false, internalHeight), Height.Type);
				// With no explicit Height, client-side mode sizes the area from the items' height,
				// adding the internal controls unless internalHeight is set; forScript callers get
				// Empty instead.
				if(IsClientSideModeInternal() && !forScript)
					return new Unit(GetItemsHeight() + (internalHeight? 0: GetInternalControlsHeight(false)), ItemHeight.Type);
			}
			return Unit.Empty;
		}
		/// <summary>
		/// Gives the scroller div its inner table, which has no rows and a zero border.
		/// </summary>
		private Table CreateScrollerTable() {
			Table result = new Table();
			result.Style.Add("border-width", "0");
			return result;
		}
		/// <summary>
		/// Puts one padding-free cell in scrollerItem and builds either native browser scrolling or
		/// custom LookAndFeelScrollBar controls around a div with id RenderID + "scroller".
		/// </summary>
		private void InitializeScroller(ASPxGridItem scrollerItem) {
			scrollerItem.Cells.Add(new TableCell());
			scrollerItem.Cells[0].BorderWidth = 0;
			scrollerItem.Cells[0].Style.Add("padding", "0");
			

			WebControl scroller = new WebControl(HtmlTextWriterTag.Div);
			scroller.Attributes.Add("id", RenderID + "scroller");
			Unit scrollWidth = Utils.CheckUnitPercentage(GetScrollWidth());
			

			if(IsNativeScrolling()) {
				// native scrolling
				WebControl vertBuddy = null;
				// In client-side mode the vertical scrolling happens in a separate "vertscroller"
				// div next to the content div; that div only holds an image as tall as all rows.
				if(IsClientSideMode() && IsVertScrollBarShown()) {
					Table table = CreateTable();
					if(IsNetscape) {
						if(Width.Type.Equals(UnitType.Percentage))
							table.Width = Unit.Percentage(100.0);
					}
					scrollerItem.Cells[0].Controls.Add(table);
					
					table.Rows.Add(new TableRow());
					table.Rows[0].Cells.Add(new TableCell());
					table.Rows[0].Cells.Add(new TableCell());
					table.Rows[0].Cells[1].VerticalAlign = VerticalAlign.Top;
					
					vertBuddy = new WebControl(HtmlTextWriterTag.Div);
					vertBuddy.Attributes.Add("id", RenderID + "vertscroller");
					

					WebControl image = new WebControl(HtmlTextWriterTag.Img);
					image.Attributes.Add("src", GetImageFullName("1x1.gif", "1x1.gif", false));
					// The spacer height is Rows.Count times ItemHeight, for example 50 rows of 20
					// give 1000, so the div's scroll range matches the full row set.
					image.Style.Add("height", (Rows.Count * ItemHeight.Value).ToString());
					image.Style.Add("width", "0");
					image.BorderWidth = 0;
					vertBuddy.Controls.Add(image);
					

					if(IsNetscape) {
						if(Width.Type.Equals(UnitType.Percentage))
							table.Rows[0].Cells[0].Width = Unit.Percentage(100.0);
					}
					table.Rows[0].Cells[0].Controls.Add(scroller);
					table.Rows[0].Cells[1].Controls.Add(vertBuddy);
					
					table.Rows[0].Cells[1].HorizontalAlign = HorizontalAlign.Right;
				} else {
					scrollerItem.Cells[0].Controls.Add(scroller);
					// One div scrolls both ways here, so the overflow settings below apply to the
					// same control, and the check at the onscroll step skips a second handler.
					vertBuddy = scroller;
				}

				Unit scrollHeight = GetScrollHeight(false, false);
			
				// Under Netscape, or with both bars, both divs get overflow auto; width goes on
				// the content div and height on the vertical one.
				if(IsNetscape || ScrollBars == ScrollBars.Both) {
					scroller.Style.Add("overflow", "auto");
					vertBuddy.Style.Add("overflow", "auto");
					if(!scrollHeight.IsEmpty)
						vertBuddy.Height = scrollHeight;
					if(!scrollWidth.IsEmpty)
						scroller.Width = scrollWidth;
				}
				else if(IsVertScrollBarShown()) {
					vertBuddy.Style.Add("overflow-y", "auto");
					if(!scrollHeight.IsEmpty)
						vertBuddy.Height = scrollHeight;
				}
				else {
					scroller.Style.Add("overflow-x","auto");
					if(!scrollWidth.IsEmpty)
						scroller.Width = scrollWidth;
				}

				// Scroll handlers are attached only when the grid is enabled; the separate
				// vertical div reports through OnScroll, while the content div reports through
				// AfterScroll.
				if(Enabled) {
					scroller.Attributes.Add("onscroll", "AfterScroll(\"" + RenderID + "\")");
					if(vertBuddy != scroller) {
						vertBuddy.Attributes.Add("onscroll", "OnScroll(\"" + RenderID + "\")");
					}
				}
			} else {
				// non-native scrolling
				Table table = CreateTable();
				// A percentage grid width makes the layout table fill its container.
				if(Width.Type.Equals(UnitType.Percentage))
					table.Width = Unit.Percentage(100.0);
				table.BorderWidth = 0;
				scrollerItem.Cells[0].Controls.Add(table);
				TableRow row = new TableRow();
				table.Rows.Add(row);
				row.Cells.Add(new TableCell());
				row.Cells[0].Controls.Add(scroller);
				row.Cells[0].BorderWidth = 0;
				
				// Builds the vertical bar column. In client-side mode, a hidden zero-width
				// "vertscroller" div in its own cell comes first, sized with the internal height
				// and stretched by a spacer image.
				if(IsVertScrollBarShown()) {
					TableCell cell = new TableCell();
					row.Cells.Add(cell);

					if(IsClientSideMode()) {
						WebControl div = new WebControl(HtmlTextWriterTag.Div);
						div.Attributes.Add("id", RenderID + "vertscroller");
						div.Style.Add("overflow", "hidden");
						div.Width = 0;
						div.Height = GetScrollHeight(true, false);
						cell.Controls.Add(div);
						
						WebControl image = new WebControl(HtmlTextWriterTag.Img);
						image.Attributes.Add("src", GetImageFullName("1x1.gif", "1x1.gif", false));
						image.Style.Add("height", (Rows.Count * ItemHeight.Value).ToString());
						image.BorderWidth = 0;
						div.Controls.Add(image);

						cell = new TableCell();
						row.Cells.Add(cell);
					}
					
					cell.Width = GetScrollBarSize();
					cell.HorizontalAlign = HorizontalAlign.Right;
					cell.VerticalAlign = VerticalAlign.Top;
					LookAndFeelScrollBar vertScrollBar = new LookAndFeelScrollBar(this, LookAndFeelScrollBarRenderStyle.Default, LookAndFeelScrollBarOrientation.Vertical);
					vertScrollBar.Enabled = Enabled;
					vertScrollBar.CreateControlHierarchy();
					vertScrollBar.RegisterID = RenderID + "VertScroll";
					// In client-side mode this id is the div created just above; otherwise it is
					// the div that InitializeVertScroller creates.
					vertScrollBar.ScrollableID = RenderID + "vertscroller";
					vertScrollBar.Height = GetScrollHeight(false, false);
					vertScrollBar.Width = GetScrollBarSize();
					cell.CssClass = "LFScrollBarContainer";
					cell.Controls.Add(vertScrollBar);
				}

				if(IsHorzScrollBarShown()) {
					row = new TableRow();
					table.Rows.Add(row);
					row.Height = GetScrollBarSize();
					TableCell cell = new TableCell();
					row.Cells.Add(cell);
					LookAndFeelScrollBar horzScrollBar = new LookAndFeelScrollBar(this, LookAndFeelScrollBarRenderStyle.Default, LookAndFeelScrollBarOrientation.Horizontal);
					horzScrollBar.Enabled = Enabled;
					horzScrollBar.CreateControlHierarchy();
					horzScrollBar.RegisterID = RenderID + "HorzScroll";
					horzScrollBar.ScrollableID = RenderID + "scroller";
					horzScrollBar.Width = scrollWidth;
					horzScrollBar.Height = GetScrollBarSize();
					cell.Controls.Add(horzScrollBar);
					cell.CssClass = "LFScrollBarContainer";

					// These filler cells give the horizontal bar row the same number of cells as
					// the first row: one for the vertical bar cell, plus one for the hidden div
					// cell in client-side mode.
					if(IsVertScrollBarShown()) {
						if(IsClientSideMode()) {
							cell = new TableCell();
							row.Cells.Add(cell);
						}
						cell = new TableCell();
						row.Cells.Add(cell);
					}
					// The custom bar drives horizontal scrolling, so the div hides its own
					// overflow.
					scroller.Style.Add("overflow", "hidden");

					if(!scrollWidth.IsEmpty)
						scroller.Width = scrollWidth;
				}
			}

			// In every mode, the scroller div ends with the empty table from CreateScrollerTable.
			scroller.Controls.Add(CreateScrollerTable());
		}
		/// <summary>
		/// Builds a hidden-overflow div across all internal columns. In client-side mode its id is
		/// "vertscrollarea", because InitializeScroller already creates a "vertscroller" div in
		/// that mode; otherwise this div is the one the vertical scroll bar targets.
		/// </summary>
		private void InitializeVertScroller(ASPxGridItem scrollerItem) {
			scrollerItem.Cells.Add(new TableCell());
			scrollerItem.Cells[0].ColumnSpan = internalColumns.Count;
			scrollerItem.Cells[0].BorderWidth = 0;
			scrollerItem.Cells[0].Style.Add("padding", "0");

			WebControl scroller = new WebControl(HtmlTextWriterTag.Div);
			scrollerItem.Cells[0].Controls.Add(scroller);
			if(IsClientSideMode())
				scroller.Attributes.Add("id", RenderID + "vertscrollarea");
			else
				scroller.Attributes.Add("id", RenderID + "vertscroller");
			
			scroller.Style.Add("overflow", "hidden");
			// Uses the internal height, which leaves out the internal controls in client-side
			// mode, and sets it only when non-empty.
			Unit scrollHeight = GetScrollHeight(true, false);
			if(!scrollHeight.IsEmpty)
				scroller.Height = scrollHeight;

			scroller.Controls.Add(CreateScrollerTable());
		}
		/// <summary>
		/// Looks up the next row by absolute visible index. It returns true only when that row
		/// exists and its Level equals the group count; with two grouping levels, a following Level
		/// 2 row counts, while a Level 1 group row does not.
		/// </summary>
		private bool IsFollowedByDataRow(Row row) {
			int index = GetAbsoluteVisibleIndexByRowIndex(row.Index);
			int nextIndex = GetRowIndexByAbsoluteVisibleIndex(index + 1);
			return (nextIndex >= 0) && (Rows[nextIndex].Level == GetGroupCount());
		}
		/// <summary>
		/// Returns true when no row after this one is visible, including when it is the last row.
		/// </summary>
		private bool IsLastVisibleRow(Row row) {
			for(int i = row.Index + 1; i < rows.Count; i ++)
				if(rows[i].Visible) return false;
			return true;
		}
		/// <summary>
		/// Lays out a group row in this order: the leading row-button cells, one indent cell per
		/// outer level, the expand button cell, the group value cell spanning the rest, and then
		/// the trailing row-button cells.
		/// </summary>
		private void InitializeGroupItem(ASPxGridItem groupItem, int itemIndex, bool dataBind) {
			TableCell cell = null;
			int index;
			// Stops at the first column that isn't a RowBtnBaseColumn, so it needs at least one
			// such column.
			for(index = 0; internalColumns[index] is RowBtnBaseColumn; index ++) {
				cell = internalColumns[index].CreateCellCore(index, groupItem);
				internalColumns[index].InitializeCellCore(cell, index, groupItem, dataBind);
				groupItem.Cells.Add(cell);
			}

			// A row at Level L gets L indent cells, which use the columns after the leading
			// row-button ones; only InitializeCellCore styles them, without CreateCellCore.
			int columnIndex = groupItem.Level + 1;
			for(int i = 0; i < columnIndex - 1; i ++) {
				cell = new TableCell();
				
				internalColumns[i + index].InitializeCellCore(cell, i + index, groupItem, dataBind);
				groupItem.Cells.Add(cell);
			}
			
			string src = (groupItem.Expanded) ? GetImageFullName(Images.ImgCollapse, "ebCollapse.gif", false) : GetImageFullName(Images.ImgExpand, "ebExpand.gif", false);
			// There are three paths. With no template, a LookAndFeelButton shows the expand or
			// collapse image. With a template and InstantiateTemplatesInButtons, the template is
			// data-bound inside the button. Otherwise the template cell itself becomes the table
			// cell.
			if(expandBtnTemplate == null || LayoutOptions.InstantiateTemplatesInButtons) {
				cell = new TableCell();
				if(IsNetscape)
					cell.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Center;
				ASPxGridExpandBtnCell expandBtnCell = null;
				if(expandBtnTemplate != null)
					expandBtnCell = new ASPxGridExpandBtnCell(this, groupItem, groupItem.Expanded, src, ExpandBtnWidth, ExpandBtnHeight);
				LookAndFeelButton expandBtn = new LookAndFeelButton(this, expandBtnCell, LookAndFeelButtonRenderStyle.Default, false);
				expandBtn.Width = ExpandBtnWidth;
				expandBtn.Height = ExpandBtnHeight;
				expandBtn.Enabled = Enabled;
				expandBtn.RegisterID = RenderID + "EB";
				cell.Controls.Add(expandBtn);
				if(expandBtnTemplate == null) {
					expandBtn.ImageUrl = src;
				} else {
					expandBtnTemplate.InstantiateIn(expandBtnCell);
					expandBtnCell.DataBind();
				}
				expandBtn.CreateControlHierarchy();
			} else {
				cell = new ASPxGridExpandBtnCell(this, groupItem, groupItem.Expanded, src, ExpandBtnWidth, ExpandBtnHeight);
				expandBtnTemplate.InstantiateIn(cell);
			}
			
			// With no indent CSS class, the expanded or collapsed style name becomes the class;
			// otherwise the indent class is used and the expanded or collapsed attributes are
			// copied inline.
			string className = GetActualGroupIndentStyle().CssClass;
			if(className == "") {
				cell.Attributes.Add("class", groupItem.Expanded? GetExpandBtnExpandedCellStyleName(): GetExpandBtnCollapsedCellStyleName());
			} else {
				cell.CssClass = className;
				StyleAttributeCollection attributes = groupItem.Expanded? 
					GetExpandBtnExpandedCellStyleAttributes():
					GetExpandBtnCollapsedCellStyleAttributes();
				foreach(string attrName in attributes)
					cell.Style.Add(attrName, attributes[attrName]);
			}
			// The id combines level, key value and "EB" so the OnEBCl click handler can tell which
			// group was clicked.
			cell.Attributes.Add("id", CreateRowID(groupItem.Level, groupItem.KeyValue, "EB"));
			if(Enabled)
				cell.Attributes.Add("onclick", "OnEBCl(event)");
			if(groupItem.Level == 0)
				cell.Style.Add("border-left-style", "none");

			groupItem.Cells.Add(cell);
			
			Column groupColumn = GroupColumns[groupItem.Level];
			cell = groupColumn.CreateCellCore(internalColumns.IndexOf(groupColumn), groupItem);
			// For example, with 8 internal columns, 1 row-button column and Level 1, columnIndex
			// is 2 and the span is 5, because 1 button + 1 indent + 1 expand + 5 = 8.
			cell.ColumnSpan = internalColumns.Count - rowBtnColumnCount - columnIndex;
			groupColumn.InitializeCellCore(cell, -1, groupItem, dataBind);
			// Under collapsed borders, the bottom border is dropped unless this is the page's last
			// item or the last visible row, and the top border is forced solid. Otherwise the top
			// border is dropped, and the bottom is dropped before a data row when grid lines
			// between buttons show.
			if(dataBind && LayoutOptions.CorrectGroupItemBorders) {
				cell.Style.Add("border-left-style", "none");
				if(IsBorderCollapse()) {
					if(itemIndex < PageSize - 1 && !IsLastVisibleRow(groupItem.Row))
						cell.Style.Add("border-bottom-style", "none");
					cell.Style.Add("border-top-style", "solid");
				} else {
					cell.Style.Add("border-top-style", "none");
					if(IsGridLinesBetweenButtonVisible() && IsFollowedByDataRow(groupItem.Row))
						cell.Style.Add("border-bottom-style", "none");
				}
			}
			groupItem.Cells.Add(cell);

			// The empty loop walks back from the end to the first trailing row-button column; it
			// relies on some earlier column not being a row-button column.
			for(columnIndex = internalColumns.Count; internalColumns[columnIndex - 1] is RowBtnBaseColumn; columnIndex --);

			for(int i = columnIndex; i < internalColumns.Count; i++) {
				cell = internalColumns[i].CreateCellCore(i, groupItem);
				internalColumns[i].InitializeCellCore(cell, i, groupItem, dataBind);
				groupItem.Cells.Add(cell);
			}
		}
		/// <summary>
		/// Shows the preview when previews are on and a preview field is set, and either empty
		/// previews are allowed or the row's preview value is non-null with non-empty text.
		/// </summary>
		internal bool ShowItemPreview(ASPxGridItem item) {
			return AppearanceOptions.ShowPreview && previewField != null &&
				(LayoutOptions.ShowEmptyPreview || (
				item != null && item.Row != null && item.Row.DataControllerRow != null &&
				item.Row.DataControllerRow[previewField.Index] != null && item.Row.DataControllerRow[previewField.Index].ToString() != ""));
		}
		/// <summary>
		/// Counts the leading RowBtnBaseColumns and returns internalColumns.Count if every column
		/// is one.
		/// </summary>
		private int GetLeftInternalRowBtnColumnCount() {
			int columnIndex = 0;
			while((columnIndex < internalColumns.Count) && (internalColumns[columnIndex] is RowBtnBaseColumn)) columnIndex++;
			return columnIndex;
		}
		/// <summary>
		/// Builds a preview row with one indent cell per group column, then a preview cell spanning
		/// the rest; for example, 8 columns with 1 row button and 2 groups give a span of 5.
		/// </summary>
		private void InitializePreviewItem(ASPxGridItem previewItem, bool dataBind) {
			int leftInternalRowBtnColumnCount = GetLeftInternalRowBtnColumnCount();
			if(leftInternalRowBtnColumnCount < internalColumns.Count) {
				TableCell cell;
				int groupCount = GroupColumns.Count;
				for(int i = 0; i < groupCount; i++) {
					cell = new TableCell();
					internalColumns[i + leftInternalRowBtnColumnCount].InitializeCellCore(cell, i + leftInternalRowBtnColumnCount, previewItem, dataBind);
					previewItem.Cells.Add(cell);
				}
				cell = new ASPxGridPreviewCell(this, previewItem, PreviewHeight);
				// Without a template, the text arrives on DataBinding, either through a
				// PreviewControl or, under DirectRender, straight onto the cell. At design time,
				// style attributes go inline instead of a CSS class.
				if(previewTemplate == null) {
					if(!LayoutOptions.DirectRender) {
						PreviewControl cont = new PreviewControl();
						if(!DesignTime) cont.CssClass = GetPreviewControlsStyleName();
						else AddStyleAttributes(cont.Style, GetPreviewControlsStyleAttributes());
						cont.DataBinding += new EventHandler(OnDataBindPreview);
						cell.Controls.Add(cont);
					} else
						cell.DataBinding += new EventHandler(OnDataBindPreview);
				}
				else {
					((cell as ASPxGridPreviewCell)).DataItem = previewItem.DataItem;
					// DataItem was set just before this so that template bindings can read it.
					previewTemplate.InstantiateIn(cell);
				}
				cell.ColumnSpan = internalColumns.Count - rowBtnColumnCount - GroupColumns.Count;
				if(!IsGridLinesBetweenButtonVisible()) {
					if(GroupColumns.Count == 0)
						cell.Style.Add("border-left-style", "none");
					cell.Style.Add("border-top-style", "none");
				}
				previewItem.Cells.Add(cell);
			}
		}
		/// <summary>
		/// Finds the owning ASPxGridItem through NamingContainer for a PreviewControl, skipping one
		/// ASPxTableCellBase, or through Parent for a cell. It then writes the item's DataItem
		/// text, cut to PreviewMaxLength when that is positive; for example, with a limit of 10, a
		/// 25-character text keeps its first 10 characters.
		/// </summary>
		protected virtual void OnDataBindPreview(object sender, EventArgs e) {
			ASPxGridItem item = null;
			if(sender is PreviewControl) {
				Control ctrl = (sender as PreviewControl).NamingContainer;
				if(ctrl is ASPxTableCellBase)
					ctrl = ctrl.NamingContainer;
				if(ctrl is ASPxGridItem)
					item = ctrl as ASPxGridItem;
			}
			if(sender is TableCell)
				item = (sender as TableCell).Parent as ASPxGridItem;
			if(item != null && item.DataItem != null) {
				string str = item.DataItem.ToString();
				if(PreviewMaxLength > 0 && str.Length > PreviewMaxLength)
					str = str.Remove(PreviewMaxLength, str.Length - PreviewMaxLength);
				if(sender is PreviewControl) (sender as PreviewControl).Text = str;
				if(sender is TableCell) (sender as TableCell).Text = str;
			}
		}
		/// <summary>
		/// Sums the widths of the counted columns. In pixels, each column also adds CellPadding +
		/// CellSpacing, and under IE two inner borders. For example, two visible 100px columns with
		/// padding 2, no spacing and no indicator outside IE give 204px; one 20px group indent then
		/// adds 22, for 226px.
		/// </summary>
		private Unit GetTotalColumnsWidthInternal(ColumnArray columnArray, bool includeRowBtnColumns, int excludeGroupIndentCount) {
			Unit res = Unit.Empty;
			if(AppearanceOptions.ShowIndicator) {
				if(includeRowBtnColumns) {
					res = IndicatorWidth;
					if(Browser.BrowserType == BrowserType.IE && Utils.UnitIsPixel(res))
						res = Utils.UnitInc(res, innerBorderWidth * 2);
				}
			}
				
			for(int i = 0; i < columnArray.Count; i++) {
				if(!(columnArray[i] is RowBtnBaseColumn) || includeRowBtnColumns) {
					if(columnArray[i].VisibleIndex >= 0 || AutoGenerateColumns) {
						// The first counted width seeds the sum, so nothing is ever added to an
						// empty unit.
						if(res.IsEmpty) {
							res = columnArray[i].Width;
						} else {
							res = Utils.UnitAdd(res, columnArray[i].Width);
						}if(Utils.UnitIsPixel(res))
							res = Utils.UnitInc(res, CellPadding + CellSpacing);

						if(Browser.BrowserType == BrowserType.IE && Utils.UnitIsPixel(res))
							res = Utils.UnitInc(res, innerBorderWidth * 2);
					}
				}
			}
			if(groupColumns != null) {
				// excludeGroupIndentCount takes indents out of the count; each remaining indent
				// adds GroupRowIndent plus its padding, spacing and IE border allowance.
				int groupCount = groupColumns.Count - excludeGroupIndentCount;
				res = Utils.UnitAdd(res, Utils.UnitMul(GroupRowIndent, groupCount));
				if(Utils.UnitIsPixel(res))
					res = Utils.UnitInc(res, (CellPadding + CellSpacing) * groupCount);

				if(Browser.BrowserType == BrowserType.IE && Utils.UnitIsPixel(res))
					res = Utils.UnitInc(res, innerBorderWidth * 2 * groupCount);
			}
			return res;
		}
		/// <summary>
		/// Gives a total only when WidthUnitsIdentic holds for the column array; otherwise Empty.
		/// </summary>
		private Unit GetTotalColumnsWidth(bool includeRowBtnColumns, int excludeGroupIndentCount) {
			ColumnArray colArray = GetColumnArray();
			if(WidthUnitsIdentic(colArray, Unit.Empty, false))
				return GetTotalColumnsWidthInternal(colArray, includeRowBtnColumns, excludeGroupIndentCount);

			return Unit.Empty;
		}
		/// <summary>
		/// An explicit Width always wins. Otherwise it sums all columns including row buttons and
		/// every indent, adds the custom bar size when a non-native vertical bar shows, and then
		/// adds one more padding plus spacing in pixels.
		/// </summary>
		private Unit GetTotalWidth() {
			if(!Width.IsEmpty)
				return Width;

			ColumnArray colArray = GetColumnArray();
			if(WidthUnitsIdentic(colArray, Unit.Empty, false)) {
				Unit res = GetTotalColumnsWidthInternal(colArray, true, 0);
				if(IsVertScrollBarShown() && !IsNativeScrolling()) {
					res = Utils.UnitAdd(res, GetScrollBarSize());
					if(Browser.BrowserType == BrowserType.IE && Utils.UnitIsPixel(res))
						res = Utils.UnitInc(res, innerBorderWidth * 2);
				}
				if(Utils.UnitIsPixel(res))
					res = Utils.UnitInc(res, CellPadding + CellSpacing);

				return res;
			}
			return Unit.Empty;
		}
		/// <summary>
		/// Gives the layout tables zero padding, spacing and border, so their size is set only by
		/// their content.
		/// </summary>
		internal Table CreateTable() {
			Table table = new Table();
			table.CellPadding = 0;
			table.CellSpacing = 0;
			table.BorderWidth = 0;
			return table;
		}
		/// <summary>
		/// Returns the style's client width for a fixed, non-percentage total when
		/// FixGroupPanelWidth is set and a style is given; otherwise returns 100%.
		/// </summary>
		private Unit GetPanelWidth(LookAndFeelStyle style) {
			Unit totalWidth = GetTotalWidth();
			if(style != null && LayoutOptions.FixGroupPanelWidth && !totalWidth.IsEmpty && !totalWidth.Type.Equals(UnitType.Percentage))
				return style.GetClientWidth(totalWidth);
			return Unit.Percentage(100);
		}
	}
}
