/*
 * Holds a spin editor's settings (null handling, step sizes, value range, error handling, and
 * button images, tooltips and width) in state kept by the EditorProperties base. It also creates
 * the ASPxSpinEdit and the client-side event object that use these settings. Each property reads
 * and writes its value under a string key, with a default that matches its DefaultValue attribute.
 * The MinValue and MaxValue setters keep MinValue no greater than MaxValue and then notify an
 * attached ASPxSpinEdit. Assign copies every spin setting from another SpinEditProperties before
 * passing the shared settings to the base.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using DevExpress.Web.ASPxDataControls.Design;


namespace DevExpress.Web.ASPxDataControls {
	public class SpinEditProperties: EditorProperties {
		/// <summary>
		/// These image names are the defaults for the four normal-state button image URLs.
		/// Hot-track and pressed image URLs default to an empty string instead.
		/// </summary>
		internal const string DefaultDecButtonImageUrl = "edtSpinDec.gif";
		internal const string DefaultIncButtonImageUrl = "edtSpinInc.gif";
		internal const string DefaultFastDecButtonImageUrl = "edtSpinLargeDec.gif";
		internal const string DefaultFastIncButtonImageUrl = "edtSpinLargeInc.gif";

		#region Properties
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether the spin editor allows null values to be entered."),
		NotifyParentProperty(true), DefaultValue(true) ]
		public bool AllowNull {
			// Each getter default must equal its DefaultValue attribute. If they differed, the
			// designer would treat the wrong value as default when deciding what to persist.
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
			DefaultValue(typeof(decimal), "1"),
		Description("Gets or sets the amount by which the ASPxSpinEdit's value is incremented. "),
		NotifyParentProperty(true) ]
		public decimal Increment {
			// Stored as decimal, so the default 1M matches the attribute string "1".
			get { return GetDecimalProperty("Increment", 1M); }
			set { SetDecimalProperty("Increment", 1M, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(typeof(decimal), "10"),
		Description("Gets or sets the fast increment value for the ASPxSpinEdit. "),
		NotifyParentProperty(true) ]
		public decimal LargeIncrement {
			get { return GetDecimalProperty("LargeIncrement", 10M); }
			set { SetDecimalProperty("LargeIncrement", 10M, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(typeof(decimal), "0"),
		Description("Gets or sets the maximum value of the ASPxSpinEdit."),
		NotifyParentProperty(true) ]
		public decimal MaxValue {
			// MinValue and MaxValue both default to 0, so a fresh instance has an empty range with
			// both ends at 0.
			get { return GetDecimalProperty("MaxValue", 0M); }
			set {
				SetDecimalProperty("MaxValue", 0M, value);
				// Setting MaxValue below the current MinValue pulls MinValue down to it. For
				// example, with MinValue 5, setting MaxValue to 3 makes both 3. That assignment
				// runs the MinValue setter, whose own check then finds nothing to change.
				if(MinValue > MaxValue) MinValue = MaxValue;
				// The notice goes out only when the attached editor is an ASPxSpinEdit. The is
				// test is false when no editor is attached.
				if(Editor is ASPxSpinEdit) ((ASPxSpinEdit)Editor).OnSetMaxValue();
			}
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(typeof(decimal), "0"),
		Description("Gets or sets the minimum value of the ASPxSpinEdit. "),
		NotifyParentProperty(true) ]
		public decimal MinValue {
			get { return GetDecimalProperty("MinValue", 0M); }
			set {
				SetDecimalProperty("MinValue", 0M, value);
				// Mirror of the MaxValue rule: raising MinValue above MaxValue lifts MaxValue with
				// it. For example, with MaxValue 10, setting MinValue to 12 makes both 12.
				if(MaxValue < MinValue) MaxValue = MinValue;
				if(Editor is ASPxSpinEdit) ((ASPxSpinEdit)Editor).OnSetMinValue();
			}
		}
		[ DefaultValue(NumberOnError.Undo),
		Description("Gets or sets a value that specifies how the spin editor responds to invalid data being entered by an end user."),
		NotifyParentProperty(true) ]
		public new NumberOnError NumberOnError {
			// The new modifier hides the base member, so this declared default of Undo applies
			// only when the object is typed as SpinEditProperties.
			get { return (NumberOnError)GetEnumProperty("NumberOnError", NumberOnError.Undo); }
			set { SetEnumProperty("NumberOnError", NumberOnError.Undo, value); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value determining the type of value edited within the ASPxSpinEdit."),
		NotifyParentProperty(true) ]
		public bool IsFloatValue {
			get { return GetBooleanProperty("IsFloatValue", true); }
			set { SetBooleanProperty("IsFloatValue", true, value); }
		}
		[ DefaultValue(typeof(Unit), "15px"),
		Description("Gets or sets the width of the ASPxSpinEdit buttons."),
		NotifyParentProperty(true) ]
		public Unit ButtonWidth {
			// Unit.Pixel(15) matches the attribute default "15px".
			get { return GetUnitProperty("ButtonWidth", Unit.Pixel(15)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(15), value); }
		}
		#region DecButton
		[ DefaultValue(DefaultDecButtonImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it is in the normal state."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string DecButtonImageUrl {
			// The normal-state image falls back to the built-in file name. The hot-track and
			// pressed images fall back to an empty string.
			get { return GetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl); }
			set { SetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl, value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's hot-tracked. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string DecButtonHotTrackImageUrl {
			get { return GetStringProperty("DecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("DecButtonHotTrackImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's pressed."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string DecButtonPressedImageUrl {
			get { return GetStringProperty("DecButtonPressedImageUrl", ""); }
			set { SetStringProperty("DecButtonPressedImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the tooltip text for the Decrease button of the ASPxSpinEdit. "),
		NotifyParentProperty(true) ]
		public string DecButtonToolTip {
			get { return GetStringProperty("DecButtonToolTip", ""); }
			set { SetStringProperty("DecButtonToolTip", "", value); }
		}
		#endregion
		#region IncButton
		[ DefaultValue(DefaultIncButtonImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it is in the normal state."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string IncButtonImageUrl {
			get { return GetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl); }
			set { SetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl, value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's hot-tracked."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string IncButtonHotTrackImageUrl {
			get { return GetStringProperty("IncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("IncButtonHotTrackImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's pressed. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string IncButtonPressedImageUrl {
			get { return GetStringProperty("IncButtonPressedImageUrl", ""); }
			set { SetStringProperty("IncButtonPressedImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the tooltip text for the Increase button of the ASPxSpinEdit. "),
		NotifyParentProperty(true) ]
		public string IncButtonToolTip {
			get { return GetStringProperty("IncButtonToolTip", ""); }
			set { SetStringProperty("IncButtonToolTip", "", value); }
		}
		#endregion
		#region FastDecButton
		[ DefaultValue(DefaultFastDecButtonImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it is in the normal state. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastDecButtonImageUrl {
			get { return GetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl); }
			set { SetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl, value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's hot-tracked. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastDecButtonHotTrackImageUrl {
			get { return GetStringProperty("FastDecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastDecButtonHotTrackImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's pressed. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastDecButtonPressedImageUrl {
			get { return GetStringProperty("FastDecButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastDecButtonPressedImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the tooltip text for the Fast Decrease button."),
		NotifyParentProperty(true) ]
		public string FastDecButtonToolTip {
			get { return GetStringProperty("FastDecButtonToolTip", ""); }
			set { SetStringProperty("FastDecButtonToolTip", "", value); }
		}
		#endregion
		#region FastIncButton
		[ DefaultValue(DefaultFastIncButtonImageUrl),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it is in the normal state. "),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastIncButtonImageUrl {
			get { return GetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl); }
			set { SetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl, value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's hot-tracked."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastIncButtonHotTrackImageUrl {
			get { return GetStringProperty("FastIncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastIncButtonHotTrackImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's pressed."),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		NotifyParentProperty(true) ]
		public string FastIncButtonPressedImageUrl {
			get { return GetStringProperty("FastIncButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastIncButtonPressedImageUrl", "", value); }
		}
		[ DefaultValue(""),
		Description("Gets or sets the tooltip text for the Fast Increase button."),
		NotifyParentProperty(true) ]
		public string FastIncButtonToolTip {
			get { return GetStringProperty("FastIncButtonToolTip", ""); }
			set { SetStringProperty("FastIncButtonToolTip", "", value); }
		}
		#endregion
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(false),
		Description("Gets or sets the visibility of the fast buttons."),
		NotifyParentProperty(true) ]
		public bool ShowFastButtons {
			get { return GetBooleanProperty("ShowFastButtons", false); }
			// This is the only setter here that calls ControlsHierarchChanged after storing its
			// value.
			set { SetBooleanProperty("ShowFastButtons", false, value); ControlsHierarchChanged(); }
		}
		[ ASPxSerializationVisiblityAttribute(ASPxSerializationVisiblity.LayoutVisible),
		DefaultValue(true),
		Description("Gets or sets a value that specifies whether end users are allowed to enter values into the edit box."),
		NotifyParentProperty(true) ]
		public bool TextModeInput {
			get { return GetBooleanProperty("TextModeInput", true); }
			set { SetBooleanProperty("TextModeInput", true, value); }
		}
		[ Description("Gets an object which lists the client-side events of the ASPxSpinEdit."),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty) ]
		public new SpinEditClientSideEvents ClientSideEvents {
			// Relies on CreateClientSideEvents below creating a SpinEditClientSideEvents. If the
			// base held any other type, the as cast would return null.
			get { return base.ClientSideEvents as SpinEditClientSideEvents; }
		}
		#endregion
		public SpinEditProperties(): base() { }
		/// <summary>
		/// Both internal constructors only pass the owning editor or in-place container to the
		/// base.
		/// </summary>
		internal SpinEditProperties(ASPxEditorBase editor) : base(editor) { }
		internal SpinEditProperties(EditorInplaceContainer container) : base(container) { }

		/// <summary>
		/// The spin settings are copied only when the source is a SpinEditProperties. base.Assign
		/// runs in every case, so a source of another editor type still passes on the shared
		/// settings.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is SpinEditProperties) {
				SpinEditProperties src = editorProperties as SpinEditProperties;
				AllowNull = src.AllowNull;
				Increment = src.Increment;
				LargeIncrement = src.LargeIncrement;
				// MaxValue is set before MinValue. If this object holds 20 to 30 and the source
				// holds 5 to 10, setting MaxValue to 10 first clamps MinValue to 10. Setting
				// MinValue to 5 then leaves the source's 5 to 10. The source's own setters keep
				// its MinValue no greater than its MaxValue, so the final range always equals the
				// source's.
				MaxValue = src.MaxValue;
				MinValue = src.MinValue;
				NumberOnError = src.NumberOnError;
				IsFloatValue = src.IsFloatValue;
				TextModeInput = src.TextModeInput;
				ButtonWidth = src.ButtonWidth;

				DecButtonImageUrl = src.DecButtonImageUrl;
				DecButtonHotTrackImageUrl = src.DecButtonHotTrackImageUrl;
				DecButtonPressedImageUrl = src.DecButtonPressedImageUrl;
				DecButtonToolTip = src.DecButtonToolTip;
				IncButtonImageUrl = src.IncButtonImageUrl;
				IncButtonHotTrackImageUrl = src.IncButtonHotTrackImageUrl;
				IncButtonPressedImageUrl = src.IncButtonPressedImageUrl;
				IncButtonToolTip = src.IncButtonToolTip;
				FastDecButtonImageUrl = src.FastDecButtonImageUrl;
				FastDecButtonHotTrackImageUrl = src.FastDecButtonHotTrackImageUrl;
				FastDecButtonPressedImageUrl = src.FastDecButtonPressedImageUrl;
				FastDecButtonToolTip = src.FastDecButtonToolTip;
				FastIncButtonImageUrl = src.FastIncButtonImageUrl;
				FastIncButtonHotTrackImageUrl = src.FastIncButtonHotTrackImageUrl;
				FastIncButtonPressedImageUrl = src.FastIncButtonPressedImageUrl;
				FastIncButtonToolTip = src.FastIncButtonToolTip;
				// Copied last, so its ControlsHierarchChanged call runs after all other spin
				// settings are in place.
				ShowFastButtons = src.ShowFastButtons;
			}
			base.Assign(editorProperties);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			// Factory used by the base: the new ASPxSpinEdit receives these properties and the
			// editState flag.
			return new ASPxSpinEdit(this, editState);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			// Supplies the event object that the ClientSideEvents property above casts to
			// SpinEditClientSideEvents.
			return new SpinEditClientSideEvents(this);
		}
		/// <summary>
		/// Always returns false for the spin editor.
		/// </summary>
		protected internal override bool EnableCustomEditValue() { return false; }
	}
}
