/*
 * Holds the image paths, scroll-bar color and sizes for dropdown buttons and scroll bars, and
 * reports changes to an owning LookAndFeel. Each property is read and written through name-keyed
 * get/set helpers that take a default value. Each setter notifies right after storing, and
 * BeginUpdate/EndUpdate keep a nesting counter that notifies once more when the outermost block
 * closes. Reset writes every default, and CopyFrom copies only source values that differ from
 * their defaults. Assign runs Reset and then CopyFrom, so the target ends equal to the source. The
 * default of each property appears in its attribute, getter, setter, Reset and CopyFrom, and all
 * five must stay in step.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.ComponentModel;	

	/// <summary>
	/// The expandable converter lets a property grid open this object and edit its members one by
	/// one under the owning property.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelElementsSettings: StateManager {
		/// <summary>
		/// Owner that OnChange notifies; it stays null when the parameterless constructor is used,
		/// and then OnChange does nothing.
		/// </summary>
		private LookAndFeel lookAndFeel = null;
		/// <summary>
		/// Nesting depth of BeginUpdate calls; EndUpdate notifies only when the depth returns to
		/// zero, so every BeginUpdate must pair with exactly one EndUpdate, which the try/finally
		/// blocks below guarantee.
		/// </summary>
		private int updateLock = 0;
		public LookAndFeelElementsSettings() {}

		/// <summary>
		/// Binds these settings to the LookAndFeel whose OnChanged is called on every change;
		/// passing null behaves like the parameterless constructor.
		/// </summary>
		public LookAndFeelElementsSettings(LookAndFeel lookAndFeel) {
			this.lookAndFeel = lookAndFeel;
		}


		/// <summary>
		/// An empty string leaves the collapsed entry in a property grid blank, since the converter
		/// turns the object to text through ToString.
		/// </summary>
		public override string ToString() {
			return String.Empty;
		}
		/// <summary>
		/// Reset runs first because CopyFrom skips source values equal to defaults, so without it a
		/// target value would survive. Example: target ScrollBarMargin 5, source 0, CopyFrom alone
		/// keeps 5 while Assign yields 0. The counter goes 0 to 1 here, then 2 and back to 1 inside
		/// Reset, the same inside CopyFrom, and reaches 0 in the finally, so the update block
		/// itself adds one notification at the end.
		/// </summary>
		public virtual void Assign(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try {
				Reset();
				CopyFrom(settings);
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Copies only the source members whose value differs from that member's default, so
		/// default-valued members of the source leave this object's current values unchanged. A
		/// null argument throws NullReferenceException at the first read.
		/// </summary>
		public virtual void CopyFrom(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try {
				// Each literal compared here must equal the default used by that property's getter
				// and by Reset, or a default-valued source member would be copied, or a real value
				// skipped.
				if(settings.DropDownImageUrl != "edtDropDown.gif")
					DropDownImageUrl = settings.DropDownImageUrl; 
				if(settings.ScrollBarBackImageUrl != "edtScrollBack.gif")
					ScrollBarBackImageUrl = settings.ScrollBarBackImageUrl; 
				if(settings.ScrollBarBackColor != System.Drawing.Color.Empty)
					ScrollBarBackColor = settings.ScrollBarBackColor; 
				if(settings.ScrollUpImageUrl != "edtScrollUp.gif")
					ScrollUpImageUrl = settings.ScrollUpImageUrl;
				if(settings.ScrollDownImageUrl != "edtScrollDown.gif")
					ScrollDownImageUrl = settings.ScrollDownImageUrl;
				if(settings.ScrollLeftImageUrl != "edtScrollLeft.gif")
					ScrollLeftImageUrl = settings.ScrollLeftImageUrl;
				if(settings.ScrollRightImageUrl != "edtScrollRight.gif")
					ScrollRightImageUrl = settings.ScrollRightImageUrl;
				if(settings.DropDownHotTrackImageUrl != "")
					DropDownHotTrackImageUrl = settings.DropDownHotTrackImageUrl;
				if(settings.ScrollUpHotTrackImageUrl != "")
					ScrollUpHotTrackImageUrl = settings.ScrollUpHotTrackImageUrl;
				if(settings.ScrollDownHotTrackImageUrl != "")
					ScrollDownHotTrackImageUrl = settings.ScrollDownHotTrackImageUrl;
				if(settings.ScrollLeftHotTrackImageUrl != "")
					ScrollLeftHotTrackImageUrl = settings.ScrollLeftHotTrackImageUrl;
				if(settings.ScrollRightHotTrackImageUrl != "")
					ScrollRightHotTrackImageUrl = settings.ScrollRightHotTrackImageUrl;
				if(settings.DropDownPressedImageUrl != "")
					DropDownPressedImageUrl = settings.DropDownPressedImageUrl;
				if(settings.ScrollUpPressedImageUrl != "")
					ScrollUpPressedImageUrl = settings.ScrollUpPressedImageUrl;
				if(settings.ScrollDownPressedImageUrl != "")
					ScrollDownPressedImageUrl = settings.ScrollDownPressedImageUrl;
				if(settings.ScrollLeftPressedImageUrl != "")
					ScrollLeftPressedImageUrl = settings.ScrollLeftPressedImageUrl;
				if(settings.ScrollRightPressedImageUrl != "")
					ScrollRightPressedImageUrl = settings.ScrollRightPressedImageUrl;
				// Unit is compared by both value and unit type, so a source width of exactly 15
				// pixels counts as default and is skipped, while 15 points is copied.
				if (settings.DropDownButtonWidth != System.Web.UI.WebControls.Unit.Pixel(15))
					DropDownButtonWidth = settings.DropDownButtonWidth;
				if (settings.ScrollBarSize != System.Web.UI.WebControls.Unit.Pixel(15))
					ScrollBarSize = settings.ScrollBarSize;
				// Zero is the default margin, so a source margin of 0 never overwrites a nonzero
				// margin here; only Assign, through Reset, can bring it back to 0.
				if (settings.ScrollBarMargin != 0)
					ScrollBarMargin = settings.ScrollBarMargin;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Writes every member through its setter, so each of the twenty setters calls OnChange
		/// once, and EndUpdate adds one more call when the counter reaches zero.
		/// </summary>
		public virtual void Reset() {
			BeginUpdate();
			try {
				DropDownImageUrl = "edtDropDown.gif";
				ScrollBarBackImageUrl = "edtScrollBack.gif";
				ScrollBarBackColor = System.Drawing.Color.Empty; 
				ScrollUpImageUrl = "edtScrollUp.gif";
				ScrollDownImageUrl = "edtScrollDown.gif";
				ScrollLeftImageUrl = "edtScrollLeft.gif";
				ScrollRightImageUrl = "edtScrollRight.gif";
				DropDownHotTrackImageUrl = "";
				ScrollUpHotTrackImageUrl = "";
				ScrollDownHotTrackImageUrl = "";
				ScrollLeftHotTrackImageUrl = "";
				ScrollRightHotTrackImageUrl = "";
				DropDownPressedImageUrl = "";
				ScrollUpPressedImageUrl = "";
				ScrollDownPressedImageUrl = "";
				ScrollLeftPressedImageUrl = "";
				ScrollRightPressedImageUrl = "";
				DropDownButtonWidth = System.Web.UI.WebControls.Unit.Pixel(15);
				ScrollBarSize = System.Web.UI.WebControls.Unit.Pixel(15);
				ScrollBarMargin = 0;
			}
			finally {
				EndUpdate();
			}
		}
		/// <summary>
		/// Opens an update block; blocks may nest, and only closing the outermost one triggers the
		/// extra OnChange.
		/// </summary>
		public void BeginUpdate() {
			updateLock ++;
		}
		public void EndUpdate() {
			// A call without a matching BeginUpdate drives the counter below zero, after which
			// later EndUpdate calls no longer reach zero and stop notifying.
			updateLock --;
			if(updateLock == 0)
				OnChange();
		}
		/// <summary>
		/// Forwards to the owner's OnChanged. It is called directly by every setter, whatever the
		/// counter value, and by EndUpdate when the counter reaches zero.
		/// </summary>
		protected void OnChange() {
			if(lookAndFeel != null)
				lookAndFeel.OnChanged();
		}
		#region PropertyBag
		/// <summary>
		/// Each property passes its own name as the storage key together with its default to the
		/// get/set helpers. The DefaultValue attribute repeats the getter's default so the designer
		/// can tell whether the value differs from it and can reset it.
		/// </summary>
		[ 
		DefaultValue("edtDropDown.gif"), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image displayed within dropdown buttons which are in the normal state."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DropDownImageUrl {
			get { return GetStringProperty("DropDownImageUrl", "edtDropDown.gif"); }
			set { 
				// Stores first and then notifies, so the owner reads the new value when OnChanged
				// runs.
				SetStringProperty("DropDownImageUrl", "edtDropDown.gif", value);
				OnChange();
			}
		}
		
		/// <summary>
		/// Same pattern as DropDownImageUrl: a file name default, shared by the attribute, getter,
		/// setter, Reset and CopyFrom.
		/// </summary>
		[
		DefaultValue("edtScrollBack.gif"), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to an image used to reduce the intensity of the background color for the page up/down and page right/left regions within the scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollBarBackImageUrl {
			get { return GetStringProperty("ScrollBarBackImageUrl", "edtScrollBack.gif"); }
			set { 
				SetStringProperty("ScrollBarBackImageUrl", "edtScrollBack.gif", value);
				OnChange();
			}
		}
		
		/// <summary>
		/// The typed DefaultValue converts the empty string to a Color, giving Color.Empty, which
		/// matches the default passed to the getter and setter.
		/// </summary>
		[
		DefaultValue(typeof(System.Drawing.Color), ""),
		NotifyParentProperty(true),
		Category("Appearance"),
		Description("Gets or sets the background color of scroll bars.")
		]
		public System.Drawing.Color ScrollBarBackColor {
			get { return GetColorProperty("ScrollBarBackColor", System.Drawing.Color.Empty); }
			set { 
				SetColorProperty("ScrollBarBackColor", System.Drawing.Color.Empty, value);
				OnChange();
			}
		}

		/// <summary>
		/// The four arrow image properties that follow differ only in key and default file name;
		/// each key string must stay identical between its getter and setter.
		/// </summary>
		[
		DefaultValue("edtScrollUp.gif"),
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the normal state of top arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollUpImageUrl {
			get { return GetStringProperty("ScrollUpImageUrl", "edtScrollUp.gif"); }
			set { 
				SetStringProperty("ScrollUpImageUrl", "edtScrollUp.gif", value);
				OnChange();
			}
		}
		
		[
		DefaultValue("edtScrollDown.gif"), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the normal state of bottom arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollDownImageUrl {
			get { return GetStringProperty("ScrollDownImageUrl", "edtScrollDown.gif"); }
			set { 
				SetStringProperty("ScrollDownImageUrl", "edtScrollDown.gif", value);
				OnChange();
			}
		}
		
		[
		DefaultValue("edtScrollLeft.gif"), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the normal state of the left arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollLeftImageUrl {
			get { return GetStringProperty("ScrollLeftImageUrl", "edtScrollLeft.gif"); }
			set {
				SetStringProperty("ScrollLeftImageUrl", "edtScrollLeft.gif", value);
				OnChange();
			}
		}
		
		[
		DefaultValue("edtScrollRight.gif"), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the normal state of right arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollRightImageUrl {
			get { return GetStringProperty("ScrollRightImageUrl", "edtScrollRight.gif"); }
			set { 
				SetStringProperty("ScrollRightImageUrl", "edtScrollRight.gif", value);
				OnChange();
			}
		}
		
		/// <summary>
		/// Hot-track images default to an empty string rather than a file name, and Reset and
		/// CopyFrom treat "" as the unset value for these members.
		/// </summary>
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the hot-tracked state."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DropDownHotTrackImageUrl {
			get { return GetStringProperty("DropDownHotTrackImageUrl", ""); }
			set {
				SetStringProperty("DropDownHotTrackImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the hot-tracked state of top arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollUpHotTrackImageUrl {
			get { return GetStringProperty("ScrollUpHotTrackImageUrl", ""); }
			set { 
				SetStringProperty("ScrollUpHotTrackImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the hot-tracked state of the bottom arrow buttons displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollDownHotTrackImageUrl {
			get { return GetStringProperty("ScrollDownHotTrackImageUrl", ""); }
			set { 
				SetStringProperty("ScrollDownHotTrackImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the hot-tracked state of left arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollLeftHotTrackImageUrl {
			get { return GetStringProperty("ScrollLeftHotTrackImageUrl", ""); }
			set {
				SetStringProperty("ScrollLeftHotTrackImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the hot-tracked state of right arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollRightHotTrackImageUrl {
			get { return GetStringProperty("ScrollRightHotTrackImageUrl", ""); }
			set {
				SetStringProperty("ScrollRightHotTrackImageUrl", "", value);
				OnChange();
			}
		}
		
		/// <summary>
		/// Pressed-state paths follow the hot-track pattern, with "" as the default in the
		/// attribute, getter, setter, Reset and CopyFrom.
		/// </summary>
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the pressed state."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string DropDownPressedImageUrl {
			get { return GetStringProperty("DropDownPressedImageUrl", ""); }
			set {
				SetStringProperty("DropDownPressedImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the pressed state of top arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollUpPressedImageUrl {
			get { return GetStringProperty("ScrollUpPressedImageUrl", ""); }
			set { 
				SetStringProperty("ScrollUpPressedImageUrl", "", value);
				OnChange();
			}
		}
	
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the pressed state of bottom arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollDownPressedImageUrl {
			get { return GetStringProperty("ScrollDownPressedImageUrl", ""); }
			set { 
				SetStringProperty("ScrollDownPressedImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the pressed state of left arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollLeftPressedImageUrl {
			get { return GetStringProperty("ScrollLeftPressedImageUrl", ""); }
			set {
				SetStringProperty("ScrollLeftPressedImageUrl", "", value);
				OnChange();
			}
		}
		
		[
		DefaultValue(""), 
		NotifyParentProperty(true),
		Category("Images"),
		Description("Gets or sets the path to the image for the pressed state of right arrow buttons that are displayed within scroll bars."), 
		Editor(typeof(DevExpress.Web.ASPxDataControls.Design.ImageUrlEditor),typeof(System.Drawing.Design.UITypeEditor))
		]
		public string ScrollRightPressedImageUrl {
			get { return GetStringProperty("ScrollRightPressedImageUrl", ""); }
			set { 
				SetStringProperty("ScrollRightPressedImageUrl", "", value);
				OnChange();
			}
		}
		
		/// <summary>
		/// The Unit converter parses "15px" to the same value as Unit.Pixel(15), which the getter,
		/// setter, Reset and CopyFrom use.
		/// </summary>
		[
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "15px"), 
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the width of buttons which invoke dropdown windows.")
		]
		public System.Web.UI.WebControls.Unit DropDownButtonWidth {
			get { return GetUnitProperty("DropDownButtonWidth", System.Web.UI.WebControls.Unit.Pixel(15)); }
			set { 
				SetUnitProperty("DropDownButtonWidth", System.Web.UI.WebControls.Unit.Pixel(15), value);
				OnChange();
			}
		}

		/// <summary>
		/// Same 15-pixel default as DropDownButtonWidth, but stored under its own key, so changing
		/// one leaves the other unchanged.
		/// </summary>
		[
		DefaultValue(typeof(System.Web.UI.WebControls.Unit), "15px"), 
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the size of the rectangular area occupied by a scroll bar.")
		]
		public System.Web.UI.WebControls.Unit ScrollBarSize {
			get { return GetUnitProperty("ScrollBarSize", System.Web.UI.WebControls.Unit.Pixel(15)); }
			set { 
				SetUnitProperty("ScrollBarSize", System.Web.UI.WebControls.Unit.Pixel(15), value);
				OnChange();
			}
		}
		/// <summary>
		/// A plain integer with default 0, so the attribute needs no type converter.
		/// </summary>
		[
		DefaultValue(0), 
		NotifyParentProperty(true),
		Category("Layout"),
		Description("Gets or sets the distance between the rectangular area that surrounds a scroll bar and the other elements.")
		]
		public int ScrollBarMargin {
			get { return GetIntProperty("ScrollBarMargin", 0); }
			set { 
				// Like every setter here, this notifies the owner on each assignment, even when
				// the value is unchanged or an update block is open.
				SetIntProperty("ScrollBarMargin", 0, value);
				OnChange();
			}
		}
		#endregion PropertyBag
	}
}
