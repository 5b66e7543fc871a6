/*
 * Renders a bar of navigation buttons and status sections as a one-row HTML table and drives an
 * attached navigatable data source, either through postbacks or through a client-side script
 * object. Settings are kept through typed Get/Set property helpers with defaults, while
 * sub-objects such as look-and-feel, buttons, images, tooltips, status sections and captions are
 * created lazily on first access. Any change that affects layout calls ControlsHierarchChanged,
 * which clears fControlsCreated so that the next CreateControlHierarchy rebuilds the table.
 * PrepareControlHierarchy then applies attributes, widths and item binding to that table.
 * PreRender binds the data, builds and prepares the hierarchy, and registers the scripts,
 * including a startup script that creates the client object. Postback arguments go through
 * RaisePostBackEvent, which raises KeyPress or ButtonClick first and only acts on the data source
 * if the handler leaves Handled false.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;

using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	[DefaultEvent("ButtonClick"), 
	DesignerAttribute(typeof(ASPxDataNavigatorDesigner)), 
	ToolboxBitmap(typeof(ASPxDataNavigator), "Bitmaps.ASPxDataNavigator.bmp"),
	LicenseProvider(typeof(ASPxControlLicenseProvider))]
	public class ASPxDataNavigator: ASPxLinkedWebDataControl, INavigator, ISerialPropertiesOwner, IOptionsOwner, 
		IClientSideEventsOwner, INamingContainer, IPostBackEventHandler {
		#region consts
		/// <summary>
		/// These format strings take RenderID as {0}. PrepareControlHierarchy uses them as the
		/// table's onfocus, onblur and onmouseup handlers.
		/// </summary>
		protected const string GetFocusProcName = 		"OnDNGetFocus(\"{0}\")";
		protected const string LostFocusProcName = 		"OnDNLostFocus(\"{0}\")";
		protected const string MouseUpProcName = 		"OnDNMouseUp(\"{0}\")";
		/// <summary>
		/// This is the default for ConfirmDeleteMessage. The startup script sends the message only
		/// when it differs from this value.
		/// </summary>
		protected const string DefaultConfirmDeleteMessage = "Delete record?";
		#endregion
		#region fields
		/// <summary>
		/// These are keys into the inherited Events handler list. Lookup is by object identity, so
		/// each event needs its own key instance.
		/// </summary>
		private static readonly object 	EventKeyPress		= new object();
		private static readonly object 	EventButtonClick	= new object();
		private static readonly object 	EventItemCommand 	= new object();
		private static readonly object 	EventItemCreated  	= new object();
		/// <summary>
		/// The templates are held in plain fields rather than in the property helpers. Their
		/// setters mark the control hierarchy for rebuilding.
		/// </summary>
		private ITemplate 			buttonTemplate		= null;				// ITemplate	
		private ITemplate 			statusSectionTemplate = null;				// ITemplate
		/// <summary>
		/// This field is created on demand by the ClientSideEvents getter and stays null until
		/// then.
		/// </summary>
		private DataNavigatorClientSideEvents clientSideEvents = null;			// DataNavigatorClientSideEvents	
		#endregion
		#region properties
		[
		Category("Behavior"), 
		DefaultValue(false),		
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether server-side processing is required for specific predefined user actions.")
		]
		public bool AutoPostBack {
			// This setting takes effect only when no navigatable source is resolved (see
			// IsAutoPostBack and IsUnboundClientSideMode).
			get { return GetBooleanProperty("AutoPostBack", false); }
			set { SetBooleanProperty("AutoPostBack", false, value); }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		TemplateContainer(typeof(ASPxBarButtonCell)), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(false), 
		DefaultValue(null)
		]
		public virtual ITemplate ButtonTemplate {
			get { return buttonTemplate; }
			// Cells are instantiated from the template while the hierarchy is built, so a new
			// template forces the next build to rebuild.
			set { buttonTemplate = value; ControlsHierarchChanged(); }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		TemplateContainer(typeof(ASPxBarStatusSectionCell)), 
		PersistenceMode(PersistenceMode.InnerProperty),
		Browsable(false), 
		DefaultValue(null)
		]
		public virtual ITemplate StatusSectionTemplate {
			get { return statusSectionTemplate; }
			set { statusSectionTemplate = value; ControlsHierarchChanged(); }
		}
		[
		Category("Layout"),
		DefaultValue(typeof(Unit), "24px"),
		Description("Gets or sets the height of the buttons within the data navigator.")
		]
		public Unit ButtonHeight {
			// Each button size defaults to 24 pixels when unset. The same default is passed to the
			// setter so the helper can recognise a default value.
			get { return GetUnitProperty("ButtonHeight", Unit.Pixel(24)); }
			set { SetUnitProperty("ButtonHeight", Unit.Pixel(24), value); }
		}
		[
		Category("Layout"),
		DefaultValue(typeof(Unit), "24px"),
		Description("Gets or sets the width of the buttons within the data navigator.")
		]
		public Unit ButtonWidth {
			get { return GetUnitProperty("ButtonWidth", Unit.Pixel(24)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(24), value); }
		}
		[
		Description("Gets the collection of bar items within the data navigator."),
		NotifyParentProperty(true),
		Editor(typeof(ASPxTypeEditor), typeof(UITypeEditor)),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public BarItemCollection BarItems {
			get {
				// The collection is created lazily and receives this control as its owner, which
				// lets it call back into members such as BarItemsCollectionChanged.
				if(barItems == null) barItems = new BarItemCollection(this);
				return barItems;
			}
		}
		[
		Category("Layout"),
		DefaultValue(0),
		Description("Gets or sets the amount of space between the bar items in the data navigator.")
		]
		public int BarItemSpacing {
			get { return GetIntProperty("BarItemSpacing", 0); }
			// Negative values are clamped to 0. The value becomes the table's cellspacing and is
			// also used in the pixel width reduction in GetTotalWidthValue.
			set { if(value < 0) value = 0; SetIntProperty("BarItemSpacing", 0, value); }
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that lists the client-side events specific to the data navigator.")
		]
		public DataNavigatorClientSideEvents ClientSideEvents {
			get {
				if(clientSideEvents == null) {
					clientSideEvents = new DataNavigatorClientSideEvents(this);
					// If the control already tracks view state when the object is first created,
					// the new object must start tracking as well. Otherwise changes made to it
					// from now on would not be saved. The lazy getters below follow the same
					// pattern.
					if(IsTrackingViewState) ((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		[
		Category("Behavior"),
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value indicating whether to display a confirmation dialog when the end user tries to delete a row by clicking a BarButtonType.DeleteRow button.")
		]
		public bool ConfirmDelete {
			get { return GetBooleanProperty("ConfirmDelete", true); }
			set { SetBooleanProperty("ConfirmDelete", true, value); }
		}
		[
		Category("Behavior"),
		DefaultValue(DefaultConfirmDeleteMessage),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the text of the confirmation dialog displayed " +
		"when clicking a BarButtonType.DeleteRow button.")
		]
		public string ConfirmDeleteMessage {
			get { return GetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage); }
			set { SetStringProperty("ConfirmDeleteMessage", DefaultConfirmDeleteMessage, value); }
		}
		[
		Category("Behavior"),
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value specifying how the data navigator control should fit in the width specified for it, either by changing the width of the status " +
		"sections only or the widths of all the bar items proportionally.")
		]
		public bool FixStatusSectionsWidth {
			// The stored key differs from the property name. Changing the key string would stop
			// previously stored values from being read.
			get { return GetBooleanProperty("FixWidth", false); }
			set { SetBooleanProperty("FixWidth", false, value); }
		}
		[
		Category("Behavior"),
		DefaultValue(false),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value specifying whether the button template's contents are placed " +
		"into a standard button element or rendered directly into a cell.")
		]
		public bool InstantiateTemplatesInButtons {
			// Switching between button-wrapped and direct template rendering changes the cells
			// that are created, so the hierarchy is invalidated.
			get { return GetBooleanProperty("InstTemplInBtns", false); }
			set { SetBooleanProperty("InstTemplInBtns", false, value); ControlsHierarchChanged(); }
		}
		[
		Category("Behavior"),
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value indicating where a bar item will be added in the collection (at the end or in its default position) "+
		"when the corresponding option accessible via the ASPxDataNavigator.Buttons or ASPxDataNavigator.StatusSections property is enabled.")
		]
		public bool KeepRegularBarItemsOrder {
			// This value is passed to BarItems.SynchronizeItems to decide where items enabled
			// through Buttons or StatusSections are placed.
			get { return GetBooleanProperty("KeepRegularBarItemsOrder", true); }
			set { SetBooleanProperty("KeepRegularBarItemsOrder", true, value); }
		}
		[
		Category("Appearance"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets the LookAndFeel object that manages the data navigator's appearance. ")
		]
		public LookAndFeel LookAndFeel {
			get { 
				if(lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if(IsTrackingViewState) ((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}
		[
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that contains the paths to the images displayed within the data navigator's buttons.")
		]
		public BarButtonImages ButtonImages {
			get { 
				if(images == null) {
					images = new BarButtonImages(this);
					if(IsTrackingViewState) ((IStateManager)images).TrackViewState();
				}
				return images;
			}
		}
		[
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets an object that contains Boolean properties specifying the visibility of the bar buttons within the data navigator. ")
		]
		public BarButtons Buttons {
			get { 
				if(buttons == null) {
					buttons = new BarButtons(this);
					if(IsTrackingViewState) ((IStateManager)buttons).TrackViewState();
				}
				return buttons;
			}
		}
		[
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that contains tooltip texts for buttons which can be displayed within the data navigator.")
		]
		public BarButtonToolTips ButtonToolTips {
			get { 
				if(toolTips == null) {
					toolTips = new BarButtonToolTips(this);
					if(IsTrackingViewState) ((IStateManager)toolTips).TrackViewState();
				}
				return toolTips;
			}
		}
		[
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets an object whose properties are used to control the visibility of the various status sections within the data navigator. ")
		]
		public BarStatusSections StatusSections {
			get { 
				if(statusSections == null) {
					statusSections = new BarStatusSections(this);
					if(IsTrackingViewState) ((IStateManager)statusSections).TrackViewState();
				}
				return statusSections;
			}
		}
		[
		Category("Behavior"),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets an object that contains the default captions for status sections of the data navigator.")
		]
		public BarStatusSectionCaptions StatusSectionCaptions {
			get { 
				if(statusSectionCaptions == null) {
					statusSectionCaptions = new BarStatusSectionCaptions(this);
					if(IsTrackingViewState) ((IStateManager)statusSectionCaptions).TrackViewState();
				}
				return statusSectionCaptions;
			}
		}
		[
		Category("Behavior"),
		DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value specifying whether a colon along with blank spaces are used to separate captions " +
		"from their values within status sections.")
		]
		public bool ShowStatusSectionSeparator {
			get { return GetBooleanProperty("ShowSSSeparator", true); }
			set { SetBooleanProperty("ShowSSSeparator", true, value); }
		}
		[
		Description("Gets or sets the root path of all the images used by the data navigator control. "),
		DefaultValue("/ASPxGrid_v6_2/Images/")
		]
		public string ImageFilesPath {
			// GetVirtualImageFilesPath returns this path only when no look-and-feel controller is
			// attached. AfterLoadAutoFormat rewrites it.
			get { return GetStringProperty("ImagesPath", "/ASPxGrid_v6_2/Images/"); }
			set { SetStringProperty("ImagesPath", "/ASPxGrid_v6_2/Images/", value); }
		}
		[
		Description("Gets or sets the virtual path to the Java script files used by the data navigator. "),
		DefaultValue("/ASPxGrid_v6_2/Scripts/")
		]
		public string ScriptFilesPath {
			// GetVirtualScriptFilesPath returns this path only when no look-and-feel controller is
			// attached.
			get { return GetStringProperty("ScriptsPath", "/ASPxGrid_v6_2/Scripts/"); }
			set { SetStringProperty("ScriptsPath", "/ASPxGrid_v6_2/Scripts/", value); }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected bool StandAlone {
			// This value is set only by the constructor. When false, the navigator is hosted by
			// another control, and data source resolution, callbacks and focus handling are left
			// to that host.
			get { return fStandAlone; }
		}
		/// <summary>
		/// This returns the field as it is, which is null if ClientSideEvents was never read. It
		/// does not create the object.
		/// </summary>
		private DataNavigatorClientSideEvents ClientSideEventsInternal {
			get { return clientSideEvents; }
		}
	    private bool fStandAlone = true;				// bool
		/// <summary>
		/// The value -1 means no editor is focused. LoadViewState restores both focus fields from
		/// request parameters, and the startup script writes them only when they are set.
		/// </summary>
		private int	focusedEditorIndex = -1;			// int
		private string focusedEditorKind = "";			// string
		private WebControl navigatorTable = null;		// WebContol
		private WebControl navigatorTableRow = null;	// WebContol
		private LookAndFeel lookAndFeel = null;			// LookAndFeel
		private BarItemCollection barItems = null;		// BarItemCollection
		/// <summary>
		/// This flag is a re-entrancy guard shared by SynchronizeOptions and SynchronizeItems.
		/// </summary>
		private bool inItemsSynchronization = false;	// bool
		private BarButtons buttons = null;				// BarButtons
		private BarButtonImages images = null;			// BarButtonImages
		private BarButtonToolTips toolTips = null;		// BarButtonToolTips
		private BarStatusSectionCaptions statusSectionCaptions = null;	// BarStatusSectionCaptions
		private BarStatusSections statusSections = null;				// BarStatusSections
		/// <summary>
		/// When false, the next CreateControlHierarchy call rebuilds the table. It is cleared by
		/// ControlsHierarchChanged and set at the end of a rebuild.
		/// </summary>
		protected bool fControlsCreated = false;		// bool
		#endregion
		#region Constructors
		public ASPxDataNavigator(): base() {}
		/// <summary>
		/// Passing false creates a nested navigator. It does not resolve its own data source, never
		/// enables callbacks, omits keyboard focus attributes and bubbles commands to its parent.
		/// </summary>
		public ASPxDataNavigator(bool standAlone): base() {
		    fStandAlone = standAlone;
		}
		#endregion
		protected internal override string GetVirtualImageFilesPath() {
			// The navigator's own path property is used only when no look-and-feel controller is
			// present. Otherwise the base class resolves the path.
			if(LookAndFeelControllerInternal == null) return ImageFilesPath;
			else return base.GetVirtualImageFilesPath();
		}
		protected internal override string GetVirtualScriptFilesPath() {
			if(LookAndFeelControllerInternal == null) return ScriptFilesPath;
			else return base.GetVirtualScriptFilesPath();
		}
		protected internal override bool NeedVerifyRenderingInServerForm() {
		    // A nested navigator renders inside its host, so only a standalone one asks for the
		    // server-form check.
		    return StandAlone && base.NeedVerifyRenderingInServerForm();
		}
		public override bool IsValidDataSourceType(object value) {
			// A source must implement both interfaces to be accepted, because the navigator needs
			// a data controller for binding and INavigatable for the move and edit commands.
			return value is IGetDataController && value is INavigatable;
		}
		/// <summary>
		/// This runs before the data property changes and detaches from the old source. Navigator
		/// registration is always removed, but the listener is removed only in standalone mode.
		/// </summary>
		protected override void BeforeDataPropertyChanged() {
			if(fDataSource is INavigatable) ((INavigatable)fDataSource).RemoveNavigator(this);
			if(StandAlone && fDataSource is IGetDataController)
				((IGetDataController)fDataSource).RemoveListener(this);
		}
		/// <summary>
		/// This registers with the new source after the base handling, then invalidates the
		/// hierarchy so items reflect the new data.
		/// </summary>
		protected override void OnDataPropertyChanged() {
			base.OnDataPropertyChanged();
			if(fDataSource is INavigatable) ((INavigatable)fDataSource).AddNavigator(this);
			ControlsHierarchChanged();
		}
		protected virtual bool CanFocus() {
			return true;
		}
		/// <summary>
		/// A nested navigator never resolves its source itself. Its Navigatable comes straight from
		/// DataSource.
		/// </summary>
		protected override void ResolveDataSource() {
		    if (StandAlone) base.ResolveDataSource();    
		}	
		
		protected internal virtual ASPxBarButtonCell CreateButtonTemplateContainer(BarButtonType buttonType, 
		    string imageUrl, string text, Unit width, Unit height, int buttonIndex) {
		    // Only the PageIndexes type uses the multi-button cell, which needs the button index.
		    // The other button types build a plain cell and ignore buttonIndex.
		    if (buttonType == BarButtonType.PageIndexes) 
		        return new ASPxBarMultiButtonCell(this, null, buttonType, imageUrl, text, width, height, buttonIndex);
		    else return new ASPxBarButtonCell(this, null, buttonType, imageUrl, text, width, height);
		}
		protected internal virtual ASPxBarStatusSectionCell CreateStatusSectionTemplateContainer(BarStatusSectionType statusSectionType,
		    string text, Unit width, Unit height) {
		    return new ASPxBarStatusSectionCell(this, null, statusSectionType, text, width, height);
		}
		/// <summary>
		/// Items are synchronized after the base initialization. SynchronizeItems does nothing
		/// unless Initialized is true and the navigator is standalone.
		/// </summary>
		protected override void InitInternal() {
			base.InitInternal();
			SynchronizeItems();
		}
		protected override void CheckCallBackDataBind() {
			// A nested navigator is bound by its host, so only a standalone one binds during a
			// callback.
			if(StandAlone) base.DataBind();
		}
				
		protected override void AfterLoadAutoFormat() {
			base.AfterLoadAutoFormat();
			// This replaces one images folder segment in the loaded auto-format path with the
			// segment used by the default ImageFilesPath.
			ImageFilesPath = ImageFilesPath.Replace("/ASPxGrid/Images/", "/ASPxGrid_v6_2/Images/");
		}
		protected override void LoadInternal() {
			base.LoadInternal();
			// The hierarchy is built during load so that controls in templates exist before
			// postback events are raised.
			CreateControlHierarchy();
		}
		protected void CheckDataBound() {
			// The Bound flag is set by DataBindInternal. PreRender and postback handling both call
			// this method to bind once when needed.
			if(!Bound) DataBindInternal(false);
		}
		public override void DataBind() {
			// A plain DataBind forces a rebind only at design time. At runtime it passes false, so
			// the controller rebinds only when its own conditions require it.
			DataBindInternal(DesignTime);
		}
		public virtual void DataBind(bool rebind) {
			DataBindInternal(rebind);
		}	
		protected override void DataBindInternal(bool rebind) {
			// The controller rebinds in client processing mode, when RebindingNeeded is set, or
			// when the caller forces it. RebindingNeeded is cleared afterwards so the next call
			// does not rebind again without cause.
			base.DataBind();
			base.DataBindInternal(rebind);
			if(DataController != null)					
				if (DataController.ProcessingMode == ProcessingMode.Client || RebindingNeeded || rebind) {
					DataController.DataBind(rebind);
					RebindingNeeded = false;
				}
			Bound = true;
		}
		#region GetItem methods
		public BarItem GetItemByName(string itemName) {
			return BarItems.GetItemByName(itemName);
		}
		#endregion		
		// scripts
		private string GetStartupScriptKey() {
			// Including RenderID in the key gives each navigator on a page its own startup script
			// registration.
			return "InitializeDataNavigator" + RenderID;
		}
		private string GetStartupScript() {			
			// The startup script and AddCreateClientScript both use GetCreateClientObjectScript
			// with the same arguments, so the client object is created the same way for page loads
			// and callbacks.
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID, GetClientDataControllerName(), GetClientNavigatableName()));
		}
		#region GetClientObjectClass & GetClientObjectCoreClass methods
		protected internal override string GetClientObjectClass() {
			return DataNavigatorClientScriptObjectClass;
		}
		protected internal override string GetClientObjectCoreClass() {
			return DataNavigatorClientScriptObjectCoreClass;
		}
		#endregion
		#region GetClientDataControllerName & GetClientNavigatableName methods
		/// <summary>
		/// An empty string is passed to the client constructor when there is no controller. The
		/// same applies to the navigatable name below.
		/// </summary>
		private string GetClientDataControllerName() {
			if(DataController == null) 
				return "";
			else
				return DataController.RenderID;
		}
		private string GetClientNavigatableName() {
			if(Navigatable == null) 
				return "";
			else
				return Navigatable.GetName();
		}
		#endregion
		private static string EscapeScriptString(string value) {
			StringBuilder result = new StringBuilder(value.Length);
			foreach(char c in value) {
				if(c == '\\' || c == '"' || c == '\'' || c < 0x20 || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
					result.AppendFormat("\\u{0:x4}", (int)c);
				else
					result.Append(c);
			}
			return result.ToString();
		}
		private string GetCreateClientObjectScript(string localVarName, string dataControllerName, string navigatableName) {
			StringBuilder stBuilder = new StringBuilder();
			// Client-side rendering needs the full client class, which builds the items itself.
			// Otherwise the core class is used and works with server-rendered markup.
			string clientObject = IsClientSideRender() ? GetClientObjectClass() : GetClientObjectCoreClass();
			stBuilder.Append("var " + localVarName + " = new " + clientObject + "(\"" + RenderID + "\",\"" + 
				dataControllerName + "\", \"" + navigatableName + "\");\n");
			// Each assignment below is appended only when its condition holds, so the script
			// contains only the settings that apply.
			if(!StandAlone) stBuilder.Append(localVarName + ".standAlone = false;\n");
			if(!Enabled) stBuilder.Append(localVarName + ".enabled=false;\n");
			if(IsCallBacksEnabled()) stBuilder.Append(localVarName + ".enableCallBacks=true;\n");
			if(this.IsIntermediateMode()) stBuilder.Append(localVarName + ".processOnServer=true;\n");
			if(!EnableKeyboardProcessing) 
				stBuilder.Append(localVarName + ".enableKeyboardProcessing = false;\n");
			if(Focused)
				stBuilder.Append(localVarName + ".focused = true;\n");
			// The index is written as a quoted string, not as a number.
			if(focusedEditorIndex != -1) 
				stBuilder.Append(localVarName + ".focusedEditorIndex = \"" + focusedEditorIndex.ToString() + "\";\n");
			if(focusedEditorKind != "") 
				stBuilder.Append(localVarName + ".focusedEditorKind = \"" + EscapeScriptString(focusedEditorKind) + "\";\n");
			// When deletion needs no confirmation, the message is not sent at all. When
			// confirmation is on, the message is sent only if it differs from the default.
			if(!ConfirmDelete)
				stBuilder.Append(localVarName + ".confirmDelete = false;\n");
			else if(ConfirmDeleteMessage != DefaultConfirmDeleteMessage)
				stBuilder.Append(localVarName + ".confirmDeleteMessage=\"" + EscapeScriptString(ConfirmDeleteMessage) + "\";\n");
			// IsClientSideMode returns false when Navigatable is null, so CanIncrementalSearch is
			// only called when a source exists.
			if(this.IsClientSideMode() && Navigatable.CanIncrementalSearch())
				stBuilder.Append(localVarName + ".incrementalSearch = true;\n");
			// With client rendering, the script passes every visible item to AddItems and then
			// runs each item's initialization. Otherwise it sends only the total item count,
			// including hidden items.
			if(IsClientSideRender()) {
				stBuilder.Append(localVarName + ".AddItems([");
				bool firstItem = true;
				// The firstItem flag puts a comma between entries only. For example, if only items
				// 0 and 2 are visible, the result is AddItems([item0,item2]).
				for(int i = 0; i < BarItems.Count; i++) {
					if(BarItems[i].GetVisible()) {
						if(!firstItem) stBuilder.Append(",");
						firstItem = false;
						BarItems[i].GetCreateItemStartupScript(stBuilder, localVarName);
					}
				}
				stBuilder.Append("]);\n");				
				for(int i = 0; i < BarItems.Count; i++) {
					if(BarItems[i].GetVisible()) {
						BarItems[i].GetInitializeItemStartupScript(stBuilder, localVarName);
					}
				}
			} else stBuilder.Append(localVarName + ".barItemCount=" + BarItems.Count.ToString() + ";\n");
			// IsServerSideMode returns true when Navigatable is null, so these tests only read
			// Navigatable once a source exists.
			if(!this.IsServerSideMode() && Navigatable.PostBackOnEnteringEditMode) 
				stBuilder.Append(localVarName + ".postBackOnEnteringEditMode = true;\n");
			if(!this.IsServerSideMode() && Navigatable.PostBackOnPostingDataChanges)
				stBuilder.Append(localVarName + ".postBackOnPostingDataChanges = true;\n");
			// The client receives both the declared total width and the width left for items
			// without an explicit width, which is computed by GetTotalWidthValue.
			if(!this.IsServerSideMode() && FixStatusSectionsWidth && CanFixWidth()) {
				stBuilder.Append(localVarName + ".totalWidth = " + Utils.GetUnitScript(Width) + ";\n");
				stBuilder.Append(localVarName + ".fixedWidth = " + 	Utils.GetUnitScript(new Unit(GetTotalWidthValue(), Width.Type)) + ";\n");
			}
			// A client-rendered navigator registers all of its client events. A server-rendered
			// one registers only the focus and key events.
			if(IsClientSideRender()) 
				stBuilder.Append(ClientSideEvents.GetStartupScript(localVarName));
			else {
				stBuilder.Append(ClientSideEvents.GetEventStartupScript(localVarName, "GetFocus"));
				stBuilder.Append(ClientSideEvents.GetEventStartupScript(localVarName, "LostFocus"));
				stBuilder.Append(ClientSideEvents.GetEventStartupScript(localVarName, "KeyDown"));
				stBuilder.Append(ClientSideEvents.GetEventStartupScript(localVarName, "KeyUp"));
			}
			return stBuilder.ToString();
		}
		protected override void OnPreRenderInternal(EventArgs e) {
			// Binding runs first so the state getters read current data. The hierarchy is then
			// built and prepared before the startup script, which reads item visibility and
			// widths, is generated.
			CheckDataBound();
			base.OnPreRenderInternal(e);
			CreateControlHierarchy();
			PrepareControlHierarchy();				
			// Script registration is skipped entirely for unsupported browsers, and the
			// server-rendered table is still produced.
			if(IsBrowserSupported()) {
				ScriptsRegistrator.RegisterPostBackEventReference(GetPage(), this);
				// With callbacks enabled, the navigator's contents can be replaced on the client,
				// so the script groups for buttons, editors, popups, labels, list boxes and scroll
				// bars are registered up front.
				if(IsCallBacksEnabled()) {
					ScriptsRegistrator.RegisterLookAndFeelButtonScripts(GetPage(), GetScriptFilesPath());
					ScriptsRegistrator.RegisterLookAndFeelEditorScripts(GetPage(), GetScriptFilesPath());
					ScriptsRegistrator.RegisterLookAndFeelPopupScripts(GetPage(), GetScriptFilesPath());
					ScriptsRegistrator.RegisterLookAndFeelLabelScripts(GetPage(), GetScriptFilesPath());
					ScriptsRegistrator.RegisterLookAndFeelListBoxScripts(GetPage(), GetScriptFilesPath());
					ScriptsRegistrator.RegisterLookAndFeelScrollBarScripts(GetPage(), GetScriptFilesPath());
				}
				NavigatorScriptsRegistrator.RegisterNavigatorScripts(this.Page, GetScriptFilesPath(), GetCurrentCulture(), IsClientSideRender());				
				ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), GetStartupScript());
				// Each visible item registers its own script after the navigator's startup script
				// has been registered.
				for(int i = 0; i < BarItems.Count; i++) {
					if(BarItems[i].GetVisible()) BarItems[i].RegisterScript(GetPage(), GetScriptFilesPath(), GetCurrentCulture());
				}
			}
		}
		protected override void Render(HtmlTextWriterEx writer) {
			// A standalone navigator with callbacks is wrapped in a div with the id CBContainer on
			// a full page request. During a callback only the inner content is rendered.
			if(StandAlone && IsCallBacksEnabled() && !IsCallBack()) {
				writer.AddAttribute(HtmlTextWriterAttribute.Id, "CBContainer");
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
			}
			base.Render(writer);
			// At design time PreRender does not prepare the control, so the hierarchy is built
			// here before rendering.
			if(DesignTime) {
				CreateControlHierarchy();
				PrepareControlHierarchy();
			}
			// A navigator with no items renders no table content.
			if(BarItems.Count > 0) RenderContents(writer);
			if(StandAlone && IsCallBacksEnabled() && !IsCallBack()) {
				writer.RenderEndTag();
			}
		}
		protected virtual void CreateControlHierarchy() {
			// The table is rebuilt only when it has been marked stale and the collection is not
			// empty. An empty collection leaves the previous child controls in place.
			if(!fControlsCreated && BarItems.Count > 0) {
				this.Controls.Clear();
				if(BarItems.Count > 0) {
					navigatorTable = new WebControl(HtmlTextWriterTag.Table);				
					this.Controls.Add(navigatorTable);
					navigatorTableRow = new WebControl(HtmlTextWriterTag.Tr);
					navigatorTable.Controls.Add(navigatorTableRow);
					for(int i = 0; i < BarItems.Count; i++) {
						if(BarItems[i].GetVisible()) BarItems[i].CreateItemHierarchy(navigatorTableRow);
					}
					// ItemCreated is raised once per rebuild. It receives the row that holds the
					// visible items' cells.
					DataNavigatorItemEventArgs args  = new DataNavigatorItemEventArgs(navigatorTableRow);
					OnItemCreated(args);
				}
				else {
					this.navigatorTable = null;
					this.navigatorTableRow = null;
				}
				// The current bound values are copied into the stored properties, using the same
				// defaults as their getters. This lets the getters fall back to these values
				// whenever Navigatable is null or unbound.
				if(Navigatable != null && Navigatable.IsBound) {
					SetEnumProperty("DataMode", DataMode.Browse, this.DataMode);
					SetStringProperty("StatusText", "Ok", StatusText);
					SetIntProperty("FirstVisibleIndex", 0, FirstVisibleIndex);
					SetIntProperty("LastVisibleIndex", 1, LastVisibleIndex);
					SetIntProperty("RecordCount", 1, RecordCount);
					SetObjectProperty("SearchColumnIndexes", new int[0], SearchColumnIndexes);
					SetObjectProperty("SearchColumnCaptions", new string[0], SearchColumnCaptions);
					SetIntProperty("CurrentSearchColumnIndex", 0, CurrentSearchColumnIndex);
					SetStringProperty("CurrentSearchString", "", CurrentSearchString);
					// Paging values exist only on sources that implement INavigatableEx.
					if(NavigatableEx != null) {
						SetIntProperty("PageSize", 1, PageSize);
						SetIntProperty("PageCount", 1, PageCount);
						SetIntProperty("CurrentPageIndex", 0, CurrentPageIndex);
						SetIntProperty("PageIndexButtonCount", 1, PageIndexButtonCount);
						SetIntProperty("RowCount", 1, RowCount);
						SetIntProperty("VisibleRowCount", 1, VisibleRowCount);
					}
				}
				// The created flag is set even when nothing was bound, so the next build happens
				// only after another ControlsHierarchChanged call.
				fControlsCreated = true;
			}
		}
		protected virtual void PrepareControlHierarchy() {
			// This method requires a completed CreateControlHierarchy. Otherwise navigatorTable
			// could be null.
			if(fControlsCreated && BarItems.Count > 0) {
				navigatorTable.CopyBaseAttributes(this);
				// The table's style is reset and then copied from the control. The width is
				// dropped unless the bar has only status sections, so buttons keep their natural
				// size.
				if (ControlStyleCreated) {
					navigatorTable.ControlStyle.Reset();
					navigatorTable.ApplyStyle(ControlStyle);
					if(!HasOnlyStatusSections()) navigatorTable.Width = Unit.Empty;
				}
				navigatorTable.Attributes.Add("border", "0");
				navigatorTable.Attributes.Add("cellpadding", "0");
				// BarItemSpacing is used as the cellspacing between item cells.
				navigatorTable.Attributes.Add("cellspacing", BarItemSpacing.ToString());
				navigatorTable.Attributes.Add("id", RenderID);				
				if(!Enabled) navigatorTable.Attributes.Add("disabled", "");
				if(CanFocus()) {
					// Keyboard focus attributes go only on a standalone navigator, whose host is
					// itself. The mouseup handler is added whenever CanFocus allows it.
					if(StandAlone) {
						navigatorTable.Attributes.Add("accesskey", AccessKey);
						navigatorTable.Attributes.Add("tabindex", TabIndex.ToString());
						navigatorTable.Attributes.Add("onblur", string.Format(LostFocusProcName, RenderID));
						navigatorTable.Attributes.Add("onfocus", string.Format(GetFocusProcName, RenderID));
					}
					navigatorTable.Attributes.Add("onmouseup", string.Format(MouseUpProcName, RenderID));
				}
				navigatorTableRow.Attributes.Add("id", RenderID + "Btns");
				// Items without an explicit width share the available width in proportion to
				// GetFixedWidthPart. For example, with an available width of 300px and parts of 1
				// and 2, they get round(300*1/3)=100px and 200px. When CanFixWidth fails, 100
				// percent is shared instead, so parts of 1 and 3 give 25% and 75%.
				if (FixStatusSectionsWidth) {
					double totalWidth = CanFixWidth() ? GetTotalWidthValue() : 100;
					double totalFixedPart = GetTotalFixedWidthPart();
					UnitType destType = CanFixWidth() ? Width.Type : UnitType.Percentage;
					for(int i = 0; i < BarItems.Count; i++) {
						if(BarItems[i].GetVisible()) {
							if(BarItems[i].Width.IsEmpty) {
								double newWidth = Math.Round(BarItems[i].GetFixedWidthPart() * totalWidth / totalFixedPart);
								Unit newUnit = new Unit(newWidth, destType);
								BarItems[i].SetFixedWidth(newUnit);
							}
						}
					}
				}
				// Each visible item is bound and prepared after widths are assigned, so each item
				// sees its final width.
				for(int i = 0; i < BarItems.Count; i++) {
					if(BarItems[i].GetVisible()) {
						BarItems[i].DataBind();
						BarItems[i].PrepareItemHierarchy();
					}
				}
			}
		}
		/// <summary>
		/// This only marks the table as stale. The rebuild happens at the next
		/// CreateControlHierarchy call, in load, PreRender or design-time render.
		/// </summary>
		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}
		/// <summary>
		/// The Buttons and StatusSections options are updated to match the collection before the
		/// hierarchy is invalidated.
		/// </summary>
		internal void BarItemsCollectionChanged() {
			SynchronizeOptions();
			ControlsHierarchChanged();
		}
		private void SynchronizeOptions() {
			// The flag blocks a nested SynchronizeOptions or SynchronizeItems while one is
			// running, for example if updating the options calls IOptionsOwner.OptionsChanged.
			// Nothing happens for nested or uninitialized navigators.
			if(!inItemsSynchronization && StandAlone && Initialized) {
				inItemsSynchronization = true;
				BarItems.SynchronizeOptions(Buttons, StatusSections); 
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}
		private void SynchronizeItems() {
			if(!inItemsSynchronization && StandAlone && Initialized) {
				inItemsSynchronization = true;
				// This is the reverse of SynchronizeOptions. The collection is adjusted to match
				// the options, with KeepRegularBarItemsOrder deciding where added items go.
				BarItems.SynchronizeItems(Buttons, StatusSections, KeepRegularBarItemsOrder); 
				ControlsHierarchChanged();
				inItemsSynchronization = false;
			}
		}	
		/// <summary>
		/// Widths can be fixed only when the navigator has a non-empty, non-percentage Width, and
		/// each visible item with an explicit width uses percentages or the same unit. For example,
		/// Width 400px with item widths 50px and 20% passes, while an item set to 5em fails.
		/// </summary>
		private bool CanFixWidth() {
			bool result = !Width.IsEmpty && Width.Type != UnitType.Percentage;
			if(result) {
				UnitType destType = Width.Type;
				for(int i = 0; i < BarItems.Count; i++) {
					if(BarItems[i].GetVisible() && !BarItems[i].GetWidth().IsEmpty) {
						if(BarItems[i].GetWidth().Type != UnitType.Percentage && BarItems[i].GetWidth().Type != destType) {
							result = false;
						    break;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Percentage items take their share first, then absolute item widths are subtracted, then
		/// pixel layouts also subtract two spacing-plus-one gaps per item. For example, 400px with
		/// 20% and 50px items, four items and spacing 2 gives 400*80/100=320, then 270, then
		/// 270-3*4*2=246. A negative pixel result becomes 1.
		/// </summary>
		private double GetTotalWidthValue() {
			double result = Width.Value;
			double percent = GetPercentWidth();
			if(percent >= 0 && percent < 100) {
				result = result * (100 - percent) / 100;
			}
			result -= GetItemsWidth();
			if(Width.Type == UnitType.Pixel) {
				result -= (BarItemSpacing + 1) * BarItems.Count * 2;
				if(result < 0) result = 1;
			}
			return result;
		}
		/// <summary>
		/// This sums the proportional parts of only the visible items that have no explicit width.
		/// It is the divisor used when those items share the width.
		/// </summary>
		private double GetTotalFixedWidthPart() {
			double result = 0;
			for(int i = 0; i < BarItems.Count; i++) {
				if(BarItems[i].GetVisible() && BarItems[i].Width.IsEmpty) {
					result += BarItems[i].GetFixedWidthPart();
				}
			}
			return result;
		}
		/// <summary>
		/// Only visible items with percentage widths are summed. A total of 100 or more disables
		/// the scaling in GetTotalWidthValue.
		/// </summary>
		private double GetPercentWidth() {
			double result = 0;
			for(int i = 0; i < BarItems.Count; i++) {
				if(BarItems[i].GetVisible() && !BarItems[i].GetWidth().IsEmpty) {
					if(BarItems[i].GetWidth().Type == UnitType.Percentage) {
						result += BarItems[i].GetWidth().Value;
					}
				}
			}		
			return result;
		}
		/// <summary>
		/// This sums the explicit non-percentage widths of visible items as plain numbers.
		/// CanFixWidth ensures they share the navigator's unit.
		/// </summary>
		private double GetItemsWidth() {
			double result = 0;
			for(int i = 0; i < BarItems.Count; i++) {
				if(BarItems[i].GetVisible() && !BarItems[i].GetWidth().IsEmpty) {
					if(BarItems[i].GetWidth().Type != UnitType.Percentage) {
						result += BarItems[i].GetWidth().Value;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Every item is checked, including hidden ones. An empty collection counts as having only
		/// status sections.
		/// </summary>
		private bool HasOnlyStatusSections() {
			for(int i = 0; i < BarItems.Count; i++) {
				if(BarItems[i] is BarButtonItem) return false;
			}
			return true;
		}
		protected internal bool IsClientSideMode() {
			// Without a navigatable source this is neither client nor intermediate mode, but
			// IsServerSideMode reports true.
			if(Navigatable == null) return false;
			return Navigatable.ProcessingMode == ProcessingMode.Client;
		}
		protected internal bool IsIntermediateMode() {
			if(Navigatable == null) return false;
			return Navigatable.ProcessingMode == ProcessingMode.Intermediate;
		}
		protected internal bool IsServerSideMode() {
			if(Navigatable == null) return true;
			return Navigatable.ProcessingMode == ProcessingMode.Server;			
		}
		/// <summary>
		/// An unbound navigator without AutoPostBack works entirely on the client.
		/// </summary>
		protected internal bool IsUnboundClientSideMode() {
			return (Navigatable == null && !IsAutoPostBack());
		}
		protected internal bool IsClientSideRender() {
			// Client, intermediate and unbound-client modes all render items through the client
			// script. Only server mode and unbound AutoPostBack render on the server.
			return IsClientSideMode() || IsIntermediateMode() || IsUnboundClientSideMode();
		}
		protected internal bool IsAutoPostBack() {
			return Navigatable == null && AutoPostBack;
		}
		protected internal bool IsEditMode() {
			return Utils.IsEditMode(DataMode);
		}
		protected internal bool IsIECore() {
			return IsIE;
		}
		protected override void DataCtrlr_DataModeChanged() {
			ControlsHierarchChanged();
		}
		public override System.Web.UI.Control FindControl(string id) {
			// Button cells are searched first, so controls instantiated from ButtonTemplate can be
			// found by id before the normal lookup.
			if(navigatorTableRow != null)
				for(int i = 0; i < navigatorTableRow.Controls.Count; i++) {				
					if(navigatorTableRow.Controls[i] is ASPxBarButtonCell) {
						System.Web.UI.Control cntrl = navigatorTableRow.Controls[i].FindControl(id);
						if(cntrl != null) return cntrl;
					}
				}
			return base.FindControl(id);
		}
		/// <summary>
		/// Command events from templated controls are wrapped with their source cell. A standalone
		/// navigator raises ItemCommand and stops bubbling. A nested one forwards the wrapped
		/// arguments to its parent and returns false.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			CellCommandEventArgs commandEventArgs = null;
			if(e is CommandEventArgs) commandEventArgs =  new CellCommandEventArgs(source, e as CommandEventArgs);
			if(StandAlone && commandEventArgs != null) {
				OnItemCommand(commandEventArgs);
				return true;
			} 
			else {
				if(!StandAlone && commandEventArgs != null) RaiseBubbleEvent(this, commandEventArgs);
			}
			return false;
		}

		#region OnKeyPress, OnButtonClick
		/// <summary>
		/// The arguments are passed by reference so the caller can read Handled after the handlers
		/// run, and skip the default action when it is set.
		/// </summary>
		private void OnButtonClick(ref BarButtonClickEventArgs e) {
			BarButtonClickEventHandler handler = (BarButtonClickEventHandler)(Events[EventButtonClick]);
			if(handler != null) handler(this, e);
		}
		private void OnKeyPress(ref KeyEventArgs e) {
			KeyEventHandler handler = (KeyEventHandler)Events[EventKeyPress];
			if(handler != null) handler(this, e);
		}
		private void OnItemCommand(CellCommandEventArgs e) {
			CellCommandEventHandler handler = (CellCommandEventHandler)Events[EventItemCommand];
			if(handler != null) handler(this, e);
		}
		protected void OnItemCreated(DataNavigatorItemEventArgs e) {
			DataNavigatorItemEventHandler handler = (DataNavigatorItemEventHandler)Events[EventItemCreated];
			if(handler != null) handler(this, e);
		}
		#endregion
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal INavigatable Navigatable {
			// A standalone navigator resolves its source on every access and reads the resolved
			// currentDataSource. A nested one casts DataSource directly.
			get { 
				if (StandAlone) {
					ResolveDataSource();
					return currentDataSource as INavigatable; 
				} else return DataSource as INavigatable; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal INavigatableEx NavigatableEx {
			get { return Navigatable as INavigatableEx; }
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal DataMode DataMode {
			// This getter and those below return the live value while a bound source exists.
			// Otherwise they return the copy stored by CreateControlHierarchy, or the default if
			// nothing was stored.
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.DataMode;
				else return(DataMode)GetEnumProperty("DataMode", DevExpress.Web.ASPxDataControls.DataMode.Browse); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal string StatusText {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.StatusText;
				else return GetStringProperty("StatusText", "Ok"); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int FirstVisibleIndex {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.FirstVisibleIndex;
				else return GetIntProperty("FirstVisibleIndex", 0); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int LastVisibleIndex {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.LastVisibleIndex;
				else return GetIntProperty("LastVisibleIndex", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int RecordCount {
			get {
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.RecordCount;
				else return GetIntProperty("RecordCount", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int PageSize {
			get { 
				// The paging getters also require the source to implement INavigatableEx before
				// reading live values.
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound)
					return NavigatableEx.PageSize;
				else  return GetIntProperty("PageSize", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int PageCount {
			get { 
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound)
					return NavigatableEx.PageCount;
				else return GetIntProperty("PageCount", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int CurrentPageIndex {
			get { 
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound) 
					return NavigatableEx.CurrentPageIndex;
				else return GetIntProperty("CurrentPageIndex", 0); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int PageIndexButtonCount {
			get { 
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound) 
					return NavigatableEx.PageIndexButtonCount;
				else return GetIntProperty("PageIndexButtonCount", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int RowCount {
			get { 
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound) 
					return NavigatableEx.RowCount;
				else return GetIntProperty("RowCount", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int VisibleRowCount {
			get { 
				if (Navigatable != null && NavigatableEx != null && Navigatable.IsBound)
					return NavigatableEx.VisibleRowCount;
				else return GetIntProperty("VisibleRowCount", 1); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int[] SearchColumnIndexes {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.GetSearchColumnIndexes();
				else return(int[])GetObjectProperty("SearchColumnIndexes", new int[0]); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal string[] SearchColumnCaptions {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.GetSearchColumnCaptions();
				else return(string[])GetObjectProperty("SearchColumnCaptions", new string[0]); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal int CurrentSearchColumnIndex {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.GetCurrentSearchColumnIndex();
				else return GetIntProperty("CurrentSearchColumnIndex", 0); 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected internal string CurrentSearchString {
			get { 
				if (Navigatable != null && Navigatable.IsBound)
					return Navigatable.GetCurrentSearchString();
				else return GetStringProperty("CurrentSearchString", ""); 
			}
		}
		#region LoadViewState SaveViewState TrackViewState methods
		/// <summary>
		/// The array layout must match SaveViewState: base state, look-and-feel, items, buttons,
		/// images, tooltips, captions, status sections. Missing or null slots are skipped, and
		/// reading each property creates its object if needed.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] myState = savedState as object[];
			if (myState != null) {
				object baseState = myState.Length > 0 && myState[0] != null ? myState[0] : null;
				base.LoadViewState(baseState);
				if (myState.Length > 1 && myState[1] != null)
					((IStateManager)LookAndFeel).LoadViewState(myState[1]);
				if (myState.Length > 2 && myState[2] != null)
					((IStateManager)BarItems).LoadViewState(myState[2]);
				if (myState.Length > 3 && myState[3] != null)
					((IStateManager)Buttons).LoadViewState(myState[3]);
				if (myState.Length > 4 && myState[4] != null)
					((IStateManager)ButtonImages).LoadViewState(myState[4]);
				if (myState.Length > 5 && myState[5] != null)
					((IStateManager)ButtonToolTips).LoadViewState(myState[5]);
				if (myState.Length > 6 && myState[6] != null)
					((IStateManager)StatusSectionCaptions).LoadViewState(myState[6]);
				if (myState.Length > 7 && myState[7] != null)
					((IStateManager)StatusSections).LoadViewState(myState[7]);
			}
			// The request value is split on semicolons by position. An empty entry makes item i
			// visible and any other text hides it. Items past the end of the list keep their
			// current visibility.
			string itemsVisibility = GetRequestParam(RenderID + "ItemsVisibility");
			if(itemsVisibility != null) {
				string[] s = Utils.SplitString(itemsVisibility, ";");
				for(int i = 0; i < BarItems.Count; i++) {
					if(i < s.Length) BarItems[i].Visible = s[i] == "";
				}
			}
			string fedKind = GetRequestParam(RenderID + "FocusedEditorKind");
			focusedEditorKind = fedKind != null ? fedKind : "";
			string fedIndex = GetRequestParam(RenderID + "FocusedEditorIndex");
			// An absent parameter resets the index to -1, which means no focused editor.
			focusedEditorIndex = fedIndex != null ? Utils.ParseInt(fedIndex) : -1;
		}
		protected override object SaveViewState() {
			// Eight slots are always saved. The order must stay in step with LoadViewState.
			object[] myState = new object[8];
			myState[0] = base.SaveViewState();
			myState[1] = ((IStateManager)LookAndFeel).SaveViewState();
			myState[2] = ((IStateManager)BarItems).SaveViewState();
			myState[3] = ((IStateManager)Buttons).SaveViewState();
			myState[4] = ((IStateManager)ButtonImages).SaveViewState();
			myState[5] = ((IStateManager)ButtonToolTips).SaveViewState();
			myState[6] = ((IStateManager)StatusSectionCaptions).SaveViewState();
			myState[7] = ((IStateManager)StatusSections).SaveViewState();
			return myState;
		}
		protected override void TrackViewState() {
			// Reading each property creates its object first, so every sub-object starts tracking
			// along with the control.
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
		
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// The data is bound before any navigation so the source reflects the current request.
			CheckDataBound();
			string[] arguments = Utils.ParseEventArgument(eventArgument);
			// An argument string that yields no parts is ignored.
			if(arguments.Length == 0) return;
			switch(arguments[0]) {
				case "KEYPRESS":{
					// For KEYPRESS, arguments[1] names the action and arguments[2] holds the key
					// code. The code is combined with the modifier flags read from the request
					// before KeyPress is raised.
					Keys keyCode = (Keys)Utils.ParseInt(arguments[2]) | (ShiftPressed() ? Keys.Shift : 0) | (CtrlPressed() ? Keys.Control : 0) | (AltPressed() ? Keys.Alt : 0);
					KeyEventArgs args = new KeyEventArgs(keyCode);
					OnKeyPress(ref args);
					// The data source is changed only when no KeyPress handler marked the key as
					// handled.
					if(!args.Handled) {
						if(Navigatable != null) {
							switch(arguments[1]) {
								case "MoveLast":
									Navigatable.MoveLast();
									break;
								case "MoveFirst":
									Navigatable.MoveFirst();
									break;
								case "MovePrev":
									Navigatable.MovePrev();
									break;
								case "MoveNext":
									Navigatable.MoveNext();
									break;
								case "Cancel":
									Navigatable.CancelEdit();
									break;
								case "Post":
									Navigatable.PostChanges();
									break;
								case "InsertRow":
									Navigatable.NewRow(false);
									break;
								case "DeleteRow":
									Navigatable.DeleteRow();
									break;
								case "EditRow":
									Navigatable.StartEdit();
									break;
								case "Search":{
										// arguments[3] is the bar item index. The button's search
										// column value indexes GetSearchColumnIndexes. For
										// example, a value of 1 with indexes [4,7] searches column
										// 7.
										BarButtonItem button = BarItems[Utils.ParseInt(arguments[3])] as BarButtonItem;
										int searchCol = button.GetSearchColumnIndexValue();
										searchCol = Navigatable.GetSearchColumnIndexes()[searchCol];
										string searchText = button.GetSearchTextValue();
										Navigatable.SearchRow(searchCol, searchText);
									}
									break;
							}
						}
						// Both switches run for every action. Page actions take effect only when
						// the source implements INavigatableEx.
						if(NavigatableEx != null) {
							switch(arguments[1]) {
								case "MoveNextPage":
									NavigatableEx.MoveNextPage();
									break;
								case "MovePrevPage":
									NavigatableEx.MovePrevPage();
									break;
								case "ChangePageSize":{
										BarButtonItem button = BarItems[Utils.ParseInt(arguments[3])] as BarButtonItem;
										NavigatableEx.PageSize = button.GetPageSizeValue();
									}
									break;
								case "GoToPage":{
										BarButtonItem button = BarItems[Utils.ParseInt(arguments[3])] as BarButtonItem;
										NavigatableEx.CurrentPageIndex = button.GetGoToPageValue();
									}
									break;
							}
						}
					}
					break;
				}
				case "CLICK": {
					// For CLICK, arguments[1] is the bar item index. Items that are not buttons,
					// and a missing index, are ignored.
					BarItem barItem = arguments.Length > 1 ? BarItems[Utils.ParseInt(arguments[1])] : null;
					if(barItem is BarButtonItem) {
						BarButtonItem item = barItem as BarButtonItem;
						BarButtonClickEventArgs eventArgs = new BarButtonClickEventArgs(item);
						OnButtonClick(ref eventArgs);
						// Default behaviour runs only when no ButtonClick handler set Handled.
						// This lets a page replace any button's action.
						if(!eventArgs.Handled) {
							if(Navigatable != null) {
								switch(item.ButtonType) {
									case BarButtonType.MoveFirst:
										Navigatable.MoveFirst();
										break;
									case BarButtonType.MovePrev:
										Navigatable.MovePrev();
										break;
									case BarButtonType.MoveNext:
										Navigatable.MoveNext();
										break;
									case BarButtonType.MoveLast:
										Navigatable.MoveLast();
										break;
									case BarButtonType.InsertRow:
										Navigatable.NewRow(false);
										break;
									case BarButtonType.AppendRow:
										Navigatable.NewRow(true);
										break;
									case BarButtonType.EditRow:
										Navigatable.StartEdit();
										break;
									case BarButtonType.DeleteRow:
										Navigatable.DeleteRow();
										break;
									case BarButtonType.Refresh:
										Navigatable.Refresh();
										break;
									case BarButtonType.Post:
										Navigatable.PostChanges();
										break;
									case BarButtonType.Cancel:
										Navigatable.CancelEdit();
										break;
									case BarButtonType.Search:
									{
										int searchCol = item.GetSearchColumnIndexValue();
										searchCol = Navigatable.GetSearchColumnIndexes()[searchCol];
										string searchText = item.GetSearchTextValue();
										Navigatable.SearchRow(searchCol, searchText);
									}
										break;
								}
							}
							if(NavigatableEx != null) {
								switch(item.ButtonType) {
									case BarButtonType.MovePrevPage:
										NavigatableEx.MovePrevPage();
										break;
									case BarButtonType.ChangePageSize:
										NavigatableEx.PageSize = item.GetPageSizeValue();
										break;
									case BarButtonType.MoveNextPage:
										NavigatableEx.MoveNextPage();
										break;
									case BarButtonType.PageIndexes:
										// For page index buttons, the chosen page number arrives
										// in arguments[2].
										NavigatableEx.CurrentPageIndex = Utils.ParseInt(arguments[2]);
										break;
									case BarButtonType.GoToPage:
										NavigatableEx.CurrentPageIndex = item.GetGoToPageValue();
										break;
									case BarButtonType.SelectPage:
										NavigatableEx.CurrentPageIndex = item.GetSelectPageValue();
										break;
								}
							}
						}
					} 
					break;
				}
			}
		}
		
		#region Events
		[
		Category("Action"),
		Description("Fires when a key is pressed while the data navigator has focus and processing is on the server side.")
		]
		public event KeyEventHandler KeyPress {
			add { Events.AddHandler(EventKeyPress, value); }
			remove { Events.RemoveHandler(EventKeyPress, value); }
		}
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
		#region CallBack Methods
		protected override bool IsCallBacksEnabled() {
			// A nested navigator never uses callbacks itself. Otherwise a source that is a
			// callback listener decides, and the control's own setting is used last.
			if(!StandAlone) return false;
			if(Navigatable is ICallBackListener) 
				return ((ICallBackListener)Navigatable).CallBacksEnabled;
			return EnableCallBacksInternal;
		}
		protected override void AddCallBackListeners(ArrayList listeners) {
			// The data source is added as a listener only when it implements ICallBackListener.
			AddCallBackListener(listeners, DataSource as ICallBackListener);
		}
		/// <summary>
		/// Postbacks processed during a callback take the same path as normal postbacks.
		/// </summary>
		protected override void ProcessPostBack(string args) {
			((IPostBackEventHandler)this).RaisePostBackEvent(args);
		}
		#endregion
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			base.AddCreateClientScript(scripts);			
			// The create script is added once per RenderID, so a repeated call does not duplicate
			// the client object.
			if(scripts[RenderID] == null) {
				string script = GetCreateClientObjectScript(ScriptID, GetClientDataControllerName(), GetClientNavigatableName());
				scripts.Add(RenderID, script);
			}
		}		
		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;
		}
		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}
		protected override void LookAndFeelChanged() {
			ControlsHierarchChanged();
			base.LookAndFeelChanged();
		}
		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			// Only the font of the control style is copied into the actual style. Other style
			// parts come from the look-and-feel.
			style.CopyFrom(controlStyle.GetStyleFont());
		}
		
		/// <summary>
		/// State notifications from the source only mark the hierarchy stale. The values are reread
		/// at the next build.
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
		/// <summary>
		/// A change in search state does not invalidate the hierarchy.
		/// </summary>
		void INavigator.SearchStateChanged() {
			
		}
		void ISerialPropertiesOwner.SerialPropertiesChanged(SerialPropertyHolder serialProperties) {
			ControlsHierarchChanged();
		}
		void IOptionsOwner.OptionsChanged(Options options, string optionName) {
			// A change to the Buttons or StatusSections options adds or removes matching bar
			// items.
			SynchronizeItems();
		}
		string IClientSideEventsOwner.GetUniqueId() {
			return this.ClientID;
		}
		/// <summary>
		/// These names are the client script classes that GetClientObjectClass and
		/// GetClientObjectCoreClass return for the startup script.
		/// </summary>
		internal static readonly string DataNavigatorClientScriptObjectClass = "ASPxClientDataNavigator";
		internal static readonly string DataNavigatorClientScriptObjectCoreClass = "ASPxClientDataNavigatorCore";
	}
}
