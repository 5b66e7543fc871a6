/*
 * Declares the grid control class along with its toolbox, designer, licensing and default-member
 * attributes. It also holds the constants for default client texts, image names and delimiters,
 * and the private state behind the grid's properties. Most style, option and collection fields
 * start out null and are filled on first access by property getters in the partial declarations of
 * this class. The obsolete properties keep older colour, size and client-function settings
 * readable and writable under short keys. Some of their setters follow the store with
 * SyncGridToButtonBars, CalcHeight or ResetControlsCreated. The header and expand-button styles at
 * the end use the same lazy, view-state-tracked creation as the other styles.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxGrid;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
    [
	LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider)),
	ToolboxBitmap(typeof(ASPxGrid), "Bitmaps.ASPxGrid.bmp"),
	DefaultProperty("DataSource"),
	DefaultEvent("FetchingRows"),
    Designer(typeof(Design.ASPxGridDesigner))
    ]	
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner, INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		#region Private fields & consts
		/// <summary>
		/// Image file names for the sort and group indicators. Only the names are kept here, not
		/// paths.
		/// </summary>
		const string imgSortAsc = "hbSortUp.gif";
		const string imgSortDesc = "hbSortDown.gif";
		const string imgGrouping = "hbGroup.gif";
		const string imgUngrouping = "hbUngroup.gif";
		/// <summary>
		/// This is a const because it also serves as the DefaultValue argument of the obsolete
		/// client-function properties, and attribute arguments must be compile-time constants. The
		/// same value is the getter fallback, so an unset handler reads back as a script function
		/// with an empty body.
		/// </summary>
		const string DefaultEventFunction = "function(td){}";
		/// <summary>
		/// Default message and caption texts. They are protected so that derived grids can read
		/// them.
		/// </summary>
		protected const string DefaultConfirmUnsavedChangesMessage = "The page contains unsaved data changes.";
		protected const string DefaultConfirmDeleteMessage = "Delete record?";
		protected const string DefaultGroupPanelText = "Drag a column header here to group by that column";
		protected const string DefaultStatusText = "Ok";
		protected const string DefaultLoadingText = "Loading...";
		/// <summary>
		/// Protected default delimiter strings, also visible to derived classes.
		/// </summary>
		protected const string DefaultArgsDelimiter = "#";
		protected const string DefaultIdDelimiter = "~";
		private LookAndFeel lookAndFeel;
		/// <summary>
		/// Every style field below starts null and is assigned only by its public getter. The
		/// Internal accessors expose this raw, possibly null, state.
		/// </summary>
		LookAndFeelButtonStyle headerStyle = null;
		LookAndFeelStyle headerDraggedStyle = null;
		LookAndFeelButtonStyle groupedHeaderStyle = null;
		LookAndFeelButtonStyle expandBtnStyle = null;
		LookAndFeelButtonStyle rowBtnStyle = null;
		LookAndFeelButtonStyle barBtnStyle = null;
		LookAndFeelStyle barBtnEditorStyle = null;
		LookAndFeelButtonStyle searchBtnStyle = null;
		LookAndFeelStyle searchEditorStyle = null;
		LookAndFeelButtonStyle scrollBarButtonStyle = null;
		LookAndFeelStyle titleStyle = null;
		LookAndFeelStyle groupPanelStyle = null;
		LookAndFeelStyle itemStyle = null;
		LookAndFeelStyle alternatingItemStyle = null;
		LookAndFeelStyle groupItemStyle = null;
		LookAndFeelStyle groupIndentStyle = null;
		LookAndFeelStyle editItemStyle = null;
		LookAndFeelStyle footerItemStyle = null;
		LookAndFeelStyle footerStyle = null;
		LookAndFeelStyle pagerStyle = null;
		LookAndFeelStyle searchItemStyle = null;
		LookAndFeelStyle statusBarStyle = null;
		LookAndFeelStyle buttonBarStyle = null;
		LookAndFeelStyle previewStyle = null;
		/// <summary>
		/// Template fields are null until something assigns them; no getter here creates a
		/// template.
		/// </summary>
		ITemplate itemTemplate = null;
		ITemplate editItemTemplate = null;
		ITemplate groupItemTemplate = null;
		ITemplate headerTemplate = null;
		ITemplate footerTemplate = null;
		ITemplate rowBtnTemplate = null;
		ITemplate barBtnTemplate = null;
		ITemplate expandBtnTemplate = null;
		ITemplate statusBarSectionTemplate = null;
		ITemplate titleTemplate = null;
		ITemplate groupPanelTemplate = null;
		ITemplate previewTemplate = null;
		AppearanceOptions appearanceOptions;
		BehaviorOptions behaviorOptions;
		LayoutOptions layoutOptions;
		/// <summary>
		/// The options and collection fields from here down get no initialiser, or an explicit
		/// null. They are filled lazily by getters, such as NavigatorButtons or
		/// StatusBarSectionCaptions in the other partial declaration.
		/// </summary>
		ASPxGridClientSideModeOptions clientSideModeOptions = null;
		SearchOptions searchOptions;
		NavigatorButtons navigatorButtons;
		PagerButtons pagerButtons;
		StatusBarSections statusBarSections;
		ASPxGridImages images;
		BarButtonToolTips buttonToolTips;
		ButtonTitles buttonTitles;
		BarStatusSectionCaptions statusBarSectionCaptions;
		ColumnCollection columnCollection;
		ColumnArray columns;
		ColumnArray autoGenColumnsArray;
		ButtonBarCollection buttonBars;
		StatusBarCollection statusBars;
		DataControllerColumn previewField = null;
		ItemCollection itemCollection;
		TableCell[] headerSamples;
		Row deletedRow = null;
		ArrayList listeners = null;
		ArrayList navigators = null;
		ASPxGridClientSideEvents clientSideEvents;
		object restoredViewState = null;
		bool cantFindFocusedRow;
		SummaryItemCollection groupSummary, totalSummary;
		Hashtable summaryValues;
		Hashtable summaryCalculationStarted;
		/// <summary>
		/// Counters start at zero until summary or row processing updates them.
		/// </summary>
		int summaryCount = 0;
		int visibleCount = 0;
		int actualVisibleCount = 0;
		ArrayList cellLessItemTypes;
		string searchString = null;		
		string restoredSearchString = null;
		/// <summary>
		/// Both border colours start as Color.Empty, which is distinct from every real colour, so
		/// code can tell that no value has been set.
		/// </summary>
		Color brightBtnBorder = Color.Empty;
		Color darkBtnBorder = Color.Empty;
		/// <summary>
		/// Layout tables stay null until the control builds them.
		/// </summary>
		Table frameTable = null;
		Table gridTable = null;
		Table itemsTable = null;
		Table rowsTable = null;
		#endregion

		#region Obsolete
		/// <summary>
		/// Hidden from the property grid and from designer code serialization, yet still created
		/// lazily and view-state tracked like the current styles. Code that still reads it
		/// therefore gets a working style object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
        PersistenceMode(PersistenceMode.InnerProperty), Obsolete("Don't use the PagerStyle property; use the Style property of the corresponding bar instead")]
		public virtual LookAndFeelStyle PagerStyle {
			get {
				if(pagerStyle == null) {
					pagerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)pagerStyle).TrackViewState();
				}
				return pagerStyle;
			}
		}
		/// <summary>
		/// Each obsolete colour property keeps a Color under a short key, with a KnownColor
		/// fallback. Its DefaultValue attribute names the same known colour, so the designer treats
		/// an unchanged value as the default.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color), "Control"), Obsolete("Don't use the RowBtnBackColor property; use the RowBtnStyle instead")]
		public Color RowBtnBackColor {
			get { return GetColorProperty("RowBtnBackColor", Color.FromKnownColor(KnownColor.Control));	}
			set {
				SetColorProperty("RowBtnBackColor", Color.FromKnownColor(KnownColor.Control),  value);
			}
		}
		/// <summary>
		/// The border colour defaults to ControlDark, one shade darker than the Control back colour
		/// above. The setter only stores the value.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the RowBtnBorderColor property; use the RowBtnStyle instead")]
		public Color RowBtnBorderColor {
			get { return GetColorProperty("RowBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark));	}
			set {
				SetColorProperty("RowBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
			}
		}
		/// <summary>
		/// After storing, the hot-track colour setters call ResetControlsCreated. The plain back
		/// and border colour setters above do not.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the RowBtnHotTrackBackColor property; use the RowBtnHotTrackStyle instead")]
		public Color RowBtnHotTrackBackColor {
			get { return GetColorProperty("RowBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark)); }
			set {
				SetColorProperty("RowBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// Hot-track border defaults to ControlDarkDark and, like the hot-track back colour,
		/// triggers ResetControlsCreated.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"ControlDarkDark"), Obsolete("Don't use the RowBtnHotTrackBorderColor property; use the RowBtnHotTrackStyle instead")]
		public Color RowBtnHotTrackBorderColor {
			get { return GetColorProperty("RowBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark));	}
			set {
				SetColorProperty("RowBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// The expand-button colours repeat the row-button scheme under the keys ExpBtn*: Control
		/// and ControlDark fallbacks for the plain colours, with no extra call.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"Control"), Obsolete("Don't use the ExpandBtnBackColor property; use the ExpandBtnStyle instead")]
		public Color ExpandBtnBackColor {
			get { return GetColorProperty("ExpBtnBackColor", Color.FromKnownColor(KnownColor.Control));	}
			set {
				SetColorProperty("ExpBtnBackColor", Color.FromKnownColor(KnownColor.Control),  value);
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the ExpandBtnBorderColor property; use the ExpandBtnStyle instead")]
		public Color ExpandBtnBorderColor {
			get { return GetColorProperty("ExpBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark));	}
			set {
				SetColorProperty("ExpBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
			}
		}
		/// <summary>
		/// The expand-button hot-track colours also call ResetControlsCreated after the store.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the ExpandBtnHotTrackBackColor property; use the ExpandBtnHotTrackStyle instead")]
		public Color ExpandBtnHotTrackBackColor {
			get { return GetColorProperty("ExpBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark)); }
			set {
				SetColorProperty("ExpBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
				ResetControlsCreated();
			}
		}
		[Browsable(false), DefaultValue(typeof(Color), "ControlDarkDark"), Obsolete("Don't use the ExpandBtnHotTrackBorderColor property; use the ExpandBtnHotTrackStyle instead")]
		public Color ExpandBtnHotTrackBorderColor {
			get { return GetColorProperty("ExpBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark));	}
			set {
				SetColorProperty("ExpBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// The search-button colours follow the same four-property scheme under the keys SrchBtn*,
		/// with ResetControlsCreated only on the hot-track pair.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"Control"), Obsolete("Don't use the SearchBtnBackColor property; use the SearchBtnStyle instead")]
		public Color SearchBtnBackColor {
			get { return GetColorProperty("SrchBtnBackColor", Color.FromKnownColor(KnownColor.Control));	}
			set {
				SetColorProperty("SrchBtnBackColor", Color.FromKnownColor(KnownColor.Control),  value);
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the SearchBtnBorderColor property; use the SearchBtnStyle instead")]
		public Color SearchBtnBorderColor {
			get { return GetColorProperty("SrchBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark));	}
			set {
				SetColorProperty("SrchBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the SearchBtnHotTrackBackColor property; use the SearchBtnHotTrackStyle instead")]
		public Color SearchBtnHotTrackBackColor {
			get { return GetColorProperty("SrchBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark)); }
			set {
				SetColorProperty("SrchBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
				ResetControlsCreated();
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDarkDark"), Obsolete("Don't use the SearchBtnHotTrackBorderColor property; use the SearchBtnHotTrackStyle instead")]
		public Color SearchBtnHotTrackBorderColor {
			get { return GetColorProperty("SrchBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark));	}
			set {
				SetColorProperty("SrchBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// This fallback is Color.Empty rather than a known colour. After storing, the setter calls
		/// SyncGridToButtonBars instead of ResetControlsCreated.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),""), Obsolete("Don't use the NavigatorBtnBackColor property; use the BarBtnStyle instead")]
		public Color NavigatorBtnBackColor {
			get { return GetColorProperty("NavBtnBackColor", Color.Empty); }
			set {
				SetColorProperty("NavBtnBackColor", Color.Empty,  value);
				SyncGridToButtonBars();
			}
		}
		/// <summary>
		/// Same as NavigatorBtnBackColor, but stored under PgrBtnBackColor.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),""), Obsolete("Don't use the PagerBtnBackColor property; use the BarBtnStyle instead")]
		public Color PagerBtnBackColor {
			get { return GetColorProperty("PgrBtnBackColor", Color.Empty); }
			set {
				SetColorProperty("PgrBtnBackColor", Color.Empty,  value);
				SyncGridToButtonBars();
			}
		}
		/// <summary>
		/// (Unit)24 converts the integer to a 24-pixel unit, the same value BarBtnHeight uses. The
		/// setter stores the value, calls SyncGridToButtonBars, then calls CalcHeight.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Unit),"24"), Obsolete("Don't use the NavigatorBtnHeight property; use the BarBtnHeight instead")]
		public Unit NavigatorBtnHeight {
			get { return GetUnitProperty("NavBtnHeight", (Unit)24); }
			set {
				SetUnitProperty("NavBtnHeight", (Unit)24,  value);
				SyncGridToButtonBars();
				CalcHeight();
			}
		}
		/// <summary>
		/// The width setter only calls SyncGridToButtonBars. Unlike the height setter, it does not
		/// call CalcHeight.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Unit),"24"), Obsolete("Don't use the NavigatorBtnWidth property; use the BarBtnWidth instead")]
		public Unit NavigatorBtnWidth {
			get { return GetUnitProperty("NavBtnWidth", (Unit)24); }
			set {
				SetUnitProperty("NavBtnWidth", (Unit)24,  value);
				SyncGridToButtonBars();				
			}
		}
		/// <summary>
		/// Mirrors NavigatorBtnHeight under the key PagerBtnHeight, with the same
		/// sync-then-CalcHeight sequence.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Unit),"24"), Obsolete("Don't use the PagerBtnHeight property; use the BarBtnHeight instead")]
		public Unit PagerBtnHeight {
			get { return GetUnitProperty("PagerBtnHeight", (Unit)24); }
			set {
				SetUnitProperty("PagerBtnHeight", (Unit)24,  value);
				SyncGridToButtonBars();
				CalcHeight();
			}
		}
		/// <summary>
		/// Mirrors NavigatorBtnWidth: it stores the value and calls SyncGridToButtonBars, but not
		/// CalcHeight.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Unit), "24"), Obsolete("Don't use the PagerBtnWidth property; use the BarBtnWidth instead")]
		public Unit PagerBtnWidth {
			get { return GetUnitProperty("PagerBtnWidth", (Unit)24); }
			set {
				SetUnitProperty("PagerBtnWidth", (Unit)24,  value);
				SyncGridToButtonBars();				
			}			
		}
		/// <summary>
		/// Bar-button border colour with a ControlDark fallback. The setter only stores the value.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color), "ControlDark"), Obsolete("Don't use the BarBtnBorderColor property; use the BarBtnStyle instead")]
		public Color BarBtnBorderColor {
			get { return GetColorProperty("BarBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark));	}
			set {
				SetColorProperty("BarBtnBorderColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
			}
		}
		/// <summary>
		/// The bar-button hot-track colours call ResetControlsCreated after storing, just like the
		/// other hot-track pairs.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color), "ControlDark"), Obsolete("Don't use the BarBtnHotTrackBackColor property; use the BarBtnHotTrackStyle instead")]
		public Color BarBtnHotTrackBackColor {
			get { return GetColorProperty("BarBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark)); }
			set {
				SetColorProperty("BarBtnHTBackColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
				ResetControlsCreated();
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDarkDark"), Obsolete("Don't use the BarBtnHotTrackBorderColor property; use the BarBtnHotTrackStyle instead")]
		public Color BarBtnHotTrackBorderColor {
			get { return GetColorProperty("BarBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark));	}
			set {
				SetColorProperty("BarBtnHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// The dragged-header colours, and the header hot-track border below, also call
		/// ResetControlsCreated after storing.
		/// </summary>
		[Browsable(false), DefaultValue(typeof(Color),"ControlDark"), Obsolete("Don't use the DraggingHeaderBackColor property; use the HeaderDraggedStyle instead")]
		public Color DraggingHeaderBackColor {
			get { return GetColorProperty("DragHdrBackColor", Color.FromKnownColor(KnownColor.ControlDark)); }
			set {
				SetColorProperty("DragHdrBackColor", Color.FromKnownColor(KnownColor.ControlDark),  value);
				ResetControlsCreated();
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDarkDark"), Obsolete("Don't use the DraggingHeaderBorderColor property; use the HeaderDraggedStyle instead")]
		public Color DraggingHeaderBorderColor {
			get { return GetColorProperty("DragHdrBrdrColor", Color.FromKnownColor(KnownColor.ControlDarkDark)); }
			set {
				SetColorProperty("DragHdrBrdrColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		[Browsable(false), DefaultValue(typeof(Color),"ControlDarkDark"), Obsolete("Don't use the HeaderHotTrackBorderColor property; use the HeaderHotTrackStyle instead")]
		public Color HeaderHotTrackBorderColor {
			get { return GetColorProperty("HdrHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark)); }
			set {
				SetColorProperty("HdrHTBorderColor", Color.FromKnownColor(KnownColor.ControlDarkDark),  value);
				ResetControlsCreated();
			}
		}
		/// <summary>
		/// Created lazily with the grid as owner. No TrackViewState call is made, and designer code
		/// serialization is hidden.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), PersistenceMode(PersistenceMode.InnerProperty), 
		Browsable(false), Obsolete("Don't use the ButtonTitles property; use the ButtonToolTips instead")]
        public ButtonTitles ButtonTitles { 
			get {
				if(buttonTitles == null) {
					buttonTitles = new ButtonTitles(this);
				}
				return buttonTitles;
			}
		}
		/// <summary>
		/// Stores client script text under a short key with DefaultEventFunction as the fallback.
		/// Assigning that same text is indistinguishable from leaving the property unset.
		/// </summary>
		[Browsable(false), DefaultValue(DefaultEventFunction), Obsolete("Don't use the IndicatorFocusedFunction property; use the BindRowBtn client-side event instead")]
		public string IndicatorFocusedFunction {
			get { return GetStringProperty("IndFcsdFunc", DefaultEventFunction); }
			set {
				SetStringProperty("IndFcsdFunc", DefaultEventFunction, value);
			}
		}
		[Browsable(false), DefaultValue(DefaultEventFunction), Obsolete("Don't use the IndicatorUnfocusedFunction property; use the BindRowBtn client-side event instead")]
		public string IndicatorUnfocusedFunction {
			get { return GetStringProperty("IndUnfcsdFunc", DefaultEventFunction); }
			set {
				SetStringProperty("IndUnfcsdFunc", DefaultEventFunction, value);
			}
		}
		/// <summary>
		/// The expand-button client functions use the same string scheme under the keys EBExpFunc
		/// and EBColFunc.
		/// </summary>
		[Browsable(false), DefaultValue(DefaultEventFunction), Obsolete("Don't use the ExpandBtnExpandedFunction property; use the BindExpandBtn client-side event instead")]
		public string ExpandBtnExpandedFunction {
			get { return GetStringProperty("EBExpFunc", DefaultEventFunction); }
			set {
				SetStringProperty("EBExpFunc", DefaultEventFunction, value);
			}
		}
		[Browsable(false), DefaultValue(DefaultEventFunction), Obsolete("Don't use the ExpandBtnCollapsedFunction property; use the BindExpandBtn client-side event instead")]
		public string ExpandBtnCollapsedFunction  {
			get { return GetStringProperty("EBColFunc", DefaultEventFunction); }
			set {
				SetStringProperty("EBColFunc", DefaultEventFunction, value);
			}
		}
		#endregion
		/// <summary>
		/// Designer code serialization is Hidden here, unlike the Content setting on the styles in
		/// the other partial declaration. Inner-property markup persistence is still declared.
		/// Creation follows the same lazy rule, with tracking applied if it is already under way.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets the style properties for the grid's column headers."),
		Category("Style"),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual LookAndFeelButtonStyle HeaderStyle {
			get {
				if(headerStyle == null) {
					headerStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)headerStyle).TrackViewState();
				}
				return headerStyle;
			}
		}	
		/// <summary>
		/// A plain LookAndFeelStyle, not a button style. It is created and tracked on first read
		/// like HeaderStyle.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets or sets the style of the column header being dragged by the end user on the client side."),
		Category("Style"),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual LookAndFeelStyle HeaderDraggedStyle {
			get {
				if(headerDraggedStyle == null) {
					headerDraggedStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)headerDraggedStyle).TrackViewState();
				}
				return headerDraggedStyle;
			}
		}
		/// <summary>
		/// Header style used inside the group panel. It is kept in groupedHeaderStyle, separate
		/// from HeaderStyle, so the two are configured independently.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets the style properties for the grid's column headers which are displayed within the group panel."),
		Category("Style")]
		public virtual LookAndFeelButtonStyle GroupedHeaderStyle {
			get {
				if(groupedHeaderStyle == null) {
					groupedHeaderStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)groupedHeaderStyle).TrackViewState();
				}
				return groupedHeaderStyle;
			}
		}
		/// <summary>
		/// Button style for expand buttons in group rows, with the same lazy, tracked creation. The
		/// Internal accessors do not expose its field.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Description("Gets or sets the style of the expand buttons displayed within the grid's group rows."),
		Category("Style"),
		PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual LookAndFeelButtonStyle ExpandBtnStyle {
			get {
				if(expandBtnStyle == null) {
					expandBtnStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)expandBtnStyle).TrackViewState();
				}
				return expandBtnStyle;
			}
		}
	}
}
