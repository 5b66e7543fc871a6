/*
 * Base for grid columns that hold row buttons rather than data. It is fixed-width by default,
 * ignores sorting, hides the footer and sets no borders except on the footer. InitializeCell fills
 * cells, and PrepareCell then styles them, reading the cell's first control as the button
 * CreateRowButton made whenever no template is used or templates go inside buttons. Button styles
 * start from the grid's row-button style, with this column's item or header style applied after
 * it. The class names from GetRowBtnCellCssClassName link the rules RenderCellStyles writes to the
 * classes ApplyStyleToCell assigns.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.ComponentModel;

using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid.Internal;

namespace DevExpress.Web.ASPxGrid {
	public class RowBtnBaseColumn : Column {
		internal RowBtnBaseColumn() {
		}
		[DefaultValue(true),
		Description("Overrides the Column.FixedWidth property to change the default value.")]
		public override bool FixedWidth {
			get {
				object result = ViewState["FixedWidth"];
				if(result == null) return true;
				return (bool)result;
			}
			// Only false is stored in view state, and true clears the entry, so the default true
			// is read back whenever nothing is stored.
			set {
				if(value == false) {
					ViewState["FixedWidth"] = value;
				}
				else {
					ViewState["FixedWidth"] = null;
				}
			}
		}
		/// <summary>
		/// Row-button columns never change sort order: this override does nothing.
		/// </summary>
		protected override void SetSortingOrder(SortingOrder newSortingOrder) {
		}
		protected override bool ShowFooter() {
			return false;
		}
		/// <summary>
		/// Every item type except the footer gets border-style none; the footer gets an empty
		/// collection.
		/// </summary>
		protected override StyleAttributeCollection GetBorderAttributes(ItemType itemType) {
			StyleAttributeCollection attrs = new StyleAttributeCollection();
			if(itemType != ItemType.Footer) {
				attrs.Add("border-style", "none");
			}
			return attrs;
		}
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			switch(item.ItemType) {
				case ItemType.Footer:
					// Footer cells get a 1x1 image only under Netscape rendering; otherwise they
					// stay empty.
					if(ASPxGrid.IsNetscapeCore()) {
						HtmlImage img = new HtmlImage();
						img.Src = ASPxGrid.GetImageFullNameCore("1x1.gif", "1x1.gif", false);
						cell.Controls.Add(img);
					}
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			return true;
		}
		protected virtual ITemplate GetRowBtnTemplate() {
			return ASPxGrid.RowBtnTemplate;
		}
		/// <summary>
		/// Merged item style, built on the first GetActualRowBtnStyle call and reused on later
		/// calls rather than rebuilt.
		/// </summary>
		LookAndFeelButtonStyle actualRowBtnStyle = null;
		internal LookAndFeelButtonStyle GetActualRowBtnStyle() {
			if(actualRowBtnStyle == null) {
				actualRowBtnStyle = new LookAndFeelButtonStyle();
				// The grid style is assigned first, and the column item style is copied after it
				// when one is set.
				actualRowBtnStyle.Assign(ASPxGrid.GetActualRowBtnStyle());
				if(ItemStyleInternal != null) actualRowBtnStyle.CopyFrom(ItemStyleInternal);
			}
			return actualRowBtnStyle;
		}
		/// <summary>
		/// Built fresh on each call: the grid row-button style, then the grid header style, then
		/// this column's header style, applied in that order.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualRowBtnHeaderStyle() {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			style.Assign(ASPxGrid.GetActualRowBtnStyle());
			if(ASPxGrid.HeaderStyleInternal != null) style.CopyFrom(ASPxGrid.HeaderStyleInternal);
			if(HeaderStyleInternal != null) style.CopyFrom(HeaderStyleInternal);
			return style;
		}
		protected override void PrepareCell(TableCell cell, ASPxGridItem item) {
			switch(item.ItemType) {
				case ItemType.Header:
					// Header buttons have the header style assigned, while item rows instead
					// receive the cached item style as a reference.
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						LookAndFeelButton btn = cell.Controls[0] as LookAndFeelButton;
						if(btn != null) {
							btn.ButtonStyle.Assign(GetActualRowBtnHeaderStyle());
							// Buttons that IsBtnActive rejects get their hot-track and pressed
							// effects turned off.
							if(!IsBtnActive(item.ItemType)) {
								btn.UseHotTrackStyle = BooleanEx.False;
								btn.UsePressedStyle = BooleanEx.False;
							}
						}
					}
					if(HeaderStyleInternal != null) cell.MergeStyle(HeaderStyleInternal);
					if(!ASPxGrid.IsGridLinesBetweenButtonVisible()) SetCellBorders(cell, item.ItemType);
					break;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
				case ItemType.EditItem:
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || ASPxGrid.LayoutOptions.InstantiateTemplatesInButtons) {
						LookAndFeelButton btn = cell.Controls[0] as LookAndFeelButton;
						if(btn != null) {
							btn.SetButtonStyleReference(GetActualRowBtnStyle());
							if(!IsBtnActive(item.ItemType)) {
								btn.UseHotTrackStyle = BooleanEx.False;
								btn.UsePressedStyle = BooleanEx.False;
							}
						}
					}
					// Data, alternating and group rows go through ApplyStyleToCell, which may
					// assign a generated CSS class. Edit and search rows have the item style
					// merged directly. Preview mode is judged against ItemHeight.
					if(item.ItemType == ItemType.Item || item.ItemType == ItemType.AlternatingItem || item.ItemType == ItemType.GroupItem)
						ApplyStyleToCell(cell, ItemStyleInternal, NeedAddPreviewHeight(item, ASPxGrid.ItemHeight));
					else {
						if(ItemStyleInternal != null) cell.MergeStyle(ItemStyleInternal);
						if(!ASPxGrid.IsGridLinesBetweenButtonVisible()) SetCellBorders(cell, item.ItemType);
					}
					break;
				case ItemType.Footer:
					base.PrepareCell(cell, item);
					break;
			}
		}
		protected virtual string GetRowBtnCellCssClassName(bool previewMode) {
			// Example: ScriptID "G" and internal index 3 give "GC3IC", or "GC3PIC" in preview
			// mode; RenderCellStyles and ApplyStyleToCell both rely on these names.
			return ASPxGrid.ScriptID + "C" + ASPxGrid.GetColumnInternalIndex(this).ToString() + (previewMode ? "PI" : "I") + "C";
		}
		protected override void RenderCellStyles(HtmlTextWriter writer) {
			LookAndFeelStyle style = ItemStyleInternal;
			// Rules are written only when the column has no CssClass of its own and it is not
			// design time. A second rule with ItemHeight plus PreviewHeight is written when
			// previews are shown.
			if(style == null || style.CssClass == "") {
				if(!ASPxGrid.DesignTime) {
					RenderCellStyle(writer, style, GetRowBtnCellCssClassName(false), Width, ASPxGrid.ItemHeight);
					if(ASPxGrid.AppearanceOptions.ShowPreview)
						RenderCellStyle(writer, style, GetRowBtnCellCssClassName(true), Width, Utils.UnitAdd(ASPxGrid.ItemHeight, ASPxGrid.PreviewHeight));
				}
			}
		}
		private void ApplyStyleToCell(TableCell cell, LookAndFeelStyle style, bool previewMode) {
			// At run time, without a CssClass of its own, the cell takes the generated class and
			// returns. Otherwise, and always at design time, style, width, ItemHeight and borders
			// are set inline.
			if(style == null || style.CssClass == "") {
				if(!ASPxGrid.DesignTime) {
					cell.CssClass = GetRowBtnCellCssClassName(previewMode);
					return;
				}
			}
			cell.MergeStyle(style);
			cell.Width = Width;
			cell.Height = ASPxGrid.ItemHeight;
			if(!ASPxGrid.IsGridLinesBetweenButtonVisible())
				this.SetCellBorders(cell, ItemType.Item);
		}
		protected virtual bool IsBtnActive(ItemType itemType) {
			return false;
		}
		/// <summary>
		/// With a template, the template is instantiated into a new ASPxGridRowBtnCell passed to
		/// the button, and the image URLs are not set; without one, the three image URLs go on the
		/// button.
		/// </summary>
		protected WebControl CreateRowButton(TableCell cell, ASPxGridItem item, RowButton buttonType, string registerID,
			string imageUrl, string imageHotTrackUrl, string imagePressedUrl, string toolTip,
			Unit width, Unit height, bool setOnClick, string idPrefix, string onClick, ITemplate template) {
			ASPxGridRowBtnCell rowBtnCell = null;
			if(template != null)
				rowBtnCell = new ASPxGridRowBtnCell(ASPxGrid, item, buttonType, imageUrl, width, height);
			LookAndFeelButton button = new LookAndFeelButton(ASPxGrid, rowBtnCell, LookAndFeelButtonRenderStyle.RowBtn, false);
			button.RegisterID = registerID;
			button.Enabled = ASPxGrid.Enabled;
			// Button width follows the column Width through CheckUnitPercentage, and the button
			// height fills the cell at 100%.
			button.Width = Utils.CheckUnitPercentage(Width);
			button.Height = Unit.Percentage(100);
			button.ToolTip = toolTip;
			// The click handler is attached to the cell, not the button, and only when setOnClick
			// is true and the grid is enabled.
			if(setOnClick) {
				if(ASPxGrid.Enabled)
					cell.Attributes.Add("onclick", onClick);
			}
			if(template == null) {
				button.ImageUrl = imageUrl;
				button.ImageHotTrackUrl = imageHotTrackUrl;
				button.ImagePressedUrl = imagePressedUrl;
			}
			else
				template.InstantiateIn(rowBtnCell);
			// CreateControlHierarchy is called last, after the images or template content are set.
			button.CreateControlHierarchy();
			return button;
		}
	}
}
