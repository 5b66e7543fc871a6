/*
 * Exposes a grid's client-side event handlers as design-time properties, each a thin pass-through
 * to the base class's GetEventHandler and SetEventHandler calls, keyed by a string literal equal
 * to the property name. The class keeps no storage of its own, so whatever the base class holds
 * under those keys is the entire state. Assign fills one instance from another: it lets the base
 * class copy its part first, then copies every handler property declared here one by one.
 * GetClientScriptObjectClass hands the base class the grid's client script object class name
 * through an override.
 */
namespace DevExpress.Web.ASPxGrid {
	using System.Web.UI;
	using System.ComponentModel;
	using DevExpress.Web.ASPxDataControls;

	/// <summary>
	/// Declares no fields, so an instance is only names and designer metadata laid over the base
	/// class's key-based storage; two instances differ only in what their base parts hold.
	/// </summary>
	public class ASPxGridClientSideEvents : ASPxGridClientSideEventsBase {
		/// <summary>
		/// The same four attributes repeat on every property below. DefaultValue("") tells
		/// designers and serializers the empty value is the default. NotifyParentProperty(true)
		/// makes a designer edit here also mark the owning property as changed.
		/// PersistenceMode.InnerProperty writes the value as a nested element inside the parent's
		/// markup tag instead of as a tag attribute. The Description text is shown in the property
		/// grid and has no runtime effect.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.Init event.")]
		public ClientSideEventHandler Init {
			// The literal "Init" is the key the base class is asked for; the getter, the setter
			// and the Init line in Assign must all agree on it. Renaming the property without
			// editing the literal keeps the old key in use.
			get { return GetEventHandler("Init"); }
			// Writes under the same literal the getter reads. If the two literals ever differed, a
			// value set here would not be the value read back.
			set { SetEventHandler("Init", value); }
		}

		/// <summary>
		/// BeforeNewRow and AfterNewRow pass different literals, so the base class can tell the two
		/// apart. The same holds for every Before/After and Changing/Changed pair below; copying a
		/// property block without editing both literals would make two properties share one key.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeNewRow event.")]
		public ClientSideEventHandler BeforeNewRow {
			get { return GetEventHandler("BeforeNewRow"); }
			set { SetEventHandler("BeforeNewRow", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterNewRow event.")]
		public ClientSideEventHandler AfterNewRow {
			get { return GetEventHandler("AfterNewRow"); }
			set { SetEventHandler("AfterNewRow", value); }
		}

		/// <summary>
		/// The edit, update, cancel and delete pairs that follow are built exactly like the new-row
		/// pair. Each pair is two independent entries, and nothing in this class enforces that both
		/// or neither are set.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeStartEdit event.")]
		public ClientSideEventHandler BeforeStartEdit {
			get { return GetEventHandler("BeforeStartEdit"); }
			set { SetEventHandler("BeforeStartEdit", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterStartEdit event.")]
		public ClientSideEventHandler AfterStartEdit {
			get { return GetEventHandler("AfterStartEdit"); }
			set { SetEventHandler("AfterStartEdit", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeUpdate event.")]
		public ClientSideEventHandler BeforeUpdate {
			get { return GetEventHandler("BeforeUpdate"); }
			set { SetEventHandler("BeforeUpdate", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterUpdate event.")]
		public ClientSideEventHandler AfterUpdate {
			get { return GetEventHandler("AfterUpdate"); }
			set { SetEventHandler("AfterUpdate", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeCancel event.")]
		public ClientSideEventHandler BeforeCancel {
			get { return GetEventHandler("BeforeCancel"); }
			set { SetEventHandler("BeforeCancel", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterCancel event.")]
		public ClientSideEventHandler AfterCancel {
			get { return GetEventHandler("AfterCancel"); }
			set { SetEventHandler("AfterCancel", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeDelete event.")]
		public ClientSideEventHandler BeforeDelete {
			get { return GetEventHandler("BeforeDelete"); }
			set { SetEventHandler("BeforeDelete", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterDelete event.")]
		public ClientSideEventHandler AfterDelete {
			get { return GetEventHandler("AfterDelete"); }
			set { SetEventHandler("AfterDelete", value); }
		}

		/// <summary>
		/// ValidateColumnValue is a single property with no Before/After partner, and it is
		/// accessed by its own key like the rest.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ValidateColumnValue event.")]
		public ClientSideEventHandler ValidateColumnValue {
			get { return GetEventHandler("ValidateColumnValue"); }
			set { SetEventHandler("ValidateColumnValue", value); }
		}

		/// <summary>
		/// The four focus properties split into row and column Changing/Changed pairs, each under
		/// its own literal. Assign copies them in the same order, though the order has no effect
		/// there.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanging event.")]
		public ClientSideEventHandler FocusedRowChanging {
			get { return GetEventHandler("FocusedRowChanging"); }
			set { SetEventHandler("FocusedRowChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanged event.")]
		public ClientSideEventHandler FocusedRowChanged {
			get { return GetEventHandler("FocusedRowChanged"); }
			set { SetEventHandler("FocusedRowChanged", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedColumnChanging event.")]
		public ClientSideEventHandler FocusedColumnChanging {
			get { return GetEventHandler("FocusedColumnChanging"); }
			set { SetEventHandler("FocusedColumnChanging", value); }
		}

		/// <summary>
		/// This attribute's Description wording differs from most of its neighbours. Only the key
		/// literal in the accessors matters at runtime, so the wording can be edited freely.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.FocusedColumnChanged event.")] 
		public ClientSideEventHandler FocusedColumnChanged {
			get { return GetEventHandler("FocusedColumnChanged"); }
			set { SetEventHandler("FocusedColumnChanged", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FirstVisibleRowChanging event.")]
		public ClientSideEventHandler FirstVisibleRowChanging {
			get { return GetEventHandler("FirstVisibleRowChanging"); }
			set { SetEventHandler("FirstVisibleRowChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.FirstVisibleRowChanged event.")] 
		public ClientSideEventHandler FirstVisibleRowChanged {
			get { return GetEventHandler("FirstVisibleRowChanged"); }
			set { SetEventHandler("FirstVisibleRowChanged", value); }
		}
		
		/// <summary>
		/// CompareRows follows the common pattern. Nothing here restricts what a handler assigned
		/// to it must contain; any such rule lives outside this class.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CompareRows event.")] 
		public ClientSideEventHandler CompareRows {
			get { return GetEventHandler("CompareRows"); }
			set { SetEventHandler("CompareRows", value); }
		}

		/// <summary>
		/// The header, grouping-button, row, bar-button, row-button, expand-button and
		/// search-button click properties that follow each use a distinct literal. Adding another
		/// click handler needs a new property and a new line in Assign.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderClick event.")]
		public ClientSideEventHandler HeaderClick {
			get { return GetEventHandler("HeaderClick"); }
			set { SetEventHandler("HeaderClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderDragEnd event.")]
		public ClientSideEventHandler HeaderDragEnd {
			get { return GetEventHandler("HeaderDragEnd"); }
			set { SetEventHandler("HeaderDragEnd", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupingButtonClick event.")]
		public ClientSideEventHandler GroupingButtonClick {
			get { return GetEventHandler("GroupingButtonClick"); }
			set { SetEventHandler("GroupingButtonClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowClick event.")]
		public ClientSideEventHandler RowClick {
			get { return GetEventHandler("RowClick"); }
			set { SetEventHandler("RowClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowDblClick event.")]
		public ClientSideEventHandler RowDblClick {
			get { return GetEventHandler("RowDblClick"); }
			set { SetEventHandler("RowDblClick", value); }
		}

		/// <summary>
		/// FocusedRowClick is stored under its own key, separate from RowClick and RowDblClick, so
		/// setting one leaves the other two as they were.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler for a client grid's ASPxGrid.FocusedRowClick event to be specified.")]
		public ClientSideEventHandler FocusedRowClick {
			get { return GetEventHandler("FocusedRowClick"); }
			set { SetEventHandler("FocusedRowClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BarButtonClick event.")]
		public ClientSideEventHandler BarButtonClick {
			get { return GetEventHandler("BarButtonClick"); }
			set { SetEventHandler("BarButtonClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowButtonClick event.")]
		public ClientSideEventHandler RowButtonClick {
			get { return GetEventHandler("RowButtonClick"); }
			set { SetEventHandler("RowButtonClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ExpandButtonClick event.")]
		public ClientSideEventHandler ExpandButtonClick {
			get { return GetEventHandler("ExpandButtonClick"); }
			set { SetEventHandler("ExpandButtonClick", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.SearchButtonClick event.")]
		public ClientSideEventHandler SearchButtonClick {
			get { return GetEventHandler("SearchButtonClick"); }
			set { SetEventHandler("SearchButtonClick", value); }
		}

		/// <summary>
		/// The sorting, grouping-index, moving, width and page-size properties come in
		/// Changing/Changed pairs. Each half is a separate key, so assigning only the Changing half
		/// leaves the Changed half at whatever value it already had.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorting event.")]
		public ClientSideEventHandler ColumnSorting {
			get { return GetEventHandler("ColumnSorting"); }
			set { SetEventHandler("ColumnSorting", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorted event.")]
		public ClientSideEventHandler ColumnSorted {
			get { return GetEventHandler("ColumnSorted"); }
			set { SetEventHandler("ColumnSorted", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanging event.")]
		public ClientSideEventHandler GroupIndexChanging {
			get { return GetEventHandler("GroupIndexChanging"); }
			set { SetEventHandler("GroupIndexChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanged event.")]
		public ClientSideEventHandler GroupIndexChanged {
			get { return GetEventHandler("GroupIndexChanged"); }
			set { SetEventHandler("GroupIndexChanged", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnMoving event.")]
		public ClientSideEventHandler ColumnMoving {
			get { return GetEventHandler("ColumnMoving"); }
			set { SetEventHandler("ColumnMoving", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ColumnMoved event.")] 
		public ClientSideEventHandler ColumnMoved {
			get { return GetEventHandler("ColumnMoved"); }
			set { SetEventHandler("ColumnMoved", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ColumnWidthChanging event.")]
		public ClientSideEventHandler ColumnWidthChanging {
			get { return GetEventHandler("ColumnWidthChanging"); }
			set { SetEventHandler("ColumnWidthChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ColumnWidthChanged event.")]
		public ClientSideEventHandler ColumnWidthChanged {
			get { return GetEventHandler("ColumnWidthChanged"); }
			set { SetEventHandler("ColumnWidthChanged", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.PageSizeChanging event.")]
		public ClientSideEventHandler PageSizeChanging {
			get { return GetEventHandler("PageSizeChanging"); }
			set { SetEventHandler("PageSizeChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.PageSizeChanged event.")]
		public ClientSideEventHandler PageSizeChanged {
			get { return GetEventHandler("PageSizeChanged"); }
			set { SetEventHandler("PageSizeChanged", value); }
		}

		/// <summary>
		/// RowExpanding/RowExpanded and RowSelectedChanging/RowSelectedChanged repeat the paired
		/// pattern with their own literals.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowExpanding event.")]
		public ClientSideEventHandler RowExpanding {
			get { return GetEventHandler("RowExpanding"); }
			set { SetEventHandler("RowExpanding", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.RowExpanded event.")] 
		public ClientSideEventHandler RowExpanded {
			get { return GetEventHandler("RowExpanded"); }
			set { SetEventHandler("RowExpanded", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowSelectedChanging event.")]
		public ClientSideEventHandler RowSelectedChanging {
			get { return GetEventHandler("RowSelectedChanging"); }
			set { SetEventHandler("RowSelectedChanging", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.RowSelectedChanged event.")]
		public ClientSideEventHandler RowSelectedChanged {
			get { return GetEventHandler("RowSelectedChanged"); }
			set { SetEventHandler("RowSelectedChanged", value); }
		}

		/// <summary>
		/// CustomSummary and CompleteSummary are two separate keys. Their server-side argument
		/// types share no link with these properties in the code here.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomSummary event.")]
		public ClientSideEventHandler CustomSummary {
			get { return GetEventHandler("CustomSummary"); }
			set { SetEventHandler("CustomSummary", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CompleteSummary event.")]
		public ClientSideEventHandler CompleteSummary {
			get { return GetEventHandler("CompleteSummary"); }
			set { SetEventHandler("CompleteSummary", value); }
		}

		/// <summary>
		/// The search pair uses the literals "BeforeSearch" and "AfterSearch". They are distinct
		/// from the "SearchButtonClick" key above, so the three are set independently.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.BeforeSearch event.")]
		public ClientSideEventHandler BeforeSearch {
			get { return GetEventHandler("BeforeSearch"); }
			set { SetEventHandler("BeforeSearch", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterSearch event.")]
		public ClientSideEventHandler AfterSearch {
			get { return GetEventHandler("AfterSearch"); }
			set { SetEventHandler("AfterSearch", value); }
		}

		/// <summary>
		/// CustomRenderCell starts a run of rendering properties that ends at CustomRenderPreview.
		/// Each new member of the run needs matching getter and setter literals plus a line in
		/// Assign; otherwise copying a configuration leaves that handler with the destination's old
		/// value.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderCell event.")]
		public ClientSideEventHandler CustomRenderCell {
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderEditCell event.")]
		public ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderHeader event.")]
		public ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderFooter event.")]
		public ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupItem event.")]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}
		
		/// <summary>
		/// Rendering properties whose names end in "Btn" keep that short spelling in both the
		/// property and the key literal. Expanding the name in one place but not the other would
		/// change which key is used.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderRowBtn event.")]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderBarBtn event.")]
		public ClientSideEventHandler CustomRenderBarBtn {
			get { return GetEventHandler("CustomRenderBarBtn"); }
			set { SetEventHandler("CustomRenderBarBtn", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderPageIndexBtn event.")]
		public ClientSideEventHandler CustomRenderPageIndexBtn {
			get { return GetEventHandler("CustomRenderPageIndexBtn"); }
			set { SetEventHandler("CustomRenderPageIndexBtn", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderExpandBtn event.")]
		public ClientSideEventHandler CustomRenderExpandBtn {
			get { return GetEventHandler("CustomRenderExpandBtn"); }
			set { SetEventHandler("CustomRenderExpandBtn", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderStatusBarSection event.")]
		public ClientSideEventHandler CustomRenderStatusBarSection {
			get { return GetEventHandler("CustomRenderStatusBarSection"); }
			set { SetEventHandler("CustomRenderStatusBarSection", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CustomRenderTitle event.")]
		public ClientSideEventHandler CustomRenderTitle {
			get { return GetEventHandler("CustomRenderTitle"); }
			set { SetEventHandler("CustomRenderTitle", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupPanel event.")]
		public ClientSideEventHandler CustomRenderGroupPanel {
			get { return GetEventHandler("CustomRenderGroupPanel"); }
			set { SetEventHandler("CustomRenderGroupPanel", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderPreview event.")]
		public ClientSideEventHandler CustomRenderPreview {
			get { return GetEventHandler("CustomRenderPreview"); }
			set { SetEventHandler("CustomRenderPreview", value); }
		}

		/// <summary>
		/// BindCell starts the binding run, which ends at BindStatusBarSection and is accessed
		/// through the same string-keyed calls as every other property.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindCell event.")]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindEditCell event.")]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindGroupingCell event.")]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindPreview event.")]
		public ClientSideEventHandler BindPreview {
			get { return GetEventHandler("BindPreview"); }
			set { SetEventHandler("BindPreview", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindStatusBarSection event.")]
		public ClientSideEventHandler BindStatusBarSection {
			get { return GetEventHandler("BindStatusBarSection"); }
			set { SetEventHandler("BindStatusBarSection", value); }
		}

		/// <summary>
		/// GetCellValue, GetEditValue and GetGroupingText form the last value-related group. Their
		/// keys are plain property names, like all the others.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetCellValue event.")]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GetEditValue event.")]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}

		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetGroupingText event.")]
		public ClientSideEventHandler GetGroupingText {
			get { return GetEventHandler("GetGroupingText"); }
			set { SetEventHandler("GetGroupingText", value); }
		}

		/// <summary>
		/// ItemRendered is the last declared property and the last line of Assign. Keeping
		/// declaration order and Assign order aligned makes a missing copy line easy to spot.
		/// </summary>
		[DefaultValue(""), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), DescriptionAttribute("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ItemRendered event.")]
		public ClientSideEventHandler ItemRendered {
			get { return GetEventHandler("ItemRendered"); }
			set { SetEventHandler("ItemRendered", value); }
		}

		/// <summary>
		/// Hands the owner to the base class unchanged. Because this class declares no fields, no
		/// further setup is needed.
		/// </summary>
		public ASPxGridClientSideEvents(IClientSideEventsOwner owner) : base(owner) {
		}

		/// <summary>
		/// Copies another configuration into this one. The base class's own settings are copied
		/// first, then each grid handler is read from the source and written here through the
		/// property accessors. A source of any other ClientSideEvents type gets only the base part
		/// copied.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			// Runs before the type check so the base-level part is copied even when source turns
			// out not to be a grid events object.
			base.Assign(source);
			// The as operator yields null both for a null source and for a source of another
			// ClientSideEvents subclass, so one check covers both cases.
			ASPxGridClientSideEvents src = source as ASPxGridClientSideEvents;
			// On an early return the grid handlers on this instance are left untouched, not
			// cleared. Handlers assigned earlier survive an Assign from a non-grid source.
			if(src == null) return;
			// Each line reads through the source's getter and writes through this instance's
			// setter, so both sides go through the same key-based base calls as ordinary property
			// use.
			Init = src.Init;
			BeforeNewRow = src.BeforeNewRow;
			AfterNewRow = src.AfterNewRow;
			BeforeStartEdit = src.BeforeStartEdit;
			AfterStartEdit = src.AfterStartEdit;
			BeforeUpdate = src.BeforeUpdate;
			// No assignment here reads anything another one writes, so the order of these lines
			// has no effect on the result.
			AfterUpdate  = src.AfterUpdate;
			BeforeCancel = src.BeforeCancel;
			AfterCancel = src.AfterCancel;
			BeforeDelete = src.BeforeDelete;
			AfterDelete = src.AfterDelete;
			ValidateColumnValue = src.ValidateColumnValue;
			FocusedRowChanging = src.FocusedRowChanging;
			FocusedRowChanged = src.FocusedRowChanged;
			FocusedColumnChanging = src.FocusedColumnChanging;
			FocusedColumnChanged = src.FocusedColumnChanged;
			FirstVisibleRowChanging = src.FirstVisibleRowChanging;
			FirstVisibleRowChanged = src.FirstVisibleRowChanged;
			CompareRows = src.CompareRows;
			HeaderClick = src.HeaderClick;
			HeaderDragEnd = src.HeaderDragEnd;
			GroupingButtonClick = src.GroupingButtonClick;
			RowClick = src.RowClick;
			RowDblClick = src.RowDblClick;
			FocusedRowClick = src.FocusedRowClick;
			BarButtonClick = src.BarButtonClick;
			RowButtonClick = src.RowButtonClick;
			ExpandButtonClick = src.ExpandButtonClick;
			SearchButtonClick = src.SearchButtonClick;
			ColumnSorting = src.ColumnSorting;
			ColumnSorted = src.ColumnSorted;
			GroupIndexChanging = src.GroupIndexChanging;
			GroupIndexChanged = src.GroupIndexChanged;
			ColumnMoving = src.ColumnMoving;
			ColumnMoved = src.ColumnMoved;
			ColumnWidthChanging = src.ColumnWidthChanging;
			ColumnWidthChanged = src.ColumnWidthChanged;
			PageSizeChanging = src.PageSizeChanging;
			PageSizeChanged = src.PageSizeChanged;
			RowExpanding = src.RowExpanding;
			RowExpanded = src.RowExpanded;
			RowSelectedChanging = src.RowSelectedChanging;
			RowSelectedChanged = src.RowSelectedChanged;
			CustomSummary = src.CustomSummary;
			CompleteSummary = src.CompleteSummary;
			BeforeSearch = src.BeforeSearch;
			AfterSearch = src.AfterSearch;
			// The rendering handlers are copied in the same order they are declared.
			CustomRenderCell = src.CustomRenderCell;
			CustomRenderEditCell = src.CustomRenderEditCell;
			CustomRenderHeader = src.CustomRenderHeader;
			CustomRenderFooter = src.CustomRenderFooter;
			CustomRenderGroupItem = src.CustomRenderGroupItem;
			CustomRenderRowBtn = src.CustomRenderRowBtn;
			CustomRenderBarBtn = src.CustomRenderBarBtn;
			CustomRenderPageIndexBtn = src.CustomRenderPageIndexBtn;
			CustomRenderExpandBtn = src.CustomRenderExpandBtn;
			CustomRenderStatusBarSection = src.CustomRenderStatusBarSection;
			CustomRenderTitle = src.CustomRenderTitle;
			CustomRenderGroupPanel = src.CustomRenderGroupPanel;
			CustomRenderPreview = src.CustomRenderPreview;
			// The binding and value handlers follow the same one-line-per-property rule. A
			// property declared above but left out here keeps the destination's previous handler
			// after Assign.
			BindCell = src.BindCell;
			BindEditCell = src.BindEditCell;
			BindGroupingCell = src.BindGroupingCell;
			BindPreview = src.BindPreview;
			BindStatusBarSection = src.BindStatusBarSection;
			GetCellValue = src.GetCellValue;
			GetEditValue = src.GetEditValue;
			GetGroupingText = src.GetGroupingText;
			// Last copied handler. A property added to the class must also get a line in this
			// list.
			ItemRendered = src.ItemRendered;
		}

		/// <summary>
		/// Supplies the grid's client script object class name through a constant on ASPxGrid.
		/// Every instance of this class returns the same value.
		/// </summary>
		protected override string GetClientScriptObjectClass() { 
			return ASPxGrid.GridClientScriptObjectClass; 
		}
	}
}
