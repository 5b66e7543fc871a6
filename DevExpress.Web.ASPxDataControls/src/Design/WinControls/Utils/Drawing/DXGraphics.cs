/*
 * GraphicsCache hands out brushes, pens, gradient brushes and font variants keyed by their
 * parameters, creating each one once and disposing them all on Clear or Dispose, so anything it
 * returns is valid only until then. GraphicsInfoArgs carries a cache with bounds and an offset for
 * one drawing pass. GraphicsInfo counts nested AddGraphics and ReleaseGraphics calls around a
 * single lazily created GraphicsCache. Its resources are cleared only when the count falls back to
 * zero, so every AddGraphics must be paired with a ReleaseGraphics.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Paint;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing {
	public class GraphicsCache : IDisposable {
        XPaint paint = null;
		/// <summary>
		/// Solid brushes are keyed by Color and pens by the string from GetPenHash. The gradient
		/// and font tables start null and are created on first use through their properties;
		/// ClearHashtable accepts null.
		/// </summary>
		Hashtable solidBrushes;
		Hashtable pens;
		Hashtable gradientBrushes = null;
        Hashtable fonts = null;
		DXPaintEventArgs paintArgs;
		GraphicsClip clipInfo;
		public GraphicsCache(Graphics g) : this(new DXPaintEventArgs(g, Rectangle.Empty)) {}
		public GraphicsCache(PaintEventArgs e, XPaint paint) : this(new DXPaintEventArgs(e), paint) { }
		public GraphicsCache(DXPaintEventArgs e, XPaint paint) {
            this.paint = paint;
			clipInfo = new GraphicsClip();
			solidBrushes = new Hashtable();
			pens = new Hashtable();
			gradientBrushes = null;
            fonts = null;
			SetPaintArgs(e);
		}
		public GraphicsCache(PaintEventArgs e) : this(new DXPaintEventArgs(e)) {}
		public GraphicsCache(DXPaintEventArgs e) : this(e, XPaint.Graphics) { }

		public virtual void Dispose() {
			// Clear disposes every cached brush, pen and font before the clip info is released.
			Clear();
			if(clipInfo != null) clipInfo.Dispose();
		}

		public virtual void Clear() {
			ClearHashtable(SolidBrushes);
			ClearHashtable(Pens);
			ClearHashtable(gradientBrushes);
            ClearHashtable(fonts);
			// After this, Graphics returns null until SetPaintArgs or SetGraphics supplies new
			// arguments.
			paintArgs = null;
		}
		
		internal void SetGraphics(Graphics g) {
			SetPaintArgs(new DXPaintEventArgs(g, Rectangle.Empty));
		}

		/// <summary>
		/// Null arguments are stored as they are. Otherwise the clip is released and bounded by the
		/// new clip rectangle, which is empty when the arguments come from SetGraphics.
		/// </summary>
		internal void SetPaintArgs(DXPaintEventArgs e) {
			paintArgs = e;
			if(paintArgs == null) return;
			clipInfo.ReleaseGraphics();
			clipInfo.MaximumBounds = e.ClipRectangle;
		}

		public GraphicsClip ClipInfo {
			get { 
				// The clip is reinitialized lazily, only when the current Graphics differs from
				// the one it was built on.
				if(clipInfo.Graphics != Graphics) clipInfo.Initialize(Graphics);
				return clipInfo; 
			}
		}
        [DescriptionAttribute("")]
        public XPaint Paint {
            get { return paint; }
            set {   
                // The setter never stores null; it falls back to XPaint.Graphics.
                if(value == null)
                    value = XPaint.Graphics;
                paint = value;
            }
        }
        [DescriptionAttribute("")]
        public DXPaintEventArgs PaintArgs {
			get { return paintArgs; }
			set {
				if(PaintArgs == value) return;
				SetPaintArgs(value);
			}
		}
		[DescriptionAttribute("")]
		public Graphics Graphics { 
			get { return PaintArgs != null ? PaintArgs.Graphics : null; }
		} 

		public virtual Font GetFont(Font font, FontStyle style) {
			// When the style already matches, the caller's own font is returned. It is not cached,
			// so Clear never disposes it.
			if(font.Style == style) return font;
			string fontkey = GetFontKey(font, style);
			object obj = Fonts[fontkey];
			if(obj == null) {
				font = new Font(font, style);
				Fonts[fontkey] = font;
				return font;
			}
			return obj as Font;
		}

		/// <summary>
		/// Fonts with the same family, size, unit and style share one entry, regardless of their
		/// other properties.
		/// </summary>
		protected virtual string GetFontKey(Font font, FontStyle style) {
			string t = "{0}: {1} {2} {3}";
			string s = string.Format(t, font.FontFamily, font.Size, font.Unit, style);
			return s;
		}

		protected virtual Brush GetSystemBrush(Color color) {
			return SystemBrushes.FromSystemColor(color);
		}

		protected virtual Pen GetSystemPen(Color color) {
			return SystemPens.FromSystemColor(color);
		}

		public virtual Brush GetSolidBrush(Color color) {
			Brush br = null;
			// System colours get shared SystemBrushes. These are never stored, so Clear does not
			// dispose them.
			if(color.IsSystemColor) br = GetSystemBrush(color);
			if(br != null) return br;
			br = SolidBrushes[color] as Brush;
			if(br != null) return br;
			br = new SolidBrush(color);
			SolidBrushes[color] = br;
			return br;
		}

		public virtual Pen GetPen(Color color) {
			return GetPen(color, 1);
		}

		public virtual Pen GetPen(Color color, int width) {
			Pen pen = null;
			// Only width-1 pens of system colours come from SystemPens; every other pen is created
			// and cached.
			if(width == 1 && color.IsSystemColor) pen = GetSystemPen(color);
			if(pen != null) return pen;

			// Red at width 2 gives the key "Color [Red], 2".
			object hash = GetPenHash(color, width);
			pen = Pens[hash] as Pen;
			if(pen != null) return pen;
			pen = new Pen(color, width);
			Pens[hash] = pen;
			return pen;
		}

		public Brush GetGradientBrush(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode) {
			// The rectangle grows one pixel on each side, so (0,0,10,10) becomes (-1,-1,12,12).
			// The blend count is fixed at 1.
			rect.Inflate(1, 1);
			return GetGradientBrush(rect, startColor, endColor, mode, 1);
		}

		/// <summary>
		/// This method never creates a brush and returns null on a miss. The inflated rectangle
		/// affects the key only when no hash is passed.
		/// </summary>
		public virtual Brush GetGradientBrushCache(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode, int blendCount, object hash) {
			rect.Inflate(1, 1);
			if(hash == null)
			hash = GetGradientHash(rect, startColor, endColor, mode, blendCount);
			Brush br = GradientBrushes[hash] as Brush;
			if(br != null) return br;
			return null;
		}

		public virtual Brush GetGradientBrush(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode, int blendCount) {
			// The key comes from the rectangle as passed, not inflated, and matches the one used
			// for storing at the end.
			object hash = GetGradientHash(rect, startColor, endColor, mode, blendCount);
			Brush br = GetGradientBrushCache(rect, startColor, endColor, mode, blendCount, hash );
			if(br != null) return br;
			// Equal colours, an empty end colour or a rectangle under one pixel wide or high
			// produce a solid brush, which is stored under the gradient key. The blend count only
			// changes the key.
			if(startColor == endColor || endColor == Color.Empty || rect.Width < 1 || rect.Height < 1) 
				br = new SolidBrush(startColor);
			else 
				br = new LinearGradientBrush(rect, startColor, endColor, mode);
			GradientBrushes[hash] = br;
			return br;
		}

		protected object GetPenHash(Color color, int width) {
			return color.ToString() + ", " + width.ToString();
		}

		protected object GetGradientHash(Rectangle rect, Color startColor, Color endColor, LinearGradientMode mode, int blendCount) {
			string t = "{0}, {1}, {2}, {3}, {4}";
			return string.Format(t, rect.ToString(), startColor.ToString(), endColor.ToString(),  mode.ToString(), blendCount);
		} 

		protected Hashtable SolidBrushes {
			get { return solidBrushes; }
		}

		protected Hashtable Pens {
			get { return pens; }
		}

		protected Hashtable GradientBrushes {
			get { 
				if(gradientBrushes == null) gradientBrushes = new Hashtable();
				return gradientBrushes; 
			}
		}

		protected Hashtable Fonts {
			get { 
				if(fonts == null) fonts = new Hashtable();
				return fonts; 
			}
		}

		protected void ClearHashtable(Hashtable hash) {
			if(hash == null) return;
			// Every stored value must be IDisposable, because the foreach casts each one.
			foreach(IDisposable d in hash.Values) d.Dispose();
			hash.Clear();
		}

		[DescriptionAttribute("")]
		public int ResourceCount {
			// Fonts are not counted. Reading GradientBrushes here creates its table if it is
			// missing.
			get { return SolidBrushes.Count + GradientBrushes.Count + Pens.Count; }
		}
	}

	public partial class GraphicsInfoArgs {
		GraphicsCache cache;

		Rectangle bounds;
		/// <summary>
		/// This field is used only while Cache is null.
		/// </summary>
		Graphics graphics;
		Matrix matrix;
		Point offset;
		bool matrixReady;

		/// <summary>
		/// The new instance shares the cache, matrix, offset and ready flag of info, but has its
		/// own bounds.
		/// </summary>
		public GraphicsInfoArgs(GraphicsInfoArgs info, Rectangle bounds) {
			graphics = info.graphics;
			cache = info.cache;
			matrix = info.matrix;
			offset = info.offset;
			this.bounds = bounds;
			matrixReady = info.matrixReady;
		}

		public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds) {
			matrixReady = false;
			matrix = null;
			graphics = null;
			this.cache = cache;
			this.bounds = bounds;
		}

		public virtual XPaint Paint { 
			get { return Cache.Paint; } 
		}

		public virtual Matrix TransformMatrix { 
			get {return matrix;}
		}

		public virtual Point Offset { 
			get {
				// The Cache and Graphics setters clear matrixReady, so the next read calls
				// UpdateMatrix first.
				if(!IsMatrixReady) UpdateMatrix();
				return offset;
			}
		}

		public virtual Rectangle CalcRectangle(Rectangle r) {
			// With an offset of (5,3), the rectangle (10,10,20,20) becomes (15,13,20,20).
			r.Offset(Offset);
			return r;
		}

		protected virtual bool IsMatrixReady { 
			get { return matrixReady; }
		}

		public virtual GraphicsCache Cache {
			get { return cache; }
			set {
				cache = value;
				matrixReady = false;
			}
		}

	    public DXPaintEventArgs PaintArgs {
		    get { 
			    if(Cache == null) return null;
			    return Cache.PaintArgs;
		    }
	    }

		public virtual Graphics Graphics { 
			get { 
				// Graphics from the cache takes precedence; the stored field only applies without
				// a cache.
				if(Cache == null) return graphics; 
				return Cache.Graphics;
			} 
			set {
				graphics = value;
				matrixReady = false;
			}
		}

		public Rectangle Bounds {
			get {return bounds;}
			set {bounds = value;}
		}
	}

	public class GraphicsInfo {
		GraphicsCache cache;

		int lockGraphics;
		bool isInternalGraphics;

        /// <summary>
        /// One screen graphics, made from window handle zero, is shared by all instances on a
        /// thread and is never disposed here. Like defaultInfo, it exists once per thread.
        /// </summary>
        [ThreadStatic]
        static Graphics sharedGraphics = null;
        static Graphics SharedGraphics {
            get {
                if(sharedGraphics == null) {
                    sharedGraphics = Graphics.FromHwndInternal(IntPtr.Zero);
                }
                return sharedGraphics;
            }
        }
        [ThreadStatic]
        static GraphicsInfo defaultInfo;
        public GraphicsInfo() {
			cache = null;
			lockGraphics = 0;
			isInternalGraphics = false;
		}

		public static GraphicsInfo Default { 
			get {
				if(defaultInfo == null)
					defaultInfo = new GraphicsInfo();
				return defaultInfo; 
			}
		}

		protected virtual int LockGraphics { 
			get {return lockGraphics;}
			set { lockGraphics = value; }
		}

		public virtual GraphicsCache Cache { 
			get { return cache;}
		}

		public virtual Graphics Graphics { 
			get { return Cache != null ? Cache.Graphics : null; }
		}
	
		public virtual Graphics AddGraphics(Graphics g) {
			// Nested calls only raise the count and return the current Graphics, ignoring g.
			if(LockGraphics++ != 0) return Graphics;
			SecurityPermission perm =  new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
			perm.Assert();
			perm.Demand();
			 
            // A null g is replaced by the shared graphics. isInternalGraphics is therefore true
            // only if that is also null, and only then is a new screen graphics created.
            if(g == null)
                g = SharedGraphics;
			isInternalGraphics = (g == null);

			g = g == null ? Graphics.FromHwnd(IntPtr.Zero) : g;
			// A single cache is reused across add and release cycles; later cycles only swap its
			// graphics.
			if(cache == null) {				
				cache = new GraphicsCache(g);
			} else {
				cache.SetGraphics(g);
			}
			return Graphics;
		}
		
		public virtual void ReleaseGraphics() {
			// On the last release, the Graphics is disposed only if it was created internally. The
			// shared one is kept, and the cache's resources and paint arguments are cleared.
			if(--LockGraphics == 0) {
				Graphics g = Graphics;
				if(g != null && isInternalGraphics) g.Dispose();
				if(cache != null) cache.Clear();
			}
		}
	}
}
