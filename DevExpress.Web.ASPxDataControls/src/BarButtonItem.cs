/*
 * Defines a bar item that renders as a button and can also build a text editor or a drop-down
 * list, in either a styled or a plain HTML form. Six static tables, each read at position
 * (int)ButtonType, give a button type its default client id, image property, tooltip property,
 * client handler and which data source kinds support it. Create methods add the controls to a
 * parent, and the matching Prepare methods then copy ids, sizes, images and handler calls onto
 * them. After a postback, the Get...Value methods read the posted editor or list values back by
 * the same ids the Prepare methods wrote, and the view state also carries a compiled template so
 * it can be rebuilt.
 */
namespace DevExpress.Web.ASPxDataControls {
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Data.Common;
	using System.Web;
	using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using DevExpress.Web.ASPxDataControls.Internal;
	using DevExpress.Web.ASPxDataControls.Design;

	/// <summary>
	/// A button-type bar item whose look, ids and client handlers come from its ButtonType unless
	/// overridden per item.
	/// </summary>
	public class BarButtonItem : BarItem {
		ITemplate buttonTemplate = null;
		/// <summary>
		/// Controls this item may render; every Prepare method accepts null and skips it, so an
		/// unset field leaves that part out.
		/// </summary>
		protected ASPxBarButtonCell fTemplateContainer = null;
		protected TableCell fItemCell = null;
		protected LookAndFeelButton fButton = null;
		protected LookAndFeelEditor fEditor = null;
		protected LookAndFeelComboBox fComboBox = null;
		protected WebControl fNativeEditor = null;
		protected WebControl fNativeComboBox = null;
		/// <summary>
		/// All six tables below have 19 entries, and entry i of each belongs to the same button
		/// type, so adding a type means extending every table at the same position.
		/// </summary>
		static string[] buttonDefaultId = {
			"NFB", "NPPB", "NPB", "NCPSB", "NNB", "NNPB", "NLB", "NPIB", "NGTPB", "NSPB",
			"NIB", "NAB", "NEB", "NDB", "NRB", "NPCB", "NCEB", "NSRB", "NCB" };
		/// <summary>
		/// Names of properties on Bar.ButtonImages; the hot-track and pressed lookups append
		/// "HotTrack" or "Pressed" to the same name.
		/// </summary>
		static string[] buttonDefaultImageUrlProp = {
			"ImgBBFirst", "ImgBBPrevPage", "ImgBBPrev", "ImgBBChangePageSize", "ImgBBNext", "ImgBBNextPage", "ImgBBLast", "",
			"ImgBBGoToPage", "", "ImgBBInsert", "ImgBBAppend", "ImgBBEdit", "ImgBBDelete", "ImgBBRefresh", "ImgBBPost",
			"ImgBBCancel", "ImgBBSearch", "" };
		/// <summary>
		/// Names of properties on Bar.ButtonToolTips, used only when the item's own ToolTip is
		/// empty.
		/// </summary>
		static string[] buttonDefaultToolTipProc = {
			"ToolTipFirstRow", "ToolTipPreviousPage", "ToolTipPreviousRow", "ToolTipChangePageSize", "ToolTipNextRow", "ToolTipNextPage", "ToolTipLastRow", "ToolTipPageIndex",
			"ToolTipGoToPage", "", "ToolTipInsertRow", "ToolTipAppendRow", "ToolTipEditRow", "ToolTipDeleteRow", "ToolTipRefresh", "ToolTipPostChanges",
			"ToolTipCancelChanges", "ToolTipSearch", "" };
		/// <summary>
		/// Client function names; GetProcName wraps the selected one in a call that passes the
		/// event, the bar id and the item index.
		/// </summary>
		static string[] buttonDefaultProcName = {
			"OnDNFirstCl", "OnDNPrevPageCl", "OnDNPrevCl", "OnDNChPSCl", "OnDNNextCl", "OnDNNextPageCl", "OnDNLastCl", "OnDNGoToPageIndCl",
			"OnDNGoToPageCl", "OnDNSelPgCh", "OnDNInsCl", "OnDNAppCl", "OnDNEditCl", "OnDNDelCl", "OnDNRefreshCl", "OnDNPostCl",
			"OnDNCancelCl", "OnDNSrchCl", "OnDNCustom" };
		/// <summary>
		/// Whether the type is supported when Navigatable is set; the next table does the same for
		/// NavigatableEx, and IsSupported accepts a type if either matching table allows it.
		/// </summary>
		static bool[] buttonSupportNavigatable = {
			true, false, true, false, true, false, true, false, false, false,
			true, true, true, true, true, true, true, true, true, };
		static bool[] buttonSupportNavigatableEx = {
			false, true, false, true, false, true, false, true, true, true,
			false, false, false, false, false, false, false, false, true };
		
		[ 
		Browsable(false), 	
		PersistenceMode(PersistenceMode.InnerProperty), DefaultValue(null), ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden), 
		TemplateContainer(typeof(ASPxBarButtonCell)) ]
		public virtual ITemplate ButtonTemplate { 
			get { return buttonTemplate; }
			// Tells the bar its control tree changed, so a new template is used the next time the
			// hierarchy is built.
			set {	
				buttonTemplate = value; 
				if (Bar != null) Bar.ControlsHierarchChanged(); 
			}	
		}
		[ DefaultValue(BarButtonType.Custom), Browsable(false) ]
		public BarButtonType ButtonType {
			get {
				object result = ViewState["ButtonType"]; 
				return (result != null) ? (BarButtonType)result : BarButtonType.Custom; 
			}
			set { 
				// Writes are ignored once the owning bar is initialized, so the type can only be
				// set before that, for example through the constructor.
				if ((Bar == null) || !Bar.Initialized)
					ViewState["ButtonType"] = value; 
			}
		}
		[ 
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(""), 
		Description("Gets or sets the path to the image displayed by the bar button when it is in the normal state."), 
		NotifyParentProperty(true)
		]
		public string ImageUrl {
			get { 
				object result = ViewState["ImageUrl"];
				return (result != null) ? (string)result : ""; 
			}
			set { 
				// Empty input stores null rather than "", and the getter then falls back to "",
				// which makes GetImageUrl use the type's default image.
				if (value != "") ViewState["ImageUrl"] = value;
				else ViewState["ImageUrl"] = null;
			}
		}
		[ 
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(""), 
		Description("Gets or sets the path to the image displayed by the bar button when it is in the hot-tracked state."), 
		NotifyParentProperty(true)
		]
		public string ImageHotTrackUrl {
			get { 
				object result = ViewState["ImageHotTrackUrl"];
				return (result != null) ? (string)result : ""; 
			}
			set { 
				if (value != "") ViewState["ImageHotTrackUrl"] = value;
				else ViewState["ImageHotTrackUrl"] = null;
			}
		}
		[ 
		Editor(typeof(ImageUrlEditor), typeof(System.Drawing.Design.UITypeEditor)), DefaultValue(""), 
		Description("Gets or sets the path to the image displayed by the bar button when it is in the pressed state."), 
		NotifyParentProperty(true)
		]
		public string ImagePressedUrl {
			get { 
				object result = ViewState["ImagePressedUrl"];
				return (result != null) ? (string)result : ""; 
			}
			set { 
				if (value != "") ViewState["ImagePressedUrl"] = value;
				else ViewState["ImagePressedUrl"] = null;
			}
		}
		public BarButtonItem() : base() { }
		public BarButtonItem(BarButtonType buttonType) : this() {
			ButtonType = buttonType;
		}
		/// <summary>
		/// Copies this class's image and template settings only when the source is a BarButtonItem,
		/// then always lets the base class copy the shared settings.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if (source is BarButtonItem) {
				ButtonTemplate = (source as BarButtonItem).ButtonTemplate;
				ImageUrl = (source as BarButtonItem).ImageUrl;
				ImageHotTrackUrl = (source as BarButtonItem).ImageHotTrackUrl;
				ImagePressedUrl = (source as BarButtonItem).ImagePressedUrl;
			}
			base.Assign(source);
		}
		public override string ToString() {
			// Falls back from Name to Text to the enum name; the last step indexes Enum.GetNames
			// by the numeric ButtonType, which matches only when the enum's values run from zero
			// without gaps.
			if (Name != "") return Name;
			else
				if (Text != "") return Text;
			string[] buttonTypes = Enum.GetNames(typeof(BarButtonType));
			return buttonTypes[(int)ButtonType];
		}
		protected internal override string CreateItemStartupScript(string localVarName) {
			string result = base.CreateItemStartupScript(localVarName);
			// For client-side rendering, appends a call such as bar.AddBarItem("<type>", "<name>",
			// 3, "<default id>", true); where Visible is lowercased so it reads as a script
			// boolean.
			if (IsClientSideRender())
				result += string.Format("{0}.AddBarItem(\"{1}\", \"{2}\", {3}, \"{4}\", {5});\n", 
					localVarName, ButtonType.ToString(), Name, Index, GetDefaultId(ButtonType), Visible.ToString().ToLower());
			return result;
		}
		protected override bool IsSupported() {
			// Four checks must all pass once a Bar exists: with no data source any type passes;
			// with Navigatable or NavigatableEx set the type's table entry must allow it; and
			// DeleteRow, InsertRow, AppendRow and EditRow each also need the matching Allow flag
			// with ReadOnly off. For example, with only Navigatable set, the type at position 1
			// fails because buttonSupportNavigatable[1] is false.
			if ((Bar != null) &&
				(((Navigatable == null) && (NavigatableEx == null)) ||
				 ((Navigatable != null) && buttonSupportNavigatable[(int)ButtonType]) ||
				 ((NavigatableEx != null) && buttonSupportNavigatableEx[(int)ButtonType])) &&
				((ButtonType != BarButtonType.DeleteRow) ||
				 (Navigatable == null) || (Navigatable.AllowDelete && !Navigatable.ReadOnly)) &&
				((ButtonType != BarButtonType.InsertRow) ||
				 (Navigatable == null) || (Navigatable.AllowInsert && !Navigatable.ReadOnly)) &&
				((ButtonType != BarButtonType.AppendRow) ||
				 (Navigatable == null) || (Navigatable.AllowAppend && !Navigatable.ReadOnly)) &&
				 ((ButtonType != BarButtonType.EditRow) ||
				  (Navigatable == null) || (Navigatable.AllowEdit && !Navigatable.ReadOnly))) {
				return true;
			}
			else return false;
		}
		protected virtual void CreateCell(WebControl parentControl, ref TableCell cell)  {
			cell = new TableCell();
			parentControl.Controls.Add(cell);
		}
		protected virtual void CreateButton(WebControl parentControl, ref LookAndFeelButton button, ref ASPxBarButtonCell templateContainer) {
			CreateButton(parentControl, ref button, ref templateContainer, -1);
		}
		/// <summary>
		/// With a template (the item's own or the bar's), the template fills a container that is
		/// either wrapped in a styled button or added directly; without one, a plain styled button
		/// is built. buttonIndex is passed only to the container factory, and -1 is used by the
		/// shorter overload.
		/// </summary>
		protected virtual void CreateButton(WebControl parentControl, ref LookAndFeelButton button, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
			ITemplate template = GetTemplate();
			if (template != null) {
				CreateTemplateContainer(parentControl, ref templateContainer, buttonIndex);
				template.InstantiateIn(templateContainer);
				// When templates are wrapped in buttons, the button takes over id, size and click
				// handling, which is why PrepareTemplateContainer does nothing in that case.
				if (Bar.InstantiateTemplatesInButtons) {
					button = new LookAndFeelButton(Bar, templateContainer, LookAndFeelButtonRenderStyle.Table);
					parentControl.Controls.Add(button);
					button.CreateControlHierarchy();
				}
				else parentControl.Controls.Add(templateContainer);
			}
			else {
				button = new LookAndFeelButton(Bar, LookAndFeelButtonRenderStyle.Table);
				parentControl.Controls.Add(button);
				button.CreateControlHierarchy();
			}
		}
		protected virtual void CreateTemplateContainer(WebControl parentControl, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
			templateContainer = Bar.CreateButtonTemplateContainer(ButtonType, GetImageUrl(), Text,
				GetWidth(), GetHeight(), buttonIndex);
		}
		protected virtual void CreateEditor(WebControl parentControl, ref LookAndFeelEditor editor)  {
			editor = new LookAndFeelEditor(Bar, LookAndFeelEditorRenderStyle.Table);
			parentControl.Controls.Add(editor);
			editor.CreateControlHierarchy();
		}
		protected virtual void CreateNativeEditor(WebControl parentControl, ref WebControl editor)  {
			editor = new WebControl(HtmlTextWriterTag.Input);
			parentControl.Controls.Add(editor);
		}
		protected virtual void CreateDropDownList(WebControl parentControl, ref LookAndFeelComboBox comboBox)  {
			comboBox = new LookAndFeelComboBox(Bar);
			parentControl.Controls.Add(comboBox);
			comboBox.CreateControlHierarchy();
		}
		protected virtual void CreateNativeDropDownList(WebControl parentControl, ref WebControl comboBox)  {
			comboBox = new WebControl(HtmlTextWriterTag.Select);
			parentControl.Controls.Add(comboBox);
		}
		
		
		/// <summary>
		/// Hides rather than removes the cell, so the item's position among the bar's cells stays
		/// the same.
		/// </summary>
		protected virtual void PrepareCell(TableCell cell)  {
			if ((cell != null) && !GetDisplay()) 
				cell.Style.Add("display", "none");
		}
		/// <summary>
		/// Ids, images, tooltip and click handler all derive from ButtonType, Index and the bar id;
		/// PrepareControlHierarchy runs last so the button sees every value set above it.
		/// </summary>
		protected virtual void PrepareButton(LookAndFeelButton button)  {
			if (button != null) {
				button.RenderID = GetId();
				// All buttons of one bar share this register id, unlike RenderID, which is unique
				// per item.
				button.RegisterID = GetBarId() + "Btn";
				button.Enabled = Bar.Enabled;
				button.Height = GetHeight();
				button.Width = GetWidth();
				button.ImageUrl = GetImageUrl();
				button.ImageHotTrackUrl = GetImageHotTrackUrl();
				button.ImagePressedUrl = GetImagePressedUrl();
				button.Text = Text;
				button.ImagePadding = 2;
				button.TextPaddingLeft = 2;
				button.TextPaddingRight = 2;
				button.ToolTip = GetToolTip();
				button.OnClick = GetProcName();
				button.PrepareControlHierarchy();
			}
		}
		protected virtual void PrepareTemplateContainer(ASPxBarButtonCell templateContainer)  {
			// Sets plain HTML attributes only when the container is rendered on its own, since a
			// wrapping button already carries these values.
			if ((templateContainer != null) && !Bar.InstantiateTemplatesInButtons) {
				templateContainer.Attributes.Add("id", GetId());
				templateContainer.Attributes.Add("height", GetHeight().ToString());
				templateContainer.Attributes.Add("width", GetWidth().ToString());
				templateContainer.Attributes.Add("onclick", GetProcName());
				templateContainer.Attributes.Add("title", GetToolTip());
				if (!GetDisplay()) 
					templateContainer.Style.Add("display", "none");
			}
		}
		protected virtual void PrepareEditor(LookAndFeelEditor editor)  {
			if (editor != null) {
				// The editor's input id and name are the same, so the posted value can be read
				// back by GetEditorId in the Get...Value methods.
				editor.InputID = GetEditorId();
				editor.InputName = GetEditorId();
				editor.RegisterID = GetBarId() + "Edt";
				editor.Width = GetEditorWidth();
				GetHeight();
				editor.Height = GetHeight();
				// Handlers are attached only when the matching Get...ProcName is non-empty; the
				// base versions all return "", so a derived item must override them to wire
				// events.
				if (GetEditorBlurProcName() != "") editor.OnBlur = GetEditorBlurProcName();
				if (GetEditorFocusProcName() != "") editor.OnFocus = GetEditorFocusProcName();
				if (GetEditorKeyPressProc() != "") editor.OnKeyDown = GetEditorKeyPressProc();
				editor.Enabled = GetEditorEnabled();
				editor.Text = GetEditorText();
				editor.ToolTip = GetEditorToolTip();
				editor.PrepareControlHierarchy();
			}
		}
		/// <summary>
		/// Plain HTML variant of PrepareEditor: the same ids and handlers as attributes, with the
		/// bar's actual editor style copied in because there is no styled wrapper.
		/// </summary>
		protected virtual void PrepareNativeEditor(WebControl editor)  {
			if (editor != null) {
				editor.Attributes.Add("id", GetEditorId());
				editor.Attributes.Add("name", GetEditorId());
				editor.ControlStyle.CopyFrom(Bar.LookAndFeel.GetActualEditorStyle(Bar));
				editor.Style.Add("width", GetEditorWidth().ToString());
				editor.Style.Add("height", GetHeight().ToString());
				if (GetEditorBlurProcName() != "") editor.Attributes.Add("onblur", GetEditorBlurProcName());
				if (GetEditorFocusProcName() != "") editor.Attributes.Add("onfocus", GetEditorFocusProcName());
				if (GetEditorKeyPressProc() != "") editor.Attributes.Add("onkeydown", GetEditorKeyPressProc());
				// The disabled attribute is added only when the editor is disabled; an enabled
				// editor gets no attribute at all.
				if (!GetEditorEnabled()) editor.Attributes.Add("disabled", GetEditorId());
				editor.Attributes.Add("title", GetEditorToolTip());
				editor.Attributes.Add("value", GetEditorText());
			}
		}
		/// <summary>
		/// Fills the styled combo box from the overridable GetDropDownList... methods; the base
		/// versions give zero items and selected index 0.
		/// </summary>
		protected virtual void PrepareDropDownList(LookAndFeelComboBox comboBox)  {
			if (comboBox != null) {
				comboBox.RenderID = GetDropDownListPopupId();
				comboBox.RegisterID = GetDropDownListPopupRegisterId();
				comboBox.Width = GetDropDownListEditorWidth();
				comboBox.Height = GetHeight();
				comboBox.Enabled = Bar.Enabled;
				comboBox.ToolTip = ToolTip;
				// The range check keeps GetDropDownListItemText within the list; with the base
				// defaults the count is 0, so 0 < 0 fails and the text is left empty.
				if ((0 <= GetDropDownListSelectedIndex()) && (GetDropDownListSelectedIndex() < GetDropDownListItemCount()))
					comboBox.Editor.Text = GetDropDownListItemText(GetDropDownListSelectedIndex());
				else
					comboBox.Editor.Text = "";
				comboBox.Button.ToolTip = ToolTip;
				if (comboBox.PopupContainer != null) {
					comboBox.PopupHeight = GetDropDownListPopupHeight();
					comboBox.PopupWidth = GetDropDownListPopupWidth();
				}
				if (comboBox.ListBox != null) {
					comboBox.ListBox.InputID = GetDropDownListId();
					comboBox.ListBox.InputName = GetDropDownListId();
					// Clears and refills the list on each prepare so the items always match the
					// current overrides.
					comboBox.ListBox.Items.Clear();
					for (int i = 0; i < GetDropDownListItemCount(); i++) {
						EditorListItem item = new EditorListItem();
						item.Text = GetDropDownListItemText(i);
						item.Value = GetDropDownListItemValue(i);
						comboBox.ListBox.Items.Add(item);
					}
					comboBox.ListBox.SelectedIndex = GetDropDownListSelectedIndex();
					if (GetDropDownListChangeProc() != "") comboBox.ListBox.OnChange = GetDropDownListChangeProc();
					if (GetDropDownListFocusProc() != "") comboBox.OnFocus = GetDropDownListFocusProc();
					if (GetDropDownListBlurProc() != "") comboBox.OnBlur = GetDropDownListBlurProc();
					if (GetDropDownListMouseDownProc() != "") comboBox.OnMouseDown = GetDropDownListMouseDownProc();
					if (GetDropDownListMouseUpProc() != "") comboBox.OnMouseUp = GetDropDownListMouseUpProc();
				}
				comboBox.PrepareControlHierarchy();
			}
		}
		/// <summary>
		/// Plain select variant: each option's value is its position i rather than
		/// GetDropDownListItemValue(i), so GetSelectPageValue and GetSearchColumnIndexValue parse a
		/// posted position back.
		/// </summary>
		protected virtual void PrepareNativeDropDownList(WebControl comboBox)  {
			if (comboBox != null) {
				comboBox.Attributes.Add("id", GetDropDownListId());
				comboBox.Attributes.Add("name", GetDropDownListId());
				comboBox.Attributes.Add("title", ToolTip);
				comboBox.ControlStyle.CopyFrom(Bar.LookAndFeel.GetActualEditorStyle(Bar));
				comboBox.Style.Add("width", GetDropDownListEditorWidth().ToString());
				comboBox.Style.Add("height", GetHeight().ToString());
				comboBox.Controls.Clear();
				for (int i = 0; i < GetDropDownListItemCount(); i++) {
					WebControl itemOption = new WebControl(HtmlTextWriterTag.Option);
					comboBox.Controls.Add(itemOption);
					itemOption.Attributes.Add("value", i.ToString());
					// Marks only the option whose position equals the selected index; an index
					// outside 0..count-1 marks none.
					if (i == GetDropDownListSelectedIndex()) itemOption.Attributes.Add("selected", "");
					LiteralControl itemText = new LiteralControl(GetDropDownListItemText(i));
					itemOption.Controls.Add(itemText);
				}
				if (GetDropDownListChangeProc() != "") comboBox.Attributes.Add("onchange", GetDropDownListChangeProc());
				if (GetDropDownListFocusProc() != "") comboBox.Attributes.Add("onfocus", GetDropDownListFocusProc());
				if (GetDropDownListBlurProc() != "") comboBox.Attributes.Add("onblur", GetDropDownListBlurProc());
			}
		}
		 /// <summary>
		 /// Binds the template container when one is held in fTemplateContainer; otherwise the call
		 /// does nothing.
		 /// </summary>
		 protected internal override void DataBind()  {
			if (fTemplateContainer != null) fTemplateContainer.DataBind();
		}
		protected string GetDefaultId(BarButtonType buttonType)  {
			return buttonDefaultId[(int)buttonType];
		}
		protected string GetDefaultImageUrl(BarButtonType buttonType)  {
			return GetPropertyStringValue(Bar.ButtonImages, buttonDefaultImageUrlProp[(int)buttonType]);
		}
		protected string GetDefaultImageHotTrackUrl(BarButtonType buttonType)  {
			return GetPropertyStringValue(Bar.ButtonImages, buttonDefaultImageUrlProp[(int)buttonType] + "HotTrack");
		}
		protected string GetDefaultImagePressedUrl(BarButtonType buttonType)  {
			return GetPropertyStringValue(Bar.ButtonImages, buttonDefaultImageUrlProp[(int)buttonType] + "Pressed");
		}
		/// <summary>
		/// Reads the property's declared default instead of its current value, and GetImageUrl
		/// passes it as the fallback for the resolved image.
		/// </summary>
		protected string GetDefaultImageUrlConstant(BarButtonType buttonType)  {
			return GetPropertyStringDefaultValue(Bar.ButtonImages, buttonDefaultImageUrlProp[(int)buttonType]);
		}
		protected string GetDefaultToolTip(BarButtonType buttonType)  {
			return GetPropertyStringValue(Bar.ButtonToolTips, buttonDefaultToolTipProc[(int)buttonType]);
		}
		protected string GetDefaultProcName(BarButtonType buttonType)  {
			return buttonDefaultProcName[(int)buttonType];
		}
		/// <summary>
		/// For example, bar id "B1", a type whose default id is "X" and Index 3 give "B1X3"; the
		/// editor, list and popup ids add a suffix to this value.
		/// </summary>
		protected override string GetId()  {
			return GetBarId() + GetDefaultId(ButtonType) + Index.ToString();
		}
		protected override string GetToolTip()  {
			if (ToolTip != "") return ToolTip;
			return GetDefaultToolTip(ButtonType);
		}
		protected virtual string GetImageUrl() {
			// An image set on the item wins; otherwise the name comes from the bar's ButtonImages,
			// and the bar resolves either one to a full name.
			string imageUrl = (ImageUrl == "") ? GetDefaultImageUrl(ButtonType) : ImageUrl;
			return Bar.GetImageFullName(imageUrl, GetDefaultImageUrlConstant(ButtonType), false);
		}
		protected virtual string GetImageHotTrackUrl() {
			string imageUrl = (ImageHotTrackUrl == "") ? GetDefaultImageHotTrackUrl(ButtonType) : ImageHotTrackUrl;
			return Bar.GetImageFullName(imageUrl, "", false);
		}
		protected virtual string GetImagePressedUrl() {
			string imageUrl = (ImagePressedUrl == "") ? GetDefaultImagePressedUrl(ButtonType) : ImagePressedUrl;
			return Bar.GetImageFullName(imageUrl, "", false);
		}
		/// <summary>
		/// For example, a handler named F on bar "B1" at index 3 gives F(event, "B1", 3); which is
		/// used as the onclick text.
		/// </summary>
		protected virtual string GetProcName()  {
			return string.Format("{0}(event, \"{1}\", {2});", GetDefaultProcName(ButtonType), GetBarId(), Index);
		}
		/// <summary>
		/// The item's own template comes first, then the bar's; null means a plain button is built.
		/// </summary>
		protected internal override ITemplate GetTemplate()  {
			if (ButtonTemplate != null) return ButtonTemplate;
			if (Bar != null) return Bar.ButtonTemplate;
			return null;
		}
		/// <summary>
		/// Height is taken only from the bar, and is 24 pixels when the bar's value is empty.
		/// </summary>
		protected internal override Unit GetHeight() {
			if (!Bar.ButtonHeight.IsEmpty)
				return Bar.ButtonHeight;
			return Unit.Pixel(24);
		}
		/// <summary>
		/// Width checks the item first, then the bar, and then falls back to 24 pixels.
		/// </summary>
		protected internal override Unit GetWidth()  {
			if (!Width.IsEmpty)
				return Width;
			if (!Bar.ButtonWidth.IsEmpty)
				return Bar.ButtonWidth;
			return Unit.Pixel(24);
		}
		protected virtual string GetEditorKeyPressProc()  {
			return "";
		}
		protected virtual string GetEditorId()  {
			return GetId() + "Edt";
		}
		/// <summary>
		/// The editor is enabled only when a Bar exists and that bar is enabled.
		/// </summary>
		protected virtual bool GetEditorEnabled()  {
			return (Bar != null ) && Bar.Enabled;
		}
		protected virtual string GetEditorText()  {
			return "";
		}
		protected virtual string GetEditorToolTip()  {
			return "";
		}
		protected virtual Unit GetEditorWidth()  {
			return Unit.Pixel(48);
		}
		protected virtual string GetEditorFocusProcName()  {
			return "";
		}
		protected virtual string GetEditorBlurProcName()  {
			return "";
		}
		protected virtual string GetDropDownListId()  {
			return GetId() + "List";
		}
		protected virtual string GetDropDownListPopupId()  {
			return GetId() + "DropDown";
		}
		protected virtual string GetDropDownListPopupRegisterId()  {
			return GetId() + "Popup";
		}
		protected virtual int GetDropDownListItemCount()  {
			return 0;
		}
		protected virtual string GetDropDownListItemText(int index)  {
			return index.ToString();
		}
		protected virtual object GetDropDownListItemValue(int index)  {
			return index;
		}
		protected virtual int GetDropDownListSelectedIndex()  {
			return 0;
		}
		protected virtual string GetDropDownListChangeProc()  {
			return "";
		}
		protected virtual string GetDropDownListFocusProc()  {
			return "";
		}
		protected virtual string GetDropDownListBlurProc()  {
			return "";
		}
		protected virtual string GetDropDownListMouseDownProc()  {
			return "";
		}
		protected virtual string GetDropDownListMouseUpProc()  {
			return "";
		}
		protected virtual Unit GetDropDownListEditorWidth()  {
			return Unit.Pixel(64);
		}
		protected virtual Unit GetDropDownListPopupHeight()  {
			return Unit.Empty;
		}
		protected virtual Unit GetDropDownListPopupWidth()  {
			return Unit.Empty;
		}
		/// <summary>
		/// Returns the posted editor value parsed as an int, or PageSize when nothing was posted
		/// for that id.
		/// </summary>
		internal int GetPageSizeValue()  {
			string result = Bar.GetRequestParam(GetEditorId());
			if ((result != null) && (result != ""))
				return Utils.ParseInt(result);
			else
				return PageSize;
		}
		/// <summary>
		/// Subtracts one from the posted number, so a posted 3 returns 2; without a posted value
		/// CurrentPageIndex is returned unchanged.
		/// </summary>
		internal int GetGoToPageValue() {
			string result = Bar.GetRequestParam(GetEditorId());
			if ((result != null) && (result != ""))
				return Utils.ParseInt(result) - 1;
			else
				return CurrentPageIndex;
		}
		internal int GetSelectPageValue() {
			string result = Bar.GetRequestParam(GetDropDownListId());
			if ((result != null) && (result != ""))
				return Utils.ParseInt(result);
			else
				return CurrentPageIndex;
		}
		/// <summary>
		/// Falls back to 0 rather than to a page index when the list posted nothing.
		/// </summary>
		internal int GetSearchColumnIndexValue() {
			string result = Bar.GetRequestParam(GetDropDownListId());
			if ((result != null) && (result != ""))
				return Utils.ParseInt(result);
			else
				return 0;
		}
		/// <summary>
		/// Returns the posted text as it is, or "" when the request has no such parameter.
		/// </summary>
		internal string GetSearchTextValue() {
			string result = Bar.GetRequestParam(GetEditorId());
			return (result != null) ? result : "";
		}
		protected bool IsNativeLookAndFeel()  {
			// Plain HTML controls are chosen when the look-and-feel is native or when the bar's
			// IsIECore check returns false.
			return (Bar != null) && (Bar.LookAndFeel.IsActualNative() || !Bar.IsIECore());
		}
		/// <summary>
		/// Reads the array written by SaveViewState: slot 0 is the base state, and slot 1, when
		/// present, is a method name on GetTemplateMethodTarget() that is bound as a
		/// BuildTemplateMethod to rebuild the template.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if (state != null) {
				if (state.Length > 0 && state[0] != null)
					base.LoadViewState(state[0]);
				if (state.Length > 1 && state[1] != null) {
					BuildTemplateMethod buildMethod = (BuildTemplateMethod)Delegate.CreateDelegate(typeof(BuildTemplateMethod), GetTemplateMethodTarget(), (string)state[1]);
					// Sets the field directly instead of the ButtonTemplate property, so restoring
					// state does not notify the bar that its hierarchy changed.
					buttonTemplate = new CompiledTemplateBuilder(buildMethod);
				}
			}
		}	
		protected override object SaveViewState() {
			object[] state = new object[3];
			state[0] = base.SaveViewState();
			// Only templates of type CompiledTemplateBuilder are saved, so any other template is
			// not restored on postback.
			if ((buttonTemplate != null) && (buttonTemplate is CompiledTemplateBuilder))
				state[1] = SaveTemplateState(buttonTemplate as CompiledTemplateBuilder);
			return state;
		}	
	}
}
