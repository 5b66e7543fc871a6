/*
 * Provides the base for data-aware web editors that either stand alone, bound to a data controller
 * through DataField, or work in place inside a container. In place, the container supplies the
 * page, culture, paths, edit state and styles. Nearly every mode query checks StandAlone first,
 * then reads the editor's own state or asks the Container. Two value slots exist: ValueInternal
 * holds the bound value and EditValueInternal the value being edited, and UseEditValue picks which
 * one Value reads and writes. Controller notifications clear Bound and set RebindingNeeded so the
 * next DataBindInternal, CheckDataBound or Value read rebinds, while validation and storing push
 * edits back to the focused row.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxEditorBase
	/// <summary>
	/// Abstract editor that binds one field of the focused data controller row, renders either a
	/// viewer div or the derived editor's markup, and emits a client object script that mirrors its
	/// server-side state flags.
	/// </summary>
	[
	DefaultEvent("ValidateValue"),
	Designer(typeof(ASPxEditorDesigner)),
	ValidationProperty("Value")
	]
	public abstract class ASPxEditorBase : ASPxLinkedWebDataControl, INamingContainer, IPostBackDataHandler {
		/// <summary>
		/// Client handler call templates; string.Format puts the editor's render ID into {0}, as
		/// RenderViewerTooltip does with MouseOverProcName.
		/// </summary>
		protected const string GetFocusProcName = "OnEGetFocus(this, \"{0}\")";
		protected const string LostFocusProcName = "OnELostFocus(\"{0}\")";
		protected const string ChangeProcName = "OnEChange(\"{0}\")";
		protected const string CancelChangesProcName = "OnECancelChanges(this, \"{0}\")";
		protected const string MouseUpProcName = "OnEMouseUp(\"{0}\")";
		protected const string MouseDownProcName = "OnEMouseDown(this, \"{0}\")";
		protected const string MouseOverProcName = "OnEMouseOver(\"{0}\", this)";
		/// <summary>
		/// Key object under which ValidateValue handlers are stored in the control's Events list.
		/// </summary>
		private static readonly object EventValidateValue = new object();
		private DataControllerColumn fDataControllerColumn = null;
		private EditorProperties fEditorProperties = null;
		private bool fRenderStyleAttributes = false;
		/// <summary>
		/// While true, SetValue ignores assignments; BaseDataBind raises it around base.DataBind
		/// when asked, so data-binding expressions cannot overwrite Value.
		/// </summary>
		private bool fLockValue = false;
		/// <summary>
		/// Set by BindValues; when true, DisplayText and DisplayEditText return Value.ToString()
		/// and skip the format strings.
		/// </summary>
		private bool fRenderValueDirectly = false;
		/// <summary>
		/// True for editors built with the public constructor, false for those built by the inplace
		/// constructor.
		/// </summary>
		private bool fStandAlone = true;
		protected bool fEditMode = true;
		protected bool fControlsCreated = false;

		/// <summary>
		/// Creates the editor's own properties through the abstract factory, and starts view-state
		/// tracking on them if the control already tracks, so later property changes are persisted.
		/// </summary>
		public ASPxEditorBase()
			: base() {
			fEditorProperties = CreateEditorProperties();
			if(IsTrackingViewState)
				((IStateManager)fEditorProperties).TrackViewState();
		}
		/// <summary>
		/// Inplace form: the container supplies the properties object and the edit or view mode,
		/// and the editor never owns view state for these properties.
		/// </summary>
		protected internal ASPxEditorBase(EditorProperties editorProperties, bool editMode)
			: base(true) {
			fEditorProperties = editorProperties;
			fEditMode = editMode;
			fStandAlone = false;
		}
		#region Properties
		[
		DefaultValue(""),
		Category("Data"),
		Description("Gets or sets the name of the data source field bound to the current editor."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public string DataField {
			get { return GetStringProperty("DataField", ""); }
			set {
				SetStringProperty("DataField", "", value);
				Bound = false;
				RebindingNeeded = true;
			}
		}
		[
		DefaultValue(false),
		Description("Gets or sets a value indicating whether an end-user can change the editor's contents at runtime."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public virtual bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set { SetBooleanProperty("ReadOnly", false, value); }
		}
		[
		Bindable(true),
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public object Value {
			get { return GetValue(); }
			set { SetValue(value); }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public string DisplayText {
			// Formatted with the data format string unless the last BindValues asked for direct
			// rendering.
			get {
				if(fRenderValueDirectly)
					return Value.ToString();
				return GetDisplayText();
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		]
		public string DisplayEditText {
			get {
				if(fRenderValueDirectly)
					return Value.ToString();
				return GetDisplayEditText();
			}
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected DataControllerColumn DataControllerColumn {
			get { return fDataControllerColumn; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected bool EditMode {
			get { return fEditMode; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected bool StandAlone {
			get { return fStandAlone; }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		protected EditorInplaceContainer Container {
			get { return EditorProperties.Container; }
		}
		[
		Category("Properties"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		protected internal EditorProperties EditorProperties {
			get { return fEditorProperties; }
			set {
				if(Initialized)
					throw new HttpException("The property \"EditorProperties\" can not be set.");
				else {
					if(fEditorProperties != null)
						fEditorProperties.SetEditor(null);
					fEditorProperties = value;
					if(fEditorProperties != null)
						fEditorProperties.SetEditor(this);
				}
			}
		}
		/// <summary>
		/// Bound data value, kept in the control's property bag under "Value".
		/// </summary>
		protected object ValueInternal {
			get { return GetObjectProperty("Value", null); }
			set { SetObjectProperty("Value", null, value); }
		}
		/// <summary>
		/// Standalone editors keep the edit value in their own property bag; inplace editors read
		/// and write it through the container, passing this editor only on reads.
		/// </summary>
		protected internal object EditValueInternal {
			get {
				if(StandAlone)
					return GetObjectProperty("EditValue", null);
				return Container.GetEditValue(this);
			}
			set {
				if(StandAlone)
					SetObjectProperty("EditValue", null, value);
				else
					Container.SetEditValue(value);
			}
		}
		/// <summary>
		/// For a standalone editor this is the current edit value; an inplace editor reads the
		/// container's own EditValueInternal instead.
		/// </summary>
		protected object UndoEditValue {
			get {
				if(StandAlone)
					return EditValueInternal;
				return Container.EditValueInternal;
			}
		}
		/// <summary>
		/// Marks that the edit value was already seeded for the current edit session, so BindValue
		/// does not overwrite it.
		/// </summary>
		protected bool EditValueBinded {
			get { return GetEditValueBinded(); }
			set { SetEditValueBinded(value); }
		}
		protected bool EditValueBindedInternal {
			get { return GetBooleanProperty("EditValueBinded", false); }
			set { SetBooleanProperty("EditValueBinded", false, value); }
		}
		protected Unit EditorHeight {
			get { return GetEditorHeight(); }
		}
		protected Unit EditorWidth {
			get { return GetEditorWidth(); }
		}
		protected Unit ViewerHeight {
			get { return GetViewerHeight(); }
		}
		protected Unit ViewerWidth {
			get { return GetViewerWidth(); }
		}
		/// <summary>
		/// True only when a data controller exists and is read-only.
		/// </summary>
		private bool DataControllerReadOnly {
			get { return (DataController != null) && (DataController.ReadOnly); }
		}
		/// <summary>
		/// Persisted copy of the bound column's read-only flag, filled by ResolveProperties after
		/// each rebind of a standalone editor.
		/// </summary>
		private bool DataControllerColumnReadOnly {
			get { return GetBooleanProperty("DCCReadOnly", false); }
			set { SetBooleanProperty("DCCReadOnly", false, value); }
		}
		#endregion
		#region Events
		[
		Description("Fires before a value entered by an end user is sent to the editor.")
		]
		public event ValidateValueEventHandler ValidateValue {
			add { Events.AddHandler(EventValidateValue, value); }
			remove { Events.RemoveHandler(EventValidateValue, value); }
		}
		#endregion
		#region Creating editor properties
		protected abstract EditorProperties CreateEditorProperties();
		#endregion
		#region Accessing LookAndFeelPropertiesOwner properties
		/// <summary>
		/// Each lookup in this region goes to the base control when standalone and to the inplace
		/// container otherwise.
		/// </summary>
		protected override Page GetPage() {
			if(StandAlone)
				return base.GetPage();
			return Container.GetPage();
		}
		protected override ASPxLookAndFeelController FindLookAndFeelController() {
			if(StandAlone)
				return base.FindLookAndFeelController();
			return Container.GetLookAndFeelController();
		}
		protected internal override CultureInfo GetCurrentCulture() {
			if(StandAlone)
				return base.GetCurrentCulture();
			return Container.GetCurrentCulture();
		}
		protected internal override string GetVirtualImageFilesPath() {
			if(StandAlone)
				return base.GetVirtualImageFilesPath();
			return Container.GetVirtualImageFilesPath();
		}
		protected internal override string GetVirtualScriptFilesPath() {
			if(StandAlone)
				return base.GetVirtualScriptFilesPath();
			return Container.GetVirtualScriptFilesPath();
		}
		protected internal override bool IsVisible() {
			if(StandAlone)
				return base.IsVisible();
			return Container.IsVisible();
		}
		/// <summary>
		/// Inplace editors never ask for a server form check; standalone ones defer to the base
		/// rule.
		/// </summary>
		protected internal override bool NeedVerifyRenderingInServerForm() {
			return StandAlone && base.NeedVerifyRenderingInServerForm();
		}
		#endregion
		#region BindValues
		/// <summary>
		/// Resolves DataField to a controller column; an unknown field throws at runtime but is
		/// tolerated at design time, leaving the column null.
		/// </summary>
		private void ValidateField() {
			fDataControllerColumn = DataController.ColumnByFieldName(DataField);
			if(fDataControllerColumn == null && !DesignTime)
				throw new HttpException(string.Format("A field or property with the name '{0}' was not found on the selected datasource.", DataField));
		}
		private void ResolveProperties() {
			DataControllerColumnReadOnly = (DataControllerColumn != null && DataControllerColumn.IsReadOnly());
		}
		/// <summary>
		/// The edit slot is seeded only once per edit session and never while the controller is
		/// posting, so a rebind cannot wipe out a value the user is editing; the bound slot is
		/// always refreshed.
		/// </summary>
		protected void BindValue(object value) {
			if(UseEditValue() && !EditValueBinded && !IsPosting()) {
				EditValueInternal = value;
				EditValueBinded = true;
			}
			ValueInternal = value;
		}
		#endregion
		#region Implementing ISupportsEditorBase
		/// <summary>
		/// Entry point used by DataBindInternal and containers to push a row's value into the
		/// editor.
		/// </summary>
		public virtual void BindValues(DataControllerRow row, object value, bool renderValueDirectly) {
			fRenderValueDirectly = renderValueDirectly;
			BindValue(value);
		}
		#endregion
		#region Data bound per control
		/// <summary>
		/// Binds the underlying data source if the DataBind method has not been called previously.
		/// </summary>
		protected void CheckDataBound() {
			if(!Bound)
				DataBindInternal(false, true, false);
		}
		/// <summary>
		/// Forces a full rebind only at design time.
		/// </summary>
		public override void DataBind() {
			DataBindInternal(DesignTime, false, true);
		}
		public virtual void DataBind(bool rebind) {
			DataBindInternal(rebind, false, true);
		}
		/// <summary>
		/// The controller itself is rebound only in client or intermediate processing mode, when
		/// RebindingNeeded is set, or on an explicit rebind. Then the column is resolved and, at
		/// runtime and not while posting, the focused row's value is bound; a missing row or a
		/// field index of -1 binds null. Bound ends true even without a controller.
		/// </summary>
		protected virtual void DataBindInternal(bool rebind, bool lockValue, bool raiseOnDataBinding) {
			base.DataBindInternal(rebind);
			BaseDataBind(lockValue, raiseOnDataBinding);
			if(DataController != null) {
				if(DataController.ProcessingMode == ProcessingMode.Client ||
					DataController.ProcessingMode == ProcessingMode.Intermediate ||
					RebindingNeeded || rebind) {
					DataController.DataBind(rebind);
					ValidateField();
					if(!DesignTime) {
						if(!DataController.Posting) {
							BindValues(DataController.FocusedRow,
								(DataController.FocusedRow != null && GetFieldIndex() > -1 ? DataController.FocusedRow[GetFieldIndex()] : null), false);
						}
						if(StandAlone)
							ResolveProperties();
					}
					RebindingNeeded = false;
				}
			}
			Bound = true;
		}
		/// <summary>
		/// Standalone editors without a controller are never posting; inplace editors ask the
		/// container.
		/// </summary>
		protected bool IsPosting() {
			if(StandAlone) {
				if(DataController == null)
					return false;
				return DataController.Posting;
			}
			return Container.IsPosting();
		}
		/// <summary>
		/// Standalone editors use the edit slot only in edit mode, at runtime, when there is no
		/// controller or the controller is in an edit data mode. For example, a runtime editor with
		/// no controller and fEditMode true gets true, so Value maps to EditValue. Inplace editors
		/// need both their own edit mode and the container's consent.
		/// </summary>
		protected bool UseEditValue() {
			if(StandAlone) {
				if(EditMode) {
					if((DataController == null) || Utils.IsEditMode(DataController.DataMode))
						return !DesignTime;
				}
				return false;
			}
			return EditMode && Container.UseEditValue();
		}
		#endregion
		/// <summary>
		/// In client-side mode the flag always reads false and SetEditValueBinded does nothing.
		/// </summary>
		private bool GetEditValueBinded() {
			if(IsClientSideMode())
				return false;
			if(StandAlone)
				return EditValueBindedInternal;
			return Container.EditValueBinded;
		}
		private void SetEditValueBinded(bool value) {
			if(IsClientSideMode())
				return;
			if(StandAlone)
				EditValueBindedInternal = value;
			else
				Container.EditValueBinded = value;
		}
		/// <summary>
		/// Reading Value in browse mode first binds lazily, so it reflects the focused row.
		/// </summary>
		private object GetValue() {
			if((DataController != null) && !Utils.IsEditMode(DataController.DataMode))
				CheckDataBound();
			if(UseEditValue())
				return EditValueInternal;
			return ValueInternal;
		}
		/// <summary>
		/// Before initialization both slots are written, so a declaratively set value shows in
		/// either mode; afterwards only the slot chosen by UseEditValue changes. Locked assignments
		/// are dropped.
		/// </summary>
		private void SetValue(object value) {
			if(fLockValue)
				return;
			if(UseEditValue() || (!Initialized)) 
				EditValueInternal = value;
			if(!UseEditValue() || (!Initialized))
				ValueInternal = value;
		}
		/// <summary>
		/// Base editors read nothing from the post and return null; derived editors supply the
		/// posted value.
		/// </summary>
		protected virtual object GetEditValue() {
			return null;
		}
		/// <summary>
		/// Change detection compares string forms, so an old value 5 and a new "5" both give "5"
		/// and raise no change event.
		/// </summary>
		protected internal object GetEditValue(ref bool raiseValueChangedEvent, object oldValue) {
			object editValue = GetEditValue();
			raiseValueChangedEvent = (Utils.ToString(oldValue) != Utils.ToString(editValue));
			return editValue;
		}
		protected virtual void OnEditValueChanged() {
		}
		protected internal void RaiseEditValueChangedEvent() {
			OnEditValueChanged();
		}
		/// <summary>
		/// Inplace editors render under the ID the container assigns; others use the base ID.
		/// </summary>
		protected override string GetRenderID() {
			if(EditorProperties != null && EditorProperties.Container != null)
				return EditorProperties.Container.GetEditorID(false);
			return base.GetRenderID();
		}
		/// <summary>
		/// Inplace editors use the fixed client variable name "editor" in their create script.
		/// </summary>
		protected override string GetScriptID() {
			if(EditorProperties != null && EditorProperties.Container != null)
				return "editor";
			return base.GetScriptID();
		}
		/// <summary>
		/// Uses the bound column's index when this editor has both a controller and a column;
		/// otherwise asks the inplace container, and returns -1 if neither applies.
		/// </summary>
		protected virtual int GetFieldIndex() {
			if((DataController != null) && DataControllerColumn != null)
				return DataControllerColumn.Index;
			else
			   if(EditorProperties != null && EditorProperties.Container != null)
				return EditorProperties.Container.GetFieldIndex();
			return -1;
		}
		/// <summary>
		/// Prefers this editor's own controller and falls back to the container's.
		/// </summary>
		protected virtual ASPxDataController GetDataController() {
			if(DataController != null)
				return DataController;
			if(EditorProperties != null && EditorProperties.Container != null)
				return EditorProperties.Container.GetDataController();
			return null;
		}
		/// <summary>
		/// Standalone editors are in client-side mode at runtime when their controller uses client
		/// or intermediate processing; without a controller they never are.
		/// </summary>
		protected bool IsClientSideMode() {
			if(StandAlone) {
				if(DataController != null)
					if((DataController.ProcessingMode == ProcessingMode.Client) || (DataController.ProcessingMode == ProcessingMode.Intermediate))
						return !DesignTime;
				return false;
			}
			return Container.IsClientSideMode();
		}
		/// <summary>
		/// A standalone editor with no controller and no auto postback also renders for client-side
		/// handling.
		/// </summary>
		protected bool IsUnboundClientSideMode() {
			return StandAlone && (DataController == null) && !IsAutoPostBack();
		}
		protected internal bool IsClientSideRender() {
			return IsClientSideMode() || IsUnboundClientSideMode();
		}
		/// <summary>
		/// Client-side mode always suppresses auto postback, whatever the properties say.
		/// </summary>
		protected bool IsAutoPostBack() {
			return !IsClientSideMode() && EditorProperties.AutoPostBack;
		}
		protected bool IsPostBackOnEnteringEditMode() {
			if(StandAlone)
				return (DataController != null) && DataController.ClientSideModeOptions.PostBackOnEnteringEditMode;
			return Container.IsPostBackOnEnteringEditMode();
		}
		protected bool IsPostBackOnPostingDataChanges() {
			if(StandAlone)
				return (DataController != null) && DataController.ClientSideModeOptions.PostBackOnPostingDataChanges;
			return Container.IsPostBackOnPostingDataChanges();
		}
		/// <summary>
		/// Auto edit applies only to standalone editors whose controller has AutoEdit set and runs
		/// in client-side mode.
		/// </summary>
		protected bool IsAutoEditMode() {
			return StandAlone && (DataController != null) && DataController.AutoEdit && IsClientSideMode();
		}
		protected bool IsKeyboardProcessingEnabled() {
			if(StandAlone)
				return EnableKeyboardProcessing;
			return Container.IsKeyboardProcessingEnabled();
		}
		protected bool IsFocused() {
			if(StandAlone)
				return Focused;
			return Container.GetFocused();
		}
		protected bool IsHtmlTagsInValuesEnabled() {
			if(StandAlone)
				return (DataController != null) && DataController.EnableHtmlTagsInValues;
			return Container.IsHtmlTagsInValuesEnabled();
		}
		/// <summary>
		/// Standalone read-only combines the editor flag, the controller flag and the column flag
		/// cached by ResolveProperties.
		/// </summary>
		protected bool IsReadOnly() {
			if(StandAlone)
				return ReadOnly || DataControllerReadOnly || DataControllerColumnReadOnly;
			return Container.IsReadOnly();
		}
		/// <summary>
		/// Because &amp;&amp; binds tighter than ||, the extra clause applies only to standalone
		/// editors with a controller: they are also non-editable when the controller is read-only,
		/// disallows edits, or is neither in auto edit nor in an edit data mode.
		/// </summary>
		protected bool IsEditorReadOnly() {
			return IsReadOnly() ||
				StandAlone && (DataController != null) &&
				(DataController.ReadOnly || !DataController.AllowEdit ||
				!IsAutoEditMode() && !Utils.IsEditMode(DataController.DataMode));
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
		/// Clears the created flag so derived editors rebuild their child controls on the next
		/// CreateControlHierarchy.
		/// </summary>
		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}
		/// <summary>
		/// Includes RenderID so each editor registers its own startup script under a distinct key.
		/// </summary>
		protected virtual string GetStartupScriptKey() {
			return "InitializeClientEditor" + RenderID;
		}
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID, GetClientDataControllerName(), GetFieldIndex()));
		}
		internal static readonly string EditorClientScriptObjectClass = "ASPxClientEditorBase";
		protected internal override string GetClientObjectClass() {
			return EditorClientScriptObjectClass;
		}
		private string GetClientDataControllerName() {
			ASPxDataController dataController = GetDataController();
			if(dataController == null)
				return "";
			return dataController.RenderID;
		}
		/// <summary>
		/// Builds the client creation script for the given variable name, controller ID and field
		/// index.
		/// </summary>
		private string GetCreateClientObjectScript(string localVarName, string dataControllerName, int fieldIndex) {
			StringBuilder stb = new StringBuilder();
			GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			return stb.ToString();
		}
		/// <summary>
		/// Emits the constructor call and then only the flags that differ from the client defaults.
		/// For example, name "editor", controller ID "dc1" and field 2 give: var editor = new
		/// ASPxClientEditorBase("&lt;RenderID&gt;", "dc1", 2); followed by lines such as
		/// editor.readOnly=true; and finally the client event wiring.
		/// </summary>
		protected virtual void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			stb.Append("var " + localVarName + " = new " + GetClientObjectClass() + "(\"" + RenderID + "\", \"" + dataControllerName + "\", " + fieldIndex.ToString() + ");\n");
			if(!StandAlone) {
				stb.Append(localVarName + ".standAlone=false;\n");
				string editorUniqueID = Container.GetEditorUniqueID();
				if(editorUniqueID != null)
					stb.Append(localVarName + ".uniqueName=\"" + editorUniqueID + "\";\n");
			}
			if(!Enabled)
				stb.Append(localVarName + ".enabled = false;\n");
			if(!IsKeyboardProcessingEnabled())
				stb.Append(localVarName + ".enableKeyboardProcessing = false;\n");
			if(IsFocused())
				stb.Append(localVarName + ".focused = true;\n");
			if(IsReadOnly())
				stb.Append(localVarName + ".readOnly=true;\n");
			if(IsAutoPostBack())
				stb.Append(localVarName + ".autoPostBack = true;\n");
			if(IsEditorReadOnly())
				stb.Append(localVarName + ".editable = false;\n");
			if(IsViewerTooltipsEnabled())
				stb.Append(localVarName + ".viewerTooltipsEnabled = true;\n");
			// Format strings pass through ReplaceBackSlashes before they are placed inside a
			// quoted script literal.
			if(EditorProperties.DataFormatString != "")
				stb.Append(localVarName + ".dataFormatString=\"" + Utils.ReplaceBackSlashes(EditorProperties.DataFormatString) + "\";\n");
			if(EditorProperties.EditFormatString != "")
				stb.Append(localVarName + ".editFormatString=\"" + Utils.ReplaceBackSlashes(EditorProperties.EditFormatString) + "\";\n");
			stb.Append(EditorProperties.ClientSideEvents.GetStartupScript(localVarName));
		}
		protected virtual void RegisterClientIncludeScript(Page page, string path) {
			EditorScriptsRegistrator.RegisterBaseEditorClientScripts(page, path);
		}
		/// <summary>
		/// The field type comes from this editor's column or, failing that, the container; date and
		/// numeric formatting scripts are each registered only for matching types and use the
		/// current culture.
		/// </summary>
		protected virtual void RegisterFormatInfoScript(Page page, string path) {
			ScriptsRegistrator.RegisterFormattingScripts(page, path);
			Type fieldType = (DataControllerColumn != null) ? DataControllerColumn.DataType : (Container != null) ? Container.GetFieldType() : null;
			if(Utils.IsDateType(fieldType))
				ScriptsRegistrator.RegisterDateFormattingScripts(page, path, GetCurrentCulture());
			if(Utils.IsNumericType(fieldType))
				ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, GetCurrentCulture());
		}
		/// <summary>
		/// Inplace editors register scripts only when rendered as a pattern; standalone editors
		/// always do.
		/// </summary>
		protected virtual void RegisterClientScripts(Page page, string path, bool isPattern) {
			if(StandAlone || isPattern) {
				RegisterClientIncludeScript(page, path);
				RegisterFormatInfoScript(page, path);
				ScriptsRegistrator.RegisterStartupScript(page, GetStartupScriptKey(), GetStartupScript());
			}
		}
		/// <summary>
		/// Only standalone editors process the request here; inplace ones do it through
		/// ProcessRequestByPattern.
		/// </summary>
		protected override void InitInternal() {
			base.InitInternal();
			if(StandAlone)
				ProcessRequest();
		}
		protected override void CheckCallBackDataBind() {
			if(StandAlone)
				BaseDataBind(true, false);
		}
		/// <summary>
		/// Restores EditValueBinded from the hidden input that RenderCore writes, before any
		/// binding, so BindValue does not reseed an edit value already in progress. Only the exact
		/// string "true" counts as true.
		/// </summary>
		protected override void LoadInternal() {
			if(EditMode && GetRequestParam(RenderID + "EditValueBinded") != null)
				EditValueBinded = (GetRequestParam(RenderID + "EditValueBinded") == "true");
			base.LoadInternal();
			if(!Bound)
				BaseDataBind(true, false);
			CreateControlHierarchy(EditMode);
		}
		/// <summary>
		/// Makes sure data is bound before child controls and scripts are prepared.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			CheckDataBound();
			PreRenderInternal(EditMode, false);
		}
		/// <summary>
		/// Saves and restores the lock and always unlocks RebindingNeeded in finally, so an
		/// exception thrown during base.DataBind leaves neither set.
		/// </summary>
		private void BaseDataBind(bool lockValue, bool raiseOnDataBinding) {
			LockRebindingNeeded();
			bool lastLockValue = fLockValue;
			if(lockValue)
				fLockValue = true;
			try {
				base.DataBind();
			} finally {
				fLockValue = lastLockValue;
				UnlockRebindingNeeded();
			}			
		}
		/// <summary>
		/// Gets the formatted text displayed on view for the specified value
		/// </summary>
		public virtual string GetDisplayTextByValue(object value) {
			return Utils.FormatDataValue(value, EditorProperties.DataFormatString, false, GetCurrentCulture());
		}
		protected virtual string GetDisplayText() {
			return GetDisplayTextByValue(Value);
		}
		/// <summary>
		/// Edit text uses the edit format string with edit-mode formatting.
		/// </summary>
		protected virtual string GetDisplayEditText() {
			return Utils.FormatDataValue(Value, EditorProperties.EditFormatString, true, GetCurrentCulture());
		}
		protected virtual void ProcessRequest() {
		}
		/// <summary>
		/// Builds and prepares child controls, then, for supported browsers only, registers
		/// scripts. Standalone editors also register for postback data, so LoadPostData runs on the
		/// next request.
		/// </summary>
		protected virtual void PreRenderInternal(bool editMode, bool isPattern) {
			CreateControlHierarchy(editMode);
			PrepareControlHierarchy(editMode);
			if(IsBrowserSupported()) {
				RegisterClientScripts(GetPage(), GetScriptFilesPath(), isPattern);
				if(StandAlone)
					GetPage().RegisterRequiresPostBack(this);
				if(IsAutoPostBack())
					ScriptsRegistrator.RegisterPostBackEventReference(GetPage(), this);
			}
		}
		/// <summary>
		/// Native rendering is used when the look and feel asks for it or the browser is not IE.
		/// </summary>
		protected virtual bool IsNativeRender() {
			return GetLookAndFeel().IsActualNative() || !IsIE;
		}
		/// <summary>
		/// Inplace editors render inline style attributes only when ApplyInplaceContainerStyle
		/// decided so; standalone ones always do.
		/// </summary>
		protected virtual void RenderViewerStyleAttributes(HtmlTextWriter writer) {
			if(fRenderStyleAttributes || StandAlone) {
				HashAttributeCollection attributes = GetViewerStyleAttributes();
				foreach(string key in attributes)
					writer.AddStyleAttribute(key, attributes[key]);
			}
		}
		/// <summary>
		/// Inplace editors use their own CssClass, which the container style may have cleared;
		/// standalone ones use the look-and-feel label style.
		/// </summary>
		protected virtual void RenderViewerClass(HtmlTextWriter writer) {
			string cssClassName = !StandAlone ? CssClass : GetViewerStyle().CssClass;
			if(cssClassName != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Class, cssClassName);
		}
		public void RenderViewerCssStyle(HtmlTextWriter writer, string cssClassName) {
			Utils.RenderCssStyle(writer, cssClassName, GetViewerStyleAttributes());
		}
		/// <summary>
		/// Viewer tooltips exist only in place: in client-side mode an onmouseover call builds them
		/// on the client, otherwise the title is the display text. Without them, a non-empty
		/// ToolTip becomes the title.
		/// </summary>
		protected virtual void RenderViewerTooltip(HtmlTextWriter writer) {
			if(IsViewerTooltipsEnabled()) {
				if(IsClientSideMode())
					writer.AddAttribute("onmouseover", string.Format(MouseOverProcName, RenderID));
				else
					writer.AddAttribute(HtmlTextWriterAttribute.Title, GetViewerTooltip());
			}
			else
				if(ToolTip != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
		}
		protected void RenderCssStyleAttributes(HtmlTextWriter writer, Hashtable attributes) {
			if(attributes != null)
				foreach(string key in attributes.Keys)
					writer.AddStyleAttribute(key, (string)attributes[key]);
		}
		/// <summary>
		/// Writes class, styles and tooltip before opening the div, since attributes must be queued
		/// before RenderBeginTag.
		/// </summary>
		protected virtual void RenderViewer(HtmlTextWriter writer) {
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(GetViewerText());
			writer.RenderEndTag();
		}
		protected virtual void RenderEditor(HtmlTextWriter writer) {
		}
		/// <summary>
		/// In edit mode, with callbacks enabled, a hidden input carries EditValueBinded to the next
		/// request for LoadInternal to read.
		/// </summary>
		private void RenderCore(HtmlTextWriter writer, bool editMode) {
			if(!editMode)
				RenderViewer(writer);
			else {
				RenderEditor(writer);
				if(IsCallBacksEnabled())
					Utils.RenderHiddenInput(writer, RenderID + "EditValueBinded", RenderID + "EditValueBinded", EditValueBinded ? "true" : "false");
			}
		}
		/// <summary>
		/// Standalone editors with callbacks wrap their output in a span with class CBContainer on
		/// a full render, but not while answering a callback.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if((StandAlone && IsCallBacksEnabled()) && !IsCallBack()) {
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "CBContainer");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
			}
			base.Render(writer);
			// At design time the hierarchy is built right before rendering.
			if(DesignTime) {
				CreateControlHierarchy(EditMode);
				PrepareControlHierarchy(EditMode);
			}
			RenderCore(writer, EditMode);
			if((StandAlone && IsCallBacksEnabled()) && !IsCallBack()) {
				writer.RenderEndTag();
			}
		}
		protected internal void ProcessRequestByPattern() {
			ProcessRequest();
		}
		/// <summary>
		/// Each pattern first takes the container's style for its edit or view and alternate state.
		/// </summary>
		protected internal void PreRenderPattern(bool editMode, bool altMode) {
			ApplyInplaceContainerStyleToPattern(editMode, altMode);
			PreRenderInternal(editMode, true);
		}
		/// <summary>
		/// Renders the editor as a hidden, absolutely positioned div whose ID names the pattern
		/// kind.
		/// </summary>
		protected internal void RenderPattern(HtmlTextWriter writer, bool editMode, bool altMode) {
			ApplyInplaceContainerStyleToPattern(editMode, altMode);
			CreateControlHierarchy(editMode);
			PrepareControlHierarchy(editMode);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetPatternID(editMode, altMode));
			writer.AddStyleAttribute("position", "absolute");
			writer.AddStyleAttribute("visibility", "hidden");
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			RenderCore(writer, editMode);
			writer.RenderEndTag();
		}
		/// <summary>
		/// For example, edit mode gives RenderID + "EditorPattern"; alternate view gives RenderID +
		/// "ViewerPatternA".
		/// </summary>
		private string GetPatternID(bool editMode, bool altMode) {
			if(editMode)
				return RenderID + "EditorPattern";
			if(altMode)
				return RenderID + "ViewerPatternA";
			return RenderID + "ViewerPattern";
		}
		/// <summary>
		/// Resets ControlStyle first, so styles from a previously rendered pattern do not carry
		/// over.
		/// </summary>
		protected void ApplyInplaceContainerStyleToPattern(bool editMode, bool altMode) {
			ControlStyle.Reset();
			LookAndFeelStyle style = Container.GetEditorStyle(editMode, altMode);
			ApplyInplaceContainerStyle(style, editMode);
		}
		/// <summary>
		/// Inline attributes are used at design time, in edit mode, with no parent, or when the
		/// style has a CSS class; in that case the class is cleared from ControlStyle.
		/// </summary>
		protected internal virtual void ApplyInplaceContainerStyle(Style style, bool editMode) {
			fRenderStyleAttributes = (DesignTime || style.CssClass != "" || editMode || Parent == null);
			ControlStyle.CopyFrom(style);
			if(fRenderStyleAttributes)
				ControlStyle.CssClass = "";
		}
		/// <summary>
		/// Inplace editors use a LookAndFeelStyle, so container styles can be copied in whole.
		/// </summary>
		protected override Style CreateControlStyle() {
			if(StandAlone)
				return base.CreateControlStyle();
			return new LookAndFeelStyle();
		}
		protected virtual LookAndFeelStyle GetViewerStyle() {
			return GetLookAndFeel().GetActualLabelStyle(this);
		}
		/// <summary>
		/// Standalone editors combine their Style entries, the viewer style and the editor size.
		/// Inplace editors get a default cursor, table item style, the viewer size only on fixed
		/// axes, and positive paddings. IE then gets per-axis overflow and an ellipsis; other
		/// browsers get a single overflow:hidden when either axis is fixed.
		/// </summary>
		protected virtual HashAttributeCollection GetViewerStyleAttributes() {
			HashAttributeCollection attributes = new HashAttributeCollection();
			LookAndFeelStyle viewerStyle = GetViewerStyle();
			if(StandAlone) {
				foreach(string key in Style.Keys)
					attributes.Add(key, Style[key]);
				viewerStyle.AddAttributesToCollection(attributes);
				if(!EditorWidth.IsEmpty)
					attributes.Add("width", EditorWidth.ToString());
				if(!EditorHeight.IsEmpty)
					attributes.Add("height", EditorHeight.ToString());
			} else {
				attributes.Add("cursor", "default");
				viewerStyle.AddTableItemStyleAttributesToCollection(attributes);
				if(!ViewerWidth.IsEmpty && viewerStyle.FixedWidth)
					attributes.Add("width", ViewerWidth.ToString());
				if(!ViewerHeight.IsEmpty && viewerStyle.FixedHeight)
					attributes.Add("height", ViewerHeight.ToString());
				if(GetViewerLeftPadding() > 0)
					attributes.Add("padding-left", GetViewerLeftPadding().ToString());
				if(GetViewerRightPadding() > 0)
					attributes.Add("padding-right", GetViewerRightPadding().ToString());
				if(GetViewerTopPadding() > 0)
					attributes.Add("padding-top", GetViewerTopPadding().ToString());
				if(GetViewerBottomPadding() > 0)
					attributes.Add("padding-bottom", GetViewerBottomPadding().ToString());
			}
			if(IsIE) {
				if(viewerStyle.FixedWidth)
					attributes.Add("overflow-x", "hidden");
				if(viewerStyle.FixedHeight)
					attributes.Add("overflow-y", "hidden");
				if(viewerStyle.EndEllipsis)
					attributes.Add("text-overflow", "ellipsis");
			} else
				if(viewerStyle.FixedWidth || viewerStyle.FixedHeight)
					attributes.Add("overflow", "hidden");
			return attributes;
		}
		/// <summary>
		/// Default horizontal viewer padding is 4 on each side; vertical padding is 0.
		/// </summary>
		protected virtual int GetViewerLeftPadding() {
			return 4;
		}
		protected virtual int GetViewerRightPadding() {
			return 4;
		}
		protected virtual int GetViewerTopPadding() {
			return 0;
		}
		protected virtual int GetViewerBottomPadding() {
			return 0;
		}
		/// <summary>
		/// Inplace editors without a height default to 20. Non-IE browsers subtract the vertical
		/// padding from pixel heights, so 20px stays 20px with the default zero padding.
		/// </summary>
		protected virtual Unit GetViewerHeight() {
			Unit height = EditorHeight;
			if(height.IsEmpty && !StandAlone)
				height = new Unit(20);
			if(!IsIE && !height.IsEmpty && height.Type == UnitType.Pixel)
				return new Unit(height.Value - GetViewerTopPadding() - GetViewerBottomPadding(), height.Type);
			return height;
		}
		/// <summary>
		/// Inplace editors without a width default to 100 pixels. Non-IE browsers subtract the
		/// horizontal padding, giving 100 - 4 - 4 = 92px by default.
		/// </summary>
		protected virtual Unit GetViewerWidth() {
			Unit width = EditorWidth;
			if(width.IsEmpty && !StandAlone)
				width = new Unit(100);
			if(!IsIE && !width.IsEmpty && width.Type == UnitType.Pixel)
				return new Unit(width.Value - GetViewerLeftPadding() - GetViewerRightPadding(), width.Type);
			return width;
		}
		/// <summary>
		/// Non-IE browsers get &amp;nbsp; for empty text, so the viewer div keeps its height.
		/// </summary>
		protected virtual string GetViewerText() {
			string text = Utils.GetValueHTMLRepresentation(DisplayText, IsHtmlTagsInValuesEnabled());
			if(!IsIE && text == "")
				text = "&nbsp;";
			return text;
		}
		protected virtual string GetViewerTooltip() {
			return DisplayText;
		}
		/// <summary>
		/// Only inplace editors can show viewer tooltips, and only if the container enables them.
		/// </summary>
		protected bool IsViewerTooltipsEnabled() {
			return !StandAlone && Container.IsViewerTooltipsEnabled();
		}
		protected internal virtual bool SupportEditMode() {
			return true;
		}
		protected internal virtual bool SupportViewMode() {
			return true;
		}
		#region Implementing ILookAndFeelOwner
		protected override LookAndFeel GetLookAndFeel() {
			return EditorProperties.LookAndFeel;
		}
		protected override LookAndFeel GetParentLookAndFeel() {
			return ((ILookAndFeelOwner)EditorProperties).GetParentLookAndFeel();
		}
		protected override bool GetDefaultUsePressedStyle() {
			return ((ILookAndFeelOwner)EditorProperties).GetDefaultUsePressedStyle();
		}
		protected override bool GetDefaultUseHotTrackStyle() {
			return ((ILookAndFeelOwner)EditorProperties).GetDefaultUseHotTrackStyle();
		}
		protected override bool GetDefaultNative() {
			return ((ILookAndFeelOwner)EditorProperties).GetDefaultNative();
		}
		protected override bool SupportNativeRender() {
			return ((ILookAndFeelOwner)EditorProperties).SupportNativeRender();
		}
		protected override void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			((ILookAndFeelOwner)EditorProperties).ApplyControlStyleToActualStyle(controlStyle, style, styleKind);
		}
		protected override void LookAndFeelChanged() {
			ControlsHierarchChanged();
			PropertyChanged("EditorProperties");
		}
		#endregion
		#region Implementing DataController calls
		/// <summary>
		/// The controller sees this editor as editable only in edit mode, with a page of one row.
		/// </summary>
		protected override bool DataCtrlr_CanEdit() {
			return EditMode;
		}
		protected override int DataCtrlr_GetPageSize() {
			return 1;
		}
		/// <summary>
		/// Only the focused row is visible; with no focused row the list is empty.
		/// </summary>
		protected override int[] DataCtrlr_GetVisibleRows() {
			DataControllerRow row = DataController.FocusedRow;
			if(row == null)
				return new int[] { };
			return new int[] { row.Index };
		}
		protected override bool DataCtrlr_GetReadOnly() {
			return ReadOnly;
		}
		/// <summary>
		/// A processing mode change forces a full rebind and a fresh edit session.
		/// </summary>
		protected override void DataCtrlr_ProcessingModeChanged() {
			Bound = false;
			RebindingNeeded = true;
			EditValueBinded = false;
		}
		/// <summary>
		/// RebindingNeeded is set only when not locked, so data source changes raised inside
		/// BaseDataBind do not schedule another rebind.
		/// </summary>
		protected override void DataCtrlr_DataSourceChanged() {
			base.DataCtrlr_DataSourceChanged();
			Bound = false;
			if(!RebindingNeededLocked())
				RebindingNeeded = true;
		}
		protected override void DataCtrlr_FocusedChanged() {
			Bound = false;
			RebindingNeeded = true;
		}
		/// <summary>
		/// Entering edit mode copies an already bound value into the edit slot and marks it seeded,
		/// so BindValue keeps it. Leaving edit mode rebinds only if changes were posted, and always
		/// ends the edit session.
		/// </summary>
		protected override void DataCtrlr_DataModeChanged() {
			if(Utils.IsEditMode(DataController.DataMode)) {
				if(Bound) {
					EditValueInternal = ValueInternal;
					EditValueBinded = true;
				}
			} else {
				if(DataController.ChangesPosted) {
					Bound = false;
					RebindingNeeded = true;
				}
				EditValueBinded = false;
			}
		}
		/// <summary>
		/// Handlers may replace the value or cancel; a cancel returns false and leaves Value
		/// unchanged.
		/// </summary>
		protected override bool DataCtrlr_ValidateEditValues() {
			ValidateValueEventArgs e = new ValidateValueEventArgs(Value);
			OnValidateValue(ref e);
			if(!e.Cancel) {
				Value = e.Value;
				return true;
			}
			return false;
		}
		/// <summary>
		/// If no column is resolved yet, a forced rebind resolves it first; the value is then
		/// written to the focused row with the edit format string unless the column is read-only.
		/// </summary>
		protected override void DataCtrlr_StoreEditValues() {
			if(DataController != null) {
				if(DataControllerColumn == null) {
					Bound = false;
					RebindingNeeded = true;
					DataBind(false);
				}
				if(DataControllerColumn != null && !DataControllerColumn.ReadOnly)
					DataController.FocusedRow.SetEditValue(DataField, Value, EditorProperties.EditFormatString);
			}
		}
		#endregion
		#region Events
		protected virtual void OnValidateValue(ref ValidateValueEventArgs e) {
			ValidateValueEventHandler handler = (ValidateValueEventHandler)Events[EventValidateValue];
			if(handler != null)
				handler(this, e);
		}
		#endregion
		#region Implementing ASPxCallbackControl methods
		/// <summary>
		/// Inplace editors follow the container; standalone ones follow a callback-aware data
		/// source when there is one, else their own setting.
		/// </summary>
		protected override bool IsCallBacksEnabled() {
			if(!StandAlone)
				return Container.IsCallBacksEnabled();
			if(DataSource is ICallBackListener)
				return (DataSource as ICallBackListener).CallBacksEnabled;
			return EnableCallBacksInternal;
		}
		protected override void AddCallBackListeners(ArrayList listeners) {
			AddCallBackListener(listeners, DataSource as ICallBackListener);
		}
		#endregion
		/// <summary>
		/// Keyed by RenderID; an existing script for this ID is kept and not replaced.
		/// </summary>
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			base.AddCreateClientScript(scripts);
			if(scripts[RenderID] == null) {
				string clientScript = GetCreateClientObjectScript(ScriptID, GetClientDataControllerName(), GetFieldIndex());
				scripts.Add(RenderID, clientScript);
			}
		}
		#region ViewState
		/// <summary>
		/// Expects the two-element array from SaveViewState: base state first, then the editor
		/// properties' state; null entries are skipped.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			if(savedState is object[]) {
				object[] states = (object[])savedState;
				if(states.Length > 0 && states[0] != null)
					base.LoadViewState(states[0]);
				if(states.Length > 1 && states[1] != null)
					((IStateManager)EditorProperties).LoadViewState(states[1]);
			}
		}
		/// <summary>
		/// Inplace editors save null for the properties, whose state belongs to the container.
		/// </summary>
		protected override object SaveViewState() {
			object[] states = new object[2];
			states[0] = base.SaveViewState();
			states[1] = (StandAlone) ? ((IStateManager)EditorProperties).SaveViewState() : null;
			return states;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)EditorProperties).TrackViewState();
		}
		#endregion
		/// <summary>
		/// Only visible, enabled standalone editors read posted data. A true return makes ASP.NET
		/// call RaisePostDataChangedEvent later in the request.
		/// </summary>
		bool IPostBackDataHandler.LoadPostData(string postDataKey, NameValueCollection postCollection) {
			if(StandAlone && Visible && Enabled) {
				bool raiseValueChangedEvent = true;
				EditValueInternal = GetEditValue(ref raiseValueChangedEvent, EditValueInternal);
				return raiseValueChangedEvent;
			}
			return false;
		}
		/// <summary>
		/// The change notice is raised only when the editor works on the edit slot.
		/// </summary>
		void IPostBackDataHandler.RaisePostDataChangedEvent() {
			if(StandAlone && UseEditValue())
				RaiseEditValueChangedEvent();
		}
	}
	#endregion ASPxEditorBase
}
