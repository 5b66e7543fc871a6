/*
 * Exposes the grid's look-and-feel style objects, its button bar settings and the button bar
 * sizing options as designer-persisted properties. Each style and collection getter builds its
 * object on first read and passes the grid as owner. If the grid is already tracking view state,
 * the getter also starts tracking on the new object, so later edits are recorded. The internal
 * accessors read the same backing fields without creating anything, so they return null for a
 * style that has not yet been read. The size, spacing and count properties keep only non-default
 * values in ViewState and fall back to fixed defaults when the key is absent, and several of their
 * setters then re-run CalcHeight and SyncGridToButtonBars.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.WebUtils;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Utils;
using DevExpress.Web.ASPxGrid.Design;
using DevExpress.Web.ASPxGrid.Internal;

namespace DevExpress.Web.ASPxGrid {	
	public partial class ASPxGrid: ASPxWebDataControl, 
			IPostBackEventHandler, 
			INamingContainer, 
			IGetDataController, 
			IDataControllerOwner,
			IDataControllerRowComparer, 
			IOptionsOwner, 
			ISerialPropertiesOwner,
			IClientSideEventsOwner,
			INavigatable,
			INavigatableEx,
			IEnumerable,
			IEnumerator {
		#region LookAndFeelStyles Properties
		/// <summary>
		/// Column header style, created on first read as a button style. InnerProperty persistence
		/// writes it as a nested tag in page markup, and Content serialization makes the designer
		/// save its members instead of replacing the object.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the grid's column headers.")
		]
		public virtual LookAndFeelButtonStyle HeaderStyle {
			get {
				// The style exists only after its first read. If tracking were not started here, a
				// style created after the grid began tracking would not record changes, and those
				// changes would be lost on postback.
				if(headerStyle == null) {
					headerStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)headerStyle).TrackViewState();
				}
				// Later reads return the same instance, so settings applied through it stay on
				// this object for the life of the control.
				return headerStyle;
			}
		}

		/// <summary>
		/// Style for the header being dragged. It is a plain LookAndFeelStyle rather than a button
		/// style, but it follows the same create-then-track rule as HeaderStyle.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the column header being dragged by the end user on the client side.")
		]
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
		/// Headers shown in the group panel get their own button style, a separate instance from
		/// HeaderStyle, with its own backing field and its own view state.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the grid's column headers which are displayed within the group panel.")
		]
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
		/// Style for the expand buttons of group rows. It is created on demand and tracked only
		/// when the grid is already tracking.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the expand buttons displayed within the grid's group rows.")
		]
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

		/// <summary>
		/// Button style for row button columns. It is also reachable without lazy creation through
		/// RowBtnStyleInternal, which returns null until this getter has run.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the buttons displayed within the grid's row button columns.")
		]
		public virtual LookAndFeelButtonStyle RowBtnStyle {
			get {
				if(rowBtnStyle == null) {
					rowBtnStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)rowBtnStyle).TrackViewState();
				}
				return rowBtnStyle;
			}
		}

		/// <summary>
		/// Button style for buttons inside button bars. Their pixel size is governed separately by
		/// BarBtnHeight and BarBtnWidth further down.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the buttons displayed within the grid's button bars.")
		]
		public virtual LookAndFeelButtonStyle BarBtnStyle {
			get {
				if(barBtnStyle == null) {
					barBtnStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)barBtnStyle).TrackViewState();
				}
				return barBtnStyle;
			}
		}

		/// <summary>
		/// Editor elements in button bars use a plain LookAndFeelStyle, separate from the
		/// BarBtnStyle used for the bar's buttons.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of editor elements displayed within the grid's button bars.")
		]
		public virtual LookAndFeelStyle BarBtnEditorStyle {
			get {
				if(barBtnEditorStyle == null) {
					barBtnEditorStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)barBtnEditorStyle).TrackViewState();
				}
				return barBtnEditorStyle;
			}
		}

		/// <summary>
		/// Button style for the search item, mirrored by SearchBtnStyleInternal, which never
		/// creates the object.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the button elements displayed within the grid's search item.")
		]
		public virtual LookAndFeelButtonStyle SearchBtnStyle {
			get {
				if(searchBtnStyle == null) {
					searchBtnStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)searchBtnStyle).TrackViewState();
				}
				return searchBtnStyle;
			}
		}

		/// <summary>
		/// Style for editors within the search item. Like SearchBtnStyle, it has a non-creating
		/// internal counterpart.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style of the editor elements displayed within the grid's search item.")
		]
		public virtual LookAndFeelStyle SearchEditorStyle {
			get {
				if(searchEditorStyle == null) {
					searchEditorStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)searchEditorStyle).TrackViewState();
				}
				return searchEditorStyle;
			}
		}
		
		/// <summary>
		/// Button style for scroll bar buttons. It has no designer description of a setter, because
		/// the property itself is get-only and callers change its members.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style of the button elements within the grid's scroll bars.")
		]
		public virtual LookAndFeelButtonStyle ScrollBarButtonStyle {
			get {
				if(scrollBarButtonStyle == null) {
					scrollBarButtonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)scrollBarButtonStyle).TrackViewState();
				}
				return scrollBarButtonStyle;
			}
		}

		/// <summary>
		/// Style for alternating items. It is a separate object from ItemStyle, and each has its
		/// own field, tracking and internal accessor.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties of odd items within the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle AlternatingItemStyle {
			get {
				if(alternatingItemStyle == null) {
					alternatingItemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)alternatingItemStyle).TrackViewState();
				}
				return alternatingItemStyle;
			}
		}
		
		/// <summary>
		/// Data item style, created lazily with the grid as owner. ItemStyleInternal exposes the
		/// raw field, which is null until the first read.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties of data items within the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle ItemStyle {
			get {
				if(itemStyle == null) {
					itemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)itemStyle).TrackViewState();
				}
				return itemStyle;
			}
		}

		/// <summary>
		/// Group row style, created on first read and tracked when the grid already tracks view
		/// state.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for group rows when grouping is performed in the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle GroupItemStyle {
			get {
				if(groupItemStyle == null) {
					groupItemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)groupItemStyle).TrackViewState();
				}
				return groupItemStyle;
			}
		}
		
		/// <summary>
		/// Style for the horizontal indent of group rows. It is a separate object from
		/// GroupItemStyle.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets or sets the style for the horizontal indent of group rows. ")
		]
		public virtual LookAndFeelStyle GroupIndentStyle {
			get {
				if(groupIndentStyle == null) {
					groupIndentStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)groupIndentStyle).TrackViewState();
				}
				return groupIndentStyle;
			}
		}

		/// <summary>
		/// Title section style. All of these getters are virtual, so a derived grid can override
		/// how each style is supplied.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the Title section in the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle TitleStyle {
			get {
				if(titleStyle == null) {
					titleStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)titleStyle).TrackViewState();
				}
				return titleStyle;
			}
		}

		/// <summary>
		/// Group panel section style. Headers placed inside the panel take GroupedHeaderStyle
		/// instead.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the group panel section in the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle GroupPanelStyle {
			get {
				if(groupPanelStyle == null) {
					groupPanelStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)groupPanelStyle).TrackViewState();
				}
				return groupPanelStyle;
			}
		}

		/// <summary>
		/// Style for the item in edit mode, also exposed without creation through
		/// EditItemStyleInternal.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties of the item being edited within the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle EditItemStyle {
			get {
				if(editItemStyle == null) {
					editItemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)editItemStyle).TrackViewState();
				}
				return editItemStyle;
			}
		}
		
		/// <summary>
		/// Style for the footer item. It has its own field, separate from FooterStyle, which is
		/// described as covering the footer's cells.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the footer section of the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle FooterItemStyle {
			get {
				if(footerItemStyle == null) {
					footerItemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)footerItemStyle).TrackViewState();
				}
				return footerItemStyle;
			}
		}

		/// <summary>
		/// Footer cell style. No internal accessor for it appears in this section, unlike
		/// FooterItemStyle.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties of the cells displayed within the footer section of the ASPxGrid control.")
		]
		public virtual LookAndFeelStyle FooterStyle {
			get {
				if(footerStyle == null) {
					footerStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)footerStyle).TrackViewState();
				}
				return footerStyle;
			}
		}

		/// <summary>
		/// Style of the search grid item, kept apart from SearchBtnStyle and SearchEditorStyle,
		/// which style elements inside it.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Returns the style properties of the ItemType.Search grid item. ")
		]
		public virtual LookAndFeelStyle SearchItemStyle {
			get {
				if(searchItemStyle == null) {
					searchItemStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)searchItemStyle).TrackViewState();
				}
				return searchItemStyle;
			}
		}

		/// <summary>
		/// Status bar style, created on demand under the same tracking rule.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style used by the grid's status bars.")
		]
		public virtual LookAndFeelStyle StatusBarStyle {
			get {
				if(statusBarStyle == null) {
					statusBarStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)statusBarStyle).TrackViewState();
				}
				return statusBarStyle;
			}
		}

		/// <summary>
		/// Style for the client regions of button bars, separate from BarBtnStyle and
		/// BarBtnEditorStyle.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style for the client regions of the grid's button bars.")
		]
		public virtual LookAndFeelStyle ButtonBarStyle {
			get {
				if(buttonBarStyle == null) {
					buttonBarStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)buttonBarStyle).TrackViewState();
				}
				return buttonBarStyle;
			}
		}

		/// <summary>
		/// Preview section style, the last lazily built style in this group.
		/// </summary>
		[
		Category("Style"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Gets the style properties for the preview sections in the grid control. ")
		]
		public virtual LookAndFeelStyle PreviewStyle {
			get {
				if(previewStyle == null) {
					previewStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)previewStyle).TrackViewState();
				}
				return previewStyle;
			}
		}

		/// <summary>
		/// These accessors read the backing fields directly and never create a style. Each returns
		/// null until the matching public property has been read at least once, so any code using
		/// them must handle null.
		/// </summary>
		internal LookAndFeelButtonStyle HeaderStyleInternal { get { return headerStyle; } }
		internal LookAndFeelButtonStyle GroupedHeaderStyleInternal { get { return groupedHeaderStyle; } }
		internal LookAndFeelButtonStyle RowBtnStyleInternal { get { return rowBtnStyle; } }
		internal LookAndFeelButtonStyle SearchBtnStyleInternal { get { return searchBtnStyle; } }
		internal LookAndFeelStyle SearchEditorStyleInternal { get { return searchEditorStyle; } }
		/// <summary>
		/// Item-related raw accessors, which follow the same null-until-read rule as the header and
		/// button ones above.
		/// </summary>
		internal LookAndFeelStyle ItemStyleInternal { get { return itemStyle; } }
		internal LookAndFeelStyle AlternatingItemStyleInternal { get { return alternatingItemStyle; } }
		internal LookAndFeelStyle EditItemStyleInternal { get { return editItemStyle; } }
		internal LookAndFeelStyle GroupItemStyleInternal { get { return groupItemStyle; } }
		internal LookAndFeelStyle FooterItemStyleInternal { get { return footerItemStyle; } }
		#endregion

		#region Button bars properties
		/// <summary>
		/// Collection of button bars, owned by the grid and tracked like the styles. The Editor
		/// attribute attaches ASPxGridTypeEditor as its designer-time UI editor.
		/// </summary>
		[
		Category("ButtonBars"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		Editor(typeof(ASPxGridTypeEditor), typeof(System.Drawing.Design.UITypeEditor)),
		Description("Returns a collection of Button Bars in the ASPxGrid control.")
		]
		public ButtonBarCollection ButtonBars {
			get {
				if(buttonBars == null) {
					buttonBars = new ButtonBarCollection(this);
					if(IsTrackingViewState)
						((IStateManager)buttonBars).TrackViewState();
				}
				return buttonBars;
			}
		}

		[
		Category("ButtonBars"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		Description("Contains a structure of Boolean properties specifying the visibility of Navigator buttons.")
		]
		public NavigatorButtons NavigatorButtons {
			get {
				// NavigatorButtons is created lazily with the grid as owner. Unlike the styles and
				// ButtonBars, no TrackViewState call is made on it here.
				if(navigatorButtons == null) {
					navigatorButtons = new NavigatorButtons(this);
				}
				return navigatorButtons;
			}
		}

		[
		Category("ButtonBars"),
		PersistenceModeAttribute(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		Description("Contains a structure of Boolean properties specifying the visibility of Pager buttons.")
		]
		public PagerButtons PagerButtons {
			get {
				// PagerButtons is built the same way as NavigatorButtons: it is lazily created and
				// no tracking call is made in this getter.
				if(pagerButtons == null) {
					pagerButtons = new PagerButtons(this);
				}
				return pagerButtons;
			}
		}
		#endregion
		
		#region Button bars ViewState properties
		/// <summary>
		/// Height of button bar buttons, stored in ViewState only when it differs from 24 pixels.
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(typeof(Unit), "24"),
		Bindable(true),
		Description("Gets or sets the height of the buttons displayed within the grid's button bars.")
		]
		public Unit BarBtnHeight {
			get {
				object res = ViewState["BarBtnHeight"];
				// An absent key means the default. For example, a fresh grid returns
				// Unit.Pixel(24) without anything stored.
				return res == null ? Unit.Pixel(24) : (Unit)res;
			}
			set { 
				// Equality compares both value and unit type. Setting 24px clears the key, while
				// 24pt or 30px is stored, and a later read returns the stored value.
				if(value == Unit.Pixel(24))
					ViewState["BarBtnHeight"] = null;
				else
					ViewState["BarBtnHeight"] = value;
				// CalcHeight runs on every assignment, including one that only restores the
				// default, so the layout height is recomputed each time.
				CalcHeight();
			}
		}

		/// <summary>
		/// Width of button bar buttons. It has the same 24-pixel default and storage rule as
		/// BarBtnHeight.
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(typeof(Unit), "24"),
		Bindable(true),
		Description("Gets or sets the width of the buttons displayed within the grid's button bars.")
		]
		public Unit BarBtnWidth {
			get {
				object res = ViewState["BarBtnWidth"];
				return res == null ? Unit.Pixel(24) : (Unit)res;
			}
			set { 
				// Unlike the height setter, this setter does not call CalcHeight.
				if(value == Unit.Pixel(24))
					ViewState["BarBtnWidth"] = null;
				else
					ViewState["BarBtnWidth"] = value;
			}
		}
		
		/// <summary>
		/// Spacing between bar items, stored under the key "BtnBarItemSpacing", which differs from
		/// the property name.
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(0),
		Bindable(true),
		Description("Gets or sets the amount of space between the bar items in the grid's button bars.")
		]
		public int ButtonBarItemSpacing {
			get {
				object res = ViewState["BtnBarItemSpacing"];
				return res == null ? 0 : (int)res;
			}
			set {
				// Only positive values are kept. Zero or a negative value clears the key, so
				// setting -5 reads back as 0.
				if(value > 0)
					ViewState["BtnBarItemSpacing"] = value;
				else
					ViewState["BtnBarItemSpacing"] = null;
			}
		}

		/// <summary>
		/// Vertical indent of the Navigator bar, stored under "NavIndent" when it is not 15 pixels.
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(typeof(Unit), "15"),
		Bindable(true),
		Description("Determines the vertical indent of the Navigator bar from the grid.")
		]
		public Unit NavigatorIndent {
			get {
				object res = ViewState["NavIndent"];
				return res == null ? Unit.Pixel(15) : (Unit)res;
			}
			set { 
				if(value == Unit.Pixel(15))
					ViewState["NavIndent"] = null;
				else
					ViewState["NavIndent"] = value;
				// After storing, the grid is synchronized to the button bars first, and the height
				// is recalculated afterwards.
				SyncGridToButtonBars();
				CalcHeight();
			}
		}

		/// <summary>
		/// Pager bar indent, with the same 15-pixel default under the key "PagerIndent".
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(typeof(Unit), "15"),
		Bindable(true),
		Description("Determines the vertical indent of the Pager bar from the grid (or any other button bar).")
		]
		public Unit PagerIndent {
			get {
				object res = ViewState["PagerIndent"];
				return res == null ? Unit.Pixel(15) : (Unit)res;
			}
			set { 
				if(value == Unit.Pixel(15))
					ViewState["PagerIndent"] = null;
				else
					ViewState["PagerIndent"] = value;
				// The same sync-then-recalculate order as NavigatorIndent runs on every
				// assignment.
				SyncGridToButtonBars();
				CalcHeight();
			}
		}

		/// <summary>
		/// Number of page index buttons, defaulting to 10 when nothing is stored.
		/// </summary>
		[
		Category("ButtonBars"),
		DefaultValue(10),
		Bindable(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible),
		Description("Determines the number of buttons displayed within the BarButton of the BarButtonType.PageIndexes type. ")
		]
		public int PageIndexButtonCount {
			get {
				object res = ViewState["PgIndBtnCount"];
				return res == null ? 10 : (int)res;
			}
			set {
				// Values below 1 are raised to 1. Setting 0 or -3 therefore stores 1, because 1 is
				// not the default of 10.
				value = value < 1 ? 1 : value;
				// Setting exactly 10 clears the key, so the getter falls back to its literal
				// default of 10.
				if(value == 10)
					ViewState["PgIndBtnCount"] = null;
				 else
					ViewState["PgIndBtnCount"] = value; 
			}
		}
		#endregion
	}
}
