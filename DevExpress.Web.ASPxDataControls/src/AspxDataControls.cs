/*
 * Implements two data-bound web editors on top of the shared editor base: a spin editor whose
 * value is a decimal held in Value, and a label that only displays text. In edit mode the spin
 * editor builds its child controls once in CreateControlHierarchy: a text box, optional fast
 * buttons, and a column with an increment row and a decrement row. PrepareControlHierarchy then
 * sets their ids, images and client click handlers on every pass, and PreRenderInternal registers
 * their scripts. Posted text comes back through GetEditValue, which gives ParseNumber handlers the
 * first chance to convert it. Spin button clicks come back as postback events whose offset is
 * added to Number. The label renders a span and refuses edit mode.
 */
using System;
using System.ComponentModel;

using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.ComponentModel.Design;

using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;
using System.Data.Common;

namespace DevExpress.Web.ASPxDataControls
{
	#region ASP.NET Spin Edit

	/// <summary>
	/// Represents a spin editor.
	/// </summary>
	/// <remarks>
	/// The ASPxSpinEdit control enables users to enter and edit decimal.<br/>
	/// The ASPxSpinEdit uses the <see cref="ASPxEditorBase.Value">ASPxSpinEdit.Value</see> property in Edit and Data modes, and the <see cref="ASPxSpinEdit.Number">ASPxSpinEdit.Number</see> property in Viewer mode.
	/// </remarks>
	[
	DefaultEvent("NumberChanged"),
	ToolboxData("<{0}:ASPxSpinEdit runat=server Number=0></{0}:ASPxSpinEdit>"),
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxSpinDesigner))
	]
	public class ASPxSpinEdit : ASPxEditorBase, System.Web.UI.IPostBackEventHandler {
		// Instance members

		// ClientScript proc names format strings
		protected const string SpinEditIncButtonClickProcName	= "OnSEIncButtonClick(\"{0}\")";
		/// <summary>
		/// Each of these four format strings gets the control's RenderID in place of {0}, which
		/// gives the client-side call that a spin button runs when clicked.
		/// </summary>
		protected const string SpinEditDecButtonClickProcName	= "OnSEDecButtonClick(\"{0}\")";
		protected const string SpinEditFastIncButtonClickProcName	= "OnSEFIncButtonClick(\"{0}\")";
		protected const string SpinEditFastDecButtonClickProcName	= "OnSEFDecButtonClick(\"{0}\")";

		// Control hierarchy constituents
		private Internal.LookAndFeelEditor editor = null;
		/// <summary>
		/// Holds the two button rows. It is created only in edit mode by CreateControlHierarchy, so
		/// it stays null in viewer mode.
		/// </summary>
		private Internal.SpinEditButtons buttons = null;
		private Internal.LookAndFeelButton decButton = null;
		private Internal.LookAndFeelButton incButton = null;
		/// <summary>
		/// Both fast buttons stay null unless EditorProperties.ShowFastButtons was true when the
		/// hierarchy was built, so every use of them checks for null first.
		/// </summary>
		private Internal.LookAndFeelButton fastDecButton = null;
		private Internal.LookAndFeelButton fastIncButton = null;

		// Events
		private static readonly object EventParseNumber																= new object();
		/// <summary>
		/// These objects are only keys into the control's Events list, so the add, remove and raise
		/// code all share one handler list per event.
		/// </summary>
		private static readonly object EventButtonClick													    = new object();
		private static readonly object EventNumberChanged											    = new object();
		
		// Client Script Objects Names
		internal static readonly string SpinEditClientScriptObjectClass = "ASPxClientSpinEdit";

		// Properties & Events
		/// <summary>
		/// Gets or sets the properties specific to the  control. 
		/// </summary>
		[
		Category("Properties"),
		Description("Gets or sets the properties specific to the  control. "),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public new SpinEditProperties EditorProperties {
			get { return base.EditorProperties as SpinEditProperties; }
			set { base.EditorProperties = value; }
		}

		/// <summary>
		/// Gets or sets the decimal representation of the spin editor's ASPxEditorBase.Value.
		/// </summary>
		[
		Bindable(true),
		DefaultValue(0),
		Description("Gets or sets the decimal representation of the spin editor's ASPxEditorBase.Value."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public decimal Number {
			// A Value that cannot be read as a decimal comes back as Utils.NullDecimalValue, and
			// that same sentinel means "no number".
			get { return GetDecimalByValue(Value); }
			set {
				// Writing the null sentinel clears Value. Any other value goes through the range
				// rules, which apply only when MinValue or MaxValue is nonzero.
				if(value != Internal.Utils.NullDecimalValue) {
					// A value out of range is clamped only when it moves toward the range. With
					// Min 10, Max 20 and Number 5, setting 7 stores 10. Setting 3 fails the range
					// check below, so Value keeps 5.
					if(UseRestrictions() && value < EditorProperties.MinValue && value > Number) value = EditorProperties.MinValue; 
					if(UseRestrictions() && value > EditorProperties.MaxValue && value < Number) value = EditorProperties.MaxValue; 
					// After any clamping, a value still outside [MinValue, MaxValue] is dropped
					// without error and Value keeps what it had.
					if((UseRestrictions() && value <= EditorProperties.MaxValue && value >= EditorProperties.MinValue) || (!UseRestrictions()))
						Value = value;   
				}
				else 
					Value = null;
			}
		}

		/// <summary>
		/// Enables you to convert the value entered by an end user into the value that will be stored by the date editor.
		/// </summary>
		[Description("Enables you to convert the value entered by an end user into the value that will be stored by the date editor.")]
		public event ParseNumberEventHandler ParseNumber { 
			add { Events.AddHandler(EventParseNumber, value); }
			remove { Events.RemoveHandler(EventParseNumber, value); }
		}

		/// <summary>
		/// Fires after a spin editor button had been clicked.
		/// </summary>
		[
		Category("Action"),
		Description("Fires after a spin editor button had been clicked.")
		]
		public event SpinEditButtonClickEventHandler ButtonClick {
			add { Events.AddHandler(EventButtonClick, value); }
			remove { Events.RemoveHandler(EventButtonClick, value); }
		}

		/// <summary>
		/// Fires after the ASPxSpinEdit.Number property has been changed.
		/// </summary>
		[
		Category("Action"),
		Description("Fires after the ASPxSpinEdit.Number property has been changed.")
		]
		public event ExtendedEventHandler NumberChanged { 
			add { Events.AddHandler(EventNumberChanged, value); }
			remove { Events.RemoveHandler(EventNumberChanged, value); }
		}

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ASPxSpinEdit class with default settings.
		/// </summary>
		public ASPxSpinEdit() : base() {
		}

		/// <summary>
		/// Used when a container creates the editor itself and passes in shared properties and the
		/// mode to use.
		/// </summary>
		internal ASPxSpinEdit(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { 
		}
		#endregion

		#region Overrided Protected Methods
		protected override EditorProperties CreateEditorProperties() {
			return new SpinEditProperties(this);
		}
		#endregion

		#region Protected Methods
		protected internal void OnSetMaxValue() {
			// Called after MaxValue changes. A current Number above the new maximum is pulled down
			// to it through the Number setter, and the change is then reported to the
			// property-change mechanism.
			if(Number > EditorProperties.MaxValue) {
				Number = EditorProperties.MaxValue;
				PropertyChanged("Number");
			}
		}

		protected internal void OnSetMinValue() {
			// Same as OnSetMaxValue but for a raised MinValue, pulling Number up to the new
			// minimum.
			if(Number < EditorProperties.MinValue) {
				Number = EditorProperties.MinValue;
				PropertyChanged("Number");
			}
		}

		#region Overriden methods
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// Scripts are registered only once the edit-mode hierarchy exists. The fast buttons
			// need null checks because they are optional.
			if(fControlsCreated) {
				if(editMode) {
					editor.RegisterScripts(GetPage());
					decButton.RegisterScripts(GetPage());
					incButton.RegisterScripts(GetPage());
					if(fastDecButton != null) fastDecButton.RegisterScripts(GetPage());
					if(fastIncButton != null) fastIncButton.RegisterScripts(GetPage());
				}
			}
		}

		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string resultScript = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			// Sends the current number to the client object, or null when Value holds no readable
			// decimal.
			if(IsValueNull())
				resultScript += localVarName + ".number = null;\n";
			else
				resultScript += localVarName + ".number = " + Internal.Utils.GetValueScriptRepresentation(Number) + ";\n";
			// Only settings that differ from their defaults are emitted: increment 1, large
			// increment 0, min and max 0, float values, text input and nulls allowed, and Undo on
			// error. The client object presumably starts from those same defaults.
			if(EditorProperties.Increment != 1) resultScript += localVarName + ".inc = " + Internal.Utils.GetValueScriptRepresentation(EditorProperties.Increment) + ";\n";   
			if(EditorProperties.LargeIncrement != 0) resultScript += localVarName + ".largeInc = " + Internal.Utils.GetValueScriptRepresentation(EditorProperties.LargeIncrement) + ";\n";   
			if(EditorProperties.MinValue != 0) resultScript += localVarName + ".minValue = " + Internal.Utils.GetValueScriptRepresentation(EditorProperties.MinValue) + ";\n";   
			if(EditorProperties.MaxValue != 0) resultScript += localVarName + ".maxValue = " + Internal.Utils.GetValueScriptRepresentation(EditorProperties.MaxValue) + ";\n";   
			if(!EditorProperties.IsFloatValue) resultScript += localVarName + ".isFloatValue = false;\n";   
			if(!EditorProperties.TextModeInput) resultScript += localVarName + ".textModeInput = false;\n";   
			if(!EditorProperties.AllowNull) resultScript += localVarName + ".allowNull=false;\n";   
			if(EditorProperties.NumberOnError != NumberOnError.Undo)
				resultScript += localVarName + ".numberOnError=\"" + EditorProperties.NumberOnError + "\";\n";
			return resultScript;
		}

		protected override void RegisterClientIncludeScript(Page page, string path) {
			// Besides the spin scripts, registers the numeric formatting scripts for the current
			// culture so the client can format and parse numbers the way the server does.
			SpinEditScriptsRegistrator.RegisterSpinEditorsClientScripts(page, path); 
			ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, GetCurrentCulture());   
		}

		protected override Unit GetEditorWidth() {
			// With no Width set the editor is 120 pixels wide (the int converts to a pixel Unit).
			// GetEditorHeight below does the same with 22.
			if(Width.IsEmpty) return 120;
			return Width;
		}

		protected override Unit GetEditorHeight() {
			if(Height.IsEmpty) return 22;
			return Height;
		}

		protected override void CreateControlHierarchy(bool editMode) {
			// The fControlsCreated flag makes this build run only once, and only in edit mode. The
			// order children are added sets the layout: fast decrement, then the inc/dec column,
			// then fast increment.
			if(!fControlsCreated) {
				if(editMode) {
					Controls.Clear();
					editor = new Internal.LookAndFeelEditor(this, Internal.LookAndFeelEditorRenderStyle.Table);
					Controls.Add(editor);
					editor.CreateControlHierarchy();

					if(EditorProperties.ShowFastButtons) {
						fastDecButton = new Internal.LookAndFeelButton(this, Internal.LookAndFeelButtonRenderStyle.TdWithMargin);
						editor.Controls.Add(fastDecButton);
						fastDecButton.CreateControlHierarchy();
					}
				
					buttons = new DevExpress.Web.ASPxDataControls.Internal.SpinEditButtons(this);
					editor.Controls.Add(buttons);

					// Increment sits in the first row and decrement in the second, so the two
					// buttons stack vertically inside the buttons column.
					DevExpress.Web.ASPxDataControls.Internal.SpinEditButtonRow tmpRow = new DevExpress.Web.ASPxDataControls.Internal.SpinEditButtonRow(this);
					buttons.Controls.Add(tmpRow);

					incButton = new Internal.LookAndFeelButton(this, Internal.LookAndFeelButtonRenderStyle.TdWithMargin);
					tmpRow.Controls.Add(incButton);
					incButton.CreateControlHierarchy();

					tmpRow = new DevExpress.Web.ASPxDataControls.Internal.SpinEditButtonRow(this);
					buttons.Controls.Add(tmpRow);

					decButton = new Internal.LookAndFeelButton(this, Internal.LookAndFeelButtonRenderStyle.TdWithMargin);
					tmpRow.Controls.Add(decButton);
					decButton.CreateControlHierarchy();

					if(EditorProperties.ShowFastButtons) {
						fastIncButton = new Internal.LookAndFeelButton(this, Internal.LookAndFeelButtonRenderStyle.TdWithMargin);
						editor.Controls.Add(fastIncButton);
						fastIncButton.CreateControlHierarchy();
					}
			
					fControlsCreated = true;
				}
			}
		}

		protected override void PrepareControlHierarchy(bool editMode) {
			if(fControlsCreated) { 
				if(editMode) {
					// RenderID is copied only when the control has a parent. InputName also equals
					// RenderID, which is the key GetEditValue later reads the posted text from.
					if(Parent != null) 
						editor.RenderID = RenderID;
					editor.InputID = RenderID + "Input";
					if(Parent != null)
						editor.InputName = RenderID;

					editor.UseOwnerStyleAttributes = true;
					editor.Width = EditorWidth;
					editor.Height = EditorHeight;

					editor.OnBlur = String.Format(LostFocusProcName, RenderID);
					editor.OnFocus = String.Format(GetFocusProcName, RenderID);
					editor.OnChange = String.Format(ChangeProcName, RenderID);
			
					editor.AccessKey = AccessKey;
					editor.Enabled = Enabled;
					// When TextModeInput is off the text box is read-only, so the user can change
					// the number only with the buttons.
					editor.ReadOnly = IsEditorReadOnly() || !EditorProperties.TextModeInput;
					// DisplayEditText comes from GetDisplayEditText, which writes the number in
					// its script form, not through DataFormatString.
					editor.Text = DisplayEditText;
					editor.TabIndex = TabIndex;
					editor.ToolTip = ToolTip;

					editor.PrepareControlHierarchy();

					buttons.Width = EditorProperties.ButtonWidth;
					buttons.Height = EditorHeight;

					decButton.RenderID = RenderID + "DecBtn";
					// All spin buttons share the RegisterID RenderID + "Btn", while each keeps its
					// own RenderID suffix.
					decButton.RegisterID = RenderID + "Btn";
					// Only the normal image has a built-in fallback file. Hot-track and pressed
					// images fall back to an empty name.
					decButton.ImageUrl = GetImageFullName(EditorProperties.DecButtonImageUrl, "edtSpinDec.gif", false);
					decButton.ImageHotTrackUrl = GetImageFullName(EditorProperties.DecButtonHotTrackImageUrl, "", false);
					decButton.ImagePressedUrl = GetImageFullName(EditorProperties.DecButtonPressedImageUrl, "", false);
					decButton.Enabled = Enabled;
					decButton.ToolTip = EditorProperties.DecButtonToolTip;
					decButton.OnClick = GetDecButtonClickProcName();
					decButton.Width = EditorProperties.ButtonWidth;
					decButton.FixedWidth = !EditorProperties.ButtonWidth.IsEmpty;
					// Each button turns off one margin: top on decrement, right on fast decrement
					// and left on fast increment.
					decButton.UseMarginTop = false;
					// Repeating is enabled on every spin button, so holding a button down can fire
					// its click handler again and again.
					decButton.RepeatingEnabled = true;
					decButton.PrepareControlHierarchy();
			
					incButton.RenderID = RenderID + "IncBtn";
					incButton.RegisterID = RenderID + "Btn";
					incButton.Enabled = Enabled;
					incButton.ImageUrl = GetImageFullName(EditorProperties.IncButtonImageUrl, "edtSpinInc.gif", false);
					incButton.ImageHotTrackUrl = GetImageFullName(EditorProperties.IncButtonHotTrackImageUrl, "", false);
					incButton.ImagePressedUrl = GetImageFullName(EditorProperties.IncButtonPressedImageUrl, "", false);
					incButton.ToolTip = EditorProperties.IncButtonToolTip;
					incButton.OnClick = GetIncButtonClickProcName();
					incButton.Width = EditorProperties.ButtonWidth;
					incButton.FixedWidth = !EditorProperties.ButtonWidth.IsEmpty;
					incButton.RepeatingEnabled = true;
					incButton.PrepareControlHierarchy();

					if(fastDecButton != null) {
						fastDecButton.RenderID = RenderID + "LDecBtn";
						fastDecButton.RegisterID = RenderID + "Btn";
						fastDecButton.Enabled = Enabled;
						fastDecButton.ImageUrl = GetImageFullName(EditorProperties.FastDecButtonImageUrl, "edtSpinLargeDec.gif", false);
						fastDecButton.ImageHotTrackUrl = GetImageFullName(EditorProperties.FastDecButtonHotTrackImageUrl, "", false);
						fastDecButton.ImagePressedUrl = GetImageFullName(EditorProperties.FastDecButtonPressedImageUrl, "", false);
						fastDecButton.ToolTip = EditorProperties.FastDecButtonToolTip;
						fastDecButton.OnClick = GetFastDecButtonClickProcName();
						fastDecButton.Width = EditorProperties.ButtonWidth;
						fastDecButton.FixedWidth = !EditorProperties.ButtonWidth.IsEmpty;
						fastDecButton.UseMarginRight = false;
						fastDecButton.RepeatingEnabled = true;
						fastDecButton.PrepareControlHierarchy();
					}	

					if(fastIncButton != null) {
						fastIncButton.RenderID = RenderID + "LIncBtn";
						fastIncButton.RegisterID = RenderID + "Btn";
						fastIncButton.Enabled = Enabled;
						fastIncButton.ImageUrl = GetImageFullName(EditorProperties.FastIncButtonImageUrl, "edtSpinLargeInc.gif", false);
						fastIncButton.ImageHotTrackUrl = GetImageFullName(EditorProperties.FastIncButtonHotTrackImageUrl, "", false);
						fastIncButton.ImagePressedUrl = GetImageFullName(EditorProperties.FastIncButtonPressedImageUrl, "", false);
						fastIncButton.ToolTip = EditorProperties.FastIncButtonToolTip;
						fastIncButton.OnClick = GetFastIncButtonClickProcName();
						fastIncButton.Width = EditorProperties.ButtonWidth;
						fastIncButton.FixedWidth = !EditorProperties.ButtonWidth.IsEmpty;
						fastIncButton.UseMarginLeft = false;
						fastIncButton.RepeatingEnabled = true;
						fastIncButton.PrepareControlHierarchy();
					}	
				}
			}
		}

		protected override void RenderEditor(HtmlTextWriter writer) {
			// Editing output is just the child hierarchy built and prepared above, rendered
			// through RenderContents.
			RenderContents(writer);
		}

		protected internal override string GetClientScriptObjectClass() { return SpinEditClientScriptObjectClass; }
		#endregion
		#endregion

		protected bool UseRestrictions() {
			// Range rules are active when either bound is nonzero. Min -5 with Max 0 therefore
			// still restricts values, while both at 0 means no range at all.
			return EditorProperties.MaxValue != 0 || EditorProperties.MinValue != 0;
		}

		public override string GetDisplayTextByValue(object value) {
			// A readable number is formatted with DataFormatString in the current culture. Null or
			// unreadable values fall back to the base text.
			decimal decimalValue = GetDecimalByValue(value);
			if(decimalValue != Utils.NullDecimalValue) {
				return Utils.FormatDataValue(decimalValue, EditorProperties.DataFormatString, false, GetCurrentCulture());
			} else 
				return base.GetDisplayTextByValue(value);
		}

		protected override string GetDisplayEditText() {
			// A null number shows as an empty text box. Otherwise the text matches the
			// representation sent to the client script object.
			if(IsValueNull()) return "";
			return Utils.GetValueScriptRepresentation(Number);
		}

		/// <summary>
		/// Gets the decimal value by the ASPxSpinEdit.Value property.
		/// </summary>
		/// <param name="value">Value to convert in decimal.</param>
		protected decimal GetDecimalByValue(object value) { 
			// A boxed decimal is returned as is, null and DBNull map to the sentinel, and anything
			// else is parsed in the current culture. Any parse exception also gives the sentinel,
			// so an unreadable Value counts as null.
			if(value is decimal) return (decimal)value;
			if(value == null || value is DBNull) return Utils.NullDecimalValue;
			decimal tempNumber = Utils.NullDecimalValue;
			try {
				tempNumber = Utils.ParseDecimal(value, GetCurrentCulture());
			}
			catch {
				return Utils.NullDecimalValue;
			}
			return tempNumber;
		}
		
		protected bool IsValueNull() {
			return Number == Utils.NullDecimalValue;
		}

		protected object GetErrorValue() {
			// Zero wins first. Null is used only when nulls are allowed. Everything else,
			// including Null without AllowNull, restores the value from before the edit.
			if(EditorProperties.NumberOnError == NumberOnError.Zero) return 0;
			if(EditorProperties.NumberOnError == NumberOnError.Null && EditorProperties.AllowNull) return null; 
			return UndoEditValue;
		}

		protected override object GetEditValue() {
			// Reads the text posted under RenderID, the input name set in PrepareControlHierarchy,
			// after culture-specific preparation for decimal conversion.
			string reqValue = Utils.PrepareValueToConvert(GetRequestParam(RenderID), typeof(decimal), GetCurrentCulture());
			ParseNumberEventArgs e;
			e = new ParseNumberEventArgs("ParseNumber", reqValue);
			OnParseNumber(ref e);
			// A ParseNumber handler that sets Handled replaces the whole conversion below with its
			// own Number, even for empty input.
			if(e.Handled) return e.Number;
			// Empty input becomes null when nulls are allowed, and otherwise follows the
			// NumberOnError rule.
			if((reqValue == null) || (reqValue == "")) {
				if(EditorProperties.AllowNull)
					return null;
				else 
					return GetErrorValue();
			}
			else {
				try {
					// Integer mode stores an int from ParseInt. The Number getter still reads it,
					// because GetDecimalByValue parses anything that is not already a decimal.
					if(EditorProperties.IsFloatValue)
						return Utils.ParseDecimal(reqValue, GetCurrentCulture());
					else
						return Utils.ParseInt(reqValue); 
				} catch {
					return GetErrorValue();
				}
			}
		}

		protected override void OnEditValueChanged() {
			// The base class calls this after a posted value changes Value, so edits typed by the
			// user also raise NumberChanged.
			OnNumberChanged(new ExtendedEventArgs("NumberChanged"));
		}

		protected string GetIncButtonClickProcName() {
			// Puts RenderID into the matching format constant, giving the client call string
			// assigned to that button's OnClick.
			return String.Format(SpinEditIncButtonClickProcName, RenderID);
		}
		protected string GetDecButtonClickProcName() {
			return String.Format(SpinEditDecButtonClickProcName, RenderID);
		}
		protected string GetFastIncButtonClickProcName() {
			return String.Format(SpinEditFastIncButtonClickProcName, RenderID);
		}
		protected string GetFastDecButtonClickProcName() {
			return String.Format(SpinEditFastDecButtonClickProcName, RenderID);
		}

		protected void OnParseNumber(ref ParseNumberEventArgs e) {
			// Calls the handler directly, then bubbles the same arguments to parent controls so
			// containers can react. The next two raise methods follow the same pattern.
			ParseNumberEventHandler handler = (ParseNumberEventHandler)Events[EventParseNumber];
			if(handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		protected void OnButtonClick(ref SpinEditButtonClickEventArgs e) {
			SpinEditButtonClickEventHandler handler = (SpinEditButtonClickEventHandler)Events[EventButtonClick];
			if(handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		protected void OnNumberChanged(ExtendedEventArgs e) {
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventNumberChanged];
			if(handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		#region IPostBackEventHandler Members
		void System.Web.UI.IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			// Only the "CLICK" command is acted on. Its second part is the button's offset, parsed
			// in the current culture. Any other command is ignored.
			string[] eventArgs = Utils.ParseEventArgument(eventArgument);
			decimal offset;
			switch (eventArgs[0]) {
				case "CLICK":
					offset = Utils.ParseDecimal(Utils.PrepareValueToConvert(eventArgs[1], typeof(decimal), GetCurrentCulture()), GetCurrentCulture());
					SpinEditButtonClickEventArgs e1 = new SpinEditButtonClickEventArgs("ButtonClick", offset);
					// Handlers run before the offset is applied, so a ButtonClick handler that
					// changes e1.Offset changes the step taken.
					OnButtonClick(ref e1);
					// From null the number becomes the offset itself. Otherwise the offset is
					// added, so 5 plus 2 gives 7, still subject to the setter's range rules.
					// NumberChanged fires afterwards whether or not the setter kept the value.
					Number = IsValueNull() ? e1.Offset : Number + e1.Offset;
					OnNumberChanged(new ExtendedEventArgs("NumberChanged"));
					break;
			}
		}
		#endregion
	}
	#endregion

	#region ASP.NET Label
	/// <summary>
	/// Represents a text label.
	/// </summary>
	/// <remarks>
	/// The ASPxLabel control enables users to display a string of characters or text on an ASP .NET page.<br/>
	/// The ASPxLabel uses the <see cref="ASPxEditorBase.Value">ASPxLabel.Value</see> property in Edit and Data modes, and the <see cref="ASPxTextEditBase.Text">ASPxLabel.Text</see> property in Viewer mode.
	/// </remarks>
	[
	ToolboxData("<{0}:ASPxLabel runat=server Text=ASPxLabel></{0}:ASPxLabel>"),
	Designer(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxLabelDesigner))
	]
	public class ASPxLabel : ASPxTextEditBase {
		// Client Script Objects Names
		internal static readonly string LabelClientScriptObjectClass					    = "ASPxClientLabel";
		
		// Properties & Events
		/// <summary>
		/// This property is not applied. Use the ASPxEditorBase's ASPxSpinEdit.EditorProperties.ReadOnly property instead.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override bool ReadOnly {
			// Only a getter is declared here, so the label returns the stored "ReadOnly" flag,
			// which defaults to false.
			get { return GetBooleanProperty("ReadOnly", false); }
		}

		/// <summary>
		/// Gets or sets properties specific to the <see cref="ASPxLabel">ASPxLabel</see> control.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		Category("Properties"),
		NotifyParentProperty(true),
		Description("Gets or sets properties specific to the .")
		]
		public new LabelProperties EditorProperties {
			get { return base.EditorProperties as LabelProperties; }
			set { base.EditorProperties = value; }
		}

		/// <summary>
		/// The ASPxLabel control doesn't support the ValidationCompare event model because of the ASPxLabel functionality.
		/// </summary>
		[Browsable(false)]
		public new event ValidateValueEventHandler ValidateValue {
			// Both accessors are empty, so attached ValidateValue handlers are dropped and never
			// called.
			add { }
			remove { }
		}

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the ASPxLabel class with default settings.
		/// </summary>
		public ASPxLabel() : base() {
			// A label starts in viewer mode. The internal constructor passes false to the base for
			// the same reason, whatever editMode it receives.
			fEditMode = false;
		}

		internal ASPxLabel(EditorProperties editorProperties, bool editMode) : base(editorProperties, false) {
		}
		#endregion

		protected override EditorProperties CreateEditorProperties() {
			return new LabelProperties(this);
		}

		protected override void RenderViewer(HtmlTextWriter writer) {
			// The id is written only for a standalone label. The disabled attribute mirrors
			// Enabled before the span is opened.
			if(StandAlone) writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			if(!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(GetViewerText());
			writer.RenderEndTag();
		}

		protected override string GetViewerText() {
			// Display text is turned into HTML form, honoring whether HTML tags in values are
			// enabled.
			string viewText = Utils.GetValueHTMLRepresentation(DisplayText, IsHtmlTagsInValuesEnabled()); 
			// At design time an empty label shows its site name in brackets so it stays visible on
			// the design surface.
			if(viewText == "" && DesignTime && Site != null) viewText = "[" + Site.Name + "]";
			// On Netscape up-level browsers an empty label gets a non-breaking space so the span
			// is never empty.
			if(IsNetscapeUpLevel && viewText == "") viewText = "&nbsp;";
			return viewText; 
		}

		protected internal override bool SupportEditMode() {
			// Returning false keeps the label out of edit mode in every context.
			return false;
		}

		protected override bool IsServerFormRequired() {
			// A label posts nothing back, so it does not need to sit inside a server form.
			return false;
		}

		protected internal override string GetClientScriptObjectClass() {
			return LabelClientScriptObjectClass; 
		}
	}

	#endregion
}
