/*
 * Serves as the base for page components that have no visual output of their own. It hides the
 * inherited appearance and accessibility properties from the property grid and from designer
 * serialization, and pins their getters to fixed neutral values. It renders a label only in the
 * designer, built from the component's type name and site name and passed through the shared
 * messageTemplate; outside design time it writes no markup. Derived classes inherit both
 * behaviours.
 */
using System.ComponentModel;
using System.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	public abstract class ASPxWebComponent : ASPxWebControlBase {
		#region hidden members
		/// <summary>
		/// Every member in this region has Browsable(false) and Hidden serialization, so designers
		/// neither show nor persist it; only the getter is overridden, so reading through this type
		/// gives the fixed value below regardless of what was assigned.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string AccessKey {
			get { return ""; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor {
			get { return Color.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BorderColor {
			get { return Color.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override BorderStyle BorderStyle {
			get { return BorderStyle.NotSet; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit BorderWidth {
			get { return Unit.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssClass {
			get { return ""; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Enabled {
			// Enabled and Visible always read true, so any check of them through this type never
			// treats the component as disabled or hidden.
			get { return true; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override FontInfo Font {
			// Font is the only hidden member that returns the base value instead of a constant; it
			// is hidden from the designer but still readable.
			get { return base.Font; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor {
			get { return Color.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit Height {
			get { return Unit.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override short TabIndex {
			get { return 0; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string ToolTip {
			get { return ""; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Unit Width {
			get { return Unit.Empty; }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool Visible {
			get { return true; }
		}
		#endregion

		/// <summary>
		/// At run time this override writes nothing.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if(DesignTime) {
				string type = "<span style=\"font-weight:bold\">{0}</span> - {1}";
				// For a component of type Foo sited as foo1, this gives a bold "Foo" followed by "
				// - foo1".
				type = string.Format(type, GetType().Name, GetSite().Name);
				// The combined label is the single argument to messageTemplate, which supplies the
				// surrounding markup.
				writer.Write(string.Format(messageTemplate, type));
			}
		}
	}
}
