/*
 * Renders a scroll bar in one of two ways: as a native browser scroller, which is a div with
 * automatic overflow wrapping an inner div, or as a table of five look-and-feel buttons (decrement
 * arrow, decrement page area, thumb, increment page area, increment arrow). CreateControlHierarchy
 * builds the buttons and must run before PrepareControlHierarchy and RegisterScripts, which size
 * them, wire their clicks to client functions keyed by the register ID, and register their
 * scripts. Render writes the table, and GetCreateClientScriptObjectScript emits JavaScript that
 * creates the matching client object. Sizes come from Width, Height, Margin and ScrollBarSize,
 * falling back to 16 pixels.
 */
using System;
using System.Web;
using System.Text;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelScrollBar: LookAndFeelControl {
		/// <summary>
		/// Client call templates whose {0} is replaced with the register ID; the native scroll
		/// template also passes the scrolling element as this.
		/// </summary>
		protected const string LFScrollBarResizeProcName			= "OnLFScrollBarResize('{0}');";
		protected const string LFScrollBarIncButtonClickProcName	= "OnLFSBIncButtonClick('{0}');";
		protected const string LFScrollBarDecButtonClickProcName	= "OnLFSBDecButtonClick('{0}');";
		protected const string LFScrollBarLargeIncButtonClickProcName		= "OnLFSBLIncButtonClick('{0}');";
		protected const string LFScrollBarLargeDecButtonClickProcName		= "OnLFSBLDecButtonClick('{0}');";
		protected const string LFScrollBarNativeScrollProcName		= "OnLFSBNativeScroll('{0}', this);";

		/// <summary>
		/// With Td, Render wraps the whole table in an extra td cell; the default Table writes the
		/// table alone.
		/// </summary>
		private LookAndFeelScrollBarRenderStyle renderStyle = LookAndFeelScrollBarRenderStyle.Table;
		private LookAndFeelScrollBarOrientation orientation = LookAndFeelScrollBarOrientation.Vertical;
		/// <summary>
		/// The five buttons stay null until CreateControlHierarchy; PrepareControlHierarchy and
		/// RegisterScripts dereference them, so they must run after it.
		/// </summary>
		private LookAndFeelButton downButton = null;
		private LookAndFeelButton downPageButton = null;
		private LookAndFeelButton upButton = null;
		private LookAndFeelButton upPageButton = null;
		private LookAndFeelButton thumbButton = null;
		/// <summary>
		/// Only one of two conditions for native rendering; GetNative also requires the look and
		/// feel to report native.
		/// </summary>
		private bool native = true;
		/// <summary>
		/// Client handler bodies, inserted verbatim into new Function('...') in the client script;
		/// an empty string means no handler is attached.
		/// </summary>
		private string onDecButtonClick = "";
		private string onIncButtonClick = "";
		private string onLargeDecButtonClick = "";
		private string onLargeIncButtonClick = "";
		private string onThumbMove = "";
		private string onMouseWheel = "";
		private string onScroll = "";
		private string scrollableID = "";
		/// <summary>
		/// When true, Render writes a hidden input named after the register ID plus "Pos", and its
		/// posted value comes back as the client's stored position.
		/// </summary>
		private bool storePosition = true;
		
		public LookAndFeelButton DownButton { get { return downButton; } }
		public LookAndFeelButton DownPageButton { get { return downPageButton; } }
		public LookAndFeelButton UpButton { get { return upButton; } }
		public LookAndFeelButton UpPageButton { get { return upPageButton; } }
		public LookAndFeelButton ThumbButton { get { return thumbButton; } }

		public LookAndFeelScrollBar(ASPxWebControl owner): base(owner) {}
		public LookAndFeelScrollBar(ASPxWebControl owner, LookAndFeelScrollBarRenderStyle renderStyle): base(owner) { 
			this.renderStyle = renderStyle;
		}
		public LookAndFeelScrollBar(ASPxWebControl owner, LookAndFeelScrollBarRenderStyle renderStyle, LookAndFeelScrollBarOrientation orientation): base(owner) {
			this.renderStyle = renderStyle;
			this.orientation = orientation;
		}

		/// <summary>
		/// Returns an empty string when a back color is set, so the color takes precedence over the
		/// image.
		/// </summary>
		public string BackgroundImageUrl {
			get {
				if(!ScrollBarBackColor.IsEmpty) return "";
				return ScrollBarBackImageUrl;
			}
		}	
		
		/// <summary>
		/// Native rendering always uses the system Control color; otherwise an explicit
		/// ScrollBarBackColor wins, else the resolved button style's back color.
		/// </summary>
		public Color BackgroundColor {
			get { return GetNative()? Color.FromKnownColor(KnownColor.Control): (ScrollBarBackColor.IsEmpty? GetScrollBarButtonStyle().BackColor: ScrollBarBackColor); }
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
		/// Scrolling needs a size along the scroll axis: Width when horizontal, Height when
		/// vertical. When false, Render outputs nothing and the client object gets enabled = false.
		/// </summary>
		public bool ScrollingEnabled {
			get { return IsHorizontal? !Width.IsEmpty: !Height.IsEmpty; }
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

		/// <summary>
		/// Builds a fresh style each call: the look and feel's actual scroll bar button style is
		/// copied first, then this control's own ScrollBarButtonStyle on top of it.
		/// </summary>
		public LookAndFeelButtonStyle GetScrollBarButtonStyle() {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			if (LookAndFeel != null) {
				style.CopyFrom(LookAndFeel.GetActualScrollBarButtonStyle(Owner));
			}
			style.CopyFrom(ScrollBarButtonStyle);
			return style;
		}

		/// <summary>
		/// Margin is taken off both sides, and only for pixel widths, so the margin-reduced table
		/// plus its CSS margin matches Width. Width 200px, Margin 5 gives 190px; Margin 120 would
		/// give -40 and is clamped to 0. Percentage widths are returned unchanged.
		/// </summary>
		protected Unit GetControlWidth() {
			if (!Width.IsEmpty && Width.Type == UnitType.Pixel && Margin > 0) {
				double w = Width.Value - 2 * Margin;
				if (w < 0) w = 0;
				return new Unit(w, UnitType.Pixel);
			} 
			return Width;
		}

		/// <summary>
		/// Same rule as GetControlWidth applied to Height.
		/// </summary>
		protected Unit GetControlHeight() {
			if (!Height.IsEmpty && Height.Type == UnitType.Pixel && Margin > 0) {
				double h = Height.Value - 2 * Margin;
				if (h < 0) h = 0;
				return new Unit(h, UnitType.Pixel);
			} 
			return Height;
		}
		
		/// <summary>
		/// Arrow and thumb buttons are squares sized by the cross-axis dimension: control height
		/// when horizontal, control width when vertical. Percentages are skipped, then
		/// ScrollBarSize, then 16 pixels. Example: vertical, Width 20px, Margin 2 gives 16px.
		/// </summary>
		protected Unit GetButtonSize() { 
			if (IsHorizontal) {
				if (!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) return GetControlHeight();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
			} else {
				if (!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) return GetControlWidth();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
			}
			return new Unit(16); 
		}

		/// <summary>
		/// When vertical, the increment page area takes whatever remains after the two arrows and
		/// the thumb (three button sizes). Example: Height 200px, Width 17px, no margin gives 200 -
		/// 51 = 149px. With no usable height it gets 0.
		/// </summary>
		protected Unit GetDownPageButtonHeight() {
			if (IsHorizontal) {
				if (!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) return GetControlHeight();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
				return new Unit(16); 
			} else {
				if (!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) {
					double h = GetControlHeight().Value - 3 * GetButtonSize().Value;
					if (h < 0) h = 0;
					return new Unit(h, GetControlHeight().Type);
				} else return new Unit(0);
			}
		}
		
		/// <summary>
		/// Horizontal mirror of GetDownPageButtonHeight: the control width minus three button
		/// sizes, clamped at 0.
		/// </summary>
		protected Unit GetDownPageButtonWidth() {
			if (IsHorizontal) {
				if (!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) {
					double w = GetControlWidth().Value - 3 * GetButtonSize().Value;
					if (w < 0) w = 0;
					return new Unit(w, GetControlWidth().Type);
				} else return new Unit(0);
			} else {
				if (!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) return GetControlWidth();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
				return new Unit(16); 
			}
		}
		
		/// <summary>
		/// Along the scroll axis the decrement page area starts at zero, so all free track space
		/// begins in the increment page area; across the axis it gets the full scroll bar
		/// thickness.
		/// </summary>
		protected Unit GetUpPageButtonHeight() {
			if (IsHorizontal) {
				if (!GetControlHeight().IsEmpty && GetControlHeight().Type != UnitType.Percentage) return GetControlHeight();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
				return new Unit(16); 
			} else return new Unit(0);
		}
		
		protected Unit GetUpPageButtonWidth() {
			if (IsHorizontal) return new Unit(0);
			else {
				if (!GetControlWidth().IsEmpty && GetControlWidth().Type != UnitType.Percentage) return GetControlWidth();
				if (!ScrollBarSize.IsEmpty && ScrollBarSize.Type != UnitType.Percentage) return ScrollBarSize;
				return new Unit(16); 
			}
		}
		
		/// <summary>
		/// Native rendering only when both the look and feel (or its absence) and the Native
		/// property allow it.
		/// </summary>
		protected bool GetNative() {
			return (LookAndFeel != null ? LookAndFeel.IsActualNative() : true) && Native;
		}
		
		/// <summary>
		/// Keyed by register ID, so each scroll bar registers exactly one startup script.
		/// </summary>
		private string GetStartupScriptKey() {
			return GetRegisterID();
		}

		private string GetStartupScript() {
			return Utils.MakeJavascript(GetCreateClientScriptObjectScript(ScriptID));
		}

		/// <summary>
		/// Produces JavaScript that constructs the client object under localVarName and sets
		/// properties only when they apply. Both the startup script and AddCreateClientScript use
		/// it.
		/// </summary>
		private string GetCreateClientScriptObjectScript(string localVarName) {
			StringBuilder sb = new StringBuilder();
			sb.Append("var " + localVarName + " = new ASPxLookAndFeelScrollBar(\"" + GetRegisterID() + "\");\n");
			sb.Append(localVarName + ".scrollableID = \"" + ScrollableID + "\";\n");
			if (IsHorizontal) sb.Append(localVarName + ".horizontal = true;\n");
			if (GetNative()) sb.Append(localVarName + ".nativeRender = true;\n");
			if (!ScrollingEnabled) sb.Append(localVarName + ".enabled = false;\n");
			if (Margin > 0) sb.Append(localVarName + ".margin = " + Margin.ToString() + ";\n");
			// The hidden "Pos" input is read back from the request; a missing, empty or
			// non-positive value emits nothing, so storedPosition is written only for positions
			// above 0.
			if (StorePosition) {
				string s = GetRequestParam(GetRegisterID() + "Pos");
				int wp = s != null && s != ""? Utils.ParseInt(s): 0;
				if (wp > 0) {
					sb.Append(localVarName + ".storedPosition = " + wp.ToString() + ";\n");
				}
			} else sb.Append(localVarName + ".storePosition = false;\n");

			// Each non-empty handler string becomes a Function attached to the matching client
			// event.
			if(OnDecButtonClick != "") sb.Append(localVarName + ".DecButtonClick.AddHandler(new Function('" + OnDecButtonClick + "'));\n");
			if(OnIncButtonClick != "") sb.Append(localVarName + ".IncButtonClick.AddHandler(new Function('" + OnIncButtonClick + "'));\n");
			if(OnLargeDecButtonClick != "") sb.Append(localVarName + ".LargeDecButtonClick.AddHandler(new Function('" + OnLargeDecButtonClick + "'));\n");
			if(OnLargeIncButtonClick != "") sb.Append(localVarName + ".LargeIncButtonClick.AddHandler(new Function('" + OnLargeIncButtonClick + "'));\n");
			if(OnThumbMove != "") sb.Append(localVarName + ".ThumbMove.AddHandler(new Function('" + OnThumbMove + "'));\n");
			if(OnMouseWheel != "") sb.Append(localVarName + ".MouseWheel.AddHandler(new Function('" + OnMouseWheel + "'));\n");
			if(OnScroll != "") sb.Append(localVarName + ".Scroll.AddHandler(new Function('" + OnScroll + "'));\n");
			return sb.ToString();
		}
		
		#region IHeadScript
		/// <summary>
		/// Nothing is registered when the browser is not supported. Otherwise the shared scroll bar
		/// scripts come first, then this instance's startup script, then each child button's
		/// scripts.
		/// </summary>
		protected internal override void RegisterScripts(Page page) {
			if(IsBrowserSupported()) {
				ScriptsRegistrator.RegisterLookAndFeelScrollBarScripts(page, GetScriptFilesPath());
				ScriptsRegistrator.RegisterStartupScript(page, GetStartupScriptKey(), GetStartupScript());
				DownButton.RegisterScripts(page);
				DownPageButton.RegisterScripts(page);
				ThumbButton.RegisterScripts(page);
				UpButton.RegisterScripts(page);
				UpPageButton.RegisterScripts(page);
			}
		}
		#endregion
		
		#region ServerTag offsfprings methods
		/// <summary>
		/// Buttons are added in the order Up, UpPage, Thumb, DownPage, Down, which puts decrement
		/// before increment. A horizontal bar uses one row holding all five; a vertical bar uses
		/// five rows of one each. Each button then builds its own children.
		/// </summary>
		public override void CreateControlHierarchy() {
			downButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			downPageButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			upButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			upPageButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			thumbButton = new LookAndFeelButton(Owner, LookAndFeelButtonType.ScrollBarButton);
			if(IsHorizontal) {
				WebControl c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(UpButton);
				c.Controls.Add(UpPageButton);
				c.Controls.Add(ThumbButton);
				c.Controls.Add(DownPageButton);
				c.Controls.Add(DownButton);			
			} else {
				WebControl c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(UpButton);
				c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(UpPageButton);
				c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(ThumbButton);
				c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(DownPageButton);
				c = new WebControl(HtmlTextWriterTag.Tr);
				Controls.Add(c);
				c.Controls.Add(DownButton);			
			}
			
			downButton.CreateControlHierarchy();
			downPageButton.CreateControlHierarchy();
			upButton.CreateControlHierarchy();
			upPageButton.CreateControlHierarchy();
			thumbButton.CreateControlHierarchy();
		}

		/// <summary>
		/// Each button gets a unique RenderID, while RegisterID is shared: "Btn" by the arrows and
		/// thumb, "PageBtn" by the two page areas. Down means increment (right or down) and Up
		/// means decrement.
		/// </summary>
		public override void PrepareControlHierarchy() {
			DownButton.RenderID = GetRegisterID() + "DownBtn";
			DownButton.RegisterID = GetRegisterID() + "Btn";
			DownButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			DownButton.Enabled		= Enabled;
			DownButton.Height		= GetButtonSize();
			DownButton.Width		= GetButtonSize();
			DownButton.FixedWidth = true;
			DownButton.FixedHeight = true;
			DownButton.OnClick		= string.Format(LFScrollBarIncButtonClickProcName, GetRegisterID());
			DownButton.ImageUrl		= IsHorizontal? ScrollRightImageUrl: ScrollDownImageUrl;
			DownButton.ImageHotTrackUrl = IsHorizontal? ScrollRightHotTrackImageUrl: ScrollDownHotTrackImageUrl;
			DownButton.ImagePressedUrl = IsHorizontal? ScrollRightPressedImageUrl: ScrollDownPressedImageUrl;
			DownButton.RepeatingEnabled = true;
			// Pressed style is switched on only when the resolved style says True; otherwise the
			// button keeps its own setting.
			if (GetScrollBarButtonStyle().UsePressedStyle == DefaultBoolean.True) DownButton.UsePressedStyle = BooleanEx.True;


			// The increment page area is sized from the remaining track, repeats while held, and
			// opts out of owner look and feel, hot-track and pressed styles.
			DownPageButton.RenderID = GetRegisterID() + "DownPageBtn";
			DownPageButton.RegisterID = GetRegisterID() + "PageBtn";
			DownPageButton.Enabled = Enabled;
			DownPageButton.Height		= GetDownPageButtonHeight();
			DownPageButton.Width		= GetDownPageButtonWidth();
			DownPageButton.OnClick = string.Format(LFScrollBarLargeIncButtonClickProcName, GetRegisterID());
			DownPageButton.RepeatingEnabled = true;
			DownPageButton.UseOwnerLookAndFeel = false;
			DownPageButton.UseHotTrackStyle = BooleanEx.False;
			DownPageButton.UsePressedStyle = BooleanEx.False;

			// Same setup as DownButton, but it calls the decrement handler and uses left or up
			// images.
			UpButton.RenderID = GetRegisterID() + "UpBtn";
			UpButton.RegisterID = GetRegisterID() + "Btn";
			UpButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			UpButton.Enabled		= Enabled;
			UpButton.Height		= GetButtonSize();
			UpButton.Width		= GetButtonSize();
			UpButton.FixedWidth = true;
			UpButton.FixedHeight = true;
			UpButton.OnClick	= string.Format(LFScrollBarDecButtonClickProcName, GetRegisterID());
			UpButton.ImageUrl		= IsHorizontal? ScrollLeftImageUrl: ScrollUpImageUrl;
			UpButton.ImageHotTrackUrl = IsHorizontal? ScrollLeftHotTrackImageUrl: ScrollUpHotTrackImageUrl;
			UpButton.ImagePressedUrl = IsHorizontal? ScrollLeftPressedImageUrl: ScrollUpPressedImageUrl;
			UpButton.RepeatingEnabled = true;
			if (GetScrollBarButtonStyle().UsePressedStyle == DefaultBoolean.True) UpButton.UsePressedStyle = BooleanEx.True;


			// The decrement page area gets zero length along the axis and calls the
			// large-decrement handler.
			UpPageButton.RenderID = GetRegisterID() + "UpPageBtn";
			UpPageButton.RegisterID = GetRegisterID() + "PageBtn";
			UpPageButton.Enabled = Enabled;
			UpPageButton.Height		= GetUpPageButtonHeight();
			UpPageButton.Width		= GetUpPageButtonWidth();
			UpPageButton.OnClick = string.Format(LFScrollBarLargeDecButtonClickProcName, GetRegisterID());
			UpPageButton.RepeatingEnabled = true;
			UpPageButton.UseOwnerLookAndFeel = false;
			UpPageButton.UseHotTrackStyle = BooleanEx.False;
			UpPageButton.UsePressedStyle = BooleanEx.False;

			// The thumb is square like the arrows, shows the empty image, has pressed style off
			// and gets no OnClick.
			ThumbButton.RenderID = GetRegisterID() + "ThumbBtn";
			ThumbButton.RegisterID = GetRegisterID() + "Btn";
			ThumbButton.ScrollBarButtonStyle.CopyFrom(ScrollBarButtonStyle);
			ThumbButton.Enabled		= Enabled;
			ThumbButton.Height		= GetButtonSize();
			ThumbButton.Width		= GetButtonSize();
			ThumbButton.ImageUrl	= EmptyImageUrl;
			ThumbButton.UsePressedStyle = BooleanEx.False;
		}
		#endregion
		
		#region render
		/// <summary>
		/// Nothing beyond the base output is written unless ScrollingEnabled is true.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
	
			if (ScrollingEnabled) {
				// In Td mode the container cell is hidden outside design time and sized only
				// across the axis: width for vertical, height for horizontal.
				if (renderStyle == LookAndFeelScrollBarRenderStyle.Td) {
					writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFScrollBarContainer");
					if (!DesignTime) writer.AddStyleAttribute("display", "none");
					if (!BackgroundColor.IsEmpty)
						writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackgroundColor));
					if (!Width.IsEmpty && orientation == LookAndFeelScrollBarOrientation.Vertical) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
					if (!Height.IsEmpty && orientation == LookAndFeelScrollBarOrientation.Horizontal) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
				}

				// Written with value "0" before the table; GetCreateClientScriptObjectScript reads
				// the posted value on the next request.
				if(StorePosition) Utils.RenderHiddenInput(writer, GetRegisterID() + "Pos", GetRegisterID() + "Pos", "0");

				if(RenderID != "") writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				if(ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
				
				// The table gets the margin-reduced size here, and the margin is added as CSS
				// further down.
				if (!GetControlWidth().IsEmpty) {
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetControlWidth().ToString());
				}
				if (!GetControlHeight().IsEmpty) {
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetControlHeight().ToString());
				}
				RenderStyleAttributes(writer);

				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");

				// Custom (non-native) rendering draws the background itself and is hidden with
				// display none, except at design time.
				if (!GetNative()) {
					if(BackgroundImageUrl != "") writer.AddAttribute("background", BackgroundImageUrl);
					if (!BackgroundColor.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, ColorTranslator.ToHtml(BackgroundColor));
					if (!DesignTime) writer.AddStyleAttribute("display", "none");
				}
				if (Margin > 0) {
					writer.AddStyleAttribute("margin", Margin.ToString());
				}

				writer.AddAttribute("onresize",string.Format(LFScrollBarResizeProcName, GetRegisterID()));

				// RenderBeginTag consumes the attributes queued so far, so the LFScrollBar class
				// and the register ID land on the tbody, not the table.
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFScrollBar");
				writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID());
				writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
				// The native bar is a single cell holding a div with automatic overflow along the
				// axis and zero thickness across it. Its onscroll calls the native scroll handler.
				// At design time the inner div is 3000px long so a scroll thumb appears.
				if (GetNative()) {
					writer.RenderBeginTag(HtmlTextWriterTag.Tr);
					writer.RenderBeginTag(HtmlTextWriterTag.Td);
					if (IsHorizontal) {
						writer.AddStyleAttribute("overflow-x", "auto");
						if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
						writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "0px");
					} else {
						writer.AddStyleAttribute("overflow-y", "auto");
						if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "0px");
					}
					writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID() + "NativeScroller");
					writer.AddAttribute("onscroll", string.Format(LFScrollBarNativeScrollProcName, GetRegisterID()));
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID() + "NativeScrollable");
					if (DesignTime) {
						if (IsHorizontal) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "3000px");
						else writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "3000px");
					}
					writer.RenderBeginTag(HtmlTextWriterTag.Div);
					writer.AddAttribute(HtmlTextWriterAttribute.Height, "1px");
					writer.AddAttribute(HtmlTextWriterAttribute.Width, "1px");
					writer.AddAttribute("src", GetImageFullName("1x1.gif", "1x1.gif", false));
					writer.RenderBeginTag(HtmlTextWriterTag.Img);
					// These five end tags close, in order, the img, the inner div, the scroller
					// div, the td and the tr.
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
					writer.RenderEndTag();
				} else {
					// Renders the button rows built by CreateControlHierarchy.
					RenderContents(writer);
				}
				// These close the tbody and the table; the optional Td wrapper is closed below.
				writer.RenderEndTag();
				writer.RenderEndTag();
			
				if (renderStyle == LookAndFeelScrollBarRenderStyle.Td) {
					writer.RenderEndTag();
				}
			}
		}
		#endregion
		
		#region overrides
		protected override string GetScriptID() {
			return "scrollBar";
		}
			
		/// <summary>
		/// The creation script is added under the register ID only if that key is absent, so
		/// repeated calls never add it twice.
		/// </summary>
		protected override void AddCreateClientScript(HashAttributeCollection scripts) {
			base.AddCreateClientScript(scripts);
			if(scripts[GetRegisterID()] == null) {
				string initScript = GetCreateClientScriptObjectScript(ScriptID);
				scripts.Add(GetRegisterID(), initScript);
			}
		}
		#endregion
	}
}
