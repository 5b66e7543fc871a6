/*
 * Builds the progid filter strings of legacy Internet Explorer for a style and keeps them in a
 * collection whose changes travel up to an owner. The manager maps a LookAndFeelStyleFilterType to
 * a concrete filter class and creates an instance by reflection. Each concrete filter stores its
 * settings through the property helpers of CollectionItem. Every setter calls Changed, which goes
 * to the owning LookAndFeelStyleFilterCollection and from there to its
 * ILookAndFeelStyleFiltersOwner. For rendering, the collection joins the strings of its enabled
 * filters into one CSS filter attribute. It can leave out the filters that refuse an inner
 * element.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Internal
{
	#region LookAndFeelStyleFilterManager
	public class LookAndFeelStyleFilterManager
	{
		/// <summary>
		/// The array is indexed by the numeric value of LookAndFeelStyleFilterType, so its order
		/// has to stay in step with that enum: the entry at index 0 is the class created for the
		/// enum value 0, and so on.
		/// </summary>
		private static Type[] filterDefaultClass = new Type[]{
																 typeof(LookAndFeelStyleGradientFilter),
																 typeof(LookAndFeelStyleAlphaFilter),
																 typeof(LookAndFeelStyleShadowFilter),
																 typeof(LookAndFeelStyleBlurFilter),
																 typeof(LookAndFeelStyleGlowFilter)
															 };

		private static Type GetDefaultClass(LookAndFeelStyleFilterType filterType)
		{
			// A filter type whose integer value lies outside 0 to 4 throws
			// IndexOutOfRangeException here rather than returning null.
			return filterDefaultClass[(int)filterType];
		}

		public static LookAndFeelStyleFilter CreateFilter(LookAndFeelStyleFilterType filterType)
		{
			// Activator.CreateInstance needs a public parameterless constructor on the mapped
			// class, and the cast throws if that class does not derive from
			// LookAndFeelStyleFilter.
			return (LookAndFeelStyleFilter)Activator.CreateInstance(GetDefaultClass(filterType));
		}
	}
	#endregion
}

namespace DevExpress.Web.ASPxDataControls
{
	#region LookAndFeelStyleFilter
	/// <summary>
	/// Subclasses report their type, which CopyFrom uses to find a matching item, build their
	/// progid text, and say whether the filter may go on an inner element.
	/// </summary>
	public abstract class LookAndFeelStyleFilter : CollectionItem
	{
		protected internal abstract LookAndFeelStyleFilterType GetFilterType();
		protected internal abstract string GetFilterString();
		protected internal abstract bool CanApplyToInnerElement();

		[
		DescriptionAttribute("Gets or sets a value that indicates whether the filter is enabled."),
		NotifyParentProperty(true),
		DefaultValue(true)
		]
		public bool Enabled
		{
			// The value is kept through the base property helpers with true as the default, so a
			// newly created filter is enabled.
			get { return GetBooleanProperty("Enabled", true); }
			set
			{
				this.SetBooleanProperty("Enabled", true, value);
				// Changed runs after the value is stored, so the owning collection and its owner
				// see the new value. Every setter in the subclasses follows the same pattern.
				Changed();
			}
		}

		public LookAndFeelStyleFilter()
		{ 
		}

		/// <summary>
		/// Only Enabled is compared here, and the overrides add their own fields and a type check.
		/// A null argument throws NullReferenceException.
		/// </summary>
		public virtual bool Compare(LookAndFeelStyleFilter filter) 
		{ 
			return (this.Enabled == filter.Enabled);
		}
		public override void Assign(CollectionItem source)
		{
			// Enabled is copied only when the source is a filter, and the base class then copies
			// its own part. Subclasses copy their fields first and chain up to here.
			if(source is LookAndFeelStyleFilter)
				this.Enabled = (source as LookAndFeelStyleFilter).Enabled;
			base.Assign (source);
		}

		public override string ToString()
		{
			return GetType().Name;
		}

		internal void Changed()
		{
			// A filter whose Owner is not a LookAndFeelStyleFilterCollection changes without any
			// notification.
			if (Owner is LookAndFeelStyleFilterCollection)
				(Owner as LookAndFeelStyleFilterCollection).Changed();
		}
	}
	#endregion

	#region LookAndFeelStyleFilterCollection
	/// <summary>
	/// The order of the items matters, both in the rendered filter value and in Compare.
	/// </summary>
	public class LookAndFeelStyleFilterCollection :	Collection
	{
		public LookAndFeelStyleFilterCollection()
		{ 
		}

		public LookAndFeelStyleFilterCollection(ILookAndFeelStyleFiltersOwner owner)
			: base(owner)
		{ 
		}

		[BrowsableAttribute(false),
		DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public bool Empty
		{
			get { return (Count == 0); }
		}

		[DescriptionAttribute("Gets the filter item with the specified index in the collection. ")]
		public LookAndFeelStyleFilter this[int index] 
		{ 
			get { return (LookAndFeelStyleFilter)List[index]; } 
		}

		/// <summary>
		/// An empty result means no enabled filter produced text, and then no attribute is added at
		/// all, rather than an empty one.
		/// </summary>
		public void AddAttributesToCollection(HashAttributeCollection attributes)
		{
            string value = GetFiltersString();
            if (value != "")
            {
                attributes.Add("filter", value);
            }
		}
		public void AddAttributesToRender(HtmlTextWriter writer)
		{
			string value = GetFiltersString();
			if (value != "") 
			{
                writer.AddStyleAttribute("filter", value);
			}
		}
		/// <summary>
		/// This uses the inner-element variant, which skips every filter whose
		/// CanApplyToInnerElement returns false, such as the shadow.
		/// </summary>
		public void AddAttributesToRenderInnerElement(HtmlTextWriter writer)
		{
			string value = GetFiltersString(true);
			if (value != "") 
			{
                writer.AddStyleAttribute("filter", value);
			}
		}
		/// <summary>
		/// It produces the same attribute as AddAttributesToCollection, built from the
		/// outer-element string.
		/// </summary>
		public void AddAttributesToScript(HashAttributeCollection attributes)
		{
            string value = GetFiltersString();
            if (value != "")
            {
                attributes.Add("filter", value);
            }
		}
		public string GetFiltersString()
		{
			return GetFiltersString(false);
		}
		/// <summary>
		/// The method walks the items in order and skips disabled ones. When toInnerElement is set,
		/// it also skips those that cannot go on an inner element. The remaining strings are joined
		/// with spaces. For example, an enabled gradient followed by an enabled alpha filter gives
		/// the Gradient progid text, a space, then the Alpha progid text. A collection with no
		/// enabled items gives an empty string.
		/// </summary>
		protected virtual string GetFiltersString(bool toInnerElement)
		{
			string res = "";
			for (int i = 0; i < Count; i++)
			{
				if (this[i].Enabled)
				{
					if (toInnerElement && !this[i].CanApplyToInnerElement())
						continue;
					res += this[i].GetFilterString();
					if (i < Count - 1)
						res += " ";
				}
			}
			return res;
		}

		public override Type GetItemType()
		{
			return typeof(LookAndFeelStyleFilter);
		}

		/// <summary>
		/// The comparison depends on order, so two collections with the same filters in a different
		/// order compare unequal. The exact runtime type is checked before the item's Compare, so
		/// an override never receives a filter of another class.
		/// </summary>
		public bool Compare(LookAndFeelStyleFilterCollection filters)
		{
			if (this.Count != filters.Count)
				return false;
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i].GetType() != filters[i].GetType())
					return false;
				if (this[i].Compare(filters[i]) == false)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Source items are matched to existing ones by filter type, not by position. A matching
		/// item is overwritten through Assign, and an unmatched one is cloned and appended. Items
		/// that the source lacks are kept. For example, this = [Alpha with Opacity 50] and source =
		/// [Alpha with Opacity 80, Shadow] gives [Alpha with Opacity 80, Shadow].
		/// </summary>
		public void CopyFrom(LookAndFeelStyleFilterCollection filters)
		{
			if (filters.Count > 0) 
			{ 
				for (int i = 0; i < filters.Count; i++) 
				{ 
					LookAndFeelStyleFilter item = FindFilter(filters[i].GetFilterType()); 
					if (item != null) 
						item.Assign(filters[i]); 
					else
					{
						// A new instance of the source's own runtime type is created so that the
						// subclass properties come through the Assign.
						item = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[i].GetType());
						item.Assign(filters[i]); 
						this.Add(item); 
					}
				} 
			} 
		}

		/// <summary>
		/// Unlike CopyFrom, this does nothing unless this collection is still empty. In that case
		/// it receives clones of every source item in source order. Filters already present are
		/// never touched.
		/// </summary>
		public void MergeWith(LookAndFeelStyleFilterCollection filters)
		{
			if ((filters.Count > 0) && (this.Count == 0))
			{ 
				for (int i = 0; i < filters.Count; i++) 
				{ 
					LookAndFeelStyleFilter item = (LookAndFeelStyleFilter)Activator.CreateInstance(filters[i].GetType());
					item.Assign(filters[i]); 
					this.Add(item);
				} 
			} 
		}

		/// <summary>
		/// This empties the collection rather than resetting each filter's properties.
		/// </summary>
		public void Reset()
		{
			Clear();
		}

		/// <summary>
		/// Items call this entry point from LookAndFeelStyleFilter.Changed to reach the protected
		/// OnChanged.
		/// </summary>
		internal void Changed()
		{
			this.OnChanged();
		}

		protected override void OnChanged()
		{
			// Without an owner that implements ILookAndFeelStyleFiltersOwner, the change stops
			// here.
			if (Owner != null && Owner is ILookAndFeelStyleFiltersOwner)
				(Owner as ILookAndFeelStyleFiltersOwner).OnLookAndFeelStyleFilterChanged();
		}

		/// <summary>
		/// The collection holds several concrete filter classes under one item type, and this
		/// reports true to the base Collection.
		/// </summary>
		protected override bool NeedSaveCollectionItemType()
		{
			return true;
		}

		#region Private Methods
		/// <summary>
		/// It returns the first item of the given type, or null. If the collection holds two
		/// filters of one type, CopyFrom only ever updates the first.
		/// </summary>
		private LookAndFeelStyleFilter FindFilter(LookAndFeelStyleFilterType filterType)
		{
			for (int i = 0; i < Count; i++) 
				if (this[i].GetFilterType() == filterType) 
					return this[i]; 
			return null;
		}
		#endregion
	}
	#endregion

	#region LookAndFeelStyleGradientFilter
	public class LookAndFeelStyleGradientFilter : LookAndFeelStyleFilter
	{
		public LookAndFeelStyleGradientFilter() 
		{ 
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType()
		{
			return LookAndFeelStyleFilterType.Gradient;
		}

		protected internal override string GetFilterString()
		{
            // GradientType is the integer value of GradientMode. Both colours go through
            // ColorToHTML, which writes alpha first.
            string params1 = String.Format("GradientType={0}, StartColorStr='{1}', EndColorStr='{2}'", GetGradientTypeString(),
                GetStartColorString(), GetEndColorString());
			return String.Format("progid:DXImageTransform.Microsoft.Gradient({0})", params1);
		}

		protected internal override bool CanApplyToInnerElement()
		{
			return true;
		}

		[NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the final opaque color of a gradient surface."),
		DefaultValue(typeof(Color), "")
		]
		public Color EndColor
		{
			get { return GetColorProperty("EndColor", Color.Empty); }
			set 
			{
				this.SetColorProperty("EndColor", Color.Empty, value);
				Changed();
			}
		}

		[NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the initial opaque color of a gradient surface."),
		DefaultValue(typeof(Color), "")
		]
		public Color StartColor
		{
			get { return GetColorProperty("StartColor", Color.Empty); }
			set 
			{
				this.SetColorProperty("StartColor", Color.Empty, value);
				Changed();
			}
		}

		[NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the orientation of the gradient."),
		DefaultValue(LookAndFeelStyleFilterGradientMode.Vertical),
		]
		public LookAndFeelStyleFilterGradientMode GradientMode
		{
			get { return (LookAndFeelStyleFilterGradientMode)GetEnumProperty("GradientMode", LookAndFeelStyleFilterGradientMode.Vertical); }
			set 
			{
				SetEnumProperty("GradientMode", LookAndFeelStyleFilterGradientMode.Vertical, value);
				Changed();
			}
		}
		public override void Assign(CollectionItem source)
		{
			if(source is LookAndFeelStyleGradientFilter)
			{
				GradientMode = (source as LookAndFeelStyleGradientFilter).GradientMode;
				EndColor = (source as LookAndFeelStyleGradientFilter).EndColor;
				StartColor = (source as LookAndFeelStyleGradientFilter).StartColor;
			}
			base.Assign (source);
		}

		/// <summary>
		/// Besides Enabled, both colours and the mode must match. System.Drawing.Color equality
		/// also compares whether a colour is named, so Color.Red and Color.FromArgb(255, 255, 0, 0)
		/// are unequal.
		/// </summary>
		public override bool Compare(LookAndFeelStyleFilter filter)
		{
			return base.Compare(filter) && (filter is LookAndFeelStyleGradientFilter) &&
				(this.EndColor == (filter as LookAndFeelStyleGradientFilter).EndColor) && 
				(this.StartColor == (filter as LookAndFeelStyleGradientFilter).StartColor) &&
				(this.GradientMode == (filter as LookAndFeelStyleGradientFilter).GradientMode);
		}

		protected string GetStartColorString()
		{
			return ColorToHTML(this.StartColor);
		}

		protected string GetEndColorString()
		{
			return ColorToHTML(this.EndColor);
		}

		protected string GetGradientTypeString()
		{
			// The filter receives the numeric value of the enum member, not its name.
			return ((int)GradientMode).ToString();
		}

		#region Private Methods
		/// <summary>
		/// The colour is written as #AARRGGBB with alpha first. For example, opaque red (A 255, R
		/// 255, G 0, B 0) gives #FFFF0000.
		/// </summary>
		private string ColorToHTML(Color color)
		{
			string HTMLColor = "#{0:X2}{1:X2}{2:X2}{3:X2}";			
			return string.Format(HTMLColor, color.A, color.R, color.G, color.B);
		}
		#endregion
	}
	#endregion

	#region LookAndFeelStyleAlphaFilter
	public class LookAndFeelStyleAlphaFilter : LookAndFeelStyleFilter
	{
		public LookAndFeelStyleAlphaFilter()
		{
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType()
		{
			return LookAndFeelStyleFilterType.Alpha;
		}

		protected internal override string GetFilterString()
		{
			// The parameters grow with Style. Uniform writes only Style and Opacity, and any other
			// style adds FinishOpacity. Linear also adds the four start and finish coordinates.
			// Style is written as its integer value.
			string ps = String.Format("Style={0}, Opacity={1}", (int)Style, Opacity);
			if (Style != LookAndFeelStyleFilterAlphaStyle.Uniform)
				ps = String.Format("{0}, FinishOpacity={1}", ps, FinishOpacity);
			if (Style == LookAndFeelStyleFilterAlphaStyle.Linear)
				ps = String.Format("{0}, StartX={1}, StartY={2}, FinishX={3}, FinishY={4}", ps, StartX, StartY, FinishX, FinishY);
			return String.Format("progid:DXImageTransform.Microsoft.Alpha({0})", ps);
		}

		protected internal override bool CanApplyToInnerElement()
		{
			return true;
		}

		[
		DescriptionAttribute("Gets or sets the opacity level at the beginning of the gradient applied with the current Alpha filter."),
		NotifyParentProperty(true),
		DefaultValue(100)
		]
		public int Opacity
		{
			get { return GetIntProperty("Opacity", 100); }
			set
			{
				// Out-of-range values are clamped rather than rejected: 150 is stored as 100 and
				// -5 as 0.
				if (value < 0)
					value = 0;
				if (value > 100)
					value = 100;
				SetIntProperty("Opacity", 100, value);
				Changed();
			}
		}


		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the opacity level at the end of the gradient applied with the current Alpha filter. "),
		DefaultValue(100)
		]
		public int FinishOpacity
		{
			get { return GetIntProperty("FinishOpacity", 100); }
			set 
			{
				// The value is clamped to 0..100 in the same way as Opacity.
				if (value < 0)
					value = 0;
				if (value > 100)
					value = 100;
				SetIntProperty("FinishOpacity", 100, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the horizontal position at which the opacity gradient starts."),
		DefaultValue(0)
		]
		public int StartX
		{
			// The coordinates have no range checks and appear in the output only when Style is
			// Linear.
			get { return GetIntProperty("StartX", 0); }
			set 
			{
				SetIntProperty("StartX", 0, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the vertical position at which the opacity gradient starts. "),
		DefaultValue(0)
		]
		public int StartY
		{
			get { return GetIntProperty("StartY", 0); }
			set 
			{
				SetIntProperty("StartY", 0, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the horizontal position at which the opacity gradient ends. "),
		DefaultValue(0)
		]
		public int FinishX
		{
			get { return GetIntProperty("FinishX", 0); }
			set 
			{
				SetIntProperty("FinishX", 0, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the vertical position at which the opacity gradient ends."),
		DefaultValue(0)
		]
		public int FinishY
		{
			get { return GetIntProperty("FinishY", 0); }
			set 
			{
				SetIntProperty("FinishY", 0, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the shape characteristics of the opacity gradient."),
		DefaultValue(LookAndFeelStyleFilterAlphaStyle.Uniform)
		]
		public LookAndFeelStyleFilterAlphaStyle Style
		{
            get { return (LookAndFeelStyleFilterAlphaStyle)GetEnumProperty("Style", LookAndFeelStyleFilterAlphaStyle.Uniform); }
			set 
			{
				SetEnumProperty("Style", LookAndFeelStyleFilterAlphaStyle.Uniform, value);
				Changed();
			}
		}

		/// <summary>
		/// Each value goes through its property setter, so the clamps apply again. Changed fires
		/// once per property, and once more for Enabled in the base Assign.
		/// </summary>
		public override void Assign(CollectionItem source)
		{
			if(source is LookAndFeelStyleAlphaFilter)
			{

				Opacity = (source as LookAndFeelStyleAlphaFilter).Opacity;
				FinishOpacity = (source as LookAndFeelStyleAlphaFilter).FinishOpacity;
				StartX = (source as LookAndFeelStyleAlphaFilter).StartX;
				StartY = (source as LookAndFeelStyleAlphaFilter).StartY;
				FinishX = (source as LookAndFeelStyleAlphaFilter).FinishX;
				FinishY = (source as LookAndFeelStyleAlphaFilter).FinishY;
				Style = (source as LookAndFeelStyleAlphaFilter).Style;
			}
			base.Assign (source);
		}

		public override bool Compare(LookAndFeelStyleFilter filter)
		{
			return base.Compare(filter) && (filter is LookAndFeelStyleAlphaFilter) &&
				(this.Opacity== (filter as LookAndFeelStyleAlphaFilter).Opacity) && 
				(this.FinishOpacity == (filter as LookAndFeelStyleAlphaFilter).FinishOpacity) &&
				(this.StartX == (filter as LookAndFeelStyleAlphaFilter).StartX) && 
				(this.StartY == (filter as LookAndFeelStyleAlphaFilter).StartY) &&
				(this.FinishX == (filter as LookAndFeelStyleAlphaFilter).FinishX) &&
				(this.FinishY == (filter as LookAndFeelStyleAlphaFilter).FinishY) && (this.Style == (filter as LookAndFeelStyleAlphaFilter).Style);
		}
	}
	#endregion

	#region LookAndFeelStyleShadowFilter
	public class LookAndFeelStyleShadowFilter : LookAndFeelStyleFilter
	{
		public LookAndFeelStyleShadowFilter()
		{
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType()
		{
			return LookAndFeelStyleFilterType.Shadow;
		}

		protected internal override string GetFilterString()
		{
			// ColorTranslator.ToHtml drops alpha, unlike the gradient's ColorToHTML, and returns a
			// name such as Red for named colours.
			string ps = String.Format("Color='{0}', Direction={1}, Strength={2}", ColorTranslator.ToHtml(this.Color), Direction, Strength);
			return String.Format("progid:DXImageTransform.Microsoft.Shadow({0})", ps);
		}

		protected internal override bool CanApplyToInnerElement()
		{
			// Returning false keeps the shadow off inner elements, because GetFiltersString(true)
			// skips it.
			return false;
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the color applied with the filter. "),
		DefaultValue(typeof(Color), "")
		]
		public Color Color
		{
			get { return GetColorProperty("Color", Color.Empty); }
			set 
			{
				this.SetColorProperty("Color", Color.Empty, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Get or sets the direction in which the filter's effect is offset."),
		DefaultValue(0)
		]
		public int Direction
		{
			get { return GetIntProperty("Direction", 0); }
			set 
			{
				// Values outside 0..359 fall back to 0 instead of wrapping, so 370 becomes 0, not
				// 10.
				if (value < 0 || value >= 360)
					value = 0;
				SetIntProperty("Direction", 0, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the distance, in pixels, that a filter effect extends."),
		DefaultValue(byte.MinValue)
		]
		public byte Strength
		{
			// The value is held as a boxed object and unboxed to byte, so its type limits Strength
			// to 0..255.
			get { return (byte) GetObjectProperty("Strength", byte.MinValue); }
			set 
			{
				this.SetObjectProperty("Strength", byte.MinValue, value);
				Changed();
			}
		}

		public override void Assign(CollectionItem source)
		{
			if(source is LookAndFeelStyleShadowFilter)
			{
				Color = (source as LookAndFeelStyleShadowFilter).Color;
				Direction = (source as LookAndFeelStyleShadowFilter).Direction;
				Strength = (source as LookAndFeelStyleShadowFilter).Strength;
			}
			base.Assign (source);
		}

		public override bool Compare(LookAndFeelStyleFilter filter)
		{
			return base.Compare(filter) && (filter is LookAndFeelStyleShadowFilter) &&
				(this.Color == (filter as LookAndFeelStyleShadowFilter).Color) && 
				(this.Direction == (filter as LookAndFeelStyleShadowFilter).Direction) && 
				(this.Strength == (filter as LookAndFeelStyleShadowFilter).Strength);
		}
	}
	#endregion

	#region LookAndFeelStyleBlurFilter
	public class LookAndFeelStyleBlurFilter : LookAndFeelStyleFilter
	{
		public LookAndFeelStyleBlurFilter()
		{
		}

		protected internal override LookAndFeelStyleFilterType GetFilterType()
		{
			return LookAndFeelStyleFilterType.Blur;
		}

		protected internal override string GetFilterString()
		{
			// Unlike the other filters, every parameter here is written inside single quotes.
			string ps = string.Format("PixelRadius='{0}', MakeShadow='{1}', ShadowOpacity='{2}'",
				PixelRadius, Internal.Utils.GetValueScriptRepresentation(MakeShadow),
				Internal.Utils.GetValueScriptRepresentation(this.ShadowOpacity));
			return String.Format("progid:DXImageTransform.Microsoft.Blur({0})", ps);
		}

		protected internal override bool CanApplyToInnerElement()
		{
			return true;
		}

		[
		DescriptionAttribute("Gets or sets the radius of the area of the opaque content around a pixel that is affected by the current Blur filter."),
		NotifyParentProperty(true),
		DefaultValue(typeof(byte), "2")
		]
		public byte PixelRadius
		{
			// The default of 2 given to the getter and setter matches the DefaultValue attribute.
			// The two must change together.
			get { return (byte) GetObjectProperty("PixelRadius", (byte)2); }
			set 
			{
				SetObjectProperty("PixelRadius", (byte)2, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets a value that indicates whether the content of the object that the filter is applied to is displayed as a shadow."),
		DefaultValue(false)
		]
		public bool MakeShadow
		{
			get { return GetBooleanProperty("MakeShadow", false); }
			set 
			{
				this.SetBooleanProperty("MakeShadow", false, value);
				Changed();
			}
		}

		[
		NotifyParentProperty(true),
		DescriptionAttribute("Gets or sets the opacity level of a shadow created by the current Blur filter."),
		DefaultValue(typeof(decimal), "0")
		]
		public decimal ShadowOpacity
		{
			get { return GetDecimalProperty("ShadowOpacity", 0); }
			set 
			{
				// The value is clamped to 0..1, so 1.5 is stored as 1 and -0.2 as 0.
				if (value < 0)
					value = 0;
				if (value > 1)
					value = 1;
				SetDecimalProperty("ShadowOpacity", 0, value);
				Changed();
			}
		}

		public override void Assign(CollectionItem source)
		{
			if (source is LookAndFeelStyleBlurFilter)
			{
				PixelRadius = (source as LookAndFeelStyleBlurFilter).PixelRadius;
				MakeShadow = (source as LookAndFeelStyleBlurFilter).MakeShadow;
				ShadowOpacity = (source as LookAndFeelStyleBlurFilter).ShadowOpacity;
			}
			base.Assign (source);
		}

		public override bool Compare(LookAndFeelStyleFilter filter)
		{
			return base.Compare (filter) && (filter is LookAndFeelStyleBlurFilter) &&
				(PixelRadius == (filter as LookAndFeelStyleBlurFilter).PixelRadius) &&
				(MakeShadow == (filter as LookAndFeelStyleBlurFilter).MakeShadow) &&
				(ShadowOpacity == (filter as LookAndFeelStyleBlurFilter).ShadowOpacity);
		}
	}
	#endregion
}
