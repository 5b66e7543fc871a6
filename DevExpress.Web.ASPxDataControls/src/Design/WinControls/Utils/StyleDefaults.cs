/*
 * Registers named default style templates into a live style table, marks them as internal, and
 * tells a serializer whether a style differs from its template. StyleDefaultsHelper holds a
 * creator name, a ViewStyleHashtable of live styles, a ViewStyles name map and an array of
 * StyleDefaults templates. RegisterDefaultStyles passes each template to AddStyle, which creates
 * the style under the creator name when it is missing and copies template values into it through
 * StyleDefaults.AssignTo. OnCheckIsNeedSerializeStyle rebuilds a fresh style from its template and
 * compares fields with the live one. StyleDefaultsEx adds a second back color and a gradient mode,
 * which are applied only to ViewStyleEx targets, and ViewStyles is a Hashtable-backed collection
 * that raises Changed on most edits.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	public class StyleDefaultsHelper {
		/// <summary>
		/// Live styles, looked up by style name in AddStyle, CheckViewStylesLoaded and
		/// OnCheckIsNeedSerializeStyle.
		/// </summary>
		ViewStyleHashtable styles;
		ViewStyles viewStyles;
		/// <summary>
		/// Templates matched by exact Name; where names repeat, the first match wins in
		/// AddStyle(ViewStyle).
		/// </summary>
		StyleDefaults[] defaultStyles;
		string creatorName;

		public StyleDefaultsHelper(string creatorName, ViewStyleHashtable styles, ViewStyles viewStyles, StyleDefaults[] defaultStyles) {
			this.creatorName = creatorName;
			this.styles = styles;
			this.viewStyles = viewStyles;
			this.defaultStyles = defaultStyles;
		}
		
		public virtual string CreatorName { 
			get { return creatorName; }
			set { creatorName = value; }
		}
		/// <summary>
		/// Linear, case-sensitive scan that returns false for an empty array.
		/// </summary>
		public virtual bool ContainsDefault(string styleName) {
			foreach(StyleDefaults sd in DefaultStyles) {
				if(sd.Name == styleName) return true;
			}
			return false;
		}
		public virtual ViewStyleHashtable Styles { get { return styles; } }
		public virtual ViewStyles ViewStyles { get { return viewStyles; } }
		public virtual StyleDefaults[] DefaultStyles { 
			get { return defaultStyles; } 
			set { defaultStyles = value; }
		}
		/// <summary>
		/// Templates are processed in array order; a name that appears twice is processed twice,
		/// but each pass applies the first matching template.
		/// </summary>
		public virtual void RegisterDefaultStyles(bool refresh) {
			for(int i = 0; i < DefaultStyles.Length; i++) {
				AddStyle(DefaultStyles[i], refresh);
			}
		}
		/// <summary>
		/// A missing style is created under CreatorName and refresh is forced to true, so a
		/// brand-new style always receives the template values. An existing style is only marked
		/// internal here, and its values are overwritten only when the caller passed refresh =
		/// true.
		/// </summary>
		public virtual void AddStyle(StyleDefaults def, bool refresh) {
			ViewStyle s = Styles[def.Name];
			if(s == null) {
				s = Styles.Add(def.Name, CreatorName);
				refresh = true;
			}
			else {
				s.SetStyleAsInternal();
			}
			AddStyle(s, refresh);
		}
		/// <summary>
		/// Does nothing unless refresh is true, s is non-null and a template with the same
		/// StyleName exists. The style is marked internal after AssignTo, inside the same
		/// BeginUpdate/CancelUpdate bracket.
		/// </summary>
		public virtual void AddStyle(ViewStyle s, bool refresh) {
			if(!refresh) return;
			if(s == null) return;
			StyleDefaults def = null;
			foreach(StyleDefaults defS in DefaultStyles)
				if(defS.Name == s.StyleName) {
					def = defS;
					break;
				}
			if(def == null) return;
			s.BeginUpdate();
			def.AssignTo(s);
			s.SetStyleAsInternal();
			s.CancelUpdate();
		}
		/// <summary>
		/// Runs two passes. The first adds each missing default name to the ViewStyles map, using
		/// the name as both key and value. The second marks as internal the defaults already
		/// present in Styles and skips names that are not there yet. Unlike AddStyle, it never
		/// creates styles and never copies template values.
		/// </summary>
		public virtual void CheckViewStylesLoaded() {
			for(int i = 0; i < DefaultStyles.Length; i++)
				if(!(this.ViewStyles.ContainsKey(DefaultStyles[i].Name)))
					this.ViewStyles.Add(DefaultStyles[i].Name, DefaultStyles[i].Name);

			for(int i = 0; i < DefaultStyles.Length; i++) {
				ViewStyle s = Styles[DefaultStyles[i].Name];
				if(s != null) s.SetStyleAsInternal();  
			}
		}
		#region HandlerMethods
		/// <summary>
		/// Returns early for a null style or one whose CanDelete is true. Only styles whose
		/// StyleCreator equals CreatorName are checked, and all others leave NeedSerialize as it
		/// was. For a matching style, a throwaway style with an empty creator is filled from the
		/// matching template, and NeedSerialize becomes true only when its fields differ from the
		/// live style. When no template matches, the comparison is against the bare created style.
		/// </summary>
		public void OnCheckIsNeedSerializeStyle(object sender, CheckIsNeedSerializeStyleEventArgs e) {
			if(e.Style == null) return;
			if(e.Style.CanDelete) return;
			ViewStyle testStyle = Styles.CreateStyle(e.Style.StyleName, "");
			if(e.Style.StyleCreator == CreatorName)  {
				this.AddStyle(testStyle, true);
				e.NeedSerialize = !testStyle.IsFieldsEqualTo(e.Style);
			}
		}
		#endregion HandlerMethods
	}
	/// <summary>
	/// Template of style values held in public fields; a null Font means ViewStyle.DefaultFont is
	/// used on assignment.
	/// </summary>
	public class StyleDefaults {
		public Font Font;	
		public string Name;
		public bool WordWrap;
		public Color BackColor;
		public Color ForeColor;
		public HorzAlignment HAlignment;
		public VertAlignment VAlignment;
		public StyleOptions Options;
		public bool DrawEndEllipsis;
		public string ParentStyleName;
		public FontStyle FontStyle;
		/// <summary>
		/// Delegates to the full constructor with FontStyle.Regular.
		/// </summary>
		public StyleDefaults(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val, StyleOptions options, bool wordWrap, 
			bool drawFocusRect, bool drawEndEllipsis, string parentName) : this(styleName, foreColor, backColor, hal, val, options, wordWrap, drawFocusRect, drawEndEllipsis, parentName, FontStyle.Regular) {
		}	
		public StyleDefaults(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val, StyleOptions options, bool wordWrap, 
			bool drawFocusRect, bool drawEndEllipsis, string parentName, FontStyle fstyle) {	
			Font = null;	
			FontStyle = fstyle;
			Name = styleName;
			ForeColor = foreColor;
			BackColor = backColor;
			HAlignment = hal;
			VAlignment = val;
			Options = options;
			DrawEndEllipsis = drawEndEllipsis;
			WordWrap = wordWrap;
			ParentStyleName = parentName;
		}
		/// <summary>
		/// Shortest form, which fixes VAlignment.Center, ViewStyle.DefaultStyleOptions, no word
		/// wrap, no end ellipsis and an empty parent name. For example, ("Row", fore, back,
		/// HorzAlignment.Default) yields exactly those values plus the given colors.
		/// </summary>
		public StyleDefaults(string styleName, Color foreColor, Color backColor, HorzAlignment hal) : this(styleName, foreColor, backColor, hal, VertAlignment.Center, DefaultOptions, false, false, false, "") {
		}	
		public StyleDefaults(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val) : this(styleName, foreColor, backColor, hal, val, DefaultOptions, false, false, false, "") { 
		}
		/// <summary>
		/// Resets the target, then copies every field. The font is Font or ViewStyle.DefaultFont;
		/// when its style differs from FontStyle, a new Font with the same family and size is built
		/// in that style. For example, the regular default font with FontStyle.Bold becomes a bold
		/// copy.
		/// </summary>
		public virtual void AssignTo(ViewStyle s) {
			s.BeginUpdate();
			try {
				s.Reset();
				s.Font = Font == null ? ViewStyle.DefaultFont : Font;
				if(s.Font.Style != FontStyle)
					s.Font = new Font(s.Font, FontStyle);
				s.ForeColor = ForeColor;
				s.BackColor = BackColor;
				s.HAlignment = HAlignment;
				s.VAlignment = VAlignment;
				s.Options = Options;
				s.WordWrap = WordWrap;
				s.DrawEndEllipsis = DrawEndEllipsis;
				s.ParentStyleName = ParentStyleName;
			}
			finally {
				s.CancelUpdate();
			}
		}
		/// <summary>
		/// Read from ViewStyle on each access rather than cached.
		/// </summary>
		static StyleOptions DefaultOptions { get { return ViewStyle.DefaultStyleOptions; } }
	}
	/// <summary>
	/// The shorter constructors default to FontStyle.Regular and LinearGradientMode.Horizontal.
	/// </summary>
	public class StyleDefaultsEx : StyleDefaults {
		public Color BackColor2;
		public LinearGradientMode GradientMode;

		public StyleDefaultsEx(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val, StyleOptions options, bool wordWrap, 
			bool drawFocusRect, bool drawEndEllipsis, string parentName, Color backColor2) : this(styleName, foreColor, backColor, hal, val, options, wordWrap, drawFocusRect, 
			drawEndEllipsis, parentName, FontStyle.Regular, backColor2, LinearGradientMode.Horizontal) {
		}
		public StyleDefaultsEx(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val, StyleOptions options, bool wordWrap, 
			bool drawFocusRect, bool drawEndEllipsis, string parentName, 
			Color backColor2, LinearGradientMode gradient) : this(styleName, foreColor, backColor, hal, val, options, wordWrap, drawFocusRect, 
			drawEndEllipsis, parentName, FontStyle.Regular, backColor2, gradient) {
		}
		public StyleDefaultsEx(string styleName, Color foreColor, Color backColor, HorzAlignment hal, VertAlignment val, StyleOptions options, bool wordWrap, 
			bool drawFocusRect, bool drawEndEllipsis, string parentName, FontStyle fstyle,
			Color backColor2, LinearGradientMode gradient) : base(styleName, foreColor, backColor, hal, val, options, wordWrap, 
			drawFocusRect, drawEndEllipsis, parentName, fstyle) { 
			BackColor2 = backColor2;
			GradientMode = gradient;
		}
		/// <summary>
		/// The base assignment, including its Reset, runs first. The gradient values are then
		/// copied only when the target is a ViewStyleEx, so for a plain ViewStyle they are dropped.
		/// </summary>
		public override void AssignTo(ViewStyle s) {
			s.BeginUpdate();
			try {
				base.AssignTo(s);
				ViewStyleEx vs = s as ViewStyleEx;
				if(vs != null) {
					vs.BackColor2 = BackColor2;
					vs.GradientMode = GradientMode;
				}
			}
			finally {
				s.CancelUpdate();
			}
		}
	}

	/// <summary>
	/// CodeDom serialization of this collection is routed to the serializer type named in the first
	/// string.
	/// </summary>
	[DesignerSerializer("DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Serializers.ViewStylesCodeDomSerializer, DevExpress.Web.ASPxDataControls.Design.WinControls.Utils3",
	"System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design")]
	public class ViewStyles : ICollection, ICloneable {
		/// <summary>
		/// Keys are unique; Add throws on a duplicate key, and the indexers and AddReplace
		/// overwrite it.
		/// </summary>
		private Hashtable hash = new Hashtable();
		public event EventHandler Changed;

		protected virtual Hashtable Hash { get { return hash; } }
		[ Description("")]
		public virtual object this[object key] {
			get { return Hash[key]; }
			set {
				Hash[key] = value;
				OnChanged();
			}
		}
		[ Description("")]
		public virtual string this[string key] {
			get { return Hash[key] as string; }
			set {
				Hash[key] = value;
				OnChanged();
			}
		}
		/// <summary>
		/// Unlike Add, Remove and the indexers, Clear does not raise Changed.
		/// </summary>
		public virtual void Clear() { Hash.Clear(); }
		[ Description("") ]
		public virtual ICollection Keys { get { return Hash.Keys; } }

		[ Description("") ]
		public virtual int Count { get		{ return Hash.Count; }		}

		#region ICollection Members
		object ICollection.SyncRoot { get { return Hash.SyncRoot; }	}
		void ICollection.CopyTo(Array array, int index)  { Hash.CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return Hash.IsSynchronized; } }
		public virtual IEnumerator GetEnumerator() { return Hash.GetEnumerator(); }
		#endregion

		protected virtual void OnChanged() {
			if(Changed != null) 
				Changed(this, EventArgs.Empty);
		}
		/// <summary>
		/// Shallow copy: the same key and value references go into a new collection, and Changed
		/// handlers are not carried over.
		/// </summary>
		public virtual object Clone() {
			ViewStyles styles = new ViewStyles();
			foreach(DictionaryEntry entry in this) {
				styles.Add(entry.Key, entry.Value);
			}
			return styles;
		}
		public virtual bool Contains(object key) { return Hash.Contains(key); }
		public virtual bool ContainsKey(object key) { return Hash.ContainsKey(key); }
		public virtual bool ContainsValue(object key) { return Hash.ContainsValue(key); }
		public virtual void Remove(object key) { Hash.Remove(key); OnChanged(); }
		public virtual void Add(object key, object val) { Hash.Add(key, val); OnChanged(); }
		/// <summary>
		/// Removing first lets an existing key be replaced without Add throwing. Changed is raised
		/// once, by Add, because the removal goes straight to the Hashtable.
		/// </summary>
		public virtual void AddReplace(object key, object value) {
			if(Contains(key)) Hash.Remove(key);
			Add(key, value);
		}
	}
}
