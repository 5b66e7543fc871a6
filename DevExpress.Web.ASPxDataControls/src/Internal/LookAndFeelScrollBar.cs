/*
 * Renders a scroll bar as an HTML table and registers a client startup script that builds an
 * ASPxLookAndFeelScrollBar object bound to the same register ID. CreateControlHierarchy must run
 * first, because it creates the five buttons that PrepareControlHierarchy then names, sizes and
 * wires to client procedures, and that RegisterScripts registers. At render time the control
 * outputs either a native browser scroller or the button table through RenderContents. Between
 * requests the position travels through a hidden input named register ID plus "Pos", which
 * CreateStartupScript reads back from the request. Button sizes come from the control size minus
 * margins, then ScrollBarSize, then 16.
 */
namespace DevExpress.Web.ASPxDataControls.Internal {
	using System;
	using System.Drawing;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#region LookAndFeelScrollBar
	/// <summary>
	/// Orientation sets the layout (one row, or one row per button) and which dimension is the
	/// track length and which is the thickness.
	/// </summary>
	public class LookAndFeelScrollBar: LookAndFeelControl {
		/// <summary>
		/// Each format takes the register ID as {0}. The native-scroll call also passes the
		/// scrolling div itself as this.
		/// </summary>
		protected const string
			LFScrollBarResizeProcName			= "OnLFScrollBarResize('{0}');",
			LFScrollBarIncButtonClickProcName	= "OnLFSBIncButtonClick('{0}');",
			LFScrollBarDecButtonClickProcName	= "OnLFSBDecButtonClick('{0}');",
			LFScrollBarLargeIncButtonClickProcName = "OnLFSBLIncButtonClick('{0}');",
			LFScrollBarLargeDecButtonClickProcName = "OnLFSBLDecButtonClick('{0}');",
			LFScrollBarNativeScrollProcName		= "OnLFSBNativeScroll('{0}', this);";

		/// <summary>
		/// With Td, Render wraps the whole table in an extra td element; the default Table style
		/// renders only the table.
		/// </summary>
		LookAndFeelScrollBarRenderStyle renderStyle					= LookAndFeelScrollBarRenderStyle.Table;
		LookAndFeelScrollBarOrientation orientation					= LookAndFeelScrollBarOrientation.Vertical;

		/// <summary>
		/// All five buttons stay null until CreateControlHierarchy runs, and the properties below
		/// return them as they are.
		/// </summary>
		LookAndFeelButton downButton								= null;
		LookAndFeelButton downPageButton							= null;
		LookAndFeelButton upButton									= null;
		LookAndFeelButton upPageButton								= null;
		LookAndFeelButton thumbButton								= null;

		/// <summary>
		/// Only a local switch: GetNative also needs the look-and-feel to report native before
		/// native rendering is used.
		/// </summary>
		bool native													= true;
		/// <summary>
		/// Each non-empty string becomes the body of a client Function attached to the matching
		/// client event in the startup script. An empty string attaches nothing.
		/// </summary>
		string
			onDecButtonClick										= "",
			onIncButtonClick										= "",
			onLargeDecButtonClick									= "",
			onLargeIncButtonClick									= "",
			onThumbMove												= "",
			onMouseWheel											= "",
			onScroll												= "",
			scrollableID											= "";
		/// <summary>
		/// When true, Render emits the hidden position input and the startup script restores the
		/// posted position; when false, the script turns position storing off.
		/// </summary>
		bool storePosition											= true;

		#region Properties
		public LookAndFeelButton DownButton {
			get { return downButton; }
		}
		public LookAndFeelButton DownPageButton {
			get { return downPageButton; }
		}
		public LookAndFeelButton UpButton {
			get { return upButton; }
		}
		public LookAndFeelButton UpPageButton {
			get { return upPageButton; }
		}
		public LookAndFeelButton ThumbButton {
			get { return thumbButton; }
		}
		/// <summary>
		/// A non-empty ScrollBarBackColor hides the image, so the colour wins. The returned ""
		/// tells Render to write no background attribute.
		/// </summary>
		public string BackgroundImageUrl {
			get {
				if(!ScrollBarBackColor.IsEmpty)
					return "";
				return ScrollBarBackImageUrl;
			}
		}
		/// <summary>
		/// In native mode this is always the system Control colour. Otherwise an explicit
		/// ScrollBarBackColor is used, or failing that the back colour of the merged button style.
		/// </summary>
		public Color BackgroundColor {
			get { return !GetNative() ? (!ScrollBarBackColor.IsEmpty ? ScrollBarBackColor : GetScrollBarButtonStyle().BackColor) : Color.FromKnownColor(KnownColor.Control); }
		}
		public bool IsHorizontal {
			get { return orientation == LookAndFeelScrollBarOrientation.Horizontal; }
		}
		public bool Native {
			get { return native; }
			set { native = value; }
		}
		public string ScrollableID {
			get { return scrollableID; }
			set { scrollableID = value; }
		}
		/// <summary>
		/// Only the track-length dimension matters: Width for horizontal bars, Height for vertical
		/// ones. When false, Render writes nothing after the base output, and the script marks the
		/// client object disabled.
		/// </summary>
		public bool ScrollingEnabled {
			get { return IsHorizontal ? !Width.IsEmpty : !Height.IsEmpty; }
		}
		public bool StorePosition {
			get { return storePosition; }
			set { storePosition = value; }
		}
		public string OnDecButtonClick {
			get { return onDecButtonClick; }
			set { onDecButtonClick = value; }
		}
		public string OnIncButtonClick {
			get { return onIncButtonClick; }
			set { onIncButtonClick = value; }
		}
		public string OnLargeDecButtonClick {
			get { return onLargeDecButtonClick; }
			set { onLargeDecButtonClick = value; }
		}
		public string OnLargeIncButtonClick {
			get { return onLargeIncButtonClick; }
			set { onLargeIncButtonClick = value; }
		}
		public string OnThumbMove {
			get { return onThumbMove; }
			set { onThumbMove = value; }
		}
		public string OnMouseWheel {
			get { return onMouseWheel; }
			set { onMouseWheel = value; }
		}
		public string OnScroll {
			get { return onScroll; }
			set { onScroll = value; }
		}
		public int Margin {
			get { return ScrollBarMargin; }
		}
		#endregion

		public LookAndFeelScrollBar(ASPxWebControl owner): base(owner) {}
		public LookAndFeelScrollBar(ASPxWebControl owner, LookAndFeelScrollBarRenderStyle renderStyle): base(owner) {
			this.renderStyle = renderStyle;
		}
		public LookAndFeelScrollBar(ASPxWebControl owner, LookAndFeelScrollBarRenderStyle renderStyle,
			LookAndFeelScrollBarOrientation orientation) : base(owner) {
			this.renderStyle = renderStyle;
			this.orientation = orientation;
		}

		#region Utils
		/// <summary>
		/// Builds the script one statement per line. Optional settings appear only when they differ
		/// from the case the script leaves unset: horizontal, native, disabled, a positive margin,
		/// a stored position, or position storing turned off.
		/// </summary>
		private string CreateStartupScript() {
			string startup = "var scrollBar = new ASPxLookAndFeelScrollBar(\"" + GetRegisterID() + "\");\n";

			startup += "scrollBar.scrollableID = \"" + ScrollableID + "\";\n";

			if(IsHorizontal)
				startup += "scrollBar.horizontal = true;\n";

			if(GetNative())
				startup += "scrollBar.nativeRender = true;\n";

			if(!ScrollingEnabled)
				startup += "scrollBar.enabled = false;\n";

			if(Margin > 0)
				startup += "scrollBar.margin = " + Margin.ToString() + ";\n";

			if(StorePosition) {
				// Reads the hidden input that Render wrote on the previous response. A missing or
				// empty value counts as 0, and only positive values are emitted; for example "120"
				// yields storedPosition = 120.
				String storedPos = GetRequestParam(GetRegisterID() + "Pos");
				int position = storedPos != null && storedPos != "" ? Utils.ParseInt(storedPos) : 0;
				if(position > 0)
					startup += "scrollBar.storedPosition = " + position.ToString() + ";\n";
			}
			else
				startup += "scrollBar.storePosition = false;\n";

			if(OnDecButtonClick != "")
				startup += "scrollBar.DecButtonClick.AddHandler(new Function('" + OnDecButtonClick + "'));\n";

			if(OnIncButtonClick != "")
				startup += "scrollBar.IncButtonClick.AddHandler(new Function('" + OnIncButtonClick + "'));\n";

			if(OnLargeDecButtonClick != "")
				startup += "scrollBar.LargeDecButtonClick.AddHandler(new Function('" + OnLargeDecButtonClick + "'));\n";

			if(OnLargeIncButtonClick != "")
				startup += "scrollBar.LargeIncButtonClick.AddHandler(new Function('" + OnLargeIncButtonClick + "'));\n";

			if(OnThumbMove != "")
				startup += "scrollBar.ThumbMove.AddHandler(new Function('" + OnThumbMove + "'));\n";

			if(OnMouseWheel != "")
				startup += "scrollBar.MouseWheel.AddHandler(new Function('" + OnMouseWheel + "'));\n";

			if(OnScroll != "")
				startup += "scrollBar.Scroll.AddHandler(new Function('" + OnScroll + "'));\n";

			return Utils.MakeJavascript(startup);
		}
		/// <summary>
		/// Starts from an empty style, copies the look-and-feel's actual scroll bar button style if
		/// there is a look-and-feel, then copies the control's own ScrollBarButtonStyle.
		/// </summary>
		public LookAndFeelButtonStyle GetScrollBarButtonStyle() {
			LookAndFeelButtonStyle result = new LookAndFeelButtonStyle();

			if(LookAndFeel != null)
				result.CopyFrom(LookAndFeel.GetActualScrollBarButtonStyle(Owner));

			result.CopyFrom(ScrollBarButtonStyle);

			return result;
		}
		/// <summary>
		/// The margin is removed from both sides only for pixel widths; percentage or other units
		/// pass through unchanged. For example, 200px with margin 5 gives 190px, and 8px with
		/// margin 5 is clamped to 0px.
		/// </summary>
		protected Unit GetControlWidth() {
			if(!Width.IsEmpty && (Width.Type == UnitType.Pixel && Margin > 0)) {
				double width = Width.Value - 2 * Margin;
				if(width < 0) width = 0;
				return new Unit(width, UnitType.Pixel);
			}
			return Width;
		}
		/// <summary>
		/// Same rule as GetControlWidth on the vertical axis: pixel height minus twice the margin,
		/// never below 0.
		/// </summary>
		protected Unit GetControlHeight() {
			if(!Height.IsEmpty && (Height.Type == UnitType.Pixel && Margin > 0)) {
				double height = Height.Value - 2 * Margin;
				if(height < 0) height = 0;
				return new Unit(height, UnitType.Pixel);
			}
			return Height;
		}
		/// <summary>
		/// Gives the bar thickness used for the arrow and thumb buttons: the inner height for
		/// horizontal bars and the inner width for vertical ones. Empty or percentage values fall
		/// through to ScrollBarSize, then to 16. For example, a vertical bar 20px wide with margin
		/// 2 gives 16px buttons.
		/// </summary>
		protected Unit GetButtonSize() {
			if(IsHorizontal) {
				if(!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage)
					return GetControlHeight();
				if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage)
					return ScrollBarSize;
				return new Unit(16);
			}
			if(!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage)
				return GetControlWidth();
			if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage)
				return ScrollBarSize;
			return new Unit(16);
		}
		/// <summary>
		/// For vertical bars this takes all free track length: inner height minus three button
		/// sizes (two arrows and the thumb). For example, 200px with 16px buttons gives 152.
		/// Without a usable height the length is 0. For horizontal bars it is just the thickness.
		/// </summary>
		protected Unit GetDownPageButtonHeight() {
			if(IsHorizontal) {
				if(!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage)
					return GetControlHeight();
				if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage)
					return ScrollBarSize;
				return new Unit(16);
			}
			if(!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) {
				double height = GetControlHeight().Value - 3 * GetButtonSize().Value;
				if(height < 0) height = 0;
				return new Unit(height, GetControlHeight().Type);
			}
			return new Unit(0);
		}
		/// <summary>
		/// Mirror of GetDownPageButtonHeight: horizontal bars give this button the inner width
		/// minus three button sizes, and vertical bars give it the thickness.
		/// </summary>
		protected Unit GetDownPageButtonWidth() {
			if(IsHorizontal) {
				if(!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) {
					double width = GetControlWidth().Value - 3 * GetButtonSize().Value;
					if(width < 0) width = 0;
					return new Unit(width, GetControlWidth().Type);
				}
				return new Unit(0);	
			}
			if(!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage)
				return GetControlWidth();
			if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage)
				return ScrollBarSize;
			return new Unit(16);
		}
		/// <summary>
		/// The up-page button has zero length along the track, so when rendered all free track
		/// space is in the down-page button after the thumb. Across the track it takes the full
		/// thickness.
		/// </summary>
		protected Unit GetUpPageButtonHeight() {
			if(IsHorizontal) {
				if(!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) 
					return GetControlHeight();
				if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage)
					return ScrollBarSize;
				return new Unit(16);
			}
			return new Unit(0);
		}
		protected Unit GetUpPageButtonWidth() {
			if(IsHorizontal) 
				return new Unit(0);	
			if(!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) 
				return GetControlWidth();
			if(!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) 
				return ScrollBarSize;
			return new Unit(16);
		}
		/// <summary>
		/// Native rendering needs both the look-and-feel (when there is one) and the Native
		/// property to agree. With no look-and-feel, Native alone decides.
		/// </summary>
		protected bool GetNative() {
			return (LookAndFeel != null ? LookAndFeel.IsActualNative() : true) && Native;
		}
		#endregion

		/// <summary>
		/// Uses all five buttons, so CreateControlHierarchy must already have run, or these calls
		/// hit null fields.
		/// </summary>
		protected internal override void RegisterScripts(Page page) {
			ScriptsRegistrator.RegisterLookAndFeelScrollBarScripts(page, GetScriptFilesPath());
			ScriptsRegistrator.RegisterStartupScript(page, GetRegisterID(), CreateStartupScript());

			DownButton.RegisterScripts(page);
			DownPageButton.RegisterScripts(page);
			ThumbButton.RegisterScripts(page);
			UpButton.RegisterScripts(page);
			UpPageButton.RegisterScripts(page);
		}
		/// <summary>
		/// Buttons are added in track order: up, up page, thumb, down page, down. Horizontal bars
		/// put them all in one row, left to right. Vertical bars give each its own row, top to
		/// bottom. Each button builds its own children only after it has been added here.
		/// </summary>
		public override void CreateControlHierarchy() {
			downButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			downPageButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			upButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			upPageButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			thumbButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);

			if(IsHorizontal) {
				WebControl buttonsPanel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(buttonsPanel);
				buttonsPanel.Controls.Add(UpButton);
				buttonsPanel.Controls.Add(UpPageButton);
				buttonsPanel.Controls.Add(ThumbButton);
				buttonsPanel.Controls.Add(DownPageButton);
				buttonsPanel.Controls.Add(DownButton);
			}
			else {
				WebControl panel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(panel);
				panel.Controls.Add(UpButton);

				panel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(panel);
				panel.Controls.Add(UpPageButton);

				panel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(panel);
				panel.Controls.Add(ThumbButton);

				panel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(panel);
				panel.Controls.Add(DownPageButton);

				panel = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(panel);
				panel.Controls.Add(DownButton);
			}

			downButton.CreateControlHierarchy();
			downPageButton.CreateControlHierarchy();
			upButton.CreateControlHierarchy();
			upPageButton.CreateControlHierarchy();
			thumbButton.CreateControlHierarchy();
		}
		/// <summary>
		/// "Down" is the increment side (right or down) and "Up" the decrement side, matching the
		/// click procedures they are given. The arrow buttons and the thumb share the register
		/// suffix "Btn", and the two page buttons share "PageBtn", while every RenderID is
		/// distinct.
		/// </summary>
		public override void PrepareControlHierarchy() {
			DownButton.RenderID = GetRegisterID() + "DownBtn";
			DownButton.RegisterID = GetRegisterID() + "Btn";
			DownButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			DownButton.Enabled = Enabled;
			DownButton.Height = GetButtonSize();
			DownButton.Width = GetButtonSize();
			DownButton.FixedWidth = true;
			DownButton.FixedHeight = true;
			DownButton.OnClick = String.Format(LFScrollBarIncButtonClickProcName, GetRegisterID());
			DownButton.ImageUrl = IsHorizontal ? ScrollRightImageUrl : ScrollDownImageUrl;
			DownButton.ImageHotTrackUrl = IsHorizontal ? ScrollRightHotTrackImageUrl : ScrollDownHotTrackImageUrl;
			DownButton.ImagePressedUrl = IsHorizontal ? ScrollRightPressedImageUrl : ScrollDownPressedImageUrl;
			DownButton.RepeatingEnabled = true;
			// Arrow buttons show the pressed look unless the merged style sets UsePressedStyle to
			// something other than Default.
			if(GetScrollBarButtonStyle().UsePressedStyle == BooleanEx.Default)
				DownButton.UsePressedStyle = BooleanEx.True;

			DownPageButton.RenderID = GetRegisterID() + "DownPageBtn";
			DownPageButton.RegisterID = GetRegisterID() + "PageBtn";
			DownPageButton.Enabled = Enabled;
			DownPageButton.Height = GetDownPageButtonHeight();
			DownPageButton.Width = GetDownPageButtonWidth();
			DownPageButton.OnClick = String.Format(LFScrollBarLargeIncButtonClickProcName, GetRegisterID());
			DownPageButton.RepeatingEnabled = true;
			// Page buttons drop the owner look-and-feel and both hot-track and pressed looks, so
			// they look like plain track, while still repeating their large-step clicks.
			DownPageButton.UseOwnerLookAndFeel = false;
			DownPageButton.UseHotTrackStyle = BooleanEx.False;
			DownPageButton.UsePressedStyle = BooleanEx.False;

			UpButton.RenderID = GetRegisterID() + "UpBtn";
			UpButton.RegisterID = GetRegisterID() + "Btn";
			UpButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			UpButton.Enabled = Enabled;
			UpButton.Height = GetButtonSize();
			UpButton.Width = GetButtonSize();
			UpButton.FixedWidth = true;
			UpButton.FixedHeight = true;
			UpButton.OnClick = String.Format(LFScrollBarDecButtonClickProcName, GetRegisterID());
			UpButton.ImageUrl = IsHorizontal ? ScrollLeftImageUrl : ScrollUpImageUrl;
			UpButton.ImageHotTrackUrl = IsHorizontal ? ScrollLeftHotTrackImageUrl : ScrollUpHotTrackImageUrl;
			UpButton.ImagePressedUrl = IsHorizontal ? ScrollLeftPressedImageUrl : ScrollUpPressedImageUrl;
			UpButton.RepeatingEnabled = true;
			if(GetScrollBarButtonStyle().UsePressedStyle == BooleanEx.Default)
				UpButton.UsePressedStyle = BooleanEx.True;

			// Its sizes come from GetUpPageButtonHeight and GetUpPageButtonWidth, which return 0
			// along the track.
			UpPageButton.RenderID = GetRegisterID() + "UpPageBtn";
			UpPageButton.RegisterID = GetRegisterID() + "PageBtn";
			UpPageButton.Enabled = Enabled;
			UpPageButton.Height = GetUpPageButtonHeight();
			UpPageButton.Width = GetUpPageButtonWidth();
			UpPageButton.OnClick = String.Format(LFScrollBarLargeDecButtonClickProcName, GetRegisterID());
			UpPageButton.RepeatingEnabled = true;
			UpPageButton.UseOwnerLookAndFeel = false;
			UpPageButton.UseHotTrackStyle = BooleanEx.False;
			UpPageButton.UsePressedStyle = BooleanEx.False;

			// The thumb is a square of button size holding a 1x1 image. No click procedure is
			// assigned to it here, and it never shows the pressed look.
			ThumbButton.RenderID = GetRegisterID() + "ThumbBtn";
			ThumbButton.RegisterID = GetRegisterID() + "Btn";
			ThumbButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			ThumbButton.Enabled = Enabled;
			ThumbButton.Height = GetButtonSize();
			ThumbButton.Width = GetButtonSize();
			ThumbButton.ImageUrl = GetImageFullName("1x1.gif", "1x1.gif", false);
			ThumbButton.UsePressedStyle = BooleanEx.False;
		}
		/// <summary>
		/// The base output is written first. Everything else, including the hidden position input,
		/// appears only when ScrollingEnabled is true.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);

			if(ScrollingEnabled) {
				// The container cell is hidden outside design time. It gets a width only for
				// vertical bars and a height only for horizontal ones, using the full size, not
				// the margin-reduced one.
				if(renderStyle == LookAndFeelScrollBarRenderStyle.Td) {
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFScrollBarContainer");
					if(!DesignTime) writer.AddStyleAttribute("display", "none");
					if(!BackgroundColor.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackgroundColor));
					if(!Width.IsEmpty && orientation == LookAndFeelScrollBarOrientation.Vertical)
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
					if(!Height.IsEmpty && orientation == LookAndFeelScrollBarOrientation.Horizontal) 
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
				}

				// Starts at "0" on every render. CreateStartupScript reads this field, by the same
				// name, on the next request.
				if(StorePosition)
					Utils.RenderHiddenInput(writer, GetRegisterID() + "Pos", GetRegisterID() + "Pos", "0");

				if(RenderID != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				if(ToolTip != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
				if(!GetControlWidth().IsEmpty) 
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetControlWidth().ToString());
				if(!GetControlHeight().IsEmpty) 
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetControlHeight().ToString());
				RenderStyleAttributes(writer);

				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

				// Background image, colour and the outside-design-time hiding apply only to the
				// non-native table.
				if(!GetNative()) {
					if(BackgroundImageUrl != "")
						writer.AddAttribute("background", BackgroundImageUrl);
					if(!BackgroundColor.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackgroundColor));
					if(!DesignTime) writer.AddStyleAttribute("display", "none");
				}

				if(Margin > 0)
					writer.AddStyleAttribute("margin", Margin.ToString());

				// The resize handler is keyed by register ID, the same ID the startup script
				// passes to the client object.
				writer.AddAttribute("onresize", String.Format(LFScrollBarResizeProcName, GetRegisterID()));

				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFScrollBar");
				// The tbody, not the table, carries the register ID. The table carries RenderID.
				writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID());
				writer.RenderBeginTag(HtmlTextWriterTag.Tbody);

				// Native mode renders one cell with a div that scrolls on the track axis and has
				// zero thickness. The inner div holds a 1x1 image, and at design time it is made
				// 3000px long so a scroll bar is visible.
				if(GetNative()) {
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);

					if(IsHorizontal) {
						writer.AddStyleAttribute("overflow-x", "auto");
						if(!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0px");
					}
					else {
						writer.AddStyleAttribute("overflow-y", "auto");
						if(!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0px");
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID() + "NativeScroller");
					writer.AddAttribute("onscroll", String.Format(LFScrollBarNativeScrollProcName, GetRegisterID()));

					writer.RenderBeginTag(HtmlTextWriterTag.Div);

					writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID() + "NativeScrollable");
					if(DesignTime) {
						if(IsHorizontal) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "3000px");
						else writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "3000px");
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Div);

					writer.AddAttribute(HtmlTextWriterAttribute.Height, "1px");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "1px");
					writer.AddAttribute("src", GetImageFullName("1x1.gif", "1x1.gif", false));
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					writer.RenderEndTag();

					writer.RenderEndTag();
					writer.RenderEndTag();

					writer.RenderEndTag();
					writer.RenderEndTag();
				}
				else RenderContents(writer);

				// Closes the tbody and the table. The container td, if any, is closed after them.
				writer.RenderEndTag();
				writer.RenderEndTag();

				if(renderStyle == LookAndFeelScrollBarRenderStyle.Td)
					writer.RenderEndTag();
			}
		}
	}
	#endregion
}
