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
		private LookAndFeel lookAndFeel = null;
		private bool isValid = false;
		private int updateLock = 0;
		public ASPxLookAndFeelController() { }

		[
		DefaultValue("/ASPxGrid_v6_2/Images/"),
		NotifyParentProperty(true),
		Description("Gets or sets the root path of all images used by the DorreNex Web Controls. ")
		]
		public string ImageFilesPath {
			get { return GetStringProperty("ImageFilesPath", "/ASPxGrid_v6_2/Images/"); }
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
			set {
				if(value == null) value = "";
				if(AutoFormatName != value) {
					if(value != "" && Initialized) {
						BeforeLoadAutoFormat();
						AutoFormatManager manager = new AutoFormatManager();
						if(!manager.ContainsAutoFormat(value))
							throw new HttpException(String.Format("The {0} autoformat is not exists.", value));
						SetStringProperty("AutoFormatName", "", value);
						OnAutoFormatChanged();
						AfterLoadAutoFormat();
					} else SetStringProperty("AutoFormatName", "", value);
				}
			}
		}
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
		public void ResetAutoFormat() {
			LoadAutoFormat("Default");
			AutoFormatName = "";
		}
		public void SaveAutoFormat(Stream stream) {
			LayoutSerializer ser = new LayoutSerializer(SerializerType.Themes);
			ser.Save(this, stream);
		}
		public void BeginUpdate() {
			updateLock++;
		}
		public void EndUpdate() {
			updateLock--;
			if(updateLock == 0) OnChange();
		}
		protected internal bool IsValid() {
			return isValid && Visible;
		}
		#region InitInternal/LoadInternal
		protected override void InitInternal() {
			base.InitInternal();
			if(DesignTime) {
				isValid = true;
				DoChanged(true, false);
			}
		}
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
		protected override void AfterLoadAutoFormat() {
			base.AfterLoadAutoFormat();
			ImageFilesPath = ImageFilesPath.Replace("/ASPxGrid/Images/", "/ASPxGrid_v6_2/Images/");
		}
		protected internal void OnComponentAdded(Control control) {
			if(CanApplyAutoFormat()) {
				AutoFormatManager manager = new AutoFormatManager();
				ApplyAutoFormat(control, AutoFormatName, manager);
			}
		}
		#endregion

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
		protected internal void CheckLookAndFeelControllerExists() {
			if(FindLookAndFeelController() != null) throw new HttpException("The page cannot contain more than one instance of ASPxLookAndFeelController component.");
		}
		protected void DoPathChanged() {
			DoPathChanged(GetPage());
		}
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

		private string GetStartupScriptKey() {
			return "LookAndFeelControllerScripts" + RenderID;
		}
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetInitializeClientObjectScript());
		}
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
		private void ApplyGlobalAutoFormat() {
			if(AutoFormatName != "") return;
			string globalAutoFormatName = ConfigurationSettings.AppSettings["DevExpress.ASPxLookAndFeelController.AutoFormatName"];
			if(globalAutoFormatName != "")
				AutoFormatName = globalAutoFormatName;
		}
		#endregion

		#region Rendering
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			if(IsBrowserSupported()) {
				LookAndFeelControllerScriptsRegistrator.RegisterLookAndFeelControllerScripts(GetPage(), GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(GetPage(), GetStartupScriptKey(), GetStartupScript());
			}
		}
		#endregion

		protected override bool IsServerFormRequired() {
			return false;
		}
		#region SaveLoadViewState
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
		protected override object SaveViewState() {
			object[] mt = new object[2];
			mt[0] = base.SaveViewState();
			mt[1] = ((IStateManager)LookAndFeel).SaveViewState();
			return mt;
		}
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}
		#endregion

		#region ILookAndFeelOwner
		LookAndFeel ILookAndFeelOwner.GetLookAndFeel() { return LookAndFeel; }
		LookAndFeel ILookAndFeelOwner.GetParentLookAndFeel() { return null; }
		ASPxLookAndFeelController ILookAndFeelOwner.GetLookAndFeelController() { return null; }
		bool ILookAndFeelOwner.GetDefaultUsePressedStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultUseHotTrackStyle() { return false; }
		bool ILookAndFeelOwner.GetDefaultNative() { return false; }
		bool ILookAndFeelOwner.SupportNativeRender() { return false; }

		void ILookAndFeelOwner.ApplyControlStyleToActualStyle(LookAndFeelStyle controlStyle, LookAndFeelStyle style, LookAndFeelStyleKind styleKind) { }
		void ILookAndFeelOwner.OnLookAndFeelChanged() { OnChange(); }
		void ILookAndFeelOwner.OnLookAndFeelControllerChanged() { PropertyChanged("ID"); }
		#endregion
	}
	#endregion
}

namespace DevExpress.Web.ASPxDataControls.Internal {
	#region LookAndFeelControl
	[ToolboxItem(false)]
	public class LookAndFeelControl : ASPxWebControlBase {
		private ASPxWebControl owner = null;
		private LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
		private LookAndFeelStyle editorStyle = new LookAndFeelStyle();
		private LookAndFeelStyle labelStyle = new LookAndFeelStyle();
		private LookAndFeelStyle popupStyle = new LookAndFeelStyle();
		private LookAndFeelButtonStyle scrollBarButtonStyle = new LookAndFeelButtonStyle();
		private bool enableHtmlTagsInText = false;
		private string renderID = "";
		private string registerID = "";
		private bool useOwnerLookAndFeel = true;
		private bool useOwnerStyleAttributes = false;

		protected const string LFControlDragStartProcName = "return OnDS(this);";
		protected const string LFControlSelectStartProcName = "return OnSS(event);";

		public LookAndFeelControl(ASPxWebControl owner) { this.owner = owner; }

		public LookAndFeel LookAndFeel { 
			get { return Owner != null && UseOwnerLookAndFeel ? ((ILookAndFeelOwner)Owner).GetLookAndFeel() : null; }
		}

		public LookAndFeelButtonStyle ButtonStyle { 
			get { return buttonStyle; }
			set { buttonStyle = value; }
		}
		public LookAndFeelStyle EditorStyle { 
			get { return editorStyle; } 
			set { editorStyle = value; }
		}
		public LookAndFeelStyle LabelStyle { 
			get { return labelStyle; } 
			set { labelStyle = value; }
		}
		public LookAndFeelStyle PopupStyle { 
			get { return popupStyle; } 
			set { popupStyle = value; }
		}
		public LookAndFeelButtonStyle ScrollBarButtonStyle { 
			get { return scrollBarButtonStyle; } 
			set { scrollBarButtonStyle = value; }
		}

		public ASPxWebControl Owner { get { return owner; } }
		public string ID { get { return base.ID; } }
		public bool EnableHtmlTagsInText { 
			get { return enableHtmlTagsInText; } 
			set { enableHtmlTagsInText = value; }
		}
		public string RenderID { 
			get { return renderID; } 
			set { renderID = value; }
		}
		public string RegisterID { 
			get { return registerID; }
			set { registerID = value; }
		}
		public bool UseOwnerLookAndFeel { 
			get { return useOwnerLookAndFeel; } 
			set { useOwnerLookAndFeel = value; }
		}
		public bool UseOwnerStyleAttributes { 
			get { return useOwnerStyleAttributes; } 
			set { useOwnerStyleAttributes = value; }
		}

		protected string EmptyImageUrl { get { return GetImageFullName("1x1.gif", "1x1.gif", false); } }
		protected string DropDownImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownImageUrl : "edtDropDown.gif";
				return GetImageFullName(imageUrl, "edtDropDown.gif", false); 
			}
		}
		protected string ScrollBarBackImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollBarBackImageUrl : "edtScrollBack.gif";
				return GetImageFullName(imageUrl, "edtScrollBack.gif", false); 
			}
		}
		protected Color ScrollBarBackColor { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarBackColor : Color.Empty;
			}
		}
		protected string ScrollUpImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpImageUrl : "edtScrollUp.gif";
				return GetImageFullName(imageUrl, "edtScrollUp.gif", false); 
			}
		}
		protected string ScrollDownImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownImageUrl : "edtScrollDown.gif";
				return GetImageFullName(imageUrl, "edtScrollDown.gif", false); 
			}
		}
		protected string ScrollLeftImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftImageUrl : "edtScrollLeft.gif";
				return GetImageFullName(imageUrl, "edtScrollLeft.gif", false); 
			}
		}
		protected string ScrollRightImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightImageUrl : "edtScrollRight.gif";
				return GetImageFullName(imageUrl, "edtScrollRight.gif", false); 
			}
		}
		protected string DropDownHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollUpHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollDownHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollLeftHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollRightHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string DropDownPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollUpPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollDownPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollLeftPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollRightPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected Unit DropDownButtonWidth { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.DropDownButtonWidth : Unit.Pixel(16);
			}
		}
		protected Unit ScrollBarSize { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarSize : Unit.Pixel(16);
			}
		}
		protected int ScrollBarMargin { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarMargin : 0;
			}
		}

		#region Core
		protected override Page GetPage() { return Owner == null ? Page : Owner.PageInternal; }
		protected internal override string GetVirtualScriptFilesPath() {
			return Owner == null ? base.GetVirtualScriptFilesPath() : Owner.GetVirtualScriptFilesPath();
		}
		protected internal override string GetVirtualImageFilesPath() {
			return Owner == null ? base.GetVirtualImageFilesPath() : Owner.GetVirtualImageFilesPath();
		}
		protected internal override CultureInfo GetCurrentCulture() {
			return Owner == null ? base.GetCurrentCulture() : Owner.GetCurrentCulture();
		}
		protected internal override bool IsVisible() {
			return Owner == null ? base.IsVisible() : Owner.IsVisible();
		}

		protected internal override bool NeedVerifyRenderingInServerForm() {
			return false;
		}

		public static string GetStyleRegisterID(string registerID) { return registerID + "S"; }
		public static string GetHotTrackedStyleRegisterID(string registerID) { return registerID + "HS"; }
		public static string GetPressedStyleRegisterID(string registerID) { return registerID + "PS"; }
		public static void RegisterStylesStartupScript(Page page, string name, Hashtable styles) {
			string script = "";
			foreach(string styleName in styles.Keys) {
				script += Utils.GetCreateStyleScript((LookAndFeelStyle)styles[styleName], styleName);				
			}
			if(script != "") ScriptsRegistrator.RegisterStartupScript(page, name, Utils.MakeJavascript(script));
		}

		public string GetRegisterID() {
			return RegisterID != "" ? registerID : this.UniqueID;
		}

		protected internal virtual void RegisterScripts(Page page) { }
		public virtual void CreateControlHierarchy() { }
		public virtual void PrepareControlHierarchy() { }

		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			PrepareControlHierarchy();
			RegisterScripts(this.Page);
		}

		protected override void Render(HtmlTextWriterEx writer) {
			if(DesignTime)
				PrepareControlHierarchy();
		}

		protected void RenderStyleAttributes(HtmlTextWriter writer) {
			if(Owner != null && UseOwnerStyleAttributes) {
				foreach(string style in Owner.Style.Keys)
					writer.AddStyleAttribute(style, Owner.Style[style]);
			}
		}
		#endregion
	}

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
