namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Web.Caching;
	using System.Collections;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Reflection;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Globalization;
	using System.IO;
	using System.Security.Principal;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxDataControls.Design;

	[Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlDesignerBase))]
	public abstract class ASPxWebControlBase : WebControl, ICallBackListener {


		Browser browser = null;
		bool initialized = false;
		int propertyChangedLock = 0;
		int updatePropertyLock = 0;

		ASPxLookAndFeelController lookAndFeelController = null;
		bool lookAndFeelControllerChanged = true;


		protected bool fLayoutLoading = false;
		protected bool fLayoutSaving = false;

		string localImageFilesPath = "";
		string localScriptFilesPath = "";

		protected readonly string messageTemplate = 
			@"<table cellpadding=4 cellspacing=0 height=24px style=""font:messagebox;color:buttontext;background-color:buttonface;"
			+ @"border: solid 1px;border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow"">"
			+ @" <tr><td>{0}</td></tr></table>";
			
		public ASPxWebControlBase(): base() {}


		#region Layout & AutoFormat
		public void LoadLayout(Stream stream) {
			BeforeLoadLayout();
			try {
				LayoutSerializer serializer = new LayoutSerializer(SerializerType.Layouts);
				BeginPropertyChanged();
				try {
					serializer.Restore(this, stream);
				} finally {
					EndPropertyChanged();
					PropertyChanged("ID");
				}
			} finally {
				AfterLoadLayout();
			}
		}

		public void LoadLayout(string fileName) {
			FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			try {
				LoadLayout(stream);
				stream.Flush();
			} finally {
				stream.Close();
			}
		}

		public void SaveLayout(Stream stream) {
			BeforeSaveLayout();
			try {
				LayoutSerializer serializer = new LayoutSerializer(SerializerType.Layouts);
				serializer.Save(this, stream);
			} finally {
				AfterSaveLayout();
			}
		}

		public void SaveLayout(string fileName) {
			FileStream stream = new FileStream(fileName, FileMode.Create);
			try {
				SaveLayout(stream);
				stream.Flush();
			} finally {
				stream.Close();
			}
		}

		#endregion

		#region Files & Path

		protected bool IsLocalProject() {
			if (!DesignTime) {
				if (GetRequest() == null) return false;
				return Utils.IsLocalProject(GetRequest());
			}
			return false;
		}
		
		protected string GetLocalImageFilesPath() {
			if (localImageFilesPath == "") {
				localImageFilesPath = Utils.GetLocalImageFilesPath();
			}
			return localImageFilesPath;
		}

		protected string GetLocalScriptFilesPath() {
			if (localScriptFilesPath == "") {
				localScriptFilesPath = Utils.GetLocalScriptFilesPath();
			}
			return localScriptFilesPath;
		}

		protected internal virtual string GetVirtualImageFilesPath() {
			return @"/ASPxGrid_v6_2/Images/";
		}

		protected internal virtual string GetVirtualScriptFilesPath() {
			return @"/ASPxGrid_v6_2/Scripts/";
		}

		protected internal string GetImageFilesPath() {
			string path = GetVirtualImageFilesPath();
			if (IsLocalProject() && path.IndexOf(@"/ASPxGrid_v6_2/Images/") > -1) {
				path = path.Replace(@"/ASPxGrid_v6_2/Images/", GetLocalImageFilesPath());
				path = path.Replace("/", "\\");
			}
			return path;
		}

		protected internal string GetScriptFilesPath() {
			string path = GetVirtualScriptFilesPath();
			if (IsLocalProject() && path.IndexOf(@"/ASPxGrid_v6_2/Scripts/") > -1) {
				path = path.Replace(@"/ASPxGrid_v6_2/Scripts/", GetLocalScriptFilesPath());
				path = path.Replace("/", "\\");
			}
			return path;
		}

		protected bool IsDefaultImagePath(string path, string defaultPath) {
			return GetImageFullName(path, defaultPath, false) == @"/ASPxGrid_v6_2/Images/" + defaultPath;
		}

		protected internal string GetImageFullName(string name, string defaultName, bool forScript) {
			if (name == defaultName && name != null && name != "") {
				name = GetImageFilesPath() + name;
			}
			if (forScript && name != null) {
				name = name.Replace(@"\", @"\\");
			}
			return ResolveUrl(name);
		}

		#endregion

		#region LookAndFeelController
		protected void ResetLookAndFeelController() {
			lookAndFeelControllerChanged = true;
			lookAndFeelController = null;
		}

		
		protected virtual ASPxLookAndFeelController FindLookAndFeelController() {
			return FindLookAndFeelControllerInControl(GetPage());
		}
		
		protected ASPxLookAndFeelController FindLookAndFeelControllerInControl(Control control) {
			if (control == null || !control.HasControls()) return null;
			for (int i = 0; i < control.Controls.Count; i++) {
				ASPxLookAndFeelController res = control.Controls[i] as ASPxLookAndFeelController;
				if (res != null && res != this && res.IsValid()) return res;
			}
			for (int i = 0; i < control.Controls.Count; i++) {
				if (control.Controls[i] is ASPxWebControl) continue;
				ASPxLookAndFeelController res = FindLookAndFeelControllerInControl(control.Controls[i]);
				if (res != null && res != this && res.IsValid()) return res;
			}
			return null;
		}

		#endregion

		protected override void OnInit(EventArgs e) {
			initialized = true;
			base.OnInit(e);
		}

		protected override void OnPreRender(EventArgs e) {
			base.OnPreRender(e);
			if (IsVisible()) OnPreRenderInternal(e);
		}

		protected virtual void OnPreRenderInternal(EventArgs e) { }


		#region Rendering
		

		protected override void Render(HtmlTextWriter writer) {
			if (IsServerFormRequired() && NeedVerifyRenderingInServerForm()) {
				if (Page != null) Page.VerifyRenderingInServerForm(this);
			}
			if (IsBrowserSupported()) {
				HtmlTextWriterEx writerEx = new HtmlTextWriterEx(((HtmlTextWriter)writer).InnerWriter);
				Render(writerEx);
			} else {
				string messageInfo = string.Format("Sorry, this browser isn't currently supported by the <span style=\"font-weight:bold\">{0}</span> control.", GetType().Name);
				writer.Write(string.Format(messageTemplate, messageInfo));
			}
		}

		protected virtual void Render(HtmlTextWriterEx writer) {}
		

		protected virtual bool IsServerFormRequired() {
			return true;
		}

		protected virtual bool IsBrowserSupported() {
		}
		#endregion
		
		#region Site & Page & Context & Request 
		protected ISite GetSite() {
			Control current = this;
			while (current.Site == null) {
				if (current.Parent == null) break;
				current = current.Parent;
			}
			return current.Site;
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
		#endregion

		protected virtual Browser GetBrowser() {
			if (browser == null) {
				if (!DesignTime) {
					if (GetRequest() != null && GetRequest().UserAgent != null)
						browser = new Browser(GetRequest().UserAgent);
					else browser = new Browser(BrowserType.Unknown);
				}
				else browser = new Browser(BrowserType.IE6);
			}
			return browser;
		}

		protected internal virtual CultureInfo GetCurrentCulture() {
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
				IComponentChangeService changeService = GetSite().GetService(typeof(IComponentChangeService)) as IComponentChangeService;
				changeService.OnComponentChanged(obj, (MemberDescriptor)TypeDescriptor.GetProperties(obj)[propName], oldValue, newValue);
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
			if( updatePropertyLock>0 || !Initialized) return;
			BeginUpdateProperty();
			try {
				PropertyDescriptor propDescr = TypeDescriptor.GetProperties(obj)[propName];
				if(propDescr != null) {
					object oldValue = propDescr.GetValue(obj);
					if (!object.Equals(oldValue, value)) {
						propDescr.SetValue(obj, value);
						obj.PropertyChanged(obj, propName, oldValue, value);
					}
				}
			} finally {
				EndUpdateProperty();
			}
		}

		private object GetPropertyValue(string propName) {
			if( Initialized ) {
				PropertyDescriptor propDescr = TypeDescriptor.GetProperties(this)[propName];
				if(propDescr != null) {
					return propDescr.GetValue(this);
				}
			}
			return null;
		}

		protected void UpdateControlsProperty(Type type, string propName, object value) {
			UpdateControlsProperty(GetPage(), type, propName, value);
		}

		private void UpdateControlsProperty(Control control, Type type, string propName, object value) {
			if (updatePropertyLock != 0 || !Initialized || control == null || !control.HasControls()) return;
			for (int i = 0; i < control.Controls.Count; i++) {
				Control current = control.Controls[i];
				if (current == this) continue;
				if (current.GetType() == type || current.GetType().IsSubclassOf(type)) {
					ASPxWebControlBase controlToUp = current as ASPxWebControlBase;
					if (controlToUp != null) controlToUp.UpdateProperty(propName, value);
				} else {
					if (current is ASPxWebControl) continue;
					UpdateControlsProperty(current, type, propName, value);
				}
			}
		}

		protected void AssignPropertyValues(Type type, string[] propNames) {
			AssignPropertyValues(GetPage(), type, propNames);
		}

		private bool AssignPropertyValues(Control control, Type type, string[] propNames) {
			if (!Initialized || control == null || !control.HasControls()) return false;
			for (int i = 0; i < control.Controls.Count; i++) {
				Control current = control.Controls[i];
				if (current == this) continue;
				if (current.GetType() == type || current.GetType().IsSubclassOf(type)) {
					ASPxWebControlBase controlToGet = current as ASPxWebControlBase;
					if (controlToGet != null && controlToGet.Initialized) {
						for (int j = 0; j < propNames.Length; j++)
							UpdateProperty(propNames[j], controlToGet.GetPropertyValue(propNames[j]));
						return true;
					}
				}
				else {
					if (current is ASPxWebControl) continue;
					bool res = AssignPropertyValues(current, type, propNames);
					if (res) return true;
				}
			}
			return false;
		}

		#region Visible & ChildOf
		protected internal virtual bool IsVisible() {
			return DevExpress.Web.ASPxDataControls.Internal.Utils.IsVisible(this);
		}

		protected internal virtual  bool IsChildOf(Control control) {
			return DevExpress.Web.ASPxDataControls.Internal.Utils.IsChildOf(this, control);
		}

		#endregion

		#region Loading/Saving & Layout/AutoFormat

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

		#endregion
		
		#region EventHandlers
		private void OnUseClientLocaleChanged() {
			UpdateControlsProperty(typeof(ASPxWebControlBase), "UseClientLocale", UseClientLocale);
		}

		#endregion

		#region Alternate ViewState

		protected object GetObjectProperty(string key, object defaultValue) {
			return Utils.GetObjectProperty(ViewState, key, defaultValue);
		}

		protected void SetObjectProperty(string key, object defaultValue, object value) {
			Utils.SetObjectProperty(ViewState, key, defaultValue, value);
		}
		
		protected object GetEnumProperty(string key, object defaultValue) {
			return Utils.GetEnumProperty(ViewState, key, defaultValue);
		}
		
		protected void SetEnumProperty(string key, object defaultValue, object value) {
			Utils.SetEnumProperty(ViewState, key, defaultValue, value);
		}
		
		protected bool GetBooleanProperty(string key, bool defaultValue) {
			return Utils.GetBooleanProperty(ViewState, key, defaultValue);
		}
		
		protected void SetBooleanProperty(string key, bool defaultValue, bool value){
			Utils.SetBooleanProperty(ViewState, key, defaultValue, value);
		}
		
		protected string GetStringProperty(string key, string defaultValue){
			return Utils.GetStringProperty(ViewState, key, defaultValue);
		}
		
		protected void SetStringProperty(string key, string defaultValue, string value){
			Utils.SetStringProperty(ViewState, key, defaultValue, value);
		}
		
		protected int GetIntProperty(string key, int defaultValue) {
			return Utils.GetIntProperty(ViewState, key, defaultValue);
		}
		
		protected void SetIntProperty(string key, int defaultValue, int value){
			Utils.SetIntProperty(ViewState, key, defaultValue, value);
		}

		protected decimal GetDecimalProperty(string key, decimal defaultValue) {
			return Utils.GetDecimalProperty(ViewState, key, defaultValue);
		}

		protected void SetDecimalProperty(string key, decimal defaultValue, decimal value) {
			Utils.SetDecimalProperty(ViewState, key, defaultValue, value);
		}
		
		protected Unit GetUnitProperty(string key, Unit defaultValue) {
			return Utils.GetUnitProperty(ViewState, key, defaultValue);
		}
		
		protected void SetUnitProperty(string key, Unit defaultValue, Unit value){
			Utils.SetUnitProperty(ViewState, key, defaultValue, value);
		}
		
		protected Color GetColorProperty(string key, Color defaultValue) {
			return Utils.GetColorProperty(ViewState, key, defaultValue);
		}
		
		protected void SetColorProperty(string key, Color defaultValue, Color value){
			Utils.SetColorProperty(ViewState, key, defaultValue, value);
		}
		

		#endregion
		

		[DefaultValue(false)
#if !SL
	, ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
#endif
]
		[Category("Behavior")]
		[Description("Gets or sets a value that specifies whether culture-specific operations use the server or client machine's locale.")]
		public bool UseClientLocale {
			get { return GetBooleanProperty("UseClientLocale", false); }
			set {
				SetBooleanProperty("UseClientLocale", false, value);
				OnUseClientLocaleChanged();
			}
		}

		#region Properties
#if !SL
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
#endif
		public string RenderID {
			get { return GetRenderID(); }
		}

#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		public string ScriptID {
			get { return GetScriptID(); }
		}


#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		public DevExpress.Web.ASPxDataControls.Browser Browser {
			get { return GetBrowser(); }
		}
		
#if !SL
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
#endif
		public bool Initialized {
			get { return initialized; }
		}
		
#if !SL
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
#endif
		public bool DesignTime {
			get { return GetDesignTime(); }
		}

#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected internal System.Web.UI.Page PageInternal {
			get { return GetPage(); }
		}
		
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected internal ASPxLookAndFeelController LookAndFeelControllerInternal {
			get {
				if (lookAndFeelControllerChanged) {
					lookAndFeelController = FindLookAndFeelController();
					lookAndFeelControllerChanged = false;
				}
				return lookAndFeelController;
			}
		}
		
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected bool IsNetscape {
			get { return Browser.BrowserType == BrowserType.Netscape7 || Browser.BrowserType == BrowserType.Netscape6 || Browser.BrowserType == BrowserType.Mozilla; }
		}
		
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected bool IsOpera {
			get { return Browser.BrowserType == BrowserType.Opera; }
		}
		
		
#if !SL
	[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
#endif
		protected bool IsIE {
			get { return Browser.BrowserType == BrowserType.IE6; }
		}
		



		#endregion
	}
}
