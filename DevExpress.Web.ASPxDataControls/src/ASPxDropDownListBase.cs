/*
 * Shared server-side logic for drop-down list editors. In edit mode without native rendering,
 * CreateControlHierarchy builds one LookAndFeelComboBox child. PrepareControlHierarchy copies
 * size, state, text, images, items and client handlers into that child, or drops it if native
 * rendering has since taken over. PreRenderInternal then registers the child's scripts. The
 * fControlsCreated flag links these steps, so preparation and script registration touch the combo
 * box only after creation has set the flag. On postback, GetEditValue maps the posted item index
 * back to the item's value.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using DevExpress.Web.ASPxDataControls.Internal;
using System.Web;
using System.Web.UI.WebControls.WebParts;

namespace DevExpress.Web.ASPxDataControls {
	public abstract class ASPxDropDownListBase : ASPxListBoxBase {
		internal readonly static string DropDownListClientScriptObjectClass = "ASPxClientDropDownList";
        /// <summary>
        /// These are client handler templates; PrepareControlHierarchy fills {0} with RenderID.
        /// </summary>
        protected const string DropDownListDropDownProcName = "OnDDLDropDown(\"{0}\")";
        protected const string DropDownListCloseUpProcName = "OnDDLCloseUp(\"{0}\")";
        
		public ASPxDropDownListBase() : base() { }
		internal ASPxDropDownListBase(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) {
		}
        
        [PersistenceMode(PersistenceMode.InnerProperty), Category("Properties"), NotifyParentProperty(true)]
        protected internal new DropDownListPropertiesBase EditorProperties {
			get { return base.EditorProperties as DropDownListPropertiesBase; }
			set { base.EditorProperties = value; }
		}
        /// <summary>
        /// Without an explicit Height, non-native look and feel gets a fixed 22-pixel height, while
        /// native rendering keeps the empty Height.
        /// </summary>
        protected override Unit GetEditorHeight() {
			if(Height.IsEmpty && !GetLookAndFeel().IsActualNative()) {
                return new Unit(22);
            }
            else
                return Height;
        }
	    /// <summary>
	    /// Subclasses override this. A false result keeps the combo text read-only and makes
	    /// GetEditValue fall back to UndoEditValue for an out-of-range index.
	    /// </summary>
	    protected virtual bool IsDropDownEditable() {
		    return false;
	    }
		protected override string InitializeClientScriptObject(string localVarName, string dataControllerName, int fieldIndex) {
			string result = base.InitializeClientScriptObject(localVarName, dataControllerName, fieldIndex);
            // The flag line is appended only for editable drop-downs.
            if(IsDropDownEditable()) {
                result += localVarName + ".dropDownEditable = true;\n";
            }
			return result;
		}		

		/// <summary>
		/// The hosted combo box is set by CreateControlHierarchy and reset to null when native
		/// rendering takes over.
		/// </summary>
		private LookAndFeelComboBox comboBox = null;

		/// <summary>
		/// Builds the combo box once; later calls do nothing after fControlsCreated is set, and
		/// native rendering never creates it.
		/// </summary>
		protected override void CreateControlHierarchy(bool editMode) {
			if(!fControlsCreated) {
				if(editMode) {
					if(!IsNativeRender()) {
						this.Controls.Clear();
						comboBox = new LookAndFeelComboBox(this);

						this.Controls.Add(comboBox);
						comboBox.CreateControlHierarchy();

						fControlsCreated = true;
					}
				}
			}
		}

		/// <summary>
		/// The first pass removes the combo box if native rendering became active after creation,
		/// so the second pass is skipped and RenderEditor writes the native select.
		/// </summary>
		protected override void PrepareControlHierarchy(bool editMode) {
			if(fControlsCreated) {
				if(editMode) {
					if(IsNativeRender()) {
						this.Controls.Clear();
						comboBox = null;

						fControlsCreated = false;
					}
				}
			}

			if(fControlsCreated) {
				if(editMode) {
					if(!IsNativeRender()) {

						base.PrepareControlHierarchy(editMode);

						// Only a control with a parent passes its RenderID to the combo box; the
						// other ids are always derived from RenderID.
						if(Parent != null) 
							comboBox.RenderID = RenderID;

						comboBox.RegisterID = RenderID + "Combo";
						comboBox.UseOwnerStyleAttributes = true;

						comboBox.Width = EditorWidth;
						comboBox.Height = EditorHeight;
						comboBox.PopupWidth = EditorProperties.ListWidth;
						comboBox.PopupHeight = EditorProperties.ListHeight;
						comboBox.EditorReadOnly = !IsDropDownEditable();

						comboBox.AccessKey = AccessKey;
						comboBox.Enabled = Enabled;
						comboBox.ReadOnly = IsEditorReadOnly();
						comboBox.TabIndex = TabIndex;
						comboBox.ToolTip = ToolTip;

						comboBox.HasItemImages = HasItemImages();
						comboBox.ItemImageHeight = EditorProperties.ItemImageHeight;
						comboBox.ItemImageWidth = EditorProperties.ItemImageWidth;

						comboBox.Editor.InputID = GetInputElementName();
						comboBox.Editor.InputName = GetInputElementName();
						// A design-time list without items shows the Unbound placeholder instead
						// of the display text.
						comboBox.Editor.Text = (HasUnboundItem() ? ASPxListEditBase.UnboundText : DisplayEditText);
						comboBox.Editor.ImageID = RenderID + "ComboImage";
						// When no item image applies, the 1x1.gif image keeps the image element
						// supplied with a source.
						comboBox.Editor.ImageUrl = DisplayImageUrl != "" ? DisplayImageUrl : GetImageFullName("1x1.gif", "1x1.gif");

						comboBox.OnFocus = String.Format(GetFocusProcName, RenderID);
						comboBox.OnBlur = String.Format(LostFocusProcName, RenderID);
						comboBox.OnDropDown = String.Format(DropDownListDropDownProcName, RenderID);
						comboBox.OnCloseUp = String.Format(DropDownListCloseUpProcName, RenderID);
						comboBox.OnMouseDown = String.Format(MouseDownProcName, RenderID);
						comboBox.OnMouseUp = String.Format(MouseUpProcName, RenderID);
						comboBox.OnTextChanged = String.Format(ChangeProcName, RenderID);

						if(comboBox.ListBox != null) {
							comboBox.ListBox.InputID = RenderID + "Input";
							if(Parent != null)
								comboBox.ListBox.InputName = RenderID;

							// Items arrive as index-valued copies, so the client posts an index
							// that GetEditValue translates back into an item value.
							comboBox.ListBox.Items.Assign(GetLookAndFeelListBoxItemsCollection());
							comboBox.ListBox.SelectedIndex = SelectedIndex;
							comboBox.ListBox.OnChange = String.Format(ChangeProcName, RenderID);
						}

						comboBox.PrepareControlHierarchy();
					}
				}
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			if(fControlsCreated && editMode && !IsNativeRender()) {
				comboBox.RegisterScripts(GetPage());
			}
		}

		protected virtual string GetInputElementName() {
			return RenderID + "ComboText";
		}
                
        /// <summary>
        /// Example: with five items, a posted "2" returns Items[2].Value. A posted "-1" (the
        /// default or unbound entry) falls through either to the typed text or to UndoEditValue. If
        /// the RenderID field is absent, the method returns null.
        /// </summary>
        protected override object GetEditValue() {
            string inputValue = GetRequestParam(RenderID);
            if(inputValue != null) {
                int value = Utils.ParseInt(inputValue);
                if(0 <= value && value < EditorProperties.Items.Count) {
                    return EditorProperties.Items[value].Value;
                }
                else {
                    if(IsDropDownEditable()) {
                        // An editable drop-down accepts free text from the combo input when the
                        // index matches no item; if that text is also missing, the method returns
                        // null.
                        string textValue = GetRequestParam(GetInputElementName());
                        if(textValue != null) {
                            return textValue;
                        }
                    }
                    else {
                        return UndoEditValue;
                    }
                }
            } 
            return null;
        }
		protected internal override string GetClientScriptObjectClass() {
			return DropDownListClientScriptObjectClass;
		}
	}
}
