/*
 * Computes the effective styles, paint kind and native-rendering flag that an owning control uses
 * to render itself. It merges several layers: built-in base styles chosen by the resolved kind, a
 * default look-and-feel reached through the owner's controller, an optional parent look-and-feel,
 * the hosting control's own ControlStyle as applied by the owner, and finally this object's own
 * style properties. Base styles are cached per instance and dropped by OnChanged, so the next
 * GetActual call rebuilds them through CheckDefaultStylesAssigned. Every change notifies the owner
 * unless BeginUpdate/EndUpdate batching is active. The sub-styles take part in ASP.NET view state
 * through a fixed seven-slot array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Kind and Native live in the view state inherited from StateManager. The class owns six
	/// lazily created sub-objects that report their changes back through ILookAndFeelStyleOwner.
	/// The attributes let the designer expand it as nested properties.
	/// </summary>
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxTypeEditor), typeof(System.Drawing.Design.UITypeEditor))
	]
	public class LookAndFeel : StateManager, ILookAndFeelStyleOwner {
		#region Static members
		/// <summary>
		/// Base style sets for each kind, created once and shared by every instance; GetStdStyles
		/// picks one and AssignStdStyles reads from it. The last one is a plain
		/// LookAndFeelKindStdStyles, returned for native rendering and for kinds not matched in the
		/// switch.
		/// </summary>
		static LookAndFeelKindStdStyles lookAndFeelStyle3DKindStdStyles = new LookAndFeelStyle3DKindStdStyles();
		static LookAndFeelKindStdStyles lookAndFeelFlatKindStdStyles = new LookAndFeelFlatKindStdStyles();
		static LookAndFeelKindStdStyles lookAndFeelHotFlatKindStdStyles = new LookAndFeelHotFlatKindStdStyles();
		static LookAndFeelKindStdStyles lookAndFeelUltraFlatKindStdStyles = new LookAndFeelUltraFlatKindStdStyles();
		static LookAndFeelKindStdStyles lookAndFeelOffice11KindStdStyles = new LookAndFeelOffice11KindStdStyles();
		static LookAndFeelKindStdStyles lookAndFeelCustomKindStdStyles = new LookAndFeelKindStdStyles();
		#endregion

		/// <summary>
		/// Set only by the constructor and never replaced. It supplies the default controller, the
		/// fallback parent, control-style merging and the change callbacks.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public ILookAndFeelOwner Owner { get { return owner; } }
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style used for the server control's button elements.")
		]
		public LookAndFeelButtonStyle ButtonStyle {
			// Created on first read with this object as its owner, so its edits reach
			// OnLookAndFeelStyleChanged. If view state tracking has already started, the new style
			// starts tracking at once so edits made after creation are saved. The other five
			// sub-object getters follow the same pattern.
			get {
				if(buttonStyle == null) {
					buttonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState) ((IStateManager)buttonStyle).TrackViewState();
				}
				return buttonStyle;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style of the server control's editor elements.")
		]
		public LookAndFeelStyle EditorStyle {
			// Besides editors, this style feeds the popup, calendar, footer-cell and search-editor
			// results at every inheritance level.
			get {
				if(editorStyle == null) {
					editorStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)editorStyle).TrackViewState();
				}
				return editorStyle;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style of the server control's text label elements.")
		]
		public LookAndFeelStyle LabelStyle {
			// Besides labels, this style feeds the panel, title, data item, group item, preview
			// and status section results.
			get {
				if(labelStyle == null) {
					labelStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)labelStyle).TrackViewState();
				}
				return labelStyle;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style of the server control's popup elements.")
		]
		public LookAndFeelStyle PopupStyle {
			get {
				if(popupStyle == null) {
					popupStyle = new LookAndFeelStyle(this);
					if(IsTrackingViewState) ((IStateManager)popupStyle).TrackViewState();
				}
				return popupStyle;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets the style of the button elements within the server control's scroll bars.")
		]
		public LookAndFeelButtonStyle ScrollBarButtonStyle {
			get {
				if(scrollBarButtonStyle == null) {
					scrollBarButtonStyle = new LookAndFeelButtonStyle(this);
					if(IsTrackingViewState) ((IStateManager)scrollBarButtonStyle).TrackViewState();
				}
				return scrollBarButtonStyle;
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		DescriptionAttribute("Gets an object that contains miscellaneous settings which affect the appearance of certain types of button elements such as dropdown buttons or buttons in scroll bars.")
		]
		public LookAndFeelElementsSettings ElementsSettings {
			// Merged through GetActualElementsSettings rather than through the per-element
			// GetActual style methods.
			get {
				if(elementsSettings == null) {
					elementsSettings = new LookAndFeelElementsSettings(this);
					if(IsTrackingViewState) ((IStateManager)elementsSettings).TrackViewState();
				}
				return elementsSettings;
			}
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public LookAndFeel Default {
			// Resolved on every read from the owner's look-and-feel controller. It is null when
			// there is no owner or the owner returns no controller; in that case every Default
			// layer is skipped.
			get {
				if(Owner != null) {
					ASPxLookAndFeelController lookAndFeelController = Owner.GetLookAndFeelController();
					if(lookAndFeelController != null)
						return lookAndFeelController.LookAndFeel;
				}
				return null;
			}
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public LookAndFeel Parent {
			// An explicitly assigned parent wins; otherwise the owner is asked, so leaving the
			// field null still lets the owner supply a parent.
			get { 
				if(parent != null)
					return parent;
				if(owner != null)
					return owner.GetParentLookAndFeel();
				return null;
			}
			// Setting it raises OnChanged, so cached base styles are dropped and the owner is
			// notified unless an update is in progress.
			set {
				parent = value; 
				OnChanged(); 
			}
		}
		[
		DefaultValue(LookAndFeelKind.Default),
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value defining the manner in which the control is painted.")
		]
		public LookAndFeelKind Kind {
			// Stored in view state under the key "Kind". The value Default means inherit from the
			// parent or the default look-and-feel rather than use a paint kind of its own.
			get { return (LookAndFeelKind)GetEnumProperty("Kind", LookAndFeelKind.Default); }
			set {
				SetEnumProperty("Kind", LookAndFeelKind.Default, value);
				OnChanged();
			}
		}
		[
		DefaultValue(BooleanEx.Default),
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value determining whether the server control is painted in Windows(tm) native style.")
		]
		public BooleanEx Native {
			// Three-valued: True or False forces the setting, while Default defers to the parent,
			// then the default look-and-feel, then the owner (see GetActualNative and
			// IsActualNative).
			get { return (BooleanEx)GetEnumProperty("Native", BooleanEx.Default); }
			set {
				SetEnumProperty("Native", BooleanEx.Default, value);
				OnChanged();
			}
		}
		#region Fields
		private ILookAndFeelOwner owner = null;
		private LookAndFeel parent = null;
		LookAndFeelButtonStyle buttonStyle = null;
		LookAndFeelStyle editorStyle = null;
		LookAndFeelStyle labelStyle = null;
		LookAndFeelStyle popupStyle = null;
		LookAndFeelButtonStyle scrollBarButtonStyle = null;
		LookAndFeelElementsSettings elementsSettings = null;
		/// <summary>
		/// Per-instance base styles filled by AssignStdStyles from the selected kind's set. They
		/// form the bottom layer of the server-side GetActual methods and are stale whenever
		/// lookAndFeelStdStyles is null.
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
		/// Doubles as the cache flag: null means the std fields must be refilled before use, which
		/// CheckDefaultStylesAssigned does on demand.
		/// </summary>
		private LookAndFeelKindStdStyles lookAndFeelStdStyles = null;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; OnChanged does nothing while it is non-zero.
		/// </summary>
		int updateLock = 0;
		#endregion

		/// <summary>
		/// The owner may be null; then Default is null, Parent comes only from its setter, control
		/// styles are never merged and changes notify no one.
		/// </summary>
		public LookAndFeel(ILookAndFeelOwner owner) {
			this.owner = owner;
			lookAndFeelStdStyles = null; // force initialization later
		}

		#region Public Methods
		#region Actual styles
		/// <summary>
		/// Builds a fresh style on each call, in fixed layers: the base button style for the
		/// resolved kind, the default look-and-feel's ButtonStyle, the parent's, the control's own
		/// ControlStyle via the owner, and last this object's ButtonStyle. The Default and parent
		/// steps both run when the parent itself inherits from the default, with the default layer
		/// beneath the parent's.
		/// </summary>
		public LookAndFeelButtonStyle GetActualButtonStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelButtonStyle actualButtonStyle = new LookAndFeelButtonStyle();
			// Must run before stdButtonStyle is read, because OnChanged leaves the base styles
			// stale.
			CheckDefaultStylesAssigned();
			actualButtonStyle.CopyFrom(stdButtonStyle);
			if(UseDefaultLookAndFeel()) actualButtonStyle.CopyFrom(Default.ButtonStyle);
			if(UseParentLookAndFeel()) actualButtonStyle.CopyFrom(Parent.ButtonStyle);
			// Skipped when there is no owner or the caller passes a null control, leaving only the
			// look-and-feel layers.
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualButtonStyle, LookAndFeelStyleKind.Button);
			// Copied last so properties set on this object sit on top of every inherited layer.
			actualButtonStyle.CopyFrom(ButtonStyle);
			return actualButtonStyle;
		}
		public LookAndFeelStyle GetActualEditorStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualEditorStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualEditorStyle.CopyFrom(stdEditorStyle);
			if(UseDefaultLookAndFeel()) actualEditorStyle.CopyFrom(Default.EditorStyle);
			if(UseParentLookAndFeel()) actualEditorStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualEditorStyle, LookAndFeelStyleKind.Editor);
			actualEditorStyle.CopyFrom(EditorStyle);
			return actualEditorStyle;
		}
		public LookAndFeelStyle GetActualLabelStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualLabelStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualLabelStyle.CopyFrom(stdLabelStyle);
			if(UseDefaultLookAndFeel()) actualLabelStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualLabelStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualLabelStyle, LookAndFeelStyleKind.Lable);
			actualLabelStyle.CopyFrom(LabelStyle);
			return actualLabelStyle;
		}
		public LookAndFeelStyle GetActualPopupStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPopupStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualPopupStyle.CopyFrom(stdPopupStyle);
			// Popups start from the editor style passed through GetBorderLessStyle, with the popup
			// style over it. The same pair is repeated for the parent and for this object's own
			// styles.
			if(UseDefaultLookAndFeel()) {
				actualPopupStyle.CopyFrom(Default.EditorStyle.GetBorderLessStyle());
				actualPopupStyle.CopyFrom(Default.PopupStyle);
			}
			if(UseParentLookAndFeel()) {
				actualPopupStyle.CopyFrom(Parent.EditorStyle.GetBorderLessStyle());
				actualPopupStyle.CopyFrom(Parent.PopupStyle);
			}
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPopupStyle, LookAndFeelStyleKind.Popup);
			actualPopupStyle.CopyFrom(EditorStyle.GetBorderLessStyle());
			actualPopupStyle.CopyFrom(PopupStyle);
			return actualPopupStyle;
		}
		/// <summary>
		/// Same layering as buttons, but each level adds its ScrollBarButtonStyle on top of its
		/// ButtonStyle. The base layer is the ordinary base button style.
		/// </summary>
		public LookAndFeelButtonStyle GetActualScrollBarButtonStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelButtonStyle actualScrollBarButtonStyle = new LookAndFeelButtonStyle();
			CheckDefaultStylesAssigned();
			actualScrollBarButtonStyle.CopyFrom(stdButtonStyle);
			if(UseDefaultLookAndFeel()) {
				actualScrollBarButtonStyle.CopyFrom(Default.ButtonStyle);
				actualScrollBarButtonStyle.CopyFrom(Default.ScrollBarButtonStyle);
			}
			if(UseParentLookAndFeel()) {
				actualScrollBarButtonStyle.CopyFrom(Parent.ButtonStyle);
				actualScrollBarButtonStyle.CopyFrom(Parent.ScrollBarButtonStyle);
			}
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualScrollBarButtonStyle, LookAndFeelStyleKind.ScrollBarButton);
			actualScrollBarButtonStyle.CopyFrom(ButtonStyle);
			actualScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			return actualScrollBarButtonStyle;
		}
		/// <summary>
		/// Differs from GetActualButtonStyle only in its base layer. That layer is the standalone
		/// base style, whose hot-track and pressed substyles AssignStdStyles fills separately.
		/// </summary>
		public LookAndFeelButtonStyle GetActualStandaloneButtonStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelButtonStyle actualStandaloneButtonStyle = new LookAndFeelButtonStyle();
			CheckDefaultStylesAssigned();
			actualStandaloneButtonStyle.CopyFrom(stdStandaloneButtonStyle);
			if(UseDefaultLookAndFeel()) actualStandaloneButtonStyle.CopyFrom(Default.ButtonStyle);
			if(UseParentLookAndFeel()) actualStandaloneButtonStyle.CopyFrom(Parent.ButtonStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualStandaloneButtonStyle, LookAndFeelStyleKind.Button);
			actualStandaloneButtonStyle.CopyFrom(ButtonStyle);
			return actualStandaloneButtonStyle;
		}
		/// <summary>
		/// Calendars inherit through EditorStyle at every level, layered over their own base
		/// calendar style.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualCalendarStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualCalendarStyle.CopyFrom(stdCalendarStyle);
			if(UseDefaultLookAndFeel()) actualCalendarStyle.CopyFrom(Default.EditorStyle);
			if(UseParentLookAndFeel()) actualCalendarStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarStyle, LookAndFeelStyleKind.Calendar);
			actualCalendarStyle.CopyFrom(EditorStyle);
			return actualCalendarStyle;
		}
		/// <summary>
		/// Only the base style and the control's own style are merged here; the default, parent and
		/// own look-and-feel styles take no part. The same holds for dragged elements, data cells,
		/// footers and search items.
		/// </summary>
		public LookAndFeelStyle GetActualCalendarElementStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualCalendarElementStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualCalendarElementStyle.CopyFrom(stdCalendarElementStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarElementStyle, LookAndFeelStyleKind.CalendarElement);
			return actualCalendarElementStyle;
		}
		public LookAndFeelStyle GetActualCalendarSelectedElementStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualCalendarSelectedElementStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualCalendarSelectedElementStyle.CopyFrom(stdCalendarSelectedElementStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarSelectedElementStyle, LookAndFeelStyleKind.CalendarSelectedElement);
			return actualCalendarSelectedElementStyle;
		}
		public LookAndFeelStyle GetActualDraggedElementStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDraggedElementStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualDraggedElementStyle.CopyFrom(stdDraggedElementStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDraggedElementStyle, LookAndFeelStyleKind.DraggedElement);
			return actualDraggedElementStyle;
		}
		/// <summary>
		/// Starts from the base label style with the panel base style over it and inherits through
		/// LabelStyle. The title, data item, group item and preview methods follow the same
		/// pattern.
		/// </summary>
		public LookAndFeelStyle GetActualPanelStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPanelStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualPanelStyle.CopyFrom(stdLabelStyle);
			actualPanelStyle.CopyFrom(stdPanelStyle);
			if(UseDefaultLookAndFeel()) actualPanelStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualPanelStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPanelStyle, LookAndFeelStyleKind.Panel);
			actualPanelStyle.CopyFrom(LabelStyle);
			// Applied after every layer, so it acts on the fully merged style, not only on the
			// base.
			return actualPanelStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualTitleStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualTitleStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualTitleStyle.CopyFrom(stdLabelStyle);
			actualTitleStyle.CopyFrom(stdTitleStyle);
			if(UseDefaultLookAndFeel()) actualTitleStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualTitleStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualTitleStyle, LookAndFeelStyleKind.Title);
			actualTitleStyle.CopyFrom(LabelStyle);
			return actualTitleStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualDataItemStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDataItemStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualDataItemStyle.CopyFrom(stdLabelStyle);
			actualDataItemStyle.CopyFrom(stdDataItemStyle);
			if(UseDefaultLookAndFeel()) actualDataItemStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualDataItemStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDataItemStyle, LookAndFeelStyleKind.DataItem);
			actualDataItemStyle.CopyFrom(LabelStyle);
			return actualDataItemStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualDataCellStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDataCellStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualDataCellStyle.CopyFrom(stdDataCellStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDataCellStyle, LookAndFeelStyleKind.DataCell);
			return actualDataCellStyle;
		}
		public LookAndFeelStyle GetActualGroupItemStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualGroupItemStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualGroupItemStyle.CopyFrom(stdLabelStyle);
			actualGroupItemStyle.CopyFrom(stdGroupItemStyle);
			if(UseDefaultLookAndFeel()) actualGroupItemStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualGroupItemStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualGroupItemStyle, LookAndFeelStyleKind.GroupItem);
			actualGroupItemStyle.CopyFrom(LabelStyle);
			return actualGroupItemStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualPreviewStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPreviewStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualPreviewStyle.CopyFrom(stdLabelStyle);
			actualPreviewStyle.CopyFrom(stdPreviewStyle);
			if(UseDefaultLookAndFeel()) actualPreviewStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualPreviewStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPreviewStyle, LookAndFeelStyleKind.Preview);
			actualPreviewStyle.CopyFrom(LabelStyle);
			return actualPreviewStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualFooterStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualFooterStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualFooterStyle.CopyFrom(stdFooterStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualFooterStyle, LookAndFeelStyleKind.Footer);
			return actualFooterStyle;
		}
		/// <summary>
		/// Footer cells follow the editor chain: the base editor style, then the footer-cell base,
		/// then EditorStyle from the default, the parent and this object.
		/// </summary>
		public LookAndFeelStyle GetActualFooterCellStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualFooterCellStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualFooterCellStyle.CopyFrom(stdEditorStyle);
			actualFooterCellStyle.CopyFrom(stdFooterCellStyle);
			if(UseDefaultLookAndFeel()) actualFooterCellStyle.CopyFrom(Default.EditorStyle);
			if(UseParentLookAndFeel()) actualFooterCellStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualFooterCellStyle, LookAndFeelStyleKind.FooterCell);
			actualFooterCellStyle.CopyFrom(EditorStyle);
			return actualFooterCellStyle;
		}
		public LookAndFeelStyle GetActualSearchItemStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualSearchItemStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualSearchItemStyle.CopyFrom(stdSearchItemStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualSearchItemStyle, LookAndFeelStyleKind.SearchItem);
			return actualSearchItemStyle;
		}
		public LookAndFeelStyle GetActualSearchEditorStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualSearchEditorStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualSearchEditorStyle.CopyFrom(stdEditorStyle);
			actualSearchEditorStyle.CopyFrom(stdSearchEditorStyle);
			if(UseDefaultLookAndFeel()) actualSearchEditorStyle.CopyFrom(Default.EditorStyle);
			if(UseParentLookAndFeel()) actualSearchEditorStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualSearchEditorStyle, LookAndFeelStyleKind.SearchEditor);
			actualSearchEditorStyle.CopyFrom(EditorStyle);
			return actualSearchEditorStyle;
		}
		/// <summary>
		/// Unlike the other label-based styles, the base label style is not included and the result
		/// is not passed through GetBorderLessStyle.
		/// </summary>
		public LookAndFeelStyle GetActualStatusSectionStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualStatusSectionStyle = new LookAndFeelStyle();
			CheckDefaultStylesAssigned();
			actualStatusSectionStyle.CopyFrom(stdStatusSectionStyle);
			if(UseDefaultLookAndFeel()) actualStatusSectionStyle.CopyFrom(Default.LabelStyle);
			if(UseParentLookAndFeel()) actualStatusSectionStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualStatusSectionStyle, LookAndFeelStyleKind.StatusSection);
			actualStatusSectionStyle.CopyFrom(LabelStyle);
			return actualStatusSectionStyle;
		}
		#endregion

		// ClientSide
		#region ClientSide
		public LookAndFeelButtonStyle GetActualButtonClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			// Client-side variants skip the base styles and the default look-and-feel entirely.
			// They merge only the parent, the control's style and this object's own style, so no
			// CheckDefaultStylesAssigned call is needed.
			LookAndFeelButtonStyle actualButtonStyle = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel()) actualButtonStyle.CopyFrom(Parent.ButtonStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualButtonStyle, LookAndFeelStyleKind.Button);
			actualButtonStyle.CopyFrom(ButtonStyle);
			return actualButtonStyle;
		}
		public LookAndFeelStyle GetActualEditorClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualEditorStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualEditorStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualEditorStyle, LookAndFeelStyleKind.Editor);
			actualEditorStyle.CopyFrom(EditorStyle);
			return actualEditorStyle;
		}
		public LookAndFeelStyle GetActualLabelClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualLabelStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualLabelStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualLabelStyle, LookAndFeelStyleKind.Lable);
			actualLabelStyle.CopyFrom(LabelStyle);
			return actualLabelStyle;
		}
		public LookAndFeelStyle GetActualPopupClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPopupStyle = new LookAndFeelStyle();
			// Same editor-then-popup pairing as GetActualPopupStyle, without the default layer.
			if(UseParentLookAndFeel()) {
				actualPopupStyle.CopyFrom(Parent.EditorStyle.GetBorderLessStyle());
				actualPopupStyle.CopyFrom(Parent.PopupStyle);
			}
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPopupStyle, LookAndFeelStyleKind.Popup);
			actualPopupStyle.CopyFrom(EditorStyle.GetBorderLessStyle());
			actualPopupStyle.CopyFrom(PopupStyle);
			return actualPopupStyle;
		}
		public LookAndFeelButtonStyle GetActualScrollBarButtonClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelButtonStyle actualScrollBarButtonStyle = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel()) {
				actualScrollBarButtonStyle.CopyFrom(Parent.ButtonStyle);
				actualScrollBarButtonStyle.CopyFrom(Parent.ScrollBarButtonStyle);
			}
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualScrollBarButtonStyle, LookAndFeelStyleKind.ScrollBarButton);
			actualScrollBarButtonStyle.CopyFrom(ButtonStyle);
			actualScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			return actualScrollBarButtonStyle;
		}
		public LookAndFeelButtonStyle GetActualStandaloneButtonClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelButtonStyle actualStandaloneButtonStyle = new LookAndFeelButtonStyle();
			if(UseParentLookAndFeel()) actualStandaloneButtonStyle.CopyFrom(Parent.ButtonStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualStandaloneButtonStyle, LookAndFeelStyleKind.Button);
			actualStandaloneButtonStyle.CopyFrom(ButtonStyle);
			return actualStandaloneButtonStyle;
		}
		public LookAndFeelStyle GetActualCalendarClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualCalendarStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualCalendarStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarStyle, LookAndFeelStyleKind.Calendar);
			actualCalendarStyle.CopyFrom(EditorStyle);
			return actualCalendarStyle;
		}
		public LookAndFeelStyle GetActualCalendarElementClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			// With no look-and-feel layer at all, the result holds only what the owner applies
			// from the control.
			LookAndFeelStyle actualCalendarElementStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarElementStyle, LookAndFeelStyleKind.CalendarElement);
			return actualCalendarElementStyle;
		}
		public LookAndFeelStyle GetActualCalendarSelectedElementClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualCalendarSelectedElementStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualCalendarSelectedElementStyle, LookAndFeelStyleKind.CalendarSelectedElement);
			return actualCalendarSelectedElementStyle;
		}
		public LookAndFeelStyle GetActualDraggedElementClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDraggedElementStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDraggedElementStyle, LookAndFeelStyleKind.DraggedElement);
			return actualDraggedElementStyle;
		}
		public LookAndFeelStyle GetActualPanelClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPanelStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualPanelStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPanelStyle, LookAndFeelStyleKind.Panel);
			actualPanelStyle.CopyFrom(LabelStyle);
			return actualPanelStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualTitleClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualTitleStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualTitleStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualTitleStyle, LookAndFeelStyleKind.Title);
			actualTitleStyle.CopyFrom(LabelStyle);
			return actualTitleStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualDataItemClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDataItemStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualDataItemStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDataItemStyle, LookAndFeelStyleKind.DataItem);
			actualDataItemStyle.CopyFrom(LabelStyle);
			return actualDataItemStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualDataCellClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualDataCellStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualDataCellStyle, LookAndFeelStyleKind.DataCell);
			return actualDataCellStyle;
		}
		public LookAndFeelStyle GetActualGroupItemClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualGroupItemStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualGroupItemStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualGroupItemStyle, LookAndFeelStyleKind.GroupItem);
			actualGroupItemStyle.CopyFrom(LabelStyle);
			return actualGroupItemStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualPreviewClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualPreviewStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualPreviewStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualPreviewStyle, LookAndFeelStyleKind.Preview);
			actualPreviewStyle.CopyFrom(LabelStyle);
			return actualPreviewStyle.GetBorderLessStyle();
		}
		public LookAndFeelStyle GetActualFooterClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualFooterStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualFooterStyle, LookAndFeelStyleKind.Footer);
			return actualFooterStyle;
		}
		public LookAndFeelStyle GetActualFooterCellClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualFooterCellStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualFooterCellStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualFooterCellStyle, LookAndFeelStyleKind.FooterCell);
			actualFooterCellStyle.CopyFrom(EditorStyle);
			return actualFooterCellStyle;
		}
		public LookAndFeelStyle GetActualSearchEditorClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualSearchEditorStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualSearchEditorStyle.CopyFrom(Parent.EditorStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualSearchEditorStyle, LookAndFeelStyleKind.SearchEditor);
			actualSearchEditorStyle.CopyFrom(EditorStyle);
			return actualSearchEditorStyle;
		}
		public LookAndFeelStyle GetActualSearchItemClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualSearchItemStyle = new LookAndFeelStyle();
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualSearchItemStyle, LookAndFeelStyleKind.SearchItem);
			return actualSearchItemStyle;
		}
		public LookAndFeelStyle GetActualStatusSectionClientSideStyle(System.Web.UI.WebControls.WebControl control) {
			LookAndFeelStyle actualStatusSectionStyle = new LookAndFeelStyle();
			if(UseParentLookAndFeel()) actualStatusSectionStyle.CopyFrom(Parent.LabelStyle);
			if((Owner != null) && (control != null))
				Owner.ApplyControlStyleToActualStyle(LookAndFeelStyle.GetStyleByControlStyle(control.ControlStyle), actualStatusSectionStyle, LookAndFeelStyleKind.StatusSection);
			actualStatusSectionStyle.CopyFrom(LabelStyle);
			return actualStatusSectionStyle;
		}
		#endregion

		/// <summary>
		/// Resolution order is the parent chain first, then the default look-and-feel, else this
		/// object's Kind. Example: Kind is Default and a parent with Kind HotFlat is set, so
		/// UseParentLookAndFeel is true and HotFlat is returned without consulting the default.
		/// </summary>
		public LookAndFeelKind GetActualKind() {
			if(UseParentLookAndFeel()) return Parent.GetActualKind();
			if(UseDefaultLookAndFeel()) return Default.GetActualKind();
			return Kind;
		}
		/// <summary>
		/// Ignores the default look-and-feel, matching the client-side style methods.
		/// </summary>
		public LookAndFeelKind GetActualClientSideKind() {
			if(UseParentLookAndFeel()) return Parent.GetActualClientSideKind();
			return Kind;
		}
		/// <summary>
		/// Inheriting from a parent requires both a reachable parent and Kind left at Default; any
		/// other Kind cuts off the parent.
		/// </summary>
		public bool UseParentLookAndFeel() {
			return Parent != null && Kind == LookAndFeelKind.Default;
		}
		/// <summary>
		/// When the parent is used, the decision is delegated up the chain, so a child inherits
		/// from the default only if its parent does. A root with Kind Default and a controller
		/// present returns true.
		/// </summary>
		public bool UseDefaultLookAndFeel() {
			if(UseParentLookAndFeel()) return Parent.UseDefaultLookAndFeel();
			return Default != null && Kind == LookAndFeelKind.Default;
		}
		/// <summary>
		/// Unlike the style methods, parent and default are alternatives here: the default is
		/// consulted only when no parent is used. Each is resolved recursively before this object's
		/// ElementsSettings goes on top.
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
		/// Checks its own value, then the parent, then the default, returning the first that is not
		/// Default. A Default result means no level decided.
		/// </summary>
		public BooleanEx GetActualNative() {
			if(Native != BooleanEx.Default) return Native;
			if(Parent != null && Parent.GetActualNative() != BooleanEx.Default) return Parent.GetActualNative();
			if(Default != null && Default.GetActualNative() != BooleanEx.Default) return Default.GetActualNative();
			return BooleanEx.Default;
		}
		/// <summary>
		/// Example: every level leaves Native at Default and the owner's GetDefaultNative returns
		/// true, so the result is true. An explicit False found first in the chain yields false
		/// whatever the owner says.
		/// </summary>
		public bool IsActualNative() {
			BooleanEx actualNative = GetActualNative();
			return actualNative == BooleanEx.True || actualNative == BooleanEx.Default && Owner != null && Owner.GetDefaultNative();
		}
		/// <summary>
		/// Decided only by the owner, never by the parent or the default; false without an owner.
		/// The same holds for the pressed style below.
		/// </summary>
		public bool IsActualUseHotTrackStyle() {
			return Owner != null && Owner.GetDefaultUseHotTrackStyle();
		}
		public bool IsActualUsePressedStyle() {
			return Owner != null && Owner.GetDefaultUsePressedStyle();
		}
		/// <summary>
		/// A non-empty color passes through unchanged; an empty one gets a fixed RGB fallback.
		/// </summary>
		public Color GetActualGridBorderColor(Color color) {
			if(!color.IsEmpty) return color;
			return Color.FromArgb(212, 208, 200);
		}
		/// <summary>
		/// True for every resolved kind except Default, Style3D and Flat.
		/// </summary>
		public bool GetActualGridLinesBetweenButton() {
			return GetActualKind() != LookAndFeelKind.Default && GetActualKind() != LookAndFeelKind.Style3D && GetActualKind() != LookAndFeelKind.Flat;
		}
		/// <summary>
		/// False for UltraFlat and Office2003, true for every other resolved kind.
		/// </summary>
		public bool GetActualButtonUseTextShifting() {
			return GetActualKind() != LookAndFeelKind.UltraFlat && GetActualKind() != LookAndFeelKind.Office2003;
		}
		/// <summary>
		/// Wrapped in BeginUpdate/EndUpdate so the Kind and Native setters and sub-style change
		/// notifications do not each raise OnChanged. EndUpdate in the finally block raises one
		/// notification when the outermost update ends, even if an assignment throws.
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
		/// Returns every sub-object and both enum properties to their defaults under one batched
		/// notification.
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
		/// Calls nest. Each must be matched by EndUpdate, or by CancelUpdate to close a level
		/// without notifying.
		/// </summary>
		public void BeginUpdate() {
			updateLock++;
		}
		public void CancelUpdate() {
			 updateLock--;
		}
		/// <summary>
		/// Decrements first, so only the call that brings the count back to zero raises OnChanged.
		/// Example: two BeginUpdate calls followed by two EndUpdate calls notify once, on the
		/// second EndUpdate.
		/// </summary>
		public void EndUpdate() {
			CancelUpdate();
			if(updateLock == 0) {
				OnChanged();
			}
		}
		/// <summary>
		/// Packs three values into one decimal number: the client-side kind's integer value, plus
		/// 10 when hot-track is on, plus 100 when the pressed style is on. Example: a kind valued 2
		/// with both flags set gives "112".
		/// </summary>
		public string GetScriptCode() {
			int result = (int)GetActualClientSideKind();
			if(IsActualUseHotTrackStyle())
				result += 10;
			if(IsActualUsePressedStyle())
				result += 100;
			return result.ToString();
		}
		/// <summary>
		/// Emits a client script constructor call. It passes the client-side kind as an integer and
		/// the two owner flags in script form via Utils.GetValueScriptRepresentation.
		/// </summary>
		public string GetCreateScript() {
			return string.Format("new ASPxLookAndFeel({0}, {1}, {2});", (int)GetActualClientSideKind(), 
				Utils.GetValueScriptRepresentation(IsActualUseHotTrackStyle()),
				Utils.GetValueScriptRepresentation(IsActualUsePressedStyle()));
		}
		#endregion

		#region Internal methods
		/// <summary>
		/// Called when the default look-and-feel changes; only instances that actually inherit from
		/// it invalidate and notify.
		/// </summary>
		protected internal void OnDefaultLookAndFeelChanged() {
			if(UseDefaultLookAndFeel()) OnChanged();
		}
		/// <summary>
		/// Always forwards to the owner first. The own refresh happens only for Kind Default, and
		/// then only when a default now exists or the controller is being disposed, since either
		/// case can change what this object inherits.
		/// </summary>
		protected internal void OnLookAndFeelControllerChanged(bool disposing) {
			if(Owner != null)
				Owner.OnLookAndFeelControllerChanged();
			if(Kind == LookAndFeelKind.Default && (disposing || Default != null))
				OnChanged();
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Returns an empty string whatever the settings are.
		/// </summary>
		public override string ToString() {
			return string.Empty;
		}
		#endregion

		#region ILookAndFeelStyleOwner implementation
		/// <summary>
		/// Sub-objects created by the lazy getters call this, so their edits flow through the same
		/// batching and cache reset.
		/// </summary>
		void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() { OnChanged(); }
		#endregion

		/// <summary>
		/// Dropping lookAndFeelStdStyles makes the next server-side GetActual call rebuild the base
		/// styles for the possibly changed kind and native setting. It is suppressed entirely while
		/// updateLock is non-zero; EndUpdate makes up for it.
		/// </summary>
		protected internal void OnChanged() {
			if(updateLock == 0) {
				lookAndFeelStdStyles = null;
				if(Owner != null)
					Owner.OnLookAndFeelChanged();
			}
		}
		/// <summary>
		/// Refills every per-instance base field from the set chosen by GetStdStyles and records
		/// that set as the cache marker. An override that leaves lookAndFeelStdStyles null would
		/// make every GetActual call rebuild again.
		/// </summary>
		protected virtual void AssignStdStyles() {
			lookAndFeelStdStyles = GetStdStyles();
			stdButtonStyle.Assign(lookAndFeelStdStyles.GetButtonStyle());
			stdEditorStyle.Assign(lookAndFeelStdStyles.GetEditorStyle());
			stdLabelStyle.Assign(lookAndFeelStdStyles.GetLabelStyle());
			stdPopupStyle.Assign(lookAndFeelStdStyles.GetPopupStyle());
			stdStandaloneButtonStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonStyle());
			// Hot-track and pressed substyles on the two button base styles are filled only when
			// the owner asks for them and are reset otherwise. This keeps a previous setting from
			// lingering after the owner's answer changes.
			if(IsActualUseHotTrackStyle()) {
				stdButtonStyle.HotTrackStyle.Assign(lookAndFeelStdStyles.GetButtonHotTrackStyle());
				stdStandaloneButtonStyle.HotTrackStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonHotTrackStyle());
			}
			else {
				stdButtonStyle.HotTrackStyle.Reset();
				stdStandaloneButtonStyle.HotTrackStyle.Reset();
			}
			if(IsActualUsePressedStyle()) {
				stdButtonStyle.PressedStyle.Assign(lookAndFeelStdStyles.GetButtonPressedStyle());
				stdStandaloneButtonStyle.PressedStyle.Assign(lookAndFeelStdStyles.GetStandaloneButtonPressedStyle());
			}
			else {
				stdButtonStyle.PressedStyle.Reset();
				stdStandaloneButtonStyle.PressedStyle.Reset();
			}
			stdCalendarStyle.Assign(lookAndFeelStdStyles.GetCalendarStyle());
			stdCalendarElementStyle.Assign(lookAndFeelStdStyles.GetCalendarElementStyle());
			stdCalendarSelectedElementStyle.Assign(lookAndFeelStdStyles.GetCalendarSelectedElementStyle());
			stdDraggedElementStyle.Assign(lookAndFeelStdStyles.GetDraggedElementStyle());
			stdPanelStyle.Assign(lookAndFeelStdStyles.GetPanelStyle());
			stdTitleStyle.Assign(lookAndFeelStdStyles.GetTitleStyle());
			stdDataItemStyle.Assign(lookAndFeelStdStyles.GetDataItemStyle());
			stdDataCellStyle.Assign(lookAndFeelStdStyles.GetDataCellStyle());
			stdGroupItemStyle.Assign(lookAndFeelStdStyles.GetGroupItemStyle());
			stdPreviewStyle.Assign(lookAndFeelStdStyles.GetPreviewStyle());
			stdFooterStyle.Assign(lookAndFeelStdStyles.GetFooterStyle());
			stdFooterCellStyle.Assign(lookAndFeelStdStyles.GetFooterCellStyle());
			stdSearchItemStyle.Assign(lookAndFeelStdStyles.GetSearchItemStyle());
			stdSearchEditorStyle.Assign(lookAndFeelStdStyles.GetSearchEditorStyle());
			stdStatusSectionStyle.Assign(lookAndFeelStdStyles.GetStatusSectionStyle());
		}
		/// <summary>
		/// Native rendering takes priority when the owner supports it, returning the custom set;
		/// otherwise the resolved kind selects the set.
		/// </summary>
		protected virtual LookAndFeelKindStdStyles GetStdStyles() {
			if(IsActualNative() && Owner.SupportNativeRender()) return lookAndFeelCustomKindStdStyles;
			switch(GetActualKind()) {
				// A resolved Default kind, meaning no level chose a kind, uses the flat set.
				case LookAndFeelKind.Default :
					return lookAndFeelFlatKindStdStyles;
				case LookAndFeelKind.Style3D :
					return lookAndFeelStyle3DKindStdStyles;
				case LookAndFeelKind.Flat :
					return lookAndFeelFlatKindStdStyles;
				case LookAndFeelKind.HotFlat :
					return lookAndFeelHotFlatKindStdStyles;
				case LookAndFeelKind.UltraFlat :
					return lookAndFeelUltraFlatKindStdStyles;
				case LookAndFeelKind.Office2003 :
					return lookAndFeelOffice11KindStdStyles;
				// Kinds not listed above fall back to the custom set.
				default :
					return lookAndFeelCustomKindStdStyles;
			}
		}
		/// <summary>
		/// Called at the start of each server-side GetActual style method; it does nothing while
		/// the cache is valid.
		/// </summary>
		protected void CheckDefaultStylesAssigned() {
			if(lookAndFeelStdStyles == null)
				AssignStdStyles();
		}
		#region Viewstate mmanagement
		/// <summary>
		/// Slot layout matches SaveViewState: 0 base state, 1 ButtonStyle, 2 EditorStyle, 3
		/// LabelStyle, 4 PopupStyle, 5 ScrollBarButtonStyle, 6 ElementsSettings. Each slot is
		/// checked for length and null, so a shorter or partly empty array loads what it has and
		/// leaves the rest unchanged. A non-array state is ignored.
		/// </summary>
		protected override void LoadViewState(object savedState) { 
			 Object[] state = savedState as Object[];
			 if (state != null) {
				 if (state.Length > 0 && state[0] != null)
					 base.LoadViewState(state[0]);
				 // Reading the property creates the sub-object if needed, so loading non-null
				 // state always materialises it.
				 if (state.Length > 1 && state[1] != null) 
					 ((IStateManager)ButtonStyle).LoadViewState(state[1]);
				 if (state.Length > 2 && state[2] != null) 
					 ((IStateManager)EditorStyle).LoadViewState(state[2]);
				 if (state.Length > 3 && state[3] != null) 
					 ((IStateManager)LabelStyle).LoadViewState(state[3]);
				 if (state.Length > 4 && state[4] != null) 
					 ((IStateManager)PopupStyle).LoadViewState(state[4]);
				 if (state.Length > 5 && state[5] != null) 
					 ((IStateManager)ScrollBarButtonStyle).LoadViewState(state[5]);
				 if (state.Length > 6 && state[6] != null) 
					 ((IStateManager)ElementsSettings).LoadViewState(state[6]);
			 }
		}
		/// <summary>
		/// Always writes all seven slots and reads every sub-object property, which creates any not
		/// yet created. Reordering slots here requires the same change in LoadViewState.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new Object[7];
			state[0] = base.SaveViewState();
			state[1] = ((IStateManager)ButtonStyle).SaveViewState();
			state[2] = ((IStateManager)EditorStyle).SaveViewState();
			state[3] = ((IStateManager)LabelStyle).SaveViewState();
			state[4] = ((IStateManager)PopupStyle).SaveViewState();
			state[5] = ((IStateManager)ScrollBarButtonStyle).SaveViewState();
			state[6] = ((IStateManager)ElementsSettings).SaveViewState();
			return state;
		}
		/// <summary>
		/// Base tracking starts first, so sub-objects created by the property reads below already
		/// see IsTrackingViewState and begin tracking in their getters as well.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)ButtonStyle).TrackViewState();
			((IStateManager)EditorStyle).TrackViewState();
			((IStateManager)LabelStyle).TrackViewState();
			((IStateManager)PopupStyle).TrackViewState();
			((IStateManager)ScrollBarButtonStyle).TrackViewState();
			((IStateManager)ElementsSettings).TrackViewState();
		}
		#endregion
	}
}
