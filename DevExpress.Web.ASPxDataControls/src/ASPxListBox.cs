/*
 * A concrete list box editor with ListBoxProperties, a default 64-pixel height and the configured
 * row count. In non-native edit mode it hosts one LookAndFeelListBox child. CreateControlHierarchy
 * builds that child once. PrepareControlHierarchy removes it if native rendering is now in effect;
 * otherwise it copies ids, size, items, selection, state and client handlers into it.
 * PreRenderInternal then registers the child's scripts.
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
	public class ASPxListBox: ASPxListBoxBase {
        public ASPxListBox(): base() {}
        internal ASPxListBox(EditorProperties editorProperties, bool editMode): base(editorProperties, editMode) {
        }
        [PersistenceMode(PersistenceMode.InnerProperty), Category("Properties"), NotifyParentProperty(true)]
        [Description("Gets or sets the properties specific to the  control.")]
        public new ListBoxProperties EditorProperties {
			get { return base.EditorProperties as ListBoxProperties; }
			set { base.EditorProperties = value; }
		}
        protected override EditorProperties CreateEditorProperties() {
			return new ListBoxProperties(this);
		}
        /// <summary>
        /// A 64-pixel default applies only when Height is empty and look and feel is not native.
        /// </summary>
        protected override Unit GetEditorHeight() {
			if(Height.IsEmpty && !GetLookAndFeel().IsActualNative()) {
				return new Unit(64);
			}
			return Height;
        }

		/// <summary>
		/// The hosted list box exists only between CreateControlHierarchy and a later switch to
		/// native rendering.
		/// </summary>
		private LookAndFeelListBox listBox = null;

		protected override void CreateControlHierarchy(bool editMode) {
			if(!fControlsCreated) {
				if(editMode) {
					if(!IsNativeRender()) {
						this.Controls.Clear();
						listBox = new LookAndFeelListBox(this);

						this.Controls.Add(listBox);
						listBox.CreateControlHierarchy();

						fControlsCreated = true;
					}
				}
			}
		}

		protected override void PrepareControlHierarchy(bool editMode) {
			if(fControlsCreated) {
				if(editMode) {
					if(IsNativeRender()) {
						this.Controls.Clear();
						listBox = null;

						fControlsCreated = false;
					}
				}
			}

			if(fControlsCreated) {
				if(editMode) {
					if(!IsNativeRender()) {

						// The RenderID and input name are passed on only when the control has a
						// parent, as in the native select path.
						if(Parent != null) 
							listBox.RenderID = RenderID;

						listBox.RegisterID = RenderID + "Lbx";
						listBox.InputID = RenderID + "Input";
						
						if(Parent != null) 
							listBox.InputName = RenderID;

						listBox.UseOwnerStyleAttributes = true;

						listBox.Width = EditorWidth;
						listBox.Height = EditorHeight;

						listBox.AccessKey = AccessKey;
						listBox.TabIndex = TabIndex;

						listBox.HasItemImages = HasItemImages();
						listBox.ItemImageHeight = EditorProperties.ItemImageHeight;
						listBox.ItemImageWidth = EditorProperties.ItemImageWidth;
	
						// Items carry their index as value, plus a trailing -1 entry for a default
						// or unbound item, so the posted value is an index that GetEditValue maps
						// back.
						listBox.Items.Assign(GetLookAndFeelListBoxItemsCollection());
						listBox.SelectedIndex = SelectedIndex;

						listBox.CanFocus = true;
						listBox.OnMouseDown = String.Format(MouseDownProcName, RenderID);
						listBox.OnMouseUp = String.Format(MouseUpProcName, RenderID);
						listBox.OnFocus = String.Format(GetFocusProcName, RenderID);
						listBox.OnBlur = String.Format(LostFocusProcName, RenderID);
						listBox.OnChange = String.Format(ChangeProcName, RenderID);
						listBox.Enabled = Enabled;
						// Read-only state comes from IsEditorReadOnly, which can differ from
						// Enabled.
						listBox.ReadOnly = IsEditorReadOnly();
						listBox.ToolTip = ToolTip;

						listBox.PrepareControlHierarchy();
					}
				}
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			if(fControlsCreated && editMode && !IsNativeRender()) {
				listBox.RegisterScripts(GetPage());
			}
		}

		/// <summary>
		/// This value becomes the size attribute of the native select; the base class returns 1.
		/// </summary>
		protected override int GetRowCount() {
			return EditorProperties.RowCount;
		}
	}
}
