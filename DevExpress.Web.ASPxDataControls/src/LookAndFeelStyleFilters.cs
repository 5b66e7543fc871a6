/*
 * Defines a family of style filter items and the collection that holds them, turning the enabled
 * filters into one space-separated value for a "filter" attribute or style. Each filter keeps its
 * settings in view state, storing a setting only when it differs from the default that its getter
 * returns. Every setter calls Changed, which reaches the owner through the collection's OnChanged.
 * The collection copies and merges other collections by creating filters of the source items'
 * runtime types, and compares collections item by item in order. The gradient, alpha and shadow
 * filters each build their own progid filter string.
 */
using DevExpress.Web.ASPxDataControls.Internal;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing;

namespace DevExpress.Web.ASPxDataControls
{
	#region LookAndFeelStyleFilter
	/// <summary>
	/// Base for one filter entry. Subclasses supply the filter type that CopyFrom uses for
	/// matching, the filter string, and whether the filter may be written to inner elements.
	/// </summary>
	public abstract class LookAndFeelStyleFilter : CollectionItem {
		#region Properties
		[
		NotifyParentProperty(true),
		DefaultValue(true),
		Description("Gets or sets a value that indicates whether the filter is enabled.")
		]
		public bool Enabled {
			// Only false is ever stored, since the setter writes either false or null. The getter
			// therefore tests whether a value is present, not what it is: no value means enabled.
			get {
				object val = ViewState["Enabled"];
				if(val == null)
					return true;
				return false;
			}
			set {
				if(!value)
					ViewState["Enabled"] = value;
				else
					ViewState["Enabled"] = null;
				// Notifies the owning filter collection, which forwards to its own owner. A filter
				// that is not in a filter collection notifies nobody.
				Changed();
			}
		}
		#endregion

		#region Method
		public LookAndFeelStyleFilter() : base() { }
		/// <summary>
		/// Compares Enabled only; subclasses add their own fields and a type check. The argument is
		/// read directly, so it must not be null.
		/// </summary>
		public virtual bool Compare(LookAndFeelStyleFilter filter) {
			return Enabled == filter.Enabled;
		}
		/// <summary>
		/// Enabled is copied through its setter, which raises Changed, before the base class copies
		/// its part.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleFilter) {
				Enabled = (source as LookAndFeelStyleFilter).Enabled;
			}
			base.Assign(source);
		}
		public override string ToString() {
			return this.GetType().Name;
		}
		#endregion

		#region Protected methods
		protected internal abstract LookAndFeelStyleFilterType GetFilterType();
		protected internal abstract string GetFilterString();
		protected internal abstract bool CanApplyToInnerElement();
		#endregion

		#region Internal methods
		/// <summary>
		/// This is the first link of the change chain: filter, then collection, then
		/// ILookAndFeelStyleFiltersOwner.
		/// </summary>
		internal void Changed() {
			if (Owner is LookAndFeelStyleFilterCollection)
				(Owner as LookAndFeelStyleFilterCollection).Changed();
		}
		#endregion
	}
	#endregion

	#region LookAndFeelStyleFilterCollection
	public class LookAndFeelStyleFilterCollection : Collection {
		#region Properties
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool Empty {
			get { return Count == 0; }
		}
		[
		Description("Gets the filter item with the specified index in the collection. ")
		]
		public new LookAndFeelStyleFilter this[int index] {
			get {
				return (LookAndFeelStyleFilter)(List[index]);
			}
		}
		#endregion

		#region Methods
		public LookAndFeelStyleFilterCollection() : base() { }
		public LookAndFeelStyleFilterCollection(ILookAndFeelStyleFiltersOwner owner) : base(owner) { }
		/// <summary>
		/// A "filter" entry is added only when at least one enabled filter produced text. An empty
		/// result adds nothing, and the same holds for the render and script variants below.
		/// </summary>
		public void AddAttributesToCollection(HashAttributeCollection attributes) {
			string value = GetFiltersString();
			if(value != "") {
				attributes.Add("filter", value);
			}
		}
		public void AddAttributesToRender(HtmlTextWriter writer) {
			string value = GetFiltersString();
			if(value != "") {
				writer.AddStyleAttribute("filter", value);
			}
		}
		/// <summary>
		/// Passes true, so only filters whose CanApplyToInnerElement is true are included. Shadow
		/// filters return false and are therefore left out here.
		/// </summary>
		public void AddAttributesToRenderInnerElement(HtmlTextWriter writer) {
			string value = GetFiltersString(true);
			if(value != "") {
				writer.AddStyleAttribute("filter", value);
			}
		}
		public void AddAttributesToScript(HashAttributeCollection attributes) {
			string value = GetFiltersString();
			if(value != "") {
				attributes.Add("filter", value);
			}
		}
		/// <summary>
		/// Concatenates the strings of enabled, applicable filters in collection order. A space
		/// follows each emitted string that is not at the collection's last index. With no enabled
		/// filters the result is an empty string.
		/// </summary>
		protected virtual string GetFiltersString(bool toInnerElement) {
			string result = "";
			for(int i = 0; i < Count; i++) {
				if(this[i].Enabled) {
					if(!toInnerElement || this[i].CanApplyToInnerElement()) {
						result = result + this[i].GetFilterString();
						if(i < Count - 1)
							result +=" ";
					}
				}
			}
			return result;
		}
		public override Type GetItemType() {
			return typeof(LookAndFeelStyleFilter);
		}
		/// <summary>
		/// Matching is by index, so the same filters in a different order compare unequal. At each
		/// index the runtime types must match before the item's own Compare runs.
		/// </summary>
		public bool Compare(LookAndFeelStyleFilterCollection filters) {
			if(Count != filters.Count)
				return false;
			for(int i = 0; i < Count; i++) {
				if(this[i].GetType() != filters[i].GetType())
					return false;
				if(!this[i].Compare(filters[i]))
					return false;
			}
			return true;
		}
		/// <summary>
		/// Matches source items to existing ones by filter type. A match is updated in place
		/// through Assign; otherwise a new instance of the source item's runtime type is built with
		/// its parameterless constructor, filled and appended. Filters absent from the source are
		/// kept. Duplicates collapse: copying [Alpha(Opacity 50), Alpha(Opacity 30)] into an empty
		/// collection adds one Alpha that ends with Opacity 30.
		/// </summary>
		public void CopyFrom(LookAndFeelStyleFilterCollection filters) {
			if(filters.Count > 0) {
				for(int i = 0; i < filters.Count; i++) {
					LookAndFeelStyleFilter filter = FindFilter(filters[i].GetFilterType());
					if(filter != null) {
						filter.Assign(filters[i]);
					} else {
						filter = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[i].GetType());
						filter.Assign(filters[i]);
						Add(filter);
					}
				}
			}
		}
   		/// <summary>
   		/// Acts only when this collection is empty, then appends copies of all source items in
   		/// order. A non-empty collection is left unchanged whatever the source holds.
   		/// </summary>
   		public void MergeWith(LookAndFeelStyleFilterCollection filters) {
			if(filters.Count > 0 && Count == 0) {
				for(int i = 0; i < filters.Count; i++) {
					LookAndFeelStyleFilter filter = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[i].GetType());
					filter.Assign(filters[i]);
					Add(filter);
				}
			}
		}
		public void Reset() {
			Clear();
		}
		public string GetFiltersString() {
			return GetFiltersString(false);
		}
		#endregion

		#region Internal methods
		internal void Changed() {
			OnChanged();
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// The change is forwarded only when the owner implements ILookAndFeelStyleFiltersOwner;
		/// otherwise it goes unreported.
		/// </summary>
		protected override void OnChanged() {
			if(Owner != null && Owner is ILookAndFeelStyleFiltersOwner) {
				(Owner as ILookAndFeelStyleFiltersOwner).OnLookAndFeelStyleFilterChanged();
			}
		}
		protected override bool NeedSaveCollectionItemType() {
			return true;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Returns the first item of the given type, or null when none matches. CopyFrom uses the
		/// null to decide whether to append.
		/// </summary>
		private LookAndFeelStyleFilter FindFilter(LookAndFeelStyleFilterType filterType) {
			for(int i = 0; i < Count; i++) {
				if(this[i].GetFilterType() == filterType)
					return this[i];
			}
			return null;
		}
		#endregion
	}
	#endregion

	#region LookAndFeelStyleGradientFilter
	public class LookAndFeelStyleGradientFilter : LookAndFeelStyleFilter {
		#region Properties
		[
		DefaultValue(typeof(Color), ""),
		NotifyParentProperty(true),
		Description("Gets or sets the final opaque color of a gradient surface.")
		]
		public Color EndColor {
			get {
				object val = ViewState["EndColor"];
				if(val == null)
					return Color.Empty;
				return (Color)val;
			}
			set {
				// Color.Empty is stored as null, so an unset color reads back as Empty.
				if(value != Color.Empty)
					ViewState["EndColor"] = value;
				else
					ViewState["EndColor"] = null;
				Changed();
			}
		}
		[
		DefaultValue(LookAndFeelStyleFilterGradientMode.Vertical),
		NotifyParentProperty(true),
		Description("Gets or sets the orientation of the gradient.")
		]
		public LookAndFeelStyleFilterGradientMode GradientMode {
			get {
				object val = ViewState["GradientMode"];
				if(val == null)
					return LookAndFeelStyleFilterGradientMode.Vertical;
				return (LookAndFeelStyleFilterGradientMode)val;
			}
			set {
				if(value != LookAndFeelStyleFilterGradientMode.Vertical)
					ViewState["GradientMode"] = value;
				else
					ViewState["GradientMode"] = null;
				Changed();
			}
		}
		[
		DefaultValue(typeof(Color), ""),
		NotifyParentProperty(true),
		Description("Gets or sets the initial opaque color of a gradient surface.")
		]
		public Color StartColor {
			get {
				object val = ViewState["StartColor"];
				if(val == null)
					return Color.Empty;
				return (Color)val;
			}
			set {
				if(value != Color.Empty)
					ViewState["StartColor"] = value;
				else
					ViewState["StartColor"] = null;
				Changed();
			}
		}
		#endregion

		#region Methods
		public LookAndFeelStyleGradientFilter() : base() { }
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleGradientFilter) {
				GradientMode = (source as LookAndFeelStyleGradientFilter).GradientMode;
				EndColor = (source as LookAndFeelStyleGradientFilter).EndColor;
				StartColor = (source as LookAndFeelStyleGradientFilter).StartColor;
			}
			base.Assign(source);
		}
		public override bool Compare(LookAndFeelStyleFilter filter) {
			return (base.Compare(filter) && (filter is LookAndFeelStyleGradientFilter) &&
				EndColor == (filter as LookAndFeelStyleGradientFilter).EndColor &&
				StartColor == (filter as LookAndFeelStyleGradientFilter).StartColor &&
				GradientMode == (filter as LookAndFeelStyleGradientFilter).GradientMode);
		}
		protected string GetGradientTypeString() {
			// Writes the enum's integer value, so the emitted GradientType follows the numeric
			// values of LookAndFeelStyleFilterGradientMode.
			return ((int)GradientMode).ToString();
		}
		protected string GetStartColorString() {
			return ColorToHTML(StartColor);
		}
		protected string GetEndColorString() {
			return ColorToHTML(EndColor);
		}
		#endregion

		#region Protected methods
		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Gradient;
		}
		/// <summary>
		/// Both colors are written in #AARRGGBB form by ColorToHTML. An unset Color.Empty has all
		/// four components 0 and becomes #00000000.
		/// </summary>
		protected internal override string GetFilterString() {
			string args = string.Format("GradientType={0}, StartColorStr='{1}', EndColorStr='{2}'",
				GetGradientTypeString(), GetStartColorString(), GetEndColorString());
			return string.Format("progid:DXImageTransform.Microsoft.Gradient({0})", args);
		}
		protected internal override bool CanApplyToInnerElement() {
			return true;
		}
		#endregion 

		#region Private methods
		/// <summary>
		/// Writes alpha first, then red, green and blue, each as two upper-case hex digits, so
		/// opaque red (A 255, R 255, G 0, B 0) gives #FFFF0000.
		/// </summary>
		private string ColorToHTML(Color color) {
			string HTMLString = "#{0:X2}{1:X2}{2:X2}{3:X2}";
			return string.Format(HTMLString, color.A, color.R, color.G, color.B);
		}
		#endregion 
	}
	#endregion

	#region LookAndFeelStyleAlphaFilter
	public class LookAndFeelStyleAlphaFilter : LookAndFeelStyleFilter {
		#region Properties
		[
		DefaultValue(100),
		NotifyParentProperty(true),
		Description("Gets or sets the opacity level at the beginning of the gradient applied with the current Alpha filter.")
		]
		public int Opacity {
			get {
				object val = ViewState["Opacity"];
				if(val == null)
					return 100;
				return (int)val;
			}
			set {
				// Clamps the value to 0–100 before storing it, and stores 100 as null. Setting 150
				// reads back as 100, and setting -5 reads back as 0.
				if(value < 0)
					value = 0;
				if(value > 100)
					value = 100;
				if(value != 100)
					ViewState["Opacity"] = value;
				else
					ViewState["Opacity"] = null;
				Changed();
			}
		}
		[
		DefaultValue(100),
		NotifyParentProperty(true),
		Description("Gets or sets the opacity level at the end of the gradient applied with the current Alpha filter. ")
		]
		public int FinishOpacity {
			get {
				object val = ViewState["FinishOpacity"];
				if(val == null)
					return 100;
				return (int)val;
			}
			set {
				// The same clamping and default rule applies as for Opacity.
				if(value < 0)
					value = 0;
				if(value > 100)
					value = 100;
				if(value != 100)
					ViewState["FinishOpacity"] = value;
				else
					ViewState["FinishOpacity"] = null;
				Changed();
			}
		}
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("Gets or sets the horizontal position at which the opacity gradient starts.")
		]
		public int StartX {
			get {
				object val = ViewState["StartX"];
				if(val == null)
					return 0;
				return (int)val;
			}
			set {
				if(value != 0)
					ViewState["StartX"] = value;
				else
					ViewState["StartX"] = null;
				Changed();
			}
		}
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("Gets or sets the vertical position at which the opacity gradient starts. ")
		]
		public int StartY {
			get {
				object val = ViewState["StartY"];
				if(val == null)
					return 0;
				return (int)val;
			}
			set {
				if(value != 0)
					ViewState["StartY"] = value;
				else
					ViewState["StartY"] = null;
				Changed();
			}
		}
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("Gets or sets the horizontal position at which the opacity gradient ends. ")
		]
		public int FinishX {
			get {
				object val = ViewState["FinishX"];
				if(val == null)
					return 0;
				return (int)val;
			}
			set {
				if(value != 0)
					ViewState["FinishX"] = value;
				else
					ViewState["FinishX"] = null;
				Changed();
			}
		}
		[
		DefaultValue(0),
		NotifyParentProperty(true),
		Description("Gets or sets the vertical position at which the opacity gradient ends.")
		]
		public int FinishY {
			get {
				object val = ViewState["FinishY"];
				if(val == null)
					return 0;
				return (int)val;
			}
			set {
				if(value != 0)
					ViewState["FinishY"] = value;
				else
					ViewState["FinishY"] = null;
				Changed();
			}
		}
		[
		DefaultValue(LookAndFeelStyleFilterAlphaStyle.Uniform),
		NotifyParentProperty(true),
		Description("Gets or sets the shape characteristics of the opacity gradient.")
		]
		public LookAndFeelStyleFilterAlphaStyle Style {
			get {
				object val = ViewState["Style"];
				if(val == null)
					return LookAndFeelStyleFilterAlphaStyle.Uniform;
				return (LookAndFeelStyleFilterAlphaStyle)val;
			}
			set {
				if(value != LookAndFeelStyleFilterAlphaStyle.Uniform)
					ViewState["Style"] = value;
				else
					ViewState["Style"] = null;
				Changed();
			}
		}
		#endregion

		#region Methods
		public LookAndFeelStyleAlphaFilter() : base() { }
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleAlphaFilter) {
				Opacity = (source as LookAndFeelStyleAlphaFilter).Opacity;
				FinishOpacity = (source as LookAndFeelStyleAlphaFilter).FinishOpacity;
				StartX = (source as LookAndFeelStyleAlphaFilter).StartX;
				StartY = (source as LookAndFeelStyleAlphaFilter).StartY;
				FinishX = (source as LookAndFeelStyleAlphaFilter).FinishX;
				FinishY = (source as LookAndFeelStyleAlphaFilter).FinishY;
				Style = (source as LookAndFeelStyleAlphaFilter).Style;
			}
			base.Assign(source);
		}
		public override bool Compare(LookAndFeelStyleFilter filter) {
			return (base.Compare(filter) && (filter is LookAndFeelStyleAlphaFilter) &&
				 Opacity == (filter as LookAndFeelStyleAlphaFilter).Opacity &&
				 FinishOpacity == (filter as LookAndFeelStyleAlphaFilter).FinishOpacity &&
				 StartX == (filter as LookAndFeelStyleAlphaFilter).StartX &&
				 StartY == (filter as LookAndFeelStyleAlphaFilter).StartY &&
				 FinishX == (filter as LookAndFeelStyleAlphaFilter).FinishX &&
				 FinishY == (filter as LookAndFeelStyleAlphaFilter).FinishY &&
				 Style == (filter as LookAndFeelStyleAlphaFilter).Style);
		}
		#endregion

		#region Protected methods
		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Alpha;
		}
		/// <summary>
		/// The arguments grow with the style. Uniform writes only Style and Opacity, any other
		/// style adds FinishOpacity, and only Linear adds the start and finish coordinates. For
		/// example, Uniform with Opacity 50 gives Alpha(Style=n, Opacity=50), where n is Style's
		/// integer value.
		/// </summary>
		protected internal override string GetFilterString() {
			string args = string.Format("Style={0}, Opacity={1}", (int)Style, Opacity);
			if(Style != LookAndFeelStyleFilterAlphaStyle.Uniform)
				args = string.Format("{0}, FinishOpacity={1}", args, FinishOpacity);
			if(Style == LookAndFeelStyleFilterAlphaStyle.Linear)
				args = string.Format("{0}, StartX={1}, StartY={2}, FinishX={3}, FinishY={4}", args,
					StartX, StartY, FinishX, FinishY);
			return string.Format("progid:DXImageTransform.Microsoft.Alpha({0})", args);
		}
		/// <summary>
		/// Returns true, so alpha filters are included in inner-element output.
		/// </summary>
		protected internal override bool CanApplyToInnerElement() {
			return true;
		}
		#endregion 
	}
	#endregion

	#region LookAndFeelStyleShadowFilter
	public class LookAndFeelStyleShadowFilter : LookAndFeelStyleFilter {
		#region Properties
		[
		NotifyParentProperty(true),
		DefaultValue(typeof(Color), ""),
		Description("Gets or sets the color applied with the filter. ")
		]
		public Color Color {
			get {
				object val = ViewState["Color"];
				if(val == null)
					return Color.Empty;
				return (Color)val;
			}
			set {
				if(value != Color.Empty)
					ViewState["Color"] = value;
				else
					ViewState["Color"] = null;
				Changed();
			}
		}
		[
		NotifyParentProperty(true),
		DefaultValue(0),
		Description("Get or sets the direction in which the filter's effect is offset.")
		]
		public int Direction {
			get {
				object val = ViewState["Direction"];
				if(val == null)
					return 0;
				return (int)val;
			}
			set {
				// Out-of-range values are replaced by 0, not wrapped: 360 and -90 both read back
				// as 0, while 359 is kept.
				if(value < 0 || value >= 360)
					value = 0;
				if(value != 0)
					ViewState["Direction"] = value;
				else
					ViewState["Direction"] = null;
				Changed();
			}
		}
		[
		DefaultValue((byte)0),
		NotifyParentProperty(true),
		Description("Gets or sets the distance, in pixels, that a filter effect extends.")
		]
		public byte Strength {
			get {
				object val = ViewState["Strength"];
				if(val == null)
					return 0;
				return (byte)val;
			}
			set {
				// The byte type limits Strength to 0–255, and 0 is stored as null.
				if(value != 0)
					ViewState["Strength"] = value;
				else
					ViewState["Strength"] = null;
				Changed();
			}
		}
		#endregion

		#region Methods
		public LookAndFeelStyleShadowFilter() : base() { }
		public override void Assign(CollectionItem source) {
			if(source is LookAndFeelStyleShadowFilter) {
				Color = (source as LookAndFeelStyleShadowFilter).Color;
				Direction = (source as LookAndFeelStyleShadowFilter).Direction;
				Strength = (source as LookAndFeelStyleShadowFilter).Strength;
			}
			base.Assign(source);
		}
		public override bool Compare(LookAndFeelStyleFilter filter) {
			return (base.Compare(filter) && (filter is LookAndFeelStyleShadowFilter) &&
				 Color == (filter as LookAndFeelStyleShadowFilter).Color &&
				 Direction == (filter as LookAndFeelStyleShadowFilter).Direction &&
				 Strength == (filter as LookAndFeelStyleShadowFilter).Strength);
		}
		#endregion

		#region Protected methods
		protected internal override LookAndFeelStyleFilterType GetFilterType() {
			return LookAndFeelStyleFilterType.Shadow;
		}
		/// <summary>
		/// Unlike the gradient filter, the color is formatted by ColorTranslator.ToHtml, not by the
		/// #AARRGGBB helper. Direction and Strength are written as plain numbers.
		/// </summary>
		protected internal override string GetFilterString() {
			string args = string.Format("Color='{0}', Direction={1}, Strength={2}", ColorTranslator.ToHtml(Color), Direction, Strength);
			return string.Format("progid:DXImageTransform.Microsoft.Shadow({0})", args);
		}
		/// <summary>
		/// Returns false, so GetFiltersString(true) leaves shadow filters out of inner elements.
		/// </summary>
		protected internal override bool CanApplyToInnerElement() {
			return false;
		}
		#endregion 
	}
	#endregion
}
