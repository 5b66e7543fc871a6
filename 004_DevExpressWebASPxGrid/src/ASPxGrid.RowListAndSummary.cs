/*
 * Builds the grid's flat list of group rows and data rows, computes group and total summaries, and
 * writes the grid's inline CSS. CreateRowList walks the data controller's sorted records. It opens
 * a group row whenever a grouping value changes and adds one data row per record. Each data row is
 * fed into the summary accumulators, and each new row is matched against state restored from the
 * previous request: expanded, selected, focused and first visible rows. The fields
 * firstVisibleIndex and focusedIndex are indexes into the resulting rows collection. The
 * FirstVisibleRow and FocusedRow setters keep them in step with paging, selection and the data
 * controller's focus. Grouping and sorting during the build read GroupColumns and SortedColumns,
 * which CorrectColumnArrays fills and renumbers.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using DevExpress.Web.ASPxGrid.Localization.Internal;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, 
								IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
								IEnumerable, IEnumerator {
		/// <summary>
		/// These are lifecycle stage values compared with the value that ResetControlsCreated reads
		/// from Control's private _controlState field.
		/// </summary>
		private const int ControlStateFrameworkInitialized = 1;
		private const int ControlStateChildrenInitialized = 2;

		#region Render
		/// <summary>
		/// Writes a single inline style block of CSS rules: per-column cell and editor rules, group
		/// rules, item and alternating item rules, preview, footer and search item rules. Nothing
		/// is written at design time.
		/// </summary>
		private void RenderStyles(HtmlTextWriter writer) {
			if(!DesignTime) {
				writer.AddAttribute(HtmlTextWriterAttribute.Type, "text/css");
				writer.RenderBeginTag(HtmlTextWriterTag.Style);

				ColumnArray columns = GetColumnArray();

				for (int i = 0; i < columns.Count; ++i) {
					Column col = columns[i];
					if(col.ContainEditorCore())
						col.RenderEditorStylesCore(writer);
					col.RenderCellStylesCore(writer);
					// A group item rule is written for a column that is grouped, and for every
					// column when the grid is in client-side mode.
					if(col.GroupIndex >= 0 || IsClientSideMode())
						Utils.RenderCssStyle(writer, GetGroupItemViewerStyleName(col), GetGroupRowStyleAttributes(col));
				}  

				if(AppearanceOptions.ShowIndicator) {
					// The first internal column supplies the indicator cell styles.
					Column indentCol = internalColumns[0];
					indentCol.RenderCellStylesCore(writer);
				}

				Utils.RenderCssStyle(writer, GetItemCssClassName(ItemType.Item), GetItemStyleAttributes(ItemType.Item)); 
				Utils.RenderCssStyle(writer, GetItemCssClassName(ItemType.AlternatingItem), GetItemStyleAttributes(ItemType.AlternatingItem));

				if(GroupColumns.Count > 0 || IsClientSideMode()) {
					// The built-in indent and expand button rules are written only when the group
					// indent style has no CSS class set.
					if(GetActualGroupIndentStyle().CssClass == "") {
						Utils.RenderCssStyle(writer, GetGroupRowIndentStyleName(), GetGroupRowIndentStyleAttributes());
						Utils.RenderCssStyle(writer, GetGroupLastRowIndentStyleName(), GetGroupLastRowIndentStyleAttributes());
						Utils.RenderCssStyle(writer, GetExpandBtnExpandedCellStyleName(), GetExpandBtnExpandedCellStyleAttributes());
						Utils.RenderCssStyle(writer, GetExpandBtnCollapsedCellStyleName(), GetExpandBtnCollapsedCellStyleAttributes());
					}
				}
				// Preview rules are skipped under DirectRender even when ShowPreview is on.
				if (AppearanceOptions.ShowPreview && !LayoutOptions.DirectRender) {
					Utils.RenderCssStyle(writer, GetPreviewItemCssClassName(), GetPreviewItemStyleAttributes());
					Utils.RenderCssStyle(writer, GetPreviewControlsStyleName(), GetPreviewControlsStyleAttributes());
				}
				if(AppearanceOptions.ShowFooter) {
					Utils.RenderCssStyle(writer, GetFooterCellStyleName(), GetFooterCellStyleAttributes());
				}
				if(AppearanceOptions.ShowSearchItem)
					Utils.RenderCssStyle(writer, GetSearchItemCellStyleName(), GetSearchItemCellStyleAttributes());

				writer.RenderEndTag();
				writer.WriteLineNoTabs("");
			}
		}
		/// <summary>
		/// Runs the prerender step when the page did not run it, and at design time always, so that
		/// rows and columns exist before output. The style block is written after base.Render and
		/// ahead of the WebControl contents.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) { 
			if(!prerenderPassed || DesignTime)
				PrerenderInternal();

			base.Render(writer);
			RenderStyles(writer);
			((System.Web.UI.WebControls.WebControl)this).RenderContents(writer);

		}
		#endregion Render
		#region private methods

		#region CorrectEmptySpace
		/// <summary>
		/// Moves the first visible row backwards while fewer than PageSize rows are visible from
		/// it, so the page is filled. Example: PageSize 10 with only 4 rows visible from the
		/// current first row; the index steps back through previous visible indexes until 10 fit or
		/// index 0 is reached. The setter runs only if the index moved.
		/// </summary>
		internal void CorrectEmptySpace() {
			int visibleIndex = firstVisibleIndex;
			for(;GetActualVisibleCount(visibleIndex) < PageSize && visibleIndex > 0; visibleIndex = GetPrevVisibleIndex(visibleIndex));
			if(visibleIndex != firstVisibleIndex)
				FirstVisibleRow = rows[visibleIndex];
		}
		#endregion CorrectEmptySpace
		/// <summary>
		/// Resolves PreviewField once and caches the matching data controller column. When the
		/// control has a Site and no column matches, the first column is used instead. Any other
		/// miss throws HttpException.
		/// </summary>
		private void ResolvePreviewField() {
			if(previewField == null) {
				previewField = DataController.Columns[PreviewField];
				if(previewField == null && Site != null && DataController.Columns.Count > 0)
					previewField = DataController.Columns[0]; // for design time avoid exception
				if(previewField == null)
					throw new HttpException(string.Format("The PreviewField property must contain a proper name of a data source column for the {0}.", UniqueID));
			}
		}
		#region RowList methods 
		/// <summary>
		/// Builds a group row key from the values of the upper levels, each prefixed by its length,
		/// followed by the current value. Example: upper values "ab" and 5 with current "x" give
		/// "2:ab1:5x". The prefixes keep "a","bc" (1:a2:bc) apart from "ab","c" (2:ab1:c). A null
		/// part yields "0:".
		/// </summary>
		private string CreateExtendedGroupRowKeyValue(object[] groupValuesList, int currentLevel, object currentGroupValue) {
			string result = "";
			for(int i = 0; i < currentLevel; i++) {
				string part = Utils.ToString(groupValuesList[i]);
				result += (part == null ? 0 : part.Length) + ":" + part;
			}
			result += Utils.ToString(currentGroupValue);
			return result;
		}
		/// <summary>
		/// The inCreateRowList flag stops re-entry while the list is being rebuilt; the finally
		/// block clears it even if building throws.
		/// </summary>
		private void CreateRowList() {
			if(!inCreateRowList) {
				inCreateRowList = true;
				try {
					// All row-derived state is reset, so an unbound grid ends with an empty list
					// and no focused or first visible row.
					rows = new RowCollection(this);
					rootRows = null; selectedRows = null;
					firstVisibleIndex = -1; focusedIndex = -1; visibleCount = 0;

					if(DataController.ResolvedDataSource != null) {
						// The restored lists are copied because IsRowExpanded and IsRowSelected
						// remove each entry from these copies when it matches a row.
						if(restoredExpandedRows != null && restoredExpandedRows.Count > 0) {
							checkRestoredExpandedRows = new RowArray();
							for(int i = 0; i < restoredExpandedRows.Count; i++)
								checkRestoredExpandedRows.Add(restoredExpandedRows[i]);
						}
						if(restoredSelectedRows != null && restoredSelectedRows.Count > 0) {
							checkRestoredSelectedRows = new RowArray();
							for(int i = 0; i < restoredSelectedRows.Count; i++)
								checkRestoredSelectedRows.Add(restoredSelectedRows[i]);
						}

						if(AppearanceOptions.ShowPreview)
							ResolvePreviewField();
						
						// Sorting is cleared and rebuilt from the grid's group and sort columns,
						// so group rows follow one another in value order.
						DataController.ClearSorting();
						InitializeColumns();
						if(IsAutoSorting()) {
							CreateSortConditions();
							DataController.ApplySorting();
						}
						InitializeSummary();

						Row row;
						// calculate rows
						int rowIndex = 0;
						int count = DataController.Count;
						int groupCount = GroupColumns.Count;
						DataControllerRow focusedDataControllerRow = null;
						bool insertMode = Utils.IsInsertMode(DataMode);
						// rowsExpanded[k] tells whether rows at level k are shown. Level 0 is
						// always shown, and rowsExpanded[i + 1] is true only when the group row at
						// level i is both visible and expanded.
						bool[] rowsExpanded = new bool[groupCount + 1];
						object[] groupRowValues = new object[groupCount];
						DataControllerRow[] groupDataControllerRows = new DataControllerRow[groupCount];
						Row[] groupRows = new Row[groupCount];
						rowsExpanded[0] = true;
						// This is the number of group levels currently open; groupRows[0..count-1]
						// holds their group rows.
						int previousRowValuesCount = 0;
						bool useCustomComparer = ((IDataControllerRowComparer)this).CanCompareRows();
						for(int r = 0; r < count; r++) {
							// In insert mode the focused record is left out here and placed again
							// later by InsertNewRowToList.
							if(insertMode && DataController[r] == DataController.FocusedRow)
								focusedDataControllerRow = DataController[r];
							else {
								for(int i = 0; i < groupCount; i++) {
									Column column = GroupColumns[i];
									object groupRowValue = column.GetDataControllerValueCore(r);

									bool addRow = false;
									// This level has no open group yet, so the record starts a new
									// group row at level i.
									if(previousRowValuesCount <= i) {
										groupRowValues[i] = groupRowValue;
										groupDataControllerRows[i] = DataController[r]; 
										rowsExpanded[i + 1] = false;
										groupRows[i] = null;
										addRow = true;
										previousRowValuesCount++;
									}
									else {
										// check values
										bool differ = false;
										int compareValue = 0;
										// A custom comparer decides only when it sets Handled, and
										// then a Result of 0 means equal. Otherwise Equals is
										// used, and null matches only null.
										if(useCustomComparer) {
											CompareRowsEventArgs args = new CompareRowsEventArgs(column.DataControllerColumn, DataController[r], groupDataControllerRows[i],
												groupRowValue, groupRowValues[i], CompareRowsAction.Group);
											((IDataControllerRowComparer)this).DoCompareRows(args);
											compareValue = args.Result;
											differ = args.Handled;
										}
										bool valuesEqual = differ ? compareValue == 0 :
											groupRowValues[i] != null && groupRowValues[i].Equals(groupRowValue) || 
											groupRowValues[i] == null && groupRowValue == null;
										
										if(!valuesEqual) {
											// A change at level i closes the summaries of level i
											// and every deeper level, deepest first. The open
											// count drops to i + 1 because level i is reopened
											// just below. Example: 3 levels open and a change at i
											// = 1 completes levels 2 and 1, and the count goes
											// from 3 to 2. Level 2 then reopens on the next pass
											// of the loop.
											for(int j = previousRowValuesCount - 1; j >= i; j--) {
												CompleteGroupRowSummary(groupRows[j]);
												if(j > i)
													previousRowValuesCount--;
											}
											addRow = true;
										}
									}
									if(addRow) {
										row = new Row(this, DataController[r], true, EvenOdd.Undefined);
										row.SetLevel(i);
										row.SetGroupValue(column.GetDataControllerValueCore(r));
										// The key is either the key of the group's first record
										// or, with extended keys, a string built from the upper
										// group values and this group's value.
										row.SetKeyValue(!BehaviorOptions.UseExtendedGroupRowKeys ? (object)DataController[r].KeyValue :
											CreateExtendedGroupRowKeyValue(groupRowValues, i, row.GroupValue));
										row.InternalSetExpanded(IsRowExpanded(row));
										if(IsRowSelected(row)) {
											row.InternalSetSelected(true);
											SelectedRows.Add(row);
										}
										// A group row is visible only when every group above it is
										// expanded.
										row.SetVisible(rowsExpanded[i]);
										if(row.Visible)
											visibleCount++;
										rowsExpanded[i + 1] = row.Visible && row.Expanded;

										rows.Add(row);
										CheckRestored(row, rowIndex ++);

										// The group row becomes the reference for later
										// comparisons at this level and the target of its
										// summaries.
										groupRowValues[i] = row.GroupValue;
										groupDataControllerRows[i] = row.DataControllerRow;
										groupRows[i] = row;
									}
								}
								
								// Even and odd are taken from the record index r, not from the
								// row's visible position.
								row = new Row(this, DataController[r], false, r % 2 == 0 ? EvenOdd.Even : EvenOdd.Odd);
								row.SetLevel(groupCount);
								row.SetKeyValue(DataController[r].KeyValue);
								if(IsRowSelected(row)) {
									row.InternalSetSelected(true);
									SelectedRows.Add(row);
								}
								row.SetVisible(rowsExpanded[groupCount]);
								if(row.Visible)
									visibleCount++;
								rows.Add(row);
								// The record's values are added to each open group row and to the
								// total summary.
								CalcRowSummary(row, groupRows, previousRowValuesCount);
								CheckRestored(row, rowIndex ++);
							}
						}
						// complete group summary
						for(int i = previousRowValuesCount - 1; i >= 0; i--) {
							CompleteGroupRowSummary(groupRows[i]);
						}
						if(Utils.IsInsertMode(DataMode) && !inDoNewRow) 
							InsertNewRowToList(restoredSampleRow != null ? GetRowByKeyValue(restoredSampleRow.Level, 
								restoredSampleRow.KeyValue, sampleRowRestoredFromInput) : null,
								focusedDataControllerRow, DataMode == DataMode.InsertBeforeFocusedRow);
					
						CompleteTotalSummary();

						// A focused row was restored but no built row matched it.
						if(focusedIndex == -1 && restoredFocusedRow != null)
							cantFindFocusedRow = true;
						if(firstVisibleIndex == -1 && rows.Count > 0)
							FirstVisibleRow = rows[0];
						if(focusedIndex == -1 && rows.Count > 0 && NeedInitializeFocusedRow()) {
							FocusedRow = FirstVisibleRow; 
							if(IsMultiSelect())
								FocusedRow.Selected = true;
						}

						// On the first request a grid that already has group columns counts as
						// regrouped, so AutoCollapse or AutoExpand apply.
						bool groupingChangedInternal = groupingChanged || 
							!isPostBack && groupColumns != null && groupColumns.Count > 0; 

						if(groupingChangedInternal && BehaviorOptions.AutoCollapse)
							CollapseAllRows();

						if(groupingChangedInternal && BehaviorOptions.AutoExpand)
							ExpandAllRows();

						MakeFocusedVisible();
					}
					// These flags are set even when there is no data source.
					rowListCreated = true;
					groupingChanged = false;
					ResetControlsCreated();
					childControlsRestored = false;
				}
				finally {
					inCreateRowList = false;
				}
			}
		}
		internal void ResetControlsCreated() {
			// Reads the private _controlState field of System.Web.UI.Control through reflection.
			// Child controls are marked for recreation except at the first stage during Init, or
			// at the second stage during LoadViewState.
			int state = (int)typeof(Control).GetField("_controlState", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(this);

			if (state == ControlStateFrameworkInitialized && !inInit || 
				state == ControlStateChildrenInitialized && !inLoadViewState || state > ControlStateChildrenInitialized) {
				childControlsCreated = false;
				childControlsCanBeRestored = false;
			}
		}
		/// <summary>
		/// Marks the list for rebuilding and notifies the navigators that both row counts may have
		/// changed.
		/// </summary>
		internal void ResetRowListCreated() {
			rowListCreated = false;
			Navigators_RowCountChanged();
			Navigators_VisibleRowCountChanged();
		}
		internal void ResetDataBound() {
			Bound = false;
			rebindDataController = true;
		}
		/// <summary>
		/// Returns the previous value, so callers can restore it in a finally block.
		/// </summary>
		internal bool SetKeepExistingRows(bool value) {
			bool result = keepExistingRows;
			keepExistingRows = value;
			return result;
		}
		#endregion RowList methods
		private void InitializeColumns() {
			for(int i = 0; i < Columns.Count;i ++)
				Columns[i].InitializeCore();
		}

		#region Correct collection
		private void CorrectHeight(bool calculate) { 
			if (calculate) {
				CalcHeight(); 
				return;
			}
			SetHeight(Height); 
		}
		/// <summary>
		/// With KeepWidth set, the width is synchronized and never recalculated.
		/// </summary>
		private void CorrectWidth(bool calculate) {
			if(calculate && !BehaviorOptions.KeepWidth) {
				CalcWidth(); 
				return;
			} 
			SynchronizeWidth(Width); 
		}
		private void CorrectHeightWidth(bool calculate) {
			CorrectWidth(calculate);
			CorrectHeight(calculate);
		} 
		/// <summary>
		/// Rebuilds the visible, sorted and group column lists, sorts each one and renumbers their
		/// indexes to 0..n-1. Example: GroupIndex values 2 and 5 become 0 and 1.
		/// </summary>
		internal void CorrectColumnArrays() {
			VisibleColumns.Clear(); SortedColumns.Clear(); GroupColumns.Clear();
			for(int i = 0; i < Columns.Count; i++) {
				Column column = Columns[i];
				if (column.VisibleIndex >= 0)
					visibleColumns.Add(column);   
				if (column.SortingIndex >= 0)
					sortedColumns.Add(column);
				if (column.GroupIndex >= 0)
					groupColumns.Add(column);
			}	

			visibleColumns.Sort(new VisibleColumnsComparer());
			sortedColumns.Sort(new SortedColumnsComparer());
			groupColumns.Sort(new GroupColumnsComparer());

			for(int i = 0; i < visibleColumns.Count; i ++)
				visibleColumns[i].VisibleIndexInternal = i;
			for(int i = 0; i < sortedColumns.Count; i++)
				sortedColumns[i].SortingIndexInternal = i;
			for(int i = 0; i < groupColumns.Count; i ++)
				groupColumns[i].GroupIndexInternal = i;
			columnsInitialized = true;
		}
		#endregion Correct collection
		/// <summary>
		/// Lists the group columns first, then the sorted columns that are not grouped. Returns
		/// null when there are neither.
		/// </summary>
		public Column[] GetOrderByColumns() {
			if(GroupColumns.Count > 0 || SortedColumns.Count > 0) {
				ArrayList list = new ArrayList();
				int i;
				for(i = 0; i < groupColumns.Count; i++)
					list.Add(groupColumns[i]);
				for(i = 0; i < SortedColumns.Count; i++)
					if(((SortedColumns[i] as BoundColumn)).GroupIndex == -1)
						list.Add(SortedColumns[i]);

				Column[] columns = new Column[list.Count];
				list.CopyTo(columns);

				return columns;
			}
			return null;
		}

		/// <summary>
		/// Builds an ORDER BY fragment in the same column order. Example: grouped Country ascending
		/// and sorted City descending give " Order By Country Asc ,City Desc ". Any order other
		/// than Descending writes Asc. Returns an empty string when nothing is grouped or sorted.
		/// </summary>
		public string GetOrderByClause() {
			if (GroupColumns.Count > 0 || SortedColumns.Count > 0) {
				string s = " Order By ";				
				for (int i = 0; i < groupColumns.Count; i ++) {
					s += s == " Order By " ? "" : ",";
					s += (groupColumns[i] as BoundColumn).DataField + (groupColumns[i].SortingOrder == SortingOrder.Descending ? " Desc " : " Asc ");
				}
				for (int i = 0; i < SortedColumns.Count; i++) 					
					if ((SortedColumns[i] as BoundColumn).GroupIndex == -1) {
						s += s == " Order By " ? "" : ",";
						s += (SortedColumns[i] as BoundColumn).DataField + (SortedColumns[i].SortingOrder == SortingOrder.Descending ? " Desc " : " Asc ");
					}
				return s;
			}
			return "";
		}

		/// <summary>
		/// Sets an order only on data controller columns that have none yet. Group columns come
		/// first, so a column that is both grouped and sorted keeps its group order.
		/// </summary>
		private void CreateSortConditions() {
			if (GroupColumns.Count > 0 || SortedColumns.Count > 0) {
				DataControllerColumn col;
				for (int i = 0; i < groupColumns.Count; i++) {
					col = groupColumns[i].DataControllerColumn;
					if(col != null && col.SortingOrder == DevExpress.Web.ASPxDataControls.SortingOrder.None)
						col.SortingOrder = groupColumns[i].ExtSortingOrder;
				}
				for (int i = 0; i < SortedColumns.Count; i++) {
					col = SortedColumns[i].DataControllerColumn;
					if(col != null && col.SortingOrder == DevExpress.Web.ASPxDataControls.SortingOrder.None)
						col.SortingOrder = SortedColumns[i].ExtSortingOrder;
				}
			}
		}
		#endregion private methods
		#region public methods
		private Row GetFirstVisibleRow() {
			CheckRowListCreated();
			
			if(firstVisibleIndex >= 0 && firstVisibleIndex < rows.Count)
				return rows[firstVisibleIndex];
			return null;
		}
		/// <summary>
		/// A row that is not in the list is treated as null. PageSize 0 forces the first row. With
		/// FixedPageNavigation the row snaps to its page start. Example: PageSize 10 and absolute
		/// visible index 23 give page 2, so the row at absolute visible index 20 is used.
		/// </summary>
		private void SetFirstVisibleRow(Row value) {
			CheckRowListCreated(); 
			// KeepExistingRows is set for the whole change and restored in finally, even if a
			// handler throws.
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if(value != null && rows.IndexOf(value) < 0)
					value = null;

				if(PageSize == 0 && rows.Count > 0) value = rows[0]; 
				if(BehaviorOptions.FixedPageNavigation && PageSize > 0 && value != null) {
					int index = this.GetAbsoluteVisibleIndexByRowIndex(value.Index) / PageSize;
					if(index >= 0) 
						value = rows[GetRowIndexByAbsoluteVisibleIndex(index * PageSize)];
				}

				// The change runs when a different row is chosen, or when the list is empty but an
				// index is still set. Handlers of FirstVisibleRowChanging can cancel it.
				if(value != null && value != FirstVisibleRow || rows.Count == 0 && firstVisibleIndex >= 0) {
					RowEventArgs args = new RowEventArgs(value);
					OnFirstVisibleRowChanging(ref args);

					if (!args.Cancel) {
						if(value != null) { 
							// This is computed before firstVisibleIndex changes.
							int oldVisibleFocused = GetVisibleIndexByRowIndex(focusedIndex);

							firstVisibleIndex = value.Index;
							restoredFirstVisible = CreateWritableRow(value);
							
							if(focusedIndex >= 0) {
								// If the focused row falls outside the new page, focus moves to
								// the row at its old visible index, or to the new first row when
								// that index is 0 or less.
								if(focusedIndex < firstVisibleIndex || focusedIndex > GetLastVisibleIndex(firstVisibleIndex)) {
									if(oldVisibleFocused > 0)
										FocusedRow = rows[GetRowIndexByVisibleIndex(oldVisibleFocused)];
									else FocusedRow = FirstVisibleRow;
								}
							}
							MakeFocusedVisible();
						} else {
							firstVisibleIndex = -1; restoredFirstVisible = null;
							FocusedRow = null;
						}
						
						Navigators_FirstVisibleIndexChanged();
						ResetControlsCreated(); 
					}
				}
			}
			finally {
				SetKeepExistingRows(oldKeepExistingRows);
			} 
		}

		private Row GetFocusedRow() {
			CheckRowListCreated();

			if(focusedIndex >= 0 && focusedIndex < rows.Count)
				return rows[focusedIndex];
			return null;
		}
		/// <summary>
		/// Focus changes happen only when CheckBrowseMode passes and the changing event is not
		/// cancelled. Without multi-select, selection follows focus, so the old row is deselected
		/// and the new one selected.
		/// </summary>
		private void SetFocusedRow(Row value) {
			CheckRowListCreated();
			bool oldKeepExistingRows = SetKeepExistingRows(true);
			try {
				if(value != null && rows.IndexOf(value) < 0)
					value = null;

				if(value != FocusedRow || rows.Count == 0 && focusedIndex != -1) {
					if (CheckBrowseMode()){
						RowEventArgs args = new RowEventArgs(value);
						OnFocusedRowChanging(ref args);
						if(!args.Cancel) {
							if(!IsMultiSelect() && FocusedRow != null)
								FocusedRow.InternalSetSelected(false);

							if(value != null) {
								focusedIndex = value.Index;
								restoredFocusedRow = CreateWritableRow(value);

								if(!IsMultiSelect())
									FocusedRow.InternalSetSelected(true);
								MakeFocusedVisible();
							} else {
								// Clearing focus also clears the first visible row.
								focusedIndex = -1; restoredFocusedRow = null; FirstVisibleRow = null;
							}
							Navigators_FocusedChanged();
							// The lockFocusedChanging flag keeps the data controller focus update
							// from re-entering this assignment.
							if(!lockFocusedChanging) {
								lockFocusedChanging = true; 
								DataController.FocusedRow = value != null ? value.DataControllerRow : null;
								lockFocusedChanging = false; 
							}
							// activateEditing is a one-shot request: it is cleared before
							// StartEdit runs.
							if(activateEditing) {
								activateEditing = false;
								StartEdit();
							}
							ResetControlsCreated();
						}
					}
				} 
			}
			finally {
				SetKeepExistingRows(oldKeepExistingRows);
			}
		}
		/// <summary>
		/// Only null, or a bound or template column belonging to this grid, is accepted. If the
		/// change is cancelled the old index stays; null stores -1.
		/// </summary>
		private void SetFocusedColumn(Column column) {
			if (column == null || (Columns.IndexOf(column) >= 0 && (column is BoundColumn || column is TemplateColumn))) {
				ColumnCancelEventArgs e = new ColumnCancelEventArgs(column);
				OnFocusedColumnChanging(ref e);
				if (!e.Cancel) 
					focusedColumnIndex = column != null ? column.Index : -1;    
			}
		}
		#endregion public methods
		#region restore selection
		/// <summary>
		/// A match removes the restored entry, so each restored key can expand at most one row.
		/// </summary>
		private bool IsRowExpanded(Row row) {
			if(checkRestoredExpandedRows != null) {
				for(int i = 0; i < checkRestoredExpandedRows.Count; i ++)
					if(CheckRowsEqual(row, checkRestoredExpandedRows[i], expandedRestoredFromInput)) {
						checkRestoredExpandedRows.RemoveAt(i);
						return true;
					}
			}
			return false;
		}
		private bool IsRowSelected(Row row) {
			if(checkRestoredSelectedRows != null) {
				for(int i = 0; i < checkRestoredSelectedRows.Count; i ++)
					if(CheckRowsEqual(row, checkRestoredSelectedRows[i], selectedRestoredFromInput)) {
						checkRestoredSelectedRows.RemoveAt(i);
						return true;
					}
			}
			return false;
		}
		/// <summary>
		/// Keys are compared as strings in client-side mode.
		/// </summary>
		private void CheckRowFirstVisible(Row row, int index) {
			if(restoredFirstVisible != null)
				if(CheckRowsEqual(row, restoredFirstVisible, IsClientSideMode()))
					firstVisibleIndex = index;
		}
		/// <summary>
		/// Restored focus is ignored in insert mode. When needToSynchronizeFocused is set, the data
		/// controller focus is pushed once and the flag is then cleared.
		/// </summary>
		private void CheckRowFocused(Row row, int index) {
			if(!Utils.IsInsertMode(DataMode)) {
				Row restored = restoredFocusedRow;
				bool restoredFromInput = focusedRestoredFromInput; 
				if(restored != null)
					if(CheckRowsEqual(row, restored, IsClientSideMode() || restoredFromInput && !Utils.IsInsertMode(DataMode))) {
						focusedIndex = index;
						if(needToSynchronizeFocused && !lockFocusedChanging) {
							lockFocusedChanging = true;
							DataController.FocusedRow = row.DataControllerRow;
							lockFocusedChanging = false;
							needToSynchronizeFocused = false;
						}
						MakeFocusedVisible();
					}
			}
		}
		/// <summary>
		/// Each check runs only until its row is found. The first visible row is looked for only
		/// when paging is on.
		/// </summary>
		private void CheckRestored(Row row, int index) {
			if(firstVisibleIndex == -1 && PageSize != 0 && !base.DesignTime)
				CheckRowFirstVisible(row, index);
			if(focusedIndex == -1 && !base.DesignTime)
				CheckRowFocused(row, index);
		}
		/// <summary>
		/// Rows match when their levels are equal and their keys are equal. The string comparison
		/// is used only when convertToString is set and the key types differ or a key is null.
		/// Example: int 5 and string "5" match there. A null key throws in ToString, which is
		/// caught and gives false.
		/// </summary>
		private bool CheckRowsEqual(Row row1, Row row2, bool convertToString) {
			if(!convertToString || row1.KeyValue != null && row2.KeyValue != null && row1.KeyValue.GetType() == row2.KeyValue.GetType()) {
				if(row2.Level == row1.Level && object.Equals(row1.KeyValue, row2.KeyValue))
					return true;
			} else {
				try {
					if(row2.Level == row1.Level && row1.KeyValue.ToString() == row2.KeyValue.ToString())
						return true;
				}
				catch {}
			}
			return false;
		}
		#endregion restore selection
		#region summary
		/// <summary>
		/// Validates the active group items and resets the totals, so every active total item
		/// starts with a null value and a started flag of false.
		/// </summary>
		private void InitializeSummary() {
			if(GroupSummary.ActiveCount > 0)
				for(int i = 0; i < GroupSummary.Count; i++) 
					if(GroupSummary[i].SummaryType != SummaryItemType.None)
						GroupSummary[i].CheckValid();
			if(summaryValues != null)
				summaryValues.Clear();
			if(summaryCalculationStarted != null)
				summaryCalculationStarted.Clear();
			summaryCount = 0;
			if(TotalSummary.ActiveCount > 0) {
				if(summaryValues == null)
					summaryValues = new System.Collections.Hashtable();
				if(summaryCalculationStarted == null)
					summaryCalculationStarted = new Hashtable();
				for(int i = 0; i < TotalSummary.Count; i++) {
					SummaryItem item = TotalSummary[i];
					if(item != null && item.SummaryType != SummaryItemType.None) {
						item.CheckValid();
						summaryValues.Add(item, null);
						summaryCalculationStarted.Add(item, false);
					}
				}
			}
		}
		/// <summary>
		/// For each open group row, every valid group item takes this record's field value. Custom
		/// items go through the CustomSummary event. Others use ProcessValue, whose last argument
		/// is true only for the first value. Each parent's SummaryCount rises by one per data row.
		/// </summary>
		private void CalcRowSummary(Row row, Row[] parentRows, int rowCount) {
			if(GroupSummary.ActiveCount > 0 && rowCount > 0) { // updating group summary
				for(int j = 0; j < rowCount; j++) {
					Row parentRow = parentRows[j];
					for(int i = 0; i < GroupSummary.Count; i ++) {
						if(GroupSummary[i].SummaryType != SummaryItemType.None && GroupSummary[i].Valid) {
							if(GroupSummary[i].SummaryType == SummaryItemType.Custom) {
								CustomSummaryEventArgs args = new CustomSummaryEventArgs(GroupSummary[i], row, parentRow, parentRow.SummaryValues[i], 
									row.DataControllerRow[GroupSummary[i].ExtFieldName]);
								OnCustomSummary(ref args);
								parentRow.SummaryValues[i] = args.TotalValue;
							}
							else {
								parentRow.SummaryValues[i] = GroupSummary[i].ProcessValue(parentRow.SummaryValues[i], 
									row.DataControllerRow[GroupSummary[i].ExtFieldName],
									!(bool)parentRow.SummaryCalculationStarted[i]);
								parentRow.SummaryCalculationStarted[i] = true;
							}
						}
					}
					parentRow.SummaryCount++;
				}
			}
			// Totals accumulate the same way, keyed by summary item, with a single shared
			// SummaryCount.
			if(TotalSummary.ActiveCount > 0) { //updating total summary
				for(int i = 0; i < TotalSummary.Count; i ++) {
					if(TotalSummary[i] != null && TotalSummary[i].SummaryType != SummaryItemType.None && TotalSummary[i].Valid) {
						if(TotalSummary[i].SummaryType == SummaryItemType.Custom) {
							CustomSummaryEventArgs args = new CustomSummaryEventArgs(TotalSummary[i], row, this, SummaryValues[TotalSummary[i]], 
								row.DataControllerRow[TotalSummary[i].ExtFieldName]);
							OnCustomSummary(ref args);
							SummaryValues[TotalSummary[i]] = args.TotalValue;
						}
						else {
							SummaryValues[TotalSummary[i]] = TotalSummary[i].ProcessValue(SummaryValues[TotalSummary[i]], 
								row.DataControllerRow[TotalSummary[i].ExtFieldName], !(bool)summaryCalculationStarted[TotalSummary[i]]);
							summaryCalculationStarted[TotalSummary[i]] = true;
						}
					}
				}
				SummaryCount++;
			}
		}
		/// <summary>
		/// Each value is finalized with the group's record count. The CompleteSummary event may
		/// then replace the finalized value.
		/// </summary>
		private void CompleteGroupRowSummary(Row row) {
			if(GroupSummary.ActiveCount > 0) {
				for(int i = 0; i < GroupSummary.Count; i ++) 
					if(GroupSummary[i].SummaryType != SummaryItemType.None && GroupSummary[i].Valid) {
						row.SummaryValues[i] = GroupSummary[i].CompleteSummary(row.SummaryValues[i], row.SummaryCount);
						CompleteSummaryEventArgs args = new CompleteSummaryEventArgs(GroupSummary[i], row, 
							row.SummaryValues[i], row.SummaryCount);
						OnCompleteSummary(ref args);
						row.SummaryValues[i] = args.SummaryValue;
					}
			}
		} 
		/// <summary>
		/// Totals are finished the same way, with the grid passed as the owner instead of a row.
		/// </summary>
		private void CompleteTotalSummary() {
			if(TotalSummary.ActiveCount > 0) {
				for(int i = 0; i < TotalSummary.Count; i ++) 
					if(TotalSummary[i] != null && TotalSummary[i].SummaryType != SummaryItemType.None && TotalSummary[i].Valid) {
						SummaryValues[TotalSummary[i]] = TotalSummary[i].CompleteSummary(SummaryValues[TotalSummary[i]], 
							SummaryCount);
						CompleteSummaryEventArgs args = new CompleteSummaryEventArgs(TotalSummary[i], this, SummaryValues[
							TotalSummary[i]], SummaryCount);
						OnCompleteSummary(ref args);
						SummaryValues[TotalSummary[i]] = args.SummaryValue;
					}
			}
		}
		#endregion summary
		#region RetrieveColumns
		/// <summary>
		/// When columns already exist, Cancel returns 0 and changes nothing, Clear empties them
		/// first, and any other value appends. The grid is bound first if needed, so the data
		/// controller's columns are known.
		/// </summary>
		public int RetrieveColumns(ProcessExistingColumns processExistingColumns) {
			if(Columns.Count > 0) {
				if(processExistingColumns == ProcessExistingColumns.Cancel) return 0;
				if(processExistingColumns == ProcessExistingColumns.Clear)
					Columns.Clear();
			}
			if(!Bound)
				DataBindInternal(false);
			return RetrieveColumns(false);
		}
		private int RetrieveColumns(bool autoGenerate) { 
			int count = 0;
			for(int i = 0; i < DataController.Columns.Count; i++) {
				if(ASPxDataController.IsBindableType(DataController.Columns[i].DataType)) {
					BoundColumn column = new BoundColumn();
					// Tracking starts before the properties are set, so they are recorded in the
					// column's view state.
					if (IsTrackingViewState) 
						((IStateManager)column).TrackViewState();
					column.DataField = DataController.Columns[i].Name;
					column.HeaderText = DataController.Columns[i].Caption;
					column.AutoGenerated = autoGenerate;

					if(autoGenerate) {
						column.SetOwner(this);
						autoGenColumnsArray.Add(column);
						column.VisibleIndexInternal = autoGenColumnsArray.Count - 1;
					}
					else Columns.Add(column);
					count ++;
				}
			}
			ResetControlsCreated();

			// A width stored in view state is applied again once the columns change, except while
			// SetWidth is running.
			object temp = ViewState["Width"];
			if(temp != null && !inSetWidth)
				SynchronizeWidth((Unit)temp);
			return count;
		}
		#endregion RetrieveColumns
	}
}
