/*
 * Renders a text-only editor that cannot be edited: it supplies LabelProperties as its settings,
 * turns edit mode off, and discards ValidateValue subscriptions. Its display text is written
 * inside a span when the label stands alone, or inside a div otherwise. When the text is empty it
 * shows the site name in brackets at design time, and a non-breaking space on browsers other than
 * IE.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Imaging;
	using System.Resources;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;

	using DevExpress.Web.ASPxDataControls;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[
	ToolboxData("<{0}:ASPxLabel runat=server Text=ASPxLabel></{0}:ASPxLabel>"),
	Designer(typeof(ASPxLabelDesigner)),
	ToolboxBitmap(typeof(ASPxLabel), "Bitmaps.ASPxLabel.bmp"),
	LicenseProvider(typeof(ASPxControlLicenseProvider))
	]
	public class ASPxLabel : ASPxTextEditBase {
		
		internal static readonly string LabelClientScriptObjectClass = "ASPxClientLabel";

		[
		Category("Properties"),
		Description("Gets or sets properties specific to the ASPxLabel."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public new LabelProperties EditorProperties {
			// The as-cast returns null if the base holds properties of any other type;
			// CreateEditorProperties is what supplies LabelProperties.
			get { return base.EditorProperties as LabelProperties; }
			set { base.EditorProperties = value; }
		}

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool ReadOnly {
			// There is no setter, and the property is hidden from the designer, so the value comes
			// only from the stored "ReadOnly" flag, which defaults to false.
			get {
				return GetBooleanProperty("ReadOnly", false);
			}
		}

		[Browsable(false)]
		public new event ValidateValueEventHandler ValidateValue {
			// Both accessors ignore the handler, so a subscriber is never stored and never called.
			add { }
			remove { }
		}

		public ASPxLabel() {
			fEditMode = false;
		}

		/// <summary>
		/// The editMode argument is ignored; the base always receives false.
		/// </summary>
		internal ASPxLabel(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, false) {
		}

		protected override EditorProperties CreateEditorProperties() {
			return new LabelProperties(this);
		}

		protected override void RenderViewer(HtmlTextWriter writer) {
			// Only a stand-alone label writes its own id; otherwise the containing markup is left
			// to identify it.
			if (StandAlone)
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (StandAlone)
				writer.RenderBeginTag(HtmlTextWriterTag.Span);
			else
				writer.RenderBeginTag(HtmlTextWriterTag.Div);
			writer.Write(GetViewerText());
			writer.RenderEndTag();
		}

		protected override string GetViewerText() {
			string text = Utils.GetValueHTMLRepresentation(DisplayText, IsHtmlTagsInValuesEnabled());
			// Example: an empty label at design time whose site is named label1 renders as
			// "[label1]".
			if (text == "" && DesignTime && Site != null)
				text = "[" + Site.Name + "]";
			// On browsers other than IE, empty text becomes a non-breaking space so the element is
			// never written with no content.
			if (!IsIE && text == "")
				text = "&nbsp;";
			return text;
		}

		protected internal override bool SupportEditMode() {
			return false;
		}

		protected override bool IsServerFormRequired() {
			return false;
		}

		protected internal override string GetClientObjectClass() {
			return LabelClientScriptObjectClass;
		}
	}
}
