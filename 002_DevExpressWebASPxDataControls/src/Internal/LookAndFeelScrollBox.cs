/*
 * Base for scrolling editors: it builds a one-row table whose first cell hosts the scrolled
 * content and whose second cell is a custom scrollbar. CreateControlHierarchy creates the host
 * cell, an optional div inside it and the scrollbar. PrepareControlHierarchy then sets their ids,
 * sizes and links, and Render wraps them in the table. RegisterScripts uses ScrollBar, so
 * CreateControlHierarchy must run first.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
namespace DevExpress.Web.ASPxDataControls.Internal {
	public class LookAndFeelScrollBox: LookAndFeelEditorBase {
		private bool dropDown = false;
		private LookAndFeelScrollBar scrollBar = null;
		private WebControl scrollableContainerHost = null;
		private WebControl scrollableContainer = null;
		public bool DropDown {get{ return dropDown;} set {dropDown = value;}}
		public LookAndFeelScrollBar ScrollBar { get { return scrollBar;}}
		public WebControl ScrollableContainerHost { get { return scrollableContainerHost;}}
		public WebControl ScrollableContainer { get { return scrollableContainer;}}
		public LookAndFeelScrollBox(ASPxWebControl owner) : base(owner) {}

		/// <summary>
		/// Copies the LookAndFeel popup style first, when there is one, and PopupStyle second, so
		/// PopupStyle is applied last.
		/// </summary>
		public LookAndFeelStyle GetPopupStyle() {
			LookAndFeelStyle style = new LookAndFeelStyle();
			if (LookAndFeel != null )
				style.CopyFrom(LookAndFeel.GetActualPopupStyle(Owner));
			style.CopyFrom(PopupStyle);
			return style;
		}

		/// <summary>
		/// DropDown switches the style used for rendering and sizing from the editor style to the
		/// popup style.
		/// </summary>
		protected LookAndFeelStyle GetRenderStyle() {
			if (DropDown)
				return GetPopupStyle();
			else return GetEditorStyle();
		}

		protected internal override void RegisterScripts(Page page) {
			ScriptsRegistrator.RegisterLookAndFeelScrollBoxScripts(page, GetScriptFilesPath());
			ScrollBar.RegisterScripts(page);
		}
		
		public override void CreateControlHierarchy() {
			scrollableContainerHost = new WebControl(HtmlTextWriterTag.Td);
			Controls.Add(scrollableContainerHost);
			if (NeedScrollableContainer()) {
				scrollableContainer = new WebControl(HtmlTextWriterTag.Div);
				scrollableContainerHost.Controls.Add(scrollableContainer);
			} else scrollableContainer = null;
			scrollBar = new LookAndFeelScrollBar(Owner, LookAndFeelScrollBarRenderStyle.Td);
			Controls.Add(scrollBar);
			scrollBar.CreateControlHierarchy();
		}

		public override void PrepareControlHierarchy() {
			if (ScrollableContainerHost != null) {
				ScrollableContainerHost.Attributes.Add("width", "3000");
				ScrollableContainerHost.Attributes.Add("valign", "top");
			}
			if (ScrollableContainer != null) {
				ScrollableContainer.Attributes.Add("id", GetScrollableID());
				ScrollableContainer.Style.Add("height", "100%");
				ScrollableContainer.Style.Add("overflow", "hidden");
			}
			if (ScrollBar != null) {
				ScrollBar.RegisterID = GetScrollBarRegisterID();
				ScrollBar.Enabled = Enabled;
				// With a Height set, a drop-down passes that Height as is, while a plain box
				// passes the editor style's client height for it; with no Height the bar fills
				// 100%.
				if (!Height.IsEmpty)
					ScrollBar.Height = DropDown ? Height : GetRenderStyle().GetClientHeight(Height);
				else ScrollBar.Height = new Unit(100, UnitType.Percentage);
				ScrollBar.Width = ScrollBarSize;
				// Points the scrollbar at the element it scrolls, so this ID must match the one
				// that element renders with.
				ScrollBar.ScrollableID = GetScrollableID();
				ScrollBar.StorePosition = false;
				ScrollBar.PrepareControlHierarchy();
			}
		}

		protected override void Render(HtmlTextWriterEx writer) {
			base.Render(writer);
			if (RenderID != "") writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
			if (!Enabled) writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if (ToolTip != "") writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString());
			if (!Height.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Height, Height.ToString());
			// In drop-down mode the table gets no style attributes of its own.
			if (!DropDown) {
				RenderStyleAttributes(writer);
				GetRenderStyle().AddStyleAttributesToRender(writer, this);
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
			writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
			if (OnMouseUp != "") writer.AddAttribute("onmouseup", OnMouseUp);
			if (OnMouseDown != "") writer.AddAttribute("onmousedown", OnMouseDown);
			if (CanFocus) {
				if (OnFocus != "") writer.AddAttribute("onfocus",OnFocus);
				if (OnBlur != "") writer.AddAttribute("onblur", OnBlur);
				if (AccessKey != "") writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
				// Tabindex, focus handlers and access key are written only when CanFocus is true.
				if (TabIndex >= 0) writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Table);
			writer.AddAttribute(HtmlTextWriterAttribute.Class, "LFScrollBox");
			// The tbody carries the register ID, while the outer table carries RenderID.
			writer.AddAttribute(HtmlTextWriterAttribute.Id, GetRegisterID());
			writer.RenderBeginTag(HtmlTextWriterTag.Tbody);
			writer.RenderBeginTag(HtmlTextWriterTag.Tr);
			RenderContents(writer);
			writer.RenderEndTag();
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		/// <summary>
		/// For register ID "SB1" this gives "SB1Scrollable", and GetScrollBarRegisterID gives
		/// "SB1SB".
		/// </summary>
		protected virtual string GetScrollableID() {
			return GetRegisterID() + "Scrollable";
		}
		
		protected string GetScrollBarRegisterID() {
			return GetRegisterID() + "SB";
		}
		
		protected virtual bool NeedScrollableContainer() {
			return true;
		}
	}
}
