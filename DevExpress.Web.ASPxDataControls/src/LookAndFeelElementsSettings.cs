namespace DevExpress.Web.ASPxDataControls
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI.WebControls;
	using System.Drawing.Design;
	using DevExpress.Web.ASPxDataControls.Design;

	/// <summary>
	/// Provides properties that refer to settings for some look and feel elements.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LookAndFeelElementsSettings : StateManager {
		LookAndFeel lookAndFeel = null;
		int updateLock = 0;

		#region Properties
		/// <summary>
		/// Gets or sets the path to the image displayed within dropdown buttons which are in the normal state. 
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtDropDown.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed within dropdown buttons which are in the normal state.")
		]
		public string DropDownImageUrl {
			get { return GetStringProperty("DropDownImageUrl", "edtDropDown.gif"); }
			set { SetStringProperty("DropDownImageUrl", "edtDropDown.gif", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image displayed within dropdown buttons which are in the hot-tracked state.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the hot-tracked state.")
		]
		public string DropDownHotTrackImageUrl {
			get { return GetStringProperty("DropDownHotTrackImageUrl", ""); }
			set { SetStringProperty("DropDownHotTrackImageUrl", "", value); OnChange(); }
		}

		/// <summary>
		/// Gets or sets the path to the image displayed within dropdown buttons which are in the pressed state.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed within dropdown buttons that are in the pressed state.")
		]
		public string DropDownPressedImageUrl {
			get { return GetStringProperty("DropDownPressedImageUrl", ""); }
			set { SetStringProperty("DropDownPressedImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the width of buttons which invoke dropdown windows.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "15px"),
		Category("Layout"),
		NotifyParentProperty(true),
		Description("Gets or sets the width of buttons which invoke dropdown windows.")
		]
		public Unit DropDownButtonWidth {
			get { return GetUnitProperty("DropDownButtonWidth", Unit.Pixel(15)); }
			set { SetUnitProperty("DropDownButtonWidth", Unit.Pixel(15), value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the size of the rectangular area occupied by a scroll bar.
		/// </summary>
		[
		DefaultValue(typeof(Unit), "15px"),
		Category("Layout"),
		NotifyParentProperty(true),
		Description("Gets or sets the size of the rectangular area occupied by a scroll bar.")
		]
		public Unit ScrollBarSize {
			get { return GetUnitProperty("ScrollBarSize", Unit.Pixel(15)); }
			set { SetUnitProperty("ScrollBarSize", Unit.Pixel(15), value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the background color of scroll bars.
		/// </summary>
		[
		DefaultValue(typeof(Color), ""),
		Category("Appearance"),
		NotifyParentProperty(true),
		Description("Gets or sets the background color of scroll bars.")
		]
		public Color ScrollBarBackColor {
			get { return GetColorProperty("ScrollBarBackColor", Color.Empty); }
			set { SetColorProperty("ScrollBarBackColor", Color.Empty, value); OnChange(); }
		}

		/// <summary>
		/// Gets or sets the path to an image used to reduce the intensity of the background color for the page up/down 
		/// and page right/left regions within the scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtScrollBack.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to an image used to reduce the intensity of the background color for the page up/down and page right/left regions within the scroll bars.")
		]
		public string ScrollBarBackImageUrl {
			get { return GetStringProperty("ScrollBarBackImageUrl", "edtScrollBack.gif"); }
			set { SetStringProperty("ScrollBarBackImageUrl", "edtScrollBack.gif", value); OnChange(); }
		}

		/// <summary>
		/// Gets or sets the distance between the rectangular area that surrounds a scroll bar and the other elements.
		/// </summary>
		[
		DefaultValue(0),
		Category("Layout"),
		NotifyParentProperty(true),
		Description("Gets or sets the distance between the rectangular area that surrounds a scroll bar and the other elements.")
		]
		public int ScrollBarMargin {
			get { return GetIntProperty("ScrollBarMargin", 0); }
			set { SetIntProperty("ScrollBarMargin", 0, value); OnChange(); }
		}

		/// <summary>
		/// Gets or sets the path to the image for the normal state of top arrow buttons that are displayed within scroll bars. 
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtScrollUp.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the normal state of top arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollUpImageUrl {
			get { return GetStringProperty("ScrollUpImageUrl", "edtScrollUp.gif"); }
			set { SetStringProperty("ScrollUpImageUrl", "edtScrollUp.gif", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the normal state of bottom arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtScrollDown.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the normal state of bottom arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollDownImageUrl {
			get { return GetStringProperty("ScrollDownImageUrl", "edtScrollDown.gif"); }
			set { SetStringProperty("ScrollDownImageUrl", "edtScrollDown.gif", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the normal state of the left arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtScrollLeft.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the normal state of the left arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollLeftImageUrl {
			get { return GetStringProperty("ScrollLeftImageUrl", "edtScrollLeft.gif"); }
			set { SetStringProperty("ScrollLeftImageUrl", "edtScrollLeft.gif", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the normal state of right arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue("edtScrollRight.gif"),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the normal state of right arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollRightImageUrl {
			get { return GetStringProperty("ScrollRightImageUrl", "edtScrollRight.gif"); }
			set { SetStringProperty("ScrollRightImageUrl", "edtScrollRight.gif", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the hot-tracked state of top arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the hot-tracked state of top arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollUpHotTrackImageUrl {
			get { return GetStringProperty("ScrollUpHotTrackImageUrl", ""); }
			set { SetStringProperty("ScrollUpHotTrackImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the hot-tracked state of the bottom arrow buttons displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the hot-tracked state of the bottom arrow buttons displayed within scroll bars.")
		]
		public string ScrollDownHotTrackImageUrl {
			get { return GetStringProperty("ScrollDownHotTrackImageUrl", ""); }
			set { SetStringProperty("ScrollDownHotTrackImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the hot-tracked state of left arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the hot-tracked state of left arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollLeftHotTrackImageUrl {
			get { return GetStringProperty("ScrollLeftHotTrackImageUrl", ""); }
			set { SetStringProperty("ScrollLeftHotTrackImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the hot-tracked state of right arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the hot-tracked state of right arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollRightHotTrackImageUrl {
			get { return GetStringProperty("ScrollRightHotTrackImageUrl", ""); }
			set { SetStringProperty("ScrollRightHotTrackImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the pressed state of top arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the pressed state of top arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollUpPressedImageUrl {
			get { return GetStringProperty("ScrollUpPressedImageUrl", ""); }
			set { SetStringProperty("ScrollUpPressedImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the pressed state of bottom arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the pressed state of bottom arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollDownPressedImageUrl {
			get { return GetStringProperty("ScrollDownPressedImageUrl", ""); }
			set { SetStringProperty("ScrollDownPressedImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the pressed state of left arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the pressed state of left arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollLeftPressedImageUrl {
			get { return GetStringProperty("ScrollLeftPressedImageUrl", ""); }
			set { SetStringProperty("ScrollLeftPressedImageUrl", "", value); OnChange(); }
		}
		
		/// <summary>
		/// Gets or sets the path to the image for the pressed state of right arrow buttons that are displayed within scroll bars.
		/// </summary>
		[
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor)),
		DefaultValue(""),
		Category("Images"),
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image for the pressed state of right arrow buttons that are displayed within scroll bars.")
		]
		public string ScrollRightPressedImageUrl {
			get { return GetStringProperty("ScrollRightPressedImageUrl", ""); }
			set { SetStringProperty("ScrollRightPressedImageUrl", "", value); OnChange(); }
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the LookAndFeelElementsSettings class.
		/// </summary>
		public LookAndFeelElementsSettings() {}
		
		/// <summary>
		/// Initializes a new instance of the LookAndFeelElementsSettings class with the specified LookAndFeel container.
		/// </summary>
		/// <param name="lookAndFeel">An ASPxDataControls.LookAndFeel object specifying the container.</param>
		public LookAndFeelElementsSettings(LookAndFeel lookAndFeel) {
			this.lookAndFeel = lookAndFeel;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString() {
			return string.Empty;
		}
		
		/// <summary>
		/// Copies the settings from the specified LookAndFeelElementsSettings object to this object.
		/// </summary>
		/// <param name="settings">A LookAndFeelElementsSettings object whose settings to be copied.</param>
		public virtual void Assign(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try {
				Reset();
				CopyFrom(settings);
			} finally {
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Copies the user-specific settings from the specified LookAndFeelElementsSettings object to this object.
		/// </summary>
		/// <param name="settings">A LookAndFeelElementsSettings object whose settings to be copied.</param>
		public virtual void CopyFrom(LookAndFeelElementsSettings settings) {
			BeginUpdate();
			try {
				if(settings.DropDownImageUrl != "edtDropDown.gif")
					DropDownImageUrl = settings.DropDownImageUrl;
				if(settings.ScrollBarBackImageUrl != "edtScrollBack.gif")
					ScrollBarBackImageUrl = settings.ScrollBarBackImageUrl;
				if(settings.ScrollBarBackColor != Color.Empty)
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
				if(settings.DropDownButtonWidth != Unit.Pixel(15))
					DropDownButtonWidth = settings.DropDownButtonWidth;
				if(settings.ScrollBarSize != Unit.Pixel(15))
					ScrollBarSize = settings.ScrollBarSize;
				if(settings.ScrollBarMargin != 0)
					ScrollBarMargin = settings.ScrollBarMargin;
			} finally {
				EndUpdate();
			}
		}

		/// <summary>
		/// Resets user-specific settings of this object.
		/// </summary>
		public virtual void Reset() {
			BeginUpdate();
			try {
				DropDownImageUrl = "edtDropDown.gif";
				ScrollBarBackImageUrl = "edtScrollBack.gif";
				ScrollBarBackColor = Color.Empty;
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
				DropDownButtonWidth = Unit.Pixel(15);
				ScrollBarSize = Unit.Pixel(15);
				ScrollBarMargin = 0;
			} finally {
				EndUpdate();
			}
		}
		
		/// <summary>
		/// Suspends change notifications until EndUpdate is called.
		/// </summary>
		public void BeginUpdate() {
			this.updateLock++;
		}
		
		/// <summary>
		/// Resumes change notifications and raises them once all updates have ended.
		/// </summary>
		public void EndUpdate() {
			this.updateLock--;
			if(this.updateLock == 0) OnChange();
		}
		
		/// <summary>
		/// Raises the change notifications.
		/// </summary>
		protected void OnChange() {
			if(this.updateLock == 0 && this.lookAndFeel != null) {
				lookAndFeel.OnChanged();;
			}
		}
		#endregion
	}
}
