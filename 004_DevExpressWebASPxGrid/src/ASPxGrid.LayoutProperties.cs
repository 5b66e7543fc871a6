using System;
using System.Web.UI;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using DevExpress.Web.ASPxGrid.Design;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls;
namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid: ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, 
		IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {

		/// <summary>
		/// Gets or sets where the navigator bar is positioned.
		/// </summary>
		[DefaultValue(VerticalPosition.Bottom), Category("ButtonBars"), Bindable(true),
		 Description("Determines the vertical position of the Navigator bar."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public VerticalPosition NavigatorPosition {
			get { 
				object val = ViewState["NavPosition"];
				return (val == null) ? VerticalPosition.Bottom : (VerticalPosition)val;
			}
			set { 
				if (value != VerticalPosition.Bottom) ViewState["NavPosition"] = value; else ViewState["NavPosition"] = null;
				SyncGridToButtonBars(); ResetControlsCreated();
			}
		}

		/// <summary>
		/// Gets or sets where the pager bar is positioned.
		/// </summary>
		[DefaultValue(VerticalPosition.Bottom), Category("ButtonBars"), Bindable(true),
		 Description("Determines the vertical position of the Pager bar."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public VerticalPosition PagerPosition {
			get { 
				object val = ViewState["PgPosition"];
				return (val == null) ? VerticalPosition.Bottom : (VerticalPosition)val;
			}
			set { 
				if (value != VerticalPosition.Bottom) ViewState["PgPosition"] = value; else ViewState["PgPosition"] = null;
				SyncGridToButtonBars(); ResetControlsCreated();
			}
		}

		#region StatusBars

		/// <summary>
		/// Returns a collection of Status Bars in the ASPxGrid.
		/// </summary>
		[Category("StatusBars"), PersistenceMode(PersistenceMode.InnerProperty), 
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		 Description("Returns a collection of Status Bars in the ASPxGrid.")]
		[Editor(typeof(ASPxGridTypeEditor), typeof(UITypeEditor))]
		public StatusBarCollection StatusBars {
			get { 
				if (statusBars == null) {
					statusBars = new StatusBarCollection(this);
					if (IsTrackingViewState)
						((IStateManager)statusBars).TrackViewState();
				}
				return statusBars; 
			}
		}
		
		/// <summary>
		/// Gets an object whose properties are used to control visibility of the sections of the 
		/// ASPxGrid.StatusBarType.Regular StatusBar.
		/// </summary>
		[Category("StatusBars"), PersistenceMode(PersistenceMode.InnerProperty),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		 Description("Gets an object whose properties are used to control visibility of the sections of the StatusBar whose type is StatusBarType.Regular."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public StatusBarSections StatusBarSections {
			get {
				if (statusBarSections == null)
					statusBarSections = new StatusBarSections(this);
				return statusBarSections;
			}
		}
		
		/// <summary>
		/// Gets an object that contains the default captions for the status sections of the grid's status bars.
		/// </summary>
		[Category("StatusBars"), PersistenceMode(PersistenceMode.InnerProperty),
		 Description("Gets an object that contains the default captions for the status sections of the grid's status bars."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BarStatusSectionCaptions StatusBarSectionCaptions {
			get {
				if (statusBarSectionCaptions == null) {
					statusBarSectionCaptions = new BarStatusSectionCaptions(this);
				}
				return statusBarSectionCaptions;
			}
		}
		
		/// <summary>
		/// Gets or sets the height of the ASPxGrid.StatusBarType.Regular StatusBar
		/// </summary>
		[Category("StatusBars"), DefaultValue(typeof(Unit), "20px"),
		 Description("Gets or sets the height of the StatusBar of the StatusBarType.Regular type."),
		 Bindable(true)]
		public Unit StatusBarHeight {
			get { 
				object val = ViewState["StatusBarHeight"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set { 
				if (value != Unit.Pixel(20)) ViewState["StatusBarHeight"] = value; else ViewState["StatusBarHeight"] = null; 
				SyncGridToStatusBars(); CalcHeight();
			}
		}
		
		/// <summary>
		/// Gets or sets the amount of space between the bar items in the grid's status bars.
		/// </summary>
		[Category("StatusBars"), DefaultValue(1),
		 Description("Gets or sets the amount of space between the bar items in the grid's status bars."),
		 Bindable(true)]
		public int StatusBarItemSpacing {
			get { 
				object val = ViewState["StatBarItemSpcng"];
				return (val == null) ? 1 : (int)val;
			}
			set { 
				if ((value < 0) || (value == 1)) ViewState["StatBarItemSpcng"] = null; else ViewState["StatBarItemSpcng"] = value;
			}
		}
		#endregion
		#region Width and Height
		/// <summary>
		/// Gets an object containing the grid control's layout options.
		/// </summary>
		[Category("Layout"), PersistenceMode(PersistenceMode.InnerProperty),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		 Description("Gets an object containing the grid control's layout options."),
		 DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LayoutOptions LayoutOptions {
			get { 
				if (layoutOptions == null)
					layoutOptions = new LayoutOptions(this);
				return layoutOptions; 
			} 
		}

		/// <summary>
		/// Gets or sets the amount of space between the contents of a grid cell and the cell's border.
		/// </summary>
		[DefaultValue(0), Bindable(true), Category("Layout"), 
		Description("Gets or sets the amount of space between the contents of a grid cell and the cell's border.")]
		public virtual int CellPadding {
			get { 
				if (!ControlStyleCreated)
					return 0;
				return ((TableStyle)ControlStyle).CellPadding; 
			} 
			set { ((TableStyle)ControlStyle).CellPadding = value; }
		}

		/// <summary>
		/// Gets or sets the amount of space between grid cells.
		/// </summary>
		[DefaultValue(0), Bindable(true), Category("Layout"),
		Description("Gets or sets the amount of space between grid cells.")]
		public virtual int CellSpacing {
			get { 
				if (!ControlStyleCreated)
					return 0;
				return ((TableStyle)ControlStyle).CellSpacing; 
			} 
			set { ((TableStyle)ControlStyle).CellSpacing = value; }
		}

		/// <summary>
		/// Gets or sets the height of an item within the grid control.
		/// </summary>
		[DefaultValue(typeof(Unit), "20px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of an item within the grid control.")]
		public Unit ItemHeight {
			get {
				object val = ViewState["ItemHeight"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(20)) ViewState["ItemHeight"] = value; else ViewState["ItemHeight"] = null; 
				CalcHeight();
			}
		}

		/// <summary>
		/// Gets or sets the height of the item being edited within the grid control.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of the item being edited within the grid control.")]
		public Unit EditItemHeight {
			get {
				object val = ViewState["EditItemHeight"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set {
				if (!value.IsEmpty)
					ViewState["EditItemHeight"] = value; 
				else ViewState["EditItemHeight"] = null; 
			}
		}

		/// <summary>
		/// Gets or sets the height of column headers.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of column headers.")]
		public Unit HeaderHeight {
			get {
				object val = ViewState["HeaderHeight"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set {
				if (!value.IsEmpty) ViewState["HeaderHeight"] = value; else ViewState["HeaderHeight"] = null; 
				CalcHeight();
			}
		}

		/// <summary>
		/// Determines the height of the Preview section.
		/// </summary>
		[DefaultValue(typeof(Unit), "40px"), Bindable(true), Category("Layout"),
		Description("Determines the height of the Preview section.")]
		public Unit PreviewHeight {
			get {
				object val = ViewState["PreviewHeight"];
				return (val == null) ? Unit.Pixel(40) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(40)) ViewState["PreviewHeight"] = value; else ViewState["PreviewHeight"] = null; 
				CalcHeight();
			}
		}
		
		/// <summary>
		/// Gets or sets the button width displayed within cells of the Indicator panel and RowBtnColumn columns (if any).
		/// </summary>
		[DefaultValue(typeof(Unit), "20px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the button width displayed within cells of the Indicator panel and RowBtnColumn columns (if any).")]
		public Unit RowBtnWidth {
			get {
				object val = ViewState["RowBtnWidth"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(20)) ViewState["RowBtnWidth"] = value; else ViewState["RowBtnWidth"] = null; 
				CalcWidth();
			}
		}
		
		/// <summary>
		/// Gets or sets the width of the Indicator panel in the ASPxGrid control.
		/// </summary>
		[DefaultValue(typeof(Unit), "15px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the width of the Indicator panel in the ASPxGrid control.")]
		public Unit IndicatorWidth {
			get {
				object val = ViewState["IndicatorWidth"];
				return (val == null) ? Unit.Pixel(15) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(15)) ViewState["IndicatorWidth"] = value; else ViewState["IndicatorWidth"] = null; 
				CalcWidth();
			}
		}

		/// <summary>
		/// Gets or sets the width of buttons that expand/collapse group rows.
		/// </summary>
		[DefaultValue(typeof(Unit), "15px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the width of buttons that expand/collapse group rows.")]
		public Unit ExpandBtnWidth {
			get {
				object val = ViewState["ExpBtnWidth"];
				return (val == null) ? Unit.Pixel(15) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(15)) ViewState["ExpBtnWidth"] = value; else ViewState["ExpBtnWidth"] = null; 
			}
		}
		
		/// <summary>
		/// Gets or sets the height of buttons that expand/collapse group rows.
		/// </summary>
		[DefaultValue(typeof(Unit), "15px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of buttons that expand/collapse group rows.")]
		public Unit ExpandBtnHeight {
			get {
				object val = ViewState["ExpBtnHeight"];
				return (val == null) ? Unit.Pixel(15) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(15)) ViewState["ExpBtnHeight"] = value; else ViewState["ExpBtnHeight"] = null; 
			}
		}

		/// <summary>
		/// Determines the width of search buttons displayed within the ASPxGrid.ItemType.Search grid item.
		/// </summary>
		[DefaultValue(typeof(Unit), "20px"), Bindable(true), Category("Layout"),
		Description("Determines the width of search buttons displayed within the ItemType.Search grid item.")]
		public Unit SearchBtnWidth {
			get {
				object val = ViewState["SrchBtnWidth"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(20)) ViewState["SrchBtnWidth"] = value; else ViewState["SrchBtnWidth"] = null; 
			}
		}
		
		/// <summary>
		/// Gets or sets the horizontal indent when displaying a group row.
		/// </summary>
		[DefaultValue(typeof(Unit), "20px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the horizontal indent when displaying a group row.")]
		public Unit GroupRowIndent {
			get {
				object val = ViewState["GroupRowIndent"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(20)) ViewState["GroupRowIndent"] = value; else ViewState["GroupRowIndent"] = null; 
			}
		}

		/// <summary>
		/// Gets or sets the height of the Title section.
		/// </summary>
		[DefaultValue(typeof(Unit), "20px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of the Title section.")]
		public Unit TitleHeight {
			get { 
				object val = ViewState["TitleHeight"];
				return (val == null) ? Unit.Pixel(20) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(20)) ViewState["TitleHeight"] = value; else ViewState["TitleHeight"] = null; 
				CalcHeight();
			}
		}
		
		/// <summary>
		/// Gets or sets the Group Panel's height.
		/// </summary>
		[DefaultValue(typeof(Unit), "40px"), Bindable(true), Category("Layout"),
		Description("Gets or sets the Group Panel's height.")]
		public Unit GroupPanelHeight {
			get {
				object val = ViewState["GroupPanelHeight"];
				return (val == null) ? Unit.Pixel(40) : (Unit)val;
			}
			set {
				if (value != Unit.Pixel(40)) ViewState["GroupPanelHeight"] = value; else ViewState["GroupPanelHeight"] = null; 
				CalcHeight();
			}
		}
		
		/// <summary>
		/// Gets or sets the height of the grid footer.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of the grid footer.")]
		public Unit FooterHeight {
			get {
				object val = ViewState["FooterHeight"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set { 
				if (!value.IsEmpty)
					ViewState["FooterHeight"] = value; 
				else ViewState["FooterHeight"] = null; 
				CalcHeight();
			}
		}
		
		/// <summary>
		/// Determines the height of the ASPxGrid.ItemType.Search grid item.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Determines the height of the ItemType.Search grid item.")]
		public Unit SearchItemHeight {
			get { 
				object val = ViewState["SrchItemHeight"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set { 
				if (!value.IsEmpty)
					ViewState["SrchItemHeight"] = value; 
				else ViewState["SrchItemHeight"] = null; 
				CalcHeight();
			}
		}
		
		/// <summary>
		/// Gets or sets the size of scroll bars when native scrolling is not used (the LayoutOptions.NativeScrolling option is set to false).
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the size of scroll bars when native scrolling is not used (the LayoutOptions.NativeScrolling option is set to false).")]
		public Unit ScrollBarSize {
			get { 
				object val = ViewState["ScrlBarSize"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set { 
				if (!value.IsEmpty)
					ViewState["ScrlBarSize"] = value; 
				else ViewState["ScrlBarSize"] = null; 
				CorrectHeightWidth(true); ResetControlsCreated();
			}
		}
		
		/// <summary>
		/// Gets or sets the number of rows to display within a single page of the grid control.
		/// </summary>
		[DefaultValue(12), Bindable(true), Category("Layout"),
		Description("Gets or sets the number of rows to display within a single page of the grid control."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public int PageSize {
			get {
				object val = ViewState["PageSize"];
				return (val == null) ? 12 : (int)val;
			}
			set {
				SetPageSize(value);
				CorrectHeightWidth(true);
			}
		}
		
		/// <summary>
		/// Gets or sets a value specifying the mode in which footer cells are displayed.
		/// </summary>
		[DefaultValue(FooterMode.Auto), Bindable(true), Category("Layout"),
		Description("Gets or sets a value specifying the mode in which footer cells are displayed."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public FooterMode FooterMode {
			get { 
				object val = ViewState["FooterMode"];
				return (val == null) ? FooterMode.Auto : (FooterMode)val;
			}
			set {
				if (value != FooterMode.Auto) 
					ViewState["FooterMode"] = value; 
				else ViewState["FooterMode"] = null; 
				ResetControlsCreated();
			}
		}
		
		/// <summary>
		/// Gets or sets the height of the grid control.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the height of the grid control."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public override Unit Height {
			get {
				object val = ViewState["Height"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set {
				SetHeight(value); CalcWidth();
			}
		}
		
		/// <summary>
		/// Gets or sets the width of a grid control.
		/// </summary>
		[DefaultValue(typeof(Unit), ""), Bindable(true), Category("Layout"),
		Description("Gets or sets the width of a grid control."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public override Unit Width {
			get {
				object val = ViewState["Width"];
				return (val == null) ? Unit.Empty : (Unit)val;
			}
			set {
				SetWidth(value);
			}
		}		
		
		/// <summary>
		/// Gets or sets a value indicating which scrollbars are displayed.
		/// </summary>
		[DefaultValue(ScrollBars.Auto), Bindable(true), Category("Layout"),
		Description("Gets or sets a value indicating which scrollbars are displayed."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public ScrollBars ScrollBars {
			get { 
				object val = ViewState["ScrollBars"];
				return (val == null) ? ScrollBars.Auto : (ScrollBars)val;
			}
			set {
				if (value != ScrollBars.Auto) ViewState["ScrollBars"] = value; else ViewState["ScrollBars"] = null; 
				CorrectHeightWidth(true); ResetControlsCreated();
			}
		}
		
		/// <summary>
		/// Determines the vertical position of the ASPxGrid.ItemType.Search grid item.
		/// </summary>
		[DefaultValue(VerticalPosition.Top), Bindable(true), Category("Layout"),
		Description("Determines the vertical position of the ItemType.Search grid item."), 
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public VerticalPosition SearchItemPosition {
			get { 
				object val = ViewState["SearchPos"];
				return (val == null) ? VerticalPosition.Top : (VerticalPosition)val;
			}
			set { 
				if (value != VerticalPosition.Top) ViewState["SearchPos"] = value; else ViewState["SearchPos"] = null;
				ResetControlsCreated();
			}
		}

		/// <summary>
		/// Determines the number of characters in the Preview section.
		/// </summary>
		[DefaultValue(0), Bindable(true), Category("Layout"),
		Description("Determines the number of characters in the Preview section."),
		 ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible)]
		public int PreviewMaxLength {
			get { 
				object val = ViewState["PvMaxLength"];
				return (val == null) ? 0 : (int)val;
			}
			set { 
				if (value != 0) {
					if (value < 0) throw new ArgumentOutOfRangeException(); 
					ViewState["PvMaxLength"] = value; 
				} else ViewState["PvMaxLength"] = null;
				ResetControlsCreated();
			}
		}
		#endregion
		/// <summary>
		/// Gets the LookAndFeel object that manages the grid's appearance. 
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true), 
		Description("Gets the LookAndFeel object that manages the grid's appearance. ")]
		[Category("Appearance")]
		public LookAndFeel LookAndFeel { 
			get {
				if(this.lookAndFeel == null) {
					this.lookAndFeel = new LookAndFeel(this);
				    if(IsTrackingViewState)
					  ((IStateManager)this.lookAndFeel).TrackViewState();
				}
				return this.lookAndFeel;
			}
		}
		
		/// <summary>
		/// Gets or sets the style of grid lines.
		/// </summary>
		[DefaultValue(GridLines.Both), Bindable(true), Category("Appearance"),
		Description("Gets or sets the style of grid lines.")]
		public virtual GridLines GridLines {
			get { 
				if (!ControlStyleCreated)
					return GridLines.Both;
				return ((TableStyle)ControlStyle).GridLines; 
			} 
			set { ((TableStyle)ControlStyle).GridLines = value; }
		}

		/// <summary>
		/// Gets or sets a value that specifies the visibility of the grid lines between the grid's button elements.
		/// </summary>
		[DefaultValue(GridLinesBetweenButtons.Default), Bindable(true), Category("Appearance"),
		Description("Gets or sets a value that specifies the visibility of the grid lines between the grid's button elements.")]
		public virtual GridLinesBetweenButtons GridLinesBetweenButtons {
			get {
				object val = ViewState["GridLinesBetweenButtons"];
				return (val == null) ? GridLinesBetweenButtons.Default : (GridLinesBetweenButtons)val;
			}
			set {
				if (value != GridLinesBetweenButtons.Default) ViewState["GridLinesBetweenButtons"] = value; else ViewState["GridLinesBetweenButtons"] = null;
			}
		}

		/// <summary>
		/// Determines whether the row and cell borders of the ASPxGrid control are joined in a single border or detached as in standard HTML.
		/// </summary>
		[DefaultValue(BorderCollapse.Default), Bindable(true), Category("Appearance"), 
		Description("Determines whether the row and cell borders of the ASPxGrid control are joined in a single border or detached as in standard HTML.")]
		public virtual BorderCollapse BorderCollapse {
			get {
				object val = ViewState["BorderCollapse"];
				return (val == null) ? BorderCollapse.Default : (BorderCollapse)val;
			}
			set {
				if (value != BorderCollapse.Default) ViewState["BorderCollapse"] = value; else ViewState["BorderCollapse"] = null;
			}
		}
	}
}
