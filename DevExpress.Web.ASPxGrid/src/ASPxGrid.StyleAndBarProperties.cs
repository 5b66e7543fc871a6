/*
 * Exposes the grid's appearance styles and its button-bar and status-bar settings as properties
 * the page designer can see and edit. Each style or collection object is created the first time it
 * is read. If the control is already tracking view state at that moment, the new object is told to
 * track at once, so changes made to it later in the request are kept. The Internal accessors
 * return the same backing fields without creating anything. Scalar settings go through keyed
 * Get/Set helpers that take a default value, and several setters then call SyncGridToButtonBars,
 * CalcHeight or ResetControlsCreated after storing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxGrid.Design;

namespace DevExpress.Web.ASPxGrid {
	public partial class ASPxGrid : ASPxWebDataControl, IPostBackEventHandler, INamingContainer, IGetDataController, 
			IDataControllerOwner, IDataControllerRowComparer, IOptionsOwner, ISerialPropertiesOwner, IClientSideEventsOwner,
			INavigatable, INavigatableEx, IEnumerable, IEnumerator {
		#region Style-related properties
		/// <summary>
		/// The style is built on first read instead of in a constructor. When IsTrackingViewState
		/// is already true, TrackViewState is called on the new object right away; a style created
		/// after tracking began would otherwise not record the changes made to it. InnerProperty
		/// persistence together with Content serialization makes the designer write the style's own
		/// properties as nested markup, rather than replacing the object.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets or sets the style of the buttons displayed within the grid's row button columns.")
		]
		public virtual LookAndFeelButtonStyle RowBtnStyle {
			get { 
				// A null field means nothing has read this property yet. After the first read, the
				// same instance is returned on every later read, so callers may keep a reference
				// and change it directly.
				if(rowBtnStyle == null) {
					rowBtnStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)rowBtnStyle).TrackViewState();
				}
				return rowBtnStyle; 
			}
		}
		/// <summary>
		/// Uses the same lazy, tracked creation as RowBtnStyle. It is a LookAndFeelButtonStyle,
		/// while the editor styles next to it use the plain LookAndFeelStyle.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets or sets the style of the buttons displayed within the grid's button bars.")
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
		/// Button bars get two styles: this plain style for editor elements and BarBtnStyle for
		/// buttons. Each has its own field, so setting one never creates the other.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets or sets the style of editor elements displayed within the grid's button bars.")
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
		/// The search item likewise splits its buttons (a button style) from its editors
		/// (SearchEditorStyle, a plain style). Each is created on demand under the same tracking
		/// rule.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets or sets the style of the button elements displayed within the grid's search item.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets or sets the style of the editor elements displayed within the grid's search item.")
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
		/// Same pattern, for buttons inside the scroll bars. Its field is separate from
		/// BarBtnStyle, so changing bar buttons does not restyle scroll-bar buttons.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets the style of the button elements within the grid's scroll bars.")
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
		/// The item-level styles that follow (alternating, regular, group, group indent, title,
		/// group panel, edit) each own a separate field. Reading one allocates only that style, and
		/// every one gets TrackViewState if the control is already tracking.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Category("Style"), Description("Gets the style properties of odd items within the ASPxGrid control.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties of data items within the ASPxGrid control.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties for group rows when grouping is performed in the ASPxGrid control.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets or sets the style for the horizontal indent of group rows. ")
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
		/// Title section style. It is created and tracked in the same way, and it is independent of
		/// the item styles above.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties for the Title section in the ASPxGrid control.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties for the group panel section in the ASPxGrid control.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties of the item being edited within the ASPxGrid control.")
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
		/// FooterItemStyle and FooterStyle are backed by two different fields (footerItemStyle and
		/// footerStyle). They are separate objects, and changing one does not change the other.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties for the footer section of the ASPxGrid control.")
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
		/// Style for cells in the footer section, kept in footerStyle. The footer row style lives
		/// in footerItemStyle.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties of the cells displayed within the footer section of the ASPxGrid control.")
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
		/// Style for the search item row. The search buttons and editors inside it use
		/// SearchBtnStyle and SearchEditorStyle instead.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Returns the style properties of the ItemType.Search grid item. ")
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
		/// Status bars and button bars each have one shared style here. Per-bar settings live in
		/// the StatusBars and ButtonBars collections further down.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style used by the grid's status bars.")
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
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style for the client regions of the grid's button bars.")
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
		/// Preview section style, with the same lazy creation and immediate view-state tracking as
		/// the other styles.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("Style"), Description("Gets the style properties for the preview sections in the grid control. ")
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
		/// These accessors return the backing field directly and skip lazy creation, so they give
		/// null when the public property has never been read. Code can therefore check whether a
		/// style was ever touched without allocating an empty one.
		/// </summary>
		internal LookAndFeelButtonStyle HeaderStyleInternal { get { return this.headerStyle; } }
		internal LookAndFeelButtonStyle GroupedHeaderStyleInternal { get { return this.groupedHeaderStyle; } }
		internal LookAndFeelButtonStyle RowBtnStyleInternal { get { return this.rowBtnStyle; } }
		internal LookAndFeelButtonStyle SearchBtnStyleInternal { get { return this.searchBtnStyle; } }
		internal LookAndFeelStyle SearchEditorStyleInternal { get { return this.searchEditorStyle; } }
		/// <summary>
		/// Like the accessors above, ItemStyleInternal and the ones after it may return null. A
		/// caller must check for null before using the result.
		/// </summary>
		internal LookAndFeelStyle ItemStyleInternal { get { return this.itemStyle; } }
		internal LookAndFeelStyle AlternatingItemStyleInternal { get { return this.alternatingItemStyle; } }
		internal LookAndFeelStyle EditItemStyleInternal { get { return this.editItemStyle; } }
		internal LookAndFeelStyle GroupItemStyleInternal { get { return this.groupItemStyle; } }
		internal LookAndFeelStyle FooterItemStyleInternal { get { return this.footerItemStyle; } }
		#endregion
		#region ButtonBar-related properties
		/// <summary>
		/// The bar collection is created lazily, and it begins tracking view state at once if the
		/// control already tracks. The Editor attribute routes design-time editing through
		/// ASPxGridTypeEditor. The grid passes itself to the collection's constructor.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		EditorAttribute(typeof(ASPxGridTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("ButtonBars"), Description("Returns a collection of Button Bars in the ASPxGrid control.")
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
		/// <summary>
		/// Created on first read with the grid as its owner. Unlike ButtonBars and the styles, this
		/// getter never calls TrackViewState on the new object.
		/// </summary>
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("ButtonBars"), Description("Contains a structure of Boolean properties specifying the visibility of Navigator buttons.")
		]
		public NavigatorButtons NavigatorButtons {
			get {
				if(navigatorButtons == null) navigatorButtons = new NavigatorButtons(this);
				return navigatorButtons;
			}
		}
		/// <summary>
		/// Same shape as NavigatorButtons: created lazily, given the grid as owner, and not asked
		/// to track view state here.
		/// </summary>
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("ButtonBars"), Description("Contains a structure of Boolean properties specifying the visibility of Pager buttons.")
		]
		public PagerButtons PagerButtons {
			get {
				if(pagerButtons == null) pagerButtons = new PagerButtons(this);
				return pagerButtons;
			}
		}
		/// <summary>
		/// The DefaultValue "24" parses as 24 pixels, which equals the Unit.Pixel(24) passed to the
		/// getter and setter. The two must stay equal so the designer's default check and the
		/// runtime fallback agree; for example, assigning 24px reads back as the default. After
		/// storing, the setter calls CalcHeight.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "24"), 
		Bindable(true), 
		Category("ButtonBars"), 
		Description("Gets or sets the height of the buttons displayed within the grid's button bars.")
		]
		public Unit BarBtnHeight { 
			get { return GetUnitProperty("BarBtnHeight", Unit.Pixel(24)); }
			set { SetUnitProperty("BarBtnHeight", Unit.Pixel(24), value); CalcHeight(); }
		}
		/// <summary>
		/// Same 24-pixel default as BarBtnHeight. This setter only stores the value; it calls
		/// neither CalcHeight nor SyncGridToButtonBars.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "24"), 
		Bindable(true), 
		Category("ButtonBars"), 
		Description("Gets or sets the width of the buttons displayed within the grid's button bars.")
		]
		public Unit BarBtnWidth { 
			get { return GetUnitProperty("BarBtnWidth", Unit.Pixel(24)); }
			set { SetUnitProperty("BarBtnWidth", Unit.Pixel(24), value); }
		}
		/// <summary>
		/// The stored key is BtnBarItemSpacing, not the property name. The getter and setter must
		/// keep using the identical string, or a stored value would never be read back.
		/// </summary>
		[
		DefaultValue(0), 
		Bindable(true), 
		Category("ButtonBars"), 
		Description("Gets or sets the amount of space between the bar items in the grid's button bars.")
		]
		public int ButtonBarItemSpacing { 
			get { return GetIntProperty("BtnBarItemSpacing", 0); }
			// Values at or below zero are stored as 0: for example, -5 becomes 0 and 3 stays 3.
			// Zero is also the default.
			set { SetIntProperty("BtnBarItemSpacing", 0, value > 0 ? value : 0); } 
		}
		/// <summary>
		/// The default of 15 pixels appears in both the attribute and the code. The setter stores
		/// the value under NavIndent, then calls SyncGridToButtonBars, then CalcHeight, in that
		/// order.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "15"), 
		Bindable(true), 
		Category("ButtonBars"), 
		Description("Determines the vertical indent of the Navigator bar from the grid.")
		]
		public Unit NavigatorIndent { 
			get { return GetUnitProperty("NavIndent", Unit.Pixel(15)); }
			set { SetUnitProperty("NavIndent", Unit.Pixel(15), value); SyncGridToButtonBars(); CalcHeight(); }
		}
		/// <summary>
		/// Mirrors NavigatorIndent, with the key PagerIndent, the same 15-pixel default and the
		/// same post-store calls in the same order.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "15"), 
		Bindable(true), 
		Category("ButtonBars"), 
		Description("Determines the vertical indent of the Pager bar from the grid (or any other button bar).")
		]
		public Unit PagerIndent { 
			get { return GetUnitProperty("PagerIndent", Unit.Pixel(15)); }
			set { SetUnitProperty("PagerIndent", Unit.Pixel(15), value); SyncGridToButtonBars(); CalcHeight(); }
		}
		/// <summary>
		/// Stored under PgIndBtnCount with a default of 10, and the attribute repeats that default.
		/// </summary>
		[
		DefaultValue(10), 
		Bindable(true), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("ButtonBars"), 
		Description("Determines the number of buttons displayed within the BarButton of the BarButtonType.PageIndexes type. ")]
		public int PageIndexButtonCount {
			get { return GetIntProperty("PgIndBtnCount", 10); }
			set {
				// Anything below 1 is raised to 1, so 0 or -3 store 1. There is no upper bound:
				// 500 is stored as given.
				if(value < 1) value = 1;
				SetIntProperty("PgIndBtnCount", 10, value);
			}
		}
		/// <summary>
		/// The enum is stored under NavPosition with Bottom as the default, and the getter casts
		/// the stored value back to VerticalPosition. The setter calls SyncGridToButtonBars and
		/// then ResetControlsCreated, not CalcHeight.
		/// </summary>
		[
		DefaultValue(VerticalPosition.Bottom),	
		Bindable(true), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("ButtonBars"), 
		Description("Determines the vertical position of the Navigator bar.")
		]
		public VerticalPosition NavigatorPosition { 
			get { return (VerticalPosition)GetEnumProperty("NavPosition", VerticalPosition.Bottom); }
			set { SetEnumProperty("NavPosition", VerticalPosition.Bottom, value); SyncGridToButtonBars(); ResetControlsCreated(); }
		}
		/// <summary>
		/// Mirrors NavigatorPosition, using the key PgPosition and the same Bottom default and
		/// post-store calls.
		/// </summary>
		[
		DefaultValue(VerticalPosition.Bottom), 
		Bindable(true), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("ButtonBars"), 
		Description("Determines the vertical position of the Pager bar.")
		]
		public VerticalPosition PagerPosition {
			get { return (VerticalPosition)GetEnumProperty("PgPosition", VerticalPosition.Bottom); }
			set { SetEnumProperty("PgPosition", VerticalPosition.Bottom, value); SyncGridToButtonBars(); ResetControlsCreated();}
		}
		#endregion
		#region StatusBar-related properties
		/// <summary>
		/// Same lazy, view-state-tracked creation as ButtonBars, with the same designer type
		/// editor.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		EditorAttribute(typeof(ASPxGridTypeEditor), typeof(System.Drawing.Design.UITypeEditor)), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("StatusBars"), Description("Returns a collection of Status Bars in the ASPxGrid.")
		]
		public StatusBarCollection StatusBars {
			get {
				if(statusBars == null) {
					statusBars = new StatusBarCollection(this);
					if(IsTrackingViewState)
						((IStateManager)statusBars).TrackViewState();
				}
				return statusBars;
			}
		}
		/// <summary>
		/// Created on first read with the grid as owner. As with NavigatorButtons, no
		/// TrackViewState call is made here.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Visible), 
		Category("StatusBars"), 
		Description("Gets an object whose properties are used to control visibility of the sections of the StatusBar whose type is StatusBarType.Regular.")
		]
		public StatusBarSections StatusBarSections {
			get {
				if(statusBarSections == null) statusBarSections = new StatusBarSections(this);
				return statusBarSections;
			}
		}
		/// <summary>
		/// Caption holder created on demand with the grid as owner. It is not tracked here, and it
		/// carries no ASPxSerializationVisiblity attribute, unlike StatusBarSections.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
		Category("StatusBars"), 
		Description("Gets an object that contains the default captions for the status sections of the grid's status bars.")
		]
		public BarStatusSectionCaptions StatusBarSectionCaptions { 
			get { 
				if(statusBarSectionCaptions == null) 
					statusBarSectionCaptions = new BarStatusSectionCaptions(this);
				return statusBarSectionCaptions;
			} 
		}
		#endregion
	}
}
