/*
 * Works out the effective styles, paint kind and native-rendering flag for a data control by
 * stacking several style sources. The sources are a built-in standard set picked by the resolved
 * kind, the default look-and-feel from the owner's controller, an optional parent LookAndFeel, the
 * owning control's ControlStyle, and the styles set on this instance. Each GetActual*Style method
 * builds a new style object and copies these layers in that order. The ClientSide variants leave
 * out the standard set and the default layer. The chosen standard set is cached until OnChanged
 * drops it, so the next server-side GetActual call refills it. Owner notifications can be held
 * back with BeginUpdate/EndUpdate, and the sub-styles take part in ASP.NET view state in a fixed
 * slot order.
 */
using System;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Kind and Native live in the inherited view state. Six lazily created sub-objects keep their
	/// own view state. The std* fields and the cached standard set are rebuilt from those values
	/// and are never saved.
	/// </summary>
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxTypeEditor), typeof(UITypeEditor)),
	]
	public class LookAndFeel: StateManager, ILookAndFeelStyleOwner {
		/// <summary>
		/// Set only by the constructor and may be null. With no owner, the control-style layer,
		/// owner notification and the owner-based flags such as hot-track, pressed and
		/// default-native are skipped or read as false.
		/// </summary>
		[ 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		]
		public ILookAndFeelOwner Owner {
			get { return owner; }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets the style used for the server control's button elements.")
		]
		public LookAndFeelButtonStyle ButtonStyle {
			get {
				// Created on first access with this instance passed as its ILookAndFeelStyleOwner.
				// If view-state tracking has already begun, the new object starts tracking at
				// once, so changes made to it afterwards are saved with the rest.
				if(buttonStyle == null) {
					buttonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)buttonStyle).TrackViewState();
				}
				return buttonStyle; 
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets the style of the server control's editor elements.")
		]
		public LookAndFeelStyle EditorStyle {
			get {
				// Same lazy, tracking-aware creation as ButtonStyle, so reading the property is
				// enough to bring the object into being.
				if(editorStyle == null) {
					editorStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle; }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets the style of the server control's text label elements.")
		]
		public LookAndFeelStyle LabelStyle {
			get {
				// Lazily created like the other sub-styles. The GetActual methods for labels,
				// panels, titles, data items, group items, previews and status sections all layer
				// this style.
				if(labelStyle == null) {
					labelStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)labelStyle).TrackViewState();
				}
				return labelStyle; }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets the style of the server control's popup elements.")
		]
		public LookAndFeelStyle PopupStyle {
			get {
				// Lazily created. Only the popup getters read it, and they always layer it on top
				// of a border-less copy of the editor style from the same level.
				if(popupStyle == null) {
					popupStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState)
						((IStateManager)popupStyle).TrackViewState();
				}
				return popupStyle;
			}
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets the style of the button elements within the server control's scroll bars.")]
		public LookAndFeelButtonStyle ScrollBarButtonStyle {
			get {
				// Lazily created. Only the scroll-bar getters read it, and they layer it just
				// after ButtonStyle from the same level.
				if(scrollBarButtonStyle == null) {
					scrollBarButtonStyle= new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState)
						((IStateManager)scrollBarButtonStyle).TrackViewState();
				}
				return scrollBarButtonStyle; }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		NotifyParentProperty(true),
		Description("Gets an object that contains miscellaneous settings which affect the appearance of certain types of button elements such as dropdown buttons or buttons in scroll bars."),
		]
		public LookAndFeelElementsSettings ElementsSettings {
			get {
				// Lazily created. GetActualElementsSettings layers it last, on top of whatever the
				// parent or default chain resolves.
				if(elementsSettings == null) {
					elementsSettings = new LookAndFeelElementsSettings(this);
					if(IsTrackingViewState)
						((IStateManager)elementsSettings).TrackViewState();
				}
				return elementsSettings; 
			}
		}
		[ 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		]
		public LookAndFeel Default {
			// Not stored here; it is looked up through the owner's controller on each access. It
			// is null when there is no owner or the controller is missing, and then
			// UseDefaultLookAndFeel returns false.
			get {
				if(this.Owner != null) { 
					ASPxLookAndFeelController lookAndFeelController = this.Owner.GetLookAndFeelController();
					if(lookAndFeelController != null)
						return lookAndFeelController.LookAndFeel; 
				}
				return null;
			}
		}
		[ 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		]
		public LookAndFeel Parent {
			get { return parent; }
			// Setting the parent, even to the same object, calls OnChanged. That drops the cached
			// standard set and notifies the owner unless an update is open.
			set { 
				parent = value; 
				OnChanged();
			}
		}
		[ 
		DefaultValue(LookAndFeelKind.Default),
		NotifyParentProperty(true),
		Description("Gets or sets a value defining the manner in which the control is painted.")
		]
		public LookAndFeelKind Kind {
			get {
				// A missing entry means Default. The setter stores null for Default, so the
				// default kind never takes up space in saved view state.
				object savedState = ViewState["Kind"];
				return (savedState == null) ? LookAndFeelKind.Default : (LookAndFeelKind)savedState;
			}
			set { 
				// Writing null rather than the value keeps view state free of defaults. Either
				// branch then raises OnChanged.
				if(value == LookAndFeelKind.Default)
					ViewState["Kind"] = null;
				else
					ViewState["Kind"] = value;
				OnChanged();
			}
		}
		[ 
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		Description("Gets or sets a value determining whether the server control is painted in Windows(tm) native style.")
		]
		public BooleanEx Native {
			get {
				// Three-state value read the same way as Kind: a missing entry is
				// BooleanEx.Default, which GetActualNative treats as "inherit".
				object savedState = ViewState["Native"];
				return (savedState == null) ? BooleanEx.Default : (BooleanEx)savedState;
			}
			set { 
				// Default is removed from view state instead of stored, mirroring the Kind setter.
				if(value == BooleanEx.Default)
					ViewState["Native"] = null;
				else
					ViewState["Native"] = value;
				OnChanged();
			}
		}
		private ILookAndFeelOwner owner = null;
		private LookAndFeel parent = null;
		private LookAndFeelButtonStyle buttonStyle = null;
		private LookAndFeelStyle editorStyle = null;
		private LookAndFeelStyle labelStyle = null;
		private LookAndFeelStyle popupStyle = null;
		private LookAndFeelButtonStyle scrollBarButtonStyle = null;
		private LookAndFeelElementsSettings elementsSettings = null;
		/// <summary>
		/// Working copies of the standard styles for the current kind. AssignStdStyles fills them
		/// and the server-side GetActual methods copy them first. Each instance keeps its own
		/// copies.
		/// </summary>
		private LookAndFeelButtonStyle stdButtonStyle = new LookAndFeelButtonStyle();
		private LookAndFeelStyle stdEditorStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdLabelStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdPopupStyle = new LookAndFeelStyle();
		private LookAndFeelButtonStyle stdStandaloneButtonStyle = new LookAndFeelButtonStyle();
		private LookAndFeelStyle stdCalendarStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdCalendarElementStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdCalendarSelectedElementStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdDraggedElementStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdPanelStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdTitleStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdDataItemStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdDataCellStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdGroupItemStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdPreviewStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdFooterStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdFooterCellStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdSearchItemStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdSearchEditorStyle = new LookAndFeelStyle();
		private LookAndFeelStyle stdStatusSectionStyle = new LookAndFeelStyle();
		/// <summary>
		/// The standard set currently copied into the std* fields. Null means the copies are out of
		/// date and CheckDefaultStylesAssigned must refill them; OnChanged resets it to null.
		/// </summary>
		private LookAndFeelKindStdStyles lookAndFeelStdStyles = null;
		/// <summary>
		/// Shared by every instance. GetStdStyles returns one of these six according to the
		/// resolved kind and the native flag.
		/// </summary>
		private static LookAndFeelKindStdStyles lookAndFeelStyle3DKindStdStyles = new LookAndFeelStyle3DKindStdStyles();
		private static LookAndFeelKindStdStyles lookAndFeelFlatKindStdStyles = new LookAndFeelFlatKindStdStyles();
		private static LookAndFeelKindStdStyles lookAndFeelHotFlatKindStdStyles = new LookAndFeelHotFlatKindStdStyles();
		private static LookAndFeelKindStdStyles lookAndFeelUltraFlatKindStdStyles = new LookAndFeelUltraFlatKindStdStyles();
		private static LookAndFeelKindStdStyles lookAndFeelOffice11KindStdStyles = new LookAndFeelOffice11KindStdStyles();
		private static LookAndFeelKindStdStyles lookAndFeelCustomKindStdStyles = new LookAndFeelKindStdStyles();
		/// <summary>
		/// Nesting depth of BeginUpdate. While it is above zero, OnChanged neither clears the cache
		/// nor notifies the owner.
		/// </summary>
		private int updateLock = 0;
		/// <summary>
		/// Starts with no parent and no cached standard set, so the first GetActual call fills the
		/// std* fields.
		/// </summary>
		public LookAndFeel(ILookAndFeelOwner owner) 
			: base() {
			this.owner = owner;
			this.lookAndFeelStdStyles = null;
		}
		/// <summary>
		/// Layers, in order: the standard button style, the default look-and-feel's ButtonStyle
		/// when inheriting from it, the parent's when inheriting from that, the control's
		/// ControlStyle mapped by the owner, then this instance's ButtonStyle. Later layers win for
		/// whatever CopyFrom carries over. Both inheritance tests can be true together, and then
		/// the parent layer goes over the default one. A null control skips only the ControlStyle
		/// layer.
		/// </summary>
		public LookAndFeelButtonStyle GetActualButtonStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			// Must come before the first CopyFrom, because a change since the last call leaves the
			// std* copies stale until this refills them.
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdButtonStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.ButtonStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.ButtonStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Button);
			style.CopyFrom(ButtonStyle);
			return style;
		}
		/// <summary>
		/// Same layering as GetActualButtonStyle, using the standard editor style and each level's
		/// EditorStyle.
		/// </summary>
		public LookAndFeelStyle GetActualEditorStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdEditorStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.EditorStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Editor);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// Same layering as GetActualButtonStyle, using label styles and LookAndFeelStyleKind.Lable
		/// for the control-style mapping.
		/// </summary>
		public LookAndFeelStyle GetActualLabelStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Lable);
			style.CopyFrom(LabelStyle);
			return style;
		}
		/// <summary>
		/// At each level the editor style is copied border-less before the popup style. A popup
		/// therefore takes that level's editor settings without borders, and PopupStyle can still
		/// override them.
		/// </summary>
		public LookAndFeelStyle GetActualPopupStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdPopupStyle);
			if(UseDefaultLookAndFeel()) {
				style.CopyFrom(this.Default.EditorStyle.GetBorderLessStyle());
				style.CopyFrom(this.Default.PopupStyle);
			}
			if(UseParentLookAndFeel()) {
				style.CopyFrom(this.Parent.EditorStyle.GetBorderLessStyle());
				style.CopyFrom(this.Parent.PopupStyle);
			}
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Popup);
			style.CopyFrom(EditorStyle.GetBorderLessStyle());
			style.CopyFrom(PopupStyle);
			return style;
		}
		/// <summary>
		/// At each level the general ButtonStyle goes in before ScrollBarButtonStyle. So this
		/// instance's ButtonStyle still overrides what a parent's or default's ScrollBarButtonStyle
		/// set, while this instance's own ScrollBarButtonStyle has the final word.
		/// </summary>
		public LookAndFeelButtonStyle GetActualScrollBarButtonStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdButtonStyle);
			if(UseDefaultLookAndFeel()) {
				style.CopyFrom(this.Default.ButtonStyle);
				style.CopyFrom(this.Default.ScrollBarButtonStyle);
			}
			if(UseParentLookAndFeel()) {
				style.CopyFrom(this.Parent.ButtonStyle);
				style.CopyFrom(this.Parent.ScrollBarButtonStyle);
			}
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.ScrollBarButton);
			style.CopyFrom(ButtonStyle);
			style.CopyFrom(ScrollBarButtonStyle);
			return style;
		}
		/// <summary>
		/// Differs from GetActualButtonStyle only in the bottom layer, which is the standalone
		/// standard style. The inherited and own layers remain plain ButtonStyle.
		/// </summary>
		public LookAndFeelButtonStyle GetActualStandaloneButtonStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdStandaloneButtonStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.ButtonStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.ButtonStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Button);
			style.CopyFrom(ButtonStyle);
			return style;
		}		
		/// <summary>
		/// Starts from the calendar standard style and then inherits editor styles. There is no
		/// CalendarStyle property, so EditorStyle is the top layer.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdCalendarStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.EditorStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Calendar);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// Only the standard element style and the control's style go in. Parent, default and this
		/// instance's sub-styles play no part.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarElementStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdCalendarElementStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.CalendarElement);
			return style;
		}
		/// <summary>
		/// Same two layers as GetActualCalendarElementStyle, using the selected-element standard
		/// style and kind.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarSelectedElementStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdCalendarSelectedElementStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.CalendarSelectedElement);
			return style;
		}
		/// <summary>
		/// Standard style plus the control's style only. Nothing inherited or set on this instance
		/// reaches dragged elements.
		/// </summary>
		public LookAndFeelStyle GetActualDraggedElementStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdDraggedElementStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DraggedElement);
			return style;
		}
		/// <summary>
		/// The standard panel style goes over the standard label style, then label styles are
		/// inherited and layered as for labels. The result is returned as a border-less copy, so
		/// borders from any layer are removed.
		/// </summary>
		public LookAndFeelStyle GetActualPanelStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			style.CopyFrom(stdPanelStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Panel);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Built like GetActualPanelStyle, with the title standard style over the label one, and
		/// also returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualTitleStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			style.CopyFrom(stdTitleStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Title);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Built like GetActualPanelStyle, with the data-item standard style over the label one,
		/// and returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualDataItemStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			style.CopyFrom(stdDataItemStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DataItem);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Standard data-cell style and control style only, with no inherited or own layer.
		/// </summary>
		public LookAndFeelStyle GetActualDataCellStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdDataCellStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DataCell);
			return style;
		}
		/// <summary>
		/// Built like GetActualPanelStyle, with the group-item standard style over the label one,
		/// and returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualGroupItemStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			style.CopyFrom(stdGroupItemStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.GroupItem);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Built like GetActualPanelStyle, with the preview standard style over the label one, and
		/// returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualPreviewStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdLabelStyle);
			style.CopyFrom(stdPreviewStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Preview);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Standard footer style and control style only.
		/// </summary>
		public LookAndFeelStyle GetActualFooterStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdFooterStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Footer);
			return style;
		}
		/// <summary>
		/// The footer-cell standard style goes over the standard editor style, then editor styles
		/// are inherited and layered. It is not made border-less.
		/// </summary>
		public LookAndFeelStyle GetActualFooterCellStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdEditorStyle);
			style.CopyFrom(stdFooterCellStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.EditorStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.FooterCell);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// Standard search-item style and control style only.
		/// </summary>
		public LookAndFeelStyle GetActualSearchItemStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdSearchItemStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.SearchItem);
			return style;
		}
		/// <summary>
		/// Editor-based like GetActualFooterCellStyle, with the search-editor standard style over
		/// the standard editor style.
		/// </summary>
		public LookAndFeelStyle GetActualSearchEditorStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdEditorStyle);
			style.CopyFrom(stdSearchEditorStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.EditorStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.SearchEditor);
			style.CopyFrom(EditorStyle);
			return style;
		}		
		/// <summary>
		/// Unlike the panel-like getters, there is no standard label style underneath and the
		/// result keeps its borders, though label styles are still inherited and layered on top.
		/// </summary>
		public LookAndFeelStyle GetActualStatusSectionStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			style.CopyFrom(stdStatusSectionStyle);
			if(UseDefaultLookAndFeel())
				style.CopyFrom(this.Default.LabelStyle);
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.StatusSection);
			style.CopyFrom(LabelStyle);
			return style;
		}
		/// <summary>
		/// ClientSide variants leave out the standard set and the default look-and-feel and never
		/// call CheckDefaultStylesAssigned. Only the parent's style, the control's style and this
		/// instance's style remain, in that order.
		/// </summary>
		public LookAndFeelButtonStyle GetActualButtonClientSideStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.ButtonStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Button);
			style.CopyFrom(ButtonStyle);
			return style;
		}
		/// <summary>
		/// Client-side editor style: parent EditorStyle, control style, own EditorStyle.
		/// </summary>
		public LookAndFeelStyle GetActualEditorClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Editor);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// Client-side label style with the same three layers, mapped through
		/// LookAndFeelStyleKind.Lable.
		/// </summary>
		public LookAndFeelStyle GetActualLabelClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Lable);
			style.CopyFrom(LabelStyle);
			return style;
		}
		/// <summary>
		/// Keeps the server-side popup pattern of a border-less editor style under the popup style,
		/// but only for the parent and own levels.
		/// </summary>
		public LookAndFeelStyle GetActualPopupClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) {
				style.CopyFrom(this.Parent.EditorStyle.GetBorderLessStyle());
				style.CopyFrom(this.Parent.PopupStyle);
			}
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Popup);
			style.CopyFrom(EditorStyle.GetBorderLessStyle());
			style.CopyFrom(PopupStyle);
			return style;
		}
		/// <summary>
		/// Same button-then-scroll-bar order per level as the server-side version, without the
		/// standard or default layers.
		/// </summary>
		public LookAndFeelButtonStyle GetActualScrollBarButtonClientSideStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel()) {
				style.CopyFrom(this.Parent.ButtonStyle);
				style.CopyFrom(this.Parent.ScrollBarButtonStyle);
			}
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.ScrollBarButton);
			style.CopyFrom(ButtonStyle);
			style.CopyFrom(ScrollBarButtonStyle);
			return style;
		}
		/// <summary>
		/// Identical to GetActualButtonClientSideStyle apart from nothing; the standalone standard
		/// style that sets the two apart is not used here.
		/// </summary>
		public LookAndFeelButtonStyle GetActualStandaloneButtonClientSideStyle(WebControl control) {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.ButtonStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Button);
			style.CopyFrom(ButtonStyle);
			return style;
		}		
		/// <summary>
		/// Parent and own editor styles around the calendar control-style mapping.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Calendar);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// With no owner or a null control this returns an empty style, since the control style is
		/// the only layer.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarElementClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.CalendarElement);
			return style;
		}
		/// <summary>
		/// Only the control-style layer, so the result may be empty.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarSelectedElementClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.CalendarSelectedElement);
			return style;
		}
		/// <summary>
		/// Only the control-style layer, so the result may be empty.
		/// </summary>
		public LookAndFeelStyle GetActualDraggedElementClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DraggedElement);
			return style;
		}
		/// <summary>
		/// Label layers from parent and self with the panel mapping, then made border-less like the
		/// server-side version.
		/// </summary>
		public LookAndFeelStyle GetActualPanelClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Panel);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Label layers with the title mapping, returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualTitleClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Title);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Label layers with the data-item mapping, returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualDataItemClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DataItem);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Only the control-style layer.
		/// </summary>
		public LookAndFeelStyle GetActualDataCellClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.DataCell);
			return style;
		}
		/// <summary>
		/// Label layers with the group-item mapping, returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualGroupItemClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.GroupItem);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Label layers with the preview mapping, returned border-less.
		/// </summary>
		public LookAndFeelStyle GetActualPreviewClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Preview);
			style.CopyFrom(LabelStyle);
			return style.GetBorderLessStyle();
		}
		/// <summary>
		/// Only the control-style layer.
		/// </summary>
		public LookAndFeelStyle GetActualFooterClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.Footer);
			return style;
		}
		/// <summary>
		/// Parent and own editor styles around the footer-cell mapping.
		/// </summary>
		public LookAndFeelStyle GetActualFooterCellClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.FooterCell);
			style.CopyFrom(EditorStyle);
			return style;
		}
		/// <summary>
		/// Parent and own editor styles around the search-editor mapping.
		/// </summary>
		public LookAndFeelStyle GetActualSearchEditorClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.EditorStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.SearchEditor);
			style.CopyFrom(EditorStyle);
			return style;
		}		
		/// <summary>
		/// Only the control-style layer.
		/// </summary>
		public LookAndFeelStyle GetActualSearchItemClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.SearchItem);
			return style;
		}
		/// <summary>
		/// Label layers with the status-section mapping, keeping borders.
		/// </summary>
		public LookAndFeelStyle GetActualStatusSectionClientSideStyle(WebControl control) {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if(UseParentLookAndFeel())
				style.CopyFrom(this.Parent.LabelStyle);
			if(this.Owner != null && control != null)
				this.Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), style, LookAndFeelStyleKind.StatusSection);
			style.CopyFrom(LabelStyle);
			return style;
		}
		/// <summary>
		/// An explicit Kind wins. With Kind Default the parent chain is followed first, then the
		/// default look-and-feel. For example, own Default with a parent of Flat gives Flat. If
		/// that parent is also Default, has no parent of its own, and its default look-and-feel is
		/// UltraFlat, the recursion gives UltraFlat.
		/// </summary>
		public LookAndFeelKind GetActualKind() {
			if(UseParentLookAndFeel())
				return this.Parent.GetActualKind();
			if(UseDefaultLookAndFeel())
				return this.Default.GetActualKind();
			return Kind;
		}
		/// <summary>
		/// Follows only the parent chain. If the top-most parent is still Default, Default is
		/// returned, even when a default look-and-feel would supply a kind on the server side.
		/// </summary>
		public LookAndFeelKind GetActualClientSideKind() {
			if(UseParentLookAndFeel())
				return this.Parent.GetActualClientSideKind();
			return Kind;
		}
		/// <summary>
		/// A parent is consulted only while this instance's own Kind is Default. Any explicit Kind
		/// cuts off both parent and default inheritance.
		/// </summary>
		public bool UseParentLookAndFeel() {
			return Parent != null && Kind == LookAndFeelKind.Default;
		}
		/// <summary>
		/// While inheriting from a parent, the answer comes from the top of the parent chain, so
		/// this instance's own Default value is not consulted. The root decides using its own
		/// Default and Kind.
		/// </summary>
		public bool UseDefaultLookAndFeel() {
			if(UseParentLookAndFeel())
				return this.Parent.UseDefaultLookAndFeel();
			return Default != null && Kind == LookAndFeelKind.Default;
		}
		/// <summary>
		/// Takes the resolved settings of either the parent or the default look-and-feel, never
		/// both. The parent is preferred, and this instance's ElementsSettings goes on top.
		/// </summary>
		public LookAndFeelElementsSettings GetActualElementsSettings() {
			LookAndFeelElementsSettings actualElementsSettings = new LookAndFeelElementsSettings();
			if(UseParentLookAndFeel())
				actualElementsSettings.CopyFrom(Parent.GetActualElementsSettings());
			else if(UseDefaultLookAndFeel())
				actualElementsSettings.CopyFrom(Default.GetActualElementsSettings());
			actualElementsSettings.CopyFrom(ElementsSettings);
			return actualElementsSettings;
		}
		/// <summary>
		/// Unlike Kind, Native falls through to the parent and default whatever Kind is set. An
		/// explicit own value comes first, then the parent's resolved value, then the default's.
		/// Example: own Default, parent Default, default True gives True.
		/// </summary>
		public BooleanEx GetActualNative() {
			if(Native != BooleanEx.Default)
				return Native;
			if(Parent != null && Parent.GetActualNative() != BooleanEx.Default)
				return Parent.GetActualNative();
			if(Default != null && Default.GetActualNative() != BooleanEx.Default)
				return Default.GetActualNative();
			return BooleanEx.Default;
		}
		/// <summary>
		/// True when resolved Native is True. When it is Default at every level, the owner's
		/// GetDefaultNative decides, and with no owner the result is false.
		/// </summary>
		public bool IsActualNative() {
			BooleanEx actualNative = GetActualNative();
			return (actualNative == BooleanEx.True) || (actualNative == BooleanEx.Default && Owner != null && Owner.GetDefaultNative());
		}
		/// <summary>
		/// Comes only from the owner. This instance has no setting of its own for hot tracking.
		/// </summary>
		public bool IsActualUseHotTrackStyle() {
			return Owner != null && Owner.GetDefaultUseHotTrackStyle();
		}
		/// <summary>
		/// Comes only from the owner, like IsActualUseHotTrackStyle.
		/// </summary>
		public bool IsActualUsePressedStyle() {
			return Owner != null && Owner.GetDefaultUsePressedStyle();
		}
		/// <summary>
		/// Returns the given color unless it is empty, in which case a fixed fallback color is
		/// returned.
		/// </summary>
		public System.Drawing.Color GetActualGridBorderColor(System.Drawing.Color color) {
			if(!color.IsEmpty)
				return color;
			else
				return System.Drawing.Color.FromArgb(212, 208, 200);
		}
		/// <summary>
		/// True only for resolved kinds other than Default, Style3D and Flat.
		/// </summary>
		public bool GetActualGridLinesBetweenButton() {
			return (GetActualKind() != LookAndFeelKind.Default)
				&& (GetActualKind() != LookAndFeelKind.Style3D)
				&& (GetActualKind() != LookAndFeelKind.Flat);
		}
		/// <summary>
		/// False only for UltraFlat and Office2003.
		/// </summary>
		public bool GetActualButtonUseTextShifting() {
			return (GetActualKind() != LookAndFeelKind.UltraFlat)
				&& (GetActualKind() != LookAndFeelKind.Office2003);
		}
		/// <summary>
		/// Runs inside BeginUpdate/EndUpdate so the sub-style copies and the Kind and Native
		/// setters cause a single OnChanged at the end. The finally block keeps the counter
		/// balanced if a copy throws. Owner and Parent are not copied, and reading the source's
		/// properties creates any sub-objects it lacked.
		/// </summary>
		public void Assign(LookAndFeel source) {
			BeginUpdate();
			try {
				ButtonStyle.Assign(source.ButtonStyle);
				EditorStyle.Assign(source.EditorStyle);
				LabelStyle.Assign(source.LabelStyle);
				PopupStyle.Assign(source.PopupStyle);
				ScrollBarButtonStyle.Assign(source.ScrollBarButtonStyle);
				ElementsSettings.Assign(source.ElementsSettings);
				Kind = source.Kind;
				Native = source.Native;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Clears every sub-object and both view-state values under one update, so the owner sees
		/// one notification. Parent is left as it is.
		/// </summary>
		public void Reset() {
			BeginUpdate();
			try {
				ButtonStyle.Reset();
				EditorStyle.Reset();
				LabelStyle.Reset();
				PopupStyle.Reset();
				ScrollBarButtonStyle.Reset();
				ElementsSettings.Reset();
				Kind = LookAndFeelKind.Default;
				Native = BooleanEx.Default;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Calls may nest. Each one must be matched by EndUpdate or CancelUpdate, or OnChanged
		/// stays silent for good.
		/// </summary>
		public void BeginUpdate() {
			updateLock += 1;
		}
		/// <summary>
		/// Closes one level without notifying. OnChanged calls that were suppressed inside also
		/// left the cached standard set in place, and nothing here clears it.
		/// </summary>
		public void CancelUpdate() {
			updateLock -= 1;
		}
		/// <summary>
		/// Only the close that brings the count back to zero notifies. Example: two BeginUpdate
		/// calls raise it to 2; the first EndUpdate leaves 1 and stays silent, and the second
		/// reaches 0 and calls OnChanged.
		/// </summary>
		public void EndUpdate() {
			CancelUpdate();
			if(updateLock == 0)
				OnChanged();
		}
		/// <summary>
		/// Packs three values into one number: the client-side kind as an integer, plus 10 for hot
		/// tracking and plus 100 for pressed style. For example, a kind whose integer value is 3
		/// with both flags on gives 3 + 10 + 100 = 113.
		/// </summary>
		public string GetScriptCode() {
			int scriptCode = (int)GetActualClientSideKind();
			if(IsActualUseHotTrackStyle())
				scriptCode += 10;
			if(IsActualUsePressedStyle())
				scriptCode += 100;
			return scriptCode.ToString();
		}
		/// <summary>
		/// Emits a script constructor call built from the same three inputs as GetScriptCode,
		/// passed as separate arguments with the booleans formatted by Utils.
		/// </summary>
		public string GetCreateScript() {
			return String.Format("new ASPxLookAndFeel({0}, {1}, {2});", (int)GetActualClientSideKind(),
				Utils.GetValueScriptRepresentation(IsActualUseHotTrackStyle()),
				Utils.GetValueScriptRepresentation(IsActualUsePressedStyle()));
		}
		/// <summary>
		/// Reacts only when this instance actually inherits from the default look-and-feel,
		/// directly or through the top of its parent chain.
		/// </summary>
		protected internal void OnDefaultLookAndFeelChanged() {
			if(UseDefaultLookAndFeel())
				OnChanged();
		}
		/// <summary>
		/// The owner hears about the controller change first. A change is then raised only if Kind
		/// is Default and either the controller is going away or a default look-and-feel is now
		/// reachable.
		/// </summary>
		protected internal void OnLookAndFeelControllerChanged(bool disposing) {
			if(Owner != null)
				Owner.OnLookAndFeelControllerChanged();
			if(Kind == LookAndFeelKind.Default)
				if(disposing || Default != null)
					OnChanged();
		}
		/// <summary>
		/// Returns an empty string no matter what state the instance holds.
		/// </summary>
		public override string ToString() {
			return string.Empty;
		}
		/// <summary>
		/// Sub-styles created with this instance as owner report their changes here, and these go
		/// through the same update-lock check.
		/// </summary>
		void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() {
			OnChanged();
		}
		/// <summary>
		/// Clearing lookAndFeelStdStyles makes the next server-side GetActual call rebuild the
		/// standard copies, so changes to Kind, Native or Parent show up in the standard layer.
		/// </summary>
		protected internal void OnChanged() {
			if(updateLock == 0) {
				this.lookAndFeelStdStyles = null;
				if(Owner != null)
					Owner.OnLookAndFeelChanged();
			}
		}
		/// <summary>
		/// Stores the chosen set first, which also marks the cache as filled. Hot-track and pressed
		/// sub-styles of both standard button styles are filled only when the owner turns them on
		/// and are reset otherwise, so switching a flag off clears what an earlier fill left
		/// behind.
		/// </summary>
		protected virtual void AssignStdStyles() {
			this.lookAndFeelStdStyles = GetStdStyles();
			this.stdButtonStyle.Assign(lookAndFeelStdStyles.GetButtonStyle());
			this.stdEditorStyle.Assign(lookAndFeelStdStyles.GetEditorStyle());
			this.stdLabelStyle.Assign(lookAndFeelStdStyles.GetLabelStyle());
			this.stdPopupStyle.Assign(lookAndFeelStdStyles.GetPopupStyle());
			this.stdStandaloneButtonStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonStyle());
			if(IsActualUseHotTrackStyle()) {
				this.stdButtonStyle.HotTrackStyle.Assign(lookAndFeelStdStyles.GetButtonHotTrackStyle());
				this.stdStandaloneButtonStyle.HotTrackStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonHotTrackStyle());
			} else {
				this.stdButtonStyle.HotTrackStyle.Reset();
				this.stdStandaloneButtonStyle.HotTrackStyle.Reset();
			}
			if(IsActualUsePressedStyle()) {
				this.stdButtonStyle.PressedStyle.Assign(lookAndFeelStdStyles.GetButtonPressedStyle());
				this.stdStandaloneButtonStyle.PressedStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonPressedStyle());
			} else {
				this.stdButtonStyle.PressedStyle.Reset();
				this.stdStandaloneButtonStyle.PressedStyle.Reset();
			}
			this.stdCalendarStyle.Assign(lookAndFeelStdStyles.GetCalendarStyle());
			this.stdCalendarElementStyle.Assign(lookAndFeelStdStyles.GetCalendarElementStyle());
			this.stdCalendarSelectedElementStyle.Assign(lookAndFeelStdStyles.GetCalendarSelectedElementStyle());
			this.stdDraggedElementStyle.Assign(lookAndFeelStdStyles.GetDraggedElementStyle());			
			this.stdPanelStyle.Assign(lookAndFeelStdStyles.GetPanelStyle());
			this.stdTitleStyle.Assign(lookAndFeelStdStyles.GetTitleStyle());			
			this.stdDataItemStyle.Assign(lookAndFeelStdStyles.GetDataItemStyle());
			this.stdDataCellStyle.Assign(lookAndFeelStdStyles.GetDataCellStyle());			
			this.stdGroupItemStyle.Assign(lookAndFeelStdStyles.GetGroupItemStyle());
			this.stdPreviewStyle.Assign(lookAndFeelStdStyles.GetPreviewStyle());			
			this.stdFooterStyle.Assign(lookAndFeelStdStyles.GetFooterStyle());
			this.stdFooterCellStyle.Assign(lookAndFeelStdStyles.GetFooterCellStyle());
			this.stdSearchItemStyle.Assign(lookAndFeelStdStyles.GetSearchItemStyle());
			this.stdSearchEditorStyle.Assign(lookAndFeelStdStyles.GetSearchEditorStyle());			
			this.stdStatusSectionStyle.Assign(lookAndFeelStdStyles.GetStatusSectionStyle());
		}
		/// <summary>
		/// Native rendering wins when the resolved flag is on and the owner supports it. Otherwise
		/// the resolved kind picks the set: Default shares the Flat set, and any kind not listed
		/// falls back to the base set.
		/// </summary>
		protected virtual LookAndFeelKindStdStyles GetStdStyles() {
			if(IsActualNative() && Owner.SupportNativeRender())
				return lookAndFeelCustomKindStdStyles;
			switch (GetActualKind()) {
				case (LookAndFeelKind.Default): return lookAndFeelFlatKindStdStyles;
				case (LookAndFeelKind.Style3D): return lookAndFeelStyle3DKindStdStyles;
				case (LookAndFeelKind.Flat): return lookAndFeelFlatKindStdStyles;
				case (LookAndFeelKind.HotFlat): return lookAndFeelHotFlatKindStdStyles;
				case (LookAndFeelKind.UltraFlat): return lookAndFeelUltraFlatKindStdStyles;
				case (LookAndFeelKind.Office2003): return lookAndFeelOffice11KindStdStyles;
				default: return lookAndFeelCustomKindStdStyles;
			}
		}
		/// <summary>
		/// Fills the standard copies only when the cache has been cleared, so repeated GetActual
		/// calls between changes reuse the same copies.
		/// </summary>
		protected void CheckDefaultStylesAssigned() {
			if(lookAndFeelStdStyles == null)
				AssignStdStyles();
		}
		/// <summary>
		/// Slots must match SaveViewState: 0 holds the inherited state with Kind and Native, and 1
		/// to 6 hold the sub-objects. Length and null checks let a shorter array or an empty slot
		/// leave that part as it is. Restoring a slot creates its sub-object through the lazy
		/// getter.
		/// </summary>
		protected override void LoadViewState(Object savedState) {
			Object[] serializedFields = savedState as Object[];
			if(serializedFields != null) {
				if(serializedFields.Length > 0 && serializedFields[0] != null)
					base.LoadViewState(serializedFields[0]);
				if(serializedFields.Length > 1 && serializedFields[1] != null)
					((IStateManager)ButtonStyle).LoadViewState(serializedFields[1]);
				if(serializedFields.Length > 2 && serializedFields[2] != null)
					((IStateManager)EditorStyle).LoadViewState(serializedFields[2]);
				if(serializedFields.Length > 3 && serializedFields[3] != null)
					((IStateManager)LabelStyle).LoadViewState(serializedFields[3]);
				if(serializedFields.Length > 4 && serializedFields[4] != null)
					((IStateManager)PopupStyle).LoadViewState(serializedFields[4]);
				if(serializedFields.Length > 5 && serializedFields[5] != null)
					((IStateManager)ScrollBarButtonStyle).LoadViewState(serializedFields[5]);
				if(serializedFields.Length > 6 && serializedFields[6] != null)
					((IStateManager)ElementsSettings).LoadViewState(serializedFields[6]);
			}
		}
		/// <summary>
		/// Always returns seven slots. Reading each property creates any sub-object not yet made,
		/// so after a save all six exist.
		/// </summary>
		protected override Object SaveViewState() {
			Object[] serializedFields = new Object[7];
			serializedFields[0] = base.SaveViewState();
			serializedFields[1] = ((IStateManager)ButtonStyle).SaveViewState();
			serializedFields[2] = ((IStateManager)EditorStyle).SaveViewState();
			serializedFields[3] = ((IStateManager)LabelStyle).SaveViewState();
			serializedFields[4] = ((IStateManager)PopupStyle).SaveViewState();
			serializedFields[5] = ((IStateManager)ScrollBarButtonStyle).SaveViewState();
			serializedFields[6] = ((IStateManager)ElementsSettings).SaveViewState();
			return serializedFields;
		}
		protected override void TrackViewState() {
			// Base tracking starts first so later Kind and Native changes are recorded. Each
			// sub-object is then made to track, with the getters creating any that do not yet
			// exist.
			base.TrackViewState();
			((IStateManager)ButtonStyle).TrackViewState();
			((IStateManager)EditorStyle).TrackViewState();
			((IStateManager)LabelStyle).TrackViewState();
			((IStateManager)PopupStyle).TrackViewState();
			((IStateManager)ScrollBarButtonStyle).TrackViewState();
			((IStateManager)ElementsSettings).TrackViewState();
		}
	}	
}
