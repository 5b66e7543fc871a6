/*
 * Renders the grid: prerender makes sure data is bound, the row list exists and the child control
 * hierarchy is built, then registers the client scripts that columns, summaries, look-and-feel and
 * delimiters need. RenderContents then writes hidden inputs carrying focus, expansion, selection,
 * modifier-key and scroll state, plus hidden helper images, before the base class renders the
 * children. A set of builders computes inline CSS for group rows, indents, expand buttons,
 * previews, footers and search cells, and matching getters return short names prefixed with
 * ScriptID. PrerenderInternal sets prerenderPassed once its steps are done.
 */
namespace DevExpress.Web.ASPxGrid
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Text;
	using System.Security.Permissions;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxGrid.Internal;
	
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator
	{
#region Rendering
		/// <summary>
		/// Does nothing when the summary type is None or the item is invalid; otherwise DateTime
		/// columns get date formatting scripts, and Count summaries or convertible column types get
		/// numeric scripts.
		/// </summary>
		private void RegisterSummaryFormattingScripts(SummaryItem summaryItem)
		{
			if ((summaryItem.SummaryType != SummaryItemType.None) && (summaryItem.Valid))
			{
				if (summaryItem.DataControllerColumn.DataType == typeof(DateTime))
					ScriptsRegistrator.RegisterDateFormattingScripts(Page, GetScriptFilesPath(), GetCurrentCulture());
				// A Count result is a number whatever the column type, so a Count over a string
				// column still needs numeric formatting; other summary types need it only when the
				// column type converts to double.
				if ((summaryItem.SummaryType == SummaryItemType.Count) || TypeDescriptor.GetConverter(summaryItem.DataControllerColumn.DataType).CanConvertTo(typeof(double)))
					ScriptsRegistrator.RegisterNumericFormattingScripts(Page, GetScriptFilesPath(), GetCurrentCulture());
			}
		}

		/// <summary>
		/// The delimiter values are inserted verbatim between double quotes into assignments of
		/// argsDlmtr and idDlmtr.
		/// </summary>
		private string CreateDelimitersInitializationScript()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("argsDlmtr = \"" + ArgsDelimiter + "\";\n");
			builder.Append("idDlmtr = \"" + IdDelimiter + "\";\n");
			return Utils.MakeJavascript(builder.ToString());
		}

		private void PrerenderInternal()
		{
			// Binding is skipped only when child controls were both restored and created, so the
			// restored controls are reused instead of rebinding.
			if (!Bound)
				if (!childControlsRestored || !childControlsCreated)
					DataBindInternal(false);
			
			// The same restored-and-created condition decides whether the row list is rebuilt.
			if (!rowListCreated)
				if (!childControlsRestored || !childControlsCreated)
					CreateRowList();

			if (!childControlsCreated)
			{
				// Old children and their view state are cleared first so the new hierarchy does
				// not mix with stale controls or state.
				Controls.Clear();
				ClearChildViewState();
				CreateControlHierarchy();
			}

			// Runs on every prerender, whether the hierarchy was just created or already existed.
			PrepareControlHierarchy();

			if (!DesignTime)
			{
				// The returned reference is discarded; the call makes the page emit its postback
				// script for this control.
				Page.GetPostBackEventReference(this, "");
				ASPxGridScriptsRegistrator.RegisterASPxGridScripts(this, Page, GetScriptFilesPath(), IsClientSideMode(), Browser.BrowserType);
				// For each bound column: its editor look-and-feel inherits the grid's, its editor
				// patterns are prerendered (the editor part only when the column has an editor and
				// the grid is in client-side or edit mode), and its summary scripts are
				// registered.
				ColumnArray cArray = GetColumnArray();
				for (int i = 0; i < cArray.Count; i++)
				{
					Column col = cArray[i];
					if (col is BoundColumn)
					{
						col.EditorPropertiesCore.LookAndFeel.Parent = LookAndFeel;
						col.PreRenderEditorPatternsCore(col.UseInplaceViewerCore(), col.ContainEditorCore() && (IsClientSideMode() || IsEditMode()));
						RegisterSummaryFormattingScripts((col as BoundColumn).SummaryItem);
					}
				}

				// Group summaries and look-and-feel style scripts are registered only in
				// client-side mode; otherwise the collection scripts are registered instead.
				if (IsClientSideMode())
				{
					if (groupSummary != null)
						for (int i = 0; i < groupSummary.Count; i++)
							RegisterSummaryFormattingScripts(groupSummary[i]);
					RegisterLookAndFeelStylesScripts();
				}
				else
					ScriptsRegistrator.RegisterCollectionScripts(GetPage(), GetScriptFilesPath());

				// The delimiter script is needed only when a delimiter differs from the default
				// "#" or "~"; for example ArgsDelimiter "|" triggers it.
				if ((ArgsDelimiter != "#") || (IdDelimiter != "~"))
					ScriptsRegistrator.RegisterStartupScript(GetPage(), InitializeDelimitersScriptKey, CreateDelimitersInitializationScript());
				ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), CreateStartupScript());
			}
			prerenderPassed = true;
		}

		protected override void OnPreRenderInternal(EventArgs e)
		{
			PrerenderInternal();
		}

		/// <summary>
		/// The image is absolutely positioned with a very high z-index and starts hidden, so once
		/// made visible it floats above the grid content.
		/// </summary>
		private void RenderHiddenImage(HtmlTextWriter writer, string name, string imgSrc)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, name);
			writer.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("z-index", "100000");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.WriteLine("");
		}

		/// <summary>
		/// A hidden 1x1 image with a black background; its mouseup handler receives RenderID so the
		/// client function knows which grid it belongs to.
		/// </summary>
		private void RenderColumnSizerImage(HtmlTextWriter writer)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID + "sizerline");
			writer.AddAttribute(HtmlTextWriterAttribute.Src, GetImageFullName("1x1.gif", "1x1.gif", false));
			writer.AddAttribute("onmouseup", "OnTMUp(event, \"" + RenderID + "\")");
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("z-index", "100000");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.AddStyleAttribute("background-color", "black");
			writer.RenderBeginTag(HtmlTextWriterTag.Img);
			writer.RenderEndTag();
			writer.WriteLine("");
		}

		/// <summary>
		/// Instantiates the template into the given container cell and renders it inside a hidden
		/// div, table and row; the div id is templateName plus "Pattern".
		/// </summary>
		internal void RenderTemplatePattern(HtmlTextWriter writer, ITemplate template, TableCell container, string templateName)
		{
			writer.AddAttribute(HtmlTextWriterAttribute.Id, templateName + "Pattern");
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			template.InstantiateIn(container);
			container.RenderControl(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		
		/// <summary>
		/// Each assigned template is rendered once into a fresh placeholder cell of the type that
		/// matches its role, built with null, empty or default arguments, under an id of RenderID
		/// plus the template name.
		/// </summary>
		private void RenderTemplatePatterns(HtmlTextWriter writer)
		{
			if (itemTemplate != null)
				RenderTemplatePattern(writer, itemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "ItemTemplate");
			if (editItemTemplate != null)
				RenderTemplatePattern(writer, editItemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "EditItemTemplate");
			if (groupItemTemplate != null)
				RenderTemplatePattern(writer, groupItemTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "GroupItemTemplate");

			if (headerTemplate != null)
				RenderTemplatePattern(writer, headerTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "HeaderTemplate");
			if (footerTemplate != null)
				RenderTemplatePattern(writer, footerTemplate, new ASPxGridCell(this, null, null, Unit.Empty), RenderID + "FooterTemplate");
			if (rowBtnTemplate != null)
				RenderTemplatePattern(writer, rowBtnTemplate, new ASPxGridRowBtnCell(this, null, RowButton.Empty, "", Unit.Empty, Unit.Empty), RenderID + "RowBtnTemplate");
			if (barBtnTemplate != null)
				RenderTemplatePattern(writer, barBtnTemplate, new ASPxGridBarBtnCell(this, null, BarButtonType.Custom, "", "", Unit.Empty, Unit.Empty), RenderID + "BarBtnTemplate");
			if (expandBtnTemplate != null)
				RenderTemplatePattern(writer, expandBtnTemplate, new ASPxGridExpandBtnCell(this, null, false, "", Unit.Empty, Unit.Empty), RenderID + "ExpandBtnTemplate");
			if (statusBarSectionTemplate != null)
				RenderTemplatePattern(writer, statusBarSectionTemplate, new ASPxGridStatusBarSectionCell(this, null, BarStatusSectionType.Custom, "", Unit.Empty, Unit.Empty), RenderID + "StatusBarSectionTemplate");

			if (titleTemplate != null)
				RenderTemplatePattern(writer, titleTemplate, new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), RenderID + "TitleTemplate");
			if (groupPanelTemplate != null)
				RenderTemplatePattern(writer, groupPanelTemplate, new ASPxGridTextCell(this, null, "", Unit.Empty, Unit.Empty), RenderID + "GroupPanelTemplate");

			if (previewTemplate != null)
				RenderTemplatePattern(writer, previewTemplate, new ASPxGridPreviewCell(this, null, Unit.Empty), RenderID + "PreviewTemplate");

			// After the grid-level templates, every column renders its own template patterns.
			for (int i = 0; i < Columns.Count; i++)
				Columns[i].RenderTemplatePatternsCore(writer);
		}

		/// <summary>
		/// Joins the row IDs of expanded rows with ";"; for example, if rows 0 and 2 are expanded
		/// the result is their two IDs separated by one semicolon, and it is empty when none are
		/// expanded.
		/// </summary>
		private string GetExpandedRows()
		{
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < rows.Count; i++)
				if (rows[i].Expanded)
				{
					if (builder.Length > 0)
						builder.Append(";");
					builder.Append(CreateRowID(rows[i]));
				}
			return builder.ToString();
		}
		
		protected override void RenderContents(HtmlTextWriter writer)
		{
			if (!DesignTime)
			{
				// In client-side mode the editor patterns of bound columns are written before the
				// hidden inputs.
				if (IsClientSideMode())
				{
					ColumnArray cArray = GetColumnArray();
					for (int i = 0; i < cArray.Count; i++)
					{
						Column col = cArray[i];
						if (col is BoundColumn)
							col.RenderEditorPatternsCore(writer, col.UseInplaceViewerCore(), col.ContainEditorCore());
					}
				}

				writer.WriteLine("");
				// The focused row ID comes from restoredFocusedRow when child controls were
				// restored, otherwise from rows[focusedIndex]; it stays empty when focusedIndex is
				// negative.
				string focusedRowStateID = "";
				if (!childControlsRestored)
				{
					if (focusedIndex >= 0)
					{
						string rowPrefix = GetRowPrefix(rows[focusedIndex]);
						focusedRowStateID = CreateRowID(rows[focusedIndex], rowPrefix);
					}
				}
				else
				{
					string rowPrefix = GetRowPrefix(restoredFocusedRow);
					focusedRowStateID = CreateRowID(restoredFocusedRow, rowPrefix);
				}
				Utils.RenderHiddenInput(writer, RenderID + "FocusedRow", RenderID + "FocusedRow", focusedRowStateID);
				Utils.RenderHiddenInput(writer, RenderID + "FocusedColumn", RenderID + "FocusedColumn", focusedColumnIndex.ToString());
				// Expanded rows are sent only when expansion is handled on the client, either in
				// client-side mode or with client-side expanding.
				if (IsClientSideMode() || IsClientSideExpanding())
					Utils.RenderHiddenInput(writer, RenderID + "ExpandedRows", RenderID + "ExpandedRows", GetExpandedRows());
				// Selection inputs start empty; UnSelectedRows exists only outside client-side
				// mode.
				if (IsMultiSelect())
				{
					Utils.RenderHiddenInput(writer, RenderID + "SelectedRows", RenderID + "SelectedRows", "");
					if (!IsClientSideMode())
						Utils.RenderHiddenInput(writer, RenderID + "UnSelectedRows", RenderID + "UnSelectedRows", "");
				}
				// Modifier-key inputs are always rendered empty.
				Utils.RenderHiddenInput(writer, RenderID + "ShiftPressed", RenderID + "ShiftPressed", "");
				Utils.RenderHiddenInput(writer, RenderID + "CtrlPressed", RenderID + "CtrlPressed", "");
				Utils.RenderHiddenInput(writer, RenderID + "AltPressed", RenderID + "AltPressed", "");
				// Scroll positions are echoed back from the incoming request, so the values posted
				// in that request are rendered again.
				if (IsHorzScrollBarShown())
					Utils.RenderHiddenInput(writer, RenderID + "ScrollLeft", RenderID + "ScrollLeft", GetRequestParam(RenderID + "ScrollLeft"));
				if (IsVertScrollBarShown())
					Utils.RenderHiddenInput(writer, RenderID + "ScrollTop", RenderID + "ScrollTop", GetRequestParam(RenderID + "ScrollTop"));
				// In client-side mode only PageSize gets an initial value; Mode, FirstVisibleRow
				// and Columns start empty.
				if (IsClientSideMode())
				{
					Utils.RenderHiddenInput(writer, RenderID + "PageSize", RenderID + "PageSize", PageSize.ToString());
					Utils.RenderHiddenInput(writer, RenderID + "Mode", RenderID + "Mode", "");
					Utils.RenderHiddenInput(writer, RenderID + "FirstVisibleRow", RenderID + "FirstVisibleRow", "");
					Utils.RenderHiddenInput(writer, RenderID + "Columns", RenderID + "Columns", "");
				}

				if (LayoutOptions.ShowArrowsOnHeaderDragging)
				{
					RenderHiddenImage(writer, RenderID + "arrowup", GetImageFullName(Images.ImgDraggingHeaderArrowUp, "dhArrowUp.gif", false));
					RenderHiddenImage(writer, RenderID + "arrowdown", GetImageFullName(Images.ImgDraggingHeaderArrowDown, "dhArrowDown.gif", false));
				}
				if (IsColumnSizingEnabled())
					RenderColumnSizerImage(writer);
				base.RenderContents(writer);
			}
			else
				base.RenderContents(writer);
		}

		/// <summary>
		/// Pixel widths are reduced by 2, and by 8 more for up-level Netscape; for example 300px
		/// becomes 298px, or 290px. Empty or non-pixel widths pass through unchanged.
		/// </summary>
		private Unit GetGroupItemTextCellWidth(int groupLevel)
		{
			Unit w = GetTotalColumnsWidth(false, groupLevel);
			if (w.IsEmpty || w.Type != UnitType.Pixel)
				return w;
			return Utils.UnitInc(w, -2 - (IsNetscapeUpLevel ? 8 : 0));
		}

		/// <summary>
		/// Builds inline CSS for a group row's text cell from the actual group item style,
		/// ItemHeight and the column's group level.
		/// </summary>
		internal StyleAttributeCollection GetGroupRowStyleAttributes(Column column)
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			LookAndFeelStyle style = GetActualGroupItemStyle();
			// IE gets overflow per axis for each fixed dimension; other browsers get a single
			// overflow hidden when either dimension is fixed.
			if (IsIE)
			{
				if (style.FixedWidth)
					attrs.Add("overflow-x", "hidden");
				if (style.FixedHeight)
					attrs.Add("overflow-y", "hidden");
			}
			else
				if (style.FixedWidth || style.FixedHeight)
				attrs.Add("overflow", "hidden");
			// The pixel height is written as a bare number reduced by 1, e.g. ItemHeight 20px
			// gives "19"; percentage heights are left out and other units are written as is.
			if (!ItemHeight.IsEmpty && style.FixedHeight)
				if (ItemHeight.Type == UnitType.Pixel)
					attrs.Add("height", (ItemHeight.Value - 1).ToString());
				else
					if (ItemHeight.Type != UnitType.Percentage)
					attrs.Add("height", ItemHeight.ToString());
			// GroupIndex + 1 is passed as the group level so the width is measured for the level
			// below this column's group.
			Unit width = GetGroupItemTextCellWidth(column.GroupIndex + 1);
			if (!width.IsEmpty && style.FixedWidth)
				attrs.Add("width", width.ToString());
			if (style.EndEllipsis)
				attrs.Add("text-overflow", "ellipsis");
			if (!style.Wrap)
				attrs.Add("white-space", "nowrap");
			attrs.Add("padding-left", "4");
			attrs.Add("padding-right", "4");
			return attrs;
		}

		/// <summary>
		/// For each side, Show or a disabled CorrectGroupItemBorders gives the style's full border;
		/// Remove sets the border style to none; any other value keeps the border but paints it the
		/// back color so it blends in.
		/// </summary>
		private StyleAttributeCollection GetGroupRowIndentStyleAttributeCollection(ShowBorder showLeftBorder, ShowBorder showRightBorder, ShowBorder showTopBorder, ShowBorder showBottomBorder)
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			if (!IsNetscape)
				attrs.Add("text-align", "center");
			LookAndFeelStyle style = GetActualGroupIndentStyle();
			attrs.Add("filter", style.Filters.GetFiltersString());
			attrs.Add("background-color", ColorTranslator.ToHtml(style.BackColor));
			if ((showLeftBorder == ShowBorder.Show) || !LayoutOptions.CorrectGroupItemBorders)
				attrs.Add("border-left", style.GetBorderLeftStyle().ToString() + " " + style.GetBorderLeftWidth().ToString() + " " + ColorTranslator.ToHtml(style.GetBorderLeftColor()));
			else
				if (showLeftBorder == ShowBorder.Remove)
					attrs.Add("border-left-style", "none");
				else
					attrs.Add("border-left-color", ColorTranslator.ToHtml(style.BackColor));
			if ((showRightBorder == ShowBorder.Show) || !LayoutOptions.CorrectGroupItemBorders)
				attrs.Add("border-right", style.GetBorderRightStyle().ToString() + " " + style.GetBorderRightWidth().ToString() + " " + ColorTranslator.ToHtml(style.GetBorderRightColor()));
			else
				if (showRightBorder == ShowBorder.Remove)
					attrs.Add("border-right-style", "none");
				else
					attrs.Add("border-right-color", ColorTranslator.ToHtml(style.BackColor));
			if ((showTopBorder == ShowBorder.Show) || !LayoutOptions.CorrectGroupItemBorders)
				attrs.Add("border-top", style.GetBorderTopStyle().ToString() + " " + style.GetBorderTopWidth().ToString() + " " + ColorTranslator.ToHtml(style.GetBorderTopColor()));
			else
				if (showTopBorder == ShowBorder.Remove)
					attrs.Add("border-top-style", "none");
				else
					attrs.Add("border-top-color", ColorTranslator.ToHtml(style.BackColor));
			if ((showBottomBorder == ShowBorder.Show) || !LayoutOptions.CorrectGroupItemBorders)
				attrs.Add("border-bottom", style.GetBorderBottomStyle().ToString() + " " + style.GetBorderBottomWidth().ToString() + " " + ColorTranslator.ToHtml(style.GetBorderBottomColor()));
			else
				if (showBottomBorder == ShowBorder.Remove)
					attrs.Add("border-bottom-style", "none");
				else
					attrs.Add("border-bottom-color", ColorTranslator.ToHtml(style.BackColor));
			// When units match, the border width (1px if the style has none) is subtracted from
			// the indent; e.g. a 20px indent with a 1px border gives 19px. Mismatched units keep
			// the indent as is.
			if (!GroupRowIndent.IsEmpty)
			{
				Unit borderWidth = style.BorderWidth.IsEmpty ? Unit.Pixel(1) : style.BorderWidth;
				attrs.Add("width", (GroupRowIndent.Type == borderWidth.Type ? Utils.UnitSub(GroupRowIndent, borderWidth) : GroupRowIndent).ToString());
			}
			return attrs;
		}

		internal StyleAttributeCollection GetGroupRowIndentStyleAttributes()
		{
			// Plain indent cell: with collapsed borders the left and bottom are removed and the
			// right shown; otherwise the left is shown and the right and bottom are hidden. The
			// top is always removed.
			return GetGroupRowIndentStyleAttributeCollection(IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Show, IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide, ShowBorder.Remove, IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Hide);
		}

		internal StyleAttributeCollection GetGroupLastRowIndentStyleAttributes()
		{
			// Same as the plain indent except the bottom border is always shown, closing the last
			// row of the group.
			return GetGroupRowIndentStyleAttributeCollection(IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Show, IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide, ShowBorder.Remove, ShowBorder.Show);
		}

		internal StyleAttributeCollection GetExpandBtnExpandedCellStyleAttributes()
		{
			// Expanded button cell: with collapsed borders the top is shown and the left and
			// bottom removed, and the right is removed only when grid lines between buttons are
			// visible; otherwise the left is shown and the other sides hidden.
			return GetGroupRowIndentStyleAttributeCollection(IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Show, (IsBorderCollapse() && IsGridLinesBetweenButtonVisible()) ? ShowBorder.Remove : ShowBorder.Hide, IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide, IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Hide);
		}

		internal StyleAttributeCollection GetExpandBtnCollapsedCellStyleAttributes()
		{
			// Collapsed button cell: with collapsed borders the left and right are removed, the
			// top shown and the bottom hidden; otherwise the left and bottom are shown and the
			// right and top hidden.
			return GetGroupRowIndentStyleAttributeCollection(IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Show, IsBorderCollapse() ? ShowBorder.Remove : ShowBorder.Hide, IsBorderCollapse() ? ShowBorder.Show : ShowBorder.Hide, IsBorderCollapse() ? ShowBorder.Hide : ShowBorder.Show);
		}

		/// <summary>
		/// Measured across all group levels; pixel widths lose 1, and 8 more for up-level Netscape,
		/// e.g. 400px becomes 399px or 391px.
		/// </summary>
		private Unit GetPreviewWidth()
		{
			Unit w = GetTotalColumnsWidth(false, GroupColumns.Count);
			if (w.IsEmpty || w.Type != UnitType.Pixel)
				return w;
			return Utils.UnitInc(w, -1 - (IsNetscapeUpLevel ? 8 : 0));
		}

		/// <summary>
		/// Percentage preview heights are skipped; the width comes from GetPreviewWidth and is
		/// omitted when empty.
		/// </summary>
		internal StyleAttributeCollection GetPreviewControlsStyleAttributes()
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			attrs.Add("cursor", "default");
			attrs.Add("overflow", "hidden");
			if (!PreviewHeight.IsEmpty)
				if (PreviewHeight.Type != UnitType.Percentage)
					attrs.Add("height", PreviewHeight.ToString());
			Unit width = GetPreviewWidth();
			if (!width.IsEmpty)
				attrs.Add("width", width.ToString());
			attrs.Add("padding-left", "4");
			attrs.Add("padding-right", "4");
			return attrs;
		}

		/// <summary>
		/// With collapsed borders a 1px left padding is added.
		/// </summary>
		internal StyleAttributeCollection GetFooterCellStyleAttributes()
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			attrs.Add("border-style", "none");
			if (IsBorderCollapse())
				attrs.Add("padding-left", "1");
			return attrs;
		}

		internal StyleAttributeCollection GetSearchItemCellStyleAttributes()
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			attrs.Add("border-left-style", "none");
			attrs.Add("border-right-style", "none");
			attrs.Add("padding-left", "1");
			attrs.Add("padding-top", "1");
			attrs.Add("padding-bottom", "1");
			return attrs;
		}

		/// <summary>
		/// Copies every attribute by name into the CSS collection.
		/// </summary>
		internal void AddStyleAttributes(CssStyleCollection collection, StyleAttributeCollection attributes)
		{
			foreach (string name in attributes)
				collection.Add(name, attributes[name]);
		}

		/// <summary>
		/// Each style name is ScriptID followed by a fixed short suffix, here "GI".
		/// </summary>
		internal string GetGroupRowIndentStyleName()
		{
			return ScriptID + "GI";
		}

		internal string GetGroupLastRowIndentStyleName()
		{
			return ScriptID + "GL";
		}

		internal string GetExpandBtnExpandedCellStyleName()
		{
			return ScriptID + "EE";
		}

		internal string GetExpandBtnCollapsedCellStyleName()
		{
			return ScriptID + "EC";
		}
		internal string GetPreviewControlsStyleName()
		{
			return ScriptID + "PV";
		}
		
		internal string GetFooterCellStyleName()
		{
			return ScriptID + "FC";
		}
		
		internal string GetSearchItemCellStyleName()
		{
			return ScriptID + "SI";
		}

		/// <summary>
		/// Per-column name built from the column index; for column 3 the result is ScriptID
		/// followed by "C3GIV".
		/// </summary>
		internal string GetGroupItemViewerStyleName(Column column)
		{
			return ScriptID + "C" + column.Index + "GIV";
		}

		/// <summary>
		/// The item style for the type is copied first, then the height from ItemHeight is added.
		/// </summary>
		private StyleAttributeCollection GetItemStyleAttributes(ItemType itemType)
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			GetItemStyle(itemType).AddAttributesToCollection(attrs);
			attrs.Add("height", ItemHeight.ToString());
			return attrs;
		}

		/// <summary>
		/// The actual preview item style is copied first, then the height from PreviewHeight is
		/// added.
		/// </summary>
		private StyleAttributeCollection GetPreviewItemStyleAttributes()
		{
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			GetActualPreviewItemStyle().AddAttributesToCollection(attrs);
			attrs.Add("height", PreviewHeight.ToString());
			return attrs;
		}
#endregion 
	}
}
