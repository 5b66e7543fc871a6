/*
 * Abstract base for non-visual components that sit on a page as web controls. It overrides the
 * standard appearance and behaviour properties of a web control to return fixed values, and hides
 * them from the property grid and from designer serialization. Render writes a short label naming
 * the component's type and site name, but only at design time. Outside design time it writes
 * nothing, so the component adds no HTML to the page.
 */
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls {
	public abstract class ASPxWebComponent: ASPxWebControlBase {
		#region Hidden members
		/// <summary>
		/// Each getter in this region returns a fixed empty or default value, so setting these
		/// properties in markup or code has no visible effect. Font is the one exception: it
		/// returns the base value but is still hidden from the grid and from serialization.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string AccessKey { get { return ""; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BackColor { get { return System.Drawing.Color.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color BorderColor { get { return System.Drawing.Color.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override BorderStyle BorderStyle { get { return BorderStyle.NotSet; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit BorderWidth { get { return Unit.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssClass { get { return ""; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled { get { return true; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontInfo Font { get { return base.Font; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Color ForeColor { get { return System.Drawing.Color.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit Height { get { return Unit.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override short TabIndex { get { return 0; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string ToolTip { get { return ""; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit Width { get { return Unit.Empty; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Visible { get { return true; } }
		#endregion
		protected ASPxWebComponent() {
		}
		/// <summary>
		/// Outside design time this override writes nothing at all.
		/// </summary>
		protected override void Render(Internal.HtmlTextWriterEx writer) {
			if(DesignTime) {
				// GetType() gives the runtime type, so each subclass is labelled with its own
				// class name. For example, a component of type Foo sited as foo1 yields a bold
				// "Foo" followed by " - foo1".
				string objectString = string.Format("<span style=\"font-weight:bold\">{0}</span> - {1}", GetType().Name, GetSite().Name);
				// The formatted label fills the {0} slot of messageTemplate, which builds the
				// final design-surface text.
				writer.Write(string.Format(messageTemplate, objectString));
			}
		}
	}
}
