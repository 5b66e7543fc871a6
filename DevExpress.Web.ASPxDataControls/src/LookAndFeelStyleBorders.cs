/*
 * Four border classes, one per box side, derive from LookAndFeelStyleBorder and differ only in the
 * two side strings returned from its overrides. Both constructors in each class pass color, style
 * and width to the base unchanged, so these classes add no handling of their own. Each side yields
 * a lowercase render string and a capitalized script string.
 */
using System.Drawing;
using System.Web.UI;
using System.Drawing.Design;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls {
	public class LookAndFeelStyleBorderLeft : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderLeft(): base() { }
		public LookAndFeelStyleBorderLeft(Color color, BorderStyle style, Unit width): base(color,style,width) { }
		/// <summary>
		/// Lowercase with a trailing hyphen, the form that every render override here follows.
		/// </summary>
		protected override string GetAttributeToRenderAddOn() {
			return "left-";
		}
		/// <summary>
		/// Names the same side as the render override above, but capitalized with no hyphen; each
		/// class must keep its two strings naming one side.
		/// </summary>
		protected override string GetAttributeToScriptAddOn() {
			return "Left";
		}
	}
	public class LookAndFeelStyleBorderTop : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderTop() : base() { }
		public LookAndFeelStyleBorderTop(Color color, BorderStyle style, Unit width): base(color,style,width) { }
		protected override string GetAttributeToRenderAddOn() {
			return "top-";
		}
		protected override string GetAttributeToScriptAddOn() {
			return "Top";
		}
	}
	public class LookAndFeelStyleBorderRight : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderRight() : base() { }
		public LookAndFeelStyleBorderRight(Color color, BorderStyle style, Unit width): base(color,style,width) { }
		protected override string GetAttributeToRenderAddOn() {
			return "right-";
		}
		protected override string GetAttributeToScriptAddOn() {
			return "Right";
		}
	}
	public class LookAndFeelStyleBorderBottom : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderBottom() : base() { }
		public LookAndFeelStyleBorderBottom(Color color, BorderStyle style, Unit width): base(color,style,width) { }
		protected override string GetAttributeToRenderAddOn() {
			return "bottom-";
		}
		protected override string GetAttributeToScriptAddOn() {
			return "Bottom";
		}
	}
}
