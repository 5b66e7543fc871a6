/*
 * Builds a date editor from a LookAndFeelPopup whose container holds a calendar sheet.
 * CreateControlHierarchy builds the popup and calendar once, and only in edit mode.
 * PrepareControlHierarchy then sets the popup's IDs, sizes, client handlers, text and hidden date
 * value. PreRenderInternal registers the popup's scripts, and RenderEditor writes the children.
 * The client object gets extra settings for text input and date errors, and the ParseDate event is
 * raised and then bubbled to parent controls.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Text;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[LicenseProvider(typeof(ASPxControlLicenseProvider)), ToolboxBitmap(typeof(ASPxDateEdit), "Bitmaps.ASPxDateEdit.bmp")]
	public class ASPxDateEdit : ASPxDateEditBase {
		/// <summary>
		/// Key for this control's ParseDate handlers in the Events list.
		/// </summary>
		private static readonly object EventParseDate = new object();
		/// <summary>
		/// Format strings with a RenderID placeholder; for RenderID "de1" this gives the client
		/// call OnDEDropDown("de1").
		/// </summary>
		protected const string DateEditDropDownProcName = "OnDEDropDown(\"{0}\")";
		protected const string DateEditCloseUpProcName = "OnDECloseUp(\"{0}\")";

		[ Description("Gets or sets the properties specific to the ASPxDateEdit control. "), Category("Properties"), NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty) ]
		public new DateEditProperties EditorProperties {
			get { return base.EditorProperties as DateEditProperties; }
			set { base.EditorProperties = value; }
		}

		[ Description("Enables the value entered by an end user to be converted into the value that will be stored by the date editor.") ]
		public event ParseDateEventHandler ParseDate {
			add { Events.AddHandler(EventParseDate, value); }
			remove { Events.RemoveHandler(EventParseDate, value); }
		}

		/// <summary>
		/// Created in CreateControlHierarchy; until then it is null. Later steps touch it only
		/// after fControlsCreated has been set.
		/// </summary>
		private DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup popup = null;

		public ASPxDateEdit() : base() { }
		internal ASPxDateEdit(EditorProperties editorProperties, bool editMode) : base(editorProperties, editMode) { }

		protected override EditorProperties CreateEditorProperties() {
			return new DateEditProperties(this);
		}
		/// <summary>
		/// The calendar fills its popup container; the container's own size comes from
		/// CalendarHeight and CalendarWidth.
		/// </summary>
		protected override Unit GetCalendarHeight() {
			return Unit.Percentage(100);
		}
		protected override Unit GetCalendarWidth() {
			return Unit.Percentage(100);
		}
		protected Unit GetPopupHeight() {
			// An empty CalendarHeight falls back to 176px, and an empty CalendarWidth to 200px
			// below.
			if(EditorProperties.CalendarHeight.IsEmpty)
				return Unit.Parse("176px");
			return EditorProperties.CalendarHeight;
		}
		protected Unit GetPopupWidth() {
			if(EditorProperties.CalendarWidth.IsEmpty)
				return Unit.Parse("200px");
			return EditorProperties.CalendarWidth;
		}

		protected override Unit GetEditorWidth() {
			// The int converts implicitly to a pixel Unit, so the defaults are 120px wide and 22px
			// high.
			if(Width.IsEmpty)
				return 120;
			return Width;
		}
		protected override Unit GetEditorHeight() {
			if(Height.IsEmpty)
				return 22;
			return Height;
		}

		protected override LookAndFeelStyle GetCalendarStyle() {
			LookAndFeelStyle calendarStyle = new LookAndFeelStyle();
			// The look-and-feel popup style is copied first and CalendarStyle second, so
			// CalendarStyle's values are applied on top.
			calendarStyle.CopyFrom(GetLookAndFeel().GetActualPopupStyle(this));
			calendarStyle.CopyFrom(EditorProperties.CalendarStyle);
			return calendarStyle;
		}
		protected override LookAndFeelStyle GetCalendarSheetStyle() {
			LookAndFeelStyle calendarSheetStyle = GetCalendarStyle();
			// The sheet uses the calendar style with borders and filters stripped.
			calendarSheetStyle = calendarSheetStyle.GetBorderLessStyle();
			calendarSheetStyle = calendarSheetStyle.GetFilterLessStyle();
			return calendarSheetStyle;
		}

		protected override void CreateControlHierarchy(bool editMode) {
			// fControlsCreated makes this build only once. Outside edit mode no popup is created,
			// so the later steps do nothing.
			if(editMode && !this.fControlsCreated) {
				Controls.Clear();
				popup = new DevExpress.Web.ASPxDataControls.Internal.LookAndFeelPopup(this);
				this.Controls.Add(popup);
				// Set before the popup builds its own hierarchy.
				popup.UseHiddenEditor = true;
				popup.CreateControlHierarchy();
				{
					// The calendar is created and added only if the popup exposes a container.
					if(popup.PopupContainer != null) {
						CreateCalendarHierarchy();
						popup.PopupContainer.Controls.Add(CalendarSheet);
					}
				}
				fControlsCreated = true;
			}
		}

		protected override void PrepareControlHierarchy(bool editMode){
			if(this.fControlsCreated)
				if(editMode) {
					base.PrepareControlHierarchy(editMode);
					if(Parent != null) {
						// The popup's RenderID and the input and hidden editor names are set only
						// when there is a Parent. The ID suffixes "Popup", "Input" and
						// "VisibleDate" are always applied.
						popup.RenderID = RenderID;
					}
					popup.RegisterID = RenderID + "Popup";
					popup.UseOwnerStyleAttributes = true;
					popup.Width = EditorWidth;
					popup.Height = EditorHeight;
					// Netscape browsers get an empty popup height instead of CalendarHeight.
					popup.PopupHeight = (!IsNetscape ? EditorProperties.CalendarHeight : Unit.Empty);
					popup.PopupWidth = EditorProperties.CalendarWidth;
					popup.Enabled = Enabled;
					// Typing is blocked when the editor is read-only or TextModeInput is off.
					popup.ReadOnly = IsEditorReadOnly() || !EditorProperties.TextModeInput;
					popup.ToolTip = ToolTip;
					popup.OnMouseDown = String.Format(MouseDownProcName, RenderID);
					popup.OnMouseUp = String.Format(MouseUpProcName, RenderID);
					popup.OnDropDown =String.Format(DateEditDropDownProcName, RenderID);
					popup.OnCloseUp = String.Format(DateEditCloseUpProcName, RenderID);
					popup.OnTextChanged = String.Format( ChangeProcName, RenderID );
					popup.EditorReadOnly = false;
					popup.OnFocus = String.Format(GetFocusProcName, RenderID);
					popup.OnBlur = String.Format(LostFocusProcName, RenderID);
					popup.TabIndex = TabIndex;
					popup.AccessKey = AccessKey;
					if(popup.PopupContainer != null) {
						popup.PopupContainer.PopupStyle.Assign(EditorProperties.CalendarStyle);
					}
					popup.Editor.InputID = RenderID + "Input";
					if(Parent != null) {
						popup.Editor.InputName = RenderID;
					}
					popup.Editor.Text = DisplayEditText;
					popup.HiddenEditorID = RenderID + "VisibleDate";
					if(Parent != null) {
						popup.HiddenEditorName = RenderID + "VisibleDate";
					}
					// VisibleDate is written with EditFormatString in the current culture into the
					// hidden field.
					popup.HiddenEditorValue = Utils.FormatDataValue(VisibleDate,
						EditorProperties.EditFormatString, true, GetCurrentCulture());
					// Runs last, after every popup property above has been assigned.
					popup.PrepareControlHierarchy();
				}	
		}
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			if(fControlsCreated)
				if(editMode) {
					// Scripts are registered only when the popup exists and the control is in edit
					// mode.
					popup.RegisterScripts(GetPage());
				}
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// Writes the child controls, which is the popup built above.
			RenderContents(writer);
		}
		protected override void GetCreateClientObjectScript(
			System.Text.StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			// Only settings that differ from the defaults are emitted. For localVarName "de" with
			// TextModeInput off, this appends "de.textModeInput = false;".
			if(!EditorProperties.TextModeInput) {
				stb.Append(localVarName + ".textModeInput = false;\n");
			}
			if(EditorProperties.DateOnError != DateOnError.Default) {
				// The enum's name is written as a quoted string.
				stb.Append(localVarName + ".dateOnError=\"" + EditorProperties.DateOnError + "\";\n");
			}
			
		}

		internal static readonly string DateEditClientScriptObjectClass = "ASPxClientDateEdit";
		protected internal override string GetClientObjectClass() {
			return DateEditClientScriptObjectClass;
		}
		protected override DateOnError GetDateOnError() {
			return EditorProperties.DateOnError;
		}
		protected override void OnParseDate(ref ParseDateEventArgs e) {
			ParseDateEventHandler handler = (ParseDateEventHandler)Events[EventParseDate];
			// The direct handler runs first; the same args object is then bubbled so containing
			// controls can react.
			if(handler != null) handler(this, e);
			RaiseBubbleEvent(this, e);
		}
	}
}
