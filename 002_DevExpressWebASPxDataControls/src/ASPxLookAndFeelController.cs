/*
 * Holds one page-wide default LookAndFeel, the image and script folder paths and an autoformat
 * name, and pushes changes in them to the controls on the page. Every push walks the page's
 * control tree. Look-and-feel owners are told about style or controller changes, path owners are
 * told about path changes, and owners of the Default kind receive the autoformat. isValid and
 * updateLock gate these notifications. Nothing is sent before Init (design time) or Load (run
 * time) sets isValid, or while a BeginUpdate/EndUpdate pair is open. At pre-render the default
 * styles are also copied to the client through a startup script.
 */
using System;
using System.Configuration;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web;

using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxLookAndFeelController
	[
	LicenseProvider(typeof(ASPxControlLicenseProvider)),
	Designer(typeof(ASPxLookAndFeelControllerDesigner)),
	ToolboxBitmap(typeof(ASPxLookAndFeelController), "Bitmaps.ASPxLookAndFeelController.bmp")
	]
	public class ASPxLookAndFeelController : ASPxWebComponent, ILookAndFeelOwner {
		/// <summary>
		/// Created on first read of the LookAndFeel property, so it can stay null until then.
		/// </summary>
		private LookAndFeel lookAndFeel = null;
		/// <summary>
		/// Set by InitInternal, LoadInternal or OnCreate and cleared by OnDispose. While false,
		/// OnChange and OnPathChange do nothing.
		/// </summary>
		private bool isValid = false;
		/// <summary>
		/// Nesting depth of BeginUpdate calls. Any value above zero suppresses OnChange and
		/// OnPathChange.
		/// </summary>
		private int updateLock = 0;
		public ASPxLookAndFeelController() { }

		[
		DefaultValue("/ASPxGrid_v6_2/Images/"),
		NotifyParentProperty(true),
		Description("Gets or sets the root path of all images used by the DorreNex Web Controls. ")
		]
		public string ImageFilesPath {
			get { return GetStringProperty("ImageFilesPath", "/ASPxGrid_v6_2/Images/"); }
			// The value is stored first, so path owners that read the path during OnPathChange
			// already see the new one.
			set {
				SetStringProperty("ImageFilesPath", "/ASPxGrid_v6_2/Images/", value);
				OnPathChange();
			}
		}
		[
		DefaultValue("/ASPxGrid_v6_2/Scripts/"),
		NotifyParentProperty(true),
		Description("Gets or sets the virtual path of all service Java script files used by DorreNex Web Controls. ")
		]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptFilesPath", "/ASPxGrid_v6_2/Scripts/"); }
			set {
				SetStringProperty("ScriptFilesPath", "/ASPxGrid_v6_2/Scripts/", value);
				OnPathChange();
			}
		}
		[
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets a LookAndFeel object defining the default appearance settings for all controls on the form, that support the LookAndFeel feature.")
		]
		public LookAndFeel LookAndFeel {
			// A LookAndFeel created after view-state tracking has begun starts tracking at once.
			// Without that, its changes would not be written into slot 1 by SaveViewState.
			get {
				if(lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if(IsTrackingViewState) ((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}

		[
		Description("Gets or sets the name of the predefined set of style settings (referred to as a scheme) which will be applied to web controls that make use of the current look and feel controller."),
		NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		DefaultValue(""), TypeConverter(typeof(ASPxLookAndFeelControllerAutoFormatConverter))
		]
		public string AutoFormatName {
			get { return GetStringProperty("AutoFormatName", ""); }
			// Setting the current name again does nothing, so the format is not reapplied. Before
			// initialization, or for "", the name is only stored and no lookup takes place.
			set {
				if(value == null) value = "";
				if(AutoFormatName != value) {
					if(value != "" && Initialized) {
						BeforeLoadAutoFormat();
						AutoFormatManager manager = new AutoFormatManager();
						// An unknown name throws before the name is stored, so the previous name
						// and styles stay in place.
						if(!manager.ContainsAutoFormat(value))
							throw new HttpException(String.Format("The {0} autoformat is not exists.", value));
						SetStringProperty("AutoFormatName", "", value);
						OnAutoFormatChanged();
						AfterLoadAutoFormat();
					} else SetStringProperty("AutoFormatName", "", value);
				}
			}
		}
		/// <summary>
		/// Restores this component's properties from a themes layout stream. The finally block
		/// closes the property-change bracket, raises the ID change and runs AfterLoadAutoFormat
		/// even when Restore throws.
		/// </summary>
		public void LoadAutoFormat(Stream stream) {
			BeforeLoadAutoFormat();
			LayoutSerializer ser = new LayoutSerializer(SerializerType.Themes);
			BeginPropertyChanged();
			try {
				ser.Restore(this, stream);
			}
			finally {
				EndPropertyChanged();
				PropertyChanged("ID");
				AfterLoadAutoFormat();
			}
		}
		public void LoadAutoFormat(string autoFormatName) {
			AutoFormatName = autoFormatName;
		}
		/// <summary>
		/// "Default" is applied through the AutoFormatName setter and the name is then cleared to
		/// "". If the name is already "Default", the first step is a no-op because the setter
		/// ignores an unchanged value.
		/// </summary>
		public void ResetAutoFormat() {
			LoadAutoFormat("Default");
			AutoFormatName = "";
		}
		public void SaveAutoFormat(Stream stream) {
			LayoutSerializer ser = new LayoutSerializer(SerializerType.Themes);
			ser.Save(this, stream);
		}
		/// <summary>
		/// Calls must be paired with EndUpdate. After Begin, Begin, End, End, only the last
		/// EndUpdate brings the count to zero and fires a single OnChange.
		/// </summary>
		public void BeginUpdate() {
			updateLock++;
		}
		public void EndUpdate() {
			updateLock--;
			if(updateLock == 0) OnChange();
		}
		/// <summary>
		/// A hidden controller counts as invalid, so it sends no change or path notifications.
		/// </summary>
		protected internal bool IsValid() {
			return isValid && Visible;
		}
		#region InitInternal/LoadInternal
		/// <summary>
		/// At design time the controller becomes valid during Init and tells owners a controller
		/// has appeared (initing true).
		/// </summary>
		protected override void InitInternal() {
			base.InitInternal();
			if(DesignTime) {
				isValid = true;
				DoChanged(true, false);
			}
		}
		/// <summary>
		/// At run time: the duplicate check comes first, then the global autoformat (only if no
		/// name is set), then the owners are notified that a controller has appeared.
		/// </summary>
		protected override void LoadInternal() {
			base.LoadInternal();
			if(!DesignTime) {
				isValid = true;
				CheckLookAndFeelControllerExists();
				ApplyGlobalAutoFormat();
				DoChanged(true, false);
			}
		}
		#endregion InitInternal/LoadInternal

		#region AutoFormat
		protected void OnAutoFormatChanged() {
			if(CanApplyAutoFormat()) ApplyAutoFormat(AutoFormatName);
		}
		/// <summary>
		/// Rewrites any "/ASPxGrid/Images/" segment in the loaded image path to the default image
		/// folder. Going through the setter also notifies path owners.
		/// </summary>
		protected override void AfterLoadAutoFormat() {
			base.AfterLoadAutoFormat();
			ImageFilesPath = ImageFilesPath.Replace("/ASPxGrid/Images/", "/ASPxGrid_v6_2/Images/");
		}
		/// <summary>
		/// Gives a control added later the current autoformat, provided a name is set and the
		/// controller is initialized.
		/// </summary>
		protected internal void OnComponentAdded(Control control) {
			if(CanApplyAutoFormat()) {
				AutoFormatManager manager = new AutoFormatManager();
				ApplyAutoFormat(control, AutoFormatName, manager);
			}
		}
		#endregion

		/// <summary>
		/// OnCreate and OnDispose bypass updateLock. They notify owners with initing or disposing
		/// set, so owners get OnLookAndFeelControllerChanged rather than
		/// OnDefaultLookAndFeelChanged.
		/// </summary>
		protected internal void OnCreate() {
			isValid = true;
			DoChanged(true, false);
		}
		protected internal void OnDispose() {
			isValid = false;
			DoChanged(false, true);
		}
		protected internal void OnChange() {
			if(updateLock > 0 || !IsValid()) return;
			DoChanged(false, false);
		}
		protected internal void OnPathChange() {
			if(updateLock > 0 || !IsValid()) return;
			DoPathChanged();
		}
		protected void DoChanged(bool initing, bool disposing) {
			DoChanged(GetPage(), initing, disposing);
		}
		/// <summary>
		/// The search does not descend into a look-and-feel owner: the owner is notified and its
		/// children are skipped. Other controls, including this controller, are searched
		/// recursively. Owners whose GetLookAndFeel returns null are passed over.
		/// </summary>
		protected virtual void DoChanged(Control control, bool initing, bool disposing) {
			if(control == null || !control.HasControls()) return;
			for(int i = 0; i < control.Controls.Count; i++) {
				if(control.Controls[i] is ILookAndFeelOwner && control.Controls[i] != this) {
					LookAndFeel look = ((ILookAndFeelOwner)control.Controls[i]).GetLookAndFeel();
					if(look != null) {
						if(initing || disposing)
							look.OnLookAndFeelControllerChanged(disposing);
						else look.OnDefaultLookAndFeelChanged();
					}
				} else DoChanged(control.Controls[i], initing, disposing);
			}
		}
		/// <summary>
		/// Throws an HttpException when FindLookAndFeelController returns anything other than null.
		/// </summary>
		protected internal void CheckLookAndFeelControllerExists() {
			if(FindLookAndFeelController() != null) throw new HttpException("The page cannot contain more than one instance of ASPxLookAndFeelController component.");
		}
		protected void DoPathChanged() {
			DoPathChanged(GetPage());
		}
		/// <summary>
		/// A path owner is notified and its children are not searched. An ASPxWebControl that is
		/// not a path owner is neither notified nor searched. Every other control is searched
		/// recursively.
		/// </summary>
		protected virtual void DoPathChanged(Control control) {
			if(control == null || !control.HasControls()) return;
			for(int i = 0; i < control.Controls.Count; i++) {
				if(control.Controls[i] is IPathsOwner) ((IPathsOwner)control.Controls[i]).OnPathsChanged();
				else if(!(control.Controls[i] is ASPxWebControl)) DoPathChanged(control.Controls[i]);
			}
		}
		protected bool CanApplyAutoFormat() {
			return AutoFormatName != "" && Initialized;
		}
		/// <summary>
		/// Only look-and-feel owners whose LookAndFeel Kind is Default receive the format. An
		/// ASPxWebControl gets only the differences from the named format, while other owners get
		/// the full format via the manager. The walk does not enter ASPxWebControl children.
		/// </summary>
		protected void ApplyAutoFormat(Control control, string autoFormatName, AutoFormatManager manager) {
			if(control == null) return;
			if(control is ILookAndFeelOwner && ((ILookAndFeelOwner)control).GetLookAndFeel().Kind == LookAndFeelKind.Default) {
				if(control is ASPxWebControl)
					((ASPxWebControl)control).LoadAutoFormatDifferences(manager, autoFormatName, true);
				else manager.ApplyAutoFormat(AutoFormatName, control, true);
			}
			if(!(control is ASPxWebControl) && control.HasControls()) {
				for(int i = 0; i < control.Controls.Count; i++) {
					ApplyAutoFormat(control.Controls[i], autoFormatName, manager);
				}
			}
		}
		/// <summary>
		/// The format is applied to the controller first, then to the page tree, inside one update
		/// bracket. All the property changes therefore end in a single OnChange, and finally
		/// releases the lock if anything throws.
		/// </summary>
		protected void ApplyAutoFormat(string autoFormatName) {
			BeginUpdate();
			try {
				AutoFormatManager manager = new AutoFormatManager();
				manager.ApplyAutoFormat(autoFormatName, this);
				ApplyAutoFormat(GetPage(), autoFormatName, manager);
			}
			finally { EndUpdate(); }
		}
		#region Internal
		protected internal override string GetVirtualImageFilesPath() { return ImageFilesPath; }
		protected internal override string GetVirtualScriptFilesPath() { return ScriptFilesPath; }

		/// <summary>
		/// Adding RenderID gives each controller its own startup-script registration key.
		/// </summary>
		private string GetStartupScriptKey() {
			return "LookAndFeelControllerScripts" + RenderID;
		}
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetInitializeClientObjectScript());
		}
		/// <summary>
		/// Builds client code that sets the client style collection's defaultKind to the integer
		/// value of Kind. It then initializes each default style, including the button and
		/// scroll-bar hot-track and pressed sub-styles.
		/// </summary>
		private string GetInitializeClientObjectScript() {
			StringBuilder sb = new StringBuilder();
			sb.Append("var sc = GetLookAndFeelStyleCollection();\n");
			sb.Append("sc.defaultKind = " + ((int)LookAndFeel.Kind).ToString() + ";\n");
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ButtonStyle, "sc.defaultButtonStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ButtonStyle.HotTrackStyle, "sc.defaultButtonHotTrackStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ButtonStyle.PressedStyle, "sc.defaultButtonPressedStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.EditorStyle, "sc.defaultEditorStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.LabelStyle, "sc.defaultLabelStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.PopupStyle, "sc.defaultPopupStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ScrollBarButtonStyle, "sc.defaultScrollBarButtonStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ScrollBarButtonStyle.HotTrackStyle, "sc.defaultScrollBarButtonHotTrackStyle"));
			sb.Append(Utils.GetInitializeStyleScript(LookAndFeel.ScrollBarButtonStyle.PressedStyle, "sc.defaultScrollBarButtonPressedStyle"));
			return sb.ToString();
		}
		/// <summary>
		/// Used only when no name is set yet. A missing app setting reads as null, which the setter
		/// turns into "", so nothing changes.
		/// </summary>
		private void ApplyGlobalAutoFormat() {
			if(AutoFormatName != "") return;
			string globalAutoFormatName = ConfigurationSettings.AppSettings["DevExpress.ASPxLookAndFeelController.AutoFormatName"];
			if(globalAutoFormatName != "")
				AutoFormatName = globalAutoFormatName;
		}
		#endregion

		#region Rendering
		/// <summary>
		/// Script registration happens only for supported browsers. The script files come from the
		/// controller's script path.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			if(IsBrowserSupported()) {
				LookAndFeelControllerScriptsRegistrator.RegisterLookAndFeelControllerScripts(GetPage(), GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), GetStartupScript());
			}
		}
		#endregion

		/// <summary>
		/// The controller may be placed outside a server form.
		/// </summary>
		protected override bool IsServerFormRequired() {
			return false;
		}
		#region SaveLoadViewState
		/// <summary>
		/// State is a two-slot array: slot 0 for the base, slot 1 for LookAndFeel. A state that is
		/// not an array is ignored completely, including the base part, and a null slot 1 leaves
		/// LookAndFeel untouched.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] mt = savedState as object[];
			if(mt != null) {
				object baseState = mt.Length > 0 && mt[0] != null ? mt[0] : null;
				base.LoadViewState(baseState);
				if(mt.Length > 1 && mt[1] != null) {
					((IStateManager)LookAndFeel).LoadViewState(mt[1]);
				}
			}
		}
		/// <summary>
		/// Reading LookAndFeel here creates it if needed, so slot 1 always holds its state.
		/// </summary>
		protected override object SaveViewState() {
			object[] mt = new object[2];
			mt[0] = base.SaveViewState();
			mt[1] = ((IStateManager)LookAndFeel).SaveViewState();
			return mt;
		}
		/// <summary>
		/// Also starts tracking on LookAndFeel, creating it through the getter if it does not exist
		/// yet.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}
		#endregion

		#region ILookAndFeelOwner
		LookAndFeel ILookAndFeelOwner.GetLookAndFeel() { return LookAndFeel; }
		/// <summary>
		/// As the root of the look-and-feel chain, the controller has no parent LookAndFeel and no
		/// controller of its own, and every style default is false.
		/// </summary>
		LookAndFeel ILookAndFeelOwner.GetParentLookAndFeel() { return null; }
		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() { return null; }
		bool ILookAndFeelOwner.GetDefaultUsePressedStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultNative() { return false; }
		bool ILookAndFeelOwner.SupportNativeRender() { return false; }

		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) { }
		/// <summary>
		/// A change to the controller's own LookAndFeel reaches every owner on the page through
		/// OnChange, subject to updateLock and IsValid.
		/// </summary>
		void ILookAndFeelOwner.OnLookAndFeelChanged() { OnChange(); }
		void ILookAndFeelOwner.OnLookAndFeelControllerChanged() { PropertyChanged("ID"); }
		#endregion
	}
	#endregion
}

namespace DevExpress.Web.ASPxDataControls.Internal {
	#region LookAndFeelControl
	/// <summary>
	/// Adds plain storage for a focus flag and onBlur/onFocus strings, which default to false and
	/// empty.
	/// </summary>
	public class LookAndFeelFocusedControl : LookAndFeelControl {
		private bool canFocus = false;
		private string onBlur = "";
		private string onFocus = "";
		public LookAndFeelFocusedControl(ASPxWebControl owner) : base(owner) { }

		public bool CanFocus { 
			get { return canFocus; }
			set { canFocus = value; }
		}
		public string OnBlur { 
			get { return onBlur; }
			set { onBlur = value; }
		}
		public string OnFocus { 
			get { return onFocus; }
			set { onFocus = value; }
		}
	}
	#endregion
}
