/*
 * A list box editor that, in edit mode with non-native rendering, hosts a LookAndFeelListBox child
 * control and copies its own settings onto it. CreateControlHierarchy builds the child once,
 * guarded by fControlsCreated. PrepareControlHierarchy then does one of two things: it discards
 * the child if rendering has since become native, or it pushes IDs, size, items, selection, client
 * handlers and state onto the child. PreRenderInternal registers the child's scripts. The listBox
 * field is set by CreateControlHierarchy and used by the later steps only while fControlsCreated
 * is true and rendering is not native.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DevExpress.Web.ASPxDataControls.Internal;

namespace DevExpress.Web.ASPxDataControls {
	[
	LicenseProvider(typeof(DevExpress.Web.ASPxDataControls.Design.ASPxControlLicenseProvider)),
	ToolboxBitmap(typeof(ASPxListBox), "Bitmaps.ASPxListBox.bmp")
	]
	public class ASPxListBox : ASPxListBoxBase {
		#region Properties
		[
		Category("Properties"),
		Description("Gets or sets the properties specific to the ASPxListBox control."),
		PersistenceMode(PersistenceMode.InnerProperty),
		NotifyParentProperty(true)
		]
		public new ListBoxProperties EditorProperties {
			get { return base.EditorProperties as ListBoxProperties; }
			set { base.EditorProperties = value; }
		}

		#endregion

		private Internal.LookAndFeelListBox listBox = null;

		public ASPxListBox() {}
		internal ASPxListBox(EditorProperties editorProperties, bool editMode)
			: base(editorProperties, editMode) { }
			
		protected override EditorProperties CreateEditorProperties() {
			return new ListBoxProperties(this);
		}

		/// <summary>
		/// With no Height set and a non-native look-and-feel, a height of 64 pixels is used so the
		/// drawn list is not collapsed; otherwise Height passes through, even if empty.
		/// </summary>
		protected override Unit GetEditorHeight() {
			if(Height.IsEmpty && !GetLookAndFeel().IsActualNative())
				return new Unit(64);
			else return Height;
		}

		protected override void CreateControlHierarchy(bool editMode) {
			// Returns early once built, so repeated calls do not clear Controls or replace the
			// child control.
			if(fControlsCreated) return;

			if(editMode) {
				Controls.Clear();
				if(!IsNativeRender()) {
					listBox = new Internal.LookAndFeelListBox(this);
					Controls.Add(listBox);
					listBox.CreateControlHierarchy();
				} else listBox = null;

				fControlsCreated = true;
			}
		}
		protected override void PrepareControlHierarchy(bool editMode) {
			// If rendering became native after the child was built, the child is dropped and the
			// flag is reset so a later CreateControlHierarchy call builds the hierarchy again.
			if (fControlsCreated && editMode && IsNativeRender()) {
				Controls.Clear();
				listBox = null;
				fControlsCreated = false;
				return;
			}
			if(fControlsCreated && editMode && !IsNativeRender()) {
				// RenderID and InputName are copied only when the editor has a Parent. RegisterID
				// and InputID always derive from RenderID; for example, "ed1" gives "ed1Lbx" and
				// "ed1Input".
				if(Parent != null) listBox.RenderID = RenderID;
				listBox.RegisterID = RenderID + "Lbx";
				listBox.InputID = RenderID + "Input";
				if(Parent != null) listBox.InputName = RenderID;
				listBox.UseOwnerStyleAttributes = true;
				listBox.Width = EditorWidth;
				listBox.Height = EditorHeight;
				listBox.AccessKey = AccessKey;
				listBox.TabIndex = TabIndex;
				listBox.HasItemImages = HasItemImages();
				listBox.ItemImageHeight = EditorProperties.ItemImageHeight;
				listBox.ItemImageWidth = EditorProperties.ItemImageWidth;
				listBox.Items.Assign(GetLookAndFeelListBoxItemsCollection());
				listBox.SelectedIndex = SelectedIndex;
				listBox.CanFocus = true;
				// Each client handler is made by formatting a procedure-name pattern from the base
				// class with RenderID.
				listBox.OnMouseDown = string.Format(MouseDownProcName, RenderID);
				listBox.OnMouseUp = string.Format(MouseUpProcName, RenderID);
				listBox.OnFocus = string.Format(GetFocusProcName, RenderID);
				listBox.OnBlur = string.Format(LostFocusProcName, RenderID);
				listBox.OnChange = string.Format(ChangeProcName, RenderID);
				listBox.Enabled = Enabled;
				listBox.ReadOnly = IsEditorReadOnly();
				listBox.ToolTip = ToolTip;
				listBox.PrepareControlHierarchy();
			}
		}

		protected override void PreRenderInternal(bool editMode, bool isPattern) {
			base.PreRenderInternal(editMode, isPattern);
			// Scripts are registered only in the state where PrepareControlHierarchy filled in the
			// child control.
			if(fControlsCreated && editMode && !IsNativeRender()) listBox.RegisterScripts(GetPage());
		}

		protected override int GetRowCount() { return EditorProperties.RowCount; }
	}
}
