using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Data.Mask;
using DevExpress.Data.Utils;
using DevExpress.Web;
using DevExpress.Web.Rendering;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Resize;
using Util = DevExpress.Web.ASPxDataControls.Util;
using ConvertEx = DevExpress.Web.ASPxDataControls.ConvertEx;
using CommandLists = DevExpress.Web.ASPxDataControls.BarCommandLists.CommandLists;
using CommandList = DevExpress.Web.ASPxDataControls.BarCommandLists.CommandList;
using CommandClientSideIDs = DevExpress.Web.ASPxDataControls.BarCommandLists.CommandClientSideIDs;

namespace DevExpress.Web.ASPxGrid {
	#region ASPxGrid class

	[Designer(typeof(DevExpress.Web.ASPxGrid.Design.ASPxGridDesigner)), DefaultProperty("DataSource"), DefaultEvent("FetchingRows")]
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner,
		IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx,
		IEnumerable, IEnumerator {
		#region Constants
		private const string imgSortAsc = "hbSortUp.gif";
		private const string imgSortDesc = "hbSortDown.gif";
		private const string imgGrouping = "hbGroup.gif";
		private const string imgUngrouping = "hbUngroup.gif";
		private const string confirmUnsavedChangesMessage = "The page contains unsaved data changes.";
		private const string confirmDeleteMessage = "Delete record?";
		#endregion Constants

		private LookAndFeel lookAndFeel;
		private LookAndFeelButtonStyle headerStyle;
		private LookAndFeelStyle headerDraggedStyle;
		private LookAndFeelButtonStyle groupedHeaderStyle;
		private LookAndFeelButtonStyle expandBtnStyle;
		private LookAndFeelButtonStyle rowBtnStyle;
		private LookAndFeelButtonStyle barBtnStyle;
		private LookAndFeelStyle barBtnEditorStyle;
		private LookAndFeelButtonStyle searchBtnStyle;
		private LookAndFeelStyle searchEditorStyle;
		private LookAndFeelButtonStyle scrollBarButtonStyle;
		private LookAndFeelStyle titleStyle;
		private LookAndFeelStyle groupPanelStyle;
		private LookAndFeelStyle itemStyle;
		private LookAndFeelStyle alternatingItemStyle;
		private LookAndFeelStyle groupItemStyle;
		private LookAndFeelStyle groupIndentStyle;
		private LookAndFeelStyle editItemStyle;
		private LookAndFeelStyle footerItemStyle;
		private LookAndFeelStyle footerStyle;
		private LookAndFeelStyle searchItemStyle;
		private LookAndFeelStyle statusBarStyle;
		private LookAndFeelStyle buttonBarStyle;
		private LookAndFeelStyle previewStyle;

		private ITemplate itemTemplate;
		private ITemplate editItemTemplate;
		private ITemplate groupItemTemplate;
		private ITemplate headerTemplate;
		private ITemplate footerTemplate;
		private ITemplate rowBtnTemplate;
		private ITemplate barBtnTemplate;
		private ITemplate expandBtnTemplate;
		private ITemplate statusBarSectionTemplate;
		private ITemplate titleTemplate;
		private ITemplate groupPanelTemplate;
		private ITemplate previewTemplate;

		private AppearanceOptions appearanceOptions;
		private BehaviorOptions behaviorOptions;
		private LayoutOptions layoutOptions;
		private ASPxGridClientSideModeOptions clientSideModeOptions;
		private SearchOptions searchOptions;
		private NavigatorButtons navigatorButtons;
		private PagerButtons pagerButtons;
		private StatusBarSections statusBarSections;
		private ASPxGridImages images;
		private BarButtonToolTips buttonToolTips;
		private ButtonTitles buttonTitles;
		private BarStatusSectionCaptions statusBarSectionCaptions;
		
		private ColumnCollection columnCollection;
		private ColumnArray columns;
		private ColumnArray autoGenColumnsArray;

		private ButtonBarCollection buttonBars;
		private StatusBarCollection statusBars;

		private DataControllerColumn previewField;
		private ItemCollection itemCollection;

		private TableCell[] headerSamples;

		private Row deletedRow;

		private ArrayList listeners;
		private ArrayList navigators;
		private ASPxGridClientSideEvents clientSideEvents;

		#region State Persisters

		private object restoredViewState;

		#endregion State Persisters

		private bool cantFindFocusedRow = false;

		#region Summary

		private SummaryItemCollection groupSummary;
		private SummaryItemCollection totalSummary;
		private Hashtable summaryValues;
		private Hashtable summaryCalculationStarted;
		private int summaryCount;

		#endregion

		private int visibleCount;
		private int actualVisibleCount;
		private ArrayList cellLessItemTypes;

		private string searchString = String.Empty;
		private string restoredSearchString = String.Empty;

		private Color brightBtnBorder = Color.FromName("threedhighlight");
		private Color darkBtnBorder = Color.FromName("threedshadow");

		#region Child Controls
		private Table frameTable, gridTable, itemsTable, rowsTable;
        #endregion

        [PersistenceMode(PersistenceMode.InnerProperty), Obsolete("Don't use the PagerStyle property; use the Style property of the corresponding bar instead"), Browsable(false)
#if !SL
	, DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
#endif
]
		public virtual LookAndFeelStyle PagerStyle {
			get {
				if(this.pagerStyle == null) {
					this.pagerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)this.pagerStyle).TrackViewState();
				}
				return this.pagerStyle;
			}
		}
		private LookAndFeelStyle pagerStyle;

		#region Obsolete properties
		[DefaultValue(typeof(Color), "Control"), Browsable(false), Obsolete("Don't use the RowBtnBackColor property; use the RowBtnStyle instead")]
		public Color RowBtnBackColor {
			get { return ViewState["RowBtnBackColor"] == null ? Color.FromKnownColor(KnownColor.Control) : (Color)ViewState["RowBtnBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.Control) ViewState["RowBtnBackColor"] = null;
				else ViewState["RowBtnBackColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the RowBtnBorderColor property; use the RowBtnStyle instead")]
		public Color RowBtnBorderColor {
			get { return ViewState["RowBtnBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["RowBtnBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["RowBtnBorderColor"] = null;
				else ViewState["RowBtnBorderColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the RowBtnHotTrackBackColor property; use the RowBtnHotTrackStyle instead")]
		public Color RowBtnHotTrackBackColor {
			get { return ViewState["RowBtnHTBackColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["RowBtnHTBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["RowBtnHTBackColor"] = null;
				else ViewState["RowBtnHTBackColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the RowBtnHotTrackBorderColor property; use the RowBtnHotTrackStyle instead")]
		public Color RowBtnHotTrackBorderColor {
			get { return ViewState["RowBtnHTBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["RowBtnHTBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["RowBtnHTBorderColor"] = null;
				else ViewState["RowBtnHTBorderColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "Control"), Browsable(false), Obsolete("Don't use the ExpandBtnBackColor property; use the ExpandBtnStyle instead")]
		public Color ExpandBtnBackColor {
			get { return ViewState["ExpBtnBackColor"] == null ? Color.FromKnownColor(KnownColor.Control) : (Color)ViewState["ExpBtnBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.Control) ViewState["ExpBtnBackColor"] = null;
				else ViewState["ExpBtnBackColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the ExpandBtnBorderColor property; use the ExpandBtnStyle instead")]
		public Color ExpandBtnBorderColor {
			get { return ViewState["ExpBtnBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["ExpBtnBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["ExpBtnBorderColor"] = null;
				else ViewState["ExpBtnBorderColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the ExpandBtnHotTrackBackColor property; use the ExpandBtnHotTrackStyle instead")]
		public Color ExpandBtnHotTrackBackColor {
			get { return ViewState["ExpBtnHTBackColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["ExpBtnHTBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["ExpBtnHTBackColor"] = null;
				else ViewState["ExpBtnHTBackColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the ExpandBtnHotTrackBorderColor property; use the ExpandBtnHotTrackStyle instead")]
		public Color ExpandBtnHotTrackBorderColor {
			get { return ViewState["ExpBtnHTBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["ExpBtnHTBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["ExpBtnHTBorderColor"] = null;
				else ViewState["ExpBtnHTBorderColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "Control"), Browsable(false), Obsolete("Don't use the SearchBtnBackColor property; use the SearchBtnStyle instead")]
		public Color SearchBtnBackColor {
			get { return ViewState["SrchBtnBackColor"] == null ? Color.FromKnownColor(KnownColor.Control) : (Color)ViewState["SrchBtnBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.Control) ViewState["SrchBtnBackColor"] = null;
				else ViewState["SrchBtnBackColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the SearchBtnBorderColor property; use the SearchBtnStyle instead")]
		public Color SearchBtnBorderColor {
			get { return ViewState["SrchBtnBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["SrchBtnBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["SrchBtnBorderColor"] = null;
				else ViewState["SrchBtnBorderColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the SearchBtnHotTrackBackColor property; use the SearchBtnHotTrackStyle instead")]
		public Color SearchBtnHotTrackBackColor {
			get { return ViewState["SrchBtnHTBackColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["SrchBtnHTBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["SrchBtnHTBackColor"] = null;
				else ViewState["SrchBtnHTBackColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the SearchBtnHotTrackBorderColor property; use the SearchBtnHotTrackStyle instead")]
		public Color SearchBtnHotTrackBorderColor {
			get { return ViewState["SrchBtnHTBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["SrchBtnHTBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["SrchBtnHTBorderColor"] = null;
				else ViewState["SrchBtnHTBorderColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), ""), Browsable(false), Obsolete("Don't use the NavigatorBtnBackColor property; use the BarBtnStyle instead")]
		public Color NavigatorBtnBackColor {
			get { return ViewState["NavBtnBackColor"] == null ? Color.Empty : (Color)ViewState["NavBtnBackColor"]; }
			set {
				if(!value.IsEmpty) ViewState["NavBtnBackColor"] = value;
				else ViewState["NavBtnBackColor"] = null;
				SyncGridToButtonBars();
			}
		}
		[DefaultValue(typeof(Color), ""), Browsable(false), Obsolete("Don't use the PagerBtnBackColor property; use the BarBtnStyle instead")]
		public Color PagerBtnBackColor {
			get { return ViewState["PgrBtnBackColor"] == null ? Color.Empty : (Color)ViewState["PgrBtnBackColor"]; }
			set {
				if(!value.IsEmpty) ViewState["PgrBtnBackColor"] = value;
				else ViewState["PgrBtnBackColor"] = null;
				SyncGridToButtonBars();
			}
		}
		[DefaultValue(typeof(Unit), "24"), Browsable(false), Obsolete("Don't use the NavigatorBtnHeight property; use the BarBtnHeight instead")]
		public Unit NavigatorBtnHeight {
			get { return (Unit)(ViewState["NavBtnHeight"] ?? Unit.Pixel(24)); }
			set {
				if(value != Unit.Pixel(24)) ViewState["NavBtnHeight"] = value;
				else ViewState["NavBtnHeight"] = null;
				SyncGridToButtonBars();
				CalcHeight();
			}
		}
		[DefaultValue(typeof(Unit), "24"), Browsable(false), Obsolete("Don't use the NavigatorBtnWidth property; use the BarBtnWidth instead")]
		public Unit NavigatorBtnWidth {
			get { return (Unit)(ViewState["NavBtnWidth"] ?? Unit.Pixel(24)); }
			set {
				if(value != Unit.Pixel(24)) ViewState["NavBtnWidth"] = value;
				else ViewState["NavBtnWidth"] = null;
				SyncGridToButtonBars();
			}
		}
		[DefaultValue(typeof(Unit), "24"), Browsable(false), Obsolete("Don't use the PagerBtnHeight property; use the BarBtnHeight instead")]
		public Unit PagerBtnHeight {
			get { return (Unit)(ViewState["PagerBtnHeight"] ?? Unit.Pixel(24)); }
			set {
				if(value != Unit.Pixel(24)) ViewState["PagerBtnHeight"] = value;
				else ViewState["PagerBtnHeight"] = null;
				SyncGridToButtonBars();
				CalcHeight();
			}
		}
		[DefaultValue(typeof(Unit), "24"), Browsable(false), Obsolete("Don't use the PagerBtnWidth property; use the BarBtnWidth instead")]
		public Unit PagerBtnWidth {
			get { return (Unit)(ViewState["PagerBtnWidth"] ?? Unit.Pixel(24)); }
			set {
				if(value != Unit.Pixel(24)) ViewState["PagerBtnWidth"] = value;
				else ViewState["PagerBtnWidth"] = null;
				SyncGridToButtonBars();
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the BarBtnBorderColor property; use the BarBtnStyle instead")]
		public Color BarBtnBorderColor {
			get { return ViewState["BarBtnBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["BarBtnBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["BarBtnBorderColor"] = null;
				else ViewState["BarBtnBorderColor"] = value;
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the BarBtnHotTrackBackColor property; use the BarBtnHotTrackStyle instead")]
		public Color BarBtnHotTrackBackColor {
			get { return ViewState["BarBtnHTBackColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["BarBtnHTBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["BarBtnHTBackColor"] = null;
				else ViewState["BarBtnHTBackColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the BarBtnHotTrackBorderColor property; use the BarBtnHotTrackStyle instead")]
		public Color BarBtnHotTrackBorderColor {
			get { return ViewState["BarBtnHTBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["BarBtnHTBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["BarBtnHTBorderColor"] = null;
				else ViewState["BarBtnHTBorderColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDark"), Browsable(false), Obsolete("Don't use the DraggingHeaderBackColor property; use the HeaderDraggedStyle instead")]
		public Color DraggingHeaderBackColor {
			get { return ViewState["DragHdrBackColor"] == null ? Color.FromKnownColor(KnownColor.ControlDark) : (Color)ViewState["DragHdrBackColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDark) ViewState["DragHdrBackColor"] = null;
				else ViewState["DragHdrBackColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the DraggingHeaderBorderColor property; use the HeaderDraggedStyle instead")]
		public Color DraggingHeaderBorderColor {
			get { return ViewState["DragHdrBrdrColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["DragHdrBrdrColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["DragHdrBrdrColor"] = null;
				else ViewState["DragHdrBrdrColor"] = value;
				ResetControlsCreated();
			}
		}
		[DefaultValue(typeof(Color), "ControlDarkDark"), Browsable(false), Obsolete("Don't use the HeaderHotTrackBorderColor property; use the HeaderHotTrackStyle instead")]
		public Color HeaderHotTrackBorderColor {
			get { return ViewState["HdrHTBorderColor"] == null ? Color.FromKnownColor(KnownColor.ControlDarkDark) : (Color)ViewState["HdrHTBorderColor"]; }
			set {
				if(value.IsKnownColor && value.ToKnownColor() == KnownColor.ControlDarkDark) ViewState["HdrHTBorderColor"] = null;
				else ViewState["HdrHTBorderColor"] = value;
				ResetControlsCreated();
			}
		}

#if !SL
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(false), PersistenceMode(PersistenceMode.InnerProperty), Obsolete("Don't use the ButtonTitles property; use the ButtonToolTips instead")]
#endif
		public ButtonTitles ButtonTitles {
			get {
				if(buttonTitles == null)
					buttonTitles = new ButtonTitles(this);
				return buttonTitles;
			}
		}
		[DefaultValue("function(td){}"), Browsable(false), Obsolete("Don't use the IndicatorFocusedFunction property; use the BindRowBtn client-side event instead")]
		public string IndicatorFocusedFunction {
			get { return ViewState["IndFcsdFunc"] == null ? "function(td){}" : (string)ViewState["IndFcsdFunc"]; }
			set { ViewState["IndFcsdFunc"] = value != "function(td){}" ? value : null; }
		}
		[DefaultValue("function(td){}"), Browsable(false), Obsolete("Don't use the IndicatorUnfocusedFunction property; use the BindRowBtn client-side event instead")]
		public string IndicatorUnfocusedFunction {
			get { return ViewState["IndUnfcsdFunc"] == null ? "function(td){}" : (string)ViewState["IndUnfcsdFunc"]; }
			set { ViewState["IndUnfcsdFunc"] = value != "function(td){}" ? value : null; }
		}
		[DefaultValue("function(td){}"), Browsable(false), Obsolete("Don't use the ExpandBtnExpandedFunction property; use the BindExpandBtn client-side event instead")]
		public string ExpandBtnExpandedFunction {
			get { return ViewState["EBExpFunc"] == null ? "function(td){}" : (string)ViewState["EBExpFunc"]; }
			set { ViewState["EBExpFunc"] = value != "function(td){}" ? value : null; }
		}
		[DefaultValue("function(td){}"), Browsable(false), Obsolete("Don't use the ExpandBtnCollapsedFunction property; use the BindExpandBtn client-side event instead")]
		public string ExpandBtnCollapsedFunction {
			get { return ViewState["EBColFunc"] == null ? "function(td){}" : (string)ViewState["EBColFunc"]; }
			set { ViewState["EBColFunc"] = value != "function(td){}" ? value : null; }
		}

		#endregion
	}
	#endregion
}
