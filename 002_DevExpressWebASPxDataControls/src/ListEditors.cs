/*
 * Declares the server-side settings shared by the dropdown list, list box and radio button list
 * editors, and the client-side event sets they expose. Settings are layered by inheritance:
 * ListEditPropertiesBase owns the item collection and image settings, ListBoxPropertiesBase adds
 * search, DropDownListPropertiesBase adds dropdown sizing and events, and each concrete class
 * builds its own editor in CreateEditor. Each Assign override copies its own level's values only
 * when the source is of that level's type, then calls base. Copying between sibling types
 * therefore moves only the settings of the shared ancestor. The item collection's view state is
 * saved next to the base state in a two-element array.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	public class ListEditClientSideEvents : EditorClientSideEvents {
		public ListEditClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client list editor's ASPxClientListEditBase.SelectedIndexChanged event.")]
		public ClientSideEventHandler SelectedIndexChanged {
			get { return GetEventHandler("SelectedIndexChanged"); }
			set { SetEventHandler("SelectedIndexChanged", value); }
		}
		/// <summary>
		/// The base handlers are copied first. SelectedIndexChanged is copied only when the source
		/// is also a list-edit event set; otherwise it keeps its current handler.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			ListEditClientSideEvents listEventsSource = source as ListEditClientSideEvents;
			if(listEventsSource != null) {
				SelectedIndexChanged = listEventsSource.SelectedIndexChanged;
			}
		}
		protected internal override string GetClientObjectClass() {
			return ASPxListEditBase.ListEditBaseClientScriptObjectClass;
		}
	}

	public abstract class ListEditPropertiesBase : EditorProperties {
		/// <summary>
		/// Created on first read of Items and stays null until then.
		/// </summary>
		EditorListItemCollection items = null;

		public ListEditPropertiesBase() : base() { }
		internal ListEditPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListEditPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(BooleanEx.Default), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value that specifies how a list editor visually responds to assigning it a value that doesn't correspond to any of its items.")]
		public BooleanEx ShowNotExistingValueItem {
			get { return (BooleanEx)GetEnumProperty("ShowNotExistingValueItem", BooleanEx.Default); }
			set { SetEnumProperty("ShowNotExistingValueItem", BooleanEx.Default, value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(""), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the path to the image that should be displayed within the editor's edit box when no item is selected within the list editor."), 
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))]
		public string ItemImageDefaultUrl {
			get { return GetStringProperty("ItemImageDefaultUrl", ""); }
			set { SetStringProperty("ItemImageDefaultUrl", "", value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the height of the images displayed within the list editor's items.")]
		public Unit ItemImageHeight {
			get { return GetUnitProperty("ItemImageHeight", Unit.Empty); }
			set { SetUnitProperty("ItemImageHeight", Unit.Empty, value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the width of the images displayed within the list editor's items.")]
		public Unit ItemImageWidth {
			get { return GetUnitProperty("ItemImageWidth", Unit.Empty); }
			set { SetUnitProperty("ItemImageWidth", Unit.Empty, value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), 
		DescriptionAttribute("Gets the collection of items displayed within the list editor."),
		Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)), NotifyParentProperty(true)]
		public virtual EditorListItemCollection Items {
			get {
				if(items == null) {
					// Passing this as the owner lets the collection's OnChanged call
					// ControlsHierarchChanged on these properties.
					items = new EditorListItemCollection(this);
					// If tracking has already started, the new collection starts tracking too, so
					// item changes made afterwards appear in its saved state.
					if(IsTrackingViewState)
						((IStateManager)items).TrackViewState();
				}
				return items; 
			}
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true)]
		protected internal new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents as ListEditClientSideEvents; }
		}
		/// <summary>
		/// This level's settings, including the item collection, are taken only from another
		/// ListEditPropertiesBase. The base then copies the general editor settings.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListEditPropertiesBase) {
				ListEditPropertiesBase source = editorProperties as ListEditPropertiesBase;
				ShowNotExistingValueItem = source.ShowNotExistingValueItem;
				ItemImageDefaultUrl = source.ItemImageDefaultUrl;
				ItemImageHeight = source.ItemImageHeight;
				ItemImageWidth = source.ItemImageWidth;
				Items.Assign(source.Items);
			}
			base.Assign(editorProperties);
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)Items).TrackViewState();
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new ListEditClientSideEvents(this);
		}
		protected override object SaveViewState() {
			// Slot 0 holds the base state and slot 1 the item collection state. LoadViewState
			// reads the same positions, so any change to this layout must be made in both methods.
			object[] savedState = new object[2];
			savedState[0] = base.SaveViewState();
			savedState[1] = ((IStateManager)Items).SaveViewState();
			return savedState;
		}
		protected override void LoadViewState(object savedState) {
			// A null or non-array state is ignored. Each slot is loaded only if present and
			// non-null, so the item collection is left unchanged when slot 1 is empty.
			object[] state = savedState as object[];
			if(state != null) {
				if(state.Length > 0 && state[0] != null)
					base.LoadViewState(state[0]);
				if(state.Length > 1 && state[1] != null)
					((IStateManager)Items).LoadViewState(state[1]);
			}
		}
	}

	public abstract class ListBoxPropertiesBase : ListEditPropertiesBase {
		public ListBoxPropertiesBase() : base() { }
		internal ListBoxPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal ListBoxPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(false), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value indicating whether the auto completion feature is case sensitive.")]
		public bool CaseSensitiveSearch {
			get { return GetBooleanProperty("CaseSensitiveSearch", false); }
			set { SetBooleanProperty("CaseSensitiveSearch", false, value); }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is ListBoxPropertiesBase) {
				ListBoxPropertiesBase source = editorProperties as ListBoxPropertiesBase;
				CaseSensitiveSearch = source.CaseSensitiveSearch;
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Returns true for every editor built on list box settings, including the dropdown list.
		/// Radio button list settings do not override it here.
		/// </summary>
		protected override bool SupportNativeRender() {
			return true;
		}
	}

	public class DropDownListClientSideEventsBase : ListEditClientSideEvents {
		public DropDownListClientSideEventsBase(IClientSideEventsOwner owner) : base(owner) { }

		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), 
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.DropDown event.")]
		public ClientSideEventHandler DropDown {
			get { return GetEventHandler("DropDown"); }
			set { SetEventHandler("DropDown", value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a list editor's ASPxClientDropDownList.CloseUp event.")]
		public ClientSideEventHandler CloseUp {
			get { return GetEventHandler("CloseUp"); }
			set { SetEventHandler("CloseUp", value); }
		}
		/// <summary>
		/// DropDown and CloseUp are copied only from another dropdown event set, after the base has
		/// copied SelectedIndexChanged and the shared handlers.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);
			DropDownListClientSideEventsBase dropDownListEventsSource = source as DropDownListClientSideEventsBase;
			if(dropDownListEventsSource != null) {
				DropDown = dropDownListEventsSource.DropDown;
				CloseUp = dropDownListEventsSource.CloseUp;
			}
		}
		protected internal override string GetClientObjectClass() {
			return ASPxDropDownListBase.DropDownListClientScriptObjectClass;
		}
	}

	public abstract class DropDownListPropertiesBase : ListBoxPropertiesBase {
		public DropDownListPropertiesBase() : base() { }
		internal DropDownListPropertiesBase(ASPxEditorBase editor) : base(editor) { }
		internal DropDownListPropertiesBase(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), "250px"), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the height of the editor's dropdown window.")]
		public Unit ListHeight {
			// The 250px default is parsed on every get and set and matches the DefaultValue
			// attribute, so designers treat 250px as the unchanged value.
			get { return GetUnitProperty("ListHeight", Unit.Parse("250px")); }
			set { SetUnitProperty("ListHeight", Unit.Parse("250px"), value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), ""), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the width of the editor's dropdown window.")]
		public Unit ListWidth {
			get { return GetUnitProperty("ListWidth", Unit.Empty); }
			set { SetUnitProperty("ListWidth", Unit.Empty, value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		DescriptionAttribute("Gets an object which lists the client-side events of dropdown list editors.")]
		public new DropDownListClientSideEventsBase ClientSideEvents {
			get { return base.ClientSideEvents as DropDownListClientSideEventsBase; }
		}
		/// <summary>
		/// Assigning from a ListBoxProperties copies CaseSensitiveSearch and the list-edit
		/// settings, but leaves ListHeight and ListWidth unchanged.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListPropertiesBase) {
				DropDownListPropertiesBase source = editorProperties as DropDownListPropertiesBase;
				ListHeight = source.ListHeight;
				ListWidth = source.ListWidth;
			}
			base.Assign(editorProperties);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DropDownListClientSideEventsBase(this);
		}
	}

	public class DropDownListProperties : DropDownListPropertiesBase {
		public DropDownListProperties() : base() { }
		internal DropDownListProperties(ASPxEditorBase editor) : base(editor) { }
		internal DropDownListProperties(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(DropDownListStyle.DropDownList), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value that specifies the manner in which end users can change the edit value of the dropdown list editor.")]
		public DropDownListStyle Style {
			get { return (DropDownListStyle)GetEnumProperty("Style", DropDownListStyle.DropDownList); }
			set { SetEnumProperty("Style", DropDownListStyle.DropDownList, value); }
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DropDownListProperties) {
				DropDownListProperties source = editorProperties as DropDownListProperties;
				Style = source.Style;
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Each concrete settings class is paired with one editor type; this one builds an
		/// ASPxDropDownList from these settings and the given edit state.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxDropDownList(this, editState);
		}
	}

	public class ListBoxProperties : ListBoxPropertiesBase {
		public ListBoxProperties() : base() { }
		internal ListBoxProperties(ASPxEditorBase editor) : base(editor) { }
		internal ListBoxProperties(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(3), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the maximum number of items that can be simultaneously displayed within the ASPxListBox.")]
		public int RowCount { 
			get { return GetIntProperty("RowCount", 3); } 
			// Values of 1 or less are dropped without error. For example, setting 1 keeps the
			// previous count, so a stored RowCount is always at least 2.
			set { if(value > 1) SetIntProperty("RowCount", 3, value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		DescriptionAttribute("Gets an object which lists the client-side events of the ASPxListBox.")]
		public new ListEditClientSideEvents ClientSideEvents {
			// Exposes the base's protected-internal list-edit events publicly for the list box,
			// with no new event type.
			get { return base.ClientSideEvents; }
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxListBox(this, editState);
		}
	}

	public class RadioButtonListProperties : ListEditPropertiesBase {
		public RadioButtonListProperties() : base() { }
		internal RadioButtonListProperties(ASPxEditorBase editor) : base(editor) { }
		internal RadioButtonListProperties(EditorInplaceContainer container) : base(container) { }

		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(0), NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the number of columns to display within the ASPxRadioButtonList. ")]
		public int RepeatColumns {
			get { return GetIntProperty("RepeatColumns", 0); }
			set { SetIntProperty("RepeatColumns", 0, value); }
		}
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(RepeatDirection.Vertical), NotifyParentProperty(true), 
		DescriptionAttribute("Gets or sets the direction in which the ASPxRadioButtonList items are displayed within the editor.")]
		public RepeatDirection RepeatDirection {
			get { return (RepeatDirection)GetEnumProperty("RepeatDirection", RepeatDirection.Vertical); }
			set { SetEnumProperty("RepeatDirection", RepeatDirection.Vertical, value); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		DescriptionAttribute("Gets an object which lists the client-side events of the ASPxRadioButtonList.")]
		public new ListEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents; }
		}
		/// <summary>
		/// Only RepeatColumns and RepeatDirection are added at this level. The items and image
		/// settings come from ListEditPropertiesBase.Assign.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is RadioButtonListProperties) {
				RadioButtonListProperties source = editorProperties as RadioButtonListProperties;
				RepeatColumns = source.RepeatColumns;
				RepeatDirection = source.RepeatDirection;
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Builds an ASPxRadioButtonList around these settings.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxRadioButtonList(this, editState);
		}
	}
}
