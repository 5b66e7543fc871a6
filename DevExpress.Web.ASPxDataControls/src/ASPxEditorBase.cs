/*
 * Defines an abstract web data editor that runs either on its own on a page or hosted inside a
 * container that supplies its page, culture, paths, look-and-feel, edit value and field index
 * through EditorProperties.Container. Binding pulls the focused row's field value from the data
 * controller into ValueInternal and, while editing, into a separate edit value. Postback data is
 * read back into that edit value. The data controller callbacks then validate it and write it into
 * the focused row. Rendering shows either a span viewer or an editor supplied by subclasses, plus
 * a startup script that builds the client object. Hosted editors can also render hidden pattern
 * copies of themselves.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Specialized;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using DevExpress.Web.ASPxDataControls.Internal;
 

	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxEditorDesigner))]
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level=AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level=AspNetHostingPermissionLevel.Minimal)]
	[DefaultEvent("ValidateValue")]
	[ValidationProperty("Value")]
	public abstract class ASPxEditorBase : ASPxLinkedWebDataControl, INamingContainer, IPostBackDataHandler {
		/// <summary>
		/// Client object class named in the generated startup script; returning an empty class from
		/// GetClientScriptObjectClass suppresses that script.
		/// </summary>
		internal static readonly string EditorClientScriptObjectClass = "ASPxClientEditorBase";
        
		/// <summary>
		/// The handler strings below take the render ID as {0}; only MouseOverProcName is formatted
		/// in this class, in RenderViewerTooltip.
		/// </summary>
		protected const string GetFocusProcName = "OnEGetFocus(this, \"{0}\")";
		protected const string LostFocusProcName = "OnELostFocus(\"{0}\")";
		protected const string ChangeProcName = "OnEChange(\"{0}\")";
		protected const string CancelChangesProcName = "OnECancelChanges(\"{0}\")";
		protected const string MouseUpProcName = "OnEMouseUp(\"{0}\")";
		protected const string MouseDownProcName = "OnEMouseDown(this, \"{0}\")";
		protected const string MouseOverProcName = "OnEMouseOver(\"{0}\", this)";

		protected abstract EditorProperties CreateEditorProperties();

		#region Properties
		// Columns
		[Category("Data")]
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden)]
		[DefaultValue("")]
		[Description("Gets or sets the name of the data source field bound to the current editor.")]
		public string DataField {
			get { return GetStringProperty("DataField", ""); }
			set {
				// Changing the field invalidates the current binding, so the next CheckDataBound
				// or DataBindInternal rebinds and calls ValidateField again for the new field.
				SetStringProperty("DataField", "", value);
				Bound = false;
				RebindingNeeded = true;
			}
		}
			
		/// <summary>
		/// Column resolved from DataField by ValidateField; it stays null until a data controller
		/// has been bound.
		/// </summary>
		private DataControllerColumn fDataControllerColumn = null;
		
		// Editors
		[ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		[Description("Gets or sets a value indicating whether an end-user can change the editor's contents at runtime.")]
		[DefaultValue(false)]
		public virtual bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set { SetBooleanProperty("ReadOnly", false, value); }
		}

		/// <summary>
		/// Owned settings object: the setter detaches the old instance and attaches the new one
		/// through SetEditor.
		/// </summary>
		private EditorProperties editorProperties = null;
		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[Browsable(false)]
		public object Value {
			get { return GetValue(); }
			set { SetValue(value); }
		}
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayText {
			// When a caller bound with renderValueDirectly, formatting is skipped and the raw
			// value's ToString is shown.
			get { return renderValueDirectly ? Value.ToString() : GetDisplayText(); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DisplayEditText {
			get { return renderValueDirectly ? Value.ToString() : GetDisplayEditText(); }
		}
		
		protected object ValueInternal {
			// Committed value, kept apart from the edit value so that cancelling an edit can fall
			// back to it.
			get { return GetObjectProperty("Value", null); }
			set { SetObjectProperty("Value", null, value); }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected DataControllerColumn DataControllerColumn { 
			get { return fDataControllerColumn; } 
		}
		

		/// <summary>
		/// Set by ApplyInplaceContainerStyle; it lets hosted viewers emit inline style attributes,
		/// which standalone viewers always do.
		/// </summary>
		private bool renderStyleAttributes = false;
		/// <summary>
		/// Cleared only by the internal constructor used by containers; most members branch on it
		/// to defer to EditorProperties.Container.
		/// </summary>
		private bool fStandAlone = true;
		protected bool fEditMode = true;
		
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool EditMode { get { return fEditMode; }	}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool StandAlone {	get { return fStandAlone; }	}
		
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Category("Properties")]
		internal protected EditorProperties EditorProperties {
			get { return editorProperties; }
			set {
				// Replacing the settings after initialization would desynchronise already-tracked
				// state, so it is only allowed before Initialized.
				if (Initialized) {
					throw new System.Web.HttpException("The property \"EditorProperties\" can not be set.");
				} else {
					if (editorProperties != null)
						editorProperties.SetEditor(null);
					editorProperties = value;
					if (editorProperties != null)
						editorProperties.SetEditor(this);
				}
			}
		}

		/// <summary>
		/// While true, SetValue ignores every assignment; BaseDataBind raises it around base data
		/// binding.
		/// </summary>
		private bool lockValue = false;
		
		protected internal object EditValueInternal {
			// Standalone editors keep the edit value in their own property bag, while hosted
			// editors share one edit value held by the container.
			get { return StandAlone ? GetObjectProperty("EditValue", null) : EditorProperties.Container.GetEditValue(this); }
			set {
				if (StandAlone) SetObjectProperty("EditValue", null, value); 
				else EditorProperties.Container.SetEditValue(value);
				}
		}

		protected object UndoEditValue {
			// Value to restore on cancel; for a hosted editor it is read from the container rather
			// than through this editor's field index.
			get { return StandAlone ? EditValueInternal : EditorProperties.Container.EditValueInternal; }
		}

		
		protected bool EditValueBinded {
			// Marks that the edit value has already been loaded for the current edit session, so
			// BindValue does not overwrite user changes with row data.
			get { return GetEditValueBinded(); }
			set { SetEditValueBinded(value); }
		}

		protected bool EditValueBindedInternal {
			get { return GetBooleanProperty("EditValueBinded", false); }
			set { SetBooleanProperty("EditValueBinded", false, value); }
		}
		
		/// <summary>
		/// Set on each BindValues call; it makes DisplayText and DisplayEditText bypass format
		/// strings.
		/// </summary>
		private bool renderValueDirectly = false;

		// Render
		protected Unit EditorHeight { get { return GetEditorHeight(); } }
		protected Unit EditorWidth { get { return GetEditorWidth(); } }
		protected Unit ViewerHeight { get { return GetViewerHeight(); } }
		protected Unit ViewerWidth { get { return GetViewerWidth(); } }
		#endregion
		
		bool System.Web.UI.IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			// Hidden or disabled editors, and hosted ones whose container reads post data, report
			// no change and leave the edit value untouched.
			if(StandAlone && Visible && Enabled) {
				bool raiseValueChangedEvent = true;
				// Example: old edit value "abc" and posted "abd" differ as strings, so true is
				// returned and ASP.NET later calls RaisePostDataChangedEvent.
				EditValueInternal = GetEditValue(ref raiseValueChangedEvent, EditValueInternal);
				return raiseValueChangedEvent;
			}
			return false;
		}

		void System.Web.UI.IPostBackDataHandler.RaisePostDataChangedEvent() {
			// The change event only fires when the edit value is actually in use, meaning edit
			// mode outside design time.
			if(StandAlone && UseEditValue()) RaiseEditValueChangedEvent();
		}
		
		public ASPxEditorBase() : base() {
			// Subclasses choose the concrete settings type; if state tracking is already on, the
			// new settings must track too so their changes are saved.
			editorProperties = CreateEditorProperties();
			if (this.IsTrackingViewState) ((IStateManager)editorProperties).TrackViewState();
		}
		
		/// <summary>
		/// Container-only constructor: the container passes shared settings and chooses edit or
		/// view mode, and the editor becomes non-standalone.
		/// </summary>
		internal ASPxEditorBase(EditorProperties editorProperties, bool editMode) : base() {
			this.editorProperties = editorProperties;
			this.fEditMode = editMode;
			this.fStandAlone = false;
		}

		protected override System.Web.UI.Page GetPage() {
			// A hosted editor is not in the page's control tree, so page, look-and-feel, culture
			// and file paths are all taken from the container.
			if(StandAlone)
				return base.GetPage();
			else return editorProperties.Container.GetPage();
		}

		protected override ASPxLookAndFeelController FindLookAndFeelController() {
			if(StandAlone) return base.FindLookAndFeelController();
			return editorProperties.Container.GetLookAndFeelController();
		}
		
		protected internal override CultureInfo GetCurrentCulture() {
			return StandAlone ? base.GetCurrentCulture() : editorProperties.Container.GetCurrentCulture();
		}
		
		protected internal override string GetVirtualImageFilesPath() {
			return StandAlone ? base.GetVirtualImageFilesPath() : editorProperties.Container.GetVirtualImageFilesPath();
		}

		protected internal override string GetVirtualScriptFilesPath() {
			return StandAlone ? base.GetVirtualScriptFilesPath() : editorProperties.Container.GetVirtualScriptFilesPath();
		}

		private void ValidateField() {
 			// Looks the column up by DataField; a missing column is fatal at run time but
 			// tolerated in the designer.
 			fDataControllerColumn = DataController.Columns[DataField];
			if (DataControllerColumn == null && !DesignTime) {
				throw new System.Web.HttpException(String.Format(
					"A field or property with the name '{0}' was not found on the selected datasource.", DataField));
			}
		}

		private bool DataControllerReadOnly { get { return DataController != null && DataController.ReadOnly; } }
		private bool DataControllerColumnReadOnly {
			get { return GetBooleanProperty("DCCReadOnly", false); }
			set { SetBooleanProperty("DCCReadOnly", false, value); }
		}

		private void ResolveProperties() {
			// Cached in the property bag so the column's read-only state survives postbacks
			// without rebinding.
			DataControllerColumnReadOnly = DataControllerColumn != null && DataControllerColumn.IsReadOnly();
		}

		protected void BindValue(object value) {
			// The edit value is loaded only once per edit session. In client-side mode it is
			// loaded only when entering edit mode causes a postback; otherwise the client holds
			// the edits.
			if (UseEditValue() && !EditValueBinded) {
				if (!IsClientSideMode() || IsPostBackOnEnteringEditMode()) {
					EditValueInternal = value;
					EditValueBinded = true;
				}
			}
			// The committed value is always refreshed, even when the edit value is kept.
			ValueInternal = value;
		}

		public virtual void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			this.renderValueDirectly = renderValueDirectly;
			BindValue(value);
		}

		protected void CheckDataBound() {
			// Binds lazily with the value locked, so a binding triggered by reading Value cannot
			// overwrite the current value.
			if(!Bound)
				DataBindInternal(false, true); 
		}

		public override void DataBind() {
			// In the designer every DataBind call forces a rebind.
			DataBindInternal(DesignTime , false); 
		}
		
		public virtual void DataBind(bool rebind) {  
			DataBindInternal(rebind , false); 
		}

		protected virtual void DataBindInternal(bool rebind, bool lockValue) { 
			// Order matters: base binding, then data binding expressions under lock, then pulling
			// the focused row's field, and finally marking the editor bound.
			base.DataBindInternal(rebind);
			BaseDataBind(lockValue);
			if (DataController != null) {
				// The controller is rebound and the field revalidated only when needed.
				// Client-side mode always rebinds, because the client may need the full data.
				if (DataController.ClientSideMode || RebindingNeeded || rebind) {
					DataController.DataBind(rebind);
					ValidateField();
					if (!DesignTime) {
						// A missing focused row or an unresolved field index (-1) binds null.
						BindValues(DataController.FocusedRow, 
							(DataController.FocusedRow != null && GetFieldIndex() > -1) ? DataController.FocusedRow[GetFieldIndex()] : null,
							false);
						if (StandAlone) ResolveProperties();
					}
					RebindingNeeded = false;
				}
			}
			Bound = true;
		}  

		protected bool UseEditValue() {
			// Standalone: the edit value is used in edit mode when there is no data controller or
			// the controller is in an edit data mode, never at design time.
			if (StandAlone) return EditMode && (DataController == null || Utils.IsEditMode(DataController.DataMode)) && !DesignTime;
			else return EditMode && editorProperties.Container.UseEditValue();
		}
		
		private bool GetEditValueBinded() {
			return StandAlone ? EditValueBindedInternal : EditorProperties.Container.EditValueBinded;
		}

		private void SetEditValueBinded(bool value) {
			if (StandAlone) EditValueBindedInternal = value;
			else EditorProperties.Container.EditValueBinded = value;
		}
		
		private object GetValue() {
			// Reading Value may trigger a lazy bind when a data source is attached.
			if (DataSource != null) CheckDataBound(); 
			return UseEditValue() ? EditValueInternal : ValueInternal;
		}

		private void SetValue(object value) {
			if (!lockValue) {
				// Before initialization both slots receive the value, so declarative values seed
				// the committed and edit values alike; afterwards only the slot in use changes.
				if(UseEditValue() || !Initialized)
					EditValueInternal = value;
				if(!UseEditValue() || !Initialized)
					ValueInternal = value;
			}
		}
		
		protected virtual object GetEditValue() {
			return null;
		}
				
		protected internal object GetEditValue(ref bool raiseValueChangedEvent, object oldValue) {
			object newValue = GetEditValue();
			// Values compare by their Utils.ToString results, so values with the same string form
			// count as unchanged.
			raiseValueChangedEvent = Utils.ToString(oldValue) != Utils.ToString(newValue);
			return newValue;
		}
		
		protected virtual void OnEditValueChanged() { }
		
		protected internal void RaiseEditValueChangedEvent() { OnEditValueChanged(); }

		
		protected override String GetRenderID() {
			// Hosted editors take their DOM ID from the container and use the fixed script
			// variable name "editor".
			if (editorProperties != null && editorProperties.Container != null)
				return editorProperties.Container.GetEditorID(false);
			return base.GetRenderID();
		}

		protected override string GetScriptID() {
			if (editorProperties != null && editorProperties.Container != null)
				return "editor";
			return base.GetScriptID();
		}

		protected virtual int GetFieldIndex() {
			// Lookup order: own bound column, then the container's field, else -1 for unbound.
			if (DataController != null && DataControllerColumn != null)
				return DataControllerColumn.Index;
			if (editorProperties != null && editorProperties.Container != null)
				return editorProperties.Container.GetFieldIndex();
			return -1;
		}
		
		protected virtual ASPxDataController GetDataController() {
			if (DataController != null)
				return DataController;
			if (editorProperties != null && editorProperties.Container != null)
				return editorProperties.Container.GetDataController();
			return null;
		}
		
		protected bool IsClientSideMode() {
			if(StandAlone)
				return DataController != null && DataController.ClientSideMode && Browser.BrowserType != BrowserType.IE4 && !DesignTime;
			return editorProperties.Container.IsClientSideMode();
		}
		
		protected bool IsUnboundClientSideMode() {
			// Standalone with no data controller and no auto postback still renders the client
			// object, so it can handle client events.
			return StandAlone && DataController == null && !IsAutoPostBack();
		}

		protected internal bool IsClientSideRender() {
			return IsClientSideMode() || IsUnboundClientSideMode();
		}
		
		protected bool IsAutoPostBack() {
			return !IsClientSideMode() && EditorProperties.AutoPostBack;
		}

		protected bool IsPostBackOnEnteringEditMode() {
			// These two options come from the standalone data controller's client-side settings,
			// or else from the container; a standalone editor without a controller answers false.
			return StandAlone ? DataController != null && DataController.ClientSideModeOptions.PostBackOnEnteringEditMode : editorProperties.Container.IsPostBackOnEnteringEditMode();
		}
		
		protected bool IsPostBackOnPostingDataChanges() {
			return StandAlone ? DataController != null && DataController.ClientSideModeOptions.PostBackOnPostingDataChanges : editorProperties.Container.IsPostBackOnPostingDataChanges();
		}

		protected bool IsAutoEditMode(){
			return StandAlone && DataController != null && DataController.AutoEdit && IsClientSideMode();
		}

		protected bool IsFocused() {
			return StandAlone ? Focused : editorProperties.Container.GetFocused();
		}

		protected bool IsHtmlTagsInValuesEnabled() {
			return StandAlone ? DataController != null && DataController.EnableHtmlTagsInValues : EditorProperties.Container.IsHtmlTagsInValuesEnabled();
		}

		protected bool IsReadOnly() {
			// Combines the explicit ReadOnly flag with controller-wide and column read-only
			// states.
			return StandAlone ? ReadOnly || DataControllerReadOnly || DataControllerColumnReadOnly : editorProperties.Container.IsReadOnly();
		}
		
		protected bool IsEditorReadOnly() {
			// Beyond IsReadOnly, a standalone bound editor also stops being editable when the
			// controller disallows edits or is outside edit data mode, unless auto-edit applies in
			// client-side mode.
			return IsReadOnly()
				|| StandAlone && DataController != null && (DataController.ReadOnly || !DataController.AllowEdit || (!IsAutoEditMode() && !Utils.IsEditMode(DataController.DataMode)));
		}
		protected virtual Unit GetEditorWidth() {
			return Width;
		}

		protected virtual Unit GetEditorHeight() {
			return Height;
		}
		
		protected virtual void CreateControlHierarchy(bool editMode) {
		}

		protected virtual void PrepareControlHierarchy(bool editMode) { 
		}

		/// <summary>
		/// Subclasses can check this flag to avoid rebuilding child controls;
		/// ControlsHierarchChanged clears it, for example after a look-and-feel change.
		/// </summary>
		protected bool fControlsCreated = false;

		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}
		
		protected virtual string GetStartupScriptKey() {
			// Keyed by render ID, so each editor instance registers its startup script once per
			// page.
			return "InitializeClientEditor" + RenderID;
		}

		private string GetEventsScriptKey() {
			return RenderID + "EventsScript";
		}

		protected internal override string GetClientScriptObjectClass() {
			return EditorClientScriptObjectClass;
		}

		protected virtual string InitializeClientScriptObject(String localVarName, String dataControllerName, int fieldIndex) {
			if (GetClientScriptObjectClass() == "") return "";
			
			// Example output: var editor = new ASPxClientEditorBase("id", "dc", 2); followed by
			// one property assignment line per flag that is set.
			string result = "var " + localVarName + " = new " + GetClientScriptObjectClass() +
				"(\"" + RenderID + "\", \"" + dataControllerName + "\", " + fieldIndex + ");\n";
			// Client-side event handlers are only attached when the editor renders in one of the
			// client modes.
			if (IsClientSideRender())
				result += editorProperties.ClientSideEvents.GetStartupScript(localVarName);
			if (!StandAlone) {
				result = result + localVarName + ".standAlone=false;\n";
				string uniqueName = this.EditorProperties.Container.GetEditorUniqueID();
				// A null unique ID from the container simply omits the uniqueName line.
				if (uniqueName != null)
					result = result + localVarName + ".uniqueName=\"" + uniqueName + "\";\n";
			}
			if (!Enabled)
				result = result + localVarName + ".enabled = false;\n";
			if (IsFocused())
				result = result + localVarName + ".focused = true;\n";
			if (IsHtmlTagsInValuesEnabled())
				result = result + localVarName + ".htmlTagsInValuesEnabled=true;\n";
			if (IsReadOnly())
				result = result + localVarName + ".readOnly=true;\n";
			if (IsAutoPostBack())
				result = result + localVarName + ".autoPostBack = true;\n"; 
			if (IsEditorReadOnly())
				result = result + localVarName + ".editable = false;\n";
			if (IsViewerTooltipsEnabled())
				result = result + localVarName + ".viewerTooltipsEnabled = true;\n";

			// Backslashes in format strings pass through Utils.ReplaceBackSlashes before being put
			// into the JavaScript string literal.
			if (editorProperties.DataFormatString != "")
				result = result + localVarName + ".dataFormatString=\"" + Utils.ReplaceBackSlashes(editorProperties.DataFormatString) + "\";\n";
			if (editorProperties.EditFormatString != "")		
				result = result + localVarName + ".editFormatString=\"" + Utils.ReplaceBackSlashes(editorProperties.EditFormatString) + "\";\n";
			return result;
		}
		
		protected virtual string CreateStartupScript(String dataControllerName, int fieldIndex) {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID, dataControllerName, fieldIndex));
		} 

		protected virtual void RegisterClientEventsScript(Page page) {
		}

		protected virtual void RegisterClientIncludeScript(Page page, String path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
		} 

		protected virtual void RegisterFormatInfoScript(Page page, String path) {
			ScriptsRegistrator.RegisterFormattingScripts(page, path);
			// The field type comes from the bound column or the container; date and numeric
			// formatting scripts are added only for matching types, using the current culture.
			Type columnType = DataControllerColumn != null ? DataControllerColumn.DataType : 
					(editorProperties.Container != null ? editorProperties.Container.GetFieldType() : null);
			if (Utils.IsDateType(columnType))
				ScriptsRegistrator.RegisterDateFormattingScripts(page, path, GetCurrentCulture());
			if (Utils.IsNumericType(columnType))
				ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, GetCurrentCulture());
		} 

		protected virtual void RegisterClientScripts(Page page, String path, bool isPattern) {
			// The data controller name and field index reach the client only in client-side mode;
			// otherwise "" and -1 are sent.
			ASPxDataController dataController = IsClientSideMode() ? GetDataController() : null;
			String dataControllerName = dataController != null ? dataController.RenderID : "";
			int fieldIndex = IsClientSideMode() ? GetFieldIndex() : -1;
			// Hosted editors register scripts only while their pattern is prerendered, not per
			// instance.
			if (StandAlone || isPattern) {
				RegisterClientIncludeScript(page, path);
				RegisterFormatInfoScript(page, path);
				if (IsClientSideRender())
					RegisterClientEventsScript(page);
				ScriptsRegistrator.RegisterStartupScript(page, GetStartupScriptKey(),
					CreateStartupScript(dataControllerName, fieldIndex));
			}
		} 
		
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// Only standalone editors process the request themselves; containers call
			// ProcessRequestByPattern for hosted ones.
			if (StandAlone) 
				ProcessRequest();
		}

		private void BaseDataBind(bool lockValue) {
			// Rebinding requests are locked during base binding, so a data source change raised by
			// binding expressions does not force another rebind.
			LockRebindingNeeded();
			bool savedLockValue = this.lockValue;
			// Locks are nested: an outer lock stays in force, and the previous state is restored
			// in finally even if binding throws.
			this.lockValue = this.lockValue || lockValue;
			try {
				base.DataBind();
			} finally {
				this.lockValue = savedLockValue;
				UnlockRebindingNeeded();
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// When no explicit DataBind happened before Load, binding expressions still run, but
			// with Value locked.
			if (!Bound)
				BaseDataBind(true);
			CreateControlHierarchy(EditMode);
		}

		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			// Guarantees the editor is bound before its hierarchy is built and its scripts are
			// generated.
			CheckDataBound();
			PreRenderInternal(EditMode, false);
		}
		
		public virtual string GetDisplayTextByValue(object value) {
			// Viewer text uses DataFormatString; GetDisplayEditText uses EditFormatString instead.
			return Utils.FormatDataValue(value, EditorProperties.DataFormatString, false, GetCurrentCulture());
		}

		protected internal virtual object GetCompareValue(object value) {
			return value;
		}
		protected virtual string GetDisplayText() {
			return GetDisplayTextByValue(Value);
		}
		
		protected virtual string GetDisplayEditText() {
			return Utils.FormatDataValue(Value, EditorProperties.EditFormatString, true, GetCurrentCulture());
		}
		
		protected virtual void ProcessRequest() { }
		
		protected virtual void PreRenderInternal(bool editMode, bool isPattern) {
			CreateControlHierarchy(editMode);
			PrepareControlHierarchy(editMode);
			RegisterClientScripts(GetPage(), GetScriptFilesPath(), isPattern);
			// Registration makes ASP.NET call LoadPostData on every postback, even when no form
			// field carries this control's ID.
			if (StandAlone)
				GetPage().RegisterRequiresPostBack(this);
			if (IsAutoPostBack()) {
				// The reference is requested only for its side effect of making the page emit the
				// postback script.
				GetPage().GetPostBackEventReference(this, "");
			}
		}

		protected virtual bool IsNativeRender() {
			return GetLookAndFeel().IsActualNative() || !IsIE;
		}

		protected virtual void RenderViewerStyleAttributes(HtmlTextWriter writer) {
			// Hosted viewers emit inline styles only when ApplyInplaceContainerStyle decided so;
			// otherwise they rely on the CSS class.
			if (renderStyleAttributes || StandAlone) {
				HashAttributeCollection styleAttributes = GetViewerStyleAttributes();
				foreach (string name in styleAttributes)
					writer.AddStyleAttribute(name, styleAttributes[name]);
			}
		}

		protected virtual void RenderViewerClass(HtmlTextWriter writer) {
			string cssClassName = StandAlone ? GetViewerStyle().CssClass : CssClass;
			if (cssClassName != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClassName);
		}

		public void RenderViewerCssStyle(HtmlTextWriter writer, string cssClassName) {
			Utils.RenderCssStyle(writer, cssClassName, GetViewerStyleAttributes());
		}

		protected virtual void RenderViewerTooltip(HtmlTextWriter writer) {
			// With container tooltips enabled, client-side mode shows them through a mouse-over
			// handler and server mode through a title attribute with DisplayText; otherwise the
			// plain ToolTip is used when set.
			if (IsViewerTooltipsEnabled()) {
				if (IsClientSideMode())
					writer.AddAttribute("onmouseover", String.Format(MouseOverProcName, RenderID));
				else
					writer.AddAttribute(HtmlTextWriterAttribute.Title, GetViewerTooltip());
			}
			else if (ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
		}

		protected void RenderCssStyleAttributes(HtmlTextWriter writer, Hashtable attributes) {
			if (attributes != null)
				foreach (string key in attributes.Keys) {
					writer.AddStyleAttribute(key, (string)attributes[key]);
				}
		}

		protected virtual void RenderViewer(HtmlTextWriter writer) {
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			// GetViewerText has already produced the HTML form of the text, depending on whether
			// HTML tags in values are enabled.
			writer.Write(GetViewerText());
			writer.RenderEndTag();
		}
		
		protected virtual void RenderEditor(HtmlTextWriter writer) {
		}

		private void RenderCore(HtmlTextWriter writer, bool editMode) {
			if (!editMode)
				RenderViewer(writer);
			else
				RenderEditor(writer);
		}

		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			// At design time no Load or PreRender hierarchy is built, so it is created here before
			// preparing and rendering.
			if (DesignTime) 
				CreateControlHierarchy(EditMode);
			PrepareControlHierarchy(EditMode);
			RenderCore(writer, EditMode);
		} 
		
		protected internal void ProcessRequestByPattern() {
			ProcessRequest();
		} 
		
		protected internal void PreRenderPattern(bool editMode, bool altMode) {
			ApplyInplaceContainerStyleToPattern(editMode, altMode);
			PreRenderInternal(editMode, true);
		}
		
		protected internal void RenderPattern(HtmlTextWriter writer, bool editMode, bool altMode) {
			ApplyInplaceContainerStyleToPattern(editMode, altMode);
			CreateControlHierarchy(editMode);
			PrepareControlHierarchy(editMode);
			// Patterns are absolutely positioned, hidden spans with IDs such as "xEditorPattern",
			// "xViewerPattern" or "xViewerPatternA" for render ID "x".
			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetPatternID(editMode, altMode));
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			RenderCore(writer, editMode);
			writer.RenderEndTag();
		}
		
		private string GetPatternID(bool editMode, bool altMode) {
			if (editMode)
				return RenderID + "EditorPattern";
			else if (altMode) {
				return RenderID + "ViewerPatternA";
			}
			return RenderID + "ViewerPattern";
		}
		
		protected void ApplyInplaceContainerStyleToPattern(bool editMode, bool altMode) {
			// The style is reset first so a previous pattern's edit or alternate style does not
			// leak into this one.
			ControlStyle.Reset();
			LookAndFeelStyle inplaceEditorStyle = EditorProperties.Container.GetEditorStyle(editMode, altMode);
			ApplyInplaceContainerStyle(inplaceEditorStyle, editMode);
		}
		
		protected internal virtual void ApplyInplaceContainerStyle(Style style, bool editMode) {
			// Inline attributes are required in the designer, in edit mode, without a parent, or
			// when the container style names a CSS class; the class is then cleared so the copied
			// style renders inline.
			renderStyleAttributes = DesignTime || style.CssClass != "" || editMode || (Parent == null);
			ControlStyle.CopyFrom(style);
			if (renderStyleAttributes)
				ControlStyle.CssClass = "";
		}

		protected override Style CreateControlStyle() {
			// Hosted editors use a LookAndFeelStyle so container styles can be copied into them.
			return StandAlone? base.CreateControlStyle() : (Style)(new LookAndFeelStyle());
		}

		protected virtual LookAndFeelStyle GetViewerStyle() {
			return GetLookAndFeel().GetActualLabelStyle(this);
		}
		
		protected virtual HashAttributeCollection GetViewerStyleAttributes() {
			HashAttributeCollection attributes = new HashAttributeCollection();
			LookAndFeelStyle labelStyle = GetViewerStyle();
			// Standalone viewers combine the control's own Style entries, the label style and the
			// editor size. Hosted viewers add a default cursor, table-item attributes, size only
			// when the label style fixes it, and the padding values.
			if (StandAlone) {
				foreach (string key in Style.Keys)
					attributes.Add(key, Style[key]);
				labelStyle.AddAttributesToCollection(attributes);
				if (EditorWidth != Unit.Empty) 
					attributes.Add("width", EditorWidth.ToString());
				if (EditorHeight != Unit.Empty) 
					attributes.Add("height", EditorHeight.ToString());
			}
			else {
				attributes.Add("cursor", "default");
				labelStyle.AddTableItemStyleAttributesToCollection(attributes);
				if (ViewerWidth != Unit.Empty && labelStyle.FixedWidth)
					attributes.Add("width", ViewerWidth.ToString());
				if (ViewerHeight != Unit.Empty && labelStyle.FixedHeight)
					attributes.Add("height", ViewerHeight.ToString());
				if (GetViewerLeftPadding()	> 0)	attributes.Add("padding-left",		GetViewerLeftPadding().ToString());
				if (GetViewerRightPadding() > 0)	attributes.Add("padding-right",		GetViewerRightPadding().ToString());
				if (GetViewerTopPadding()	> 0)	attributes.Add("padding-top",		GetViewerTopPadding().ToString());
				if (GetViewerBottomPadding()> 0)	attributes.Add("padding-bottom",	GetViewerBottomPadding().ToString());
			}
			// Fixed sizes clip overflow per axis on IE, which can also show an end ellipsis; other
			// browsers get a single overflow: hidden.
			if (IsIE) {
				if (labelStyle.FixedWidth)	attributes.Add("overflow-x", "hidden");
				if (labelStyle.FixedHeight) attributes.Add("overflow-y", "hidden");
				if (labelStyle.EndEllipsis) attributes.Add("text-overflow", "ellipsis"); 
			}
			else if (labelStyle.FixedWidth || labelStyle.FixedHeight)
				attributes.Add("overflow", "hidden");
			return attributes;
		}

		/// <summary>
		/// Default horizontal padding of 4 and vertical padding of 0; GetViewerWidth and
		/// GetViewerHeight subtract these.
		/// </summary>
		protected virtual int GetViewerLeftPadding() { return 4; }
		protected virtual int GetViewerRightPadding() { return 4; }
		protected virtual int GetViewerTopPadding() { return 0; }
		protected virtual int GetViewerBottomPadding() { return 0; }

		protected virtual Unit GetViewerHeight() {
			Unit viewerHeight = EditorHeight;
			// Hosted viewers default to a height of 20. Pixel heights shrink by the vertical
			// padding on Netscape uplevel browsers, for example 20 - 0 - 0 = 20.
			if (viewerHeight.IsEmpty && !StandAlone) viewerHeight = new Unit(20);
			if (IsNetscapeUpLevel && !viewerHeight.IsEmpty && viewerHeight.Type == UnitType.Pixel)
				return new Unit(viewerHeight.Value - GetViewerTopPadding() - GetViewerBottomPadding(), viewerHeight.Type);
			return viewerHeight;
		}

		protected virtual Unit GetViewerWidth() {
			Unit viewerWidth = EditorWidth;
			// Hosted viewers default to a width of 100. Example: on Netscape uplevel a 100px width
			// becomes 100 - 4 - 4 = 92px, so padding plus content stays at 100.
			if (viewerWidth.IsEmpty && !StandAlone) viewerWidth = new Unit(100);
			if (IsNetscapeUpLevel && !viewerWidth.IsEmpty && viewerWidth.Type == UnitType.Pixel)
				return new Unit(viewerWidth.Value - GetViewerLeftPadding() - GetViewerRightPadding(), viewerWidth.Type);
			return viewerWidth;
		}

		protected virtual string GetViewerText() {
			string result = Utils.GetValueHTMLRepresentation(DisplayText, IsHtmlTagsInValuesEnabled());
			// An empty span gets a non-breaking space on Netscape uplevel browsers.
			if (IsNetscapeUpLevel && result == "") result = "&nbsp;";
			return result;
		}
		
		protected virtual string GetViewerTooltip() {
			return DisplayText;
		}
		
		protected bool IsViewerTooltipsEnabled() {
			// Viewer tooltips exist only for hosted editors and only when the container enables
			// them.
			return !StandAlone && EditorProperties.Container.IsViewerTooltipsEnabled();
		}

		protected internal virtual bool SupportEditMode() { return true; }
		protected internal virtual bool SupportViewMode() { return true; }
		/// <summary>
		/// All look-and-feel decisions are delegated to the settings object, which is shared with
		/// the container for hosted editors.
		/// </summary>
		protected override LookAndFeel GetLookAndFeel() { return EditorProperties.LookAndFeel; }
		protected override bool GetDefaultUsePressedStyle() { return ((ILookAndFeelOwner)EditorProperties).GetDefaultUsePressedStyle(); }
		protected override bool GetDefaultUseHotTrackStyle() { return ((ILookAndFeelOwner)EditorProperties).GetDefaultUseHotTrackStyle(); }
		protected override bool GetDefaultNative() { return ((ILookAndFeelOwner)EditorProperties).GetDefaultNative(); }
		protected override bool SupportNativeRender() { return ((ILookAndFeelOwner)EditorProperties).SupportNativeRender(); }

		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			((ILookAndFeelOwner)EditorProperties).ApplyControlStyleToActualStyle(controlStyle, style, styleKind);
		}

		protected override void LookAndFeelChanged() {
			// Marks the hierarchy for rebuilding and reports the settings as changed.
			ControlsHierarchChanged();
			PropertyChanged("EditorProperties");
		}

		protected override bool DataCtrlr_CanEdit() {
			// The data controller treats the editor as editable only in edit mode.
			return EditMode;
		}

		protected override int DataCtrlr_GetPageSize() {
			return 1; // We should return here 1 as we should apply appropriate properties as if there was only one row
		}
		
		protected override bool DataCtrlr_GetReadOnly() {
			return ReadOnly;
		}

		protected override void DataCtrlr_DataSourceChanged() {
 			base.DataCtrlr_DataSourceChanged();
			// Rebinding is requested only when BaseDataBind is not holding the rebinding lock.
			Bound = false; 
			if(!RebindingNeededLocked())
				RebindingNeeded = true;
		}
		
		protected override void DataCtrlr_FocusedChanged() {
			Bound = false; // Because we rely upon DataController.FocusedRow 
			RebindingNeeded = true;
		}

		protected override void DataCtrlr_DataModeChanged() {
			// Entering edit mode seeds the edit value from the committed value if already bound;
			// leaving it ends the edit session, and rebinds if changes were posted.
			if (Utils.IsEditMode(DataController.DataMode)) {
				if (Bound) {
					EditValueInternal = ValueInternal;
					EditValueBinded = true;
				}
			}
			else {
				if (DataController.ChangesPosted) {
					Bound = false;
					RebindingNeeded = true;
				}
				EditValueBinded = false;
			}
		}
		
		protected override bool DataCtrlr_ValidateEditValues() {
			// A handler may change args.Value or set Cancel; on cancel the value is not written
			// back and validation fails.
			ValidateValueEventArgs args = new ValidateValueEventArgs(Value);
			OnValidateValue(ref args);
			if (!args.Cancel) {
				Value = args.Value;
				return true;
			}
			return false;
		}

		protected override void DataCtrlr_StoreEditValues() {
			// A missing column means the editor lost its association, for example after the
			// controller rebound, so it rebinds first to resolve the column again.
			if (DataController != null) {
				if (DataControllerColumn == null) { // if DataController confirms the changes, editor does not know that it was disassociated from the datasource => we should rebind the editor
					Bound = false;
					RebindingNeeded = true;
					DataBind(false);
				}
				// Read-only columns are skipped; otherwise the value is parsed into the focused
				// row using EditFormatString.
				if (DataControllerColumn != null && !DataControllerColumn.ReadOnly)
					DataController.FocusedRow.SetEditValue(DataField, Value, EditorProperties.EditFormatString);
			}
		}
		
		/// <summary>
		/// Key for the ValidateValue handler in the control's Events list.
		/// </summary>
		private static readonly object EventValidateValue = new object();

		[Description("Fires before a value entered by an end user is sent to the editor.")]
		public event ValidateValueEventHandler ValidateValue {
			add { Events.AddHandler(EventValidateValue, value); }
			remove { Events.RemoveHandler(EventValidateValue, value); }
		}

		protected virtual void OnValidateValue(ref ValidateValueEventArgs e) {
			ValidateValueEventHandler handler = (ValidateValueEventHandler)Events[EventValidateValue];
			if (handler != null) handler(this, e);
		}

		protected override void LoadViewState(object savedState) {
			// View state is a two-slot array: slot 0 holds the base state and slot 1 the settings
			// state; null slots or a shorter array are skipped.
			object[] state = savedState as object[];
			if (state != null) {
				if (state.Length > 0 && state[0] != null)
					base.LoadViewState(state[0]);
				if (state.Length > 1 && state[1] != null)
					((IStateManager)EditorProperties).LoadViewState(state[1]);
			}
		}

		protected override object SaveViewState() {
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			// Hosted editors save no settings state, because those settings belong to the
			// container.
			state[1] = StandAlone ? ((IStateManager)EditorProperties).SaveViewState() : null;
			return state;
		}

		protected override void TrackViewState() {
			// The settings start tracking together with the control, so later changes to them are
			// saved.
			base.TrackViewState();
			((IStateManager)EditorProperties).TrackViewState();
		}		
	}
}
