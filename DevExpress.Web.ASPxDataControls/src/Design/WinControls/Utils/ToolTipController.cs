/*
 * Shows tooltips for WinForms controls in a lazily created popup window that it positions, shapes
 * and paints itself. Controls join in two ways: SetToolTip stores plain text for ordinary
 * controls, and AddClientControl hooks IToolTipControlClient controls that report a
 * ToolTipControlInfo for each mouse point. Mouse events update ActiveControl and ActiveObject, and
 * every change runs through ActiveObjectChanged. That method either hides the hint or starts the
 * initial timer, whose tick calls ShowHint(); the auto-pop timer later hides the hint again. Each
 * ShowHint overload ends in ShowHint(eShow, eSize), which measures the text, flips the location
 * until the window fits the working area, then sizes, shapes and shows the window. currentShowArgs
 * and oldCursorPosition describe the visible hint and are reset by HideHint.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Drawing;
using DevExpress.Web.ASPxDataControls.Design.WinControls.Utils.Win;
namespace DevExpress.Web.ASPxDataControls.Design.WinControls.Utils
{
	/// <summary>
	/// ProvideProperty gives every control accepted by CanExtend a designer "ToolTip" property,
	/// stored through GetToolTip and SetToolTip.
	/// </summary>
	[ProvideProperty("ToolTip", typeof(Control)), ToolboxItem(false)]
	public class ToolTipController : Component, IExtenderProvider {
		#region static
		/// <summary>
		/// Created on the first read of DefaultController and shared afterwards.
		/// </summary>
		static ToolTipController defaultController = null;
		/// <summary>
		/// Appearance used whenever UseWindowStyle is true; its colors come from the system tooltip
		/// colors.
		/// </summary>
		static AppearanceObject defaultStyle;
		internal const int DefaultReshowDelay = 100;
		internal const int DefaultInitialDelay = 500;
		internal const int DefaultAutoPopDelay = 5000;
		/// <summary>
		/// Size in pixels of the beak strip that GetToolWindowBeakBounds adds to the window on the
		/// beak side.
		/// </summary>
		internal const int DefaultOutOffHeight = 15;
		internal const int DefaultOutOffWidth = 15;
		/// <summary>
		/// Runs once per process; the handler stays subscribed to the static system event for the
		/// life of the application.
		/// </summary>
		static ToolTipController() {
			CreateDefaultStyle();
			SystemEvents.UserPreferenceChanged += new UserPreferenceChangedEventHandler(OnUserPreferencesChanged);
		}
		/// <summary>
		/// Any user preference change replaces defaultStyle with a new object; ActiveStyle reads
		/// the field on each paint, so later hints pick up the new system colors.
		/// </summary>
		static void OnUserPreferencesChanged(object sender, UserPreferenceChangedEventArgs e) {
			CreateDefaultStyle();
		}
		static void CreateDefaultStyle() {
			defaultStyle = new AppearanceObject("ToolTip");
			defaultStyle.BackColor = SystemColors.Info;
			defaultStyle.ForeColor = SystemColors.InfoText;
		}
		[DllImport("user32.dll")]
		private static extern int LoadIcon(int hInstance, int lpIconID);
		#endregion
		/// <summary>
		/// Adding the controller to the container lets the container dispose it.
		/// </summary>
		public ToolTipController(IContainer container)
			: this() {
			container.Add(this);
		}
		/// <summary>
		/// The timers must exist before InitialDelay and AutoPopDelay are assigned, because those
		/// setters write the timer Interval. reshowDelay is written to the field directly because
		/// no timer holds it.
		/// </summary>
		public ToolTipController() {
			toolTips = new Hashtable();
			useWindowStyle = true;
			style = new AppearanceObject("ToolTip style");
			toolWindow = null;
			activeObjectInfo = null;
			activeControl = null;
			activeObject = null;
			active = true;
			showArgs = new ToolTipControllerShowEventArgs();
			initialTimer = new Timer();
			autoPopTimer = new Timer();
			AutoPopTimer.Tick += new EventHandler(OnAutoPopTimerTick);
			InitialTimer.Tick += new EventHandler(OnInitialTimerTick);
			reshowDelay = DefaultReshowDelay;
			InitialDelay = DefaultInitialDelay;
			AutoPopDelay = DefaultAutoPopDelay;
			outOffHeight = DefaultOutOffHeight;
			outOffWidth = DefaultOutOffWidth;
			currentShowArgs = null;
			oldCursorPosition = Point.Empty;
		}
		/// <summary>
		/// The Paint hook routes all rendering of the window to DrawToolWindow; Dispose removes it
		/// again.
		/// </summary>
		protected virtual ToolTipControllerWindow CreateToolWindow() {
			ToolTipControllerWindow window = new ToolTipControllerWindow();
			((Control)window).Paint += new PaintEventHandler(OnToolWindowPaint);
			return window;
		}
		[Description("")]
		public static ToolTipController DefaultController {
			get {
				if(defaultController == null)
					defaultController = new ToolTipController();
				return defaultController;
			}
		}
		/// <summary>
		/// The timers and window are released only on explicit disposal. toolWindow is nulled, so a
		/// later read of ToolWindow would create a fresh window.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				initialTimer.Dispose();
				autoPopTimer.Dispose();
				if(toolWindow != null) {
					((Control)toolWindow).Paint -= new PaintEventHandler(OnToolWindowPaint);
					((Component)toolWindow).Dispose();
					toolWindow = null;
				}
			}
			base.Dispose(disposing);
		}
		ToolTipControlInfo activeObjectInfo;
		public virtual ToolTipControlInfo ActiveObjectInfo {
			get { return activeObjectInfo; }
		}
		/// <summary>
		/// Ignores the same reference and also a new info for the same Object. Moving inside one
		/// object's area therefore does not restart the delay. For example, a second info with the
		/// same Object but different Text is dropped, and the first one's text stays in use.
		/// </summary>
		protected virtual void SetActiveObjectInfo(ToolTipControlInfo value) {
			if(ActiveObjectInfo == value) return;
			if(ActiveObjectInfo != null && value != null && ActiveObjectInfo.Object == value.Object)
				return;
			activeObjectInfo = value;
			SetActiveObject(ActiveObjectInfo != null ? ActiveObjectInfo.Object : null);
		}
		#region IExtenderProvider Members
		Hashtable toolTips;
		/// <summary>
		/// IToolTipControlClient controls are refused because they get their text per point through
		/// AddClientControl, not from the extender property.
		/// </summary>
		bool IExtenderProvider.CanExtend(object target) {
			if(target is Control && !(target is IToolTipControlClient)) return true;
			return false;
		}
		[DefaultValue("")]
		public string GetToolTip(Control control) {
			string str = (string)toolTips[control];
			if(str == null) str = string.Empty;
			return str;
		}
		/// <summary>
		/// Null or empty text removes the entry and unhooks the handlers. Removing a handler that
		/// was never added does nothing. Handlers are hooked only when the control has no entry
		/// yet, so changing the text later does not subscribe twice.
		/// </summary>
		public void SetToolTip(Control control, string value) {
			if(value == null) value = string.Empty;
			if(value == string.Empty) {
				toolTips.Remove(control);
				control.MouseEnter -= new EventHandler(OnControlMouseEnter);
				control.MouseLeave -= new EventHandler(OnControlMouseLeave);
				control.MouseDown -= new MouseEventHandler(OnControlMouseDown);
			} else {
				if(toolTips[control] == null) {
					control.MouseEnter += new EventHandler(OnControlMouseEnter);
					control.MouseLeave += new EventHandler(OnControlMouseLeave);
					control.MouseDown += new MouseEventHandler(OnControlMouseDown);
				}
				toolTips[control] = value; 
			}
		}
		#endregion
		#region Client
		/// <summary>
		/// Controls that are not IToolTipControlClient are ignored. Clients also get MouseMove,
		/// because they report a different object for each point.
		/// </summary>
		public void AddClientControl(Control control) {
			if(!(control is IToolTipControlClient)) return;
			control.MouseEnter += new EventHandler(OnControlMouseEnter);
			control.MouseLeave += new EventHandler(OnControlMouseLeave);
			control.MouseMove += new MouseEventHandler(OnControlMouseMove);
			control.MouseDown += new MouseEventHandler(OnControlMouseDown);
		}
		/// <summary>
		/// Unlike AddClientControl, this does not check the control's type.
		/// </summary>
		public void RemoveClientControl(Control control) {
			control.MouseEnter -= new EventHandler(OnControlMouseEnter);
			control.MouseLeave -= new EventHandler(OnControlMouseLeave);
			control.MouseMove -= new MouseEventHandler(OnControlMouseMove);
			control.MouseDown -= new MouseEventHandler(OnControlMouseDown);
		}
		/// <summary>
		/// Setting ActiveControl clears the active object and its info, then lets
		/// ActiveObjectChanged start or cancel the delay.
		/// </summary>
		protected void OnControlMouseEnter(object sender, EventArgs e) {
			if(sender is Control)
				this.ActiveControl = sender as Control;
		}
		/// <summary>
		/// With no control and no object, ActiveObjectChanged hides the hint.
		/// </summary>
		protected void OnControlMouseLeave(object sender, EventArgs e) {
			ActiveControl = null;
		}
		/// <summary>
		/// Starts from the current info and replaces it only when the client has ShowToolTips on.
		/// GetActiveObjectInfo handlers then see the result and may swap ee.Info before it is
		/// applied.
		/// </summary>
		protected void OnControlMouseMove(object sender, MouseEventArgs e) {
			if(sender is Control)
				this.ActiveControl = ( sender as Control );
			ToolTipControlInfo info = ActiveObjectInfo;
			if(sender is IToolTipControlClient && (sender as IToolTipControlClient).ShowToolTips) {
				info = (sender as IToolTipControlClient).GetObjectInfo(new Point(e.X, e.Y));
			}
			ToolTipControllerGetActiveObjectInfoEventArgs ee = new ToolTipControllerGetActiveObjectInfoEventArgs(ActiveControl, ActiveObject, info, new Point(e.X, e.Y));
			OnGetActiveObjectInfo(ee);
			SetActiveObjectInfo(ee.Info);
		}
		/// <summary>
		/// Any mouse press over a tracked control closes the hint and cancels pending timers.
		/// </summary>
		protected void OnControlMouseDown(object sender, MouseEventArgs e) {
			HideHint();
		}
		#endregion
		#region Timers
		/// <summary>
		/// Fires once per start, because the ShowHint path it enters stops InitialTimer.
		/// </summary>
		protected virtual void OnInitialTimerTick(object sender, EventArgs e) {
			ShowHint();
		}
		/// <summary>
		/// Clearing currentShowArgs makes the next ShowHint treat its hint as new. The window is
		/// only hidden, never created here.
		/// </summary>
		protected virtual void OnAutoPopTimerTick(object sender, EventArgs e) {
			AutoPopTimer.Stop();
			currentShowArgs = null;
			if(toolWindow != null && ((Control)toolWindow).Visible) ((Control)toolWindow).Visible = false;
		}
		#endregion
		#region Rendering
		/// <summary>
		/// The cache wraps the paint arguments for the brushes used by DrawToolWindow and is
		/// disposed after drawing.
		/// </summary>
		protected virtual void OnToolWindowPaint(object sender, PaintEventArgs e) {
			GraphicsCache cache = new GraphicsCache(e);
			DrawToolWindow(cache);
			cache.Dispose();
		}
		/// <summary>
		/// Lays out the text and optional image inside the body of the window. For example, a
		/// 100x50 window with no rounding, beak or image gets text origin (2,2) and a text
		/// rectangle of 100x46. A rounded hint with RoundRadius 7 starts the text at 7/2 = 3
		/// instead.
		/// </summary>
		protected virtual void DrawToolWindow(GraphicsCache cache) {
			Brush backBrush = ActiveStyle.GetBackBrush(cache);
			Brush foreBrush = ActiveStyle.GetForeBrush(cache);
			Size size = ToolWindow.Size;
			// A shaped window fills its region and lets the window draw the frame. A rectangular
			// one is filled and gets a one-pixel black line along its bottom and right edges.
			if(((Control)ToolWindow).Region != null) {
				cache.Graphics.FillRegion(backBrush, ((Control)ToolWindow).Region);
				ToolWindow.FrameRegion(cache.Graphics);
			}
			else {
				cache.Graphics.FillRectangle(backBrush, ((Control)ToolWindow).ClientRectangle);
				cache.Graphics.FillRectangle(Brushes.Black, new Rectangle(0, size.Height - 1, size.Width, 1));
				cache.Graphics.FillRectangle(Brushes.Black, new Rectangle(size.Width - 1, 0, 1, size.Height));
			}
			int toolTipTextX = CurrentShowArgs.Rounded ? CurrentShowArgs.RoundRadius / 2 : 2;
			int toolTipTextY = toolTipTextX;
			int height, width;
			height = 0;
			width = 0;
			// Only Bottom and Right sides give a non-zero beak offset. For a Bottom side with the
			// default 15, the text moves down 15 pixels and the available height shrinks by 15.
			if(CurrentShowArgs.ShowBeak) {
				Size s = this.GetToolWindowBeakOffSet(CurrentShowArgs.ToolTipLocation);
				toolTipTextX += s.Width;
				toolTipTextY += s.Height;
				height = s.Height;
				width = 0;
				// For Left-side locations the usable text width is reduced by outOffWidth.
				if(GraphicsPathCreator.GetToolTipLocationSide(currentShowArgs.ToolTipLocation) == GraphicsPathCreator.ToolTipLocationSide.Left) width = outOffWidth;
			}
			int beakHeight = height;
			height = ((Control)ToolWindow).Height - height;
			width = ((Control)ToolWindow).Width - width;
			ToolTipControllerImage image = new ToolTipControllerImage(this.CurrentShowArgs);
			// The image is centred vertically in the body between the top and bottom insets, and
			// never placed above the text top. The text then starts image width + 4 pixels further
			// right. Example: body height 50, inset 2, no beak, 32-pixel image gives (50 - 4 - 32)
			// / 2 = 7.
			if(image.HasImage) {
				toolTipTextX += 2;
				int imageY = ((height - 2 * (toolTipTextY - beakHeight) - image.ImageSize.Height) / 2) + beakHeight;
				if(imageY < toolTipTextY) imageY = toolTipTextY;
				image.Draw(cache.Graphics, toolTipTextX, imageY);
				toolTipTextX += image.ImageSize.Width + 4;
			}
			// Trims the bottom inset, and trims the width by whatever the text origin moved right
			// of its base 2 pixels.
			height -= 4;
			width -= (toolTipTextX - 2);
			Rectangle rect = new Rectangle(toolTipTextX, toolTipTextY, width, height);
			cache.Graphics.DrawString(CurrentShowArgs.ToolTip, ActiveStyle.Font, foreBrush, rect);
		}
		#endregion
		#region ActiveObject/Control/Style
		/// <summary>
		/// For a client control the object info's text is used when there is one. Otherwise the
		/// text stored by SetToolTip for the control is used, and it is empty when there is no
		/// active control.
		/// </summary>
		protected virtual string CurrentToolTipText {
			get {
				if(ActiveControl != null) {
					if(ActiveControl is IToolTipControlClient) {
						if(this.ActiveObjectInfo != null) return ActiveObjectInfo.Text;
					}
					return this.GetToolTip(ActiveControl);
				}
				return string.Empty;
			}
		}
		Control activeControl;
		/// <summary>
		/// The object and its info are cleared before notifying, so the prevObject passed on is the
		/// just-cleared ActiveObject, which is null.
		/// </summary>
		protected Control ActiveControl {
			get { return activeControl; }
			set {
				if(ActiveControl == value) return;
				activeObject = null;
				Control prevControl = ActiveControl;
				activeControl = value;
				this.activeObjectInfo = null;
				ActiveObjectChanged(prevControl, ActiveObject);
			}
		}
		object activeObject;
		public object ActiveObject { get { return activeObject; } }
		/// <summary>
		/// Compares by reference and by Equals, so an equal but distinct object does not restart
		/// the delay.
		/// </summary>
		protected void SetActiveObject(object value) {
			if(ActiveObject == value || object.Equals(ActiveObject, value)) return;
			object prev = ActiveObject;
			activeObject = value;
			ActiveObjectChanged(ActiveControl, prev);
		}
		protected IToolTipControlClient ActiveControlClient {
			get {
				if(ActiveControl != null && ActiveControl is IToolTipControlClient)
					return ActiveControl as IToolTipControlClient;
				return null;
			}
		}
		/// <summary>
		/// Does nothing while inactive, and hides when neither a control nor an object is active.
		/// With an active object, it shows at once if the info asks for ImmediateToolTip; otherwise
		/// it waits ReshowDelay when another object was active before, else InitialDelay. A client
		/// control with no object hides the hint. A plain control waits ReshowDelay if it replaced
		/// another control, else InitialDelay; with the defaults that is 100 ms instead of 500 ms.
		/// </summary>
		protected virtual void ActiveObjectChanged(Control prevControl, object prevObject) {
			if(!Active) return;
			if(ActiveControl != null || ActiveObject != null) {
				if(ActiveControlClient != null || ActiveObject != null) {
					if(ActiveObject != null) {
						if(this.ActiveObjectInfo != null && this.ActiveObjectInfo.ImmediateToolTip) {
							ShowHint();
							return;
						}
						// Interval is rewritten on every start, so the value written by the
						// InitialDelay setter matters only until the next change.
						InitialTimer.Interval = prevObject != null ? ReshowDelay : InitialDelay;
						InitialTimer.Start();
					}
					else HideHint();
				}
				else {
					InitialTimer.Interval = prevControl != null ? ReshowDelay : InitialDelay;
					InitialTimer.Start();
				}
			}
			else HideHint();
		}
		Timer initialTimer;
		protected virtual Timer InitialTimer { get { return initialTimer; } }
		Timer autoPopTimer;
		protected virtual Timer AutoPopTimer { get { return autoPopTimer; } }
		ToolTipControllerWindow toolWindow;
		/// <summary>
		/// Created on first use. HideHint and Dispose test the field instead, so that they never
		/// create the window.
		/// </summary>
		protected virtual ToolTipControllerWindow ToolWindow {
			get {
				if(toolWindow == null) toolWindow = CreateToolWindow();
				return toolWindow;
			}
		}
		/// <summary>
		/// When UseWindowStyle is true the shared system-colored style wins; the instance Style is
		/// used only when it is false.
		/// </summary>
		protected virtual AppearanceObject ActiveStyle {
			get {
				if(!UseWindowStyle) return Style;
				return ToolTipController.defaultStyle;
			}
		}
		#endregion
		/// <summary>
		/// The common end of all ShowHint overloads; the initial timer is stopped first so a
		/// pending delay cannot show the hint again. A false Show hides the hint instead.
		/// </summary>
		protected virtual void ShowHint(ToolTipControllerShowEventArgs eShow, ToolTipControllerCalcSizeEventArgs eSize) {
			InitialTimer.Stop();
			if(eShow.Show) {
				// The region is rebuilt on the first show and whenever the beak or rounding
				// changes. It is also rebuilt when the size or the location side differs from the
				// previous hint, since the beak's position depends on the location.
				bool updateRegion = CurrentShowArgs == null || CurrentShowArgs.ShowBeak != eShow.ShowBeak ||
					CurrentShowArgs.Rounded != eShow.Rounded;
				ToolTipLocation clearBmpLocation = CurrentShowArgs != null ? CurrentShowArgs.ToolTipLocation : ToolTipLocation.BottomRight;
				this.currentShowArgs = eShow;
				((Control)ToolWindow).Font = ActiveStyle.Font;
				((Control)ToolWindow).BackColor = ActiveStyle.BackColor;
				((Control)ToolWindow).ForeColor = ActiveStyle.ForeColor;
				// The bounds include the beak strip, and are shifted up or left so the body stays
				// at the computed position.
				Rectangle rect = GetToolWindowBeakBounds(eSize.Position, eSize.Size, eShow.ToolTipLocation, eShow.ShowBeak, outOffHeight);
				((Control)ToolWindow).Location = rect.Location;
				if(ToolWindow.Size != rect.Size || updateRegion || clearBmpLocation != eShow.ToolTipLocation) {
					ToolWindow.Size = rect.Size;
					this.SetToolWindowRegion(eShow, eSize.Size);
				}
				// A window that is already visible is only repainted, so new text appears without
				// hiding it.
				if(ToolWindow.Visible) {
					ToolWindow.Invalidate();
				}
				else ToolWindow.Visible = true;
				if(eShow.AutoHide) AutoPopTimer.Start();
			}
			else this.HideHint();
		}
		Point oldCursorPosition;
		/// <summary>
		/// BeforeShow runs before measuring, so handlers can change the text or set Show to false.
		/// GetToolTipLocation may rewrite eShow's location and beak flag to fit the screen, and
		/// CalcSize handlers can then override size and position. The window is left alone when
		/// equal args are already shown at the same cursor point; prevCursorPosition is captured
		/// first because oldCursorPosition is overwritten on the way.
		/// </summary>
		public void ShowHint(ToolTipControllerShowEventArgs eShow, Point cursorPosition) {
			Point prevCursorPosition = oldCursorPosition;
			this.OnBeforeShow(eShow);
			ToolTipControllerCalcSizeEventArgs eSize = new ToolTipControllerCalcSizeEventArgs(ActiveControl, ActiveObject, eShow.ToolTip);
			if(eShow.Show) {
				eSize.Size = CalcToolTipSize(eShow);
				oldCursorPosition = cursorPosition;
				Size cursorSize = Cursor.Current != null ? Cursor.Current.Size : Size.Empty;
				eSize.Position = this.GetToolTipLocation(eShow, cursorPosition, cursorSize, eSize.Size);
				OnCalcSize(eSize);
			}
			if(!eShow.Show || CurrentShowArgs == null || !this.CurrentShowArgs.Equals(eShow) || !prevCursorPosition.Equals(cursorPosition))
				ShowHint(eShow, eSize);
		}
		/// <summary>
		/// Anchors the hint to the current screen position of the mouse.
		/// </summary>
		public void ShowHint(ToolTipControllerShowEventArgs eShow) {
			this.ShowHint(eShow, Cursor.Position);
		}
		/// <summary>
		/// Starts from a copy of the visible hint's args, or the template when none is shown. Text,
		/// location and the controller's shape settings are then applied on top.
		/// </summary>
		public void ShowHint(string toolTip, ToolTipLocation toolTipLocation, Point cursorPosition) {
			ToolTipControllerShowEventArgs eShow = CloneCurrentShowArgs();
			eShow.ToolTip = toolTip;
			eShow.ToolTipLocation = toolTipLocation;
			eShow.Rounded = this.Rounded;
			eShow.ShowBeak = this.ShowBeak;
			eShow.RoundRadius = this.RoundRadius;
			ShowHint(eShow, cursorPosition);
		}
		/// <summary>
		/// While a hint is visible, its possibly flipped location is kept instead of the
		/// controller's setting.
		/// </summary>
		public void ShowHint(string toolTip, Point cursorPosition) {
			ToolTipLocation tLocation = CurrentShowArgs != null ? CurrentShowArgs.ToolTipLocation : this.ToolTipLocation;
			ShowHint(toolTip, tLocation, cursorPosition);
		}
		/// <summary>
		/// While a hint is visible, the last cursor point is reused, so changing the text does not
		/// move the window.
		/// </summary>
		public void ShowHint(string toolTip, ToolTipLocation toolTipLocation) {
			Point cursorPosition = CurrentShowArgs != null ? oldCursorPosition : Cursor.Position;
			ShowHint(toolTip, toolTipLocation, cursorPosition);
		}
		public void ShowHint(string toolTip) {
			Point cursorPosition = CurrentShowArgs != null ? oldCursorPosition : Cursor.Position;
			ShowHint(toolTip, cursorPosition);

		}
		/// <summary>
		/// Same as the string overload above, but anchors the hint to an edge of the control
		/// instead of the cursor.
		/// </summary>
		public void ShowHint(string toolTip, Control control, ToolTipLocation toolTipLocation) {
			ToolTipControllerShowEventArgs eShow = CloneCurrentShowArgs();
			eShow.ToolTip = toolTip;
			eShow.ToolTipLocation = toolTipLocation;
			eShow.Rounded = this.Rounded;
			eShow.ShowBeak = this.ShowBeak;
			eShow.RoundRadius = this.RoundRadius;
			ShowHint(eShow, control);
		}
		/// <summary>
		/// Tries the requested location, then ReverseToolTipLocation of it, then
		/// ReverseToolTipLocation2 of that, each tested against the working area of the screen at
		/// point (0,0). If none fits, the requested location is restored. ShowHint(eShow,
		/// cursorPosition) then runs GetToolTipLocation, which may flip the location again.
		/// </summary>
		public void ShowHint(ToolTipControllerShowEventArgs eShow, Control control) {
			ToolTipLocation position = eShow.ToolTipLocation;
			Size toolTipSize = CalcToolTipSize(eShow);
			Size cursorSize = Cursor.Current != null ? Cursor.Current.Size : Size.Empty;
			Point cursorPosition = GetCursorPositionByControl(control, eShow.ToolTipLocation, cursorSize);
			Rectangle r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, cursorPosition, cursorSize, toolTipSize);
			if(!Screen.GetWorkingArea(Point.Empty).Contains(r)) {
				eShow.ToolTipLocation = ReverseToolTipLocation(eShow.ToolTipLocation);
				cursorPosition = GetCursorPositionByControl(control, eShow.ToolTipLocation, cursorSize);
				r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, cursorPosition, cursorSize, toolTipSize);
				if(!Screen.GetWorkingArea(Point.Empty).Contains(r)) {
					eShow.ToolTipLocation = ReverseToolTipLocation2(eShow.ToolTipLocation);
					cursorPosition = GetCursorPositionByControl(control, eShow.ToolTipLocation, cursorSize);
					r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, cursorPosition, cursorSize, toolTipSize);
					if(!Screen.GetWorkingArea(Point.Empty).Contains(r))
						eShow.ToolTipLocation = position;
				}
			}
			ShowHint(eShow, cursorPosition);
		}
		/// <summary>
		/// Goes through the same path as mouse tracking, so the hint appears only while Active is
		/// true, and immediately only when the info has ImmediateToolTip set.
		/// </summary>
		public void ShowHint(ToolTipControlInfo info) {
			this.SetActiveObjectInfo(info);
		}
		/// <summary>
		/// Builds fresh args from the template rather than the visible hint, with AutoHide on. An
		/// active object info adds its icon, and its text is used when CurrentToolTipText is empty.
		/// </summary>
		protected void ShowHint() {
			ToolTipControllerShowEventArgs eShow = CreateShowArgs();
			eShow.ToolTip = CurrentToolTipText;
			eShow.AutoHide = true;
			if(ActiveObjectInfo != null) {
				if(eShow.ToolTip == string.Empty && ActiveObjectInfo.Text != string.Empty)
					eShow.ToolTip = ActiveObjectInfo.Text;
				eShow.SelectedControl = ActiveControl;
				eShow.SelectedObject = ActiveObjectInfo.Object;
				eShow.IconType = ActiveObjectInfo.IconType;
				eShow.IconSize = ActiveObjectInfo.IconSize;
			}
			else {
				eShow.SelectedControl = ActiveControl;
				eShow.SelectedObject = ActiveObject;
			}
			ShowHint(eShow, Cursor.Position);
		}
		/// <summary>
		/// Resets the shared state, so a later ShowHint with the same args is not skipped as
		/// already shown.
		/// </summary>
		public void HideHint() {
			currentShowArgs = null;
			oldCursorPosition = Point.Empty;
			if(toolWindow != null) {
				ToolWindow.Visible = false;
			}
			AutoPopTimer.Stop();
			InitialTimer.Stop();
		}
		/// <summary>
		/// One key per event for the component's Events list, so each event keeps its own handlers.
		/// </summary>
		static readonly object beforeShow = new object();
		static readonly object calcSize = new object();
		static readonly object getActiveObjectInfo = new object();
		[Category("Events")]
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo { 
			add { Events.AddHandler(getActiveObjectInfo, value); }
			remove { Events.RemoveHandler(getActiveObjectInfo, value); }
		}
		public event ToolTipControllerBeforeShowEventHandler BeforeShow {
			add { Events.AddHandler(beforeShow, value); }
			remove { Events.RemoveHandler(beforeShow, value); }
		}
		public event ToolTipControllerCalcSizeEventHandler CalcSize {
			add { Events.AddHandler(calcSize, value); }
			remove { Events.RemoveHandler(calcSize, value); }
		}
		protected virtual void OnBeforeShow(ToolTipControllerShowEventArgs e) {
			ToolTipControllerBeforeShowEventHandler handler = (ToolTipControllerBeforeShowEventHandler)Events[beforeShow];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnCalcSize(ToolTipControllerCalcSizeEventArgs e) {
			ToolTipControllerCalcSizeEventHandler handler = (ToolTipControllerCalcSizeEventHandler)Events[calcSize];
			if(handler != null) handler(this, e);
		}
		protected virtual void OnGetActiveObjectInfo(ToolTipControllerGetActiveObjectInfoEventArgs e) {
			ToolTipControllerGetActiveObjectInfoEventHandler handler = (ToolTipControllerGetActiveObjectInfoEventHandler)Events[getActiveObjectInfo];
			if(handler != null) handler(this, e);
		}
		/// <summary>
		/// Turning it off hides the hint. Mouse tracking still updates the active control and
		/// object, but ActiveObjectChanged ignores the changes.
		/// </summary>
		bool active;
		[DefaultValue(true), Description("")]
		public bool Active {
			get { return active; }
			set {
				if(value == Active) return;
				active = value;
				if(!value) HideHint();
			}
		}
		/// <summary>
		/// Values below 1 are raised to 1, since a WinForms Timer rejects an Interval below 1. For
		/// example, 0 becomes 1 ms.
		/// </summary>
		int initialDelay;
		[Description("")]
		[DefaultValue(DefaultInitialDelay)]
		public int InitialDelay {
			get { return initialDelay; }
			set {
				if(value < 1) value = 1;
				if(InitialDelay == value) return;
				initialDelay = value;
				InitialTimer.Interval = InitialDelay;
			}
		}
		/// <summary>
		/// Only stored; ActiveObjectChanged reads it when it restarts the initial timer.
		/// </summary>
		int reshowDelay;
		[Description("")]
		[DefaultValue(DefaultReshowDelay)]
		public int ReshowDelay {
			get { return reshowDelay; }
			set {
				if(value < 1) value = 1;
				if(ReshowDelay == value) return;
				reshowDelay = value;
			}
		}
		/// <summary>
		/// Clamped like InitialDelay and written straight to the auto-pop timer, which ShowHint
		/// starts for hints with AutoHide.
		/// </summary>
		int autoPopDelay;
		[Description("")]
		[DefaultValue(DefaultAutoPopDelay)]
		public int AutoPopDelay {
			get { return autoPopDelay; }
			set {
				if(value < 1) value = 1;
				if(AutoPopDelay == value) return;
				autoPopDelay = value;
				AutoPopTimer.Interval = AutoPopDelay;
			}
		}
		/// <summary>
		/// The setter copies the values into the existing object with Assign and ignores null, so
		/// the Style reference never changes.
		/// </summary>
		AppearanceObject style;
		[Description("")]
		public AppearanceObject Style {
			get { return style; }
			set {
				if(value == null) return;
				style.Assign(value);
			}
		}
		[Description(""), DefaultValue(ToolTipLocation.BottomRight)]
		public ToolTipLocation ToolTipLocation {
			get { return showArgs.ToolTipLocation; }
			set {
				showArgs.ToolTipLocation = value;
			}
		}
		[DefaultValue(false), Description("")]
		public bool ShowBeak {
			get { return showArgs.ShowBeak; }
			set {
				showArgs.ShowBeak = value;
			}
		}
		[DefaultValue(false), Description("")]
		public bool Rounded {
			get { return showArgs.Rounded; }
			set {
				showArgs.Rounded = value;
			}
		}
		[DefaultValue(7), Description("")]
		public int RoundRadius {
			get { return showArgs.RoundRadius; }
			set {
				showArgs.RoundRadius = value;
			}
		}
		[DefaultValue(ToolTipIconType.None), Description("")]
		public ToolTipIconType IconType {
			get { return showArgs.IconType; }
			set {
				showArgs.IconType = value;
			}
		}
		[DefaultValue(ToolTipIconSize.Large), Description("")]
		public ToolTipIconSize IconSize {
			get { return showArgs.IconSize; }
			set {
				showArgs.IconSize = value;
			}
		}
		[Description(""), DefaultValue((string)null)]
		public ImageList ImageList {
			get { return showArgs.ImageList; }
			set {
				showArgs.ImageList = value;
			}
		}
		[Description(""), DefaultValue(-1)]
		public int ImageIndex {
			get { return showArgs.ImageIndex; }
			set {
				showArgs.ImageIndex = value;
			}
		}
		bool useWindowStyle;
		[DefaultValue(true), Description("")]
		public bool UseWindowStyle {
			get { return useWindowStyle; }
			set { useWindowStyle = value; }
		}
		/// <summary>
		/// showArgs is the template for new hints. currentShowArgs describes the visible hint and
		/// is null when none is shown.
		/// </summary>
		ToolTipControllerShowEventArgs showArgs;
		int outOffHeight, outOffWidth;
		ToolTipControllerShowEventArgs currentShowArgs;
		protected ToolTipControllerShowEventArgs CurrentShowArgs {
			get { return currentShowArgs; }
		}
		/// <summary>
		/// Returns a copy so callers can edit it. Editing the live object would make the Equals
		/// check in ShowHint compare it with itself.
		/// </summary>
		protected ToolTipControllerShowEventArgs CloneCurrentShowArgs() {
			if(CurrentShowArgs != null) return (ToolTipControllerShowEventArgs)((ICloneable)CurrentShowArgs).Clone();
			return CreateShowArgs();
		}
		public ToolTipControllerShowEventArgs CreateShowArgs() {
			return (ToolTipControllerShowEventArgs)((ICloneable)this.showArgs).Clone();
		}
		#region place/paint helpers
		/// <summary>
		/// Wraps the text at two thirds of the width of the working area at point (0,0); on a
		/// 1920-pixel screen that is 1280. It creates the window if needed, because measuring needs
		/// its Graphics.
		/// </summary>
		private Size GetToolTipSize(ToolTipControllerShowEventArgs eShow) {
			Size toolTipSize = new Size(0, 0);
			Graphics g = ((Control)ToolWindow).CreateGraphics();
			try {
				toolTipSize = g.MeasureString(eShow.ToolTip, ActiveStyle.Font, Screen.GetWorkingArea(Point.Empty).Width * 2 / 3).ToSize();
				toolTipSize.Width += 2;
			}
			finally {
				g.Dispose();
			}
			return toolTipSize;
		}
		/// <summary>
		/// Adds the image (its width plus 6, and at least its height) and the inset on both axes.
		/// Example: 100x15 text, no image, not rounded gives 104x19; rounded with radius 7 gives
		/// 107x22.
		/// </summary>
		protected virtual Size CalcToolTipSize(ToolTipControllerShowEventArgs eShow) {
			Size toolTipSize = new Size(0, 0);
			int toolTipOffSet = GetToolTipTextOffSet(eShow);
			toolTipSize = GetToolTipSize(eShow);
			ToolTipControllerImage image = new ToolTipControllerImage(eShow);
			if(image.HasImage) {
				toolTipSize.Width += image.ImageSize.Width + 6;
				if(toolTipSize.Height < image.ImageSize.Height)
					toolTipSize.Height = image.ImageSize.Height;
			}
			toolTipSize = new Size(toolTipSize.Width + toolTipOffSet, toolTipSize.Height + toolTipOffSet);
			return toolTipSize;
		}
		/// <summary>
		/// The inset is 4, or RoundRadius when the hint is rounded with a larger radius.
		/// </summary>
		protected int GetToolTipTextOffSet(ToolTipControllerShowEventArgs eShow) {
			int toolTipOffSet = 4;
			if(eShow.Rounded && eShow.RoundRadius > toolTipOffSet)
				toolTipOffSet = eShow.RoundRadius;
			return toolTipOffSet;
		}
		/// <summary>
		/// Grows the rectangle by the beak strip on the beak's axis, then shifts it back by the
		/// beak offset. Example: position (200,300), size 104x19, Bottom side with 15 gives
		/// (200,285,104,34), so the body stays at y = 300.
		/// </summary>
		protected virtual Rectangle GetToolWindowBeakBounds(Point position, Size size, ToolTipLocation toolTipLocation, bool showBeak, int outOffHeight) {
			Rectangle rect = new Rectangle(position, size);
			if(showBeak) {
				GraphicsPathCreator.ToolTipLocationSide ls = GraphicsPathCreator.GetToolTipLocationSide(toolTipLocation);
				if(ls == GraphicsPathCreator.ToolTipLocationSide.Bottom ||
					ls == GraphicsPathCreator.ToolTipLocationSide.Top)
					rect.Height += outOffHeight;
				else rect.Width += outOffHeight;
				Size offSet = GetToolWindowBeakOffSet(toolTipLocation, outOffHeight);
				rect.Offset(-offSet.Width, -offSet.Height);
			}
			return rect;
		}
		/// <summary>
		/// Only Bottom and Right sides shift the window; Top and Left put the strip after the body
		/// instead.
		/// </summary>
		private Size GetToolWindowBeakOffSet(ToolTipLocation toolTipLocation, int outOffHeight) {
			Size offSet = new Size(0, 0);
			switch(GraphicsPathCreator.GetToolTipLocationSide(toolTipLocation)) {
				case GraphicsPathCreator.ToolTipLocationSide.Bottom:
					offSet.Height = outOffHeight;
					break;
				case GraphicsPathCreator.ToolTipLocationSide.Right:
					offSet.Width = outOffHeight;
					break;
			}
			return offSet;
		}
		private Size GetToolWindowBeakOffSet(ToolTipLocation toolTipLocation) {
			return GetToolWindowBeakOffSet(toolTipLocation, outOffHeight);
		}
		/// <summary>
		/// The region is sized from the body alone; CreateRegion adds the beak. A rectangular hint
		/// without a beak drops any old region.
		/// </summary>
		protected virtual void SetToolWindowRegion(ToolTipControllerShowEventArgs eShow, Size size) {
			if(eShow.Rounded || eShow.ShowBeak)
				((Control)ToolWindow).Region = CreateRegion(eShow.Rounded, eShow.ShowBeak, new Rectangle(0, 0, size.Width, size.Height),
					eShow.ToolTipLocation, eShow.RoundRadius, outOffHeight, outOffWidth);
			else if(((Control)ToolWindow).Region != null) ((Control)ToolWindow).Region = null;
		}
		/// <summary>
		/// Moves the body past the beak strip, using the same offset GetToolWindowBeakBounds
		/// applied, so the body lands where the text is drawn. The beak path is then merged in.
		/// </summary>
		private Region CreateRegion(bool rounded, bool showBeak, Rectangle r, ToolTipLocation toolTipLocation, int roundRadius, int outOffHeight, int outOffWidth) {
			if(showBeak) {
				Size offSet = new Size(0, 0);
				offSet = GetToolWindowBeakOffSet(toolTipLocation, this.outOffHeight);
				r.X += offSet.Width;
				r.Y += offSet.Height;
			}
			Region region;
			if(rounded) region = new Region(GraphicsPathCreator.CreateRoundedRectPath(r, roundRadius));
			else region = new Region(r);
			if(showBeak) {
				region.Union(GraphicsPathCreator.CreateToolTipBeakPath(r, roundRadius, toolTipLocation, outOffHeight, outOffWidth));
			}
			return region;
		}
		/// <summary>
		/// Builds the full window rectangle, including any beak, and places its top-left corner at
		/// pt plus the location's offset.
		/// </summary>
		private Rectangle GetToolTipRectangle(ToolTipLocation location, bool showBeak, Point pt, Size cursorSize, Size windowSize) {
			Rectangle r;
			if(showBeak) r = GetToolWindowBeakBounds(Point.Empty, windowSize, location, true, outOffHeight);
			else r = new Rectangle(Point.Empty, windowSize);
			Size offSet = GetLocationOffSet(location, cursorSize, r.Size);
			r.X = pt.X + offSet.Width;
			r.Y = pt.Y + offSet.Height;
			return r;
		}
		/// <summary>
		/// Rewrites eShow as it searches. It tries the requested location and three successive
		/// flips, then BottomCenter and TopCenter without a beak centred horizontally on the
		/// working area. As a last resort it returns the centre of the working area. With several
		/// monitors, the monitor under pt supplies the working area.
		/// </summary>
		private Point GetToolTipLocation(ToolTipControllerShowEventArgs eShow, Point pt, Size cursorSize, Size windowSize) {
			Rectangle r = this.GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, pt, cursorSize, windowSize);
			Rectangle workingArea = SystemInformation.WorkingArea;
			if(SystemInformation.MonitorCount > 1) {
				workingArea = Screen.FromPoint(pt).WorkingArea;
			}
			if(workingArea.Contains(r)) return r.Location;
			eShow.ToolTipLocation = ReverseToolTipLocation(eShow.ToolTipLocation);
			r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, pt, cursorSize, windowSize);
			if(workingArea.Contains(r)) return r.Location;
			eShow.ToolTipLocation = ReverseToolTipLocation2(eShow.ToolTipLocation);
			r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, pt, cursorSize, windowSize);
			if(workingArea.Contains(r)) return r.Location;
			eShow.ToolTipLocation = ReverseToolTipLocation(eShow.ToolTipLocation);
			r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, pt, cursorSize, windowSize);
			if(workingArea.Contains(r)) return r.Location;
			eShow.ToolTipLocation = ToolTipLocation.BottomCenter;
			eShow.ShowBeak = false;
			r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, new Point(workingArea.X + workingArea.Width / 2, pt.Y), cursorSize, windowSize);
			if(workingArea.Contains(r)) return r.Location;
			eShow.ToolTipLocation = ToolTipLocation.TopCenter;
			r = GetToolTipRectangle(eShow.ToolTipLocation, eShow.ShowBeak, new Point(workingArea.X + workingArea.Width / 2, pt.Y), cursorSize, windowSize);
			if(workingArea.Contains(r)) return r.Location;
			return new Point(workingArea.X + (workingArea.Width - windowSize.Width) / 2, workingArea.Y + (workingArea.Height - windowSize.Height) / 2);
		}
		/// <summary>
		/// Looks up the flipped location by the enum's integer value, so the array order must
		/// follow the enum's declaration order; a value outside 0..11 throws
		/// IndexOutOfRangeException.
		/// </summary>
		private ToolTipLocation ReverseToolTipLocation(ToolTipLocation location) {
			ToolTipLocation[] locations = new ToolTipLocation[]{
				 ToolTipLocation.TopRight, ToolTipLocation.TopCenter,ToolTipLocation.TopLeft,
				 ToolTipLocation.BottomRight,ToolTipLocation.BottomCenter,ToolTipLocation.BottomLeft,
				ToolTipLocation.RightBottom,ToolTipLocation.RightCenter,ToolTipLocation.RightTop,
				ToolTipLocation.LeftBottom,ToolTipLocation.LeftCenter,ToolTipLocation.LeftTop, };
			return locations[(int)location];
		}
		/// <summary>
		/// Indexed the same way as ReverseToolTipLocation and subject to the same ordering rule.
		/// </summary>
		private ToolTipLocation ReverseToolTipLocation2(ToolTipLocation location) {
			ToolTipLocation[] locations = new ToolTipLocation[]{
				 ToolTipLocation.TopLeft, ToolTipLocation.TopCenter,ToolTipLocation.TopRight,
				 ToolTipLocation.BottomLeft,ToolTipLocation.BottomCenter,ToolTipLocation.BottomRight,
				ToolTipLocation. RightTop,ToolTipLocation.RightCenter,ToolTipLocation.RightBottom,
				ToolTipLocation.LeftTop,ToolTipLocation.LeftCenter,ToolTipLocation.LeftBottom, };
			return locations[(int)location];
		}
		/// <summary>
		/// Gives the offset from the anchor point to the window's top-left corner; locations not
		/// listed give (0,0). Example: BottomCenter with a 32-pixel cursor and a 104x19 window
		/// gives (-52,32), centring the window below the cursor.
		/// </summary>
		private Size GetLocationOffSet(ToolTipLocation toolTipLocation, Size cursorSize, Size windowSize) {
			Size offSet = new Size(0, 0);
			switch(toolTipLocation) {
				case ToolTipLocation.BottomLeft:
					offSet.Height = cursorSize.Height;
					offSet.Width = -windowSize.Width;
					break;
				case ToolTipLocation.BottomCenter:
					offSet.Height = cursorSize.Height;
					offSet.Width = -windowSize.Width / 2;
					break;
				case ToolTipLocation.BottomRight:
					// BottomRight lifts the window 8 pixels from below the cursor, and it is the
					// only case with that adjustment.
					offSet.Height = cursorSize.Height - 8;
					break;
				case ToolTipLocation.TopLeft:
					offSet.Height = -windowSize.Height;
					offSet.Width = -windowSize.Width;
					break;
				case ToolTipLocation.TopCenter:
					offSet.Height = -windowSize.Height;
					offSet.Width = -windowSize.Width / 2;
					break;
				case ToolTipLocation.TopRight:
					offSet.Height = -windowSize.Height;
					break;
				case ToolTipLocation.LeftTop:
					offSet.Height = -windowSize.Height;
					offSet.Width = -windowSize.Width;
					break;
				case ToolTipLocation.LeftCenter:
					offSet.Height = -windowSize.Height / 2;
					offSet.Width = -windowSize.Width;
					break;
				case ToolTipLocation.LeftBottom:
					offSet.Height = cursorSize.Height - windowSize.Height;
					offSet.Width = -windowSize.Width;
					break;
				case ToolTipLocation.RightTop:
					offSet.Height = -windowSize.Height;
					offSet.Width = cursorSize.Width;
					break;
				case ToolTipLocation.RightCenter:
					offSet.Height = -windowSize.Height / 2;
					offSet.Width = cursorSize.Width;
					break;
				case ToolTipLocation.RightBottom:
					offSet.Height = cursorSize.Height - windowSize.Height;
					offSet.Width = cursorSize.Width;
					break;
			}
			return offSet;
		}
		/// <summary>
		/// Picks the point on the control's edge that matches the location. It then subtracts the
		/// cursor part of GetLocationOffSet, so the cursor terms cancel when GetToolTipRectangle
		/// adds the offset back. Example: a BottomCenter control at (100,200) of 80x20 with a
		/// 32-pixel cursor gives edge (140,220), stored as (140,188), and the window top ends at
		/// 220.
		/// </summary>
		private Point GetCursorPositionByControl(Control control, ToolTipLocation toolTipLocation, Size cursorSize) {
			Point cursorPosition = control.PointToScreen(Point.Empty);
			Size controlSize = control.Size;
			switch(toolTipLocation) {
				case ToolTipLocation.BottomLeft:
					cursorPosition.Y += controlSize.Height;
					break;
				case ToolTipLocation.BottomCenter:
					cursorPosition.Y += controlSize.Height;
					cursorPosition.X += controlSize.Width / 2;
					break;
				case ToolTipLocation.BottomRight:
					cursorPosition.Y += controlSize.Height;
					cursorPosition.X += controlSize.Width;
					break;
				case ToolTipLocation.TopCenter:
					cursorPosition.X += controlSize.Width / 2;
					break;
				case ToolTipLocation.TopRight:
					cursorPosition.X += controlSize.Width;
					break;
				case ToolTipLocation.LeftCenter:
					cursorPosition.Y += controlSize.Height / 2;
					break;
				case ToolTipLocation.LeftBottom:
					cursorPosition.Y += controlSize.Height;
					break;
				case ToolTipLocation.RightTop:
					cursorPosition.X += controlSize.Width;
					break;
				case ToolTipLocation.RightCenter:
					cursorPosition.X += controlSize.Width;
					cursorPosition.Y += controlSize.Height / 2;
					break;
				case ToolTipLocation.RightBottom:
					cursorPosition.X += controlSize.Width;
					cursorPosition.Y += controlSize.Height;
					break;
			}
			Size offSet = GetLocationOffSet(toolTipLocation, cursorSize, Size.Empty);
			cursorPosition.X -= offSet.Width;
			cursorPosition.Y -= offSet.Height;
			return cursorPosition;
		}
		#endregion
	}
}
