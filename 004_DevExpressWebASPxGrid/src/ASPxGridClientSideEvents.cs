/*
 * Holds the grid's client event handlers on the server, with one property per client event. Each
 * property reads and writes its handler through the inherited GetEventHandler and SetEventHandler,
 * using a string key equal to the property's own name. This class holds no handler state itself;
 * the ClientSideEvents base, built with the owner given to the constructor, keeps it all.
 * EventNeedsScript answers false for four event names tied to the embedded data navigator and true
 * for every other name. Assign copies every handler from another grid event set after the base
 * copy, and GetClientScriptObjectClass takes the client class name from ASPxGrid.
 */
using System.ComponentModel;
using System.Web.UI;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxGrid {
	/// <summary>
	/// The class declares no fields, so each handler lives in the base storage under its string
	/// key. Two properties that passed the same key would read and write one shared handler, so
	/// each key here is unique and matches its property name.
	/// </summary>
	public class ASPxGridClientSideEvents : ClientSideEvents {
		/// <summary>
		/// The owner goes straight to the base constructor and is not kept here; this class adds no
		/// setup of its own.
		/// </summary>
		public ASPxGridClientSideEvents(IClientSideEventsOwner owner) : base(owner) { }

		/// <summary>
		/// Override consulted by the base per event name. It answers false only for the four names
		/// listed and true for any other string, including names no property here uses.
		/// </summary>
		protected override bool EventNeedsScript(string eventName) {
			// C# string inequality is ordinal and case-sensitive, so "custombarbtn"-style case
			// variants or a null name all fall through to true. The four names are exactly the
			// ones whose Description attributes point at the embedded data navigator rather than
			// the grid itself.
			return eventName != "CustomRenderBarBtn" && eventName != "CustomRenderPageIndexBtn" &&
				eventName != "CustomRenderStatusBarSection" && eventName != "BindStatusBarSection";
		}
		/// <summary>
		/// First of the handler properties, which all share one pattern. NotifyParentProperty(true)
		/// tells the designer that an edit here changes the owning events property.
		/// PersistenceMode.InnerProperty writes the handler as a nested element in page markup, not
		/// as an attribute.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.Init event.")]
		[DefaultValue("")]
		public ClientSideEventHandler Init {
			// The key must stay identical to the property name and to the name used in Assign.
			// Renaming the property alone keeps the old key, so stored markup and script lookups
			// still use the old string.
			get { return GetEventHandler("Init"); }
			// The setter uses the same literal key as the getter; if the two strings ever differ,
			// a value set here would not come back from the getter.
			set { SetEventHandler("Init", value); }
		}
		/// <summary>
		/// BeforeNewRow and AfterNewRow are separate keys, so setting one leaves its partner
		/// unchanged; the same holds for every Before/After pair below.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeNewRow event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BeforeNewRow {
			get { return GetEventHandler("BeforeNewRow"); }
			set { SetEventHandler("BeforeNewRow", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterNewRow event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterNewRow {
			get { return GetEventHandler("AfterNewRow"); }
			set { SetEventHandler("AfterNewRow", value); }
		}
		/// <summary>
		/// The StartEdit pair follows the NewRow pattern: two independent keys, both answered true
		/// by EventNeedsScript.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeStartEdit event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BeforeStartEdit {
			get { return GetEventHandler("BeforeStartEdit"); }
			set { SetEventHandler("BeforeStartEdit", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterStartEdit event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterStartEdit {
			get { return GetEventHandler("AfterStartEdit"); }
			set { SetEventHandler("AfterStartEdit", value); }
		}
		/// <summary>
		/// The Update pair uses the keys "BeforeUpdate" and "AfterUpdate"; Assign copies both of
		/// them.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeUpdate event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BeforeUpdate {
			get { return GetEventHandler("BeforeUpdate"); }
			set { SetEventHandler("BeforeUpdate", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterUpdate event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterUpdate {
			get { return GetEventHandler("AfterUpdate"); }
			set { SetEventHandler("AfterUpdate", value); }
		}
		/// <summary>
		/// BeforeCancel and AfterCancel continue the paired layout. Neither name is in the
		/// EventNeedsScript exclusion list.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeCancel event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BeforeCancel {
			get { return GetEventHandler("BeforeCancel"); }
			set { SetEventHandler("BeforeCancel", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterCancel event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterCancel {
			get { return GetEventHandler("AfterCancel"); }
			set { SetEventHandler("AfterCancel", value); }
		}
		/// <summary>
		/// The Delete pair closes the row-operation handlers; each is stored and copied on its own.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BeforeDelete event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BeforeDelete {
			get { return GetEventHandler("BeforeDelete"); }
			set { SetEventHandler("BeforeDelete", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterDelete event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterDelete {
			get { return GetEventHandler("AfterDelete"); }
			set { SetEventHandler("AfterDelete", value); }
		}
		/// <summary>
		/// A single key with no Before/After partner in this class.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ValidateColumnValue event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ValidateColumnValue {
			get { return GetEventHandler("ValidateColumnValue"); }
			set { SetEventHandler("ValidateColumnValue", value); }
		}
		/// <summary>
		/// The Changing and Changed handlers for the focused row are kept under two distinct keys.
		/// FocusedColumnChanging and FirstVisibleRowChanging below have no matching "Changed"
		/// property in this class.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler FocusedRowChanging {
			get { return GetEventHandler("FocusedRowChanging"); }
			set { SetEventHandler("FocusedRowChanging", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedRowChanged event.")]
		[DefaultValue("")]
		public ClientSideEventHandler FocusedRowChanged {
			get { return GetEventHandler("FocusedRowChanged"); }
			set { SetEventHandler("FocusedRowChanged", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FocusedColumnChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler FocusedColumnChanging {
			get { return GetEventHandler("FocusedColumnChanging"); }
			set { SetEventHandler("FocusedColumnChanging", value); }
		}
		/// <summary>
		/// FirstVisibleRowChanging is a standalone key; nothing here pairs it with a "Changed"
		/// counterpart.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.FirstVisibleRowChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler FirstVisibleRowChanging {
			get { return GetEventHandler("FirstVisibleRowChanging"); }
			set { SetEventHandler("FirstVisibleRowChanging", value); }
		}
		/// <summary>
		/// CompareRows is stored like every other handler; this class does nothing to check how the
		/// client uses the value.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CompareRows event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CompareRows {
			get { return GetEventHandler("CompareRows"); }
			set { SetEventHandler("CompareRows", value); }
		}
		/// <summary>
		/// HeaderClick and HeaderDragEnd are two separate keys, so each header interaction can
		/// carry its own handler.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler HeaderClick {
			get { return GetEventHandler("HeaderClick"); }
			set { SetEventHandler("HeaderClick", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.HeaderDragEnd event.")]
		[DefaultValue("")]
		public ClientSideEventHandler HeaderDragEnd {
			get { return GetEventHandler("HeaderDragEnd"); }
			set { SetEventHandler("HeaderDragEnd", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupingButtonClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GroupingButtonClick {
			get { return GetEventHandler("GroupingButtonClick"); }
			set { SetEventHandler("GroupingButtonClick", value); }
		}
		/// <summary>
		/// RowClick, RowDblClick and FocusedRowClick are three distinct keys; setting one has no
		/// effect on the others.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler RowClick {
			get { return GetEventHandler("RowClick"); }
			set { SetEventHandler("RowClick", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowDblClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler RowDblClick {
			get { return GetEventHandler("RowDblClick"); }
			set { SetEventHandler("RowDblClick", value); }
		}
		/// <summary>
		/// Its key differs from "RowClick", so a handler set here is not shared with RowClick.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler for a client grid's ASPxGrid.FocusedRowClick event to be specified.")]
		[DefaultValue("")]
		public ClientSideEventHandler FocusedRowClick {
			get { return GetEventHandler("FocusedRowClick"); }
			set { SetEventHandler("FocusedRowClick", value); }
		}
		/// <summary>
		/// BarButtonClick is not in the EventNeedsScript list, so it is answered true even though
		/// CustomRenderBarBtn, which shares its "Bar" naming, is answered false.
		/// </summary>
		[NotifyParentProperty(true)]
			[PersistenceMode(PersistenceMode.InnerProperty)]
			[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BarButtonClick event.")]
			[DefaultValue("")]
		public ClientSideEventHandler BarButtonClick {
			get { return GetEventHandler("BarButtonClick"); }
			set { SetEventHandler("BarButtonClick", value); }
		}
		/// <summary>
		/// Row, expand and search button clicks each get their own key, and all three are answered
		/// true by EventNeedsScript.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowButtonClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler RowButtonClick {
			get { return GetEventHandler("RowButtonClick"); }
			set { SetEventHandler("RowButtonClick", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ExpandButtonClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ExpandButtonClick {
			get { return GetEventHandler("ExpandButtonClick"); }
			set { SetEventHandler("ExpandButtonClick", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.SearchButtonClick event.")]
		[DefaultValue("")]
		public ClientSideEventHandler SearchButtonClick {
			get { return GetEventHandler("SearchButtonClick"); }
			set { SetEventHandler("SearchButtonClick", value); }
		}
		/// <summary>
		/// KeyDown is stored like any other handler; no key filtering happens on the server side
		/// here.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.KeyDown event.")]
		[DefaultValue("")]
		public ClientSideEventHandler KeyDown {
			get { return GetEventHandler("KeyDown"); }
			set { SetEventHandler("KeyDown", value); }
		}
		/// <summary>
		/// ColumnSorting and ColumnSorted form a Changing/Changed-style pair under two keys.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorting event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ColumnSorting {
			get { return GetEventHandler("ColumnSorting"); }
			set { SetEventHandler("ColumnSorting", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnSorted event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ColumnSorted {
			get { return GetEventHandler("ColumnSorted"); }
			set { SetEventHandler("ColumnSorted", value); }
		}
		/// <summary>
		/// The GroupIndex pair follows the same two-key layout as the ColumnSorting pair.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GroupIndexChanging {
			get { return GetEventHandler("GroupIndexChanging"); }
			set { SetEventHandler("GroupIndexChanging", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GroupIndexChanged event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GroupIndexChanged {
			get { return GetEventHandler("GroupIndexChanged"); }
			set { SetEventHandler("GroupIndexChanged", value); }
		}
		/// <summary>
		/// ColumnMoving, PageSizeChanging, RowExpanding and RowSelectedChanging each have no
		/// completed-event partner in this class.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.ColumnMoving event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ColumnMoving {
			get { return GetEventHandler("ColumnMoving"); }
			set { SetEventHandler("ColumnMoving", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.PageSizeChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler PageSizeChanging {
			get { return GetEventHandler("PageSizeChanging"); }
			set { SetEventHandler("PageSizeChanging", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowExpanding event.")]
		[DefaultValue("")]
		public ClientSideEventHandler RowExpanding {
			get { return GetEventHandler("RowExpanding"); }
			set { SetEventHandler("RowExpanding", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.RowSelectedChanging event.")]
		[DefaultValue("")]
		public ClientSideEventHandler RowSelectedChanging {
			get { return GetEventHandler("RowSelectedChanging"); }
			set { SetEventHandler("RowSelectedChanging", value); }
		}
		/// <summary>
		/// CustomSummary and CompleteSummary are independent keys; Assign copies them one after the
		/// other.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomSummary event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomSummary {
			get { return GetEventHandler("CustomSummary"); }
			set { SetEventHandler("CustomSummary", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CompleteSummary event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CompleteSummary {
			get { return GetEventHandler("CompleteSummary"); }
			set { SetEventHandler("CompleteSummary", value); }
		}
		/// <summary>
		/// AfterSearch has no BeforeSearch partner in this class; SearchButtonClick is the other
		/// search-related key.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.AfterSearch event.")]
		[DefaultValue("")]
		public ClientSideEventHandler AfterSearch {
			get { return GetEventHandler("AfterSearch"); }
			set { SetEventHandler("AfterSearch", value); }
		}
		/// <summary>
		/// The CustomRender handlers start here. All of them are answered true by EventNeedsScript
		/// except CustomRenderBarBtn, CustomRenderPageIndexBtn and CustomRenderStatusBarSection.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderCell event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderCell {
			get { return GetEventHandler("CustomRenderCell"); }
			set { SetEventHandler("CustomRenderCell", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderEditCell event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderEditCell {
			get { return GetEventHandler("CustomRenderEditCell"); }
			set { SetEventHandler("CustomRenderEditCell", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderHeader event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderHeader {
			get { return GetEventHandler("CustomRenderHeader"); }
			set { SetEventHandler("CustomRenderHeader", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderFooter event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderFooter {
			get { return GetEventHandler("CustomRenderFooter"); }
			set { SetEventHandler("CustomRenderFooter", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupItem event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderGroupItem {
			get { return GetEventHandler("CustomRenderGroupItem"); }
			set { SetEventHandler("CustomRenderGroupItem", value); }
		}
		/// <summary>
		/// CustomRenderRowBtn is a grid event and is answered true, unlike the bar and page-index
		/// button renderers that follow it.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderRowBtn event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderRowBtn {
			get { return GetEventHandler("CustomRenderRowBtn"); }
			set { SetEventHandler("CustomRenderRowBtn", value); }
		}
		/// <summary>
		/// One of the four names EventNeedsScript answers false. If this key string changes, the
		/// literal in EventNeedsScript must change with it, or the new name will be answered true.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderButton event of the client grid's embedded data navigator that is used to represent a button bar.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderBarBtn {
			get { return GetEventHandler("CustomRenderBarBtn"); }
			set { SetEventHandler("CustomRenderBarBtn", value); }
		}
		/// <summary>
		/// Also in the false list of EventNeedsScript; its Description ties it to the embedded data
		/// navigator rather than to the grid.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderPageIndexButton event of the client grid's embedded data navigator that is used to represent a button bar.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderPageIndexBtn {
			get { return GetEventHandler("CustomRenderPageIndexBtn"); }
			set { SetEventHandler("CustomRenderPageIndexBtn", value); }
		}
		/// <summary>
		/// CustomRenderExpandBtn sits among the navigator renderers but is not in the exclusion
		/// list, so it is answered true.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderExpandBtn event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderExpandBtn {
			get { return GetEventHandler("CustomRenderExpandBtn"); }
			set { SetEventHandler("CustomRenderExpandBtn", value); }
		}
		/// <summary>
		/// The third excluded name; the exact string "CustomRenderStatusBarSection" must match the
		/// literal in EventNeedsScript.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.CustomRenderStatusSection event of the client grid's embedded data navigator that is used to represent a status section bar.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderStatusBarSection {
			get { return GetEventHandler("CustomRenderStatusBarSection"); }
			set { SetEventHandler("CustomRenderStatusBarSection", value); }
		}
		/// <summary>
		/// CustomRenderTitle through CustomRenderSelection are ordinary grid keys, all answered
		/// true.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CustomRenderTitle event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderTitle {
			get { return GetEventHandler("CustomRenderTitle"); }
			set { SetEventHandler("CustomRenderTitle", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderGroupPanel event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderGroupPanel {
			get { return GetEventHandler("CustomRenderGroupPanel"); }
			set { SetEventHandler("CustomRenderGroupPanel", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.CustomRenderPreview event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderPreview {
			get { return GetEventHandler("CustomRenderPreview"); }
			set { SetEventHandler("CustomRenderPreview", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.CustomRenderSelection event.")]
		[DefaultValue("")]
		public ClientSideEventHandler CustomRenderSelection {
			get { return GetEventHandler("CustomRenderSelection"); }
			set { SetEventHandler("CustomRenderSelection", value); }
		}
		/// <summary>
		/// The Bind handlers start here. Of this group, only BindStatusBarSection is answered false
		/// by EventNeedsScript.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindCell event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindCell {
			get { return GetEventHandler("BindCell"); }
			set { SetEventHandler("BindCell", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindEditCell event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindEditCell {
			get { return GetEventHandler("BindEditCell"); }
			set { SetEventHandler("BindEditCell", value); }
		}
		/// <summary>
		/// The key "BindGroupingCell" is copied in Assign under the same name.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindGroupingCell event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindGroupingCell {
			get { return GetEventHandler("BindGroupingCell"); }
			set { SetEventHandler("BindGroupingCell", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindPreview event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindPreview {
			get { return GetEventHandler("BindPreview"); }
			set { SetEventHandler("BindPreview", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindRowBtn event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindRowBtn {
			get { return GetEventHandler("BindRowBtn"); }
			set { SetEventHandler("BindRowBtn", value); }
		}
		/// <summary>
		/// BindExpandBtn is a grid event and stays in the true group, unlike BindStatusBarSection
		/// below.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.BindExpandBtn event.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindExpandBtn {
			get { return GetEventHandler("BindExpandBtn"); }
			set { SetEventHandler("BindExpandBtn", value); }
		}
		/// <summary>
		/// The fourth excluded name. Its key string must match the literal in EventNeedsScript for
		/// the exclusion to apply.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for the ASPxClientDataNavigator.BindStatusSection event of the client grid's embedded data navigator that is used to represent the status section bar.")]
		[DefaultValue("")]
		public ClientSideEventHandler BindStatusBarSection {
			get { return GetEventHandler("BindStatusBarSection"); }
			set { SetEventHandler("BindStatusBarSection", value); }
		}
		/// <summary>
		/// Despite the "Get" prefix, these are handler properties like the rest; the getter returns
		/// the stored handler, not a cell value.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetCellValue event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GetCellValue {
			get { return GetEventHandler("GetCellValue"); }
			set { SetEventHandler("GetCellValue", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows you to specify a client-side handler for a client grid's ASPxClientGrid.GetEditValue event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GetEditValue {
			get { return GetEventHandler("GetEditValue"); }
			set { SetEventHandler("GetEditValue", value); }
		}
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.GetGroupingText event.")]
		[DefaultValue("")]
		public ClientSideEventHandler GetGroupingText {
			get { return GetEventHandler("GetGroupingText"); }
			set { SetEventHandler("GetGroupingText", value); }
		}
		/// <summary>
		/// The last handler property. A property added after it also needs a line in Assign, or
		/// Assign will not transfer it.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Gets an object that allows a client-side handler to be specified for a client grid's ASPxClientGrid.ItemRendered event.")]
		[DefaultValue("")]
		public ClientSideEventHandler ItemRendered {
			get { return GetEventHandler("ItemRendered"); }
			set { SetEventHandler("ItemRendered", value); }
		}
		/// <summary>
		/// Copies handlers from another event set. The base part runs for any ClientSideEvents
		/// source; the grid-specific part runs only when the source is also an
		/// ASPxGridClientSideEvents.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			// The base copy runs first and unconditionally, so a source of any other
			// ClientSideEvents type still gets the base treatment even though the block below is
			// skipped.
			base.Assign(source);
			// The as cast yields null both for a null source and for a source of another type, and
			// both cases skip the per-handler copy.
			ASPxGridClientSideEvents events = source as ASPxGridClientSideEvents;
			if(events != null) {
				// Each line reads the source's property and writes this instance's property, so
				// the transfer goes through GetEventHandler on the source and SetEventHandler
				// here, under the same key. The 64 lines match the 64 properties, in declaration
				// order.
				Init = events.Init;
				BeforeNewRow = events.BeforeNewRow;
				AfterNewRow = events.AfterNewRow;
				BeforeStartEdit = events.BeforeStartEdit;
				AfterStartEdit = events.AfterStartEdit;
				BeforeUpdate = events.BeforeUpdate;
				AfterUpdate = events.AfterUpdate;
				BeforeCancel = events.BeforeCancel;
				AfterCancel = events.AfterCancel;
				BeforeDelete = events.BeforeDelete;
				AfterDelete = events.AfterDelete;
				ValidateColumnValue = events.ValidateColumnValue;
				FocusedRowChanging = events.FocusedRowChanging;
				FocusedRowChanged = events.FocusedRowChanged;
				FocusedColumnChanging = events.FocusedColumnChanging;
				FirstVisibleRowChanging = events.FirstVisibleRowChanging;
				CompareRows = events.CompareRows;
				HeaderClick = events.HeaderClick;
				HeaderDragEnd = events.HeaderDragEnd;
				GroupingButtonClick = events.GroupingButtonClick;
				RowClick = events.RowClick;
				RowDblClick = events.RowDblClick;
				FocusedRowClick = events.FocusedRowClick;
				BarButtonClick = events.BarButtonClick;
				RowButtonClick = events.RowButtonClick;
				ExpandButtonClick = events.ExpandButtonClick;
				SearchButtonClick = events.SearchButtonClick;
				KeyDown = events.KeyDown;
				ColumnSorting = events.ColumnSorting;
				ColumnSorted = events.ColumnSorted;
				GroupIndexChanging = events.GroupIndexChanging;
				GroupIndexChanged = events.GroupIndexChanged;
				ColumnMoving = events.ColumnMoving;
				PageSizeChanging = events.PageSizeChanging;
				RowExpanding = events.RowExpanding;
				RowSelectedChanging = events.RowSelectedChanging;
				CustomSummary = events.CustomSummary;
				CompleteSummary = events.CompleteSummary;
				AfterSearch = events.AfterSearch;
				CustomRenderCell = events.CustomRenderCell;
				CustomRenderEditCell = events.CustomRenderEditCell;
				CustomRenderHeader = events.CustomRenderHeader;
				CustomRenderFooter = events.CustomRenderFooter;
				CustomRenderGroupItem = events.CustomRenderGroupItem;
				CustomRenderRowBtn = events.CustomRenderRowBtn;
				// The navigator-related handlers are copied like the rest; EventNeedsScript
				// answering false for them does not exclude them here.
				CustomRenderBarBtn = events.CustomRenderBarBtn;
				CustomRenderPageIndexBtn = events.CustomRenderPageIndexBtn;
				CustomRenderExpandBtn = events.CustomRenderExpandBtn;
				CustomRenderStatusBarSection = events.CustomRenderStatusBarSection;
				CustomRenderTitle = events.CustomRenderTitle;
				CustomRenderGroupPanel = events.CustomRenderGroupPanel;
				CustomRenderPreview = events.CustomRenderPreview;
				CustomRenderSelection = events.CustomRenderSelection;
				BindCell = events.BindCell;
				BindEditCell = events.BindEditCell;
				BindGroupingCell  = events.BindGroupingCell ;
				BindPreview = events.BindPreview;
				BindRowBtn = events.BindRowBtn;
				BindExpandBtn = events.BindExpandBtn;
				// BindStatusBarSection is copied like the others even though it is on the false
				// list.
				BindStatusBarSection = events.BindStatusBarSection;
				GetCellValue = events.GetCellValue;
				GetEditValue = events.GetEditValue;
				GetGroupingText = events.GetGroupingText;
				// This is the last assignment; each new handler property needs its own line in
				// this block.
				ItemRendered = events.ItemRendered;
			}
		}
		/// <summary>
		/// Gives the base the client script object class name, read from ASPxGrid so that the grid
		/// and its event set use one definition of that name.
		/// </summary>
		protected override string GetClientScriptObjectClass() {
			return ASPxGrid.GridClientScriptObjectClass;
		}
	}

}
