/*
 * Holds one named set of text-drawing settings (colors, font, image, alignment, wrapping,
 * ellipsis) and draws rectangles and text with them. Each property getter resolves its value
 * through a parent chain: a style whose Options lacks a Use flag takes that value from its
 * RealParent, found either by direct assignment or by ParentStyleName lookup in its collection.
 * Brushes, pens and the StringFormat are built from the resolved values. They are
 * reference-counted through CreateResources and ReleaseResources, and are borrowed from a
 * GraphicsCache when one is set. Setters call OnChanged, which rebuilds resources and raises
 * Changed unless a BeginUpdate/EndUpdate batch is open.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Serializing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Editors;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	[TypeConverter("DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design.UniversalTypeConverter, DevExpress.Web.ASPxDataControls.Design.WinControls.Utils3")]
	public class ViewStyle { 
		/// <summary>
		/// Filled lazily from AppearanceObject.DefaultFont on first use of DefaultFont and then
		/// shared by every instance.
		/// </summary>
		private static Font defaultFont = null;	  
		private Font font;
		private Color backColor;
		private Color foreColor;
		private Image image;
		private HorzAlignment hAlignment;
		private VertAlignment vAlignment;
		private StyleOptions options;
		private GraphicsCache cache;
		protected internal ViewStyleHashtable fCollection;
		private string styleName;
		private string styleCreator;
		private string parentStyleName;
		private ViewStyle realParent;
		internal bool internalStyle;
		internal bool drawEndEllipsis;
		internal bool wordWrap;
		/// <summary>
		/// Number of outstanding CreateResources calls; brushes, pens and the string format are
		/// built only while it is above zero.
		/// </summary>
		private int resCounter;
		private Brush backBrush, foreBrush;
		private Pen backPen, forePen;
		private StringFormat strFormat;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while above zero, OnChanged only clears the string
		/// format and does not raise Changed.
		/// </summary>
		private int lockUpdate;
		public event EventHandler Changed;
		public event ViewStyleGetDefaultHorzAlignment GetDefaultHorzAlignment;

		static int counter = 0;
		public ViewStyle() : this("", null) {}
		public ViewStyle(string styleName) : this(styleName, null) {}
		public ViewStyle(string styleName, string styleCreator) : this(styleName, styleCreator, null, "", DefaultStyleOptions, true, false, false, HorzAlignment.Default, VertAlignment.Center, null, SystemColors.Window, SystemColors.WindowText) {}
		public ViewStyle(string styleName, string styleCreator, Font font, string parentStyleName, StyleOptions options, bool drawEndEllipsis, bool wordWrap, bool drawFocusRect, HorzAlignment hAlignment, VertAlignment vAlignment, Image image, Color backColor, Color foreColor) {
			cache = null;   
			realParent = null; 
			lockUpdate = 0; 
			fCollection = null;
			internalStyle = false;
			backPen = forePen = null;
			backBrush = foreBrush = null;
			resCounter = 0;
			strFormat = null;
			// An empty name is replaced only when AllowStyleName is true, so subclasses can
			// override it to keep the name empty.
			if(styleName == "" && this.AllowStyleName) {
				counter ++;
				styleName = "Style" + counter.ToString();
			}
			this.styleCreator = styleCreator;
			this.backColor = backColor;
			this.foreColor = foreColor;
			this.hAlignment = hAlignment;
			this.vAlignment = vAlignment;
			this.drawEndEllipsis = drawEndEllipsis;
			this.wordWrap = wordWrap;
			this.image = image;
			this.font = (font == null) ? DefaultFont : font;
			this.parentStyleName = parentStyleName;
			this.options = options;
			this.styleName = styleName;
			// Built last because CreateStringFormat reads DrawEndEllipsis, WordWrap and the
			// alignments, which resolve through options and fields that must already be assigned.
			this.strFormat = CreateStringFormat();
		}
		
		protected virtual bool AllowStyleName { 
			get { return true; } 
		}
		
		/// <summary>
		/// Restores the constructor defaults in place but keeps the name, creator, collection and
		/// parent link, then raises one change notification.
		/// </summary>
		public virtual void Reset() {
			this.font = DefaultFont;
			this.options = DefaultStyleOptions;
			this.hAlignment = HorzAlignment.Default;
			this.vAlignment = VertAlignment.Center;
			this.backColor = SystemColors.Window;
			this.foreColor = SystemColors.WindowText;
			this.image = null;
			this.parentStyleName = "";
			this.drawEndEllipsis = true;
			this.wordWrap = false;
			this.OnChanged();
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ViewStyleHashtable Collection { get { return fCollection; } }
		[Browsable(false)]
		public virtual bool DrawFocusRect { get { return false; }}
		/// <summary>
		/// Compares the resolved Font, so a font inherited from a parent that differs from
		/// DefaultFont still counts as worth serializing.
		/// </summary>
		internal bool ShouldSerializeFont() { return !this.Font.Equals(DefaultFont); }
		[DescriptionAttribute(""), XtraSerializableProperty()]
		public virtual Font Font { get { return GetStyleByOption(StyleOptions.UseFont, 0).font; } set { this.font = value; OnChanged(); } }
		
		[DefaultValue(""), XtraSerializableProperty(), TypeConverter(typeof(DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design.ViewStyleParentNameConverter)), DescriptionAttribute("")]
		public string ParentStyleName {
			get { return parentStyleName; } 
			set {
				if(value == null) value = "";
				if(this.ParentStyleName != value) {
					this.parentStyleName = value;
					OnChanged();
				}
			}
		}

		internal bool ShouldSerializeOptions() { return this.Options != DefaultStyleOptions; }
	
		[DescriptionAttribute(""),XtraSerializableProperty(), Editor(typeof(DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Editors.AttributesEditor), typeof(UITypeEditor))]		
		public StyleOptions Options {   
			get { return options; }
			set { 
				if(this.Options != value) {
					options = value;
					OnChanged();
				}
			}
		}
		
		[DefaultValue(true), DescriptionAttribute(""), XtraSerializableProperty()]
		public virtual bool DrawEndEllipsis {
			// Like the other resolved getters, this uses the level-based GetStyleByOption without
			// a default style, so only the parent chain is consulted.
			get {  return GetStyleByOption(StyleOptions.UseDrawEndEllipsis, 0).drawEndEllipsis; } 
			set { 
				if(drawEndEllipsis != value) {
					drawEndEllipsis = value;
					OnChanged();
				}
			}
		}

		[DefaultValue(false), DescriptionAttribute(""), XtraSerializableProperty()]
		public virtual bool WordWrap {
			get { return  GetStyleByOption(StyleOptions.UseWordWrap, 0).wordWrap; }
			set { 
				if(this.wordWrap != value) {
					wordWrap = value;
					OnChanged();
				}
			}
		}
		
		internal bool ShouldSerializeBackColor() { return this.BackColor != SystemColors.Window; }
		[DescriptionAttribute(""), XtraSerializableProperty()]
		public virtual Color BackColor { 
			get { return GetStyleByOption(StyleOptions.UseBackColor, 0).backColor; } 
			set { 
				if(backColor != value) {
					backColor = value;
					OnChanged();
				}
			}
		}
		
		internal bool ShouldSerializeForeColor(){ return this.ForeColor != SystemColors.WindowText; }
		[XtraSerializableProperty(), DescriptionAttribute("")]
		public virtual Color ForeColor { 
			get { return GetStyleByOption(StyleOptions.UseForeColor, 0).foreColor; }
			set { 
				if(foreColor != value) {
					foreColor = value;
					OnChanged();
				}
			}
		}
						
		[XtraSerializableProperty(), DescriptionAttribute(""), DefaultValue(HorzAlignment.Default)]
		public virtual  HorzAlignment HAlignment { 
			get { return GetStyleByOption(StyleOptions.UseHorzAlignment, 0).hAlignment; } 
			set { if(hAlignment != value) { hAlignment = value; OnChanged(); }}
		}
		
		[XtraSerializableProperty(), DescriptionAttribute(""), DefaultValue(VertAlignment.Center)]
		public virtual VertAlignment VAlignment { 
			get { return GetStyleByOption(StyleOptions.UseVertAlignment, 0).vAlignment; } 
			set { if(vAlignment != value) { vAlignment = value; OnChanged(); }}
		}
		
		[ DefaultValue(null), 
		DescriptionAttribute("")] 
		public Image Image { 
			get { return GetStyleByOption(StyleOptions.UseImage, 0).image; } 
			set { this.image = value; OnChanged(); }}

		[DescriptionAttribute("")]		
		public static StyleOptions DefaultStyleOptions {
			get { 
				return StyleOptions.StyleEnabled | StyleOptions.UseBackColor |
					StyleOptions.UseDrawEndEllipsis | StyleOptions.UseDrawFocusRect | 
					StyleOptions.UseFont | StyleOptions.UseForeColor | 
					StyleOptions.UseHorzAlignment | StyleOptions.UseImage | 
					StyleOptions.UseWordWrap | StyleOptions.UseVertAlignment;
			}
		}

		[ DefaultValue(""), Browsable(false)]
		public string StyleName { get { return styleName; } 
			set { 
				// Internal styles (see SetStyleAsInternal) cannot be renamed. A name already
				// present in the owning collection is silently ignored, so names stay unique
				// there.
				if(!this.CanDelete) return;
				if(value == null) value = "";
				if(this.StyleName == value) return;
				if(this.Collection != null && this.Collection.Contains(value)) return;
				this.styleName = value; 
				OnChanged();
			}
		}
		
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush BackBrush { get { return (backBrush != null) ? backBrush : new SolidBrush(this.BackColor); }  }
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Brush ForeBrush{ get { return (foreBrush != null) ? foreBrush : new SolidBrush(this.ForeColor); }}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pen BackPen{ get { return (backPen != null) ? backPen : new Pen(this.BackColor); }}
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Pen ForePen{ get { return (forePen != null) ? forePen : new Pen(this.ForeColor); }}
	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual StringFormat StrFormat { get { 
				// With a parent, the format is rebuilt on every read, because the parent's values
				// can change without notifying this style. Without a parent, the cached one lives
				// until OnChanged clears it.
				if(this.RealParent != null) ClearStringFormat(); 
				if(this.strFormat == null) this.strFormat = CreateStringFormat();
				return strFormat; 
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool CanDelete { get { return !internalStyle; }}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public virtual string StyleCreator { get { return styleCreator; } }
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public static Font DefaultFont{ get {
				if(defaultFont == null) defaultFont = AppearanceObject.DefaultFont;
				return defaultFont;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual ViewStyle RealParent { 
			get { 
				if(realParent != null) return realParent;
				// An explicitly assigned parent wins; otherwise the name is looked up in the
				// owning collection, so an unattached style or an empty name gives no parent.
				if(this.Collection != null && this.ParentStyleName != "") return this.Collection[ParentStyleName];
				return null;
			}
			set { 
				if(realParent == value) return;
				realParent = value; 
				// A new parent can change every resolved color, so live resources are rebuilt.
				// Otherwise only the string format is dropped and is recreated on demand.
				if(resCounter != 0) {
					InternalReleaseResources();
					InternalCreateResources();
				} else ClearStringFormat();
			}
		}		
		public void CreateResources() {
			// Only the first of paired calls builds resources; each call must be matched by
			// ReleaseResources, and the last one frees them.
			if(resCounter ++ == 0) InternalCreateResources();
		}

		public void ReleaseResources() {
			if(-- resCounter == 0) InternalReleaseResources();
		}

		/// <summary>
		/// When both arguments are the same style, a plain copy suffices. Otherwise the merge runs
		/// inside an update batch so listeners get a single Changed at the end.
		/// </summary>
		public virtual void Combine(ViewStyle main, ViewStyle defaultStyle) {
			if(main == defaultStyle) { 
				Assign(main);
				return;
			}
			this.BeginUpdate();
			try {
				this.CombineCore(main, defaultStyle);
			} finally {
				this.EndUpdate();
			}
		}		

		/// <summary>
		/// For each property, the owner is taken from main's parent chain, falling back to
		/// defaultStyle's chain when no style in main's has the flag. Fields are written directly,
		/// so no notification fires per value.
		/// </summary>
		protected virtual void CombineCore(ViewStyle main, ViewStyle defaultStyle) {
			foreColor = main.GetStyleByOption(StyleOptions.UseForeColor, defaultStyle).ForeColor;
			backColor = main.GetStyleByOption(StyleOptions.UseBackColor, defaultStyle).BackColor;
			font = main.GetStyleByOption(StyleOptions.UseFont, defaultStyle).Font;
			image = main.GetStyleByOption(StyleOptions.UseImage, defaultStyle).Image;
			hAlignment = main.GetStyleByOption(StyleOptions.UseHorzAlignment, defaultStyle).HAlignment;
			vAlignment = main.GetStyleByOption(StyleOptions.UseVertAlignment, defaultStyle).VAlignment;
			wordWrap = main.GetStyleByOption(StyleOptions.UseWordWrap, defaultStyle).WordWrap;
			drawEndEllipsis = main.GetStyleByOption(StyleOptions.UseDrawEndEllipsis, defaultStyle).DrawEndEllipsis;
		}
		
		public virtual void Assign(ViewStyle vs) { vs.AssignTo(this); }

		/// <summary>
		/// Copies resolved values and Options into vs but not Image, names or parent links. The
		/// font is cloned so the two styles never share one Font object; the batch yields a single
		/// change on vs.
		/// </summary>
		public virtual void AssignTo(ViewStyle vs) {
			vs.BeginUpdate();
			try {
				vs.BackColor = this.BackColor;
				vs.ForeColor = this.ForeColor;
				vs.DrawEndEllipsis = this.DrawEndEllipsis;
				vs.Options = this.Options;
				vs.HAlignment = this.HAlignment;
				vs.VAlignment = this.VAlignment;
				vs.WordWrap = this.WordWrap;
				vs.ClearStringFormat();
				vs.Font = (Font)this.Font.Clone();
			} finally {
				vs.EndUpdate();
			}
		}
		
		protected virtual void ClearStringFormat() {
			if(this.strFormat != null) strFormat.Dispose();
			this.strFormat = null;
		}

		/// <summary>
		/// Compares resolved values, so two styles with different options or parents can still be
		/// equal here. IsFieldsEqualTo compares the raw fields instead.
		/// </summary>
		public virtual bool IsEqualTo(ViewStyle vs) { 
			bool bResult = false;
			bResult = this.BackColor == vs.BackColor &&  this.ForeColor == vs.ForeColor &&
				this.DrawEndEllipsis == vs.DrawEndEllipsis && 
				this.HAlignment == vs.HAlignment && this.VAlignment == vs.VAlignment &&
				this.WordWrap == vs.WordWrap && Font.Equals(vs.Font);
			return bResult; 
		}
		
		/// <summary>
		/// Builds a text key from resolved values, e.g. "BF: -1, -16777216, O: True 0 1 False,
		/// Font:&lt;hash&gt;", suitable as a dictionary key for identical-looking styles.
		/// </summary>
		public virtual string GetStyleHash() { 
			string sResult = string.Format("BF: {0}, {1}, O: {2} {3} {4} {5}, Font:{6}", 
				this.BackColor.ToArgb(), this.ForeColor.ToArgb(), 
				this.DrawEndEllipsis, (int)this.HAlignment, (int)this.VAlignment,
				this.WordWrap, GetFontHashCode(this.Font));
			return sResult; 
		}

		public virtual bool IsFieldsEqualTo(ViewStyle vs) { 
			bool bResult = false;
			bResult = this.backColor == vs.backColor && this.foreColor == vs.foreColor &&
				this.drawEndEllipsis == vs.drawEndEllipsis && 
				this.hAlignment == vs.hAlignment && this.vAlignment == vs.vAlignment &&
				this.wordWrap == vs.wordWrap &&
				this.font.Equals(vs.font) && 
				this.options == vs.options &&
				this.parentStyleName == vs.parentStyleName;
			return bResult; 
		}

		public void SetStyleAsInternal() { 
			this.internalStyle = true; 
		}

		public virtual void FillRectangle(GraphicsCache cache, Rectangle rect) {
			// Prefers this style's own brush and otherwise borrows a solid brush from the cache,
			// so nothing is created that needs disposing here.
			cache.Paint.FillRectangle(cache.Graphics, (backBrush != null) ? backBrush : cache.GetSolidBrush(this.BackColor), rect);
		}
		
		public virtual Brush GetBackBrush(GraphicsCache cache, Rectangle rect) { 
			return (backBrush == null && cache != null) ? cache.GetSolidBrush(this.BackColor) : BackBrush;
		}

		public void BeginUpdate() { this.lockUpdate ++; }
		
		/// <summary>
		/// Only the outermost EndUpdate fires OnChanged. CancelUpdate lowers the count without
		/// firing, leaving the batched changes unannounced.
		/// </summary>
		public void EndUpdate() { if(--this.lockUpdate == 0) OnChanged(); }
		
		public void CancelUpdate() { this.lockUpdate --; }

		public override string ToString() { return this.StyleName; }

		public virtual void DrawRectangle(Graphics g, Rectangle r) {
			Pen pen = BackPen;
			try {
				Paint.XPaint.Graphics.DrawRectangle(g, pen, r);
			} finally {
				// Disposes only a temporary pen from BackPen; the stored backPen belongs to the
				// resource set and is released by InternalReleaseResources.
				if(pen != backPen) pen.Dispose();
			}
		}

		public virtual void FillRectangle(Graphics g, Rectangle r) {
			Brush brush = BackBrush;
			try {
				Paint.XPaint.Graphics.FillRectangle(g, brush, r);
			} finally {
				if(brush != backBrush) brush.Dispose();
			}
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r, StringFormat strFormat) {
			Brush brush = this.ForeBrush;
			try {
				DrawString(g, s, r, this.Font, brush, strFormat);
			} finally {
				if(brush != foreBrush) brush.Dispose();
			}
		}

		public virtual void DrawString(Graphics g, string s, Rectangle r, Font font, Brush foreBrush, StringFormat strFormat) {
			Paint.XPaint.Graphics.DrawString(g, s, font, foreBrush, r, strFormat);
		}
		/// <summary>
		/// StrFormat may be the shared cached instance, so its alignment is overridden with
		/// DefaultHorzAlignment only for this call and restored in finally, even when drawing
		/// throws.
		/// </summary>
		public virtual void DrawString(Graphics g, string s, Rectangle r, Font font, Brush foreBrush) {
			StringFormat fmt = StrFormat;
			StringAlignment oldAlign = fmt.Alignment;
			try {
				fmt.Alignment = HorzAlignmentToStringAlignment(DefaultHorzAlignment);
				DrawString(g, s, r, font, foreBrush, fmt);
			} finally {
				fmt.Alignment = oldAlign;
			}
		}

		public virtual void DrawString(GraphicsCache cache, string s, Rectangle r, Brush foreBrush) { 
			StringFormat fmt = StrFormat;
			StringAlignment oldAlign = fmt.Alignment;
			try {
				fmt.Alignment = HorzAlignmentToStringAlignment(DefaultHorzAlignment);
				DrawString(cache, s, r, foreBrush, fmt);
			} finally {
				fmt.Alignment = oldAlign;
			}
		}
		public virtual void DrawString(GraphicsCache cache, string s, Rectangle r, Brush foreBrush, StringFormat strFormat) {
			cache.Paint.DrawString(cache.Graphics, s, this.Font, foreBrush, r, strFormat);
		}
		public virtual void DrawString(Graphics g, string s, Rectangle r, Brush foreBrush) {
			DrawString(g, s, r, this.Font, foreBrush);
		}
		
		/// <summary>
		/// The brush is disposed only when ForeBrush made a temporary one, matching the rule in
		/// DrawRectangle.
		/// </summary>
		public virtual void DrawString(Graphics g, string s, Rectangle r) {
			Brush brush = this.ForeBrush;
			try {
				DrawString(g, s, r, brush);
			} finally {
				if(brush != foreBrush) brush.Dispose();
			}
		}

		public virtual SizeF CalcTextSize(Graphics g, string s, int width) {
			StringFormat fmt = StrFormat;
			StringAlignment oldAlign = fmt.Alignment;
			try {
				fmt.Alignment = HorzAlignmentToStringAlignment(DefaultHorzAlignment);
				return CalcTextSize(g, fmt, s, width);
			} finally {
				fmt.Alignment = oldAlign;
			}
		}

		/// <summary>
		/// Per-thread caches start null on every thread, because a ThreadStatic initializer runs
		/// only once; the lazy getters create each thread's copy on first use.
		/// </summary>
		[ThreadStatic] static Hashtable fontHeights = null;
		protected static Hashtable FontHeights { get { 
				if(fontHeights == null) fontHeights = new Hashtable();
				return fontHeights;
			}
		}

		[ThreadStatic] static StringFormat defaultStringFormat = null;
		static StringFormat DefaultStringFormat { get {
				if(defaultStringFormat == null) defaultStringFormat = new StringFormat();
				return defaultStringFormat; }
		}

		[ThreadStatic] static Hashtable fontSizes = null;
		protected static Hashtable FontSizes { 
			get { 
				if(fontSizes == null) fontSizes = new Hashtable();
				return fontSizes;
			}
		}
		internal static int GetFontHashCode(Font font) { 
			// Folds the whole-number size into the top bits: size 9 gives 900 & 127 = 4, shifted
			// 27 places to 0x20000000 and XORed with the font hash. Only the low five bits of the
			// masked value survive the shift.
			return font.GetHashCode() ^ ((((int)font.Size * 100) & 127) << 27);
		}
		[Browsable(false)]
		public int FontHeight { get { 
				int hash = GetFontHashCode(Font);
				object res = FontHeights[hash];
				if(res == null) {
					res = Font.Height;
					FontHeights[hash] = res;
				}
				return (int)res;
			}
		}

		public virtual Size CalcDefaultTextSize(Graphics g) { 
			int hash = GetFontHashCode(Font);
			object res = FontSizes[hash];
			if(res == null) {
				// Measures "Wg" with width 0 to capture a capital and a descender. The height is
				// raised to at least FontHeight, and the size is cached per font hash.
				Size sz = CalcTextSize(g, DefaultStringFormat, "Wg", 0).ToSize();
				sz.Height = Math.Max(FontHeight, sz.Height);
				res = sz;
				FontSizes[hash] = res;
			}
			return (Size)res;
		}
		public virtual SizeF CalcTextSize(Graphics g, StringFormat sf, string s, int width) { 
			return Paint.XPaint.Graphics.CalcTextSize(g, s, Font, sf, width);
		}

		protected virtual void RaiseGetDefaultHorzAlignment(out HorzAlignment align) {
			// Near is the result unless a GetDefaultHorzAlignment handler overwrites it through
			// the out parameter.
			align = HorzAlignment.Near;
			if(GetDefaultHorzAlignment != null) GetDefaultHorzAlignment(this, out align);
		}
		
		// helpers
		protected virtual void OnChanged() { 
			// The format is dropped even inside an update batch, so StrFormat never serves values
			// that are out of date.
			ClearStringFormat();
			if(this.lockUpdate > 0) return;
			// When not batched, live resources are rebuilt from the new values before listeners
			// hear Changed.
			this.UpdateResources(); 
			if(Changed != null) Changed(this, new EventArgs());
		}

		protected void UpdateResources() {
			if(resCounter != 0) {
				InternalReleaseResources();
				InternalCreateResources();
			}
		}

		protected bool IsExistsParentStyle { get { return RealParent != null; } }
		protected ViewStyle GetStyleByOption(StyleOptions option, ViewStyle defaultStyle) { return GetStyleByOption(option, 0, defaultStyle); }
		/// <summary>
		/// Walks up to ten levels of parents and, when the chain ends without the flag, continues
		/// into defaultStyle's chain with no further default. If neither chain has the flag, the
		/// last style reached is returned; the level cap also stops parent cycles.
		/// </summary>
		protected ViewStyle GetStyleByOption(StyleOptions option, int level, ViewStyle defaultStyle) {
			if((this.Options & option) != 0 || (level > 10)) return this;
			if(RealParent != null)
				return RealParent.GetStyleByOption(option, level + 1, defaultStyle);
			if(defaultStyle != null) return defaultStyle.GetStyleByOption(option, level + 1, null);
			return this;
		}

		/// <summary>
		/// Stops after five levels. Stepping to a parent that lacks the flag and has no parent of
		/// its own returns the current style. For example, A→B→C with no flags set resolves to B,
		/// and A→B resolves to A.
		/// </summary>
		protected ViewStyle GetStyleByOption(StyleOptions option, int level) {
			if((this.Options & option) != 0 || (level > 5)) return this;
			if(IsExistsParentStyle) {
				ViewStyle realParent = RealParent;
				return ((realParent.Options & option) == 0 && realParent.RealParent == null) ? this : realParent.GetStyleByOption(option, level + 1);
			}
			return this;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual GraphicsCache Cache {
			get { return cache;	}
			// Resources built under the old cache are released first. Setting a cache adds one
			// CreateResources reference, while clearing it drops the borrowed objects and one
			// reference. If resources were live and still are, they are rebuilt from the new
			// source.
			set {
				if(Cache == value) return;
				bool created = resCounter != 0;
				if(created) InternalReleaseResources();
				cache = value;
				if(Cache != null) CreateResources();
				else ReleaseCacheResources();
				if(created && resCounter != 0) InternalCreateResources();
			}
		}

		/// <summary>
		/// Cache-owned objects are only forgotten, never disposed, since the cache owns them.
		/// </summary>
		protected virtual void ReleaseCacheResources() {
			backBrush = foreBrush = null;
			backPen = forePen = null;
			ReleaseResources();
		}

		/// <summary>
		/// With a cache, all four objects are borrowed from it. Otherwise, system colors use the
		/// shared SystemBrushes/SystemPens instances and other colors get new objects that this
		/// style owns.
		/// </summary>
		protected virtual void InternalCreateResources() {
			ClearStringFormat();
			if(Cache != null) {
				backBrush = Cache.GetSolidBrush(BackColor);
				foreBrush = Cache.GetSolidBrush(ForeColor);
				backPen = Cache.GetPen(BackColor);
				forePen = Cache.GetPen(ForeColor);
			} else {
				if(BackColor.IsSystemColor) {
					backBrush = SystemBrushes.FromSystemColor(BackColor);
					backPen = SystemPens.FromSystemColor(BackColor);
				}
				if(ForeColor.IsSystemColor) {
					foreBrush = SystemBrushes.FromSystemColor(ForeColor);
					forePen = SystemPens.FromSystemColor(ForeColor);
				}
				
				if(backBrush == null) backBrush = new SolidBrush(BackColor); 
				if(foreBrush == null)foreBrush = new SolidBrush(ForeColor);
				if(backPen == null) backPen = new Pen(BackColor);
				if(forePen == null) forePen = new Pen(ForeColor);
			}
			strFormat = CreateStringFormat();
		}

		private bool IsSystemPen(Pen pen) { return pen.Color.IsSystemColor; }
		private bool IsSystemBrush(Brush brush) { 
			if(brush is SolidBrush) {
				if(((SolidBrush)brush).Color.IsSystemColor) return true;
			}
			return false;
		}

		/// <summary>
		/// Mirrors InternalCreateResources. Borrowed cache objects and system-color ones are only
		/// dropped; only objects this style created are disposed.
		/// </summary>
		protected virtual void InternalReleaseResources() {
			if(Cache != null) {
				backBrush = foreBrush = null;
				backPen = forePen = null;
			} else {
				if(backBrush != null && !IsSystemBrush(backBrush)) backBrush.Dispose();  
				backBrush = null;
				if(foreBrush != null && !IsSystemBrush(foreBrush)) foreBrush.Dispose();  
				foreBrush = null;
				if(backPen != null && !IsSystemPen(backPen)) backPen.Dispose();  
				backPen = null;
				if(forePen != null && !IsSystemPen(forePen)) forePen.Dispose();  
				forePen = null;
			}
			ClearStringFormat();
		}

		/// <summary>
		/// Indexed by the enum's integer value, so the entry order must follow the HorzAlignment
		/// declaration order; an out-of-range value throws IndexOutOfRangeException.
		/// </summary>
		private static StringAlignment[] horzA = { StringAlignment.Near, StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
		private StringAlignment[] vertA = { StringAlignment.Center, StringAlignment.Near, StringAlignment.Center, StringAlignment.Far };
		public StringAlignment HorzAlignmentToStringAlignment(HorzAlignment horz) {
			return horzA[(int)horz];
		}
		public StringAlignment VertAlignmentToStringAlignment(VertAlignment vert) {
			return vertA[(int)vert];
		}
		[Browsable(false)]
		public HorzAlignment DefaultHorzAlignment { 
			// An explicit alignment is returned as is; only Default is handed to
			// RaiseGetDefaultHorzAlignment, which yields Near when no handler answers.
			get { 
				HorzAlignment align = HAlignment;
				if(align == HorzAlignment.Default) {
					RaiseGetDefaultHorzAlignment(out align);
				}
				return align;
			}
		}
		/// <summary>
		/// Uses resolved values: ellipsis trimming when DrawEndEllipsis is set, NoWrap unless
		/// WordWrap is set, and no hotkey prefix, so '&amp;' is drawn literally. The caller owns
		/// the returned object.
		/// </summary>
		protected internal virtual StringFormat CreateStringFormat() {
			StringFormat sf = new StringFormat();

			if(DrawEndEllipsis) sf.Trimming = StringTrimming.EllipsisCharacter;
			if(!WordWrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
			sf.HotkeyPrefix = HotkeyPrefix.None;
			sf.Alignment = HorzAlignmentToStringAlignment(HAlignment);
			sf.LineAlignment = VertAlignmentToStringAlignment(VAlignment);
			return sf;
		}

		/// <summary>
		/// Each call builds a new AppearanceObject and fills it through
		/// ViewStyleToAppearance.Convert, leaving this style unchanged.
		/// </summary>
		public AppearanceObject ToAppearance() {
			AppearanceObject res = new AppearanceObject();
			ViewStyleToAppearance.Convert(res, this);
			return res;
		}
	}

}
