/*
 * Defines the date editor's settings object and the client-side event handlers that go with it.
 * DateEditProperties keeps each setting in the inherited keyed property store, and its getter and
 * setter pass the same default. It creates its event set through CreateClientSideEvents, and the
 * ClientSideEvents property casts the base object back to that type. CreateEditor builds an
 * ASPxDateEdit around these settings. Both Assign overrides copy the date-specific values only
 * when the source is of the matching type, and they always hand off to the base copy.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;
using System.ComponentModel;

namespace DevExpress.Web.ASPxDataControls {
	#region DateEditClientSideEvents

	/// <summary>
	/// Holds the handlers for the dropdown, close-up and date-parsing client events. Each handler
	/// is kept in the base handler store, using the event name as its key.
	/// </summary>
	public class DateEditClientSideEvents : DateEditClientSideEventsBase {
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.DropDown event.")
		]
		public ClientSideEventHandler DropDown {
			get { return GetEventHandler("DropDown"); }
			set { SetEventHandler("DropDown", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a date editor's ASPxClientDateEdit.CloseUp event.")]
		public ClientSideEventHandler CloseUp {
			get { return GetEventHandler("CloseUp"); }
			set { SetEventHandler("CloseUp", value); }
		}
		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object that allows a client-side handler to be specified for a client date editor's ASPxClientDateEdit.ParseDate event.")]
		public ClientSideEventHandler ParseDate {
			get { return GetEventHandler("ParseDate"); }
			set { SetEventHandler("ParseDate", value); }
		}

		public DateEditClientSideEvents(IClientSideEventsOwner owner)
			: base(owner) {
		}

		/// <summary>
		/// The base handlers are copied first, then the three date-specific ones. A source of any
		/// other ClientSideEvents type contributes only what the base copy handles.
		/// </summary>
		public override void Assign(ClientSideEvents source) {
			base.Assign(source);

			DateEditClientSideEvents eventsSrc = source as DateEditClientSideEvents;
			if(eventsSrc != null) {
				DropDown = eventsSrc.DropDown;
				CloseUp = eventsSrc.CloseUp;
				ParseDate = eventsSrc.ParseDate;
			}
		}

		/// <summary>
		/// Returns the date editor's client script class name for the base class to use.
		/// </summary>
		protected internal override string GetClientObjectClass() {
			return ASPxDateEdit.DateEditClientScriptObjectClass;
		}
	}
	#endregion

	#region DateEditProperties

	public class DateEditProperties : DateEditPropertiesBase {
		[
		NotifyParentProperty(true), DefaultValue(DateOnError.Undo),
		Description("Gets or sets a value that specifies how the date editor responds to an invalid date being entered by an end user.")]
		public DateOnError DateOnError {
			get { return (DateOnError)GetEnumProperty("DateOnError", DateOnError.Undo); }
			set { SetEnumProperty("DateOnError", DateOnError.Undo, value); }
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(true),
		NotifyParentProperty(true),
		Description("Gets or sets a value that specifies whether end users are allowed to enter values into the edit box.")]
		public bool TextModeInput {
			get { return GetBooleanProperty("TextModeInput", true); }
			set { SetBooleanProperty("TextModeInput", true, value); }
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), "176px"),
		NotifyParentProperty(true),
		Description("Gets or sets the height of the dropdown calendar.")
		]
		public Unit CalendarHeight {
			// The default is parsed from DefaultCalendarHeightString on every get and set. The
			// getter and setter pass the same parsed value, so they agree on what the unset value
			// is.
			get { return GetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString)); }
			set { SetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString), value); }
		}

		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(typeof(Unit), "200px"),
		NotifyParentProperty(true),
		Description("Gets or sets the width of the dropdown calendar.")]
		public Unit CalendarWidth {
			get { return GetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString)); }
			set { SetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString), value); }
		}

		[
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true),
		Description("Gets an object which lists the client-side events of the ASPxDateEdit.")]
		public DateEditClientSideEvents ClientSideEvents {
			// The cast relies on CreateClientSideEvents having produced the base object. Any other
			// object type would make this property return null.
			get { return base.ClientSideEvents as DateEditClientSideEvents; }
		}

		public DateEditProperties()
			: base() {
		}
		internal DateEditProperties(ASPxEditorBase editor)
			: base(editor) {
		}
		internal DateEditProperties(EditorInplaceContainer container)
			: base(container) {
		}

		/// <summary>
		/// Copies the four date settings before the base settings, and only when the source is
		/// itself a DateEditProperties. For example, assigning from ImageProperties copies only
		/// what the base Assign handles.
		/// </summary>
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DateEditProperties) {
				DateEditProperties dateEditProperties = editorProperties as DateEditProperties;
				DateOnError = dateEditProperties.DateOnError;
				CalendarHeight = dateEditProperties.CalendarHeight;
				CalendarWidth = dateEditProperties.CalendarWidth;
				TextModeInput = dateEditProperties.TextModeInput;
			}
			base.Assign(editorProperties);
		}

		protected override ClientSideEvents CreateClientSideEvents() {
			return new DateEditClientSideEvents(this);
		}

		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxDateEdit(this, editState);
		}
        /// <summary>
        /// Returns false for the date editor, so EnableCustomEditValue on a container holding these
        /// settings also reports false.
        /// </summary>
        protected internal override bool EnableCustomEditValue() {
            return false; 
        }       
	}
	#endregion
}
