/*
 * Provides the abstract base for a collection item that hosts an inplace editor. It resolves which
 * editor settings object to use and creates editor controls from it. EditorType picks the editor
 * kind: Default chooses the settings type from the bound field's data type, and any other value
 * maps through EditorTypeManager. Settings are created lazily by reflection and cached, and
 * changing the type discards the cache and copies the old values into the new object where it can.
 * On demand, the container builds an edit-state control with an ID, and a pattern control used for
 * request processing, prerendering and rendering patterns.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[ControlBuilder(typeof(EditorInpaceContainerBuilder))]
	public abstract class EditorInplaceContainer : CollectionItem {
		/// <summary>
		/// Cached settings object. It stays null until EditorPropertiesInternal first builds it,
		/// and it is reset whenever EditorType changes.
		/// </summary>
		private EditorProperties editorProperties = null;
		private ASPxEditorBase patternControl = null;
		private ASPxEditorBase editorControl = null;
		/// <summary>
		/// Set once the edit value has been computed, so GetEditValue runs its update only once per
		/// container instance.
		/// </summary>
		private bool editValueGotten = false;
 
		#region Abstract members
 
		protected internal abstract string GetEditorID(bool readable); 
 
		protected internal abstract LookAndFeelStyle GetEditorStyle(bool editMode, bool altMode);
		protected internal abstract ASPxDataController GetDataController();
		protected internal abstract Control GetFieldNameProvider();
		protected internal abstract ASPxLookAndFeelController GetLookAndFeelController();
		protected internal abstract void LookAndFeelChanged();
		protected internal abstract void LookAndFeelControllerChanged();

		protected internal abstract int GetFieldIndex();
		protected internal abstract Type GetFieldType();
		protected internal abstract bool GetFocused();

		protected internal abstract bool IsClientSideMode();
		protected internal abstract bool IsPostBackOnEnteringEditMode();
		protected internal abstract bool IsPostBackOnPostingDataChanges();
		protected internal abstract bool IsHtmlTagsInValuesEnabled();
		protected internal abstract bool IsViewerTooltipsEnabled();
 
		protected internal abstract bool UseEditValue();
		protected internal abstract bool IsDesignTime();
		protected internal abstract bool IsReadOnly();
		protected internal abstract Page GetPage();
		protected internal abstract System.ComponentModel.IContainer GetComponentContainer();
		protected internal abstract Control GetPersistedMethodTarget();

		#endregion
 
		#region Properties
 
		[
		ASPxPropertyRestoreOrder(0), DefaultValue(EditorType.Default), Category("Editor"),
		Description("Gets or sets the value, defining the type of the inplace editor used within the current container object."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public virtual EditorType EditorType {
			get { return (EditorType)GetEnumProperty("EditorType", EditorType.Default); }
			set {
				if(EditorType != value){
					// Custom is refused in the designer but accepted at run time.
					if(IsDesignTime() && ((EditorType)value == EditorType.Custom)) {
						throw new HttpException("Can't set 'Custom' editor type at design-time.");
					}
					SetEnumProperty("EditorType", EditorType.Default, value);
					// The old settings are kept aside before the cache is cleared. For concrete
					// editor types, EditorPropertiesInternal then builds settings for the type
					// just stored and passes the old settings to their Assign. For example,
					// switching from TextBox to Memo hands the old TextBoxProperties to the new
					// MemoProperties. Default and Custom skip this copy and leave the cache empty.
					EditorProperties oldEditorProperties = editorProperties;
					editorProperties = null;
					switch(value) {
						case EditorType.Default:
							break;
						case EditorType.Custom:
							break;
						default:
							if((EditorPropertiesInternal != null) && (oldEditorProperties != null)) {
								EditorPropertiesInternal.Assign(oldEditorProperties);
							}
							break;
					}
					OnEditorTypeChanged();
				}
			}		
		}
		protected Type EditorPropertiesType {
			get { 
				// Default resolves by the field's data type, so a DateTime field yields
				// DateEditProperties. Any other value is looked up by its position in the enum.
				return (EditorType == EditorType.Default) ? 
					EditorTypeManager.GetEditorPropertiesByDataType(GetFieldType()) :
					EditorTypeManager.GetEditorPropertiesByEditorType(EditorType); 
			}
		}
		protected EditorProperties EditorPropertiesInternal {
			get { 
				// Settings are built on first access. A null type, as for an empty slot in the
				// mapping table, raises an HttpException instead of caching null.
				if(editorProperties == null){
					Type type = EditorPropertiesType;
					if (type != null)
						editorProperties = CreateEditorProperties(type);
					else 
						throw new HttpException(string.Format("Can't create EditorProperties object for the specified editor type: {0}", EditorType));
				}
				return editorProperties;
			}
			set {
				// The old settings are detached from this container before the new ones are
				// attached. The matching EditorType is then written straight to the store, so the
				// EditorType setter's cache reset and copy do not run. A settings type missing
				// from the table records Custom, and null records Default.
				if (editorProperties != null) editorProperties.SetContainer(null);
				editorProperties = value;
				if (editorProperties != null) {
					editorProperties.SetContainer(this);
					SetEnumProperty("EditorType", EditorType.Default, EditorTypeManager.GetEditorTypeByEditorPropertiesType(editorProperties.GetType()));
				}
				else {
					SetEnumProperty("EditorType", EditorType.Default, EditorType.Default);
				}
			}
		}
		[
		ASPxPropertyRestoreOrder(1), Category("Editor"),
		PersistenceMode(PersistenceMode.InnerProperty),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the EditorProperties instance containing the inplace editor's settings.")
		]
		public virtual EditorProperties EditorProperties {
			get {
				// Callers see null for Default, even though EditorPropertiesInternal can still
				// build settings from the field type.
				if (EditorType == EditorType.Default)
					return null;
				return EditorPropertiesInternal;
			}
			set { 
				EditorPropertiesInternal = value;
				OnEditorTypeChanged();
			}
		}
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public object EditValue {
			get { return GetEditValue(); }
			set { SetEditValue(value); }
		}
		[
		DefaultValue(false),
		Description("Gets or sets a value that determines whether the inplace editor's value can be changed by an end-user."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public virtual bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set {SetBooleanProperty("ReadOnly", false, value);}
		}
		/// <summary>
		/// Raw stored edit value, which GetEditValue returns after its one-time update.
		/// </summary>
		protected internal object EditValueInternal {
			get { return GetObjectProperty("EditValue", null);	}
			set { SetObjectProperty("EditValue", null, value); }
		}
		protected internal bool EditValueBinded {
			get { return GetBooleanProperty("EditValueBinded", false); }
			set { SetBooleanProperty("EditValueBinded", false, value); }
		}
		#endregion
		public EditorInplaceContainer() : base() { }
		
		/// <summary>
		/// Creates the settings by reflection, passing this container as the only constructor
		/// argument and searching public instance constructors only.
		/// </summary>
		private EditorProperties CreateEditorProperties(Type type) {
			return (EditorProperties)Activator.CreateInstance(type, 
				BindingFlags.Instance | BindingFlags.Public, 
				null, 
				new object[] {this}, 
				null);
		}
		protected ASPxEditorBase CreateEditor(bool editState) {
			return EditorPropertiesInternal.CreateEditor(editState);
		}
		/// <summary>
		/// Built once in edit state and given the ID from GetEditorID(false). Later calls return
		/// the same control.
		/// </summary>
		protected ASPxEditorBase GetEditorControl() {
			if(editorControl == null){
				editorControl = CreateEditor(true);
				editorControl.ID = GetEditorID(false);
			}
			return editorControl;
		}
		/// <summary>
		/// Built once in non-edit state with no ID assigned. Request processing and pattern
		/// rendering use this control.
		/// </summary>
		protected ASPxEditorBase GetPatternControl() {
			if(patternControl == null){
				patternControl = CreateEditor(false);
			}
			return patternControl;
		}
		protected void ProcessRequestByEditorPattern() {
			ASPxEditorBase patternControl = GetPatternControl();
			patternControl.ProcessRequestByPattern();
		}
		/// <summary>
		/// With the viewer requested and supported, two view-mode patterns are written that differ
		/// only in the last flag. The edit pattern follows if it is requested and supported, so the
		/// output order is view, view, edit.
		/// </summary>
		protected void RenderEditorPatterns(HtmlTextWriter writer, bool renderViewer, bool renderEditor) {
			ASPxEditorBase pattern = GetPatternControl();
			if(renderViewer && pattern.SupportViewMode()){
				pattern.RenderPattern(writer, false, false);
				pattern.RenderPattern(writer, false, true);
			}
			if(renderEditor && pattern.SupportEditMode())
				pattern.RenderPattern(writer, true, false);
		}
		/// <summary>
		/// Mirrors RenderEditorPatterns call for call, so the patterns prepared here are the same
		/// ones written later.
		/// </summary>
		protected void PreRenderEditorPatterns(bool renderViewer, bool renderEditor) {
			ASPxEditorBase pattern = GetPatternControl();
			if(renderViewer && pattern.SupportViewMode()){
				pattern.PreRenderPattern(false, false);
				pattern.PreRenderPattern(false, true);
			}
			if(renderEditor && pattern.SupportEditMode())
				pattern.PreRenderPattern(true, false);
		}
		protected virtual void RenderEditorStyles(HtmlTextWriter writer) {
		}
		protected virtual void ApplyStyleToEditor(ASPxEditorBase editor, Style style, bool editMode) {			
			editor.ApplyInplaceContainerStyle(style, editMode);
		}
		/// <summary>
		/// Creates the edit-state control if needed and returns its UniqueID.
		/// </summary>
		protected internal string GetEditorUniqueID() {
			if(GetEditorControl() == null)
				return "";
			return GetEditorControl().UniqueID;
		}
		protected bool EnableCustomViewValue() {
			return EditorPropertiesInternal.EnableCustomViewValue();
		}
		protected bool EnableCustomEditValue() {
			return EditorPropertiesInternal.EnableCustomEditValue();
		}
		protected internal virtual string GetVirtualImageFilesPath() {
			return "";
		}
		protected internal virtual string GetVirtualScriptFilesPath() {
			return "";
		}
		protected internal virtual System.Globalization.CultureInfo GetCurrentCulture() {
			return System.Globalization.CultureInfo.CurrentCulture;
		}
		protected virtual void OnEditorTypeChanged() {
			
		}
		protected virtual object GetEditValue() {
			return GetEditValue(null);
		}
		/// <summary>
		/// UpdateEditValue runs only on the first call and may clear raiseValueChangedEvent. The
		/// change event then fires only if UseEditValue is true and an editor was given, so the
		/// parameterless overload never raises it. Later calls return the stored value without
		/// updating or raising again.
		/// </summary>
		protected internal object GetEditValue(ASPxEditorBase editor){ 
			if(!editValueGotten){
				bool raiseValueChangedEvent = true;
				UpdateEditValue(editor, ref raiseValueChangedEvent);
				editValueGotten = true;
				if(raiseValueChangedEvent && UseEditValue() && editor != null)
					editor.RaiseEditValueChangedEvent();
			}
			return EditValueInternal;
		}
		#region ViewState
		/// <summary>
		/// Expects the array built by SaveViewState: base state, then the settings Type, then the
		/// settings state. The settings are recreated from the stored Type before their own state
		/// is loaded. A shorter array or a null slot skips the matching step.
		/// </summary>
		protected override void LoadViewState(object stateArray) {
			if(stateArray != null){
				object[] pair = (object[])stateArray;
				if(pair.Length > 0 && pair[0] != null)
					base.LoadViewState(pair[0]);
				if(pair.Length > 1 && pair[1] != null){
					editorProperties = CreateEditorProperties((Type) pair[1]);
					if(pair.Length > 2 && pair[2] != null){
						((IStateManager)editorProperties).LoadViewState(pair[2]);
					}
				}
			}
		}

		/// <summary>
		/// Returns a three-slot array in every case. The type and settings slots stay null when no
		/// settings were built, which LoadViewState reads as nothing to restore.
		/// </summary>
		protected override object SaveViewState() {
			object[] pair = new object[3];
			pair[0] = base.SaveViewState();
			if(editorProperties != null) {
				pair[1] = editorProperties.GetType();
				pair[2] = ((IStateManager)editorProperties).SaveViewState();
			}
			return pair;
		}

		/// <summary>
		/// Starts tracking on the settings only if they already exist; settings built later are not
		/// tracked by this call.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			if(editorProperties != null) {
				((IStateManager)editorProperties).TrackViewState();
			}	
		}
		#endregion
	}
}
