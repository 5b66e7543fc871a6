/*
 * Restores the grid's state on postback and prepares its rendered table rows. LoadControlState and
 * LoadViewState both go through LoadViewStateInternal, which unpacks a positional object[] of
 * saved state and then overlays values the client posted in request parameters named RenderID plus
 * a suffix. LoadRowsState rebuilds the first visible, focused, sample, expanded and selected rows,
 * preferring posted values over view state. CheckControlsCreated, CheckRowListCreated and
 * CheckDataBinding chain so that binding runs before the row list is built and the row list before
 * the control tree. PrepareItems then walks the table rows, styling each by item type.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Reflection;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Collections.Generic;
using DevExpress.Web.ASPxDataControls.Design;
using System.Drawing.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, INamingContainer, IPostBackEventHandler, 
		IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

			#region Miscellaneous
			/// <summary>
			/// Expects savedState to be an object[] whose slots hold, in order, the first visible
			/// row, focused row, sample row, expanded rows and selected rows; each row is rebuilt
			/// from the request first and from that slot only as a fallback.
			/// </summary>
			private void LoadRowsState(object savedState) {
				object[] rowsState = savedState as Array as object[];
				// The search column is parsed only when a search string was posted, so a lone
				// SearchColumn parameter is ignored.
				restoredSearchString = GetRequestParam((RenderID + "SearchString"));
				if(restoredSearchString != null)
					restoredSearchColumn = Utils.ParseInt(GetRequestParam(string.Concat(RenderID, "SearchColumn")));
				// EmulateRowByVisibleID can return null for an unknown ID, in which case the
				// view-state fallback below still runs.
				if(GetRequestParam((RenderID + "FirstVisibleRow")) != null)
					restoredFirstVisible = EmulateRowByVisibleID(GetRequestParam((RenderID + "FirstVisibleRow")).ToString());
				// Fallback to an empty placeholder row, loaded from slot 0 when it has data, so
				// restoredFirstVisible is non-null from here on.
				if(restoredFirstVisible == null) {
					restoredFirstVisible = new Row(null, null, false, EvenOdd.Undefined);
					if(rowsState[0] != null) {
						((IStateManager)restoredFirstVisible).LoadViewState(rowsState[0]);
					}
				}
				// An empty FocusedRow value counts as absent; a resolved row marks the focus as
				// coming from input and flags it for later synchronization.
				if((GetRequestParam((RenderID + "FocusedRow")) != null) && (GetRequestParam((RenderID + "FocusedRow")) != "")) {
					Row emulRow = EmulateRowByVisibleID(GetRequestParam((RenderID + "FocusedRow")).ToString());
					if(emulRow != null) {
						restoredFocusedRow = emulRow;
						focusedRestoredFromInput = true;
						needToSynchronizeFocused = true;
					}
				}
				// Same placeholder fallback as the first visible row, so restoredFocusedRow is
				// also non-null afterwards.
				if(restoredFocusedRow == null) {
					restoredFocusedRow = new Row(null, null, false, EvenOdd.Undefined);
					if(rowsState[1] != null)
						((IStateManager)restoredFocusedRow).LoadViewState(rowsState[1]);
				}
				// Posted sample row takes precedence and is flagged as restored from input.
				if((GetRequestParam((RenderID + "SampleRow")) != null) && (GetRequestParam((RenderID + "SampleRow")) != "")) {
					Row emulRow = EmulateRowByVisibleID(GetRequestParam((RenderID + "SampleRow")).ToString());
					if(emulRow != null) {
						restoredSampleRow = emulRow;
						sampleRowRestoredFromInput = true;
					}
				}
				// Unlike the focused row, no placeholder is made when slot 2 is empty, so
				// restoredSampleRow can stay null.
				if(restoredSampleRow == null && rowsState[2] != null) {
					restoredSampleRow = new Row(null, null, false, EvenOdd.Undefined);
					((IStateManager)restoredSampleRow).LoadViewState(rowsState[2]);
				}
				// Expanded rows come from the request whenever the client can change them itself
				// (non-server processing, callbacks or client-side expanding); otherwise from view
				// state slot 3.
				restoredExpandedRows = new RowArray();
				if(!IsServerSideMode() || IsCallBacksEnabled() || IsClientSideExpanding()) {
					RestoreRowArrayFromRequestParam(
						restoredExpandedRows,
						GetRequestParam((RenderID + "ExpandedRows")) );
					expandedRestoredFromInput = true;
				} else {
					RestoreRowArrayFromViewState(restoredExpandedRows, rowsState[3]);
					expandedRestoredFromInput = false;
				}
				// Selection is restored only in multi-select mode. Outside server mode the client
				// posts the whole selection; in server mode view state holds the prior selection
				// and the request carries only the deltas.
				if(IsMultiSelect()) {
					restoredSelectedRows = new RowArray();
					if(!IsServerSideMode()) {
						RestoreRowArrayFromRequestParam(
							restoredSelectedRows,
							GetRequestParam((RenderID + "SelectedRows")) );
						selectedRestoredFromInput = true;
					} else {
						RestoreRowArrayFromViewState(restoredSelectedRows, rowsState[4]);
						// The value "*" means every previously selected row was unselected, so the
						// saved list is discarded.
						if(GetRequestParam((RenderID + "UnSelectedRows")) == "*") {
							restoredSelectedRows = new RowArray();
						} else {
							removedSelectedRows = new RowArray();
							RestoreRowArrayFromRequestParam(
								removedSelectedRows,
								GetRequestParam((RenderID + "UnSelectedRows")) );
							// Each unselected row removes only the first matching saved entry.
							// Example: saved [A, B], posted unselected [B] gives [A].
							for(int pos = 0; pos < removedSelectedRows.Count; pos++) {
								for(int matchingPos = 0; matchingPos < restoredSelectedRows.Count; matchingPos++) {
									if(CheckRowsEqual(restoredSelectedRows[matchingPos],
										removedSelectedRows[pos], true)) {
										restoredSelectedRows.RemoveAt(matchingPos);
										break;
									}
								}
							}
						}
						// Newly selected rows are appended with no duplicate check. Example: saved
						// [A], removed nothing, posted selected [C] gives [A, C].
						addedSelectedRows = new RowArray();
						RestoreRowArrayFromRequestParam(
							addedSelectedRows,
							GetRequestParam((RenderID + "SelectedRows")) );
						for(int pos = 0; pos < addedSelectedRows.Count; pos++)
							restoredSelectedRows.Add(addedSelectedRows[pos]);
						selectedRestoredFromInput = true;
					}
				}
			}
			#endregion

			#region Serializing
			/// <summary>
			/// Treats state as a bit mask, assigning bit i as a bool to the i-th property returned
			/// by reflection. Example: state 5 (binary 101) sets properties 0 and 2 to true and
			/// property 1 to false; every property must accept a bool.
			/// </summary>
			private void LoadOptionsState(object options, long state) {
				PropertyInfo[] infos = options.GetType().GetProperties();
				for(int i = 0; i < infos.Length; i++)
					infos[i].SetValue(options,
						(state & (long)Math.Pow(2, i)) != 0,
						(object[])null);
			}
			#endregion

			#region ViewState
			/// <summary>
			/// Control state is loaded with external set to true, so isPostBack is left alone; the
			/// row list is then marked for rebuilding and child controls are not restored from
			/// state.
			/// </summary>
			public void LoadControlState(object savedState) {
				columnsInitialized = false; barsInitialized = false;
				LoadViewStateInternal(savedState, true);
				ResetRowListCreated();
				needToRestoreChildControls = false;
			}
			/// <summary>
			/// The view-state path passes external as false, which is what marks the grid as posted
			/// back.
			/// </summary>
			protected override void LoadViewState(object savedState) {
				LoadViewStateInternal(savedState, false);
			}
			/// <summary>
			/// inLoadViewState is set for the whole load and cleared only at the end. state slots:
			/// 0 base state, 1 control style, 2 look and feel, 3 option groups, 4 images, tooltips
			/// and captions, 5 bars, 6 columns, 7 rows, 8 per-style states, 9 group summary.
			/// </summary>
			protected void LoadViewStateInternal(object savedState, bool external) {
				inLoadViewState = true;
				if(UseInternalDataController() && !DesignTime)
					InternalDataController.SynchronizeState();
				// The raw state is kept even when it is not an object[].
				restoredViewState = savedState;
				if(savedState != null && savedState is object[]) {
					columnsInitialized = false;
					object[] state = savedState as object[];
					if(state[0] != null)
						base.LoadViewState(state[0]);
					if(state[1] != null)
						((IStateManager)ControlStyle).LoadViewState(state[1]);
					if(state[2] != null)
						((IStateManager)LookAndFeel).LoadViewState(state[2]);
					if(state[3] != null && state[3] is object[])
					{
						object[] options = state[3] as object[];
						// Option groups are applied only when exactly nine entries are present;
						// any other length skips all of them.
						if(options.Length == 9) {
						if(options[0] != null)
							((IStateManager)AppearanceOptions).LoadViewState(options[0]);
						if(options[1] != null)
							((IStateManager)BehaviorOptions).LoadViewState(options[1]);
						if(options[2] != null)
							((IStateManager)LayoutOptions).LoadViewState(options[2]);
						if(options[3] != null)
							((IStateManager)NavigatorButtons).LoadViewState(options[3]);
						if(options[4] != null)
							((IStateManager)PagerButtons).LoadViewState(options[4]);
						if(options[5] != null)
							((IStateManager)StatusBarSections).LoadViewState(options[5]);
						if(options[6] != null)
							((IStateManager)LayoutOptions).LoadViewState(options[6]);
						if(options[7] != null)
							((IStateManager)ClientSideModeOptions).LoadViewState(options[7]);
						if(options[8] != null)
							((IStateManager)SearchOptions).LoadViewState(options[8]);
						}
					}
					if(state[4] != null) {
						object[] stl = state[4] as object[];
						if(stl[0] != null) {
							((IStateManager)Images).LoadViewState(stl[0]);
						}
						if(stl[1] != null) {
							((IStateManager)ButtonToolTips).LoadViewState(stl[1]);
						}
						if(stl[2] != null) {
							((IStateManager)StatusBarSectionCaptions).LoadViewState(stl[2]);
						}
					}
					if(state[5] != null) {
						object[] bars = state[5] as object[];
						if(bars[0] != null)
							((IStateManager)ButtonBars).LoadViewState(bars[0]);
						if(bars[1] != null)
							((IStateManager)StatusBars).LoadViewState(bars[1]);
					}
					// Bars count as initialized once their collections are loaded, before columns
					// and styles.
					barsInitialized = true;
					if(state[6] != null) {
						((IStateManager)Columns).LoadViewState(state[6]);
					}
					// Client column values are semicolon-separated and matched to columns by
					// position. Example: "a;b" with three columns restores columns 0 and 1 and
					// leaves column 2 as view state set it.
					if(GetRequestParam(RenderID + "Columns") != null) {
						string[] columnsInfo = GetRequestParam(RenderID + "Columns").Split(new char[] { ';' });
						for(int i=0; i<Columns.Count; i++) {
							if (i >= columnsInfo.Length) break;
							Columns[i].RestoreClientSideProperties(columnsInfo[i]);
						}
					}
					// Runs after column definitions and client overrides are in place and before
					// rows and styles are restored.
					CorrectColumnArrays();
					// An empty FocusedColumn value leaves focusedColumnIndex unchanged.
					if(GetRequestParam(RenderID + "FocusedColumn") != null &&
						(GetRequestParam(RenderID + "FocusedColumn") != "")) {
						focusedColumnIndex = Utils.ParseInt(GetRequestParam(RenderID + "FocusedColumn"));
					}
					if(state[7] != null) {
						LoadRowsState(state[7]);
					}
					// Per-style states are applied only when their count equals GetAllStyles; a
					// style that is not yet created is obtained through CallStylePropertyGet for
					// that index before loading.
					if(state[8] != null) {
						object[] states = state[8] as object[];
						ArrayList styles = GetAllStyles();
						if(states.Length == styles.Count) {
							for(int i = 0; i < styles.Count; i++) {
								if(states[i] != null) {
									IStateManager manager = (IStateManager)styles[i];
									if(manager == null)
										manager = CallStylePropertyGet(i);
									manager.LoadViewState(states[i]);
								}
							}
						}
					}
					// Bars are synchronized back to the grid only after all bar, column and style
					// state is loaded.
					SyncButtonBarsToGrid();
					SyncStatusBarsToGrid();
					if(state[9] != null) {
						((IStateManager)GroupSummary).LoadViewState(state[9]);
					}
					// A posted PageSize overrides the value restored from view state.
					if(GetRequestParam(RenderID + "PageSize") != null) {
						PageSize = Utils.ParseInt(GetRequestParam(RenderID + "PageSize"));
					}
				} else {
					// With no usable state there is nothing to restore, so columns are treated as
					// already initialized.
					columnsInitialized = true;
				}
				// Runs on both branches: the data controller receives the current processing mode
				// and the resolved mode is captured, defaulting to Server.
				InternalDataController.ProcessingMode = ProcessingMode;
				initialProcessingMode = (ProcessingMode)GetEnumProperty("ResolvedProcessingMode", ProcessingMode.Server);
				if(!external) isPostBack = true;
				inLoadViewState = false;
				CorrectHeightWidth(true);
			}
			#endregion

			#region Creating rows and controls
			/// <summary>
			/// Binds at most once per cycle: skipped while binding is in progress or once Bound is
			/// set.
			/// </summary>
			void CheckDataBinding() {
				if(!inDataBinding && !Bound) DataBindInternal(false);
			}
			/// <summary>
			/// Guarded against re-entry during row list creation or binding and skipped when
			/// existing rows must be kept; binding runs first so the row list has data.
			/// </summary>
			internal void CheckRowListCreated() {
				if(!inCreateRowList && !inDataBinding && !keepExistingRows) {
					CheckDataBinding();
					if(!rowListCreated) CreateRowList();
				}
			}
			/// <summary>
			/// Rebuilds when controls were never created and either none exist or items aren't
			/// kept, or when they were restored from state and items aren't kept. KeepRestoredItems
			/// forces keeping.
			/// </summary>
			void CheckControlsCreated(bool keepItems) {
				keepItems = keepItems || BehaviorOptions.KeepRestoredItems;
				if(!childControlsCreated && (Controls.Count == 0 || !keepItems) ||
					childControlsRestored && !keepItems) {
					if(!inCreateControls) {
						CheckRowListCreated();
						// Order matters: the row list must exist before CreateControlHierarchy,
						// and old controls and their child view state are cleared first.
						Controls.Clear();
						ClearChildViewState();
						CreateControlHierarchy();
					}
				}
			}
			#endregion

			#region Control State
			/// <summary>
			/// Depth-first search by UniqueID starting at control itself; returns the first match,
			/// or null when nothing matches or either argument is null.
			/// </summary>
			System.Web.UI.Control FindControl(System.Web.UI.Control control, string id) {
				if(control != null && id != null) {
					if(control.UniqueID == id) return control;
					if(control.HasControls()) {
						System.Web.UI.Control foundControl;
						for(int i = 0; i < control.Controls.Count; i++) {
							foundControl = FindControl(control.Controls[i], id);
							if(foundControl != null) return foundControl;
						}
					}
				}
				return null;
			}
			/// <summary>
			/// Handles item command and embedded-control events from child controls and returns
			/// true for both, stopping bubbling even with no handler attached; any other event
			/// returns false and bubbles on.
			/// </summary>
			protected override bool OnBubbleEvent(object source, EventArgs e) {
				if(e is ItemCommandEventArgs || e is EmbeddedControlEventArgs) {
					if(e is ItemCommandEventArgs) {
						ItemCommandEventHandler itemCommandDelegate =
							(ItemCommandEventHandler)Events[EventItemCommand];
						if(itemCommandDelegate != null) {
							// The row list is ensured first, then item and cell are looked up
							// again in the grid's own tree by UniqueID; the as casts yield null if
							// the found control has another type.
							CheckRowListCreated();
							ItemCommandEventArgs ce = e as ItemCommandEventArgs;
							ItemCommandEventArgs args = new ItemCommandEventArgs(
								FindControl(this, ce.Item.UniqueID) as ASPxGridItem,
								FindControl(this, ce.Cell.UniqueID) as ASPxTableCellBase,
								ce.CommandSource, ce.OriginalArgs);
							itemCommandDelegate(this, args);
						}
					}
					if(e is EmbeddedControlEventArgs) {
						EmbeddedControlEventHandler embeddedControlDelegate =
							(EmbeddedControlEventHandler)Events[EventEmbeddedControlEvent];
						if(embeddedControlDelegate != null) {
							CheckRowListCreated();
							EmbeddedControlEventArgs ce = e as EmbeddedControlEventArgs;
							EmbeddedControlEventArgs args = new EmbeddedControlEventArgs(
								FindControl(this, ce.Item.UniqueID) as ASPxGridItem,
								FindControl(this, ce.Cell.UniqueID) as ASPxTableCellBase,
								ce.EventSource, ce.OriginalArgs);
							embeddedControlDelegate(this, args);
						}
					}
					return true;
				}
				return false;
			}
			[Description("Gets a collection of child controls contained within a grid."),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			public override ControlCollection Controls {
				// Any access to Controls forces child control creation first.
				get {
					EnsureChildControls();
					return base.Controls;
				}
			}
			#endregion

			#region RenderUtils
			/// <summary>
			/// A null row means the edited row is not in the list, so the even/odd state restored
			/// for the focused row is used.
			/// </summary>
			internal EvenOdd GetEditEvenOdd(Row row) {
				if(row != null) return row.EvenOdd;
				return restoredFocusedEvenOdd;
			}
			void ClearBorder(LookAndFeelStyle style) {
				style.BorderColor = Color.Empty;
				style.BorderWidth = 0;
				style.BorderStyle = BorderStyle.NotSet;
			}
			/// <summary>
			/// Applies only to server-side rendering when rows or items sit in a table separate
			/// from the grid table. The row at index firstTROffset loses its top border; the row at
			/// Count minus lastTROffset loses its bottom border.
			/// </summary>
			void CorrectItemCellBorders(ASPxGridItem item, int firstTROffset, int lastTROffset) {
				if (!IsServerSideRender()) return;
				if (rowsTable != gridTable || itemsTable != gridTable) {
					if (item.Cells.Count > 0) {
						item.Cells[0].Style.Add("border-left-width", "0");
						if (((Table)item.Parent).Rows.GetRowIndex(item) == firstTROffset) {
							for (int i = 0; i < item.Cells.Count; i++)
								item.Cells[i].Style.Add("border-top-width", "0");
						}
						if (((Table)item.Parent).Rows.GetRowIndex(item) == ((Table)item.Parent).Rows.Count - lastTROffset) {
							for (int i = 0; i < item.Cells.Count; i++)
								item.Cells[i].Style.Add("border-bottom-width", "0");
						}
					}
				}
			}
			/// <summary>
			/// Counts trailing rows after the last data row in a shared table. Example: footer
			/// shown, search item at bottom and two status bars in the grid table give 1 + 1 + 1 +
			/// 2 = 5.
			/// </summary>
			int GetLastTROffset() {
				int lastTROffset = 1;
				if (rowsTable == itemsTable) {
					if (AppearanceOptions.ShowFooter) lastTROffset++;
					if (AppearanceOptions.ShowSearchItem && SearchItemPosition == VerticalPosition.Bottom) lastTROffset++;
					if (itemsTable == gridTable) lastTROffset += StatusBars.Count;
				}
				return lastTROffset;
			}
			/// <summary>
			/// Removes the outer left and right borders of every row that has cells.
			/// </summary>
			void CorrectItemsBorders(Table table) {
				for (int i = 0; i < table.Rows.Count; i++) {
					TableRow row = table.Rows[i];
					if (row.Cells.Count > 0) {
						row.Cells[0].Style.Add("border-left-width", "0");
						row.Cells[row.Cells.Count - 1].Style.Add("border-right-width", "0");
					}
				}
			}
			/// <summary>
			/// Applies the control style, or table defaults when none was created, then styles each
			/// grid item by type; status items are matched to StatusBars in the order they appear.
			/// </summary>
			void PrepareItems(Table table, bool applyPercentageWidth) {

				if(ControlStyleCreated) {
					table.ApplyStyle(GetActualControlStyle());
					table.Attributes.Add("borderColor", ColorTranslator.ToHtml(GetActualControlStyle().BorderColor));
				} else {
					table.GridLines = GridLines.Both;
					table.CellPadding = 0;
					table.CellSpacing = 0;
				}
				// The frame table keeps its own size; the caller can suppress the 100% width, as
				// the scroller cases do when a horizontal scroll bar is shown.
				if (table != frameTable) {
					if(Width.Type == UnitType.Percentage)
					if(applyPercentageWidth)
						table.Width = Unit.Percentage(100);

					if(Height.Type == UnitType.Percentage)
						table.Height = Unit.Percentage(100);
				}
				if(!IsBorderCollapse()) table.Style.Add("border-collapse", "separate");
				int statusBarIndex = 0;
				foreach(TableRow row in table.Rows) {
					if (row is ASPxGridItem) {
						ASPxGridItem item = (ASPxGridItem)row;
						// In IE with DisableSelection, text selection is blocked on rows except
						// edit, search and scroller rows.
						if (LayoutOptions.DisableSelection && IsIE && (item.ItemType != ItemType.EditItem && item.ItemType != ItemType.Search &&
							item.ItemType != ItemType.Scroller && item.ItemType != ItemType.VertScroller))
						{
							item.Attributes.Add("onselectstart", "return OnTRSS(event)");
						}

						LookAndFeelStyle actualStyle = null;
						switch(item.ItemType) {
							case ItemType.Title:
								actualStyle = GetActualTitleStyle();
								((WebControl)item.Cells[0]).ControlStyle.CopyFrom(actualStyle);
								if (IsServerSideRender())
									((WebControl)item.Cells[0].Controls[0]).Style.Add("width", GetPanelWidth(actualStyle).ToString());
								break;
							case ItemType.GroupPanel:
								actualStyle = GetActualGroupPanelStyle();
								((WebControl)item.Cells[0]).ControlStyle.CopyFrom(actualStyle);
								if (GroupColumns.Count > 0) {
									if (IsServerSideRender()) {
										// Walks a fixed nesting: first cell, inner table, its
										// first row's second cell, then the group header table,
										// one cell per group column.
										Table groupHeaderTable = ((Table)((Table)item.Cells[0].Controls[0].Controls[0]).Rows[0].Cells[1].Controls[0]);
										LookAndFeelStyle colStyle = new LookAndFeelStyle();
										colStyle.CopyFrom(GetActualControlStyle());
										((WebControl)groupHeaderTable).MergeStyle(colStyle.GetStyleFont());
										for (int i = 0; i < GroupColumns.Count; i++)
											groupColumns[i].PrepareCellCore(groupHeaderTable.Rows[0].Cells[i], item);
									}
								}
								else if (IsServerSideRender())
									((WebControl)item.Cells[0].Controls[0]).Style.Add("width", GetPanelWidth(actualStyle).ToString());
								break;
							// Scroller items hold the nested items table, which is prepared
							// recursively with this same method.
							case ItemType.Scroller:
								if (!IsNativeScrolling())
									PrepareScroller(item);
								PrepareItems(itemsTable, !IsHorzScrollBarShown());
								if (!IsClientSideMode())
									if (!IsVertScrollBarShown() || !IsGridLinesBetweenButtonVisible()) CorrectItemsBorders(itemsTable);
								break;
							case ItemType.VertScroller:
								PrepareItems(rowsTable, !IsHorzScrollBarShown());
								if (!IsClientSideMode())
									if (!IsVertScrollBarShown() || !IsGridLinesBetweenButtonVisible()) CorrectItemsBorders(rowsTable);
								break;
							case ItemType.Header:
								item.MergeStyle(GetActualHeaderStyle());
								item.Attributes.Add("height", GetHeaderHeight().ToString());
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
								// Without a CSS class on the item style (outside design time) the
								// item gets a generated class name; otherwise the style and
								// ItemHeight are written inline.
								if ((itemStyle == null || itemStyle.CssClass == "") && !DesignTime)
									item.CssClass = GetItemCssClassName(item.ItemType);
								else {
									item.MergeStyle(itemStyle); 
									item.Attributes.Add("height", ItemHeight.ToString());
								}
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.EditItem:
								// Styles are layered: data item style, then the alternating style
								// for odd rows, then the edit item style, each later one
								// overriding earlier values.
								actualStyle = new LookAndFeelStyle();
								actualStyle.CopyFrom(GetActualDataItemStyle());
								if(GetEditEvenOdd(item.Row) == EvenOdd.Odd) 
									actualStyle.CopyFrom(GetItemStyle(ItemType.AlternatingItem));
								if(editItemStyle != null)
									actualStyle.CopyFrom(editItemStyle);
								item.MergeStyle(actualStyle);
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
								PrepareStatusBar(item, StatusBars[statusBarIndex]);
								statusBarIndex++;
								break;
							case ItemType.Preview:
								LookAndFeelStyle pv = GetActualPreviewItemStyle();
								if((pv == null || pv.CssClass == "") && !DesignTime)
									item.CssClass = GetPreviewItemCssClassName();
								else {
									item.MergeStyle(pv);
									item.Attributes.Add("height", PreviewHeight.ToString());
								}
								if(previewStyle != null)
									((item.Cells[GroupColumns.Count].ControlStyle) as LookAndFeelStyle).Filters.CopyFrom(previewStyle.Filters);
								CorrectItemCellBorders(item, GetFirstTRIndex(), GetLastTROffset());
								break;
							case ItemType.Space:
							case ItemType.SynchSpace:
								item.BackColor = GetActualPreviewItemStyle().BackColor;
								break;
						}
						(item.ControlStyle as LookAndFeelStyle).Filters.Clear();
						// In header items a grouping indent column does not advance the cell
						// index, so it and the next column are given the same cell. Example:
						// columns [indent, A] in the header both prepare cell 0.
						int columnCount = internalColumns.Count;
						if(columnCount > 0 && !cellLessItemTypes.Contains(item.ItemType) && 
							IsServerSideRender()) {
							int count = 0;
							for(int i = 0; i < columnCount; i++) {
								internalColumns[i].PrepareCellCore(item.Cells[count], item);
								if(item.ItemType != ItemType.Header || !(internalColumns[i] is GroupingIndentColumn))
									count++;
							}
						}
					}
				}
			}
			string GetItemCssClassName(ItemType itemType) {
				// Example: ScriptID "G1" gives "G1AI" for alternating items and "G1I" for regular
				// items.
				return ScriptID + (itemType == ItemType.AlternatingItem ? "AI" : "I");
			}
			string GetPreviewItemCssClassName() {
				return ScriptID + "PI";
			}
			/// <summary>
			/// Alternating items get a new style with the alternating style layered over the data
			/// item style; other types get the data item style as returned.
			/// </summary>
			LookAndFeelStyle GetItemStyle(ItemType itemType) {
				if(itemType == ItemType.AlternatingItem) {
					LookAndFeelStyle style = new LookAndFeelStyle();
					style.CopyFrom(GetActualDataItemStyle());
					if(alternatingItemStyle != null) {
						style.CopyFrom(alternatingItemStyle);
					}
					return style;
				}else
					return GetActualDataItemStyle();

			}
			#endregion
	}
}
