/*
 * Renders the grid's row-button columns and rewrites a control tag's attributes before parsing.
 * The base column never sorts and has no footer, and the indicator column puts a button or
 * template in header, search and data rows. Cells pass through CreateCell, then InitializeCell,
 * which adds a LookAndFeelButton built by CreateRowButton or instantiates the row button template,
 * then PrepareCell, which styles the cell. When the column's item style has no CSS class outside
 * design time, RenderCellStyles emits a rule and ApplyStyleToCell assigns the class, so both must
 * use the same GetRowBtnCellCssClassName result.
 */
namespace DevExpress.Web.ASPxGrid {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using DevExpress.Web.ASPxDataControls;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxGrid.Internal;
	using DevExpress.Web.ASPxDataControls.Internal;

	public class RowBtnBaseColumn : Column {
		/// <summary>
		/// The getter's default (true) matches DefaultValue, so the designer persists the property
		/// only when it is set to false.
		/// </summary>
		[Description("Overrides the Column.FixedWidth property to change the default value."),
 DefaultValue(true)]
		public override bool FixedWidth { get { return GetBooleanProperty("FixedWidth", true); } set { SetBooleanProperty("FixedWidth", true, value); } }
		/// <summary>
		/// Built lazily by GetActualRowBtnStyle and shared by reference with every data-row button
		/// of this column.
		/// </summary>
		LookAndFeelButtonStyle actualRowBtnStyle = null;
		internal RowBtnBaseColumn() {
		}
		/// <summary>
		/// Left empty so sorting requests are ignored and this column never becomes sorted.
		/// </summary>
		protected override void SetSortingOrder(SortingOrder newSortingOrder) {
		}
		protected override bool ShowFooter() {
			return false;
		}
		/// <summary>
		/// Every item type except the footer gets "border-style: none"; footer cells get an empty
		/// collection and keep their borders.
		/// </summary>
		protected override HashAttributeCollection GetBorderAttributes(ItemType itemType) {
			HashAttributeCollection result = new HashAttributeCollection();
			if(itemType != ItemType.Footer) {
				result.Add("border-style", "none");
			}
			return result;
		}
		#region Rendering
		/// <summary>
		/// Outside IE, footer cells get a borderless 1x1 image, while IE footer cells stay empty.
		/// All other item types use the base initialization, and the method always reports success.
		/// </summary>
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item, bool dataBind) {
			WebControl imgfake;
			switch(item.ItemType) {
				case ItemType.Footer:
					if(!Grid.IsIECore) {
						imgfake = new WebControl(HtmlTextWriterTag.Img);
						imgfake.Attributes.Add("src", Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false));
						imgfake.BorderWidth = 0;
						cell.Controls.Add(imgfake);
					}
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			return true;
		}
		protected virtual ITemplate GetRowBtnTemplate() {
			return Grid.RowBtnTemplate;
		}
		/// <summary>
		/// Merges the grid's row button style with this column's item style, which is copied last.
		/// The result is cached, so later changes to either style are picked up only at design
		/// time, where the style is rebuilt on every call.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualRowBtnStyle() {
			if(actualRowBtnStyle == null || Grid.DesignTime) {
				actualRowBtnStyle = new LookAndFeelButtonStyle();
				actualRowBtnStyle.Assign(Grid.GetActualRowBtnStyle());
				if(ItemStyleInternal != null) {
					actualRowBtnStyle.CopyFrom(ItemStyleInternal);
				}
			}
			return actualRowBtnStyle;
		}
		/// <summary>
		/// Built fresh on each call by layering the grid's row button style, the grid's header
		/// style, then this column's header style, with the column's style copied last.
		/// </summary>
		internal LookAndFeelButtonStyle GetActualRowBtnHeaderStyle() {
			LookAndFeelButtonStyle result = new LookAndFeelButtonStyle();
			result.Assign(Grid.GetActualRowBtnStyle());
			if(Grid.HeaderStyleInternal != null) {
				result.CopyFrom(Grid.HeaderStyleInternal);
			}
			if(HeaderStyleInternal != null) {
				result.CopyFrom(HeaderStyleInternal);
			}
			return result;
		}
		/// <summary>
		/// Controls[0] is assumed to be the button only when no template exists or templates go
		/// inside buttons; otherwise the cell holds raw template content. The `as` cast leaves such
		/// cells unstyled instead of failing. Inactive item types lose hot-track and pressed
		/// effects.
		/// </summary>
		protected override void PrepareCell(TableCell cell, ASPxGridItem item) {
			LookAndFeelButton btn;
			switch(item.ItemType) {
				case ItemType.Header:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						btn = cell.Controls[0] as LookAndFeelButton;
						if(btn != null) {
							// Headers get a copied style, unlike data rows, which reference the
							// shared cached style.
							btn.ButtonStyle.Assign(GetActualRowBtnHeaderStyle());

							if(!IsBtnActive(item.ItemType)) {
								btn.UseHotTrackStyle = BooleanEx.False;
								btn.UsePressedStyle = BooleanEx.False;
							}
						}
					}

					if(HeaderStyleInternal != null) cell.MergeStyle(HeaderStyleInternal);
					if(!Grid.IsGridLinesBetweenButtonVisible())
						SetCellBorders(cell, item.ItemType);
					break;
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
				case ItemType.EditItem:
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						btn = cell.Controls[0] as LookAndFeelButton;
						if(btn != null) {
							btn.SetButtonStyleReference(GetActualRowBtnStyle());

							if(!IsBtnActive(item.ItemType)) {
								btn.UseHotTrackStyle = BooleanEx.False;
								btn.UsePressedStyle = BooleanEx.False;
							}
						}
					}

					// Plain data and group rows may use the generated CSS class; edit and search
					// rows always merge the item style directly.
					if(item.ItemType == ItemType.Item || item.ItemType == ItemType.AlternatingItem || item.ItemType == ItemType.GroupItem) {
						ApplyStyleToCell(cell, ItemStyleInternal, NeedAddPreviewHeight(item, Grid.ItemHeight));
					} else {
						if(ItemStyleInternal != null) cell.MergeStyle(ItemStyleInternal);
						if(!Grid.IsGridLinesBetweenButtonVisible())
							SetCellBorders(cell, item.ItemType);
					}
					break;
				case ItemType.Footer:
					base.PrepareCell(cell, item);
					break;
				case ItemType.ButtonBar:
				case ItemType.Status:
				case ItemType.Scroller:
				case ItemType.Space:
				default:
					break;
			}
		}
		/// <summary>
		/// For example, with ScriptID "G1" and column index 0, this yields "G1C0IC", or "G1C0PIC"
		/// in preview mode.
		/// </summary>
		protected virtual string GetRowBtnCellCssClassName(bool previewMode) {
			return Grid.ScriptID + "C" + Grid.GetColumnInternalIndex(this).ToString() + (!previewMode ? "I" : "PI") + "C";
		}
		protected override void RenderCellStyles(HtmlTextWriter writer) {
			LookAndFeelStyle style = ItemStyleInternal;

			if(style == null || style.CssClass == "") {
				if(!Grid.DesignTime) {
					RenderCellStyle(writer, style, GetRowBtnCellCssClassName(false), Width, Grid.ItemHeight);
					// The preview rule's height is ItemHeight plus PreviewHeight, matching rows
					// that also show a preview.
					if(Grid.AppearanceOptions.ShowPreview) {
						RenderCellStyle(writer, style, GetRowBtnCellCssClassName(true), Width, Utils.UnitAdd(Grid.ItemHeight, Grid.PreviewHeight));
					}
				}
			}
		}
		/// <summary>
		/// When the generated class is used, it returns early, because width, height and borders
		/// come from the rule emitted by RenderCellStyles. Otherwise these values are set inline.
		/// </summary>
		void ApplyStyleToCell(TableCell cell, LookAndFeelStyle style, bool previewMode) {
			if(style == null || style.CssClass == "") {
				if(!Grid.DesignTime) {
					cell.CssClass = GetRowBtnCellCssClassName(previewMode);
					return;
				}
			}
			cell.MergeStyle(style);
			cell.Width = Width;
			cell.Height = Grid.ItemHeight;
			if(!Grid.IsGridLinesBetweenButtonVisible()) {
				SetCellBorders(cell, ItemType.Item);
			}
		}
		/// <summary>
		/// The base column treats no item type as active.
		/// </summary>
		protected virtual bool IsBtnActive(ItemType itemType) {
			return false;
		}
		/// <summary>
		/// With a template, an ASPxGridRowBtnCell hosts the template content inside the button.
		/// Without one, the button shows the given images. The onclick handler goes on the cell,
		/// not the button, and only while the grid is enabled.
		/// </summary>
		protected WebControl CreateRowButton(TableCell cell, ASPxGridItem item, RowButton buttonType, string registerID, string imageUrl, string imageHotTrackUrl, string imagePressedUrl, string toolTip, Unit width, Unit height, bool setOnClick,
			string idPrefix, string onClick, ITemplate template) {

			ASPxGridRowBtnCell ch = null;
			if(template != null) {
				ch = new ASPxGridRowBtnCell(Grid, item, buttonType, imageUrl, width, height);
			}
			LookAndFeelButton btn = new LookAndFeelButton(Grid, ch,
				LookAndFeelButtonRenderStyle.CSSJoinImage, false);

			btn.RegisterID = registerID;
			btn.Enabled = Grid.Enabled;
			btn.Width = Utils.CheckUnitPercentage(Width);
			// The button fills the cell's full height.
			btn.Height = Unit.Percentage(100);
			btn.ToolTip = toolTip;
			if(setOnClick && Grid.Enabled) {
				cell.Attributes.Add("onclick", onClick);
			}
			if(template == null) {
				btn.ImageUrl = imageUrl;
				btn.ImageHotTrackUrl = imageHotTrackUrl;
				btn.ImagePressedUrl = imagePressedUrl;
			}
			else {
				template.InstantiateIn(ch);
			}

			// Runs after the images or template content are set, so the hierarchy is built from
			// them.
			btn.CreateControlHierarchy();

			return btn;
		}

		#endregion
	}

	class IndicatorColumn : RowBtnBaseColumn {
		/// <summary>
		/// The width always follows the grid's IndicatorWidth, and assignments are ignored.
		/// </summary>
		public override Unit Width { get { return Grid.IndicatorWidth; } set { } }
		protected override string ColumnType { get { return "IndicatorColumn"; } }
		/// <summary>
		/// Pre-styled cells are created only when a template exists and is not placed inside
		/// buttons. The focused row shows the indicator image, and other rows show a 1x1 image.
		/// </summary>
		protected override TableCell CreateCell(int columnIndex, ASPxGridItem item) {
			if(GetRowBtnTemplate() != null && !Grid.LayoutOptions.InstantiateTemplatesInButtons) {
				switch(item.ItemType) {
					case ItemType.Header:
						return new ASPxGridRowBtnCell(Grid, item, RowButton.Empty, Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, Grid.GetHeaderHeight());
					case ItemType.EditItem:
					case ItemType.Item:
					case ItemType.AlternatingItem:
					case ItemType.GroupItem:
						Unit height;
						// For example, an edit row with an empty EditItemHeight falls back to
						// ItemHeight, and a non-group row adds PreviewHeight when a preview must
						// fit.
						height = (item.ItemType == ItemType.EditItem && !Grid.EditItemHeight.IsEmpty) ? Grid.EditItemHeight : Grid.ItemHeight;
						if(item.ItemType != ItemType.GroupItem) {
							if(NeedAddPreviewHeight(item, height))
								height = Utils.UnitAdd(height, Grid.PreviewHeight);
						}
						if(Grid.IsItemFocused(item)) {
							return new ASPxGridRowBtnCell(Grid, item, RowButton.Indicator, Grid.GetImageFullNameCore(Grid.Images.ImgIndicator, "rbIndicator.gif", false), Width, height);
						}
						else {
							return new ASPxGridRowBtnCell(Grid, item, RowButton.Indicator, Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, height);
						}
					case ItemType.Search:
						return new ASPxGridRowBtnCell(Grid, item, RowButton.Empty, Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false), Width, Grid.GetSearchItemHeight());
				}
			}

			// The footer gets a template cell, and every other case gets a plain cell that
			// InitializeCell fills.
			switch(item.ItemType) {
				case ItemType.Footer:
					return CreateTemplateCell(item, false);
				default:
					return new TableCell();
			}
		}
		protected override bool InitializeCell(TableCell cell, int columnIndex, ASPxGridItem item,
			bool dataBind) {
			WebControl btn = null;

			switch(item.ItemType) {
				case ItemType.Header:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = Grid.GetHeaderHeight();

						btn = CreateRowButton(cell, item, RowButton.Empty, Grid.RenderID + "RIHD", "", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						// A percentage height is left to the button, which already fills the cell.
						if(height.Type != UnitType.Percentage) cell.Height = height;
					} else {
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					break;
				case ItemType.Search:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height = Grid.GetSearchItemHeight();

						btn = CreateRowButton(cell, item, RowButton.Empty, Grid.RenderID + "RI", "", "", "", "", Width, height, false, "", "", GetRowBtnTemplate());
						if(height.Type != UnitType.Percentage) cell.Height = height;
					} else {
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					break;
				case ItemType.EditItem:
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
					if(GetRowBtnTemplate() == null || Grid.LayoutOptions.InstantiateTemplatesInButtons) {
						Unit height;
						height = (item.ItemType == ItemType.EditItem && !Grid.EditItemHeight.IsEmpty) ? Grid.EditItemHeight : Grid.ItemHeight;
						if(item.ItemType != ItemType.GroupItem) {
							if(NeedAddPreviewHeight(item, height))
								height = Utils.UnitAdd(height, Grid.PreviewHeight);
						}
						// Data-row buttons share the "RI" register ID with the search row and call
						// OnRBMoveToCl on click.
						btn = CreateRowButton(cell, item, RowButton.Indicator, Grid.RenderID + "RI",
							Grid.GetImageFullNameCore("1x1.gif", "1x1.gif", false),
							"", "", "",
							Width, height, true, "RI", "OnRBMoveToCl(event)", GetRowBtnTemplate());
						// Among data rows, only edit rows get an explicit cell height.
						if(item.ItemType == ItemType.EditItem && height.Type != UnitType.Percentage) cell.Height = height;
					} else {
						GetRowBtnTemplate().InstantiateIn(cell);
					}
					// The indicator spans two table rows so that it also covers the row's preview
					// line.
					if(Grid.AppearanceOptions.ShowPreview && item.ItemType != ItemType.GroupItem &&
						Grid.ShowItemPreview(item)) cell.RowSpan = 2;
					break;
				default:
					base.InitializeCell(cell, columnIndex, item, dataBind);
					break;
			}
			// btn stays null when the template was instantiated directly in the cell or the base
			// handled the item.
			if(btn != null) {
				cell.Controls.Add(btn);
			}
			return true;
		}
		/// <summary>
		/// Data and group rows keep hot-track and pressed effects, while header and search buttons
		/// do not.
		/// </summary>
		protected override bool IsBtnActive(ItemType itemType) {
			switch(itemType) {
				case ItemType.EditItem:
				case ItemType.Item:
				case ItemType.AlternatingItem:
				case ItemType.GroupItem:
					return true;
				default:
					return false;
			}
		}
		protected override string GetRowBtnCellCssClassName(bool previewMode) {
			// The class name omits the column index, so with ScriptID "G1" it is "G1CIIC", or
			// "G1CIPIC" in preview mode.
			return Grid.ScriptID + "CI" + (!previewMode ? "I" : "PI") + "C";
		}
	}
}

namespace DevExpress.Web.ASPxGrid.Internal {
	using System;
	using System.Collections;
	using System.Web.UI;

	public class RowBtnColumnBuilder : ControlBuilder {
		/// <summary>
		/// Replaces each attribute value "Ok" with "Post" before the base builder sees the
		/// attributes. The scan restarts after each change because changing the dictionary while
		/// enumerating its keys invalidates the enumerator. The loop ends when a full pass finds no
		/// "Ok".
		/// </summary>
		public override void Init(TemplateParser parser, ControlBuilder parentBuilder, Type type,
			string tagName, string id, IDictionary attribs) {
			bool repeatInit = true;
			while(repeatInit) {
				repeatInit = false;
				foreach(object key in attribs.Keys) {
					if((string)attribs[key] == "Ok") {
						attribs[key] = "Post";
						repeatInit = true;
						break;
					}
				}
			}
			base.Init(parser, parentBuilder, type, tagName, id, attribs);
		}
	}
}
