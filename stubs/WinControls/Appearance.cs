// Stands in for the appearance and view-style types of the control maker's WinForms utility library, which the
// design-time WinControls code (ViewStyle, ViewStyleEx, StyleDefaults, the painters, ToolTipController) uses and
// no file of the project holds: AppearanceObject with its TextOptions, the style option flags and alignments, the
// named style table ViewStyleHashtable with its events, the parent-style name converter and the StyleOptions editor.
// Only the members those callers use; colours, brushes and string formats are real GDI+ objects.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils {
	[Flags]
	public enum StyleOptions {
		StyleEnabled = 1, UseBackColor = 2, UseDrawEndEllipsis = 4, UseDrawFocusRect = 8, UseFont = 16,
		UseForeColor = 32, UseHorzAlignment = 64, UseImage = 128, UseWordWrap = 256, UseVertAlignment = 512
	}
	// Same order as HorzAlignment: ViewStyle maps both through arrays indexed by the value.
	public enum VertAlignment { Default = 0, Top = 1, Center = 2, Bottom = 3 }
	public enum WordWrap { Default, Wrap, NoWrap }

	public delegate void ViewStyleGetDefaultHorzAlignment(object sender, out HorzAlignment align);

	public class TextOptions {
		HorzAlignment hAlignment = HorzAlignment.Default;
		VertAlignment vAlignment = VertAlignment.Center;
		WordWrap wordWrap = WordWrap.Default;
		public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; } }
		public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; } }
		public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; } }
		public void Assign(TextOptions options) {
			hAlignment = options.hAlignment;
			vAlignment = options.vAlignment;
			wordWrap = options.wordWrap;
		}
		static StringAlignment ToStringAlignment(int align) {
			return align == 2 ? StringAlignment.Center : (align == 3 ? StringAlignment.Far : StringAlignment.Near);
		}
		public StringFormat CreateStringFormat() {
			StringFormat sf = new StringFormat();
			sf.Alignment = ToStringAlignment((int)HAlignment);
			sf.LineAlignment = VAlignment == VertAlignment.Default ? StringAlignment.Center : ToStringAlignment((int)VAlignment);
			if(WordWrap != WordWrap.Wrap) sf.FormatFlags |= StringFormatFlags.NoWrap;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			return sf;
		}
	}

	// Colours, font and text options of one painted element. Brushes and pens come from the GraphicsCache passed in,
	// so they are shared and disposed with it.
	public class AppearanceObject {
		string name;
		Color backColor = SystemColors.Control, backColor2 = Color.Empty, foreColor = SystemColors.ControlText, borderColor = Color.Empty;
		LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		Font font;
		TextOptions textOptions = new TextOptions();
		public AppearanceObject() : this("") { }
		public AppearanceObject(string name) {
			this.name = name;
			this.font = DefaultFont;
		}
		public static Font DefaultFont { get { return Control.DefaultFont; } }
		public Color BackColor { get { return backColor; } set { backColor = value; } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
		public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; } }
		public Font Font { get { return font; } set { font = value == null ? DefaultFont : value; } }
		public TextOptions TextOptions { get { return textOptions; } }
		public virtual void Assign(AppearanceObject source) {
			backColor = source.backColor;
			backColor2 = source.backColor2;
			foreColor = source.foreColor;
			borderColor = source.borderColor;
			gradientMode = source.gradientMode;
			font = source.font;
			textOptions.Assign(source.textOptions);
		}
		public Brush GetBackBrush(GraphicsCache cache) { return cache.GetSolidBrush(BackColor); }
		public Brush GetForeBrush(GraphicsCache cache) { return cache.GetSolidBrush(ForeColor); }
		public Pen GetBackPen(GraphicsCache cache) { return cache.GetPen(BackColor); }
		public Brush GetBorderBrush(GraphicsCache cache) { return cache.GetSolidBrush(BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor); }
		// A new format each time: callers change its alignment for one drawing.
		public StringFormat GetStringFormat() { return TextOptions.CreateStringFormat(); }
		public override string ToString() { return name; }
	}

	public class CheckIsNeedSerializeStyleEventArgs : EventArgs {
		ViewStyle style;
		bool needSerialize = true;
		public CheckIsNeedSerializeStyleEventArgs(ViewStyle style) { this.style = style; }
		public ViewStyle Style { get { return style; } }
		public bool NeedSerialize { get { return needSerialize; } set { needSerialize = value; } }
	}

	public class CreateViewStyleEventArgs : EventArgs {
		string styleName, styleCreator;
		ViewStyle style;
		public CreateViewStyleEventArgs(string styleName, string styleCreator) {
			this.styleName = styleName;
			this.styleCreator = styleCreator;
		}
		public string StyleName { get { return styleName; } }
		public string StyleCreator { get { return styleCreator; } }
		public ViewStyle Style { get { return style; } set { style = value; } }
	}

	// The named styles of a control, keyed by StyleName. Each style added knows its table (ViewStyle.Collection), which
	// resolves its ParentStyleName.
	public class ViewStyleHashtable : IEnumerable {
		Hashtable styles = new Hashtable();
		public event CreateViewStyleEventHandler CreateViewStyle;
		public event CheckIsNeedSerializeStyleEventHandler CheckIsNeedSerializeStyle;
		public ViewStyle this[string name] { get { return name == null ? null : styles[name] as ViewStyle; } }
		public int Count { get { return styles.Count; } }
		public bool Contains(string name) { return name != null && styles.Contains(name); }
		public IEnumerator GetEnumerator() { return styles.GetEnumerator(); }
		// A handler of CreateViewStyle may supply the style; else a ViewStyleEx (gradient back colour) is made.
		public virtual ViewStyle CreateStyle(string styleName, string styleCreator) {
			CreateViewStyleEventArgs e = new CreateViewStyleEventArgs(styleName, styleCreator);
			if(CreateViewStyle != null) CreateViewStyle(this, e);
			return e.Style != null ? e.Style : new ViewStyleEx(styleName, styleCreator);
		}
		public ViewStyle Add() { return Add("", null); }
		public ViewStyle Add(string styleName, string styleCreator) {
			ViewStyle style = CreateStyle(styleName, styleCreator);
			style.fCollection = this;
			styles[style.StyleName] = style;
			return style;
		}
		public bool RaiseIsNeedSerializeStyle(ViewStyle style) {
			CheckIsNeedSerializeStyleEventArgs e = new CheckIsNeedSerializeStyleEventArgs(style);
			if(CheckIsNeedSerializeStyle != null) CheckIsNeedSerializeStyle(this, e);
			return e.NeedSerialize;
		}
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Design {
	// Offers the names of the other styles of the edited style's table as its ParentStyleName.
	public class ViewStyleParentNameConverter : StringConverter {
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context) { return true; }
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context) {
			ArrayList names = new ArrayList();
			names.Add("");
			ViewStyle style = context == null ? null : context.Instance as ViewStyle;
			if(style != null && style.Collection != null) {
				foreach(DictionaryEntry entry in style.Collection)
					if(entry.Value != style) names.Add(entry.Key);
			}
			names.Sort();
			return new StandardValuesCollection(names);
		}
	}
}

namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Editors {
	// Edits a [Flags] enum value (StyleOptions) in a drop-down list with a check box per flag.
	public class AttributesEditor : UITypeEditor {
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context) { return UITypeEditorEditStyle.DropDown; }
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if(service == null || value == null || !value.GetType().IsEnum) return value;
			Type type = value.GetType();
			int current = Convert.ToInt32(value);
			CheckedListBox list = new CheckedListBox();
			list.CheckOnClick = true;
			list.BorderStyle = BorderStyle.None;
			foreach(object flag in Enum.GetValues(type))
				list.Items.Add(flag, (current & Convert.ToInt32(flag)) != 0);
			list.Height = Math.Min(list.ItemHeight * (list.Items.Count + 1), 300);
			service.DropDownControl(list);
			int result = 0;
			foreach(object flag in list.CheckedItems) result |= Convert.ToInt32(flag);
			list.Dispose();
			return Enum.ToObject(type, result);
		}
	}
}
