/*
 * Coordinates page-wide appearance settings: image and script root paths, a default LookAndFeel
 * and a named autoformat scheme. Changes flow outward by recursively walking the page's control
 * tree, notifying look-and-feel owners or path owners and applying schemes to controls.
 * Notifications are held back while an update lock is open or before the controller becomes valid
 * in OnInit (design time), OnLoad (runtime) or OnCreate. At pre-render it registers client scripts
 * and a startup script that publishes the default styles. View state is kept as a two-element
 * array: base state, then LookAndFeel state.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.IO;
using System.Configuration;
using System.Web;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[
	Designer(typeof(ASPxLookAndFeelControllerDesigner))
	]
	public class ASPxLookAndFeelController: ASPxWebComponent, ILookAndFeelOwner {
		/// <summary>
		/// The setter calls OnPathChange, which does nothing while an update is open or before the
		/// controller is valid.
		/// </summary>
		[DefaultValue("/dxWebControls/Images/"), NotifyParentProperty(true), Description("Gets or sets the root path of all images used by the DorreNex Web Controls. ") ]
		public string ImageFilesPath {
			get { return GetStringProperty("ImageFilesPath", "/dxWebControls/Images/"); }
			set { SetStringProperty("ImageFilesPath", "/dxWebControls/Images/", value); OnPathChange(); }
		}
		[DefaultValue("/dxWebControls/Scripts/"), NotifyParentProperty(true), Description("Gets or sets the virtual path of all service Java script files used by DorreNex Web Controls. ") ]
		public string ScriptFilesPath {
			get { return GetStringProperty("ScriptFilesPath", "/dxWebControls/Scripts/"); }
			set { SetStringProperty("ScriptFilesPath", "/dxWebControls/Scripts/", value); OnPathChange(); }
		}
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description("Gets a LookAndFeel object defining the default appearance settings for all controls on the form, that support the LookAndFeel feature.")]
		public LookAndFeel LookAndFeel {
			get {
				// Created lazily; if view state is already being tracked, the new object starts
				// tracking too, so later changes to it are saved.
				if (lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if (IsTrackingViewState)
						((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}
		[DefaultValue(""), NotifyParentProperty(true), TypeConverter(typeof(ASPxLookAndFeelControllerAutoFormatConverter)), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), Description("Gets or sets the name of the predefined set of style settings (referred to as a scheme) which will be applied to web controls that make use of the current look and feel controller.") ]
		public string AutoFormatName {
			get { return GetStringProperty("AutoFormatName", ""); }
			// Null is stored as "". A non-empty name is checked and applied at once only when
			// Initialized; before that, or for "", it is just stored. Example: setting "X" after
			// initialization throws HttpException if the manager has no "X".
			set {
				if(value == null) value = "";
				if (AutoFormatName != value) {
					if (value != "" && Initialized) {
						AutoFormatManager encryptor = new AutoFormatManager();
						if (!encryptor.ContainsAutoFormat(value)) throw new HttpException(String.Format("The {0} autoformat is not exists.", value));
						SetStringProperty("AutoFormatName", "", value);
						OnAutoFormatChanged();
					}
					else
						SetStringProperty("AutoFormatName", "", value);
				}
			}
		}
		public void LoadAutoFormat(Stream stream) {
			LayoutSerializer ser = new LayoutSerializer(SerializerType.Themes);
			// The finally block ends the property-change batch and raises the ID change even when
			// Restore throws.
			BeginPropertyChanged();
			try {
				ser.Restore(this, stream);
			}
			finally {
				EndPropertyChanged();
				PropertyChanged("ID");
			}
		}
		public void LoadAutoFormat(string autoFormatName) {
			AutoFormatName = autoFormatName;
		}
		public void ResetAutoFormat() {
			// Applies the "Default" scheme first; the following reset to "" only stores the name
			// and reapplies nothing.
			LoadAutoFormat("Default");
			AutoFormatName  = "";
		}
		public void SaveAutoFormat(Stream stream) {
			LayoutSerializer ser = new LayoutSerializer(SerializerType.Themes);
			ser.Save(this, stream);
		}
		/// <summary>
		/// The counter nests. Example: two BeginUpdate calls followed by two EndUpdate calls give
		/// one OnChange, after the second EndUpdate. Path changes made during the lock are not
		/// replayed.
		/// </summary>
		public void BeginUpdate() { updateLock++; }
		public void EndUpdate() {
			updateLock--;
			if (updateLock == 0) OnChange();
		}
		/// <summary>
		/// True from OnInit/OnLoad/OnCreate until OnDispose, and then only while Visible.
		/// </summary>
		protected internal bool IsValid() { return isValid && Visible; }

		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			if (DesignTime) {
				isValid = true;
				DoChanged(true, false);
			}
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Validity is set first so that the notifications below are not dropped. A duplicate
			// controller is rejected before the global scheme is applied.
			if (!DesignTime) {
				isValid = true;
				CheckLookAndFeelControllerExists();
				ApplyGlobalAutoFormat();
				DoChanged(true, false);
			}
		}
		protected void OnAutoFormatChanged() {
			if (CanApplyAutoFormat())
				ApplyAutoFormat(AutoFormatName);
		}
		/// <summary>
		/// Applies the current scheme to a newly added control and its children, if a scheme is set
		/// and the controller is initialized.
		/// </summary>
		protected internal void OnComponentAdded(Control control) {
			if (CanApplyAutoFormat()) {
				AutoFormatManager encryptor = new AutoFormatManager();
				ApplyAutoFormat(control, AutoFormatName, encryptor);
			}
		}
		protected internal void OnCreate() {
			isValid = true;
			DoChanged(true, false);
		}
		protected internal void OnDispose() {
			isValid = false;
			DoChanged(false, true);
		}
		protected internal void OnChange() {
			if (updateLock > 0 || !IsValid()) return;
			DoChanged(false, false);
		}
		protected internal void OnPathChange() {
			if (updateLock > 0 || !IsValid()) return;
			DoPathChanged();
		}
		protected void DoChanged(bool initing, bool disposing) {
			DoChanged(GetPage(), initing, disposing);
		}
		/// <summary>
		/// Does not recurse into an ILookAndFeelOwner, because the owner is notified instead, and
		/// it skips this controller. Init and dispose report a controller change, passing the
		/// disposing flag; any other call reports a change to the default look and feel.
		/// </summary>
		protected virtual void DoChanged(Control control, bool initing, bool disposing) {
			if (control == null) return;
			for (int i = 0; i < control.Controls.Count; i++) {
				ILookAndFeelOwner intf = control.Controls[i] as ILookAndFeelOwner;
				if (intf != null && intf != this) {
					LookAndFeel lookAndFeel = intf.GetLookAndFeel();
					if (lookAndFeel != null) {
						if (initing || disposing) lookAndFeel.OnLookAndFeelControllerChanged(disposing);
						else lookAndFeel.OnDefaultLookAndFeelChanged();
					}
				}
				else
					DoChanged(control.Controls[i], initing, disposing);
			}
		}
		protected internal void CheckLookAndFeelControllerExists() {
			// Throws when FindLookAndFeelController returns a non-null result; OnLoad calls this
			// before doing anything else.
			if (FindLookAndFeelController() != null)
				throw new HttpException("The page cannot contain more than one instance of ASPxLookAndFeelController component.");
		}
		protected void DoPathChanged() {
			DoPathChanged(GetPage());
		}
		/// <summary>
		/// Stops descending at an IPathsOwner (notified instead) and at any ASPxWebControl, whose
		/// children are not visited.
		/// </summary>
		protected virtual void DoPathChanged(Control control) {
			if (control == null) return;
			for (int i = 0; i < control.Controls.Count; i++) {
				IPathsOwner intf = control.Controls[i] as IPathsOwner;
				if (intf != null)
					intf.OnPathsChanged();
				else if (!(control.Controls[i] is ASPxWebControl)) DoPathChanged(control.Controls[i]);
			}
		}
		protected bool CanApplyAutoFormat() {
			return AutoFormatName != "" && Initialized;
		}
		/// <summary>
		/// Only owners whose LookAndFeel Kind is Standard receive the scheme: an ASPxWebControl
		/// through LoadAutoFormatDifferences, other controls through the manager. One manager is
		/// shared across the whole recursion, which enters children of non-ASPxWebControl controls
		/// only.
		/// </summary>
		protected void ApplyAutoFormat(Control control, string autoFormatName, AutoFormatManager manager) {
			if (control == null) return;
			ILookAndFeelOwner intf = control as ILookAndFeelOwner;
			if (intf != null && intf.GetLookAndFeel().Kind == LookAndFeelKind.Standard) {
				ASPxWebControl webControl = control as ASPxWebControl;
				if (webControl != null) webControl.LoadAutoFormatDifferences(manager, autoFormatName, true);
				else manager.ApplyAutoFormat(AutoFormatName, control, true);
			}
			if (!(control is ASPxWebControl)) {
				for (int i = 0; i < control.Controls.Count; i++)
					ApplyAutoFormat(control.Controls[i], autoFormatName, manager);
			}
		}
		protected void ApplyAutoFormat(string autoFormatName) {
			// The update lock makes all per-control changes produce a single OnChange when
			// EndUpdate runs. The scheme is applied to the controller itself before the page.
			BeginUpdate();
			try {
				AutoFormatManager encryptor = new AutoFormatManager();
				encryptor.ApplyAutoFormat(autoFormatName, this);
				ApplyAutoFormat(GetPage(), autoFormatName, encryptor);
			} finally {
				EndUpdate();
			}
		}
		protected internal override string GetVirtualImageFilesPath() { return ImageFilesPath; }
		protected internal override string GetVirtualScriptFilesPath() { return ScriptFilesPath; }
		string CreateStartupScript() {
			string script = "";
			int kind = (int)LookAndFeel.Kind;
			// The kind line is written only when the enum's integer value is above zero. Each
			// default style, and the hot-track and pressed variants of the button and scroll bar
			// button styles, add one style-creation snippet. MakeJavascript wraps the whole text.
			if (kind > 0) script += "GetLookAndFeelStyleCollection().defaultKind = " + kind.ToString() + ";\n";
			script += Utils.GetCreateStyleScript(LookAndFeel.ButtonStyle, "GetLookAndFeelStyleCollection().defaultButtonStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.ButtonStyle.HotTrackStyle, "GetLookAndFeelStyleCollection().defaultButtonHotTrackStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.ButtonStyle.PressedStyle, "GetLookAndFeelStyleCollection().defaultButtonPressedStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.EditorStyle, "GetLookAndFeelStyleCollection().defaultEditorStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.LabelStyle, "GetLookAndFeelStyleCollection().defaultLabelStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.PopupStyle, "GetLookAndFeelStyleCollection().defaultPopupStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.ScrollBarButtonStyle, "GetLookAndFeelStyleCollection().defaultScrollBarButtonStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.ScrollBarButtonStyle.HotTrackStyle, "GetLookAndFeelStyleCollection().defaultScrollBarButtonHotTrackStyle");
			script += Utils.GetCreateStyleScript(LookAndFeel.ScrollBarButtonStyle.PressedStyle, "GetLookAndFeelStyleCollection().defaultScrollBarButtonPressedStyle");
			return Utils.MakeJavascript(script);
		}
		string GetStartupScriptKey() {
			// Including RenderID gives each controller its own registration key.
			return "LookAndFeelControllerScripts" + RenderID;
		}
		void ApplyGlobalAutoFormat() {
			// An explicitly set name takes precedence. Otherwise the scheme comes from application
			// settings; a missing key yields null, which the AutoFormatName setter stores as "".
			if (AutoFormatName != "") return;
			string autoFormatName = ConfigurationSettings.AppSettings["DevExpress.ASPxLookAndFeelController.AutoFormatName"];
			if (autoFormatName != "")
				AutoFormatName = autoFormatName;
		}
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			// Script files are registered from the script path first, then the startup script
			// under this controller's key.
			LookAndFeelControllerScriptsRegistrator.RegisterLookAndFeelControllerScripts(GetPage(), GetScriptFilesPath());
			ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), CreateStartupScript());
		}
		protected override bool IsServerFormRequired() { return false; }
		protected override void LoadViewState(object savedState) {
			// Expects the array built by SaveViewState. Null or missing entries are skipped, and a
			// state that is not an array is ignored entirely.
			object[] savedStateObj = savedState as object[];
			if (savedStateObj != null) {
				object obj = (savedStateObj.Length > 0 && savedStateObj[0] != null) ? savedStateObj[0] : null;
				base.LoadViewState(obj);;
				if(savedStateObj.Length > 1 && savedStateObj[1] != null)
					((IStateManager)LookAndFeel).LoadViewState(savedStateObj[1]);
			}
		}
		protected override object SaveViewState() {
			// Always two slots. Reading LookAndFeel here creates it if it does not yet exist.
			object[] allStatesObj = new object[2];
			allStatesObj[0] = base.SaveViewState();
			allStatesObj[1] = ((IStateManager)LookAndFeel).SaveViewState();
	
			return allStatesObj;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}
		#region ILookAndFeelOwner Members
		/// <summary>
		/// The controller is its own look-and-feel source: it has no controller (null), all
		/// defaults are false, and style application does nothing. A change to its LookAndFeel goes
		/// through OnChange to every controlled control.
		/// </summary>
		LookAndFeel ILookAndFeelOwner.GetLookAndFeel() { return LookAndFeel; }
		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() { return null; }
		bool ILookAndFeelOwner.GetDefaultUsePressedStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultNative() { return false; }
		bool ILookAndFeelOwner.SupportNativeRender() { return false; }
		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) { }
		void ILookAndFeelOwner.OnLookAndFeelChanged() { OnChange(); }
		void ILookAndFeelOwner.OnLookAndFeelControllerChanged() { PropertyChanged("ID"); }
		#endregion
		private LookAndFeel lookAndFeel = null;
		private bool isValid = false;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; OnChange and OnPathChange return early while it is
		/// above zero.
		/// </summary>
		private int updateLock = 0;
	}
}

	namespace DevExpress.Web.ASPxDataControls.Internal {
	/// <summary>
	/// Adds a focus flag (default false) and OnBlur/OnFocus strings (default empty) to a
	/// look-and-feel control; these members only store values.
	/// </summary>
	public class LookAndFeelFocusedControl: LookAndFeelControl {
		public bool CanFocus { get { return canFocus; } set { canFocus = value; } }
		public string OnBlur { get { return onBlur; } set { onBlur = value; } }
		public string OnFocus { get { return onFocus; } set { onFocus = value; } }
		private bool canFocus = false;
		private string onBlur = "";
		private string onFocus = "";
		public LookAndFeelFocusedControl(ASPxWebControl owner): base(owner) { }
	}
}
