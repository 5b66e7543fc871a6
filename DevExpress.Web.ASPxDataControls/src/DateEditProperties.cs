using System.Web;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	public class DateEditProperties : DateEditPropertiesBase {
		/// <summary>
		/// Gets or sets a value that specifies how the date editor responds to an invalid date being entered by an end user. 
		/// </summary>
		[DefaultValue(DateOnError.Undo), NotifyParentProperty(true), Description(
		"Gets or sets a value that specifies how the date editor responds to an invalid date being entered by an end user.")]
		public DateOnError DateOnError {
			get { return (DateOnError)GetEnumProperty("DateOnError", DateOnError.Undo); }
			set { SetEnumProperty("DateOnError", DateOnError.Undo, value); }
		}

		/// <summary>
		/// Gets or sets a value that specifies whether end users are allowed to enter values into the edit box.
		/// </summary>
        [DefaultValue(true), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true), Description(
        "Gets or sets a value that specifies whether end users are allowed to enter values into the edit box.")]
		public bool TextModeInput {
			get { return GetBooleanProperty("TextModeInput", true); }
			set { SetBooleanProperty("TextModeInput", true, value); }
		}
		/// <summary>
		/// Gets or sets the height of the dropdown calendar.
		/// </summary>
		[DefaultValue(typeof(Unit), "176px"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true),
		Description("Gets or sets the height of the dropdown calendar.")]
		public Unit CalendarHeight {
			get { return GetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString)); }
			set { SetUnitProperty("CalendarHeight", Unit.Parse(DefaultCalendarHeightString), value); }
		}

		/// <summary>
		/// Gets or sets the width of the dropdown calendar.
		/// </summary>
		[DefaultValue(typeof(Unit), "200px"), ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), NotifyParentProperty(true),
		Description("Gets or sets the width of the dropdown calendar.")]
		public Unit CalendarWidth {
			get { return GetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString)); }
			set { SetUnitProperty("CalendarWidth", Unit.Parse(DefaultCalendarWidthString), value); }
		}
		/// <summary>
		/// Gets an object which lists the client-side events of the <see cref="ASPxDateEdit"/>.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true), Description(
		"Gets an object which lists the client-side events of the ASPxDateEdit.")]
		public new DateEditClientSideEvents ClientSideEvents {
			get { return base.ClientSideEvents as DateEditClientSideEvents; }
		}
		public DateEditProperties() : base() {
		}
		internal DateEditProperties(ASPxEditorBase editor) : base(editor) {
		}
		internal DateEditProperties(EditorInplaceContainer container) : base(container) {
		}
		public override void Assign(EditorProperties editorProperties) {
			if(editorProperties is DateEditProperties) {
				DateEditProperties source = editorProperties as DateEditProperties;
				DateOnError = source.DateOnError;
				this.CalendarHeight = source.CalendarHeight;
				this.CalendarWidth = source.CalendarWidth;
				this.TextModeInput = source.TextModeInput;
			}
			base.Assign(editorProperties);
		}
		protected override ClientSideEvents CreateClientSideEvents() {
			return new DateEditClientSideEvents(this);
		}
		protected internal override ASPxEditorBase CreateEditor(bool editState) {
			return new ASPxDateEdit(this, editState);
		}
		protected internal override bool EnableCustomEditValue() {
			return false;
		}
	}
}
