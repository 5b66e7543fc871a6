/*
 * Provides abstract base classes for web controls. The first class manages auto-format themes,
 * which it loads and saves through a Themes-type LayoutSerializer and an AutoFormatManager. It
 * also picks a culture from the browser's language list and takes script and image paths from the
 * look-and-feel controller when one is set. Look-and-feel interface calls are forwarded to
 * protected virtual methods with simple defaults. The data subclass holds a source that implements
 * IGetDataController and resolves it lazily into an ASPxDataController once the control is
 * initialized. It registers itself as a listener and routes every listener callback to an
 * overridable DataCtrlr_ method.
 */
#region Using...
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.IO;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using DevExpress.Web;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

#endregion

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxWebControl

	/// <summary>
	/// Implements the look-and-feel and paths interfaces explicitly, so callers reach the behaviour
	/// only through the interfaces, while subclasses change it by overriding the protected virtual
	/// counterparts below.
	/// </summary>
	[LicenseProvider(typeof(ASPxControlLicenseProvider))]
	[Designer(typeof(ASPxControlDesigner))]
	public abstract class ASPxWebControl : ASPxWebControlBase, ILookAndFeelOwner, ILookAndFeelStyleOwner, IPathsOwner {
		/// <summary>
		/// Backing field for Focused; it is written only through the property setter, so every
		/// change runs OnFocusedChanged.
		/// </summary>
		private bool focused = false;

		public ASPxWebControl() : 
			this(false) {
		}

		/// <summary>
		/// Passing true skips the license check at construction; the public constructor always
		/// passes false.
		/// </summary>
		protected internal ASPxWebControl(bool skipCheckLicense) : 
			base() {
			if(!skipCheckLicense) LicenseHelper.CheckLicense();
		}
	
	#region Public Properties
		/// <summary>
		/// These overrides only pass through to the base members; what they add is the attribute
		/// set (defaults, category, layout serialization visibility) read by the designer and the
		/// layout serializer.
		/// </summary>
		[DefaultValue(""), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the WebControl.AccessKey property.")]
		public override string AccessKey { 
			get { return base.AccessKey; }
			set { base.AccessKey = value; }
		}
		[DefaultValue(true), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the WebControl.Enabled property.")]
		public override bool Enabled { 
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}
		[DefaultValue(true), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("This member overrides the Control.EnableViewState property.")]
		public override bool EnableViewState { 
			get { return base.EnableViewState; }
			set { base.EnableViewState = value; }		
		}
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), ""), Category("Layout"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the WebControl.Height property.")]
		public override System.Web.UI.WebControls.Unit Height {
			get {
				return base.Height;
			}
			set {
				base.Height = value;
			}
		}
		[DefaultValue(0), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("This member overrides the WebControl.TabIndex property.")]
		public override short TabIndex {
			get {
				return base.TabIndex;
			}
			set {
				base.TabIndex = value;
			}
		}
		[DefaultValue(""), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the WebControl.ToolTip property.")]
		public override string ToolTip { 
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}
		[DefaultValue(true), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the Control.Visible property.")]
		public override bool Visible { 
			get { return base.Visible; }
			set { base.Visible = value; }
		}
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), ""), Category("Layout"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), Bindable(true), 
		Description("This member overrides the WebControl.Width property.")]
		public override System.Web.UI.WebControls.Unit Width {
			get {
				return base.Width;
			}
			set {
				base.Width = value;
			}
		}

		/// <summary>
		/// The setter calls OnFocusedChanged even when the value is unchanged, so assigning true
		/// twice repeats the update.
		/// </summary>
		[DefaultValue(false), Category("Behavior"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value indicating whether the control has input focus.")]
		public bool Focused {
			get { return focused; }
			set {
				focused = value;
				OnFocusedChanged();
			}
		}
	#endregion

		/// <summary>
		/// Subclasses must return a non-null LookAndFeel from GetLookAndFeel, because Owner is read
		/// from its result. Before/After and Begin/EndPropertyChanged brackets nest here, because
		/// LoadAutoFormatDifferences opens its own brackets inside this one.
		/// </summary>
		public void LoadAutoFormat(string autoFormatName) {
			BeforeLoadAutoFormat();
			BeginPropertyChanged();
			try {
				object lookUpControllerOwner = GetLookAndFeel().Owner;
				LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
				AutoFormatManager manager = new AutoFormatManager();
				// Default is applied first with restore enabled, so any property the named format
				// leaves out ends up at its Default value rather than keeping a value from an
				// earlier theme.
				LoadAutoFormatDifferences(manager, "Default", true);
				Stream lafStream = manager.GetLookAndFeelControllerAutoFormatStream(autoFormatName);
				// The manager may have no look-and-feel entry for the name, in which case that
				// step is skipped; the using block disposes the stream after the restore.
				if(lafStream != null) {
					using(lafStream)
						serializer.RestoreProperty(lookUpControllerOwner, "LookAndFeel", lafStream);
				}
				// The named format's differences are applied last, so they override both Default
				// and the look-and-feel stream.
				LoadAutoFormatDifferences(manager, autoFormatName, false);
			}
			finally {
				// Runs even if a restore throws, so Begin/EndPropertyChanged stay balanced; the ID
				// change notification is raised only after the bracket closes.
				EndPropertyChanged();
				PropertyChanged("ID");
				AfterLoadAutoFormat();
			}
		}
		/// <summary>
		/// Used both on its own and nested inside LoadAutoFormat(string); isNeedRestoreDefault is
		/// passed through unchanged to ApplyAutoFormat.
		/// </summary>
		public virtual void LoadAutoFormatDifferences(AutoFormatManager manager, string autoFormatName, bool isNeedRestoreDefault) {
			BeforeLoadAutoFormat();
			BeginPropertyChanged();
			try {
				manager.ApplyAutoFormat(autoFormatName, this, isNeedRestoreDefault);
			}
			finally {
				EndPropertyChanged();
				AfterLoadAutoFormat();
			}
		}

		/// <summary>
		/// Restores the whole control from a stream in the same Themes format that SaveAutoFormat
		/// writes. The stream is not disposed here, so the caller keeps ownership.
		/// </summary>
		public void LoadAutoFormat(Stream stream) {
			BeforeLoadAutoFormat();
			LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
			BeginPropertyChanged();
			try {
				serializer.Restore(this, stream);
			}
			finally {
				EndPropertyChanged();
				PropertyChanged("ID");
				AfterLoadAutoFormat();
			}
		}
		/// <summary>
		/// With the name Default, LoadAutoFormat applies the Default differences twice: first with
		/// restore and then without. The look-and-feel entry for Default is restored between the
		/// two.
		/// </summary>
		public void ResetAutoFormat() {
			LoadAutoFormat("Default");
		}
		/// <summary>
		/// The caller owns the stream and must position and dispose it.
		/// </summary>
		public void SaveAutoFormat(Stream stream) {
			LayoutSerializer serializer = new LayoutSerializer(SerializerType.Themes);
			serializer.Save(this, stream);
		}

		/// <summary>
		/// Registers trial scripts for the page only when the license check fails;
		/// base.OnPreRenderInternal is not called.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			if(!LicenseHelper.CheckLicense())
				ScriptsRegistrator.RegisterTrialScripts(GetPage(), GetScriptFilesPath());
		}

		/// <summary>
		/// Uses only the first Accept-Language entry and drops its quality suffix: "de-DE;q=0.8"
		/// becomes "de-DE". If CreateSpecificCulture rejects the name with ArgumentException, the
		/// base culture is used, as it is at design time, without a request, or with an empty
		/// language list.
		/// </summary>
		protected internal override System.Globalization.CultureInfo GetCurrentCulture() {
			if(UseClientLocale && !DesignTime && GetRequest() != null && GetRequest().UserLanguages != null && GetRequest().UserLanguages.Length > 0) {
				try {
					return System.Globalization.CultureInfo.CreateSpecificCulture(GetRequest().UserLanguages[0].Split(';')[0].Trim());
				} catch(System.ArgumentException) {
				}
			}
			return base.GetCurrentCulture();
		}

		/// <summary>
		/// A look-and-feel controller, when present, supplies both the image and the script paths;
		/// without one, the base paths apply.
		/// </summary>
		protected internal override string GetVirtualImageFilesPath() { 
			if(LookAndFeelControllerInternal == null)
				return base.GetVirtualImageFilesPath(); 
			return LookAndFeelControllerInternal.GetVirtualImageFilesPath();
		}
		protected internal override string GetVirtualScriptFilesPath() {
			if(LookAndFeelControllerInternal == null)
				return base.GetVirtualScriptFilesPath();
			return LookAndFeelControllerInternal.GetVirtualScriptFilesPath();
		}


		#region Focused Property

		/// <summary>
		/// Only a true value triggers the update across ASPxWebControlBase controls; setting
		/// Focused to false has no side effect here.
		/// </summary>
		void OnFocusedChanged() {
			if(Focused)
				UpdateControlsProperty(typeof(ASPxWebControlBase), "Focused", false);
		}
		
		#endregion


		/// <summary>
		/// Focused is recomputed after the base state is restored, so a stored focus value is
		/// replaced by GetIsFocused, and a true result runs the focus update.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			Focused = GetIsFocused();
		}

		void IPathsOwner.OnPathsChanged() {
			PathsChanged();
		}

		/// <summary>
		/// A path change is reported as an ID change, the same notification the auto-format loaders
		/// raise, so a new path is handled like any other property refresh.
		/// </summary>
		protected virtual void PathsChanged() {
			PropertyChanged("ID");
		}

		#region ILookAndFeelOwner Members

		LookAndFeel ILookAndFeelOwner.GetLookAndFeel() {
			return GetLookAndFeel();
		}

		LookAndFeel ILookAndFeelOwner.GetParentLookAndFeel() {
			return GetParentLookAndFeel();
		}

		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() {
			return GetLookAndFeelController();
		}

		bool ILookAndFeelOwner.GetDefaultUsePressedStyle() {
			return GetDefaultUsePressedStyle();
		}

		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() {
			return GetDefaultUseHotTrackStyle();
		}

		bool ILookAndFeelOwner.GetDefaultNative() {
			return GetDefaultNative();
		}

		bool ILookAndFeelOwner.SupportNativeRender() {
			return SupportNativeRender();
		}

		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			ApplyControlStyleToActualStyle(controlStyle, style, styleKind);
		}

		void ILookAndFeelOwner.OnLookAndFeelChanged() {
			LookAndFeelChanged();
		}
		void ILookAndFeelOwner.OnLookAndFeelControllerChanged() {
			LookAndFeelControllerChanged();
		}
		#endregion

		protected virtual ASPxLookAndFeelController GetLookAndFeelController() {
			return LookAndFeelControllerInternal;
		}
		/// <summary>
		/// Defaults: no LookAndFeel, and no pressed, hot-track or native styling. Subclasses that
		/// call LoadAutoFormat(string) must override GetLookAndFeel.
		/// </summary>
		protected virtual LookAndFeel GetLookAndFeel() { return null; }
		protected virtual bool GetDefaultUsePressedStyle() { return false; }
		protected virtual bool GetDefaultUseHotTrackStyle() { return false; }
		protected virtual bool GetDefaultNative() { return false; }
		protected virtual bool SupportNativeRender() { return false; }
		/// <summary>
		/// The default ignores styleKind and copies the control style whole into the actual style.
		/// </summary>
		protected virtual void ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) {
			style.CopyFrom(controlStyle);
		}
		protected virtual void LookAndFeelChanged() {
			PropertyChanged("LookAndFeel");
		}
		/// <summary>
		/// A controller change drops the cached controller instead of notifying as a property
		/// change.
		/// </summary>
		protected virtual void LookAndFeelControllerChanged() {
			ResetLookAndFeelController();
		}

		#region ILookAndFeelStyleOwner Members

		/// <summary>
		/// A style change on the look-and-feel is treated exactly like a look-and-feel change.
		/// </summary>
		void ILookAndFeelStyleOwner.OnLookAndFeelStyleChanged() {
			LookAndFeelChanged();
		}

		#endregion
	}
	#endregion

	#region ASPxWebDataControl
	/// <summary>
	/// Adds a data source to the look-and-feel control. The source is cached once resolved, and the
	/// control listens to the source's data controller and forwards each callback to an overridable
	/// hook.
	/// </summary>
	public abstract class ASPxWebDataControl : ASPxWebControl, IDataControllerListener {
		/// <summary>
		/// Cache of the resolved source; currentDataSourceValid set to false forces the next
		/// ResolveDataSource call to rebuild fDataController.
		/// </summary>
		protected object currentDataSource = null;
		protected bool currentDataSourceValid = false;
		/// <summary>
		/// fDataSource is the value assigned by the user; fDataController is the controller
		/// obtained from it, or null.
		/// </summary>
		protected object fDataSource = null;
		protected ASPxDataController fDataController = null;

		private bool bound = false;
		/// <summary>
		/// Starts true; LoadViewState clears it on postback, and the controller's RebindingNeeded
		/// callback sets it again.
		/// </summary>
		private bool rebindingNeeded = true;
		/// <summary>
		/// Lock and Unlock must be paired. The count is not clamped, so an extra Unlock leaves it
		/// at -1, and a following Lock only brings it back to 0, with RebindingNeededLocked still
		/// false.
		/// </summary>
		private int rebindingNeededLockCount = 0;

		#region Constructors
		public ASPxWebDataControl() : 
			this(false) { }

		protected internal ASPxWebDataControl(bool skipCheckLicense) : 
			base(skipCheckLicense) { }
		#endregion

		#region DataController

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Category("Data"), Bindable(true), DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), Description("")]
		public object DataSource {
			get { return fDataSource; }
			set { SetDataSourceObject(value); }
		}

		/// <summary>
		/// Each read resolves the source if needed. Returns null when there is no controller, or
		/// when the controller reports itself not visible.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected virtual ASPxDataController DataController {
			get {
				ResolveDataSource();
				if(fDataController == null || !fDataController.IsVisible()) return null;
				return fDataController;
			}
		}

		/// <summary>
		/// Only IGetDataController sources are accepted; SetDataSourceObject lets null through
		/// before this check is made.
		/// </summary>
		public virtual bool IsValidDataSourceType(object value) {
			return value is IGetDataController;
		}

		/// <summary>
		/// Detaches the listener from the old source before it is replaced, so the old source stops
		/// calling this control.
		/// </summary>
		protected virtual void BeforeDataPropertyChanged() {
			UnlinkFromDataController(fDataSource as IGetDataController);
		}

		/// <summary>
		/// Marks the control unbound and invalidates the cache before resolving again; before
		/// initialization the resolve does nothing and waits for a later access.
		/// </summary>
		protected virtual void OnDataPropertyChanged() {
			Bound = false;
			currentDataSourceValid = false;
			ResolveDataSource();
		}

		/// <summary>
		/// Assigning the same reference is a no-op. An invalid type throws before any state
		/// changes, and null clears the source.
		/// </summary>
		protected virtual void SetDataSourceObject(object value) {
			if(fDataSource != value) {
				if(value != null && !IsValidDataSourceType(value))
					Internal.Utils.ThrowInvalidDataSource("IGetDataController");
				BeforeDataPropertyChanged();
				fDataSource = value;
				OnDataPropertyChanged();
			}
		}

		/// <summary>
		/// Runs only while the cache is invalid and the control is initialized, so repeated calls
		/// are cheap after the first. A source with no controller leaves fDataController null.
		/// </summary>
		protected virtual void ResolveDataSource() {
			if(!currentDataSourceValid && Initialized) {
				currentDataSource = null;
				if(fDataSource != null) {
					currentDataSource = fDataSource;
				}
				IGetDataController dataControllerProvider = currentDataSource as IGetDataController;
				if(dataControllerProvider != null) {
					fDataController = dataControllerProvider.GetDataController();
					LinkToDataController(dataControllerProvider);
				} else {
					fDataController = null;
				}
				currentDataSourceValid = true;
			}
		}

		/// <summary>
		/// The base version ignores rebind and only makes sure the source is resolved.
		/// </summary>
		protected virtual void DataBindInternal(bool rebind) { 
			ResolveDataSource(); 
		}
		
		#endregion DataController

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected bool Bound {
			get { return bound; }
			set { bound = value; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		protected bool RebindingNeeded {
			get { return rebindingNeeded; }
			set { rebindingNeeded = value; }
		}

		protected void LockRebindingNeeded() {
			rebindingNeededLockCount++;
		}
		protected void UnlockRebindingNeeded() {
			rebindingNeededLockCount--;
		}
		protected bool RebindingNeededLocked() {
			return rebindingNeededLockCount > 0;
		}

		#region Data Property Routine

		protected virtual void LinkToDataController(IGetDataController dataControllerProvider) {
			if(dataControllerProvider != null)
				dataControllerProvider.AddListener(this);
		}

		protected virtual void UnlinkFromDataController(IGetDataController dataControllerProvider) {
			if(dataControllerProvider != null)
				dataControllerProvider.RemoveListener(this);
		}

		#endregion Data Property			

		/// <summary>
		/// View state present on postback means the existing data is restored, so the rebinding
		/// flag is cleared.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			base.LoadViewState(savedState);
			RebindingNeeded = false;
		}
	
		#region IDataControllerListener Members

		/// <summary>
		/// Each listener member forwards to the DataCtrlr_ method of the same name, which
		/// subclasses override.
		/// </summary>
		bool IDataControllerListener.CanEdit() { return DataCtrlr_CanEdit(); }

		bool IDataControllerListener.GetReadOnly() { return DataCtrlr_GetReadOnly(); }

		int IDataControllerListener.GetPageSize() { return DataCtrlr_GetPageSize(); }

		int[] IDataControllerListener.GetVisibleRows() { return DataCtrlr_GetVisibleRows(); }

		void IDataControllerListener.DataSourceChanged() {
			DataCtrlr_DataSourceChanged();
		}

		void IDataControllerListener.DesignerDataSourceChanged() {
			DataCtrlr_DesignerDataSourceChanged();
		}

		void IDataControllerListener.DesignerDataSourceNameChanged() {
			DataCtrlr_DesignerDataSourceNameChanged();
		}

		void IDataControllerListener.ProcessingModeChanged() {
			DataCtrlr_ProcessingModeChanged();
		}

		void IDataControllerListener.ReadOnlyChanged() {
			DataCtrlr_ReadOnlyChanged();
		}

		void IDataControllerListener.FocusedChanged() {
			DataCtrlr_FocusedChanged();
		}

		void IDataControllerListener.DataModeChanged() {
			DataCtrlr_DataModeChanged();
		}

		void IDataControllerListener.RowDeleted() {
			DataCtrlr_RowDeleted();
		}

		bool IDataControllerListener.ValidateEditValues() {
			return DataCtrlr_ValidateEditValues();
		}

		void IDataControllerListener.StoreEditValues() {
			DataCtrlr_StoreEditValues();
		}

		void IDataControllerListener.RebindingNeeded() {
			DataCtrlr_RebindingNeeded();
		}

		bool IDataControllerListener.BeforeStartEdit(DataControllerRow row) {
			return DataCtrlr_BeforeStartEdit(row);
		}

		bool IDataControllerListener.BeforeNewRow(DataControllerRow beforeRow, bool append) {
			return DataCtrlr_BeforeNewRow(beforeRow, append);
		}

		bool IDataControllerListener.BeforeCancel() {
			return DataCtrlr_BeforeCancel();
		}

		bool IDataControllerListener.BeforeUpdate() {
			return DataCtrlr_BeforeUpdate();
		}

		bool IDataControllerListener.BeforeDeleteRow(DataControllerRow row) {
			return DataCtrlr_BeforeDeleteRow(row);
		}

		void IDataControllerListener.DoStartEdit() {
			DataCtrlr_DoStartEdit();
		}

		void IDataControllerListener.DoNewRow(bool append) {
			DataCtrlr_DoNewRow(append);
		}

		void IDataControllerListener.DoCancel() {
			DataCtrlr_DoCancel();
		}

		void IDataControllerListener.DoUpdate() {
			DataCtrlr_DoUpdate();
		}

		void IDataControllerListener.DoDeleteRow(DataControllerRow row) {
			DataCtrlr_DoDeleteRow(row);
		}

		void IDataControllerListener.RemoveRowInternal(DataControllerRow row) {
			DataCtrlr_RemoveRowInternal(row);
		}

		void IDataControllerListener.DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) {
			DataCtrlr_DoNewRowInternal(beforeRow, newRow, append);
		}

		#endregion

		/// <summary>
		/// Defaults: no editing, page size 0 and read-only, so a subclass must override all three
		/// to enable editing.
		/// </summary>
		protected virtual bool DataCtrlr_CanEdit() {
			return false;
		}

		protected virtual int DataCtrlr_GetPageSize() { return 0; }


		protected virtual bool DataCtrlr_GetReadOnly() {
			return true;
		}

		/// <summary>
		/// Moves the listener from the old controller to the new one. Here the controller itself is
		/// cast to IGetDataController, unlike ResolveDataSource, which registers with the source. A
		/// null source also invalidates the cache.
		/// </summary>
		protected virtual void DataCtrlr_DataSourceChanged() {
			if(fDataController != null) ((IGetDataController)fDataController).RemoveListener(this);
			if(fDataSource != null)
				fDataController = ((IGetDataController)fDataSource).GetDataController();
			else {
				fDataController = null;
				currentDataSourceValid = false;
			}
			if(fDataController != null) ((IGetDataController)fDataController).AddListener(this);
		}

		/// <summary>
		/// Runs the same re-registration as a runtime change, then reports DataSource as changed.
		/// </summary>
		protected virtual void DataCtrlr_DesignerDataSourceChanged() {
			((IDataControllerListener)this).DataSourceChanged();
			PropertyChanged("DataSource");
		}

		/// <summary>
		/// Pushes the controller's name to the designer; this does nothing if the source is not an
		/// IGetDataController.
		/// </summary>
		protected virtual void DataCtrlr_DesignerDataSourceNameChanged() {
			IGetDataController objDS = DataSource as IGetDataController;
			if(objDS != null)
				SetDesignerDataSource(objDS.GetDataControllerName());
		}


		protected virtual void DataCtrlr_ReadOnlyChanged() {
		}

		protected virtual void DataCtrlr_FocusedChanged() {
		}

		protected virtual void DataCtrlr_DataModeChanged() {
		}

		protected virtual void DataCtrlr_RowDeleted() {
		}

		/// <summary>
		/// By default validation passes, every Before hook returns true so the operation goes
		/// ahead, and the Do hooks do nothing.
		/// </summary>
		protected virtual bool DataCtrlr_ValidateEditValues() { return true; }

		protected virtual void DataCtrlr_StoreEditValues() { }

		/// <summary>
		/// The controller's request marks the control unbound and needing a rebind; it does not
		/// check RebindingNeededLocked.
		/// </summary>
		protected virtual void DataCtrlr_RebindingNeeded() {
			Bound = false;
			RebindingNeeded = true;
		}

		protected virtual bool DataCtrlr_BeforeStartEdit(DataControllerRow row) {
			return true;
		}

		protected virtual bool DataCtrlr_BeforeNewRow(DataControllerRow beforeRow, bool append) {
			return true;
		}

		protected virtual bool DataCtrlr_BeforeCancel() {
			return true;
		}

		protected virtual bool DataCtrlr_BeforeUpdate() {
			return true;
		}

		protected virtual bool DataCtrlr_BeforeDeleteRow(DataControllerRow row) {
			return true;
		}

		protected virtual void DataCtrlr_DoStartEdit() {
		}

		protected virtual void DataCtrlr_DoNewRow(bool append) {
		}

		protected virtual void DataCtrlr_DoCancel() {
		}

		protected virtual void DataCtrlr_DoUpdate() {
		}

		protected virtual void DataCtrlr_DoDeleteRow(DataControllerRow row) {
		}

		protected virtual void DataCtrlr_RemoveRowInternal(DataControllerRow row) {
		}

		protected virtual void DataCtrlr_DoNewRowInternal(DataControllerRow beforeRow, DataControllerRow newRow, bool append) {
		}

		/// <summary>
		/// Acts only when the control is sited and its designer implements IDesignDataSourceOwner;
		/// the site must provide an IDesignerHost, because host is dereferenced without a null
		/// check.
		/// </summary>
		protected void SetDesignerDataSource(string dataSource) {
			if(GetSite() != null) {
				IDesignerHost host = GetSite().GetService(typeof(IDesignerHost)) as IDesignerHost;
				IDesigner designer = host.GetDesigner(this);
				IDesignDataSourceOwner dataSourceOwner = designer as IDesignDataSourceOwner;
				if(dataSourceOwner != null) {
					dataSourceOwner.SetDataSource(dataSource);
					PropertyChanged("DataSource");
				}
			}
		}
	}
	#endregion

	#region ASPxLinkedWebDataControl

	/// <summary>
	/// Adds only the DataSource default-property attribute; the constructors pass the license flag
	/// straight through.
	/// </summary>
	[DefaultProperty("DataSource")]
	public abstract class ASPxLinkedWebDataControl : ASPxWebDataControl {
		public ASPxLinkedWebDataControl() : 
			this(false) {
		}
		protected internal ASPxLinkedWebDataControl(bool skipCheckLicense): 
			base(skipCheckLicense) {
		}
	}
	#endregion
}
