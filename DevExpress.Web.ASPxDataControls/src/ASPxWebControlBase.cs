using System;

using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	public abstract class ASPxWebControlBase : WebControl, ICallBackListener {

		protected ASPxWebControlBase() {}

		private Browser browser = null;
		private bool initialized = false;

		private int propertyChangedLock = 0;
		private int updatePropertyLock = 0;

		private ASPxLookAndFeelController lookAndFeelController = null;
		private bool lookAndFeelControllerChanged = true;

		protected bool fLayoutLoading = false;
		protected bool fLayoutSaving = false;
		string callBackId = "";
		string callBackParam = "";
		protected bool fVerifyRenderingInServerForm = true;
		protected bool fAutoFormatLoading = false;

		private string localImageFilesPath = "";
		private string localScriptFilesPath = "";

		protected readonly string messageTemplate 
			= "<table cellpadding=4 cellspacing=0 height=24px " +
			"style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;" +
			"border-top-color:buttonhighlight;border-left-color:buttonhighlight;" +
			"border-bottom-color:buttonshadow;border-right-color:buttonshadow\"> " +
			"<tr><td>{0}</td></tr></table>";

		[Description("Gets or sets a value that specifies whether culture-specific operations use the server or client machine's locale."),
		Category("Behavior"), DefaultValue(false), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool UseClientLocale {
			get { return GetBooleanProperty("UseClientLocale", false); }
			set {
				SetBooleanProperty("UseClientLocale", false, value);
				OnUseClientLocaleChanged();
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string RenderID { get { return GetRenderID(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string ScriptID { get { return GetScriptID(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public Browser Browser { get { return GetBrowser(); } }

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool Initialized { get { return initialized; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool DesignTime { get { return GetDesignTime(); } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal Page PageInternal { get { return GetPage(); } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal ASPxLookAndFeelController LookAndFeelControllerInternal {
			get { 
				if (lookAndFeelControllerChanged) {
					lookAndFeelController = FindLookAndFeelController();
					lookAndFeelControllerChanged = false;
				}
				return lookAndFeelController; 
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsNetscape {
			get { return this.Browser.BrowserType == BrowserType.Netscape7 || 
							this.Browser.BrowserType == BrowserType.Netscape6 ||
							this.Browser.BrowserType == BrowserType.Netscape4 ||
							this.Browser.BrowserType == BrowserType.Mozilla; }
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsNetscape4 { get { return this.Browser.BrowserType == BrowserType.Netscape4;  } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsNetscape6 { get { return this.Browser.BrowserType == BrowserType.Netscape6; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsNetscapeUpLevel { get { return IsNetscape && ! IsNetscape4; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsOpera { get { return this.Browser.BrowserType == BrowserType.Opera; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsIE { get { return this.Browser.BrowserType == BrowserType.IE6 || 
										 this.Browser.BrowserType == BrowserType.IE4; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsIE4 { get { return this.Browser.BrowserType == BrowserType.IE4; } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected bool IsIEUpLevel { get { return this.Browser.BrowserType == BrowserType.IE6; } }
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected bool IsSafari {
			get { return Browser.BrowserType == BrowserType.Safari; }
		}
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected internal bool EnableCallBacksInternal {
			get { return GetBooleanProperty("EnableCallBacksInternal", false); }
			set { SetBooleanProperty("EnableCallBacksInternal", false, value); }
		}
		
		// layouts
		public void LoadLayout(System.IO.Stream stream) {
			BeforeLoadLayout();
			try {
				LayoutSerializer layoutSaver = new LayoutSerializer(SerializerType.Layouts);
				BeginPropertyChanged();
				try {
					layoutSaver.Restore(this, stream);
				}
				finally {
					EndPropertyChanged();
					PropertyChanged("ID");
				}
			}
			finally {
				AfterLoadLayout();
			}
		}

		public void LoadLayout(string fileName) {
			System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read);
			try {
				LoadLayout(stream);
				stream.Flush();
			}
			finally {
				stream.Close();
			}
		}

		public void SaveLayout(System.IO.Stream stream) {
			BeforeSaveLayout();
			try {
				LayoutSerializer layoutSaver = new LayoutSerializer(SerializerType.Layouts);
				layoutSaver.Save(this, stream);
			}
			finally {
				AfterSaveLayout();
			}
		}

		public void SaveLayout(string fileName) {
			System.IO.FileStream stream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
			try {
				SaveLayout(stream);
				stream.Flush();
			}
			finally {
				stream.Close();
			}
		}

		public static void About() {
			Design.WinControls.Utils.About.AboutSN.Show("ASPxGrid and Editors", typeof(ASPxWebControlBase), new int[] {111, 112});
		}

		protected bool IsLocalProject() {
			if (!DesignTime) {
				if (GetRequest() == null) return false;
				return Internal.Utils.IsLocalProject(GetRequest());
			}
			return false;
		}

		protected string GetLocalImageFilesPath() {
			if (localImageFilesPath == "")
				localImageFilesPath = Internal.Utils.GetLocalImageFilesPath();
			return localImageFilesPath;
		}

		protected string GetLocalScriptFilesPath() {
			if (localScriptFilesPath == "")
				localScriptFilesPath = Internal.Utils.GetLocalScriptFilesPath();
			return localScriptFilesPath;
		}

		protected internal virtual string GetVirtualImageFilesPath() { return "/dxWebControls/Images/"; }

		protected internal virtual string GetVirtualScriptFilesPath() { return "/dxWebControls/Scripts/"; }

		protected internal string GetImageFilesPath() {
			string path = GetVirtualImageFilesPath();
			if (IsLocalProject() && path.IndexOf("/dxWebControls/Images/") > -1) {
				path = path.Replace("/dxWebControls/Images/", GetLocalImageFilesPath());
				path = path.Replace("/", "\\");
			}
			return path; 
		}

		protected internal string GetScriptFilesPath() {
			string path = GetVirtualScriptFilesPath();
			if (IsLocalProject() && path.IndexOf("/dxWebControls/Scripts/") > -1) {
				path = path.Replace("/dxWebControls/Scripts/", GetLocalScriptFilesPath());
				path = path.Replace("/", "\\");
			}
			return path; 
		}

		protected bool IsDefaultImagePath(string path, string defaultPath) {
			return GetImageFullName(path, defaultPath, false) == "/dxWebControls/Images/" + defaultPath;
		}

		protected internal string GetImageFullName(string name, string defaultName) {
			return GetImageFullName(name, defaultName, false);
		}
		protected internal string GetImageFullName(string name, string defaultName, bool forScript) {
			if (name == defaultName && name != null && name != "") {
				name = GetImageFilesPath() + name;
			}
			if (forScript && name != null)
				name = name.Replace("\\", "\\\\");
			return name;

		}

		protected void ResetLookAndFeelController() {
			lookAndFeelControllerChanged = true;
			lookAndFeelController = null;
		}

		protected virtual ASPxLookAndFeelController FindLookAndFeelController() {
			return FindLookAndFeelControllerInControl(GetPage());
		}

		protected ASPxLookAndFeelController FindLookAndFeelControllerInControl(Control control) {
			if (control == null) return null;
			for (int i = 0; i < control.Controls.Count; i++) {
				ASPxLookAndFeelController lookAndFeelController = control.Controls[i] as ASPxLookAndFeelController;
				if (lookAndFeelController != null && lookAndFeelController != this && lookAndFeelController.IsValid())
					return lookAndFeelController;
			}
			for (int i = 0; i < control.Controls.Count; i++) {
				if (! (control.Controls[i] is ASPxWebControl)) {
					ASPxLookAndFeelController lookAndFeelController = FindLookAndFeelControllerInControl(control.Controls[i]);
					if (lookAndFeelController != null && lookAndFeelController != this && lookAndFeelController.IsValid()) 
						return lookAndFeelController;
				}
			}
			return null;
		}

		// events
		protected override void OnInit(EventArgs e) {
			initialized = true;
			base.OnInit(e);
			InitInternal();
			callBackId = GetRequestParam("__ASPxCallBackID");
			callBackParam = GetRequestParam("__ASPxCallBackAction");
			if (IsCallBack())
				CheckCallBackDataBind();
		}

		protected virtual void CheckCallBackDataBind() {}

		#region Initialize
		
		protected virtual void InitInternal() {
			if (DesignTime)
				AssignPropertyValues(typeof(ASPxWebControlBase), new string[] {"UseClientLocale"});
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			LoadInternal();
		}

		protected virtual void LoadInternal() {
			if (!DesignTime)
				AssignPropertyValues(typeof(ASPxWebControlBase), new string[] {"UseClientLocale"});
		}

		#endregion

		protected override void OnPreRender(EventArgs e) {
			if (IsCallBack() && !IsCallBackProcessing()) {
				ASPxWebControlBase sender = GetCallBackSender();
				if (sender != null) {
					SetCallBackProcessing(true);
					GetPage().Response.Write("$!$" + sender.GetCallBackContext(callBackParam));
					SetCallBackProcessing(false);
					GetPage().Response.End();
				}
			} 
			base.OnPreRender(e);
			if (Visible) OnPreRenderInternal(e);
		}

		protected virtual void OnPreRenderInternal(EventArgs e) {

		}

		// render
		protected override void Render(HtmlTextWriter writer) {
			if (IsServerFormRequired() && NeedVerifyRenderingInServerForm() && Page != null)
				Page.VerifyRenderingInServerForm(this);
			if (IsBrowserSupported()) {
				HtmlTextWriterEx htmlTextWriter = new HtmlTextWriterEx(writer.InnerWriter);
				Render(htmlTextWriter);
			}
			else {			
				string message = string.Format("Sorry, this browser isn't currently supported by the <span style=\"font-weight:bold\">{0}</span> control.", GetType().Name);
				writer.Write(string.Format(messageTemplate, message));
			}
		}

		protected virtual void Render(HtmlTextWriterEx writer) { }
		protected internal virtual bool NeedVerifyRenderingInServerForm() {
			return fVerifyRenderingInServerForm && !IsCallBack();
		}

		public void RenderControl(HtmlTextWriter writer, bool verifyRenderingInServerForm) {
			fVerifyRenderingInServerForm = verifyRenderingInServerForm;
			base.RenderControl(writer);
			fVerifyRenderingInServerForm = true;
		}

		protected virtual bool IsServerFormRequired() { return true; }

		protected virtual bool IsBrowserSupported() { 
			return IsIE || IsNetscape || IsOpera || IsSafari;
		}

		protected ISite GetSite() {
			Control control = this;
			while (control.Site == null) {
				if (control.Parent == null) break;
				control = control.Parent;
			}
			return control.Site;
		}

		protected virtual Page GetPage() {
			return Page;
		}

		protected virtual HttpRequest GetRequest() {
			if (Context == null) return null;
			return Context.Request;
		}

		protected internal string GetRequestParam(string key) {
			if (GetRequest() == null) return null;
			return GetRequest().Params[key];
		}

		protected virtual Browser GetBrowser() {
			if (browser == null) {
				if (!DesignTime) {
					if (GetRequest() != null)
						browser = new Browser(GetRequest().UserAgent);
					else browser = new Browser(BrowserType.Unknown);
				}
				else browser = new Browser(DevExpress.Web.ASPxDataControls.BrowserType.IE6);
			}
			return browser;
		}

		protected internal virtual System.Globalization.CultureInfo GetCurrentCulture() {
			return System.Globalization.CultureInfo.CurrentCulture;
		}

		protected virtual bool GetDesignTime() { 
			return GetSite() != null; 
		}

		protected virtual string GetRenderID() { 
			return UniqueID; 
		}

		protected virtual string GetScriptID() { 
			return ClientID; 
		}

		//props
		protected internal void BeginPropertyChanged() {
			propertyChangedLock++;
		}

		protected internal void EndPropertyChanged() {
			propertyChangedLock--;
		}

		protected internal void PropertyChanged(string propName) {
			PropertyChanged(this, propName, null, null);			
		}

		protected internal void PropertyChanged(object obj, string propName, object oldValue, object newValue) {
			if (propertyChangedLock > 0 || !Initialized) return;
			if (GetSite() != null) {
				System.ComponentModel.Design.IComponentChangeService componentChangeService = 
					GetSite().GetService(typeof(System.ComponentModel.Design.IComponentChangeService)) as System.ComponentModel.Design.IComponentChangeService;
				componentChangeService.OnComponentChanged(obj, TypeDescriptor.GetProperties(obj)[propName], oldValue, newValue);
			}
		}

		protected internal void BeginUpdateProperty() {
			updatePropertyLock++;
		}

		protected internal void EndUpdateProperty() {
			updatePropertyLock--;
		}

		protected internal void UpdateProperty(string propName, object value) {
			UpdateProperty(this, propName, value);
		}

		protected internal void UpdateProperty(ASPxWebControlBase obj, string propName, object value) {
			if (updatePropertyLock > 0 || !Initialized) return;
			BeginUpdateProperty();
			try {
				System.ComponentModel.PropertyDescriptor propertyDescr = TypeDescriptor.GetProperties(obj)[propName];
				if (propertyDescr != null) {
					object oldValue = propertyDescr.GetValue(obj);
					if (!object.Equals(oldValue, value)) {
						propertyDescr.SetValue(obj, value);
						obj.PropertyChanged(obj, propName, oldValue, value);
					}
				}
			}
			finally {
				EndUpdateProperty();
			}
		}

		private object GetPropertyValue(string propName) {
			if (Initialized) {
				System.ComponentModel.PropertyDescriptor propertyDescr = TypeDescriptor.GetProperties(this)[propName];
				if (propertyDescr != null)
					return propertyDescr.GetValue(this);
			}
			return null;
		}

		protected void UpdateControlsProperty(Type type, string propName, object value) {
			UpdateControlsProperty(GetPage(), type, propName, value);
		}

		private void UpdateControlsProperty(Control control, Type type, string propName, object value) {
			if (updatePropertyLock == 0 && Initialized && control != null) {
					for (int i = 0; i < control.Controls.Count; i++) {
						Control ctrl = control.Controls[i];
						if (ctrl != this) {
							if (ctrl.GetType() == type || ctrl.GetType().IsSubclassOf(type)) {
								ASPxWebControlBase editCtrl = ctrl as ASPxWebControlBase;
								if (editCtrl != null) {
									editCtrl.UpdateProperty(propName, value);
								}
							}
							else {
								if (!(ctrl is ASPxWebControl))
									UpdateControlsProperty(ctrl, type, propName, value);
							}
						}
					}
			}
		}

		protected void AssignPropertyValues(Type type, string[] propNames) {
			AssignPropertyValues(GetPage(), type, propNames);
		}

		private bool AssignPropertyValues(Control control, Type type, string[] propNames) {
			if (Initialized && control != null) {
				for (int i = 0; i < control.Controls.Count; i++) {
					Control ctrl = control.Controls[i];
					if (ctrl != this) {
						if (ctrl.GetType() == type || ctrl.GetType().IsSubclassOf(type)) {
							ASPxWebControlBase editCtrl = ctrl as ASPxWebControlBase;
							if (editCtrl != null && editCtrl.Initialized) {
								for (int j = 0; j < propNames.Length; j++)
									UpdateProperty(propNames[j], editCtrl.GetPropertyValue(propNames[j]));
								return true;
							}
						}
						else {
							if (!(ctrl is ASPxWebControl) && AssignPropertyValues(ctrl, type, propNames))
								return true;
						}
					}
				}
			}
			return false;
		}

		public virtual bool IsVisible() {
			Control control = this;
			while (control != null) {
				if (!control.Visible)
					return false;
				control = control.Parent;
			}
			return true;
		}

		public virtual bool IsChildOf(Control control) {
			Control parent = Parent;
			while (parent != null) {
				if (parent == control) return true;
				parent = parent.Parent;
			}
			return false;
		}

		protected virtual void BeforeLoadAutoFormat() {
			fAutoFormatLoading = true;
		}
		
		protected virtual void AfterLoadAutoFormat() {
			fAutoFormatLoading = false;
		}
		// for layouts
		protected virtual void AfterLoadLayout() {
			fLayoutLoading = false;
		}

		protected virtual void AfterSaveLayout() {
			fLayoutSaving = false;
		}

		protected virtual void BeforeLoadLayout() {
			fLayoutLoading = true;
		}

		protected virtual void BeforeSaveLayout() {
			fLayoutSaving = true;
		}

		private void OnUseClientLocaleChanged() {
			UpdateControlsProperty(typeof(ASPxWebControlBase), 
				"UseClientLocale", UseClientLocale);
		}

		protected object GetObjectProperty(string key, object defaultValue) {
			return Internal.Utils.GetObjectProperty(ViewState, key, defaultValue);
		}

		protected void SetObjectProperty(string key, object defaultValue, object value) {
			Internal.Utils.SetObjectProperty(ViewState, key, defaultValue, value);
		}


		protected object GetEnumProperty(string key, object defaultValue) {
			return Internal.Utils.GetEnumProperty(ViewState, key, defaultValue);
		}

		protected void SetEnumProperty(string key, object defaultValue, object value) {
			Internal.Utils.SetEnumProperty(ViewState, key, defaultValue, value);
		}

		protected bool GetBooleanProperty(string key, bool defaultValue) {
			return Internal.Utils.GetBooleanProperty(ViewState, key, defaultValue);
		}

		protected void SetBooleanProperty(string key, bool defaultValue, bool value) {
			Internal.Utils.SetBooleanProperty(ViewState, key, defaultValue, value);
		}

		protected string GetStringProperty(string key, string defaultValue) {
			return Internal.Utils.GetStringProperty(ViewState, key, defaultValue);
		}
		
		protected void SetStringProperty(string key, string defaultValue, string value) {
			Internal.Utils.SetStringProperty(ViewState, key, defaultValue, value);
		}

		protected int GetIntProperty(string key, int defaultValue) {
			return Internal.Utils.GetIntProperty(ViewState, key, defaultValue);
		}

		protected void SetIntProperty(string key, int defaultValue, int value) {
			Internal.Utils.SetIntProperty(ViewState, key, defaultValue, value);
		}

		protected decimal GetDecimalProperty(string key, decimal defaultValue) {
			return Internal.Utils.GetDecimalProperty(ViewState, key, defaultValue);
		}

		protected void SetDecimalProperty(string key, decimal defaultValue, decimal value) {
			Internal.Utils.SetDecimalProperty(ViewState, key, defaultValue, value);
		}

		protected Unit GetUnitProperty(string key, Unit defaultValue) {
			return Internal.Utils.GetUnitProperty(ViewState, key, defaultValue);
		}

		protected void SetUnitProperty(string key, Unit defaultValue, Unit value) {
			Internal.Utils.SetUnitProperty(ViewState, key, defaultValue, value);
		}

		protected Color GetColorProperty(string key, Color defaultValue) {
			return Internal.Utils.GetColorProperty(ViewState, key, defaultValue);
		}

		protected void SetColorProperty(string key, Color defaultValue, Color value) {
			Internal.Utils.SetColorProperty(ViewState, key, defaultValue, value);
		}
		protected bool IsCallBack() {
			return callBackId != null && callBackId != "";
		}
		
		protected bool IsCallBackProcessing() {
			return !DesignTime && HttpContext.Current.Items["__ASPxCallBackProcessing"] != null;
		}

		protected void SetCallBackProcessing(bool value) {
			if (!DesignTime) {
				if (value) Context.Items.Add("__ASPxCallBackProcessing", "true");
				else Context.Items.Remove("__ASPxCallBackProcessing");
			}
		}

		protected ASPxWebControlBase GetCallBackSender() {
			if (callBackId != null && callBackId != "") 
				return GetPage().FindControl(callBackId) as ASPxWebControlBase;
			return null;
		}

		protected ArrayList GetCallBackListeners() {
			ArrayList listeners = new ArrayList();
			AddCallBackListeners(listeners);
			if (listeners.IndexOf(this) > -1) listeners.Remove(this);
			return listeners;
		}

		protected void CallBackPreRender() {
			((ICallBackListener)this).PreRender();
			ArrayList controls = GetCallBackListeners();
			for (int i = 0; i < controls.Count; i++) {
				ICallBackListener listener = controls[i] as ICallBackListener;
				if (listener != null) listener.PreRender();
			}
		}

		protected string GetCallBackCreateCallBackScript(ICallBackListener listener) {
			string script = "";
			HashAttributeCollection hashScripts = new HashAttributeCollection();
			listener.AddCreateClientScript(hashScripts);
			for (int i = 0; i < hashScripts.Count; i++) {
				string key = hashScripts[i];
				script += hashScripts[key];
			}
			return script;
		}

		protected string GetCallBackResult(ICallBackListener listener) {
			System.IO.StringWriter swriter = new System.IO.StringWriter();
			HtmlTextWriter writer = new HtmlTextWriter(swriter);
			listener.Render(writer);
			return listener.CallBackID + "$Lb$" + swriter.ToString() + "$Lb$" + GetCallBackCreateCallBackScript(listener);
		}

		protected string GetCallBackResult() {
			string result = GetCallBackResult(this);
			ArrayList controls = GetCallBackListeners();
			for (int i = 0; i < controls.Count; i++) {
				ICallBackListener listener = controls[i] as ICallBackListener;
				if (listener != null) result += "$Ls$" + GetCallBackResult(listener);
			}
			return result;
		}

		protected internal string GetCallBackContext(string args) {
			ProcessPostBack(args);
			CallBackPreRender();
			return GetCallBackResult();
		}

		protected virtual bool IsCallBacksEnabled() {
			return false;
		}

		protected void AddCallBackListener(ArrayList listeners, ICallBackListener listener) {
			if (listener != null && listeners.IndexOf(listener) < 0) {
				listeners.Add(listener);
				listener.AddCallBackListeners(listeners);
			}
		}

		protected virtual void AddCallBackListeners(ArrayList listeners) {}

		protected virtual void ProcessPostBack(string args) {}

		protected void AddCreateClientScript(HashAttributeCollection scripts, Control control) {
			for (int i = 0; i < control.Controls.Count; i++) {
				if (control.Controls[i] is ICallBackListener) (control.Controls[i] as ICallBackListener).AddCreateClientScript(scripts);
				else AddCreateClientScript(scripts, control.Controls[i]);
			}
		}

		protected virtual void AddCreateClientScript(HashAttributeCollection scripts) {
			AddCreateClientScript(scripts, this);
		}

		string ICallBackListener.CallBackID {
			get { return RenderID; }
		}

		bool ICallBackListener.CallBacksEnabled {
			get { return IsCallBacksEnabled(); }
		}

		void ICallBackListener.AddCallBackListeners(ArrayList listeners) {
			AddCallBackListeners(listeners);
		}

		void ICallBackListener.AddCreateClientScript(HashAttributeCollection scripts) {
			AddCreateClientScript(scripts);
		}

		void ICallBackListener.ProcessPostBack(string args) {
			ProcessPostBack(args);
		}

		void ICallBackListener.PreRender() {
			MethodInfo method = typeof(Control).GetMethod("PreRenderRecursiveInternal", BindingFlags.Instance | BindingFlags.NonPublic);
			if (method != null) {
				object[] paramValues = new object[0];
				method.Invoke(this, paramValues);
			}
		}

		void ICallBackListener.Render(HtmlTextWriter writer) {
			RenderControl(writer, false);
		}

		protected override object SaveViewState() {
			EnableCallBacksInternal = IsCallBacksEnabled();
			return base.SaveViewState();
		}
	}	
}
