/*
 * Renders the grid. The pre-render step makes sure the data is bound, the row list exists and the
 * control tree is built, and then registers the client scripts the grid needs. RenderContents
 * writes hidden inputs that carry focus, search, expansion, selection, scroll and paging state
 * back on the next request. It also writes hidden helper images for header dragging and column
 * sizing before the child controls. The rest builds CSS attribute sets and short style names based
 * on ScriptID for group rows, expand buttons, preview, footer and search cells. These sets depend
 * on the browser and on the border-collapse mode.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Security;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxGrid.Internal;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxGrid.Design;
namespace DevExpress.Web.ASPxGrid
{
	#region ASPxGrid
	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, 
		ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		#region private methods 
		private void RegisterSummaryFormattingScripts(SummaryItem summaryItem) {
			// Items with no summary type or not valid need no scripts. DateTime columns get date
			// formatting. Count summaries, or values convertible to double, get numeric
			// formatting.
			if(summaryItem.SummaryType != SummaryItemType.None && summaryItem.Valid) {
				if(summaryItem.DataControllerColumn.DataType == typeof(DateTime))
					ScriptsRegistrator.RegisterDateFormattingScripts(Page, GetScriptFilesPath(), GetCurrentCulture());
				if(summaryItem.SummaryType == SummaryItemType.Count ||
					TypeDescriptor.GetConverter(summaryItem.DataControllerColumn.DataType).CanConvertTo(typeof(double)))
					ScriptsRegistrator.RegisterNumericFormattingScripts(Page, GetScriptFilesPath(), GetCurrentCulture());
			}
		}
		private string CreateDelimitersInitializationScript() {
			StringBuilder sb = new StringBuilder();
			// The delimiters become JavaScript globals, so client code splits postback arguments
			// the same way the server does.
			sb.Append("argsDlmtr = " + "\"" + ArgsDelimiter + "\"" + ";\n");
			sb.Append("idDlmtr = " + "\"" + IdDelimiter + "\"" + ";\n");
			return Utils.MakeJavascript(sb.ToString());
		}
		#endregion
		#region overriden
		protected override void OnPreRenderInternal(EventArgs e) {
			PrerenderInternal(true);
		}
		private void PrerenderInternal(bool needRegisterScripts){
			// Binding and the row list are skipped only when child controls were both restored and
			// created, so restored state is reused instead of rebound.
			if(!Bound)
				if(!childControlsRestored || !childControlsCreated)
					DataBindInternal(false);
			if(!rowListCreated)
				if(!childControlsRestored || !childControlsCreated)
					CreateRowList();
			// The tree is rebuilt only when needed. Old controls and their child view state are
			// dropped first so stale state does not apply to the new controls.
			if(!childControlsCreated) {
				Controls.Clear();
				ClearChildViewState();
				CreateControlHierarchy();
			}
			// PrepareControlHierarchy runs on every render, whether or not the tree was rebuilt.
			PrepareControlHierarchy();
			if(IsBrowserSupported()) {
				if(needRegisterScripts && !DesignTime) {
					ScriptsRegistrator.RegisterPostBackEventReference(GetPage(), this);
					// The look-and-feel editor scripts are registered only when callbacks are
					// enabled.
					if(IsCallBacksEnabled()) {
						ScriptsRegistrator.RegisterLookAndFeelButtonScripts(GetPage(), GetScriptFilesPath());
						ScriptsRegistrator.RegisterLookAndFeelEditorScripts(GetPage(), GetScriptFilesPath());
						ScriptsRegistrator.RegisterLookAndFeelPopupScripts(GetPage(), GetScriptFilesPath());
						ScriptsRegistrator.RegisterLookAndFeelLabelScripts(GetPage(), GetScriptFilesPath());
						ScriptsRegistrator.RegisterLookAndFeelListBoxScripts(GetPage(), GetScriptFilesPath());
						ScriptsRegistrator.RegisterLookAndFeelScrollBarScripts(GetPage(), GetScriptFilesPath());
					}
					ASPxGridScriptsRegistrator.RegisterASPxGridScripts(this, Page, GetScriptFilesPath(), !IsServerSideMode());
					ColumnArray columns = GetColumnArray();
					for(int i = 0; i < columns.Count; i++) {
						Column column = columns[i];
						if(column is BoundColumn) {
							// Editor patterns are prepared for every bound column. Editors are
							// included outside server-side mode, or while editing.
							column.PreRenderEditorPatternsCore(column.UseInplaceViewerCore(), column.ContainEditorCore() 
								&& (!IsServerSideMode() || IsEditMode()));
							RegisterSummaryFormattingScripts((column as BoundColumn).SummaryItem);
						}
					}
					// Group summaries get formatting scripts only in client-side mode.
					if(IsClientSideMode() && groupSummary != null)
						for(int i = 0; i < groupSummary.Count; i++)
							RegisterSummaryFormattingScripts(groupSummary[i]);
					if(!IsServerSideMode())
						RegisterLookAndFeelStylesScripts();
					// The delimiter script is emitted only when a delimiter differs from "#" or
					// "~".
					if(ArgsDelimiter != "#" || IdDelimiter != "~")
						ScriptsRegistrator.RegisterStartupScript(GetPage(), InitializeDelimitersScriptKey, CreateDelimitersInitializationScript());
					ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), GetStartupScript());
				}
			}
			// The flag is set even when the browser is unsupported and no scripts were registered.
			prerenderPassed = true;
		}
		private void RenderHiddenImage(HtmlTextWriter writer, string name, string imgSrc) {
			// A hidden, absolutely positioned image on top of the page that client script can
			// reveal.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, name);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "100000");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.WriteLine("");
		}
		private void RenderColumnSizerImage(HtmlTextWriter writer) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "sizerline");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, GetImageFullName("1x1.gif", "1x1.gif", false));
			// Mouse-up on the sizer line calls OnGMouseUp with this grid's id.
			writer.AddAttribute("onmouseup", "OnGMouseUp(event, \"" + RenderID + "\")");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.ZIndex, "100000");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			writer.AddStyleAttribute("background-color", "black");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.WriteLine("");
		}
		internal void RenderTemplatePattern(HtmlTextWriter writer, ITemplate template, TableCell container, string templateName) {
			writer.AddAttribute(HtmlTextWriterAttribute.Id, templateName + "Pattern");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
			writer.AddStyleAttribute(HtmlTextWriterStyle.Visibility, "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			// The template is instantiated into the given cell and wrapped in div, table and tr.
			// This leaves a hidden copy under templateName + "Pattern" for client script.
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			template.InstantiateIn(container);
			container.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		private void RenderTemplatePatterns(HtmlTextWriter writer) {
			if(itemTemplate != null)
				RenderTemplatePattern(writer, itemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "ItemTemplate");
			if(editItemTemplate != null)
				RenderTemplatePattern(writer, editItemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "EditItemTemplate");
			if(groupItemTemplate != null)
				RenderTemplatePattern(writer, groupItemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "GroupItemTemplate");
			if(headerTemplate != null)
				RenderTemplatePattern(writer, headerTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "HeaderTemplate");
			if(footerTemplate != null)
				RenderTemplatePattern(writer, footerTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "FooterTemplate");
			if(rowBtnTemplate != null)
				RenderTemplatePattern(writer, rowBtnTemplate, new ASPxGridRowBtnCell(this, null, RowButton.Empty, "", Unit.Empty, Unit.Empty), RenderID + "RowBtnTemplate");
			if(barBtnTemplate != null)
				RenderTemplatePattern(writer, barBtnTemplate, new ASPxGridBarBtnCell(this, null, BarButtonType.Custom, "", "", Unit.Empty, Unit.Empty), RenderID + "BarBtnTemplate");
			if(expandBtnTemplate != null)
				RenderTemplatePattern(writer, expandBtnTemplate, new ASPxGridExpandBtnCell(this, null, false, "", Unit.Empty, Unit.Empty), RenderID + "ExpandBtnTemplate");
			if(statusBarSectionTemplate != null)
				RenderTemplatePattern(writer, statusBarSectionTemplate, new ASPxGridStatusBarSectionCell(this, null, BarStatusSectionType.Custom, "", Unit.Empty, Unit.Empty), RenderID + "StatusBarSectionTemplate");
			if(titleTemplate != null)
				RenderTemplatePattern(writer, titleTemplate, new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), RenderID + "TitleTemplate");
			if(this.groupPanelTemplate != null)
				RenderTemplatePattern(writer, groupPanelTemplate, new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), RenderID + "GroupPanelTemplate");
			if(this.previewTemplate != null)
				RenderTemplatePattern(writer, previewTemplate, new ASPxGridPreviewCell(this, null, Unit.Empty), RenderID + "PreviewTemplate");
			// Column-level template patterns are written after the grid-level ones.
			for(int i = 0; i < Columns.Count; i++)
				Columns[i].RenderTemplatePatternsCore(writer);
		}
		private string GetExpandedRows() {
			CheckRowListCreated();
			StringBuilder sb = new StringBuilder();
			// The IDs of expanded rows are joined with semicolons: rows A and C expanded give
			// "idA;idC".
			for(int i = 0; i < rows.Count; i++)
				if(rows[i].Expanded) {
					if(sb.Length > 0) sb.Append(";");
					sb.Append(CreateRowID(rows[i], "JS"));
				}
			return sb.ToString();
		}
		protected override void RenderContents(HtmlTextWriter writer) {
			if(!DesignTime) {
				#region render editors
				// Editor patterns are written unless the grid is in server-side mode.
				if(!IsServerSideMode()) {
					ColumnArray columns = GetColumnArray();
					for(int i = 0; i < columns.Count; i++) {
						Column column = columns[i];
						if(column is BoundColumn)
							column.RenderEditorPatternsCore(writer, column.UseInplaceViewerCore(), column.ContainEditorCore());
					}
				}
				#endregion
				writer.WriteLine("");
				#region focused row
				string imagePrefix = "";
				string focusedRowID = "";
				// The focused row id comes from the live rows normally, or from restoredFocusedRow
				// after a restore. It stays empty when no row is focused.
				if(!childControlsRestored) {
					if (focusedIndex >= 0) {
						imagePrefix = GetRowPrefix(rows[focusedIndex]);
						focusedRowID = CreateRowID(rows[focusedIndex], imagePrefix, "");
					}
				}else {
					imagePrefix = GetRowPrefix(restoredFocusedRow);
					focusedRowID = CreateRowID(restoredFocusedRow, imagePrefix, "");
				}
				Utils.RenderHiddenInput(writer, RenderID + "FocusedRow", RenderID + "FocusedRow", focusedRowID);
				#endregion
				#region focused column
				Utils.RenderHiddenInput(writer, RenderID + "FocusedColumn", RenderID + "FocusedColumn", focusedColumnIndex.ToString());
				#endregion
				#region search
				if(SearchString != null) {
					Utils.RenderHiddenInput(writer, RenderID + "SearchString", RenderID + "SearchString", SearchString);
					Utils.RenderHiddenInput(writer, RenderID + "SearchColumn", RenderID + "SearchColumn", SearchColumnIndex.ToString());
				}
				#endregion
				#region expanded rows
				// The expanded rows are sent when callbacks, client-side mode or client-side
				// expanding need them.
				if(IsCallBacksEnabled() || !IsServerSideMode() || IsClientSideExpanding())
					Utils.RenderHiddenInput(writer, RenderID + "ExpandedRows", RenderID + "ExpandedRows", GetExpandedRows());
				#endregion
				#region selected & unselected rows
				// The selection inputs are rendered empty on every request. The unselected list is
				// added only outside client-side mode.
				if(IsMultiSelect()) {
					Utils.RenderHiddenInput(writer, RenderID + "SelectedRows", RenderID + "SelectedRows", "");
					if(!IsClientSideMode())
						Utils.RenderHiddenInput(writer, RenderID + "UnSelectedRows", RenderID + "UnSelectedRows", "");
				}
				#endregion
				if(IsHorzScrollBarShown())
					Utils.RenderHiddenInput(writer, RenderID + "ScrollLeft", RenderID + "ScrollLeft", GetRequestParam(RenderID + "ScrollLeft"));
				if(IsVertScrollBarShown())
					Utils.RenderHiddenInput(writer, RenderID + "ScrollTop", RenderID + "ScrollTop", GetRequestParam(RenderID + "ScrollTop"));
				if(!IsServerSideMode() || IsCallBacksEnabled()) {
					// The paging, mode, first visible row and column inputs are rendered for
					// client-side mode or callbacks.
					Utils.RenderHiddenInput(writer, RenderID + "PageSize", RenderID + "PageSize", PageSize.ToString());
					Utils.RenderHiddenInput(writer, RenderID + "Mode", RenderID + "Mode", "");
					Utils.RenderHiddenInput(writer, RenderID + "FirstVisibleRow", RenderID + "FirstVisibleRow", CreateRowID(FirstVisibleRow, "DR", "HTML"));
					Utils.RenderHiddenInput(writer, RenderID + "Columns", RenderID + "Columns", "");
				}
				#region images
				if(LayoutOptions.ShowArrowsOnHeaderDragging) {
					RenderHiddenImage(writer, RenderID + "arrowup", GetImageFullName(Images.ImgDraggingHeaderArrowUp, "dhArrowUp.gif", false));
					RenderHiddenImage(writer, RenderID + "arrowdown", GetImageFullName(Images.ImgDraggingHeaderArrowDown, "dhArrowDown.gif", false));
				}
				if(IsColumnSizingEnabled())
					RenderColumnSizerImage(writer);
				#endregion
				base.RenderContents(writer);
			} else
				base.RenderContents(writer);
		}
		#endregion
		#region rendering params
		private Unit GetGroupItemTextCellWidth(int groupLevel) {
			Unit width = GetTotalColumnsWidth(false, groupLevel);
			if(width.IsEmpty || width.Type != UnitType.Pixel) return width;
			// A pixel width is reduced by 2, and by 8 more outside IE: 300px becomes 298 in IE and
			// 290 elsewhere. Empty or non-pixel widths are returned unchanged.
			return Utils.UnitInc(width, -2 - (IsIE ? 0 : 8));
		}
		internal HashAttributeCollection GetGroupRowStyleAttributes(Column column) {
			HashAttributeCollection coll = new HashAttributeCollection();
			LookAndFeelStyle lookAndFeelStyle = GetActualGroupItemStyle();
			// IE gets per-axis overflow. Other browsers get a single overflow whenever either
			// dimension is fixed.
			if(IsIE) {
				if(lookAndFeelStyle.FixedWidth) coll.Add("overflow-x", "hidden");
				if(lookAndFeelStyle.FixedHeight) coll.Add("overflow-y", "hidden");
			} else { 
				if(lookAndFeelStyle.FixedHeight || lookAndFeelStyle.FixedWidth) coll.Add("overflow", "hidden");
			}
			if(!ItemHeight.IsEmpty && lookAndFeelStyle.FixedHeight) {
				// A pixel height is reduced by 1, so 20 becomes "19". Percentage heights are not
				// emitted.
				if(ItemHeight.Type == UnitType.Pixel)
					coll.Add("height", (ItemHeight.Value - 1).ToString());
				else if(ItemHeight.Type != UnitType.Percentage)
					coll.Add("height", ItemHeight.ToString());
			}
			// The width covers the columns from this column's group level plus one.
			Unit totalColumnsWidth = GetGroupItemTextCellWidth(column.GroupIndex + 1);
			if(!totalColumnsWidth.IsEmpty && lookAndFeelStyle.FixedWidth)
				coll.Add("width", totalColumnsWidth.ToString());
			if(lookAndFeelStyle.EndEllipsis && IsIE) 
				coll.Add("text-overflow", "ellipsis");
			if(!lookAndFeelStyle.Wrap)
				coll.Add("white-space", "nowrap");
			coll.Add("padding-left", "4");
			coll.Add("padding-right", "4");
			return coll;
		}
		private HashAttributeCollection GetGroupRowIndentHashAttributeCollection(ShowBorder showLeftBorder, ShowBorder showRightBorder, ShowBorder showTopBorder, ShowBorder showBottomBorder) {
			HashAttributeCollection coll = new HashAttributeCollection();
			LookAndFeelStyle lookAndFeelStyle = GetActualGroupIndentStyle();
			if(IsIE) {
				coll.Add("text-align", "center");
				coll.Add("filter", lookAndFeelStyle.Filters.GetFiltersString());
			}
			coll.Add("background-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BackColor));
			// When correction is on and a border is not shown, Remove drops it. Any other value
			// paints it in the background color, keeping its width but hiding it. Otherwise the
			// style's own border is used.
			if(showLeftBorder != ShowBorder.Show && LayoutOptions.CorrectGroupItemBorders) {
				if(showLeftBorder == ShowBorder.Remove) coll.Add("border-left-style", "none");
				else coll.Add("border-left-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BackColor));
			} else {
				if(lookAndFeelStyle.GetBorderLeftStyle() != BorderStyle.NotSet)
					coll.Add("border-left-style", lookAndFeelStyle.GetBorderLeftStyle().ToString());
				if(!lookAndFeelStyle.GetBorderLeftWidth().IsEmpty)
					coll.Add("border-left-width", lookAndFeelStyle.GetBorderLeftWidth().ToString());
				if(!lookAndFeelStyle.GetBorderLeftColor().IsEmpty)
					coll.Add("border-left-color", ColorTranslator.ToHtml(lookAndFeelStyle.GetBorderLeftColor()));
			}
			if(showRightBorder != ShowBorder.Show && LayoutOptions.CorrectGroupItemBorders) {
				if(showRightBorder == ShowBorder.Remove) coll.Add("border-right-style", "none");
				else coll.Add("border-right-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BackColor));
			} else {
				if(lookAndFeelStyle.GetBorderRightStyle() != BorderStyle.NotSet)
					coll.Add("border-right-style", lookAndFeelStyle.GetBorderRightStyle().ToString());
				if(!lookAndFeelStyle.GetBorderRightWidth().IsEmpty)
					coll.Add("border-right-width", lookAndFeelStyle.GetBorderRightWidth().ToString());
				if(!lookAndFeelStyle.GetBorderRightColor().IsEmpty)
					coll.Add("border-right-color", ColorTranslator.ToHtml(lookAndFeelStyle.GetBorderRightColor()));
			}
			if(showTopBorder != ShowBorder.Show && LayoutOptions.CorrectGroupItemBorders) {
				if(showTopBorder == ShowBorder.Remove) coll.Add("border-top-style", "none");
				else coll.Add("border-top-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BackColor));
			} else {
				if(lookAndFeelStyle.GetBorderTopStyle() != BorderStyle.NotSet)
					coll.Add("border-top-style", lookAndFeelStyle.GetBorderTopStyle().ToString());
				if(!lookAndFeelStyle.GetBorderTopWidth().IsEmpty)
					coll.Add("border-top-width", lookAndFeelStyle.GetBorderTopWidth().ToString());
				if(!lookAndFeelStyle.GetBorderTopColor().IsEmpty)
					coll.Add("border-top-color", ColorTranslator.ToHtml(lookAndFeelStyle.GetBorderTopColor()));
			}
			if(showBottomBorder != ShowBorder.Show && LayoutOptions.CorrectGroupItemBorders) {
				if(showBottomBorder == ShowBorder.Remove) coll.Add("border-bottom-style", "none");
				else coll.Add("border-bottom-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BackColor));
			} else {
				if(lookAndFeelStyle.GetBorderBottomStyle() != BorderStyle.NotSet)
					coll.Add("border-bottom-style", lookAndFeelStyle.GetBorderBottomStyle().ToString());
				if(!lookAndFeelStyle.GetBorderBottomWidth().IsEmpty)
					coll.Add("border-bottom-width", lookAndFeelStyle.GetBorderBottomWidth().ToString());
				if(!lookAndFeelStyle.GetBorderBottomColor().IsEmpty)
					coll.Add("border-bottom-color", ColorTranslator.ToHtml(lookAndFeelStyle.GetBorderBottomColor()));
			}
			if(!GroupRowIndent.IsEmpty) { 
				// The border width (1px when unset) is subtracted when the units match: a 20px
				// indent gives 19px.
				Unit borderWidth = !((Style)lookAndFeelStyle).BorderWidth.IsEmpty ? ((Style)lookAndFeelStyle).BorderWidth : Unit.Pixel(1);
				coll.Add("width", 
					(GroupRowIndent.Type == borderWidth.Type ? 
						Utils.UnitSub(GroupRowIndent, borderWidth) : 
						GroupRowIndent).ToString());
			}
			// Opera gets the explicit border color when grid lines between buttons are visible.
			if(IsOpera && IsGridLinesBetweenButtonVisible()) {
				if(!((Style)lookAndFeelStyle).BorderColor.IsEmpty)
					coll.Add("border-color", ColorTranslator.ToHtml(((Style)lookAndFeelStyle).BorderColor));
			}
			return coll;
		}
		protected internal HashAttributeCollection GetGroupRowIndentStyleAttributes() {
			// The arguments are the left, right, top and bottom borders, chosen by border-collapse
			// mode.
			return GetGroupRowIndentHashAttributeCollection(
				!IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide,  
				IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hidden,  
				ShowBorder.Remove,  
				!IsBorderCollapse() ? ShowBorder.Hidden : ShowBorder.Hide);
		}
		/// <summary>
		/// Same as the normal indent except the bottom border, which is always shown for the last
		/// row.
		/// </summary>
		protected internal HashAttributeCollection GetGroupLastRowIndentStyleAttributes() {
			return GetGroupRowIndentHashAttributeCollection(
				!IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide,  
				IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hidden,  
				ShowBorder.Remove,
				ShowBorder.Show);
		}
		protected internal HashAttributeCollection GetExpandBtnExpandedCellStyleAttributes() {
			return GetGroupRowIndentHashAttributeCollection(
				!IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide,	
				IsBorderCollapse() && IsGridLinesBetweenButtonVisible() ? ShowBorder.Hide : ShowBorder.Hidden,
				!IsBorderCollapse() ? ShowBorder.Hidden : ShowBorder.Show,
				!IsBorderCollapse() ? ShowBorder.Hidden : ShowBorder.Hide);
		}
		protected internal HashAttributeCollection GetExpandBtnCollapsedCellStyleAttributes() {
			return GetGroupRowIndentHashAttributeCollection(
				!IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide,  
				!IsBorderCollapse() ? ShowBorder.Hidden : ShowBorder.Hide,  
				!IsBorderCollapse() ? ShowBorder.Hidden : ShowBorder.Show,
				ShowBorder.Show);
		}
		private Unit GetPreviewWidth() { 
			Unit width = GetTotalColumnsWidth(false, GroupColumns.Count);
			if(width.IsEmpty || width.Type != UnitType.Pixel) return width;
			// A pixel width is reduced by 1, and by 8 more outside IE. Other widths pass through.
			return Utils.UnitInc(width, -1 - (IsIE ? 0 : 8));
		}
		protected internal HashAttributeCollection GetPreviewControlsStyleAttributes() {
			HashAttributeCollection coll = new HashAttributeCollection();
			coll.Add("cursor", "default");
			coll.Add("overflow", "hidden");
			if(!PreviewHeight.IsEmpty) {
				// Percentage preview heights are not emitted.
				if(PreviewHeight.Type != UnitType.Percentage)
					coll.Add("height", PreviewHeight.ToString());
			}
			Unit width = GetPreviewWidth();
			if(!width.IsEmpty)
				coll.Add("width", width.ToString());
			coll.Add("padding-left", "4");
			coll.Add("padding-right", "4");
			return coll;
		}
		protected internal HashAttributeCollection GetFooterCellStyleAttributes() {
			HashAttributeCollection coll = new HashAttributeCollection();
			coll.Add("border-style", "none");
			if(IsBorderCollapse()) coll.Add("padding-left", "1");
			return coll;
		}
		protected internal HashAttributeCollection GetSearchItemCellStyleAttributes() {
			HashAttributeCollection coll = new HashAttributeCollection();
			coll.Add("border-left-style", "none");
			coll.Add("border-right-style", "none");
			coll.Add("padding-left", "1");
			coll.Add("padding-top", "1");
			coll.Add("padding-bottom", "1");
			return coll;
		}
		protected internal void AddStyleAttributes(CssStyleCollection collection, HashAttributeCollection attributes) {
			// Every attribute pair is copied onto the style collection.
			foreach(string item in attributes) {
				collection.Add(item, attributes[item]);
			}
		}
		protected internal string GetGroupRowIndentStyleName() {
			// Each style name is ScriptID plus a short suffix, which keeps names unique within a
			// page that holds several grids.
			return ScriptID + "GI";
		}
		protected internal string GetGroupLastRowIndentStyleName() {
			return ScriptID + "GL";
		}
		protected internal string GetExpandBtnExpandedCellStyleName() {
			return ScriptID + "EE";
		}
		protected internal string GetExpandBtnCollapsedCellStyleName() {
			return ScriptID + "EC";
		}
		protected internal string GetPreviewControlsStyleName() {
			return ScriptID + "PV";
		}
		protected internal string GetFooterCellStyleName() {
			return ScriptID + "FC";
		}
		protected internal string GetSearchItemCellStyleName() {
			return ScriptID + "SI";
		}
		protected internal string GetGroupItemViewerStyleName(Column column) {
			// Group viewer styles differ per column by its Index.
			return ScriptID + "C" + column.Index + "GIV";
		}
		private HashAttributeCollection GetItemStyleAttributes(ItemType itemType) {
			HashAttributeCollection coll = new HashAttributeCollection();
			// The item type's style attributes come first, then the row height.
			GetItemStyle(itemType).AddAttributesToCollection(coll);
			coll.Add("height", ItemHeight.ToString());
			return coll;
		}
		private HashAttributeCollection GetPreviewItemStyleAttributes() {
			HashAttributeCollection coll = new HashAttributeCollection();
			GetActualPreviewItemStyle().AddAttributesToCollection(coll);
			coll.Add("height", PreviewHeight.ToString());
			return coll;
		}
		#endregion
	}
	#endregion
}
