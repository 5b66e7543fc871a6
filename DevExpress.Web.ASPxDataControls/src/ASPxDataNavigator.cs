/*
 * Renders a bar of navigation buttons and status sections as a one-row HTML table, and drives a
 * data source that implements INavigatable (and optionally INavigatableEx for paging). OnInit
 * builds the bar items from the Buttons and StatusSections options. OnLoad and OnPreRenderInternal
 * build the child control tree, but only when the fControlsCreated flag has been cleared by
 * ControlsHierarchChanged, which most setters and data-source notifications call.
 * PrepareControlHierarchy then applies attributes and widths, and pre-render registers scripts
 * plus a startup script that creates the client-side navigator object. Navigation state is read
 * live from a bound source, or otherwise from ViewState copies saved during the last hierarchy
 * build. Postbacks arrive through RaisePostBackEvent, which raises ButtonClick and, unless a
 * handler marks it handled, calls the matching data-source operation.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxDataNavigatorDesigner)), DefaultEvent("ButtonClick")]
	public class ASPxDataNavigator : ASPxLinkedWebDataControl, INavigator, ISerialPropertiesOwner, IOptionsOwner, IClientSideEventsOwner, INamingContainer, IPostBackEventHandler
	{
		/// <summary>
		/// Client handler call formats; PrepareControlHierarchy fills {0} with RenderID, so "nav1"
		/// becomes OnDNGetFocus("nav1").
		/// </summary>
		protected const string GetFocusProcName = "OnDNGetFocus(\"{0}\")";
		protected const string LostFocusProcName = "OnDNLostFocus(\"{0}\")";
		protected const string MouseUpProcName = "OnDNMouseUp(\"{0}\")";

		/// <summary>
		/// Serves as the property default and as the comparison value in
		/// InitializeClientScriptObject, so the message is written to the client only when it
		/// differs from this text.
		/// </summary>
		protected const string DefaultConfirmDeleteMessage = "Delete record?";

		private DataNavigatorClientSideEvents clientSideEvents = null;

		internal static readonly string DataNavigatorClientScriptObjectClass = "ASPxClientDataNavigator";
		internal static readonly string DataNavigatorClientScriptObjectCoreClass = "ASPxDataNavigatorCore";

		/// <summary>
		/// Set only by the constructor. When false, ResolveDataSource, SynchronizeItems,
		/// SynchronizeOptions and OnBubbleEvent do nothing, the data-source listener is not
		/// removed, and the client object is told standAlone = false.
		/// </summary>
		private bool standAlone = true;
		/// <summary>
		/// -1 means no focused editor; the value is restored from the posted form in LoadViewState
		/// and echoed to the client script.
		/// </summary>
		private int focusedEditorIndex = -1;
		/// <summary>
		/// An empty string means no focused editor kind; it is restored from the request in
		/// LoadViewState.
		/// </summary>
		private string focusedEditorKind = "";

		/// <summary>
		/// Both table and row are created in CreateControlHierarchy and stay null until then;
		/// PrepareControlHierarchy touches them only after fControlsCreated is true.
		/// </summary>
		private WebControl navigatorTable = null;
		private WebControl navigatorTableRow = null;

		private LookAndFeel lookAndFeel = null;

		/// <summary>
		/// True once the child tree is built; ControlsHierarchChanged clears it so the next
		/// CreateControlHierarchy call rebuilds from scratch.
		/// </summary>
		protected bool fControlsCreated = false;

		#region Properties
		[
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets a value indicating whether a postback occurs for a stand-alone data navigator when an end user clicks on its button.")
		]
		public bool AutoPostBack {
			// Stored in the base property bag under the key "AutoPostBack" with false as the
			// default; only takes effect when no navigatable data source is attached (see
			// IsAutoPostBack).
			get { return GetBooleanProperty("AutoPostBack", false); }
			set { SetBooleanProperty("AutoPostBack", false, value); }
		}

		private ITemplate buttonTemplate = null;

		[
		Browsable(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(ASPxBarButtonCell))
		]
		public virtual ITemplate ButtonTemplate {
			get { return buttonTemplate; }
			set { 
				buttonTemplate = value;
				// A new template invalidates the built tree so the cells are recreated with it on
				// the next CreateControlHierarchy.
				ControlsHierarchChanged();
			} 
		}


		private ITemplate statusSectionTemplate = null;

		[
		Browsable(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(null),
		PersistenceMode(PersistenceMode.InnerProperty),
		TemplateContainer(typeof(ASPxBarStatusSectionCell))
		]
		public virtual ITemplate StatusSectionTemplate {
			get { return statusSectionTemplate; }
			set { 
				statusSectionTemplate = value;
				ControlsHierarchChanged();
			} 
		}


		[
		DefaultValue(typeof(Unit), "24px"),
		Category("Layout"),
		Description("Gets or sets the height of the buttons within the data navigator.")
		]
		public Unit ButtonHeight { 
			// new Unit(24) is 24 pixels, matching the 24px DefaultValue attribute.
			get { return GetUnitProperty("ButtonHeight", new Unit(24)); }
			set { SetUnitProperty("ButtonHeight", new Unit(24), value); } 
		}

		[
		DefaultValue(typeof(Unit), "24px"),
		Category("Layout"),
		Description("Gets or sets the width of the buttons within the data navigator.")
		]
		public Unit ButtonWidth { 
			get { return GetUnitProperty("ButtonWidth", new Unit(24)); }
			set { SetUnitProperty("ButtonWidth", new Unit(24), value); } 
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		NotifyParentProperty(true), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxTypeEditor), typeof(UITypeEditor)),
		Description("Gets the collection of bar items within the data navigator.")
		]
		public BarItemCollection BarItems { 
			// Created lazily on first access with this control as owner, so the getter never
			// returns null.
			get {
				if(barItems != null)
					return barItems;
				barItems = new BarItemCollection(this);
				return barItems;
			}
		}

		private BarItemCollection barItems = null;

		[
		DefaultValue(0),
		Category("Layout"),
		Description("Gets or sets the amount of space between the bar items in the data navigator.")
		]
		public int BarItemSpacing {
			get { return GetIntProperty("BarItemSpacing", 0); } 
			set { 
				// Negative values are stored as 0 because the value becomes the table's
				// cellspacing and enters the pixel arithmetic in GetTotalWidthValue; for example
				// -3 is saved as 0.
				if(value < 0)
					value = 0;
				SetIntProperty("BarItemSpacing", 0, value);
			} 
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that lists the client-side events specific to the data navigator.")
		]
		public DataNavigatorClientSideEvents ClientSideEvents {
			get {
				// Created on first use; if view state is already being tracked, tracking starts on
				// the new object at once so later changes are saved. The same pattern is used for
				// LookAndFeel, ButtonImages, Buttons, ButtonToolTips, StatusSectionCaptions and
				// StatusSections.
				if(clientSideEvents == null) {
					clientSideEvents = new DataNavigatorClientSideEvents(this);
					if(IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}

		[
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets a value indicating whether to display a confirmation dialog when the end user tries to delete a row by clicking a BarButtonType.DeleteRow button.")
		]
		public bool ConfirmDelete {
			get { return GetBooleanProperty("ConfirmDelete", true); }
			set { SetBooleanProperty("ConfirmDelete", true, value); }
		}

		[
		DefaultValue(DefaultConfirmDeleteMessage),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets the text of the confirmation dialog displayed when clicking a BarButtonType.DeleteRow button.")
		]
		public string ConfirmDeleteMessage {
			get { return GetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage); }
			set { SetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage, value); }
		}

		[
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets a value specifying how the data navigator control should fit in the width specified for it, either by changing the width of the status sections only or the widths of all the bar items proportionally.")
		]
		public bool FixStatusSectionsWidth {
			// The bag key "FixWidth" differs from the property name, so any code reading the raw
			// key must use "FixWidth".
			get { return GetBooleanProperty("FixWidth", false); } 
			set { SetBooleanProperty("FixWidth", false, value); } 
		}

		[
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets a value specifying whether the button template's contents are placed into a standard button element or rendered directly into a cell."),
		NotifyParentProperty(true)
		]
		public bool InstantiateTemplatesInButtons {
			// Changing where templates are instantiated changes the cell structure, so the setter
			// also invalidates the tree.
			get { return GetBooleanProperty("InstTemplInBtns", false); } 
			set { 
				SetBooleanProperty("InstTemplInBtns", false, value);
				ControlsHierarchChanged();
			} 
		}

		[
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Category("Behavior"),
		Description("Gets or sets a value indicating where a bar item will be added in the collection (at the end or in its default position) when the corresponding option accessible via the ASPxDataNavigator.Buttons or ASPxDataNavigator.StatusSections property is enabled.")
		]
		public bool KeepRegularBarItemsOrder {
			get { return GetBooleanProperty("KeepRegularBarItemsOrder", true); } 
			set { SetBooleanProperty("KeepRegularBarItemsOrder", true, value); } 
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Category("Appearance"),
		Description("Gets the LookAndFeel object that manages the data navigator's appearance. ")
		]
		public LookAndFeel LookAndFeel {
			get {
				if(lookAndFeel != null)
					return lookAndFeel;
				lookAndFeel = new LookAndFeel(this);
				if(IsTrackingViewState)
					((IStateManager)lookAndFeel).TrackViewState();
				return lookAndFeel;
			}
		}

		private BarButtonImages images = null;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Behavior"),
		Description("Gets an object that contains the paths to the images displayed within the data navigator's buttons.")
		]
		public BarButtonImages ButtonImages {
			get {
				if(images != null)
					return images;
				images = new BarButtonImages(this);
				if(IsTrackingViewState)
					((IStateManager)images).TrackViewState();
				return images;
			}
		}

		private BarButtons buttons = null;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets an object that contains Boolean properties specifying the visibility of the bar buttons within the data navigator. ")
		]
		public BarButtons Buttons {
			get {
				if(buttons != null)
					return buttons;
				buttons = new BarButtons(this);
				if(IsTrackingViewState)
					((IStateManager)buttons).TrackViewState();
				return buttons;
			}
		}

		private BarButtonToolTips toolTips = null;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Behavior"),
		Description("Gets an object that contains tooltip texts for buttons which can be displayed within the data navigator.")
		]
		public BarButtonToolTips ButtonToolTips {
			get {
				if(toolTips != null)
					return toolTips;
				toolTips = new BarButtonToolTips(this);
				if(IsTrackingViewState)
					((IStateManager)toolTips).TrackViewState();
				return toolTips;
			}
		}

		private BarStatusSectionCaptions statusSectionCaptions = null;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Behavior"),
		Description("Gets an object that contains the default captions for status sections of the data navigator.")
		]
		public BarStatusSectionCaptions StatusSectionCaptions {
			get {
				if(statusSectionCaptions != null)
					return statusSectionCaptions;
				statusSectionCaptions = new BarStatusSectionCaptions(this);
				if(IsTrackingViewState)
					((IStateManager)statusSectionCaptions).TrackViewState();
				return statusSectionCaptions;
			}
		}

		private BarStatusSections statusSections = null;

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Behavior"),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets an object whose properties are used to control the visibility of the various status sections within the data navigator. ")
		]
		public BarStatusSections StatusSections {
			get {
				if(statusSections != null)
					return statusSections;
				statusSections = new BarStatusSections(this);
				if(IsTrackingViewState)
					((IStateManager)statusSections).TrackViewState();
				return statusSections;
			}
		}
			
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Category("Behavior"),
		Description("Gets or sets a value specifying whether a colon along with blank spaces are used to separate captions from their values within status sections.")
		]
		public bool ShowStatusSectionSeparator {
			get { return GetBooleanProperty("ShowSSSeparator", true); } 
			set { SetBooleanProperty("ShowSSSeparator", true, value); } 
		}

		[
		DefaultValue("/dxWebControls/Images/"),
		Description("Gets or sets the root path of all the images used by the data navigator control. ")
		]
		public string ImageFilesPath {
			get { return GetStringProperty("ImagesPath", "/dxWebControls/Images/"); }
			set { SetStringProperty("ImagesPath", "/dxWebControls/Images/", value); }
		}

		[
		DefaultValue("/dxWebControls/Scripts/"),
		Description("Gets or sets the virtual path to the Java script files used by the data navigator. ")
		]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptsPath", "/dxWebControls/Scripts/"); }
			set { SetStringProperty("ScriptsPath", "/dxWebControls/Scripts/", value); }
		}

		/// <summary>
		/// Null when DataSource is absent or does not implement INavigatable; most state properties
		/// below then fall back to defaults.
		/// </summary>
		protected internal INavigatable Navigatable {
			get { return DataSource as INavigatable; }
		}

		protected internal INavigatableEx NavigatableEx {
			get { return DataSource as INavigatableEx; }
		}

		/// <summary>
		/// Lookup order shared by the state properties below: the live value from a bound source,
		/// then the copy saved in ViewState by CreateControlHierarchy on an earlier request, then a
		/// fixed default (Browse here). The ViewState copy is read only when a navigatable source
		/// exists but is not yet bound.
		/// </summary>
		protected internal DataMode DataMode {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.DataMode;
					else if(ViewState["DataMode"] != null)
						return (DataMode)ViewState["DataMode"];
				}
				return DataMode.Browse; 
			}
		}

		protected internal string StatusText {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.StatusText;
					else if(ViewState["StatusText"] != null)
						return (string)ViewState["StatusText"];
				}
				return "Ok";
			}
		}

		protected internal int FirstVisibleIndex {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound) 
						return Navigatable.FirstVisibleIndex;
					else if(ViewState["FirstVisibleIndex"] != null)
						return (int)ViewState["FirstVisibleIndex"];
				}
				return 0;
			}
		}

		protected internal int LastVisibleIndex {
			get {
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.LastVisibleIndex;
					else if(ViewState["LastVisibleIndex"] != null)
						return (int)ViewState["LastVisibleIndex"];
				}
				// With no source the defaults describe one record (first index 0, last index 1,
				// count 1), so status sections still have numbers to show.
				return 1;
			}
		}

		protected internal int RecordCount {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.RecordCount;
					else if(ViewState["RecordCount"] != null)
						return (int)ViewState["RecordCount"];
				}
				return 1;
			}
		}

		protected internal int PageSize {
			get {
				// The paging properties need both interfaces, but binding state is always taken
				// from Navigatable.IsBound.
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.PageSize;
					else if(ViewState["PageSize"] != null)
						return (int)ViewState["PageSize"];
				}
				return 1;
			}
		}

		protected internal int PageCount {
			get {
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.PageCount;
					else if(ViewState["PageCount"] != null)
						return (int)ViewState["PageCount"];
				}
				return 1;
			}
		}

		protected internal int CurrentPageIndex {
			get {
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.CurrentPageIndex;
					else if(ViewState["CurrentPageIndex"] != null)
						return (int)ViewState["CurrentPageIndex"];
				}
				return 0;
			}
		}

		protected internal int PageIndexButtonCount {
			get {
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.PageIndexButtonCount;
					else if(ViewState["PageIndexButtonCount"] != null)
						return (int)ViewState["PageIndexButtonCount"];
				}
				return 1;
			}
		}

		protected internal int RowCount {
			get {
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.RowCount;
					else if(ViewState["RowCount"] != null)
						return (int)ViewState["RowCount"];
				}
				return 1;
			}
		}

		protected internal int VisibleRowCount {
			get {
				if((Navigatable != null) && (NavigatableEx != null)) {
					if(Navigatable.IsBound)
						return NavigatableEx.VisibleRowCount;
					else if(ViewState["VisibleRowCount"] != null)
						return (int)ViewState["VisibleRowCount"];
				}
				return 1;
			}
		}

		protected internal int[] SearchColumnIndexes {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.GetSearchColumnIndexes();
					else if(ViewState["SearchColumnIndexes"] != null)
						return (int[])ViewState["SearchColumnIndexes"];
				}
				// Returns a new empty array rather than null, so callers can index and loop
				// without a null check.
				return new int[0];
			}
		}

		protected internal string[] SearchColumnCaptions {
			get { 
				if(Navigatable != null)	{
					if(Navigatable.IsBound)
						return Navigatable.GetSearchColumnCaptions();
					else if(ViewState["SearchColumnCaptions"] != null)
						return (string[])ViewState["SearchColumnCaptions"];
				}
				return new string[0];
			}
		}

		protected internal int CurrentSearchColumnIndex {
			get { 
				if(Navigatable != null)	{
					if(Navigatable.IsBound)
						return Navigatable.GetCurrentSearchColumnIndex();
					else if(ViewState["CurrentSearchColumnIndex"] != null)
						return (int)ViewState["CurrentSearchColumnIndex"];
				}
				return 0;
			}
		}

		protected internal string CurrentSearchString {
			get { 
				if(Navigatable != null) {
					if(Navigatable.IsBound)
						return Navigatable.GetCurrentSearchString();
					else if(ViewState["CurrentSearchString"] != null)
						return (string)ViewState["CurrentSearchString"];
				}
				return "";
			}
		}

		#endregion

		#region Events of ASPxDataNavigator
		private static readonly object EventButtonClick = new object();
		private static readonly object EventItemCommand = new object();
		private static readonly object EventItemCreated = new object();

		[
		Category("Action"),
		Description("Fires when a button belonging to the data navigator is clicked. ")
		]
		public event BarButtonClickEventHandler ButtonClick {
			add { Events.AddHandler(EventButtonClick, value); }
			remove { Events.RemoveHandler(EventButtonClick, value); }
		}

		[
		Category("Action"),
		Description("Fires when a control contained within a button template raises the Command event. ")
		]
		public event CellCommandEventHandler ItemCommand {
			add { Events.AddHandler(EventItemCommand, value); }
			remove { Events.RemoveHandler(EventItemCommand, value); }
		}

		[
		Description("Occurs when the data navigator's contents are created.")
		]
		public event DataNavigatorItemEventHandler ItemCreated {
			add { Events.AddHandler(EventItemCreated, value); }
			remove { Events.RemoveHandler(EventItemCreated, value); }
		}

		#endregion
#region Relations In Hierarchy
		/// <summary>
		/// The parameterless constructor keeps standAlone true.
		/// </summary>
		public ASPxDataNavigator() {
		}

		public ASPxDataNavigator(bool standAlone) {
			this.standAlone = standAlone;
		}
#endregion Relations In Hierarchy

		/// <summary>
		/// Without a look-and-feel controller the control's own ImageFilesPath is used; otherwise
		/// the base class decides the path.
		/// </summary>
		protected internal override string GetVirtualImageFilesPath() {
			if(LookAndFeelControllerInternal == null)
				return ImageFilesPath;
			return base.GetVirtualImageFilesPath();
		}

		/// <summary>
		/// Same rule as GetVirtualImageFilesPath, applied to ScriptFilesPath.
		/// </summary>
		protected internal override string GetVirtualScriptFilesPath() {
			if(LookAndFeelControllerInternal == null)
				return ScriptFilesPath;
			return base.GetVirtualScriptFilesPath();
		}

		/// <summary>
		/// A data source is accepted only if it implements both IGetDataController and
		/// INavigatable.
		/// </summary>
		public override bool IsValidDataSourceType(object value) {
			return value is IGetDataController && value is INavigatable;
		}

		/// <summary>
		/// Detaches from the old source before the data property changes; the listener registration
		/// is removed only in stand-alone mode.
		/// </summary>
		protected override void BeforeDataPropertyChanged() {
			if(fDataSource is INavigatable)
				((INavigatable)fDataSource).RemoveNavigator(this);
			if(standAlone && (fDataSource is IGetDataController))
				((IGetDataController)fDataSource).RemoveListener(this);
		}

		/// <summary>
		/// Clearing Bound makes the next CheckDataBound rebind. The source is then resolved again,
		/// this navigator registers with it, and the tree is marked for rebuild.
		/// </summary>
		protected override void OnDataPropertyChanged() {
			Bound = false;
			ResolveDataSource();
			if(fDataSource is INavigatable)
				((INavigatable)fDataSource).AddNavigator(this);
			ControlsHierarchChanged();
		}

		protected virtual bool CanFocus() {
			return true;
		}

		/// <summary>
		/// Only PageIndexes buttons get the multi-button cell that uses buttonIndex; for every
		/// other type buttonIndex is ignored.
		/// </summary>
		protected internal virtual ASPxBarButtonCell CreateButtonTemplateContainer(BarButtonType buttonType, string imageUrl, string text, Unit width, Unit height, int buttonIndex) {
			if(buttonType == BarButtonType.PageIndexes)
				return new ASPxBarMultiButtonCell(this, null, buttonType, imageUrl, text, width, height, buttonIndex);
			return new ASPxBarButtonCell(this, null, buttonType, imageUrl, text, width, height);
		}

		protected internal virtual ASPxBarStatusSectionCell CreateStatusSectionTemplateContainer(BarStatusSectionType statusSectionType, string text, Unit width, Unit height) {
			return new ASPxBarStatusSectionCell(this, null, statusSectionType, text, width, height);
		}

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			SynchronizeItems();
		}

		/// <summary>
		/// Builds the tree at load time; because CreateControlHierarchy is guarded by
		/// fControlsCreated, the pre-render call rebuilds only if something invalidated it in
		/// between.
		/// </summary>
		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			CreateControlHierarchy();
		}

		/// <summary>
		/// Binds at most once per Bound cycle, without forcing a rebind.
		/// </summary>
		protected void CheckDataBound() {
			if(!Bound)
				DataBindInternal(false);
		}

		/// <summary>
		/// Passes DesignTime as the rebind flag, so a designer-time DataBind always forces the data
		/// controller to rebind.
		/// </summary>
		public override void DataBind() {
			DataBindInternal(DesignTime);
		}

		public virtual void DataBind(bool rebind) {
			bool captureRebind = rebind;
			DataBindInternal(captureRebind);
		}

		/// <summary>
		/// The controller rebinds only in client-side mode, when RebindingNeeded is set, or when
		/// rebind is requested; RebindingNeeded is then cleared. Bound is set in every case.
		/// </summary>
		protected override void DataBindInternal(bool rebind) {
			base.DataBind();
			base.DataBindInternal(rebind);
			if(DataController != null)
				if(DataController.ClientSideMode || RebindingNeeded || rebind) {
					DataController.DataBind(rebind);
					RebindingNeeded = false;
				}
			Bound = true;
		}

		/// <summary>
		/// A navigator that is not stand-alone never resolves a data source of its own.
		/// </summary>
		protected override void ResolveDataSource() {
			if(standAlone) base.ResolveDataSource();
		}

		public BarItem GetItemByName(string itemName) {
			return BarItems.GetItemByName(itemName);
		}

		private string GetStartupScriptKey() {
			// Including RenderID keeps the keys distinct, so each navigator on a page registers
			// its own startup script.
			return "InitializeDataNavigator" + RenderID;
		}

		private string CreateStartupScript(string dataControllerID, string navigatableID) {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID, dataControllerID, navigatableID));
		}

		protected internal override string GetClientScriptObjectClass() {
			return DataNavigatorClientScriptObjectClass;
		}

		protected internal override string GetClientScriptObjectCoreClass() {
			return DataNavigatorClientScriptObjectCoreClass;
		}

		/// <summary>
		/// Null becomes "". Backslashes are doubled first so the backslashes added by the later
		/// replacements are not doubled again. "&lt;/" becomes "&lt;\/" so the text cannot end an
		/// enclosing script element; for example a"b becomes a\"b.
		/// </summary>
		private static string EscapeScriptString(string value) {
			if(value == null)
				return "";
			return value.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\r").Replace("\n", "\\n").Replace("</", "<\\/");
		}

		/// <summary>
		/// Builds the JavaScript that creates the client object: a constructor call taking RenderID
		/// and the two ids, followed by assignments for non-default settings only. The full class
		/// is used for client-side rendering, the core class otherwise.
		/// </summary>
		private string InitializeClientScriptObject(string localVarName, string dataControllerID, string navigatableID) {
			string clientScriptObjectClass = IsClientSideRender() ? GetClientScriptObjectClass() : GetClientScriptObjectCoreClass();
			string result = "var " + localVarName + " = new " + clientScriptObjectClass + "(\"" + RenderID + "\",\"" + dataControllerID 
				+ "\", \"" + navigatableID + "\");\n";
			if(!standAlone)
				result += localVarName + ".standAlone = false;\n";
			if(Focused)
				result += localVarName + ".focused = true;\n";
			// The index is emitted as a quoted string, for example focusedEditorIndex = "2".
			if(focusedEditorIndex != -1)
				result += localVarName + ".focusedEditorIndex = \"" + focusedEditorIndex.ToString() + "\";\n";
			if(focusedEditorKind != "")
				result += localVarName + ".focusedEditorKind = \"" + EscapeScriptString(focusedEditorKind) + "\";\n";
			if(IsClientSideRender())
				result += localVarName + ".clientMode = true;\n";
			// When confirmation is off, only confirmDelete = false is written; otherwise a custom
			// message is written only when it differs from the default.
			if(!ConfirmDelete)
				result += localVarName + ".confirmDelete = false;\n";
			else if(ConfirmDeleteMessage!=DefaultConfirmDeleteMessage)
				result += localVarName + ".confirmDeleteMessage=\"" + EscapeScriptString(ConfirmDeleteMessage) + "\";\n";
			// IsClientSideMode returns false when Navigatable is null, so the Navigatable calls on
			// these lines run only with a source present.
			if(IsClientSideMode() && Navigatable.CanIncrementalSearch())
				result += localVarName + ".incrementalSearch = true;\n";
			// Each visible item appends its own startup lines to the same client object variable.
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i].GetVisible()) 
					result += BarItems[i].CreateItemStartupScript(localVarName);
			// barItemCount is emitted only for the core class used in server-rendered mode.
			if(!IsClientSideRender())
				result += localVarName + ".barItemCount=" + BarItems.Count.ToString() + ";\n";			
			if(IsClientSideRender())
				result += ClientSideEvents.GetStartupScript(localVarName);
			if(IsClientSideMode() && Navigatable.PostBackOnEnteringEditMode)
				result += localVarName + ".postBackOnEnteringEditMode = true;\n";
			if(IsClientSideMode() && Navigatable.PostBackOnPostingDataChanges)
				result += localVarName + ".postBackOnPostingDataChanges = true;\n";
			// totalWidth carries the control's Width; fixedWidth carries the space left for
			// auto-sized items from GetTotalWidthValue, in the same unit type as Width.
			if(IsClientSideMode() && FixStatusSectionsWidth && CanFixWidth()) {
				result += localVarName + ".totalWidth = " + Utils.GetUnitScript(Width) + ";\n";
				result += localVarName + ".fixedWidth = " + Utils.GetUnitScript(new Unit(GetTotalWidthValue(), Width.Type)) + ";\n";
			}
			return result;
		}

		/// <summary>
		/// Binding comes first so the tree and the ViewState copies reflect current data. The tree
		/// is then built and prepared, the postback script is registered through
		/// GetPostBackEventReference, the navigator scripts are registered, and the startup script
		/// is registered. A data controller id is passed only in client-side mode.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			CheckDataBound();
			base.OnPreRenderInternal(e);
			CreateControlHierarchy();
			PrepareControlHierarchy();
			GetPage().GetPostBackEventReference(this, "");
			NavigatorScriptsRegistrator.RegisterNavigatorScripts(Page, GetScriptFilesPath(), IsClientSideRender());
			string dataControllerId = (DataController != null) && IsClientSideMode() ? DataController.RenderID : "";
			string navigatableId = Navigatable != null ? Navigatable.GetName() : "";
			ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(),
				CreateStartupScript(dataControllerId, navigatableId));
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i].GetVisible()) BarItems[i].RegisterScript(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
		}

		/// <summary>
		/// At design time the page lifecycle that builds the tree does not run, so it is built
		/// here. Contents are rendered only when there are bar items, matching the guard in
		/// CreateControlHierarchy.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			if(DesignTime) CreateControlHierarchy();
			PrepareControlHierarchy();
			if(BarItems.Count > 0)
				RenderContents(writer);
		}

		/// <summary>
		/// Clears all children and builds a table containing one row; each visible item adds its
		/// cells to that row. ItemCreated is then raised with the row. With zero items nothing is
		/// built and the fields stay null.
		/// </summary>
		protected virtual void CreateControlHierarchy() {
			if(!fControlsCreated && BarItems.Count > 0) {
				Controls.Clear();
				navigatorTable = new WebControl(HtmlTextWriterTag.Table);
				Controls.Add(navigatorTable);
				navigatorTableRow = new WebControl(HtmlTextWriterTag.Tr);
				navigatorTable.Controls.Add(navigatorTableRow);

				for(int i = 0; i < BarItems.Count; i++)
					if(BarItems[i].GetVisible())
						BarItems[i].CreateItemHierarchy(navigatorTableRow);

				DataNavigatorItemEventArgs e = new DataNavigatorItemEventArgs(navigatorTableRow);
				OnItemCreated(e);
				// When bound, the current navigation state is copied into ViewState, so a later
				// request where the source is not yet bound can still read the same values through
				// the state properties.
				if((Navigatable != null) && Navigatable.IsBound) {
					ViewState["DataMode"] = DataMode;
					ViewState["StatusText"] = StatusText;
					ViewState["FirstVisibleIndex"] = FirstVisibleIndex;
					ViewState["LastVisibleIndex"] = LastVisibleIndex;
					ViewState["RecordCount"] = RecordCount;
					ViewState["SearchColumnIndexes"] = SearchColumnIndexes;
					ViewState["SearchColumnCaptions"] = SearchColumnCaptions;
					ViewState["CurrentSearchColumnIndex"] = CurrentSearchColumnIndex;
					ViewState["CurrentSearchString"] = CurrentSearchString;
					// Paging values are stored only when the source also implements
					// INavigatableEx; the paging getters need both interfaces anyway.
					if(NavigatableEx != null) {
						ViewState["PageSize"] = PageSize;
						ViewState["PageCount"] = PageCount;
						ViewState["CurrentPageIndex"] = CurrentPageIndex;
						ViewState["PageIndexButtonCount"] = PageIndexButtonCount;
						ViewState["RowCount"] = RowCount;
						ViewState["VisibleRowCount"] = VisibleRowCount;
					}
				}
				fControlsCreated = true;
			}
		}

		/// <summary>
		/// Runs on every pre-render and render. It reapplies attributes and styles, distributes
		/// widths and binds each visible item; it does nothing until the tree exists.
		/// </summary>
		protected virtual void PrepareControlHierarchy() {
			if(fControlsCreated && BarItems.Count > 0) {
				navigatorTable.CopyBaseAttributes(this);
	
				if(ControlStyleCreated) {
					// The style is reset before ApplyStyle so values from an earlier pass do not
					// carry over. The table keeps the control's width only when there are no
					// button items.
					navigatorTable.ControlStyle.Reset();
					navigatorTable.ApplyStyle(ControlStyle);
					if(!HasOnlyStatusSections())
						navigatorTable.Width = Unit.Empty;
				}

				navigatorTable.Attributes.Add("border", "0");
				navigatorTable.Attributes.Add("cellpadding", "0");
				// BarItemSpacing becomes the HTML cellspacing, which is the gap between item
				// cells.
				navigatorTable.Attributes.Add("cellspacing", BarItemSpacing.ToString());
				navigatorTable.Attributes.Add("id", RenderID);

				if(!Enabled) 
					navigatorTable.Attributes.Add("disabled", "");

				// Focus support wires the table's blur, focus and mouse-up events to the client
				// handlers named by the format constants.
				if(CanFocus()) {
					navigatorTable.Attributes.Add("accesskey", AccessKey);
					navigatorTable.Attributes.Add("tabindex", TabIndex.ToString());
					navigatorTable.Attributes.Add("onblur", string.Format(LostFocusProcName, RenderID));
					navigatorTable.Attributes.Add("onfocus", string.Format(GetFocusProcName, RenderID));
					navigatorTable.Attributes.Add("onmouseup", string.Format(MouseUpProcName, RenderID));
				}

				
				navigatorTableRow.Attributes.Add("id", RenderID+"Btns");
				// Each visible item with no explicit width gets a share of the free space
				// proportional to its fixed-width part. For example, 300 free units with parts 1
				// and 2 give widths of 100 and 200, in the unit type of Width.
				if(FixStatusSectionsWidth && CanFixWidth()) {
					double totalValue = GetTotalWidthValue();
					double totalFixedWidthPart = GetTotalFixedWidthPart();
					for(int i = 0; i < BarItems.Count; i++) 
						if(BarItems[i].GetVisible()) 
							if(BarItems[i].Width.IsEmpty) {
								Unit itemWidth = new Unit(BarItems[i].GetFixedWidthPart() * totalValue / totalFixedWidthPart, Width.Type);
								BarItems[i].SetFixedWidth(itemWidth);
							}
				}
				for(int i = 0; i < BarItems.Count; i++)
					if(BarItems[i].GetVisible()) {
						// Items are data-bound and prepared on every pass, not only after a
						// rebuild, so status text and button states follow the current data.
						BarItems[i].DataBind();
						BarItems[i].PrepareItemHierarchy();
					}
			}
		}

		/// <summary>
		/// Only marks the tree as stale; the rebuild happens on the next CreateControlHierarchy
		/// call, at load, at pre-render, or at design-time render.
		/// </summary>
		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}

		/// <summary>
		/// Runs when the item collection changes: the options are updated from the items, then the
		/// tree is marked stale.
		/// </summary>
		internal void BarItemsCollectionChanged() {
			SynchronizeOptions();
			ControlsHierarchChanged();
		}

		/// <summary>
		/// Re-entrancy guard. OptionsChanged calls SynchronizeItems and BarItemsCollectionChanged
		/// calls SynchronizeOptions, so while one direction of synchronization runs, the other is
		/// suppressed.
		/// </summary>
		bool inItemsSynchronization = false;

		/// <summary>
		/// Copies the item collection's state into the Buttons and StatusSections options; this
		/// runs only in stand-alone mode after initialization.
		/// </summary>
		private void SynchronizeOptions() {
			if(!inItemsSynchronization && standAlone && Initialized) {
				inItemsSynchronization = true;
				BarItems.SynchronizeOptions(Buttons, StatusSections);
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}

		/// <summary>
		/// Opposite direction: rebuilds the items from the Buttons and StatusSections options,
		/// using KeepRegularBarItemsOrder to decide where newly enabled items go.
		/// </summary>
		private void SynchronizeItems() {
			if(!inItemsSynchronization && standAlone && Initialized) {
				inItemsSynchronization = true;
				BarItems.SynchronizeItems(Buttons, StatusSections, KeepRegularBarItemsOrder);
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}

		/// <summary>
		/// Widths can be fixed only when Width is set in a non-percentage unit and every visible
		/// item's explicit width is either a percentage or the same unit as Width. For example,
		/// Width 400px with items at 20% and 50px passes, but an item at 5em fails.
		/// </summary>
		private bool CanFixWidth() {
			bool result = (!Width.IsEmpty) && (Width.Type != UnitType.Percentage);
			if(result) {
				UnitType fixedPartType = Width.Type;
				for(int i = 0; i < BarItems.Count; i++)
					if(BarItems[i].GetVisible()) 
						if(!BarItems[i].GetWidth().IsEmpty) 
							if((BarItems[i].GetWidth().Type != UnitType.Percentage) && (BarItems[i].GetWidth().Type != fixedPartType))  {
								result = false;
								break;
							}
			}
			return result;
		}

		/// <summary>
		/// Free space for auto-sized items is Width, reduced by the percentage taken by
		/// percent-width items (only when the total is under 100), minus absolute item widths,
		/// minus two borders plus spacing per item for pixel widths. Example: 500px, 20% in percent
		/// items, 80px fixed, 3 items, spacing 2 gives 500*80/100=400, then 320, then 320-18=302. A
		/// negative pixel result becomes 1.
		/// </summary>
		private double GetTotalWidthValue() {
			double total = Width.Value;
			double percentWidth = GetPercentWidth();
			if((percentWidth >= 0) && (percentWidth < 100))
				total = total*(100 - percentWidth)/100;
			total -= GetItemsWidth();
			if(Width.Type == UnitType.Pixel) {
				// BarItems.Count counts hidden items as well as visible ones.
				total -= (BarItemSpacing + 1)*BarItems.Count*2;
				if(total < 0) total = 1;
			}
			return total;
		}

		/// <summary>
		/// Sums the fixed-width parts of visible items that have no explicit Width; these are the
		/// items sized in PrepareControlHierarchy.
		/// </summary>
		private double GetTotalFixedWidthPart() {
			double total = 0;
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i].GetVisible()) 
					if(BarItems[i].Width.IsEmpty)
						total += BarItems[i].GetFixedWidthPart();
			return total;
		}

		private double GetPercentWidth() {
			double total = 0.0;
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i].GetVisible()) 
					if(!BarItems[i].GetWidth().IsEmpty) 
						if(BarItems[i].GetWidth().Type == UnitType.Percentage) 
							total += BarItems[i].GetWidth().Value;
			return total;
		}

		/// <summary>
		/// Adds raw values without converting units; CanFixWidth has already required them to share
		/// Width's unit type.
		/// </summary>
		private double GetItemsWidth() {
			double total = 0.0;
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i].GetVisible()) 
					if(!BarItems[i].GetWidth().IsEmpty) 
						if(BarItems[i].GetWidth().Type != UnitType.Percentage) 
							total += BarItems[i].GetWidth().Value;
			return total;
		}

		/// <summary>
		/// True when no item is a button, including an empty collection; hidden buttons also count
		/// as buttons.
		/// </summary>
		private bool HasOnlyStatusSections() {
			for(int i = 0; i < BarItems.Count; i++)
				if(BarItems[i] is BarButtonItem)
					return false;
			return true;
		}

		#region Support for view state persistence       

		/// <summary>
		/// Slot positions must match SaveViewState: 0 is the base state and 1 to 7 are the
		/// sub-objects. Missing or null slots are skipped, so a shorter array still loads.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] ViewStateValues = savedState as object[];
			if(ViewStateValues != null) {
				object tmp = (ViewStateValues.Length > 0) && (ViewStateValues[0] != null) ? ViewStateValues[0] : null;
				base.LoadViewState(tmp);
				if((ViewStateValues.Length > 1) && (ViewStateValues[1]!=null)) ((IStateManager)LookAndFeel).LoadViewState(ViewStateValues[1]);
				if((ViewStateValues.Length > 2) && (ViewStateValues[2]!=null)) ((IStateManager)BarItems).LoadViewState(ViewStateValues[2]);
				if((ViewStateValues.Length > 3) && (ViewStateValues[3]!=null)) ((IStateManager)Buttons).LoadViewState(ViewStateValues[3]);
				if((ViewStateValues.Length > 4) && (ViewStateValues[4]!=null)) ((IStateManager)ButtonImages).LoadViewState(ViewStateValues[4]);
				if((ViewStateValues.Length > 5) && (ViewStateValues[5]!=null)) ((IStateManager)ButtonToolTips).LoadViewState(ViewStateValues[5]);
				if((ViewStateValues.Length > 6) && (ViewStateValues[6]!=null)) ((IStateManager)StatusSectionCaptions).LoadViewState(ViewStateValues[6]);
				if((ViewStateValues.Length > 7) && (ViewStateValues[7]!=null)) ((IStateManager)StatusSections).LoadViewState(ViewStateValues[7]);
			}

			// Focus and visibility posted by the client script are read from request fields named
			// RenderID plus a suffix; an absent field resets the focus values to their "none"
			// defaults.
			string requestParam = GetRequestParam(RenderID + "FocusedEditorKind");
			focusedEditorKind = requestParam != null ? requestParam : "";

			requestParam = GetRequestParam(RenderID + "FocusedEditorIndex");
			focusedEditorIndex = requestParam != null ? Utils.ParseInt(requestParam) : -1;

			// The semicolon-separated list maps by position to items: an empty entry makes an item
			// visible and any other text hides it. Items beyond the list's length keep their
			// current visibility.
			requestParam = GetRequestParam(RenderID + "ItemsVisibility");
			if(requestParam != null) {
				string[] itemsVisibility = Utils.SplitString(requestParam, ";");
				for(int i = 0; i < BarItems.Count; i++) {
					if(i < itemsVisibility.Length)
						BarItems[i].Visible = (itemsVisibility[i] == "");
				}
			}
		}

		protected override object SaveViewState() {
			// Always eight slots in a fixed order, read back by LoadViewState.
			object[] ViewStateValues = new object[8];
			ViewStateValues[0] = base.SaveViewState();
			ViewStateValues[1] = ((IStateManager)LookAndFeel).SaveViewState();
			ViewStateValues[2] = ((IStateManager)BarItems).SaveViewState();
			ViewStateValues[3] = ((IStateManager)Buttons).SaveViewState();
			ViewStateValues[4] = ((IStateManager)ButtonImages).SaveViewState();
			ViewStateValues[5] = ((IStateManager)ButtonToolTips).SaveViewState();
			ViewStateValues[6] = ((IStateManager)StatusSectionCaptions).SaveViewState();
			ViewStateValues[7] = ((IStateManager)StatusSections).SaveViewState();
			return ViewStateValues;
		}

		protected override void TrackViewState() {
			// Tracking is passed to every sub-object; the lazy getters create any sub-object that
			// does not exist yet.
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
			((IStateManager)BarItems).TrackViewState();
			((IStateManager)Buttons).TrackViewState();
			((IStateManager)ButtonImages).TrackViewState();
			((IStateManager)ButtonToolTips).TrackViewState();
			((IStateManager)StatusSectionCaptions).TrackViewState();
			((IStateManager)StatusSections).TrackViewState();
		}
		#endregion

		#region Utils

		/// <summary>
		/// False with no navigatable source; otherwise the source decides.
		/// </summary>
		protected internal bool IsClientSideMode() {
			if(Navigatable == null) 
				return false;
			return Navigatable.ClientSideMode;
		}

		/// <summary>
		/// With no data source and no AutoPostBack, the navigator runs entirely on the client.
		/// </summary>
		protected internal bool IsUnboundClientSideMode() {
			return (Navigatable == null) && !IsAutoPostBack();
		}

		/// <summary>
		/// True when the client renders the bar; this selects the client object class, the scripts,
		/// and which startup fields are emitted.
		/// </summary>
		protected internal bool IsClientSideRender() {
			return IsClientSideMode() || IsUnboundClientSideMode();
		}

		protected internal bool IsAutoPostBack() {
			return (Navigatable == null) && AutoPostBack;
		}

		protected internal bool IsEditMode() {
			return Utils.IsEditMode(DataMode);
		}

		protected internal bool IsIECore() {
			return IsIE;
		}

		#endregion

		/// <summary>
		/// A data mode change marks the tree for rebuild so the item states follow the new mode.
		/// </summary>
		protected override void DataCtrlr_DataModeChanged() {
			ControlsHierarchChanged();
		}
	
		/// <summary>
		/// In stand-alone mode, a Command raised inside a template is wrapped in
		/// CellCommandEventArgs, raised as ItemCommand, and stopped by returning true. Otherwise
		/// the event keeps bubbling up the page.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			if(standAlone && (e is CommandEventArgs)) {
				CellCommandEventArgs args = new CellCommandEventArgs(source, (CommandEventArgs)e);
				if(standAlone)
					OnItemCommand(args);
				else
					RaiseBubbleEvent(this, (EventArgs)args);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Checks direct children that are button cells before falling back to the standard lookup.
		/// </summary>
		public override Control FindControl(string id) {
			for(int i = 0; i < Controls.Count; i++)
				if(Controls[i] is ASPxBarButtonCell) {
					Control result = Controls[i].FindControl(id);
					if(result != null) return result;
				}
			return base.FindControl(id);
		}

		/// <summary>
		/// Passed by ref so a handler's changes, such as setting Handled, are seen by
		/// RaisePostBackEvent.
		/// </summary>
		private void OnButtonClick(ref BarButtonClickEventArgs e) {
			BarButtonClickEventHandler handler = (BarButtonClickEventHandler)Events[EventButtonClick];
			if(handler != null)	handler.Invoke(this, e);
		}

		private void OnItemCommand(CellCommandEventArgs e) {
			CellCommandEventHandler handler = (CellCommandEventHandler)Events[EventItemCommand];
			if(handler != null)	handler.Invoke(this, e);
		}

		protected void OnItemCreated(DataNavigatorItemEventArgs e) {
			DataNavigatorItemEventHandler handler = (DataNavigatorItemEventHandler)Events[EventItemCreated];
			if(handler != null) handler.Invoke(this, e);
		}

		/// <summary>
		/// Handles "CLICK" arguments: the second part is the bar item index and, for PageIndexes,
		/// the third is the page index. ButtonClick is raised first; if a handler sets Handled, no
		/// data operation runs.
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			CheckDataBound();
			string[] eventKind = Utils.ParseEventArgument(eventArgument);
			if((eventKind.Length > 0) && (eventKind[0] == "CLICK")) {
				BarItem barItem = eventKind.Length > 1 ? BarItems[Utils.ParseInt(eventKind[1])] : null; 
				if(barItem is BarButtonItem) {
					BarButtonItem barButtonItem = barItem as BarButtonItem;
					BarButtonClickEventArgs e = new BarButtonClickEventArgs(barButtonItem);
					OnButtonClick(ref e);
					if(!e.Handled) {
						// The first switch covers record operations on INavigatable; the second
						// covers paging on INavigatableEx. Move cases there are empty, so those
						// buttons act only through the first switch.
						if(Navigatable != null)
							switch(barButtonItem.ButtonType) {
								case BarButtonType.MoveFirst :
									Navigatable.MoveFirst();
									break;
								case BarButtonType.MovePrev :
									Navigatable.MovePrev();
									break;
								case BarButtonType.MoveNext :
									Navigatable.MoveNext();
									break;
								case BarButtonType.MoveLast :
									Navigatable.MoveLast();
									break;
								case BarButtonType.InsertRow :
									Navigatable.NewRow(false);
									break;
								case BarButtonType.AppendRow :
									Navigatable.NewRow(true);
									break;
								case BarButtonType.EditRow :
									Navigatable.StartEdit();
									break;
								case BarButtonType.DeleteRow :
									Navigatable.DeleteRow();
									break;
								case BarButtonType.Refresh :
									Navigatable.Refresh();
									break;
								case BarButtonType.Post :
									Navigatable.PostChanges();
									break;
								case BarButtonType.Cancel :
									Navigatable.CancelEdit();
									break;
								// The button holds a position in the search column list, which is
								// mapped to the real column; for example, indexes {2,5} with
								// position 1 search column 5.
								case BarButtonType.Search :
									int index = barButtonItem.GetSearchColumnIndexValue();
									index = Navigatable.GetSearchColumnIndexes()[index];
									string currentSearchString = barButtonItem.GetSearchTextValue();
									Navigatable.SearchRow(index, currentSearchString);
									break;
							}
						if(NavigatableEx != null)
							switch(barButtonItem.ButtonType) {
								case BarButtonType.MovePrev :
									break;
								case BarButtonType.MovePrevPage :
									NavigatableEx.MovePrevPage();
									break;
								case BarButtonType.ChangePageSize :
									// After the new page size is applied, ButtonClick is raised a
									// second time with the same arguments; GoToPage below does the
									// same.
									NavigatableEx.PageSize = barButtonItem.GetPageSizeValue();
									OnButtonClick(ref e);
									break;
								case BarButtonType.MoveNextPage :
									NavigatableEx.MoveNextPage();
									break;
								case BarButtonType.MoveNext :
									break;
								case BarButtonType.MoveLast :
									break;
								case BarButtonType.PageIndexes :
									// The page index is applied only when the argument has a third
									// part.
									if(eventKind.Length > 2)
										NavigatableEx.CurrentPageIndex = Utils.ParseInt(eventKind[2]);
									break;
								case BarButtonType.GoToPage :
									NavigatableEx.CurrentPageIndex = barButtonItem.GetGoToPageValue();
									OnButtonClick(ref e);
									break;
								case BarButtonType.SelectPage :
									NavigatableEx.CurrentPageIndex = barButtonItem.GetSelectPageValue();
									break;
							}
					}
				}
			}
		}

		#region Look And Feel
		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;
		}

		/// <summary>
		/// Buttons use the pressed style by default.
		/// </summary>
		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}

		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			// Only the font is copied from the control style into the look-and-feel style.
			style.CopyFrom(controlStyle.GetStyleFont());
		}

		protected override void LookAndFeelChanged() {
			// The tree is marked stale before the base class handles the change.
			ControlsHierarchChanged();
			base.LookAndFeelChanged();
		}
		#endregion

		#region Implementation of INavigator
		/// <summary>
		/// Each INavigator notification marks the tree stale, so the next build rereads state from
		/// the source; SearchStateChanged does nothing.
		/// </summary>
		void INavigator.StatusTextChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.FocusedChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.RecordCountChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.ClientSideModeChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.DataModeChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.FirstVisibleIndexChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.PageSizeChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.RowCountChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.VisibleRowCountChanged() {
			ControlsHierarchChanged();
		}

		void INavigator.SearchStateChanged() { }
		#endregion


		void ISerialPropertiesOwner.SerialPropertiesChanged(SerialPropertyHolder serialProperties) {
			ControlsHierarchChanged();
		}

		/// <summary>
		/// Any option change rebuilds the item collection from the options.
		/// </summary>
		void IOptionsOwner.OptionsChanged(Options options, string optionName) {
			SynchronizeItems();
		}

		#region Implementation of IClientSideEventsOwner
		string IClientSideEventsOwner.GetUniqueId() {
			// Client events are keyed by the control's ClientID.
			return this.ClientID;
		}
		#endregion		
	}
}
