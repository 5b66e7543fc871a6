/*
 * Builds the grid's row-indicator column, whose width always comes from the grid's IndicatorWidth.
 * CreateCell chooses the cell object first. When a row-button template exists and templates are
 * not placed inside buttons, it returns a ready ASPxGridRowBtnCell, and only that path shows the
 * indicator image on the focused row. Otherwise it returns a plain or footer template cell, and
 * InitializeCell fills it with a button from the inherited CreateRowButton or with the template
 * itself. Both methods work out row heights in the same way, so the two paths size cells alike.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxGrid {
	class IndicatorColumn : RowBtnBaseColumn {
		public IndicatorColumn() {
		}
		protected override string ColumnType { get { return "IndicatorColumn"; } }
		/// <summary>
		/// Reads always return the grid-wide indicator width, and assignments are ignored, so a
		/// single indicator column cannot be resized.
		/// </summary>
		public override Unit Width { 
			get { return ASPxGrid.IndicatorWidth; } 
			set {} 
		}
		protected override TableCell CreateCell(int columnIndex, ASPxGridItem item) {
			// Ready-made row-button cells are returned only when a template exists and
			// InstantiateTemplatesInButtons is off; otherwise control falls through to the
			// plain-cell switch and InitializeCell builds the content.
			if(GetRowBtnTemplate() != null && !ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
				switch(item.ItemType) {
					case ItemType.Header:
						return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton.Empty, ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, ASPxGrid.GetHeaderHeight());
					case ItemType.Item:
					case ItemType.AlternatingItem:
					case ItemType.GroupItem:
					case ItemType.EditItem: {
							// Edit rows use EditItemHeight unless it is empty; every other row
							// kind uses ItemHeight. Example: EditItemHeight empty and ItemHeight
							// 20px give 20px for an edit row.
							Unit itemHeight = item.ItemType != ItemType.EditItem || ASPxGrid.EditItemHeight.IsEmpty ? ASPxGrid.ItemHeight : ASPxGrid.EditItemHeight;
							// Group rows never get the preview height; other rows have
							// PreviewHeight added through Utils.UnitAdd when NeedAddPreviewHeight
							// says so.
							if(item.ItemType != ItemType.GroupItem && NeedAddPreviewHeight(item, itemHeight)) 
								itemHeight = Utils.UnitAdd(itemHeight, ASPxGrid.PreviewHeight);
							// Only the focused row gets the indicator image, passing
							// Images.ImgIndicator with rbIndicator.gif as the second name; other
							// rows get the 1x1 image with the same width and height.
							if(ASPxGrid.IsItemFocused(item)) 
								return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton.Indicator, ASPxGrid.GetImageFullNameCore(ASPxGrid.Images.ImgIndicator, "rbIndicator.gif", false), Width, itemHeight);
							else
								return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton.Indicator, ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, itemHeight);
						}
					case ItemType.Search:
						return new ASPxGridRowBtnCell(ASPxGrid, item, RowButton.Empty, ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, ASPxGrid.GetSearchItemHeight());
				}
			}
			// Footers get a template cell; every other case, including item types not matched
			// above, gets an empty TableCell that InitializeCell fills.
			switch(item.ItemType) {
					case ItemType.Footer:
						return CreateTemplateCell(item, false);
					default:
						return new TableCell();
			}
		}
		/// <summary>
		/// Returns true for every item type. Header, search and data rows either get a button from
		/// CreateRowButton, when there is no template or templates go inside buttons, or have the
		/// template instantiated straight into the cell. This matches the choice CreateCell made.
		/// </summary>
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			WebControl control = null;
			switch(item.ItemType) {
				case ItemType.Header:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = ASPxGrid.GetHeaderHeight();
						// Header and search buttons use RowButton.Empty with no image and no click
						// handler; the header's register ID ends in RIHD, the search row's in RI.
						control = CreateRowButton(cell, item, RowButton.Empty, ASPxGrid.RenderID + "RIHD",
							"", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						// Only non-percentage heights are copied to the cell; a percentage height
						// stays on the button alone.
						if(height.Type != UnitType.Percentage) cell.Height = height;
					}
					else
						GetRowBtnTemplate().InstantiateIn(cell);
					break;
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = ASPxGrid.GetSearchItemHeight();
						control = CreateRowButton(cell, item, RowButton.Empty, ASPxGrid.RenderID + "RI",
							"", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						if(height.Type != UnitType.Percentage) cell.Height = height;
					}
					else
						GetRowBtnTemplate().InstantiateIn(cell);
					break;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
				case ItemType.EditItem:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit h = item.ItemType != ItemType.EditItem || ASPxGrid.EditItemHeight.IsEmpty ? ASPxGrid.ItemHeight : ASPxGrid.EditItemHeight;
						Unit itemHeight = h;
						if(item.ItemType != ItemType.GroupItem && NeedAddPreviewHeight(item, itemHeight)) itemHeight = Utils.UnitAdd(itemHeight, ASPxGrid.PreviewHeight);
						// Data-row buttons pass OnRBMoveToCl(event) as the cell click handler and
						// RI as the ID prefix; CreateRowButton attaches the handler only when the
						// grid is enabled.
						control = CreateRowButton(cell, item, RowButton.Indicator, ASPxGrid.RenderID + "RI",
							ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), "", "", "", Width, itemHeight, true, "RI", "OnRBMoveToCl(event)", GetRowBtnTemplate());
						// Only edit rows get an explicit cell height here, and only when that
						// height is not a percentage.
						if(item.ItemType == ItemType.EditItem && itemHeight.Type != UnitType.Percentage) cell.Height = itemHeight;
					}
					else
						GetRowBtnTemplate().InstantiateIn(cell);
					// When a preview line follows a non-group row, the indicator cell spans two
					// table rows so it covers the preview too.
					if(ASPxGrid.AppearanceOptions.ShowPreview && item.ItemType != ItemType.GroupItem && ASPxGrid.ShowItemPreview(item)) 
						cell.RowSpan = 2;
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			// control stays null in the template and default branches, so nothing extra is added
			// to the cell there.
			if(control != null) cell.Controls.Add(control);
			return true;
		}
		/// <summary>
		/// Buttons count as active only in data, alternating, group and edit rows; for other rows
		/// PrepareCell turns off hot-track and pressed styles.
		/// </summary>
		protected override bool IsBtnActive(ItemType itemType) {
			switch(itemType) {
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
				case ItemType.EditItem:
					return true;
				default:
					return false;
			}
		}
		/// <summary>
		/// Uses a fixed CI segment instead of the column index. Example: ScriptID "G" gives
		/// "GCIIC", or "GCIPIC" in preview mode.
		/// </summary>
		protected override string GetRowBtnCellCssClassName(bool previewMode) {
			return ASPxGrid.ScriptID + "CI" + (previewMode ? "PI" : "I") + "C";
		}
	}
}
