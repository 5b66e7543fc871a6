/*
 * Holds the settings of a numeric spin editor: value range, step sizes, null and float handling,
 * error response, button width, and image URLs and tooltips for the normal, hot-tracked and
 * pressed states of the increase, decrease and fast buttons. Most properties are plain keyed
 * values, read and written through inherited helpers with matching defaults. The MinValue and
 * MaxValue setters keep MinValue no greater than MaxValue by adjusting the other bound, and they
 * notify an attached ASPxSpinEdit. The ShowFastButtons setter reports a control hierarchy change.
 * Assign copies every value from another SpinEditProperties before the base copy runs, and
 * CreateEditor and CreateClientSideEvents build the spin-specific editor and event objects.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI;
	using System.Security.Permissions;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Web.UI.WebControls;
	using System.ComponentModel.Design;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;
	[
	SecurityPermission(SecurityAction.Demand, Unrestricted = true),
	Editor(typeof(SpinEditPropertiesEditor), typeof(IPropertiesEditor))
	]
	public class SpinEditProperties : EditorProperties {
		/// <summary>
		/// These are the default image file names for the normal state of the four buttons. Each
		/// one is used both in a DefaultValue attribute and as the accessor fallback, so the
		/// designer default and the runtime default cannot drift apart.
		/// </summary>
		internal const string DefaultDecButtonImageUrl = "edtSpinDec.gif",
			DefaultIncButtonImageUrl = "edtSpinInc.gif",
			DefaultFastDecButtonImageUrl = "edtSpinLargeDec.gif",
			DefaultFastIncButtonImageUrl = "edtSpinLargeInc.gif";
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether the spin editor allows null values to be entered.")
		]
		public bool AllowNull {
			// Null entry is allowed unless it is turned off. True is the fallback in both
			// accessors and in the attribute.
			get { return GetBooleanProperty("AllowNull", true); }
			set { SetBooleanProperty("AllowNull", true, value); }
		}
		/// <summary>
		/// Attributes cannot take decimal constants, so the default is given as typeof(decimal)
		/// plus the string "1". That string must match the 1 passed to both accessors.
		/// </summary>
		[
		DefaultValue(typeof(decimal), "1"),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the amount by which the ASPxSpinEdit's value is incremented. ")
		]
		public decimal Increment {
			get { return GetDecimalProperty("Increment", 1); }
			set { SetDecimalProperty("Increment", 1, value); }
		}
		[
		DefaultValue(typeof(decimal), "10"),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the fast increment value for the ASPxSpinEdit. ")
		]
		public decimal LargeIncrement {
			// The fallback of 10 must stay in step with the "10" in the DefaultValue attribute
			// above.
			get { return GetDecimalProperty("LargeIncrement", 10); }
			set { SetDecimalProperty("LargeIncrement", 10, value); }
		}
		[
		DefaultValue(typeof(decimal), "0"),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the maximum value of the ASPxSpinEdit.")
		]
		public decimal MaxValue {
			get { return GetDecimalProperty("MaxValue", 0); }
			set {
				// The new maximum is stored first, and then MinValue is pulled down if it now
				// exceeds it. For example, with MinValue 5, setting MaxValue to 3 sets MinValue to
				// 3. The nested MinValue setter finds MaxValue (3) not below MinValue (3), so it
				// stops there. In that case the editor receives OnSetMinValue from the nested call
				// before OnSetMaxValue from this one.
				SetDecimalProperty("MaxValue", 0, value);
				if(MinValue > MaxValue) MinValue = MaxValue;
				// Only an attached ASPxSpinEdit is told about the change. With no editor, or an
				// editor of another type, the value is just stored.
				if(Editor is ASPxSpinEdit)
					(Editor as ASPxSpinEdit).OnSetMaxValue();
			}
		}
		[
		DefaultValue(typeof(decimal), "0"),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the minimum value of the ASPxSpinEdit. ")
		]
		public decimal MinValue {
			get { return GetDecimalProperty("MinValue", 0); }
			set {
				// This mirrors MaxValue: the value is stored, and then MaxValue is pushed up if it
				// is now below. For example, with MaxValue 10, setting MinValue to 12 makes
				// MaxValue 12. The nested MaxValue setter sees MinValue 12 not above 12 and stops,
				// and the editor gets OnSetMaxValue before OnSetMinValue.
				SetDecimalProperty("MinValue", 0, value);
				if(MaxValue < MinValue) MaxValue = MinValue;
				if(Editor is ASPxSpinEdit)
					(Editor as ASPxSpinEdit).OnSetMinValue();
			}
		}
		[
		DefaultValue(NumberOnError.Undo),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies how the spin editor responds to invalid data being entered by an end user.")
		]
		public NumberOnError NumberOnError {
			// The helper's result is cast back to NumberOnError. Undo is the fallback in both
			// accessors and in the attribute.
			get { return (NumberOnError)GetEnumProperty("NumberOnError", NumberOnError.Undo); }
			set { SetEnumProperty("NumberOnError", NumberOnError.Undo, value); }
		}
		[
		DefaultValue(true),
		NotifyParentProperty(true),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value determining the type of value edited within the ASPxSpinEdit.")
		]
		public bool IsFloatValue {
			// True is the fallback here as well, matching the DefaultValue attribute.
			get { return GetBooleanProperty("IsFloatValue", true); }
			set { SetBooleanProperty("IsFloatValue", true, value); }
		}
		[
		DefaultValue(typeof(Unit), "15px"),
		NotifyParentProperty(true),
		Description("Gets or sets the width of the ASPxSpinEdit buttons.")]
		public Unit ButtonWidth {
			// The attribute's "15px" string and Unit.Pixel(15) describe the same width, so they
			// must be changed together.
			get { return GetUnitProperty("ButtonWidth", Unit.Pixel(15)); }
			set { SetUnitProperty("ButtonWidth", Unit.Pixel(15), value); }
		}
		[
		DefaultValue(DefaultDecButtonImageUrl),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it is in the normal state.")
		]
		public string DecButtonImageUrl {
			get { return GetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl); }
			set { SetStringProperty("DecButtonImageUrl", DefaultDecButtonImageUrl, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's hot-tracked. ")
		]
		public string DecButtonHotTrackImageUrl {
			// Hot-tracked and pressed images default to empty rather than to a file name. The same
			// pattern repeats for the Inc, FastDec and FastInc buttons.
			get { return GetStringProperty("DecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("DecButtonHotTrackImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Decrease button when it's pressed.")
		]
		public string DecButtonPressedImageUrl {
			get { return GetStringProperty("DecButtonPressedImageUrl", ""); }
			set { SetStringProperty("DecButtonPressedImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for the Decrease button of the ASPxSpinEdit. ")
		]
		public string DecButtonToolTip {
			// The tooltips for all four buttons default to empty.
			get { return GetStringProperty("DecButtonToolTip", ""); }
			set { SetStringProperty("DecButtonToolTip", "", value); }
		}
		[
		DefaultValue(DefaultIncButtonImageUrl),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it is in the normal state.")
		]
		public string IncButtonImageUrl {
			get { return GetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl); }
			set { SetStringProperty("IncButtonImageUrl", DefaultIncButtonImageUrl, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's hot-tracked.")
		]
		public string IncButtonHotTrackImageUrl {
			get { return GetStringProperty("IncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("IncButtonHotTrackImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Increase button when it's pressed. ")
		]
		public string IncButtonPressedImageUrl {
			get { return GetStringProperty("IncButtonPressedImageUrl", ""); }
			set { SetStringProperty("IncButtonPressedImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for the Increase button of the ASPxSpinEdit. ")
		]
		public string IncButtonToolTip {
			get { return GetStringProperty("IncButtonToolTip", ""); }
			set { SetStringProperty("IncButtonToolTip", "", value); }
		}
		[
		DefaultValue(DefaultFastDecButtonImageUrl),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it is in the normal state. ")
		]
		public string FastDecButtonImageUrl {
			get { return GetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl); }
			set { SetStringProperty("FastDecButtonImageUrl", DefaultFastDecButtonImageUrl, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's hot-tracked. ")
		]
		public string FastDecButtonHotTrackImageUrl {
			get { return GetStringProperty("FastDecButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastDecButtonHotTrackImageUrl", "", value); }
		}
		[	
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Decrease button when it's pressed. ")
		]
		public string FastDecButtonPressedImageUrl {
			get { return GetStringProperty("FastDecButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastDecButtonPressedImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for the Fast Decrease button.")
		]
		public string FastDecButtonToolTip {
			get { return GetStringProperty("FastDecButtonToolTip", ""); }
			set { SetStringProperty("FastDecButtonToolTip", "", value); }
		}
		[
		DefaultValue(DefaultFastIncButtonImageUrl),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it is in the normal state. ")
		]
		public string FastIncButtonImageUrl {
			get { return GetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl); }
			set { SetStringProperty("FastIncButtonImageUrl", DefaultFastIncButtonImageUrl, value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's hot-tracked.")
		]
		public string FastIncButtonHotTrackImageUrl {
			get { return GetStringProperty("FastIncButtonHotTrackImageUrl", ""); }
			set { SetStringProperty("FastIncButtonHotTrackImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		Description("Gets or sets the URL pointing to the image displayed within the Fast Increase button when it's pressed.")
		]
		public string FastIncButtonPressedImageUrl {
			get { return GetStringProperty("FastIncButtonPressedImageUrl", ""); }
			set { SetStringProperty("FastIncButtonPressedImageUrl", "", value); }
		}
		[
		DefaultValue(""),
		NotifyParentProperty(true),
		Description("Gets or sets the tooltip text for the Fast Increase button.")
		]
		public string FastIncButtonToolTip {
			get { return GetStringProperty("FastIncButtonToolTip", ""); }
			set { SetStringProperty("FastIncButtonToolTip", "", value); }
		}
		[
		DefaultValue(false),
		NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets the visibility of the fast buttons.")
		]
		public bool ShowFastButtons {
			get { return GetBooleanProperty("ShowFastButtons", false); }
			set {
				// The flag is stored before ControlsHierarchChanged is called, so whatever that
				// call triggers reads the new value. Unlike the other setters in this class, this
				// one does more than store a value.
				SetBooleanProperty("ShowFastButtons", false, value);
				ControlsHierarchChanged();
			}
		}
		[
		DefaultValue(true), NotifyParentProperty(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Description("Gets or sets a value that specifies whether end users are allowed to enter values into the edit box.")
		]
		public bool TextModeInput {
			get { return GetBooleanProperty("TextModeInput", true); }
			set { SetBooleanProperty("TextModeInput", true, value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events of the ASPxSpinEdit.") ]
		public new SpinEditClientSideEvents ClientSideEvents { get { return base.ClientSideEvents as SpinEditClientSideEvents; } }
		public SpinEditProperties() {}
		/// <summary>
		/// The internal constructors pass an owning editor or an in-place container to the base;
		/// the public one has neither.
		/// </summary>
		internal SpinEditProperties(ASPxEditorBase editor) : base(editor) {}
		internal SpinEditProperties(EditorInplaceContainer container) : base(container) {}
		/// <summary>
		/// All spin settings are copied only when the source is a SpinEditProperties; base.Assign
		/// always runs afterwards for the shared settings.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is SpinEditProperties) {
				SpinEditProperties src = editorProperties as SpinEditProperties;
				AllowNull = src.AllowNull;
				Increment = src.Increment;
				LargeIncrement = src.LargeIncrement;
				// MaxValue is set before MinValue, and with this order the range ends up equal to
				// the source range whenever the source's MinValue is no greater than its MaxValue.
				// For example, with a target of 20..30 and a source of 5..10, setting MaxValue to
				// 10 pulls MinValue to 10, and then setting MinValue to 5 leaves MaxValue at 10,
				// giving 5..10. An attached editor may be notified several times during this.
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
				// The ShowFastButtons setter calls ControlsHierarchChanged on every Assign from a
				// SpinEditProperties, even when the value is unchanged.
				ShowFastButtons = src.ShowFastButtons;
			}
			base.Assign(editorProperties);
		}
		/// <summary>
		/// Builds an ASPxSpinEdit bound to these settings and passes editState through unchanged.
		/// </summary>
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxSpinEdit(this, editState);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new SpinEditClientSideEvents(this);
		}
		/// <summary>
		/// This overrides the inherited answer with a constant false, and no setting in this class
		/// changes it.
		/// </summary>
		protected internal override bool EnableCustomEditValue() { return false; }
	}
}
