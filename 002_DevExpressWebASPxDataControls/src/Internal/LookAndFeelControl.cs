/*
 * Base for the internal parts drawn inside an owning ASPxWebControl. When an owner is set, page,
 * paths, culture and visibility come from it. The protected image, size and color properties read
 * the owner's actual element settings and fall back to fixed defaults when there is no owner,
 * UseOwnerLookAndFeel is off, or no settings are returned. At pre-render, subclasses fill the
 * PrepareControlHierarchy and RegisterScripts hooks, in that order.
 */
using System;
using System.Configuration;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using DevExpress.Web;

using DevExpress.Web.ASPxDataControls.Design;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls.Internal {
	[ToolboxItem(false)]
	public class LookAndFeelControl : ASPxWebControlBase {
		/// <summary>
		/// May be null. Every owner-based override checks for null and falls back to the base
		/// behaviour.
		/// </summary>
		private ASPxWebControl owner = null;
		/// <summary>
		/// Each style object is created when the control is created. Subclasses and callers may
		/// swap one out through the matching setter.
		/// </summary>
		private LookAndFeelButtonStyle buttonStyle = new LookAndFeelButtonStyle();
		private LookAndFeelStyle editorStyle = new LookAndFeelStyle();
		private LookAndFeelStyle labelStyle = new LookAndFeelStyle();
		private LookAndFeelStyle popupStyle = new LookAndFeelStyle();
		private LookAndFeelButtonStyle scrollBarButtonStyle = new LookAndFeelButtonStyle();
		private bool enableHtmlTagsInText = false;
		private string renderID = "";
		private string registerID = "";
		/// <summary>
		/// On by default, so the owner's LookAndFeel is used unless this is switched off.
		/// </summary>
		private bool useOwnerLookAndFeel = true;
		private bool useOwnerStyleAttributes = false;

		protected const string LFControlDragStartProcName = "return OnDS(this);";
		protected const string LFControlSelectStartProcName = "return OnSS(event);";

		public LookAndFeelControl(ASPxWebControl owner) { this.owner = owner; }

		public LookAndFeel LookAndFeel { 
			// Null when there is no owner or when UseOwnerLookAndFeel is false. Every element
			// getter below then uses its fallback.
			get { return Owner != null && UseOwnerLookAndFeel ? ((ILookAndFeelOwner)Owner).GetLookAndFeel() : null; }
		}

		public LookAndFeelButtonStyle ButtonStyle { 
			get { return buttonStyle; }
			set { buttonStyle = value; }
		}
		public LookAndFeelStyle EditorStyle { 
			get { return editorStyle; } 
			set { editorStyle = value; }
		}
		public LookAndFeelStyle LabelStyle { 
			get { return labelStyle; } 
			set { labelStyle = value; }
		}
		public LookAndFeelStyle PopupStyle { 
			get { return popupStyle; } 
			set { popupStyle = value; }
		}
		public LookAndFeelButtonStyle ScrollBarButtonStyle { 
			get { return scrollBarButtonStyle; } 
			set { scrollBarButtonStyle = value; }
		}

		public ASPxWebControl Owner { get { return owner; } }
		/// <summary>
		/// Hides the inherited ID with a getter only, so code typed as this class cannot assign ID.
		/// </summary>
		public string ID { get { return base.ID; } }
		public bool EnableHtmlTagsInText { 
			get { return enableHtmlTagsInText; } 
			set { enableHtmlTagsInText = value; }
		}
		public string RenderID { 
			get { return renderID; } 
			set { renderID = value; }
		}
		public string RegisterID { 
			get { return registerID; }
			set { registerID = value; }
		}
		public bool UseOwnerLookAndFeel { 
			get { return useOwnerLookAndFeel; } 
			set { useOwnerLookAndFeel = value; }
		}
		public bool UseOwnerStyleAttributes { 
			get { return useOwnerStyleAttributes; } 
			set { useOwnerStyleAttributes = value; }
		}

		protected string EmptyImageUrl { get { return GetImageFullName("1x1.gif", "1x1.gif", false); } }
		/// <summary>
		/// With no owner LookAndFeel, or no element settings, the name passed on is
		/// "edtDropDown.gif". The default file name is also passed separately to GetImageFullName.
		/// </summary>
		protected string DropDownImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownImageUrl : "edtDropDown.gif";
				return GetImageFullName(imageUrl, "edtDropDown.gif", false); 
			}
		}
		protected string ScrollBarBackImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollBarBackImageUrl : "edtScrollBack.gif";
				return GetImageFullName(imageUrl, "edtScrollBack.gif", false); 
			}
		}
		protected Color ScrollBarBackColor { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarBackColor : Color.Empty;
			}
		}
		protected string ScrollUpImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpImageUrl : "edtScrollUp.gif";
				return GetImageFullName(imageUrl, "edtScrollUp.gif", false); 
			}
		}
		protected string ScrollDownImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownImageUrl : "edtScrollDown.gif";
				return GetImageFullName(imageUrl, "edtScrollDown.gif", false); 
			}
		}
		protected string ScrollLeftImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftImageUrl : "edtScrollLeft.gif";
				return GetImageFullName(imageUrl, "edtScrollLeft.gif", false); 
			}
		}
		protected string ScrollRightImageUrl { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightImageUrl : "edtScrollRight.gif";
				return GetImageFullName(imageUrl, "edtScrollRight.gif", false); 
			}
		}
		/// <summary>
		/// The hot-track and pressed images fall back to "", so with no settings an empty name and
		/// an empty default are passed on.
		/// </summary>
		protected string DropDownHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollUpHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollDownHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollLeftHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollRightHotTrackImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightHotTrackImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string DropDownPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.DropDownPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollUpPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollUpPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollDownPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollDownPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollLeftPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollLeftPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		protected string ScrollRightPressedImageUrl {
			get {
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				string imageUrl = obj != null ? obj.ScrollRightPressedImageUrl : "";
				return GetImageFullName(imageUrl, "", false);
			}
		}
		/// <summary>
		/// With no element settings, the drop-down button and the scroll bar each default to 16
		/// pixels and the scroll-bar margin to 0.
		/// </summary>
		protected Unit DropDownButtonWidth { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.DropDownButtonWidth : Unit.Pixel(16);
			}
		}
		protected Unit ScrollBarSize { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarSize : Unit.Pixel(16);
			}
		}
		protected int ScrollBarMargin { 
			get { 
				LookAndFeelElementsSettings obj = LookAndFeel != null ? LookAndFeel.GetActualElementsSettings() : null;
				return obj != null ? obj.ScrollBarMargin : 0;
			}
		}

		#region Core
		/// <summary>
		/// An owned part uses its owner's PageInternal rather than its own Page.
		/// </summary>
		protected override Page GetPage() { return Owner == null ? Page : Owner.PageInternal; }
		protected internal override string GetVirtualScriptFilesPath() {
			return Owner == null ? base.GetVirtualScriptFilesPath() : Owner.GetVirtualScriptFilesPath();
		}
		protected internal override string GetVirtualImageFilesPath() {
			return Owner == null ? base.GetVirtualImageFilesPath() : Owner.GetVirtualImageFilesPath();
		}
		protected internal override CultureInfo GetCurrentCulture() {
			return Owner == null ? base.GetCurrentCulture() : Owner.GetCurrentCulture();
		}
		public override bool IsVisible() {
			return Owner == null ? base.IsVisible() : Owner.IsVisible();
		}

		/// <summary>
		/// Parts may render without server-form verification.
		/// </summary>
		protected internal override bool NeedVerifyRenderingInServerForm() {
			return false;
		}

		/// <summary>
		/// For register ID "grid1" these give "grid1S", "grid1HS" and "grid1PS".
		/// </summary>
		public static string GetStyleRegisterID(string registerID) { return registerID + "S"; }
		public static string GetHotTrackedStyleRegisterID(string registerID) { return registerID + "HS"; }
		public static string GetPressedStyleRegisterID(string registerID) { return registerID + "PS"; }
		/// <summary>
		/// Joins the creation script for every entry in Hashtable key order, which is unspecified.
		/// Each value must be a LookAndFeelStyle or the cast throws. Nothing is registered when the
		/// table is empty.
		/// </summary>
		public static void RegisterStylesStartupScript(Page page, string name, Hashtable styles) {
			string script = "";
			foreach(string styleName in styles.Keys) {
				script += Utils.GetCreateLookAndFeelStyleScript((LookAndFeelStyle)styles[styleName], styleName);				
			}
			if(script != "") ScriptsRegistrator.RegisterStartupScript(page, name, Utils.MakeJavascript(script));
		}

		/// <summary>
		/// An explicit RegisterID wins. An empty one falls back to the control's UniqueID.
		/// </summary>
		public string GetRegisterID() {
			return RegisterID != "" ? registerID : this.UniqueID;
		}

		protected internal virtual void RegisterScripts(Page page) { }
		public virtual void CreateControlHierarchy() { }
		public virtual void PrepareControlHierarchy() { }

		protected override void OnPreRenderInternal(EventArgs e) {
			base.OnPreRenderInternal(e);
			// The hierarchy is prepared before scripts are registered, so RegisterScripts sees the
			// prepared state. The page passed to it is this.Page, not GetPage().
			PrepareControlHierarchy();
			RegisterScripts(this.Page);
		}

		/// <summary>
		/// Emits no markup itself. At design time it only prepares the hierarchy, since pre-render
		/// may not have done so.
		/// </summary>
		protected override void Render(HtmlTextWriterEx writer) {
			if(DesignTime)
				PrepareControlHierarchy();
		}

		/// <summary>
		/// Copies each inline style entry of the owner into the writer only when
		/// UseOwnerStyleAttributes is on. The attributes apply to the next tag the writer begins.
		/// </summary>
		protected void RenderStyleAttributes(HtmlTextWriter writer) {
			if(Owner != null && UseOwnerStyleAttributes) {
				foreach(string style in Owner.Style.Keys)
					writer.AddStyleAttribute(style, Owner.Style[style]);
			}
		}
		#endregion
	}
}
