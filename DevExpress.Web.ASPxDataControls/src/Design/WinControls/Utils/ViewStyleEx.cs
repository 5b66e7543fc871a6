/*
 * Extends ViewStyle with a second background color and a linear gradient mode, and paints a
 * gradient when that second color is set. The BackColor2 and GradientMode getters read from the
 * style returned by GetStyleByOption for UseBackColor, and fall back to this instance's own fields
 * when that result is not a ViewStyleEx. The overrides of AssignTo, IsEqualTo, IsFieldsEqualTo,
 * Reset and CombineCore add the two gradient fields to the base behavior. ViewStyleExAppearance is
 * a ViewStyleEx whose colors, font, alignment, word wrap and string format read and write an
 * AppearanceObject. In border mode, BackColor maps to the appearance's border color and the other
 * setters are ignored.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Paint;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	#region ViewStyleEx
	/// <summary>
	/// Given class extends ViewStyle class. It supports gradient back colors.
	/// </summary>
	[TypeConverter("DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design.UniversalTypeConverter, DevExpress.Web.ASPxDataControls.Design.WinControls.Utils3")]
	public class ViewStyleEx : ViewStyle {
		/// <summary>
		/// Color.Empty means no gradient; IsGradientBack tests exactly this.
		/// </summary>
		Color	backColor2 = Color.Empty;
		LinearGradientMode gradientMode = LinearGradientMode.Horizontal;

		public ViewStyleEx() : this("", null) {}
		public ViewStyleEx(string styleName) : this(styleName, null) {}
		/// <summary>
		/// Defaults: null font, empty parent name, end ellipsis on, no word wrap, Window
		/// background, WindowText foreground, and no second color.
		/// </summary>
		public ViewStyleEx(string styleName, string styleCreator) : this(styleName, styleCreator, null, "", DefaultStyleOptions, true, false, false, HorzAlignment.Default, VertAlignment.Center, null, SystemColors.Window, SystemColors.WindowText) {}

		public ViewStyleEx(string styleName, string styleCreator, Font font, string parentStyleName, StyleOptions options, bool drawEndEllipsis, 
			bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image,	Color backColor, Color foreColor) : this
			(styleName, styleCreator, font, parentStyleName, options, drawEndEllipsis, wordWrap, drawFocusRect, hAlignment, vAlignment, image, backColor, foreColor, Color.Empty, LinearGradientMode.Horizontal) {}

		/// <summary>
		/// Main constructor. The gradient fields are written directly rather than through the
		/// setters, so OnChanged is not raised here.
		/// </summary>
		public ViewStyleEx(string styleName, string styleCreator, Font font, string parentStyleName, StyleOptions options, bool drawEndEllipsis, 
			bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image,	
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode) : base(styleName, styleCreator, font, parentStyleName,	
			options, drawEndEllipsis, wordWrap, drawFocusRect, hAlignment, vAlignment, image, backColor, foreColor) {
			this.backColor2 = backColor2;
			this.gradientMode = gradientMode;
		}
		/// <summary>
		/// Overloads without a Font argument pass DefaultFont, and those without options pass
		/// DefaultStyleOptions.
		/// </summary>
		public ViewStyleEx(string styleName, string styleCreator, string parentStyleName, StyleOptions options, bool drawEndEllipsis, 
			bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image,	
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode) : this
			(styleName, styleCreator, DefaultFont, parentStyleName, options, drawEndEllipsis, wordWrap, drawFocusRect, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) {}

		public ViewStyleEx(string styleName, string styleCreator, string parentStyleName, bool drawEndEllipsis, 
			bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image,	Color backColor, Color foreColor, 
			Color backColor2, LinearGradientMode gradientMode) : this(styleName, styleCreator, DefaultFont, parentStyleName, DefaultStyleOptions, 
			drawEndEllipsis, wordWrap, drawFocusRect, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) {}

		public ViewStyleEx(string styleName, string styleCreator, Font font, string parentStyleName, bool drawEndEllipsis, 
			bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image,	
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode) : this(styleName, styleCreator, font, 
			parentStyleName, DefaultStyleOptions, drawEndEllipsis, wordWrap, drawFocusRect, hAlignment, vAlignment, image, backColor, foreColor, backColor2, gradientMode) {}

		public ViewStyleEx(string styleName, string styleCreator, Font font, Color backColor, Color foreColor, 
			Color backColor2, LinearGradientMode gradientMode) : this
			(styleName, styleCreator, font, DefaultStyleOptions, backColor, foreColor, backColor2, gradientMode) {}

		/// <summary>
		/// Passes a null font.
		/// </summary>
		public ViewStyleEx(string styleName, string styleCreator, Color backColor, Color foreColor, 
			Color backColor2, LinearGradientMode gradientMode) : this(styleName, styleCreator, null, backColor, foreColor, backColor2, gradientMode) {}

		/// <summary>
		/// Fixes an empty parent name, end ellipsis on, no word wrap, HorzAlignment.Default,
		/// VAlignment.Center and no image.
		/// </summary>
		public ViewStyleEx(string styleName, string styleCreator, Font font, StyleOptions options, 
			Color backColor, Color foreColor, Color backColor2, LinearGradientMode gradientMode) : this(styleName, styleCreator, font, "", options, 
			true, false, false, HorzAlignment.Default, VertAlignment.Center, null, backColor, foreColor, backColor2, gradientMode) {}
		
		/// <summary>
		/// Copies the gradient values through the getters, so the target receives resolved values
		/// rather than raw fields. The bracket is closed with EndUpdate, whereas
		/// StyleDefaults.AssignTo uses CancelUpdate.
		/// </summary>
		public override void AssignTo(ViewStyle vs) {
			vs.BeginUpdate();
			try {
				ViewStyleEx vs1 = vs as ViewStyleEx;
				if(vs1 != null) {
					vs1.BackColor2 = BackColor2;
					vs1.GradientMode = GradientMode;
				}
				base.AssignTo(vs);
			}
			finally {
				vs.EndUpdate();
			}
		}

		/// <summary>
		/// The gradient values are compared only when the base comparison succeeds and the other
		/// style is also a ViewStyleEx. Compared with a plain ViewStyle, the base result alone
		/// decides.
		/// </summary>
		public override bool IsEqualTo(ViewStyle vs) {
			bool res = base.IsEqualTo(vs);
			ViewStyleEx v = vs as ViewStyleEx;
			if(res && v != null) {
				res = BackColor2 == v.BackColor2 && GradientMode == v.GradientMode;
			}
			return res;
		}

		/// <summary>
		/// Like IsEqualTo, but it compares raw fields instead of the resolved getter values.
		/// </summary>
		public override bool IsFieldsEqualTo(ViewStyle vs) {
			bool res = base.IsFieldsEqualTo(vs);
			ViewStyleEx v = vs as ViewStyleEx;
			if(res && v != null) {
				res = backColor2 == v.backColor2 && gradientMode == v.gradientMode;
			}
			return res;
		}

		/// <summary>
		/// Goes through the setter, so OnChanged fires unless the value was already empty.
		/// </summary>
		internal void ResetBackColor2() { BackColor2 = Color.Empty; }
		
		[ Description(""),
		  ]
		public virtual Color BackColor2 {
			// Resolves through GetStyleByOption for UseBackColor, so a style that takes its back
			// color from elsewhere also takes its second color from there.
			get { 
				ViewStyleEx res = GetStyleByOption(StyleOptions.UseBackColor, 0) as ViewStyleEx;
				if(res == null) return backColor2;
				return res.backColor2;
			}
			// The setter writes only this instance's field and raises OnChanged only on a real
			// change.
			set {
				if(backColor2 == value) return;
				backColor2 = value;
				OnChanged();
			}
		}
		[ Description(""),
			DefaultValue(LinearGradientMode.Horizontal),
		  ]
		public virtual LinearGradientMode GradientMode {
			get { 
				ViewStyleEx res = GetStyleByOption(StyleOptions.UseBackColor, 0) as ViewStyleEx;
				if(res == null) return gradientMode;
				return res.gradientMode;
			}
			set {
				if(gradientMode == value) return;
				gradientMode = value;
				OnChanged();
			}
		}
		/// <summary>
		/// Uses the base brush when there is no gradient or when the rectangle is narrower or
		/// shorter than one pixel, because a LinearGradientBrush cannot be built on an empty
		/// rectangle. Without a cache, a new brush is returned for the caller to dispose; otherwise
		/// the brush comes from the cache.
		/// </summary>
		public override Brush GetBackBrush(GraphicsCache cache, Rectangle rect) {
			if(!IsGradientBack || rect.Width < 1 || rect.Height < 1)
				return base.GetBackBrush(cache, rect);
			if(cache == null) 
				return new LinearGradientBrush(rect, BackColor, BackColor2, GradientMode);
			return cache.GetGradientBrush(rect, BackColor, BackColor2, GradientMode);
		}
		public virtual Brush GetBackBrush(Rectangle rect) {
			return GetBackBrush(null, rect);
		}
		[Browsable(false)]
		public bool IsGradientBack { get { return BackColor2 != Color.Empty; } }
		
		/// <summary>
		/// The non-cached path disposes the brush it created itself.
		/// </summary>
		public override void FillRectangle(Graphics g, Rectangle r) {
			if(!IsGradientBack) { base.FillRectangle(g, r); return; }
			Brush brush = GetBackBrush(null, r);
			XPaint.Graphics.FillRectangle(g, brush, r);
			brush.Dispose();
		}
		/// <summary>
		/// No IsGradientBack check is needed here, because GetBackBrush already falls back to the
		/// plain brush.
		/// </summary>
		public override void FillRectangle(GraphicsCache cache, Rectangle rect) {
			cache.Paint.FillRectangle(cache.Graphics, GetBackBrush(cache, rect), rect);
		}

		/// <summary>
		/// Clears the gradient fields directly, so no OnChanged is raised, then runs the base
		/// reset.
		/// </summary>
		public override void Reset() {
			backColor2 = Color.Empty;
			gradientMode = LinearGradientMode.Horizontal;
			base.Reset ();
		}

		/// <summary>
		/// Combine all empty fields in MAIN style with filled fields of DEFAULT style
		/// </summary>
		protected override void CombineCore(ViewStyle main, ViewStyle defaultStyle) {
			// When either style is not a ViewStyleEx, only the base combine applies. Otherwise the
			// gradient values are taken from the style that main resolves for UseBackColor against
			// defaultStyle, and they are written to this instance, not to main.
			ViewStyleEx vsMain = main as ViewStyleEx, vsDefaultStyle = defaultStyle as ViewStyleEx;
			base.CombineCore (main, defaultStyle);
			if(vsMain == null || vsDefaultStyle == null) return;
			this.backColor2 = (vsMain.GetStyleByOption(StyleOptions.UseBackColor, defaultStyle) as ViewStyleEx).BackColor2;
			this.gradientMode = (vsMain.GetStyleByOption(StyleOptions.UseBackColor, defaultStyle) as ViewStyleEx).GradientMode;
		}
	}
	#endregion

	#region ViewStyleExAppearance
	/// <summary>
	/// Adapter whose state lives in the AppearanceObject. The isBorder flag turns it into a view of
	/// the appearance's border color only.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ViewStyleExAppearance : ViewStyleEx {
		AppearanceObject appearance;
		bool isBorder = false;
		public ViewStyleExAppearance(AppearanceObject appearance) : this(appearance, false) {}

		/// <summary>
		/// The appearance is stored without a null check, and every overridden getter except
		/// StrFormat dereferences it.
		/// </summary>
		public ViewStyleExAppearance(AppearanceObject appearance, bool isBorder) {
			this.isBorder = isBorder;
			this.appearance = appearance;
		}

		protected override bool AllowStyleName { get { return false; } }
		protected AppearanceObject Appearance { get { return appearance; } }
		protected bool IsBorder { get { return isBorder; } }
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override LinearGradientMode GradientMode { 
			get { return Appearance.GradientMode; }
			set {
				if(IsBorder) return;
				Appearance.GradientMode = value;
			}
		}
		/// <summary>
		/// Left empty, since the string format is not held by this object.
		/// </summary>
		protected override void ClearStringFormat() {} 

		/// <summary>
		/// Returns the appearance's current string format, or StringFormat.GenericDefault when no
		/// appearance is set.
		/// </summary>
		protected internal override StringFormat CreateStringFormat() {
			return StrFormat;
		}

		public override StringFormat StrFormat { 
			get {
				if(Appearance != null) return Appearance.GetStringFormat();
				return StringFormat.GenericDefault;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor {
			// In border mode this property reads and writes Appearance.BorderColor; otherwise it
			// reads and writes BackColor.
			get {
				if(!IsBorder)
					return Appearance.BackColor;
				else return Appearance.BorderColor;
			}
			set {
				if(IsBorder)
					Appearance.BorderColor = value;
				else
					Appearance.BackColor = value;
			}
		}
		/// <summary>
		/// In border mode this setter and the remaining property setters do nothing, while their
		/// getters still read the appearance.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color BackColor2 {
			get { return Appearance.BackColor2; }
			set { 
				if(IsBorder) return;
				Appearance.BackColor2 = value; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Color ForeColor {
			get { return Appearance.ForeColor; }
			set { 
				if(IsBorder) return;
				Appearance.ForeColor = value; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Font Font {
			get { return Appearance.Font; }
			set {
				if(IsBorder) return;
				Appearance.Font = value; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override HorzAlignment HAlignment {
			get { return Appearance.TextOptions.HAlignment; }
			set { 
				if(IsBorder) return;
				Appearance.TextOptions.HAlignment = value; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override VertAlignment VAlignment {
			get { return Appearance.TextOptions.VAlignment; }
			set { 
				if(IsBorder) return;
				Appearance.TextOptions.VAlignment = value; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override bool WordWrap {
			// Any value other than NoWrap reads as true, and the setter writes only Wrap or
			// NoWrap. A third value read back and set again therefore becomes Wrap.
			get { return Appearance.TextOptions.WordWrap != DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WordWrap.NoWrap; }
			set { 
				if(IsBorder) return;
				Appearance.TextOptions.WordWrap = value ? DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WordWrap.Wrap : DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.WordWrap.NoWrap; 
			}
		}
	}
	#endregion ViewStyleExAppearance

}
