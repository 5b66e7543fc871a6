/*
 * Implements a numeric spin editor. In edit mode it builds an input with increment and decrement
 * buttons, plus fast buttons when ShowFastButtons is set, and wires each button to a client click
 * handler named after the render ID. It also emits client script that mirrors the number,
 * increments, limits and flags. On postback the posted text is first offered to ParseNumber
 * handlers and then parsed as a decimal or an integer, with NumberOnError and AllowNull choosing
 * the fallback. Button clicks that reach the server come through RaisePostBackEvent, which adds
 * the offset to Number and raises NumberChanged. Min and max limits apply only when at least one
 * of them is nonzero.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Resources;
	using System.Text;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[
	ToolboxData("<{0}:ASPxSpinEdit runat=server Number=0></{0}:ASPxSpinEdit>"),
	Designer(typeof(ASPxSpinDesigner)),
	ToolboxBitmap(typeof(ASPxSpinEdit), "Bitmaps.ASPxSpinEdit.bmp"),
	LicenseProvider(typeof(ASPxControlLicenseProvider)),
	DefaultEvent("NumberChanged")
	]
	public class ASPxSpinEdit : ASPxEditorBase, IPostBackEventHandler {
		
		/// <summary>
		/// Client handler call templates; {0} is replaced with RenderID by the
		/// Get...ButtonClickProcName helpers.
		/// </summary>
		protected const string SpinEditIncButtonClickProcName = "OnSEIncButtonClick(\"{0}\")";
		protected const string SpinEditDecButtonClickProcName = "OnSEDecButtonClick(\"{0}\")";
		protected const string SpinEditFastIncButtonClickProcName = "OnSEFIncButtonClick(\"{0}\")";
		protected const string SpinEditFastDecButtonClickProcName = "OnSEFDecButtonClick(\"{0}\")";

		/// <summary>
		/// Keys for the control's Events list, one per event exposed below.
		/// </summary>
		private static readonly object EventParseNumber = new object();
		private static readonly object EventButtonClick = new object();
		private static readonly object EventNumberChanged = new object();
		internal static readonly string SpinEditClientScriptObjectClass = "ASPxClientSpinEdit";

		/// <summary>
		/// These child controls are null until CreateControlHierarchy runs in edit mode; the two
		/// fast buttons stay null when ShowFastButtons was off at that time.
		/// </summary>
		private LookAndFeelEditor editor = null;
		private SpinEditButtons buttons = null;
		private LookAndFeelButton decButton = null;
		private LookAndFeelButton incButton = null;
		private LookAndFeelButton fastDecButton = null;
		private LookAndFeelButton fastIncButton = null;

		[Category("Properties"),
		Description("Gets or sets the properties specific to the ASPxSpinEdit control. "),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public new SpinEditProperties EditorProperties {
			get { return base.EditorProperties as SpinEditProperties; }
			set { base.EditorProperties = value; }
		}

		[
		Bindable(true),
		Description("Gets or sets the decimal representation of the spin editor's ASPxEditorBase.Value."),
		DefaultValue(0),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible)
		]
		public decimal Number {
			get {
				return GetDecimalByValue(Value);
			}
			set {
				// The null sentinel maps to a null Value. Otherwise, with limits active, a value
				// beyond a limit is clamped only when it moves toward the range from an even
				// farther current Number; any value still outside the range is dropped and Value
				// stays as it was. Example with Min 0 and Max 10: if the current value is 5,
				// setting 15 leaves 5; if the current value is 20, setting 15 stores 10.
				if (value != Utils.NullableValues.NullDecimal) {
					if (this.UseRestrictions() && value < this.EditorProperties.MinValue && value > this.Number)
						value = this.EditorProperties.MinValue;
					if(this.UseRestrictions() && value > this.EditorProperties.MaxValue && value < this.Number)
						value = this.EditorProperties.MaxValue;
					if ((!this.UseRestrictions() || value <= this.EditorProperties.MaxValue) && (!this.UseRestrictions() || value >= this.EditorProperties.MinValue))
						Value = value;
				} else {
					Value = null;
				}
			}
		}

		[Description("Enables you to convert the value entered by an end user into the value that will be stored by the date editor.")]
		public event ParseNumberEventHandler ParseNumber {
			add { Events.AddHandler(EventParseNumber, value); }
			remove { Events.RemoveHandler(EventParseNumber, value); }
		}

		[Category("Action"), Description("Fires after a spin editor button had been clicked.")]
		public event SpinEditButtonClickEventHandler ButtonClick {
			add { Events.AddHandler(EventButtonClick, value); }
			remove { Events.RemoveHandler(EventButtonClick, value); }
		}

		[Category("Action"), Description("Fires after the ASPxSpinEdit.Number property has been changed.")]
		public event ExtendedEventHandler NumberChanged {
			add { Events.AddHandler(EventNumberChanged, value); }
			remove { Events.RemoveHandler(EventNumberChanged, value); }
		}

		public ASPxSpinEdit() {
		}

		internal ASPxSpinEdit(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}

		protected override EditorProperties CreateEditorProperties() {
			return new SpinEditProperties(this);
		}

		/// <summary>
		/// Pulls an out-of-range number back to the new maximum through the Number setter, then
		/// reports the change so the stored property is updated.
		/// </summary>
		protected internal void OnSetMaxValue() {
			if (this.Number > this.EditorProperties.MaxValue) { 
				this.Number = this.EditorProperties.MaxValue;
				this.PropertyChanged("Number");
			}
		}

		/// <summary>
		/// Mirror of OnSetMaxValue for the lower limit.
		/// </summary>
		protected internal void OnSetMinValue() {
			if (this.Number < this.EditorProperties.MinValue) { 
				this.Number = this.EditorProperties.MinValue;
				this.PropertyChanged("Number");
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);

			// Scripts are registered only after the edit-mode children exist; the fast buttons are
			// checked for null because they exist only when ShowFastButtons was on.
			if (this.fControlsCreated)
				if (editMode) {
					editor.RegisterScripts(GetPage());
					this.decButton.RegisterScripts(this.GetPage());
					this.incButton.RegisterScripts(this.GetPage());
					if (this.fastDecButton != null)
						this.fastDecButton.RegisterScripts(this.GetPage());
					if (this.fastIncButton != null)
						this.fastIncButton.RegisterScripts(this.GetPage());
				}
		}

		/// <summary>
		/// Each setting is appended only when it differs from the value it is compared against
		/// (Increment 1, other numbers 0, flags true, NumberOnError None). Example: Increment 0.5
		/// appends "x.inc = 0.5;", while Increment 1 appends nothing.
		/// </summary>
		protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			if (IsValueNull())
				stb.Append(localVarName + ".number = null;\n");
			else
				stb.Append(localVarName + ".number = " + Utils.GetValueScriptRepresentation(Number) + ";\n");
			if (EditorProperties.Increment != 1)
				stb.Append(localVarName + ".inc = " + Utils.GetValueScriptRepresentation(EditorProperties.Increment) + ";\n");
			if (EditorProperties.LargeIncrement != 0)
				stb.Append(localVarName + ".largeInc = " + Utils.GetValueScriptRepresentation(EditorProperties.LargeIncrement) + ";\n");
			if (EditorProperties.MinValue != 0)
				stb.Append(localVarName + ".minValue = " + Utils.GetValueScriptRepresentation(EditorProperties.MinValue) + ";\n");
			if (EditorProperties.MaxValue != 0)
				stb.Append(localVarName + ".maxValue = " + Utils.GetValueScriptRepresentation(EditorProperties.MaxValue) + ";\n");
			if (!EditorProperties.IsFloatValue)
				stb.Append(localVarName + ".isFloatValue = false;\n");
			if (!EditorProperties.TextModeInput)
				stb.Append(localVarName + ".textModeInput = false;\n");
			if (!EditorProperties.AllowNull)
				stb.Append(localVarName + ".allowNull=false;\n");
			if (EditorProperties.NumberOnError != NumberOnError.None)
				stb.Append(localVarName + ".numberOnError=\"" + EditorProperties.NumberOnError + "\";\n");
		}

		protected override void RegisterClientIncludeScript(Page page, string path) {
			// Numeric formatting scripts are registered for the current culture so that client
			// parsing and display follow it.
			SpinEditScriptsRegistrator.RegisterSpinEditorsClientScripts(page, path);
			ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, this.GetCurrentCulture());
		}

		protected override Unit GetEditorWidth() {
			// The width falls back to 120 when none is set; the height below falls back to 22.
			return Width.IsEmpty ? new Unit(120) : Width;
		}

		protected override Unit GetEditorHeight() {
			return Height.IsEmpty ? new Unit(22) : Height;
		}

		protected override void CreateControlHierarchy(bool editMode) {
			// The hierarchy is built once per instance, guarded by fControlsCreated, and only in
			// edit mode. Children are added to the editor in this order: fast decrement, then the
			// button column (increment row above decrement row), then fast increment.
			if (!fControlsCreated)
				if (editMode) {
					// Clears any existing children so the rebuilt hierarchy is the only content.
					this.Controls.Clear();
					this.editor = new LookAndFeelEditor(this, LookAndFeelEditorRenderStyle.Table);
					this.Controls.Add(this.editor);
					this.editor.CreateControlHierarchy();
					if (this.EditorProperties.ShowFastButtons) {			
						this.fastDecButton = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
						this.editor.Controls.Add(this.fastDecButton);
						this.fastDecButton.CreateControlHierarchy();
					}

					this.buttons = new SpinEditButtons(this);
					this.editor.Controls.Add(this.buttons);
					SpinEditButtonRow row1 = new SpinEditButtonRow(this);
					this.buttons.Controls.Add(row1);
					this.incButton = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
					row1.Controls.Add(this.incButton);
					this.incButton.CreateControlHierarchy();
					SpinEditButtonRow row2 = new SpinEditButtonRow(this);
					this.buttons.Controls.Add(row2);
					this.decButton = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
					row2.Controls.Add(this.decButton);
					this.decButton.CreateControlHierarchy();

					if (this.EditorProperties.ShowFastButtons) {
						this.fastIncButton = new LookAndFeelButton(this, LookAndFeelButtonRenderStyle.TdWithMargin);
						this.editor.Controls.Add(this.fastIncButton);
						this.fastIncButton.CreateControlHierarchy();
					}
				
					fControlsCreated = true;
				}
		}

		protected override void PrepareControlHierarchy(bool editMode) {
			// All IDs derive from RenderID. For RenderID se1: the input is se1Input; the buttons
			// are se1DecBtn, se1IncBtn, se1LDecBtn and se1LIncBtn; all four share the RegisterID
			// se1Btn.
			if (this.fControlsCreated)
				if (editMode) {
					if(this.Parent != null)
						this.editor.RenderID = this.RenderID;
					this.editor.InputID = this.RenderID + "Input";
					// The input is named RenderID, which is the request key that GetEditValue
					// reads, but only when the control has a parent.
					if (this.Parent != null)
						this.editor.InputName = this.RenderID;
					this.editor.UseOwnerStyleAttributes = true;
					this.editor.Width = this.EditorWidth;
					this.editor.Height = EditorHeight;
					this.editor.OnBlur = string.Format(LostFocusProcName, this.RenderID);
					this.editor.OnFocus = string.Format(this.GetFocusProcName, this.RenderID);
					this.editor.OnChange = string.Format(this.ChangeProcName, this.RenderID);
					this.editor.AccessKey = this.AccessKey;
					this.editor.Enabled = this.Enabled;
					// With TextModeInput off, the input is read-only, so the user cannot type into
					// it.
					this.editor.ReadOnly = this.IsEditorReadOnly() || !this.EditorProperties.TextModeInput;					
					this.editor.Text = this.DisplayEditText;
					this.editor.TabIndex = this.TabIndex;
					this.editor.ToolTip = this.ToolTip;
					this.editor.PrepareControlHierarchy();
					
					this.buttons.Width = this.EditorProperties.ButtonWidth;
					this.buttons.Height = this.EditorHeight;
					this.decButton.RenderID = this.RenderID + "DecBtn";
					this.decButton.RegisterID = this.RenderID + "Btn";
					// When no URL is configured, the decrement button uses the default image
					// edtSpinDec.gif; the hot-track and pressed images have no default.
					this.decButton.ImageUrl = GetImageFullName(this.EditorProperties.DecButtonImageUrl, "edtSpinDec.gif", false);
					this.decButton.ImageHotTrackUrl = GetImageFullName(this.EditorProperties.DecButtonHotTrackImageUrl, "", false);
					this.decButton.ImagePressedUrl = GetImageFullName(this.EditorProperties.DecButtonPressedImageUrl, "", false);
					this.decButton.Enabled = this.Enabled;
					this.decButton.ToolTip = this.EditorProperties.DecButtonToolTip;
					this.decButton.OnClick = this.GetDecButtonClickProcName();
					this.decButton.Width = this.EditorProperties.ButtonWidth;
					this.decButton.FixedWidth = !this.EditorProperties.ButtonWidth.IsEmpty;
					this.decButton.UseMarginTop = false;
					this.decButton.RepeatingEnabled = true;
					this.decButton.PrepareControlHierarchy();

					this.incButton.RenderID = this.RenderID + "IncBtn";
					this.incButton.RegisterID = this.RenderID + "Btn";
					this.incButton.Enabled = this.Enabled;
					this.incButton.ImageUrl = GetImageFullName(this.EditorProperties.IncButtonImageUrl, "edtSpinInc.gif", false);
					this.incButton.ImageHotTrackUrl = GetImageFullName(this.EditorProperties.IncButtonHotTrackImageUrl, "", false);
					this.incButton.ImagePressedUrl = GetImageFullName(this.EditorProperties.IncButtonPressedImageUrl, "", false);
					this.incButton.ToolTip = this.EditorProperties.IncButtonToolTip;
					this.incButton.OnClick = this.GetIncButtonClickProcName();
					this.incButton.Width = this.EditorProperties.ButtonWidth;
					this.incButton.FixedWidth = !this.EditorProperties.ButtonWidth.IsEmpty;
					this.incButton.RepeatingEnabled = true;
					this.incButton.PrepareControlHierarchy();

					if (this.fastDecButton != null) {
						this.fastDecButton.RenderID = this.RenderID + "LDecBtn";
						this.fastDecButton.RegisterID = this.RenderID + "Btn";
						this.fastDecButton.Enabled = this.Enabled;
						this.fastDecButton.ImageUrl = GetImageFullName(this.EditorProperties.FastDecButtonImageUrl, "edtSpinLargeDec.gif", false);
						this.fastDecButton.ImageHotTrackUrl = GetImageFullName(this.EditorProperties.FastDecButtonHotTrackImageUrl, "", false);
						this.fastDecButton.ImagePressedUrl = GetImageFullName(this.EditorProperties.FastDecButtonPressedImageUrl, "", false);
						this.fastDecButton.ToolTip = this.EditorProperties.FastDecButtonToolTip;
						this.fastDecButton.OnClick = this.GetFastDecButtonClickProcName();
						this.fastDecButton.Width = this.EditorProperties.ButtonWidth;
						this.fastDecButton.FixedWidth = !this.EditorProperties.ButtonWidth.IsEmpty;
						this.fastDecButton.UseMarginRight = false;
						this.fastDecButton.RepeatingEnabled = true;
						this.fastDecButton.PrepareControlHierarchy();
					}

					if (this.fastIncButton != null) {
						this.fastIncButton.RenderID = this.RenderID + "LIncBtn";
						this.fastIncButton.RegisterID = this.RenderID + "Btn";
						this.fastIncButton.Enabled = this.Enabled;
						this.fastIncButton.ImageUrl = GetImageFullName(this.EditorProperties.FastIncButtonImageUrl, "edtSpinLargeInc.gif", false);
						this.fastIncButton.ImageHotTrackUrl = GetImageFullName(this.EditorProperties.FastIncButtonHotTrackImageUrl, "", false);
						this.fastIncButton.ImagePressedUrl = GetImageFullName(this.EditorProperties.FastIncButtonPressedImageUrl, "", false);
						this.fastIncButton.ToolTip = this.EditorProperties.FastIncButtonToolTip;
						this.fastIncButton.OnClick = this.GetFastIncButtonClickProcName();
						this.fastIncButton.Width = this.EditorProperties.ButtonWidth;
						this.fastIncButton.FixedWidth = !this.EditorProperties.ButtonWidth.IsEmpty;
						this.fastIncButton.UseMarginLeft = false;
						this.fastIncButton.RepeatingEnabled = true;
						this.fastIncButton.PrepareControlHierarchy();
					}
				}
		}

		protected override void RenderEditor(HtmlTextWriter writer) {
			this.RenderContents(writer);
		}

		protected internal override string GetClientObjectClass() {
			return SpinEditClientScriptObjectClass;
		}

		protected bool UseRestrictions() {
			// Limits are active when either bound is nonzero; Min 0 with Max 0 means no clamping
			// or rejection in the Number setter.
			return this.EditorProperties.MaxValue != 0 || this.EditorProperties.MinValue != 0;
		}

		/// <summary>
		/// A value that converts to a number is formatted with DataFormatString in the current
		/// culture; anything else falls back to the base text.
		/// </summary>
		public override string GetDisplayTextByValue(object value) {	
			decimal number = GetDecimalByValue(value);
			if (number != Utils.NullableValues.NullDecimal)
				return Utils.FormatDataValue(number, EditorProperties.DataFormatString, false, GetCurrentCulture());
			return base.GetDisplayTextByValue(value);
		}

		protected override string GetDisplayEditText() {
			// A null number shows as an empty input.
			if (IsValueNull())
				return "";
			return Utils.FormatDataValue(Number, "", true, GetCurrentCulture());
		}

		/// <summary>
		/// Conversion order: a decimal passes through; a null-like value becomes the NullDecimal
		/// sentinel; anything else is parsed with the current culture. A parse failure also yields
		/// the sentinel instead of throwing.
		/// </summary>
		protected decimal GetDecimalByValue(object value) {
			if(value is decimal)
				return (decimal)value;
			if (Utils.IsNullValue(value)) 
				return Utils.NullableValues.NullDecimal;
			decimal retValue = Utils.NullableValues.NullDecimal;			
			try {
				retValue = Utils.ParseDecimal(value, GetCurrentCulture());
			} catch {
				return Utils.NullableValues.NullDecimal;
			}
			return retValue;
		}

		/// <summary>
		/// Null is represented by the NullDecimal sentinel, so a number equal to it counts as null.
		/// </summary>
		protected bool IsValueNull() {
			return this.Number == Utils.NullableValues.NullDecimal;
		}

		/// <summary>
		/// Zero yields a boxed int 0. Null is honoured only when AllowNull is true; in every other
		/// case UndoEditValue is returned. Example: NumberOnError Null with AllowNull false returns
		/// UndoEditValue.
		/// </summary>
		protected object GetErrorValue() {
			if (EditorProperties.NumberOnError == NumberOnError.Zero)
				return (int)0;
			if (EditorProperties.NumberOnError == NumberOnError.Null && EditorProperties.AllowNull)
				return null;
			return UndoEditValue;
		}

		protected override object GetEditValue() {
			// The posted text is read from the request parameter keyed by RenderID and prepared
			// for decimal conversion in the current culture.
			string val = Utils.PrepareValueToConvert(this.GetRequestParam(this.RenderID), typeof(decimal), GetCurrentCulture());
			ParseNumberEventArgs e = new ParseNumberEventArgs ("ParseNumber", val);			
			OnParseNumber(ref e);
			// A ParseNumber handler that sets Handled supplies the number directly, and the
			// parsing below is skipped.
			if (e.Handled)
				return e.Number;
			
			// Non-empty text is parsed as a decimal or an int, depending on IsFloatValue; a parse
			// exception gives the error value. Empty text gives null when AllowNull is set, and
			// the error value otherwise.
			if (val != null  &&  val != "") {
				try {
					if (EditorProperties.IsFloatValue) 
						return Utils.ParseDecimal(val, GetCurrentCulture());
					else
						return Utils.ParseInt(val);
				} catch {
					return GetErrorValue();
				}
			} else {
				if (!EditorProperties.AllowNull)
					return GetErrorValue();
				return null;
			}			
		}

		protected override void OnEditValueChanged() {
			// Every change to the edit value is surfaced as NumberChanged.
			OnNumberChanged(new ExtendedEventArgs("NumberChanged"));
		}

		protected string GetIncButtonClickProcName() {
			// Example: RenderID se1 gives OnSEIncButtonClick("se1").
			return string.Format(SpinEditIncButtonClickProcName, RenderID);
		}

		protected string GetDecButtonClickProcName() {
			return string.Format(SpinEditDecButtonClickProcName, RenderID);
		}

		protected string GetFastIncButtonClickProcName() {
			return string.Format(SpinEditFastIncButtonClickProcName, RenderID);
		}

		protected string GetFastDecButtonClickProcName() {
			return string.Format(SpinEditFastDecButtonClickProcName, RenderID);
		}

		protected void OnParseNumber(ref ParseNumberEventArgs e) {
			ParseNumberEventHandler handler = (ParseNumberEventHandler)Events[EventParseNumber];
			// The event args are also bubbled to the parent, whether or not a handler was
			// attached. The same pattern applies to the two raisers below.
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		protected void OnButtonClick(ref SpinEditButtonClickEventArgs e) {
			SpinEditButtonClickEventHandler handler = (SpinEditButtonClickEventHandler)Events[EventButtonClick];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}

		protected void OnNumberChanged(ExtendedEventArgs e) {
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventNumberChanged];
			if (handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}
		
		void IPostBackEventHandler.RaisePostBackEvent(string eventArgument) {
			string[] eventInfo = Utils.ParseEventArgument(eventArgument);
			// The first argument part selects the command; commands other than CLICK are ignored.
			switch (eventInfo[0]) {
				case "CLICK":
					// The second part is the button offset, parsed as a decimal in the current
					// culture.
					decimal offset = Utils.ParseDecimal(Utils.PrepareValueToConvert(eventInfo[1], typeof(decimal), GetCurrentCulture()), GetCurrentCulture());
					SpinEditButtonClickEventArgs e = new SpinEditButtonClickEventArgs ("ButtonClick", offset);
					OnButtonClick(ref e);
					// Handlers may change Offset before it is applied. A null number becomes the
					// offset itself; otherwise the offset is added, e.g. 5 + 2 = 7. The result
					// passes through the Number setter and its limit rules, and NumberChanged is
					// raised afterwards either way.
					Number = IsValueNull() ? e.Offset : Number + e.Offset;
					OnNumberChanged(new ExtendedEventArgs("NumberChanged"));
					break;
			}
		}
	}
}
