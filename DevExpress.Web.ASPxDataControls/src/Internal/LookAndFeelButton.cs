/*
 * Renders a look-and-feel button as HTML table markup and registers the client scripts its mouse
 * handlers need. The effective button style comes from an explicit reference if one is set;
 * otherwise it is rebuilt on each call by merging the LookAndFeel style with the local ButtonStyle
 * or ScrollBarButtonStyle. RegisterScripts registers startup style scripts under IDs built from
 * GetRegisterID plus a suffix, and Render emits onmouseover/onmousedown calls that carry
 * GetRegisterID, so both must agree on the same ID. Render picks its layout from renderStyle and
 * the fixed-size flags, then fills the content cell with the template container's controls or with
 * an image and text.
 */
using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace DevExpress.Web.ASPxDataControls.Internal {
	#region LookAndFeelButton

	public class LookAndFeelButton: LookAndFeelFocusedControl {
		
		/// <summary>
		/// Format templates for client handlers filled in Render: {0} is the look-and-feel script
		/// object, {1} the BooleanEx script value, {2} the register ID and {3} an image URL. The
		/// mouse-down template adds {4}, the repeating flag. Each ends with ";", so a user
		/// OnMouseDown script can be appended directly.
		/// </summary>
		protected const string LFButtonMouseOverProcName = "OnLFBMouseOver(this, {0}, {1}, \"{2}\", \"{3}\");";
		protected const string LFButtonMouseOutProcName = "OnLFBMouseOut(this);";
		protected const string LFButtonMouseDownProcName = "OnLFBMouseDown(this, {0}, {1}, \"{2}\", \"{3}\", {4});";

		#region Properties

		public int CellSpacing {
			get { return cellSpacing; }
			set { cellSpacing = value; }
		}
		public int CellPadding {
			get { return cellPadding; }
			set { cellPadding = value; }
		}		
		public string Cursor {
			get { return cursor; }
			set { cursor = value; }
		}		
		public bool FixedWidth {
			get { return fixedWidth; }
			set { fixedWidth = value; }
		}
		public bool FixedHeight {
			get { return fixedHeight; }
			set { fixedHeight = value; }
		}
		public string ImageUrl {
			get { return imageUrl; }
			set { imageUrl = value; }
		}
		public string ImageHotTrackUrl {
			get { return imageHotTrackUrl; }
			set { imageHotTrackUrl = value; }
		}		
		public string ImagePressedUrl {
			get { return imagePressedUrl; }
			set { imagePressedUrl = value; }
		}
		public bool ImageVisible {
			get { return imageVisible; }
			set { imageVisible = value; }
		}
		/// <summary>
		/// The margin value is not stored on the button; it is read from the resolved button style.
		/// The four side properties share that one value, and each side's UseMargin flag turns it
		/// on or off, so a disabled side reads 0.
		/// </summary>
		public int Margin {
			get { return GetMargin(); }
		}
		public int MarginLeft {
			get { return UseMarginLeft ? Margin : 0; }
		}
		public int MarginTop {
			get { return UseMarginTop ? Margin : 0; }
		}
		public int MarginRight {
			get { return UseMarginRight ? Margin : 0; }
		}
		public int MarginBottom {
			get { return UseMarginBottom ? Margin : 0; }
		}
		public string OnClick {
			get { return onClick; }
			set { onClick = value; }
		}
		public string OnMouseDown {
			get { return onMouseDown; }
			set { onMouseDown = value; }
		}
		public string OnMouseUp {
			get { return onMouseUp; }
			set { onMouseUp = value; }
		}
		public bool RepeatingEnabled {
			get { return repeatingEnabled; }
			set { repeatingEnabled = value; }
		}
		public string Text {
			get { return text; }
			set { text = value; }
		}
		public int ImagePadding {
			get { return imagePadding; }
			set { imagePadding = value; }
		}
		public int TextPaddingLeft {
			get { return textPaddingLeft; }
			set { textPaddingLeft = value; }
		}
		public int TextPaddingTop {
			get { return textPaddingTop; }
			set { textPaddingTop = value; }
		}		
		public int TextPaddingRight {
			get { return textPaddingRight; }
			set { textPaddingRight = value; }
		}
		public int TextPaddingBottom {
			get { return textPaddingBottom; }
			set { textPaddingBottom = value; }
		}
		public int TextShifting {
			get { return textShifting; }
			set { textShifting = value; }
		}
		public BooleanEx UseHotTrackStyle {
			get { return useHotTrackStyle; }
			set { useHotTrackStyle = value; }
		}
		public BooleanEx UsePressedStyle {
			get { return usePressedStyle; }
			set { usePressedStyle = value; }
		}
		public bool UseMarginLeft {
			get { return useMarginLeft; }
			set { useMarginLeft = value; }
		}
		public bool UseMarginTop {
			get { return useMarginTop; }
			set { useMarginTop = value; }
		}
		public bool UseMarginRight {
			get { return useMarginRight; }
			set { useMarginRight = value; }
		}
		public bool UseMarginBottom {
			get { return useMarginBottom; }
			set { useMarginBottom = value; }
		}
		public bool UseSpaceIndents {
			get { return useSpaceIndents; }
			set { useSpaceIndents = value; }
		}
		/// <summary>
		/// Set only through constructors. When non-null, CreateControlHierarchy adds it as a child,
		/// and Render shows the children instead of the image and text.
		/// </summary>
		public WebControl TemplateContainer {
			get { return templateContainer; }
		}

		#endregion

		/// <summary>
		/// Td and TdWithMargin wrap the button in an outer td. None skips the outer td and the
		/// table wrapper, and the style attributes go onto the next tag that is begun.
		/// </summary>
		private LookAndFeelButtonRenderStyle renderStyle = LookAndFeelButtonRenderStyle.Td;
		private LookAndFeelButtonType type = LookAndFeelButtonType.Button;		
		private int cellSpacing = 0;
		private int cellPadding = 0;
		/// <summary>
		/// An empty string stops Render from emitting any cursor style.
		/// </summary>
		private string cursor = "default";
		private bool fixedWidth = false;
		private bool fixedHeight = false;
		private string imageUrl = "";
		private string imageHotTrackUrl = "";
		private string imagePressedUrl = "";
		private bool imageVisible = true;
		private string onClick = "";
		private string onMouseDown = "";
		private string onMouseUp = "";
		private string text = "";
		private int imagePadding = 0;
		private int textPaddingLeft = 0;
		private int textPaddingTop = 0;
		private int textPaddingRight = 0;
		private int textPaddingBottom = 0;
		private int textShifting = 0;
		private bool repeatingEnabled = false;
		private WebControl templateContainer = null;
		private BooleanEx useHotTrackStyle = BooleanEx.Default;
		private BooleanEx usePressedStyle = BooleanEx.Default;
		private bool useMarginLeft = true;
		private bool useMarginTop = true;
		private bool useMarginRight = true;
		private bool useMarginBottom = true;
		private bool useSpaceIndents = false;		
		
		/// <summary>
		/// When set, GetButtonStyle returns this object as it is and skips merging.
		/// GetButtonClientSideStyle does not consult it.
		/// </summary>
		private LookAndFeelButtonStyle buttonStyleReference = null;
		/// <summary>
		/// When false, RegisterScripts skips the utility and button script files. Style startup
		/// scripts are still registered.
		/// </summary>
		private bool registerScripts = true;

		/// <summary>
		/// Each constructor sets only its own arguments among renderStyle, type, templateContainer
		/// and registerScripts; every other field keeps its initializer.
		/// </summary>
		public LookAndFeelButton(ASPxWebControl owner) : base(owner) { }

		public LookAndFeelButton(ASPxWebControl owner, bool registerScripts) : base(owner) {
			this.registerScripts = registerScripts;
		}
			
		public LookAndFeelButton(ASPxWebControl owner, LookAndFeelButtonRenderStyle renderStyle) : base(owner) {
			this.renderStyle = renderStyle;
		}

		public LookAndFeelButton(ASPxWebControl owner, LookAndFeelButtonRenderStyle renderStyle, LookAndFeelButtonType type) : base(owner) {
			this.renderStyle = renderStyle;
			this.type = type;
		}			

		public LookAndFeelButton(ASPxWebControl owner, LookAndFeelButtonType type) : base(owner) {
			this.type = type;
		}

		public LookAndFeelButton(ASPxWebControl owner, WebControl templateContainer, LookAndFeelButtonRenderStyle renderStyle) : base(owner) {
			this.templateContainer = templateContainer;
			this.renderStyle = renderStyle;
		}

		public LookAndFeelButton(ASPxWebControl owner, WebControl templateContainer, LookAndFeelButtonRenderStyle renderStyle, bool registerScripts) : base(owner) {
			this.templateContainer = templateContainer;
			this.renderStyle = renderStyle;
			this.registerScripts = registerScripts;
		}	

		public void SetButtonStyleReference(LookAndFeelButtonStyle style) {
			buttonStyleReference = style;
		}		

		#region Static

		/// <summary>
		/// Wraps the script that creates the named client-side style in script markup.
		/// </summary>
		public static string CreateStyleStartupScript(string name, LookAndFeelStyle style) {
			return Utils.MakeJavascript(Utils.GetCreateLookAndFeelStyleScript(style, name));
		}

		/// <summary>
		/// These suffixes name the registered style scripts. For register ID "B1" they give "B1S"
		/// for the normal style, "B1HS" for hot-track and "B1PS" for pressed.
		/// </summary>
		public static string GetStyleRegisterID(string registerID) {
			return registerID + "S";
		}

		public static string GetHotTrackedStyleRegisterID(string registerID) {
			return registerID + "HS";
		}

		public static string GetPressedStyleRegisterID(string registerID) {
			return registerID + "PS";
		}			

		/// <summary>
		/// Nothing is registered when the style is null or the generated script is empty.
		/// </summary>
		public static void RegisterStyleStartupScript(Page page, string name, LookAndFeelStyle style) {
			if(style != null) {
				string script = CreateStyleStartupScript(name, style);
				if(script != "")
					ScriptsRegistrator.RegisterStartupScript(page, name, script);
			}
		}	
	
		#endregion

		/// <summary>
		/// The script files go first, because the startup style scripts depend on them. The normal
		/// style is registered whenever hot-track or pressed is active. With repeating alone, only
		/// the button script file is registered.
		/// </summary>
		protected internal override void RegisterScripts(Page page) {
			if(registerScripts)
				ScriptsRegistrator.RegisterUtilsScripts(page, GetScriptFilesPath());
			if(GetUseHotTrackStyle() || GetUsePressedStyle() || RepeatingEnabled) {
				if(registerScripts)
					ScriptsRegistrator.RegisterLookAndFeelButtonScripts(page, GetScriptFilesPath());
				if(GetUseHotTrackStyle() || GetUsePressedStyle())
					RegisterStyleStartupScript(page, GetStyleRegisterID(GetRegisterID()), GetButtonClientSideStyle());
				if(GetUseHotTrackStyle())
					RegisterStyleStartupScript(page, GetHotTrackedStyleRegisterID(GetRegisterID()), GetButtonHotTrackClientSideStyle());
				if(GetUsePressedStyle())
					RegisterStyleStartupScript(page, GetPressedStyleRegisterID(GetRegisterID()), GetButtonPressedClientSideStyle());
			}
		}

		public override void CreateControlHierarchy() {
			if(TemplateContainer != null) 
				this.Controls.Add(TemplateContainer);
		}

		/// <summary>
		/// With TdWithMargin, the outer td draws the margins as padding, so the inner table shrinks
		/// by them. Example: Width 100px, Margin 5, all sides used gives 100 - 5 - 5 = 90px. A
		/// result below 0 is clamped to 0. Non-pixel widths and other render styles return Width
		/// unchanged.
		/// </summary>
		protected Unit GetControlWidth() {
			if(renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin) {
				if(!Width.IsEmpty && Width.Type == UnitType.Pixel && Margin > 0) {
					double pixelWidth = Width.Value - MarginLeft - MarginRight;
					if(pixelWidth < 0)
						pixelWidth = 0;
					return new Unit(pixelWidth, UnitType.Pixel);
				}
			}
			return Width;
		}
		/// <summary>
		/// Same as the width case, but it tests the top and bottom margins directly. Example:
		/// Height 30px, Margin 4, UseMarginBottom false gives 30 - 4 - 0 = 26px.
		/// </summary>
		protected Unit GetControlHeight() {
			if(renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin) {
				if(!Height.IsEmpty && 
					Height.Type == UnitType.Pixel && (MarginTop > 0 || MarginBottom > 0)) {
					double pixelControlHeight = Height.Value - MarginTop - MarginBottom;
					if(pixelControlHeight < 0)
						pixelControlHeight = 0;
					return new Unit(pixelControlHeight, UnitType.Pixel);
				}
			}
			return Height;
		}

		/// <summary>
		/// Fixed width asks the style to turn the control width into client width; otherwise the
		/// result is 100%. Only pixel results are reduced by cell padding and spacing on both
		/// sides. Example: style client width 80px, CellPadding 2, CellSpacing 1 gives 80 - 4 - 2 =
		/// 74px.
		/// </summary>
		protected Unit GetClientWidth() {
			Unit width = IsFixedWidth() ? GetButtonStyle().GetClientWidth(GetControlWidth()) : Unit.Percentage(100);
			if(!width.IsEmpty && width.Type == UnitType.Pixel) 
				width = new Unit(width.Value - 2 * CellPadding - 2 * CellSpacing, width.Type);
			return width;
		}
		protected Unit GetClientHeight() {
			Unit height = IsFixedHeight() ? GetButtonStyle().GetClientHeight(GetControlHeight()) : Unit.Percentage(100);
			if(!height.IsEmpty && height.Type == UnitType.Pixel) 
				height = new Unit(height.Value - 2 * CellPadding - 2 * CellSpacing, height.Type);
			return height;
		}

		protected bool IsEndEllipsis() {
			return IsFixedWidth() && GetButtonStyle().EndEllipsis;
		}
		protected bool IsFixedWidth() {
			return GetButtonStyle().FixedWidth || FixedWidth;
		}
		/// <summary>
		/// Even with a fixed-height flag set, the height counts as fixed only when Height is not
		/// empty.
		/// </summary>
		protected bool IsFixedHeight() {
			return (GetButtonStyle().FixedHeight || FixedHeight) ? !Height.IsEmpty : false;
		}

		protected bool UseTextPadding() {
			return TextPaddingLeft > 0 || TextPaddingRight > 0 ||  TextPaddingTop > 0 || TextPaddingBottom > 0 || UseTextShifting();
		}
		/// <summary>
		/// Shifting needs a positive amount, a LookAndFeel that enables text shifting, and an
		/// active pressed style. Any missing condition turns it off.
		/// </summary>
		protected bool UseTextShifting() {
			return TextShifting > 0 && LookAndFeel != null && LookAndFeel.GetActualButtonUseTextShifting() && GetUsePressedStyle();
		}
		/// <summary>
		/// An explicit side padding wins over shifting. Example: TextPaddingLeft 0, TextShifting 2
		/// with shifting active gives 2; TextPaddingLeft 5 gives 5 whatever the shifting state.
		/// </summary>
		protected int GetTextLeftPadding() {
			return TextPaddingLeft > 0 ?  TextPaddingLeft : UseTextShifting() ? TextShifting : 0;
		}
		protected int GetTextRightPadding() {
			return TextPaddingRight > 0 ?  TextPaddingRight : UseTextShifting() ? TextShifting : 0;
		}
		protected int GetTextTopPadding() {
			return TextPaddingTop > 0 ?  TextPaddingTop : UseTextShifting() ? TextShifting : 0;
		}
		protected int GetTextBottomPadding() {
			return TextPaddingBottom > 0 ?  TextPaddingBottom : UseTextShifting() ? TextShifting : 0;
		}

		/// <summary>
		/// Unless a reference is set, each call builds a fresh style: the LookAndFeel's actual
		/// style for this button type is copied first, then the local style. ScrollBarButton uses
		/// ScrollBarButtonStyle; the other types use ButtonStyle. Render calls this many times, and
		/// each call rebuilds the style.
		/// </summary>
		public LookAndFeelButtonStyle GetButtonStyle() {
			if(buttonStyleReference != null) return buttonStyleReference;
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			switch(type) {
				case LookAndFeelButtonType.StandaloneButton:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualStandaloneButtonStyle(Owner));
				style.CopyFrom(ButtonStyle);
				break;
				case LookAndFeelButtonType.ScrollBarButton:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualScrollBarButtonStyle(Owner));
				style.CopyFrom(ScrollBarButtonStyle);
				break;
				default:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualButtonStyle(Owner));
				style.CopyFrom(ButtonStyle);
				break;
			}
			return style;
		}
		public LookAndFeelStyle GetButtonHotTrackStyle() {
			return GetButtonStyle().HotTrackStyle;
		}
		public LookAndFeelStyle GetButtonPressedStyle() {
			return GetButtonStyle().PressedStyle;
		}
		/// <summary>
		/// Mirrors GetButtonStyle but draws on the LookAndFeel client-side styles. It is the source
		/// of the styles registered as startup scripts.
		/// </summary>
		public LookAndFeelButtonStyle GetButtonClientSideStyle() {
			LookAndFeelButtonStyle style = new LookAndFeelButtonStyle();
			switch(type) {
				case LookAndFeelButtonType.StandaloneButton:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualStandaloneButtonClientSideStyle(Owner));
				style.CopyFrom(ButtonStyle);
				break;
				case LookAndFeelButtonType.ScrollBarButton:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualScrollBarButtonClientSideStyle(Owner));
				style.CopyFrom(ScrollBarButtonStyle);
				break;
				default:
				if(LookAndFeel != null) style.CopyFrom(LookAndFeel.GetActualButtonClientSideStyle(Owner));
				style.CopyFrom(ButtonStyle);
				break;
			}
			return style;
		}
		public LookAndFeelStyle GetButtonHotTrackClientSideStyle() {
			return GetButtonClientSideStyle().HotTrackStyle;
		}
		public LookAndFeelStyle GetButtonPressedClientSideStyle() {
			return GetButtonClientSideStyle().PressedStyle;
		}
				
		/// <summary>
		/// Gives the CSS class put on the tbody in Render, chosen by button type.
		/// </summary>
		protected string GetIdentifier() {
			switch(type) {
				case LookAndFeelButtonType.StandaloneButton: return "LFSBtn";
				case LookAndFeelButtonType.ScrollBarButton: return "LFSBBtn";
				default: return "LFBtn";
			}
		}
		protected int GetMargin() {
			return GetButtonStyle().Margin;
		}
		/// <summary>
		/// Resolves three levels. The button's own True or False decides outright. Default defers
		/// to the style's setting, and a Default style defers to the LookAndFeel. Example: button
		/// Default, style Default, LookAndFeel null gives false.
		/// </summary>
		protected bool GetUseHotTrackStyle() {
			bool value = GetButtonStyle().UseHotTrackStyle == BooleanEx.True || 
							   GetButtonStyle().UseHotTrackStyle == BooleanEx.Default && 
							   LookAndFeel != null && LookAndFeel.IsActualUseHotTrackStyle();
			return UseHotTrackStyle == BooleanEx.True ? true :
						UseHotTrackStyle == BooleanEx.Default ? value : false;
		}
		/// <summary>
		/// Same three-level resolution as GetUseHotTrackStyle, using the pressed-style settings.
		/// </summary>
		protected bool GetUsePressedStyle() {
			bool value = GetButtonStyle().UsePressedStyle == BooleanEx.True || 
							   GetButtonStyle().UsePressedStyle == BooleanEx.Default && 
							   LookAndFeel != null && LookAndFeel.IsActualUsePressedStyle();
			return UsePressedStyle == BooleanEx.True ? true :
				UsePressedStyle == BooleanEx.Default ? value : false;
		}
		/// <summary>
		/// Attributes are only queued here and attach to the next tag begun, so callers must invoke
		/// this right before the element that should carry the padding. The text-container class is
		/// added only when shifting is active.
		/// </summary>
		protected virtual void RenderTextPadding(HtmlTextWriterEx writer) {
			if(UseTextShifting()) writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFBtnTextContainer");
			if(GetTextLeftPadding() > 0) writer.AddStyleAttribute("padding-left", GetTextLeftPadding().ToString());
			if(GetTextRightPadding() > 0) writer.AddStyleAttribute("padding-right", GetTextRightPadding().ToString());
			if(GetTextTopPadding() > 0) writer.AddStyleAttribute("padding-top", GetTextTopPadding().ToString());
			if(GetTextBottomPadding() > 0) writer.AddStyleAttribute("padding-bottom", GetTextBottomPadding().ToString());
		}
		
		/// <summary>
		/// Nests an optional outer td, a table/tbody/tr, a content td and, for fixed sizes, a
		/// clipped div with an inner table. The opening and closing RenderBeginTag/RenderEndTag
		/// calls must stay paired in the same branches.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			
			// The outer td gets the full Width/Height and the margins as padding. The inner table
			// then uses the margin-reduced size from GetControlWidth/GetControlHeight.
			if(renderStyle == LookAndFeelButtonRenderStyle.Td || renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin) {
				if(!Width.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
				if(!Height.IsEmpty)
					writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());

				if(MarginLeft > 0)
					writer.AddStyleAttribute("padding-left", MarginLeft.ToString());
				if(MarginTop > 0)
					writer.AddStyleAttribute("padding-top", MarginTop.ToString());
				if(MarginRight > 0)
					writer.AddStyleAttribute("padding-right", MarginRight.ToString());
				if(MarginBottom > 0)
					writer.AddStyleAttribute("padding-bottom", MarginBottom.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
			}

			// These attributes attach to the table. With render style None, they attach to the
			// next tag begun instead.
			if(RenderID != "") writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			// With TdWithMargin and no explicit size, the table fills the padded outer td at 100%.
			if(!GetControlWidth().IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetControlWidth().ToString());
			else if(renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
			
			if(!GetControlHeight().IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetControlHeight().ToString());
			else if(renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");

			RenderStyleAttributes(writer);
			
			string lfScriptObject = Utils.GetLookAndFeelScriptCode(LookAndFeel);

			// The script value comes from the style's setting when that is not Default; otherwise
			// it comes from the button's own property. The register ID and hot-track image are
			// passed only when hot-track is active, and empty strings otherwise.
			if(GetUseHotTrackStyle() || GetUsePressedStyle() || RepeatingEnabled) {
				string useHotTrackStyleValueJS = GetButtonStyle().UseHotTrackStyle != BooleanEx.Default ? 
					Utils.GetBooleanExScriptValue(GetButtonStyle().UseHotTrackStyle) :
					Utils.GetBooleanExScriptValue(UseHotTrackStyle);
				string registerID = GetUseHotTrackStyle() ? GetRegisterID() : "";
				string hotTrackedButtonImageUrl = GetUseHotTrackStyle() ? ImageHotTrackUrl : "";
				writer.AddAttribute("onmouseover", string.Format(LFButtonMouseOverProcName, 
					lfScriptObject, useHotTrackStyleValueJS, registerID, hotTrackedButtonImageUrl));
				writer.AddAttribute("onmouseout", string.Format(LFButtonMouseOutProcName));
			}
			// The built-in mouse-down call comes first and the user's OnMouseDown is appended
			// after it. When only OnMouseDown is set, it is emitted on its own.
			if(GetUsePressedStyle() || RepeatingEnabled || OnMouseDown != "") {
				string mouseDownProc = "";
				if(GetUsePressedStyle() || RepeatingEnabled) {
					string usePressedStyleValueJS = GetButtonStyle().UsePressedStyle != BooleanEx.Default ? 
						Utils.GetBooleanExScriptValue(GetButtonStyle().UsePressedStyle) :
						Utils.GetBooleanExScriptValue(UsePressedStyle);
					string registerID = GetUsePressedStyle() ? GetRegisterID() : "";
					string pressedButtonImageUrl = GetUsePressedStyle() ? ImagePressedUrl : "";
					mouseDownProc = string.Format(LFButtonMouseDownProcName, lfScriptObject, 
						usePressedStyleValueJS, registerID, pressedButtonImageUrl,
						Utils.GetValueScriptRepresentation(RepeatingEnabled));
				}
				if(OnMouseDown != "") mouseDownProc += OnMouseDown;
				if(mouseDownProc != "") writer.AddAttribute("onmousedown", mouseDownProc);
			}
			// With repeating enabled, the click script is also bound to dblclick.
			if(OnClick != "") {
				writer.AddAttribute("onclick", OnClick);
				if(RepeatingEnabled)
					writer.AddAttribute("ondblclick", OnClick);
			}
			if(OnMouseUp != "")
				writer.AddAttribute("onmouseup", OnMouseUp);
			if(Cursor != "")
				writer.AddStyleAttribute("cursor", Cursor);
			if(ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			// Emitted with an empty value, so the attribute is present but carries no text.
			if(!Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			writer.AddAttribute("onselectstart", LFControlSelectStartProcName);

			// When neither dimension is fixed, the tr gets the table-item style. In the fixed
			// case, the inner tr at the nested table gets it instead.
			if(renderStyle != LookAndFeelButtonRenderStyle.None) {				
				GetButtonStyle().AddStyleAttributesToRender(writer, this);				
				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, CellPadding.ToString());
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, CellSpacing.ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.AddAttribute(HtmlTextWriterAttribute.Class, GetIdentifier());
				writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				if(!IsFixedWidth() && !IsFixedHeight())
					GetButtonStyle().AddTableItemStyleAttributesToRender(writer, this);
			} else {
				GetButtonStyle().AddAttributesToRender(writer, this);
			}
			// These are added after the tr is begun, so they attach to the next tag: the content
			// td when there is no template container, or the first tag begun by RenderContents
			// otherwise.
			if(CanFocus) {
				if(OnFocus != "")
					writer.AddAttribute("onfocus", OnFocus);
				if(OnBlur != "")
					writer.AddAttribute("onblur", OnBlur);
				if(AccessKey != "")
					writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				if(TabIndex >= 0)
					writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			}

			if(TemplateContainer == null) {
				// Without fixed sizes, text padding goes on the content td. In the fixed case it
				// moves to the inner td or to the ellipsis span.
				if(Text != "" && UseTextPadding() && !IsFixedWidth() && !IsFixedHeight())
					RenderTextPadding(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);

				// IE gets per-axis overflow hiding; other browsers hide overflow on both axes. The
				// div is sized to the client size, and a full-size table inside it holds the
				// content.
				if(IsFixedWidth() || IsFixedHeight()) {
				if(IsIE) {
					if(IsFixedWidth())
						writer.AddStyleAttribute("overflow-x", "hidden");
					if(IsFixedHeight())
						writer.AddStyleAttribute("overflow-y", "hidden");
				} else {
					writer.AddStyleAttribute("overflow", "hidden");
				}
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, GetClientHeight().ToString());
				writer.RenderBeginTag(HtmlTextWriterTag.Div);

				writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
				writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
				GetButtonStyle().AddClassAttributesToRenderInnerElements(writer, this);
				GetButtonStyle().AddFontAttributesToRender(writer, this);
				writer.RenderBeginTag(HtmlTextWriterTag.Table);
				writer.RenderBeginTag(HtmlTextWriterTag.Tr);
				GetButtonStyle().AddTableItemStyleAttributesToRender(writer, this);
				// When ellipsis is on, the padding is skipped here and applied to the span
				// instead, so it is not applied twice.
				if(Text != "" && UseTextPadding() && !IsEndEllipsis())
					RenderTextPadding(writer);
				writer.RenderBeginTag(HtmlTextWriterTag.Td);
				}

				// Any child controls, such as the added template container, are rendered in place
				// of the image and text.
				if(Controls.Count > 0)
					RenderContents(writer);
				else {
					// The span clips the text to the client width with an ellipsis. It is opened
					// only when there is text and ellipsis is active, matching the close after the
					// text.
					if(Text != "" && IsEndEllipsis()) {
						if(UseTextPadding()) RenderTextPadding(writer);
						writer.AddStyleAttribute(HtmlTextWriterStyle.Width, GetClientWidth().ToString());
						writer.AddStyleAttribute("overflow", "hidden");
						writer.AddStyleAttribute("text-overflow", "ellipsis");
						writer.RenderBeginTag(HtmlTextWriterTag.Span);
					}
					// The image margin is used only when text follows and padding is in effect. A
					// hidden image keeps its layout space through visibility hidden instead of
					// being omitted.
					if(ImageUrl != "") {
						writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
						writer.AddAttribute("src", ImageUrl);
						if(Text != "" && UseTextPadding())
							writer.AddStyleAttribute("margin-right", ImagePadding.ToString());
						if(ImageVisible) 
							writer.AddAttribute("ondragstart", LFControlDragStartProcName);
						else
							writer.AddStyleAttribute("visibility", "hidden");
						writer.RenderBeginTag(HtmlTextWriterTag.Img);
						writer.RenderEndTag(); // </img>
					}
					if(Text != "") {
						// Text passes through GetValueHTMLRepresentation, controlled by
						// EnableHtmlTagsInText. UseSpaceIndents adds two spaces on each side
						// before ReplaceSpaces.
						string text = Utils.GetValueHTMLRepresentation(Text, EnableHtmlTagsInText);
						if(UseSpaceIndents) text = Utils.ReplaceSpaces("  " + text + "  ");
						writer.Write(text);
					}
					if(Text != "" && IsEndEllipsis())
						writer.RenderEndTag(); // </span>
				}
				// Closes the inner td, tr, table and div in reverse order of the fixed-size
				// openings.
				if(IsFixedWidth() || IsFixedHeight()) {
					writer.RenderEndTag(); // </td>
					writer.RenderEndTag(); // </tr>
					writer.RenderEndTag(); // </table>
					writer.RenderEndTag(); // </div>
				}
				writer.RenderEndTag(); // </td>
			} else {
				RenderContents(writer);
			}
			// Closes the tr, tbody and table opened for every render style except None, then the
			// outer td for Td and TdWithMargin.
			if(renderStyle != LookAndFeelButtonRenderStyle.None) {
				writer.RenderEndTag(); // </tr>
				writer.RenderEndTag(); // </tbody>
				writer.RenderEndTag(); // </table>
			}
			if(renderStyle == LookAndFeelButtonRenderStyle.Td || renderStyle == LookAndFeelButtonRenderStyle.TdWithMargin)
				writer.RenderEndTag(); // </td>
		}
	}
	#endregion
}
