/*
 * Implements a chain of list editors that keep their selection as the editor Value, look it up
 * among the items by position, and render that selection both on the server and through a
 * client-script object. ASPxListEditBase maps between indices and item values, posts the selected
 * index, and turns a posted index back into a value. ASPxListBoxBase merges items the client added
 * or deleted into the item list before the base load runs, and renders either a native select
 * element or an indexed item collection. ASPxDropDownListBase creates a LookAndFeelComboBox child
 * in edit mode when the native render is off and configures it on every prepare pass, after
 * CreateControlHierarchy has built it. ASPxDropDownList is the concrete editor and decides from
 * its style whether the user may type free text.
 */
namespace DevExpress.Web.ASPxDataControls
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Web;
	using System.Web.UI.WebControls;
	using System.Collections;
	using System.Diagnostics;
	using System.Drawing;
	using System.Web.UI;
	using System.Security.Permissions;
	using System.Text;
	using DevExpress.Web.ASPxDataControls.Design;
	using DevExpress.Web.ASPxDataControls.Internal;

	[DefaultEvent("SelectedIndexChanged"), Designer(typeof(ASPxListEditorDesigner))]
	public abstract class ASPxListEditBase: ASPxEditorBase {
		/// <summary>
		/// Text of the placeholder entry shown in the designer when the list has no items and no
		/// default item, as chosen by HasUnboundItem.
		/// </summary>
		internal static readonly String UnboundText = "Unbound";
		static internal readonly string ListEditBaseClientScriptObjectClass = "ASPxClientListEditBase";

		/// <summary>
		/// Holds the index only while Initialized is false; afterwards the selection lives in
		/// Value, and InitInternal replays this field for stand-alone editors.
		/// </summary>
		private int selectedIndex = -1;

		#region Events

		/// <summary>
		/// Key under which SelectedIndexChanged handlers are stored in the Events list.
		/// </summary>
		private static readonly object EventSelectedIndexChanged = new object();

		[Description("Occurs after the selection has been moved by an end-user at runtime."),
		Category("Action")]
		public event ExtendedEventHandler SelectedIndexChanged {
			add { Events.AddHandler(EventSelectedIndexChanged, value); }
			remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
		}
		#endregion
		#region Properties
		/// <summary>
		/// Hides the base property with a typed view; the as cast yields null if the base
		/// properties are of another type.
		/// </summary>
		[Category("Properties"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		protected internal new ListEditPropertiesBase EditorProperties {
			get { return base.EditorProperties as ListEditPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		[
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible),
		Bindable(true),
		DefaultValue(-1),
		Description("Gets or sets the index of the selected list editor item.")
		]
		public int SelectedIndex {
			// Once initialized there is no stored index: it searches for the first item whose
			// Value matches this.Value, e.g. item values {"a","b"} with Value "b" gives 1, and no
			// match gives -1.
			get {
				if(Initialized) {
					for(int i = 0; i < EditorProperties.Items.Count; i++)
						if(Utils.Equals(EditorProperties.Items[i].Value, this.Value))
							return i;
					return -1;
				} else
					return selectedIndex;
			}
			// Any index outside 0..Count-1, including -1, clears Value to null; e.g. 5 with three
			// items sets null.
			set {
				if(Initialized) {
					if((value >= 0) && (value < EditorProperties.Items.Count))
						this.Value = EditorProperties.Items[value].Value;
					else this.Value = null;
				} else
					selectedIndex = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string DisplayImageUrl {
			get { return GetDisplayImageUrl(); }
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditorListItem SelectedItem {
			// Reads SelectedIndex, which repeats the item search on each access.
			get { return (SelectedIndex > -1) ? EditorProperties.Items[SelectedIndex] : null; }
			set {
				// The found index goes through the SelectedIndex setter, so an index outside the
				// item range clears Value.
				this.SelectedIndex = EditorProperties.Items.IndexOf(value);
			}
		}
		#endregion
		#region Constructors
		public ASPxListEditBase()
			: base() {
		}
		internal ASPxListEditBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		#endregion

		#region Render implementation
		protected override void RegisterClientIncludeScript(Page page, string path) {
			ListEditScriptsRegistrator.RegisterListEditorsClientScripts(page, path);
		}
		/// <summary>
		/// After the base script, adds the selected index, a flag for the not-existing-value entry,
		/// and the items array to the client object.
		/// </summary>
		protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			if(this.SelectedIndex > -1) {
				stb.Append(localVarName + ".savedSelectedIndex = " + Utils.GetValueScriptRepresentation(this.SelectedIndex) + ";\n");
			} else {
				// With nothing selected, the index saved is Items.Count, the position of the
				// default entry that is rendered after every real item; with three items it is 3.
				if(HasDefaultItem()) {
					stb.Append(localVarName + ".savedSelectedIndex = " + Utils.GetValueScriptRepresentation(EditorProperties.Items.Count) + ";\n");
				}
			}
			// The flag is written only when it is false.
			if(!ShowNotExistingValueItem())
				stb.Append(localVarName + ".showNotExistingValueItem = false;\n");
			if(EditorProperties.Items.Count > 0) {
				// Each item becomes [value, text, imageUrl]; the text slot is left empty when
				// stand-alone or when text equals value, and the image slot is filled only for
				// non-stand-alone editors that have item images.
				stb.Append(localVarName + ".AddItems([");
				for(int i = 0; i < EditorProperties.Items.Count; i++) {
					stb.Append("[" + Utils.GetValueScriptRepresentation(EditorProperties.Items[i].Value) + ",");
					if(!StandAlone && !Utils.Equals(EditorProperties.Items[i].Value, EditorProperties.Items[i].Text))
						stb.Append(Utils.GetValueScriptRepresentation(EditorProperties.Items[i].Text) + ",");
					else stb.Append(",");
					if(!StandAlone && HasItemImages()) {
						stb.Append(Utils.GetValueScriptRepresentation(EditorProperties.Items[i].ImageUrl));
					}
					stb.Append("]");
					// Commas go between entries only, none after the last one.
					if(i < EditorProperties.Items.Count - 1)
						stb.Append(",");
				}
				stb.Append("]);\n");
			}
		}
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// Duplicate values are rejected only in edit mode, because posted indices must map to
			// exactly one item value.
			if(editMode)
				CheckValueDuplicates();
		}
		/// <summary>
		/// The read-only viewer is a div holding an optional image and a span with the display
		/// text.
		/// </summary>
		protected override void RenderViewer(HtmlTextWriter writer) {
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if(HasItemImages()) {
				// GetViewerImageUrl falls back to the 1x1.gif image when the display image URL is
				// empty.
				writer.AddAttribute("src", GetViewerImageUrl());
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				if(!EditorProperties.ItemImageHeight.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Height, EditorProperties.ItemImageHeight.ToString());
				if(!EditorProperties.ItemImageWidth.IsEmpty)
					writer.AddAttribute(HtmlTextWriterAttribute.Width, EditorProperties.ItemImageWidth.ToString());
				writer.AddStyleAttribute("margin-right", "4px");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(GetViewerText());
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		protected internal override string GetClientObjectClass() {
			return ListEditBaseClientScriptObjectClass;
		}
		#endregion
		protected override void InitInternal() {
			base.InitInternal();
			// Passes the index stored before initialization back through the SelectedIndex setter,
			// which turns it into an item Value once Initialized is set.
			if(StandAlone) this.SelectedIndex = selectedIndex;
		}
		protected virtual string GetDisplayImageUrl() {
			if(HasItemImages()) {
				// Uses the selected item's own image, otherwise the default item image URL;
				// without any images the result is an empty string.
				return (SelectedItem != null && SelectedItem.ImageUrl != "") ? SelectedItem.ImageUrl : EditorProperties.ItemImageDefaultUrl;
			} else
				return "";
		}
		/// <summary>
		/// Returns the text of the first item whose value matches, otherwise the base editor's
		/// text.
		/// </summary>
		public override string GetDisplayTextByValue(object value) {
			for(int i = 0; i < EditorProperties.Items.Count; i++)
				if(Utils.Equals(EditorProperties.Items[i].Value, value))
					return EditorProperties.Items[i].Text;
			return base.GetDisplayTextByValue(value);
		}
		/// <summary>
		/// Values are compared by their display text rather than by the raw item value.
		/// </summary>
		protected internal override object GetCompareValue(object value) {
			return GetDisplayTextByValue(value);
		}
		protected override string GetDisplayEditText() {
			return GetDisplayText();
		}
		protected virtual string GetViewerImageUrl() {
			// An empty display image URL falls back to the 1x1.gif image.
			return this.DisplayImageUrl != "" ? GetImageFullName(DisplayImageUrl, "", false) : GetImageFullName("1x1.gif", "1x1.gif", false);
		}
		/// <summary>
		/// Quadratic check using ArrayList.IndexOf, which relies on Equals, so two null values also
		/// count as duplicates; e.g. values {1,2,1} throw at the third item.
		/// </summary>
		protected void CheckValueDuplicates() {
			ArrayList tempValues = new ArrayList();
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				if(tempValues.IndexOf(EditorProperties.Items[i].Value) > -1)
					throw new HttpException(String.Format("The {0} editor contains items with duplicated Values.", RenderID));
				tempValues.Add(EditorProperties.Items[i].Value);
			}
		}
		/// <summary>
		/// The editor counts as bound when it has a DataController or is not stand-alone.
		/// </summary>
		protected virtual bool IsBound() {
			return (DataController != null) || !StandAlone;
		}
		/// <summary>
		/// Three-state setting: True forces the entry, Default defers to IsBound, and any other
		/// value turns it off.
		/// </summary>
		protected virtual bool ShowNotExistingValueItem() {
			return EditorProperties.ShowNotExistingValueItem == BooleanEx.True ||
				(EditorProperties.ShowNotExistingValueItem == BooleanEx.Default && IsBound());
		}
		/// <summary>
		/// The extra entry for a value not found in the list appears only at runtime, with a
		/// parent, when ShowNotExistingValueItem holds and nothing is selected.
		/// </summary>
		protected virtual bool HasDefaultItem() {
			return !DesignTime && ShowNotExistingValueItem() &&
				this.Parent != null && (SelectedIndex == -1);
		}
		protected virtual bool HasUnboundItem() {
			// HasDefaultItem is always false in design time, so this holds whenever the designer
			// shows an empty item list.
			return DesignTime && (EditorProperties.Items.Count == 0) && !HasDefaultItem();
		}
		protected virtual bool HasItemImages() {
			// A default image URL alone is enough; otherwise any item with a non-empty image URL
			// turns images on.
			if(EditorProperties.ItemImageDefaultUrl != "") return true;
			for(int i = 0; i < EditorProperties.Items.Count; i++)
				if(EditorProperties.Items[i].ImageUrl != "")
					return true;
			return false;
		}
		#region Process PostBackAndCallBack
		/// <summary>
		/// The posted value is an item index: a valid index yields that item's value, any other
		/// number (e.g. "-1" from the default entry, or "2" with two items) yields UndoEditValue,
		/// and a missing parameter yields null.
		/// </summary>
		protected override object GetEditValue() {
			string val = GetRequestParam(RenderID);
			if(val != null) {
				int newIndex = Utils.ParseInt(val);
				if((0 <= newIndex) && (newIndex < EditorProperties.Items.Count))
					return EditorProperties.Items[newIndex].Value;
				else return UndoEditValue;
			}
			return null;
		}
		#endregion
		#region Process events
		/// <summary>
		/// Every change of the edit value is reported as SelectedIndexChanged.
		/// </summary>
		protected override void OnEditValueChanged() {
			OnSelectedIndexChanged(new ExtendedEventArgs("SelectedIndexChanged"));
		}
		void OnSelectedIndexChanged(ExtendedEventArgs e) {
			// Calls any attached handlers, then bubbles the same event to parent controls whether
			// or not a handler exists.
			ExtendedEventHandler handler = (ExtendedEventHandler)Events[EventSelectedIndexChanged];
			if(handler != null) handler(this, e);
			this.RaiseBubbleEvent(this, e);
		}
		#endregion
	}
	public abstract class ASPxListBoxBase: ASPxListEditBase {
		private static readonly object EventProcessNewClientItem = new object();
		static internal readonly string ListBoxClientScriptObjectClass = "ASPxClientListBox";

		/// <summary>
		/// Client-side item lists separate items with ";;" and the fields of one item with "::".
		/// </summary>
		protected const string ItemsSeparator = ";;";
		protected const string ItemAttrsSeparator = "::";
		protected const string ClickProcName = "OnListBoxEditorClick(this)";

		[Category("Properties"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		protected internal new ListBoxPropertiesBase EditorProperties {
			get { return base.EditorProperties as ListBoxPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		[Description("Occurs when a new item has been added to the list editor on the client side.")]
		public event ProcessNewClientItemEventHandler ProcessNewClientItem {
			add { Events.AddHandler(EventProcessNewClientItem, value); }
			remove { Events.RemoveHandler(EventProcessNewClientItem, value); }
		}

		public ASPxListBoxBase() {
		}
		internal ASPxListBoxBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		#region Process PostBackAndCallBack
		/// <summary>
		/// Items are synchronized first, so anything the base load does with Items sees the
		/// client's additions and deletions.
		/// </summary>
		protected override void LoadInternal() {
			SynchronizeItems();
			base.LoadInternal();
		}
		protected void SynchronizeItems() {
			// Deleted items arrive as item values joined with ";;".
			string deleted = GetRequestParam(RenderID + "DeletedItems");
			if((deleted != null) && (deleted != "")) {
				string[] deletedValues = Utils.SplitString(deleted, ItemsSeparator);
				for(int i = 0; i < deletedValues.Length; i++) {
					for(int j = 0; j < EditorProperties.Items.Count; j++) {
						// DateTime values are formatted with the fixed pattern the client sends;
						// other values use plain {0}, e.g. value 5 matches "5".
						string valueToStr = EditorProperties.Items[j].Value is DateTime ? "{0:MM/dd/yyyy HH:mm:ss fff}" : "{0}";
						string val = String.Format(valueToStr, EditorProperties.Items[j].Value);
						if(val == deletedValues[i]) {
							EditorProperties.Items.RemoveAt(j);
							// Only the first matching item is removed for each deleted value.
							break;
						}
					}
				}
			}
			string inserted = GetRequestParam(RenderID + "InsertedItems");
			if((inserted != null) && (inserted != "")) {
				// Each inserted entry has the form value::text::imageUrl, with the later fields
				// optional.
				foreach(string textValueAndImageUrlStr in Utils.SplitString(inserted, ItemsSeparator)) {
					string[] textValueAndImageUrl = Utils.SplitString(textValueAndImageUrlStr, ItemAttrsSeparator);
					object val = null;
					if(textValueAndImageUrl.Length > 0) {
						// The value type is guessed in order DateTime, decimal, int, then string,
						// so an integer string that ParseDecimal accepts ends up as a decimal, not
						// an int.
						try {
							val = Utils.ParseDateTime(textValueAndImageUrl[0], "MM/dd/yyyy HH:mm:ss fff", GetCurrentCulture());
						} catch {
							try {
								val = Utils.ParseDecimal(textValueAndImageUrl[0], GetCurrentCulture());
							} catch {
								try {
									val = Utils.ParseInt(textValueAndImageUrl[0]);
								} catch {
									val = textValueAndImageUrl[0];
								}
							}
						}
					}
					// A missing text or image URL becomes an empty string.
					string text = (textValueAndImageUrl.Length > 1) ? textValueAndImageUrl[1] : "";
					string imageUrl = (textValueAndImageUrl.Length > 2) ? textValueAndImageUrl[2] : "";
					EditorListItem item = new EditorListItem(text, val, imageUrl);
					// Handlers may replace the item or set Handled; it is added only when not
					// handled and still non-null.
					ProcessNewClientItemEventArgs args = new ProcessNewClientItemEventArgs("ProcessNewClientItem", item);
					OnProcessNewClientItem(args);
					if(!args.Handled && (args.Item != null)) {
						EditorProperties.Items.Add(args.Item);
					}
				}
			}
		}
		#endregion
		/// <summary>
		/// Sets the select size attribute; 1 renders a single-row list.
		/// </summary>
		protected virtual int GetRowCount() {
			return 1;
		}
		protected override Unit GetEditorWidth() {
			// With no Width set and no native look-and-feel, the width defaults to 120 pixels.
			return (Width.IsEmpty && !GetLookAndFeel().IsActualNative()) ? (Unit)120 : Width;
		}

		#region Render implementation
		protected override void RegisterClientIncludeScript(Page page, string path) {
			base.RegisterClientIncludeScript(page, path);
			// Registers date and numeric formatting scripts for the current culture after the list
			// scripts.
			ScriptsRegistrator.RegisterDateFormattingScripts(page, path, GetCurrentCulture());
			ScriptsRegistrator.RegisterNumericFormattingScripts(page, path, GetCurrentCulture());
		}
		protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			// An explicit default image URL wins; the 1x1.gif URL is sent only when its path
			// differs from the default path.
			if(EditorProperties.ItemImageDefaultUrl != "")
				stb.Append(localVarName + ".defaultImageUrl = \"" + GetImageFullName(EditorProperties.ItemImageDefaultUrl, "", true) + "\";\n");
			else if(!IsDefaultImagePath("1x1.gif", "1x1.gif"))
				stb.Append(localVarName + ".defaultImageUrl = \"" + GetImageFullName("1x1.gif", "1x1.gif", true) + "\";\n");
			if(EditorProperties.CaseSensitiveSearch)
				stb.Append(localVarName + ".caseSensitiveSearch" + " = true;\n");
		}
		/// <summary>
		/// The option value is the string index, and the text is HTML-encoded before it is written.
		/// </summary>
		protected void RenderItem(HtmlTextWriter writer, string value, string text, bool selected) {
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
			if(selected)
				writer.AddAttribute(HtmlTextWriterAttribute.Selected, "");
			writer.RenderBeginTag(HtmlTextWriterTag.Option);
			writer.Write(HttpUtility.HtmlEncode(text));
			writer.RenderEndTag();
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// When the child controls were built for a non-native render, they render instead of
			// the select element.
			if(fControlsCreated && !IsNativeRender()) {
				RenderContents(writer);
				return;
			}
			foreach(string key in this.Style.Keys)
				writer.AddStyleAttribute(key, this.Style[key]);
			GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
			// Id and name are set only with a parent; the name RenderID is the request key that
			// GetEditValue reads.
			if(this.Parent != null) {
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Size, this.GetRowCount().ToString());
			if(!this.EditorHeight.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, this.EditorHeight.ToString());
			if(!this.EditorWidth.IsEmpty)
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, this.EditorWidth.ToString());
			writer.AddAttribute("onfocus", string.Format(GetFocusProcName, this.RenderID));
			writer.AddAttribute("onblur", string.Format(LostFocusProcName, this.RenderID));
			// A read-only editor gets the cancel handler on change, so the client reverts the
			// selection.
			if(this.IsEditorReadOnly()) {
				writer.AddAttribute("onchange", string.Format(CancelChangesProcName, this.RenderID));
			} else {
				writer.AddAttribute("onchange", string.Format(ChangeProcName, this.RenderID));
			}
			if(!this.Enabled)
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			if(this.AccessKey != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, this.AccessKey);
			if(this.TabIndex != 0)
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, this.TabIndex.ToString());
			if(this.ToolTip != "")
				writer.AddAttribute(HtmlTextWriterAttribute.Title, this.ToolTip);
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			{
				// Option values are indices, matching GetEditValue; the extra default or unbound
				// option uses -1, which posts back as UndoEditValue.
				for(int i = 0; i < EditorProperties.Items.Count; i++) {
					RenderItem(writer, i.ToString(), EditorProperties.Items[i].Text, (i == SelectedIndex));
				}
				if(this.HasDefaultItem()) {
					RenderItem(writer, "-1", this.DisplayEditText, true);
				} else if(HasUnboundItem()) {
					RenderItem(writer, "-1", UnboundText, false);
				}
				writer.RenderEndTag();
			}
		}
		/// <summary>
		/// An item without its own image URL uses the default item image URL.
		/// </summary>
		protected string GetLookAndFeelListBoxItemImageUrl(int index) {
			return EditorProperties.Items[index].ImageUrl != "" ? GetImageFullName(EditorProperties.Items[index].ImageUrl, "", false) : GetImageFullName(EditorProperties.ItemImageDefaultUrl, "", false);
		}
		protected string GetLookAndFeelListBoxDefaultItemImageUrl() {
			return DisplayImageUrl != "" ? GetImageFullName(DisplayImageUrl, "", false) : GetImageFullName("1x1.gif", "1x1.gif", false);
		}
		/// <summary>
		/// Builds a copy for the combo whose Value is the item index rather than the real value,
		/// with a trailing -1 entry for the default or unbound item.
		/// </summary>
		protected EditorListItemCollection GetLookAndFeelListBoxItemsCollection() {
			EditorListItemCollection items = new EditorListItemCollection();
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				EditorListItem item = new EditorListItem();
				item.Text = EditorProperties.Items[i].Text;
				item.ImageUrl = GetLookAndFeelListBoxItemImageUrl(i);
				item.Value = i;
				items.Add(item);
			}
			if(HasDefaultItem()) {
				EditorListItem item = new EditorListItem();
				item.Text = DisplayEditText;
				item.ImageUrl = GetLookAndFeelListBoxDefaultItemImageUrl();
				item.Value = -1;
				items.Add(item);
			} else if(HasUnboundItem()) {
				EditorListItem item = new EditorListItem();
				item.Text = UnboundText;
				item.ImageUrl = GetImageFullName("1x1.gif", "1x1.gif", false);
				item.Value = -1;
				items.Add(item);
			}
			return items;
		}
		protected internal override string GetClientObjectClass() {
			return ListBoxClientScriptObjectClass;
		}
		#endregion
		#region RaiseEvents
		void OnProcessNewClientItem(ProcessNewClientItemEventArgs e) {
			ProcessNewClientItemEventHandler handler = (ProcessNewClientItemEventHandler)Events[EventProcessNewClientItem];
			if(handler != null) handler(this, e);
			this.RaiseBubbleEvent(this, e);
		}
		#endregion
	}
	public abstract class ASPxDropDownListBase: ASPxListBoxBase {
		protected const string DropDownListDropDownProcName = "OnDDLDropDown(\"{0}\")";
		protected const string DropDownListCloseUpProcName = "OnDDLCloseUp(\"{0}\")";
		static internal readonly string DropDownListClientScriptObjectClass = "ASPxClientDropDownList";

		/// <summary>
		/// Created in CreateControlHierarchy only in edit mode with a non-native render, and null
		/// otherwise.
		/// </summary>
		DevExpress.Web.ASPxDataControls.Internal.LookAndFeelComboBox comboBox = null;
		#region Propetries
		[Category("Properties"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		protected internal new DropDownListPropertiesBase EditorProperties {
			get { return base.EditorProperties as DropDownListPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		#endregion
		#region Constructors
		public ASPxDropDownListBase()
			: base() {
		}
		internal ASPxDropDownListBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		#endregion
		#region Render implementation

		protected override Unit GetEditorHeight() {
			// With no Height set and no native look-and-feel, the height defaults to 22 pixels.
			return (Height.IsEmpty && !GetLookAndFeel().IsActualNative()) ? (Unit)(22) : Height;
		}
		protected virtual bool IsDropDownEditable() {
			return false;
		}
		protected override void GetCreateClientObjectScript(StringBuilder stb, string localVarName, string dataControllerName, int fieldIndex) {
			base.GetCreateClientObjectScript(stb, localVarName, dataControllerName, fieldIndex);
			if(IsDropDownEditable())
				stb.Append(localVarName + ".dropDownEditable = true;\n");
		}
		/// <summary>
		/// Builds children once per fControlsCreated cycle and only in edit mode; the native path
		/// still sets the flag, and PrepareControlHierarchy then tears it down.
		/// </summary>
		protected override void CreateControlHierarchy(bool editMode) {
			if(!fControlsCreated) {
				if(editMode) {
					this.Controls.Clear();
					if(!IsNativeRender()) {
						comboBox = new DevExpress.Web.ASPxDataControls.Internal.LookAndFeelComboBox(this);
						this.Controls.Add(comboBox);
						comboBox.CreateControlHierarchy();
					} else
						comboBox = null;
					fControlsCreated = true;
				}
			}
		}
		protected override void PrepareControlHierarchy(bool editMode) {
			// A native render after creation clears the children and resets the flag, so
			// RenderEditor falls back to the plain select element.
			if(fControlsCreated && editMode && IsNativeRender()) {
				this.Controls.Clear();
				comboBox = null;
				fControlsCreated = false;
				return;
			}
			if(fControlsCreated && editMode && !IsNativeRender()) {
				// Copies size, state, handlers and items into the combo on every prepare pass, so
				// it reflects the current editor state.
				base.PrepareControlHierarchy(editMode);
				if(this.Parent != null)
					comboBox.RenderID = RenderID;
				comboBox.RegisterID = this.RenderID + "Combo";
				comboBox.UseOwnerStyleAttributes = true;
				comboBox.Width = this.EditorWidth;
				comboBox.Height = this.EditorHeight;
				comboBox.PopupWidth = EditorProperties.ListWidth;
				comboBox.PopupHeight = EditorProperties.ListHeight;
				// The combo's text field is writable only when IsDropDownEditable returns true.
				comboBox.EditorReadOnly = !IsDropDownEditable();
				comboBox.AccessKey = AccessKey;
				comboBox.Enabled = Enabled;
				comboBox.ReadOnly = IsEditorReadOnly();
				comboBox.TabIndex = TabIndex;
				comboBox.ToolTip = ToolTip;
				comboBox.HasItemImages = HasItemImages();
				comboBox.ItemImageHeight = EditorProperties.ItemImageHeight;
				comboBox.ItemImageWidth = EditorProperties.ItemImageWidth;
				// The text input uses GetInputElementName, the key GetEditValue reads for typed
				// text.
				comboBox.Editor.InputID = GetInputElementName();
				comboBox.Editor.InputName = GetInputElementName();
				// Shows the Unbound placeholder text in the designer's empty-list case, otherwise
				// the display text.
				comboBox.Editor.Text = HasUnboundItem() ? ASPxListEditBase.UnboundText : DisplayEditText;
				comboBox.Editor.ImageID = RenderID + "ComboImage";
				comboBox.Editor.ImageUrl = DisplayImageUrl != "" ? GetImageFullName(DisplayImageUrl, "", false) : GetImageFullName("1x1.gif", "1x1.gif", false);
				comboBox.OnFocus = string.Format(GetFocusProcName, RenderID);
				comboBox.OnBlur = string.Format(LostFocusProcName, RenderID);
				comboBox.OnDropDown = string.Format(ASPxDropDownListBase.DropDownListDropDownProcName, RenderID);
				comboBox.OnCloseUp = string.Format(ASPxDropDownListBase.DropDownListCloseUpProcName, RenderID);
				comboBox.OnMouseDown = string.Format(MouseDownProcName, RenderID);
				comboBox.OnMouseUp = string.Format(MouseUpProcName, RenderID);
				comboBox.OnTextChanged = string.Format(ChangeProcName, RenderID);
				if(comboBox.ListBox != null) {
					comboBox.ListBox.InputID = RenderID + "Input";
					if(this.Parent != null)
						comboBox.ListBox.InputName = RenderID;
					// Items carry indices as values, the same scheme the select element renders.
					comboBox.ListBox.Items.Assign(GetLookAndFeelListBoxItemsCollection());
					comboBox.ListBox.SelectedIndex = this.SelectedIndex;
					comboBox.ListBox.OnChange = string.Format(ChangeProcName, RenderID);
				}
				comboBox.PrepareControlHierarchy();
			}
		}
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// Combo scripts are registered only when the combo exists.
			if(fControlsCreated && editMode && !IsNativeRender())
				comboBox.RegisterScripts(GetPage());
		}
		protected virtual string GetInputElementName() {
			return RenderID + "ComboText";
		}
		#endregion
		#region Process PostBackAndCallBack
		/// <summary>
		/// A valid posted index yields the item value; otherwise an editable list returns the typed
		/// text, e.g. index "-1" with text "abc" gives "abc", while a non-editable list returns
		/// UndoEditValue.
		/// </summary>
		protected override object GetEditValue() {
			string val = GetRequestParam(RenderID);
			if(val != null) {
				int newIndex = Utils.ParseInt(val);
				if((0 <= newIndex) && (newIndex < EditorProperties.Items.Count))
					return EditorProperties.Items[newIndex].Value;
				else {
					if(IsDropDownEditable()) {
						string customEdit = GetRequestParam(GetInputElementName());
						if(customEdit != null) return customEdit;
					} else
						return UndoEditValue;
				}
			}
			// Also reached when an editable list posts no typed text, so the result is null.
			return null;
		}
		#endregion

		protected internal override string GetClientObjectClass() {
			return DropDownListClientScriptObjectClass;
		}
	}
	[ToolboxBitmap(typeof(ASPxDropDownList), "Bitmaps.ASPxDropDownList.bmp"),
	LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider))]	
	public class ASPxDropDownList: ASPxDropDownListBase {
		#region Properties
		[Category("Properties"), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty),
		Description("Gets or sets the properties specific to the ASPxDropDownList control. ")]
		public new DropDownListProperties EditorProperties {
			get { return base.EditorProperties as DropDownListProperties; }
			set { base.EditorProperties = value; }
		}
		#endregion
		#region Constructors
		public ASPxDropDownList()
			: base() {
		}
		internal ASPxDropDownList(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
		#endregion
		/// <summary>
		/// Supplies DropDownListProperties so the typed EditorProperties casts succeed.
		/// </summary>
		protected override EditorProperties CreateEditorProperties() {
			return new DropDownListProperties(this);
		}
		protected override bool IsDropDownEditable() {
			// Free text entry is allowed only for the DropDown style.
			return this.EditorProperties.Style == DropDownListStyle.DropDown;
		}
	}
}
