/*
 * Server-side button control that renders either as a plain HTML input or, when the look-and-feel
 * is not native and the browser is IE, as a span wrapping a composite LookAndFeelButton child.
 * Load and PreRender both call CreateControlHierarchy, which builds the child once and sets
 * fControlsCreated. PrepareControlHierarchy then copies the button's own properties onto that
 * child, or discards the child if rendering has switched to native. During PreRender on supported
 * browsers it registers the postback reference, the button script files and a startup script that
 * constructs the client object. Postbacks return through RaisePostBackEvent, which validates if
 * asked and raises the server Click event, and view state is kept as a two-slot array of base
 * state then LookAndFeel state.
 */
using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls
{
	[
	DefaultEvent("Click"),
	DefaultProperty("Text"),
	ToolboxData("<{0}:ASPxButton runat='server' Text='ASPxButton'></{0}:ASPxButton>"),
	Designer(typeof(ASPxButtonDesigner)),
	ToolboxBitmap(typeof(ASPxButton), "Bitmaps.ASPxButton.bmp"),
	LicenseProvider(typeof(ASPxControlLicenseProvider))
	]
	public class ASPxButton : ASPxWebControl, IClientSideEventsOwner, IPostBackEventHandler {
		#region Static members
		/// <summary>
		/// Client-side class name written into the startup script;
		/// ButtonClientSideEvents.GetClientObjectClass returns this same field.
		/// </summary>
		internal static readonly string ButtonClientScriptObjectClass = "ASPxClientButton";
		/// <summary>
		/// Key for the Click handler in the Events list; lookups match on this object's identity,
		/// not on any value.
		/// </summary>
		private static readonly object EventClick = new object();
		#endregion

		/// <summary>
		/// Format strings for client handler calls, with {0} filled by RenderID; for RenderID "b1"
		/// this gives OnBGetFocus("b1").
		/// </summary>
		protected const string GetFocusProcName = "OnBGetFocus(\"{0}\")";
		protected const string LostFocusProcName = "OnBLostFocus(\"{0}\")";
		protected const string MouseUpProcName = "OnBMouseUp(\"{0}\")";
		protected const string ClickProcName = "ButtonClick(\"{0}\")";

		/// <summary>
		/// Composite child used only for non-native rendering; it is null whenever native rendering
		/// is in effect.
		/// </summary>
		private LookAndFeelButton button = null;
		private ButtonClientSideEvents clientSideEvents = null;
		private LookAndFeel lookAndFeel = null;
		/// <summary>
		/// Set once CreateControlHierarchy has built the children, and cleared by
		/// PrepareControlHierarchy when native rendering takes over and by ControlsHierarchChanged,
		/// so the next CreateControlHierarchy call rebuilds.
		/// </summary>
		protected bool fControlsCreated = false;
		
		[DefaultValue(true), Category("Behavior"),
		Description("Gets or sets a value that specifies whether server-side processing is required for specific predefined user actions."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool AutoPostBack {
			get { return GetBooleanProperty("AutoPostBack", true); }
			set { SetBooleanProperty("AutoPostBack", true, value); }
		}
		[DefaultValue(false), Category("Behavior"),
		Description("Gets or sets a value that specifies whether page validation is performed when this button is clicked. This property is an analogue for the Button.CausesValidation property of a standard Button web control."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool CausesValidation {
			get { return GetBooleanProperty("CausesValidation", false); }
			set { SetBooleanProperty("CausesValidation", false, value); }
		}
		[DefaultValue(false), Category("Behavior"),
		Description("Gets or sets a value indicating whether the button control is the default button on the form."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public bool Default {
			get { return GetBooleanProperty("Default", false); }
			set { 
				SetBooleanProperty("Default", false, value);
				OnDefaultChanged();
			}
		}
		[DefaultValue(""), Bindable(true), Category("Appearance"),
		Description("Gets or sets the URL pointing to the image displayed within the ASPxButton."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string ImageUrl {
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value); }
		}
		[DefaultValue(""), Bindable(true), Category("Appearance"),
		Description("Gets or sets the URL pointing to the image displayed within the hot tracked ASPxButton."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string ImageHotTrackUrl {
			get { return GetStringProperty("ImageHotTrackUrl", ""); }
			set { SetStringProperty("ImageHotTrackUrl", "", value); }
		}
		[DefaultValue(""), Bindable(true), Category("Appearance"),
		Description("Gets or sets the URL pointing to the image displayed within the pressed ASPxButton."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string ImagePressedUrl {
			get { return GetStringProperty("ImagePressedUrl", ""); }
			set { SetStringProperty("ImagePressedUrl", "", value); }
		}
		[DefaultValue(""), Bindable(true), Category("Appearance"),
		Description("Gets or sets the text displayed within the ASPxButton."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}
		[ PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events for the ASPxButton.")]
		public ButtonClientSideEvents ClientSideEvents {
			get {
				// Created on first access; if view-state tracking has already started, the new
				// object must start tracking too, or changes made to it from now on would not be
				// saved.
				if(clientSideEvents == null)
				{
					clientSideEvents = new ButtonClientSideEvents(this);
					if(IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}
		[ PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Category("Appearance"),
		Description("Gets the LookAndFeel object that manages the ASPxButton's appearance. ")]
		public LookAndFeel LookAndFeel {
			get {
				// Lazily created like ClientSideEvents and joins view-state tracking if it has
				// already begun; LoadViewState, SaveViewState and TrackViewState all go through
				// this getter, so they create it when needed.
				if(lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if(IsTrackingViewState)
						((IStateManager) lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}

		public ASPxButton() : base() { }

		#region Events
		[Category("Action"),
		Description("Fires when the button is clicked.")]
		public event EventHandler Click {
			add { Events.AddHandler(EventClick, value); }
			remove { Events.RemoveHandler(EventClick, value); }
		}
		#endregion


		#region Load, PreRender methods

		/// <summary>
		/// The hierarchy is built at load as well as in PreRender; the later call is a no-op while
		/// fControlsCreated stays true.
		/// </summary>
		protected override void LoadInternal() {
			base.LoadInternal();
			CreateControlHierarchy();
		}
		/// <summary>
		/// Default only counts together with AutoPostBack: Default true with AutoPostBack false
		/// gives false, so a native button stays type button and keeps its onclick.
		/// </summary>
		protected virtual bool IsDefault() {
			return Default && AutoPostBack;
		}
		/// <summary>
		/// Turning Default on calls UpdateControlsProperty with typeof(ASPxWebControlBase),
		/// "Default" and false; turning it off calls nothing further.
		/// </summary>
		private void OnDefaultChanged() {
			if(Default)
				UpdateControlsProperty(typeof(ASPxWebControlBase), "Default", false);
		}
		/// <summary>
		/// The key includes RenderID, so each button instance registers its own initialization
		/// script under a separate key.
		/// </summary>
		private string GetStartupScriptKey() {
			return "InitializeButton" + RenderID;
		}
		private string GetStartupScript() {
			return Utils.MakeJavascript(GetCreateClientObjectScript(ScriptID));
		}
		protected internal override string GetClientObjectClass() {
			return ButtonClientScriptObjectClass;
		}
		/// <summary>
		/// Writes a constructor line for the client object, then one assignment only for each
		/// setting that departs from the values assumed here; for example, with Enabled false and
		/// everything else at its default, the output is the constructor line, "x.enabled = false;"
		/// and then the client event script.
		/// </summary>
		private string GetCreateClientObjectScript(string localVarName) {
			StringBuilder result = new StringBuilder();
			result.Append("var " + localVarName + " = new " + GetClientObjectClass() + "(\"" + RenderID + "\");\n");
			if(!AutoPostBack) result.Append(localVarName + ".autoPostBack = false;\n");
			if(CausesValidation) result.Append(localVarName + ".causesValidation = true;\n");
			if(IsDefault()) result.Append(localVarName + ".isDefault = true;\n");
			if(!Enabled) result.Append(localVarName + ".enabled = false;\n");
			if(Focused) result.Append(localVarName + ".focused = true;\n");
			if(!EnableKeyboardProcessing) result.Append(localVarName + ".enableKeyboardProcessing = false;\n");
			result.Append(ClientSideEvents.GetStartupScript(localVarName));
			return result.ToString();
		}
		/// <summary>
		/// Repeats CreateControlHierarchy, a no-op if the hierarchy is already built, then prepares
		/// the child so that properties changed after load reach it. When IsBrowserSupported is
		/// false, no scripts are registered and no client object is created.
		/// </summary>
		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			CreateControlHierarchy();
			PrepareControlHierarchy();
			if(IsBrowserSupported()) {
				ScriptsRegistrator.RegisterPostBackEventReference(GetPage(), this);
				ButtonScriptsRegistrator.RegisterButtonScripts(Page, GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(Page, GetStartupScriptKey(), GetStartupScript());
			}
		}
		#endregion

		#region Render methods
		/// <summary>
		/// Design-time rendering builds and prepares the hierarchy here rather than relying on the
		/// load and PreRender path.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if (DesignTime) {
				CreateControlHierarchy();
				PrepareControlHierarchy();
			}
			// In the non-native path an outer span carries the id and size, and an empty Height or
			// Width is written as 0 instead of being left out.
			if(fControlsCreated && !IsNativeRender()) {
				foreach(string key in Style.Keys)
					writer.AddStyleAttribute(key, Style[key]);
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				if(!Height.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
				else
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0");
				if(!Width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
				else
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0");

				writer.AddStyleAttribute("padding", "1");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "transparent");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
				RenderContents(writer);
				writer.RenderEndTag();
			}
			else
				RenderNative(writer);
		}
		/// <summary>
		/// Native path renders a single input element. A default button becomes type submit with no
		/// onclick, while any other button is type button and calls the ButtonClick script.
		/// </summary>
		protected virtual void RenderNative(HtmlTextWriter writer) {
			foreach(string key in Style.Keys)
				writer.AddStyleAttribute(key, Style[key]);
			GetLookAndFeel().GetActualButtonStyle(this).AddAttributesToRender(writer, this);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, IsDefault() ? "submit" : "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if(!Width.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if(!Height.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if (!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			// Empty AccessKey or ToolTip and a TabIndex of 0 are left out entirely.
			if (AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if (TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if (ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			if(!IsDefault())
				writer.AddAttribute(HtmlTextWriterAttribute.Onclick, GetClickProc());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}
		#endregion

		#region Controls create and prepare methods
		/// <summary>
		/// Runs only while fControlsCreated is false. It clears any old children first; in native
		/// mode it creates no child and leaves button null.
		/// </summary>
		protected virtual void CreateControlHierarchy() {
			if(!fControlsCreated) {
				Controls.Clear();
				if(!IsNativeRender()) {
					button = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.Table, 
						LookAndFeelButtonType.StandaloneButton);
					Controls.Add(button);
					button.CreateControlHierarchy();
				}
				else
					button = null;
				fControlsCreated = true;
			}
		}
		/// <summary>
		/// If IsNativeRender has become true since the child was built, the child is discarded, the
		/// flag is reset, and the method returns. When fControlsCreated is false, neither branch
		/// runs and nothing is prepared.
		/// </summary>
		protected virtual void PrepareControlHierarchy() {
			if(fControlsCreated && IsNativeRender()) {
				Controls.Clear();
				button = null;
				fControlsCreated = false;
				return;
			}
			if(fControlsCreated && !IsNativeRender()) {
				// The inner button is given RenderID plus "Btn", so its id differs from the outer
				// span, which uses RenderID.
				button.RenderID = RenderID + "Btn";
				button.RegisterID = RenderID + "Btn";
				button.Enabled = Enabled;
				button.ImageUrl = ImageUrl;
				button.ImageHotTrackUrl = ImageHotTrackUrl;
				button.ImagePressedUrl = ImagePressedUrl;
				// Size is reduced by the helpers below; the paddings, text shifting and cell
				// spacing that follow are fixed values.
				button.Width = GetButtonWidth();
				button.Height = GetButtonHeight();
				button.ImagePadding = 2;
				button.TextPaddingLeft = 2;
				button.TextPaddingRight = 2;
				button.TextPaddingTop = 1;
				button.TextPaddingBottom = 2;
				button.TextShifting = 1;
				button.UseSpaceIndents = true;
				button.Text = GetButtonText();
				button.ToolTip = ToolTip;
				button.TabIndex = TabIndex;
				button.AccessKey = AccessKey;
				button.CanFocus = true;
				button.CellSpacing = 1;
				button.OnClick = GetClickProc();
				button.OnFocus = String.Format(GetFocusProcName, RenderID);
				button.OnBlur = String.Format(LostFocusProcName, RenderID);
				button.OnMouseUp = String.Format(MouseUpProcName, RenderID);
				button.PrepareControlHierarchy();
			}
		}
		/// <summary>
		/// Only the flag is reset; the old children remain in Controls until the next
		/// CreateControlHierarchy clears them.
		/// </summary>
		internal void ControlsHierarchChanged() {
			fControlsCreated = false;
		}
		#endregion

		#region Helpers
		/// <summary>
		/// Native rendering is used when LookAndFeel resolves to native, or for any non-IE browser
		/// whatever LookAndFeel says.
		/// </summary>
		protected virtual bool IsNativeRender() {
			return GetLookAndFeel().IsActualNative() || !IsIE;			
		}
		/// <summary>
		/// Pixel heights shrink by 2, so 24px becomes 22px; empty or non-pixel units such as
		/// percentages pass through unchanged.
		/// </summary>
		protected virtual Unit GetButtonHeight() {
			Unit resultHeight = Height;
			if(!resultHeight.IsEmpty && resultHeight.Type == UnitType.Pixel)
				resultHeight = new Unit(resultHeight.Value - 2, UnitType.Pixel);
			return resultHeight;
		}
		/// <summary>
		/// Same rule as GetButtonHeight: a pixel width of 100px becomes 98px, and other units are
		/// kept as they are.
		/// </summary>
		protected virtual Unit GetButtonWidth() {
			Unit resultWidth = Width;
			if(!resultWidth.IsEmpty && resultWidth.Type == UnitType.Pixel)
				resultWidth = new Unit(resultWidth.Value - 2, UnitType.Pixel);
			return resultWidth;
		}
		/// <summary>
		/// At design time with a site, an empty Text is shown as the site name in brackets, for
		/// example "[ASPxButton1]".
		/// </summary>
		protected virtual string GetButtonText() {
			string resultText = Text;
			if((resultText == "") && DesignTime && (Site != null))
				resultText = "[" + Site.Name + "]";
			return resultText;
		}
		protected string GetClickProc() {
			return String.Format(ClickProcName, RenderID);
		}
		#endregion

		#region Event handlers
		/// <summary>
		/// Looks up handlers by EventClick and does nothing when none are attached.
		/// </summary>
		private void OnClick(EventArgs e)
		{
			EventHandler clickHandler = (EventHandler) Events[EventClick];
			if (clickHandler != null)
				clickHandler(this, e);
		}
		#endregion

		#region State control
		/// <summary>
		/// Expects the array written by SaveViewState. A null or non-array state is ignored
		/// entirely, and a missing or null slot skips only that part.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state != null) {
				object parentState = (state.Length > 0) && (state[0] != null) ? state[0] : null;
				base.LoadViewState(parentState);
				if((state.Length > 1) && (state[1] != null))
					((IStateManager)LookAndFeel).LoadViewState(state[1]);
			}
		}
		/// <summary>
		/// Slot order must match LoadViewState: index 0 holds base state and index 1 holds
		/// LookAndFeel state.
		/// </summary>
		protected override object SaveViewState() {
			object[] state = new object[2];
			state[0] = base.SaveViewState();
			state[1] = ((IStateManager)LookAndFeel).SaveViewState();
			return state;
		}

		/// <summary>
		/// LookAndFeel starts tracking right after the base, so changes made to it later are
		/// recorded.
		/// </summary>
		protected override void TrackViewState() {
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}
		#endregion

		/// <summary>
		/// Validation runs first when CausesValidation is set. A native default button is a submit
		/// input with no click script, so it raises Click without reading the argument; in every
		/// other case Click fires only when the first parsed argument is "CLICK".
		/// </summary>
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			if(CausesValidation)
				GetPage().Validate();

			if(IsDefault() && IsNativeRender()) {
				OnClick(new EventArgs());
				return;
			}

			string[] nameArg = Utils.ParseEventArgument(eventArgument);
			if(((nameArg.Length > 0)) && (nameArg[0] == "CLICK")) {
				OnClick(new EventArgs());
			}
		}

		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;			
		}
		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}
		/// <summary>
		/// The hierarchy is marked stale before the base is notified, so the next
		/// CreateControlHierarchy rebuilds under the new LookAndFeel.
		/// </summary>
		protected override void LookAndFeelChanged() {
			ControlsHierarchChanged();
			base.LookAndFeelChanged();
		} 
	
		protected override bool SupportNativeRender() {
			return true;
		}
		/// <summary>
		/// Gives ButtonClientSideEvents the ClientID as its owner id.
		/// </summary>
		string IClientSideEventsOwner.GetUniqueId() {
			return ClientID;
		}
	}

}
