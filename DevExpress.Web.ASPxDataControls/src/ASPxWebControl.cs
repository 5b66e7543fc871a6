/*
 * Two abstract bases for the library's web controls. ASPxWebControl adds a license check,
 * re-declares common WebControl properties with serialization attributes, loads and saves
 * auto-formats through a themes layout serializer, can take its culture from the browser's first
 * language, reads key and focus flags from request parameters, and routes look-and-feel interface
 * calls to overridable defaults. ASPxWebDataControl adds a data source that must implement
 * IGetDataController: setting it unregisters from the old source, and once Initialized it resolves
 * a data controller and registers the control as a listener. The controller then calls back
 * through IDataControllerListener members, each forwarding to an overridable DataCtrlr_ method.
 */
using System.ComponentModel;
namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// Links the control to the library's license provider for design-time licensing.
	/// </summary>
	[System.ComponentModel.LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider))]
	public abstract class ASPxWebControl : ASPxWebControlBase, ILookAndFeelOwner, ILookAndFeelStyleOwner, IPathsOwner {
		/// <summary>
		/// Backing field for Focused, set by the property setter and recomputed in LoadViewState.
		/// </summary>
		private bool focused = false;

		/// <summary>
		/// Public construction always checks the license; the internal overload lets callers pass
		/// true to skip it.
		/// </summary>
		protected ASPxWebControl() : this(false) { }
		protected internal ASPxWebControl(bool skipCheckLicense) : base() {
			if(!skipCheckLicense) Design.LicenseHelper.CheckLicense();
		}
		protected override void OnPreRenderInternal(System.EventArgs e) {
			// When the license check fails at prerender, trial scripts are registered on the page
			// from the script files path.
			if(!Design.LicenseHelper.CheckLicense())
				Internal.ScriptsRegistrator.RegisterTrialScripts(GetPage(), GetScriptFilesPath());
		}

		/// <summary>
		/// These overrides keep the base behavior and only attach designer, binding and
		/// layout-serialization attributes.
		/// </summary>
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.AccessKey property.")]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute("")]
		public override string AccessKey { get { return base.AccessKey; } set { base.AccessKey = value; } }
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.Enabled property.")]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.DefaultValueAttribute(true)]
		public override bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
		[System.ComponentModel.DefaultValueAttribute(true)]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.DescriptionAttribute("This member overrides the Control.EnableViewState property.")]
		public override bool EnableViewState { get { return base.EnableViewState; } set { base.EnableViewState = value; } }
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.Height property.")]
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(typeof(System.Web.UI.WebControls.Unit), "")]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.CategoryAttribute("Layout")]
		public override System.Web.UI.WebControls.Unit Height { get { return base.Height; } set { base.Height = value; } }
		[System.ComponentModel.DefaultValueAttribute(0)]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.TabIndex property.")]
		public override short TabIndex { get { return base.TabIndex; } set { base.TabIndex = value; } }
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.DefaultValueAttribute("")]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.ToolTip property.")]
		public override string ToolTip { get { return base.ToolTip; } set { base.ToolTip = value; } }
		[System.ComponentModel.DefaultValueAttribute(true)]
		[System.ComponentModel.DescriptionAttribute("This member overrides the Control.Visible property.")]
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		public override bool Visible { get { return base.Visible; } set { base.Visible = value; } }
		[System.ComponentModel.CategoryAttribute("Layout")]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.DescriptionAttribute("This member overrides the WebControl.Width property.")]
		[System.ComponentModel.BindableAttribute(true)]
		[System.ComponentModel.DefaultValueAttribute(typeof(System.Web.UI.WebControls.Unit), "")]
		public override System.Web.UI.WebControls.Unit Width { get { return base.Width; } set { base.Width = value; } }
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.LayoutVisible)]
		[System.ComponentModel.DefaultValueAttribute(false)]
		[System.ComponentModel.DescriptionAttribute("Gets or sets a value indicating whether the control has input focus.")]
		[System.ComponentModel.CategoryAttribute("Behavior")]
		public bool Focused {
			get { return focused; }
			// Setting the value also runs OnFocusedChanged, which for true calls
			// UpdateControlsProperty with Focused false for the ASPxWebControlBase type.
			set {
				focused = value;
				OnFocusedChanged();
			}
		}
		/// <summary>
		/// Applies a named auto-format inside one batch of property changes: the Default
		/// differences are restored first, then the look-and-feel saved for the name (skipped when
		/// no stream exists) is restored onto the look-and-feel owner's LookAndFeel property, then
		/// the named differences are applied. The finally block closes the batch, signals an ID
		/// change and runs the after-load hook even if a step throws. The nested
		/// LoadAutoFormatDifferences calls open and close their own batches inside this one.
		/// </summary>
		public void LoadAutoFormat(string autoFormatName) {
			BeforeLoadAutoFormat();
			BeginPropertyChanged();
			try {
				object lookAndFeelOwner = GetLookAndFeel().Owner;
				DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer serializer = new DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer(DevExpress.Web.ASPxDataControls.Internal.SerializerType.Themes);
				AutoFormatManager manager = new AutoFormatManager();
				LoadAutoFormatDifferences(manager, "Default", true);
				System.IO.Stream stream = manager.GetLookAndFeelControllerAutoFormatStream(autoFormatName);
				if (stream != null)
					using (stream)
						serializer.RestoreProperty(lookAndFeelOwner, "LookAndFeel", stream);
				LoadAutoFormatDifferences(manager, autoFormatName, false);
			} finally {
				EndPropertyChanged();
				PropertyChanged("ID");
				AfterLoadAutoFormat();
			}
		}
		public virtual void LoadAutoFormatDifferences(AutoFormatManager manager, string autoFormatName, bool isNeedRestoreDefault) {
			BeforeLoadAutoFormat();
			BeginPropertyChanged();
			try {
				// isNeedRestoreDefault is passed to the manager together with the format name;
				// LoadAutoFormat passes true only for the Default step.
				manager.ApplyAutoFormat(autoFormatName, this, isNeedRestoreDefault);
			} finally {
				EndPropertyChanged();
				AfterLoadAutoFormat();
			}
		}
		/// <summary>
		/// Restores the whole control from a stream written by SaveAutoFormat, which uses the same
		/// Themes serializer type.
		/// </summary>
		public void LoadAutoFormat(System.IO.Stream stream) {
			BeforeLoadAutoFormat();
			DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer serializer = new DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer(DevExpress.Web.ASPxDataControls.Internal.SerializerType.Themes);
			BeginPropertyChanged();
			try {
				serializer.Restore(this, stream);
			} finally {
				EndPropertyChanged();
				PropertyChanged("ID");
				AfterLoadAutoFormat();
			}
		}
		public void ResetAutoFormat() {
			// Resetting means loading the format named "Default".
			LoadAutoFormat("Default");
		}
		public void SaveAutoFormat(System.IO.Stream stream) {
			DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer serializer = new DevExpress.Web.ASPxDataControls.Internal.LayoutSerializer(DevExpress.Web.ASPxDataControls.Internal.SerializerType.Themes);
			serializer.Save(this, stream);
		}
		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			// Only with UseClientLocale, outside design time and with a request present. The first
			// Accept-Language entry loses its quality part and whitespace, so "fr;q=1" becomes
			// "fr", which CreateSpecificCulture maps to fr-FR. An unknown tag raises
			// ArgumentException and falls back to the base culture.
			if (UseClientLocale && !DesignTime && GetRequest() != null) {
				string[] userLanguages = GetRequest().UserLanguages;
				if (userLanguages != null && userLanguages.Length > 0) {
					string language = userLanguages[0].Split(';')[0].Trim();
					try {
						return System.Globalization.CultureInfo.CreateSpecificCulture(language);
					} catch (System.ArgumentException) {
					}
				}
			}
			return base.GetCurrentCulture();
		}
		protected internal override string GetVirtualImageFilesPath() {
			// Image and script paths come from the look-and-feel controller when one is set,
			// otherwise from the base.
			if (LookAndFeelControllerInternal == null)
				return base.GetVirtualImageFilesPath();
			return LookAndFeelControllerInternal.GetVirtualImageFilesPath();
		}
		protected internal override string GetVirtualScriptFilesPath() {
			if (LookAndFeelControllerInternal == null)
				return base.GetVirtualScriptFilesPath();
			return LookAndFeelControllerInternal.GetVirtualScriptFilesPath();
		}
		/// <summary>
		/// Empty client class names by default; subclasses such as the editors return their own.
		/// </summary>
		protected internal virtual string GetClientScriptObjectClass() { return ""; }
		protected internal virtual string GetClientScriptObjectCoreClass() { return ""; }
		[DefaultValue(true), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether the control enables key presses to be processed.")]
		public bool EnableKeyboardProcessing {
			// Stored through the boolean property helper with true as its default.
			get { return GetBooleanProperty("EnableKeyboardProcessing", true); }
			set { SetBooleanProperty("EnableKeyboardProcessing", true, value); }
		}
		protected internal virtual string GetClientObjectClass() { return ""; }
		protected internal virtual string GetClientObjectCoreClass() { return ""; }
		#region Request Params
		/// <summary>
		/// Each flag is true only when the request parameter equals "true"; an absent parameter
		/// gives false.
		/// </summary>
		protected bool ShiftPressed() {
			return GetRequestParam("__shiftPressed") == "true";
		}
		protected bool CtrlPressed() {
			return GetRequestParam("__ctrlPressed") == "true";
		}
		protected bool AltPressed() {
			return GetRequestParam("__altPressed") == "true";
		}
		protected bool OmitEvent() {
			return GetRequestParam("__omitEvent") == "true";
		}
		protected bool GetIsFocused() {
			// True when the posted focused-control ID equals this control's render ID.
			return GetRequestParam("__focusedControl") == RenderID;
		}
		#endregion
		private void OnFocusedChanged() {
			if (Focused)
				UpdateControlsProperty(typeof(ASPxWebControlBase), "Focused", false);
		}
		protected override void LoadViewState(object savedState) {
			// After view state loads, Focused is recomputed from the FocusedControl request
			// parameter, which also runs OnFocusedChanged.
			base.LoadViewState(savedState);
			Focused = GetRequestParam("FocusedControl") == RenderID;
		}
		/// <summary>
		/// The explicit interface members only forward, so subclasses change behavior by overriding
		/// the protected virtual methods below.
		/// </summary>
		void IPathsOwner.OnPathsChanged() { PathsChanged(); }
		protected virtual void PathsChanged() { PropertyChanged("ID"); }
		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() { return GetLookAndFeelController(); }
		LookAndFeel ILookAndFeelOwner.GetLookAndFeel() { return GetLookAndFeel(); }
		bool ILookAndFeelOwner.GetDefaultUsePressedStyle() { return GetDefaultUsePressedStyle(); }
		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() { return GetDefaultUseHotTrackStyle(); }
		bool ILookAndFeelOwner.GetDefaultNative() { return GetDefaultNative(); }
		bool ILookAndFeelOwner.SupportNativeRender() { return SupportNativeRender(); }
		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) { ApplyControlStyleToActualStyle(controlStyle, style, styleKind); }
		void ILookAndFeelOwner.OnLookAndFeelChanged() { LookAndFeelChanged(); }
		void ILookAndFeelOwner.OnLookAndFeelControllerChanged() { LookAndFeelControllerChanged(); }
		protected virtual ASPxLookAndFeelController GetLookAndFeelController() { return LookAndFeelControllerInternal; }
		/// <summary>
		/// Defaults for controls without their own look-and-feel: no look-and-feel objects, no
		/// pressed or hot-track styles, no native rendering.
		/// </summary>
		protected virtual LookAndFeel GetLookAndFeel() { return null; }
		protected virtual LookAndFeel GetParentLookAndFeel() { return null; }
		protected virtual bool GetDefaultUsePressedStyle() { return false; }
		protected virtual bool GetDefaultUseHotTrackStyle() { return false; }
		protected virtual bool GetDefaultNative() { return false; }
		protected virtual bool SupportNativeRender() { return false; }
		protected virtual void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			((System.Web.UI.WebControls.Style)style).CopyFrom((System.Web.UI.WebControls.Style)controlStyle);
		}
		/// <summary>
		/// Look-and-feel changes, including those reported by style owners through
		/// ILookAndFeelStyleOwner, surface as a LookAndFeel property change.
		/// </summary>
		protected virtual void LookAndFeelChanged() { PropertyChanged("LookAndFeel"); }
		protected virtual void LookAndFeelControllerChanged() { ResetLookAndFeelController(); }
		void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() { LookAndFeelChanged(); }
	}
	public abstract class ASPxWebDataControl : ASPxWebControl, IDataControllerListener {
		/// <summary>
		/// currentDataSourceValid marks fDataController as already resolved for the current
		/// fDataSource.
		/// </summary>
		protected bool currentDataSourceValid = false;
		protected object fDataSource = null;
		protected ASPxDataController fDataController = null;
		private bool bound = false;
		/// <summary>
		/// Starts true, is cleared once view state is loaded and is set again when the data
		/// controller asks for a rebind.
		/// </summary>
		private bool rebindingNeeded = true;
		/// <summary>
		/// Nesting counter for LockRebindingNeeded and UnlockRebindingNeeded; calls must be paired
		/// or RebindingNeededLocked stays true.
		/// </summary>
		private int rebindingNeededLockCount = 0;

		protected ASPxWebDataControl() { }

		[System.ComponentModel.DefaultValueAttribute(null)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.ASPxSerializationVisiblityAttribute(System.ComponentModel.ASPxSerializationVisiblity.Hidden)]
		[System.ComponentModel.DescriptionAttribute("")]
		[System.ComponentModel.CategoryAttribute("Data")]
		[System.ComponentModel.BindableAttribute(true)]
		public object DataSource { get { return fDataSource; } set { SetDataSourceObject(value); } }
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		protected virtual ASPxDataController DataController {
			get {
				// Returns null both when no controller is resolved and when the controller reports
				// itself not visible, though the field still holds it.
				if (fDataController == null || !fDataController.IsVisible())
					return null;
				return fDataController;
			}
		}
		[System.ComponentModel.BrowsableAttribute(false)]
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		protected bool Bound { get { return bound; } set { bound = value; } }
		[System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.BrowsableAttribute(false)]
		protected bool RebindingNeeded { get { return rebindingNeeded; } set { rebindingNeeded = value; } }
		/// <summary>
		/// Only objects that can supply a data controller are accepted as a data source.
		/// </summary>
		public virtual bool IsValidDataSourceType(object value) { return value is IGetDataController; }
		protected virtual void BeforeDataPropertyChanged() {
			// Unregisters this control from the old source before the reference is replaced.
			if (fDataSource != null)
				(fDataSource as IGetDataController).RemoveListener(this);
		}
		protected virtual void OnDataPropertyChanged() {
			Bound = false;
			currentDataSourceValid = false;
			// Before the control is Initialized resolution is deferred; DataBindInternal resolves
			// it later.
			if (Initialized)
				ResolveDataSource();
		}
		protected virtual void SetDataSourceObject(object value) {
			// Assigning the same reference does nothing; a non-null source of the wrong type
			// throws before any state changes; null is accepted and clears the controller on the
			// next resolve.
			if (fDataSource != value) {
				if (value != null && !IsValidDataSourceType(value))
					DevExpress.Web.ASPxDataControls.Internal.Utils.ThrowInvalidDataSource("IGetDataController");
				BeforeDataPropertyChanged();
				fDataSource = value;
				OnDataPropertyChanged();
			}
		}
		protected virtual void ResolveDataSource() {
			// Runs once per data source change: it takes the controller from the provider and
			// registers this control as the provider's listener.
			if (!currentDataSourceValid) {
				IGetDataController dataControllerProvider = fDataSource as IGetDataController;
				if (dataControllerProvider != null) {
					fDataController = dataControllerProvider.GetDataController();
					LinkToDataController(dataControllerProvider);
				} else
					fDataController = null;
				currentDataSourceValid = true;
			}
		}
		protected virtual void DataBindInternal(bool rebind) { ResolveDataSource(); }
		protected virtual void LinkToDataController(IGetDataController dataControllerProvider) { dataControllerProvider.AddListener(this); }
		/// <summary>
		/// Locks nest: two locks need two unlocks before RebindingNeededLocked returns false.
		/// </summary>
		protected void LockRebindingNeeded() { rebindingNeededLockCount++; }
		protected void UnlockRebindingNeeded() { rebindingNeededLockCount--; }
		protected bool RebindingNeededLocked() { return rebindingNeededLockCount > 0; }
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			// State restored from view state means no rebind is needed until the data controller
			// asks for one.
			RebindingNeeded = false;
		}
		/// <summary>
		/// Each listener call forwards to its DataCtrlr_ method, so subclasses override those
		/// instead of the interface.
		/// </summary>
		bool IDataControllerListener.CanEdit() { return DataCtrlr_CanEdit(); }
		bool IDataControllerListener.GetReadOnly() { return DataCtrlr_GetReadOnly(); }
		int IDataControllerListener.GetPageSize() { return DataCtrlr_GetPageSize(); }
		void IDataControllerListener.DataSourceChanged() { DataCtrlr_DataSourceChanged(); }
		void IDataControllerListener.DesignerDataSourceChanged() { DataCtrlr_DesignerDataSourceChanged(); }
		void IDataControllerListener.DesignerDataSourceNameChanged() { DataCtrlr_DesignerDataSourceNameChanged(); }
		void IDataControllerListener.ClientSideModeChanged() { DataCtrlr_ClientSideModeChanged(); }
		void IDataControllerListener.ReadOnlyChanged() { DataCtrlr_ReadOnlyChanged(); }
		void IDataControllerListener.FocusedChanged() { DataCtrlr_FocusedChanged(); }
		void IDataControllerListener.DataModeChanged() { DataCtrlr_DataModeChanged(); }
		void IDataControllerListener.RowDeleted() { DataCtrlr_RowDeleted(); }
		bool IDataControllerListener.ValidateEditValues() { return DataCtrlr_ValidateEditValues(); }
		void IDataControllerListener.StoreEditValues() { DataCtrlr_StoreEditValues(); }
		void IDataControllerListener.RebindingNeeded() { DataCtrlr_RebindingNeeded(); }
		bool IDataControllerListener.BeforeStartEdit(DataControllerRow row) { return DataCtrlr_BeforeStartEdit(row); }
		bool IDataControllerListener.BeforeNewRow(DataControllerRow beforeRow, bool append) { return DataCtrlr_BeforeNewRow(beforeRow, append); }
		bool IDataControllerListener.BeforeCancel() { return DataCtrlr_BeforeCancel(); }
		bool IDataControllerListener.BeforeUpdate() { return DataCtrlr_BeforeUpdate(); }
		bool IDataControllerListener.BeforeDeleteRow(DataControllerRow row) { return DataCtrlr_BeforeDeleteRow(row); }
		void IDataControllerListener.DoStartEdit() { DataCtrlr_DoStartEdit(); }
		void IDataControllerListener.DoNewRow(bool append) { DataCtrlr_DoNewRow(append); }
		void IDataControllerListener.DoCancel() { DataCtrlr_DoCancel(); }
		void IDataControllerListener.DoUpdate() { DataCtrlr_DoUpdate(); }
		void IDataControllerListener.DoDeleteRow(DataControllerRow row) { DataCtrlr_DoDeleteRow(row); }
		void IDataControllerListener.RemoveRowInternal(DataControllerRow row) { DataCtrlr_RemoveRowInternal(row); }
		void IDataControllerListener.DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) { DataCtrlr_DoNewRowInternal(beforeRow, newRow, append); }
		/// <summary>
		/// Default answers: not editable, page size 0, read-only.
		/// </summary>
		protected virtual bool DataCtrlr_CanEdit() { return false; }
		protected virtual int DataCtrlr_GetPageSize() { return 0; }
		protected virtual bool DataCtrlr_GetReadOnly() { return true; }
		protected virtual void DataCtrlr_DataSourceChanged() {
			// Unregisters from the old controller, fetches the controller afresh from the data
			// source and registers with the new one.
			if (fDataController != null)
				((IGetDataController)fDataController).RemoveListener(this);
			if (fDataSource != null)
				fDataController = (fDataSource as IGetDataController).GetDataController();
			else
				fDataController = null;
			if (fDataController != null)
				((IGetDataController)fDataController).AddListener(this);
		}
		protected virtual void DataCtrlr_DesignerDataSourceChanged() {
			((IDataControllerListener)this).DataSourceChanged();
			PropertyChanged("DataSource");
		}
		protected virtual void DataCtrlr_DesignerDataSourceNameChanged() {
			// Passes the provider's controller name to the designer through SetDesignerDataSource.
			IGetDataController dataControllerProvider = DataSource as IGetDataController;
			if (dataControllerProvider != null)
				SetDesignerDataSource(dataControllerProvider.GetDataControllerName());
		}
		/// <summary>
		/// Client-side mode changes are handled as processing mode changes, which do nothing by
		/// default.
		/// </summary>
		protected virtual void DataCtrlr_ClientSideModeChanged() { DataCtrlr_ProcessingModeChanged(); }
		protected virtual int[] DataCtrlr_GetVisibleRows() { return new int[0]; }
		protected virtual void DataCtrlr_ProcessingModeChanged() {
		}
		protected virtual void DataCtrlr_ReadOnlyChanged() { }
		protected virtual void DataCtrlr_FocusedChanged() { }
		protected virtual void DataCtrlr_DataModeChanged() { }
		protected virtual void DataCtrlr_RowDeleted() { }
		protected virtual bool DataCtrlr_ValidateEditValues() { return true; }
		protected virtual void DataCtrlr_StoreEditValues() { }
		protected virtual void DataCtrlr_RebindingNeeded() {
			// Marks the control unbound and in need of a rebind.
			Bound = false;
			RebindingNeeded = true;
		}
		/// <summary>
		/// The Before... checks return true, so edit, insert, cancel, update and delete proceed
		/// unless a subclass vetoes them.
		/// </summary>
		protected virtual bool DataCtrlr_BeforeStartEdit(DataControllerRow row) { return true; }
		protected virtual bool DataCtrlr_BeforeNewRow(DataControllerRow beforeRow, bool append) { return true; }
		protected virtual bool DataCtrlr_BeforeCancel() { return true; }
		protected virtual bool DataCtrlr_BeforeUpdate() { return true; }
		protected virtual bool DataCtrlr_BeforeDeleteRow(DataControllerRow row) { return true; }
		protected virtual void DataCtrlr_DoStartEdit() { }
		protected virtual void DataCtrlr_DoNewRow(bool append) { }
		protected virtual void DataCtrlr_DoCancel() { }
		protected virtual void DataCtrlr_DoUpdate() { }
		protected virtual void DataCtrlr_DoDeleteRow(DataControllerRow row) { }
		protected virtual void DataCtrlr_RemoveRowInternal(DataControllerRow row) { }
		protected virtual void DataCtrlr_DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) { }
		protected void SetDesignerDataSource(string dataSource) {
			// Acts only when the control is sited; the designer must implement
			// IDesignDataSourceOwner to receive the new data source name.
			if (GetSite() != null) {
				System.ComponentModel.Design.IDesignerHost host = ((System.IServiceProvider)GetSite()).GetService(typeof(System.ComponentModel.Design.IDesignerHost)) as System.ComponentModel.Design.IDesignerHost;
				System.ComponentModel.Design.IDesigner designer = host.GetDesigner(this);
				IDesignDataSourceOwner dataSourceOwner = designer as IDesignDataSourceOwner;
				if (dataSourceOwner != null) {
					dataSourceOwner.SetDataSource(dataSource);
					PropertyChanged("DataSource");
				}
			}
		}
	}
	/// <summary>
	/// Marks DataSource as the default property for designers; the class adds nothing else.
	/// </summary>
	[System.ComponentModel.DefaultPropertyAttribute("DataSource")]
	public abstract class ASPxLinkedWebDataControl : ASPxWebDataControl {
		protected ASPxLinkedWebDataControl() { }
	}
}
