/*
 * The base for list editors whose value is one of a list of items. After initialization
 * SelectedIndex is not stored: it is found by searching Items for the current Value, and setting
 * it writes that item's Value. Before initialization the index is kept in a field, and OnInit
 * applies it to stand-alone editors. The class sends items and the saved selection to the client
 * script object and renders a read-only viewer with an optional image. In edit mode it rejects
 * duplicate item values before rendering, maps posted indices back to values and raises
 * SelectedIndexChanged when the edit value changes.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Web.UI.Design;
using System.Web.UI.WebControls.WebParts;
using DevExpress.Web.ASPxDataControls.Design;
using System.ComponentModel.Design.Serialization;

namespace DevExpress.Web.ASPxDataControls {
	[Designer(typeof(ASPxListEditorDesigner))]
	[DefaultEvent("SelectedIndexChanged")]
	public abstract class ASPxListEditBase: ASPxEditorBase {
		/// <summary>
		/// This placeholder text is shown for design-time lists with no items.
		/// </summary>
		internal readonly static string UnboundText = "Unbound";
		internal readonly static string ListEditBaseClientScriptObjectClass = "ASPxClientListEditBase";
		/// <summary>
		/// This key stores the SelectedIndexChanged handlers in the Events list.
		/// </summary>
		private static readonly object EventSelectedIndexChanged = new object();

		public ASPxListEditBase() : base() { }
		internal ASPxListEditBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}

		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Properties")]
		protected internal new ListEditPropertiesBase EditorProperties {
			get { return base.EditorProperties as ListEditPropertiesBase; }
			set { base.EditorProperties = value; }
		}
		/// <summary>
		/// This field holds the index only until initialization; afterwards the getter and setter
		/// go through Value and Items.
		/// </summary>
		private int selectedIndex = -1;
		[Bindable(true), Description("Gets or sets the index of the selected list editor item."),
		ASPxSerializationVisiblity(ASPxSerializationVisiblity.LayoutVisible), DefaultValue(-1)]
		public int SelectedIndex {
			get {
				// A linear search with Utils.Equals picks the first item equal to Value, so
				// duplicate values would always resolve to the earliest one.
				if(Initialized) {
					for(int i = 0; i < EditorProperties.Items.Count; i++) {
						if(Utils.Equals(EditorProperties.Items[i].Value, Value)) {
							return i;
						}
					}
					return -1;
				}
				else {
					return selectedIndex;
				}
			}
			set {
				if(Initialized) {
					// Example: with three items, setting 1 stores Items[1].Value, while -1 or 3
					// clears Value to null.
					if(value >= 0 && value < EditorProperties.Items.Count) {
						Value = EditorProperties.Items[value].Value;
					}
					else {
						Value = null;
					}
				}
				else {
					selectedIndex = value;
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public string DisplayImageUrl { get { return GetDisplayImageUrl(); } }

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditorListItem SelectedItem {
			get {
				// Because SelectedIndex is re-derived on every read, this getter searches Items
				// twice.
				if(SelectedIndex > -1) {
					return EditorProperties.Items[SelectedIndex];
				}
				else {
					return null;
				}
			}
			set {
				// If IndexOf returns -1, the index setter clears Value.
				SelectedIndex = EditorProperties.Items.IndexOf(value);
			}
		}
		protected override void RegisterClientIncludeScript(Page page, string path) {
			ListEditScriptsRegistrator.RegisterListEditorsClientScripts(page, path);
		}
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
			// With no selection but a default item, the saved index is Items.Count, the position
			// of the extra entry appended after all items. A native-rendered editor with neither
			// saves 0.
			if(SelectedIndex > -1) {
				result += localVarName + ".savedSelectedIndex = " + Utils.GetValueScriptRepresentation(SelectedIndex) + ";\n";
			} else if(HasDefaultItem()) {
				result += localVarName + ".savedSelectedIndex = " + Utils.GetValueScriptRepresentation(EditorProperties.Items.Count) + ";\n";
			} else if(SupportNativeRender() && IsNativeRender()) {
				result += localVarName + ".savedSelectedIndex = 0;\n";
			}
			if(!EditorProperties.DisplayActualValue) {
				result += localVarName + ".displayActualValue = false;\n";
			}
			// Values, texts and image URLs are sent in item order, so client indices match server
			// indices.
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				result += localVarName + ".AddItem(" + Utils.GetValueScriptRepresentation(EditorProperties.Items[i].Value) + "," +
					Utils.GetValueScriptRepresentation(EditorProperties.Items[i].Text) + "," +
					Utils.GetValueScriptRepresentation(EditorProperties.Items[i].ImageUrl) + ");\n";
			}
			return result;
		}
		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// Duplicate values would make the index search ambiguous, so edit mode throws an
			// HttpException before rendering.
			if(editMode) {
				CheckValueDuplicates();
			}
		}
		protected override void RenderViewer(HtmlTextWriter writer) {
			RenderViewerClass(writer);
			RenderViewerStyleAttributes(writer);
			RenderViewerTooltip(writer);
			writer.RenderBeginTag(HtmlTextWriterTag.Div);
			if(HasItemImages()) {
				// The image source is the selected item's image, then the default item image, then
				// the 1x1.gif image.
				writer.AddAttribute(HtmlTextWriterAttribute.Src, DisplayImageUrl != "" ? DisplayImageUrl : GetImageFullName("1x1.gif", "1x1.gif"));
				writer.AddAttribute(HtmlTextWriterAttribute.Align, "absmiddle");
				if(!EditorProperties.ItemImageHeight.IsEmpty) {
					writer.AddAttribute(HtmlTextWriterAttribute.Height, EditorProperties.ItemImageHeight.ToString());
				}
				if(!EditorProperties.ItemImageWidth.IsEmpty) {
					writer.AddAttribute(HtmlTextWriterAttribute.Width, EditorProperties.ItemImageWidth.ToString());
				}
				writer.AddStyleAttribute("margin-right", "4px");
				writer.RenderBeginTag(HtmlTextWriterTag.Img);
				writer.RenderEndTag();
			}
			writer.RenderBeginTag(HtmlTextWriterTag.Span);
			writer.Write(GetViewerText());
			writer.RenderEndTag();
			writer.RenderEndTag();
		}
		protected internal override string GetClientScriptObjectClass() {
			return ListEditBaseClientScriptObjectClass;
		}
		protected override void OnInit(EventArgs e) {
			base.OnInit(e);
			// Only stand-alone editors apply the index stored before initialization; others keep
			// the selection implied by Value.
			if(StandAlone) {
				SelectedIndex = selectedIndex;
			}
		}
		protected virtual string GetDisplayImageUrl() {
			if(HasItemImages()) {
				if(SelectedItem != null && SelectedItem.ImageUrl != "") {
					return SelectedItem.ImageUrl;
				}
				else {
					return EditorProperties.ItemImageDefaultUrl;
				}
			}
			else {
				return "";
			}
		}
		/// <summary>
		/// If no item has an equal value, the method falls back to the base conversion.
		/// </summary>
		public override string GetDisplayTextByValue(object value) {
			for(int i = 0; i < EditorProperties.Items.Count; i++) {
				if(Utils.Equals(EditorProperties.Items[i].Value, value)) {
					return EditorProperties.Items[i].Text;
				}
			}
			return base.GetDisplayTextByValue(value);
		}
		protected override string GetDisplayEditText() {
            return GetDisplayText();
        }
        /// <summary>
        /// ArrayList.IndexOf compares with Equals, and the exception message names the editor by
        /// RenderID.
        /// </summary>
        protected void CheckValueDuplicates() {
            ArrayList values = new ArrayList();
            for(int i = 0; i < EditorProperties.Items.Count; i++) {
                if(values.IndexOf(EditorProperties.Items[i].Value) > -1) {
                    throw new HttpException(String.Format("The {0} editor contains items with duplicated Values.", RenderID));
                }
                values.Add(EditorProperties.Items[i].Value);
            }
        }
		protected virtual bool IsBound() {
			return (DataController != null) || (!StandAlone);
		}
		/// <summary>
		/// A default entry appears for a runtime editor that has a parent and no matching
		/// selection, is bound or has items, and has DisplayActualValue set.
		/// </summary>
		protected virtual bool HasDefaultItem() {
            return !DesignTime &&
				EditorProperties.DisplayActualValue && Parent != null && SelectedIndex == -1 && (IsBound() || EditorProperties.Items.Count > 0);
        }
		/// <summary>
		/// An unbound entry appears only at design time for an empty list, and never together with
		/// a default entry.
		/// </summary>
		protected virtual bool HasUnboundItem() {
			return DesignTime &&
				EditorProperties.Items.Count == 0 && !HasDefaultItem();
		}
		protected virtual bool HasItemImages() {
            if(EditorProperties.ItemImageDefaultUrl != "") {
                return true;
            }
            for(int i = 0; i < EditorProperties.Items.Count; i++) {
                if (EditorProperties.Items[i].ImageUrl != "") {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Example: a posted "1" returns Items[1].Value, and an index of -1 or past the last item
        /// returns UndoEditValue. A missing field returns null.
        /// </summary>
        protected override object GetEditValue() {
            string inputValue = GetRequestParam(RenderID);
            if(inputValue != null) {
                int value = Utils.ParseInt(inputValue);
                if(0 <= value && value < EditorProperties.Items.Count) {
                    return EditorProperties.Items[value].Value;
                }
                else {
                    return UndoEditValue;
                }
            } else {
                return null;
            }
        }
        /// <summary>
        /// Every edit value change is reported as a selection change.
        /// </summary>
        protected override void OnEditValueChanged() {
            OnSelectedIndexChanged(new ExtendedEventArgs("SelectedIndexChanged"));
        }
        private void OnSelectedIndexChanged(ExtendedEventArgs e) {
            // Handlers added through the event run first; then the event bubbles to parent
            // controls.
            ExtendedEventHandler handler = (ExtendedEventHandler)(Events)[EventSelectedIndexChanged];
            if(handler != null) handler(this, e);
            RaiseBubbleEvent(this, e);
        }
        [Category("Action"), Description("Occurs after the selection has been moved by an end-user at runtime.")]
        public event ExtendedEventHandler SelectedIndexChanged {
            add { Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }
    }
}
