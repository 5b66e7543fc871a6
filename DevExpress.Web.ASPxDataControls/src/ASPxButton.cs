/*
 * A server-side button control that renders one of two ways: as a native HTML input, or as a span
 * wrapping a LookAndFeelButton child control. Native rendering is used when the look-and-feel is
 * native or IsIE is false. OnLoad builds the child. OnPreRenderInternal rebuilds it if needed,
 * copies the current properties onto it, and registers the postback reference, the script files
 * and a per-button startup script that creates the client object. Render then writes whichever
 * markup applies. The fControlsCreated flag is shared by these methods and records whether the
 * child exists. On postback, validation may run, and then Click and Command are raised and Command
 * is bubbled to the parent.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	#region ASPxButton
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxButtonDesigner)),
	DefaultProperty("Text"), DefaultEvent("Click"),
	ToolboxData("<{0}:ASPxButton runat='server' Text='ASPxButton'></{0}:ASPxButton>"),
	]
	public class ASPxButton : ASPxWebControl, IClientSideEventsOwner, IPostBackEventHandler {
		#region Nested Consts
		/// <summary>
		/// Client handler call templates; string.Format puts RenderID in {0}, so RenderID "b1"
		/// gives OnBGetFocus("b1").
		/// </summary>
		protected const string GetFocusProcName = "OnBGetFocus(\"{0}\")";
		protected const string LostFocusProcName = "OnBLostFocus(\"{0}\")";
		protected const string MouseUpProcName = "OnBMouseUp(\"{0}\")";
		protected const string ClickProcName = "ButtonClick(\"{0}\")";
		#endregion

		/// <summary>
		/// Client class name put into the startup script's constructor call; ButtonClientSideEvents
		/// returns the same name.
		/// </summary>
		internal static readonly string ButtonClientScriptObjectClass = "ASPxClientButton";

		#region Properties
		[
		Category("Behavior"),
		DefaultValue(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value determining whether client or server side events are raised.")
		]
		public bool AutoPostBack {
			// Defaults to true. When false, the startup script turns off client postback and emits
			// the client-side event handlers, and IsDefault returns false.
			get { return GetBooleanProperty("AutoPostBack", true); }
			set { SetBooleanProperty("AutoPostBack", true, value); }
		}
		[
		Category("Behavior"),
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether page validation is performed when this button is clicked. This property is an analogue for the Button.CausesValidation property of a standard Button web control.")
		]
		public bool CausesValidation {
			get { return GetBooleanProperty("CausesValidation", false); }
			set { SetBooleanProperty("CausesValidation", false, value); }
		}
		[DefaultValue(""), Category("Behavior"),
		Description("Gets or sets an optional parameter passed to the ASPxButton.Command event along with the associated ASPxButton.CommandName."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string CommandArgument {
			get { return GetStringProperty("CommandArgument", ""); }
			set { SetStringProperty("CommandArgument", "", value); }
		}
		[DefaultValue(""), Category("Behavior"),
		Description("Gets or sets the command name associated with the ASPxButton control that is passed to the ASPxButton.Command event."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)]
		public string CommandName {
			get { return GetStringProperty("CommandName", ""); }
			set { SetStringProperty("CommandName", "", value); }
		}
		[
		Category("Behavior"),
		DefaultValue(false),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value indicating whether the button control is the default button on the form.")
		]
		public bool Default {
			get { return GetBooleanProperty("Default", false); }
			// OnDefaultChanged runs after the new value is stored, so it reads the updated
			// Default.
			set { SetBooleanProperty("Default", false, value); OnDefaultChanged(); }
		}
		[
		DefaultValue(""),
		Bindable(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the URL pointing to the image displayed within the ."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImageUrl {
			get { return GetStringProperty("ImageUrl", ""); }
			set { SetStringProperty("ImageUrl", "", value ); }
		}
		[
		DefaultValue(""),
		Bindable(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the URL pointing to the image displayed within the hot tracked ."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImageHotTrackUrl {
			get { return GetStringProperty("ImageHotTrackUrl", ""); }
			set { SetStringProperty("ImageHotTrackUrl", "", value ); }
		}
		[
		DefaultValue(""),
		Bindable(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the URL pointing to the image displayed within the pressed ."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImagePressedUrl {
			get { return GetStringProperty("ImagePressedUrl", ""); }
			set { SetStringProperty("ImagePressedUrl", "", value ); }
		}
		[
		DefaultValue(""),
		Bindable(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the text displayed within the .")
		]
		public string Text {
			get { return GetStringProperty("Text", ""); }
			set { SetStringProperty("Text", "", value); }
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events for the .")
		]
		public ButtonClientSideEvents ClientSideEvents {
			get {
				// Created on first access. If view state tracking has already begun, the new
				// object starts tracking too, so changes made to it from then on are recorded.
				if(clientSideEvents == null) {
					clientSideEvents = new ButtonClientSideEvents(this);
					if(IsTrackingViewState)
						((IStateManager)clientSideEvents).TrackViewState();
				}
				return clientSideEvents;
			}
		}

		[
		Category("Appearance"),
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), 
		Description("Gets the LookAndFeel object that manages the 's appearance. ")
		]
		public LookAndFeel LookAndFeel { 
			get {
				// Created on first access, like ClientSideEvents. SaveViewState and TrackViewState
				// read this property, so the object exists by the time state is saved.
				if(lookAndFeel == null) {
					lookAndFeel = new LookAndFeel(this);
					if(IsTrackingViewState)
						((IStateManager)lookAndFeel).TrackViewState();
				}
				return lookAndFeel;
			}
		}
		#endregion

		#region Events

		[Category("Action"), Description("Fires when the button is clicked.")]
		public event EventHandler Click {
			add { Events.AddHandler(EventClick, value);	}
			remove { Events.RemoveHandler(EventClick, value); }
		}
		/// <summary>
		/// Key object for the Click handler in the Events list; Command uses its own key.
		/// </summary>
		private static readonly object EventClick = new object();
		[Category("Action"),
		Description("Occurs when the ASPxButton control is clicked.")]
		public event CommandEventHandler Command {
			add { Events.AddHandler(EventCommand, value); }
			remove { Events.RemoveHandler(EventCommand, value); }
		}
		private static readonly object EventCommand = new object();

		#endregion

		/// <summary>
		/// The child control used in non-native mode; it is null whenever fControlsCreated is
		/// false.
		/// </summary>
		DevExpress.Web.ASPxDataControls.Internal.LookAndFeelButton button = null;
		ButtonClientSideEvents clientSideEvents = null;
		LookAndFeel lookAndFeel = null;

		/// <summary>
		/// True while the child button exists. CreateControlHierarchy sets it;
		/// PrepareControlHierarchy (on a switch to native) and ControlsHierarchChanged clear it.
		/// </summary>
		protected bool fControlsCreated = false;

		public ASPxButton() : base() {
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			// Calls after the first do nothing while fControlsCreated is true.
			CreateControlHierarchy();
		}

		protected virtual bool IsDefault() {
			// A Default button with AutoPostBack off counts as not default, so it renders as type
			// "button" and keeps its onclick handler.
			return Default && AutoPostBack;
		}
		private void OnDefaultChanged() {
			// Acts only when Default becomes true; setting it to false makes no call.
			if(Default) {
				UpdateControlsProperty(typeof(ASPxWebControlBase), "Default", false);
			}
		}
		/// <summary>
		/// The key includes RenderID, so each button registers its own startup script; RenderID
		/// "b1" gives "InitializeButtonb1".
		/// </summary>
		private string GetStartupScriptKey() { return "InitializeButton" + RenderID; }
		private string CreateStartupScript() {
			return Utils.MakeJavascript(InitializeClientScriptObject(ScriptID));
		}
		protected internal override string GetClientScriptObjectClass() { return ButtonClientScriptObjectClass; }
		/// <summary>
		/// Builds the constructor call and then sets only non-default flags. Example: ScriptID "x",
		/// RenderID "b1", AutoPostBack true, CausesValidation true, enabled, not focused gives: var
		/// x = new ASPxClientButton("b1"); then x.causesValidation = true;.
		/// </summary>
		private string InitializeClientScriptObject(string localVarName) {
			string startupScript = "var " + localVarName + " = new " + GetClientScriptObjectClass() + "(\"" + RenderID + "\");\n";
			if (!AutoPostBack) {
				startupScript += localVarName + ".autoPostBack = false;\n";
				// Client-side handlers are emitted only in this branch, so they are not written
				// while AutoPostBack is true.
				startupScript += ClientSideEvents.GetStartupScript(localVarName);
			}
			if(CausesValidation)
				startupScript += localVarName + ".causesValidation = true;\n";
			if(IsDefault())
				startupScript += localVarName + ".isDefault = true;\n";
			if(!Enabled)
				startupScript += localVarName + ".enabled = false;\n";
			if(Focused)
				startupScript += localVarName + ".focused = true;\n";
			return startupScript;
		}
		protected override void OnPreRenderInternal(System.EventArgs e) {
			base.OnPreRenderInternal (e);
			// Create before prepare: prepare works only on an existing child, so reversing the
			// order would leave the child without current property values at render.
			CreateControlHierarchy();
			PrepareControlHierarchy();
			// The returned reference is discarded; the call only registers this control for
			// postback on the page.
			Page.GetPostBackEventReference(this, "");
			ButtonScriptsRegistrator.RegisterButtonScripts(Page, this.GetScriptFilesPath());
			ScriptsRegistrator.RegisterStartupScript(Page, GetStartupScriptKey(), CreateStartupScript());
		}

		protected override void Render(HtmlTextWriterEx writer) {
			// At design time the hierarchy is built here. At run time it comes from OnLoad and
			// OnPreRenderInternal.
			if(DesignTime) CreateControlHierarchy();
			PrepareControlHierarchy();
			// Wrapper branch: a span with the control's id and styles. An empty Height or Width is
			// written as "0", and padding is 1 with a transparent background. The child button is
			// rendered inside it.
			if(fControlsCreated && !IsNativeRender()) {
				foreach(string key in Style.Keys) {
					writer.AddStyleAttribute(key, Style[key]);
				}
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				if(!Height.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
				else 	writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0");
				if(!Width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
				else	writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Padding, "1");
				writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "transparent");
				writer.RenderBeginTag(HtmlTextWriterTag.Span);

				RenderContents(writer);
				writer.RenderEndTag();
			} else {
				RenderNative(writer);
			}
		}
		/// <summary>
		/// Writes a single input element. Its type is "submit" when IsDefault is true, and in that
		/// case no onclick is added, so the form submit itself leads to RaisePostBackEvent.
		/// </summary>
		protected virtual void RenderNative(HtmlTextWriter writer) {
			foreach(string key in Style.Keys) {
				writer.AddStyleAttribute(key, Style[key]);
			}
			GetLookAndFeel().GetActualButtonStyle(this).AddAttributesToRender(writer, this);
			writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			writer.AddAttribute(HtmlTextWriterAttribute.Type, IsDefault() ? "submit" : "button");
			writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
			if(!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if(!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			// AccessKey, TabIndex and ToolTip are written only when they differ from "", 0 and "".
			if(AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			if(TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if(ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			writer.AddAttribute("onfocus", string.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", string.Format(LostFocusProcName, RenderID));
			if(!IsDefault()) writer.AddAttribute(HtmlTextWriterAttribute.Onclick, GetClickProc());
			writer.RenderBeginTag(HtmlTextWriterTag.Input);
			writer.RenderEndTag();
		}

		protected virtual void CreateControlHierarchy() {
			// Builds only once and never in native mode. Controls.Clear drops any earlier children
			// before the single child is added.
			if(!fControlsCreated && !IsNativeRender()) {
				Controls.Clear();

				button = new DevExpress.Web.ASPxDataControls.Internal.LookAndFeelButton(
					this,
					DevExpress.Web.ASPxDataControls.Internal.LookAndFeelButtonRenderStyle.Table,
					LookAndFeelButtonType.StandaloneButton);
				Controls.Add(button);

				button.CreateControlHierarchy();
				fControlsCreated = true;
			}
		}

		protected virtual void PrepareControlHierarchy() {
			// Two cases. If the child exists but rendering is now native, it is discarded so the
			// next render writes the native input. If the child exists and rendering is not
			// native, the current properties are copied onto it. If there is no child, nothing
			// happens.
			if(fControlsCreated && IsNativeRender()) {
				Controls.Clear();
				button = null;
				fControlsCreated = false;
			} else
			if(fControlsCreated && !IsNativeRender()) {
				// The "Btn" suffix keeps the child's id distinct from the wrapper span, which uses
				// RenderID itself; "b1" becomes "b1Btn".
				button.RenderID = RenderID + "Btn";
				button.RegisterID = RenderID + "Btn";
				button.Enabled = this.Enabled;

				button.ImageUrl = this.ImageUrl;
				button.ImageHotTrackUrl = this.ImageHotTrackUrl;
				button.ImagePressedUrl = this.ImagePressedUrl;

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

				// The handlers use the outer RenderID, not the child's id, so the client object
				// created for RenderID receives them.
				button.OnClick = GetClickProc();
				button.OnFocus = String.Format(GetFocusProcName, RenderID);
				button.OnBlur = String.Format(LostFocusProcName, RenderID);
				button.OnMouseUp = String.Format(MouseUpProcName, RenderID);

				button.PrepareControlHierarchy();
			}
		}

		internal void ControlsHierarchChanged() {
			// The next CreateControlHierarchy call then rebuilds the child.
			fControlsCreated = false;
		}

		protected virtual bool IsNativeRender() {
			return GetLookAndFeel().IsActualNative() || !IsIE;
		}

		protected virtual Unit GetButtonHeight() {
			Unit height = Height;
			// Only pixel sizes are reduced by 2: 24px becomes 22px. Percentages and other units,
			// and an empty value, pass through unchanged.
			if(!height.IsEmpty && height.Type == UnitType.Pixel)
				height = new Unit(height.Value - 2.0, UnitType.Pixel);
			return height;
		}

		protected virtual Unit GetButtonWidth() {
			Unit width = Width;
			if(!width.IsEmpty && width.Type == UnitType.Pixel)
				width = new Unit(width.Value - 2.0, UnitType.Pixel);
			return width;
		}

		protected virtual string GetButtonText() {
			string text = Text;
			// At design time an empty Text shows the site name in brackets; site "ASPxButton1"
			// gives "[ASPxButton1]".
			if(text == "" && DesignTime && Site != null)
				text = "[" + Site.Name + "]";
			return text;
		}

		protected string GetClickProc() {
			return string.Format(ClickProcName, RenderID);
		}

		private void OnClick(EventArgs e) {
			// Raises the event only if a handler was added.
			EventHandler clickHandler = (EventHandler)Events[EventClick];
			if(clickHandler != null) clickHandler(this, e);
		}
		private void OnCommand(CommandEventArgs e) {
			CommandEventHandler commandHandler = (CommandEventHandler) Events[EventCommand];
			if(commandHandler != null)
				commandHandler(this, e);
			// After the Command handlers run, the same arguments bubble up to the parent controls.
			RaiseBubbleEvent(this, (EventArgs) e);
		}

		protected override void LoadViewState(object savedState) {
			// Expects the two-slot array from SaveViewState. Slot 0 goes to the base, or null if
			// missing. Slot 1 goes to LookAndFeel only when present. Any state that is not an
			// array is ignored, and the base is not called.
			object[] states = savedState as object[];
			if(states != null) {
				object state = (states.Length > 0 && states[0] != null) ? states[0] : null;
				base.LoadViewState(state);
				if(states.Length > 1 && states[1] != null)
					((IStateManager)LookAndFeel).LoadViewState(states[1]);
			}
		}
		protected override object SaveViewState() {
			// Always returns two slots, even when both are null.
			object[] states = new object[2];
			states[0] = base.SaveViewState();
			states[1] = ((IStateManager)LookAndFeel).SaveViewState();
			return states;
		}
		protected override void TrackViewState(){
			base.TrackViewState();
			((IStateManager)LookAndFeel).TrackViewState();
		}
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// Validation runs before either branch, so handlers can read the page's validation
			// result.
			if(CausesValidation) GetPage().Validate();
			// A native default button is a submit input with no onclick, so the event argument is
			// not checked. Otherwise events fire only when the first parsed argument is "CLICK";
			// any other argument raises nothing.
			if(IsDefault() && IsNativeRender()) {
				OnClick(new EventArgs());
				OnCommand(new CommandEventArgs(CommandName, CommandArgument));
			}
			else {
				string[] args = Utils.ParseEventArgument(eventArgument);
				if(args.Length > 0 && args[0] == "CLICK") {
					OnClick(new EventArgs());
					OnCommand(new CommandEventArgs(CommandName, CommandArgument));
				}
			}
		}

		protected override void LookAndFeelChanged() {
			// Clears the created flag so the child is rebuilt for the new look-and-feel.
			ControlsHierarchChanged();
			PropertyChanged("LookAndFeel");
		}

		protected override LookAndFeel GetLookAndFeel() {
			return LookAndFeel;
		}

		protected override bool GetDefaultUsePressedStyle() {
			return true;
		}

		protected override bool SupportNativeRender() {
			return true;
		}

		#region IClientSideEventsOwner implementation
		string IClientSideEventsOwner.GetUniqueId() {
			// The owner id given to the client-side events is ClientID.
			return ClientID;
		}
		#endregion
	}
	#endregion
}
