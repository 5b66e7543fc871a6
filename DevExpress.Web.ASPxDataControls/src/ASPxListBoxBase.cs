/*
 * Common rendering for list-style editors. RenderEditor either lets subclass-built children render
 * or writes a native select element whose option values are item indices, plus an extra -1 option
 * for a default or unbound entry. GetLookAndFeelListBoxItemsCollection builds the same
 * index-valued list for look-and-feel children, so both paths post back an index.
 * InitializeClientScriptObject adds the default item image and case-sensitive search settings to
 * the client script. An empty width defaults to 120 pixels outside native look and feel.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Web;
using System.Web.UI.WebControls.WebParts;

namespace DevExpress.Web.ASPxDataControls {
	public abstract class ASPxListBoxBase: ASPxListEditBase {
		internal readonly static string ListBoxClientScriptObjectClass = "ASPxClientListBox";
        protected const string ClickProcName = "OnListBoxEditorClick(this)";
        
		public ASPxListBoxBase() : base() { }
        internal ASPxListBoxBase(EditorProperties editorProperties, bool editMode): base(editorProperties, editMode) {
        }
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Properties")]
        protected internal new ListBoxPropertiesBase EditorProperties {
			get { return base.EditorProperties as ListBoxPropertiesBase; }
			set { base.EditorProperties = value; }
		}
        /// <summary>
        /// This value sets the native select's size attribute; subclasses showing several rows
        /// override it.
        /// </summary>
        protected virtual int GetRowCount() {
            return 1;
        }
		protected override Unit GetEditorWidth() {
			if(Width.IsEmpty && !GetLookAndFeel().IsActualNative()) {
				return new Unit(120);
			}
			else
				return Width;
		}
        protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
            string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			// An explicit default item image takes priority; otherwise the 1x1.gif path is sent
			// only when it differs from the default image path.
			if(EditorProperties.ItemImageDefaultUrl != "") {
				result += localVarName + ".defaultImageUrl = \"" + EditorProperties.ItemImageDefaultUrl + "\";\n";
			}
			else if(!IsDefaultImagePath("1x1.gif", "1x1.gif")) {
				result += localVarName + ".defaultImageUrl = \"" + GetImageFullName("1x1.gif", "1x1.gif", true) + "\";\n";
			}
			if (EditorProperties.CaseSensitiveSearch) {
				result += localVarName + ".caseSensitiveSearch = true;\n";
			}
            return result;
        }
		/// <summary>
		/// Writes one option element; an empty selected attribute marks the chosen option.
		/// </summary>
		protected void RenderItem(HtmlTextWriter writer, string value, string text, bool selected) {
			writer.AddAttribute(HtmlTextWriterAttribute.Value, value);
			if(selected) {
				writer.AddAttribute(HtmlTextWriterAttribute.Selected, "");
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Option);
			writer.Write(text);
			writer.RenderEndTag();
		}
		protected override void RenderEditor(HtmlTextWriter writer) {
			// When look-and-feel children exist and native rendering is off, those children render
			// instead of the select element.
			if(fControlsCreated && !IsNativeRender()) {
				RenderContents(writer);
				return;
			}
			foreach(string styleKey in Style.Keys) {
				writer.AddStyleAttribute(styleKey, Style[styleKey]);
			}
			GetLookAndFeel().GetActualEditorStyle(this).AddAttributesToRender(writer, this);
			// The id and name are written only when there is a parent; GetEditValue reads the
			// posted index under RenderID.
			if(Parent != null) {
				writer.AddAttribute(HtmlTextWriterAttribute.Id, RenderID);
				writer.AddAttribute(HtmlTextWriterAttribute.Name, RenderID);
			}
			writer.AddAttribute(HtmlTextWriterAttribute.Size, GetRowCount().ToString());
			if(!EditorHeight.IsEmpty) {
				writer.AddStyleAttribute(HtmlTextWriterStyle.Height, EditorHeight.ToString());
			}
			if(!EditorWidth.IsEmpty) {
				writer.AddStyleAttribute(HtmlTextWriterStyle.Width, EditorWidth.ToString());
			}
			writer.AddAttribute("onfocus", String.Format(GetFocusProcName, RenderID));
			writer.AddAttribute("onblur", String.Format(LostFocusProcName, RenderID));
			// A read-only editor wires onchange to the cancel handler instead of the change
			// handler.
			if(IsEditorReadOnly()) {
                    writer.AddAttribute("onchange", String.Format(CancelChangesProcName, RenderID));
            }
            else {
                    writer.AddAttribute("onchange", String.Format(ChangeProcName, RenderID));
            }
			if(!Enabled) {
				writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "");
			}
			if(AccessKey != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Accesskey, AccessKey);
			}
			if(TabIndex != 0) {
				writer.AddAttribute(HtmlTextWriterAttribute.Tabindex, TabIndex.ToString());
			}
			if(ToolTip != "") {
				writer.AddAttribute(HtmlTextWriterAttribute.Title, ToolTip);
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Select);
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				// Example: with DisplayActualValue false and SelectedIndex -1, option 0 is marked
				// selected even though no item matches the value.
				bool selected = (i == SelectedIndex) ||
					(!EditorProperties.DisplayActualValue && (SelectedIndex == -1) && (i == 0));
				RenderItem(writer, i.ToString(), EditorProperties.Items[i].Text, selected);
			}
			// The extra option uses -1, which is outside every item index, so posting it yields no
			// item value.
			if(HasDefaultItem()) {
				RenderItem(writer, "-1", DisplayEditText, true);
			}
			else if(HasUnboundItem()) {
				RenderItem(writer, "-1", ASPxListEditBase.UnboundText, false);
			}
			writer.RenderEndTag();
		}
		protected EditorListItemCollection GetLookAndFeelListBoxItemsCollection() {
			EditorListItemCollection collection = new EditorListItemCollection();
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				EditorListItem item = new EditorListItem();
				item.Text = EditorProperties.Items[i].Text;
				// An item without its own image uses the default item image URL.
				item.ImageUrl = (EditorProperties.Items[i].ImageUrl != "") ? EditorProperties.Items[i].ImageUrl : EditorProperties.ItemImageDefaultUrl;
				item.Value = i;
				collection.Add(item);
			}
			if (HasDefaultItem()) {
				EditorListItem item = new EditorListItem();
				item.Text = DisplayEditText;
				// A default entry shows the selected image when there is one, else the 1x1.gif
				// image.
				item.ImageUrl = (DisplayImageUrl != "") ? DisplayImageUrl : GetImageFullName("1x1.gif", "1x1.gif");
				item.Value = -1;
				collection.Add(item);
			}
			else if(HasUnboundItem()) {
				EditorListItem item = new EditorListItem();
				item.Text = ASPxListEditBase.UnboundText;
				item.ImageUrl = GetImageFullName("1x1.gif", "1x1.gif");
				item.Value = -1;
				collection.Add(item);
			}
			return collection;
		}
		protected internal override string GetClientScriptObjectClass() {
			return ListBoxClientScriptObjectClass;
		}
    }
}
