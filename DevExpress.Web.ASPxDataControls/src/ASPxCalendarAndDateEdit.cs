/*
 * Two date editors built on a shared base: a calendar rendered inline inside a span, and a date
 * edit that shows a text box with the calendar in a drop-down popup. Each supplies its own
 * properties object, default size and client script class name. The date edit builds its child
 * controls once in CreateControlHierarchy. PrepareControlHierarchy then copies sizes, state and
 * client handler strings onto the popup, and PreRenderInternal registers the popup's scripts; both
 * later steps do nothing until the controls exist. Both editors carry the formatted visible date
 * in a hidden input whose id is RenderID plus "VisibleDate".
 */
namespace DevExpress.Web.ASPxDataControls {
	using System.Web.UI.WebControls;
	using System.ComponentModel;
	using System.Web.UI;

	#region ASPxCalendar
	public class ASPxCalendar: ASPxDateEditBase {

		[ 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Properties"),
		Description("Gets or sets the properties specific to the  control."),
		NotifyParentProperty(true) ]
		public new CalendarProperties EditorProperties {
			// Uses "as", so this returns null rather than throwing when the base holds properties
			// of another type.
			get { return base.EditorProperties as CalendarProperties; }
			set { base.EditorProperties = value; }
		}

		public ASPxCalendar(): base() {}

		internal ASPxCalendar(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {}

		protected override EditorProperties CreateEditorProperties() {
			return new CalendarProperties(this);
		}

		protected override Unit GetEditorWidth() {
			// Without an explicit size the calendar renders at 190 by 176 pixels; a set Width or
			// Height is returned unchanged, so a Width of 50% stays 50%.
			if (Width.IsEmpty) return Unit.Pixel(190);
			return Width;
		}

		protected override Unit GetEditorHeight() {
			if (Height.IsEmpty) return Unit.Pixel(176);
			return Height;
		}

		#region Render
		/// <summary>
		/// Attributes added before RenderBeginTag land on the span: inline Style entries first,
		/// then id, size, state and the four client handlers, each formatted with RenderID. Inside
		/// the span come two hidden inputs, one with the display text and one with the visible date
		/// formatted by EditFormatString, followed by the calendar contents.
		/// </summary>
		protected override void RenderEditor(HtmlTextWriter writer) {
			foreach (string key in Style.Keys) {
				writer.AddStyleAttribute(key, Style[key]);
			}

			// The id is written only when the control has a Parent; the hidden inputs below
			// likewise get an empty second argument without a Parent.
			if (Parent != null) writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if (!EditorWidth.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			if (!EditorHeight.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			// A tab index of 0 is written; negative values are left out.
			if (TabIndex >= 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			if (AccessKey != "") writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			writer.AddAttribute("onfocus", string.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onmouseup", string.Format(MouseUpProcName, RenderID));
			writer.AddAttribute("onmousedown", string.Format(MouseDownProcName, RenderID));
			writer.AddAttribute("onblur", string.Format(LostFocusProcName, RenderID));

			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			DevExpress.Web.ASPxDataControls.Internal.Utils.RenderHiddenInput(writer, RenderID + "Input",
				(Parent != null) ? RenderID : "", DisplayEditText);
			DevExpress.Web.ASPxDataControls.Internal.Utils.RenderHiddenInput(writer, RenderID + "VisibleDate",
				(Parent != null) ? RenderID + "VisibleDate" : "", 
				DevExpress.Web.ASPxDataControls.Internal.Utils.FormatDataValue(VisibleDate, this.EditorProperties.EditFormatString,
				true, GetCurrentCulture()));
			RenderContents(writer);
			writer.RenderEndTag();	// span
		}
		#endregion

		#region Client script
		/// <summary>
		/// Class name of the client-side object that script on the page creates for this control.
		/// </summary>
		internal static readonly string CalendarClientScriptObjectClass = "ASPxClientCalendar";

		protected internal override string GetClientScriptObjectClass() {
			return CalendarClientScriptObjectClass;
		}
		#endregion

	}
	#endregion

	#region ASPxDateEdit
	public class ASPxDateEdit: ASPxDateEditBase {

		[ 
		PersistenceMode(PersistenceMode.InnerProperty), 
		Category("Properties"),
		Description("Gets or sets the properties specific to the  control. "),
		NotifyParentProperty(true) ]
		public new DateEditProperties EditorProperties {
			get { return base.EditorProperties as DateEditProperties; }
			set { base.EditorProperties = value; }
		}

		/// <summary>
		/// The {0} is filled with RenderID, so a RenderID of "de1" gives OnDEDropDown("de1").
		/// </summary>
		protected const string DateEditDropDownProcName = "OnDEDropDown(\"{0}\")";
		protected const string DateEditCloseUpProcName = "OnDECloseUp(\"{0}\")";

		#region Fields
		/// <summary>
		/// Both are created only by CreateControlHierarchy in edit mode; hiddenInput stays null
		/// when the popup produced no container.
		/// </summary>
		private DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup popup = null;
		private System.Web.UI.WebControls.WebControl hiddenInput = null;
		#endregion

		#region Constructors
		public ASPxDateEdit(): base() {}

		internal ASPxDateEdit(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {}
		#endregion

		#region Override height and width values
		protected override EditorProperties CreateEditorProperties() {
			return new DateEditProperties(this);
		}

		/// <summary>
		/// The calendar fills the popup at 100%, while the popup's own size is taken from
		/// CalendarWidth and CalendarHeight.
		/// </summary>
		protected override Unit GetCalendarHeight() {
			return Unit.Percentage(100);
		}

		protected override Unit GetCalendarWidth() {
			return Unit.Percentage(100);
		}

		protected Unit GetPopupHeight() {
			// Defaults of 176px high and 200px wide apply only when the calendar size is empty.
			if (EditorProperties.CalendarHeight.IsEmpty) return Unit.Parse("176px");
			return EditorProperties.CalendarHeight;
		}

		protected Unit GetPopupWidth() {
			if (EditorProperties.CalendarWidth.IsEmpty) return Unit.Parse("200px");
			return EditorProperties.CalendarWidth;
		}

		protected override Unit GetEditorWidth() {
			// Default text box size is 120 by 22 pixels.
			if (Width.IsEmpty) return Unit.Pixel(120);
			return Width;
		}

		protected override Unit GetEditorHeight() {
			if (Height.IsEmpty) return Unit.Pixel(22);
			return Height;
		}

		protected override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			// The look-and-feel popup style is copied first and CalendarStyle second, so
			// CalendarStyle is applied on top of it.
			style.CopyFrom(GetLookAndFeel().GetActualPopupStyle(this));
			style.CopyFrom(EditorProperties.CalendarStyle);

			return style;
		}

		/// <summary>
		/// The sheet uses the calendar style with its border and filter removed.
		/// </summary>
		protected override LookAndFeelStyle GetCalendarSheetStyle() {
			LookAndFeelStyle style = GetCalendarStyle();
			style = style.GetBorderLessStyle();
			style = style.GetFilterLessStyle();

			return style;
		}
		#endregion

		#region Control hierarchy
		/// <summary>
		/// Runs once per instance and only in edit mode: clears children, adds the popup, then puts
		/// the calendar sheet and a hidden input into the popup's container if it has one.
		/// fControlsCreated is set even when there is no container, so a later call does not retry.
		/// </summary>
		protected override void CreateControlHierarchy(bool editMode) {
			if (editMode && !fControlsCreated) {
				Controls.Clear();

				popup = new DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup(this);
				Controls.Add(popup);
				popup.CreateControlHierarchy();
				if (popup.PopupContainer != null) {
					CreateCalendarHierarchy();

					popup.PopupContainer.Controls.Add(CalendarSheet);

					hiddenInput = new WebControl(HtmlTextWriterTag.Input);
					popup.PopupContainer.Controls.Add(hiddenInput);
				}
				fControlsCreated = true;
			}
		}

		protected override void PrepareControlHierarchy(bool editMode) {
			if (fControlsCreated) {
				if (editMode) {
					base.PrepareControlHierarchy(editMode);

					if(Parent != null) popup.RenderID = RenderID;
					popup.RegisterID = RenderID + "Popup";
					popup.UseOwnerStyleAttributes = true;
					popup.Width = EditorWidth;
					popup.Height = EditorHeight;
					// On Netscape the popup height is left empty.
					popup.PopupHeight = !IsNetscape? EditorProperties.CalendarHeight : Unit.Empty;
					popup.PopupWidth = EditorProperties.CalendarWidth;
					popup.Enabled = Enabled;
					// The popup is read-only when the editor is read-only and also when
					// TextModeInput is off, even if the editor itself is editable.
					popup.ReadOnly = IsEditorReadOnly() || !EditorProperties.TextModeInput;
					popup.ToolTip = ToolTip;
					popup.OnMouseDown = string.Format(MouseDownProcName, RenderID);
					popup.OnMouseUp = string.Format(MouseUpProcName, RenderID);
					popup.OnDropDown = string.Format(DateEditDropDownProcName, RenderID);
					popup.OnCloseUp = string.Format(DateEditCloseUpProcName, RenderID);
					popup.OnTextChanged = string.Format(ChangeProcName, RenderID);
					popup.EditorReadOnly = false;
					popup.OnFocus = string.Format(GetFocusProcName, RenderID);
					popup.OnBlur = string.Format(LostFocusProcName, RenderID);
					popup.TabIndex = TabIndex;
					popup.AccessKey = AccessKey;

					if (popup.PopupContainer != null) {
						popup.PopupContainer.PopupStyle.Assign(EditorProperties.CalendarStyle);
					}

					// Same input id as the calendar's value input, RenderID plus "Input", so
					// client code finds the value by one id in both editors.
					popup.Editor.InputID = RenderID + "Input";
					if (Parent != null) popup.Editor.InputName = RenderID;
					popup.Editor.Text = DisplayEditText;

					// Mirrors the calendar's VisibleDate hidden input: same id, same name rule and
					// same formatting.
					if (hiddenInput != null) {
						hiddenInput.Attributes.Add("type", "hidden");
						hiddenInput.Attributes.Add("id", RenderID + "VisibleDate");
						if (Parent != null) hiddenInput.Attributes.Add("name", RenderID + "VisibleDate");
						hiddenInput.Attributes.Add("value", 
							DevExpress.Web.ASPxDataControls.Internal.Utils.FormatDataValue(VisibleDate, 
							this.EditorProperties.EditFormatString, true, GetCurrentCulture()));
					}

					// Called last, after every property above has been set on the popup.
					popup.PrepareControlHierarchy();
				}
			}
		}
		#endregion

		#region Prerender
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			if(fControlsCreated) {
				if (editMode) {
					// Popup scripts are registered only once the controls exist and only in edit
					// mode.
					popup.RegisterScripts(GetPage());
				}
			}
		}
		#endregion

		#region Render
		protected override void RenderEditor(HtmlTextWriter writer) {
			// Unlike the calendar, no wrapping span is written; the popup renders its own markup.
			RenderContents(writer);
		}
		#endregion

		#region Client script
		internal static readonly string DateEditClientScriptObjectClass = "ASPxClientDateEdit";

		protected override string InitializeClientScriptObject(string localVarName,
			string dataControllerName, int fieldIndex) {
			// Appends statements to the base initialization script; with localVarName "e" and
			// TextModeInput off it adds e.textModeInput = false;. DateOnError.Null is left out,
			// and any other value is written as its enum name in quotes.
			string res = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			if (!EditorProperties.TextModeInput)
				res += localVarName + ".textModeInput = false;\n";
			if (EditorProperties.DateOnError != DateOnError.Null)
				res += localVarName + ".dateOnError=\"" + EditorProperties.DateOnError + "\";\n";
			return res;
		}

		protected internal override string GetClientScriptObjectClass() {
			return DateEditClientScriptObjectClass;
		}
		#endregion

		protected override DateOnError GetDateOnError() {
			return EditorProperties.DateOnError;
		}

	}
	#endregion
}
