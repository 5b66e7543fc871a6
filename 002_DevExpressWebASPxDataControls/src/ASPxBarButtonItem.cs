/*
 * Describes one button of a data-navigation bar and renders its parts. (int)ButtonType indexes a
 * set of parallel static tables, which give each type its default client id part, image and
 * tooltip property names, client click function and support flags. The Create* methods build child
 * controls (cell, button or template container, editor, drop-down list) and return them through
 * ref parameters. The Prepare* methods skip a null control and fill it from the virtual Get*
 * hooks, which subclasses override. The Get*Value methods read posted values back by the editor
 * and list ids. ASPxTableCellBase re-raises bubbled command and extended events wrapped in cell
 * event args.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing.Design;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using DevExpress.Web.ASPxDataControls.Internal;
using DevExpress.Web.ASPxDataControls.Design;

namespace DevExpress.Web.ASPxDataControls {
	/// <summary>
	/// A bar item whose ButtonType picks the same position k from every static table below, so
	/// entry k of each table describes one button type.
	/// </summary>
	public class BarButtonItem : BarItem {
		/// <summary>
		/// Child controls built for this item; DataBind uses only fTemplateContainer.
		/// </summary>
		protected TableCell fItemCell = null;
		protected LookAndFeelButton fButton = null;
		protected LookAndFeelEditor fEditor = null;
		protected LookAndFeelComboBox fComboBox = null;
		protected WebControl fNativeEditor = null;
		protected WebControl fNativeComboBox = null;
		protected ASPxBarButtonCell fTemplateContainer = null;

		/// <summary>
		/// Each table has 19 entries indexed by (int)ButtonType; a new BarButtonType value needs an
		/// entry in every table, or indexing throws IndexOutOfRangeException.
		/// </summary>
		static string[] buttonDefaultId = { 
			"NFB", "NPPB", "NPB", "NCPSB", "NNB", "NNPB", "NLB", "NPIB", "NGTPB", "NSPB", "NIB", "NAB", "NEB", "NDB", "NRB", "NPCB", "NCEB", "NSRB", "NCB"
		};

		/// <summary>
		/// Names of properties on Bar.ButtonImages; the hot-track and pressed lookups append
		/// "HotTrack" or "Pressed" to the name, e.g. "ImgBBFirst" becomes "ImgBBFirstHotTrack".
		/// </summary>
		static string[] buttonDefaultImageUrlProp = { 
			"ImgBBFirst", "ImgBBPrevPage", "ImgBBPrev", "ImgBBChangePageSize", "ImgBBNext", "ImgBBNextPage", "ImgBBLast", "", "ImgBBGoToPage", "", "ImgBBInsert", "ImgBBAppend", "ImgBBEdit", "ImgBBDelete", "ImgBBRefresh", "ImgBBPost", "ImgBBCancel", "ImgBBSearch", ""
		};

		/// <summary>
		/// Names of properties on Bar.ButtonToolTips, used when the item's own ToolTip is empty.
		/// </summary>
		static string[] buttonDefaultToolTipProc = { 
			"ToolTipFirstRow", "ToolTipPreviousPage", "ToolTipPreviousRow", "ToolTipChangePageSize", "ToolTipNextRow", "ToolTipNextPage", "ToolTipLastRow", "ToolTipPageIndex", "ToolTipGoToPage", "", "ToolTipInsertRow", "ToolTipAppendRow", "ToolTipEditRow", "ToolTipDeleteRow", "ToolTipRefresh", "ToolTipPostChanges", "ToolTipCancelChanges", "ToolTipSearch", ""
		};

		/// <summary>
		/// Client-side function names; GetProcName wraps the chosen name in a call with the bar id,
		/// index and type name.
		/// </summary>
		static string[] buttonDefaultProcName = { 
			"OnDNBtnCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNChPSCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNGoToPageIndCl", "OnDNGoToPageCl", "OnDNSelPgCh", "OnDNBtnCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNDelCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNBtnCl", "OnDNSrchCl", "OnDNBtnCl"
		};

		/// <summary>
		/// IsSupported consults this table when the bar has a Navigatable source.
		/// </summary>
		static bool[] buttonSupportNavigatable = { 
			true, false, true, false, true, false, true, false, false, false, true, true, true, true, true, true, true, true, true
		};

		/// <summary>
		/// IsSupported consults this table when the bar has a NavigatableEx source; a type flagged
		/// in either table for a bound source passes.
		/// </summary>
		static bool[] buttonSupportNavigatableEx = { 
			false, true, false, true, false, true, false, true, true, true, false, false, false, false, false, false, false, false, true
		};

		/// <summary>
		/// Kept in view state slot 1 by SaveViewState and LoadViewState.
		/// </summary>
		private ITemplate buttonTemplate = null;

		public BarButtonItem() {
		}

		public BarButtonItem(BarButtonType buttonType) {
			this.ButtonType = buttonType;
		}

		[
		TemplateContainer(typeof(ASPxBarButtonCell)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DefaultValue(null),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.Hidden),
		Browsable(false)
		]
		public virtual ITemplate ButtonTemplate {
			get { return this.buttonTemplate; }
			// After storing the template, tells the owning Bar, if there is one, that its control
			// hierarchy changed.
			set {
				this.buttonTemplate = value;
				if(Bar != null) {
					Bar.ControlsHierarchChanged();
				}
			}
		}

		[
		DefaultValue(BarButtonType.Custom),
		Browsable(false)
		]
		public BarButtonType ButtonType {
			get { return (BarButtonType)this.GetEnumProperty("ButtonType", BarButtonType.Custom); }
			// Once the owning Bar reports Initialized, assignments are silently ignored, so the
			// type is fixed from then on; unset, it reads as Custom.
			set { 
				if((Bar == null || !Bar.Initialized))
					this.SetEnumProperty("ButtonType", BarButtonType.Custom, value); 
			}
		}

		[
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by the bar button when it is in the normal state."),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImageUrl {
			get { return this.GetStringProperty("ImageUrl", ""); }
			set { this.SetStringProperty("ImageUrl", "", value); }
		}

		[
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by the bar button when it is in the hot-tracked state."),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImageHotTrackUrl {
			// Stored under the key "HotImageUrl", not the property name.
			get { return this.GetStringProperty("HotImageUrl", ""); }
			set { this.SetStringProperty("HotImageUrl", "", value); }
		}

		[
		NotifyParentProperty(true),
		Description("Gets or sets the path to the image displayed by the bar button when it is in the pressed state."),
		DefaultValue(""),
		Editor(typeof(ImageUrlEditor), typeof(UITypeEditor))
		]
		public string ImagePressedUrl {
			// Stored under the key "PressImageUrl".
			get { return this.GetStringProperty("PressImageUrl", ""); }
			set { this.SetStringProperty("PressImageUrl", "", value); }
		}

		/// <summary>
		/// Copies the template and the three image URLs only when the source is a BarButtonItem,
		/// then lets the base copy the rest; assigning ButtonTemplate also notifies the Bar.
		/// </summary>
		public override void Assign(CollectionItem source) {
			if (source is BarButtonItem) {
				this.ButtonTemplate = (source as BarButtonItem).ButtonTemplate;
				this.ImageUrl = (source as BarButtonItem).ImageUrl;
				this.ImageHotTrackUrl = (source as BarButtonItem).ImageHotTrackUrl;
				this.ImagePressedUrl = (source as BarButtonItem).ImagePressedUrl;
			}
			base.Assign(source);
		}

		/// <summary>
		/// Falls back from Name to Text to the enum name; indexing Enum.GetNames by the int value
		/// relies on the enum values running 0, 1, 2… in declaration order.
		/// </summary>
		public override string ToString() {
			if(Name != "") return Name;
			if(Text != "") return Text;
			string[] buttonNames = Enum.GetNames(typeof(BarButtonType));
			return buttonNames[(int)ButtonType];
		}

		/// <summary>
		/// Writes a client array literal, e.g. for Name "b1", Index 2, visible: ["&lt;type&gt;",
		/// "b1", 2, "&lt;default id&gt;", true]; lower-casing Visible gives the script literals
		/// true and false.
		/// </summary>
		protected internal override void GetCreateItemStartupScript(StringBuilder stb, string localVarName) {
			stb.Append(string.Format("[\"{0}\", \"{1}\", {2}, \"{3}\", {4}]", ButtonType.ToString(), Name, Index, GetDefaultId(ButtonType), Visible.ToString().ToLower()));
		}

		/// <summary>
		/// Without a Bar, false. With neither data source bound, every type passes the first test.
		/// Otherwise the type must be flagged for a bound source. Then DeleteRow, InsertRow,
		/// AppendRow and EditRow also need the matching Allow* flag and no ReadOnly on Navigatable;
		/// e.g. EditRow with Navigatable.ReadOnly true returns false. These flag checks are skipped
		/// when only NavigatableEx is bound.
		/// </summary>
		protected override bool IsSupported() {
			if(Bar != null) {
				if((Navigatable != null && BarButtonItem.buttonSupportNavigatable[(int)ButtonType] || NavigatableEx != null && BarButtonItem.buttonSupportNavigatableEx[(int)ButtonType]) || (Navigatable == null && NavigatableEx == null)) {
					if(ButtonType != BarButtonType.DeleteRow || Navigatable == null || (Navigatable.AllowDelete && !Navigatable.ReadOnly))
						if(ButtonType != BarButtonType.InsertRow || Navigatable == null || (Navigatable.AllowInsert && !Navigatable.ReadOnly))
							if(ButtonType != BarButtonType.AppendRow || Navigatable == null || (Navigatable.AllowAppend && !Navigatable.ReadOnly))
								if(ButtonType != BarButtonType.EditRow || Navigatable == null)
									return true;
								else
									return Navigatable.AllowEdit && !Navigatable.ReadOnly;
				}
			}
			return false;
		}

		protected virtual void CreateCell(WebControl parentControl, ref TableCell cell) {
			cell = new TableCell();
			parentControl.Controls.Add(cell);
		}

		protected virtual void CreateButton(WebControl parentControl, ref LookAndFeelButton button, ref ASPxBarButtonCell templateContainer) {
			// Passes -1 as the index on to Bar.CreateButtonTemplateContainer.
			CreateButton(parentControl, ref button, ref templateContainer, -1);
		}

		/// <summary>
		/// The template comes from the item, else from the Bar. With a template, its container is
		/// filled and either wrapped in a LookAndFeelButton (Bar.InstantiateTemplatesInButtons) or
		/// added directly, leaving button unchanged. Without one, a plain button is made and
		/// templateContainer is left unchanged. A template makes this path dereference Bar.
		/// </summary>
		protected virtual void CreateButton(WebControl parentControl, ref LookAndFeelButton button, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
			ITemplate template = GetTemplate();
			if(template != null) {
				CreateTemplateContainer(parentControl, ref templateContainer, buttonIndex);
				template.InstantiateIn(templateContainer);
				if(Bar.InstantiateTemplatesInButtons) {
					button = new LookAndFeelButton(Bar, templateContainer, LookAndFeelButtonRenderStyle.Table);
					parentControl.Controls.Add(button);
					button.CreateControlHierarchy();
				}
				else
					parentControl.Controls.Add(templateContainer);
			}
			else {
				button = new LookAndFeelButton(Bar, LookAndFeelButtonRenderStyle.Table);
				parentControl.Controls.Add(button);
				button.CreateControlHierarchy();
			}
		}

		protected virtual void CreateTemplateContainer(WebControl parentControl, ref ASPxBarButtonCell templateContainer, int buttonIndex) {
			// The container gets the resolved image URL, text and sizes from the same getters
			// PrepareButton uses.
			templateContainer = Bar.CreateButtonTemplateContainer(ButtonType, GetImageUrl(), Text, GetWidth(), GetHeight(), buttonIndex);
		}

		protected virtual void CreateEditor(WebControl parentControl, ref LookAndFeelEditor editor) {
			editor = new LookAndFeelEditor(Bar, LookAndFeelEditorRenderStyle.Table);
			parentControl.Controls.Add(editor);
			editor.CreateControlHierarchy();
		}

		/// <summary>
		/// A bare input tag; unlike CreateEditor, it builds no inner hierarchy.
		/// </summary>
		protected virtual void CreateNativeEditor(WebControl parentControl, ref WebControl editor) {
			editor = new WebControl(HtmlTextWriterTag.Input);
			parentControl.Controls.Add(editor);
		}

		protected virtual void CreateDropDownList(WebControl parentControl, ref LookAndFeelComboBox comboBox) {
			comboBox = new LookAndFeelComboBox(Bar);
			parentControl.Controls.Add(comboBox);
			comboBox.CreateControlHierarchy();
		}

		/// <summary>
		/// A bare select tag; PrepareNativeDropDownList later fills its options.
		/// </summary>
		protected virtual void CreateNativeDropDownList(WebControl parentControl, ref WebControl comboBox) {
			comboBox = new WebControl(HtmlTextWriterTag.Select);
			parentControl.Controls.Add(comboBox);
		}

		protected virtual void PrepareCell(TableCell cell) {
			// Hidden cells are still added, only styled display:none.
			if(cell != null && !GetDisplay())
				cell.Style.Add("display", "none");
		}

		/// <summary>
		/// RenderID is unique per item, while RegisterID ends in "Btn" and is shared by every
		/// button of the bar. PrepareControlHierarchy is called last, after the properties it may
		/// read are assigned.
		/// </summary>
		protected virtual void PrepareButton(LookAndFeelButton button) {
			if(button != null) {
				button.RenderID = GetId();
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

		protected virtual void PrepareTemplateContainer(ASPxBarButtonCell templateContainer) {
			// When templates are wrapped in buttons the container sits inside a LookAndFeelButton,
			// so nothing is written here. Otherwise the container itself gets the id, size, click
			// call, title and hiding that a button would get.
			if(templateContainer != null && !Bar.InstantiateTemplatesInButtons) {
				templateContainer.Attributes.Add("id", GetId());
				templateContainer.Attributes.Add("height", GetHeight().ToString());
				templateContainer.Attributes.Add("width", GetWidth().ToString());
				templateContainer.Attributes.Add("onclick", GetProcName());
				templateContainer.Attributes.Add("title", GetToolTip());
				if(!GetDisplay())
					templateContainer.Style.Add("display", "none");
			}
		}
		
		protected virtual void PrepareEditor(LookAndFeelEditor editor) {
			if(editor != null) {
				// Id and name are the same value, so the posted field can be read back with
				// GetRequestParam(GetEditorId()).
				editor.InputID = GetEditorId();
				editor.InputName = GetEditorId();
				editor.RegisterID = GetBarId() + "Edt";
				editor.Width = GetEditorWidth();
				GetHeight();
				editor.Height = GetHeight();
				// Handlers are attached only when a hook returns text; the base hooks return "",
				// so a plain item gets none.
				if(GetEditorBlurProcName() != "") {
					editor.OnBlur = GetEditorBlurProcName();
				}
				if(GetEditorFocusProcName() != "") {
					editor.OnFocus= GetEditorFocusProcName();
				}
				if(GetEditorKeyPressProc() != "") {
					// The key-press hook is wired to the keydown event.
					editor.OnKeyDown = GetEditorKeyPressProc();
				}
				editor.Enabled = GetEditorEnabled();
				editor.Text = GetEditorText();
				editor.ToolTip = GetEditorToolTip();
				editor.PrepareControlHierarchy();
			}
		}
		
		/// <summary>
		/// Mirrors PrepareEditor for a plain input, writing HTML attributes and inline style
		/// instead of control properties, with styling copied from the bar's look and feel.
		/// </summary>
		protected virtual void PrepareNativeEditor(WebControl editor) {
			if(editor != null) {
				editor.Attributes.Add("id", GetEditorId());
				editor.Attributes.Add("name", GetEditorId());
				editor.ControlStyle.CopyFrom(Bar.LookAndFeel.GetActualEditorStyle(Bar));
				editor.Style.Add("width", GetEditorWidth().ToString());
				editor.Style.Add("height", GetHeight().ToString());
				if(GetEditorBlurProcName() != "") {
					editor.Attributes.Add("onblur", GetEditorBlurProcName());
				}
				if(GetEditorFocusProcName() != "") {
					editor.Attributes.Add("onfocus", GetEditorFocusProcName());
				}
				if(GetEditorKeyPressProc() != "") {
					editor.Attributes.Add("onkeydown", GetEditorKeyPressProc());
				}
				if(!GetEditorEnabled())
					editor.Attributes.Add("disabled", GetEditorId());
				editor.Attributes.Add("title", GetEditorToolTip());
				editor.Attributes.Add("value", GetEditorText());
			}
		}

		/// <summary>
		/// Mirrors the item list of the native path on a styled combo box; popup sizes are set only
		/// when a popup container exists.
		/// </summary>
		protected virtual void PrepareDropDownList(LookAndFeelComboBox comboBox) {
			if(comboBox != null) {
				comboBox.RenderID = GetDropDownListPopupId();
				comboBox.RegisterID = GetDropDownListPopupRegisterId();
				comboBox.Width = GetDropDownListEditorWidth();
				comboBox.Height = GetHeight();
				comboBox.Enabled = Bar.Enabled;
				comboBox.ToolTip = ToolTip;
				// Shows the selected item's text only for an index in [0, count); with the base
				// hooks (count 0, index 0) the text is "".
				if(0 <= GetDropDownListSelectedIndex() && GetDropDownListSelectedIndex() < GetDropDownListItemCount()) {
					comboBox.Editor.Text = GetDropDownListItemText(GetDropDownListSelectedIndex());
				}
				else comboBox.Editor.Text = "";
				comboBox.Button.ToolTip = ToolTip;
				if(comboBox.PopupContainer != null) {
					comboBox.PopupHeight = GetDropDownListPopupHeight();
					comboBox.PopupWidth = GetDropDownListPopupWidth();
				}
				if(comboBox.ListBox != null) {
					comboBox.ListBox.InputID = GetDropDownListId();
					comboBox.ListBox.InputName = GetDropDownListId();
					// Items are cleared and rebuilt from the hooks on each call, so repeated
					// preparation does not duplicate them.
					comboBox.ListBox.Items.Clear();
					for(int i=0; i<GetDropDownListItemCount(); i++) {
						EditorListItem item = new EditorListItem();
						item.Text = GetDropDownListItemText(i);
						item.Value = GetDropDownListItemValue(i);
						comboBox.ListBox.Items.Add(item);
					}
					comboBox.ListBox.SelectedIndex = GetDropDownListSelectedIndex();
					// The change handler goes on the list box, while focus, blur and mouse
					// handlers go on the combo box.
					if(GetDropDownListChangeProc() != "")
						comboBox.ListBox.OnChange = GetDropDownListChangeProc();
					if(GetDropDownListFocusProc() != "")
						comboBox.OnFocus = GetDropDownListFocusProc();
					if(GetDropDownListBlurProc() != "")
						comboBox.OnBlur = GetDropDownListBlurProc();
					if(GetDropDownListMouseDownProc() != "")
						comboBox.OnMouseDown = GetDropDownListMouseDownProc();
					if(GetDropDownListMouseUpProc() != "")
						comboBox.OnMouseUp = GetDropDownListMouseUpProc();
				}
				comboBox.PrepareControlHierarchy();
			}
		}

		/// <summary>
		/// Each option's value is its index, not GetDropDownListItemValue, so the posted value is
		/// an index that GetSelectPageValue and GetSearchColumnIndexValue parse directly.
		/// Mouse-down and mouse-up hooks are not used here.
		/// </summary>
		protected virtual void PrepareNativeDropDownList(WebControl comboBox) {
			if(comboBox != null) {
				comboBox.Attributes.Add("id", GetDropDownListId());
				comboBox.Attributes.Add("name", GetDropDownListId());
				comboBox.Attributes.Add("title", ToolTip);
				comboBox.ControlStyle.CopyFrom(Bar.LookAndFeel.GetActualEditorStyle(Bar));
				comboBox.Style.Add("width", GetDropDownListEditorWidth().ToString());
				comboBox.Style.Add("height", GetHeight().ToString());
				comboBox.Controls.Clear();
				for(int i=0; i<GetDropDownListItemCount(); i++) {
					WebControl item = new WebControl(HtmlTextWriterTag.Option);
					comboBox.Controls.Add(item);
					item.Attributes.Add("value", i.ToString());
					if(i == GetDropDownListSelectedIndex())
						item.Attributes.Add("selected", "");
					LiteralControl text = new LiteralControl(GetDropDownListItemText(i));
					item.Controls.Add(text);
				}
				if(GetDropDownListChangeProc() != "") {
					comboBox.Attributes.Add("onchange", GetDropDownListChangeProc());
				}
				if(GetDropDownListFocusProc() != "") {
					comboBox.Attributes.Add("onfocus", GetDropDownListFocusProc());
				}
				if(GetDropDownListBlurProc() != "") {
					comboBox.Attributes.Add("onblur", GetDropDownListBlurProc());
				}
			}
		}

		/// <summary>
		/// Only a template container has bindable content.
		/// </summary>
		protected internal override void DataBind() {
			if(fTemplateContainer != null) fTemplateContainer.DataBind();
		}

		/// <summary>
		/// Each default lookup indexes the static tables by (int)buttonType.
		/// </summary>
		protected string GetDefaultId(BarButtonType buttonType) { return BarButtonItem.buttonDefaultId[(int)buttonType]; }
		protected string GetDefaultImageUrl(BarButtonType buttonType) { return GetPropertyStringValue(Bar.ButtonImages, BarButtonItem.buttonDefaultImageUrlProp[(int)buttonType]); }
		protected string GetDefaultImageHotTrackUrl(BarButtonType buttonType) { return GetPropertyStringValue(Bar.ButtonImages, BarButtonItem.buttonDefaultImageUrlProp[(int)buttonType] + "HotTrack"); }
		protected string GetDefaultImagePressedUrl(BarButtonType buttonType) { return GetPropertyStringValue(Bar.ButtonImages, BarButtonItem.buttonDefaultImageUrlProp[(int)buttonType] + "Pressed"); }
		/// <summary>
		/// Reads the property's default value rather than its current value; GetImageUrl passes it
		/// as the fallback for the normal image.
		/// </summary>
		protected string GetDefaultImageUrlConstant(BarButtonType buttonType) { return GetPropertyStringDefaultValue(Bar.ButtonImages, BarButtonItem.buttonDefaultImageUrlProp[(int)buttonType]); }
		protected string GetDefaultToolTip(BarButtonType buttonType) { return GetPropertyStringValue(Bar.ButtonToolTips, BarButtonItem.buttonDefaultToolTipProc[(int)buttonType]); }
		protected string GetDefaultProcName(BarButtonType buttonType) { return BarButtonItem.buttonDefaultProcName[(int)buttonType]; }

		/// <summary>
		/// Appending Index keeps ids distinct for two items of the same type, e.g. bar id "Bar1",
		/// default id "NFB", Index 0 gives "Bar1NFB0".
		/// </summary>
		protected override string GetId() {
			return GetBarId() + GetDefaultId(ButtonType) + Index;
		}

		protected override string GetToolTip() {
			if(ToolTip != "") return ToolTip;
			return GetDefaultToolTip(ButtonType);
		}

		/// <summary>
		/// An explicit ImageUrl wins over the Bar.ButtonImages property.
		/// </summary>
		protected virtual string GetImageUrl() {
			string url = ImageUrl == "" ? GetDefaultImageUrl(ButtonType) : ImageUrl;
			return Bar.GetImageFullName(url, GetDefaultImageUrlConstant(ButtonType), false);
		}

		protected virtual string GetImageHotTrackUrl() {
			string url = ImageHotTrackUrl == "" ? GetDefaultImageHotTrackUrl(ButtonType) : ImageHotTrackUrl;
			// Unlike the normal image, no default constant is passed as fallback.
			return Bar.GetImageFullName(url, "", false);
		}

		protected virtual string GetImagePressedUrl() {
			string url = ImagePressedUrl == "" ? GetDefaultImagePressedUrl(ButtonType) : ImagePressedUrl;
			return Bar.GetImageFullName(url, "", false);
		}


		/// <summary>
		/// E.g. Index 3 on bar "Bar1" yields OnDNBtnCl(event, "Bar1", 3, "&lt;type name&gt;"); for
		/// the matching types.
		/// </summary>
		protected virtual string GetProcName() {
			return string.Format("{0}(event, \"{1}\", {2}, \"{3}\");", GetDefaultProcName(ButtonType), GetBarId(), Index, ButtonType.ToString());
		}

		/// <summary>
		/// The item's own template takes precedence over the bar-wide one.
		/// </summary>
		protected internal override ITemplate GetTemplate() {
			if(ButtonTemplate != null) return ButtonTemplate;
			if(Bar != null)	return Bar.ButtonTemplate;
			return null;
		}

		/// <summary>
		/// Height comes only from the Bar; the item has no height of its own. The fallback 24
		/// converts to 24 pixels.
		/// </summary>
		protected internal override Unit GetHeight() {
			if(!Bar.ButtonHeight.IsEmpty) return Bar.ButtonHeight;
			return 24;
		}

		/// <summary>
		/// Item width, then bar width, then 24 pixels.
		/// </summary>
		protected internal override Unit GetWidth() {
			if(!Width.IsEmpty) return Width;
			if(!Bar.ButtonWidth.IsEmpty) return Bar.ButtonWidth;
			return 24;
		}

		/// <summary>
		/// Editor hooks for subclasses; by default there are no handlers and no text, width is 48
		/// pixels, and the editor is enabled only with an enabled Bar.
		/// </summary>
		protected virtual string GetEditorKeyPressProc() { return ""; }
		protected virtual string GetEditorId() { return GetId() + "Edt"; }
		protected virtual bool GetEditorEnabled() { return Bar != null && Bar.Enabled; }
		protected virtual string GetEditorText() { return ""; }
		protected virtual string GetEditorToolTip() { return ""; }
		protected virtual Unit GetEditorWidth() { return new Unit(48); }
		protected virtual string GetEditorFocusProcName() { return ""; }
		protected virtual string GetEditorBlurProcName() { return ""; }

		/// <summary>
		/// List hooks for subclasses; by default there are no items, the selected index is 0, the
		/// editor is 64 pixels wide and popup sizes are empty.
		/// </summary>
		protected virtual string GetDropDownListId() { return GetId() + "List"; }
		protected virtual string GetDropDownListPopupId() { return GetId() + "DropDown"; }
		protected virtual string GetDropDownListPopupRegisterId() { return GetId() + "Popup"; }
		protected virtual int GetDropDownListItemCount() { return 0; }
		protected virtual string GetDropDownListItemText(int index) { return index.ToString(); }
		protected virtual object GetDropDownListItemValue(int index) { return index; }
		protected virtual int GetDropDownListSelectedIndex () { return 0; }
		protected virtual string GetDropDownListChangeProc() { return ""; }
		protected virtual string GetDropDownListFocusProc() { return ""; }
		protected virtual string GetDropDownListBlurProc() { return ""; }
		protected virtual string GetDropDownListMouseDownProc() { return ""; }
		protected virtual string GetDropDownListMouseUpProc() { return ""; }
		protected virtual Unit GetDropDownListEditorWidth() { return new Unit(64); }
		protected virtual Unit GetDropDownListPopupHeight() { return Unit.Empty; }
		protected virtual Unit GetDropDownListPopupWidth() { return Unit.Empty; }

		/// <summary>
		/// A missing or empty posted value falls back to PageSize.
		/// </summary>
		internal int GetPageSizeValue() {
			string pageSizeStr = Bar.GetRequestParam(GetEditorId());
			return pageSizeStr != null && pageSizeStr != "" ? 
				Utils.ParseInt(pageSizeStr) : PageSize;
		}

		/// <summary>
		/// The posted page number is 1-based, so "5" becomes index 4; the fallback CurrentPageIndex
		/// is already 0-based and is not adjusted.
		/// </summary>
		internal int GetGoToPageValue() {
			string goToPageStr = Bar.GetRequestParam(GetEditorId());
			return goToPageStr != null && goToPageStr != "" ? 
				Utils.ParseInt(goToPageStr) - 1 : CurrentPageIndex;
		}

		/// <summary>
		/// The posted value is used as-is because native options post their index.
		/// </summary>
		internal int GetSelectPageValue() { 
			string curPageStr = Bar.GetRequestParam(GetDropDownListId());
			return curPageStr != null && curPageStr != "" ? 
				Utils.ParseInt(curPageStr) : CurrentPageIndex;
		}

		/// <summary>
		/// Without a posted value, column 0 is used.
		/// </summary>
		internal int GetSearchColumnIndexValue() {
			string searchColumnStr = Bar.GetRequestParam(GetDropDownListId());
			return searchColumnStr != null && searchColumnStr != "" ? 
				Utils.ParseInt(searchColumnStr) : 0;
		}

		/// <summary>
		/// Null becomes "", but a posted empty string is kept.
		/// </summary>
		internal string GetSearchTextValue() {
			string searchText = Bar.GetRequestParam(GetEditorId());
			return searchText != null ? searchText : "";
		}

		/// <summary>
		/// Without a Bar, false; otherwise true for a native look and feel or any browser that is
		/// not IE core.
		/// </summary>
		protected bool IsNativeLookAndFeel() {
			if(Bar != null) return Bar.LookAndFeel.IsActualNative() || !Bar.IsIECore();
			return false;
		}

		/// <summary>
		/// Slot 0 holds base state and slot 1 the template; shorter arrays or null slots are
		/// tolerated. The field is set directly, so the Bar is not notified.
		/// </summary>
		protected override void LoadViewState(object savedState) {
			object[] state = savedState as object[];
			if(state != null) {
				if(state.Length > 0 && state[0] != null) base.LoadViewState(state[0]);
				if(state.Length > 1 && state[1] != null) buttonTemplate = Utils.LoadTemplateState(this.OwnerControl, state[1]);
			}
		}

		protected override object SaveViewState() {
			// Three slots are allocated, but only the first two are filled.
			object[] state = new object[3];
			state[0] = base.SaveViewState();
			state[1] = Utils.SaveTemplateState(buttonTemplate);
			return state;
		}
	}

	/// <summary>
	/// A table cell that keeps its owner, row and sizes, and acts as a naming container so child
	/// ids are scoped to it.
	/// </summary>
	public class ASPxTableCellBase: TableCell, INamingContainer {
		protected Unit fHeight;
		protected Unit fWidth;
		protected WebControl fOwner;
		protected ASPxTableRow fRow;		

		public ASPxTableCellBase(WebControl owner, ASPxTableRow row, Unit width, Unit height) {
			fOwner = owner;
			fRow = row;
			fWidth = width;
			fHeight = height;
		}

		protected override Style CreateControlStyle() {
			return new LookAndFeelStyle();
		}

		/// <summary>
		/// Command and extended events are wrapped with their original source and re-raised from
		/// this cell; returning true stops the original event from bubbling further. Any other
		/// event returns false and keeps bubbling unchanged.
		/// </summary>
		protected override bool OnBubbleEvent(object source, EventArgs e) {
			if(e is CommandEventArgs) {
				RaiseBubbleEvent(this, new CellCommandEventArgs(source, e as CommandEventArgs));
				return true;
			}
			if(e is ExtendedEventArgs) {
				RaiseBubbleEvent(this, new ASPxCellEventArgs(source, e as ExtendedEventArgs));
				return true;
			}
			return false;
		}

		protected override void AddAttributesToRender(HtmlTextWriter writer) {
			base.AddAttributesToRender(writer);
		}
	}
}
