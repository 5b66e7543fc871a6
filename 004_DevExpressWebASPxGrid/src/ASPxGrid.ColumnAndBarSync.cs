/*
 * Keeps a server-side grid's columns, rows and bars consistent as options, columns, sorting and
 * grouping change. Option and bar changes flow through paired sync methods, guarded by
 * inBarsSynchronization, so grid properties and the ButtonBars/StatusBars collections update each
 * other without echoing back. Column insert, move and remove helpers renumber the internal index
 * of every shifted entry, then reset cached controls or row lists so they are rebuilt later. Rows
 * sit in one flat list where a group row is followed by its deeper-Level descendants, so parents,
 * children, expansion and visible positions are all found by scanning it. Saved expanded,
 * selected, focused and first-visible rows carry state across requests and have their levels
 * shifted when group columns change.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid
{
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController,
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner,
		IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator
	{
		#region Columns Logic
		/// <summary>
		/// Shows every grouped column that is currently hidden (VisibleIndex &lt; 0) when
		/// showGroupedColumns is true, and otherwise hides every grouped column that is visible.
		/// Every group column must be a BoundColumn here, because the cast throws for any other
		/// column type.
		/// </summary>
		private void CorrectGroupedVisibleIndexes(bool showGroupedColumns)
		{
			if (showGroupedColumns)
			{
				for (int i = 0; i < GroupColumns.Count; i++)
				{
					if (GroupColumns[i].VisibleIndex < 0)
						((BoundColumn)GroupColumns[i]).ShowGroupedColumn();
				}
			}
			else
			{
				for (int i = 0; i < GroupColumns.Count; i++)
				{
					if (GroupColumns[i].VisibleIndex >= 0)
						((BoundColumn)GroupColumns[i]).HideGroupedColumn();
				}
			}
		}
		#endregion
		
		#region IOptionsOwner Implementation

		/// <summary>
		/// Runs on any option change and reapplies every option-dependent setting, not only the one
		/// named. It ends by marking controls for recreation and pushing the options to the data
		/// controller.
		/// </summary>
		void IOptionsOwner.OptionsChanged(Options options, string optionName)
		{
			if (BehaviorOptions.SynchronizeWidth || BehaviorOptions.KeepWidth)
			{
				CorrectHeightWidth(true);
			}
			// PageSize 0 means no paging: GetLastVisibleIndex then returns the last row and
			// GetActualVisibleCount returns every visible row.
			if (BehaviorOptions.ClientSideExpanding)
			{	// to show all rows
				PageSize = 0;
			}
			// These two checks act only when the option and the defStylesPropsInitialized flag
			// disagree, so repeated option changes do not initialize or uninitialize the default
			// styles twice.
			if (this.LayoutOptions.InitializeDefStylesProps && !defStylesPropsInitialized)
			{
				InitializeDefStylesProps();
			}
			if (!this.LayoutOptions.InitializeDefStylesProps && defStylesPropsInitialized)
			{
				UninitializeDefStylesProps();
			}
			// When multi-selection is switched on after initialization and the focused row is
			// missing from SelectedRows, the focused row is passed to RowSelectedChanged. That
			// method adds or removes it according to its own Selected flag and records the result
			// in the restored selection.
			if (options == behaviorOptions 
				&& optionName == "EnableMultiSelection" && Initialized 
				&& behaviorOptions.EnableMultiSelection && FocusedRow != null &&
				SelectedRows.IndexOf(FocusedRow) == -1)
			{
				RowSelectedChanged(FocusedRow);
			}
			// Grid-to-bar sync runs after the options above are applied, so the bars reflect the
			// new Show* values.
			SyncGridToButtonBars(); 
			SyncGridToStatusBars(); 
			if (AppearanceOptions.ShowPreview && rowListCreated)
			{
				ResolvePreviewField();
			}		
			ResetControlsCreated();
			SynchronizeDataControllerOptions();
		}

		#endregion
		
		#region ISerialPropertiesOwner Implementation
		/// <summary>
		/// Only a change to buttonTitles refreshes the tooltips, but any serial property change
		/// forces control recreation.
		/// </summary>
		void ISerialPropertiesOwner.SerialPropertiesChanged(SerialPropertyHolder serialProperties)
		{
			if (serialProperties == buttonTitles)
			{
				SynchronizeButtonToolTips();
			}
			ResetControlsCreated();
		}
		#endregion

		#region IClientSideEventsOwner Implementation
		string IClientSideEventsOwner.GetUniqueId()
		{
			return ClientID;
		}
		#endregion

		#region Bar and Button Titles

		/// <summary>
		/// Copies each title into the matching tooltip. The pairs do not all share a name:
		/// ToolTipPostChanges takes TitleSaveChanges, and the editor tooltips take the *Edit
		/// titles.
		/// </summary>
		private void SynchronizeButtonToolTips()
		{
			ButtonToolTips.ToolTipFirstRow = buttonTitles.TitleFirstRow;
			ButtonToolTips.ToolTipPreviousPage = buttonTitles.TitlePreviousPage;
			ButtonToolTips.ToolTipPreviousRow = buttonTitles.TitlePreviousRow;
			ButtonToolTips.ToolTipChangePageSize = buttonTitles.TitleChangePageSize;
			ButtonToolTips.ToolTipChangePageSizeEditor = buttonTitles.TitleChangePageSizeEdit;
			ButtonToolTips.ToolTipNextRow = buttonTitles.TitleNextRow;
			ButtonToolTips.ToolTipNextPage = buttonTitles.TitleNextPage;
			ButtonToolTips.ToolTipLastRow = buttonTitles.TitleLastRow;
			ButtonToolTips.ToolTipInsertRow = buttonTitles.TitleInsertRow;
			ButtonToolTips.ToolTipAppendRow = buttonTitles.TitleAppendRow;
			ButtonToolTips.ToolTipEditRow = buttonTitles.TitleEditRow;
			ButtonToolTips.ToolTipDeleteRow = buttonTitles.TitleDeleteRow;
			ButtonToolTips.ToolTipRefresh = buttonTitles.TitleRefresh;
			ButtonToolTips.ToolTipPostChanges = buttonTitles.TitleSaveChanges;
			ButtonToolTips.ToolTipCancelChanges = buttonTitles.TitleCancelChanges;
			ButtonToolTips.ToolTipPageIndex = buttonTitles.TitlePageIndex;
			ButtonToolTips.ToolTipGoToPage = buttonTitles.TitleGoToPage;
			ButtonToolTips.ToolTipGoToPageEditor = buttonTitles.TitleGoToPageEdit;
			ButtonToolTips.ToolTipSearchEditor = buttonTitles.TitleSearchEdit;
			ButtonToolTips.ToolTipSearch = buttonTitles.TitleSearch;
		}
		#endregion
		#region Bars Synchronization

		/// <summary>
		/// Bars-to-grid direction: the presence of a Regular status bar decides ShowStatusBar, and
		/// that bar's height and sections are copied into the grid. If several Regular bars exist,
		/// the last one in the collection wins. While the flag is set, SyncGridToStatusBars and the
		/// other sync methods return immediately, so the grid properties set here are not written
		/// back into the bars. Nothing happens before barsInitialized is true.
		/// </summary>
		internal void SyncStatusBarsToGrid()
		{
			if (!inBarsSynchronization && barsInitialized)
			{
				inBarsSynchronization = true;
				StatusBar regularStatusBar = null;
				for (int i = 0; i < StatusBars.Count; i++)
				{
					StatusBar statusBar = StatusBars[i];
					if (statusBar.StatusBarType == StatusBarType.Regular)
						regularStatusBar = statusBar;
				}
				if (regularStatusBar != null)
				{
					AppearanceOptions.ShowStatusBar = true;
					this.StatusBarHeight = regularStatusBar.Height;
					StatusBarSections.AssignFrom(regularStatusBar.BarItems.GetStatusSectionOptions());
				}
				else
				{
					AppearanceOptions.ShowStatusBar = false;
				}
				inBarsSynchronization = false;
			}
		}

		/// <summary>
		/// Grid-to-bars direction. With ShowStatusBar true, a Regular bar is created if none exists
		/// and then receives the grid's height and resolved sections. With it false, an existing
		/// Regular bar is removed. If there are several Regular bars, only the last one found is
		/// updated or removed.
		/// </summary>
		private void SyncGridToStatusBars()
		{
			if (!inBarsSynchronization && barsInitialized)
			{
				inBarsSynchronization = true;
				StatusBar regularStatusBar = null;
				for (int i = 0; i < StatusBars.Count; i++)
				{
					StatusBar statusBar = StatusBars[i];
					if (statusBar.StatusBarType == StatusBarType.Regular)
						regularStatusBar = statusBar;
				}
				if (AppearanceOptions.ShowStatusBar)
				{
					if (regularStatusBar == null)
					{
						regularStatusBar = new StatusBar(StatusBarType.Regular);
						StatusBars.Add(regularStatusBar);
					}
					regularStatusBar.Height = StatusBarHeight;
					regularStatusBar.BarItems.SetStatusSectionOptions(
						StatusBarSections.GetResolvedStatusSections(),
						BehaviorOptions.KeepRegularBarItemsOrder);
				}
				else if (regularStatusBar != null)
				{
					StatusBars.Remove(regularStatusBar);
				}
				inBarsSynchronization = false;
			}
		}

		/// <summary>
		/// Same bars-to-grid pattern as the status bar, done separately for the Navigator and Pager
		/// types. Each Show flag becomes true exactly when a bar of that type exists, and the last
		/// bar of each type supplies position, indent and button options.
		/// </summary>
		internal void SyncButtonBarsToGrid()
		{
			if (!inBarsSynchronization && barsInitialized)
			{
				inBarsSynchronization = true;
				ButtonBar navigatorButtonBar = null;
				ButtonBar pagerButtonBar = null;
				for (int i = 0; i < ButtonBars.Count; i++)
				{
					ButtonBar buttonBar = ButtonBars[i];
				    if (buttonBar.ButtonBarType == ButtonBarType.Navigator)
						navigatorButtonBar = buttonBar;
					if (buttonBar.ButtonBarType == ButtonBarType.Pager)
						pagerButtonBar = buttonBar;
				}
				if (navigatorButtonBar != null)
				{
					AppearanceOptions.ShowNavigator = true;
					NavigatorPosition = navigatorButtonBar.VerticalPosition;
					NavigatorIndent = navigatorButtonBar.VerticalIndent;
					NavigatorButtons.AssignFrom(navigatorButtonBar.BarItems.GetBarButtonOptions());
				}
				else
				{
					AppearanceOptions.ShowNavigator = false;
				}
				if (pagerButtonBar != null)
				{
					AppearanceOptions.ShowPager = true;
					PagerPosition = pagerButtonBar.VerticalPosition;
					PagerIndent = pagerButtonBar.VerticalIndent;
					PagerButtons.AssignFrom(pagerButtonBar.BarItems.GetBarButtonOptions());
				}
				else
				{
					AppearanceOptions.ShowPager = false;
				}
				inBarsSynchronization = false;
			}
		}

		/// <summary>
		/// Creates, updates or removes the Navigator and Pager bars to match ShowNavigator and
		/// ShowPager. GetResolvedBarButtons receives the bar's current items so the resolved button
		/// set is built against what the bar already holds.
		/// </summary>
		private void SyncGridToButtonBars() 
		{
			if (!inBarsSynchronization && barsInitialized)
			{
				inBarsSynchronization = true;
				ButtonBar navigatorButtonBar = null;
				ButtonBar pagerButtonBar = null;
				for (int i = 0; i < ButtonBars.Count; i++)
				{
					ButtonBar buttonBar = ButtonBars[i];
					if (buttonBar.ButtonBarType == ButtonBarType.Navigator)
						navigatorButtonBar = buttonBar;
					if (buttonBar.ButtonBarType == ButtonBarType.Pager)
						pagerButtonBar = buttonBar;
				}
				if (AppearanceOptions.ShowNavigator)
				{
					if (navigatorButtonBar == null)
					{
						navigatorButtonBar = new ButtonBar(ButtonBarType.Navigator);
						ButtonBars.Add(navigatorButtonBar);
					}
					navigatorButtonBar.VerticalPosition = NavigatorPosition;
					navigatorButtonBar.VerticalIndent = NavigatorIndent;
					navigatorButtonBar.BarItems.SetBarButtonOptions(
						NavigatorButtons.GetResolvedBarButtons(
						navigatorButtonBar.BarItems), 
						BehaviorOptions.KeepRegularBarItemsOrder);
				}
				else if (navigatorButtonBar != null)
				{
					ButtonBars.Remove(navigatorButtonBar);
				}
				if (AppearanceOptions.ShowPager)
				{
					if (pagerButtonBar == null)
					{
						pagerButtonBar = new ButtonBar(ButtonBarType.Pager);
						ButtonBars.Add(pagerButtonBar);
					}
					pagerButtonBar.VerticalPosition = PagerPosition;
					pagerButtonBar.VerticalIndent = PagerIndent;
					pagerButtonBar.BarItems.SetBarButtonOptions(
						PagerButtons.GetResolvedBarButtons(
						pagerButtonBar.BarItems),
						BehaviorOptions.KeepRegularBarItemsOrder);
				}
				else if (pagerButtonBar != null)
				{
					ButtonBars.Remove(pagerButtonBar);
				}
				inBarsSynchronization = false;
			}
		}
		#endregion

		#region OnChanged Methods
		/// <summary>
		/// Pulls bar settings into the grid before controls are reset and height is recalculated,
		/// so CalcHeight works from the updated Show flags and bar settings.
		/// </summary>
		public void OnBarsChanged()
		{
			SyncButtonBarsToGrid();
			SyncStatusBarsToGrid();
			ResetControlsCreated();
			CalcHeight();
		}
				
		/// <summary>
		/// Any column change switches off auto-generation. focusedColumn was captured earlier by
		/// OnBeforeColumnCountChanged. If that column still exists and is visible, focus follows it
		/// to its new Index. Otherwise ShiftFocusedColumn picks a column by its old visible
		/// position.
		/// </summary>
		public void OnColumnsChanged()
		{
			AutoGenerateColumns = false;
			ResetControlsCreated();
			if (this.focusedColumn != null)
			{
				if (focusedColumn.Index >= 0 && focusedColumn.VisibleIndex >= 0)
				{
					focusedColumnIndex = focusedColumn.Index;
				}
				else
					ShiftFocusedColumn();
			}
		}
		#endregion

		#region Columns and SmartBars Handling
		/// <summary>
		/// Only bound and template columns can take focus; row-button and other column kinds are
		/// skipped.
		/// </summary>
		private bool CanColumnHaveFocus(Column column)
		{
			return column is BoundColumn || column is TemplateColumn;
		}

		/// <summary>
		/// Focuses the first focusable visible column when alignLeft is true, and the last one
		/// otherwise. If columns are visible but none can take focus, focusedColumnIndex keeps its
		/// previous value. It becomes -1 only when no column is visible.
		/// </summary>
		private void InitializeFocusedColumn(bool alignLeft)
		{
			if (VisibleColumns.Count > 0)
			{
				if (alignLeft)
				{
					for (int i = 0; i < VisibleColumns.Count; i++)
					{
						Column column = VisibleColumns[i];
						if (CanColumnHaveFocus(column))
						{	
							focusedColumnIndex = column.Index;
							break;
						}
					}
				}
				else
				{
					for (int i = VisibleColumns.Count - 1; i >= 0; i--)
					{
						Column column = VisibleColumns[i];
						if (CanColumnHaveFocus(column))
						{	
							focusedColumnIndex = column.Index;
							break;
						}
					}
				}
			}
			else
				focusedColumnIndex = -1;
		}

		/// <summary>
		/// Keeps focus at the same screen position. If the focused column at visible index 2 is
		/// removed, the column that slid into index 2 gets focus, provided it can take focus. If
		/// the old position is now out of range or unfocusable, focus goes to the rightmost
		/// focusable column.
		/// </summary>
		private void ShiftFocusedColumn()
		{
			if (focusedColumnVisibleIndex >= 0 && focusedColumnVisibleIndex < VisibleColumns.Count &&
				CanColumnHaveFocus(VisibleColumns[focusedColumnVisibleIndex]))
			{
				focusedColumnIndex = VisibleColumns[focusedColumnVisibleIndex].Index;
			}
			else
				InitializeFocusedColumn(false);
		}

		/// <summary>
		/// Must run before VisibleColumns changes, so that OnColumnsChanged and ShiftFocusedColumn
		/// see the focused column and its old visible position.
		/// </summary>
		internal void OnBeforeColumnCountChanged()
		{
			focusedColumn = FocusedColumn;
			if (focusedColumn != null)
			{
				focusedColumnVisibleIndex = focusedColumn.VisibleIndex;
			}
		}

		#endregion

		#region Summary
		
		/// <summary>
		/// Summary changes invalidate both the cached row list and the rendered controls.
		/// </summary>
		public void OnSummaryChanged()
		{
			ResetRowListCreated();
			ResetControlsCreated();
		}
		#endregion

		#region Columns

		internal int GetColumnIndex(Column column)
		{
			return Columns.IndexOf(column);
		}
			
		internal int GetColumnInternalIndex(Column column)
		{
			return internalColumns.IndexOf(column);
		}

		#endregion
	
		#region DataChanging
		internal void DataChanged()
		{
		}
		#endregion

		#region Internal Logic for Columns

		internal int GetFixedColumnCount(FixedColumPosition position, Column column)
		{
			return GetRowBtnColumnCount(position, column);
		}

		/// <summary>
		/// Counts visible RowBtnColumns fixed at the given position, excluding the passed column;
		/// with null every matching column is counted.
		/// </summary>
		internal int GetRowBtnColumnCount(FixedColumPosition position, Column column)
		{
			int count = 0;
			for (int i = 0; i < Columns.Count; i++)
			{
				if (Columns[i] != column && Columns[i] is RowBtnColumn &&
					(Columns[i].VisibleIndex >= 0) && ((RowBtnColumn)Columns[i]).FixedPosition == position) 
					count++ ;
			}
			return count;
		}
		#endregion
		#region Internal Logic for Visble and Sorted and Group Columns
		/// <summary>
		/// An index past the end is clamped to an append. Only entries from the insertion point on
		/// are renumbered. Inserting X at 1 into [A,B,C] gives A0, X1, B2, C3, and X gets its index
		/// from the loop.
		/// </summary>
		internal void InternallyInsertVisibleColumn(int visibleIndex, Column column)
		{
			OnBeforeColumnCountChanged();
			if (visibleIndex > VisibleColumns.Count)
			{
				visibleIndex = VisibleColumns.Count;
			}
			VisibleColumns.Insert(visibleIndex, column);		
			for (int i = visibleIndex; i < VisibleColumns.Count; i++)
			{
				VisibleColumns[i].VisibleIndexInternal = i;
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// Only the span between the old and new positions is renumbered. Moving 0 to 2 in
		/// [A,B,C,D] gives [B,C,A,D]: indexes 0..2 are rewritten and D keeps 3.
		/// </summary>
		internal void InternallyMoveVisibleColumn(int oldVisibleIndex, int newVisibleIndex)
		{
			OnBeforeColumnCountChanged();
			Column column = VisibleColumns[oldVisibleIndex];
			VisibleColumns.RemoveAt(oldVisibleIndex);
			if (newVisibleIndex > VisibleColumns.Count)
			{
				newVisibleIndex = VisibleColumns.Count;
			}
			VisibleColumns.Insert(newVisibleIndex, column);
			
			int start; 
			int end;
			if (oldVisibleIndex < newVisibleIndex)
			{
				start = oldVisibleIndex;
				end = newVisibleIndex;
			}
			else
			{
				start = newVisibleIndex;
				end = oldVisibleIndex;
			}
			for (int i = start; i <= end; i++)
			{
				VisibleColumns[i].VisibleIndexInternal = i;
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// The removed column's VisibleIndex is read before removal and then set to -1. Only the
		/// entries after it move up by one.
		/// </summary>
		internal void InternallyRemoveVisibleColumn(Column column)
		{
			OnBeforeColumnCountChanged();
			int removedIndex = column.VisibleIndex;
			VisibleColumns.Remove(column);
			column.VisibleIndexInternal = -1;
			for (int i = removedIndex; i < VisibleColumns.Count; i++)
			{
				VisibleColumns[i].VisibleIndexInternal = i;
			}
			ResetControlsCreated();
		}

		/// <summary>
		/// GetNewSortingOrder supplies the column's next order. With multi-sorting on, Ctrl clears
		/// the column's sort instead. Without multi-sorting, or with multi-sorting but no Shift or
		/// Ctrl, sorting an ungrouped column clears the sort on every other ungrouped column, while
		/// grouped columns keep theirs. Sorting a grouped column leaves other columns untouched.
		/// Nothing changes when the new order equals the current one.
		/// </summary>
		private void ChangeSorting(Column column)
		{
			bool canMultiSelect = this.BehaviorOptions.EnableMultiSorting;
			SortingOrder order = column.GetNewSortingOrder();
			if (canMultiSelect && CtrlPressed())
			{
				order = SortingOrder.None;
			}
			if (order != column.SortingOrder)
			{
				if (!canMultiSelect || (!ShiftPressed() && !CtrlPressed()))
				{
					if (column.GroupIndex == -1)
					{
						for (int i = 0; i < Columns.Count; i++)
						{
							if (Columns[i] != column && Columns[i].GroupIndex == -1 && Columns[i].SortingOrder != SortingOrder.None)
							{
								Columns[i].SortingOrder = SortingOrder.None;
							}
						}
					}
				}
				column.SortingOrder = order;
			}
		}

		/// <summary>
		/// Sort changes always invalidate the row list. Data is rebound as well only when
		/// IsAutoSorting returns false.
		/// </summary>
		internal void InternallyInsertSortedColumn(int sortingIndex, Column column)
		{
			SortedColumns.Insert(sortingIndex, column);
			for (int i = sortingIndex; i < SortedColumns.Count; i++)
			{
				SortedColumns[i].SortingIndexInternal = i;
			}
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}

		/// <summary>
		/// Same span-only renumbering as the visible-column move, then the same row-list and
		/// rebinding resets.
		/// </summary>
		internal void InternallyMoveSortedColumn(int oldSortingIndex, int newSortingIndex)
		{
			Column column = SortedColumns[oldSortingIndex];
			SortedColumns.RemoveAt(oldSortingIndex);
			SortedColumns.Insert(newSortingIndex, column);
			
			int start;
			int end;
			if (oldSortingIndex < newSortingIndex)
			{
				start = oldSortingIndex;
				end = newSortingIndex;
			}
			else
			{
				start = newSortingIndex;
				end = oldSortingIndex;
			}
			for (int i = start; i <= end; i++)
			{
				SortedColumns[i].SortingIndexInternal = i;
			}
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}

		/// <summary>
		/// SortingIndex is read before removal, then cleared to -1, and later entries shift down by
		/// one.
		/// </summary>
		internal void InternallyRemoveSortedColumn(Column column)
		{
			int removedIndex = column.SortingIndex;
			SortedColumns.Remove(column);
			column.SortingIndexInternal = -1;
			for (int i = removedIndex; i < SortedColumns.Count; i++)
			{
				SortedColumns[i].SortingIndexInternal = i;
			}
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}
		#endregion

		#region Rows Navigation
		/// <summary>
		/// Moves FirstVisibleRow so the focused row lands on the current page. The start resets to
		/// row 0 when no start is set or when fewer rows are visible than a page holds. A focused
		/// row above the start becomes the start. After that the start advances one visible row at
		/// a time until the focus fits. Example: PageSize 3, all rows visible, start 2, focus 7:
		/// the page ends at 4, so the start steps to 3, 4, 5, and page 5..7 contains the focus.
		/// </summary>
		private void CorrectVisibleInterval()
		{
			if (firstVisibleIndex == -1 || visibleCount < PageSize)
			{
				if (rows.Count > 0)	FirstVisibleRow = (Row) rows[0];
			}
			if (focusedIndex < firstVisibleIndex)
			{
				FirstVisibleRow = FocusedRow;
			}
			
			int newFirstVisibleIndex = firstVisibleIndex;
			// The >= 0 test stops the loop when GetNextVisibleIndex runs off the end and returns
			// -1.
			while (focusedIndex > GetLastVisibleIndex(newFirstVisibleIndex) && newFirstVisibleIndex >= 0)
			{
				newFirstVisibleIndex = GetNextVisibleIndex(newFirstVisibleIndex);
			}
			if (newFirstVisibleIndex != firstVisibleIndex && newFirstVisibleIndex >= 0)
				FirstVisibleRow = (Row) rows[newFirstVisibleIndex];
		}

		/// <summary>
		/// Expands every ancestor up to the top level, then recomputes visibility once from the
		/// topmost ancestor so its whole subtree updates in one pass. A row with no parent
		/// recomputes only its own subtree.
		/// </summary>
		private void ExpandRowParents(int rowIndex)
		{
			int rowParent = GetRowParent(rowIndex);
			int firstChange = rowIndex;
			while (rowParent >= 0)
			{
				Row g = rows[rowParent];
				g.InternalSetExpanded(true);
				firstChange = rowParent;
				rowParent = GetRowParent(rowParent);
			}
			if (firstChange >= 0 && firstChange < rows.Count)
				ChangeRowsVisibility((Row) rows[firstChange], true);
		}

		private void MakeFocusedVisible()
		{
			if (focusedIndex >= 0)
			{
				ExpandRowParents(focusedIndex);
				CorrectVisibleInterval();
			}
		}

		/// <summary>
		/// Shifts a saved row's Level after a group-column change. group1 is the old group index
		/// and group2 the new one, with -1 meaning an insert or a removal. Insert at 1: levels at
		/// or below 1 go one deeper. Remove at 1: levels 1 and deeper go up one. Move 2 to 0: level
		/// 2 becomes 0, and levels 0 and 1 become 1 and 2.
		/// </summary>
		private void CorrectRestoredRow(Row row, int group1, int group2)
		{
			if (group1 == -1)
			{
				if (row.Level >= group2)
				{
					row.SetLevel(row.Level + 1);
				}
			}
			else if (group2 == -1)
			{
				if (row.Level >= group1 && row.Level > 0)
				{
					row.SetLevel(row.Level - 1);
				}
			}
			else
			{
				if (row.Level == group1)
					row.SetLevel(group2);
				else if (group1 > group2)
				{
					if (row.Level >= group2 && row.Level < group1)
						row.SetLevel(row.Level + 1);
				}
				else if (row.Level > group1 && row.Level <= group2)
					row.SetLevel(row.Level - 1);
			}
		}

		private void CorrectRestoredRows(int group1, int group2)
		{
			if (restoredExpandedRows != null)
			{
				for (int i = 0; i < restoredExpandedRows.Count; i++)
				{
					CorrectRestoredRow(restoredExpandedRows[i], group1, group2);
				}
			}
			if (restoredSampleRow != null) 
				CorrectRestoredRow(restoredSampleRow, group1, group2);
			
			if (restoredFocusedRow != null) 
				CorrectRestoredRow(restoredFocusedRow, group1, group2);
			
			if (restoredFirstVisible != null) 
				CorrectRestoredRow(restoredFirstVisible, group1, group2);
			
			// After any grouping change the saved selection collapses to the saved focused row
			// alone.
			if (restoredSelectedRows != null)
			{
				restoredSelectedRows.Clear();
				restoredSelectedRows.Add(restoredFocusedRow);
			}
		}
		#endregion
		#region Visible and Sort
		
		/// <summary>
		/// Indexes outside Columns are ignored. Setting GroupIndex to the current group count
		/// places the column after the existing group columns.
		/// </summary>
		private void AddGroupColumn(int columnIndex)
		{
			if (columnIndex >= 0 && columnIndex < Columns.Count)
			{
				Columns[columnIndex].GroupIndex = GroupColumns.Count;
			}
		}

		private void RemoveGroupColumn(int columnIndex)
		{
			if (columnIndex >= 0 && columnIndex < Columns.Count)
			{
				Columns[columnIndex].GroupIndex = -1;				
			}
		}
		#endregion
		#region Grouping
		/// <summary>
		/// True when no other visible, ungrouped, non-row-button column remains. It is always false
		/// while the layout is loading.
		/// </summary>
		internal bool IsLastUngroupedColumn(Column column) 
		{
			if (fLayoutLoading) return false;
			for (int i = 0; i < Columns.Count; i++)
			{
				if (Columns[i].GroupIndex == -1 && Columns[i].VisibleIndex >= 0 && Columns[i] != column && 
					!(Columns[i] is RowBtnBaseColumn))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Clamps the index to an append, renumbers from it, and deepens saved rows at or below the
		/// new level. It marks groupingChanged and resets the row list, plus data binding when
		/// IsAutoSorting is false.
		/// </summary>
		internal void InternallyInsertGroupColumn(int groupIndex, Column column)
		{
			if (groupIndex > GroupColumns.Count)
			{
				groupIndex = groupColumns.Count;
			}
			GroupColumns.Insert(groupIndex, column);
			for (int i = groupIndex; i < GroupColumns.Count; i++)
			{
				groupColumns[i].GroupIndexInternal = i;
			}
			CorrectRestoredRows(-1, groupIndex);
			groupingChanged = true;
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}

		/// <summary>
		/// Unlike insert, the target index is not clamped. Saved rows are remapped from the old
		/// level to the new one.
		/// </summary>
		internal void InternallyMoveGroupColumn(int oldGroupIndex, int newGroupIndex)
		{
			Column column = GroupColumns[oldGroupIndex];
			GroupColumns.RemoveAt(oldGroupIndex);
			GroupColumns.Insert(newGroupIndex, column);
			
			int start; 
			int end;
			if (oldGroupIndex < newGroupIndex)
			{
				start = oldGroupIndex;
				end = newGroupIndex;
			}
			else
			{
				start = newGroupIndex;
				end = oldGroupIndex;
			}
			for (int i = start; i <= end; i++)
			{
				GroupColumns[i].GroupIndexInternal = i;
			}
			CorrectRestoredRows(oldGroupIndex, newGroupIndex);
			groupingChanged = true;
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}

		/// <summary>
		/// The row list is built first so the focused row can be checked against it. A column that
		/// was sorted only as a group (SortingIndex -1) loses its sort order.
		/// </summary>
		internal void InternallyRemoveGroupColumn(Column column)
		{
			CheckRowListCreated();
			int removedIndex = column.GroupIndex;
			column.GroupIndexInternal = -1;
			if (column.SortingIndex == -1)
				column.SortingOrder = SortingOrder.None;
			GroupColumns.RemoveAt(removedIndex);
			for (int i = removedIndex; i < GroupColumns.Count; i++)
			{
				groupColumns[i].GroupIndexInternal = i;
			}
			// A focused group row at the removed level will vanish. At level 0 focus moves to the
			// next row, and at deeper levels it moves to the parent.
			if (this.rowListCreated)
			{
				if (this.focusedIndex >= 0 && ((Row)rows[focusedIndex]).Level == removedIndex)
				{
					if (removedIndex == 0)
						focusedIndex++;
					else
						focusedIndex = GetRowParent(focusedIndex);
				}
			}
			else if (this.restoredFocusedRow != null && 
				restoredFocusedRow.Level == removedIndex)
			{
				if (removedIndex == 0)
					restoredFocusedRow.SetLevel(restoredFocusedRow.Level + 1);
				else
					restoredFocusedRow.SetLevel(restoredFocusedRow.Level - 1);
			}
			CorrectRestoredRows(removedIndex, -1);
			groupingChanged = true;
			ResetRowListCreated();
			if (!IsAutoSorting())
				ResetDataBound();
		}

		/// <summary>
		/// Recomputes Visible for the rows that follow row, as long as they sit deeper than it.
		/// levelVisibility[d] says whether rows at relative depth d+1 show: a row is visible only
		/// if its parent is both visible and expanded. Example: an expanded visible root, a
		/// collapsed child A and A's child: A stays visible, entry 1 becomes false, and the
		/// grandchild is hidden. visibleCount tracks each flip. The last row has no descendants, so
		/// it is skipped.
		/// </summary>
		private void ChangeRowsVisibility(Row row, bool keepFocused)
		{
			int firstChangingIndex = rows.IndexOf(row);
			if (firstChangingIndex >= 0 && firstChangingIndex < rows.Count - 1)
			{
				firstChangingIndex++;
				Row currentRow = (Row) rows[firstChangingIndex];
				
				ArrayList levelVisibility = new ArrayList();
				levelVisibility.Add(row.Visible && row.Expanded);
				
				while (currentRow != null && currentRow.Level > row.Level)
				{
					
					// Relies on the list never skipping a level, because the entry for the
					// parent's depth must already exist.
					bool getVisible = (bool)levelVisibility[currentRow.Level - row.Level - 1];
					if (currentRow.Visible != getVisible)
					{
						currentRow.SetVisible(getVisible);
						if (currentRow.Visible)
							visibleCount++;
						else
							visibleCount--;
					}
					if (currentRow.Level - row.Level >= levelVisibility.Count)
						levelVisibility.Add(currentRow.Visible && currentRow.Expanded);
					else
						levelVisibility[currentRow.Level - row.Level] = currentRow.Expanded && currentRow.Visible;
					
					firstChangingIndex++;
					if (firstChangingIndex < rows.Count)
						currentRow = (Row) rows[firstChangingIndex];
					else
						currentRow = null;
				}
				// With keepFocused the page scrolls to the focus. Otherwise the focus is pulled
				// back to the page's last row if it now lies past it. Navigators are then told the
				// visible count may have changed.
				if (focusedIndex >= 0) 
				{
					if (keepFocused)	
						CorrectVisibleInterval();
					else 
					{
						int lastIndex = GetLastVisibleIndex(firstVisibleIndex);
						if (focusedIndex > lastIndex)
							FocusedRow = (Row) rows[lastIndex];
					}
				}
				Navigators_VisibleRowCountChanged();
			}
		}

		/// <summary>
		/// Including appends the row. Excluding removes only the first stored row that
		/// CheckRowsEqual matches.
		/// </summary>
		private void SynchronizeRestoredArray(RowArray restoredArray, Row row, bool include)
		{
			if (include)
			{
				restoredArray.Add(row);
			}
			else
			{
				for (int i = 0; i < restoredArray.Count; i++)
				{
					if (CheckRowsEqual(row, restoredArray[i], false))
					{
						restoredArray.RemoveAt(i);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Acts only on group rows, those with a Level below the group count. After visibility is
		/// recomputed, a focused row that became hidden hands focus to its nearest visible
		/// ancestor. The expansion is recorded in restoredExpandedRows, and
		/// expandedRestoredFromInput is cleared.
		/// </summary>
		internal void ExpandGroupRow(Row row)
		{
			if (row.Level < GroupColumns.Count)
			{
				ChangeRowsVisibility(row, false);
				int visibleRow = focusedIndex;
				while (visibleRow >= 0 && !rows[visibleRow].Visible)
					visibleRow = GetRowParent(visibleRow);
				
				if (restoredExpandedRows == null)
				{					
					restoredExpandedRows = new RowArray();
				}
				SynchronizeRestoredArray(restoredExpandedRows, row, row.Expanded);
				expandedRestoredFromInput = false;
				if (visibleRow != focusedIndex)
					FocusedRow = (Row) rows[visibleRow];
				ResetControlsCreated();
			}
		}

		/// <summary>
		/// Keeps SelectedRows and the saved selection in step with the row's Selected flag. The
		/// saved selection is marked as no longer coming from input.
		/// </summary>
		internal void RowSelectedChanged(Row row)
		{
			if (row.Selected)
			{
				SelectedRows.Add(row);
			}
			else
			{
				SelectedRows.Remove(row);
			}
			if (restoredSelectedRows == null)
			{
				restoredSelectedRows = new RowArray();
			}
			SynchronizeRestoredArray(restoredSelectedRows, row, row.Selected);
			selectedRestoredFromInput = false;
		}
		#endregion

		#region Row Navigation
		/// <summary>
		/// Counts visible rows on a page starting at currentFirstVisible, which is itself counted
		/// without checking. Example: PageSize 3, start 0 and rows 1 and 2 hidden, so the scan
		/// continues to rows 3 and 4 and returns 3. If fewer than PageSize visible rows follow the
		/// start, the count is smaller.
		/// </summary>
		private int GetActualVisibleCount(int currentFirstVisible)
		{
			if (PageSize == 0)
				return visibleCount;
			else 
			{
				int count = 1;
				for (int i = currentFirstVisible + 1; i < rows.Count && count < PageSize; i++)
				{
					if (rows[i].Visible)
						count++;
				}
				return count;
			}
		}

		/// <summary>
		/// Returns the row index of the last visible row on the page that starts at
		/// currentFirstVisible. With all rows visible, PageSize 3 and start 2, it returns 4. If no
		/// visible row follows, it returns the start itself.
		/// </summary>
		private int GetLastVisibleIndex(int currentFirstVisible)
		{
			if (PageSize == 0)
				return rows.Count - 1;
			else 
			{
				int count = 1;
				int index = currentFirstVisible + 1;
				int lastIndex = currentFirstVisible;
				while (index < rows.Count && count < PageSize)
				{
					if (rows[index].Visible)
					{
						lastIndex = index;
						count++;
					}
					index++;
				}
				return lastIndex;
			}
		}

		/// <summary>
		/// Returns the nearest visible row before current, or -1 when none exists or current is out
		/// of range.
		/// </summary>
		private int GetPrevVisibleIndex(int current)
		{
			int index = current;
			index = --index;
			if (index >= 0 && index < rows.Count)
			{
				Row row = rows[index];
				while (row != null)
				{
					if (row.Visible)
					{
						return index;
					}
					index = --index;
					if (index >= 0)
						row = rows[index];
					else
						row = null;
				}
			}
			return -1;
		}

		/// <summary>
		/// Returns the nearest visible row after current, or -1 when none exists or current is
		/// negative.
		/// </summary>
		private int GetNextVisibleIndex(int current)
		{
			int index = current;
			if (index >= 0)
			{
				index = ++index;
				if (index < rows.Count)
				{
					Row row = rows[index];
					while (row != null)
					{
						if (row.Visible)
						{
							return index;
						}
						index = ++index;
						if (index < rows.Count)
							row = rows[index];
						else
							row = null;
					}
				}
			}
			return -1;
		}
		#endregion
		#region Row Traverse Methods
		/// <summary>
		/// The parent is the nearest earlier row with a smaller Level. Row 0 and out-of-range
		/// indexes give -1.
		/// </summary>
		private int GetRowParent(int rowIndex)
		{
			if (rowIndex > 0 && rowIndex < rows.Count)
			{
				int level = rows[rowIndex].Level;
				for (int i = rowIndex - 1; i >= 0; i--)
				{
					if (rows[i].Level < level)
						return i;
				}
			}
			return -1;
		}

		internal Row GetRowParent(Row row)
		{
			int parentIndex = GetRowParent(row.Index);
			if (parentIndex >= 0)
				return (Row)rows[parentIndex];
			else
				return null;
		}

		/// <summary>
		/// Collects direct children only, meaning rows exactly one level deeper. The scan stops at
		/// the first row that is not deeper than the parent.
		/// </summary>
		internal RowArray GetRowChildren(Row row)
		{
			RowArray list = new RowArray();
			int rowIndex = row.Index;
			if (rowIndex >= 0)
			{
				for (int i = rowIndex + 1; i < rows.Count && rows[i].Level > row.Level; i++)
				{
					if (rows[i].Level == row.Level + 1)
						list.Add((Row)rows[i]);
				}
			}
			return list;
		}
		#endregion
		#region Miscellaneous Methods
		/// <summary>
		/// Turning auto-generation on is allowed only at design time and only with an empty column
		/// collection, otherwise HttpException is thrown. Turning it off is always allowed. False
		/// is stored in ViewState; true clears the stored entry. Either change also clears column
		/// focus.
		/// </summary>
		private void SetAutoGenerateColumns(bool value)
		{
			if (AutoGenerateColumns != value && (!value || DesignTime))
			{
				if (value && ((System.Collections.CollectionBase)Columns).Count > 0)
				{
					throw new HttpException("The AutoGenerateColumns property cannot be set to True if the column collection contains columns.");
				}
						
				if (!value)
					ViewState["AutoGenCol"] = value;
				else
					ViewState["AutoGenCol"] = null;
				
				if (!value && autoGenColumnsArray != null)
				{
					autoGenColumnsArray.Clear();
				}
				focusedColumnIndex = -1;
			}
		}
		#endregion
		#region RowIndex - VisibleIndex Conversion
		#region Conversion VisibleIndex -> RowIndex

		/// <summary>
		/// Maps a position among all visible rows to a row index. With rows 0 and 2 visible and row
		/// 1 hidden, position 1 gives row 2. Positions outside 0..visibleCount-1 give -1.
		/// </summary>
		internal int GetRowIndexByAbsoluteVisibleIndex(int visibleIndex)
		{
			if (visibleIndex >= 0 && visibleIndex < this.visibleCount)
			{
				int i = 0;
				int visibleIndexCorrector = -1;
				for (int count = rows.Count; i < count; i++)
				{
					if (rows[i].Visible) visibleIndexCorrector++;
					if (visibleIndexCorrector == visibleIndex)
					{
						return i;
					}
				}
			}
			return -1;
		}

		/// <summary>
		/// Page-relative position. A position beyond the page stops at the page's last visible row
		/// instead of returning -1.
		/// </summary>
		internal int GetRowIndexByVisibleIndex(int visibleIndex)
		{
			if (firstVisibleIndex >= 0 && visibleIndex >= 0)
			{
				int i = firstVisibleIndex;
				int visibleIndexCorrector = 0;
				int lastVisibleIndex = GetLastVisibleIndex(firstVisibleIndex);				
				
				while (visibleIndexCorrector < visibleIndex && i < lastVisibleIndex)
				{
					i = GetNextVisibleIndex(i);
					visibleIndexCorrector++;				
				}
				
				return i;
			}
			return -1;
		}
		#endregion
		#region Conversion RowIndex -> VisibleIndex


		/// <summary>
		/// Counts visible rows up to and including rowIndex, minus one. For a hidden row the result
		/// is the position of the previous visible row, or -1 if there is none.
		/// </summary>
		internal int GetAbsoluteVisibleIndexByRowIndex(int rowIndex)
		{
			int visibleIndex = -1;
			for (int i = 0; i < rows.Count && i <= rowIndex; i++)
			{
				if (rows[i].Visible) visibleIndex++;
			}
			return visibleIndex;
		}

		/// <summary>
		/// Walks only the current page's visible rows and returns -1 for a row that is hidden or
		/// off the page.
		/// </summary>
		internal int GetVisibleIndexByRowIndex(int rowIndex)
		{
			if (firstVisibleIndex >= 0 && rowIndex >= 0)
			{
				int i = firstVisibleIndex;				
				int visibleIndex = 0;
				int lastVisibleIndex = GetLastVisibleIndex(firstVisibleIndex);
				while (i != -1 && i <= lastVisibleIndex)
				{
					if (i == rowIndex)
					{
						return visibleIndex;
					}
					i = GetNextVisibleIndex(i);
					visibleIndex++;
				}
			}
			return -1;
		}

		#endregion
		#endregion
		#region Rows Traversing

		/// <summary>
		/// Public calls count as non-internal, so held Shift or Ctrl keys never affect the
		/// selection.
		/// </summary>
		public void MoveFirst()
		{
			MoveFirst(false);
		}

		/// <summary>
		/// Works only in browse mode and focuses row 0 as the page's first row. With multi-select,
		/// a public call, or an internal call without modifiers, replaces the selection with row 0.
		/// An internal call with Shift keeps the selection and extends it upward from the old
		/// focus, selecting each visible row up to row 0. Ctrl alone leaves the selection
		/// untouched. Controls are reset even when there are no rows.
		/// </summary>
		private void MoveFirst(bool isInternalCall)
		{
			if (CheckBrowseMode())
			{
				CheckRowListCreated();
				if (rows.Count > 0)
				{
					Row focused = FocusedRow;
					FirstVisibleRow = (Row)rows[0];
					FocusedRow = (Row)rows[0];
					if (IsMultiSelect())
					{
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed()))
							ClearSelection();
						if (!isInternalCall || (!ShiftPressed() && !CtrlPressed()))
							FocusedRow.Selected = true;
						if (isInternalCall && ShiftPressed())
						{
							while (focused != null && focused != FocusedRow)
							{
								int index = GetPrevVisibleIndex(focused.Index);
								if (index >= 0)
								{
									focused = (Row)rows[index];
									focused.Selected = true;
								}
								else
									focused = null;
							}
						}
					}
				}
				ResetControlsCreated();
			}
		}

		public void MovePrev() 
		{ 
			MovePrev(false, -1);
		}
		#endregion
	}
}
