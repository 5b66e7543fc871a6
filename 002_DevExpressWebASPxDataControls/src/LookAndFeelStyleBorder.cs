/*
 * Holds a border's color, style and width as named properties, each read and written through keyed
 * getters and setters inherited from StateManager with an empty default. It turns them into CSS
 * style attributes for server rendering or into camel-cased names for client script. The base
 * class builds names such as "border-color" or "borderColor", and each side subclass only supplies
 * a piece inserted in the middle, so one rendering path serves every side. Only properties that
 * differ from their empty value are emitted. CopyFrom overwrites with any set value, MergeWith
 * fills only gaps, and Assign clears first.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[
	TypeConverter(typeof(ExpandableObjectConverter)),
	PersistenceMode(PersistenceMode.InnerProperty)
	]
	public class LookAndFeelStyleBorder : StateManager {
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color), ""),
		Description("Gets or sets the border color.")
		]
		public Color Color {
			get { return GetColorProperty("Color", Color.Empty); }
			set { SetColorProperty("Color", Color.Empty, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(BorderStyle.NotSet),
		Description("Gets or sets the border style.")
		]
		public BorderStyle Style {
			get { return (BorderStyle)GetEnumProperty("Style", BorderStyle.NotSet); }
			set { SetEnumProperty("Style", BorderStyle.NotSet, value); }
		}
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Unit), ""),
		Description("Gets or sets the border width.")
		]
		public Unit Width {
			get { return GetUnitProperty("Width", Unit.Empty); }
			set { SetUnitProperty("Width", Unit.Empty, value); }
		}
		[
		Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public bool Empty {
			// True only when all three properties are at their empty defaults; it is derived, so
			// it is hidden from the property grid and from serialization.
			get { return Color.IsEmpty && Width.IsEmpty && Style == BorderStyle.NotSet; }
		}

		public LookAndFeelStyleBorder() {}
		public LookAndFeelStyleBorder(Color color, BorderStyle style, Unit width) {
			Color = color;
			Style = style;
			Width = width;
		}

		/// <summary>
		/// Reset must come first because CopyFrom skips empty source values: if this border is Red
		/// and the source color is empty, Assign leaves the color empty, while CopyFrom alone would
		/// keep Red.
		/// </summary>
		public void Assign(LookAndFeelStyleBorder border) {
			Reset();
			CopyFrom(border);
		}
		/// <summary>
		/// Adds one entry per set property, keyed by its CSS name; a bottom border with Style Solid
		/// and Width 1px yields border-bottom-style Solid and border-bottom-width 1px, and nothing
		/// for the empty color.
		/// </summary>
		public void AddAttributesToCollection(HashAttributeCollection attributes) {
			if(!Color.IsEmpty)
				attributes.Add(GetColorAttributeToRender(), ColorTranslator.ToHtml(Color));
			if(Style != BorderStyle.NotSet)
				attributes.Add(GetStyleAttributeToRender(), Style.ToString());
			if(!Width.IsEmpty)
				attributes.Add(GetWidthAttributeToRender(), Width.ToString());
		}
		/// <summary>
		/// Fills a temporary collection so direct rendering applies the same emptiness checks as
		/// AddAttributesToCollection, then writes every entry to the writer as a style attribute.
		/// </summary>
		public void AddAttributesToRender(HtmlTextWriter writer) {
			HashAttributeCollection attributes = new HashAttributeCollection();
			AddAttributesToCollection(attributes);
			foreach(string attr in attributes) {
				writer.AddStyleAttribute(attr, attributes[attr]);
			}
		}
		/// <summary>
		/// Uses the same checks as AddAttributesToCollection but with script names such as
		/// borderLeftColor, and formats the width through Utils.GetUnitScriptRepresentation instead
		/// of Unit.ToString.
		/// </summary>
		public void AddAttributesToScript(HashAttributeCollection attributes) {
			if(!Color.IsEmpty)
				attributes.Add(GetColorAttributeToScript(), ColorTranslator.ToHtml(Color));
			if(Style != BorderStyle.NotSet)
				attributes.Add(GetStyleAttributeToScript(), Style.ToString());
			if(!Width.IsEmpty)
				attributes.Add(GetWidthAttributeToScript(), Utils.GetUnitScriptRepresentation(Width));
		}

		/// <summary>
		/// Compares only the three values, so two borders are equal regardless of their runtime
		/// side subclass; a null argument throws on the first property access.
		/// </summary>
		public bool Compare(LookAndFeelStyleBorder border) {
			return Color == border.Color && 
				Width == border.Width && 
				Style == border.Style;
		}
		public void CopyFrom(LookAndFeelStyleBorder border) {
			if(!border.Color.IsEmpty)
				Color = border.Color;
			if(!border.Width.IsEmpty)
				Width = border.Width;
			if(border.Style != BorderStyle.NotSet)
				Style = border.Style;
		}
		/// <summary>
		/// Existing values win: with this Width 2px and the other border at Width 1px and Color
		/// Blue, Width stays 2px and Color becomes Blue.
		/// </summary>
		public void MergeWith(LookAndFeelStyleBorder border) {
			if(!border.Color.IsEmpty && Color == Color.Empty)
				Color = border.Color;
			if(!border.Width.IsEmpty && Width.IsEmpty)
				Width = border.Width;
			if(border.Style != BorderStyle.NotSet && Style == BorderStyle.NotSet)
				Style = border.Style;
		}
		public void Reset() {
			Color = Color.Empty;
			Width = Unit.Empty;
			Style = BorderStyle.NotSet;
		}
		public override string ToString() {
			return String.Empty;
		}

		#region	Rendering
		/// <summary>
		/// Empty for the whole border, giving border-color, border-style and border-width; the side
		/// subclasses return text such as "left-" to produce border-left-color.
		/// </summary>
		protected virtual string GetAttributeToRenderAddOn() { return ""; }
		protected virtual string GetColorAttributeToRender() { return "border-" + GetAttributeToRenderAddOn() + "color"; }
		protected virtual string GetStyleAttributeToRender() { return "border-" + GetAttributeToRenderAddOn() + "style"; }
		protected virtual string GetWidthAttributeToRender() { return "border-" + GetAttributeToRenderAddOn() + "width"; }
		#endregion
		#region	Scripting
		/// <summary>
		/// Script names use camel case without hyphens: borderColor by default and borderTopColor
		/// for the top subclass.
		/// </summary>
		protected virtual string GetAttributeToScriptAddOn() { return ""; }
		protected virtual string GetColorAttributeToScript() { return "border" + GetAttributeToScriptAddOn() + "Color"; }
		protected virtual string GetStyleAttributeToScript() { return "border" + GetAttributeToScriptAddOn() + "Style"; }
		protected virtual string GetWidthAttributeToScript() { return "border" + GetAttributeToScriptAddOn() + "Width"; }
		#endregion
	}
	/// <summary>
	/// Left-side border; it differs from the base only in the two add-on strings, and the other
	/// side classes below follow the same pattern.
	/// </summary>
	public class LookAndFeelStyleBorderLeft : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderLeft() {}
		public LookAndFeelStyleBorderLeft(Color color, BorderStyle style, Unit width) : 
			base(color, style, width) {}
		protected override string GetAttributeToRenderAddOn() { return "left-"; }
		protected override string GetAttributeToScriptAddOn() { return "Left"; }
	}
	public class LookAndFeelStyleBorderTop : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderTop() { }
		public LookAndFeelStyleBorderTop(Color color, BorderStyle style, Unit width) : 
			base(color, style, width) { }
		protected override string GetAttributeToRenderAddOn() { return "top-"; }
		protected override string GetAttributeToScriptAddOn() { return "Top"; }
	}
	public class LookAndFeelStyleBorderRight : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderRight() { }
		public LookAndFeelStyleBorderRight(Color color, BorderStyle style, Unit width) : 
			base(color, style, width) { }
		protected override string GetAttributeToRenderAddOn() { return "right-"; }
		protected override string GetAttributeToScriptAddOn() { return "Right"; }
	}
	public class LookAndFeelStyleBorderBottom : LookAndFeelStyleBorder {
		public LookAndFeelStyleBorderBottom() { }
		public LookAndFeelStyleBorderBottom(Color color, BorderStyle style, Unit width) : 
			base(color, style, width) { }
		protected override string GetAttributeToRenderAddOn() { return "bottom-"; }
		protected override string GetAttributeToScriptAddOn() { return "Bottom"; }
	}
}
