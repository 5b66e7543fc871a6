/*
 * Gets the grid's child controls ready for rendering once they have been built, and handles the
 * events and state that go with them. PrepareControlHierarchy sets up the outer frame table and
 * the top and bottom button bars, then calls PrepareItems on gridTable. PrepareItems styles each
 * row by its ItemType and calls itself on the separate items and rows tables through the scroller
 * rows. Bubbled item and embedded-control events are passed to registered handlers, with the item
 * and cell looked up again in the current tree. SaveRowsState packs the row snapshots (first
 * visible, focused, sample, expanded, selected) into an object array for view state.
 */
#region Using directives

using System;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Utils.Editors;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.WebInternalControls.Design;
using DevExpress.Web.ASPxDataControls.Localization;
using DevExpress.Utils;

using DevExpress.Web.ASPxGrid.Resources;
using DevExpress.Web.ASPxGrid.Design;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Summary;
using DevExpress.Data.Helpers;
using DevExpress.Data.Browsing;
using DevExpress.Data.Browsing.Design;

#endregion

namespace DevExpress.Web.ASPxGrid {
#pragma warning disable 1591

	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx {
		#region BubbleEvent from ASPxGridItem
		/// <summary>
		/// Consumes item-command and embedded-control events by returning true even when no handler
		/// is registered, so they stop bubbling here; any other event returns false and keeps
		/// bubbling up.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			if(e is ItemCommandEventArgs || e is EmbeddedControlEventArgs) {
				if(e is ItemCommandEventArgs) {
					ItemCommandEventHandler handler = (ItemCommandEventHandler)Events[EventItemCommand];
					if(handler != null) {
						// The row list is ensured first, and the new args look up item and cell by
						// UniqueID inside this control, so the handler gets controls from the
						// current hierarchy; the as-casts give null when the found control has
						// another type.
						CheckRowListCreated();
						ItemCommandEventArgs args = (ItemCommandEventArgs)e;
						ItemCommandEventArgs newArgs = new ItemCommandEventArgs(FindControl(this, args.Item.UniqueID) as ASPxGridItem, FindControl(this, args.Cell.UniqueID) as ASPxTableCellBase, args.CommandSource, args.OriginalArgs);
						handler(this, newArgs);
					}
				}
				if(e is EmbeddedControlEventArgs) {
					EmbeddedControlEventHandler handler = (EmbeddedControlEventHandler)Events[EventEmbeddedControlEvent];
					if(handler != null) {
						CheckRowListCreated();
						EmbeddedControlEventArgs args = (EmbeddedControlEventArgs)e;
						EmbeddedControlEventArgs newArgs = new EmbeddedControlEventArgs(FindControl(this, args.Item.UniqueID) as ASPxGridItem, FindControl(this, args.Cell.UniqueID) as ASPxTableCellBase, args.EventSource, args.OriginalArgs);
						handler(this, newArgs);
					}
				}
				return true;
			}
			else
				return false;
		}
		#endregion
		#region IPostBackEventHandler Members
		/// <summary>
		/// Acts only when the client option is set and the argument is not empty; the argument is
		/// parsed as a client state string before input events are raised.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			if(this.LayoutOptions.RaisePostBackEventOnClient && !GridUtils.IsEmpty(eventArgument)) {
				ParseClientStateString(eventArgument);
				RaiseInputEvents();
				if(enableCallbacks)
					Page.EnsureRenderPhase();
			}
		}
		#endregion
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets a collection of child controls contained within a grid.")
		]
		public override ControlCollection Controls {
			// Child controls are created before the collection is exposed, so callers never see it
			// empty just because it has not been built yet.
			get {
				EnsureChildControls();
				return base.Controls;
			}
		}
		/// <summary>
		/// Falls back to the parity restored for the focused row when the edit item has no Row.
		/// </summary>
		internal EvenOdd GetEditEvenOdd(Row row) {
			if(row != null) return row.EvenOdd;
			return restoredFocusedEvenOdd;
		}
		/// <summary>
		/// Unlike the Style overload below, this one sets BorderWidth to 0 rather than Unit.Empty.
		/// </summary>
		void ClearBorder(LookAndFeelStyle style) {
			style.BorderColor = Color.Empty;
			style.BorderWidth = 0;
			style.BorderStyle = BorderStyle.NotSet;
		}
		/// <summary>
		/// Runs only for server-side rendering when the rows or items live in a table other than
		/// gridTable. It drops the first cell's left border, the top borders of the row at index
		/// firstTROffset, and the bottom borders of the row at Count - lastTROffset. For example,
		/// with 10 rows and lastTROffset 2, row 8 loses its bottom border. The item's parent must
		/// be a Table.
		/// </summary>
		void CorrectItemCellBorders(ASPxGridItem item, int firstTROffset, int lastTROffset) {
			if(IsServerSideRender()) {
				if(rowsTable != gridTable || itemsTable != gridTable) {
					if (item.Cells.Count > 0) {
						item.Cells[0].Style.Add("border-left-width", "0");																			
						if((item.Parent as Table).Rows.GetRowIndex(item) == firstTROffset)
							for(int i = 0; i < item.Cells.Count; i++)
								item.Cells[i].Style.Add("border-top-width", "0");
						if((item.Parent as Table).Rows.GetRowIndex(item) == (item.Parent as Table).Rows.Count - lastTROffset)
							for(int i = 0; i < item.Cells.Count; i++)
								item.Cells[i].Style.Add("border-bottom-width", "0");
					}
				}
			}
		}
		/// <summary>
		/// Counts rows from the end of the table, starting with 1 for the last row. When rows and
		/// items share a table, a footer and a bottom search item each add one. When that table is
		/// also gridTable, each status bar adds one. For example, footer, bottom search and 2
		/// status bars give 1+1+1+2 = 5.
		/// </summary>
		int GetLastTROffset() {
			int lastTROffset = 1;
			if(rowsTable == itemsTable) {
				if (AppearanceOptions.ShowFooter)
					lastTROffset++;
				if(AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Bottom)
					lastTROffset++;
				if (itemsTable == gridTable)
					lastTROffset += StatusBars.Count;
			}
			return lastTROffset;
		}
		/// <summary>
		/// applyPercentageWidth decides whether a percentage grid width becomes 100% on this table;
		/// frameTable is never given percentage sizes here.
		/// </summary>
		void PrepareItems(Table table, bool applyPercentageWidth) {
			if(ControlStyleCreated) {
				// With a control style, the style and an HTML borderColor attribute are applied;
				// otherwise plain gridlines with no padding or spacing are used.
				table.ApplyStyle(GetActualControlStyle());
				table.Attributes.Add("borderColor", ColorTranslator.ToHtml(GetActualControlStyle().BorderColor));
			}
			else {
				table.GridLines = GridLines.Both;
				table.CellPadding = 0;
				table.CellSpacing = 0;
			}
			if(table != frameTable) {
				if(Width.Type == UnitType.Percentage)
					if (applyPercentageWidth)
						table.Width = Unit.Percentage(100);
				if(Height.Type == UnitType.Percentage)
					table.Height = Unit.Percentage(100);
			}
			if(!IsBorderCollapse())
				table.Style.Add("border-collapse", "separate");
			if(table.Rows.Count > 0) {
				// Status rows consume StatusBars in the order they are found, so the Status rows
				// must appear in the same order as the collection.
				int barIndex = 0;
				for(int i = 0; i < table.Rows.Count; i++) {
					if(table.Rows[i] is ASPxGridItem) {
						ASPxGridItem item = (ASPxGridItem)table.Rows[i];
						// Selection is blocked only on IE with DisableSelection; edit, search and
						// scroller rows are left out so their content can still be selected.
						if (LayoutOptions.DisableSelection && IsIE && item.ItemType != ItemType.EditItem && 
							item.ItemType != ItemType.Search && item.ItemType != ItemType.Scroller && item.ItemType != ItemType.VertScroller)
							item.Attributes.Add("onselectstart", "return OnTRSS(event)");
						LookAndFeelStyle style = null;
						switch(item.ItemType) {
							case ItemType.Title:								
								style = GetActualTitleStyle();
								item.Cells[0].ControlStyle.CopyFrom(style);
								if (IsServerSideRender())
									(item.Cells[0].Controls[0] as WebControl).Style.Add("width", GetPanelWidth(style).ToString());
								break;
							case ItemType.GroupPanel:								
								style = GetActualGroupPanelStyle();
								item.Cells[0].ControlStyle.CopyFrom(style);
								if(GroupColumns.Count > 0) {
									if(IsServerSideRender()) {
										// Walks the nested panel layout: in the first control's
										// inner table, the group panel table sits in row 0, cell
										// 1. Group column j prepares cell j of that table's first
										// row.
										Table groupPanelTable = (item.Cells[0].Controls[0].Controls[0] as Table).Rows[0].Cells[1].Controls[0] as Table;
										groupPanelTable.MergeStyle(GetActualControlStyle());
										groupPanelTable.Rows[0].MergeStyle(GetActualGroupedHeaderStyle());
										for(int j = 0; j < GroupColumns.Count; j++)
											groupColumns[j].PrepareCellCore(groupPanelTable.Rows[0].Cells[j], item);
									}
								}
								else
									if (IsServerSideRender())
										(item.Cells[0].Controls[0] as WebControl).Style.Add("width", GetPanelWidth(style).ToString());
								break;
							case ItemType.Scroller:
								if(!IsNativeScrolling())
									PrepareScroller(item);
								// The scroller row hosts the nested items table, which is prepared
								// recursively; it gets 100% width only when there is no horizontal
								// scroll bar.
								PrepareItems(itemsTable, !IsHorzScrollBarShown());
								break;
							case ItemType.VertScroller:
								PrepareItems(rowsTable, !IsHorzScrollBarShown());
								break;
							case ItemType.Header:
								item.MergeStyle(GetActualHeaderStyle());
								item.Attributes.Add("height", GetHeaderHeight().ToString());
								// Header and search rows use offsets 0 and 1: the top border goes
								// at row 0 and the bottom border at the last row.
								CorrectItemCellBorders(item, 0, 1);
								break;
							case ItemType.Search:
								item.MergeStyle(GetActualSearchItemStyle());
								item.Height = GetSearchItemHeight();
								CorrectItemCellBorders(item, 0, 1);
								break;
							case ItemType.Item:
							case ItemType.AlternatingItem:
								LookAndFeelStyle itemStyle = GetItemStyle(item.ItemType);
								// With no item style or an empty CssClass outside design time, the
								// row gets a generated class name (ScriptID plus "I" or "AI")
								// instead of inline style and height.
								if((itemStyle == null || itemStyle.CssClass == "") && !DesignTime)
									item.CssClass = GetItemCssClassName(item.ItemType);
								else {
									item.MergeStyle(itemStyle);
									item.Attributes.Add("height", ItemHeight.ToString());
								}
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.EditItem:
								// The style is layered: data item style, then alternating style
								// when the parity is Odd, then editItemStyle on top.
								style = new LookAndFeelStyle();
								style.CopyFrom(GetActualDataItemStyle());
								if(GetEditEvenOdd(item.Row) == EvenOdd.Odd)
									style.CopyFrom(GetItemStyle(ItemType.AlternatingItem));
								if(editItemStyle != null)
									style.CopyFrom(editItemStyle);
								item.MergeStyle(style);
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.GroupItem:
								PrepareGroupingItem(item);
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.Footer:
								item.MergeStyle(GetActualFooterItemStyle());
								item.BorderWidth = 0;
								CorrectItemCellBorders(item, 0, 1);
								break;
							case ItemType.Status:
								PrepareStatusBar(item, StatusBars[barIndex]);
								barIndex ++;
								break;
							case ItemType.Preview:
								LookAndFeelStyle previewItemStyle = GetActualPreviewItemStyle();
								if((previewItemStyle == null || previewItemStyle.CssClass == "") && !DesignTime)
									item.CssClass = GetPreviewItemCssClassName();
								else {
									item.MergeStyle(previewItemStyle);
									item.Attributes.Add("height", PreviewHeight.ToString());
								}
								if(previewStyle != null)
									(item.Cells[GroupColumns.Count].ControlStyle as LookAndFeelStyle).Filters.CopyFrom(previewStyle.Filters);
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.Space:
							case ItemType.SynchSpace:
								item.BackColor = GetActualPreviewItemStyle().BackColor;
								break;
						}
						(item.ControlStyle as LookAndFeelStyle).Filters.Clear();
						int count = internalColumns.Count;
						// In header rows, GroupingIndentColumn cells do not advance cellIndex, so
						// the next column prepares the same cell. For example, columns [indent,
						// indent, A] all prepare cell 0.
						if(count > 0 && !cellLessItemTypes.Contains(item.ItemType) && IsServerSideRender()) {
							int cellIndex = 0;
							for(int j = 0; j < count; j++) {
								internalColumns[j].PrepareCellCore(item.Cells[cellIndex], item);
								if(item.ItemType != ItemType.Header || !(internalColumns[j] is GroupingIndentColumn))
									cellIndex ++;
							}
						}
					}
				}
			}
		}
		string GetItemCssClassName(ItemType itemType) {
			return ScriptID + (itemType == ItemType.AlternatingItem ? "AI" : "I");
		}
		string GetPreviewItemCssClassName() {
			return ScriptID + "PI";
		}
		/// <summary>
		/// For alternating rows this builds a new style (data item style overlaid with
		/// alternatingItemStyle); otherwise it returns the data item style object itself.
		/// </summary>
		LookAndFeelStyle GetItemStyle(ItemType itemType) {
			if(itemType == ItemType.AlternatingItem) {
				LookAndFeelStyle style = new LookAndFeelStyle();
				style.CopyFrom(GetActualDataItemStyle());
				if(alternatingItemStyle != null)
					style.CopyFrom(alternatingItemStyle);
				return style;
			}
			else
				return GetActualDataItemStyle();
		}
		/// <summary>
		/// Does nothing when there are no child controls. The frame table's padding, spacing and
		/// border are reset unless single-table rendering is on. When Enabled, the client handlers
		/// and tabindex 0 make the table focusable.
		/// </summary>
		void PrepareControlHierarchy() {
			if(!HasControls()) return;
			if(!LayoutOptions.RenderInSingleTable) {
				frameTable.CellPadding = 0;
				frameTable.CellSpacing = 0;
				frameTable.BorderWidth = 0;
			}
			frameTable.CopyBaseAttributes(this);
			if(Enabled) {
				frameTable.Attributes.Add("onmouseup", "OnTMUp(event, \"" + RenderID + "\")");
				frameTable.Attributes.Add("onfocus", "OnGFocus(\"" + RenderID + "\")");
				frameTable.Attributes.Add("onblur", "OnGLostFocus(\"" + RenderID + "\")");
				frameTable.Attributes.Add("tabindex", "0");
				frameTable.Attributes.Add("onresize", "OnResize(\"" + RenderID + "\")");
			}
			if(!Width.IsEmpty) frameTable.Width = Width;
			if(Height.Type == UnitType.Percentage) frameTable.Height = Height;
			// Top bars are matched to frame rows from the top. Each bar takes one row, plus one
			// more when VerticalIndent is set. For example, [Top with indent, Top] use rows 0 and
			// 2.
			int controlsCount = 0;
			for(int i = 0; i < ButtonBars.Count; i++) {
				ASPxGridItem item = null;
				ButtonBar bar = ButtonBars[i];
				if(bar.VerticalPosition == VerticalPosition.Top) {
					item = frameTable.Rows[controlsCount] as ASPxGridItem;
					item.Cells[0].HorizontalAlign = bar.Style.HorizontalAlign;
					controlsCount ++;
					if(!bar.VerticalIndent.IsEmpty) controlsCount ++;
					PrepareButtonBar(item, bar);
				}
			}
			// Bottom bars are matched from the end, walking the collection backwards. For example,
			// with 8 rows and bottom bars [A, B with indent], B gets row 7 and A gets row 5.
			controlsCount = 1;
			for(int i = ButtonBars.Count - 1; i >= 0; i--) {
				ASPxGridItem item = null;
				ButtonBar bar = ButtonBars[i];
				if(bar.VerticalPosition == VerticalPosition.Bottom) {
					item = frameTable.Rows[frameTable.Rows.Count - controlsCount] as ASPxGridItem;
					item.Cells[0].HorizontalAlign = bar.Style.HorizontalAlign;
					controlsCount ++;
					if(!bar.VerticalIndent.IsEmpty) controlsCount ++;
					PrepareButtonBar(item, bar);
				}
			}
			// The main grid table is prepared last, after the bars, with percentage width allowed.
			PrepareItems(gridTable, true);
		}
		void ClearBorder(Style style) {
			style.BorderStyle = BorderStyle.NotSet;
			style.BorderWidth = Unit.Empty;
			style.BorderColor = Color.Empty;
		}
		/// <summary>
		/// The navigator takes the grid style with its border cleared, then the grid-wide bar
		/// style, then the bar's own. Button and editor styles are layered the same way, and the
		/// grid's client render hooks are passed on.
		/// </summary>
		void PrepareButtonBar(ASPxGridItem item, ButtonBar bar) {
			ASPxDataNavigator navigator = (item.Cells[0].Controls[0] as ASPxDataNavigator);
			navigator.ControlStyle.CopyFrom(ControlStyle);
			ClearBorder(navigator.ControlStyle);
			if(buttonBarStyle != null)
				navigator.ControlStyle.CopyFrom(buttonBarStyle);
			if(bar.StyleInternal != null)
				navigator.ControlStyle.CopyFrom(bar.StyleInternal);
			navigator.LookAndFeel.Parent = LookAndFeel;
			if(barBtnStyle != null)
				navigator.LookAndFeel.ButtonStyle.CopyFrom(barBtnStyle);
			if(bar.ButtonStyleInternal != null)
				navigator.LookAndFeel.ButtonStyle.CopyFrom(bar.ButtonStyleInternal);
			if(barBtnEditorStyle != null)
				navigator.LookAndFeel.EditorStyle.CopyFrom(barBtnEditorStyle);
			if(bar.EditorStyleInternal != null)
				navigator.LookAndFeel.EditorStyle.CopyFrom(bar.EditorStyleInternal);
			navigator.ClientSideEvents.CustomRenderButton = ClientSideEvents.CustomRenderBarBtn;
			navigator.ClientSideEvents.CustomRenderPageIndexButton = ClientSideEvents.CustomRenderPageIndexBtn;
		}
		/// <summary>
		/// The label style starts from the status bar style, overlaid by the bar's own. A non-empty
		/// back color and CSS class are also copied to the navigator's parent cell.
		/// </summary>
		void PrepareStatusBar(ASPxGridItem item, StatusBar bar) {
			ASPxDataNavigator navigator = item.Cells[0].Controls[0] as ASPxDataNavigator;
			navigator.ControlStyle.CopyFrom(ControlStyle);
			ClearBorder(navigator.ControlStyle);
			navigator.LookAndFeel.Parent = LookAndFeel;
			navigator.LookAndFeel.LabelStyle.CopyFrom(GetActualStatusBarStyle());
			if(bar.StyleInternal != null)
				navigator.LookAndFeel.LabelStyle.CopyFrom(bar.StyleInternal);
			if(!(navigator.LookAndFeel.LabelStyle.BackColor.IsEmpty))
				(navigator.Parent as WebControl).BackColor = navigator.LookAndFeel.LabelStyle.BackColor;
			if(navigator.LookAndFeel.LabelStyle.CssClass != "")
				(navigator.Parent as WebControl).CssClass = navigator.LookAndFeel.LabelStyle.CssClass;
			navigator.ClientSideEvents.CustomRenderStatusSection = ClientSideEvents.CustomRenderStatusBarSection;
			navigator.ClientSideEvents.BindStatusSection = ClientSideEvents.BindStatusBarSection;
		}
		/// <summary>
		/// The vertical bar sits in row 0 of the nested table, at cell 2 in client-side mode and
		/// cell 1 otherwise. The horizontal bar sits in row 1, cell 0. When both are shown, the
		/// last cell of the horizontal bar's row is the corner and takes the same background.
		/// </summary>
		void PrepareScroller(ASPxGridItem item) {
			if(IsVertScrollBarShown()) {
				LookAndFeelScrollBar scrollBar = (((item.Cells[0].Controls[0] as Table).Rows[0].Cells[IsClientSideMode() ? 2 : 1]).Controls[0]) as LookAndFeelScrollBar;
				scrollBar.ScrollBarButtonStyle.Assign(ScrollBarButtonStyle);
				scrollBar.PrepareControlHierarchy();
				(scrollBar.Parent as TableCell).BackColor = scrollBar.BackgroundColor;
			}
			if(IsHorzScrollBarShown()) {
				LookAndFeelScrollBar scrollBar = ((((item.Cells[0].Controls[0] as Table).Rows[1].Cells[0]).Controls[0]) as LookAndFeelScrollBar);
				scrollBar.ScrollBarButtonStyle.Assign(ScrollBarButtonStyle);
				scrollBar.PrepareControlHierarchy();
				(scrollBar.Parent as TableCell).BackColor = scrollBar.BackgroundColor;
				if(IsVertScrollBarShown())
					((scrollBar.Parent.Parent.Controls[scrollBar.Parent.Parent.Controls.Count - 1]) as TableCell).BackColor = scrollBar.BackgroundColor;
			}
		}
		/// <summary>
		/// Leading RowBtnBaseColumn columns prepare cells from the start and trailing ones from the
		/// end. offset stops at the first non-button column from the end, which is the cell for the
		/// group column taken by the item's Level. The cell before it holds the expand button. For
		/// example, with 5 cells and one trailing button column, the button is in cell 4, the group
		/// column in cell 3 and the expand button in cell 2.
		/// </summary>
		void PrepareGroupingItem(ASPxGridItem item) {
			Column groupColumn = GroupColumns[item.Level];
			int columnIndex = 0;
			for(; internalColumns[columnIndex] is RowBtnBaseColumn; columnIndex++)
				internalColumns[columnIndex].PrepareCellCore(item.Cells[columnIndex], item);
			int offset = 1;
			for(; internalColumns[internalColumns.Count - offset] is RowBtnBaseColumn; offset++)
				internalColumns[internalColumns.Count - offset].PrepareCellCore(item.Cells[item.Cells.Count - offset], item);
			groupColumn.PrepareCellCore(item.Cells[item.Cells.Count - offset], item);
			// The expand button is styled only when it is not replaced by a template or templates
			// are instantiated inside buttons; a null cast skips it.
			if (ExpandBtnTemplate == null ||  LayoutOptions.InstantiateTemplatesInButtons) {
				LookAndFeelButton btn = item.Cells[item.Cells.Count - offset - 1].Controls[0] as LookAndFeelButton;
				if (btn != null)
					btn.ButtonStyle.Assign(GetActualExpandBtnStyle());
			}
		}		
		/// <summary>
		/// After child controls are restored, focus is compared by ItemIndex; otherwise by
		/// AbsoluteIndex.
		/// </summary>
		internal bool IsItemFocused(ASPxGridItem item) {
			if (childControlsRestored)
				return item.ItemIndex == focusedItemIndex;
			return item.AbsoluteIndex == focusedIndex;
		}
		/// <summary>
		/// Slots: 0 first visible, 1 focused, 2 sample row (insert mode only), 3 expanded rows
		/// (null when none), 4 selected rows (only for multi-select outside client-side mode).
		/// </summary>
		object SaveRowsState() {
			bool saveSelection = IsMultiSelect() && !IsClientSideMode();
			int length = saveSelection ? 5 : 4;
			object[] states = new object[length];
			object[] expandedStates = null;
			// When children were built this request rather than restored, the snapshots are
			// rebuilt as writable copies of the live rows and the from-input flags are reset;
			// otherwise the earlier snapshots are saved as they are.
			if(childControlsCreated && !childControlsRestored) {
				if(firstVisibleIndex >= 0) {
					restoredFirstVisible = CreateWritableRow(rows[firstVisibleIndex]);
				} else
					restoredFirstVisible = null;
				if(restoredExpandedRows == null)
					restoredExpandedRows = new RowArray();
				else
					restoredExpandedRows.Clear();
				for(int i = 0; i < rows.Count; i++)
					if (rows[i].Expanded)
						restoredExpandedRows.Add(CreateWritableRow(rows[i]));
				expandedRestoredFromInput = false;
				if(saveSelection) {
					if(restoredSelectedRows == null)
						restoredSelectedRows = new RowArray();
					else
						restoredSelectedRows.Clear();
					for(int i = 0; i < SelectedRows.Count; i++)
						restoredSelectedRows.Add(CreateWritableRow(selectedRows[i]));
					selectedRestoredFromInput = false;
				}
			}
			if(restoredFirstVisible != null)
				states[0] = ((IStateManager)restoredFirstVisible).SaveViewState();
			if(restoredFocusedRow != null)
				states[1] = ((IStateManager)restoredFocusedRow).SaveViewState();
			if(restoredSampleRow != null && DevExpress.Web.ASPxDataControls.Internal.Utils.IsInsertMode(this.DataMode))
				states[2] = ((IStateManager)restoredSampleRow).SaveViewState();
			if(restoredExpandedRows != null && restoredExpandedRows.Count > 0) {
				expandedStates = new object[restoredExpandedRows.Count];
				for(int i = 0; i < restoredExpandedRows.Count; i ++)
					expandedStates[i] = ((IStateManager)restoredExpandedRows[i]).SaveViewState();
			}
			states[3] = expandedStates;
			// Unlike the expanded slot, an empty selection is stored as an empty array, not null.
			if(saveSelection && restoredSelectedRows != null) {
				object[] selectionStates = new object[restoredSelectedRows.Count];
				for(int i = 0; i < restoredSelectedRows.Count; i++) {
					selectionStates[i] = ((IStateManager)restoredSelectedRows[i]).SaveViewState();
				}
				states[4] = selectionStates;
			}
			return states;
		}
		/// <summary>
		/// Control state is the same object as the view state.
		/// </summary>
		public object SaveControlState() {
			return SaveViewState();
		}
	}
#pragma warning restore 1591
}
