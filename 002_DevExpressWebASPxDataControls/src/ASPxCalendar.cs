/*
 * Renders a standalone calendar built on the shared date-editor base. It supplies
 * calendar-specific properties and a default size, then writes one span that carries the control's
 * style, ID, accessibility attributes and client event handlers. Inside the span go two hidden
 * inputs, for the selected and the visible date, followed by the calendar content.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls
{
    [
    ToolboxBitmap(typeof(ASPxCalendar), "Bitmaps.ASPxCalendar.bmp"),
    LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider))
    ]
    public class ASPxCalendar : ASPxDateEditBase
    {
        /// <summary>
        /// GetClientObjectClass returns this name, so it replaces the base class's
        /// ASPxClientDateEditBase for this control.
        /// </summary>
        internal static readonly string CalendarClientScriptObjectClass = "ASPxClientCalendar";

        /// <summary>
        /// Returns the base editor properties typed as CalendarProperties; the as cast yields null
        /// if the stored object is some other type.
        /// </summary>
        [
        PersistenceMode(PersistenceMode.InnerProperty),
        NotifyParentProperty(true),
        Category("Properties"),
        Description("Gets or sets the properties specific to the ASPxCalendar control.")
        ]
        public CalendarProperties EditorProperties
        {
            get { return base.EditorProperties as CalendarProperties; }
            set { base.EditorProperties = value; }
        }

        public ASPxCalendar() : base()
        {
        }

        internal ASPxCalendar(EditorProperties editorProperties, bool editMode) :
          base(editorProperties, editMode)
        {
        }
        /// <summary>
        /// The base calls this to create the properties object, which is why the typed
        /// EditorProperties getter above finds a CalendarProperties.
        /// </summary>
        protected override EditorProperties CreateEditorProperties()
        {
            return new CalendarProperties(this);
        }
        protected override Unit GetEditorWidth()
        {
            // An unset width falls back to 190 pixels; any explicit width, including a percentage,
            // is returned unchanged.
            if (Width.IsEmpty) return (Unit)190;
            return Width;
        }
        protected override Unit GetEditorHeight()
        {
            // Height follows the same rule, with a default of 176 pixels.
            if (Height.IsEmpty) return (Unit)176;
            return Height;
        }

        protected override void RenderEditor(HtmlTextWriter writer)
        {
            foreach (string style in Style.Keys)
                writer.AddStyleAttribute(style, Style[style]);
            if (Parent != null)
                writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
            if (!this.EditorWidth.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
            if (!this.EditorHeight.IsEmpty)
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
            if (!Enabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
            if (ToolTip != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
            if (TabIndex >= 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
            if (AccessKey != "")
                writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);

            // Each handler is a format string with RenderID filled in, so the client script can
            // tell which calendar raised the event.
            writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
            writer.AddAttribute("onmouseup", String.Format(MouseUpProcName, RenderID));
            writer.AddAttribute("onmousedown", String.Format(MouseDownProcName, RenderID));
            writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));

            writer.RenderBeginTag(HtmlTextWriterTag.Span);

            // Holds the edit-formatted selected date, which is empty when no date is set; RenderID
            // is the same request key that GetEditValue reads on postback.
            Utils.RenderHiddenInput(writer, RenderID + "Input", (Parent != null) ? RenderID : "", this.DisplayEditText);
            // Holds the visible month in EditFormatString, so GetVisibleDateValue can parse it
            // back with the same format and culture.
            Utils.RenderHiddenInput(writer, RenderID + "VisibleDate", (Parent != null) ? RenderID + "VisibleDate" : "", Utils.FormatDataValue(VisibleDate, this.EditorProperties.EditFormatString, true, GetCurrentCulture()));

            RenderContents(writer);
            writer.RenderEndTag();
        }

        protected internal override string GetClientObjectClass()
        {
            return CalendarClientScriptObjectClass;
        }
    }
}
