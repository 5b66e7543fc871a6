/*
 * Hosts an inplace data editor inside a collection item. It lazily creates an EditorProperties
 * object, whose type comes from the stored EditorType or, for the Default type, from the bound
 * field's data type, and it uses that object to build editor controls. One editor, built in edit
 * state, is kept as the live control and gets its ID from GetEditorID. A second, built otherwise,
 * serves as a pattern for rendering, pre-rendering, request processing and value comparison. Edit
 * values are read from an editor once and kept in state, with flags separating values assigned in
 * code from values assigned during data binding.
 */
using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.Reflection;
using System.Globalization;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[
	ControlBuilder(typeof(DevExpress.Web.ASPxDataControls.Internal.EditorInpaceContainerBuilder))
	]
	public abstract class EditorInplaceContainer : CollectionItem {
		/// <summary>
		/// The owning control supplies these hooks: editor IDs and styles, the data and
		/// look-and-feel controllers, the bound field's index and type, and the mode flags the
		/// editors consult.
		/// </summary>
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
		protected internal abstract ASPxWebControlBase GetContainerControl();
		protected internal abstract IContainer GetComponentContainer();
		protected internal abstract Control GetPersistedMethodTarget();
		protected internal abstract LookAndFeel GetLookAndFeel();
		protected internal abstract bool IsKeyboardProcessingEnabled();
		protected internal abstract bool IsCallBacksEnabled();
		protected internal abstract bool IsPosting();
		protected internal abstract bool IsInitialized();
		protected internal abstract bool IsVisible();
		/// <summary>
		/// Null until EditorPropertiesInternal is first read, and reset to null when EditorType
		/// changes, so the next read builds an object of the new type.
		/// </summary>
		private EditorProperties editorProperties = null;
		/// <summary>
		/// Built with editState false and never given an ID; it is used only as a pattern.
		/// </summary>
		private ASPxEditorBase patternControl = null;
		private ASPxEditorBase editorControl = null;
		/// <summary>
		/// Once true, GetEditValue returns the stored value without asking an editor again.
		/// </summary>
		private bool editValueGotten = false;
		/// <summary>
		/// Set only by SetEditValue outside data binding; while it is true, UpdateEditValue leaves
		/// the stored value unchanged.
		/// </summary>
		private bool editValueSet = false;
		private bool inDataBinding = false;

		[
		DefaultValue(EditorType.Default), Category("Editor"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), ASPxPropertyRestoreOrder(0), Description(
		"Gets or sets the value, defining the type of the inplace editor used within the current container object.")
		]
		public virtual EditorType EditorType {
			get { return (EditorType)GetEnumProperty("EditorType", EditorType.Default); }
			// Assigning the current value does nothing. On a change, the cached properties are
			// dropped. For a concrete type, a fresh properties object of the new type is created
			// and copies whatever settings its Assign accepts from the previous one. For Default
			// and Custom, nothing is created here.
			set { 
				if(EditorType != value) {
					// Custom is refused only in design mode and is accepted at run time.
					if(IsDesignTime() && value == EditorType.Custom)
						throw new HttpException("Can't set 'Custom' editor type at design-time.");
					SetEnumProperty("EditorType", EditorType.Default, value); 
					EditorProperties prevProp = editorProperties;
					editorProperties = null;
					switch(value) {
						case EditorType.Default : break;
						case EditorType.Custom : break;
						default : 
							// Reading EditorPropertiesInternal here builds the new object.
							// prevProp is null when no properties had been created yet, and then
							// there is nothing to copy.
							if(EditorPropertiesInternal != null && prevProp != null) EditorPropertiesInternal.Assign(prevProp); 
							break;
					}
					OnEditorTypeChanged();
				}
			}
		}
		protected Type EditorPropertiesType {
			get {
				// Default resolves through the field type: bool gives CheckBox properties,
				// DateTime gives DateEdit properties, and any other type gives TextBox properties.
				if(EditorType == EditorType.Default) return EditorTypeManager.GetEditorPropertiesByDataType(GetFieldType());
				return EditorTypeManager.GetEditorPropertiesByEditorType(EditorType);
			}
		}
		protected EditorProperties EditorPropertiesInternal {
			get {
				if(editorProperties == null) {
					Type t = EditorPropertiesType;
					// An HttpException is thrown when the lookup yields a null type.
					if(t != null) editorProperties = CreateEditorProperties(t);
					else throw new HttpException(string.Format("Can't create EditorProperties object for the specified editor type: {0}", EditorType));
				}
				return editorProperties;
			}
			// Detaches the old object from this container and attaches the new one. EditorType is
			// written directly through SetEnumProperty, which bypasses the EditorType setter, so
			// no reset or Assign copy happens. A properties type missing from EditorTypeManager's
			// table is recorded as Custom, and null resets the type to Default.
			set {
				if(editorProperties != null) editorProperties.SetContainer(null);
				editorProperties = value;
				if(editorProperties != null) {
					editorProperties.SetContainer(this);
					SetEnumProperty("EditorType", EditorType.Default, EditorTypeManager.GetEditorTypeByEditorPropertiesType(editorProperties.GetType()));
				} else
					SetEnumProperty("EditorType", EditorType.Default, EditorType.Default);
			}
		}
		[
		Category("Editor"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), PersistenceMode(PersistenceMode.InnerProperty), 
		DevExpress.Web.ASPxDataControls.Internal.ASPxPropertyRestoreOrder(1), Description("Gets or sets the EditorProperties instance containing the inplace editor's settings.")
		]
		public virtual EditorProperties EditorProperties {
			// For Default this returns null without touching EditorPropertiesInternal, so no
			// properties object is created or exposed.
			get { return EditorType == EditorType.Default ? null : EditorPropertiesInternal; }
			set { 
				EditorPropertiesInternal = value; 
				OnEditorTypeChanged();
			}
		}
		/// <summary>
		/// Gets or sets a value that determines whether the inplace editor's value can be changed by an end-user.
		/// </summary>
		[
		DefaultValue(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), 
		Description("Gets or sets a value that determines whether the inplace editor's value can be changed by an end-user.")
		]
		public virtual bool ReadOnly {
			get { return GetBooleanProperty("ReadOnly", false); }
			set { SetBooleanProperty("ReadOnly", false, value); }
		}

		protected internal object EditValueInternal {
			get { return GetObjectProperty("EditValue", null); }
			set { SetObjectProperty("EditValue", null, value); }
		}
		protected internal bool EditValueBinded {
			get { return GetBooleanProperty("EditValueBinded", false); }
			set { SetBooleanProperty("EditValueBinded", false, value); }
		}

		private EditorProperties CreateEditorProperties(Type type) {
			object[] args = new object[] { this };
			// The NonPublic flag lets Activator find the internal constructors that take an
			// EditorInplaceContainer, such as DateEditProperties(EditorInplaceContainer).
			return (EditorProperties)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
		}
		protected ASPxEditorBase CreateEditor(bool editState) {
			return EditorPropertiesInternal.CreateEditor(editState);
		}
		protected ASPxEditorBase GetEditorControl() {
			// Created once per instance; the ID is assigned right after creation.
			if(editorControl == null) {
				editorControl = CreateEditor(true);
				editorControl.ID = GetEditorID(false);
			}
			return editorControl;
		}
		protected ASPxEditorBase GetPatternControl() {
			if(patternControl == null)
				patternControl = CreateEditor(false);
			return patternControl;
		}
		protected void ProcessRequestByEditorPattern() {
			ASPxEditorBase editor = GetPatternControl();
			editor.ProcessRequestByPattern();
		}
		/// <summary>
		/// When enabled and supported, the viewer pattern is rendered twice, with the third
		/// argument false and then true, and the editor pattern once, in edit mode.
		/// </summary>
		protected void RenderEditorPatterns(HtmlTextWriter writer, bool renderViewer, bool renderEditor) {
			ASPxEditorBase editor = GetPatternControl();
			if(renderViewer && editor.SupportViewMode()) {
				editor.RenderPattern(writer, false, false);
				editor.RenderPattern(writer, false, true);
			}
			if(renderEditor && editor.SupportEditMode()) 
				editor.RenderPattern(writer, true, false);
		}
		/// <summary>
		/// Runs the same pattern combinations as RenderEditorPatterns, but through
		/// PreRenderPattern.
		/// </summary>
		protected void PreRenderEditorPatterns(bool renderViewer, bool renderEditor) {
			ASPxEditorBase editor = GetPatternControl();
			if(renderViewer && editor.SupportViewMode()) {
				editor.PreRenderPattern(false, false);
				editor.PreRenderPattern(false, true);
			}
			if(renderEditor && editor.SupportEditMode()) 
				editor.PreRenderPattern(true, false);
		}
		protected virtual void RenderEditorStyles(System.Web.UI.HtmlTextWriter writer) {
		}
		protected virtual void ApplyStyleToEditor(ASPxEditorBase editor, Style style, bool editMode) {
			editor.ApplyInplaceContainerStyle(style, editMode);
		}
		protected internal string GetEditorUniqueID() {
			if(GetEditorControl() == null) return "";
			return GetEditorControl().UniqueID;
		}
		protected internal virtual bool IsReadOnly() {
			return ReadOnly;
		}
		protected internal virtual Page GetPage() {
			return null;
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
		protected internal virtual CultureInfo GetCurrentCulture() {
			return CultureInfo.CurrentCulture;
		}
		protected virtual void OnEditorTypeChanged() {
		}
		protected virtual object GetEditValue() {
			return GetEditValue(null);
		}
		protected internal object GetEditValue(ASPxEditorBase editor) {
			// The value is read at most once. Without a supplied editor, a new edit-state editor
			// is created for the read instead of the cached editorControl. focused starts true and
			// is passed by reference, so the editor can clear it. The editor also receives the
			// current stored value. The changed event is raised only if focused is still true and
			// UseEditValue allows it.
			if(!editValueGotten) {
				if(editor == null) editor = EditorPropertiesInternal.CreateEditor(true);
				bool focused = true;
				EditValueInternal = editor.GetEditValue(ref focused, EditValueInternal);
				editValueGotten = true;
				if(focused && UseEditValue())
					editor.RaiseEditValueChangedEvent();
			}
			return EditValueInternal;
		}
		/// <summary>
		/// Marking the value as gotten stops a later GetEditValue from overwriting it. Because
		/// editValueSet stays false during data binding, a bound value can still be refreshed by
		/// UpdateEditValue.
		/// </summary>
		protected internal void SetEditValue(object value){
			EditValueInternal = value;
			editValueGotten = true;
			if(!IsDataBinding())
				editValueSet = true;
		}
		protected virtual object GetCompareValue(object value) {
			ASPxEditorBase patternEditor = GetPatternControl();
			return patternEditor.GetCompareValue(value);
		}
		protected void UpdateEditValue() {
			bool raiseValueChangedEvent = true;
			UpdateEditValue(null, ref raiseValueChangedEvent);
		}
		/// <summary>
		/// Unlike GetEditValue, this ignores editValueGotten and reads again on every call unless
		/// the value was set explicitly. The flag is only handed to the editor by reference; no
		/// event is raised here, and the caller sees any change the editor makes.
		/// </summary>
		protected void UpdateEditValue(ASPxEditorBase editor, ref bool raiseValueChangedEvent){
			if(!editValueSet){
				if(editor == null){
					editor = EditorPropertiesInternal.CreateEditor(true);
				}
				EditValueInternal = editor.GetEditValue(ref raiseValueChangedEvent, EditValueInternal);
			}
		}
		protected void BeginDataBinding() {
			inDataBinding = true;
		}
		protected void EndDataBinding() {
			inDataBinding = false;
		}
		protected bool IsDataBinding() {
			return inDataBinding;
		}
		protected void NeedRebinding() {
			EditorPropertiesInternal.NeedRebinding();
		}
		/// <summary>
		/// Expects the three-slot array from SaveViewState: base state, then the properties Type,
		/// then the properties state. Short arrays and null slots are skipped. The properties
		/// object is rebuilt from the stored Type, not from EditorType.
		/// </summary>
		protected override void LoadViewState(object stateArray) {
			if(stateArray != null) {
				object[] array = (object[])stateArray;
				if(array.Length > 0 && array[0] != null) base.LoadViewState(array[0]);
				if(array.Length > 1 && array[1] != null) {
					editorProperties = CreateEditorProperties((Type)(array[1]));
					if(array.Length > 2 && array[2] != null)
						((IStateManager)editorProperties).LoadViewState(array[2]);
				}
			}
		}
		protected override object SaveViewState() {
			// The array always has three slots. Slots 1 and 2 stay null when no properties were
			// created, so loading leaves the field null and the object is later built lazily.
			object[] res = new object[3];
			res[0] = base.SaveViewState();
			if(editorProperties != null) {
				res[1] = editorProperties.GetType();
				res[2] = ((IStateManager)editorProperties).SaveViewState();
			}
			return res;
		}
		protected override void TrackViewState() {
			// Only a properties object that already exists starts tracking here.
			base.TrackViewState();
			if(editorProperties != null) {
				((IStateManager)editorProperties).TrackViewState();
			}
		}
	}
}
