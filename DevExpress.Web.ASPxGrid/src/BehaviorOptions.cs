/*
 * Holds the grid's behavior switches, 44 boolean flags and two enum settings, as named entries
 * that are read and written through the inherited GetBooleanProperty/SetBooleanProperty and
 * GetEnumProperty/SetEnumProperty helpers. Each property passes its own string key and its default
 * to both helpers, and each public setter calls OptionChanged right after storing the value.
 * ClearAll and Assign write the same keys in bulk through the helpers directly and call
 * OptionChanged only once at the end, so a batch change produces a single notification. An
 * option's key, its default literal and its DefaultValue attribute appear in up to five places and
 * have to be edited together.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// Properties carry DefaultValue, NotifyParentProperty and Description attributes for the
	/// designer. The property grid and the markup serializer use DefaultValue to tell a changed
	/// value from the default, so it has to equal the default literal passed to the helpers.
	/// NotifyParentProperty makes an edit also mark the parent options object as changed.
	/// </summary>
	public class BehaviorOptions : Options {
		#region Properties

		/// <summary>
		/// Every option below follows this pattern. The getter reads key "EnableHeaderClick" with
		/// default true, and the setter writes the same key with the same default and then calls
		/// OptionChanged. A typo in the key of either accessor would make the getter and the setter
		/// address different entries.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control responds to column header clicks.")
		]
		public bool EnableHeaderClick { 
			get { return GetBooleanProperty("EnableHeaderClick", true); }
			// The value is stored before OptionChanged runs, so code that reacts to the
			// notification and reads the property back already sees it. For example, assigning
			// false here makes a following read of EnableHeaderClick return false.
			set { SetBooleanProperty("EnableHeaderClick", true, value); OptionChanged(); }
		}
		/// <summary>
		/// Each setter writes only its own key, and nothing in this class ties the sorting flags
		/// together. EnableSorting, EnableMultiSorting and CaseSensitiveSorting are therefore
		/// stored independently.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether sorting is enabled.")
		]
		public bool EnableSorting { 
			get { return GetBooleanProperty("EnableSorting", true); }
			set { SetBooleanProperty("EnableSorting", true, value); OptionChanged(); }
		}
		/// <summary>
		/// EnableMultiSorting is declared with default true like EnableSorting, and ClearAll writes
		/// false to both.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the end user can perform sorting by multiple columns of the ASPxGrid control.")
		]
		public bool EnableMultiSorting { 
			get { return GetBooleanProperty("EnableMultiSorting", true); }
			set { SetBooleanProperty("EnableMultiSorting", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the end user can drag column headers.")
		]
		public bool EnableHeaderDragging { 
			get { return GetBooleanProperty("EnableHeaderDragging", true); }
			set { SetBooleanProperty("EnableHeaderDragging", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the end user can apply grouping to the ASPxGrid control.")
		]
		public bool EnableGrouping { 
			get { return GetBooleanProperty("EnableGrouping", true); }
			set { SetBooleanProperty("EnableGrouping", true, value); OptionChanged(); }
		}
		/// <summary>
		/// Column moving, column sizing and header dragging are three separate keys, each declared
		/// with default true; this class applies no rule between them.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the end user can manually change the order of columns in the ASPxGrid control.")
		]
		public bool EnableColumnMoving { 
			get { return GetBooleanProperty("EnableColumnMoving", true); }
			set { SetBooleanProperty("EnableColumnMoving", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the end user is able to change the width of ASPxGrid control columns.")
		]
		public bool EnableColumnSizing { 
			get { return GetBooleanProperty("EnableColumnSizing", true); }
			set { SetBooleanProperty("EnableColumnSizing", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether the ASPxGrid control responds to double clicks on its rows.")
		]
		public bool EnableRowDblClick {
			get { return GetBooleanProperty("EnableRowDblClick", true); }
			set { SetBooleanProperty("EnableRowDblClick", true, value); OptionChanged(); }
		}
		/// <summary>
		/// The obsolete PostBackOnRowDblClick points callers to this option, but the two are
		/// separate entries, and neither setter here writes the other's key.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the ASPxGrid control responds to a click on a focused row. ")
		]
		public bool EnableFocusedRowClick { 
			get { return GetBooleanProperty("EnableFocusedRowClick", true); }
			set { SetBooleanProperty("EnableFocusedRowClick", true, value); OptionChanged(); }
		}
		/// <summary>
		/// This option defaults to false. The false literal in the attribute, the getter, the
		/// setter, ClearAll and Assign must all agree.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether a postback is generated each time focus shifts to another row within the current page.")
		]
		public bool PostBackOnFocusedChanged { 
			get { return GetBooleanProperty("PostBackOnFocusedChanged", false); }
			set { SetBooleanProperty("PostBackOnFocusedChanged", false, value); OptionChanged(); }
		}
		/// <summary>
		/// Browsable(false) hides this option from the property grid. The Obsolete attribute with
		/// its second argument false makes uses compile with a warning rather than an error. Its
		/// key and default true follow the usual pattern, but ClearAll and Assign do not write this
		/// key.
		/// </summary>
		[
		DefaultValue(true),
		Browsable(false),
		ObsoleteAttribute("Don't use the PostBackOnRowDblClick property; use the EnableFocusedRowClick instead", false)
		]
		public bool PostBackOnRowDblClick { 
			get { return GetBooleanProperty("PostBackOnRowDblClick", true); }
			set { SetBooleanProperty("PostBackOnRowDblClick", true, value); OptionChanged(); }
		}
		/// <summary>
		/// AutoExpand and AutoCollapse are independent entries. Nothing in this class keeps them
		/// exclusive, so both can hold true at once.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control expands all its grouping rows when grouping is applied.")
		]
		public bool AutoExpand { 
			get { return GetBooleanProperty("AutoExpand", false); }
			set { SetBooleanProperty("AutoExpand", false, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the ASPxGrid collapses its grouping rows automatically when grouping is applied.")
		]
		public bool AutoCollapse { 
			get { return GetBooleanProperty("AutoCollapse", false); }
			set { SetBooleanProperty("AutoCollapse", false, value); OptionChanged(); }
		}
		/// <summary>
		/// Insert, append, edit and delete permissions are all declared with default true, so
		/// ClearAll moves each of them away from its default.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control allows you to insert new rows.")
		]
		public bool AllowInsert { 
			get { return GetBooleanProperty("AllowInsert", true); }
			set { SetBooleanProperty("AllowInsert", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the ASPxGrid control allows new rows to be appended.")
		]
		public bool AllowAppend {
			get { return GetBooleanProperty("AllowAppend", true); }
			set { SetBooleanProperty("AllowAppend", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the ASPxGrid control allows editing data in its rows.")
		]
		public bool AllowEdit { 
			get { return GetBooleanProperty("AllowEdit", true); }
			set { SetBooleanProperty("AllowEdit", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the ASPxGrid control allows row deletions.")
		]
		public bool AllowDelete { 
			get { return GetBooleanProperty("AllowDelete", true); }
			set { SetBooleanProperty("AllowDelete", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the sorting feature is case sensitive.")
		]
		public bool CaseSensitiveSorting { 
			get { return GetBooleanProperty("CaseSensitiveSorting", true); }
			set { SetBooleanProperty("CaseSensitiveSorting", true, value); OptionChanged(); }
		}
		/// <summary>
		/// ConfirmDelete is declared with default true while ConfirmUnsavedChanges below defaults
		/// to false, so the two confirmations start in opposite states.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether to display a confirmation dialog when the end user tries to delete a row from the ASPxGrid.")
		]
		public bool ConfirmDelete { 
			get { return GetBooleanProperty("ConfirmDelete", true); }
			set { SetBooleanProperty("ConfirmDelete", true, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether to display a confirmation dialog when an end user tries to close a client browser's window while the grid in it contains data changes that haven't yet been posted to the underlying data source.")
		]
		public bool ConfirmUnsavedChanges { 
			get { return GetBooleanProperty("ConfirmUnsavedChanges", false); }
			set { SetBooleanProperty("ConfirmUnsavedChanges", false, value); OptionChanged(); }
		}
		/// <summary>
		/// Default true. The description refers to LoadingText and a status bar section, neither of
		/// which this class reads.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the text defined by the ASPxGrid.LoadingText property is displayed as the StatusBarSectionType.Status section's value during round trips to the server.")
		]
		public bool ShowLoadingText { 
			get { return GetBooleanProperty("ShowLoadingText", true); }
			set { SetBooleanProperty("ShowLoadingText", true, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the changes made by the end user are canceled if he does not confirm them manually.")
		]
		public bool CancelChanges { 
			get { return GetBooleanProperty("CancelChanges", false); }
			set { SetBooleanProperty("CancelChanges", false, value); OptionChanged(); }
		}
		/// <summary>
		/// AutoDataSourceChanging and SynchronizeDataChanges further down are separate keys, both
		/// declared with default true; this class applies no rule between them.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the grid control should change information in the data source automatically.")
		]
		public bool AutoDataSourceChanging {
			get { return GetBooleanProperty("AutoDataSourceChanging", true); }
			set { SetBooleanProperty("AutoDataSourceChanging", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether view state information of the grid's internal Web controls should be persisted on a page.")
		]
		public bool EnableChildrenViewState {
			get { return GetBooleanProperty("EnableChildrenViewState", true); }
			set { SetBooleanProperty("EnableChildrenViewState", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the ASPxGrid sorts its data automatically or whether manual sorting can be applied.")
		]
		public bool AutoSorting { 
			get { return GetBooleanProperty("AutoSorting", true); }
			set { SetBooleanProperty("AutoSorting", true, value); OptionChanged(); }
		}
		/// <summary>
		/// ClientSideExpanding defaults to false. Like every setter here except
		/// EnableMultiSelection's, its setter calls the parameterless OptionChanged.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether expansion/collapse of group rows are carried out without generating a postback.")
		]
		public bool ClientSideExpanding { 
			get { return GetBooleanProperty("ClientSideExpanding", false); }
			set { SetBooleanProperty("ClientSideExpanding", false, value); OptionChanged(); }
		}
		/// <summary>
		/// ClearAll and Assign write SynchronizeHeight and SynchronizeWidth in opposite orders.
		/// Since no notification runs between those writes, the order has no effect.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether the grid performs synchronization between the total height of grid elements (such as items) and the height value set for the grid control.")
		]
		public bool SynchronizeHeight {
			get { return GetBooleanProperty("SynchronizeHeight", true); }
			set { SetBooleanProperty("SynchronizeHeight", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether the grid performs synchronization between the total width of grid elements (such as columns) and the width value set for the grid control.")
		]
		public bool SynchronizeWidth {
			get { return GetBooleanProperty("SynchronizeWidth", true); }
			set { SetBooleanProperty("SynchronizeWidth", true, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether grouping buttons are displayed within column headers.")
		]
		public bool EnableGroupingButtons { 
			get { return GetBooleanProperty("EnableGroupingButtons", false); }
			set { SetBooleanProperty("EnableGroupingButtons", false, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether multiple row selection is enabled in the ASPxGrid control.")
		]
		public bool EnableMultiSelection { 
			get { return GetBooleanProperty("EnableMultiSelection", false); }
			// Unlike every other setter in this class, this one passes its own name to
			// OptionChanged. ClearAll and Assign use the parameterless overload, so changes made
			// through them never report this name.
			set { SetBooleanProperty("EnableMultiSelection", false, value); OptionChanged("EnableMultiSelection"); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the grid automatically initializes a focused row.")
		]
		public bool InitializeFocusedRow {
			get { return GetBooleanProperty("InitializeFocusedRow", true); }
			set { SetBooleanProperty("InitializeFocusedRow", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether enabling an option of the ASPxGrid.NavigatorButtons, ASPxGrid.PagerButtons or the ASPxGrid.StatusBarSections property adds the corresponding bar item to the end of the collection or at its native position.")
		]
		public bool KeepRegularBarItemsOrder { 
			get { return GetBooleanProperty("KeepRegularBarItemsOrder", true); }
			set { SetBooleanProperty("KeepRegularBarItemsOrder", true, value); OptionChanged(); }
		}
		/// <summary>
		/// AutoEdit defaults to true and KeepEditing below defaults to false. They are unrelated
		/// keys to this class, so their combination is not checked here.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether the values of external bound controls are allowed to be modified immediately after the page load and that the grid control will automatically switch to edit mode when a user starts modifying the value of one.")
		]
		public bool AutoEdit {
			get { return GetBooleanProperty("AutoEdit", true); }
			set { SetBooleanProperty("AutoEdit", true, value); OptionChanged(); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the grid control is responsible for posting any changes made to its data to its data source.")
		]
		public bool SynchronizeDataChanges {
			get { return GetBooleanProperty("SynchronizeDataChanges", true); }
			set { SetBooleanProperty("SynchronizeDataChanges", true, value); OptionChanged(); }
		}
		/// <summary>
		/// CellSelection and EnableMultiSelection both default to false and are separate keys;
		/// setting one does not write the other.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether individual cells can be selected within the focused row.")
		]
		public bool CellSelection {
			get { return GetBooleanProperty("CellSelection", false); }
			set { SetBooleanProperty("CellSelection", false, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the grid stays in edit mode (if edit mode is currently active) when focus is moved to another data row. ")
		]
		public bool KeepEditing {
			get { return GetBooleanProperty("KeepEditing", false); }
			set { SetBooleanProperty("KeepEditing", false, value); OptionChanged(); }
		}
		/// <summary>
		/// KeepRestoredItems is a boolean even though its description speaks of how items are
		/// managed, so true and false are the only two modes stored.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying how the grid manages its collection of items when processing a postback.")
		]
		public bool KeepRestoredItems {
			get { return GetBooleanProperty("KeepRestoredItems", false); }
			set { SetBooleanProperty("KeepRestoredItems", false, value); OptionChanged(); }
		}
		/// <summary>
		/// AutoIncrementKeyField is only stored here; this class performs no increment itself.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value indicating whether the key field value is incremented automatically when new rows are added to the grid control.")
		]
		public bool AutoIncrementKeyField {
			get { return GetBooleanProperty("AutoIncrementKeyField", false); }
			set { SetBooleanProperty("AutoIncrementKeyField", false, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying how grouping rows are identified within the grid.")
		]
		public bool UseExtendedGroupRowKeys {
			get { return GetBooleanProperty("UseExtendedGroupRowKeys", false); }
			set { SetBooleanProperty("UseExtendedGroupRowKeys", false, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether the grid uses fixed page navigation mode.")
		]
		public bool FixedPageNavigation {
			get { return GetBooleanProperty("FixedPageNavigation", false); }
			set { SetBooleanProperty("FixedPageNavigation", false, value); OptionChanged(); }
		}
		/// <summary>
		/// HideGroupedColumns is declared with default true, so ClearAll moves it away from its
		/// default. For false-default options such as KeepWidth, ClearAll writes the default back.
		/// </summary>
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether grouping columns are displayed within the grid.")
		]
		public bool HideGroupedColumns {
			get { return GetBooleanProperty("HideGroupedColumns", true); }
			set { SetBooleanProperty("HideGroupedColumns", true, value); OptionChanged(); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether a postback should be generated when an end user presses a key while the grid has focus.")
		]
		public bool PostBackOnKeyPress {
			get { return GetBooleanProperty("PostBackOnKeyPress", false); }
			set { SetBooleanProperty("PostBackOnKeyPress", false, value); OptionChanged(); }
		}
		/// <summary>
		/// KeepWidth defaults to false and is stored independently of EnableColumnSizing and
		/// SynchronizeWidth.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value which specifies whether the grid's width can be changed by end users (by dragging columns' headers to resize them) at runtime.")
		]
		public bool KeepWidth {
			get { return GetBooleanProperty("KeepWidth", false); }
			set { SetBooleanProperty("KeepWidth", false, value); OptionChanged(); }
		}
		/// <summary>
		/// Default false. The flag is stored as it is, and this class does no processing of cell
		/// values.
		/// </summary>
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether the grid keeps any values in its cells that are HTML as HTML, or instead strips out the HTML markers from it.")
		]
		public bool EnableHtmlTagsInValues {
			get { return GetBooleanProperty("EnableHtmlTagsInValues", false); }
			set { SetBooleanProperty("EnableHtmlTagsInValues", false, value); OptionChanged(); }
		}
		/// <summary>
		/// The property and its enum type share the name ClientSideInitialization. Inside this
		/// class, C# resolves ClientSideInitialization.Automatic to the enum member, which is why
		/// the accessors can use the bare type name.
		/// </summary>
		[
		DefaultValue(ClientSideInitialization.Automatic),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies the manner in which the grid object is initialized on the client side.")
		]
		public ClientSideInitialization ClientSideInitialization {
			// GetEnumProperty's result is cast back to the enum type. The key and the default
			// Automatic are repeated in the setter, ClearAll and Assign.
			get { return (ClientSideInitialization)GetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic); }
			set { SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, value); OptionChanged(); }
		}
		[
		DefaultValue(FireCustomRenderEvents.BeforeDefaultRender),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies the manner in which custom render events will fire on the client side.")
		]
		public FireCustomRenderEvents FireCustomRenderEvents {
			// This follows the same shape as ClientSideInitialization, with BeforeDefaultRender as
			// the default in the attribute, both accessors, ClearAll and Assign.
			get { return (FireCustomRenderEvents)GetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender); }
			set { SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, value); OptionChanged(); }
		}
		#endregion

		public BehaviorOptions() {}
		/// <summary>
		/// Passes the owner to the base Options constructor; this class declares no owner field of
		/// its own.
		/// </summary>
		public BehaviorOptions(IOptionsOwner owner)
			: base(owner) {}

		private void OptionChangedEx() {
			ASPxGrid asPxGrid = owner as ASPxGrid;
			if(asPxGrid != null)
				asPxGrid.ResetRowListCreated();
		}
		/// <summary>
		/// Turns off every boolean option it lists, regardless of its default. After ClearAll,
		/// EnableSorting (default true) reads false and AutoExpand (default false) stays false.
		/// PostBackOnRowDblClick is not in the list and keeps its current value.
		/// </summary>
		public override void ClearAll() {
			// The arguments are key, declared default and value to store. Only the third argument
			// is the new value, and it is false on every boolean line.
			SetBooleanProperty("EnableHeaderClick", true, false);
			SetBooleanProperty("EnableSorting", true, false);
			SetBooleanProperty("EnableMultiSorting", true, false);
			SetBooleanProperty("EnableHeaderDragging", true, false);
			SetBooleanProperty("EnableGrouping", true, false);
			SetBooleanProperty("EnableColumnMoving", true, false);
			SetBooleanProperty("EnableColumnSizing", true, false);
			SetBooleanProperty("EnableRowDblClick", true, false);
			SetBooleanProperty("EnableFocusedRowClick", true, false);
			SetBooleanProperty("PostBackOnFocusedChanged", false, false);
			SetBooleanProperty("AutoExpand", false, false);
			SetBooleanProperty("AutoCollapse", false, false);
			SetBooleanProperty("AllowInsert", true, false);
			SetBooleanProperty("AllowAppend", true, false);
			SetBooleanProperty("AllowEdit", true, false);
			SetBooleanProperty("AllowDelete", true, false);
			SetBooleanProperty("CaseSensitiveSorting", true, false);
			SetBooleanProperty("ConfirmDelete", true, false);
			SetBooleanProperty("ConfirmUnsavedChanges", false, false);
			SetBooleanProperty("ShowLoadingText", true, false);
			SetBooleanProperty("CancelChanges", false, false);
			SetBooleanProperty("AutoDataSourceChanging", true, false);
			SetBooleanProperty("EnableChildrenViewState", true, false);
			SetBooleanProperty("AutoSorting", true, false);
			SetBooleanProperty("ClientSideExpanding", false, false);
			SetBooleanProperty("SynchronizeWidth", true, false);
			SetBooleanProperty("SynchronizeHeight", true, false);
			SetBooleanProperty("EnableGroupingButtons", false, false);
			// EnableMultiSelection is cleared through SetBooleanProperty, bypassing its setter, so
			// the setter's named OptionChanged call does not run here.
			SetBooleanProperty("EnableMultiSelection", false, false);
			SetBooleanProperty("InitializeFocusedRow", true, false);
			SetBooleanProperty("KeepRegularBarItemsOrder", true, false);
			SetBooleanProperty("AutoEdit", true, false);
			SetBooleanProperty("SynchronizeDataChanges", true, false);
			SetBooleanProperty("CellSelection", false, false);
			SetBooleanProperty("KeepEditing", false, false);
			SetBooleanProperty("KeepRestoredItems", false, false);
			SetBooleanProperty("AutoIncrementKeyField", false, false);
			SetBooleanProperty("UseExtendedGroupRowKeys", false, false);
			SetBooleanProperty("FixedPageNavigation", false, false);
			SetBooleanProperty("HideGroupedColumns", true, false);
			SetBooleanProperty("PostBackOnKeyPress", false, false);
			SetBooleanProperty("KeepWidth", false, false);
			SetBooleanProperty("EnableHtmlTagsInValues", false, false);
			// The enum options have no off member, so clearing writes their defaults, Automatic
			// and BeforeDefaultRender, as the value.
			SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, ClientSideInitialization.Automatic);
			SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, FireCustomRenderEvents.BeforeDefaultRender);
			// The writes above call SetBooleanProperty and SetEnumProperty directly instead of the
			// property setters, which would each call OptionChanged. This single call reports the
			// whole batch once.
			OptionChanged();
		}

		/// <summary>
		/// Copies each option of another BehaviorOptions by reading its public getters and writing
		/// the values under the same keys and defaults. A null source, or an Options of a different
		/// type, fails the as-cast. The method then returns without changing anything and without
		/// calling OptionChanged.
		/// </summary>
		public override void Assign(Options source) {
			BehaviorOptions sourceGridLook = source as BehaviorOptions;
			if(sourceGridLook != null) {
				// Each line keeps this object's own default literal and takes only the value from
				// the source. PostBackOnRowDblClick is not copied, so it keeps this object's
				// value.
				SetBooleanProperty("EnableHeaderClick", true, sourceGridLook.EnableHeaderClick);
				SetBooleanProperty("EnableSorting", true, sourceGridLook.EnableSorting);
				SetBooleanProperty("EnableMultiSorting", true, sourceGridLook.EnableMultiSorting);
				SetBooleanProperty("EnableHeaderDragging", true, sourceGridLook.EnableHeaderDragging);
				SetBooleanProperty("EnableGrouping", true, sourceGridLook.EnableGrouping);
				SetBooleanProperty("EnableColumnMoving", true, sourceGridLook.EnableColumnMoving);
				SetBooleanProperty("EnableColumnSizing", true, sourceGridLook.EnableColumnSizing);
				SetBooleanProperty("EnableRowDblClick", true, sourceGridLook.EnableRowDblClick);
				SetBooleanProperty("EnableFocusedRowClick", true, sourceGridLook.EnableFocusedRowClick);
				SetBooleanProperty("PostBackOnFocusedChanged", false, sourceGridLook.PostBackOnFocusedChanged);
				SetBooleanProperty("AutoExpand", false, sourceGridLook.AutoExpand);
				SetBooleanProperty("AutoCollapse", false, sourceGridLook.AutoCollapse);
				SetBooleanProperty("AllowInsert", true, sourceGridLook.AllowInsert);
				SetBooleanProperty("AllowAppend", true, sourceGridLook.AllowAppend);
				SetBooleanProperty("AllowEdit", true, sourceGridLook.AllowEdit);
				SetBooleanProperty("AllowDelete", true, sourceGridLook.AllowDelete);
				SetBooleanProperty("CaseSensitiveSorting", true, sourceGridLook.CaseSensitiveSorting);
				SetBooleanProperty("ConfirmDelete", true, sourceGridLook.ConfirmDelete);
				SetBooleanProperty("ConfirmUnsavedChanges", false, sourceGridLook.ConfirmUnsavedChanges);
				SetBooleanProperty("ShowLoadingText", true, sourceGridLook.ShowLoadingText);
				SetBooleanProperty("CancelChanges", false, sourceGridLook.CancelChanges);
				SetBooleanProperty("AutoDataSourceChanging", true, sourceGridLook.AutoDataSourceChanging);
				SetBooleanProperty("EnableChildrenViewState", true, sourceGridLook.EnableChildrenViewState);
				SetBooleanProperty("AutoSorting", true, sourceGridLook.AutoSorting);
				SetBooleanProperty("ClientSideExpanding", false, sourceGridLook.ClientSideExpanding);
				SetBooleanProperty("SynchronizeHeight", true, sourceGridLook.SynchronizeHeight);
				SetBooleanProperty("SynchronizeWidth", true, sourceGridLook.SynchronizeWidth);
				SetBooleanProperty("EnableGroupingButtons", false, sourceGridLook.EnableGroupingButtons);
				// As in ClearAll, the named OptionChanged call in the EnableMultiSelection setter
				// is bypassed; only the parameterless call at the end runs.
				SetBooleanProperty("EnableMultiSelection", false, sourceGridLook.EnableMultiSelection);
				SetBooleanProperty("InitializeFocusedRow", true, sourceGridLook.InitializeFocusedRow);
				SetBooleanProperty("KeepRegularBarItemsOrder", true, sourceGridLook.KeepRegularBarItemsOrder);
				SetBooleanProperty("AutoEdit", true, sourceGridLook.AutoEdit);
				SetBooleanProperty("SynchronizeDataChanges", true, sourceGridLook.SynchronizeDataChanges);
				SetBooleanProperty("CellSelection", false, sourceGridLook.CellSelection);
				SetBooleanProperty("KeepEditing", false, sourceGridLook.KeepEditing);
				SetBooleanProperty("KeepRestoredItems", false, sourceGridLook.KeepRestoredItems);
				SetBooleanProperty("AutoIncrementKeyField", false, sourceGridLook.AutoIncrementKeyField);
				SetBooleanProperty("UseExtendedGroupRowKeys", false, sourceGridLook.UseExtendedGroupRowKeys);
				SetBooleanProperty("FixedPageNavigation", false, sourceGridLook.FixedPageNavigation);
				SetBooleanProperty("HideGroupedColumns", true, sourceGridLook.HideGroupedColumns);
				SetBooleanProperty("PostBackOnKeyPress", false, sourceGridLook.PostBackOnKeyPress);
				SetBooleanProperty("KeepWidth", false, sourceGridLook.KeepWidth);
				SetBooleanProperty("EnableHtmlTagsInValues", false, sourceGridLook.EnableHtmlTagsInValues);
				// Enum options are copied as values, so after Assign this object reports the
				// source's ClientSideInitialization and FireCustomRenderEvents.
				SetEnumProperty("ClientSideInitialization", ClientSideInitialization.Automatic, sourceGridLook.ClientSideInitialization);
				SetEnumProperty("FireCustomRenderEvents", FireCustomRenderEvents.BeforeDefaultRender, sourceGridLook.FireCustomRenderEvents);
				// This call sits inside the if, so the single notification fires only when a copy
				// actually happened.
				OptionChanged();
			}
		}
	}
}
